/*
 * Support routines for the counter-sale form. They pad the order grid with numbered blank rows,
 * copy files to and from FTP servers, check the accounting catalogue for a cash account, and build
 * formatted iTextSharp table cells. respaldoxml builds the local XML path from directorio,
 * milibreria.SerieEmpresa and the invoice number in factura.Text, then passes it to listarFTP for
 * upload. DisplayFileFromServer works in the other direction; solocfdi calls it to fetch missing
 * certificate and stylesheet files. Both FTP routines report a failed connection with a message
 * box and a false or zero result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Net;
using System.IO;
using System.Xml.XPath;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.xml;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Data.SqlTypes;
using System.Net.Mail;
using System.Security;
using Ionic.Zip;

using System.Xml.Serialization;

namespace test2
{
    public partial class Venta_Mostrador : Form
    {

        private void agregarRenglonesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int fila;
            // nf leaves out the last grid row, as the other loops over gridpedido do.
            int nf = gridpedido.Rows.Count - 1;

            int finfila = 0;

            // The target row number grows in steps: fewer than 60 rows pads to 60, more than 60
            // pads to 120, and more than 120 pads to 240. For nf = 10 the loop runs k = 10 to 60
            // and adds 51 rows numbered 11 to 61.
            if (nf < 60) finfila = 60;
            if (nf > 60) finfila = 120;
            if (nf > 120) finfila = 240;


            for (int k = nf; k <= finfila; k++)
            {
                fila = k + 1;
                // Rows are added to dtgrid and gridpedido is refreshed afterwards. The first value
                // is the row number as text; the other eight are blank or zero.
                dtgrid.Rows.Add(fila.ToString(),
                    "",
                    0,
                    0,
                    "",
                    0,
                    0,
                    "",
                    0);

            }
            gridpedido.Refresh();
            return;
        }

        /// <summary>
        /// Downloads server + rutadestino + "/" + nombredestino and saves it as
        /// origen\nombredestino, creating origen first if needed and overwriting any existing file.
        /// It returns false with a warning when the request cannot be opened, and true once the
        /// content is written. The content passes through a StreamReader and StreamWriter in the
        /// system default encoding, so it is handled as text.
        /// </summary>
        public static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {

            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(server + rutadestino + "/" + nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = WebRequestMethods.Ftp.DownloadFile;

            Stream stream = null;
            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                return false;
            }
            StreamReader streamReader = null;
            StreamWriter sw = null;

            String destinofile = origen + "\\" + nombredestino;
            if (!System.IO.Directory.Exists(origen))
            {
                System.IO.Directory.CreateDirectory(origen);
            }

            try
            {
                streamReader = new StreamReader(stream, Encoding.Default);
                sw = new StreamWriter(destinofile, false, Encoding.Default);
                sw.Write(streamReader.ReadToEnd());
                return true;
            }
            finally
            {
                // Closing in finally releases the response stream and the local file even if
                // writing throws; the exception still reaches the caller.
                stream.Close();
                streamReader.Close();
                sw.Close();
            }
        }

        /// <summary>
        /// Returns false, after telling the user, only when accounting access is "Si" and the
        /// catalogue has no CAJA row for the current user; otherwise it returns true. Single quotes
        /// in the user name are doubled before it goes into the SQL text. The loop leaves the last
        /// matching row's cuenta, descripcion and tipo in the locals.
        /// </summary>
        bool checacuentas()
        {
            var Datostabla = new DataTable();
            string nocuenta = "";
            string desccuenta = "";
            string tipocuenta = "";
            if (milibreria.accesoacontabilidad == "Si")
            {
                Datostabla = milibreria.readdataset("select * from catalogo where esventas='CAJA' and usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "catalogo");
                if (Datostabla.Rows.Count > 0)
                {
                    for (int no = 0; no < Datostabla.Rows.Count; no++)
                    {
                        nocuenta = Datostabla.Rows[no]["cuenta"].ToString();
                        desccuenta = Datostabla.Rows[no]["descripcion"].ToString();
                        tipocuenta = Datostabla.Rows[no]["tipo"].ToString();
                    }
                }
                else { MessageBox.Show("No hay cuenta definida en el catalogo que sea para CAJA, favor de especificar la celda Ventas"); return false; }
                Datostabla.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Uploads the local file at origen to server + rutadestino + "/" + nombredestino in
        /// passive, binary mode. The whole file is read into one buffer of its length before the
        /// upload stream opens. Returns 1 on success, and 0 after showing the exception text for
        /// any failure, including a missing local file.
        /// </summary>
        int listarFTP(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + rutadestino + "/" + nombredestino);
                request.Method = WebRequestMethods.Ftp.UploadFile;

                NetworkCredential credentials = new NetworkCredential(user, pass);
                request.Credentials = credentials;
                request.UsePassive = true;
                request.UseBinary = true;
                request.KeepAlive = true;
                FileStream objStream = File.OpenRead(origen);
                byte[] buffer = new byte[objStream.Length];
                objStream.Read(buffer, 0, buffer.Length);
                objStream.Close();

                Stream stream = request.GetRequestStream();
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
                stream.Close();
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show("error en el respaldo " + e);
                return 0;

            }
        }

        void respaldoxml()
        {

            // The name is the series plus the invoice number padded to six digits, so series "A"
            // and invoice 42 give A000042.xml. Convert.ToInt32 throws if factura.Text is not a
            // whole number. The same name is used on the server, in a folder per
            // milibreria.DirDatos.
            string archivoxml = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
            string directorioenservidor = "/backup-host.example/backup/" + milibreria.DirDatos;
            //si existe le hacemos respaldo

            if (File.Exists(archivoxml) == false)
            {
                MessageBox.Show("Cuidado el archivo xml no existe");
            }
            else
            {
                // DoEvents lets the form repaint before the upload blocks the UI thread.
                Application.DoEvents();
                if (listarFTP("ftp://ftp.backup-host.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, archivoxml, directorioenservidor, milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml") == 1)
                {

                }
            }

        }
        /// <summary>
        /// Returns a cell with bold Times-Roman text at size tamano. color 0 is black, 1 red and 2
        /// blue; 3 gives a gray background, and other values keep black. centrado accepts "Centro",
        /// "Izquierda" or "Derecha"; other strings leave the default alignment. Text is always
        /// centered vertically.
        /// </summary>
        PdfPCell addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            BaseFont f_cn = BaseFont.CreateFont("Times-Roman", "Cp1252", false);
            iTextSharp.text.Font fuente = new iTextSharp.text.Font(f_cn, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            if (color == 0)
                fuente = new iTextSharp.text.Font(f_cn, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            if (color == 1)
                fuente = new iTextSharp.text.Font(f_cn, tamano, iTextSharp.text.Font.BOLD, BaseColor.Red);
            if (color == 2)
                fuente = new iTextSharp.text.Font(f_cn, tamano, iTextSharp.text.Font.BOLD, BaseColor.Blue);

            PdfPCell cell;
            cell = new PdfPCell(new Phrase(text, fuente));
            if (color == 3)
            {
                fuente = new iTextSharp.text.Font(f_cn, tamano, iTextSharp.text.Font.BOLD, BaseColor.White);
                cell.BackgroundColor = BaseColor.Gray;
            }
            cell.Rowspan = rowspan;
            if (centrado == "Centro")
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
            if (centrado == "Izquierda")
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
            if (centrado == "Derecha")
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;

            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // conborde picks the border: 1 draws all four sides at 0.5, 2 only left and right, 3
            // left, right and bottom, and 0 none. The same number is also written to Border, and
            // other values leave the default border.
            if (conborde == 1)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Black;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthTop = 0.5f;
                cell.BorderWidthBottom = 0.5f;
            }
            if (conborde == 2)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Black;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthTop = 0f;
                cell.BorderWidthBottom = 0f;
            }
            if (conborde == 3)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Black;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthBottom = 0.5f;
                cell.BorderWidthTop = 0f;
            }
            if (conborde == 0)
            {
                cell.Border = conborde;
            }


            return cell;
        }//function cell

    }
}
