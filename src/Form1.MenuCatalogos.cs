/*
 * Handles the main window's menu items, buttons and help tree. Most of them open another form only
 * when a static permission flag or string on milibreria allows it, and otherwise show a refusal
 * message or do nothing. A few handlers scan Application.OpenForms so that only one cobranza or
 * Compras3 window is open at a time. Two handlers grant a project permission from the signed-in
 * user's department row in nom_empleados. Two static helpers build addenda XML on the shared
 * xmlCfdi document. The update option downloads an archive over FTP through DisplayFileFromServer
 * and writes a batch file that swaps in the new program files, and closing the form records a
 * logout time in accesos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using System.Security.Cryptography.X509Certificates;
using System.Drawing.Printing;


namespace test2
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// Builds one outer element holding Proveedor (from Module1.NoprovAddenda), a fixed Proceso
        /// of "01" and a Partida. Partida takes its Posicion and Pedido attributes from Module1 and
        /// has a Referencia child made of "F" followed by the invoice number, so elnumfac "1234"
        /// gives F1234. Every element is created by xmlCfdi, so Nodo must belong to that same
        /// document or AppendChild throws. Partida is completed before it is added, and
        /// IndentarNodo runs on Partida and then on the outer element before the subtree is
        /// attached. Returns the same Nodo it was given, with the new child last.
        /// </summary>
        static XmlNode CrearNodoproceso(XmlNode Nodo,string elnumfac)
        {

            XmlElement MyI =  xmlCfdi.CreateElement(string.Empty, "Pilgrims", string.Empty);
            XmlElement MyProv =  xmlCfdi.CreateElement(string.Empty, "Proveedor", string.Empty);
            XmlText MyTextProv = xmlCfdi.CreateTextNode(rutinamodule1.Module1.NoprovAddenda);
            MyProv.AppendChild(MyTextProv);
            MyI.AppendChild(MyProv);
            XmlElement MyPro =  xmlCfdi.CreateElement(string.Empty, "Proceso", string.Empty);
            XmlText MyTextPro = xmlCfdi.CreateTextNode("01");

            MyPro.AppendChild(MyTextPro);
            MyI.AppendChild(MyPro);

            XmlElement MyParAtrib =  xmlCfdi.CreateElement(string.Empty, "Partida", string.Empty);
            MyParAtrib.SetAttribute("Posicion", rutinamodule1.Module1.PosicionAddenda);
            MyParAtrib.SetAttribute("Pedido", rutinamodule1.Module1.PedidoAddenda);

            XmlElement MyRefAtrib =  xmlCfdi.CreateElement(string.Empty, "Referencia", string.Empty);
            XmlText MyTextRef = xmlCfdi.CreateTextNode("F"+elnumfac);
            MyRefAtrib.AppendChild(MyTextRef);
            MyParAtrib.AppendChild(MyRefAtrib);

            MyI.AppendChild(MyParAtrib);
            IndentarNodo(MyParAtrib);
            IndentarNodo(MyI);
            Nodo.AppendChild(MyI);

            return Nodo;
        }

        /// <summary>
        /// Creates an Addenda element with the cfdi prefix in the CFDI 3 namespace, passes it
        /// through IndentarNodo and appends it as the last child of Nodo, which must also come from
        /// xmlCfdi. The element gets no child elements here.
        /// </summary>
        static XmlNode CrearNodoaddenda(XmlNode Nodo)
        {
            XmlElement MyAddenda = xmlCfdi.CreateElement("cfdi", "Addenda", "http://www.sat.gob.mx/cfd/3");
            MyAddenda.SetAttribute("", "Addenda");
            IndentarNodo(MyAddenda);
            Nodo.AppendChild(MyAddenda);
            return Nodo;
        }

      

    

        /// <summary>
        /// Opens Caja only when fptovta is true; unlike most handlers here, a user without that
        /// flag gets no message.
        /// </summary>
        private void cajaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fptovta == true)
            {
                Caja forma = new Caja();
                forma.Show();
            }
        }



        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {

        }

        private void cerrarPantallaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void catalogoConceptosToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tax table form, gated on the payroll flag fnomina, which also gates the Licencias option
        /// further down.
        /// </summary>
        private void tablaDeImpuestosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.fnomina == true)
            {
                tablaimpuestos forma = new tablaimpuestos();
                forma.Show();
            }
            else { MessageBox.Show("Sin permisos de Acceso"); }

        }


 
        /// <summary>
        /// Card cash control uses the caja flag, which is separate from the fptovta flag that
        /// guards the Caja form.
        /// </summary>
        private void cajaTarjetasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.caja == true)
            {
                CtrlCaja forma = new CtrlCaja();
                forma.Show();
            }
            else { MessageBox.Show("Sin permisos de Acceso"); }
        }

        /// <summary>
        /// Returns at once without the fcxc flag. It then walks Application.OpenForms and refuses
        /// if a cobranza is already open, so at most one collections window is shown. The
        /// comparison uses the exact runtime type, so a subclass of cobranza would not count. The
        /// instance created before the scan is shown only when no match is found.
        /// </summary>
        private void cuentasXCobrarToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.fcxc == false)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }

            cobranza forma = new cobranza();
            foreach (Form forms in Application.OpenForms)
            {
                if (forms.GetType() == typeof(cobranza))
                {
                    MessageBox.Show("el formato cuentas por cobrar esta abierto");
                    return;
                }
            }

            forma.Show();
        }

        /// <summary>
        /// Fixed-asset form, gated on factivo.
        /// </summary>
        private void activoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.factivo == true)
            {
                activo forma = new activo();
                forma.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");


        }

        /// <summary>
        /// Opens the vendor web page through the shell, which hands it to the default browser.
        /// </summary>
        private void paginaVersionProgramaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/software.html");
        }


        private void emailsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// accesoacontabilidad is a string, and only the exact value "Si" grants access; "si" or
        /// "SI" is refused.
        /// </summary>
        private void dIOTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si") { DIOT forma = new DIOT(); forma.Show(); } else
                MessageBox.Show("No tienes Acceso a esta opcion ");
            

        }

        private void estadoResultadosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Starts an external executable from a fixed folder, passing the nickname and textBox2's
        /// text as one space-separated argument string. Windows splits arguments on spaces, so a
        /// nickname or text containing spaces reaches that program as several arguments. If the
        /// file is missing, only a warning is shown.
        /// </summary>
        private void obradorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string process = @"c:\galbelix\Obrador.exe";
            if (File.Exists(process))
                System.Diagnostics.Process.Start(process, milibreria.NickUser + " " + textBox2.Text);
            else
            {
                MessageBox.Show("Cuidado no existe el programa en su computadora...");
            }
        }



        /// <summary>
        /// farticulo gates this catalog and also the units, lines, colors, brands and sizes
        /// catalogs below, each showing the same refusal text when denied.
        /// </summary>
        private void tipoArticuloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Tipos forma = new Tipos();
                forma.Show();
            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }


        /// <summary>
        /// Opens the dividends catalog with no permission check.
        /// </summary>
        private void catalogoDividendoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dividendos forma = new dividendos();
            forma.Show();
        }

        private void contabilidadToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the actual form only for one fixed nickname, or when textBox1 in lower case equals
        /// one fixed value; anyone else gets neither the form nor a message.
        /// </summary>
        private void mensajesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.NickUser == "admin@vendor.example" || textBox1.Text.ToLower() == "abcd010101xy9")
            {
                actual forma = new actual();
                forma.Show();
            }
        }

        /// <summary>
        /// Bank reconciliation, gated on fbank.
        /// </summary>
        private void reconciliacionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (milibreria.fbank == true)
            {
                Reconciliacion forma = new Reconciliacion();
                forma.Show();
            }
            else { MessageBox.Show("Sin permisos de Acceso"); }
        }

        private void unidadMedidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Um forma = new Um();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");

        }

        private void lineasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Linea forma = new Linea();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void coloresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Colores forma = new Colores();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void marcasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                marca forma = new marca();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void tamanosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Tamano forma = new Tamano();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Discount policy shares the fcxc flag with accounts receivable but does not check for an
        /// already open instance.
        /// </summary>
        private void politicaDescuentosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.fcxc == false)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }

            Politica_Descuentos forma = new Politica_Descuentos();
            forma.Show();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void forma2ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Log viewer, opened for any user.
        /// </summary>
        private void logFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logfiles forma = new logfiles();
            forma.Show();
        }

        /// <summary>
        /// Cost centers open only with centrocostos set, and a denial is silent.
        /// </summary>
        private void centroCostosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.centrocostos)
            {
                centrocostos forma = new centrocostos();
                forma.Show();
            }
        }

        /// <summary>
        /// Counter sales form, shown with no permission check and no reference kept to it.
        /// </summary>
        private void ventaMostradorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Venta_Mostrador().Show();
        }

        private void ayudaTimbradoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Budgets reuses the farticulo flag but, unlike the catalog options, gives no message when
        /// it is false; Requisicion and Control_Gastos below behave the same way.
        /// </summary>
        private void presupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Budgets forma = new Budgets();
                forma.Show();

            }
        }

        private void relacionVentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Requisicion forma = new Requisicion();
                forma.Show();

            }
        }

        /// <summary>
        /// The open-window check comes before the permission check, so even a user without fcxp is
        /// warned when a Compras3 window is already open. Without fcxp nothing else happens and no
        /// message appears.
        /// </summary>
        private void cXP32ToolStripMenuItem_Click(object sender, EventArgs e)
        {


            foreach (Form forms in Application.OpenForms)
            {
                if (forms.GetType() == typeof(Compras3))
                {
                    MessageBox.Show("el modulo cuentas por pagar esta abierto, favor de cerrarlo antes!",
                        "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }




            if (milibreria.fcxp == true)
            {
                // The shared modada_cxp field is set to an empty string before the new Compras3 is
                // created, so the form starts from an empty value there.
                milibreria.modada_cxp = "";
                Compras3 forma = new Compras3();
                forma.Show();
            }
        }

        /// <summary>
        /// Same behavior as button12: accounting concepts, allowed only when accesoacontabilidad is
        /// exactly "Si".
        /// </summary>
        private void catalogoDeAplicacionContableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                conceptos forma = new conceptos();
                forma.Show();
            }else MessageBox.Show("Sin permisos de Acceso");

        }

    /// <summary>
    /// Excel quotation macros are gated on fgestion, while stikynote checks userfgestion, a
    /// different flag.
    /// </summary>
    private void cotizacionesMacrosExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fgestion)
            {
                fillexcell forma = new fillexcell();
                forma.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");


        }

        /// <summary>
        /// Expense concepts open without any permission check.
        /// </summary>
        private void conceptosGastosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConceptoGasto forma = new ConceptoGasto();
            forma.Show();
        }

        /// <summary>
        /// Looks up nom_empleados rows whose email equals the nickname, treating a null nickname as
        /// empty and doubling single quotes for the SQL literal. Only the first row decides: when
        /// its departamento in upper case is VENTAS, the shared fobrador flag is set to true. This
        /// code never sets it back to false, so once granted it stays set for the session, and a
        /// user who already has it opens Proyectos whatever the lookup returns.
        /// </summary>
        private void proyectosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            System.Data.DataTable mitabla = new System.Data.DataTable();
            mitabla = milibreria.readdataset("select * from nom_empleados where email='" + (milibreria.NickUser ?? "").Replace("'", "''") + "'", "nom_empleados");
            if (mitabla.Rows.Count > 0)
            {

                if (mitabla.Rows[0]["departamento"].ToString().ToUpper() == "VENTAS") { milibreria.fobrador = true; }
            }

            mitabla.Dispose();
            if (milibreria.fobrador)
            {
                Proyectos forma = new Proyectos();
                forma.Show();
            }
        }

        /// <summary>
        /// Same department lookup as the projects option, but it raises fproyxper and opens
        /// Persona_Proyecto; fobrador is not touched here.
        /// </summary>
        private void relPersonaProyectoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable mitabla = new System.Data.DataTable();
            mitabla = milibreria.readdataset("select * from nom_empleados where email='" + (milibreria.NickUser ?? "").Replace("'", "''") + "'", "nom_empleados");
            if (mitabla.Rows.Count > 0)
            {

                if (mitabla.Rows[0]["departamento"].ToString().ToUpper() == "VENTAS") { milibreria.fproyxper = true; }
            }

            mitabla.Dispose();
            if (milibreria.fproyxper)
            {
                Persona_Proyecto forma = new Persona_Proyecto();
                forma.Show();
            }
      
        }

        private void correlacionDeCuentasControlDeGastoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                Control_Gastos forma = new Control_Gastos();
                forma.Show();

            }
        }

        private void fichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }



        private void membresiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void newCustomerToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for a password through milibreria.InputBox and opens Accesos only when the value
        /// equals milibreria.pwdaccesos exactly. A wrong value shows a warning, and cancelling the
        /// dialog does nothing.
        /// </summary>
        private void accesosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string theInputBoxValue = "";
            if (milibreria.InputBox("Password ", "Favor de escribir el password", ref theInputBoxValue, true) == DialogResult.OK)
            {
                if (theInputBoxValue == milibreria.pwdaccesos)
                {
                    Accesos forma = new Accesos();
                    forma.Show();
                }
                else
                { MessageBox.Show("Cuidado el password no es correcto"); return; }
            }

            
        }

        /// <summary>
        /// Opens the enlace form with no permission check.
        /// </summary>
        private void checkTablaPedidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new enlace().Show();
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        
        }



        private void controlGestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Downloads one file over FTP and saves it locally. The request address is server,
        /// rutadestino and nombredestino joined with no separator added, so rutadestino must start
        /// and end with a slash. The local path is origen plus nombredestino, so origen must end
        /// with a backslash. Returns false, with a message, only when the FTP response cannot be
        /// obtained; exceptions from creating the folder or writing the file go to the caller.
        /// </summary>
        public static bool DisplayFileFromServer(string server,string user,string pass, string origen, string rutadestino, string nombredestino)
        {
            
               System.Net.FtpWebRequest ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(server + rutadestino + nombredestino);
               ftpRequest.Credentials = new System.Net.NetworkCredential(user, pass);
               ftpRequest.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;

               // Create a Stream object which will point to the file and later we
               // will use this stream to copy the file from FTPserver to Client
               System.IO.Stream ftpStream = null;

               try
               {
                   // GetResponse is where connection, login and missing-file failures surface, and
                   // the catch below turns them into a false result.
                   System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)ftpRequest.GetResponse();
                   ftpStream = response.GetResponseStream();
               }

               catch (Exception ex)
               {
                   System.Windows.Forms.MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                   return false;
               }



               // Use the class StreamReader to read the file (via the stream object) as text and later use StreamWriter to
               // write the text to the file on the disk
               System.IO.StreamReader streamReader = null;
               System.IO.StreamWriter streamWriter = null;

            string rutas4 = origen;
                   // Creates the destination folder, including any missing parents, before the
                   // file is opened for writing.
                   if (!Directory.Exists(rutas4))
                   {
                       Directory.CreateDirectory(rutas4);
                   }
            try
               {
                   streamReader = new System.IO.StreamReader(ftpStream, Encoding.Default);

                   // Write a file to the disk
                   rutas4 = rutas4 + nombredestino;
                   // The writer is opened with append false, so an existing file is overwritten.
                   // Its UTF-8 encoding emits no byte-order mark, so no extra bytes come before
                   // the content.
                   streamWriter = new System.IO.StreamWriter(rutas4, false, new UTF8Encoding(false));
                   // Copies the raw bytes straight into the writer's underlying stream, so the
                   // downloaded archive is stored unchanged and neither the reader's nor the
                   // writer's text encoding touches it.
                   ftpStream.CopyTo(streamWriter.BaseStream);

                   return true;
               }

               finally
               {
                   // Closes the FTP stream and both wrappers whether the copy returned or threw.
                   ftpStream.Close();
                   streamReader.Close();
                   streamWriter.Close();
               }



        }

        /// <summary>
        /// Shows a warning first, then deletes any earlier copy of the archive so that no archive
        /// is left there after a failed download, and downloads the new one into the program
        /// folder.
        /// </summary>
        private void descargaUltimaVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strfilename = "EvsaRel.zip";
            milibreria.mensajeerror("ADVERTENCIA", "EN ALGUNOS EQUIPOS SE SUGIERE DESCONECTAS LOS ANTIVIRUS PARA NO TENER PROBLEMAS EN DESCARGAR LA VERSION DE EVSAREL.NET");

            string strfileDestino = "c:\\galbelix\\EvsaRel.zip";
            if (File.Exists(strfileDestino))
            {
                File.Delete(strfileDestino);
            }

            string origen = "c:\\galbelix\\";
            string rutadestinoftp = "/product.example/wwwroot/Manual/";
            // The result is true only after the archive has been written; false skips the batch
            // file entirely.
            bool resul = DisplayFileFromServer("ftp://ftp.vendor-files.example", "<FTP_USER>", "<FTP_PASSWORD>", origen, rutadestinoftp, strfilename);
            
            
            
            if (resul)
            {

            // Any earlier batch file is removed and a new one is written with File.CreateText,
            // which uses UTF-8 without a byte-order mark, so cmd reads the first line cleanly.
            strfileDestino = "c:\\galbelix\\evsarel_net.bat";

            if (File.Exists(strfileDestino))
            {
                File.Delete(strfileDestino);
            }

            StreamWriter bat = File.CreateText(strfileDestino);
            bat.WriteLine(@"echo off");
            bat.WriteLine(@"cd\");
            bat.WriteLine(@"cd galbelix");
            // When the archive is present, the script jumps to borra: it deletes the current
            // program files, extracts the archive into the program folder, waits about five
            // seconds, deletes the archive, waits again and starts the program. Without the
            // archive it goes to sigue, waits about five seconds and just starts the program. Each
            // exit keeps one section from running into the next.
            bat.WriteLine(@"IF EXIST evsarel.zip (goto borra)");
            bat.WriteLine(@"IF NOT EXIST evsarel.zip (goto sigue)");
            bat.WriteLine(@":sigue");
            bat.WriteLine("echo %time%");
            bat.WriteLine("timeout 5 > NUL");
            bat.WriteLine("echo %time%");
            bat.WriteLine(@"EvsaRel.exe");
            bat.WriteLine(@"exit");
            bat.WriteLine(@":borra");
            bat.WriteLine(@"del EvsaRel.application");
            bat.WriteLine(@"del EvsaRel.exe");
            bat.WriteLine(@"del EvsaRel.exe.config");
            bat.WriteLine(@"del EvsaRel.exe.manifest");
            bat.WriteLine(@"del EvsaRel.pdb");
            // The extractor is launched with start, so the script does not wait for it; the
            // five-second timeout that follows is the only delay before the archive is deleted.
            bat.WriteLine(@"start WinRAR.exe X evsarel.zip *.* c:\galbelix");
            bat.WriteLine("echo %time%");
            bat.WriteLine("timeout 5 > NUL");
            bat.WriteLine("echo %time%");
            bat.WriteLine(@"del EvsaRel.zip");
            bat.WriteLine("echo %time%");
            bat.WriteLine("timeout 5 > NUL");
            bat.WriteLine("echo %time%");
            bat.WriteLine(@"EvsaRel.exe");
            bat.WriteLine(@"exit");
            bat.Flush();
            bat.Close();

            // The message only tells the user to exit and run the batch; the program does not
            // start it.
            milibreria.mensajeerror("ADVERTENCIA", "se termino de bajar el archivo favor de salir del programa y ejectuar el archivo bat descompacta.bat");
            }
        }

        /// <summary>
        /// Switches the shared connection string to strCadConexion_mocha before the logout update,
        /// so the accesos row is written through that connection. The time uses month/day/year with
        /// a 24-hour clock. The update is skipped when the connection string is null and targets
        /// accesos rows whose nick equals textBox1, with single quotes doubled;
        /// Application.DoEvents first processes pending window messages.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {

            milibreria.strCadConexion = milibreria.strCadConexion_mocha;
            String fecha_hostname = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            if (milibreria.strCadConexion != null)
            {
                Application.DoEvents();
                milibreria.actualiza("update accesos set logout ='" + fecha_hostname + "' where nick='" + textBox1.Text.Replace("'", "''") + "'", "accesos");

            }
        }

        private void facturacion4CFDIToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void usuariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void proyectosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Button twin of the accounting concepts menu option, with the same exact "Si" check.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                conceptos forma = new conceptos();
                forma.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");
        }

        /// <summary>
        /// After checking that captcha.jpg exists in the user's My Pictures folder, opens it
        /// through the shell with whatever program is associated with .jpg files.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            String Rpath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\captcha.jpg";
            if (!File.Exists(Rpath))
            {
                MessageBox.Show("Cuidado el archivo captha.jpg no existe!");
                return; 
            }
            System.Diagnostics.Process.Start(Rpath);
        }

        /// <summary>
        /// Each help-tree label is tested by its own if, with an exact, case-sensitive match, so a
        /// label that matches none does nothing. Most nodes open a manual or a public tax-authority
        /// page through the shell, and a few show instructions instead.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            if (e.Node.Text != null)
            {
                if (e.Node.Text == "Configuracion Email")
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/manual/ConfiguracionEmail.pdf");
                }

                if (e.Node.Text == "Catalogo Origenes y Destinos")
                {
                    System.Diagnostics.Process.Start("http://www.product.example/Manual/catalogodeorigenesydestinos.pdf");
                }

                if (e.Node.Text == "Conceptos")
                {
                    System.Diagnostics.Process.Start("http://www.product.example/Manual/ayuda_conceptos_nomina.pdf");
                }

                if (e.Node.Text == "ADA")
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/manual/ADA.pdf");
                }

                if (e.Node.Text == "Validar RFC")
                {
                    System.Diagnostics.Process.Start("https://agsc.siat.sat.gob.mx/PTSC/ValidaRFC/index.jsf");
                }

                if (e.Node.Text == "Lista Negra SAT")
                {
                    System.Diagnostics.Process.Start("http://omawww.sat.gob.mx/cifras_sat/Paginas/DatosAbiertos/contribuyentes_publicados.html");
                }
                // Prompts for an RFC and looks it up in the blacklist table through readdataset2,
                // treating a null answer as empty and doubling quotes. On a hit, the first row's
                // nombre and situacion are shown with the RFC as typed; cancelling skips the
                // lookup.
                if (e.Node.Text == "Buscar RFC en BlackList")
                {
                    String myvalue = "";
                    if (milibreria.InputBox("ESCRIBE", "Que rfc buscas en la relacion de Black List?", ref myvalue, false) == DialogResult.OK)
                    {
                        DataTable mytablelocal = new DataTable();
                        mytablelocal = milibreria.readdataset2("select * from blacklist where rfc='" + (myvalue ?? "").Replace("'", "''") + "'", "blacklist", 2);
                        if (mytablelocal.Rows.Count > 0)
                            milibreria.mensajeerror("Cuidado", "El RFC=" + myvalue + " SI fue localizado en la relacion BlackList del SAT!" + mytablelocal.Rows[0]["nombre"].ToString() + " Situacion" + mytablelocal.Rows[0]["situacion"].ToString());
                        else
                            milibreria.mensajeerror("REPORTANDO", "El RFC=" + myvalue + " no fue localizado en la relacion BlackList del SAT!");

                        mytablelocal.Dispose();
                    }
                }

               
                if (e.Node.Text == "Seleccion Periodo")
                {
                }

              

                if (e.Node.Text == "Carga Combustible")
                {
                    System.Diagnostics.Process.Start("http://www.product.example/Manual/cargadeDiesel.pdf");
                }

                if (e.Node.Text == "Aguinaldo independiente Sueldo")
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/manual/Aguinaldo_independiente_sueldo.pdf");
                }

                if (e.Node.Text == "Obtencion de datos fiscales")
                {
                    System.Diagnostics.Process.Start("https://www.cloudb.sat.gob.mx/datos_fiscales/");
                }

                if (e.Node.Text == "Solicitud global de informacion fiscal de trabajadores")
                {
                    MessageBox.Show("Ingresar al modulo de nomina opcion empleados, reportes empleados opcion RFC en archivo text");
                }

                // The lower-case Ada node shows the same instruction text as the
                // fiscal-information node, while the upper-case ADA node above opens a manual.
                if (e.Node.Text == "Ada")
                {
                     MessageBox.Show("Ingresar al modulo de nomina opcion empleados, reportes empleados opcion RFC en archivo text");
                }



        

            }
          
                    
            
        }

        /// <summary>
        /// Opens maketables with no permission check or password, unlike the setup option below.
        /// </summary>
        private void checkTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            maketables forma = new maketables();
            forma.Show();
        }

        /// <summary>
        /// Asks for milibreria.pwdsetup and, if it matches, empties a fixed list of payroll,
        /// article, supplier, bank, catalog, DIOT, order and policy tables through eliminadatos,
        /// sending one statement at a time in the order listed. A wrong password stops with a
        /// warning, and cancelling does nothing.
        /// </summary>
        private void setupTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string theInputBoxValue = "";
            if (milibreria.InputBox("Password ", "Favor de escribir el password", ref theInputBoxValue, true) == DialogResult.OK)
            {
                if (theInputBoxValue != milibreria.pwdsetup)
                {
                    MessageBox.Show("Cuidado el password no es correcto");
                    return;
                }

                // Application.DoEvents between statements lets the window repaint and handle input
                // while the long sequence runs.
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_empleados_historia");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_empleados");
                Application.DoEvents();
                // DBCC CHECKIDENT with RESEED 0 resets a SQL Server table's identity counter, so
                // after the delete the next inserted row gets the value following 0, which is 1
                // when the increment is 1.
                milibreria.eliminadatos("DBCC CHECKIDENT(nom_empleados, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete ARTICUL");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(ARTICUL, RESEED, 0)");
                milibreria.eliminadatos("delete ARTICUL_almacen");
                Application.DoEvents();
                milibreria.eliminadatos("delete articulo_proveedor");
                Application.DoEvents();
                milibreria.eliminadatos("delete articulos_proveedores");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(articulos_proveedores, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete BANCO");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(BANCO, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete bancos_proveedores");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(bancos_proveedores, RESEED, 0)");
                Application.DoEvents();

                milibreria.eliminadatos("delete CATALOGO");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(CATALOGO, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete diot_cxpreal");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(diot_cxpreal, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_excepciones");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_excepciones_historia");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_percepciones");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_factor_integracion");
                Application.DoEvents();
                milibreria.eliminadatos("delete nom_periodo");
                Application.DoEvents();
                milibreria.eliminadatos("delete nopedidos");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(nopedidos, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete pedidos");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(pedidos, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(orden_compra, RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete poliza_itemIII ");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(poliza_itemIII , RESEED, 0)");
                Application.DoEvents();
                milibreria.eliminadatos("delete proveedores");
                Application.DoEvents();
                milibreria.eliminadatos("DBCC CHECKIDENT(proveedores, RESEED, 0)");



            }
        }



        private void Form1_Load_1(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Makes groupBox1 visible and then calls dashboard.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            groupBox1.Visible = true;
            dashboard();
        }

        /// <summary>
        /// Schedule needs userfgestion; without it a refusal is shown and the method returns before
        /// creating the form.
        /// </summary>
        private void stikynote_Click(object sender, EventArgs e)
        {
            
            if (!milibreria.userfgestion)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }
            Schedule forma = new Schedule();
            forma.Show();
        }

        /// <summary>
        /// Origins and destinations share the fmto flag.
        /// </summary>
        private void origenesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fmto)
            {
                origenes forma = new origenes();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void destinosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fmto)
            {
                Destinos forma = new Destinos();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void preTripToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// funidades gates service orders, post-trip and off-site fuel consumption.
        /// </summary>
        private void ordenServicioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.funidades)
            {
                orden_services forma = new orden_services();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Licenses use the payroll flag fnomina.
        /// </summary>
        private void licenciasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fnomina)
            {
                Licencias forma = new Licencias();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void postTripToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.funidades)
            {
                Post_Trip forma = new Post_Trip();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Planning form, gated on the planeacion flag.
        /// </summary>
        private void planeacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.planeacion)
            {
                Planeacion forma = new Planeacion();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// patrimonial gates this form and Ordenes_Abiertas.
        /// </summary>
        private void reg7PuntosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.patrimonial)
            {
                Patrimonial forma = new Patrimonial();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Saves the diesel, magna and premium boxes into the ctaventas, ctaivapp and ctaisr
        /// columns of the empresa row whose dirdata equals milibreria.Usuario. The checks run in
        /// that order, and the first box that retornanumero reads as 0 stops the save with its own
        /// message, so all three must be non-zero. The text is stored as typed with single quotes
        /// doubled, and groupBox8 is hidden only after the update call.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {

            if (milibreria.retornanumero(diesel.Text) == 0)
            {
                MessageBox.Show("Cuidado escribe el valor del diesel "); return;
            }

            if (milibreria.retornanumero(magna.Text) == 0)
            {
                MessageBox.Show("Cuidado escribe el valor del Magna "); return;
            }

            if (milibreria.retornanumero(premium.Text) == 0)
            {
                MessageBox.Show("Cuidado escribe el valor del Premium"); return;
            }

            milibreria.actualiza("update empresa set ctaventas='" + diesel.Text.Replace("'", "''") + "',ctaivapp='" + magna.Text.Replace("'", "''") + "',ctaisr='" + premium.Text.Replace("'", "''") + "' where dirdata='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "empresa");
            groupBox8.Visible = false;

        }

        /// <summary>
        /// controller1 gates both the origins and destinations catalog and the program
        /// authorization form.
        /// </summary>
        private void catalogoOrigenesYDestinoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.controller1)
            {
                catalogo_origenesydestinos forma = new catalogo_origenesydestinos();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Fitness assessment form, gated on the ejecutivo flag.
        /// </summary>
        private void aptitudPsicofisicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.ejecutivo)
            {
                aptitudpsico forma = new aptitudpsico();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

      
        private void consumoGasFueraInstalacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.funidades)
            {
                Gasolina forma = new Gasolina();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void ordenesAbiertasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.patrimonial)
            {
                Ordenes_Abiertas forma = new Ordenes_Abiertas();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void permisosFaltasOtrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Scheduled orders use userventas, while unscheduled ones use ossin.
        /// </summary>
        private void programadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.userventas)
            {
                OT forma = new OT();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void sinProgramarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.ossin)
            {
                OrdenSinprograma forma = new OrdenSinprograma();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Hides the fuel group box without saving, the cancel path for the save in button4.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            groupBox8.Visible = false;
        }

        private void autorizacionProgramaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.controller1)
            {
                Autoriza forma = new Autoriza();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Civil protection form, gated on protcivil.
        /// </summary>
        private void proteccionCivilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.protcivil)
            {
                ProteccionCivil forma = new ProteccionCivil();
                forma.Show();

            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");
        }
    }
}
