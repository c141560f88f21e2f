/*
 * Holds a second set of public static fields, many named for employee and payroll data, and fills
 * the issuer, signing-option and series fields through Consulta. Consulta reads EMPRESA and
 * OPCIONESFE for the dirdata passed in, and SERIES for NumeroSerie, into one DataSet. It then
 * copies the first issuer row, the last options row and the first series row into fields. Unlike
 * Module1, it builds no concept lists, computes no totals and copies the issuer values without
 * trimming them.
 */
using rutinamodule1;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Windows.Forms;
using test2;
using System.Security.Cryptography;

namespace rutinamodule2
{
    /// <summary>
    /// All members are static, so the values Consulta loads stay shared until the next call
    /// replaces them.
    /// </summary>
    public class Module2
    {
        //formatos para emitir
        public static bool AccesoAFormulario;
        public static int varBookmark;
        public static int ValorTemporal;
        public static long ValorInicial;
        public static bool NuevoProducto;
        public static bool EliminarProducto;
        public static string Formulario;
        public static bool Encontro;
        /// <summary>
        /// Declared as int here, while Module1 declares NumeroFactura as long. It is only placed
        /// into the PEDIDOS query text.
        /// </summary>
        public static int NumeroFactura;
        public static double SubtotalFactura;
        public static double IvaFactura;
        public static double SalarioIntegrado;
        public static double DescuentoFactura;
        public static double RetencionIva;
        public static double TasaRetencionIva;
        public static double RetencionIsr;
        public static double TasaRetencionIsr;
        public static double SubsidioCausado;
        public static double ImporteSubsidio = 0;
        public static string MonedaPago;
        public static string MotivoDescuento;
        public static string tiponomina;
        public static double TotalFactura;
        public static double IngresosOtros;
        public static double subsidiopagado;
        public static double SubsidioPagado = 0;
        public static double PorcentajeIva;
        public static double Visrcalculado;
        public static int NumeroCliente;
        /// <summary>
        /// Must be set before Consulta, because it is written directly into the SERIES query text.
        /// </summary>
        public static int NumeroSerie;
        public static string FormaDePago;
        public static string MetodoDePago;
        public static DataSet oDataset;
        public static DataSet data_percep;
        public static DataSet data_deduc;
        public static SqlDataAdapter oDataAdapter;
        public static SqlDataAdapter oDataAdapterProductos;
        public static SqlDataAdapter oDataAdapterFE;
        public static SqlDataAdapter oDataAdapterSeriePrefijo;
        public static SqlConnection oConexion;

        //-----------------------------
        public static System.Collections.ArrayList Cantidad = new System.Collections.ArrayList();
        public static System.Collections.ArrayList Descripcion = new System.Collections.ArrayList();
        public static System.Collections.ArrayList Importe = new System.Collections.ArrayList();
        //-------------------------------        


        public static System.Collections.ArrayList ValorUnitario = new System.Collections.ArrayList();



        public static string EmisorNombre;
        public static string EmisorDomicilioCalle;
        public static string EmisorDomicilioColonia;
        public static string EmisorDomicilioMunicipio;
        public static string EmisorDomicilioEstado;
        public static string EmisorDomicilioCp;
        /// <summary>
        /// Filled from the curp column of the issuer row in Consulta.
        /// </summary>
        public static string EmisorCurp;//toda la inf de empleador
        public static string EmisorRfc;


        //---------------------------
        //Receptor de la Factura--empledor
        public static string ReceptorNombre;
        public static string ReceptorDomicilioCalle;
        public static string ReceptorDomicilioMunicipio;
        public static string ReceptorDomicilioEstado;
        public static string ReceptorDomicilioCp;
        public static string ReceptorRfc;
        //--------------------------
        public static string DomicilioFiscalReceptor;

        public static string ObjetoImp;
        public static string ReceptorEmail;
        public static string Receptorregimen;
        //var nomina
        //---------------------------
        public static string EmpleadoNum;
        public static string EmpleadoNombre;
        public static string EmpleadoCurp;
        public static string EmpleadoRFC;
        public static string EmpleadoTipoRegimen;
        public static string EmpleadoCalle;
        public static string EmpleadoCP;
        public static string EmpleadoEstado;
        public static string EmpleadoMunicipio;
        public static string EmpleadoColonia;
        public static string EmpleadoCiudad;

        public static string EmpleadoClaveEntFed;
        public static string EmpleadoNumSeguridadSocial;
        public static string EmpleadoFechaPago;
        public static string EmpleadoFechaInicialPago;
        public static string EmpleadoFechaFinalPago;
        public static string EmpleadoNumDiasPagado;
        public static string EmpleadoDepartamento;
        public static string EmpleadoCLABE;
        public static string EmpleadoBanco;
        public static string EmpleadoFechaInicioLaboral;
        public static string EmpleadoAntiguedad;
        public static string EmpleadoPuesto;
        public static string EmpleadoTipoContrato;
        public static string EmpleadoSindicalizado;
        public static string EmpleadoTipoJornada;
        public static string EmpleadoPeriocidadPago;
        public static string EmpleadoSalarioBaseCotApor;
        public static string EmpleadoRiesgoPuesto;
        public static string EmpleadoSueldoNeto;
        public static string EmpleadoMontoIMSS;
        public static string EmpleadoTipoPercepcion;
        public static double EmpleadoPersTotExento;
        public static double EmpleadoPersTotGrabado;
        public static string EmpleadoPerTotExento;
        public static string EmpleadoPerTotGrabado;
        public static string EmpleadoDedsTotexento;
        public static string EmpleadoDedsTotGrabado;
        public static string EmpleadoDedTotexento;
        public static string EmpleadoDedTotGrabado;
        public static string EmpleadoTotalPercepciones;
        public static string EmpleadoTotalDeducciones;
        public static string EmpleadoSubsidioCausado;
        public static string EmpleadoRegistroPatronal;//toda la inf de empleador
        //-----------------------------------------------

        public static string CertificadoSelloDigital;
        public static string LlavePrivada;
        public static string ContraseñaLlavePrivada;
        public static string CarpetaAlmacenXML;
        public static string ArchivoPfx;
        public static string ContraseñaPfx;
        /// <summary>
        /// Loaded from the regimenfcode column of OPCIONESFE. Module1 does not load regimen data
        /// from that table.
        /// </summary>
        public static string RegimenFiscal;
        public static string LugarDeExpedicion;
        public static string VersionFE;
        public static string TipoDeComprobante;
        public static string SeriePrefijo;
        //--------------------------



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
        public static string filedelcer;
        public static string filedelpfx;
        public static string filedelkey;
        public static string dirsat;
        public static string CK_KEY = "CHILKAT_UNLOCK_CODE";

        public static string NOMBRE_XSLT = "cadenaoriginal_4_0.xslt";
        /// <summary>
        /// Here DIR_SAT is a backslash-bounded relative segment, not Module1's absolute folder, so
        /// the two fields cannot be swapped for each other.
        /// </summary>
        public static string DIR_SAT = "\\SATNOMINA4\\";
        public static string DIR_SAT2 = "\\SATNOMINA4\\";
        public static string NOMBRE_XSLT2 = "cadenaoriginal_4_0.xslt";
        public static string DIR_PKI = "\\PKI\\";
        public static string queserie;
        public static bool esnomina = false;
       

        /// <summary>
        /// cadenadirdata serves two roles: it is the dirdata filter for EMPRESA and the usuario
        /// filter for OPCIONESFE. Callers must pass the same key for both tables.
        /// </summary>
        public static void Consulta(string cadenadirdata,string buscafac,string vfechaini, string vfechafin)
        {


            // The local connection hides the static oConexion field, which this method does not
            // assign.
            SqlConnection oConexion = new SqlConnection();
            string cadconex = milibreria.strCadConexion;

            oConexion.ConnectionString = cadconex;

            oDataAdapter = new SqlDataAdapter("SELECT * FROM EMPRESA where dirdata=@dirdata", oConexion);
            // The ?? "" turns a null cadenadirdata into an empty-string parameter instead of a
            // null one.
            oDataAdapter.SelectCommand.Parameters.AddWithValue("@dirdata", cadenadirdata ?? "");
            oDataAdapterProductos = new SqlDataAdapter("SELECT * FROM PEDIDOS WHERE NOFACTURA=" + NumeroFactura + " and usuario=@usuario", oConexion);
            oDataAdapterProductos.SelectCommand.Parameters.AddWithValue("@usuario", cadenadirdata ?? "");
            oDataAdapterFE = new SqlDataAdapter("SELECT * FROM OPCIONESFE WHERE usuario=@usuario", oConexion);
            oDataAdapterFE.SelectCommand.Parameters.AddWithValue("@usuario", cadenadirdata ?? "");
            oDataAdapterSeriePrefijo = new SqlDataAdapter("SELECT * FROM SERIES WHERE NOSERIE=" + NumeroSerie, oConexion);

            SqlCommandBuilder cb = new SqlCommandBuilder(oDataAdapter);

            oDataset = new DataSet();

            // The connection is opened once for the three Fill calls and closed right after the
            // last one.
            oConexion.Open();

            oDataAdapter.Fill(oDataset, "Empresa");
            
            oDataAdapterFE.Fill(oDataset, "OpcionesFE");
            oDataAdapterSeriePrefijo.Fill(oDataset, "Serie");
            oConexion.Close();

            //Datos del Emisor o Expedidor de la Factura
            if (oDataset.Tables["Empresa"].Rows.Count > 0)
            {
                // Only the first issuer row is used, and its values are copied as stored,
                // including any padding spaces.
                DataRow drTables = oDataset.Tables["Empresa"].Rows[0];
                EmisorNombre = drTables["RAZONSOCIAL"].ToString();
                EmisorDomicilioCalle = drTables["DIRECCION"].ToString();
                EmisorDomicilioColonia = drTables["COLONIA"].ToString();
                EmisorDomicilioMunicipio = drTables["CIUDAD"].ToString();
                EmisorDomicilioEstado = drTables["ESTADO"].ToString();
                EmisorDomicilioCp = drTables["CP"].ToString();
                EmisorRfc = drTables["RFC"].ToString();
                EmisorCurp = drTables["curp"].ToString();
            }


            // Each options row overwrites the fields, so the last row's certificate, key,
            // passwords, folder, regimen and version are the ones kept.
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
                    ArchivoPfx = drTables["ARCHIVOPFX"].ToString();
                    ContraseñaPfx = drTables["CONTRASEÑAPFX"].ToString();
                    RegimenFiscal = drTables["regimenfcode"].ToString();
                    VersionFE = drTables["VERSIONFE"].ToString();
                }
            }





            // The first SERIES row gives the prefix and the document type. With no matching row,
            // both fields keep their earlier values.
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
