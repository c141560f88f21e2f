/*
 * Reads CFDI invoice XML files and links them to purchase orders, payment policies and the
 * filesxml table for this form. The readers LeerDatos and LeerDatosdelxml store what they parse in
 * form fields such as RFCEmisor, Total, EmisorUUID, TotalFactura and the tax ArrayLists, and other
 * methods read those fields afterwards, so each reader must run before its values are used. The
 * grid named directo is filled from filesxml by abuscar and totalled by calcula_RE, and its click
 * handlers open the XML, build a QR image and a PDF report, or mark rows for policy creation.
 * Values are also passed through static milibreria fields such as fechamex, MiRFC, remarkAda_cxp
 * and the modada flags. A row's leido column is set to 'N' or '9' to track what has been chosen
 * for processing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Net;
using System.Text;
using System.Xml;
using System.Net.Mail;
using Ionic.Zip;
using System.IO.Compression;

namespace test2
{
    public partial class ctrlftp : Form
    {
        #region Executions
        /// <summary>
        /// Cross-checks every file in a chosen folder against suppliers, purchase orders and policy
        /// headers, and writes one text line per match or missing policy into richTextBox1. Nothing
        /// runs unless the pwds box holds a fixed password text.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (pwds.Text == "CPA")
            {

                groupBox1.Visible = true;
                FolderBrowserDialog Folder = new FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = Folder.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Directory.GetFiles is not filtered by extension, so every file in the folder
                    // is passed to descomponexml, not only XML files.
                    string[] files = Directory.GetFiles(Folder.SelectedPath);
                    // The ListBox is never shown; it only holds the file paths so the loop can
                    // index them.
                    System.Windows.Forms.ListBox lst = new System.Windows.Forms.ListBox();
                    lst.Items.AddRange(files);

                    string archivoxml = "";
                    DataTable dprov = new DataTable();
                    DataTable dpoliza_item = new DataTable();
                    DataTable dpolhd = new DataTable();
                    // The report box is cleared once, so it holds only the results of this run.
                    richTextBox1.Text = "";
                    string noprov = "";
                    for (int i = 0; i < lst.Items.Count; i++)
                    {
                        archivoxml = lst.Items[i].ToString();
                        // EmisorUUID is cleared before each call, so a non-empty value afterwards
                        // can only come from parsing this file. Files without a UUID are skipped.
                        this.EmisorUUID = "";
                        descomponexml(archivoxml);
                        if (this.EmisorUUID.Length > 0)
                        {

                            // Finds the supplier by the issuer RFC. Only the first matching row's
                            // noprov is used.
                            dprov = milibreria.readdataset("select * from prov_nota30 where rfc='" + sqltexto(this.EmisorRfc) + "'", "prov_nota30");
                            if (dprov.Rows.Count != 0)
                            {
                                noprov = dprov.Rows[0]["noprov"].ToString(); 
                                // primero recorre la orden de compra pegada a esta factura...{
                                dprov = milibreria.readdataset("select * from orden_compra where nocliente=" + noprov + " and precio2=" + TotalFactura + " and nofactura=" + (milibreria.retornaentero64(NumeroFactura) == 0 ? "NULL" : milibreria.retornaentero64(NumeroFactura).ToString()), "orden:compra");
                                for (int iprov = 0; iprov < dprov.Rows.Count; iprov++) { 

                                    // A policy item linked to this invoice UUID is looked up. If
                                    // there is one, its policy header must exist in polhd_nota30,
                                    // and when it does not, a "no provision" line is reported.
                                    dpoliza_item = milibreria.readdataset("select * from poliza_itemIII where UUID='" + sqltexto(this.EmisorUUID) + "'", "poliza_itemIII");
                                    if (dpoliza_item.Rows.Count > 0)
                                    {
                                        dpolhd = milibreria.readdataset("select * from polhd_nota30 where nopoliza=" + dpoliza_item.Rows[0]["nopoliza"].ToString(), "polhd_nota30");
                                        if (dpolhd.Rows.Count == 0)
                                        {
                                            richTextBox1.Text += " no existe la provision:" + dprov.Rows[0]["nopedido"].ToString() + "de:" + archivoxml + "\n";
                                        }

                                    }

                                    // A payment policy is found by its referencia, built as
                                    // "Pago-" followed by the invoice number. For invoice 123 the
                                    // referencia searched is "Pago-123", and when it exists the
                                    // order and policy numbers are reported.
                                    dpolhd = milibreria.readdataset("select * from polhd_nota30 where referencia='Pago-" + sqltexto(NumeroFactura) + "'", "polhd_nota30");
                                    if (dpolhd.Rows.Count > 0)
                                    {
                                        richTextBox1.Text += "FACTURA:" + NumeroFactura + "-" + dprov.Rows[iprov]["nopedido"].ToString() + " y Fac:" + dprov.Rows[iprov]["nofactura"].ToString() + "\n";
                                        richTextBox1.Text += "Nopoliza" + dpolhd.Rows[0]["nopoliza"].ToString() + "y pedido " + dprov.Rows[iprov]["nopedido"].ToString() + archivoxml  + "\n";
                                    }
                                }
                            }
                            
                        }
                    }
                    

                }
            }
        }
        /// <summary>
        /// Downloads one file over FTP and returns true once it is saved, or false when the server
        /// request fails.
        /// </summary>
        public static bool bajarFTP(string server,string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            // The URL is built by plain concatenation of server, origen, a slash and
            // nombredestino, so server and origen must already carry the right separators.
            var request = (FtpWebRequest)WebRequest.Create(server + origen + "/" + nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            Stream responseStream = null;
            try
            {
                // A failed connection, login or missing remote file throws here. The handler shows
                // a message box and returns false.
                var response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el proceso de respaldo no funciona.." + es);
                return false;
            }

            StreamReader reader = null;
            FileStream writer = null;
            // The local path is rutadestino joined with a backslash to the same file name used on
            // the server. The folder is created when it does not exist.
            string destinoarchivo = rutadestino + @"\" + nombredestino;
            if (!Directory.Exists(rutadestino))
            {
                Directory.CreateDirectory(rutadestino);
            }
            try
            {
                // The StreamReader is never read from. CopyTo copies raw bytes from
                // responseStream, so the saved file is byte for byte what the server sent.
                reader = new StreamReader(responseStream, Encoding.Default);
                // FileMode.Create overwrites an existing file with the same name.
                writer = new FileStream(destinoarchivo, FileMode.Create);
                // Errors while creating or writing the local file are not caught in this method
                // and reach the caller after the finally block runs.
                responseStream.CopyTo(writer);
                return true;
            }
            finally
            {
                responseStream.Close();
                reader.Close();
                writer.Close();
            }
        }
        private void button5_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sums the monto column of directo by invoice type, colours each row, and writes the
        /// totals into the summary labels.
        /// </summary>
        private void calcula_RE()
        {

            double iIngreso = 0;
            double iEgreso = 0;
            double iProcesado = 0;
            double iCArchivo = 0;
            double iCemisor = 0;
            double iNomina = 0;
            double iComplemento = 0;
            // The loop stops one short of Rows.Count, so the last grid row is never counted or
            // coloured.
            for (int i = 0; i < directo.Rows.Count - 1; i++)
            {

                // Type "I" counts as income only when the row's rfc equals milibreria.MiRFC. Type
                // "E" counts as expense only when it differs. Rows of those types that fail their
                // RFC test are neither summed nor coloured.
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString() == "I" && milibreria.MiRFC == directo.Rows[i].Cells["rfc"].FormattedValue.ToString()) { iIngreso += milibreria.retornanumero(directo.Rows[i].Cells["monto"].FormattedValue.ToString()); directo.Rows[i].DefaultCellStyle.BackColor = Color.Azure; }
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString() == "E" && milibreria.MiRFC != directo.Rows[i].Cells["rfc"].FormattedValue.ToString()) { iEgreso += milibreria.retornanumero(directo.Rows[i].Cells["monto"].FormattedValue.ToString()); directo.Rows[i].DefaultCellStyle.BackColor = Color.Azure; }
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString() == "N") { iNomina += milibreria.retornanumero(directo.Rows[i].Cells["monto"].FormattedValue.ToString()); directo.Rows[i].DefaultCellStyle.BackColor = Color.GreenYellow; }
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString() == "P") { iComplemento += milibreria.retornanumero(directo.Rows[i].Cells["monto"].FormattedValue.ToString()); directo.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen; }
                // This test runs last, so a row with a nopoliza above 0 ends up LightGray whatever
                // colour its type gave it, and is counted as processed.
                if (milibreria.retornaentero32(directo.Rows[i].Cells["nopoliza"].FormattedValue.ToString()) > 0) { iProcesado++; directo.Rows[i].DefaultCellStyle.BackColor = Color.LightGray; }
            }

            // The "{0:n}" format gives two decimals with group separators, for example 1234.5
            // shown as "1,234.50" in a culture that groups with commas. The processed count is a
            // double, so 3 rows show as "3.00".
            this.lingresos.Text = String.Format("{0:n}", iIngreso);
            this.legresos.Text = String.Format("{0:n}", iEgreso);
            this.procesados.Text = String.Format("{0:n}", iProcesado);
            // iCArchivo and iCemisor are never increased here, so these two labels always show
            // zero.
            this.cancelados.Text = String.Format("{0:n}", iCArchivo);
            this.cancelemi.Text = String.Format("{0:n}", iCemisor);
            this.lnomina.Text = String.Format("{0:n}", iNomina);
            this.lcomplemento.Text = String.Format("{0:n}", iComplemento);

        }
        /// <summary>
        /// Loads the grid named directo from filesxml for the current user and the date range in
        /// fechini and fechfin, then refreshes the totals and the row count.
        /// </summary>
        private void abuscar(string modalidad)
        {


            string cFechaini = fechini.Text;
            // checafechamex puts its result in milibreria.fechamex. The value is read right after
            // each call, before the next call replaces it.
            milibreria.checafechamex(cFechaini);
            cFechaini = milibreria.fechamex;

            string cFechafin = fechfin.Text;
            milibreria.checafechamex(cFechafin);
            cFechafin = milibreria.fechamex;
            // Application.DoEvents lets the loading image paint before the query blocks the UI
            // thread.
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            Application.DoEvents();

            // Every filesxml row of this user is reset to leido='N' before the search, which
            // clears any '9' marks left by an earlier selection.
            milibreria.actualiza("update filesxml set leido='N' where usuario='" + milibreria.MiRFC + "'", "filesxml");
            string argumento = "";
            if (modalidad == "Todo") argumento = "select id,proveedor_cliente,cheque,factura,serie,fechafac,monto,nombrefile,tipo,ruta,uuid,readtype,receptor,cuentabanco,moneda,tc,nopoliza,depositos,rfc,iva from filesxml where usuario='" + milibreria.MiRFC + "' and fechafac>='" + cFechaini + "' and fechafac<='" + cFechafin + "'";
            // "Emitidas" keeps only rows whose nombrefile starts with the letter E.
            if (modalidad == "Emitidas") argumento = "select id,proveedor_cliente,cheque,factura,serie,fechafac,monto,nombrefile,tipo,ruta,uuid,readtype,receptor,cuentabanco,moneda,tc,nopoliza,depositos,rfc,iva from filesxml where usuario='" + milibreria.MiRFC + "' and fechafac>='" + cFechaini + "' and fechafac<='" + cFechafin + "' and substring(nombrefile,1,1)='E'";

            milibreria.llenargrid(directo, argumento);
            this.directo.Refresh();
            this.calcula_RE();
            // The count shown is one less than the grid's row count, matching the row that
            // calcula_RE leaves out.
            this.cuantos.Text = (directo.Rows.Count - 1).ToString();
            ocupado.Image = global::test2.Properties.Resources.HAPPY;

        }

        #endregion

        #region Eventos_Clicks
        private void tabPage3_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Cuadros_de_Texto
        /// <summary>
        /// After a password prompt, deletes every filesxml row of the current user dated within the
        /// fechini to fechfin range.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            string respuesta = "";
            if (milibreria.InputBox("Password", "elimina los xml de las fechas especificas!", ref respuesta, true) == DialogResult.OK)
            {
                // A cancelled prompt does nothing. Any other text than the expected password stops
                // with a message before anything is deleted.
                if (respuesta != "Deleted")
                {
                    System.Windows.Forms.MessageBox.Show("Password incorrecto..");
                    return;
                }
                string cFechaini = fechini.Text;
                milibreria.checafechamex(cFechaini);
                cFechaini = milibreria.fechamex;

                string cFechafin = fechfin.Text;
                milibreria.checafechamex(cFechafin);
                cFechafin = milibreria.fechamex;
                this.ocupado.Image = global::test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                // The same date conversion as abuscar bounds the delete, both ends included. The
                // grid is not reloaded afterwards.
                milibreria.eliminadatos("delete filesxml where usuario='" + milibreria.MiRFC + "' and fechafac>='" + cFechaini + "' and fechafac<='" + cFechafin + "'");

                this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                System.Windows.Forms.MessageBox.Show("Informacion BORRADA...");

            }

        }
        private void gridfind_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
        #region Eventos_de_forma

        #endregion

        #region xml para pdf
        /// <summary>
        /// Reads the Total, TipoCambio, issuer RFC and name, receiver RFC and UUID of the CFDI file
        /// at path cadena into form fields. Only element nodes are looked at.
        /// </summary>
        private void LeerDatos(string cadena)
        {
            XmlTextReader lectorXML = null;
            lectorXML = new XmlTextReader(cadena);
            // Prohibiting DTD processing makes a document that contains a DTD throw instead of
            // being expanded.
            lectorXML.DtdProcessing = DtdProcessing.Prohibit;
            lectorXML.WhitespaceHandling = WhitespaceHandling.None;
            while (lectorXML.Read())
            {
                switch (lectorXML.NodeType)
                {
                    case XmlNodeType.Element:
                        // The element name must match exactly, but attribute names are compared in
                        // upper case, so "Total" and "total" are both accepted.
                        if (lectorXML.Name == "cfdi:Comprobante")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name.ToUpper() == "TOTAL")
                                {
                                    this.Total = lectorXML.Value;
                                    this.Total = string.Format("{0:0000000000.000000}", Convert.ToDouble(this.Total));
                                }
                                if (lectorXML.Name.ToUpper() == "TIPOCAMBIO")
                                {
                                    this.tipocambio = Convert.ToDouble(lectorXML.Value);
                                }

                            }
                        }
                        // The issuer element is compared in upper case, unlike the receiver and
                        // stamp elements, which must match case exactly.
                        if (lectorXML.Name.ToUpper() == "CFDI:EMISOR")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name.ToUpper() == "RFC")
                                {
                                    this.RFCEmisor = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "NOMBRE")
                                {
                                    this.NombreEmisor = lectorXML.Value;
                                }
                            }
                        }
                        if (lectorXML.Name == "cfdi:Receptor")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name.ToUpper() == "RFC")
                                {
                                    this.RFCReceptor = lectorXML.Value;
                                }
                            }
                        }
                        if (lectorXML.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                // Only the exact attribute name "UUID" is accepted here.
                                if (lectorXML.Name == "UUID")
                                {
                                    this.EmisorUUID = lectorXML.Value;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a QR code image from the CFDI at path cadena and saves it as a JPEG next to the
        /// file. The image is also kept in CBidimensional.
        /// </summary>
        private void CodigoBidimensional(string cadena)
        {
            string elxml = cadena;
            // These fields are cleared so that a value missing from this file cannot carry over
            // from the previous one.
            this.RFCEmisor = "";
            this.RFCReceptor = "";
            this.Total = "";
            this.EmisorUUID = "";

            LeerDatos(cadena);
            this.UUID.Text = this.EmisorUUID;
            string sCadenaCodigoBidimensional = "";
            // The QR text joins issuer RFC, receiver RFC, the padded Total and the UUID as query
            // parameters, for example "?re=A&rr=B&tt=0000000100.000000&id=X".
            sCadenaCodigoBidimensional = "?re=" + this.RFCEmisor + "&rr=" + this.RFCReceptor + "&tt=" + this.Total + "&id=" + this.UUID.Text;
            MemoryStream ms = new MemoryStream();
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrcode = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            qrcode.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            qrcode.QRCodeScale = 6; //Tamaño de los cuadritos
            qrcode.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
            qrcode.QRCodeVersion = 0; // Dejar en 0 para autodeterminar tamaño
            qrcode.QRCodeBackgroundColor = Color.FromArgb(qrBackColor);
            qrcode.QRCodeForegroundColor = Color.FromArgb(qrForeColor);
            // The text is encoded as UTF-8 bytes in byte mode with the lowest error-correction
            // level, using the colours in qrBackColor and qrForeColor.
            CBidimensional = qrcode.Encode(sCadenaCodigoBidimensional, Encoding.UTF8);

            // ".jpg" is appended to the full path, so "factura.xml" is saved as "factura.xml.jpg".
            // An existing image with that name is replaced.
            CBidimensional.Save(elxml + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);//guarda en la posicion seleccionada

            //guarda en memoria
            CBidimensional.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        /// <summary>
        /// Parses a CFDI file in full into invoice header fields, tax lists and the dtInvoice
        /// concept rows, for use by the PDF report. A missing file shows a message and nothing is
        /// read.
        /// </summary>
        private void LeerDatosdelxml(string elxml)
        {
            if (!File.Exists(elxml))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
                return;
            }
            XmlTextReader lectorXML = null;
            lectorXML = new XmlTextReader(elxml);
            lectorXML.DtdProcessing = DtdProcessing.Prohibit;
            lectorXML.WhitespaceHandling = WhitespaceHandling.None;
            // The tax lists and the discount are recreated on each call so that values from an
            // earlier invoice do not add up. dtInvoice is not cleared here, and callers clear it
            // first.
            this.ivaFactura = new ArrayList();
            this.ivaretFactura = new ArrayList();
            this.isrFactura = new ArrayList();
            this.iepsFactura = new ArrayList();
            this.ivaFacturaRet = new ArrayList();
            this.ivaFacturaTraslado = new ArrayList();
            this.tasaocuotaretenido = new ArrayList();
            this.DescuentoFactura = 0;
           
            while (lectorXML.Read())
            {
                switch (lectorXML.NodeType)
                {
                    case XmlNodeType.Element:
                        if (lectorXML.Name == "cfdi:Comprobante")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                // These four attribute names must match case exactly. Folio,
                                // Sello, Moneda, Total, SubTotal and Descuento are compared in
                                // upper case.
                                if (lectorXML.Name == "noCertificado")
                                {
                                    this.NoCertificado = lectorXML.Value;
                                }
                                if (lectorXML.Name == "fecha")
                                {
                                    this.FechaEmision = lectorXML.Value;
                                }
                                if (lectorXML.Name == "anoAprobacion")
                                {
                                    this.AnoAprobacion = lectorXML.Value;
                                }
                                if (lectorXML.Name == "formaDePago")
                                {
                                    this.FormaPago = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "FOLIO")
                                {
                                    this.NumeroFactura = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "SELLO")
                                {
                                    this.SelloDigital = lectorXML.Value;
                                }

                                if (lectorXML.Name.ToUpper() == "MONEDA")
                                {
                                    this.monedaxml = lectorXML.Value;
                                }

                                if (lectorXML.Name.ToUpper() == "TOTAL")
                                {
                                    this.TotalFactura = milibreria.retornanumero(lectorXML.Value);
                                }
                                if (lectorXML.Name.ToUpper() == "SUBTOTAL")
                                {
                                    this.SubtotalFactura = milibreria.retornanumero(lectorXML.Value);
                                }
                                if (lectorXML.Name.ToUpper() == "DESCUENTO")
                                {
                                    // The discount goes through retornaentero64, so it is held as
                                    // a whole number.
                                    this.DescuentoFactura = milibreria.retornaentero64(lectorXML.Value);
                                }


                            }
                        }
                        // Each Traslado element adds one entry to tasaocuotaTraslado and one to
                        // ivaFacturaTraslado. A Traslado without Importe or TasaOCuota adds the
                        // value left over from the previous one.
                        if (lectorXML.Name == "cfdi:Traslado")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "TotalImpuestosTrasladados")
                                {
                                    this.TotalImpuestosTrasladados = milibreria.retornanumero(lectorXML.Value);
                                }
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "Importe")
                                {
                                    this.ImporteTraslado = lectorXML.Value;
                                }
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "Impuesto")
                                {
                                    this.TipoImpuesto = lectorXML.Value;
                                }
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "TasaOCuota")
                                {
                                    this.TasaCuota = lectorXML.Value;
                                }
                            }
                            this.tasaocuotaTraslado.Add(this.TasaCuota);
                            this.ivaFacturaTraslado.Add(this.ImporteTraslado);
                        }
                        // The Impuesto code decides which list gets the amount: "001" goes to
                        // isrFactura, "002" to ivaFacturaRet, and any other code is only kept in
                        // tasaocuotaretenido.
                        if (lectorXML.Name == "cfdi:Retencion")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "Importe")
                                {
                                    this.ImporteRetenido = lectorXML.Value;
                                }
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "Impuesto")
                                {
                                    this.Tiporetenido = lectorXML.Value;
                                }
                            }
                            if (this.Tiporetenido == "001") this.isrFactura.Add(this.ImporteRetenido);
                            if (this.Tiporetenido == "002") this.ivaFacturaRet.Add(this.ImporteRetenido);

                            // The Impuesto code of every Retencion is added here, whatever list
                            // its amount went to.
                            this.tasaocuotaretenido.Add(this.Tiporetenido);
                        }
                        // Any element whose name contains "Emisor" is matched, so the RFC and
                        // Nombre of the last such element read are the ones kept.
                        if (lectorXML.Name.Contains("Emisor"))
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name.ToUpper() == "RFC")
                                {
                                    this.RFCEmisor = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "NOMBRE")
                                {
                                    this.NombreEmisor = lectorXML.Value;
                                }
                            }
                        }
                        if (lectorXML.Name == "cfdi:RegimenFiscal")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "Regimen")
                                {
                                    this.REGIMENFISCAL = lectorXML.Value;
                                }
                            }
                        }
                        // Concepto is accepted with or without the cfdi prefix. Each one adds a
                        // dtInvoice row in the order noidentificacion, cantidad, descripcion,
                        // valor unitario, unidad, importe.
                        if (lectorXML.Name == "cfdi:Concepto" || lectorXML.Name == "Concepto")
                        {
                            string cantidad = "";
                            string clavesat = "";
                            string unidad = "";
                            string claveunidad = "";
                            string noidentificacion = "";
                            string desc = "";
                            string vunitario = "";
                            double importe = 0;
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name.ToUpper() == "CANTIDAD")
                                {
                                    cantidad = lectorXML.Value;
                                }
                                if (lectorXML.Name == "ClaveProdServ")
                                {
                                    clavesat = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "UNIDAD")
                                {
                                    unidad = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "CLAVEUNIDAD")
                                {
                                    claveunidad = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "NOIDENTIFICACION")
                                {
                                    noidentificacion = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "DESCRIPCION")
                                {
                                    desc = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "VALORUNITARIO")
                                {
                                    vunitario = lectorXML.Value;
                                }
                                if (lectorXML.Name.ToUpper() == "IMPORTE")
                                {
                                    importe = milibreria.retornanumero(lectorXML.Value);
                                }

                            }
                            // Only Importe is converted to a number. The other five values go into
                            // the row as the text found in the file.
                            this.dtInvoice.Rows.Add(noidentificacion, cantidad, desc, vunitario, unidad, importe);
                        }

                        // The stamp date, UUID, SAT certificate, SAT seal and version come from
                        // the TimbreFiscalDigital attributes, matched case exactly.
                        if (lectorXML.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (int i = 0; i <= lectorXML.AttributeCount - 1; i++)
                            {
                                lectorXML.MoveToAttribute(i);
                                if (lectorXML.Name == "FechaTimbrado")
                                {
                                    this.FechaCertificacion = lectorXML.Value;
                                }
                                if (lectorXML.Name == "UUID")
                                {
                                    this.FolioFiscal = lectorXML.Value;
                                }
                                if (lectorXML.Name == "noCertificadoSAT")
                                {
                                    this.NoCertificadoSAT = lectorXML.Value;
                                }
                                if (lectorXML.Name == "selloSAT")
                                {
                                    this.SelloDigitalSAT = lectorXML.Value;
                                }
                                if (lectorXML.Name == "version")
                                {
                                    this.VersionTimbre = lectorXML.Value;
                                }

                            }
                        }
                        break;
                }
            }
        }

        #endregion
        #region Aministracion Clicks
        /// <summary>
        /// Handles clicks on grid cells. Seleccion copies the row's id and path into labels, PDF
        /// builds and opens the report, and XML opens the file itself.
        /// </summary>
        private void directo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with an index of -1 and are ignored.
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;
            string cfile = "";
            string varchivo = "";
            if (directo.Columns[e.ColumnIndex].Name == "Seleccion")
            {
                this.noren.Text = directo.Rows[e.RowIndex].Cells["id"].FormattedValue.ToString();
                this.larchivo.Text = directo.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();
            }
            bool invoice = false;
            if (directo.Columns[e.ColumnIndex].Name == "PDF")
            {
                varchivo = directo.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();
                cfile = directo.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();
                // The PDF path is the XML path with every ".xml" replaced by ".pdf".
                cfile = cfile.Replace(".xml", ".pdf");
                // The order matters: the QR image is made first, dtInvoice is emptied, the XML is
                // parsed into it, and only then does reporteforma2 write the report to cfile.
                CodigoBidimensional(varchivo);//genera la imagen con codigo bidimensional de datos
                dtInvoice.Clear();
                LeerDatosdelxml(varchivo); // con este pdf carga en un grid datos del xml ya que esta ingresado en grid superior datos de los excels, pdfs..
                reporteforma2(cfile);
                invoice = true;
                // When the PDF exists it is opened with the program the shell links to its
                // extension, and the method returns. Otherwise a warning is shown.
                if (System.IO.File.Exists(cfile))
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = cfile;
                    p.Start();
                    p.Close();
                    return;
                }

                MessageBox.Show("Cuidado el archivo pdf no se encuentra en la ruta:, se generara un pdf temporal ");



            }


            // The tax lists are reset here, but the XML itself is only opened in its default
            // program.
            if (directo.Columns[e.ColumnIndex].Name == "XML")
            {
                dtInvoice.Clear();
                this.ivaFactura = new ArrayList();
                this.ivaretFactura = new ArrayList();
                this.isrFactura = new ArrayList();
                this.iepsFactura = new ArrayList();

                varchivo = directo.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();

                if (System.IO.File.Exists(varchivo))
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = varchivo;
                    p.Start();
                    p.Close();
                }
                else
                {

                }
            }

        }
        /// <summary>
        /// Asks for confirmation and, when the user agrees, marks the selected grid rows in
        /// filesxml with readtype set to modos and leido set to '9'. Returns false only when the
        /// user answers No.
        /// </summary>
        private bool makepolicy(string modos)
        {
            string data = "Estas seguro de crear provision de las partidas seleccionadas?";
            // Only "LP" gets the provision wording and the reference prompt. Any other mode gets
            // the flow-policy wording.
            if (modos == "LP") data = "Estas seguro de crear provision de las partidas seleccionadas?"; else data = "Estas seguro de crear Poliza Flujo de las partidas seleccionadas?";
            string caption = "CUIDADO ";
            DialogResult result;
            result = MessageBox.Show(data, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                data = "Mensaje que estara en Referencia?";
                caption = "Referencia ";
                milibreria.remarkAda_cxp = "";
                // The reference is written straight into milibreria.remarkAda_cxp through the ref
                // argument. The result of the prompt is not checked, and a cancelled prompt keeps
                // whatever that field holds after it returns.
                if (modos == "LP")
                    if (milibreria.InputBox("ATENCION!!", "Cual es la referencia para la poliza?", ref milibreria.remarkAda_cxp, false) == System.Windows.Forms.DialogResult.OK)
                    {
                    }

                mensaje.Text = "";
                long id;
                DataGridViewRow row = new DataGridViewRow();
                row = directo.CurrentRow;
                for (int i = 0; i < directo.Rows.Count - 1; i++)
                {
                    row = directo.Rows[i];
                    // A row counts as selected when its Seleccion cell reads "S" in any case.
                    if (row.Cells["Seleccion"].FormattedValue.ToString().ToUpper() == "S")
                    {
                        id = milibreria.retornaentero64(directo.Rows[i].Cells["id"].FormattedValue.ToString());

                        // Rows whose factura does not give a non-zero number are skipped with a
                        // warning, one message per row, so the update below always has a numeric
                        // factura.
                        if (milibreria.retornaentero64(directo.Rows[i].Cells["factura"].FormattedValue.ToString()) == 0)
                        {
                            MessageBox.Show("Cuidado existe un numero de factura que contiene caracteres no numericos o con valor 0, favor de verificar...");
                        }
                        else
                        {
                            // Single quotes in proveedor_cliente are doubled for the SQL text. The
                            // edited client name and factura number are saved together with the
                            // mark.
                            milibreria.actualiza("update filesxml set readtype='" + modos + "',leido='9',proveedor_cliente='" + directo.Rows[i].Cells["proveedor_cliente"].FormattedValue.ToString().Replace("'", "''") + "',factura=" + directo.Rows[i].Cells["factura"].FormattedValue.ToString() + "  where id=" + id.ToString(), "filesxml");
                            milibreria.modada_cxp = modos;
                        }
                    }
                }
                // Returns true even when no row was selected or every selected row was skipped.
                return true;
            }
            else
                return false;
        }
        private void button13_Click(object sender, EventArgs e)
        {
            // Rows of this user still marked '9' from an earlier run go back to 'N', so only rows
            // marked by makepolicy below carry '9'.
            milibreria.actualiza("update filesxml set leido='N' where leido='9' and usuario='" + milibreria.MiRFC + "'", "filesxml");
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            if (!makepolicy("LP"))
            {
                this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                return; // si no hay nada seleccionado entonces regresa
            }

            // The Compras3 form is created before the open-forms check, and is only shown when no
            // other Compras3 is already open.
            Compras3 cp = new Compras3();

            foreach (Form f in Application.OpenForms) //vale en caso de que esta forma ya este abierta no abra otra!
            {
                if (f.GetType() == typeof(Compras3))
                {
                    this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    MessageBox.Show("el modulo cuentas por pagar esta abierto, favor de cerrarlo antes!", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // ShowDialog blocks until the form closes. Its varcxp field is then read.
            DialogResult Result = cp.ShowDialog();
            if (cp.varcxp == "OK")
            {
                this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }
        private void button14_Click(object sender, EventArgs e)
        {
            groupBox3.Visible = true;
            comboBox2.Focus();
        }
        /// <summary>
        /// Opens the polizas form for the policy number in the current row. Rows without a policy
        /// number are refused with a message.
        /// </summary>
        private void directo_DoubleClick(object sender, EventArgs e)
        {
            if (directo.Rows.Count <= 0) return;
            // EditedFormattedValue takes the cell's text as currently edited, even before the edit
            // is committed.
            string cmodo = directo.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();
            UUID.Text = directo.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
            if (milibreria.retornaentero64(cmodo) == 0)
            {
                MessageBox.Show("Cuidado no seleccionaste un renglon con poliza!.");
                return;
            }
            // The policy number and the mode flag are stored in static milibreria fields before
            // the polizas form is shown. They are set even when the open-form check below returns
            // early.
            milibreria.modada_pol = true;
            milibreria.remarkAda_pol = cmodo;
            polizas pol = new polizas();
            foreach (Form f in Application.OpenForms) //vale en caso de que esta forma ya este abierta no abra otra!
            {
                if (f.GetType() == typeof(polizas))
                {
                    MessageBox.Show("el modulo Polizas esta abierto, favor de cerrarlo antes!", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            pol.Show();
        }
        /// <summary>
        /// After confirmation, turns on edit mode. The header of grid column 13 is relabelled and
        /// only the save button stays enabled.
        /// </summary>
        private void button4_Click(object sender, EventArgs e) // en caso de que ya halla confirmado lo prenderemos con modificar data del grid
        {
            DialogResult result;
            result = MessageBox.Show("Estas seguro de modificar el tipo de lectura para la factura?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                // Edit mode turns on only when the grid has more than one row.
                if (directo.Rows.Count > 1)
                {
                    directo.Columns[13].HeaderText = "Modo Factura";
                    this.modo.Text = "Modifica";
                    button5.Enabled = true;
                    button4.Enabled = false;
                    this.mensaje.Text = "Modo de Modificacion ACTIVO";
                }
            }
        }

        /// <summary>
        /// Saves the cheque, proveedor_cliente and factura cells of every grid row back to
        /// filesxml, then switches the buttons back to view mode.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e) // guardar cambios en el gridview
        {
            DialogResult result;
            result = MessageBox.Show("Estas seguro de almacenar la informacion de la columna Cheque?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                this.mensaje.Text = "";
                this.ocupado.Image = global::test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                long id;
                for (int i = 0; i < directo.Rows.Count - 1; i++)
                {
                    // The id is taken by position from the fourth cell, not by the "id" column
                    // name, so moving columns changes which value is used.
                    id = milibreria.retornaentero64(directo.Rows[i].Cells[3].FormattedValue.ToString());

                    if (milibreria.retornaentero64(directo.Rows[i].Cells["factura"].FormattedValue.ToString()) == 0)
                    {
                        MessageBox.Show("Cuidado existe un numero de factura que contiene caracteres no numericos o con valor 0, favor de verificar...");
                    }
                    else
                    {

                        // Every counted row is updated, selected or not. Rows whose factura is not
                        // a non-zero number are skipped with a warning.
                        milibreria.actualiza("update filesxml set cheque='" + directo.Rows[i].Cells["cheque"].FormattedValue.ToString().Replace("'", "''") + "',proveedor_cliente='" + directo.Rows[i].Cells["proveedor_cliente"].FormattedValue.ToString().Replace("'", "''") + "',factura=" + directo.Rows[i].Cells["factura"].FormattedValue.ToString() + "  where id=" + id.ToString(), "filesxml");
                    }
                }
                this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                button5.Enabled = false;
                button4.Enabled = true;
            }
        }

        private void button6_Click(object sender, EventArgs e) // boton emitidas
        {
            abuscar("Emitidas");
        }
        /// <summary>
        /// Loads the chosen egreso XML files in the background, binds the result tables to their
        /// grids, and flags 8% IVA rows in the audit grid.
        /// </summary>
        private async void egresosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tipoxml = "E";
            Ltipocomprobante.Text = "Egresos";
            dlg.Filter = "Xml | *.xml";
            dlg.Multiselect = true;
            // A cancelled dialog is not checked here. The SafeFileNames test below is the only
            // stop.
            dlg.ShowDialog();
            dtimpuestos.Clear();
            dt_descuentos.Clear();
            if (dlg.SafeFileNames.Length == 0) return;
            contador.Text = DateTime.Now.ToShortTimeString();
            muestra();

            // downmifile runs on a thread-pool task, and the await keeps the UI responsive.
            // muestra runs before it, and cierras runs after it on the UI thread.
            System.Threading.Tasks.Task otask = new System.Threading.Tasks.Task(() => downmifile());
            otask.Start();
            await otask;
            cierras();

            label27.Text = DateTime.Now.ToShortTimeString();
            // The tables are bound only after the task ends, so the grids show the finished
            // results.
            Gridxml.DataSource = dtada;
            gridauditoria.DataSource = this.dtimpuestos;
            griderror.DataSource = dtadaerror;
            //aqui la rutina para checar la frontera de iva...
            bool encontre = false;
            for (int i = 0; i < this.gridauditoria.Rows.Count; i++)
            {
                // A row is flagged when its rate reads as 0.08 and its tax code is "002", for
                // example tasaocuota "0.080000". One warning is shown after the loop, however many
                // rows match.
                if (milibreria.retornanumero(this.gridauditoria.Rows[i].Cells["tasaocuota"].FormattedValue.ToString()) == 0.08 && this.gridauditoria.Rows[i].Cells["impuesto"].FormattedValue.ToString()=="002")
                {
                    encontre = true;
                    this.gridauditoria.Rows[i].DefaultCellStyle.BackColor = Color.Orange; 
                }
            }
            if (encontre) milibreria.mensajeerror("CUIDADO", "Se localizo un IVA de frontera define a que frontera pertenece al NORTE o SUR!");

            griddescuentos.DataSource = this.dt_descuentos;
            griddescuentos.Refresh();
            // The descuento column is relabelled only when tipoxml is "N" at this point.
            if (tipoxml == "N") griddescuentos.Columns["descuento"].HeaderText = "NOMINA";
            // Sending to the server is enabled only after a load has finished.
            enviarServidorToolStripMenuItem.Enabled = true;
        }
        #endregion
    }
}
