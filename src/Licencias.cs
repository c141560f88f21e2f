/*
 * Lets a user pick an employee, view and edit that employee's driver-licence record in the
 * driverlicense table, and move licence documents to and from an FTP server, with each document's
 * name recorded in the archivos table. Leaving cboname copies the choice into empleadosel and rfc,
 * loads the employee's documents and stored record, and enables the entry panel. Alta Docs or
 * Modifica then set modo to "Alta" or "Modifica", and Grabar reads modo to pick insert or update
 * before going back to "Consulta". Uploads run button4_Click → arriba → upweb, downloads run
 * gridlic_CellClick → DisplayFileFromServer, and deletions run gridlic_CellClick → eliminadelweb.
 * Long steps disable the form and call Application.DoEvents so the window still repaints while
 * requests block.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace test2
{


    public partial class Licencias : System.Windows.Forms.Form
	{
        /// <summary>
        /// Written only by eliminadelweb, from the first pwd_ftp row. arriba declares locals with
        /// the same names and hands them to upweb as parameters, so uploads do not read these
        /// fields.
        /// </summary>
        private static string elpwdftp = "";
        private static string elservidor = "";

        /// <summary>
        /// Starts in Consulta mode with Grabar and the entry panel disabled, so nothing can be
        /// saved until an employee is left selected in cboname and a mode is chosen. The combo
        /// query keeps only employees whose usuario equals milibreria.Usuario. cboname_Leave later
        /// treats SelectedValue as the rfc.
        /// </summary>
        public Licencias()
		{
			InitializeComponent();
            modo.Text = "Consulta";
            milibreria.llenacombo(cboname, "SELECT rfc,nombre FROM nom_empleados where usuario='" + escapa(Convert.ToString(milibreria.Usuario)) + "' order by nombre", "nom_empleados", "rfc", "nombre", 2);
            this.toolStripMenuItem9.Enabled = false;
            this.panel3.Enabled = false;
            milibreria.llenargrid(gridlicencias, "select * from driverlicense");

        }

        /// <summary>
        /// Doubles every single quote so the text stays inside one quoted SQL literal: O'Brien
        /// becomes O''Brien. Null comes back as null.
        /// </summary>
        private static string escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Answers whether ruta resolves to a place inside carpeta. Backslashes become '/' and
        /// GetFullPath resolves '.' and '..' segments. The base gets exactly one trailing separator
        /// so that a sibling such as base "C:\a\b" does not match "C:\a\bc\x". The comparison
        /// ignores case. Any exception while resolving either path gives false.
        /// </summary>
        private static bool dentrode(string carpeta, string ruta)
        {
            try
            {
                string basecarpeta = Path.GetFullPath(carpeta.Replace('\\', '/')).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(ruta.Replace('\\', '/')).StartsWith(basecarpeta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Grabar handler. It checks, in order, that an employee is chosen and that the licence
        /// number, category and warning range are non-empty. The first empty one shows its message
        /// and nothing is saved.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            if (empleadosel.Text.Length==0)
            {
                MessageBox.Show("Cuidado selecciona un empleado....");
                this.cboname.Focus();
            }
            else
            {
               
                if (nolic.Text.Length==0)
                {
                    MessageBox.Show("Cuidado escribe el numero de licencia....");
                }
                else
                {
                    if (categoria.Text.Length == 0)
                    {
                        MessageBox.Show("Cuidado escribe la categoria....");
                    }
                    else
                    {
                        if (rango.Text.Length == 0)
                        {
                            MessageBox.Show("Cuidado escribe el rango de dias para el aviso....");
                        }
                        else
                        {
                            
                            // Both pickers' text is re-parsed and written month first as
                            // MM/dd/yyyy. Convert.ToDateTime uses the current culture and throws
                            // if the text cannot be parsed.
                            string elexp = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dateexp.Text));
                            string vence = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(datevence.Text));

                           
                            // Alta inserts only when no driverlicense row exists for the selected
                            // rfc, which keeps one licence record per employee. Success is
                            // recognised only by insertaregistro returning the string "OK". On
                            // success the upload button is re-enabled and gridlicencias is
                            // reloaded.
                            if (modo.Text=="Alta")
                            {
                                DataTable mitabla = new DataTable();
                                mitabla = milibreria.readdataset("select * from driverlicense where rfc='"+escapa(cboname.SelectedValue.ToString())+"'", "driverlicense");
                                if (mitabla.Rows.Count == 0)
                                {
                                    if (milibreria.insertaregistro("insert into driverlicense(rfc,license,categoria,fechaexp,fechavence,aviso,telefono,email) values ('"+escapa(cboname.SelectedValue.ToString())+"','"+escapa(nolic.Text)+"'," +
                                        "'"+escapa(categoria.Text)+"','"+elexp+"','"+vence+"',"+milibreria.retornaentero(rango.Text).ToString()+",'"+escapa(telefono.Text)+"','"+escapa(email.Text)+"')") == "OK")
                                    {
                                        button4.Enabled = true;
                                        milibreria.llenargrid(gridlicencias, "select * from driverlicense");
                                        MessageBox.Show("informacion almacenada");
                                    }
                                    else
                                        MessageBox.Show("cuidado no se almaceno la informacion!!");
                                }
                                else
                                    MessageBox.Show("El empleado ya existe!!");
                                mitabla.Dispose();
                            }
                            // Modifica matches the row by rfc.Text, the value set when cboname was
                            // last left, not by the combo's current selection.
                            if (modo.Text=="Modifica")
                            {
                                if (!milibreria.actualiza("update driverlicense set license='"+escapa(nolic.Text)+"',categoria='"+escapa(categoria.Text)+"',fechaexp='"+elexp+"',fechavence='"+vence+"'," +
                                    "aviso="+milibreria.retornaentero(rango.Text).ToString()+",telefono='"+escapa(telefono.Text)+"',email='"+escapa(email.Text)+"' where rfc='"+escapa(rfc.Text)+"'", "driverlicense"))
                                    MessageBox.Show("Cuidado no se almaceno la informacion");
                                else
                                    MessageBox.Show("todo se almaceno bien!!");
                            }
                            // Whatever the result of the save, the menu returns to the Consulta
                            // state: Alta Docs and Modifica are enabled and Grabar is disabled.
                            modificaToolStripMenuItem.Enabled = true;
                            this.toolStripMenuItem8.Enabled = true;
                            this.toolStripMenuItem9.Enabled = false;
                            modo.Text = "Consulta";
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Runs when focus leaves the combo. With no SelectedValue it only warns, and empleadosel
        /// and rfc keep their earlier values. Otherwise rfc.Text becomes the key that later saves,
        /// uploads, grid filters and downloads use.
        /// </summary>
        private void cboname_Leave(object sender, EventArgs e)
        {
            if (cboname.SelectedValue==null)
            {
                MessageBox.Show("Cuidado selecciona un empleado!");
            }
            else
            {
                empleadosel.Text = cboname.Text;
                rfc.Text = cboname.SelectedValue.ToString();
                // Lists only this employee's archivos rows whose tipo_doc is 'licencias'.
                milibreria.llenargrid(gridlic, "select * from archivos where vinnumber='"+escapa(rfc.Text)+"' and tipo_doc='licencias'");

                DataTable mitabla = new DataTable();
                mitabla = milibreria.readdataset("select * from driverlicense where rfc='"+escapa(rfc.Text)+"'", "driverlicense");
                // If a licence record exists, the fields are filled from its first row. The panel
                // is then enabled whether or not a record was found.
                if (mitabla.Rows.Count>0)
                {
                    nolic.Text = mitabla.Rows[0]["license"].ToString();
                    categoria.Text = mitabla.Rows[0]["categoria"].ToString();
                    dateexp.Text = mitabla.Rows[0]["fechaexp"].ToString();
                    datevence.Text = mitabla.Rows[0]["fechavence"].ToString();
                    rango.Text = mitabla.Rows[0]["aviso"].ToString();
                    telefono.Text = mitabla.Rows[0]["telefono"].ToString();
                    email.Text = mitabla.Rows[0]["email"].ToString();
                }
                mitabla.Dispose();
                panel3.Enabled = true;

            }
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem8.Enabled = false;
            this.toolStripMenuItem9.Enabled = true;
            modificaToolStripMenuItem.Enabled = false;
            modo.Text = "Alta";
            this.panel3.Enabled = true;
            this.button4.Enabled = false;

        }
        /// <summary>
        /// Does three FTP steps in order: MKD for the employee folder, MKD for the tipodocumento
        /// subfolder under it, then STOR of the file. targetPath grows at each step, so with vin
        /// "ABC", tipodocumento "licencias" and archivo "a.pdf" it ends as .../ABC/licencias/a.pdf
        /// on elservidor.
        /// </summary>
        private bool upweb(byte[] qbyte, string vin, string namefile, string archivo, string tipodocumento, string elservidor, string elpwdftp)
        {
            FtpWebRequest ftp = null; ;          
            Stream requestStream = null;
            string targetPath;
            targetPath = string.Format("ftp://{0}", elservidor);
            
            bool retorno = true;
            // Exceptions from the two MKD blocks are caught, so a folder that already exists does
            // not stop the upload.
            try
            {
                targetPath = targetPath + "/portal.example/wwwroot/lema/DRIVERS/" + vin;
                ftp = (FtpWebRequest)WebRequest.Create(targetPath);
                ftp.Method = "MKD";

                ftp = (FtpWebRequest)WebRequest.Create(targetPath);
                ftp = (FtpWebRequest)WebRequest.Create(targetPath);
                ftp.Method = "MKD";
                ftp.UseBinary = true;
                ftp.Credentials = new NetworkCredential("ftpuser", elpwdftp);
                Application.DoEvents();
                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                requestStream = resp.GetResponseStream();
            }
            catch (Exception ex23)
            { 
            }

            try
            {
                targetPath = targetPath + "/" + tipodocumento;
                ftp = (FtpWebRequest)WebRequest.Create(targetPath);
                ftp.Method = "MKD";

                ftp.UseBinary = true;
                ftp.Credentials = new NetworkCredential("ftpuser", elpwdftp);
                Application.DoEvents();
                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                resp = (FtpWebResponse)ftp.GetResponse();
                requestStream = resp.GetResponseStream();
                requestStream.Close();
                resp.Close();
            }
            catch (Exception ee33)
            {

            }

            // Only the STOR phase can set retorno to false. A missing local file sends nothing and
            // appends its name to label2.
            if (File.Exists(namefile))
            {
                Application.DoEvents();
                targetPath = targetPath + "/" + archivo;

                ftp = (FtpWebRequest)WebRequest.Create(new Uri(targetPath));
                ftp.Credentials = new NetworkCredential("ftpuser", elpwdftp);
                ftp.KeepAlive = false;
                ftp.UseBinary = true;
                FileInfo fileInfo = new FileInfo(namefile);
                // ContentLength is the local file size, and the body is sent in 16384-byte chunks.
                // A 40000-byte file goes as 16384, 16384 and 7232 bytes.
                ftp.ContentLength = fileInfo.Length;
                ftp.Method = "STOR";

                int b = 16384;
                byte[] buffer = new byte[b];
                Application.DoEvents();
                FileStream streamfile = fileInfo.OpenRead();
                try
                {
                    Stream requestStreamupload = ftp.GetRequestStream();
                    int readbytes;
                    while ((readbytes = streamfile.Read(buffer, 0, b)) != 0)
                    {
                        requestStreamupload.Write(buffer, 0, readbytes);
                    }
                    requestStreamupload.Close();
                    streamfile.Close();

                    MessageBox.Show("informacion almacenada...");
                }

                catch (Exception ex)
                {
                    // A false result makes arriba skip the archivos insert and report that the
                    // transfer failed.
                    retorno = false;

                }


            }
            else
            {
                label2.Text = label2.Text + namefile;


            }

            return retorno;

        }

        private void arriba(string qwildcard, bool todo, string tipodoc)
        {

            OpenFileDialog dlg1 = new OpenFileDialog();
            dlg1.Multiselect = todo;
            dlg1.ShowDialog();

            DataTable mitabla;

            // The form is disabled before the try, and the finally enables it again after any
            // exit, including the early return and exceptions.
            this.Enabled = false;
            try
            {
            int contador = 0;
            string elnombre, desde;
            desde = ""; elnombre = "";
            mitabla = new DataTable();
            Application.DoEvents();
            mitabla = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");
            if (mitabla.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                mitabla.Dispose();
                this.Enabled = true;
                return;

            }
            string elpwdftp = mitabla.Rows[0]["elpwd"].ToString();
            string elservidor = mitabla.Rows[0]["servidor"].ToString();
            mitabla.Dispose();

            foreach (var archivo in dlg1.SafeFileNames)
            {
                
                elnombre = archivo.ToString();
                if (elnombre != null)
                {
                    // The full local path comes from FileNames and the bare name from
                    // SafeFileNames. The bare name becomes both the remote file name and
                    // name_file.
                    desde = dlg1.FileNames[contador].ToString();
                    Application.DoEvents();
                    mitabla = milibreria.readdataset("select * from archivos where vinnumber='" + escapa(rfc.Text) + "' and tipo_doc='" + escapa(tipodoc) + "' and name_file='" + escapa(elnombre) + "'", "archivos");

                    // A file is uploaded only if no archivos row has the same rfc, tipo_doc and
                    // name. The row is inserted only after upweb reports success, so a failed
                    // transfer leaves no row behind.
                    if (mitabla.Rows.Count == 0)
                    {

                        byte[] qbyte = System.IO.File.ReadAllBytes(desde);
                        Application.DoEvents();
                        if (upweb(qbyte, rfc.Text, desde, elnombre, tipodoc, elservidor, elpwdftp))
                        {

                            Application.DoEvents();
                            if (milibreria.insertaregistro("insert into archivos(vinnumber,tipo_doc,name_file,nick) VALUES('" + escapa(rfc.Text) + "','" + escapa(tipodoc) + "','" + escapa(elnombre) + "','" + escapa(Convert.ToString(milibreria.NickUser)) + "')") != "OK")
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
                this.Enabled = true;
            }
            

        }

        /// <summary>
        /// Uploads with tipo_doc "licencias". The refresh afterwards lists every archivos row for
        /// the rfc, without the tipo_doc filter that cboname_Leave applies.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "licencias");

            milibreria.llenargrid(gridlic, "select * from archivos where vinnumber='" + escapa(rfc.Text) + "'");

        }
        /// <summary>
        /// Downloads server + rutadestino + nombredestino into the folder origen, creating the
        /// folder if needed, under the name nombredestino. If the request fails it shows a message
        /// and returns false before touching the disk.
        /// </summary>
        public static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + rutadestino + nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = WebRequestMethods.Ftp.DownloadFile;

            Stream ftpStream = null;

            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                ftpStream = response.GetResponseStream();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                return false;
            }

            StreamReader reader = null;
            StreamWriter writer = null;

            string pRutaOrigenCarpeta = origen;
            if (!Directory.Exists(pRutaOrigenCarpeta))
            {
                Directory.CreateDirectory(pRutaOrigenCarpeta);
            }


            try
            {

                reader = new StreamReader(ftpStream, Encoding.Default);
                pRutaOrigenCarpeta = pRutaOrigenCarpeta + "/" + nombredestino;

                writer = new StreamWriter(File.Create(pRutaOrigenCarpeta));

                // Bytes are copied straight from the FTP stream to the file's BaseStream, so the
                // reader's encoding never changes the content. The finally closes all three
                // streams after the true result is set.
                ftpStream.CopyTo(writer.BaseStream);

                return true;
            }
            finally
            {
                ftpStream.Close();
                reader.Close();
                writer.Close();
            }
        }

        /// <summary>
        /// A negative ColumnIndex means the row header, which is ignored. Column names decide the
        /// action, and the cell values come from CurrentRow's vinnumber and name_file cells as
        /// loaded from archivos.
        /// </summary>
        private void gridlic_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ( e.ColumnIndex < 0)  return;
            if (gridlic.Columns[e.ColumnIndex].Name == "Seleccionar")
            {
                // Shows the busy image and disables the form until the download ends or is
                // refused. Each exit path puts the HAPPY image back and enables the form again.
                ocupado.Image = global::test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                this.Enabled = false;
                
                string modir = "c:\\EvsaRel";

                if (!Directory.Exists(modir))
                {
                    Directory.CreateDirectory(modir);
                }

                string valor1 = gridlic.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
                string valor2 = gridlic.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
                

                string carpetabase = modir;
                modir = modir + "\\"+valor1+"\\licencias\\";
                // Both the per-employee folder and the final file path must resolve inside the
                // base folder. A name_file such as "..\..\x.exe" resolves outside it and is
                // refused before anything is created or downloaded.
                if (!dentrode(carpetabase, modir) || !dentrode(modir, modir + valor2))
                {
                    MessageBox.Show("Cuidado el nombre del archivo no es valido..");
                    ocupado.Image = global::test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    this.Enabled = true;
                    return;
                }
                if (!Directory.Exists(modir))
                {
                    Directory.CreateDirectory(modir);
                }

                string rutadest = "/portal.example/wwwroot/lema/DRIVERS/" + valor1 +"/licencias/";
                string nombredest = valor2;
                // On success, starts a process whose FileName is the downloaded file's path.
                if (DisplayFileFromServer("ftp://files.example", "ftpuser", "<FTP_PASSWORD>", modir, rutadest, nombredest))
                {
                    Process proceso = new Process();
                    string ar = modir + "/" + nombredest;
                    proceso.StartInfo.FileName = ar;
                    proceso.Start();
                    proceso.Close();
                }
                ocupado.Image = global::test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;

            }


            // The OK result of the InputBox is the confirmation. forextension starts as "A" and is
            // passed by ref, and any other result leaves the file in place.
            if (gridlic.Columns[e.ColumnIndex].Name == "Eliminar")
            {

                string forextension = "A";
                string elarchivo = gridlic.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
                string elrfc = gridlic.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            



                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el archivo? oprime OK o Continuar para eliminrarlo! ", ref forextension, false) == System.Windows.Forms.DialogResult.OK)
                {
                    eliminadelweb(true, "licencias", elarchivo, elrfc);

                }

               

            }
        }

        /// <summary>
        /// Loads the FTP server and password into the static fields, then confirms that an archivos
        /// row exists for this rfc, tipo_doc and name. Without a row it only warns.
        /// </summary>
        private void eliminadelweb(bool todo, string tipodoc, string elarchivo, string elrfc)
        {

            string elnombre;
            
            DataTable mitabla;
            this.Enabled = false;
            mitabla = new DataTable();
            Application.DoEvents();
                

            mitabla = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");
            if (mitabla.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                mitabla.Dispose();

            }
            else
            {
                elpwdftp = mitabla.Rows[0]["elpwd"].ToString();
                elservidor = mitabla.Rows[0]["servidor"].ToString();
                mitabla.Dispose();

                elnombre = elarchivo;
                if (elnombre != null)
                {
                    Application.DoEvents();
                    mitabla = milibreria.readdataset("select * from archivos where vinnumber='" + escapa(elrfc) + "' and tipo_doc='" + escapa(tipodoc) + "' and name_file='" + escapa(elnombre) + "'", "archivos");

                    if (mitabla.Rows.Count > 0)
                    {
                        // The database row is deleted before the FTP DeleteFile request. Errors
                        // from that request are caught without a message, so the row is gone
                        // however the request ends.
                        milibreria.eliminadatos("delete archivos where  vinnumber='" + escapa(elrfc) + "' and tipo_doc='" + escapa(tipodoc) + "' and name_file='" + escapa(elnombre) + "'");


                        Stream requestStreamdownload = null;
                        string targetPath;
                        targetPath = string.Format("ftp://{0}", elservidor);
                        // Builds the same folder layout that upweb writes to: employee folder,
                        // then tipodoc, then file name.
                        targetPath = targetPath + "/portal.example/wwwroot/lema/DRIVERS/"+elrfc+"/"+tipodoc+"/" + elarchivo;

                        try
                        {


                            FtpWebRequest requestDir = (FtpWebRequest)WebRequest.Create(targetPath);
                            requestDir.Credentials = new NetworkCredential("ftpuser", elpwdftp);
                            Application.DoEvents();
                            requestDir.Method = WebRequestMethods.Ftp.DeleteFile;
                            FtpWebResponse responseDir = (FtpWebResponse)requestDir.GetResponse();
                            requestStreamdownload = responseDir.GetResponseStream();
                            requestStreamdownload.Close();


                        }
                        catch (Exception exd)
                        {
                        }

                      
                    }
                    else
                    {
                        MessageBox.Show("Cuidado no existe la archivo favor de chequearlo!");
                    }

                }


            }


            this.Enabled = true;

        }

        private void vencimientosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enters Modifica mode. It mirrors Alta Docs, keeping the upload button disabled while the
        /// record is being edited.
        /// </summary>
        private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem8.Enabled = false;
            this.modificaToolStripMenuItem.Enabled = false;
            this.toolStripMenuItem9.Enabled = true;
            modo.Text = "Modifica";
            this.panel3.Enabled = true;
            this.button4.Enabled = false;

        }
    }
}
