/*
 * Handles a unit form's document work: deleting a unit row, importing units in bulk from
 * comma-separated files, emailing a change notice, moving per-vehicle files to and from an FTP
 * server with a matching row in the archivos table, opening downloaded copies, and drawing a QR
 * code for the selected unit. Uploads and deletions first load the server and password from the
 * first pwd_ftp row into the elservidor and elpwdftp fields, which upweb and the FTP delete then
 * read, so arriba or eliminadelweb must run before those FTP calls. Remote files sit under a fixed
 * root, then the VIN, then the document type, and local copies mirror that as
 * c:\EvsaRel\<vin>\<type>. The four grid click handlers refuse a VIN or type whose combined path
 * resolves outside c:\EvsaRel before creating any folder. SQL is built as text, with string values
 * passed through sinComillas.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace test2
{
    public partial class unidades : Form
    {
        /// <summary>
        /// Sends one plain-text notice about a unit change to losemails through the configured SMTP
        /// server. When liga has text, it is added to the body as an authorization link; when liga
        /// is empty, a plain and an HTML alternate view with an inline image are attached instead.
        /// The outcome is reported only through message boxes, and nothing is returned to the
        /// caller.
        /// </summary>
        void otroemail(String losemails, String liga)
        {
            MailMessage email = new MailMessage();
            email.From = new System.Net.Mail.MailAddress(milibreria.emailsmtp);
            // To.Add takes the whole string, so losemails may hold several addresses separated by
            // commas, which MailAddressCollection splits.
            email.To.Add(losemails);
            email.Subject = "Modificacion a la unidad:" + noeconomico.Text + " cambio por " + milibreria.NickUser;
            string aviso = "";
            if (liga.Length > 0)
            {
                aviso = "para la autorizacion de la orden de servicio click en la liga: " + liga;

            }
            // The two liga checks are complementary, so exactly one of the link text or the pair
            // of alternate views is used for a given call.
            if (liga.Length == 0)
            {
                AlternateView plainView = AlternateView.CreateAlternateViewFromString("NORTEX CARGO S.A.",

 System.Text.Encoding.UTF8, "text/plain");
                String html = "";
                //crear cuerpo html con los datos ingresados en los parámetros
                html = "<h2>APOYAMOS A LA INDUSTRIA Y EL COMERCIO MEXICANO</h2>" +
                       "<img src='cid:imagen' />";
                //crear vista html
                AlternateView view = AlternateView.CreateAlternateViewFromString(
                    html, System.Text.Encoding.UTF8, "text/html");
                //imagen incrustada
                LinkedResource inlineImage =
                    new LinkedResource(@"C:\galbelix\paraemail.jpg", "image/jpeg");
                //Content ID that is referenced in HTML by key word 'cid:'
                inlineImage.ContentId = "imagen";
                //Link source with Alternate View
                view.LinkedResources.Add(inlineImage);
                // The plain view goes first and the HTML view second, because in a
                // multipart/alternative message clients prefer the last part they can render.
                email.AlternateViews.Add(plainView);
                email.AlternateViews.Add(view);
            }


            // The body is the DateTime.Now stamp in dd/MM/yyyy HH:mm:ss, then aviso (empty when
            // there is no link), then the privacy text, which names EmpresaEnUso twice.
            email.Body = "\n\n" +
           "Fecha y hora GMT: " + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") +
           " \n\n" + aviso + "\n\n" + "AVISO DE PRIVACIDAD Hago constar que he leído, conozco y " +
           "entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso + " cuenta " +
           "para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a " +
           "cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en " +
           "los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al " +
           "departamento de datos personales para cualquier aclaración y consulta del presente aviso de " +
           "privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que " +
           "celebre o tenga celebrado con " + milibreria.EmpresaEnUso + " se tenga como signo inequívoco del " +
           "consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el " +
           "tratamiento de mis datos personales en los términos de su aviso de privacidad.";
            email.IsBodyHtml = false;
            email.Priority = MailPriority.Normal;

            // With an empty Myhost the method warns and returns here, so the message built above
            // is never sent.
            var smtp = new System.Net.Mail.SmtpClient();
            if (milibreria.Myhost.Length == 0)
            {
                MessageBox.Show("Cuidado configura el email!");
                return;

            }
            // Convert.ToInt16 throws when puertoSMTP is not a whole number between -32768 and
            // 32767; this runs before the try block, so that exception leaves the method.
            smtp.Port = Convert.ToInt16(milibreria.puertoSMTP);
            smtp.Host = milibreria.Myhost;
            smtp.Credentials = new NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);

            // Only the exact uppercase values "SI" and "NO" touch EnableSsl; any other value keeps
            // the SmtpClient default, which is false.
            if (milibreria.EnableSsl == "SI") smtp.EnableSsl = true;
            if (milibreria.EnableSsl == "NO") smtp.EnableSsl = false;
            // Send failures such as a refused login or an unreachable host are caught, and their
            // message is shown with EmpresaEnUso appended.
            try
            {
                smtp.Send(email);
                MessageBox.Show("Mensaje enviado satisfactoriamente");

            }
            catch (Exception k)
            {
                MessageBox.Show("ERROR: " + k.Message + " " + milibreria.EmpresaEnUso + " ");
            }

            return;
        }
        /// <summary>
        /// After a Yes/No prompt, deletes the unit rows matching the placas box for the logged-in
        /// user, reloads gridunidad with that user's units and writes a LogFile row naming
        /// noeconomico.
        /// </summary>
        private void borrarToolStripMenuItem_Click(object sender, EventArgs e)
        {


            DialogResult result = MessageBox.Show("Estas seguro de borrar este registro!!", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The match is on placas plus usuario, so every row of this user with those plates
                // goes, while rows of other users with the same plates stay.
                milibreria.eliminadatos("delete unidades where placas ='" + sinComillas(placas.Text) + "' and usuario='" + sinComillas(milibreria.Usuario) + "'");
                milibreria.llenargrid(gridunidad, "select * from unidades where usuario='" + sinComillas(milibreria.Usuario) + "'");
                // DoEvents lets the refreshed grid repaint before the log insert runs.
                Application.DoEvents();

                // The log stamp is month-first (MM/dd/yyyy), unlike the day-first stamp in the
                // email body.
                milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + sinComillas(milibreria.Usuario) + "','" + sinComillas(milibreria.NickUser) + "','" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado Unidad " + sinComillas(noeconomico.Text) + "')");
                MessageBox.Show("informacion eliminada");
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; a null input returns null, which concatenates as empty text.
        /// </summary>
        private static string sinComillas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Cuts the first comma-separated field off line and returns it, leaving line as the rest;
        /// e.g. "A1,TRACTO,55" returns "A1" and leaves "TRACTO,55". Callers call it repeatedly in
        /// column order, and the ref parameter carries the shrinking remainder between calls.
        /// </summary>
        private string separa(ref String line)
        {
            String stri;
            stri = "";
            // A remainder of three characters or fewer counts as exhausted: the field comes back
            // empty and line is not changed, so every later call also returns empty; e.g. "7,8"
            // yields "".
            if (line.Length > 3)
            {
                int indice = line.IndexOf(",");
                // A remainder longer than three characters with no comma yields the literal
                // "Trouble" and is not consumed, so every later call on it returns "Trouble" too.
                if (indice >= 0)
                {
                    stri = line.Substring(0, indice);
                    line = line.Substring(indice + 1, line.Length - indice - 1);

                }
                else stri = "Trouble";
            }
            else
                stri = "";
            return stri;
        }

        /// <summary>
        /// Imports units from one or more chosen CSV files. Each line is split by separa into 29
        /// fields, three date fields are turned month-first, and a unidades row is inserted for the
        /// current user only when no row with the same serie exists. The form stays disabled with
        /// the loader picture for the whole run; a cancelled dialog leaves FileNames empty, so the
        /// loop does nothing and the completion message still shows.
        /// </summary>
        void leercsv(string fromprocedure)
        {
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "CSV|*.csv";
            fdlg.Multiselect = true;
            // The dialog result is not checked; cancelling simply yields an empty FileNames array.
            fdlg.ShowDialog();
            string ruta = "";
            string INSERTA = "";
            this.Enabled = false;
            String lunidad, ltipo, leconomico, lmarca, lmodelo, lserie, llargo, lancho, lalto, lcapacidad, lnumejes, lnumllantas, lcombustible, lcaptanque, lrendcargado, lrendvacio, liave, lkm, lmotor, ltransmision, laseguradora, ltelaseguradora, lnumseguro, lvence, lplacas, lpermisosct, lfisiomecanica, lverificainicio, lverificavence;
            string[] files = fdlg.FileNames;
            DataTable dz = new DataTable();
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            foreach (string archivo in files)
            {
                ruta = archivo;
                if (ruta != null)
                {
                    //read the file
                    using (StreamReader sr = new StreamReader(ruta))
                    {
                        String linex;
                        // Every line is treated as data, a header line included if the file has
                        // one.
                        while ((linex = sr.ReadLine()) != null)
                        {
                            // The file's column order differs from the insert's: placas is the
                            // 25th file column but the second insert column, so changing either
                            // list means checking both.
                            lunidad = separa(ref linex);
                            ltipo = separa(ref linex);
                            leconomico = separa(ref linex);
                            lmarca = separa(ref linex);
                            lmodelo = separa(ref linex);
                            lserie = separa(ref linex);
                            llargo = separa(ref linex);
                            lancho = separa(ref linex);
                            lalto = separa(ref linex);
                            lcapacidad = separa(ref linex);
                            lnumejes = separa(ref linex);
                            lnumllantas = separa(ref linex);
                            lcombustible = separa(ref linex);
                            lcaptanque = separa(ref linex);
                            lrendcargado = separa(ref linex);
                            lrendvacio = separa(ref linex);
                            liave = separa(ref linex);
                            lkm = separa(ref linex);
                            lmotor = separa(ref linex);
                            ltransmision = separa(ref linex);
                            laseguradora = separa(ref linex);
                            ltelaseguradora = separa(ref linex);
                            lnumseguro = separa(ref linex);
                            lvence = separa(ref linex);
                            // A value of ten or more characters is read as dd/MM/yyyy and rebuilt
                            // as MM/dd/yyyy from characters 3-4, then 0-1, then 6-9; a shorter or
                            // empty value becomes a fixed far-future date. Longer text in another
                            // layout is rearranged by position all the same.
                            if (lvence.Length < 10) lvence = "01/01/2900"; else lvence = lvence.Substring(3, 2) + "/" + lvence.Substring(0, 2) + "/" + lvence.Substring(6, 4);
                            lplacas = separa(ref linex);
                            lpermisosct = separa(ref linex);
                            lfisiomecanica = separa(ref linex);
                            lverificainicio = separa(ref linex);
                            if (lverificainicio.Length < 10) lverificainicio = "01/01/2900"; else lverificainicio = lverificainicio.Substring(3, 2) + "/" + lverificainicio.Substring(0, 2) + "/" + lverificainicio.Substring(6, 4);
                            // The 29th field is whatever remains after 28 separa calls, commas
                            // included, so any extra trailing columns end up inside it.
                            lverificavence = linex;
                            if (lverificavence.Length < 10) lverificavence = "01/01/2900"; else lverificavence = lverificavence.Substring(3, 2) + "/" + lverificavence.Substring(0, 2) + "/" + lverificavence.Substring(6, 4);

                            string insertaus;

                            // Duplicates are detected by serie alone, with no usuario filter, so a
                            // serie stored by any user makes this line be skipped without a
                            // message.
                            insertaus = "select * from unidades where serie='" + sinComillas(lserie) + "'";

                            dz = milibreria.readdataset(insertaus, "articul");

                            if (dz.Rows.Count == 0)
                            {
                                INSERTA = "insert into unidades (unidad ,placas ,tipo, usuario ,noeconomico, marca , modelo ,serie ,largo,ancho,alto,capacidad,numejes,numllantas,combustible ,captanque,rend_cargado,rend_vacio,iave , km,motor, transmision, aseguradora ,tel_aseguradora,num_seguro,vence,permisosct ,fisiomecanica ,verifica_inicio,verifica_vence) values('" + sinComillas(lunidad) + "','" + sinComillas(lplacas) + "','" + sinComillas(ltipo) + "','" + sinComillas(milibreria.Usuario) + "','" + sinComillas(leconomico) + "','" + sinComillas(lmarca) + "','" + sinComillas(lmodelo) + "','" + sinComillas(lserie) + "','" + sinComillas(llargo) + "','" + sinComillas(lancho) + "','" + sinComillas(lalto) + "','" + sinComillas(lcapacidad) + "','" + sinComillas(lnumejes) + "','" + sinComillas(lnumllantas) + "','" + sinComillas(lcombustible) + "','" + sinComillas(lcaptanque) + "','" + sinComillas(lrendcargado) + "','" + sinComillas(lrendvacio) + "','" + sinComillas(liave) + "','" + sinComillas(lkm) + "','" + sinComillas(lmotor) + "','" + sinComillas(ltransmision) + "','" + sinComillas(laseguradora) + "','" + sinComillas(ltelaseguradora) + "','" + sinComillas(lnumseguro) + "','" + sinComillas(lvence) + "','" + sinComillas(lpermisosct) + "','" + sinComillas(lfisiomecanica) + "','" + sinComillas(lverificainicio) + "','" + sinComillas(lverificavence) + "')";

                                // Anything other than "OK" from insertaregistro counts as failure;
                                // the warning names noeconomico and the loop goes on with the next
                                // line.
                                if (milibreria.insertaregistro(INSERTA) != "OK")
                                {
                                    MessageBox.Show("Cuidado no se almaceno no eco:" + leconomico);
                                }
                            }

                        }
                    }
                }
            }

            MessageBox.Show("Se termino el proceso, deberas de chequear. ");
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
            return;
        }


        /// <summary>
        /// Starts the CSV import; the argument passed is empty.
        /// </summary>
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leercsv("");
        }

        /// <summary>
        /// Uploads local file namefile to the FTP server as archivo inside
        /// &lt;root&gt;/&lt;vin&gt;/&lt;tipodocumento&gt;, creating the two folders first. It reads
        /// elservidor and elpwdftp, which arriba sets beforehand. The result is false only when
        /// opening or writing the upload stream fails; a missing local file appends its path to
        /// label2 and still returns true.
        /// </summary>
        private bool upweb(byte[] qbyte, string vin, string namefile, string archivo, string tipodocumento)
        {
            string url;
            FtpWebRequest request = null;
            Stream requestStream = null;
            // url grows in steps: the first block adds the root and vin, the second the document
            // type, the upload the file name, so the three blocks must keep this order.
            url = string.Format("ftp://{0}", elservidor);
            FtpWebResponse response;
            //Directory Creation

            try
            {

                // Folder creation errors, such as the FTP server refusing a folder that already
                // exists, are swallowed so an existing folder does not stop the upload.
                url = url + @"/evsarel.example/wwwroot/nortex/" + vin;
                request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                request.UseBinary = true;
                request.Credentials = new NetworkCredential("docsftp", elpwdftp);
                System.Windows.Forms.Application.DoEvents();
                response = (FtpWebResponse)request.GetResponse();


                requestStream = response.GetResponseStream();
            }
            catch (Exception)
            {
            }


            try
            {

                // Same as the VIN folder: a failure to create the document-type folder is ignored
                // and the upload still goes ahead.
                url = url + @"/" + tipodocumento;
                request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                request.UseBinary = true;
                request.Credentials = new NetworkCredential("docsftp", elpwdftp);
                System.Windows.Forms.Application.DoEvents();
                response = (FtpWebResponse)request.GetResponse();

                response = (FtpWebResponse)request.GetResponse();


                requestStream = response.GetResponseStream();
                requestStream.Close();
                response.Close();
            }
            catch (Exception)
            {
            }


            // The existence check uses namefile, the full local path; archivo is only the remote
            // name.
            if (File.Exists(namefile))
            {
                System.Windows.Forms.Application.DoEvents();
                url = url + @"/" + archivo;
                request = (FtpWebRequest)System.Net.WebRequest.Create(new Uri(url));
                request.Credentials = new NetworkCredential("docsftp", elpwdftp);
                request.KeepAlive = false;

                request.UseBinary = true;

                FileInfo fileInfo = new FileInfo(namefile);

                // ContentLength tells the server the exact byte count that follows.
                request.ContentLength = fileInfo.Length;
                request.Method = WebRequestMethods.Ftp.UploadFile;

                //CHUNK UPLOAD
                int buffLength = 16384;
                // The file goes in 16384-byte pieces, e.g. a 40000-byte file is written as 16384 +
                // 16384 + 7232 bytes.
                byte[] buff = new byte[buffLength];
                System.Windows.Forms.Application.DoEvents();
                FileStream fs = fileInfo.OpenRead();

                try
                {
                    // Any exception while opening or writing the request stream returns false,
                    // which arriba reports as a failed transmission and then skips the archivos
                    // insert.
                    Stream stream = request.GetRequestStream();

                    int bytesRead = 0;
                    while ((bytesRead = fs.Read(buff, 0, buffLength)) != 0)
                    {
                        stream.Write(buff, 0, bytesRead);
                    }


                    stream.Close();
                    fs.Close();
                    MessageBox.Show("informacion almacenada...");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                // label2 keeps every missing path appended to its text across calls.
                label2.Text = label2.Text + namefile;
            }
            return true;

        }

        private void arriba(String qwildcard, bool todo, String tipodoc)
        {
            OpenFileDialog fdlg = new OpenFileDialog();

            fdlg.Multiselect = todo;
            fdlg.ShowDialog();
            string ruta;
            this.Enabled = false;
            try
            {
            int jk = 0;
            string lfile = "";
            DataTable dsu = new DataTable();
            Application.DoEvents();

            // Only the first pwd_ftp row is used; with no row the method warns and stops before
            // any upload.
            dsu = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");

            if (dsu.Rows.Count == 0)
            {

                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                dsu.Dispose();
                this.Enabled = true;
                return;
            }
            elpwdftp = dsu.Rows[0]["elpwd"].ToString();
            elservidor = dsu.Rows[0]["servidor"].ToString();

            dsu.Dispose();
            // A cancelled dialog leaves SafeFileNames empty, so nothing is uploaded and the
            // finally block just re-enables the form.
            foreach (string safefilename in fdlg.SafeFileNames)
            {
                lfile = safefilename.ToString();

                if (lfile != null)
                {
                    ruta = fdlg.FileNames[jk].ToString();

                    /////proceso de upload de documento

                    Application.DoEvents();
                    //probarqueno existe.. si es asi no se permite.
                    dsu = milibreria.readdataset("select * from archivos where vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='" + sinComillas(tipodoc) + "' and name_file='" + sinComillas(lfile) + "'", "archivos");
                    // Duplicates are matched on vin, type and file name together, so the same name
                    // under another type or another vin still uploads.
                    if (dsu.Rows.Count == 0)
                    {
                        // The whole file is read into memory before the transfer starts.
                        byte[] qbyte = System.IO.File.ReadAllBytes(ruta);
                        Application.DoEvents();

                        // The archivos row is written only after upweb returns true, so a failed
                        // transfer leaves no record; a failed insert after a good upload leaves
                        // the file on the server with no row.
                        if (upweb(qbyte, vin.Text, ruta, lfile, tipodoc) == true)
                        {
                            Application.DoEvents();

                            if (milibreria.insertaregistro("insert into archivos(vinnumber,tipo_doc,name_file,nick) VALUES('" + sinComillas(vin.Text) + "','" + sinComillas(tipodoc) + "','" + sinComillas(lfile) + "','" + sinComillas(milibreria.NickUser) + "')") != "OK")
                            {
                                MessageBox.Show("CUIDADO, el archivo no fue almacenado..");
                            }

                        }
                        else
                        {

                            MessageBox.Show("CUIDADO, no se transmitio el archivo al servidor..");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cuidado ya existe la archivo favor de chequearlo!");

                    }
                }

            }
            }
            finally
            {
                // Runs on every exit, including the early return and any exception, so the form is
                // always enabled again.
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Removes one stored document: reloads the FTP credentials, deletes the matching archivos
        /// row, then deletes the remote file at
        /// &lt;root&gt;/&lt;vin&gt;/&lt;tipodoc&gt;/&lt;elarchivo&gt;. The row goes before the FTP
        /// call and FTP errors are swallowed, so a failed remote delete still leaves the record
        /// removed. When no matching row exists, nothing is deleted remotely and the user is
        /// warned.
        /// </summary>
        private void eliminadelweb(bool todo, String tipodoc, String elarchivo)
        {
            this.Enabled = false;
            string lfile = "";
            DataTable dsu = new DataTable();
            Application.DoEvents();
            dsu = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");

            if (dsu.Rows.Count == 0)
            {

                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                dsu.Dispose();
                return;
            }
            elpwdftp = dsu.Rows[0]["elpwd"].ToString();
            elservidor = dsu.Rows[0]["servidor"].ToString();
            dsu.Dispose();
            lfile = elarchivo;

            if (lfile != null)
            {
                ///Borrar el vinculo en #archivos 
                Application.DoEvents();

                // The row lookup gates the delete, so only files with a recorded archivos row can
                // be removed through here.
                dsu = milibreria.readdataset("select * from archivos where vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='" + sinComillas(tipodoc) + "' and name_file='" + sinComillas(lfile) + "'", "archivos");
                if (dsu.Rows.Count > 0)
                {
                    milibreria.eliminadatos("delete archivos where  vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='" + sinComillas(tipodoc) + "' and name_file='" + sinComillas(lfile) + "'");
                    Stream requestStream = null;
                    string url1 = string.Format("ftp://{0}", elservidor);
                    // The remote path uses vin.Text from the form, not the grid row's vinnumber.
                    url1 = url1 + @"/evsarel.example/wwwroot/nortex/" + vin.Text + "/" + tipodoc + "/" + elarchivo;
                    try
                    {
                        FtpWebRequest request1 = (FtpWebRequest)WebRequest.Create(url1);
                        request1.Credentials = new NetworkCredential("docsftp", elpwdftp);
                        Application.DoEvents();
                        request1.Method = WebRequestMethods.Ftp.DeleteFile;


                        FtpWebResponse response1 = (FtpWebResponse)request1.GetResponse();

                        requestStream = response1.GetResponseStream();

                        requestStream.Close();
                    }
                    catch (Exception)
                    {
                    }

                }
                else
                {
                    MessageBox.Show("Cuidado no existe la archivo favor de chequearlo!");

                }
            }
            this.Enabled = true;
        }
        /// <summary>
        /// Handles clicks on gridverifica: reads vin, type and name from the current row, checks
        /// and builds the local folder, then downloads and opens the file for the Download column
        /// or deletes it for the Borrar column. The loader picture and disabled form cover the
        /// whole handler and are reset at each exit.
        /// </summary>
        private void gridverifica_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            string theVinNumber, theTipoDoc, theNameFile, theDestine;
            theVinNumber = gridverifica.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            theTipoDoc = gridverifica.CurrentRow.Cells["tipo_doc"].EditedFormattedValue.ToString();
            theNameFile = gridverifica.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
            theDestine = "";
            // Joins vin and type under c:\EvsaRel and refuses the click when the full path
            // resolves elsewhere; e.g. a vin of ..\Windows resolves to c:\Windows and is refused.
            // It runs before any folder is created.
            if (!dentroDeCarpeta(@"c:\EvsaRel", @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc))
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                return;
            }


            // Builds c:\EvsaRel\<vin>\<type> one level at a time; DisplayFileFromServer writes
            // into the last of these folders.
            string wevpath = @"c:\EvsaRel";
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            theDestine = wevpath;
            if (e.ColumnIndex >= 0)
                if (gridverifica.Columns[e.ColumnIndex].Name == "Download")
                {
                    string destino = theDestine;
                    String rutadestino = @"/evsarel.example/wwwroot/nortex/" + theVinNumber + @"/" + theTipoDoc + @"/";
                    string origen = @"c:\EvsaRel";
                    String nombredestino = theNameFile;
                    if (!Directory.Exists(origen)) //Don't remove this
                    {
                        Directory.CreateDirectory(origen);
                    }
                    // Fixed server and account values are passed here instead of the elservidor
                    // and elpwdftp fields, so downloads work without pwd_ftp being loaded first.
                    if (DisplayFileFromServer("ftp://calravio.example", "docsftp", "<FTP_PASSWORD>", destino, rutadestino, nombredestino) == true)
                    {
                        System.Diagnostics.Process proc = new System.Diagnostics.Process();
                        // The opened path is assembled from origen, vin, type and name to match
                        // where DisplayFileFromServer saved the file; Windows accepts the mixed
                        // slashes.
                        origen = origen + @"\" + theVinNumber + @"/" + theTipoDoc + @"\" + nombredestino;
                        proc.StartInfo.FileName = origen;
                        proc.Start();
                        proc.Close();
                    }


                }
            if (gridverifica.Columns[e.ColumnIndex].Name == "Borrar")
            {
                string reason = "OK para aceptar borrado";

                // Only an OK answer deletes; any other result leaves the file and its record
                // alone.
                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el archivo? oprime OK o Continuar para eliminrarlo! ", ref reason, false) == DialogResult.OK)
                {
                    // The document type passed is fixed as "verificacion", whatever the row's
                    // tipo_doc holds.
                    eliminadelweb(true, "verificacion", theNameFile);
                    Application.DoEvents();
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + sinComillas(milibreria.Usuario) + "','" + sinComillas(milibreria.NickUser) + "','" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado Fisicomecanico " + sinComillas(noeconomico.Text) + "')");
                    completafill();
                }

            }


            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
        }

        /// <summary>
        /// Uploads one file as type "seguros", then reloads gridseguros with that type's records
        /// for the current vin.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "seguros");
            milibreria.llenargrid(gridseguros, "select * from archivos where vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='seguros'");
        }

        /// <summary>
        /// Uploads one file as type "sct", then reloads gridsct for the current vin.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "sct");
            milibreria.llenargrid(gridsct, "select * from archivos where vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='sct'");
        }

        /// <summary>
        /// Uploads one file as type "unidad", then reloads gridunidades for the current vin.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "unidad");
            milibreria.llenargrid(gridunidades, "select * from archivos where vinnumber='" + sinComillas(vin.Text) + "' and tipo_doc='unidad'");
        }

        /// <summary>
        /// Handles clicks on gridsct. The descargaSCT column downloads the file over HTTP to
        /// c:\EvsaRel\&lt;vin&gt;\&lt;type&gt;\&lt;name&gt; and starts it; other columns only run
        /// the folder check and creation.
        /// </summary>
        private void gridsct_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            string theVinNumber, theTipoDoc, theNameFile, theDestine;
            theVinNumber = gridsct.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            theTipoDoc = gridsct.CurrentRow.Cells["tipo_doc"].EditedFormattedValue.ToString();
            theNameFile = gridsct.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
            theDestine = "";
            if (!dentroDeCarpeta(@"c:\EvsaRel", @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc))
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                return;
            }


            string wevpath = @"c:\EvsaRel";
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            theDestine = wevpath + @"\" + theNameFile;
            if (e.ColumnIndex >= 0)
                if (gridsct.Columns[e.ColumnIndex].Name == "descargaSCT")
                {
                    string destino = theDestine;
                    String rutadestino = @"http://www.evsarel.example/nortex/" + theVinNumber + @"/" + theTipoDoc + @"/" + theNameFile;
                    // A second check on the full file path catches a name that climbs out of the
                    // folder; e.g. with wevpath c:\EvsaRel\V1\sct, a name of ..\x.pdf resolves to
                    // c:\EvsaRel\V1\x.pdf and is refused.
                    if (!dentroDeCarpeta(wevpath, destino))
                    {
                        ocupado.Image = test2.Properties.Resources.HAPPY;
                        ocupado.Refresh();
                        this.Enabled = true;
                        MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                        return;
                    }
                    WebClient Client = new WebClient();
                    // Download the Web resource and save it into the current filesystem folder.
                    try
                    {
                        // DownloadFile replaces any existing local copy; on failure the handler
                        // resets the form and returns without starting anything.
                        Client.DownloadFile(rutadestino, destino);
                        ocupado.Image = test2.Properties.Resources.HAPPY;
                        ocupado.Refresh();
                        this.Enabled = true;
                    }
                    catch (Exception)
                    {
                        ocupado.Image = test2.Properties.Resources.HAPPY;
                        ocupado.Refresh();
                        this.Enabled = true;
                        MessageBox.Show("Cuidado el archivo no se encuentra en el server");
                        return;
                    }
                    // The file is started only after a successful download.
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.FileName = destino;
                    proc.Start();
                    proc.Close();
                }

            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
        }

        /// <summary>
        /// Reports whether ruta resolves to a path inside carpeta. Both are normalized to forward
        /// slashes and made absolute, and ruta must start with carpeta plus a trailing separator,
        /// compared ignoring case. The separator keeps c:\EvsaRel2\a from passing for c:\EvsaRel,
        /// and ruta equal to carpeta itself returns false. Invalid path text that makes GetFullPath
        /// throw also returns false.
        /// </summary>
        private static bool dentroDeCarpeta(string carpeta, string ruta)
        {
            try
            {
                // Unifying the slashes first lets mixed separators from concatenated pieces
                // resolve the same way in GetFullPath.
                carpeta = carpeta.Replace('\\', '/'); ruta = ruta.Replace('\\', '/');
                string baseCompleta = Path.GetFullPath(carpeta).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                return Path.GetFullPath(ruta).StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads server + rutadestino + nombredestino over FTP into origen\nombredestino,
        /// creating origen when missing. The URL is plain concatenation, so rutadestino must begin
        /// and end with "/". Returns false, with a message, when the name escapes origen or the
        /// request fails, and true once the copy finishes.
        /// </summary>
        public static bool DisplayFileFromServer(String server, String user, String pass, String origen, String rutadestino, String nombredestino)
        {
            // Refuses a name such as ..\x.pdf that would land outside origen, before any network
            // call.
            if (!dentroDeCarpeta(origen, origen + @"/" + nombredestino))
            {
                MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                return false;
            }
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + rutadestino + nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            Stream responseStream = null;
            try
            {
                // A failed request, such as a missing remote file or a refused login, returns
                // false before any local file is created.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();

            }
            catch (Exception)
            {
                // Handle a download error.
                MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                return false;
            }
            Stream reader = null;
            FileStream writerv = null;
            string localpath = origen;
            if (!Directory.Exists(localpath)) //Don't remove this
            {
                Directory.CreateDirectory(localpath);
            }
            try
            {
                reader = responseStream;
                localpath = localpath + @"/" + nombredestino;
                // FileMode.Create overwrites an earlier local copy of the same name.
                writerv = new FileStream(localpath, FileMode.Create);

                reader.CopyTo(writerv);
                return true;
            }
            finally
            {
                // The streams are closed after the return value is chosen.
                responseStream.Close();
                reader.Close();
                writerv.Close();
            }
        }

        /// <summary>
        /// Handles clicks on gridunidades: the descarga_unidad column downloads over FTP into
        /// c:\EvsaRel\&lt;vin&gt;\&lt;type&gt; and starts the file, and the Deleted column removes
        /// it after an OK answer, using the row's own tipo_doc and writing no LogFile row.
        /// </summary>
        private void gridunidades_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            string theVinNumber, theTipoDoc, theNameFile, theDestine;
            theVinNumber = gridunidades.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            theTipoDoc = gridunidades.CurrentRow.Cells["tipo_doc"].EditedFormattedValue.ToString();
            theNameFile = gridunidades.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
            theDestine = "";
            if (!dentroDeCarpeta(@"c:\EvsaRel", @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc))
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                return;
            }


            string wevpath = @"c:\EvsaRel";
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            theDestine = wevpath;
            if (e.ColumnIndex >= 0)
                if (gridunidades.Columns[e.ColumnIndex].Name == "descarga_unidad")
                {
                    String rutadestino = @"/evsarel.example/wwwroot/nortex/" + theVinNumber + @"/" + theTipoDoc + @"/";
                    string origen = @"c:\EvsaRel";
                    String nombredestino = theNameFile;
                    if (!Directory.Exists(origen)) //Don't remove this
                    {
                        Directory.CreateDirectory(origen);
                    }
                    string destino = theDestine;
                    if (DisplayFileFromServer("ftp://calravio.example", "docsftp", "<FTP_PASSWORD>", destino, rutadestino, nombredestino) == true)
                    {
                        System.Diagnostics.Process proc = new System.Diagnostics.Process();
                        origen = origen + @"\" + theVinNumber + @"/" + theTipoDoc + @"\" + nombredestino;
                        proc.StartInfo.FileName = origen;
                        proc.Start();
                        proc.Close();
                    }


                }
            if (gridunidades.Columns[e.ColumnIndex].Name == "Deleted")
            {
                // The text passed in only seeds the prompt; the delete depends on the dialog
                // result, not on what the user types.
                string reason = "A";

                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el archivo? oprime OK o Continuar para eliminrarlo! ", ref reason, false) == DialogResult.OK)
                {
                    eliminadelweb(true, theTipoDoc, theNameFile);
                }

            }


            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
        }

        /// <summary>
        /// Handles clicks on gridseguros: descarga_seguro downloads over FTP and starts the file;
        /// BorrarSI deletes it.
        /// </summary>
        private void gridseguros_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            string theVinNumber, theTipoDoc, theNameFile, theDestine;
            theVinNumber = gridseguros.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            theTipoDoc = gridseguros.CurrentRow.Cells["tipo_doc"].EditedFormattedValue.ToString();
            theNameFile = gridseguros.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
            theDestine = "";
            if (!dentroDeCarpeta(@"c:\EvsaRel", @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc))
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                MessageBox.Show("Cuidado, la ruta del archivo no es valida");
                return;
            }


            string wevpath = @"c:\EvsaRel";
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            wevpath = @"c:\EvsaRel\" + theVinNumber + @"\" + theTipoDoc;
            if (!Directory.Exists(wevpath)) //Don't remove this
            {
                Directory.CreateDirectory(wevpath);
            }
            theDestine = wevpath;
            if (e.ColumnIndex >= 0)
            {
                if (gridseguros.Columns[e.ColumnIndex].Name == "descarga_seguro")
                {
                    string destino = theDestine;
                    String rutadestino = @"/evsarel.example/wwwroot/nortex/" + theVinNumber + @"/" + theTipoDoc + @"/";
                    string origen = @"c:\EvsaRel";
                    String nombredestino = theNameFile;
                    if (!Directory.Exists(origen)) //Don't remove this
                    {
                        Directory.CreateDirectory(origen);
                    }
                    if (DisplayFileFromServer("ftp://calravio.example", "docsftp", "<FTP_PASSWORD>", destino, rutadestino, nombredestino) == true)
                    {
                        System.Diagnostics.Process proc = new System.Diagnostics.Process();
                        origen = origen + @"\" + theVinNumber + @"/" + theTipoDoc + @"\" + nombredestino;
                        proc.StartInfo.FileName = origen;
                        proc.Start();
                        proc.Close();
                    }


                }
                // This delete asks for no confirmation and uses the fixed type "seguros".
                if (gridseguros.Columns[e.ColumnIndex].Name == "BorrarSI")
                {
                    eliminadelweb(true, "seguros", theNameFile);

                }
            }

            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
        }

        /// <summary>
        /// Draws a QR code for the unit in noeconomico, shows it in picqr and saves it as a JPEG;
        /// e.g. noeconomico "T12" encodes "?re=T12" and is saved as c:\EvsaRel\T12\T12.jpg. Nothing
        /// happens beyond a warning when no unit is selected.
        /// </summary>
        private void CodigoBidimensional()
        {
            if (noeconomico.Text.Length == 0)
            {
                MessageBox.Show("Cuidado, selecciona primero una unidad!");
                return;
            }
            string wpath = @"c:\EvsaRel";

            if (!Directory.Exists(wpath)) //Don't remove this
            {
                Directory.CreateDirectory(wpath);

            }
            wpath = @"c:\EvsaRel\" + noeconomico.Text;

            if (!Directory.Exists(wpath)) //Don't remove this
            {
                Directory.CreateDirectory(wpath);

            }
            string wwpath = wpath + @"\" + noeconomico.Text;

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // QRCode OBJECT CREATION
            String cadena;

            cadena = "";
            cadena = "?re=" + noeconomico.Text;
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            //SET THE VALUE
            qrEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            //SET THE VALUE
            qrEncoder.QRCodeScale = 3;
            // Error correction is set to the lowest level, L, which gives the smallest symbol for
            // this content.
            qrEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;//.M;   .H,..Q
            //SET THE VALUE
            qrEncoder.QRCodeVersion = 0;

            //SET THE VALUE
            qrEncoder.QRCodeBackgroundColor =

                                System.Drawing.Color.FromArgb(qrBackColor);

            //SET THE VALUE
            qrEncoder.QRCodeForegroundColor =

                                System.Drawing.Color.FromArgb(qrForeColor);
            // The bitmap goes into the CBidimensional field, so it stays available after this
            // method returns; the colours come from the qrBackColor and qrForeColor fields.
            CBidimensional = qrEncoder.Encode(cadena, Encoding.UTF8);


            picqr.Image = CBidimensional;
            picqr.Visible = true;
            picqr.Refresh();
            // The file sits in the folder created above; wwpath already ends in the unit name, so
            // only the extension is added.
            CBidimensional.Save(wwpath + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            CBidimensional.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>
        /// Menu entry that draws and saves the QR code for the current unit.
        /// </summary>
        private void qRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CodigoBidimensional();
        }


    }
}
