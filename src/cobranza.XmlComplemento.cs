/*
 * Builds, stamps and prints a payment complement for the invoices listed in the payments grid. The
 * menu handler checks the exchange rate, the payment form and each row's tax-object code, and
 * copies the grid rows into dataregistro. It calls creaxmlcomplemento only when every row carries
 * a UUID longer than ten characters. That method fills static fields on rutinamodule1.Module1 from
 * form controls and the client table, has ModuloGenerarCFD4 write the XML, sends it to the
 * stamping web service, and on success links each paid invoice to the new number. Because Module1
 * and milibreria hold shared state, the order of these steps matters.
 */
#pragma warning disable CA1416

using System;
using System.Net;
using System.Net.Security;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.ServiceModel;
using test2.Properties;

namespace test2
{
    public partial class cobranza : Form
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; a null input returns null, which string concatenation then
        /// turns into an empty string.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Expects dataregistro to be filled already by the caller. Returns true only when the
        /// stamping call succeeded; the form stays disabled for the whole run, and the outer
        /// finally re-enables it on every exit, including early returns and exceptions.
        /// </summary>
        private bool creaxmlcomplemento() {
            this.Enabled = false;
            try
            {
            ctadest.Text = ctasemisor.Text;
            // The relation type and related UUID are cleared because Module1 fields are static and
            // would otherwise carry values from a previous document into this one.
            rutinamodule1.Module1.NumOperacion = refer.Text;
            rutinamodule1.Module1.XMLtiporelacion = "";
            rutinamodule1.Module1.UUIDRELACIONADO = "";
            panel6.Visible = false;
            // Company data must load first; on failure the method returns false and the finally
            // block re-enables the form.
            if (!leeempresa()) 
                return false;

            // The new document number comes from milibreria.mynumbernomina for the complement
            // table and is shown in consecutivo; that text is parsed as a number here and again
            // later, so it must stay numeric.
            consecutivo.Text = milibreria.mynumbernomina(milibreria.Complemento_cobranza_CFDI, qfactura.Text, true).ToString();
            rutinamodule1.Module1.NumeroFactura = Convert.ToInt64(consecutivo.Text);

            rutinamodule1.Module1.usocfdi = "P01";
            // Output path is directorio, the company data folder, then Complemento plus the number
            // padded to six digits, so number 42 gives Complemento000042.xml; Convert.ToInt32
            // throws if the number exceeds the Int32 range.
            string nn = directorio + milibreria.DirDatos + "\\Complemento" + string.Format("{0:000000}", Convert.ToInt32(consecutivo.Text)) + ".xml";
            // Certificate, PFX and private key paths are taken from the company's folder under PKI
            // in the startup directory; the two XSLT paths point to the SAT and SAT4 folders.
            rutinamodule1.Module1.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.CertificadoSelloDigital;
            rutinamodule1.Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.ArchivoPfx;
            rutinamodule1.Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.LlavePrivada;
            rutinamodule1.Module1.filedelsat = Application.StartupPath + "\\SAT\\" + rutinamodule1.Module1.NOMBRE_XSLT;
            rutinamodule1.Module1.filedelsatVer4 = Application.StartupPath + "\\SAT4\\" + rutinamodule1.Module1.NOMBRE_XSLT_VER4;

            // se hubica el rfc del cliente para ver si esta y cuales son sus datoss
            DataTable dtx = new DataTable();
            // Lets pending window messages run so the form repaints before the database query.
            Application.DoEvents();
            // The client must match on both RFC and client number; nocli is parsed as Int64 and
            // written with the invariant culture, so no group separators end up in the SQL, and
            // non-numeric text throws.
            dtx = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + EscapaSql(rfc.Text) + "' and nocli=" + Convert.ToInt64(nocli.Text).ToString(System.Globalization.CultureInfo.InvariantCulture), milibreria.tablaclientes);
            if (dtx.Rows.Count == 0)  // este rfc tenemos configurado, en caso de que no se advierta al usuario
            {
                // With no client row there is no receiver data, so the method stops before any
                // number or file is used.
                MessageBox.Show("Cuidado no se localizo el rfc " + rfc.Text + " en la tabla de clientes");
                this.Enabled = true;
                return false;
            }
            // Receiver name, RFC, postal code and tax regime come from the first matching row, so
            // the RFC used from here on is the table's value rather than the text box.
            rutinamodule1.Module1.ReceptorNombre = dtx.Rows[0]["nombre"].ToString();
            rutinamodule1.Module1.ReceptorRfc = dtx.Rows[0]["rfc"].ToString();
            rutinamodule1.Module1.DomicilioFiscalReceptor = dtx.Rows[0]["cp"].ToString();
            rutinamodule1.Module1.RegimenFiscalReceptor = dtx.Rows[0]["RegFiscal"].ToString();
            dtx.Dispose();
            rutinamodule1.Module1.NumeroFactura = milibreria.retornaentero64(consecutivo.Text);
            rutinamodule1.Module1.CVO = milibreria.QCVO;
            rutinamodule1.Module1.CadenaEmpresa=milibreria.DirDatos;
            // The exchange rate is passed on as text, while both totals are converted with
            // retornanumero.
            rutinamodule1.Module1.TipoCambioP = tccomplemento.Text;
            rutinamodule1.Module1.TotalFactura=milibreria.retornanumero(monto.Text);
            // quehoraes rebuilds horapago from the hour, minute and second controls, so the
            // emission date becomes the fecdeposito text, a T, then that time, for example with
            // 09, 05 and 00 selected.
            quehoraes();
            rutinamodule1.Module1.FechaEmision = fecdeposito.Text + "T" + horapago.Text;
            // comboBox9 is checked for a null selection by the caller, but comboBox10 and
            // comboBox11 are not, so an empty selection in either throws here.
            rutinamodule1.Module1.MetodoDePago = comboBox10.SelectedValue.ToString();// esta es PUE o PPD
            rutinamodule1.Module1.FormaDePago = comboBox9.SelectedValue.ToString();  // este es uno de los tipos del catalogo
            rutinamodule1.Module1.MonedaPago = comboBox11.SelectedValue.ToString();  // la moneda USD o MXN
            rutinamodule1.Module1.NomBancoOrdExt = nombancoext.Text;
            rutinamodule1.Module1.TotalFacturacomplemento = milibreria.retornanumero(sumacomplemento.Text);
            // sicambio collects one character per checkbox, 1 when checked and 0 when not, in the
            // order 7, 8, 9, 12, 11, 10; with only checkBox7 and checkBox11 checked it becomes
            // 100010.
            string sicambio;
            sicambio = "";
            if (checkBox7.Checked)
            {
                rutinamodule1.Module1.bcobeneficiario = bcobeneficiario.Text; sicambio = "1";
            }
            else
            {
                rutinamodule1.Module1.bcobeneficiario = ""; sicambio = "0";
            }
            if (checkBox8.Checked)
            {
                rutinamodule1.Module1.ctabeneficiario = ctabeneficiario.Text; sicambio = sicambio + "1";
            }
            else
            {
                rutinamodule1.Module1.ctabeneficiario = ""; sicambio = sicambio + "0";
            }
            if (checkBox9.Checked)
            {
                rutinamodule1.Module1.rfcemisorctaben = rfcbeneficiario.Text; sicambio = sicambio + "1";
            }
            else
            {
                rutinamodule1.Module1.rfcemisorctaben = ""; sicambio = sicambio + "0";
            }
            // checkBox12 writes the same field as checkBox9; when unchecked it leaves that field
            // as checkBox9 set it and only appends its 0 flag.
            if (checkBox12.Checked)
            {
                rutinamodule1.Module1.rfcemisorctaben = rfcbeneficiario.Text; sicambio = sicambio + "1";
            }
            else
            {
                sicambio = sicambio + "0";
            }
            if (checkBox11.Checked)
            {
                rutinamodule1.Module1.ctaordenante = ctabcoemisor.Text; sicambio = sicambio + "1";
            }
            else
            {
                rutinamodule1.Module1.ctaordenante = ""; sicambio = sicambio + "0";
            }
            if (checkBox10.Checked)
            {
                rutinamodule1.Module1.rfcemisorctaord = rfcbcoemisor.Text; sicambio = sicambio + "1";
            }
            else
            {
                rutinamodule1.Module1.rfcemisorctaord = ""; sicambio = sicambio + "0";
            }
            // Cleared so no cancelled UUID from an earlier document reaches the new XML.
            rutinamodule1.Module1.UUIDCancelado = "";
            // Writes the complement file to nn from the dataregistro rows, the Module1 fields set
            // above and the six-character flag string.
            ModuloGenerarCFD4.CrearComplemento(nn, dataregistro, sicambio);
            // The key, certificate and XSLT paths are set again after generation with the same
            // expressions used before it.
            rutinamodule1.Module1.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.CertificadoSelloDigital;
            rutinamodule1.Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.ArchivoPfx;
            rutinamodule1.Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.LlavePrivada;
            rutinamodule1.Module1.filedelsatVer4 = Application.StartupPath + "\\SAT4\\" + rutinamodule1.Module1.NOMBRE_XSLT_VER4;
            // Parsing the generated file means a missing or malformed file throws here, before
            // anything is sent to the service.
            XmlDocument xDoc2 = new XmlDocument();

            //Cargamos el texto del XML.
            xDoc2.LoadXml(System.IO.File.ReadAllText(nn));
            // PAC is assigned just before the comparison, so the stamping branch below always
            // runs.
            milibreria.PAC = "Sifei";
            bool dotimbre = false;
            if (milibreria.PAC == "Sifei")
            {

                // Both settings are static on ServicePointManager and affect every later web
                // request in the process: only TLS 1.2 is offered, and a server certificate is
                // accepted only when no SSL policy errors are reported.
                ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                var servicio2 = new test2.SifeiVer33Produccion.SIFEIService();
                // Comprimir runs before the request with the number, series and file path; getCFDI
                // then receives the form field data.
                Comprimir(consecutivo.Text, milibreria.SerieEmpresa, nn);
                try
                {
                    // Timbramos la factura
                    var listadatos = servicio2.getCFDI(Seguridad.DesEncriptar(milibreria.userpacs), "<PAC_PASSWORD>", data, "", "<PAC_EQUIPMENT_ID>");
                    // dotimbre becomes true only after Descomprimir finishes writing the service's
                    // reply to nn; any exception other than SoapException leaves the method, with
                    // the finally block re-enabling the form.
                    Descomprimir(listadatos, nn, consecutivo.Text);
                    dotimbre = true;
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {

                    // On a SOAP fault the complement row for this number is deleted, the fault
                    // detail is stored in error_save with the number and receiver RFC, and false
                    // is returned; the detail text is escaped because it comes from the service.
                    milibreria.eliminadatos("delete " + milibreria.Complemento_cobranza_CFDI + " where mynumero=" + consecutivo.Text);
                    milibreria.insertaregistro("insert into error_save(factura,error,rfc) values('" + consecutivo.Text + "','" + EscapaSql(ex.Detail.InnerText) + "','" + EscapaSql(rutinamodule1.Module1.ReceptorRfc) + "')");
                    MessageBox.Show(ex.Detail.InnerText);
                    this.Enabled = true;
                    return false;
                }
                finally
                {
                }
            }

            // Leemos solo los datoss del timbre
            if (dotimbre)
            {
                // Reads the stamp data from the stamped file, then grabadatostimbre records it
                // against the policy number shown in nopoliza.
                Application.DoEvents();
                ModuloGenerarCFD.LeerDatosdelxml(nn);
                Application.DoEvents();
                grabadatostimbre(nopoliza.Text);
                // For each paid invoice, the current user's mov_cobros rows with that folio and
                // series get pedido set to the complement number.
                for (int k=0;k<dataregistro.Rows.Count;k++)
                {
                    Application.DoEvents();
                    milibreria.actualiza("update mov_cobros set pedido=" + consecutivo.Text + " where usuario='" + EscapaSql(milibreria.Usuario) + "' and nofactura=" + dataregistro.Rows[k]["Folio"].ToString() +" and serie='"+EscapaSql(dataregistro.Rows[k]["Serie"].ToString())+"'","mov_cobros");
                    Application.DoEvents();
                    // Writes FolioFiscal as the UUID of the complement row; the statement does not
                    // depend on k.
                    milibreria.actualiza("update " + milibreria.Complemento_cobranza_CFDI+ " set UUID='" + EscapaSql(rutinamodule1.Module1.FolioFiscal) + "' where mynumero=" + consecutivo.Text, milibreria.Complemento_cobranza_CFDI);
                }
            }



            // The final file is read into a table, a two-dimensional code is built from it and the
            // form report is printed; the table is disposed afterwards.
            DataTable dsy = new DataTable();
            dsy = readxmlSAT.descomponexmlComplemento(nn);
            Application.DoEvents();
            CodigoBidimensional(nn);
            reporteforma2(false);
            dsy.Dispose();
            this.Enabled = true;
            // The result is dotimbre, so callers learn whether stamping succeeded.
            return dotimbre;
            }
            finally
            {
                this.Enabled = true;
            }


        }

        /// <summary>
        /// Validates input, copies the grid into dataregistro, then stamps the complement; queserie
        /// is set to Pagos before the later checks.
        /// </summary>
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            // A zero or empty exchange rate text is converted to 0 by retornanumero and stops the
            // run.
            if (milibreria.retornanumero(tccomplemento.Text) == 0)
            {
                milibreria.mensajeerror("CUIDADO", "no tiene valor el tc, seguramente lo borraste!!!");
                return;
            }
            rutinamodule1.Module1.queserie = "Pagos";
            if (comboBox9.SelectedValue == null)
            {
                MessageBox.Show("Favor de seleccionar la forma de pago");
                return;
            }
            // Clearing first keeps rows from an earlier run out of the complement.
            dataregistro.Clear();
            Application.DoEvents();
            toolStripMenuItem22.Enabled = false;
            // The loop stops before the last grid row, so pasafinal starts true only when at least
            // one row is processed; an empty grid aborts.
            bool pasafinal = gridtodas.Rows.Count > 1;
            for (int k = 0; k < gridtodas.Rows.Count - 1; k++)
            {
                // An empty tax-object code prompts the user with 02 as the default; only 01, 02 or
                // 03 are accepted, anything else aborts the whole run, and Cancel leaves the cell
                // empty and continues.
                if (gridtodas.Rows[k].Cells["c_objetoimp"].Value.ToString().Length == 0)
                {
                    string leyendax = "02";
                    if (milibreria.InputBox("CUIDADO!!","Favor de escribir objeto de impuesto no cuenta actualmente!", ref leyendax, false)==DialogResult.OK)
                    {
                        if (leyendax!="02" && leyendax!="01" && leyendax !="03")
                        {
                            MessageBox.Show("no escribiste un numero de objeto valido valido, proceso abortado!");
                            return;
                        }

                        gridtodas.Rows[k].Cells["c_objetoimp"].Value = leyendax;
                    }
                }
                // A UUID of ten characters or fewer marks the invoice as not stamped; the row is
                // still added, and the run is stopped only after the loop.
                if (gridtodas.Rows[k].Cells["UUID"].Value.ToString().Length <= 10) pasafinal = false;
                Application.DoEvents();
                // The column order must match the indexes noted beside each value, since the rows
                // are added by position; payment method, currency and exchange rate are repeated
                // on every row.
                dataregistro.Rows.Add(gridtodas.Rows[k].Cells["factura"].Value.ToString(),             //  0
                                             gridtodas.Rows[k].Cells["seriefac"].Value.ToString(),              //  1
                                             gridtodas.Rows[k].Cells["Saldoinsoluto"].Value.ToString(),         //  2                                                         
                                             gridtodas.Rows[k].Cells["ImportePago"].Value.ToString(),           //  3
                                             gridtodas.Rows[k].Cells["SaldoAnterior"].Value.ToString(),         //  4
                                             gridtodas.Rows[k].Cells["nopagos"].Value.ToString(),               //  5
                                             comboBox10.SelectedValue.ToString(),                               //  6                                                         
                                             comboBox11.SelectedValue.ToString(),                               //  7
                                             gridtodas.Rows[k].Cells["UUID"].Value.ToString(),                  //  8
                                             eltc.Text,                                                         //  9
                                             gridtodas.Rows[k].Cells["pagoiva"].Value.ToString(),               // 10
                                             gridtodas.Rows[k].Cells["pagoivaret"].Value.ToString(),            // 11
                                             gridtodas.Rows[k].Cells["pagoisrret"].Value.ToString(),            // 12
                                             gridtodas.Rows[k].Cells["c_objetoimp"].Value.ToString(),           // 13
                                             gridtodas.Rows[k].Cells["Tipofacturaivat"].Value.ToString(),       // 14
                                             gridtodas.Rows[k].Cells["tasaocuotaivat"].Value.ToString(),        // 15
                                             gridtodas.Rows[k].Cells["antesiva"].Value.ToString(),              // 16
                                             gridtodas.Rows[k].Cells["porcentajeisr"].Value.ToString(),         // 17
                                             gridtodas.Rows[k].Cells["porcentajeiva"].Value.ToString(),         // 18
                                             gridtodas.Rows[k].Cells["bruto"].Value.ToString()                  // 19
                                             );
            }
            if (!pasafinal)
            {
                MessageBox.Show("Cuidado, hay almenos una partida no timbrada, por lo que no se creara el complemento!");
                return;
            }
            Application.DoEvents();
            // Email is offered only when stamping succeeded; the form reset below runs either way.
            if (creaxmlcomplemento())
            {
                string mimensaje;
                mimensaje = "Requieres enviar email" + qfactura.Text;
                DialogResult dr = MessageBox.Show(mimensaje, "ENVIO EMAIL", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    otroemail();
                }
            }

            // Returns to the third tab, clears the reference and amount, and hides the payment
            // panel.
            tabControl1.SelectTab(2);
            refer.Text = "";
            monto.Text = "0";
            ocupado2.Image = Resources.HAPPY;
            ocupado2.Refresh();
            groupBox4.Visible = false;
        }

        /// <summary>
        /// Checks the amount and the selected client's postal code and tax regime before showing
        /// the payment panel.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            if (milibreria.retornanumero(sumacomplemento.Text) == 0)
            {
                MessageBox.Show("Cuidado primero captura el monto a pagar..");
                return;
            }
            DataTable dt9 = new DataTable();
            Application.DoEvents();
            // With no client selected, EscapaSql receives null and the query searches for an empty
            // RFC.
            dt9 = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + EscapaSql(cbocli.SelectedValue?.ToString()) + "'",
                milibreria.tablaclientes);
            if (dt9.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no se localiza el rfc=" + rfcbeneficiario.Text);
                this.Enabled = true;
                return;
            }
            rutinamodule1.Module1.DomicilioFiscalReceptor = dt9.Rows[0]["cp"].ToString();
            // A DBNull field gives an empty string from ToString, so the length test already
            // catches a missing regime before the null comparison.
            if (dt9.Rows[0]["regfiscal"].ToString().Length == 0 || dt9.Rows[0]["regfiscal"] == null)
            {
                MessageBox.Show("Cuidado no se tiene definido el regimen fiscal del cliente");
                this.Enabled = true;
                return;
            }
            rutinamodule1.Module1.RegimenFiscalReceptor = dt9.Rows[0]["regfiscal"].ToString();
            // Only after all checks pass is the payment panel shown, with focus on the bank
            // selector.
            groupBox4.Visible = true;
            cbobanco.Focus();

        }
        /// <summary>
        /// Joins hour, minutes and seconds with colons without padding, so 9, 5 and 0 give 9:5:0;
        /// the Leave handlers below call it to keep horapago current.
        /// </summary>
        private void quehoraes()
        {
            horapago.Text = comboBox12.Text + ":" + minutos.Text + ":" + segundos.Text;
        }

        private void comboBox12_Leave(object sender, EventArgs e)
        {
            quehoraes();
        }

        private void minutos_Leave(object sender, EventArgs e)
        {
            quehoraes();
        }

        private void comboBox13_Leave(object sender, EventArgs e)
        {
            quehoraes();
        }

        private void testToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Loads a credit note XML as the payment reference for the selected client.
        /// </summary>
        private void notaCreditoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenFileDialog vop = new OpenFileDialog();
            vop.Filter = "Xml|*.xml";
            vop.Multiselect = false;
            vop.ShowDialog();
            archivo.Text = vop.FileName.ToString();
            refer.Text = "";
            // Cancelling the dialog leaves FileName empty, so nothing is read.
            if (archivo.Text.Length == 0)
                return;
            // After notacredxml, TipoComprobante must be E and ReceptorRfc must equal the rfc box;
            // refer was already cleared, so a rejected file leaves it empty.
            notacredxml(archivo.Text, archivo.Text);
            if (TipoComprobante != "E")
            {
                MessageBox.Show("Cuidado no es de egresos el xml seleccionado..");
                return;
            }
            if (rfc.Text != ReceptorRfc)
            {
                MessageBox.Show("Cuidado la nota de credito no es del cliente seleccionado!, el rfc no coincide!..");
                return;
            }
            uuid.Text = uuidnc.Text;

            // The reference gets NC= plus the note's number, and the panel for choosing the credit
            // note account is shown.
            refer.Text = "NC=" + NumeroFactura;
            label41.Text = "NC";
            groupBox10.Visible = true;
            // Fills comboBox8 with the current user's capturable accounts marked as NOTA CREDITO,
            // ordered by description.
            milibreria.llenacombo(comboBox8, "select cuenta,descripcion from catalogo where usuario='" + milibreria.Usuario + "' and capturable='S' and esventas='NOTA CREDITO' order by descripcion", "catalogo", "cuenta", "descripcion", 2);
        }
        /// <summary>
        /// Spells the integer part of a nonnegative value in uppercase Spanish words, building
        /// larger numbers by recursion on quotient and remainder; examples: 16 gives DIECISEIS, 21
        /// gives VEINTIUNO, 45 gives CUARENTA Y CINCO, and 250 gives DOSCIENTOS CINCUENTA.
        /// </summary>
        private string toText(double value)
        {
            string Resultado = "";
            // Fractions are dropped first, so 12.99 is spelled as DOCE.
            value = Math.Truncate(value);
            if (value == 0) Resultado = "CERO";
            else if (value == 1) Resultado = "UNO";
            else if (value == 2) Resultado = "DOS";
            else if (value == 3) Resultado = "TRES";
            else if (value == 4) Resultado = "CUATRO";
            else if (value == 5) Resultado = "CINCO";
            else if (value == 6) Resultado = "SEIS";
            else if (value == 7) Resultado = "SIETE";
            else if (value == 8) Resultado = "OCHO";
            else if (value == 9) Resultado = "NUEVE";
            else if (value == 10) Resultado = "DIEZ";
            else if (value == 11) Resultado = "ONCE";
            else if (value == 12) Resultado = "DOCE";
            else if (value == 13) Resultado = "TRECE";
            else if (value == 14) Resultado = "CATORCE";
            else if (value == 15) Resultado = "QUINCE";
            else if (value < 20) Resultado = "DIECI" + toText(value - 10);
            else if (value == 20) Resultado = "VEINTE";
            else if (value < 30) Resultado = "VEINTI" + toText(value - 20);
            else if (value == 30) Resultado = "TREINTA";
            else if (value == 40) Resultado = "CUARENTA";
            else if (value == 50) Resultado = "CINCUENTA";
            else if (value == 60) Resultado = "SESENTA";
            else if (value == 70) Resultado = "SETENTA";
            else if (value == 80) Resultado = "OCHENTA";
            else if (value == 90) Resultado = "NOVENTA";
            else if (value < 100) Resultado = toText(Math.Truncate(value / 10) * 10) + " Y " + toText(value % 10);
            else if (value == 100) Resultado = "CIEN";
            else if (value < 200) Resultado = "CIENTO " + toText(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Resultado = toText(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Resultado = "QUINIENTOS";
            else if (value == 700) Resultado = "SETECIENTOS";
            else if (value == 900) Resultado = "NOVECIENTOS";
            else if (value < 1000) Resultado = toText(Math.Truncate(value / 100) * 100) + " " + toText(value % 100);
            else if (value == 1000) Resultado = "MIL";
            else if (value < 2000) Resultado = "MIL " + toText(value % 1000);
            else if (value < 1000000)
            {
                // Thousands above 1999 spell the quotient followed by MIL, and add the remainder
                // only when it is not zero, so 2000 gives DOS MIL and 21005 gives VEINTIUNO MIL
                // CINCO.
                Resultado = toText(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Resultado = Resultado + " " + toText(value % 1000);
            }

            else if (value == 1000000) Resultado = "UN MILLON";
            else if (value < 2000000) Resultado = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // The millions text ends in a space, so a nonzero remainder is joined with two
                // spaces; 3000000 gives TRES MILLONES followed by one space.
                Resultado = toText(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Resultado = Resultado + " " + toText(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Resultado = "UN BILLON";
            else if (value < 2000000000000) Resultado = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Values from two billion up spell the quotient by one trillion in Spanish units
                // followed by BILLONES, then any remainder.
                Resultado = toText(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Resultado = Resultado + " " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Resultado;
        }




    }
}
