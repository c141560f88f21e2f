/*
 * Runs a form for service orders that are still open. Each listing joins planeacion_rutas with
 * dirc_origen_destino and binds the result to dataot. While the modo label reads "Consulta",
 * clicking a row copies that order into the noos box and fills the carta porte group, the two
 * detail grids and the operator fields. The route start and end menu items need that selection,
 * because they read noos and the row-derived labels. They stamp planeacion_rutas, update
 * carga_descarga, log one gestion row per planning recipient, send one email and open a WhatsApp
 * message link. The report items build PDFs with iTextSharp under the FACTURAS folder and open
 * them, and the Excel path binds a fixed column set and exports it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;

using System.Data.SqlClient;


namespace test2
{
    public partial class Ordenes_Abiertas : Form
    {
        
        /// <summary>
        /// Base folder for generated PDFs and the logo, formed by appending FACTURAS to the startup
        /// path. Both report builders then append milibreria.DirDatos and a file name to it.
        /// </summary>
        static string directorio = Application.StartupPath + "\\FACTURAS\\";
               
        public Ordenes_Abiertas()
        {
            InitializeComponent();
            // The carta porte group stays hidden until a grid row has been loaded into it by
            // dataot_CellClick.
            groupBox5.Visible = false;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. A null value becomes an empty string, so callers can pass control text directly.
        /// </summary>
        private static string sqlseguro(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Lists every planned route still flagged open_close = 'Si', ordered by
        /// planeacion_rutas.id. The select * keeps all columns of both tables, which
        /// dataot_CellClick later reads by name.
        /// </summary>
        private void ordenesAbiertasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable todos = new System.Data.DataTable();
            string query = "select * from planeacion_rutas,dirc_origen_destino where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close ='Si' order by planeacion_rutas.id";
            todos = milibreria.readdataset(query,"");
            dataot.DataSource = todos;
            todos.Dispose();
            label2.Text = "registros planeados aun Abiertos";
            // Switching back to "Consulta" re-enables row loading in dataot_CellClick after the
            // Excel listing has set modo to "Excel".
            modo.Text = "Consulta";
        }

        /// <summary>
        /// Loads the clicked order into the detail controls, then runs three follow-up queries
        /// keyed on the order number and the unit's economic number.
        /// </summary>
        private void dataot_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the select * listings contain columns such as noos, email_operador and
            // remolque. The Excel listing binds a narrower column set, and reading those names
            // from it would fail, so the mode label gates the load.
            if (modo.Text == "Consulta")
            {
                // Values come from CurrentRow as formatted text. noos.Text becomes the key for
                // every later query, notification and PDF file name.
                string captura = dataot.CurrentRow.Cells["noos"].EditedFormattedValue.ToString();
                noos.Text = captura;
                noruta.Text = dataot.CurrentRow.Cells["noruta"].EditedFormattedValue.ToString();
                email_operador.Text = dataot.CurrentRow.Cells["email_operador"].EditedFormattedValue.ToString();
                distrec.Text = dataot.CurrentRow.Cells["distrec"].EditedFormattedValue.ToString();
                shipment.Text = dataot.CurrentRow.Cells["shipment"].EditedFormattedValue.ToString();
                // The servicio column text is assigned to the date picker, which parses it as a
                // date.
                tsalida.Text = dataot.CurrentRow.Cells["servicio"].EditedFormattedValue.ToString();
                lhrsalida.Text = dataot.CurrentRow.Cells["hora"].EditedFormattedValue.ToString();
                tnombreremitente.Text = dataot.CurrentRow.Cells["o_name"].EditedFormattedValue.ToString();
                d_name.Text = dataot.CurrentRow.Cells["d_name"].EditedFormattedValue.ToString();
                trfc.Text = dataot.CurrentRow.Cells["rfc"].EditedFormattedValue.ToString();
                noeco.Text = dataot.CurrentRow.Cells["noeconomico"].EditedFormattedValue.ToString();
                remolque2.Text = dataot.CurrentRow.Cells["remolque"].EditedFormattedValue.ToString();

                // One DataTable variable is reused for all three lookups. The first binds every
                // planeacion_rutas row whose noos matches to the combustible grid.
                System.Data.DataTable combus = new System.Data.DataTable();
                string query = "select * from planeacion_rutas where noos='" + sqlseguro(noos.Text) + "'";
                combus = milibreria.readdataset(query,"");
                gridcombus.DataSource = combus;
                combus.Dispose();

                // The recursos grid shows the auxiliar_tc rows whose noticket equals the selected
                // order number.
                query = "select * from auxiliar_tc where noticket='" + sqlseguro(noos.Text) + "'";
                combus = milibreria.readdataset(query,"");
                gridrecursos.DataSource = combus;
                combus.Dispose();

                // Finds the primary operator of the unit by economic number by joining
                // unidades.num_empleado1 to nom_empleados. This supplies the name, RFC, phone, SCT
                // permit and model.
                query = "select unidades.num_empleado1,unidades.nombre1,nom_empleados.email,nom_empleados.rfc,nom_empleados.telefono,unidades.permisosct,unidades.modelo from unidades,nom_empleados where unidades.noeconomico = '" + sqlseguro(noeco.Text) + "' and nom_empleados.num_empleado = unidades.num_empleado1";
                combus = milibreria.readdataset(query,"");
                // Only the first matching row is used. When no unit matches, the operator fields
                // keep whatever a previous selection left in them.
                if (combus.Rows.Count > 0)
                {
                    operador.Text = combus.Rows[0]["nombre1"].ToString();
                    rfc_operador.Text = combus.Rows[0]["rfc"].ToString();
                    permisosct.Text=combus.Rows[0]["permisosct"].ToString();
                    modelo.Text  =combus.Rows[0]["modelo"].ToString();
                    telefono.Text = combus.Rows[0]["telefono"].ToString();

                }
                combus.Dispose();
                // Shows the group only after all fields and grids have been filled.
                groupBox5.Visible = true; 

            }
            
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Sends one plain-text notice about the order to a comma-separated list of recipients. The
        /// sender is milibreria.emailsmtp, and each result or error is reported through a message
        /// box.
        /// </summary>
        private void otroemail(string losemails, string noos)
        {
            MailMessage correo = new MailMessage();
            // Adds the configured own address to the list. For example, "E,R1,R2" becomes
            // "E,R1,R2,M", where M is milibreria.Myemail.
            losemails = losemails + "," + milibreria.Myemail;
            correo.From = new MailAddress(milibreria.emailsmtp);
            // MailAddressCollection.Add accepts a comma-separated string, so the whole list goes
            // in with one call.
            correo.To.Add(losemails);

            correo.Subject = "Orden Salida a Ruta Servicio No:" + noos;
            string mensaje = "";

           // The timestamp is DateTime.Now, the local clock reading, formatted day/month/year with
           // a 24-hour time. The mensaje variable is empty here, so the body goes straight from
           // the timestamp to the privacy notice naming milibreria.EmpresaEnUso.
           correo.Body = "Se autorizo la salida a ruta para la unidad " + noeco.Text + "\n\n\nFecha y hora GMT: " + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " \n\n" + mensaje + "\n\nAVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso + " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " + milibreria.EmpresaEnUso + " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.";
            correo.IsBodyHtml = false;

            correo.Priority = MailPriority.Normal;


            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();

            // An empty host stops the send with a warning, and the message is built but never
            // sent.
            if (milibreria.Myhost.Length == 0)
                MessageBox.Show("Cuidado configura el email!");
            else
            {
                // Convert.ToInt16 requires the configured port to be numeric and within 16-bit
                // signed range. For example, "587" becomes 587.
                client.Port = Convert.ToInt16(milibreria.puertoSMTP);
                client.Host = milibreria.Myhost;
                client.Credentials = new System.Net.NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
                // SSL is enabled only when the setting is exactly "SI"; the comparison is
                // case-sensitive, so any other text disables it.
                if (milibreria.EnableSsl == "SI") client.EnableSsl = true; else client.EnableSsl = false;

                //Enviamos el mensaje     
                try
                {
                    // Send and its success message sit inside the try, so an SMTP failure shows
                    // the exception text plus the company name instead of propagating.
                    client.Send(correo);
                    MessageBox.Show("Mensaje enviado satisfactoriamente");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso + " ");
                }
            }
        }

        /// <summary>
        /// Records the route start for the selected order, logs and emails the planning group and
        /// the operator, then opens a WhatsApp message to the operator's phone.
        /// </summary>
        private void notificacionInicioRutaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The designer starts noos at "0", so a zero result means no row has been clicked yet
            // and nothing is written.
            if (milibreria.retornaentero64(noos.Text) == 0)
                MessageBox.Show("Selecciona primero una OS!");
            else
            {
                // Key used in the gestion log: order 42 becomes "PRG-42".
                string prg = "PRG-" + noos.Text;
                // Month-first timestamp stored in the database. The "/" in a custom format is
                // replaced by the current culture's date separator.
                string fecha_captura = String.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
                // Each DoEvents call lets pending window messages, such as repaints, run between
                // the synchronous database calls.
                Application.DoEvents();
                // The order number is matched against planeacion_rutas.id, and solicitudsalida
                // receives the capture time.
                milibreria.actualiza("update planeacion_rutas set solicitudsalida ='" + fecha_captura + "' where id='" + sqlseguro(noos.Text) + "'", "solicitudsalida ");
                Application.DoEvents();
                // Adds a carga_descarga row with modo 'S' for this order. The route end handler
                // later sets every row of the order to 'C'.
                milibreria.insertaregistro("insert into carga_descarga(noos,modo,fechamodo,nick_moni) values('" + sqlseguro(noos.Text) + "','S','" + fecha_captura + "','" + sqlseguro(milibreria.NickUser) + "')");
                Application.DoEvents();

                // Every gestion_empresa row in group PLANEACION is a recipient. The loop uses its
                // email and telefono columns.
                System.Data.DataTable enviara = milibreria.readdataset("select * from gestion_empresa where grupo='PLANEACION'", "gestion_empresa");
                // Starts with the operator label text and a comma. Commas are placed between group
                // emails but not after the last one. With operator E and rows R1 and R2, the
                // result is "E,R1,R2".
                string emailavisar = email_operador.Text +",";
                for (int k = 0; k < enviara.Rows.Count; k++)
                {
                    emailavisar += enviara.Rows[k]["email"].ToString();
                    if (k != enviara.Rows.Count - 1) emailavisar += ",";
                    // Writes one gestion row per recipient. Each row holds the sender address, a
                    // description with the PRG key, the capture time and the shipment, plus that
                    // recipient's phone and email.
                    Application.DoEvents(); milibreria.insertaregistro("insert into gestion(nick,objetivo,nombre,telefono,fecha,nick_destino,titulo,key_info) values ('" + sqlseguro(milibreria.Myemail) + "','orden de Salida a ruta de la orden servicio No." + sqlseguro(prg) + " Fecha captura:" + fecha_captura +" Shipment:"+sqlseguro(shipment.Text) + "','" + sqlseguro(milibreria.NombreNick) + "','" + sqlseguro(enviara.Rows[k]["telefono"].ToString()) + "','" + fecha_captura + "','" + sqlseguro(enviara.Rows[k]["email"].ToString()) + "','Solicitud Salida Ruta','" + sqlseguro(prg) + "')");
                }

                Application.DoEvents();
                // A single email is sent to the operator, every group member and the own address
                // appended inside otroemail.
                otroemail(emailavisar, noos.Text);

                string url = "Favor de entrar a la aplicacion de tu celular y llamar a las OS abiertas para completar la hora de inicio y fin de carga o descarga de la OS="+ noos.Text;
                
                System.Diagnostics.Process process3 = new Process();

                // Both the phone and the message text go through Uri.EscapeDataString, so spaces
                // and symbols in them are percent-encoded. The resulting link is started as a
                // process.
                process3.StartInfo.FileName = "https://api.whatsapp.com/send?phone=" + Uri.EscapeDataString(telefono.Text) + "&text=" + Uri.EscapeDataString(url);
                process3.Start();
            }
        }

        /// <summary>
        /// Mirrors the start handler for the route end. It stamps terminoruta, sets carga_descarga
        /// rows to 'C', logs and emails the same recipients, and sends the operator a link by
        /// WhatsApp.
        /// </summary>
        private void notificacionTerminoRutaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.retornaentero64(noos.Text) == 0)
                MessageBox.Show("Selecciona primero una OS!");
            else
            {
                string prg = "PRG-" + noos.Text;
                string fecha_captura = String.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
                Application.DoEvents();
                // planeacion_rutas.id equal to the order number receives the end time in the same
                // month-first format.
                milibreria.actualiza("update planeacion_rutas set terminoruta ='" + fecha_captura + "' where id='" + sqlseguro(noos.Text) + "'", "planeacion_rutas");
                Application.DoEvents();
                // Every carga_descarga row of the order is switched to modo 'C', including the 'S'
                // row written at route start.
                milibreria.actualiza("update carga_descarga set modo='C' where noos='" + sqlseguro(noos.Text) + "'", "carga_descarga");
                Application.DoEvents();

                System.Data.DataTable enviara = milibreria.readdataset("select * from gestion_empresa where grupo='PLANEACION'", "gestion_empresa");
                string emailavisar = email_operador.Text + ",";
                for (int k = 0; k < enviara.Rows.Count; k++)
                {
                    emailavisar += enviara.Rows[k]["email"].ToString();
                    if (k != enviara.Rows.Count - 1) emailavisar += ",";
                    Application.DoEvents(); milibreria.insertaregistro("insert into gestion(nick,objetivo,nombre,telefono,fecha,nick_destino,titulo,key_info) values ('" + sqlseguro(milibreria.Myemail) + "','orden de Termino de ruta de la orden servicio No." + sqlseguro(prg) + " Fecha captura:" + fecha_captura + " Shipment:" + sqlseguro(shipment.Text) + "','" + sqlseguro(milibreria.NombreNick) + "','" + sqlseguro(enviara.Rows[k]["telefono"].ToString()) + "','" + fecha_captura + "','" + sqlseguro(enviara.Rows[k]["email"].ToString()) + "','Solicitud Salida Ruta','" + sqlseguro(prg) + "')");
                }

                Application.DoEvents();
                otroemail(emailavisar, noos.Text);

                // The message text is a link whose query values carry the order number, the phone,
                // the operator name and the operator email label. Each value is escaped separately
                // before the whole link is escaped again as WhatsApp text.
                string url = "http://www.evsarel.net/upevicencias.aspx?id=" + Uri.EscapeDataString(noos.Text)+"&telefono="+Uri.EscapeDataString(telefono.Text)+"&name="+Uri.EscapeDataString(operador.Text)+"&llave=YOUR_KEY&nick="+Uri.EscapeDataString(email_operador.Text);

                System.Diagnostics.Process process3 = new Process();

                process3.StartInfo.FileName = "https://api.whatsapp.com/send?phone=" + Uri.EscapeDataString(telefono.Text) + "&text=" + Uri.EscapeDataString(url);
                process3.Start();
            }
        }

        /// <summary>
        /// Builds a PDF listing open orders and opens it. opcion 1 lists orders with no nofactura,
        /// and opcion 2 lists orders with no terminoruta. The file is overwritten on each run.
        /// </summary>
        private void reporte(string titulo,int opcion)
        {
            string path;
            // The order number is zero-padded to six digits: 42 gives complemento000042.pdf, while
            // 1234567 keeps all seven digits.
            path = directorio + milibreria.DirDatos + "\\complemento" + String.Format("{0:000000}", milibreria.retornaentero64(noos.Text)) + ".pdf";
            string pathlogo = directorio + milibreria.DirDatos + "\\logo2.jpg";
            // A missing logo2.jpg stops the report before any file is created or overwritten.
            if (!System.IO.File.Exists(pathlogo))
            {
                MessageBox.Show("No existe el logo2..");
                return;
            }

            // Letter page with zero left and right margins and 10-point top and bottom margins.
            Document documento = new Document(PageSize.Letter, 0, 0, 10, 10);
            try
            {
                // FileMode.Create truncates an existing report. If another program holds the file
                // open, the FileStream constructor throws, and the catch shows a message and
                // aborts. The writer is registered on the document and closes with it.
                PdfWriter doc3 = PdfWriter.GetInstance(documento, new FileStream(path, FileMode.Create));
                //doc3.Close(); el escritor lo cierra documento.Close()
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }
            documento.Open();

            PdfPTable tabla = new PdfPTable(1);
            tabla.HorizontalAlignment = 0;
            tabla.TotalWidth = 550f;
            tabla.LockedWidth = true;

            // The logo bytes are read in full and drawn at an absolute position, so the image does
            // not take part in the table flow.
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(pathlogo));
            // Coordinates start at the bottom-left corner. On the 792-point-high Letter page, a
            // 90-point-high image placed at y = 700 spans y 700 to 790.
            logo.SetAbsolutePosition(10f, 700f);
            logo.ScaleAbsoluteWidth(140);
            logo.ScaleAbsoluteHeight(90);
            documento.Add(logo);

            tabla = new PdfPTable(1);
            float[] widths = new float[] { 150f };
            tabla.SetWidths(widths);
            // Every addCell2 call here passes the same k, the same font size 8 and the same
            // trailing argument; only the text and the alignment word change.
            int k = 2;
            // Twenty-two empty cells in a one-column table stack as empty rows, pushing the title
            // down the page away from the logo drawn at the top.
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            // The title and print date are the last two rows of the heading table, centred.
            tabla.AddCell(milibreria.addCell2(titulo, k, 0, 8, "Centrado", 0));
            tabla.AddCell(milibreria.addCell2("Impresion:" + DateTime.Now.ToShortDateString(), k, 0, 8, "Centrado", 0));
            string query = "";
            // Any opcion other than 1 or 2 leaves query as the empty string, which is still passed
            // to readdataset.
            if (opcion == 1) {
                query = "select * from planeacion_rutas,dirc_origen_destino where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close ='Si' and nofactura is null";
            }
            if (opcion == 2)
            {
            query = "select * from planeacion_rutas,dirc_origen_destino where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close ='Si' and terminoruta is null";
            }

            // The heading table is added before the query runs, so the title appears even when no
            // rows match.
            documento.Add(tabla);
            tabla = new PdfPTable(6);
            // These widths are relative shares. Out of 780 units, the third column gets 400, about
            // 51 percent of the table width.
            widths = new float[] { 80f, 80f, 400f, 80f, 70f, 70f };
            tabla.SetWidths(widths);
            // One row of six empty cells sits above the six column labels. Each data row below
            // then fills exactly six cells, so the rows stay aligned.
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("No OS", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Shipment", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Descripcion", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Servicio", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("No. Economico", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Termino Ruta", k, 0, 8, "Izquierda", 0));

            System.Data.DataTable rqueryF8 = new System.Data.DataTable();
            rqueryF8 = milibreria.readdataset(query, "planeacion_rutas");

            // Each record adds six cells in column order: id, shipment, o_name, the servicio date,
            // noeconomico and terminoruta.
            for (int j = 0; j < rqueryF8.Rows.Count; j++)
            {
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["id"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["shipment"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["o_name"].ToString(), k, 0, 8, "Centro", 0));
                // Substring(0, 10) keeps only the first ten characters of the servicio text, which
                // drops any time part that follows a ten-character date.
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["servicio"].ToString().Substring(0, 10), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["noeconomico"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(rqueryF8.Rows[j]["terminoruta"].ToString(), k, 0, 8, "Centro", 0));

            }
            documento.Add(tabla);


            // Closing the document finishes the PDF and closes the file stream. Only after that is
            // the file handed to Process.Start, which opens it with the file's associated program.
            documento.Close();
            System.Diagnostics.Process process3 = new Process();
            process3.StartInfo.FileName = path;
            process3.Start();
            // Process.Close releases this Process object's resources and does not close the
            // program that opened the file.
            process3.Close();

            MessageBox.Show("proceso finalizado...");
   
        }

        /// <summary>
        /// Runs the PDF report in opcion 1, which lists open orders without nofactura.
        /// </summary>
        private void oSSinFacturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reporte("Reporte de Ordenes de Servicio no facturadas",1);
        }

        /// <summary>
        /// Same listing as the open-orders menu, filtered to nofactura is null. modo is not
        /// changed, so row clicks load details only if the current mode is "Consulta".
        /// </summary>
        private void oSAbiertasSinFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable todos = new System.Data.DataTable();
            string query = "select * from planeacion_rutas,dirc_origen_destino where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close ='Si' and nofactura is null";
            todos = milibreria.readdataset(query,"");
            dataot.DataSource = todos;
            todos.Dispose();
            label2.Text = "registros planeados aun Abiertos sin facturar";

        }

        private void oSNoCobradasToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the PDF report in opcion 2, which lists open orders that have no terminoruta.
        /// </summary>
        private void oSNoFinalizadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reporte("Reporte de Ordenes de Servicio no cerradas", 2);
        }
       
        /// <summary>
        /// Builds the same style of PDF from a caller-supplied table instead of a query. It is
        /// written to a fixed OS_report.pdf under the same folder, so each run replaces the
        /// previous file.
        /// </summary>
        private void repOS(string titulo,System.Data.DataTable OSs)
        {
            string path;
            // Unlike reporte, the file name has no order number, so only one copy of this report
            // exists at a time.
            path = directorio + milibreria.DirDatos + "\\OS_report.pdf";
            string pathlogo = directorio + milibreria.DirDatos + "\\logo2.jpg";
            if (!System.IO.File.Exists(pathlogo))
            {
                MessageBox.Show("No existe el logo2..");
                return;
            }

            Document documento = new Document(PageSize.Letter, 0, 0, 10, 10);
            try
            {
                PdfWriter doc3 = PdfWriter.GetInstance(documento, new FileStream(path, FileMode.Create));
                //doc3.Close(); el escritor lo cierra documento.Close()
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }
            documento.Open();

            PdfPTable tabla = new PdfPTable(1);
            tabla.HorizontalAlignment = 0;
            tabla.TotalWidth = 550f;
            tabla.LockedWidth = true;

            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(pathlogo));
            logo.SetAbsolutePosition(10f, 700f);
            logo.ScaleAbsoluteWidth(140);
            logo.ScaleAbsoluteHeight(90);
            documento.Add(logo);

            tabla = new PdfPTable(1);
            float[] widths = new float[] { 150f };
            tabla.SetWidths(widths);
            int k = 2;
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(titulo, k, 0, 8, "Centrado", 0));
            tabla.AddCell(milibreria.addCell2("Impresion:" + DateTime.Now.ToShortDateString(), k, 0, 8, "Centrado", 0));

            documento.Add(tabla);
            tabla = new PdfPTable(6);
            widths = new float[] { 80f, 80f, 400f, 80f, 70f, 70f };
            tabla.SetWidths(widths);

            // The header block is six rows of six cells. Three label rows alternate with rows of
            // empty cells, and the last label row ends with one empty cell to make six.
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("No OS", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Shipment", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Origen", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Destino", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Servicio", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("No. Economico", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Termino Ruta", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Ejecutivo", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Tipo Unidad", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Tipo Viaje", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Unidad", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Operador", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Solicitante", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Carta Porte", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Factura", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Fecha Evidencia", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Folio Vale Evidencias", k, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", k, 0, 8, "Izquierda", 0));
        
            // Each record fills one six-cell row from id, shipment, o_name, the first ten
            // characters of servicio, noeconomico and terminoruta. The caller's table must contain
            // those columns.
            for (int j = 0; j < OSs.Rows.Count; j++)
            {
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["id"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["shipment"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["o_name"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["servicio"].ToString().Substring(0, 10), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["noeconomico"].ToString(), k, 0, 8, "Centro", 0));
                tabla.AddCell(milibreria.addCell2(OSs.Rows[j]["terminoruta"].ToString(), k, 0, 8, "Centro", 0));
            }



            documento.Add(tabla);


            documento.Close();
            System.Diagnostics.Process process3 = new Process();
            process3.StartInfo.FileName = path;
            process3.Start();
            process3.Close();

            MessageBox.Show("proceso finalizado...");
   
        }

        /// <summary>
        /// Binds a fixed, named set of open-order columns for export. It renames the headers, trims
        /// the service dates and sets the mode to "Excel".
        /// </summary>
        private void oSAbiertasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable todos = new System.Data.DataTable();
            // The explicit column list gives the grid the column names used below; columns such as
            // noos and email_operador are not part of it.
            string query = "select planeacion_rutas.id,planeacion_rutas.noruta,planeacion_rutas.tipounidad,planeacion_rutas.servicio,planeacion_rutas.hora,planeacion_rutas.solicitante,planeacion_rutas.nick,planeacion_rutas.shipment,planeacion_rutas.noeconomico,planeacion_rutas.ret_servicio,planeacion_rutas.ret_hora,planeacion_rutas.nofactura,planeacion_rutas.fecha_fac,planeacion_rutas.fecha_cxc,planeacion_rutas.acusecxc,dirc_origen_destino.o_name,dirc_origen_destino.d_name,dirc_origen_destino.custodio,dirc_origen_destino.redondo from planeacion_rutas,dirc_origen_destino  where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close = 'Si' order by planeacion_rutas.id";
            todos = milibreria.readdataset(query, "");
            dataot.DataSource = todos;
            todos.Dispose();
            // Headers are renamed only when rows came back. fecha_fac is selected but keeps its
            // raw column name as header.
            if (todos.Rows.Count > 0)
            {
                dataot.Columns["id"].HeaderText = "Orden Servicio";
                dataot.Columns["noruta"].HeaderText = "No. Ruta";
                dataot.Columns["tipounidad"].HeaderText = "Tipo Unidad";
                dataot.Columns["servicio"].HeaderText = "Fecha Servicio";
                dataot.Columns["hora"].HeaderText = "Hora Carga";
                dataot.Columns["solicitante"].HeaderText = "Solicitante";
                dataot.Columns["nick"].HeaderText = "Ejecutivo";
                dataot.Columns["shipment"].HeaderText = "Shipment";
                dataot.Columns["noeconomico"].HeaderText = "No. Economico";
                dataot.Columns["ret_servicio"].HeaderText = "Fecha Retorno";
                dataot.Columns["ret_hora"].HeaderText = "Hora Retorno";
                dataot.Columns["nofactura"].HeaderText = "No Factura";
                dataot.Columns["fecha_cxc"].HeaderText = "Fecha CXC";
                dataot.Columns["acusecxc"].HeaderText = "Acuse CXC";
                dataot.Columns["o_name"].HeaderText = "Origen";
                dataot.Columns["d_name"].HeaderText = "Destino";
                dataot.Columns["custodio"].HeaderText = "Custodio";
                dataot.Columns["redondo"].HeaderText = "V. Redondo";
            }

            // Stops one short of Rows.Count, which skips the grid's trailing new-row placeholder.
            // Each servicio cell is cut to its first ten characters, the same cut the PDF reports
            // use.
            for (int k = 0; k < dataot.Rows.Count - 1; k++)
            {
                dataot.Rows[k].Cells["servicio"].Value = dataot.Rows[k].Cells["servicio"].EditedFormattedValue.ToString().Substring(0, 10);
            }
            todos.Dispose();
            // Setting "Excel" makes dataot_CellClick ignore clicks until a "Consulta" listing is
            // loaded again.
            modo.Text = "Excel";
        }

        /// <summary>
        /// Collects the column titles for the Excel export and passes them with the grid to
        /// milibreria.ExportarDataGridViewExcel.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList a = new System.Collections.ArrayList();
            a.Add ("Orden Servicio");
            a.Add("No. Ruta");
            a.Add("Tipo Unidad");
            a.Add("Fecha Servicio");
            a.Add("Hora Carga");
            a.Add("Solicitante");
            a.Add("Ejecutivo"); 
            a.Add("OS");
            a.Add("Captura");
            a.Add("Pre-Trip");
            a.Add("keyPre");
            a.Add("Post-Trip");
            a.Add("Key Post");
            a.Add("Abierto O Cerrado");
            a.Add("Entrada");
            a.Add("Key Entrada");
            a.Add("Gas Autoriza");
            a.Add("Shipment");
            a.Add("Programa");
            a.Add("Status");
            a.Add("Casetas");
            a.Add("Comision");
            a.Add("Noeco");
            a.Add("Autorizado");
            a.Add("Email Operador");
            a.Add("remolque");
            a.Add("kmsalida");
            a.Add("horasalida");
            a.Add("sol salida");
            a.Add("Fecha Factura");
            a.Add("No. Factura");
            // The list holds exactly 31 titles, matching the count passed here, so adding or
            // removing a title requires changing the number too.
            milibreria.ExportarDataGridViewExcel(dataot, a, 31);

        }
    }
}
