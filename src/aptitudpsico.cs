/*
 * Records one psychophysical aptitude entry per employee in the apto_psico table, lists entries
 * that are expired or close to expiring, and uploads and downloads each employee's "medico"
 * documents. The constructor fills the employee combo and the entries grid through milibreria
 * helpers. Leaving the combo loads the chosen employee's record and document list and sets
 * rfc.Text, which is the key the save, upload and download paths use afterwards. Uploads go over
 * FTP through upweb, using a server and password read from pwd_ftp, and each uploaded file is then
 * logged in archivos; downloads go over HTTP into a local folder per employee. Text values pass
 * through sqltexto before being concatenated into SQL.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace test2
{
	public class aptitudpsico :  System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vencimientosToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reporteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contratoDeterminadoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem altaYBajaEmpleadoToolStripMenuItem;
		private System.Windows.Forms.PictureBox ocupado;
		private System.Windows.Forms.Label modo;
		private System.Windows.Forms.Label rfc;
		
		private System.Windows.Forms.Label empleadosel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboname;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage7;
		
		private System.Windows.Forms.DataGridView gridlicencias;
		private System.Windows.Forms.Panel panel3;
		
		private System.Windows.Forms.DataGridView gridlic;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.DateTimePicker dateinicia;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.DateTimePicker dateexamen;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox nolic;
		private System.Windows.Forms.Label label15;
		
		private System.Windows.Forms.MenuStrip menuStrip7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.DateTimePicker datehasta;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridViewButtonColumn Seleccionar;
		private System.Windows.Forms.DataGridViewButtonColumn Borrar;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Static, so this expiry table and its columns are shared by every instance of the form
		/// and outlive any one of them.
		/// </summary>
		static private System.Data.DataTable dtvence = new System.Data.DataTable();
		/// <summary>
		/// Set once the columns exist; without it a second makedataingrid call would add the same
		/// column names again, and DataColumnCollection throws on duplicate names.
		/// </summary>
		static private bool usefirst = false;

		//--------------------------------------------------------------------
		public aptitudpsico()
		{
			InitializeComponent();
			// The form starts in "Consulta" mode; toolStripMenuItem8 switches the label to "Alta".
			modo.Text = "Consulta";

			// The combo lists only employees whose usuario matches the current user, showing
			// nombre and keeping rfc as SelectedValue.
			milibreria.llenacombo(cboname,"SELECT rfc,nombre FROM nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "' order by nombre","nom_empleados","rfc","nombre",2);

			// Grabar stays disabled until Alta Docs is clicked.
			toolStripMenuItem9.Enabled = false;

			// The editor panel stays locked until an employee is chosen in cboname_Leave or Alta
			// mode is entered.
			panel3.Enabled=false;

			// The lower grid shows every apto_psico row; clicking one copies it into the editor.
			milibreria.llenargrid(gridlicencias, "select * from apto_psico");

			makedataingrid();
		}

		//---------------------------------------------------------------
		private static string sqltexto(object valor)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal, e.g.
			// O'Neil becomes O''Neil; Convert.ToString turns a null object into an empty string.
			string t = System.Convert.ToString(valor);
			return t == null ? "" : t.Replace("'", "''");
		}

		//---------------------------------------------------------------
		private static bool rutadentro(string basedir, string ruta)
		{
			try
			{
				// Slashes are unified, and trailing separators are trimmed before exactly one is
				// appended, so a base of c:\EvsaRel matches c:\EvsaRel\x but not c:\EvsaRel2\x.
				string b = Path.GetFullPath(basedir.Replace('\\', '/')).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string r = Path.GetFullPath(ruta.Replace('\\', '/'));
				// The match ignores case. A path equal to the base itself fails, because it lacks
				// the appended separator.
				return r.StartsWith(b, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				// Any path GetFullPath rejects, such as one with invalid characters, counts as
				// outside.
				return false;
			}
		}

		//---------------------------------------------------------------
		private void makedataingrid( )
		{
			// Empties the shared table on every call, so rows from an earlier expiry listing do
			// not carry over.
			dtvence.Clear();
  
			// Columns are created only on the first call in the process, in the order that
			// vencimientosToolStripMenuItem_Click fills them.
			if(!usefirst) 
			{
				dtvence.Columns.Add(new DataColumn("rfc", typeof(System.String )));
				dtvence.Columns.Add(new DataColumn("apto", typeof(System.String )));
				dtvence.Columns.Add(new DataColumn("examen", typeof(System.String )));
				dtvence.Columns.Add(new DataColumn("Inicial",typeof(System.String )));
				dtvence.Columns.Add(new DataColumn("Final",typeof(System.String )));
				dtvence.Columns.Add(new DataColumn("Nick", typeof(System.String )));
    
				usefirst = true;
			}
    
			dtvence.Clear();
		}

		//---------------------------------------------------------------
		private void toolStripMenuItem8_Click(object sender, System.EventArgs e)
		{

			// Enters Alta mode by swapping which menu item is active and unlocking the editor.
			toolStripMenuItem8.Enabled = false;
			toolStripMenuItem9.Enabled = true;
			

			modo.Text="Alta";

			panel3.Enabled = true;
			// Upload stays off until a save succeeds, which turns it back on.
			button4.Enabled = false;
		}

		//---------------------------------------------------------------
		private void salirToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//---------------------------------------------------------------
		private void toolStripMenuItem9_Click(object sender, System.EventArgs e)
		{
			// empleadosel is filled only by cboname_Leave, so this checks that an employee was
			// actually confirmed.
			if(empleadosel.Text.Length==0)
			{
				MessageBox.Show("Cuidado selecciona un empleado....");
				cboname.Focus();
				return;
			}
			if(nolic.Text.Length==0)
			{
				MessageBox.Show("Cuidado escribe el numero de expediente....");
				return;
			}
			// Picker text is parsed with the current culture and rewritten as MM/dd/yyyy before it
			// goes into the SQL text.
			string sexamen = string.Format("{0:MM/dd/yyyy}",System.Convert.ToDateTime(dateexamen.Text));
			string i = string.Format("{0:MM/dd/yyyy}",System.Convert.ToDateTime(dateinicia.Text));
			string f = string.Format("{0:MM/dd/yyyy}",System.Convert.ToDateTime(datehasta.Text));
			System.Data.DataTable dtlic = new System.Data.DataTable();


			// Checks for an existing row for the selected employee; at most one apto_psico row per
			// employee is ever inserted from here.
			dtlic = milibreria.readdataset("select * from apto_psico where rfc='" + sqltexto(cboname.SelectedValue.ToString()) + "'","apto_psico");
		
			if(dtlic.Rows.Count==0 )
			{
				// insertaregistro reports success with the string "OK"; any other result counts as
				// failure.
				if(milibreria.insertaregistro("insert into apto_psico(rfc,aptono ,dateexamen ,dateini , datefin, nick) values ('" 
					+ sqltexto(cboname.SelectedValue.ToString()) + "','" 
					+ sqltexto(nolic.Text) + "','" 
					+ sexamen + "','" 
					+ i + "','" 
					+ f + "','" 
					+ sqltexto(milibreria.NickUser) +"')")=="OK" )
				{

					// After a successful save, documents can be uploaded and the lower grid
					// reloads to include the new row.
					button4.Enabled=true;
					milibreria.llenargrid(gridlicencias,"select * from apto_psico");
					MessageBox.Show("informacion almacenada");
				}
				else
					MessageBox.Show("cuidado no se almaceno la informacion!!");
			}
			else
				MessageBox.Show("El empleado ya existe!!");

			dtlic.Dispose();
			return;

		}


		//---------------------------------------------------------------
		private void vencimientosToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable elvence = new System.Data.DataTable();

			elvence = milibreria.readdataset("select * from apto_psico","apto_psico");
			// Clears the shared table and unbinds gridlic before refilling, so if no row qualifies
			// the grid is left empty.
			dtvence.Clear();
			gridlic.DataSource = null;

			int i = elvence.Rows.Count;

			// A row is listed when datefin minus 30 days is already past. An end date 20 days
			// ahead gives 10 days ago and is listed; 45 days ahead gives 15 days ahead and is not.
			int j = -30;
			string srfc="";
			System.DateTime d;
			System.DateTime dh=System.DateTime.Now;

			for(int x=0;x<i;x++)
			{
				// datefin is read back through its string form and parsed with Convert.ToDateTime.
				d = System.Convert.ToDateTime(elvence.Rows[x]["datefin"].ToString());
				d = d.AddDays(j);
				dh = d;

				if(dh<System.DateTime.Now)
				{
					srfc=elvence.Rows[x]["rfc"].ToString();
					string sname="";
					System.Data.DataTable dtemp = new System.Data.DataTable();
					dtemp = milibreria.readdataset("select * from nom_empleados where rfc='" + sqltexto(srfc) + "'","nom_empleados");
					if(dtemp.Rows.Count>0)
						sname= dtemp.Rows[0]["nombre"].ToString();
					// Values go in the dtvence column order. Only the first ten characters of each
					// date's string form are kept, so this expects date text of at least that
					// length.
					dtvence.Rows.Add(new object[]{
								   srfc, 
								   elvence.Rows[x]["aptono"].ToString(), 
								   elvence.Rows[x]["dateexamen"].ToString().Substring(0,10),
								   elvence.Rows[x]["dateini"].ToString().Substring(0,10),
								   elvence.Rows[x]["datefin"].ToString().Substring(0,10),
								   elvence.Rows[x]["nick"].ToString()
							   });
			
					dtemp.Dispose();
					// Binding happens inside the loop, once a first qualifying row exists.
					gridlic.DataSource=dtvence;
					gridlic.Refresh();
				}
			}

		}

		//---------------------------------------------------------------
		private void cboname_Leave(object sender, System.EventArgs e)
		{
			// With no matching item, the method only warns, and the panel and labels keep their
			// earlier state.
			if(cboname.SelectedValue==null)
			{
				MessageBox.Show("Cuidado selecciona un empleado!");
				return;
			}
			// rfc.Text becomes the key for the document grid, for uploads and for downloads.
			empleadosel.Text=cboname.Text;
			rfc.Text = cboname.SelectedValue.ToString();
			// Shows this employee's archivos rows of type medico beside gridlic's Descarga and
			// Borrar button columns.
			milibreria.llenargrid(gridlic,"select * from archivos where vinnumber='" + sqltexto(rfc.Text) + "' and tipo_doc='medico'");


			System.Data.DataTable dtlic = new System.Data.DataTable();


			dtlic = milibreria.readdataset("select * from apto_psico where rfc='" + sqltexto(rfc.Text) + "'","apto_psico");

			// Only the first stored record is loaded into the editor.
			if(dtlic.Rows.Count>0 )
			{
				nolic.Text = dtlic.Rows[0]["aptono"].ToString();
				dateexamen.Text = dtlic.Rows[0]["dateexamen"].ToString();
				dateinicia.Text = dtlic.Rows[0]["dateini"].ToString();
				datehasta.Text = dtlic.Rows[0]["datefin"].ToString();
				rfc.Text = dtlic.Rows[0]["rfc"].ToString();
			}
			
			dtlic.Dispose();

			// The panel opens even when no record exists, so a new one can be typed.
			panel3.Enabled=true;

		}

		//---------------------------------------------------------------
		private bool upweb(byte[] qbyte,string vin,string namefile,string archivo,string tipodocumento,string elservidor,string elpwdftp)
		{
			string targetdir;
			System.Net.FtpWebRequest reqFTP=null; 
			System.IO.Stream  stream =null ;

			// Directories are created one level at a time: first the employee folder, then the
			// document-type folder below it.
			targetdir = string.Format("ftp://{0}",elservidor); 
    
			//crea el folder del chofer
			try
			{
				// Any error creating the folder is swallowed, for example when it already exists,
				// so the upload still goes ahead.
				targetdir = targetdir + "/evsarel.example/wwwroot/lema/DRIVERS/" + vin;
				reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create( targetdir );
				reqFTP.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory; 
				reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create( targetdir );
    
						 
				reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create( targetdir );
				reqFTP.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;  
				reqFTP.UseBinary = true; 
				reqFTP.Credentials = new System.Net.NetworkCredential( "usuarioftp", elpwdftp); 
				System.Windows.Forms.Application.DoEvents();

				System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)reqFTP.GetResponse(); 
				stream = response.GetResponseStream(); 
			}
			catch
			{
            }
            //crea el folder de chofer/tipo
            try
            {
                // Same pattern for the tipodocumento subfolder, whose path becomes the parent of
                // the uploaded file.
                targetdir = targetdir + "/" + tipodocumento; 
                reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(targetdir);
                reqFTP.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
                reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(targetdir);
                reqFTP.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new System.Net.NetworkCredential("usuarioftp", elpwdftp);
                System.Windows.Forms.Application.DoEvents();
                System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)reqFTP.GetResponse();
                response = (System.Net.FtpWebResponse)reqFTP.GetResponse();
                stream = response.GetResponseStream();
                stream.Close();
                response.Close();
            }
			catch
			{
            }

			int offset=0;
			bool blnError=true;

			// namefile is the full local path. If it is missing, its name is appended to label2
			// and the method still returns true.
			if(File.Exists(namefile))
			{
				System.Windows.Forms.Application.DoEvents();							 
				targetdir=targetdir + "/" + archivo;
				reqFTP = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(new System.Uri(targetdir)); 
				reqFTP.Credentials = new System.Net.NetworkCredential ("usuarioftp", elpwdftp);
				reqFTP.KeepAlive = false;
			
				reqFTP.UseBinary = true; 
			
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(namefile);
				// The FTP request announces the local file size before any data is sent.
				reqFTP.ContentLength = fileInfo.Length;
		


				// Specify the command to be executed. 
				reqFTP.Method = System.Net.WebRequestMethods.Ftp.UploadFile; 
		
				// The file is sent in 16 KB chunks until Read returns 0 at end of file.
				int buffLength = 16384; 
				byte[] buff = new byte[buffLength];
			

				System.Windows.Forms.Application.DoEvents();							 

				System.IO.FileStream fs =  fileInfo.OpenRead();

				try 
				{ 

					System.IO.Stream strm = reqFTP.GetRequestStream();
						
					while((offset = fs.Read(buff, 0, buffLength)) !=0) 
					{ 
						strm.Write(buff, 0, offset); 
					} 
					strm.Close(); 
					fs.Close(); 

					MessageBox.Show("informacion almacenada...");
				} 
				catch(Exception) 
				{ 
					// A failure while sending makes the method return false, which the caller
					// reports as not transmitted.
					blnError = false; 
				} 
			}
			else
			{
				label2.Text = label2.Text + namefile;
			}
			//-------------------------------------------------
			return blnError;
		}
		//---------------------------------------------------------------
		private void arriba(string qwildcard,bool todo,string tipodoc)
		{
			OpenFileDialog  fd = new OpenFileDialog();
		
			fd.Multiselect=todo;
			// On cancel, SafeFileNames is empty, so the loop below uploads nothing.
			fd.ShowDialog();
		

			string inDir = fd.InitialDirectory;

			// The form stays disabled during the upload; the finally block re-enables it on every
			// exit, including the early return.
			this.Enabled = false;
			try
			{
			
			int i=0;
			string s;
			string fname="";
			string fnamex="";
			string s2="";
			bool blnTx=false;

			System.Data.DataTable dtremision = new System.Data.DataTable();
			System.Windows.Forms.Application.DoEvents();

			// Only the first pwd_ftp row is used for the server and password.
			dtremision = milibreria.readdataset("Select * from pwd_ftp","pwd_ftp");
				
			if(dtremision.Rows.Count==0)
			{
				MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
				dtremision.Dispose();
				this.Enabled = true;
				return ;
			}

			string elpwd = dtremision.Rows[0]["elpwd"].ToString();
			string servidor = dtremision.Rows[0]["servidor"].ToString();
			dtremision.Dispose();

			// SafeFileNames gives the bare name, used as the remote file name and in archivos;
			// FileNames gives the full local path.
			foreach(string s1 in fd.SafeFileNames)
			{
				s=s1.ToString();

				if(s!=null) 
				{
					fname = fd.FileNames[i].ToString();
					System.Windows.Forms.Application.DoEvents();
					// Skips a file already logged for this employee, document type and name, and
					// warns instead.
					dtremision = milibreria.readdataset("select * from archivos where vinnumber='" + sqltexto(rfc.Text) + "' and tipo_doc='" + sqltexto(tipodoc) + "' and name_file='" + sqltexto(s) + "'","archivos");
					
					if(dtremision.Rows.Count==0)
					{
						
						byte[] payload = File.ReadAllBytes(fname);
						System.Windows.Forms.Application.DoEvents();
						if(upweb(payload,rfc.Text,fname,s,tipodoc,servidor,elpwd))
						{
							System.Windows.Forms.Application.DoEvents();
							// The archivos row is written only after upweb reports success.
							if(milibreria.insertaregistro("insert into archivos(vinnumber,tipo_doc,name_file,nick) VALUES('" + sqltexto(rfc.Text) + "','" + sqltexto(tipodoc) + "','" + sqltexto(s) + "','" + sqltexto(milibreria.NickUser) +"')")!="OK")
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

		//---------------------------------------------------------------
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Uploads under the medico type, then reloads the list so the new file appears.
			arriba("| *.pdf | *.xmlx | *.docx",false,"medico");
			milibreria.llenargrid(gridlic,"select * from archivos where vinnumber='" + sqltexto(rfc.Text) + "' and tipo_doc='medico'");
		}


		//---------------------------------------------------------------
		private void gridlicencias_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// EditedFormattedValue yields each cell's displayed text, which the pickers then
			// parse.
			rfc.Text=gridlicencias.CurrentRow.Cells["rfc"].EditedFormattedValue.ToString();
			nolic.Text=gridlicencias.CurrentRow.Cells["aptono"].EditedFormattedValue.ToString();
			dateexamen.Text=gridlicencias.CurrentRow.Cells["dateexamen"].EditedFormattedValue.ToString();
			dateinicia.Text=gridlicencias.CurrentRow.Cells["dateini"].EditedFormattedValue.ToString();
			datehasta.Text=gridlicencias.CurrentRow.Cells["datefin"].EditedFormattedValue.ToString();


		}
		//---------------------------------------------------------------
		private void gridlic_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex<0)
				return;
			// Acts only for the Descarga button column and only while gridlic shows archivos rows;
			// the expiry list has no name_file column, so clicks on it do nothing.
			if (gridlic.Columns[e.ColumnIndex].Name == "Seleccionar" && gridlic.Columns.Contains("name_file"))
			{
				// Shows the busy image and locks the form until the download finishes or fails.
				ocupado.Image=global::test2.Properties.Resources.loader_white; 
				ocupado.Refresh();


				this.Enabled=false;
				

				string downpath;
				string localpath;
				System.Net.FtpWebRequest ftpRequest=null;


				localpath = "";
				downpath = @"c:\EvsaRel";
				 
				#region download
				{
					if (!Directory.Exists(downpath))
					{
							Directory.CreateDirectory(downpath);
					}
					#region change file name	
				{
							
						
						string t = gridlic.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
						string m = gridlic.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();

						string carpetaemp = @"c:\EvsaRel\" + t;
						string carpetamed = carpetaemp + @"\" + "medico";
						// Rejects a vinnumber that leaves c:\EvsaRel, or a name_file that leaves
						// the medico folder; a name like ..\..\x.pdf resolves outside and is
						// refused.
						if (!rutadentro(@"c:\EvsaRel", carpetaemp) || !rutadentro(carpetamed, carpetamed + @"\" + m))
						{
							ocupado.Image=global::test2.Properties.Resources.HAPPY; 
							ocupado.Refresh();

							this.Enabled=true;

							MessageBox.Show("Cuidado el nombre del archivo no es valido");
							return;
						}
							
						// Creates the employee folder and then its medico subfolder, so the local
						// path mirrors the server layout.
						downpath = @"c:\EvsaRel\" + gridlic.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
						if (!Directory.Exists(downpath))
						{
								Directory.CreateDirectory(downpath);
						}
						downpath = @"c:\EvsaRel\" + t + @"\" + "medico";
						if (!Directory.Exists(downpath))
						{
								Directory.CreateDirectory(downpath);
						}
						localpath = downpath + @"\" + m;
						string fileName = localpath;


						 
						// The HTTP address is built from the same vinnumber and name_file cells as
						// the local path.
						string rutaHTTPServer = "http://www.evsarel.example/lema/DRIVERS/" 
							+ gridlic.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString()
							+ "/medico/"
							+gridlic.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();	
						WebClient webClient = new WebClient();
						try															
						{
							// Any download error restores the idle image and the form, then stops
							// before opening anything.
							webClient.DownloadFile(rutaHTTPServer,fileName);					
						}
						catch
						{
							ocupado.Image=global::test2.Properties.Resources.HAPPY; 
							ocupado.Refresh();

							this.Enabled=true;
							
							MessageBox.Show("Cuidado el archivo no se encuentra en el server");
							return;
						}
					}
					#endregion
					#region Explorador
					{
						System.Diagnostics.Process  etc;
						etc = new System.Diagnostics.Process();
						// Hands the downloaded path to Process.Start; Close releases the Process
						// object without ending what was started.
						etc.StartInfo.FileName=localpath; 
						etc.Start();
						etc.Close();
					}
					#endregion
				}
				#endregion
				
				// Restores the idle image and unlocks the form after a successful download.
				ocupado.Image=global::test2.Properties.Resources.HAPPY; 
				ocupado.Refresh();

				this.Enabled=true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer components container before the base Form releases its own
			// resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			menuStrip1 = new System.Windows.Forms.MenuStrip();
			salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			vencimientosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			reporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			contratoDeterminadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			altaYBajaEmpleadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ocupado = new System.Windows.Forms.PictureBox();
			modo = new System.Windows.Forms.Label();
			rfc = new System.Windows.Forms.Label();
			empleadosel = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			cboname = new System.Windows.Forms.ComboBox();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage7 = new System.Windows.Forms.TabPage();
			gridlicencias = new System.Windows.Forms.DataGridView();
			panel3 = new System.Windows.Forms.Panel();
			gridlic = new System.Windows.Forms.DataGridView();
			button4 = new System.Windows.Forms.Button();
			dateinicia = new DateTimePickerTexto();
			label19 = new System.Windows.Forms.Label();
			dateexamen = new DateTimePickerTexto();
			label18 = new System.Windows.Forms.Label();
			nolic = new System.Windows.Forms.TextBox();
			label15 = new System.Windows.Forms.Label();
			menuStrip7 = new System.Windows.Forms.MenuStrip();
			toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			datehasta = new DateTimePickerTexto();
			label1 = new System.Windows.Forms.Label();
			Seleccionar = new System.Windows.Forms.DataGridViewButtonColumn();
			Borrar = new System.Windows.Forms.DataGridViewButtonColumn();
			menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(ocupado)).BeginInit();
			tabControl1.SuspendLayout();
			tabPage7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridlicencias)).BeginInit();
			panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridlic)).BeginInit();
			menuStrip7.SuspendLayout();
			SuspendLayout();
			// 
			// menuStrip1
			// 
			menuStrip1.BackColor = System.Drawing.Color.Silver;
			menuStrip1.Font = new System.Drawing.Font("Segoe UI", 11F);
			menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { salirToolStripMenuItem, vencimientosToolStripMenuItem, reporteToolStripMenuItem });
			menuStrip1.Location = new System.Drawing.Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
			menuStrip1.Size = new System.Drawing.Size(1325, 33);
			menuStrip1.TabIndex = 119;
			menuStrip1.Text = "menuStrip1";
			// 
			// salirToolStripMenuItem
			// 
			salirToolStripMenuItem.Image = test2.Properties.Resources.EXIT;
			salirToolStripMenuItem.Name = "salirToolStripMenuItem";
			salirToolStripMenuItem.Size = new System.Drawing.Size(81, 29);
			salirToolStripMenuItem.Text = "Salir";
			salirToolStripMenuItem.Click += new System.EventHandler(salirToolStripMenuItem_Click);
			// 
			// vencimientosToolStripMenuItem
			// 
			vencimientosToolStripMenuItem.Name = "vencimientosToolStripMenuItem";
			vencimientosToolStripMenuItem.Size = new System.Drawing.Size(137, 29);
			vencimientosToolStripMenuItem.Text = "Vencimientos";
			vencimientosToolStripMenuItem.Click += new System.EventHandler(vencimientosToolStripMenuItem_Click);
			// 
			// reporteToolStripMenuItem
			// 
			reporteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { contratoDeterminadoToolStripMenuItem, altaYBajaEmpleadoToolStripMenuItem });
			reporteToolStripMenuItem.Name = "reporteToolStripMenuItem";
			reporteToolStripMenuItem.Size = new System.Drawing.Size(89, 29);
			reporteToolStripMenuItem.Text = "Reporte";
			// 
			// contratoDeterminadoToolStripMenuItem
			// 
			contratoDeterminadoToolStripMenuItem.Name = "contratoDeterminadoToolStripMenuItem";
			contratoDeterminadoToolStripMenuItem.Size = new System.Drawing.Size(279, 30);
			contratoDeterminadoToolStripMenuItem.Text = "Contrato Determinado";
			// 
			// altaYBajaEmpleadoToolStripMenuItem
			// 
			altaYBajaEmpleadoToolStripMenuItem.Name = "altaYBajaEmpleadoToolStripMenuItem";
			altaYBajaEmpleadoToolStripMenuItem.Size = new System.Drawing.Size(279, 30);
			altaYBajaEmpleadoToolStripMenuItem.Text = "Alta y Baja Empleado";
			// 
			// ocupado
			// 
			ocupado.Image = test2.Properties.Resources.HAPPY;
			ocupado.Location = new System.Drawing.Point(13, 47);
			ocupado.Margin = new System.Windows.Forms.Padding(4);
			ocupado.Name = "ocupado";
			ocupado.Size = new System.Drawing.Size(40, 32);
			ocupado.TabIndex = 181;
			ocupado.TabStop = false;
			// 
			// modo
			// 
			modo.AutoSize = true;
			modo.Location = new System.Drawing.Point(594, 83);
			modo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			modo.Name = "modo";
			modo.Size = new System.Drawing.Size(43, 17);
			modo.TabIndex = 184;
			modo.Text = "Modo";
			// 
			// rfc
			// 
			rfc.BackColor = System.Drawing.Color.Blue;
			rfc.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			rfc.Location = new System.Drawing.Point(1018, 111);
			rfc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			rfc.Name = "rfc";
			rfc.Size = new System.Drawing.Size(168, 28);
			rfc.TabIndex = 186;
			// 
			// empleadosel
			// 
			empleadosel.BackColor = System.Drawing.Color.Blue;
			empleadosel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			empleadosel.Location = new System.Drawing.Point(589, 111);
			empleadosel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			empleadosel.Name = "empleadosel";
			empleadosel.Size = new System.Drawing.Size(421, 28);
			empleadosel.TabIndex = 185;
			// 
			// label2
			// 
			label2.BackColor = System.Drawing.Color.Blue;
			label2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			label2.Location = new System.Drawing.Point(10, 83);
			label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(421, 28);
			label2.TabIndex = 182;
			label2.Text = "Empleado";
			// 
			// cboname
			// 
			cboname.AllowDrop = true;
			cboname.FormattingEnabled = true;
			cboname.Location = new System.Drawing.Point(14, 115);
			cboname.Margin = new System.Windows.Forms.Padding(4);
			cboname.Name = "cboname";
			cboname.Size = new System.Drawing.Size(415, 24);
			cboname.TabIndex = 183;
			cboname.Leave += new System.EventHandler(cboname_Leave);
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage7);
			tabControl1.Location = new System.Drawing.Point(14, 147);
			tabControl1.Margin = new System.Windows.Forms.Padding(4);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(1621, 638);
			tabControl1.TabIndex = 187;
			// 
			// tabPage7
			// 
			tabPage7.Controls.Add(gridlicencias);
			tabPage7.Controls.Add(panel3);
			tabPage7.Controls.Add(menuStrip7);
			tabPage7.Location = new System.Drawing.Point(4, 25);
			tabPage7.Name = "tabPage7";
			tabPage7.Size = new System.Drawing.Size(1613, 609);
			tabPage7.TabIndex = 7;
			tabPage7.Text = "Aptitud";
			tabPage7.UseVisualStyleBackColor = true;
			// 
			// gridlicencias
			// 
			gridlicencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			gridlicencias.Location = new System.Drawing.Point(9, 440);
			gridlicencias.Name = "gridlicencias";
			gridlicencias.RowTemplate.Height = 24;
			gridlicencias.Size = new System.Drawing.Size(963, 150);
			gridlicencias.TabIndex = 120;
			gridlicencias.CellClick += gridlicencias_CellClick;
			// 
			// panel3
			// 
			panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
			panel3.Controls.Add(datehasta);
			panel3.Controls.Add(label1);
			panel3.Controls.Add(gridlic);
			panel3.Controls.Add(button4);
			panel3.Controls.Add(dateinicia);
			panel3.Controls.Add(label19);
			panel3.Controls.Add(dateexamen);
			panel3.Controls.Add(label18);
			panel3.Controls.Add(nolic);
			panel3.Controls.Add(label15);
			panel3.Location = new System.Drawing.Point(9, 37);
			panel3.Margin = new System.Windows.Forms.Padding(4);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(1189, 306);
			panel3.TabIndex = 119;
			// 
			// gridlic
			// 
			gridlic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			gridlic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Seleccionar, Borrar });
			gridlic.Location = new System.Drawing.Point(29, 92);
			gridlic.Name = "gridlic";
			gridlic.RowTemplate.Height = 24;
			gridlic.Size = new System.Drawing.Size(1112, 150);
			gridlic.TabIndex = 98;
			gridlic.CellClick += gridlic_CellClick;
			// 
			// button4
			// 
			button4.Location = new System.Drawing.Point(981, 49);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(160, 26);
			button4.TabIndex = 97;
			button4.Text = "Upload Documentos";
			button4.UseVisualStyleBackColor = true;
			button4.Click += button4_Click;
			// 
			// dateinicia
			// 
			dateinicia.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dateinicia.Location = new System.Drawing.Point(379, 51);
			dateinicia.Margin = new System.Windows.Forms.Padding(4);
			dateinicia.Name = "dateinicia";
			dateinicia.Size = new System.Drawing.Size(162, 22);
			dateinicia.TabIndex = 94;
			// 
			// label19
			// 
			label19.BackColor = System.Drawing.Color.Blue;
			label19.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			label19.Location = new System.Drawing.Point(376, 17);
			label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(165, 28);
			label19.TabIndex = 93;
			label19.Text = "Fecha vigente";
			// 
			// dateexamen
			// 
			dateexamen.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dateexamen.Location = new System.Drawing.Point(206, 51);
			dateexamen.Margin = new System.Windows.Forms.Padding(4);
			dateexamen.Name = "dateexamen";
			dateexamen.Size = new System.Drawing.Size(162, 22);
			dateexamen.TabIndex = 92;
			// 
			// label18
			// 
			label18.BackColor = System.Drawing.Color.Blue;
			label18.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			label18.Location = new System.Drawing.Point(203, 17);
			label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(165, 28);
			label18.TabIndex = 89;
			label18.Text = "Fecha Examen";
			// 
			// nolic
			// 
			nolic.Location = new System.Drawing.Point(20, 50);
			nolic.MaxLength = 20;
			nolic.Name = "nolic";
			nolic.Size = new System.Drawing.Size(162, 22);
			nolic.TabIndex = 87;
			// 
			// label15
			// 
			label15.BackColor = System.Drawing.Color.Blue;
			label15.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			label15.Location = new System.Drawing.Point(17, 17);
			label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(165, 28);
			label15.TabIndex = 79;
			label15.Text = "No. Expediente";
			// 
			// menuStrip7
			// 
			menuStrip7.BackColor = System.Drawing.Color.DarkGray;
			menuStrip7.Font = new System.Drawing.Font("Segoe UI", 11F);
			menuStrip7.ImageScalingSize = new System.Drawing.Size(20, 20);
			menuStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem8, toolStripMenuItem9 });
			menuStrip7.Location = new System.Drawing.Point(0, 0);
			menuStrip7.Name = "menuStrip7";
			menuStrip7.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
			menuStrip7.Size = new System.Drawing.Size(1613, 33);
			menuStrip7.TabIndex = 115;
			menuStrip7.Text = "menuStrip7";
			// 
			// toolStripMenuItem8
			// 
			toolStripMenuItem8.Image = test2.Properties.Resources.CONSUL1;
			toolStripMenuItem8.Name = "toolStripMenuItem8";
			toolStripMenuItem8.Size = new System.Drawing.Size(123, 29);
			toolStripMenuItem8.Text = "Alta Docs";
			toolStripMenuItem8.Click += toolStripMenuItem8_Click;
			// 
			// toolStripMenuItem9
			// 
			toolStripMenuItem9.Image = test2.Properties.Resources._new;
			toolStripMenuItem9.Name = "toolStripMenuItem9";
			toolStripMenuItem9.Size = new System.Drawing.Size(102, 29);
			toolStripMenuItem9.Text = "Grabar";
			toolStripMenuItem9.Click += toolStripMenuItem9_Click;
			// 
			// datehasta
			// 
			datehasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			datehasta.Location = new System.Drawing.Point(552, 51);
			datehasta.Margin = new System.Windows.Forms.Padding(4);
			datehasta.Name = "datehasta";
			datehasta.Size = new System.Drawing.Size(162, 22);
			datehasta.TabIndex = 100;
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Blue;
			label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			label1.Location = new System.Drawing.Point(549, 17);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(165, 28);
			label1.TabIndex = 99;
			label1.Text = "Fecha hasta";
			// 
			// Seleccionar
			// 
			Seleccionar.HeaderText = "Descarga";
			Seleccionar.Name = "Seleccionar";
			// 
			// Borrar
			// 
			Borrar.HeaderText = "Borrar";
			Borrar.Name = "Borrar";
			// 
			// aptitudpsico
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(1325, 869);
			Controls.Add(tabControl1);
			Controls.Add(modo);
			Controls.Add(rfc);
			Controls.Add(empleadosel);
			Controls.Add(label2);
			Controls.Add(cboname);
			Controls.Add(ocupado);
			Controls.Add(menuStrip1);
			Name = "aptitudpsico";
			Text = "Aptitud Psicofisico";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(ocupado)).EndInit();
			tabControl1.ResumeLayout(false);
			tabPage7.ResumeLayout(false);
			tabPage7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gridlicencias)).EndInit();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gridlic)).EndInit();
			menuStrip7.ResumeLayout(false);
			menuStrip7.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
