/*
 * Gathers the data for one electronic invoice into public static fields that other code reads, so
 * callers set CadenaEmpresa, NumeroCliente, NumeroFactura, NumeroSerie and codigousuario before
 * calling Consulta. Consulta runs five SELECTs over one connection into a single DataSet. It then
 * copies the issuer, customer, signing options and series prefix into string fields. Each order
 * row becomes one entry in each of a set of parallel ArrayLists, and the line amounts, per-line
 * VAT, rounded VAT sum and invoice total are built in the same pass. Consulta only appends to the
 * lists and never clears them, so entries left from an earlier call stay ahead of the new rows.
 */
using System.Data.SqlClient;
using System;
using System.Data;
using test2;
using System.Collections;

namespace rutinamodule1
{
    /// <summary>
    /// Every member is static, so there is one shared invoice state per process, and preparing a
    /// second invoice overwrites the first one's fields.
    /// </summary>
    public class Module1
    {    
        /// <summary>
        /// One of the parallel concept lists. For each PEDIDOS row that passes the catalog checks,
        /// Consulta adds one entry to ObjetoImp, Cantidad, ClaveXM, Descripcion, Importe,
        /// ClaveUnidad, ClaveProdServ, ValorUnitario, FacUnidad, ImpuestoXML, TasaoFactorXML,
        /// ivaXML and TotivaXML, so the same index in each list describes the same line.
        /// </summary>
        public static System.Collections.ArrayList ObjetoImp = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList Cantidad = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ClaveXM = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList Descripcion = new System.Collections.ArrayList();
	    /// <summary>
	    /// Holds strings, not numbers: each entry is the line amount rounded to six decimals and
	    /// then converted with ToString.
	    /// </summary>
	    public static System.Collections.ArrayList Importe = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ClaveUnidad= new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ClaveProdServ= new System.Collections.ArrayList();
	    /// <summary>
	    /// The element type depends on the pricing mode. With milibreria.prec_net_bruto set, each
	    /// entry is a double net price; otherwise it is the raw PRECIO1 column value from the row.
	    /// </summary>
	    public static System.Collections.ArrayList ValorUnitario= new System.Collections.ArrayList();
	    public static System.Collections.ArrayList FacUnidad= new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ImpuestoXML = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList TasaoFactorXML = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ivaXML = new System.Collections.ArrayList();
	    /// <summary>
	    /// VAT amount per line, as a double. It is unrounded in the net-price branch and rounded to
	    /// six decimals in the other branch.
	    /// </summary>
	    public static System.Collections.ArrayList TotivaXML = new System.Collections.ArrayList();

	    public static System.Collections.ArrayList IVARetenido = new System.Collections.ArrayList();
	    public static System.Collections.ArrayList ISRRetenido = new System.Collections.ArrayList();

	    public static System.Collections.ArrayList descuentoItem = new System.Collections.ArrayList();
	    /// <summary>
	    /// When the order has rows, Consulta resets this to zero and then sets it to the summed
	    /// line VAT rounded to six decimals. With no rows it keeps its previous value.
	    /// </summary>
	    public static double ivaxmltotal=0.00;

        //formatos para emitir
        public static bool AccesoAFormulario;
        public static int varBookmark;
        public static int ValorTemporal;
        public static long ValorInicial;
        public static bool NuevoProducto;
        public static bool EliminarProducto;
        public static string Formulario;
        public static DataSet oDataSet;
        public static bool Encontro;
        public static string usocfdi;
        public static string regimenfiscal;
        
        public static long NumeroFactura;
        public static double SubtotalFactura;
        /// <summary>
        /// Consulta adds each line's VAT here only when prices are not VAT-inclusive, and it never
        /// resets the field, so the value grows across calls.
        /// </summary>
        public static double IvaFactura;
        public static double IvaFacturaCero;
        public static double DescuentoFactura;
        public static double RetencionIva;
        public static double PorcentajeIvaRetenido;
        public static double TasaRetencionIva;
        public static double RetencionIsr;
        public static double TasaRetencionIsr;
        public static string TipoCambio;
        public static string SerieFiscal;
        /// <summary>
        /// Set by Consulta to ivaxmltotal plus the sum of the rounded line amounts. It is left
        /// unchanged when the order has no rows.
        /// </summary>
        public static double TotalFactura;
        public static double TotalFacturacomplemento;
        public static double PorcentajeIva;
        public static double IVA4;
        public static int NumeroCliente;
        public static int NumeroSerie;
        public static string FormaDePago;
        public static string predio;
        public static string MetodoDePago;
        public static string MonedaPago;
        public static string monedapago_para_complemento;
        public static DataSet oDataset;
        public static SqlDataAdapter oDataAdapter;
        public static SqlDataAdapter oDataAdapterClientes;
        public static SqlDataAdapter oDataAdapterProductos;
        public static SqlDataAdapter oDataAdapterFE;
        public static SqlDataAdapter oDataAdapterSeriePrefijo;
        public static SqlConnection oConexion;

        //Datos Fiscales de la Factura Electrónica

        public static double cantidadiva0 = 0;
        /// <summary>
        /// These are counts of lines, not amounts. cantidadiva16 goes up once per row whose iva
        /// rounds to 0.16, and cantidadiva0 (declared just above) goes up for other rows whose
        /// tipofactor is Tasa.
        /// </summary>
        public static double cantidadiva16 = 0;
        public static double cantidadexento = 0;
	    /// <summary>
	    /// Sum of the line amounts for rows whose tipofactor is Exento, added only in the
	    /// non-net-price branch. Consulta does not reset it.
	    /// </summary>
	    public static double ivaexento = 0;
        public static int numerorenglon_impuesto_traslado = 0;
        public static int numerorenglon_impuesto_retenido = 0;

        //comercio exterior
            public  static double sumaimporteiva = 0;
            public static string TranspInternac = "";
	        public static int TotalDistRec = 0;
            public static string NombreRemitenteDestinatario = "";
            public static string RFCRemitenteDestinatario = "";
            public static string FechaHoraSalidaLlegada = "";
            public static string Nombreorigen = "";
	        public static string idccp="";
            public static string TipoUbicacion="";
	        public static string Vanio = "";
    
	

        public static string NoCertificado;
        public static string AnoAprobacion;
        public static string FormaPago;
        public static string SelloDigital;
        public static string FechaCertificacion;
        public static string FolioFiscal;
        public static string NoCertificadoSAT;
        public static string SelloDigitalSAT;
        public static string VersionTimbre;
        public static string metodopago;
        public static string FechaEmision;
        public static string FechaEmision2;
        public static string REGIMENFISCAL;
        public static string RFCEmisor;
        public static string RFCReceptor;
        public static string objetoconcepto;
        public static string Total;
        public static string EmisorUUID;


    //---------------------------
    //Emisor de la Factura
        public static string EmisorNombre;
        public static string EmisorDomicilioCalle;
        public static string EmisorDomicilioColonia;
        public static string EmisorDomicilioMunicipio;
        public static string EmisorDomicilioEstado;
        public static string EmisorDomicilioCp;

    //complementops---------------------
    public static string NumOperacion;
    public static string Monto;
    public static string MonedaP;
    public static string FormaDePagoP;
    public static string FechaPagoP;
    public static string TipoCambioP_totales;

    //---------------
    public static string EmisorRfc;
    //---------------------------
    //Receptor de la Factura
    public static string ReceptorNombre;
    public static string ReceptorDomicilioCalle;
    public static string ReceptorDomicilioColonia;
    public static string ReceptorDomicilioMunicipio;
    public static string ReceptorDomicilioEstado;
    public static string ReceptorDomicilioCp;
    public static string ReceptorRfc;
    public static string ReceptorEmail;
    public static string DomicilioFiscalReceptor;
    public static string  RegimenFiscalReceptor;
    public static string ResidenciaFiscal;
    public static string NumRegIdTrib;
    public static string CVO;


    //--------------------------
    public static string CadenaEmpresa;
    public static string CertificadoSelloDigital;
    public static string LlavePrivada;
    public static string ContraseñaLlavePrivada;
    public static string CarpetaAlmacenXML;
    public static string ArchivoPfx;
    public static string ContraseñaPfx;
    public static string RegimenFiscal;
    public static string LugarDeExpedicion;
    public static string VersionFE;
    public static string VObjetoImpDR;
    public static string TipoDeComprobante;
    public static string IDDocuemento;
    public static string FolioFiscalRelacionado;
    public static string SerieFiscalRelacionado;
    public static string MonedaDR;
    public static string MetodoDePagoDR;
    public static string NumParcialidad;
    public static string ImpSaldoAnt;
    public static string ImpPagado;
    public static string ImpSaldoInsoluto;
    public static string FechaPago;
    public static string iddocumento;
    public static string ctabeneficiario;
    public static string rfcemisorctaben;
    public static string bcobeneficiario;
    public static string rfcemisorctaord;
    public static string ctaordenante;
    public static string NomBancoOrdExt;
    public static string TipoCambioP;
    public static string TipoCambioDR;
    public static string TC4DIG;
    public static string SeriePrefijo;

    //TABLA CENTROS DE COSTOS=ccp
    public static string nopermiso;
    public static string compcp;
    public static string compestado;
    public static string compmuni;
    public static string complocal;
    public static string compcol;
    public static string compnoext;
    public static string compcalle;

    //Datos para email
    public static string ArchivoXML;
    public static string ArchivoPDF;
    public static string CuentaCorreoEmisor;
    public static string ContraseñaCorreoEmisor;
    public static string AsuntoCorreoEmisor;
    public static string MensajeCorreoEmisor;
    public static string ServidorSMTPCorreoEmisor;
    public static string PuertoSMTPCorreoEmisor;
    public static string CorreoCliente;

    public static string filedelsat;
    public static string filedelsatVer4;
    public static string filedelcer;
    public static string filedelpfx;
    public static string filedelkey;
    public static string dirsat;
    public static string codigousuario;

    //Añanda
    public static string NoprovAddenda;
    public static string ProcAddenda;
    public static string PedidoAddenda;
    public static string RefAddenda;
    public static bool varaddenda = false;
    public static string CompradorAddenda;
    public static string PosicionAddenda;
    public static string UUIDRELACIONADO;
    public static string UUIDRELACIONADO2;
    public static string XMLtiporelacion;
    public static string Vglobal;
    public static string Vperiocidad;
    public static string Vmes;
    //------------------------------------
    public static string CK_KEY = "CHILKAT_UNLOCK_CODE";

    public static string NOMBRE_XSLT = "cadenaoriginal_4_0.xslt";
    
    public static string NOMBRE_XSLT_VER4 = "cadenaoriginal_4_0.xslt";
    /// <summary>
    /// DIR_SAT is an absolute folder path. DIR_PKI and DIR_XML start and end with a backslash, so
    /// they can be placed between path pieces without adding separators.
    /// </summary>
    public static string DIR_SAT = "c:\\galbelix\\SAT4\\";
    public static string DIR_PKI = "\\PKI\\";
    public static string DIR_XML = "\\XML\\";
    public static string queserie = "";


    //implocalecepta-------------
    public static ArrayList implocalarray = new ArrayList();
    public static ArrayList implocalarraydesc = new ArrayList();
    public static ArrayList implocalarraymonto = new ArrayList();
    public static double implocalglobal = 0;
    public static bool boollocal = false;
    public static bool hayuuidrel = false;
    //vars de ccp 31
    public static string UUIDCancelado="";
    //traslado
    public static string CallecpO = "";
    public static string CodigoPostalcpO = "";
    public static string ColoniacpO = "";
    public static string EstadocpO = "";
    public static string MunicipiocpO="";
    public static string LocalidadcpO = "";
    public static string NumeroExteriorO = "";
    public static string PaiscpO = "";

    public static string CallecpD="";
    public static string CodigoPostalcpD="";
    public static string ColoniacpD="";
    public static string EstadocpD="";
    public static string MunicipiocpD="";
    public static string LocalidadcpD="";
    public static string NumeroExteriorD="";
    public static string PaiscpD="";

    public static string kmD="";

    public static string fechhorllega="";
    public static string NumTotalMercancias="";
    public static string PesoBrutoTotal="";
    public static string UnidadPeso="";
    public static string BienesTransp="";

    public static string CantidadM="";
    public static string ClaveUnidadM="";
    public static string DescripcionM="";
    public static string PesoEnKg="";
    public static string UnidadM="";

    public static string NumPermisoSCT="";
    public static string PermSCT="";

    public static string AnioModeloVM="";
    public static string ConfigVehicular="";
    public static string PlacaVM="";
    public static string AseguraRespCivil="";
    public static string PolizaRespCivil="";
    public static string PrimaSeguro="";
    public static string Placa="";
    public static string SubTipoRem="";
    public static string NombreFigura="";

    public static string NumLicencia="";
    public static string RFCFigura="";
    public static string TipoFigura="";
    public static string diascredito = "";
    public static DataTable dtretenciion = new DataTable();
    public static DataTable dttraslado  = new DataTable();
    /// <summary>
    /// The loop in Consulta declares its own local dtconcepto, which hides this field, so Consulta
    /// never changes this table.
    /// </summary>
    public static DataTable dtconcepto  = new DataTable();
    public static DataTable dtdocrel = new DataTable();
    

    /// <summary>
    /// Reads these fields as its inputs: CadenaEmpresa, NumeroCliente, NumeroFactura, NumeroSerie,
    /// codigousuario, milibreria.strCadConexion, milibreria.tablaclientes, milibreria.SerieEmpresa
    /// and milibreria.prec_net_bruto. It fills the DataSet first and only then copies rows into
    /// fields, so every later block works on data already in memory. A missing catalog entry ends
    /// the method early and shows a message box; the method returns nothing to the caller.
    /// </summary>
    public static void Consulta()
        {

        // The connection is kept in the static oConexion field, so it can be reached after
        // Consulta returns.
        oConexion = new SqlConnection();

            string cadconex = test2.milibreria.strCadConexion;

            oConexion.ConnectionString = cadconex;

            oDataAdapter = new SqlDataAdapter("SELECT * FROM EMPRESA where dirdata=@dirdata", oConexion);
            // The ?? "" keeps the parameter from being null. A null CadenaEmpresa is sent as an
            // empty string and matches only empty dirdata values.
            oDataAdapter.SelectCommand.Parameters.AddWithValue("@dirdata", CadenaEmpresa ?? "");
			// The client table name comes from milibreria.tablaclientes. The same string names the
			// DataSet table on Fill and on the later lookup, so all three uses must stay in step.
			oDataAdapterClientes = new SqlDataAdapter("SELECT * FROM " +  test2.milibreria.tablaclientes + " WHERE NOCLI= " + NumeroCliente + " and usuario=@usuario", oConexion);
            oDataAdapterClientes.SelectCommand.Parameters.AddWithValue("@usuario", CadenaEmpresa ?? "");
            // Loads the order lines for this invoice number, owner and company series. These rows
            // drive the concept lists and the totals.
            oDataAdapterProductos = new SqlDataAdapter("SELECT * FROM PEDIDOS WHERE NOFACTURA=" + NumeroFactura + " and usuario=@usuario and seriefac=@seriefac", oConexion);
            oDataAdapterProductos.SelectCommand.Parameters.AddWithValue("@usuario", CadenaEmpresa ?? "");
            oDataAdapterProductos.SelectCommand.Parameters.AddWithValue("@seriefac", Convert.ToString(test2.milibreria.SerieEmpresa) ?? "");
            // Unlike the other queries, this one filters by codigousuario, not CadenaEmpresa.
            oDataAdapterFE = new SqlDataAdapter("SELECT * FROM OPCIONESFE WHERE usuario=@usuario", oConexion);
            oDataAdapterFE.SelectCommand.Parameters.AddWithValue("@usuario", codigousuario ?? "");
            oDataAdapterSeriePrefijo = new SqlDataAdapter("SELECT * FROM SERIES WHERE NOSERIE=" + NumeroSerie, oConexion);

            SqlCommandBuilder cb = new SqlCommandBuilder(oDataAdapter);

            oDataset = new DataSet();

            // The connection is opened once before the five Fill calls, so they all share it. Fill
            // leaves an already open connection open, which is why the explicit Close after the
            // last Fill is needed.
            oConexion.Open();

            oDataAdapter.Fill(oDataset, "Empresa");
			oDataAdapterClientes.Fill(oDataset,test2.milibreria.tablaclientes);
			
            oDataAdapterProductos.Fill(oDataset, "Pedidos");
            oDataAdapterFE.Fill(oDataset, "OpcionesFE");
            oDataAdapterSeriePrefijo.Fill(oDataset, "Serie");
            oConexion.Close();

            //FORMULARIO DE DATOS
			
                //DATOS DEL EMISOR-----------------------------

                if (oDataset.Tables["Empresa"].Rows.Count > 0)
                {
                    // Only the first issuer row is used, even if several rows share the dirdata.
                    DataRow drTables = oDataset.Tables["Empresa"].Rows[0];
                    EmisorNombre = drTables["RAZONSOCIAL"].ToString();
                    // One exact RAZONSOCIAL value is replaced by a longer fixed name. The
                    // comparison runs on the untrimmed value and is case-sensitive.
                    if (EmisorNombre == "FUNDACION EJEMPLO PARA LA PROTECCION AMBIENTAL")
                    {
                        EmisorNombre = "FUNDACION EJEMPLO PARA LA PROTECCION AMBIENTAL NORTE, A.C.";
                    }
                    // Name, street, colonia, city and RFC are trimmed on both ends, but ESTADO and
                    // CP are copied as stored.
                    EmisorNombre = EmisorNombre.TrimEnd();
                    EmisorNombre = EmisorNombre.TrimStart();
                    EmisorDomicilioCalle = drTables["DIRECCION"].ToString();
                    EmisorDomicilioCalle = EmisorDomicilioCalle.TrimEnd();
                    EmisorDomicilioCalle = EmisorDomicilioCalle.TrimStart();
                    EmisorDomicilioColonia = drTables["COLONIA"].ToString();
                    EmisorDomicilioColonia = EmisorDomicilioColonia.TrimEnd();
                    EmisorDomicilioColonia = EmisorDomicilioColonia.TrimStart();
                    EmisorDomicilioMunicipio = drTables["CIUDAD"].ToString();
                    EmisorDomicilioMunicipio = EmisorDomicilioMunicipio.TrimEnd();
                    EmisorDomicilioMunicipio = EmisorDomicilioMunicipio.TrimStart();
                    EmisorDomicilioEstado = drTables["ESTADO"].ToString();
                    EmisorDomicilioCp = drTables["CP"].ToString();

                    // The place of issue is the issuer's postal code.
                    LugarDeExpedicion = drTables["CP"].ToString();
                    EmisorRfc = drTables["RFC"].ToString();
                    EmisorRfc = EmisorRfc.TrimEnd();
                    EmisorRfc = EmisorRfc.TrimStart();
                }


                //DATOS DEL RECEPTOR-----------------------------
                if (oDataset.Tables[test2.milibreria.tablaclientes].Rows.Count > 0)
                {
                    // Only the first customer row is used.
                    DataRow drTables = oDataset.Tables[test2.milibreria.tablaclientes].Rows[0];

                    ReceptorNombre = drTables["NOMBRE"].ToString();
                    ReceptorNombre = ReceptorNombre.TrimEnd();
                    ReceptorNombre = ReceptorNombre.TrimStart();
                    ReceptorDomicilioCalle = drTables["DIRECCION"].ToString();
                    ReceptorDomicilioCalle = ReceptorDomicilioCalle.TrimEnd();
                    ReceptorDomicilioCalle = ReceptorDomicilioCalle.TrimStart();
                    ReceptorDomicilioColonia = drTables["COLONIA"].ToString();
                    ReceptorDomicilioColonia = ReceptorDomicilioColonia.TrimEnd();
                    ReceptorDomicilioColonia = ReceptorDomicilioColonia.TrimStart();
                    ReceptorDomicilioMunicipio = drTables["CIUDAD"].ToString();
                    ReceptorDomicilioMunicipio = ReceptorDomicilioMunicipio.TrimEnd();
                    ReceptorDomicilioMunicipio = ReceptorDomicilioMunicipio.TrimStart();
                    ReceptorDomicilioEstado = drTables["ESTADO"].ToString();
                    ReceptorDomicilioCp = drTables["CP"].ToString();
                    // The receptor's fiscal address is its postal code, copied as stored without
                    // trimming.
                    DomicilioFiscalReceptor = ReceptorDomicilioCp;
                    RegimenFiscalReceptor = drTables["RegFiscal"].ToString();
                    ReceptorRfc = drTables["RFC"].ToString();
                    ReceptorRfc = ReceptorRfc.TrimEnd();
                    ReceptorRfc = ReceptorRfc.TrimStart();
                    ReceptorEmail = drTables["email"].ToString();
                    ReceptorEmail = ReceptorEmail.TrimEnd();
                    ReceptorEmail = ReceptorEmail.TrimStart();
                }
               
               
                // The per-rate line counters are reset here on every call, before the row check.
                // IvaFactura and ivaexento are not reset.
                cantidadiva16 = 0; cantidadiva0 = 0;
                // Looking up "PEDIDOS" finds the table filled as "Pedidos" because DataSet table
                // lookup falls back to a case-insensitive match when only one table fits.
                if (oDataset.Tables["PEDIDOS"].Rows.Count > 0)
                {
                    int i;
                    DataRow drPartidas;
                    double importeiva3 = 0;
                    double ivaxml;
                    // Running sum of the rounded line amounts before tax. It becomes part of
                    // TotalFactura after the loop.
                    double TotalGeneral = 0;
                    double iva4 = 0;
                    double precioneto = 0;
                    string strdescri;
                    ivaxmltotal = 0;
                    

				//DESCARGA EN MEMORIA
			
                    for (i = 0; i < oDataset.Tables["PEDIDOS"].Rows.Count; i++)
                    {
                        drPartidas = oDataset.Tables["PEDIDOS"].Rows[i];

                        double PrecioUnitario = 0;

                        strdescri= drPartidas["DESCRIPCION"].ToString();
                        strdescri=strdescri.TrimEnd();
                        Descripcion.Add(strdescri);

                        // In this mode PRECIO1 already includes VAT, and dividing by 1 + iva
                        // recovers the net price.
                        if (milibreria.prec_net_bruto)
                        {
                            // Example: precio1 116, iva 0.16, cantidad 2 gives precioneto 116 /
                            // 1.16 = 100. The line amount is 200, the line VAT is 200 × 0.16 = 32,
                            // and "200" is stored in Importe.
                            precioneto = System.Convert.ToDouble(drPartidas["precio1"]) / (1 + System.Convert.ToDouble(drPartidas["iva"]));
                            ValorUnitario.Add(precioneto);
                            // Despite its name, PrecioUnitario holds price times quantity rounded
                            // to six decimals, which is the line subtotal.
                            PrecioUnitario = System.Math.Round(precioneto * System.Convert.ToDouble(drPartidas["CANTIDAD"]), 6);
                            TotivaXML.Add(PrecioUnitario * System.Convert.ToDouble(drPartidas["iva"]));
                            TotalGeneral = TotalGeneral + PrecioUnitario;
                            // Recomputed from the same net price and quantity, so the string in
                            // Importe matches the rounded PrecioUnitario.
                            double importe = precioneto * System.Convert.ToDouble(drPartidas["cantidad"]);
                            Importe.Add(System.Math.Round(importe, 6).ToString());
                            iva4 = iva4 + PrecioUnitario * System.Convert.ToDouble(drPartidas["iva"]);
                        }
                        else
                        {
                            // Here PRECIO1 is taken as the net price, so no VAT is removed from
                            // it.
                            ValorUnitario.Add(drPartidas["PRECIO1"]);
                            PrecioUnitario = System.Convert.ToDouble(drPartidas["PRECIO1"]) * System.Convert.ToDouble(drPartidas["CANTIDAD"]);

                            PrecioUnitario = System.Math.Round(PrecioUnitario, 6);
                            // Exempt lines still add to TotalGeneral and get a VAT figure from
                            // their iva value, which is usually zero.
                            if (drPartidas["tipofactor"].ToString() == "Exento")
                            {
                                ivaexento = ivaexento + PrecioUnitario;
                            }
                        

                            TotalGeneral = TotalGeneral + PrecioUnitario;
                            // Example: PRECIO1 100, CANTIDAD 3 gives a line amount of 300. With
                            // iva 0.16 the VAT is 0.16 × 300 = 48, and it is added to iva4 and
                            // IvaFactura.
                            ivaxml = System.Math.Round(System.Convert.ToDouble(drPartidas["iva"]), 6) * PrecioUnitario;
                            ivaxml = System.Math.Round(ivaxml, 6);
                            TotivaXML.Add(ivaxml);
                            iva4 = iva4 + ivaxml;
                            IvaFactura = IvaFactura + ivaxml;
                            importeiva3 = importeiva3 + ivaxml;
                            double importe = System.Convert.ToDouble(drPartidas["precio1"]) * System.Convert.ToDouble(drPartidas["cantidad"]);
                            Importe.Add(System.Math.Round(importe, 6).ToString());
                        }
                        
                        // These five lists keep the raw column values. Their element types are
                        // whatever the database columns return.
                        Cantidad.Add(drPartidas["CANTIDAD"]);
                        ClaveXM.Add(drPartidas["clave"]);
                        ImpuestoXML.Add(drPartidas["impuesto"]);
                        TasaoFactorXML.Add(drPartidas["tipofactor"]);
                        ivaXML.Add(drPartidas["iva"]);
                        // conceptos por tasa de IVA (16% y 0%): con ellos los generadores escriben los Impuestos del comprobante
                        if (System.Math.Round(System.Convert.ToDouble(drPartidas["iva"]), 2) == 0.16) cantidadiva16++;
                        else if (drPartidas["tipofactor"].ToString() == "Tasa") cantidadiva0++;
                        //folio añandido---------------
                        Vglobal = drPartidas["global"].ToString();
                        // global, periocidad, mes and anio are overwritten on every row, so after
                        // the loop they hold the values of the last order row.
                        Vperiocidad = drPartidas["periocidad"].ToString();
                        Vmes = drPartidas["mes"].ToString();
                        Vanio = drPartidas["anio"].ToString();
                        //--catalogso SAT---
                        DataTable dtconcepto = new DataTable();
                        // Finds the catalog article by the row's linea and the current
                        // milibreria.Usuario. Single quotes in the user value are doubled so it
                        // stays one string literal.
                        dtconcepto = milibreria.readdataset("select * from articul where id=" + drPartidas["linea"] + " and usuario='" + (Convert.ToString(milibreria.Usuario) ?? "").Replace("'", "''") + "'", "articul");
                        if (dtconcepto.Rows.Count > 0)
                        {
                            // A missing unit key or product/service key stops processing. This is
                            // checked before any of the three catalog lists get an entry for this
                            // row.
                            if (dtconcepto.Rows[0]["claveunidad"].ToString().Length == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Cuidado no existe claunidad SAT, favor de verificar");
                                // Returning here skips the OpcionesFE and Serie loading and the
                                // total calculation. Lists filled earlier in this iteration
                                // already hold an entry for this row.
                                return;
                            }
                            if (dtconcepto.Rows[0]["codesersat"].ToString().Length == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Cuidado no existe codigo de producto y serv. SAT, favor de verificar");
                                return;
                            }
                            ClaveUnidad.Add(dtconcepto.Rows[0]["claveunidad"].ToString());
                            ClaveProdServ.Add(dtconcepto.Rows[0]["codesersat"].ToString());
                            ObjetoImp.Add(dtconcepto.Rows[0]["c_objetoimp"].ToString());
                        }
                        else
                        {
                            // The message shows the row's CODIGO so the user can find the line
                            // whose linea had no catalog match.
                            System.Windows.Forms.MessageBox.Show("Cuidado el codigo: " + drPartidas["CODIGO"]?.ToString() + " no fue localizado en articulos, favor de verificar");
                            return;
                        }
                        // Only reached when the article was found, since every other path has
                        // already returned.
                        dtconcepto.Dispose();
                        FacUnidad.Add(drPartidas["UNIDAD"]);
                    }
                    // The VAT sum is rounded once at the end, to six decimals. Example: line
                    // amounts 300 with VAT 48 give ivaxmltotal 48 and TotalFactura 348.
                    ivaxmltotal = System.Math.Round(iva4, 6);
                    TotalFactura = ivaxmltotal + TotalGeneral;
                }
			
                // Every row is copied in turn, so with several matching rows the signing settings
                // come from the last one.
                if (oDataset.Tables["OpcionesFE"].Rows.Count > 0)
                {
                    int i;
                    for (i = 0; i < oDataset.Tables["OpcionesFE"].Rows.Count; i++)
                    {
                        DataRow drTables = oDataset.Tables["OpcionesFE"].Rows[i];
                        CertificadoSelloDigital = drTables["CERTIFICADO"].ToString();
                        LlavePrivada = drTables["LLAVEPRIVADA"].ToString();
                        ContraseñaLlavePrivada = drTables["CONTRASEÑALLAVEPRIVADA"].ToString();
                        CarpetaAlmacenXML = (drTables["CARPETAALMACENXML"].ToString());
                        CarpetaAlmacenXML = DIR_XML;
                        ArchivoPfx = drTables["ARCHIVOPFX"].ToString();
                        ContraseñaPfx = drTables["CONTRASEÑAPFX"].ToString();
                        VersionFE = drTables["VERSIONFE"].ToString();
                    }
                }





                // The first SERIES row gives the prefix and the document type for the invoice.
                if (oDataset.Tables["Serie"].Rows.Count > 0)
                {
                    DataRow drSerie = oDataset.Tables["Serie"].Rows[0];
                    SeriePrefijo = drSerie["PREFIJO"].ToString();
                    TipoDeComprobante = drSerie["TIPODOCUMENTO"].ToString();
                }



				
            //FIN CARGA DE DATOS EN MEMORIA
           
        }

	
    }
}
