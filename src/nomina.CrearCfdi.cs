/*
 * Stamps one period's payroll receipts, for the ordinary payroll or for aguinaldo. It copies the
 * period's unstamped rows from nom_empleados_historia into the work table nom_empleados_calc and
 * walks them in name order. For each employee it loads that employee's perceptions and deductions
 * and fills the shared static fields of rutinamodule2.Module2. ModuloGenerarCFD2.CrearCFD2 then
 * writes the XML, which is sent to the stamping web service. A successful reply writes the UUID
 * back to both tables, books one consumed stamp and produces the QR code and PDF; a SOAP fault is
 * written to a text log that is opened at the end. Module2 is shared state, so every field must be
 * set again before CrearCFD2 runs for each employee.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Web.Services.Protocols;

namespace test2
{
    public partial class nomina : Form
    {
        // timbrado de la nomina ordinaria: como crearcfdi_aguinaldo (nomina.CfdiAguinaldo.cs), pero con los recibos del periodo grabados
        // en nom_empleados_historia y sus percepciones/deducciones (nom_percepciones, nom_deducciones)
        private void crearcfdi(string versiones, string esaguinaldo)
        {
            // The log file is recreated empty on every run that has rows to process. Faults for
            // each failed employee are appended inside the loop, and the file is shown to the user
            // only if at least one call failed.
            string vnom = "c:\\galbelix\\nom_RFC_.txt";
            bool nohuboerror = true;
            rutinamodule2.Module2.esnomina = false;   // CrearCFD2 arma el complemento ordinario (CrearNodoComplemento)
            // tiponomina is "E" when the run is for aguinaldo and "O" otherwise. It goes together
            // with the periodicity "99" that is set further down for the same case.
            rutinamodule2.Module2.tiponomina = esaguinaldo == "SI" ? "E" : "O";
            // Every row of the work table is deleted, whatever its user, so the table holds only
            // the rows this run copies in next.
            milibreria.eliminadatos("delete nom_empleados_calc");
            milibreria.checafechamex(perinical.Text);
            // checafechamex leaves its converted date in milibreria.fechamex, so the value must be
            // read right after each call, before the next call overwrites it.
            string vfechaperiodo = milibreria.fechamex;
            // This filter (current user plus period start date) is reused by the history copy, the
            // perception and deduction queries and the final history update, so all of them
            // address the same period.
            string periodo = "usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(vfechaperiodo) + "'";
            // Only rows whose uuid is null or empty are copied, so employees already stamped for
            // the period are left out. The periodicity chosen in comboBox3 narrows the run
            // further.
            milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados_historia where periocidad='" + textosql(comboBox3.Text) + "' and " + periodo + " and (uuid is null or len(uuid)=0)");
            DataTable myrecord = milibreria.readdataset("select * from nom_empleados_calc where fecha_ini='" + textosql(vfechaperiodo) + "' and (uuid is null or len(uuid)=0) order by nombre", "nom_empleados_calc");
            // With nothing to stamp, the method returns before the log file is created.
            if (myrecord.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion para procesar. ");
                return;
            }
            // The using block closes the log on every exit, including the early returns inside the
            // loop.
            using (StreamWriter txtlog = File.CreateText(vnom))
            {
                for (int i = 0; i < myrecord.Rows.Count; i++)
                {
                    DataRow r = myrecord.Rows[i];
                    // This check runs for each employee. A missing company record aborts the whole
                    // run: employees already stamped in this run keep their stamps, and later
                    // employees are not touched.
                    if (milibreria.readdataset("select * from empresa where  usuario='" + textosql(milibreria.Usuario) + "'", "empresa").Rows.Count == 0)
                    {
                        MessageBox.Show("Cuidado no existe el registro patronal...");
                        return;
                    }
                    rutinamodule2.Module2.EmpleadoRegistroPatronal = r["regpatron"].ToString();
                    // The periodicity description stored on the employee is turned into its
                    // catalogue code. If no catalogue row matches, the run stops at this employee.
                    DataTable mydataset = milibreria.readdataset2("select codigo,descripcion from c_PeriodicidadPago where descripcion='" + textosql(r["periocidad"].ToString()) + "'", "c_PeriodicidadPago", 2);
                    if (mydataset.Rows.Count == 0)
                    {
                        MessageBox.Show("Cuidado no existe periocidad en el empleado..." + r["num_empleado"].ToString());
                        return;
                    }
                    string vperiocidad = mydataset.Rows[0]["codigo"].ToString();
                    mydataset = milibreria.readdataset2("SELECT edo,estado FROM estados where upper(estado)='" + textosql(r["estado"].ToString().ToUpper()) + "'", "estados", 2);
                    // The state is matched by upper-casing the employee's value. When no state
                    // matches, "QUE" is used.
                    string estado = mydataset.Rows.Count > 0 ? mydataset.Rows[0]["edo"].ToString() : "QUE";
                    string vexiste = milibreria.quitarnulos(r["timbrado"].ToString());
                    // A row is skipped when timbrado holds anything other than empty, "No" or "C".
                    // The check comes before the folio counter is read, so skipped rows draw no
                    // folio.
                    if (vexiste != "" && vexiste != "No" && vexiste != "C") continue;

                    // The folio drawn here names the XML and PDF files and becomes NumeroFactura.
                    // It is also written into both tables as consecutivo.
                    factura.Text = Convert.ToString(milibreria.mynumbernomina("mycount_nomina", "", false));
                    int xn = Convert.ToInt32(r["num_empleado"].ToString());
                    numeroempleado.Text = Convert.ToString(xn);
                    // A zero sdn stops the whole run instead of skipping the employee, so the
                    // calculation must be rerun first.
                    if (milibreria.retornanumero(r["sdn"].ToString()) == 0)
                    {
                        MessageBox.Show("Cuidado primero verifica el monto de sdn en los calculos ");
                        return;
                    }
                    // percepciones y deducciones grabadas del periodo, que lee ModuloGenerarCFD2
                    rutinamodule2.Module2.data_percep = new DataSet();
                    // A new DataSet is built per employee, so lines from the previous employee
                    // never reach this employee's XML.
                    rutinamodule2.Module2.data_percep.Tables.Add(milibreria.readdataset("select * from nom_percepciones where " + periodo + " and num_empleado=" + xn.ToString(), "nom_percepciones"));
                    // The table is renamed so the generator can find it by the names
                    // nom_percepciones and nom_deducciones.
                    rutinamodule2.Module2.data_percep.Tables[0].TableName = "nom_percepciones";
                    rutinamodule2.Module2.data_deduc = new DataSet();
                    rutinamodule2.Module2.data_deduc.Tables.Add(milibreria.readdataset("select * from nom_deducciones where " + periodo + " and num_empleado=" + xn.ToString(), "nom_deducciones"));
                    rutinamodule2.Module2.data_deduc.Tables[0].TableName = "nom_deducciones";
                    double vcp = 0, vtotdeducciones = 0, vgrabado = 0, vexento = 0;
                    // Perceptions whose concept contains "SUBSIDIO" are left out of the totals.
                    // For example, sueldo 3000 taxed, prima 200 exempt and a SUBSIDIO line of 150
                    // give vgrabado 3000, vexento 200 and vcp 3200.
                    foreach (DataRow vper in rutinamodule2.Module2.data_percep.Tables[0].Rows)
                        if (!vper["concepto"].ToString().Contains("SUBSIDIO"))
                        {
                            vgrabado += milibreria.retornanumero(vper["grabado"].ToString());
                            vexento += milibreria.retornanumero(vper["exento"].ToString());
                        }
                    vcp = vgrabado + vexento;
                    foreach (DataRow vded in rutinamodule2.Module2.data_deduc.Tables[0].Rows)
                        vtotdeducciones += milibreria.retornanumero(vded["grabado"].ToString()) + milibreria.retornanumero(vded["exento"].ToString());
                    // Both totals are rounded to cents only after summing, so the XML receives
                    // two-decimal amounts.
                    vcp = Math.Round(vcp, 2);
                    vtotdeducciones = Math.Round(vtotdeducciones, 2);

                    // The folio is padded to six digits, so folio 42 becomes "\R2000042". The same
                    // pattern names the files further down.
                    factshcp.Text = "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text));
                    rutinamodule2.Module2.queserie = CboSeries;
                    Directory.CreateDirectory(directorio);
                    // These four lists are cleared so that concept lines of the previous employee
                    // are not carried into this receipt.
                    rutinamodule2.Module2.Cantidad.Clear();
                    rutinamodule2.Module2.Descripcion.Clear();
                    rutinamodule2.Module2.Importe.Clear();
                    rutinamodule2.Module2.ValorUnitario.Clear();
                    rutinamodule2.Module2.EmpleadoTotalDeducciones = vtotdeducciones.ToString();
                    rutinamodule2.Module2.EmpleadoTotalPercepciones = vcp.ToString();
                    rutinamodule2.Module2.SalarioIntegrado = milibreria.retornanumero(r["sdi"].ToString());
                    rutinamodule2.Module2.EmpleadoTipoRegimen = r["REGIMENCONTRATACION"].ToString();
                    rutinamodule2.Module2.EmpleadoPuesto = r["PUESTO"].ToString();
                    rutinamodule2.Module2.EmpleadoTipoContrato = r["TIPOCONTRATO"].ToString();
                    rutinamodule2.Module2.EmpleadoTipoJornada = r["TIPOJORNADA"].ToString();
                    // Aguinaldo receipts always carry periodicity "99", whatever the employee's
                    // own periodicity is.
                    rutinamodule2.Module2.EmpleadoPeriocidadPago = esaguinaldo == "SI" ? "99" : vperiocidad;
                    rutinamodule2.Module2.EmpleadoSalarioBaseCotApor = Math.Round(Convert.ToDouble(r["salariodiario"].ToString()), 2).ToString();
                    rutinamodule2.Module2.EmpleadoRiesgoPuesto = r["riesgo"].ToString();
                    rutinamodule2.Module2.EmpleadoCurp = r["CURP"].ToString();
                    rutinamodule2.Module2.EmpleadoRFC = r["RFC"].ToString();
                    rutinamodule2.Module2.EmpleadoNumSeguridadSocial = r["IMSS"].ToString();
                    rutinamodule2.Module2.Visrcalculado = milibreria.retornanumero(r["isrcalculado"].ToString());
                    rutinamodule2.Module2.EmpleadoSindicalizado = r["sindicalizado"].ToString();
                    rutinamodule2.Module2.EmpleadoClaveEntFed = estado;
                    rutinamodule2.Module2.LugarDeExpedicion = r["cp"].ToString();
                    rutinamodule2.Module2.NumeroFactura = Convert.ToInt32(factura.Text);
                    rutinamodule2.Module2.NumeroCliente = xn;
                    rutinamodule2.Module2.NumeroSerie = Convert.ToInt32(CboSeries);
                    rutinamodule2.Module2.Consulta(milibreria.Usuario, factura.Text, vfechaini, vfechafin);
                    rutinamodule2.Module2.EmpleadoNum = r["NUM_EMPLEADO"].ToString();
                    rutinamodule2.Module2.EmpleadoNombre = r["NOMBRE"].ToString();
                    rutinamodule2.Module2.EmpleadoCalle = r["DIRECCION"].ToString();
                    rutinamodule2.Module2.EmpleadoColonia = r["COLONIA"].ToString();
                    rutinamodule2.Module2.EmpleadoMunicipio = r["DELEGACION"].ToString();
                    rutinamodule2.Module2.EmpleadoCiudad = r["CIUDAD"].ToString();
                    rutinamodule2.Module2.EmpleadoEstado = r["ESTADO"].ToString();
                    rutinamodule2.Module2.ReceptorDomicilioCp = r["CP"].ToString();
                    rutinamodule2.Module2.EmpleadoCP = r["CP"].ToString();
                    rutinamodule2.Module2.EmpleadoFechaInicialPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perinical.Text));
                    rutinamodule2.Module2.EmpleadoFechaFinalPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(perfin.Text));
                    // Paid days carry three decimals, so 15 becomes "15.000".
                    rutinamodule2.Module2.EmpleadoNumDiasPagado = string.Format("{0:0.000}", milibreria.retornanumero(r["PAGO"].ToString()));
                    rutinamodule2.Module2.EmpleadoDepartamento = r["DEPARTAMENTO"].ToString();
                    rutinamodule2.Module2.EmpleadoFechaInicioLaboral = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(r["FECHA_ALTA"].ToString()));
                    periocidad.Text = vperiocidad;
                    // cbometodo must have a selected value here, or ToString on a null
                    // SelectedValue throws.
                    rutinamodule2.Module2.MetodoDePago = cbometodo.SelectedValue.ToString();
                    rutinamodule2.Module2.IngresosOtros = Math.Round(milibreria.retornanumero(r["csubempleo"].ToString()), 2);
                    // Math.Min keeps cisr only when it is negative. A cisr of -120 gives -120, and
                    // a cisr of 85 gives 0.
                    rutinamodule2.Module2.SubsidioPagado = Math.Min(Math.Round(milibreria.retornanumero(r["cisr"].ToString()), 2), 0);
                    rutinamodule2.Module2.MotivoDescuento = "DEDUCCIONES NOMINA";
                    rutinamodule2.Module2.MonedaPago = cbomoneda.Text;
                    rutinamodule2.Module2.FormaDePago = cboformapago.Text;
                    // When cisr is positive, the subtotal is the perception total alone. Otherwise
                    // pensionados is added and isrcalculado is taken off: vcp 3200, pensionados 0
                    // and isrcalculado 50 give 3150.
                    if (milibreria.retornanumero(r["cisr"].ToString()) > 0)
                        rutinamodule2.Module2.SubtotalFactura = vcp;
                    else
                        rutinamodule2.Module2.SubtotalFactura = vcp + Math.Round(milibreria.retornanumero(r["pensionados"].ToString()), 2) - Math.Round(milibreria.retornanumero(r["isrcalculado"].ToString()), 2);
                    rutinamodule2.Module2.DescuentoFactura = vtotdeducciones;
                    rutinamodule2.Module2.IvaFactura = 0;
                    // The total is the subtotal minus all deductions, so 3150 with 400 of
                    // deductions gives 2750. No VAT or withholding applies.
                    rutinamodule2.Module2.TotalFactura = rutinamodule2.Module2.SubtotalFactura - rutinamodule2.Module2.DescuentoFactura;
                    rutinamodule2.Module2.PorcentajeIva = 0;
                    rutinamodule2.Module2.RetencionIva = 0;
                    rutinamodule2.Module2.TasaRetencionIva = 0;
                    rutinamodule2.Module2.RetencionIsr = 0;
                    rutinamodule2.Module2.TasaRetencionIsr = 0;
                    rutinamodule2.Module2.EmpleadoFechaPago = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(r["fechapago"].ToString()));
                    // The CLABE is sent only when the payment method text is exactly
                    // "TRANSFERENCIA BANCARIA".
                    rutinamodule2.Module2.EmpleadoCLABE = cbometodo.Text == "TRANSFERENCIA BANCARIA" ? r["clabe"].ToString() : "";
                    rutinamodule2.Module2.EmpleadoBanco = r["banco"].ToString();
                    rutinamodule2.Module2.subsidiopagado = rutinamodule2.Module2.IngresosOtros;   // el subsidio del periodo, que el complemento lee
                    rutinamodule2.Module2.EmpleadoSubsidioCausado = rutinamodule2.Module2.IngresosOtros.ToString();
                    rutinamodule2.Module2.EmpleadoPersTotExento = vexento;
                    rutinamodule2.Module2.EmpleadoPersTotGrabado = vgrabado;
                    // The invalidez and cesentia columns of the row feed three pairs of exempt and
                    // taxed totals.
                    rutinamodule2.Module2.EmpleadoPerTotExento = r["invalidez"].ToString();
                    rutinamodule2.Module2.EmpleadoPerTotGrabado = r["cesentia"].ToString();
                    rutinamodule2.Module2.EmpleadoDedsTotexento = r["invalidez"].ToString();
                    rutinamodule2.Module2.EmpleadoDedsTotGrabado = r["cesentia"].ToString();
                    rutinamodule2.Module2.EmpleadoDedTotexento = r["invalidez"].ToString();
                    rutinamodule2.Module2.EmpleadoDedTotGrabado = r["cesentia"].ToString();
                    rutinamodule2.Module2.EmpleadoSueldoNeto = r["sneto"].ToString();

                    // The certificate, pfx and key are looked up in a per-company folder under
                    // dirpki, named by milibreria.DirDatos.
                    string pki = dirpki + milibreria.DirDatos + "\\";
                    rutinamodule2.Module2.filedelcer = pki + rutinamodule2.Module2.CertificadoSelloDigital;
                    rutinamodule2.Module2.filedelpfx = pki + rutinamodule2.Module2.ArchivoPfx;
                    rutinamodule2.Module2.filedelkey = pki + rutinamodule2.Module2.LlavePrivada;
                    rutinamodule2.Module2.filedelsat = @"c:\galbelix\SAT4\" + rutinamodule2.Module2.NOMBRE_XSLT;
                    Directory.CreateDirectory(directorio + milibreria.DirDatos);
                    // A missing logo.jpg stops the whole run, because the PDF report of each
                    // receipt is built in this folder.
                    if (!File.Exists(directorio + milibreria.DirDatos + "\\logo.jpg"))
                    {
                        MessageBox.Show("Cuidado el archivo logo.jpg y logo2.jpg no se localizaron");
                        return;
                    }
                    // el certificado, el pfx y la llave que falten se bajan del respaldo
                    foreach (string uarchivo in new[] { rutinamodule2.Module2.CertificadoSelloDigital, rutinamodule2.Module2.ArchivoPfx, rutinamodule2.Module2.LlavePrivada })
                        if (!File.Exists(pki + uarchivo))
                        {
                            lsubs.Text = "/files.example/backup/" + milibreria.DirDatos;
                            lsubs.Visible = true;
                            DisplayFileFromServer("ftp://ftp.files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, dirpki + milibreria.DirDatos, lsubs.Text, uarchivo);
                        }
                    // recibo is the path without an extension. The XML and the PDF share it, and
                    // vexiste is reused from here on as the XML path.
                    string recibo = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text));
                    vexiste = recibo + ".xml";
                    // CrearCFD2 reads every Module2 field set above, so it must run after all of
                    // them are assigned. It writes the unsigned receipt to the .xml path.
                    ModuloGenerarCFD2.CrearCFD2(vexiste, versiones);
                    milibreria.PAC = "Sifei";
                    // TLS 1.2 is forced before the service client is created, so the call uses
                    // that protocol.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    SifeiVer33Produccion.SIFEIService Sifei = new SifeiVer33Produccion.SIFEIService();
                    // Comprimir runs on the XML just before the call. The call sends the data
                    // field, not the file path.
                    Comprimir(factura.Text, milibreria.SerieEmpresa, vexiste);
                    try
                    {
                        // The user credential is stored encrypted in milibreria.userpacs and is
                        // decrypted only for this call.
                        byte[] respuesta = Sifei.getCFDI(Seguridad.DesEncriptar(milibreria.userpacs), "SIFEI_PASSWORD", data, "", "SIFEI_EQUIPMENT_ID");
                        Descomprimir(respuesta, vexiste, factura.Text);
                        // FolioFiscal is cleared so that a UUID left from the previous employee is
                        // not written into this employee's rows unless LeerDatosdelxml sets it
                        // again.
                        FolioFiscal = "";
                        LeerDatosdelxml(vexiste);
                        // The work table is updated by employee number only, since it holds a
                        // single period. The history update adds the period filter so that other
                        // periods' rows of the same employee are not touched.
                        milibreria.actualiza("update nom_empleados_calc set consecutivo=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "',sar='" + textosql(banco2.Text) + "' where num_empleado=" + xn.ToString(), "nom_empleados_calc");
                        milibreria.actualiza("update nom_empleados_historia set consecutivo=" + factura.Text + ",nofactura=" + factura.Text + ",UUID = '" + FolioFiscal + "',timbrado='S',moneda='" + textosql(cbomoneda.Text) + "',telefono='" + textosql(lastfour.Text) + "' where " + periodo + " and num_empleado=" + xn.ToString(), "nom_empleados_historia");
                        milibreria.checafechamex(DateTime.Now.ToShortDateString());
                        // Each stamped receipt books one outgoing stamp, dated today, with the
                        // service label set a few lines above.
                        milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,pac,usuario) Values ('" + milibreria.fechamex + "',1,'Salida','" + factura.Text + "','" + FolioFiscal + "','" + milibreria.PAC + "','" + textosql(milibreria.Usuario) + "')");
                        // The company's stamp balance drops by one for each success.
                        milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + textosql(milibreria.Usuario) + "'", "empresa");
                        // The QR code is made from the stamped XML before the XML is read again
                        // and the PDF is rendered. The PDF uses the current row i of myrecord.
                        CodigoBidimensional(vexiste);
                        LeerDatosdelxml(vexiste);
                        reporte(vexiste, CboSeries, factura.Text, recibo + ".pdf", myrecord, i, false);
                    }
                    catch (SoapException ex)
                    {
                        // Only SoapException is caught here. The employee is logged and the loop
                        // moves on, while any other exception leaves the loop and the method.
                        nohuboerror = false;
                        txtlog.WriteLine("Error Empleado No.-> " + rutinamodule2.Module2.EmpleadoNombre + " RFC " + rutinamodule2.Module2.EmpleadoRFC);
                        txtlog.WriteLine("Mensaje " + ex.Detail.InnerText);
                    }
                    // Flushing after each employee keeps the log complete even if a later employee
                    // aborts the run.
                    txtlog.Flush();
                }
            }
            MessageBox.Show("PROCESO TERMINADO, SI REQUIERES QUE SEA REGISTADO A CONTABILIDAD DE INMEDIATO DEBERAS DE ABRIR LA CEJA DE POLIZA Y GENERA LA POLIZA.....");
            // The log opens with the program the system associates with .txt files.
            if (!nohuboerror) System.Diagnostics.Process.Start(vnom);
        }
    }
}
