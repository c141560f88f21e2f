using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Web.Services.Protocols;

namespace test2
{
    public partial class nomina : Form
    {
        // timbrado de la nomina ordinaria: como crearcfdi_aguinaldo (Nomina.5.cs), pero con los recibos del periodo grabados
        // en nom_empleados_historia y sus percepciones/deducciones (nom_percepciones, nom_deducciones)
        private void crearcfdi(string versiones, string esaguinaldo)
        {
            int ub;
            string vnom = "c:\\galbelix\\nom_RFC_.txt";
            StreamWriter txtlog = File.CreateText(vnom);
            Boolean nohuboerror = false;

            rutinamodule2.Module2.esnomina = true;


            int i;
            double vsueldoantespeciales = 0;
            double vsueldogravables = 0;
            double vsueldogravables2 = 0;
            double vinfonavit = 0;
            double vsubsidiocausado = 0;
            double vsubsidiopagado = 0;
            double psubsidioisr = 0;
            double pcsubempleo = 0;
            double prisrdeterminado = 0;
            double vsdm = 0;
            double vsdt = 0;
            double vspt = 0;
            double vcis = 0;
            double prdtp = 0;
            double vabono_neto = 0;
            double vcp = 0;
            double PvISRaCargo = 0;
            int xn;
            int h;
            int vexento = 0;
            string vrazon = "";
            string vsan4 = "";
            string email = "";
            string vexiste = "";
            string vmonto = "";
            string vtimbrado = "";
            string vtelefono = "NO";
            string vsneto = "";
            string vperiocidad = "";
            string estado = "";
            DataTable mydataset = new DataTable();
            DataTable mydatasetexcepciones = new DataTable();
            string myfields = "";
            string mytable = "";
            int vano = 0;
            vano = Convert.ToDateTime(perinical.Text).Year;
            string vfiltromatriz = "nom_empleados_historia";
            vfiltromatriz = "nom_empleados_calc";
            if (esaguinaldo == "SI")
            {
                rutinamodule2.Module2.tiponomina = "E";
            }
            else
            {
                rutinamodule2.Module2.tiponomina = "O";
            }

            Application.DoEvents();
            milibreria.eliminadatos("delete nom_empleados_calc");
            Application.DoEvents();
            
            string vfechaperiodo = perinical.Text;
            milibreria.checafechamex(vfechaperiodo);
            vfechaperiodo = milibreria.fechamex;
            milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados_historia where periocidad='" + textosql(comboBox3.Text) + "' and usuario='" + textosql(milibreria.Usuario) + "' and (uuid is null or len(uuid)=0) and fecha_ini='" + textosql(vfechaperiodo) + "'");

            Application.DoEvents();

            DataTable myrecord = milibreria.readdataset("select * from nom_empleados_calc where fecha_ini='" + textosql(vfechaperiodo) + "' and (uuid is null or len(uuid)=0) order by nombre", "nom_empleados_calc");

            int xnrecord = myrecord.Rows.Count;
            if (xnrecord > 0)
            {
                for (i = 0; i <= xnrecord - 1; i++)
                {

                    mydataset = milibreria.readdataset("select * from empresa where  usuario='" + textosql(milibreria.Usuario) + "'", "empresa");
                    if (mydataset.Rows.Count > 0)
                    {
                        rutinamodule2.Module2.EmpleadoRegistroPatronal = myrecord.Rows[i]["regpatron"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado no existe el registro patronal...");
                        return;
                    }
                    mydataset.Dispose();
                    Application.DoEvents();

                    mydataset = milibreria.readdataset2("select codigo,descripcion from c_PeriodicidadPago where descripcion='" + textosql(myrecord.Rows[i]["periocidad"].ToString()) + "'", "c_PeriodicidadPago", 2);
                    if (mydataset.Rows.Count > 0)
                    {
                        vperiocidad = mydataset.Rows[0]["codigo"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado no existe periocidad en el empleado..." + myrecord.Rows[i]["num_empleado"].ToString());
                        vperiocidad = "02";
                        return;
                    }
                    mydataset.Dispose();

                    mydataset = milibreria.readdataset2("SELECT edo,estado FROM estados where upper(estado)='" + textosql(myrecord.Rows[i]["estado"].ToString().ToUpper()) + "'", "estados", 2);
                    if (mydataset.Rows.Count > 0)
                    {
                        estado = mydataset.Rows[0]["edo"].ToString();
                    }
                    else
                    {
                        estado = "QUE";
                    }
                    mydataset.Dispose();

                    vexiste = milibreria.quitarnulos(myrecord.Rows[i]["timbrado"].ToString());
                    if (vexiste == "" || vexiste == "No" || vexiste == "C")
                    {
                        if ((string)myrecord.Rows[i]["fecha_alta"].ToString() == null)
                        {
                            MessageBox.Show("Cuidado hay empleados con fecha de alta nulas, no se puede timbrar..");
                            return;
                        }
                        factura.Text = Convert.ToString(milibreria.mynumbernomina("mycount_nomina", "", false));

                        rutinamodule2.Module2.EmpleadoSubsidioCausado = myrecord.Rows[i]["pensionados"].ToString();



                        xn = Convert.ToInt32(myrecord.Rows[i]["num_empleado"].ToString());
                        numeroempleado.Text = Convert.ToString(xn);

                        vrazon = myrecord.Rows[i]["nombre"].ToString();
                        vsneto = myrecord.Rows[i]["sneto"].ToString();
                        vcis = 0;
                        if (esaguinaldo != "aguinaldo")
                        {
                            if (myrecord.Rows[i]["excep1nom"].ToString() == "AMORTIZACION INFONAVIT")
                            {
                                vcis = milibreria.retornanumero(myrecord.Rows[i]["excep1num"].ToString());
                            }
                            if (myrecord.Rows[i]["excep2nom"].ToString() == "AMORTIZACION INFONAVIT")
                            {
                                vcis = vcis + milibreria.retornanumero(myrecord.Rows[i]["excep2num"].ToString());
                            }
                            if (myrecord.Rows[i]["excep3nom"].ToString() == "AMORTIZACION INFONAVIT")
                            {
                                vcis = milibreria.retornanumero(myrecord.Rows[i]["excep3num"].ToString());
                            }

                            if (myrecord.Rows[i]["excep4nom"].ToString() == "AMORTIZACION INFONAVIT")
                            {
                                vcis = milibreria.retornanumero(myrecord.Rows[i]["excep4num"].ToString());
                            }
                        }
                        if (vcis < 0)
                            vcis = vcis * -1;

                        prdtp = milibreria.retornanumero(myrecord.Rows[i]["sdn"].ToString());
                        if (prdtp == 0)
                        {
                            MessageBox.Show("Cuidado primero verifica el monto de sdn en los calculos ");
                            return;
                        }


                        rutinamodule2.Module2.RetencionIsr = milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString());

                        vabono_neto = milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()) + milibreria.retornanumero(myrecord.Rows[i]["cimss"].ToString());
                        vabono_neto = 0;
                        vsdm = milibreria.retornanumero(myrecord.Rows[i]["sdn"].ToString());
                        vsdt = milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString());

                        vspt = 0;
                        vcp = 0;

                        vspt = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["regpatron"].ToString()), 2);


                        PvISRaCargo = milibreria.retornanumero(myrecord.Rows[i]["totalexcep_deducible"].ToString());
                        pcsubempleo = milibreria.retornanumero(myrecord.Rows[i]["csubempleo"].ToString());
                        // percepciones y deducciones grabadas del periodo, que lee ModuloGenerarCFD2
                        rutinamodule2.Module2.data_percep = new DataSet();
                        rutinamodule2.Module2.data_percep.Tables.Add(milibreria.readdataset("select * from nom_percepciones where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(vfechaperiodo) + "' and num_empleado=" + xn.ToString(), "nom_percepciones"));
                        rutinamodule2.Module2.data_percep.Tables[0].TableName = "nom_percepciones";
                        rutinamodule2.Module2.data_deduc = new DataSet();
                        rutinamodule2.Module2.data_deduc.Tables.Add(milibreria.readdataset("select * from nom_deducciones where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(vfechaperiodo) + "' and num_empleado=" + xn.ToString(), "nom_deducciones"));
                        rutinamodule2.Module2.data_deduc.Tables[0].TableName = "nom_deducciones";


                        vcp = 0;
                        foreach (DataRow vper in rutinamodule2.Module2.data_percep.Tables[0].Rows)
                            if (!vper["concepto"].ToString().Contains("SUBSIDIO")) vcp += milibreria.retornanumero(vper["grabado"].ToString()) + milibreria.retornanumero(vper["exento"].ToString());
                        vcp = Math.Round(vcp, 2);

                        vsueldoantespeciales = PvISRaCargo;
                        vsueldogravables = pcsubempleo;

                        vsueldogravables2 = 0;

                        psubsidioisr = 0;

                        factshcp.Text = "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text));
                        rutinamodule2.Module2.queserie = CboSeries;

                        if (!Directory.Exists(directorio))
                        {
                            Directory.CreateDirectory(directorio);
                        }

                        rutinamodule2.Module2.Cantidad.Clear();
                        rutinamodule2.Module2.Descripcion.Clear();
                        rutinamodule2.Module2.Importe.Clear();
                        rutinamodule2.Module2.ValorUnitario.Clear();

                        double vtotdeducciones = 0;
                        foreach (DataRow vded in rutinamodule2.Module2.data_deduc.Tables[0].Rows)
                            vtotdeducciones += milibreria.retornanumero(vded["grabado"].ToString()) + milibreria.retornanumero(vded["exento"].ToString());
                        rutinamodule2.Module2.EmpleadoTotalDeducciones = Math.Round(vtotdeducciones, 2).ToString();
                        rutinamodule2.Module2.EmpleadoTotalPercepciones = vcp.ToString();
                        rutinamodule2.Module2.SalarioIntegrado = milibreria.retornanumero(myrecord.Rows[i]["sdi"].ToString());
                        rutinamodule2.Module2.EmpleadoTipoRegimen = myrecord.Rows[i]["REGIMENCONTRATACION"].ToString();
                        rutinamodule2.Module2.EmpleadoPuesto = myrecord.Rows[i]["PUESTO"].ToString();


                        rutinamodule2.Module2.EmpleadoTipoContrato = myrecord.Rows[i]["TIPOCONTRATO"].ToString();
                        rutinamodule2.Module2.EmpleadoTipoJornada = myrecord.Rows[i]["TIPOJORNADA"].ToString();

                        if (esaguinaldo == "SI")
                        {
                            rutinamodule2.Module2.EmpleadoPeriocidadPago = "99";
                        }
                        else
                            rutinamodule2.Module2.EmpleadoPeriocidadPago = myrecord.Rows[i]["Periocidad"].ToString();
                        rutinamodule2.Module2.EmpleadoSalarioBaseCotApor = Math.Round(Convert.ToDouble(myrecord.Rows[i]["salariodiario"].ToString()), 2).ToString();

                        rutinamodule2.Module2.EmpleadoRiesgoPuesto = myrecord.Rows[i]["riesgo"].ToString();
                        rutinamodule2.Module2.EmpleadoCurp = myrecord.Rows[i]["CURP"].ToString();
                        rutinamodule2.Module2.EmpleadoRFC = myrecord.Rows[i]["RFC"].ToString();
                        rutinamodule2.Module2.EmpleadoNumSeguridadSocial = myrecord.Rows[i]["IMSS"].ToString();
                        rutinamodule2.Module2.Visrcalculado = milibreria.retornanumero(myrecord.Rows[i]["isrcalculado"].ToString());

                        rutinamodule2.Module2.EmpleadoSindicalizado = myrecord.Rows[i]["sindicalizado"].ToString();
                        rutinamodule2.Module2.EmpleadoClaveEntFed = estado;

                        rutinamodule2.Module2.LugarDeExpedicion = myrecord.Rows[i]["cp"].ToString();
                        rutinamodule2.Module2.NumeroFactura = Convert.ToInt32(factura.Text);
                        rutinamodule2.Module2.NumeroCliente = Convert.ToInt32(xn);
                        rutinamodule2.Module2.NumeroSerie = Convert.ToInt32(CboSeries);
                        rutinamodule2.Module2.Consulta(milibreria.Usuario, factura.Text, vfechaini, vfechafin);

                        rutinamodule2.Module2.EmpleadoNum = myrecord.Rows[i]["NUM_EMPLEADO"].ToString();
                        rutinamodule2.Module2.EmpleadoNombre = myrecord.Rows[i]["NOMBRE"].ToString() ;
                        rutinamodule2.Module2.EmpleadoCalle = myrecord.Rows[i]["DIRECCION"].ToString() ;
                        rutinamodule2.Module2.EmpleadoColonia = myrecord.Rows[i]["COLONIA"].ToString() ;
                        rutinamodule2.Module2.EmpleadoMunicipio = myrecord.Rows[i]["DELEGACION"].ToString() ;
                        rutinamodule2.Module2.EmpleadoCiudad = myrecord.Rows[i]["CIUDAD"].ToString();
                        rutinamodule2.Module2.EmpleadoEstado = myrecord.Rows[i]["ESTADO"].ToString() ;
                        rutinamodule2.Module2.ReceptorDomicilioCp = myrecord.Rows[i]["CP"].ToString() ;
                        rutinamodule2.Module2.EmpleadoCP = myrecord.Rows[i]["CP"].ToString() ;
                        rutinamodule2.Module2.EmpleadoFechaInicialPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perinical.Text));
                        rutinamodule2.Module2.EmpleadoFechaFinalPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perfin.Text));
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = myrecord.Rows[i]["PAGO"].ToString();
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = myrecord.Rows[i]["PAGO"].ToString();
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = string.Format("{0:0.000}", milibreria.retornanumero(rutinamodule2.Module2.EmpleadoNumDiasPagado));
                        
                        rutinamodule2.Module2.EmpleadoDepartamento = myrecord.Rows[i]["DEPARTAMENTO"].ToString() ;
                        rutinamodule2.Module2.EmpleadoCLABE = myrecord.Rows[i]["CLABE"].ToString() ;
                        rutinamodule2.Module2.EmpleadoBanco = myrecord.Rows[i]["BANCO"].ToString() ;
                        rutinamodule2.Module2.EmpleadoFechaInicioLaboral = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(myrecord.Rows[i]["FECHA_ALTA"].ToString()));
                        periocidad.Text = vperiocidad;
                        rutinamodule2.Module2.EmpleadoTipoJornada = myrecord.Rows[i]["tipojornada"].ToString();
                        
                        rutinamodule2.Module2.MetodoDePago = cbometodo.SelectedValue.ToString();
                        rutinamodule2.Module2.IngresosOtros = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["csubempleo"].ToString()), 2);
                        rutinamodule2.Module2.SubsidioPagado = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()), 2);
                        if (rutinamodule2.Module2.SubsidioPagado > 0)
                        {
                            rutinamodule2.Module2.SubsidioPagado = 0;
                        }

                        rutinamodule2.Module2.MotivoDescuento = "DEDUCCIONES NOMINA";

                        rutinamodule2.Module2.MonedaPago = cbomoneda.Text;
                        rutinamodule2.Module2.FormaDePago = cboformapago.Text;
                        if (milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()) > 0)
                            rutinamodule2.Module2.SubtotalFactura = vcp;
                        else
                            rutinamodule2.Module2.SubtotalFactura = vcp + Math.Round(milibreria.retornanumero(myrecord.Rows[i]["pensionados"].ToString()), 2) - Math.Round(milibreria.retornanumero(myrecord.Rows[i]["isrcalculado"].ToString()), 2);
                        rutinamodule2.Module2.DescuentoFactura = Math.Round(vtotdeducciones, 2);

                        rutinamodule2.Module2.IvaFactura = Convert.ToDouble("0");
                        rutinamodule2.Module2.TotalFactura = rutinamodule2.Module2.SubtotalFactura - rutinamodule2.Module2.DescuentoFactura;
                        rutinamodule2.Module2.PorcentajeIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.RetencionIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.TasaRetencionIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.RetencionIsr = Convert.ToDouble("0");
                        rutinamodule2.Module2.TasaRetencionIsr = Convert.ToDouble("0");
                        rutinamodule2.Module2.EmpleadoFechaPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(myrecord.Rows[i]["fechapago"].ToString()));
                        if (cbometodo.Text == "TRANSFERENCIA BANCARIA")
                        {
                            rutinamodule2.Module2.EmpleadoCLABE = myrecord.Rows[i]["clabe"].ToString();
                        }
                        else
                            rutinamodule2.Module2.EmpleadoCLABE = "";
                        rutinamodule2.Module2.EmpleadoBanco = myrecord.Rows[i]["banco"].ToString();

                        rutinamodule2.Module2.EmpleadoMunicipio = myrecord.Rows[i]["DELEGACION"].ToString();
                        rutinamodule2.Module2.EmpleadoSubsidioCausado = "0";

                        rutinamodule2.Module2.EmpleadoPersTotExento = milibreria.retornanumero(myrecord.Rows[i]["invalidez"].ToString());
                        rutinamodule2.Module2.EmpleadoPersTotGrabado = milibreria.retornanumero(myrecord.Rows[i]["cesentia"].ToString());
                        rutinamodule2.Module2.EmpleadoPerTotExento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoPerTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoDedsTotexento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoDedsTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoDedTotexento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoDedTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoSueldoNeto = vsneto.ToString();

                        rutinamodule2.Module2.filedelcer = ruta(Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.CertificadoSelloDigital);
                        rutinamodule2.Module2.filedelpfx = ruta(Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.ArchivoPfx);
                        rutinamodule2.Module2.filedelkey = ruta(Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.LlavePrivada);
                        rutinamodule2.Module2.filedelsat = @"c:\galbelix\SAT4\" + rutinamodule2.Module2.NOMBRE_XSLT;

                        string vdirectorio3 = directorio + milibreria.DirDatos;
                        if (!Directory.Exists(vdirectorio3))
                        {
                            Directory.CreateDirectory(vdirectorio3);
                        }
                        if (!File.Exists(vdirectorio3 + "\\logo.jpg"))
                        {
                            MessageBox.Show("Cuidado el archivo logo.jpg y logo2.jpg no se localizaron");
                            return;
                        }

                        if (!File.Exists(rutinamodule2.Module2.filedelcer))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.CertificadoSelloDigital;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", "FTP_USER", "FTP_PASSWORD", ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }

                        if (!File.Exists(rutinamodule2.Module2.filedelpfx))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.ArchivoPfx;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", "FTP_USER", "FTP_PASSWORD", ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }

                        if (!File.Exists(rutinamodule2.Module2.filedelkey))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.LlavePrivada;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", "FTP_USER", "FTP_PASSWORD", ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }
                        vexiste = ruta(directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml");
                        Directory.CreateDirectory(Path.GetDirectoryName(vexiste));
                        ModuloGenerarCFD2.CrearCFD2(vexiste, versiones);
                        rutinamodule2.Module2.esnomina = true;

                        System.Xml.XmlDocument xmld;
                        xmld = new System.Xml.XmlDocument();
                        FacturaInteligente.FI_TFDSoapClient WsPac = new FacturaInteligente.FI_TFDSoapClient();
                        FacturaInteligente.ArrayOfString oString2 = new FacturaInteligente.ArrayOfString();
                        milibreria.PAC = "Sifei";

                        if (milibreria.PAC == "Sifei")
                        {
                            System.Xml.XmlDocument xmld2;
                            xmld2 = new System.Xml.XmlDocument();
                            xmld2.Load(vexiste);
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                            SifeiVer33Produccion.SIFEIService Sifei = new SifeiVer33Produccion.SIFEIService();
                            Comprimir(factura.Text, milibreria.SerieEmpresa, vexiste);
                            try
                            {
                                byte[] respuesta = Sifei.getCFDI(Seguridad.DesEncriptar(milibreria.userpacs), "SIFEI_PASSWORD", data, "", "SIFEI_EQUIPMENT_ID");
                                Descomprimir(respuesta, vexiste, factura.Text);
                                nohuboerror = true;
                                FolioFiscal = "";
                                Application.DoEvents();
                                LeerDatosdelxml(vexiste);
                                milibreria.actualiza("update " + vfiltromatriz + " set consecutivo=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "',sar='" + textosql(banco2.Text) + "' where num_empleado=" + xn.ToString(), vfiltromatriz);
                                milibreria.actualiza("update nom_empleados_historia set consecutivo=" + factura.Text + ",nofactura=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "' where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(vfechaperiodo) + "' and num_empleado=" + xn.ToString(), "nom_empleados_historia");
                                string vtelefono2 = DateTime.Now.ToShortDateString();
                                milibreria.checafechamex(vtelefono2);
                                vtelefono2 = milibreria.fechamex;
                                Application.DoEvents();
                                milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,pac,usuario) Values ('" + vtelefono2 + "',1,'Salida','" + factura.Text + "','" + FolioFiscal + "','" + milibreria.PAC + "','" + textosql(milibreria.Usuario) + "')");
                                milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + textosql(milibreria.Usuario) + "'", "empresa");


                                string pmyfile2 = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
                                CodigoBidimensional(vexiste);
                                LeerDatosdelxml(vexiste);
                                reporte(vexiste, CboSeries, factura.Text, pmyfile2, myrecord, i, false);

                                Application.DoEvents();

                            }
                            catch (SoapException ex)
                            {
                                nohuboerror = false;
                                string linea = "Error Empleado No.-> " + rutinamodule2.Module2.EmpleadoNombre + " RFC " + rutinamodule2.Module2.EmpleadoRFC;
                                txtlog.WriteLine(linea.ToString());
                                txtlog.Flush();
                                linea = "Mensaje " + ex.Detail.InnerText;
                                txtlog.WriteLine(linea.ToString());
                                txtlog.Flush();
                            }
                            finally
                            {

                            }
                        }

                    }
                    txtlog.Flush();
                }
                MessageBox.Show("PROCESO TERMINADO, SI REQUIERES QUE SEA REGISTADO A CONTABILIDAD DE INMEDIATO DEBERAS DE ABRIR LA CEJA DE POLIZA Y GENERA LA POLIZA.....");
                if (nohuboerror == false)
                {
                    System.Diagnostics.Process reportes = new System.Diagnostics.Process();
                    reportes.StartInfo.FileName = vnom;
                    reportes.Start();
                    reportes.Close();
                }
            }
            else
                MessageBox.Show("no hay informacion para procesar. ");
            mydatasetexcepciones.Dispose();
        }
    }
}
