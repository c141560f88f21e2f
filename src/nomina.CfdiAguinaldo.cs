/*
 * Builds, stamps and records payroll CFDI receipts for the bonus run, and can email the receipt
 * currently shown on the form. tocfdi asks for confirmation, checks the stamp balance and the
 * payment combos, disables the form, and then calls either crearcfdi_aguinaldo or crearcfdi.
 * crearcfdi_aguinaldo stages the unstamped rows for the year in nom_empleados_calc. For each
 * eligible row it fills the shared static fields of rutinamodule2.Module2, writes the XML through
 * ModuloGenerarCFD2.CrearCFD2 and sends it to the stamping web service. On success it stores the
 * UUID, takes one stamp off the company balance and renders a PDF; per-employee failures go to a
 * text log that is opened at the end. otroemail later mails the PDF and XML for the folio and
 * employee number left in the form fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Web.Services.Protocols;
using System.DirectoryServices;

namespace test2
{
    public partial class nomina : Form
    {
        /// <summary>
        /// Stamps each staged row for the year. esaguinaldo equal to exactly "SI" gives payroll
        /// type "E" and periodicity "99"; any other value gives "O" and the row's own Periocidad.
        /// versiones is passed through to CrearCFD2. Several checks return early and end the whole
        /// run, not just the current employee; the outer finally still closes the log on those
        /// paths.
        /// </summary>
        private void crearcfdi_aguinaldo(string versiones, string esaguinaldo)
        {
            int ub;
            // File.CreateText truncates any existing log, so the file holds only this run's
            // errors.
            string vnom = "c:\\galbelix\\nom_RFC_.txt";
            StreamWriter txtlog = File.CreateText(vnom);
            try
            {
            Boolean nohuboerror = false;
            Boolean huboerror = false;

            // The shared module reads this flag while building the XML; it is set again right
            // after CrearCFD2 for whatever runs next.
            rutinamodule2.Module2.esnomina = true;
            rutinamodule2.Module2.subsidiopagado = 0;   // el aguinaldo no lleva el subsidio que dejo el timbrado ordinario (crearcfdi)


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
            // Convert.ToDateTime throws if perinical is not a valid date. Both the staging copy
            // and the read below filter on year(fecha_ini) with this year.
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
            // The staging table is emptied and then refilled from the bonus history table. It
            // takes only rows with a null uuid (not yet stamped) that match the periodicity chosen
            // in comboBox3 and the year. Every later read and status update in this method uses
            // the staging table.
            milibreria.eliminadatos("delete nom_empleados_calc");
            Application.DoEvents();
            
            milibreria.insertaregistro("Insert into nom_empleados_calc select * from " + milibreria.nom_historia_aguinaldo +  " where periocidad='"+textosql(comboBox3.Text)+"' and uuid is null and year(fecha_ini)=" + vano.ToString());

            Application.DoEvents();

            // Rows come back ordered by nombre. Each one draws the next folio at 139, so folios
            // are assigned in name order.
            DataTable myrecord = milibreria.readdataset("select * from nom_empleados_calc where year(fecha_ini)=" + vano.ToString() + " and uuid is null order by nombre", "nom_empleados_calc");

            int xnrecord = myrecord.Rows.Count;
            if (xnrecord > 0)
            {
                for (i = 0; i <= xnrecord - 1; i++)
                {

                    // The company row is only tested for existence; the employer registration
                    // itself comes from the employee's regpatron column. A missing company row
                    // stops the whole run.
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

                    // Maps the row's periodicity description to its catalog code. A description
                    // with no match stops the whole run; a match is shown later in the periocidad
                    // box.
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

                    // Matches the state name without regard to case and takes its code. A name
                    // that is not found falls back to "QUE".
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

                    // Only rows whose timbrado is empty, "No" or "C" are stamped. Other rows are
                    // passed over without a log line.
                    vexiste = milibreria.quitarnulos(myrecord.Rows[i]["timbrado"].ToString());
                    if (vexiste == "" || vexiste == "No" || vexiste == "C")
                    {
                        // A blank fecha_alta stops the run because FECHA_ALTA is parsed with
                        // Convert.ToDateTime further down.
                        if ((string)myrecord.Rows[i]["fecha_alta"].ToString() == "")
                        {
                            MessageBox.Show("Cuidado hay empleados con fecha de alta nulas, no se puede timbrar..");
                            return;
                        }
                        // Takes the next folio from the "mycount_nomina" counter. It names every
                        // output file, for example folio 57 gives R2000057.xml and R2000057.pdf.
                        factura.Text = Convert.ToString(milibreria.mynumbernomina("mycount_nomina", "", false));

                        rutinamodule2.Module2.EmpleadoSubsidioCausado = myrecord.Rows[i]["pensionados"].ToString();



                        // Convert.ToInt32 throws on a non-numeric num_empleado. xn is also the key
                        // for the exceptions lookup and for both stamped-status updates.
                        xn = Convert.ToInt32(myrecord.Rows[i]["num_empleado"].ToString());
                        numeroempleado.Text = Convert.ToString(xn);

                        vrazon = myrecord.Rows[i]["nombre"].ToString();
                        vsneto = myrecord.Rows[i]["sneto"].ToString();
                        vcis = 0;
                        // Collects the housing-loan amortization from the four exception slots
                        // whose name is exactly "AMORTIZACION INFONAVIT". Slot 2 adds to the slot
                        // 1 value, while slots 3 and 4 assign vcis directly. A negative total is
                        // made positive below.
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

                        // sdn must be nonzero. A zero value stops the run before any XML is
                        // written for this row.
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


                        // Reads the employee's exception row for the year and uses only the first
                        // row. With none, the employee is logged and the loop moves on to the next
                        // row instead of stopping.
                        mydatasetexcepciones = milibreria.readdataset("select * from " + milibreria.exepciones_aguinaldo + " where year(fecha_ini)=" + vano.ToString() + " and num_empleado=" + xn.ToString(), milibreria.exepciones_aguinaldo);
                        if (mydatasetexcepciones.Rows.Count == 0)
                        {
                            huboerror = true;
                            txtlog.WriteLine("Error Empleado No.-> " + vrazon + " sin registro de excepciones");
                            txtlog.Flush();
                            continue;
                        }
                        PvISRaCargo = milibreria.retornanumero(mydatasetexcepciones.Rows[0]["totalexcep_deducible"].ToString());
                        pcsubempleo = milibreria.retornanumero(mydatasetexcepciones.Rows[0]["csubempleo"].ToString());


                        // Rounds to two decimals, for example invalidez 1200.456 plus cesentia 300
                        // gives 1500.46. This value becomes the total perceptions and the base of
                        // the subtotal.
                        vcp = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["invalidez"].ToString()) + milibreria.retornanumero(myrecord.Rows[i]["cesentia"].ToString()), 2);

                        vsueldoantespeciales = PvISRaCargo;
                        vsueldogravables = pcsubempleo;

                        vsueldogravables2 = 0;

                        psubsidioisr = 0;

                        // Shows the folio padded to six digits, for example folio 57 shows as
                        // \R2000057.
                        factshcp.Text = "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text));
                        rutinamodule2.Module2.queserie = CboSeries;

                        if (!Directory.Exists(directorio))
                        {
                            Directory.CreateDirectory(directorio);
                        }

                        // The shared concept lists are cleared so the previous employee's lines do
                        // not carry into this XML.
                        rutinamodule2.Module2.Cantidad.Clear();
                        rutinamodule2.Module2.Descripcion.Clear();
                        rutinamodule2.Module2.Importe.Clear();
                        rutinamodule2.Module2.ValorUnitario.Clear();

                        // The totals are stored as strings in default number format, so a whole
                        // amount such as 1500 has no decimals.
                        rutinamodule2.Module2.EmpleadoTotalDeducciones = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()), 2).ToString();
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
                        // Consulta runs only after the folio, client and series numbers are set on
                        // the module, and it receives the same folio and the period dates.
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
                        // Both period dates come from the form fields, not from the employee row,
                        // and use yyyy-MM-dd format.
                        rutinamodule2.Module2.EmpleadoFechaInicialPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perinical.Text));
                        rutinamodule2.Module2.EmpleadoFechaFinalPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perfin.Text));
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = myrecord.Rows[i]["PAGO"].ToString();
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = myrecord.Rows[i]["PAGO"].ToString();
                        // Days paid get three decimals, for example "15" becomes "15.000".
                        rutinamodule2.Module2.EmpleadoNumDiasPagado = string.Format("{0:0.000}", milibreria.retornanumero(rutinamodule2.Module2.EmpleadoNumDiasPagado));
                        
                        rutinamodule2.Module2.EmpleadoDepartamento = myrecord.Rows[i]["DEPARTAMENTO"].ToString() ;
                        rutinamodule2.Module2.EmpleadoCLABE = myrecord.Rows[i]["CLABE"].ToString() ;
                        rutinamodule2.Module2.EmpleadoBanco = myrecord.Rows[i]["BANCO"].ToString() ;
                        rutinamodule2.Module2.EmpleadoFechaInicioLaboral = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(myrecord.Rows[i]["FECHA_ALTA"].ToString()));
                        periocidad.Text = vperiocidad;
                        rutinamodule2.Module2.EmpleadoTipoJornada = myrecord.Rows[i]["tipojornada"].ToString();
                        
                        // The payment method uses the combo's bound SelectedValue, while the
                        // payment form and currency take the visible Text.
                        rutinamodule2.Module2.MetodoDePago = cbometodo.SelectedValue.ToString();
                        rutinamodule2.Module2.IngresosOtros = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["csubempleo"].ToString()), 2);
                        // cisr is kept only when it is zero or negative, for example 350.20
                        // becomes 0 and -12.5 stays -12.5.
                        rutinamodule2.Module2.SubsidioPagado = Math.Round(milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()), 2);
                        if (rutinamodule2.Module2.SubsidioPagado > 0)
                        {
                            rutinamodule2.Module2.SubsidioPagado = 0;
                        }

                        rutinamodule2.Module2.MotivoDescuento = "DEDUCCIONES NOMINA";

                        rutinamodule2.Module2.MonedaPago = cbomoneda.Text;
                        rutinamodule2.Module2.FormaDePago = cboformapago.Text;
                        // With cisr above zero the subtotal is just vcp. Otherwise it is vcp plus
                        // pensionados minus isrcalculado, for example 1500 + 100 - 50 = 1550.
                        if (milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString()) > 0)
                            rutinamodule2.Module2.SubtotalFactura = vcp;
                        else
                            rutinamodule2.Module2.SubtotalFactura = vcp + Math.Round(milibreria.retornanumero(myrecord.Rows[i]["pensionados"].ToString()), 2) - Math.Round(milibreria.retornanumero(myrecord.Rows[i]["isrcalculado"].ToString()), 2);
                        rutinamodule2.Module2.DescuentoFactura = milibreria.retornanumero(myrecord.Rows[i]["cisr"].ToString());

                        rutinamodule2.Module2.IvaFactura = Convert.ToDouble("0");
                        // Total is the subtotal less the cisr discount. For example subtotal 1500
                        // and cisr 200 give 1300; with cisr 0 the example above stays 1550.
                        rutinamodule2.Module2.TotalFactura = rutinamodule2.Module2.SubtotalFactura - rutinamodule2.Module2.DescuentoFactura;
                        rutinamodule2.Module2.PorcentajeIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.RetencionIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.TasaRetencionIva = Convert.ToDouble("0");
                        rutinamodule2.Module2.RetencionIsr = Convert.ToDouble("0");
                        rutinamodule2.Module2.TasaRetencionIsr = Convert.ToDouble("0");
                        rutinamodule2.Module2.EmpleadoFechaPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(myrecord.Rows[i]["fechapago"].ToString()));
                        // The CLABE set earlier is replaced here. It is kept only when the method
                        // combo reads "TRANSFERENCIA BANCARIA"; otherwise it is blank.
                        if (cbometodo.Text == "TRANSFERENCIA BANCARIA")
                        {
                            rutinamodule2.Module2.EmpleadoCLABE = myrecord.Rows[i]["clabe"].ToString();
                        }
                        else
                            rutinamodule2.Module2.EmpleadoCLABE = "";
                        rutinamodule2.Module2.EmpleadoBanco = myrecord.Rows[i]["banco"].ToString();

                        rutinamodule2.Module2.EmpleadoMunicipio = myrecord.Rows[i]["DELEGACION"].ToString();
                        rutinamodule2.Module2.EmpleadoSubsidioCausado = "0";

                        // Every exempt total, in both numeric and string form, comes from
                        // invalidez, and every taxed total comes from cesentia, for both
                        // perceptions and deductions.
                        rutinamodule2.Module2.EmpleadoPersTotExento = milibreria.retornanumero(myrecord.Rows[i]["invalidez"].ToString());
                        rutinamodule2.Module2.EmpleadoPersTotGrabado = milibreria.retornanumero(myrecord.Rows[i]["cesentia"].ToString());
                        rutinamodule2.Module2.EmpleadoPerTotExento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoPerTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoDedsTotexento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoDedsTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoDedTotexento = myrecord.Rows[i]["invalidez"].ToString();
                        rutinamodule2.Module2.EmpleadoDedTotGrabado = myrecord.Rows[i]["cesentia"].ToString();

                        rutinamodule2.Module2.EmpleadoSueldoNeto = vsneto.ToString();

                        // The certificate, PFX and key paths are under StartupPath\PKI\<DirDatos>,
                        // while the XSLT path comes from a fixed folder.
                        rutinamodule2.Module2.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.CertificadoSelloDigital;
                        rutinamodule2.Module2.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.ArchivoPfx;
                        rutinamodule2.Module2.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.LlavePrivada;
                        rutinamodule2.Module2.filedelsat = @"c:\galbelix\SAT4\" + rutinamodule2.Module2.NOMBRE_XSLT;

                        string vdirectorio3 = directorio + milibreria.DirDatos;
                        if (!Directory.Exists(vdirectorio3))
                        {
                            Directory.CreateDirectory(vdirectorio3);
                        }
                        // Only logo.jpg is checked. Without it the run stops before any stamping
                        // for this row.
                        if (!File.Exists(vdirectorio3 + "\\logo.jpg"))
                        {
                            MessageBox.Show("Cuidado el archivo logo.jpg y logo2.jpg no se localizaron");
                            return;
                        }

                        // When the certificate is missing locally, it is fetched from the backup
                        // FTP folder for this DirDatos into dirpki. The download result is
                        // ignored, and the run goes on either way.
                        if (!File.Exists(rutinamodule2.Module2.filedelcer))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.CertificadoSelloDigital;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }

                        // Same fetch as for the certificate, here for the PFX file.
                        if (!File.Exists(rutinamodule2.Module2.filedelpfx))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.ArchivoPfx;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }

                        // Same fetch again, for the private key.
                        if (!File.Exists(rutinamodule2.Module2.filedelkey))
                        {
                            string ulocalarchivo = "";
                            ulocalarchivo = dirpki + milibreria.DirDatos;
                            string uarchivo = rutinamodule2.Module2.LlavePrivada;
                            string ureceptor = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Text = ureceptor;
                            lsubs.Visible = true;
                            if (DisplayFileFromServer("ftp://ftp.files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, ulocalarchivo, ureceptor, uarchivo))
                            {
                                // este descargo el certificado....
                            }
                        }
                        // vexiste now holds the XML path, and the stamped response is later
                        // written to this same path.
                        vexiste = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
                        // CrearCFD2 writes the XML from the module fields filled above, so every
                        // field must be set before this call.
                        ModuloGenerarCFD2.CrearCFD2(vexiste, versiones);
                        rutinamodule2.Module2.esnomina = true;

                        System.Xml.XmlDocument xmld;
                        xmld = new System.Xml.XmlDocument();
                        FacturaInteligente.FI_TFDSoapClient WsPac = new FacturaInteligente.FI_TFDSoapClient();
                        FacturaInteligente.ArrayOfString oString2 = new FacturaInteligente.ArrayOfString();
                        // PAC is set to the value the next test checks, so the stamping branch
                        // runs for every row that reaches here.
                        milibreria.PAC = "Sifei";

                        if (milibreria.PAC == "Sifei")
                        {
                            System.Xml.XmlDocument xmld2;
                            xmld2 = new System.Xml.XmlDocument();
                            // LoadXml is outside the inner try. Malformed XML throws out of the
                            // method, past the SOAP handler, and the outer finally closes the log.
                            xmld2.LoadXml(File.ReadAllText(vexiste));
                            // Sets TLS 1.2 for the whole process before the service call.
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                            SifeiVer33Produccion.SIFEIService Sifei = new SifeiVer33Produccion.SIFEIService();
                            // Comprimir runs before getCFDI, which sends the form field data and
                            // the user name decrypted by Seguridad.DesEncriptar.
                            Comprimir(factura.Text, milibreria.SerieEmpresa, vexiste);
                            try
                            {
                                byte[] respuesta = Sifei.getCFDI(Seguridad.DesEncriptar(milibreria.userpacs), "SIFEI_PASSWORD", data, "", "SIFEI_EQUIPMENT_ID");
                                // Descomprimir writes the stamped response over vexiste.
                                // FolioFiscal is then cleared so that the updates below use only
                                // the UUID that LeerDatosdelxml reads from that file.
                                Descomprimir(respuesta, vexiste, factura.Text);
                                nohuboerror = true;
                                FolioFiscal = "";
                                Application.DoEvents();
                                LeerDatosdelxml(vexiste);
                                // Marks the staging row and the bonus history row as stamped by
                                // num_empleado. Only the staging update also stores sar.
                                milibreria.actualiza("update " + vfiltromatriz + " set consecutivo=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "',sar='" + textosql(banco2.Text) + "' where num_empleado=" + xn.ToString(), vfiltromatriz);
                                milibreria.actualiza("update " + milibreria.nom_historia_aguinaldo + " set consecutivo=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "' where num_empleado=" + xn.ToString(), milibreria.nom_historia_aguinaldo);
                                // The date is converted by checafechamex and read back from
                                // fechamex for the stamp movement row.
                                string vtelefono2 = DateTime.Now.ToShortDateString();
                                milibreria.checafechamex(vtelefono2);
                                vtelefono2 = milibreria.fechamex;
                                Application.DoEvents();
                                // Each successful stamp adds one "Salida" movement and takes
                                // exactly one stamp off the company counter.
                                milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,pac,usuario) Values ('" + vtelefono2 + "',1,'Salida','" + factura.Text + "','" + FolioFiscal + "','" + milibreria.PAC + "','" + textosql(milibreria.Usuario) + "')");
                                milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + textosql(milibreria.Usuario) + "'", "empresa");


                                // The PDF uses the same R2 plus six-digit base name as the XML.
                                string pmyfile2 = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
                                CodigoBidimensional(vexiste);
                                LeerDatosdelxml(vexiste);
                                // The QR code is made and the XML re-read before reporte, which
                                // gets the row set and index i to print this employee.
                                reporte(vexiste, CboSeries, factura.Text, pmyfile2, myrecord, i, true);

                                Application.DoEvents();

                            }
                            catch (SoapException ex)
                            {
                                // Only SoapException is caught here. The employee's name and RFC
                                // plus the fault detail are logged, and the loop goes on to the
                                // next row. Any other exception leaves the method.
                                nohuboerror = false;
                                huboerror = true;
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
                    // Flushing after each row keeps the log current if a later row throws.
                    txtlog.Flush();
                }
                txtlog.Close();
                MessageBox.Show("PROCESO TERMINADO, SI REQUIERES QUE SEA REGISTADO A CONTABILIDAD DE INMEDIATO DEBERAS DE ABRIR LA CEJA DE POLIZA Y GENERA LA POLIZA.....");
                // Opens the log through its file association when any error was logged or no row
                // was stamped.
                if (nohuboerror == false || huboerror)
                {
                    System.Diagnostics.Process reportes = new System.Diagnostics.Process();
                    reportes.StartInfo.FileName = vnom;
                    reportes.Start();
                    reportes.Close();
                }
            }
            else
                MessageBox.Show("no hay informacion para procesar. ");
            // Runs whether or not there were rows to process.
            mydatasetexcepciones.Dispose();
            }
            finally
            {
                // Closes the log on every exit path, including the early returns inside the loop.
                txtlog.Close();
            }
        }
        /// <summary>
        /// Only the exact value "Si" in accesoacontabilidad grants access; any other value shows
        /// the permission message.
        /// </summary>
        private void generapoliza()
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
            }
            else
                MessageBox.Show("No tienes permisos para esta opcion...");

        }
        /// <summary>
        /// Mails the receipt for the folio in factura and the employee in numeroempleado. After a
        /// stamping run these hold the last row processed. The PDF and XML must already exist under
        /// the R2 file name.
        /// </summary>
        private void otroemail()
        {
            string filename = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
            if (!File.Exists(filename))
            {
                MessageBox.Show("No existen datos para enviar email...");
                return;
            }

            string email, email2;
            // The sender address is the company email, looked up by dirdata equal to the current
            // user. Without it no mail is sent.
            DataTable mydataset = milibreria.readdataset("SELECT * FROM empresa where dirdata='" + textosql(milibreria.Usuario) + "'", "empresa");
            if (mydataset.Rows.Count > 0)
            {
                email2 = mydataset.Rows[0]["email"].ToString();
            }
            else
            {
                MessageBox.Show("cuidado el email de la empresa no existe...");
                return;
            }
            mydataset.Dispose();

            int xnrecord;
            // The recipient is the employee's email from nom_empleados for the current user. A
            // missing row or a blank email stops here.
            DataTable myrecord = milibreria.readdataset("select * from nom_empleados where num_empleado=" + numeroempleado.Text + " and usuario='" + textosql(milibreria.Usuario) + "'", "nom_empleados");
            xnrecord = myrecord.Rows.Count;
            if (xnrecord == 0 || myrecord.Rows[0]["email"].ToString() == "" || myrecord.Rows[0]["email"] == null )
            {
                MessageBox.Show("cuidado este empleado no tiene email :" + numeroempleado.Text);
                return;
            }
            else
            {
                email = myrecord.Rows[0]["email"].ToString();
            }

            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            mail.From = new System.Net.Mail.MailAddress(email2);
            mail.To.Add(email);
            mail.CC.Add("copias@correo.example");

            mail.Subject = "Factura electronica " + factura.Text;
            mail.Attachments.Add(new System.Net.Mail.Attachment(filename));
            filename = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
            if (!File.Exists(filename))
            {
                MessageBox.Show("No existen datos para enviar email XML..." + filename);
                return;
            }
            mail.Attachments.Add(new System.Net.Mail.Attachment(filename));

            filename = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
            if (!File.Exists(filename))
            {
                MessageBox.Show("No existen datos para enviar email PDF..." + filename);
                return;
            }

            mail.Attachments.Add(new System.Net.Mail.Attachment(filename));
            string vmens = "";
            // For two specific user codes, a deposit note is added to the body; for all other
            // users it is empty.
            if (milibreria.Usuario.ToUpper() == "SELSANIA") vmens = "Favor de hacer su deposito o transferencia a Transportes Ejemplo SA de CV en Scotiabank \n\n Cuenta 00000000000 Clabe 000000000000000000 \n\nMuchas gracias "; else vmens = "";
            if (milibreria.Usuario.ToUpper() == "EJEM010101")
                vmens = "Favor de hacer su deposito o transferencia a JUAN PEREZ EJEMPLO \n\n Cuenta 0000000000 BANORTE Clabe 000000000000000000 \n\nMuchas gracias ";
            // The timestamp is in UTC with dd/MM/yyyy HH:mm:ss format. The company name from
            // EmpresaEnUso fills the sender line and the privacy text.
            mail.Body = "\n\nFecha y hora GMT: " + DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") + " \n\n" + vmens + "\n\n Factura enviada por " + milibreria.EmpresaEnUso +
            "\n\n Anexo a este email encontrara 2 archivos, su factura en pdf y su comprobante fiscal XML \n\nAgradecemos su preferencia y esperamos contar con usted nuevamente \n" +
            " \n" +
             "AVISO DE PRIVACIDAD " +
            "Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso + " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación " +
            "de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que " +
            "celebre o tenga celebrado con " + milibreria.EmpresaEnUso + " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.";
            mail.IsBodyHtml = false;
            mail.Priority = System.Net.Mail.MailPriority.Normal;
            // Host and credentials come from milibreria settings. The port is fixed at 25, and SSL
            // is on only when EnableSsl equals "SI".
            System.Net.Mail.SmtpClient clientesmtp = new System.Net.Mail.SmtpClient();
            clientesmtp.Host = milibreria.Myhost;
            clientesmtp.Credentials = new System.Net.NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
            clientesmtp.EnableSsl = milibreria.EnableSsl == "SI";
            clientesmtp.Port = Convert.ToInt16("25");
            // Only the send is wrapped; a failure there is shown with the company and last file
            // name. Errors from building the message earlier, such as a bad address, are not
            // caught.
            try
            {
                clientesmtp.Send(mail);
            }
            catch (Exception ert)
            {
                MessageBox.Show("ERROR: " + ert.Message + " " + milibreria.EmpresaEnUso + " " + filename);
            }
        }

        /// <summary>
        /// Entry point for stamping. Each check stops before any work is done: no confirmation, a
        /// stamp balance in haytimbres of zero or less, or an empty method, form or currency combo.
        /// </summary>
        private void tocfdi(string versiones, string esaguinaldo)
        {
            DialogResult pregunta = MessageBox.Show("Estas seguro de ejecutar la generacion del CFDI?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (pregunta == DialogResult.Yes)
            {
                double nt = milibreria.retornanumero(haytimbres.Text);
                if (nt <= 0)
                {
                    MessageBox.Show("Cuidado no puedes timbrar, se agotaron tus timbres, requieres de adquirir mas. ");
                    return;
                }
                if (cbometodo.Text == "")
                {
                    MessageBox.Show("Cuidado selecciona el metodo de pago ");
                    return;
                }
                if (cboformapago.Text == "")
                {
                    MessageBox.Show("Cuidado selecciona la forma de pago ");
                    return;
                }
                if (cbomoneda.Text == "")
                {
                    MessageBox.Show("Cuidado selecciona la moneda de pago ");
                    return;
                }

                cambiofecha();
                ocupado.Image = Properties.Resources.loader_white ;
                ocupado.Refresh();
                // The form stays disabled while stamping runs and is enabled again in finally,
                // even when the run throws.
                this.Enabled = false;
                try
                {
                    // "SI" is compared without regard to case here. Any other value goes to
                    // crearcfdi with the same arguments.
                    if (esaguinaldo.ToUpper()=="SI") crearcfdi_aguinaldo(versiones, esaguinaldo); else crearcfdi(versiones, esaguinaldo);
                }
                finally
                {
                    this.Enabled = true;
                }
                // The result of checafechamex is not used; fechamex is read afterwards into hora.
                if (!milibreria.checafechamex(comboBox2.Text))
                {
                }

                string hora = milibreria.fechamex;
                ocupado.Image = Properties.Resources.HAPPY ;

            }
        }
    }
}
