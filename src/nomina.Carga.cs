/*
 * Handles payroll payment dates, period lookup, and printing or retrieving receipts. Two button
 * handlers write a payment date into a history table and then call tocfdi. Another loads one
 * period's records into gridacalcular and copies the selected row's dates into the form. Clicking
 * a grid cell asks whether to print an ordinary (O) or aguinaldo (A) receipt or to download (D)
 * one. Printing reads the stored CFDI XML through LeerDatosdelxml, builds a QR image through
 * CodigoBidimensional (which relies on LeerDatos) and passes everything to reporte, while
 * downloading fetches the stamped XML from a remote web service and saves it under the same R2
 * name. The XML readers leave their results in form fields and rutinamodule2 values that the later
 * steps read, so they run first, and addCell builds one styled PDF table cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Net.Mail;
using System.Net.Mime;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;

using rutinamodule2;
using System.Data.SqlClient;
using System.Net.Security;
using System.Linq;
using System.Globalization;


namespace test2
{
    public partial class nomina : Form
    {
        /// <summary>
        /// Asks for a payment date and rejects it unless it parses as day/month/four-digit year. It
        /// then writes the date as fechapago on every aguinaldo history row whose fecha_ini falls
        /// in that year, and calls tocfdi with "ver2" and "SI" only if that update reports success.
        /// Cancelling the prompt leaves b false, so nothing is sent.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            string dato = "";
            string a;
            bool b = false;
            if (milibreria.InputBox("FECHA PAGO dd/mm/yyyy ", "ESCRIBIR LA FECHA DE PAGO dd/mm/yyyy ", ref dato, false) == DialogResult.OK)
            {
                DateTime fechaPago;
                // Day and month are accepted with or without a leading zero; any other layout, or
                // a blank entry, fails and the handler stops before touching the database.
                if (!DateTime.TryParseExact(dato, new[] { "dd/MM/yyyy", "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out fechaPago))
                {
                    MessageBox.Show("FECHA INVALIDA, USAR dd/mm/yyyy");
                    return;
                }
                // The year comes from the validated value, not from the converted text, and goes
                // into the WHERE clause as a bare integer.
                int year = fechaPago.Year;
                // checafechamex leaves its result in the shared milibreria.fechamex, so that value
                // is read straight after each call, before the next call replaces it.
                milibreria.checafechamex(dato);
                dato = milibreria.fechamex;
                milibreria.checafechamex(perinical.Text);
                a = milibreria.fechamex;

                // Single quotes in the date are doubled so they stay inside the SQL literal.
                // Because the match is on year(fecha_ini), every period starting in that year gets
                // the same payment date.
                b = milibreria.actualiza("update " + milibreria.nom_historia_aguinaldo + " set fechapago='" + dato.Replace("'", "''") + "' where year(fecha_ini)="+year, milibreria.nom_historia_aguinaldo);
            }
            if (b) tocfdi("ver2", "SI");
        }
        #region funcion para limpiar los datos cuando estas dando de alta uno nuevo
        /// <summary>
        /// Clears the employee entry fields: text fields become empty, while the numeric ones
        /// (INFONAVIT payment, loan and balance, days of pay and salary) are set to "0" rather than
        /// left empty.
        /// </summary>
        private void limpia()
        {
            
            tnom.Text = "";
            tdir.Text = "";
            tcol.Text = "";
            tciu.Text = "";
            tdele.Text = "";
            tcp.Text = "";
            ttel.Text = "";
            trfc.Text = "";
            tcurp.Text = "";
            timss.Text = "";
            infopago.Text = "0";
            prestainfonavit.Text = "0";
            saldoinfonavit.Text = "0";
            diaspago.Text = "0";
            tsal.Text = "0";
        }
        #endregion

        /// <summary>
        /// Switches the form to new-record entry by enabling button1, disabling button14 and
        /// clearing the fields through limpia.
        /// </summary>
        private void button14_Click_1(object sender, EventArgs e)
        {
            button1.Enabled = true;
            button14.Enabled = false;
            limpia();
        }

        private void button15_Click(object sender, EventArgs e)
        {
            string dato = "";
            string a;

            bool b = false;
            // Unlike button13, the typed date is not validated here; whatever checafechamex leaves
            // in fechamex is what gets written.
            if (milibreria.InputBox("FECHA PAGO dd/mm/yyyy ", "ESCRIBIR LA FECHA DE PAGO dd/mm/yyyy ", ref dato, false) == DialogResult.OK)
            {

                milibreria.checafechamex(dato);
                dato = milibreria.fechamex;
                milibreria.checafechamex(perinical.Text);
                a = milibreria.fechamex;
                // Only rows whose fecha_ini equals the converted period start shown in perinical
                // receive the payment date.
                b = milibreria.actualiza("update nom_empleados_historia set fechapago='" + dato.Replace("'", "''") + "' where fecha_ini='" + a.Replace("'", "''") + "'", "nom_empleados_historia");
                // The number of regimes decides what happens next: none stops with a warning,
                // exactly one is used automatically, and several are shown for the user to pick.
                DataTable tran = milibreria.readdataset("select regimen,coderegimen from regimenes", "regimenes");
                // The selection controls are hidden first so that only the branch that needs them
                // makes them visible again.
                gridregimen.Visible = false;
                textBox40.Visible = false;
                regimensele.Visible = false;
                if (tran.Rows.Count > 0)
                {
                    gridregimen.DataSource = tran;
                    gridregimen.Refresh();
                    regimensele.Visible = true;
                    // With several regimes, groupBox14 is shown at a fixed size and position
                    // together with the grid, and tocfdi is not called from this handler.
                    if (tran.Rows.Count > 1)
                    {
                        gridregimen.Visible = true;
                        textBox40.Visible = true;
                        regimensele.Visible = true;
                        groupBox14.Visible = true;
                        groupBox14.Size = new Size(1174, 229);
                        groupBox14.Location = new Point(41, 80);
                    }
                    else
                    {
                        
                        // The single regime is copied into regimensele and coderegimen before
                        // tocfdi, which runs only if the payment-date update succeeded; its second
                        // argument is empty here, where button13 passes "SI".
                        regimensele.Text = tran.Rows[0]["regimen"].ToString();
                        coderegimen.Text = tran.Rows[0]["coderegimen"].ToString();
                        if (b) tocfdi("ver2", "");
                    }
                }
                else
                {
                    MessageBox.Show("NO EXISTE UN REGIMEN PARA TIMBRAR!", "Cuidado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                tran.Dispose();
            }
        }

        /// <summary>
        /// Shows groupBox2 and loads the active records of the chosen periodicity and period start
        /// for the current user, then moves to the third tab and fills the period fields from the
        /// grid's current row.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
            groupBox1.Visible = false;
            groupBox3.Visible = false;
            // The result of checafechamex is ignored; fechamex is used either way.
            if (!milibreria.checafechamex(comboBox2.Text)) { }
            string fecha = milibreria.fechamex;
            // Rows are filtered by the upper-cased periodicity in comboBox3, ACTIVO='S', the
            // logged-in user and the converted period start.
            milibreria.llenargrid(gridacalcular, "SELECT num_empleado, nombre, rfc, salariodiario, pago, nofactura, uuid,fecha_ini,fecha_fin,consecutivo FROM nom_empleados_historia WHERE Periocidad ='" + comboBox3.Text.ToUpper().Replace("'", "''") + "'  AND ACTIVO='S' and usuario='" + milibreria.Usuario + "' and fecha_ini='" + fecha.Replace("'", "''") + "'");
            // A row count of one or less is treated as no data, and the handler stops before
            // switching tabs.
            if (gridacalcular.Rows.Count <= 1)
            {
                MessageBox.Show("Cuidado no hay informacion sobre ese periodo!");
                return;
            }
            // SelectTab(2) shows the third tab; buttons 6, 7 and 12 are then disabled.
            tabControl1.SelectTab(2);
            groupBox5.Visible = true;
            button6.Enabled = false;
            button7.Enabled = false;
            button12.Enabled = false;
            if (gridacalcular.CurrentRow.Cells["fecha_ini"].EditedFormattedValue == null)
            {
                MessageBox.Show("cuidado hay un error en una fecha de inicio favor de verificarla ");
                return;
            }

            // Period start, end and the pago column (copied into nodias) come from the grid's
            // current row, and mododata is marked "creado" with the bank fields cleared.
            perinical.Text = gridacalcular.CurrentRow.Cells["fecha_ini"].EditedFormattedValue.ToString();
            perfin.Text = gridacalcular.CurrentRow.Cells["fecha_fin"].EditedFormattedValue.ToString();
            nodias.Text = gridacalcular.CurrentRow.Cells["pago"].EditedFormattedValue.ToString();
            mododata.Text = "creado";
            banco2.Text = "";
            lastfour.Text = "";
        }

        /// <summary>
        /// The Load event does no work of its own.
        /// </summary>
        private void nomina_Load(object sender, EventArgs e)
        {
            return;
        }
        #region Funcion View QR UUID A/O <PDF>

        /// <summary>
        /// Asks whether to print an ordinary receipt (O), print an aguinaldo receipt (A) or
        /// download the stamped XML (D) for the clicked row. Every file name comes from the row's
        /// consecutivo column.
        /// </summary>
        private void gridacalcular_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index stops the handler.
            if (gridacalcular.CurrentRow.Index < 0) return;
            String Dato = "";
            // lsubs keeps the clicked row's index as text.
            lsubs.Text = gridacalcular.CurrentRow.Index.ToString();
            // Cancelling the prompt leaves Dato empty, so none of the three branches below runs.
            if (milibreria.InputBox("CUIDADO", "Quieres imprimir nomina O=Ordinaria o A=Aguinaldo D=Descargar? O/A/D:", ref Dato, false) == DialogResult.OK)
            {
                // The check is case-insensitive, so "o", "a" and "d" are accepted as well.
                if (Dato.ToUpper() != "O" && Dato.ToUpper() != "A" && Dato.ToUpper() != "D")
                {
                    MessageBox.Show("Cuidado deberas de escribir una O una A para cualquiera de los casos");
                    return;
                }
            }
            Dato = Dato.ToUpper();

            if (Dato == "O")
            {
                factshcp.Text = gridacalcular.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                // Paths are directorio + DirDatos + "\R2" + the consecutive padded to six digits,
                // so consecutive 42 gives R2000042.pdf and R2000042.xml. A non-numeric consecutivo
                // makes Convert.ToInt32 throw.
                String Rutapdf = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".pdf";

                DataTable Datos = new DataTable();
                // DoEvents lets the form process pending messages and repaint between the slower
                // steps.
                Application.DoEvents();
                // Ordinary receipts are looked up by consecutive and the current user.
                Datos = milibreria.readdataset("select * from nom_empleados_historia where consecutivo=" + Convert.ToInt32(factshcp.Text) + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_historia");

                String rutaxml = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".xml";
                // In this branch a missing XML is not downloaded; the user is told to calculate
                // the payroll first.
                if (!File.Exists(rutaxml))
                {
                    MessageBox.Show("Cuidado el archivo de datos no existe, favor de calcular primero la nomina. " + rutaxml);
                    return;
                }
                // The employee number is taken from the first returned row.
                numeroempleado.Text = Datos.Rows[0]["num_empleado"].ToString();
                Application.DoEvents();
                // Order matters here: LeerDatosdelxml fills the receipt fields, factura.Text must
                // hold the consecutive before CodigoBidimensional names the QR image, and reporte
                // runs last.
                LeerDatosdelxml(rutaxml);
                Application.DoEvents();

                factura.Text = factshcp.Text;
                CodigoBidimensional(rutaxml);

                Application.DoEvents();
                // reporte receives the index of the last returned row, and the final argument is
                // false for the ordinary receipt.
                reporte(rutaxml, CboSeries, factshcp.Text, Rutapdf, Datos, Datos.Rows.Count - 1,false);
            }
            if (Dato == "D")
            {
                factshcp.Text = gridacalcular.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                // TLS 1.2 is set process-wide before the HTTPS request is opened.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                String temporal;
                WebClient Vaciador = new WebClient();
                String Otra = "https://sat.sifei.com.mx:9000/wsutils/rest/getXML?rfc=" + Seguridad.DesEncriptar(milibreria.userpacs) + "&password=" + Uri.EscapeDataString(Seguridad.DesEncriptar(milibreria.clavepacs)) + "&uuid=" + gridacalcular.CurrentRow.Cells["UUID"].EditedFormattedValue.ToString();
                try
                {
                    // The request sends the decrypted RFC, the URL-escaped decrypted password and
                    // the UUID of the clicked row.
                    Stream D = Vaciador.OpenRead("https://sat.sifei.com.mx:9000/wsutils/rest/getXML?rfc=" + Seguridad.DesEncriptar(milibreria.userpacs) + "&password=" + Uri.EscapeDataString(Seguridad.DesEncriptar(milibreria.clavepacs)) + "&uuid=" + gridacalcular.CurrentRow.Cells["UUID"].EditedFormattedValue.ToString());
                    StreamReader C = new StreamReader(D);

                    temporal = C.ReadToEnd();
                    // The payload starts two characters after the first colon and the last two
                    // characters are dropped. For a 20-character reply whose first colon is at
                    // index 5, Pocision is 7 and Substring(7, 11) keeps indexes 7 through 17.
                    int Pocision = temporal.IndexOf(":") + 2;
                    temporal = temporal.Substring(Pocision, temporal.Length - Pocision - 2);
                    // The extracted text is Base64-decoded into the XML text of the receipt.
                    string Datos = milibreria.Base64_Decode(temporal);

                    XmlDocument Todo = new XmlDocument();
                    String Ruta = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".xml";
                    // LoadXml throws on text that is not well-formed, which reaches the catch
                    // below; Save overwrites any existing R2 XML with the same consecutive.
                    Todo.LoadXml(Datos);
                    Todo.Save(Ruta);
                    MessageBox.Show("listo ya bajo el file en:" + Ruta);

                }
                catch (Exception)
                {

                    // Network, decoding, parsing and writing failures all end in this one generic
                    // message.
                    MessageBox.Show("Error al llmar al servidor!");
                }
               

                // A download never goes on to print.
                return;
            }
            if (Dato == "A")
            {
                factshcp.Text = gridacalcular.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                String Rutapdf = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".pdf";

                DataTable Datos = new DataTable();
                Application.DoEvents();
                // Aguinaldo rows come from the table named in nom_historia_aguinaldo and are
                // matched by consecutive alone, without the user filter used for ordinary
                // receipts.
                Datos = milibreria.readdataset("select * from " + milibreria.nom_historia_aguinaldo + " where consecutivo=" + Convert.ToInt32(factshcp.Text), milibreria.nom_historia_aguinaldo);

                String rutaxml = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".xml";
                // When the XML is missing, a UUID longer than ten characters counts as stamped,
                // and the XML is fetched and parsed the same way as in the D branch.
                if (!File.Exists(rutaxml))
                {
                    string UUID = gridacalcular.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
                    if (UUID.Length > 10)
                    {
                        String temporal;
                        WebClient Vaciador = new WebClient();
                        String Otra = "https://sat.sifei.com.mx:9000/wsutils/rest/getXML?rfc=" + Seguridad.DesEncriptar(milibreria.userpacs) + "&password=" + Uri.EscapeDataString(Seguridad.DesEncriptar(milibreria.clavepacs)) + "&uuid=" + UUID;
                        Stream D = Vaciador.OpenRead("https://sat.sifei.com.mx:9000/wsutils/rest/getXML?rfc=" + Seguridad.DesEncriptar(milibreria.userpacs) + "&password=" + Uri.EscapeDataString(Seguridad.DesEncriptar(milibreria.clavepacs)) + "&uuid=" + UUID);
                        StreamReader C = new StreamReader(D);

                        temporal = C.ReadToEnd();
                        int Pocision = temporal.IndexOf(":") + 2;
                        temporal = temporal.Substring(Pocision, temporal.Length - Pocision - 2);
                        string Datos2 = milibreria.Base64_Decode(temporal);

                        XmlDocument Todo = new XmlDocument();
                        String Ruta = directorio + milibreria.DirDatos + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factshcp.Text)) + ".xml";
                        Todo.LoadXml(Datos2);
                        Todo.Save(Ruta);
                        MessageBox.Show("listo ya bajo el file en:" + Ruta + " intenta nuevamente imprimirlo");
                    }
                    else
                    {
                        MessageBox.Show("Cuidado el archivo de datos no existe, favor de calcular primero la nomina. " + rutaxml);
                    }
                   // The handler returns either way; after a download the user has to click again
                   // to print.
                   return;
                }
                numeroempleado.Text = Datos.Rows[0]["num_empleado"].ToString();
                Application.DoEvents();
                LeerDatosdelxml(rutaxml);
                Application.DoEvents();

                factura.Text = factshcp.Text;
                CodigoBidimensional(rutaxml);

                Application.DoEvents();
                // This is the same call as in the ordinary branch except that the final flag is
                // true.
                reporte(rutaxml, CboSeries, factshcp.Text, Rutapdf, Datos, Datos.Rows.Count - 1,true);
                Datos.Dispose();
            }
        }
        /// <summary>
        /// Streams a CFDI XML and stores the emitter and receiver RFC, the total and the stamp UUID
        /// in form fields for CodigoBidimensional. If an element appears more than once, the last
        /// one read wins.
        /// </summary>
        private void LeerDatos(String filename)
        {
            using (XmlTextReader leer = new XmlTextReader(File.OpenRead(filename)))
            {
                while (leer.Read())
                {
                    switch (leer.NodeType)
                    {
                        case XmlNodeType.Element:

                            // After MoveToAttribute, leer.Name holds the current attribute's name,
                            // so later Name tests within the same element see that name rather
                            // than the element's.
                            if (leer.Name == "cfdi:Comprobante")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "Total")
                                    {
                                        Total = leer.Value;
                                        Total = String.Format("{0:0000000000.000000}", Convert.ToDouble(Total));
                                    }
                                }
                            }
                            if (leer.Name == "cfdi:Emisor")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    // The emitter RFC is stored both for the QR code and in
                                    // RFCEmisorCancelacion.
                                    if (leer.Name == "Rfc") { RFCEmisor = leer.Value; RFCEmisorCancelacion = leer.Value; }
                                }
                            }
                            if (leer.Name == "cfdi:Receptor")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "Rfc") { RFCReceptor = leer.Value; }
                                }
                            }
                            if (leer.Name == "tfd:TimbreFiscalDigital")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    // The stamp UUID likewise goes into both UUID and
                                    // UUIDCancelacion.
                                    if (leer.Name == "UUID") { UUID = leer.Value; UUIDCancelacion = leer.Value; }
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the QR image for a receipt from values that LeerDatos extracts from the given
        /// XML, keeps it in CBidimensional and writes it to disk as a JPEG.
        /// </summary>
        private void CodigoBidimensional(String filename)
        {
            // These are cleared first so that a value missing from this XML does not carry over
            // from the previously read receipt.
            RFCEmisor = "";
            RFCReceptor = "";
            Total = "";
            UUID = "";
            String DatosAImprimir;
            MemoryStream Memorial = new MemoryStream();
            LeerDatos(filename);
            DatosAImprimir = "";
            // The encoded text joins the emitter RFC, receiver RFC, the padded total and the UUID
            // as query-style pairs.
            DatosAImprimir = "?re=" + RFCEmisor + "&rr=" + RFCReceptor + "&tt="
                           + Total + "&id=" + UUID;
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            // The encoder uses byte mode, scale 6, error-correction level L and version 0, with
            // colours taken from qrBackColor and qrForeColor.
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            qrCodeEncoder.QRCodeScale = 6;
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
            qrCodeEncoder.QRCodeVersion = 0;
            qrCodeEncoder.QRCodeBackgroundColor = Color.FromArgb(qrBackColor);
            qrCodeEncoder.QRCodeForegroundColor = Color.FromArgb(qrForeColor);
            CBidimensional = qrCodeEncoder.Encode(DatosAImprimir, Encoding.UTF8);
            // The image goes under directorio + Usuario (not DirDatos, unlike the XML and PDF)
            // with the R2 plus six-digit name taken from factura.Text, so callers set factura.Text
            // first. The second save writes into the local MemoryStream.
            CBidimensional.Save(directorio + milibreria.Usuario + "\\R2" + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            CBidimensional.Save(Memorial, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        /// <summary>
        /// Reads the receipt XML into the fields that reporte and the form use: address, subsidy,
        /// payroll period, concept, totals, seals and stamp data. It also sets the two subsidy
        /// values in rutinamodule2.Module2.
        /// </summary>
        private void LeerDatosdelxml(String filename)
        {
            // A missing file only shows a message; every field keeps its previous value.
            if (!milibreria.existearchivo(filename))
            {
                MessageBox.Show("Cuidado el archivo de impresion no existe " + filename);
                return;
            }
            rutinamodule2.Module2.SubsidioCausado = 0;   // el del recibo: 0 si su XML no trae SubsidioAlEmpleo
            // The subsidy amount is reset too, so a receipt without an OtroPago element reports
            // zero. The string fields are not reset here.
            rutinamodule2.Module2.ImporteSubsidio = 0;
            using (XmlTextReader leer = new XmlTextReader(File.OpenRead(filename)))
            {
                while (leer.Read())
                {
                    switch (leer.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Domicilio attributes are matched in lower case, unlike the
                            // capitalised names used for the other elements. After the attribute
                            // loop, leer.Name holds an attribute's name for the tests that follow.
                            if (leer.Name == "cfdi:Domicilio")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "calle") { ReceptorDomicilioCalle = leer.Value; }
                                    if (leer.Name == "codigoPostal") { ReceptorDomicilioCp = leer.Value; }
                                    if (leer.Name == "estado") { ReceptorDomicilioEstado = leer.Value; }
                                    if (leer.Name == "municipio") { ReceptorDomicilioMunicipio = leer.Value; }
                                }
                            }
                            // Importe is kept both as raw text and as a number in rutinamodule2.
                            // With several OtroPago elements each one overwrites these values, so
                            // the last one read wins.
                            if (leer.Name == "nomina12:OtroPago")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "Importe") { ImporteSubsidio = leer.Value; rutinamodule2.Module2.ImporteSubsidio = milibreria.retornanumero(leer.Value); }
                                    if (leer.Name == "Concepto") { ConceptoSubsidio = leer.Value; }
                                }
                            }
                            // SubsidioCausado is converted with retornanumero into the shared
                            // module value that was reset above.
                            if (leer.Name == "nomina12:SubsidioAlEmpleo")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "SubsidioCausado") { rutinamodule2.Module2.SubsidioCausado = milibreria.retornanumero(leer.Value); }
                                }
                            }
                            if (leer.Name == "nomina12:SubsidioAlEmpleo")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "SubsidioCausado") { CausadoSubsidio = leer.Value; }
                                }
                            }
                            // The Nomina element is accepted under both the nomina and nomina12
                            // prefixes.
                            if (leer.Name == "nomina:Nomina" || leer.Name == "nomina12:Nomina")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "TipoRegimen") { EmpleadoTipoContratoes = leer.Value; }
                                    if (leer.Name == "FechaInicialPago") { FechaInicial = leer.Value; }
                                    if (leer.Name == "FechaFinalPago") { FechaFinal = leer.Value; }
                                    if (leer.Name == "NumDiasPagados") { Empleadodiaspagados = leer.Value; }
                                    if (leer.Name == "CURP") { CURP = leer.Value; }
                                    if (leer.Name == "NumSeguridadSocial") { NumSeguridadSocial = leer.Value; }
                                }
                            }
                            // With several Concepto elements, Receptordescripcion keeps the last
                            // Descripcion read.
                            if (leer.Name == "cfdi:Concepto")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "Descripcion") { Receptordescripcion = leer.Value; }
                                }
                            }
                            if (leer.Name == "cfdi:Receptor")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "Rfc") { RFCReceptor = leer.Value; }
                                }
                            }
                            // Subtotal, discount, total, issue date, certificate number and seal
                            // come from the root Comprobante attributes as raw text.
                            if (leer.Name == "cfdi:Comprobante")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "SubTotal") { ReceptorImporte = leer.Value; }
                                    if (leer.Name == "Descuento") { ReceptorDesc = leer.Value; }
                                    if (leer.Name == "Total") { ReceptorTotal = leer.Value; }
                                    if (leer.Name == "Fecha") { FechaEmision2 = leer.Value; }
                                    if (leer.Name == "NoCertificado") { NoCertificado2 = leer.Value; }
                                    if (leer.Name == "Sello") { SelloDigital2 = leer.Value; }
                                }
                            }
                            // Stamp date, UUID (as FolioFiscal), SAT certificate number, SAT seal
                            // and stamp version come from TimbreFiscalDigital.
                            if (leer.Name == "tfd:TimbreFiscalDigital")
                            {
                                for (int i = 0; i <= leer.AttributeCount - 1; i++)
                                {
                                    leer.MoveToAttribute(i);
                                    if (leer.Name == "FechaTimbrado") { FechaCertificacion = leer.Value; }
                                    if (leer.Name == "UUID") { FolioFiscal = leer.Value; }
                                    if (leer.Name == "NoCertificadoSAT") { NoCertificadoSAT = leer.Value; }
                                    if (leer.Name == "SelloSAT") { SelloDigitalSAT = leer.Value; }
                                    if (leer.Name == "Version") { VersionTimbre = leer.Value; }
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Appends one bold Times Roman text cell to table. color picks the text colour, centrado
        /// the horizontal alignment and conborde the border style, and rowspan is applied as given.
        /// </summary>
        private static void addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            // A new base font is created on every call, with the CP1252 encoding and without
            // embedding.
            BaseFont myfont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
            iTextSharp.text.Font fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            // Colour 1 gives red and 2 gives blue; 0 or any unlisted value keeps black.
            if (color == 0) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            if (color == 1) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Red);
            if (color == 2) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Blue);
            PdfPCell cell;
            cell = new PdfPCell(new Phrase(text, fontnegro));
            cell.Rowspan = rowspan;
            // Alignment words are matched exactly; any other string leaves the cell's default
            // horizontal alignment, while vertical alignment is always middle.
            if (centrado == "Centro") cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            if (centrado == "Izquierda") cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            if (centrado == "Derecha") cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // conborde is also written to Border. Value 1 gives 0.5-wide blue lines on all sides,
            // 2 on left and right only, 3 on left, right and bottom, and 0 sets Border 0. Any
            // other value skips every branch and keeps the cell's defaults.
            if (conborde == 1)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthTop = 0.5F;
                cell.BorderWidthBottom = 0.5F;
            }
            if (conborde == 2)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthTop = 0;
                cell.BorderWidthBottom = 0;
            }
            if (conborde == 3)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthBottom = 0.5F;
                cell.BorderWidthTop = 0;
            }
            if (conborde == 0)
            {
                cell.Border = conborde;

            }

            table.AddCell(cell);
        }
    }
}
#endregion
