// Miembros que el código de cobranza usa y ningún archivo define: los datos del CFDI leído (descomponexml, notacredxml),
// el zip del timbrado (Comprimir/Descomprimir), el QR, el registro del timbre, los datos de la empresa y el CSD antes de
// timbrar, el correo del complemento y el bloqueo de la forma mientras carga.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ThoughtWorks.QRCode.Codec;

namespace test2
{
    public partial class cobranza : Form
    {
        // datos del CFDI leído
        private string AnoAprobacion, EmisorNombre, EmisorRfc, EmisorUUID, EmisorDomicilioCalle, EmisorDomicilioColonia, EmisorDomicilioCp,
            EmisorDomicilioEstado, EmisorDomicilioMunicipio, FechaEmision, FormaPago, MetododePago, NoCertificado, NombreGasto, DescripUnit,
            ReceptorNombre, ReceptorRfc, ReceptorDomicilioCalle, ReceptorDomicilioColonia, ReceptorDomicilioCp, ReceptorDomicilioEstado,
            ReceptorDomicilioMunicipio, SelloDigital, SerieFiscal, TipoComprobante, VersionXMl, VRegimenFiscalReceptor, vclaveprodsat,
            Cta_A, Cta_B, Cta_C, UUIDCancelacion, CodigoDeRespuesta, NumeroFactura;
        private double Cantidadfactura, DescuentoFactura, GastoenXML, ImporteFactura, IsrReten, IvaFactura, IvaReten, ParidadFacura,
            RetencionIEPS, RetencionIsr, RetencionIva, SubtotalFactura, SumaIva, TotalFactura, ValorunitarioFactura, iepsdiesel, iepsmagna, iepspremium;
        private int numren;
        private XmlDocument XmlRespuesta = new XmlDocument();
        // el XML del complemento comprimido que se manda al PAC
        private byte[] data;

        // comprime el XML del complemento en data (zip que recibe el PAC)
        private void Comprimir(string numero, string serie, string archivoxml)
        {
            // Each call replaces data, so only the last complemento compressed is kept.
            data = milibreria.ComprimirXml(numero, serie, archivoxml);
        }

        // descomprime la respuesta del PAC (zip con el XML timbrado) sobre el XML del complemento
        private void Descomprimir(byte[] respuesta, string archivoxml, string numero)
        {
            milibreria.DescomprimirXml(respuesta, archivoxml);
        }

        private MemoryStream FileToMemory(string filename)
        {
            // The whole file is copied into memory, so the returned stream does not keep the file
            // open.
            return new MemoryStream(File.ReadAllBytes(filename));
        }

        private void activa()
        {
            this.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disabling the form blocks input while the PAC works. Every path that follows must end in
        /// activa.
        /// </summary>
        private void desactiva()
        {
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        // QR del complemento (re, rr, tt, id del CFDI) en complemento######.jpg, junto al XML, que usa reporteforma2
        private void CodigoBidimensional(string archivoxml)
        {
            // Without the XML, no image is written and the caller gets no error.
            if (!File.Exists(archivoxml))
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(archivoxml));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/4");
            ns.AddNamespace("tfd", "http://www.sat.gob.mx/TimbreFiscalDigital");
            XmlElement emisor = (XmlElement)doc.SelectSingleNode("//cfdi:Emisor", ns);
            XmlElement receptor = (XmlElement)doc.SelectSingleNode("//cfdi:Receptor", ns);
            XmlElement timbre = (XmlElement)doc.SelectSingleNode("//tfd:TimbreFiscalDigital", ns);
            // A missing Emisor, Receptor or timbre leaves its value empty instead of failing.
            // Total is read from the root Comprobante, giving a string like
            // ?re=AAA010101AAA&rr=BBB010101BBB&tt=1160.00&id=<UUID>.
            string cadena = "?re=" + (emisor == null ? "" : emisor.GetAttribute("Rfc")) + "&rr=" + (receptor == null ? "" : receptor.GetAttribute("Rfc")) +
                "&tt=" + doc.DocumentElement.GetAttribute("Total") + "&id=" + (timbre == null ? "" : timbre.GetAttribute("UUID"));
            QRCodeEncoder qr = new QRCodeEncoder();
            // Byte mode together with the UTF8 encoding passed to Encode keeps accented or special
            // characters in the RFCs intact.
            qr.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            // Each QR module is drawn 6 pixels wide.
            qr.QRCodeScale = 6;
            qr.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
            qr.QRCodeVersion = 0;
            qr.QRCodeBackgroundColor = Color.White;
            qr.QRCodeForegroundColor = Color.Black;
            Bitmap imagen = qr.Encode(cadena, System.Text.Encoding.UTF8);
            // The name is complemento plus consecutivo padded to six digits, so "42" gives
            // complemento000042.jpg. Convert.ToInt32 throws if consecutivo is not numeric, and an
            // existing image is overwritten.
            using (FileStream salida = File.Create(directorio + milibreria.DirDatos + "\\complemento" + string.Format("{0:000000}", Convert.ToInt32(consecutivo.Text)) + ".jpg"))
                imagen.Save(salida, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        // registra el timbre usado por el complemento: movimiento de timbres y saldo de la empresa
        private void grabadatostimbre(string nopoliza)
        {
            string fecha = DateTime.Now.ToShortDateString();
            // checafechamex leaves its result in fechamex, so fecha has to be read back after the
            // call.
            milibreria.checafechamex(fecha);
            fecha = milibreria.fechamex;
            // Every call records one timbre spent and takes one off the balance, so calling it
            // twice for the same complemento counts two timbres.
            milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values ('" + fecha + "',1,'Salida','" + consecutivo.Text + "','" + rutinamodule1.Module1.FolioFiscal + "','" + EscapaSql(milibreria.Usuario) + "','" + milibreria.PAC + "')");
            milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + EscapaSql(milibreria.Usuario) + "'", "empresa");
        }

        // datos del emisor (empresa) y del CSD (opcionesfe) que necesita el complemento; sin saldo de timbres no se timbra
        private bool leeempresa()
        {
            DataTable emp = milibreria.readdataset("select * from empresa where dirdata='" + EscapaSql(milibreria.Usuario) + "'", "empresa");
            if (emp.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no existen los datos de la empresa");
                this.Enabled = true;
                return false;
            }
            // Zero or a negative balance blocks timbrado. Only the form is re-enabled here.
            if (milibreria.retornanumero(emp.Rows[0]["timbres"].ToString()) <= 0)
            {
                MessageBox.Show("Cuidado no puedes timbrar, se agotaron tus timbres, requieres de adquirir mas. ");
                this.Enabled = true;
                return false;
            }
            rutinamodule1.Module1.EmisorNombre = emp.Rows[0]["razonsocial"].ToString().Trim();
            rutinamodule1.Module1.EmisorRfc = emp.Rows[0]["rfc"].ToString().Trim();
            rutinamodule1.Module1.RFCEmisor = rutinamodule1.Module1.EmisorRfc;
            DataTable fe = milibreria.readdataset("select * from opcionesfe where usuario='" + EscapaSql(milibreria.Usuario) + "'", "opcionesfe");
            if (fe.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos del .cer o .key ");
                this.Enabled = true;
                return false;
            }
            rutinamodule1.Module1.CertificadoSelloDigital = fe.Rows[0]["certificado"].ToString();
            rutinamodule1.Module1.LlavePrivada = fe.Rows[0]["llaveprivada"].ToString();
            rutinamodule1.Module1.ContraseñaLlavePrivada = fe.Rows[0]["contraseñallaveprivada"].ToString();
            rutinamodule1.Module1.ArchivoPfx = fe.Rows[0]["archivopfx"].ToString();
            rutinamodule1.Module1.ContraseñaPfx = fe.Rows[0]["contraseñapfx"].ToString();
            rutinamodule1.Module1.RegimenFiscal = fe.Rows[0]["regimenfcode"].ToString();
            // Both regimen fields get the same column value.
            rutinamodule1.Module1.REGIMENFISCAL = fe.Rows[0]["regimenfcode"].ToString();
            rutinamodule1.Module1.LugarDeExpedicion = fe.Rows[0]["lugardeexpedicion"].ToString();
            // NumRegIdTrib is cleared so no value from an earlier document is carried over.
            rutinamodule1.Module1.NumRegIdTrib = null;
            // la carpeta de los XML y PDF de la empresa
            if (!Directory.Exists(directorio + milibreria.DirDatos))
                Directory.CreateDirectory(directorio + milibreria.DirDatos);
            // The tables are disposed only on the success path; the early returns leave them as
            // they are.
            emp.Dispose();
            fe.Dispose();
            return true;
        }

        // envía el PDF y el XML del complemento al correo del cliente
        private void otroemail()
        {
            // The PDF name is lowercase complemento and the XML name is Complemento. Both take the
            // same six-digit consecutivo.
            string archivo = directorio + milibreria.DirDatos + "\\complemento" + string.Format("{0:000000}", Convert.ToInt32(consecutivo.Text));
            string archivoxml = directorio + milibreria.DirDatos + "\\Complemento" + string.Format("{0:000000}", Convert.ToInt32(consecutivo.Text)) + ".xml";
            if (!File.Exists(archivo + ".pdf") || !File.Exists(archivoxml))
            {
                MessageBox.Show("No existen datos para enviar email...");
                return;
            }
            if (email.Text.Length == 0)
            {
                MessageBox.Show("cuidado este cliente no tiene email :" + rfc.Text);
                return;
            }
            DataTable emp = milibreria.readdataset("select * from empresa where dirdata='" + EscapaSql(milibreria.Usuario) + "'", "empresa");
            if (emp.Rows.Count == 0)
            {
                MessageBox.Show("cuidado el email de la empresa no existe...");
                return;
            }
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            mail.From = new System.Net.Mail.MailAddress(emp.Rows[0]["email"].ToString());
            // MailAddressCollection.Add accepts several addresses separated by commas.
            mail.To.Add(email.Text);
            mail.Subject = "Complemento de pago " + consecutivo.Text;
            mail.Body = "Anexo a este email encontrara 2 archivos, el complemento de pago en pdf y su comprobante fiscal XML \n\n" + milibreria.EmpresaEnUso;
            mail.Attachments.Add(new System.Net.Mail.Attachment(archivo + ".pdf"));
            mail.Attachments.Add(new System.Net.Mail.Attachment(archivoxml));
            System.Net.Mail.SmtpClient clientesmtp = new System.Net.Mail.SmtpClient();
            clientesmtp.Host = emp.Rows[0]["Myhost"].ToString();
            clientesmtp.Credentials = new System.Net.NetworkCredential(emp.Rows[0]["emailsmtp"].ToString(), emp.Rows[0]["pwdsmtp"].ToString());
            // SSL is used only when the column is exactly "SI".
            clientesmtp.EnableSsl = emp.Rows[0]["EnableSsl"].ToString() == "SI";
            // The SMTP port is read from column compraivafavor. A value of "587" gives 587, while
            // empty or non-positive text gives 25.
            clientesmtp.Port = milibreria.retornaentero(emp.Rows[0]["compraivafavor"].ToString()) > 0 ? milibreria.retornaentero(emp.Rows[0]["compraivafavor"].ToString()) : 25;
            try
            {
                clientesmtp.Send(mail);
                MessageBox.Show("email enviado a " + email.Text);
            }
            catch (Exception ert)
            {
                MessageBox.Show("ERROR: " + ert.Message);
            }
            // Disposing the message releases the attachment files. This is reached only after Send
            // succeeded or its error was shown.
            mail.Dispose();
        }
    }

    // lectura de un complemento de pago timbrado (Pagos 2.0): llena las tablas de Module1 que imprime reporteforma2 y regresa
    // los documentos relacionados con las columnas de los cobros
    public static class readxmlSAT
    {
        /// <summary>
        /// Column types mix decimal and double, so readers must cast each column to its own type.
        /// </summary>
        public static DataTable descomponexmlComplemento(string archivoxml)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "factura", "seriefac" }) dt.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "monto", "pago", }) dt.Columns.Add(c, typeof(decimal));
            dt.Columns.Add("usuario", typeof(string));
            foreach (string c in new[] { "iva", "pagoiva" }) dt.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "ivaret", "pagoivaret", "isrret", "pagoisrret" }) dt.Columns.Add(c, typeof(double));
            foreach (string c in new[] { "ImportePago", "SaldoAnterior", "Saldoinsoluto" }) dt.Columns.Add(c, typeof(decimal));
            dt.Columns.Add("nopagos", typeof(int));
            foreach (string c in new[] { "uuid", "moneda" }) dt.Columns.Add(c, typeof(string));
            dt.Columns.Add("TC", typeof(double));
            foreach (string c in new[] { "metodop", "Fecha", "impuestoivat", "Tipofacturaivat", "tasaocuotaivat", "impuestoivar", "Tipofacturaivar", "tasaocuotaivar",
                "impuestoisrr", "Tipofacturaisrr", "tasaocuotaisrr", "c_objetoimp" }) dt.Columns.Add(c, typeof(string));
            dt.Columns.Add("antesiva", typeof(double));
            foreach (string c in new[] { "porcentajeisr", "porcentajeiva" }) dt.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "bruto", "saldooriginal" }) dt.Columns.Add(c, typeof(double));
            if (!File.Exists(archivoxml))
            {
                MessageBox.Show("Cuidado no existe el complemento " + archivoxml);
                // Callers get the empty table with all its columns, never null.
                return dt;
            }
            // dtdocrel is cleared only when the file exists. A missing file leaves the previous
            // contents.
            rutinamodule1.Module1.dtdocrel.Clear();
            // Both readers parse the same file, CFD4 first.
            ModuloGenerarCFD4.LeerDatosdelxml(archivoxml);
            ModuloGenerarCFD.LeerDatosdelxml(archivoxml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(archivoxml));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/4");
            ns.AddNamespace("pago20", "http://www.sat.gob.mx/Pagos20");
            XmlElement receptor = (XmlElement)doc.SelectSingleNode("//cfdi:Receptor", ns);
            // When there is no Receptor, RFCReceptor keeps whatever it held before.
            if (receptor != null) rutinamodule1.Module1.RFCReceptor = receptor.GetAttribute("Rfc");
            XmlElement pago = (XmlElement)doc.SelectSingleNode("//pago20:Pago", ns);
            if (pago != null)
            {
                rutinamodule1.Module1.FechaPagoP = pago.GetAttribute("FechaPago");
                rutinamodule1.Module1.FormaDePagoP = pago.GetAttribute("FormaDePagoP");
                // Module1.TotalFactura holds the payment Monto, not the Comprobante total. Only
                // the first Pago is read, while the loop below takes DoctoRelacionado from every
                // Pago.
                rutinamodule1.Module1.TotalFactura = milibreria.retornanumero(pago.GetAttribute("Monto"));
                rutinamodule1.Module1.NumOperacion = pago.GetAttribute("NumOperacion");
            }
            foreach (XmlElement d in doc.SelectNodes("//pago20:DoctoRelacionado", ns))
            {
                DataRow r = dt.NewRow();
                r["factura"] = d.GetAttribute("Folio");
                r["seriefac"] = d.GetAttribute("Serie");
                // monto and SaldoAnterior both hold ImpSaldoAnt, and pago and ImportePago both
                // hold ImpPagado. With 1000, 400 and 600 the row shows 1000 before, 400 paid and
                // 600 still owed. The tax and percentage columns stay DBNull.
                r["monto"] = milibreria.retornanumero(d.GetAttribute("ImpSaldoAnt"));
                r["pago"] = milibreria.retornanumero(d.GetAttribute("ImpPagado"));
                r["ImportePago"] = milibreria.retornanumero(d.GetAttribute("ImpPagado"));
                r["SaldoAnterior"] = milibreria.retornanumero(d.GetAttribute("ImpSaldoAnt"));
                r["Saldoinsoluto"] = milibreria.retornanumero(d.GetAttribute("ImpSaldoInsoluto"));
                r["nopagos"] = milibreria.retornaentero(d.GetAttribute("NumParcialidad"));
                r["uuid"] = d.GetAttribute("IdDocumento");
                r["moneda"] = d.GetAttribute("MonedaDR");
                r["c_objetoimp"] = d.GetAttribute("ObjetoImpDR");
                r["usuario"] = milibreria.Usuario;
                dt.Rows.Add(r);
            }
            return dt;
        }
    }
}
