/*
 * Builds a collections report in a new Excel workbook from invoice rows in the pedidos table and
 * their payment movements in mov_cobros. It also uploads supporting documents to an FTP server and
 * records them in the archivos table, downloads a stored receipt and opens it, and reads batches
 * of XML invoices into shared arrays for display. Database work goes through milibreria's
 * readdataset, insertaregistro and actualiza; most queries are built by concatenation with text
 * values passed through limpiasql, while the two carta porte handlers use SqlParameter. Uploads
 * run from arriba into upweb, and arriba must load elservidor and elpwdftp from pwd_ftp before
 * upweb reads them.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Web;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.ServiceModel; 
using System.Security.Authentication;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization.Json;
using System.Drawing;
using Excel=Microsoft.Office.Interop.Excel;
using System.Threading.Tasks;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ThoughtWorks.QRCode.Codec;
namespace test2
{
	public partial class cobranza : System.Windows.Forms.Form
	{
		/// <summary>
		/// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
		/// d'oro becomes d''oro. Null stays null, and C# concatenation turns it into an empty
		/// string, so with no client selected the filter becomes rfc=''.
		/// </summary>
		private static string limpiasql(string valor)
		{
			return valor==null ? null : valor.Replace("'","''");
		}

		private void Excel_cobranza(bool todo)
		{
			string dtini, dtfin;
			dtini=findini.Text;
			// checafechamex stores its converted result in milibreria.fechamex, so each check must
			// run just before fechamex is read; the second call overwrites the first result.
			milibreria.checafechamex(dtini);
			dtini=milibreria.fechamex;
			dtfin=findfin.Text;
			milibreria.checafechamex(dtfin);
			dtfin=milibreria.fechamex;
			string julio; 
			System.Data.DataTable midt= new System.Data.DataTable();
			julio="";
			if (todo==false)
			{
				if (checkBox5.Checked==true) 
					julio="SELECT DISTINCT nofactura FROM pedidos where usuario='"+milibreria.Usuario+"' and tipo='F' and fechafactura>='"+dtini+"' and fechafactura<='"+dtfin+"' order by nofactura";
				else
					julio="SELECT DISTINCT nofactura FROM pedidos where usuario='"+milibreria.Usuario+"' and tipo='F' and fechafactura>='"+dtini+"' and fechafactura<='"+dtfin+"' and rfc='"+limpiasql(cbocli.SelectedValue?.ToString())+"' order by nofactura";
				// On an empty result the method returns before Excel is started, so no workbook is
				// created.
				midt=milibreria.readdataset(julio,"pedidos");
				if (midt.Rows.Count==0) 
				{
					MessageBox.Show("no hay informacion con las fechas solicitadas");
					midt.Dispose();
					return;
				}
			}
			else
			{
				if (checkBox5.Checked==true)
					julio="SELECT DISTINCT nofactura FROM pedidos where usuario='"+milibreria.Usuario+"' and tipo='F' and fechafactura>='"+dtini+"' and fechafactura<='"+dtfin+"' and precio2>pago order by nofactura";
				else
					julio="SELECT DISTINCT nofactura FROM pedidos where usuario='"+milibreria.Usuario+"' and tipo='F' and fechafactura>='"+dtini+"' and fechafactura<='"+dtfin+"' and rfc='"+limpiasql(cbocli.SelectedValue?.ToString())+"'  and precio2>pago order by nofactura";
				midt=milibreria.readdataset(julio,"pedidos");
				if (midt.Rows.Count==0) 
				{
					MessageBox.Show("no hay informacion con las fechas solicitadas");
					midt.Dispose();
					return;
				}
			}

			// The form stays disabled while rows are written and is re-enabled only after the
			// totals row.
			this.Enabled=false;	
			Excel.Application m_app;
			//-------------------------
			m_app = new Excel.Application();
			object missing = System.Reflection.Missing.Value;
			// The workbook is made visible and is never saved or closed here, so the user sees the
			// rows as they are filled and keeps the result open in Excel.
			m_app.Visible=true;
			Excel.Workbook m_book= m_app.Workbooks.Add(missing);
			//--------------------------------------------
			Excel.Worksheet m_sheet;
			m_sheet=m_book.Sheets.Add(missing,missing,missing,missing);
			DateTime qhoy=DateTime.Now;
			double thenum=0; 	
			// Layout: title in D1, the current timestamp in A1, headers on row 3, and data from
			// row 4 onward, tracked by renmat.
			m_sheet.Cells[1,4]="COBRANZA ";

			m_sheet.Cells[1,1]=qhoy;
			m_sheet.Cells[3,1]="No";
			m_sheet.Cells[3,2]="Cliente";
			m_sheet.Cells[3,3]="Factura";
			m_sheet.Cells[3,4]="Fecha";
			m_sheet.Cells[3,5]="Monto";
			m_sheet.Cells[3,6]="Pago";
			m_sheet.Cells[3,7]="Modo";
			m_sheet.Cells[3,8]="Metodo Pago";
			m_sheet.Cells[3,9]="Saldo";
			m_sheet.Cells[3,10]="Serie";
			m_sheet.Cells[3,11]="Cantidad";
			m_sheet.Cells[3,12]="Descripcion";
			m_sheet.Cells[3,13]="No. Complemento";
			m_sheet.Cells[3,14]="Moneda";
			m_sheet.Cells[3,15]="Fecha Pago";
			m_sheet.Cells[3,16]="Monto";
			m_sheet.Cells[3,17]="Poliza";
			m_sheet.Cells[3,18]="Forma";
			m_sheet.Cells[3,19]="Referencia";
			m_sheet.Cells[3,20]="IVA TRASLADADO";
			m_sheet.Cells[3,21]="IVA RETENIDO";
			m_sheet.Cells[3,22]="ISR RETENIDO";

			// thenum1 holds the balance of the current invoice and thenum2 the running sum of
			// balances that ends up in the totals row, column 9.
			double thenum1=0;
			double thenum2=0;

			int renmat=4;
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			
			// Each distinct invoice number is read again in full, but only its first pedidos row
			// is written, so an invoice with several lines shows the cantidad and descripcion of
			// its first line only.
			for (int j=0;j<midt.Rows.Count;j++)
			{
				dt=milibreria.readdataset("SELECT * FROM pedidos where usuario='"+milibreria.Usuario+"' and nofactura="+midt.Rows[j]["nofactura"].ToString(),"pedidos");
				double factura=milibreria.retornanumero(dt.Rows[0]["nofactura"].ToString());
				thenum=milibreria.retornanumero(dt.Rows[0]["nocliente"].ToString());
				m_sheet.Cells[renmat,1]=dt.Rows[0]["nocliente"].ToString();
				m_sheet.Cells[renmat,2]=dt.Rows[0]["nombrecliente"].ToString();
				// Balance is precio2 minus pago. For example, precio2 1160 and pago 500 give
				// thenum1 = 660, and thenum2 grows by 660.
				thenum2=thenum2+milibreria.retornanumero(dt.Rows[0]["precio2"].ToString())-milibreria.retornanumero(dt.Rows[0]["pago"].ToString());
				thenum1=milibreria.retornanumero(dt.Rows[0]["precio2"].ToString())-milibreria.retornanumero(dt.Rows[0]["pago"].ToString());	
				m_sheet.Cells[renmat,3]=dt.Rows[0]["nofactura"].ToString();
				// Only the first 10 characters of the stored date text are converted, which drops
				// any time part. Text shorter than 10 characters makes Substring throw.
				DateTime qfecha=Convert.ToDateTime(dt.Rows[0]["fechafactura"].ToString().Substring(0,10));
				int mes=qfecha.Month;
				
				int dia=qfecha.Day;
				int yearfac=qfecha.Year;
				// The date is rebuilt as day/month/year with the month text from traeelmes. Day 5
				// of month 3 gives "5/" + traeelmes(3) + "/" followed by the year.
				string fechafactura=dia.ToString()+"/"+traeelmes(mes)+"/"+yearfac.ToString();
				m_sheet.Cells[renmat,4]=fechafactura; //toma lastring
				
				
				// The N format writes text with group separators and two decimals in the current
				// culture, e.g. 1160 becomes "1,160.00" under en-US.
				m_sheet.Cells[renmat,5]=string.Format("{0:N}",milibreria.retornanumero(dt.Rows[0]["precio2"].ToString()));
				m_sheet.Cells[renmat,6]=string.Format("{0:N}",milibreria.retornanumero(dt.Rows[0]["pago"].ToString()));
				m_sheet.Cells[renmat,7]=dt.Rows[0]["tipo"].ToString();
				m_sheet.Cells[renmat,8]=dt.Rows[0]["metodopago"].ToString();
				m_sheet.Cells[renmat,9]=string.Format("{0:N}",thenum1);
				m_sheet.Cells[renmat,10]=dt.Rows[0]["seriefac"].ToString();
				m_sheet.Cells[renmat,11]=dt.Rows[0]["cantidad"].ToString();
				m_sheet.Cells[renmat,12]=dt.Rows[0]["descripcion"].ToString();
				
				m_sheet.Cells[renmat,14]=dt.Rows[0]["moneda"].ToString();
				// IVA trasladado is computed here rather than read: iva times precio1. For
				// example, 0.16 times 1000 gives "160".
				m_sheet.Cells[renmat,20]=(milibreria.retornanumero(dt.Rows[0]["iva"].ToString())*milibreria.retornanumero(dt.Rows[0]["precio1"].ToString())).ToString();
				m_sheet.Cells[renmat,21]=dt.Rows[0]["ivaretenido"].ToString();
				m_sheet.Cells[renmat,22]=dt.Rows[0]["isr"].ToString();
				//*****************************************************************************
				dt2=milibreria.readdataset("select * from mov_cobros where usuario='"+milibreria.Usuario+"' and nofactura="+dt.Rows[0]["nofactura"].ToString()+" and serie='"+dt.Rows[0]["seriefac"].ToString()+"'","mov_cobros");
				// The first payment shares the invoice's row, and each further payment goes on its
				// own row below it with only columns 13 and 15 to 19 filled. Trace: an invoice on
				// row 4 with two payments writes payments on rows 4 and 5, leaves renmat at 6, and
				// the step after the loop moves it to 7, so row 6 stays blank.
				for (int jj=0;jj<dt2.Rows.Count;jj++)
				{
					m_sheet.Cells[renmat,13]=dt2.Rows[jj]["pedido"].ToString();
					m_sheet.Cells[renmat,15]=string.Format("{0:ddd, MMM d, yyyy}",Convert.ToDateTime(dt2.Rows[jj]["fecha"].ToString())); 
					m_sheet.Cells[renmat,16]=dt2.Rows[jj]["cobro"].ToString();
					m_sheet.Cells[renmat,17]=dt2.Rows[jj]["nopoliza"].ToString();
					m_sheet.Cells[renmat,18]=dt2.Rows[jj]["formapago"].ToString();
					m_sheet.Cells[renmat,19]=dt2.Rows[jj]["referencia"].ToString();
					renmat++;
				}				
				// This extra step separates invoices that had payments by one blank row. An
				// invoice with no payments is followed directly by the next invoice.
				renmat++;
			}
			// The totals row only fills column 9, with thenum2 in plain ToString form rather than
			// the N format used for the other amounts.
			m_sheet.Cells[renmat,1]="Totales";
			m_sheet.Cells[renmat,2]="";
			m_sheet.Cells[renmat,3]="";
			m_sheet.Cells[renmat,4]="";
			m_sheet.Cells[renmat,5]="";
			m_sheet.Cells[renmat,6]="";
			m_sheet.Cells[renmat,7]="";
			m_sheet.Cells[renmat,8]="";
			m_sheet.Cells[renmat,9]=thenum2.ToString();
			this.Enabled=true;
		}

		/// <summary>
		/// Passes false, so the report includes invoices whether or not they are fully paid.
		/// </summary>
		private void todoAunCobradoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Excel_cobranza(false);
		}

		private void reporteComplementoFacturasToolStripMenuItem_Click(object sender, System.EventArgs e)
		{

		}

		private void button20_Click(object sender, System.EventArgs e)
		{
			// Inserts one carta porte record built from the first row of dtcp, which must have at
			// least one row. ubicacion is fixed to 'Origen' and paisorigen to 'MEX'. Values go in
			// as strings, and a DBNull cell becomes an empty string through ToString.
			milibreria.insertaregistro("insert into OyDCartaPorte(factura, kmorigen , dirorigen , rfcrorigen ,ubicacion , calleorigen , cporigen , colorigen ,edocolonia , munorigen , numorigen , intorigen ,paisorigen , reforigen , kmdestino ,dirdestino ,rfcrdestino , calledestino , cpdestino , coldestino ,edocoldest, mundestino, numdestino, intdestino, paisdestino, refdestino)  values (@factura,@kmorigen,@dirorigen,@rfcrorigen,'Origen',@calleorigen,@cporigen,@colorigen,@edocolonia,@munorigen,@numorigen,@intorigen,'MEX',@reforigen,@kmdestino,@dirdestino,@rfcrdestino,@calledestino,@cpdestino,@coldestino,@edocoldest,@mundestino,@numdestino,@intdestino,@paisdestino,@refdestino)", new SqlParameter("@factura", dtcp.Rows[0]["factura"].ToString()), new SqlParameter("@kmorigen", dtcp.Rows[0]["kmorigen"].ToString()), new SqlParameter("@dirorigen", dtcp.Rows[0]["dirorigen"].ToString()), new SqlParameter("@rfcrorigen", dtcp.Rows[0]["rfcrorigen"].ToString()), new SqlParameter("@calleorigen", dtcp.Rows[0]["calleorigen"].ToString()), new SqlParameter("@cporigen", dtcp.Rows[0]["cporigen"].ToString()), new SqlParameter("@colorigen", dtcp.Rows[0]["colorigen"].ToString()), new SqlParameter("@edocolonia", dtcp.Rows[0]["edocolonia"].ToString()), new SqlParameter("@munorigen", dtcp.Rows[0]["munorigen"].ToString()), new SqlParameter("@numorigen", dtcp.Rows[0]["numorigen"].ToString()), new SqlParameter("@intorigen", dtcp.Rows[0]["intorigen"].ToString()), new SqlParameter("@reforigen", dtcp.Rows[0]["reforigen"].ToString()), new SqlParameter("@kmdestino", dtcp.Rows[0]["kmdestino"].ToString()), new SqlParameter("@dirdestino", dtcp.Rows[0]["dirdestino"].ToString()), new SqlParameter("@rfcrdestino", dtcp.Rows[0]["rfcrdestino"].ToString()), new SqlParameter("@calledestino", dtcp.Rows[0]["calledestino"].ToString()), new SqlParameter("@cpdestino", dtcp.Rows[0]["cpdestino"].ToString()), new SqlParameter("@coldestino", dtcp.Rows[0]["coldestino"].ToString()), new SqlParameter("@edocoldest", dtcp.Rows[0]["edocoldest"].ToString()), new SqlParameter("@mundestino", dtcp.Rows[0]["mundestino"].ToString()), new SqlParameter("@numdestino", dtcp.Rows[0]["numdestino"].ToString()), new SqlParameter("@intdestino", dtcp.Rows[0]["intdestino"].ToString()), new SqlParameter("@paisdestino", dtcp.Rows[0]["paisdestino"].ToString()), new SqlParameter("@refdestino", dtcp.Rows[0]["refdestino"].ToString()));
			
		}

		/// <summary>
		/// Copies origin and destination data from OyDCartaPorte into dirc_origen_destino for
		/// records whose id is greater than the number entered, with 71 offered as the default. An
		/// entering value of 71 processes ids 72 and up.
		/// </summary>
		private void button21_Click_1(object sender, System.EventArgs e)
		{
			DataTable dt= new DataTable();
			DataTable dt2= new DataTable();
			string qinsert;
			qinsert="";
			string micliente="71";
			string midesde="";
			if (milibreria.InputBox("CUIDADO","Apartir de que registro anexas a rigenes y destinos?",ref micliente,false)== System.Windows.Forms.DialogResult.OK) 
			{
				dt=milibreria.readdataset("select * from OyDCartaPorte where id>"+milibreria.retornaentero(micliente).ToString(),"");
				for  (int i=0;i<dt.Rows.Count;i++)
				{
					midesde=dt.Rows[i]["dirorigen"].ToString();
					// A row is skipped when dirc_origen_destino already has the same origin name
					// (o_name) with the same distance (distrec) as the integer form of kmorigen,
					// so rerunning with the same starting id adds no duplicates for those pairs.
					dt2= milibreria.readdataset("select * from dirc_origen_destino where o_name='"+limpiasql(midesde)+"' and distrec="+milibreria.retornaentero(dt.Rows[i]["kmorigen"].ToString()).ToString(),"");
					if (dt2.Rows.Count==0) 
					{
						// Mapping worth noting: kmorigen goes to distrec, kmdestino to distrecret,
						// reforigen to solicitante, and the colonia values are written both as
						// name and as code. The remaining columns get fixed values.
						qinsert="insert into dirc_origen_destino(rfc , o_name ,o_dir ,o_num , o_rfc , o_colonia , o_pais , o_cp , o_edo , o_muni , d_rfc , d_name , d_dir , d_num , d_colonia ,d_pais , d_cp , d_edo , d_muni,nick,o_codecol , d_codecol,distrec, distrecret, solicitante,custodio,internacional,redondo,segmento,ejecutivo ) values (@rfcrorigen,@dirorigen,@calleorigen,@numorigen,@rfcrorigen,@colorigen,'MEX',@cporigen,@edocolonia,@munorigen,@rfcrdestino,@dirdestino,@calledestino,@numdestino,@coldestino,'MEX',@cpdestino,@edocoldest,@mundestino,'capturista',@colorigen,@coldestino,@kmorigen,@kmdestino,@reforigen,'0','NO','NO','CAJA','ejecutivo@transportes.example')";
						milibreria.insertaregistro(qinsert, new SqlParameter("@rfcrorigen", dt.Rows[i]["rfcrorigen"].ToString()), new SqlParameter("@dirorigen", dt.Rows[i]["dirorigen"].ToString()), new SqlParameter("@calleorigen", dt.Rows[i]["calleorigen"].ToString()), new SqlParameter("@numorigen", dt.Rows[i]["numorigen"].ToString()), new SqlParameter("@colorigen", dt.Rows[i]["colorigen"].ToString()), new SqlParameter("@cporigen", dt.Rows[i]["cporigen"].ToString()), new SqlParameter("@edocolonia", dt.Rows[i]["edocolonia"].ToString()), new SqlParameter("@munorigen", dt.Rows[i]["munorigen"].ToString()), new SqlParameter("@rfcrdestino", dt.Rows[i]["rfcrdestino"].ToString()), new SqlParameter("@dirdestino", dt.Rows[i]["dirdestino"].ToString()), new SqlParameter("@calledestino", dt.Rows[i]["calledestino"].ToString()), new SqlParameter("@numdestino", dt.Rows[i]["numdestino"].ToString()), new SqlParameter("@coldestino", dt.Rows[i]["coldestino"].ToString()), new SqlParameter("@cpdestino", dt.Rows[i]["cpdestino"].ToString()), new SqlParameter("@edocoldest", dt.Rows[i]["edocoldest"].ToString()), new SqlParameter("@mundestino", dt.Rows[i]["mundestino"].ToString()), new SqlParameter("@kmorigen", dt.Rows[i]["kmorigen"].ToString()), new SqlParameter("@kmdestino", dt.Rows[i]["kmdestino"].ToString()), new SqlParameter("@reforigen", dt.Rows[i]["reforigen"].ToString()));
					}
				}
			}
		}

		/// <summary>
		/// Resets the collections view: clears dtcobros and unbinds gridtodas, reloads clients
		/// between desactiva and activa, shows panel6, hides the other group boxes, and clears
		/// fecdeposito.
		/// </summary>
		private void facturasTimbradasToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			
			dtcobros.Clear();
			gridtodas.DataSource=null;
			desactiva();
			groupBox10.Visible=false;
			refrescaclientes(true);
		
			groupBox8.Visible=false;
			panel6.Visible=true;
			
			activa();
			fecdeposito.Text="";
			
			groupBox4.Visible=false;
		
			

		}

		

		private void ayudaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Shows the help panel and registers the text helpProvider1 displays for three input
			// controls.
			panel4.Visible=true;
			helpProvider1.SetHelpString(this.textBox1, "Enter your Name");
				helpProvider1.SetHelpString(this.textBox16, "Enter your Age");
				helpProvider1.SetHelpString(this.dateTimePicker1, "Pich date for giving test");

			
			
			
		}
		/// <summary>
		/// Works in three steps against the server in elservidor: create the folder for vin, then a
		/// subfolder named after qfactura.Text, then upload the local file namefile under the name
		/// archivo. Errors from the two folder steps are ignored so an upload can go into folders
		/// that already exist.
		/// </summary>
		private bool upweb(byte[] qbyte,string vin,string namefile,string archivo,string tipodocumento)
		{
			FtpWebRequest reqFTP = null;
			Stream ftpStream;
			string uri;
			uri = string.Format("ftp://{0}", elservidor);
			FileInfo fileInf;
			bool elstatus=true;

			try
			{
				uri =uri+"/portal.example/wwwroot/docs/"+vin;
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
				reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
				reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
				reqFTP.UseBinary = true;
				reqFTP.Credentials = new NetworkCredential("ftpuser",elpwdftp);
				Application.DoEvents();
				FtpWebResponse response3 = (FtpWebResponse)reqFTP.GetResponse();
				ftpStream = response3.GetResponseStream();
			}
			catch (Exception ex)
			{
				//probablemente el directorio ya esta creado
			}
			try
			{
				uri = uri+"/"+qfactura.Text+"/";
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
				reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
				reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
				reqFTP.UseBinary = true;
				reqFTP.Credentials = new NetworkCredential("ftpuser",elpwdftp);
				Application.DoEvents();
				FtpWebResponse response3 = (FtpWebResponse)reqFTP.GetResponse();
				response3 = (FtpWebResponse)reqFTP.GetResponse();
				ftpStream = response3.GetResponseStream();
				ftpStream.Close();
				response3.Close();
			}
			catch (Exception ex)
			{
			}

			// When namefile does not exist locally nothing is sent and elstatus stays true.
			if (File.Exists(namefile))
			{
				Application.DoEvents();
				uri = uri+"/"+archivo;
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(uri));
				reqFTP.Credentials = new NetworkCredential("ftpuser",elpwdftp);
				reqFTP.KeepAlive = false;
				reqFTP.UseBinary = true;
				fileInf =new FileInfo(namefile);
				// ContentLength is taken from the file size before the request stream is opened.
				reqFTP.ContentLength =fileInf.Length;
				reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
    
				// The file is copied in 16 KB chunks until Read returns 0. For example, a
				// 40,000-byte file goes as 16384, 16384 and 7232 bytes.
				int buffLength = 16384; //16 KB
				byte[] buff = new byte[buffLength];
				Application.DoEvents();
				FileStream fs=fileInf.OpenRead();
				try
				{	
					
					Stream strm = reqFTP.GetRequestStream();
					int contentLen;    
					contentLen = fs.Read (buff, 0, buffLength);
					while (contentLen !=0)
					{
					strm.Write (buff, 0, contentLen);
					contentLen = fs.Read (buff, 0, buffLength);
					}
					strm.Close();
					fs.Close();

					MessageBox.Show("informacion almacenada...");
				}
				catch (Exception ex)
				{
					// Any failure while opening or writing the request stream makes the method
					// return false, and arriba then reports that the file was not transmitted.
					elstatus=false;
				}
			}// file exist

			return elstatus;

		}
		private void arriba(string qwildcard,bool todo,string tipodoc)
		{
			OpenFileDialog d = new OpenFileDialog();
			d.Multiselect=todo;
			d.ShowDialog();

			string s;
			 

			this.Enabled=false;
			int conta=0;
			
			string source;
			source="";
			
			DataTable dt= new DataTable();
			
			Application.DoEvents();	
			// FTP settings come from the first row of pwd_ftp and are stored in the form fields
			// elpwdftp and elservidor that upweb reads. Without a row the method re-enables the
			// form and stops.
			dt=milibreria.readdataset("Select * from pwd_ftp","pwd_ftp");
			if (dt.Rows.Count==0)
			{
				MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
				dt.Dispose();
				this.Enabled=true;
			}
			else
			{
				elpwdftp=dt.Rows[0]["elpwd"].ToString();
				elservidor=dt.Rows[0]["servidor"].ToString();
				dt.Dispose();
				// conta walks FileNames in step with SafeFileNames, so source is the full local
				// path while s is only the file name used on the server and in archivos.
				foreach (string eljpg in d.SafeFileNames)
				{
					s=eljpg.ToString();
					if (s!=null)
					{
						source=d.FileNames[conta].ToString();
						Application.DoEvents();
					//********************************************************************************
						dt=milibreria.readdataset("select * from archivos where id_factura='"+limpiasql(qfactura.Text)+"' and tipo_doc='"+limpiasql(tipodoc)+"' and name_file='"+limpiasql(s)+"'","archivos");
						if (dt.Rows.Count==0)
						{
							byte[] eninfo=File.ReadAllBytes(source);
							Application.DoEvents();
							
							// Files go under the Comprobantes folder, in a subfolder per invoice.
							// This is the same remote path button29 later downloads from.
							if (upweb(eninfo, "Comprobantes",source,s,tipodoc)==true)
							{
								Application.DoEvents();
								// insertaregistro reports success with the string "OK". Any other
								// result means the upload reached the server but was not recorded.
								if (milibreria.insertaregistro("insert into archivos(tipo_doc,name_file,nick,id_factura) VALUES('"+limpiasql(tipodoc)+"','"+limpiasql(s)+"','"+limpiasql(milibreria.NickUser)+"','"+limpiasql(qfactura.Text)+"')")!="OK")
								{
									milibreria.mensajeerror("CUIDADO","El archivo no fue almacenado..");
								}
								else
								{
									// After recording, the invoice's planeacion_rutas row gets the
									// current time in fecha_cxc and acusecxc is set to
									// 'Presentado'.
									bool actual=milibreria.actualiza("update planeacion_rutas set fecha_cxc='"+string.Format("{0:MM/dd/yyyy HH:mm:ss }",DateTime.Now)+"', acusecxc='Presentado'  where nofactura="+milibreria.retornaentero(qfactura.Text).ToString(),"planeacion_rutas");
									if (actual)
									{
									}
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
					conta++;
				}
			
			this.Enabled=true;
				
		}
		}

		private void button25_Click(object sender, System.EventArgs e)
		{

		}
	/// <summary>
	/// For each grid row except the last, looks up the first Evidencia file of the invoice, stores
	/// its vinnumber and name_file in svin and sname, and runs downmifile on a task. Awaiting each
	/// task before the next row means one download runs at a time with those fields set for one
	/// invoice. As async void, the method returns to its caller at the first await and its
	/// exceptions cannot be observed by the caller.
	/// </summary>
	public async void  continuadownload()
			{
					
				for (int i=0;i<gridcobra.Rows.Count-1;i++)
					{
					
					string  sfac=gridcobra.Rows[i].Cells["nofactura"].Value.ToString();
					qfactura.Text=sfac;
					//busca la evidencia para esta factura
					string laevidencia="select * from archivos where tipo_doc='Evidencia' and id_factura="+milibreria.retornaentero(sfac).ToString();
					System.Data.DataTable dtevi= new DataTable();
					
					Application.DoEvents();
					dtevi=milibreria.readdataset(laevidencia,laevidencia);
					if (dtevi.Rows.Count>0)
					{
						svin=dtevi.Rows[0]["vinnumber"].ToString();
						sname=dtevi.Rows[0]["name_file"].ToString();
						muestra();
						Task otask = new Task(downmifile);
						otask.Start();
						await otask;
						cierras();
					}
				}
			}
		/// <summary>
		/// Same loop as continuadownload but without the archivos lookup: it sets qfactura.Text for
		/// each row and runs downlasfacturas, one invoice at a time.
		/// </summary>
		public async void  continuadownload2()
			{
					
				for (int i=0;i<gridcobra.Rows.Count-1;i++)
				{
					
					string  sfac=gridcobra.Rows[i].Cells["nofactura"].Value.ToString();
					qfactura.Text=sfac;
					muestra();
					Task otask = new Task(downlasfacturas);
					otask.Start();
					await otask;
					cierras();
						
				}
			}
		/// <summary>
		/// Runs only when milibreria.upxml is "SI". Each prompt answered OK starts one download
		/// loop, and pdia is shared by both prompts. Because continuadownload returns at its first
		/// await, the second prompt can appear while evidence downloads are still running.
		/// </summary>
		private void descargarFacturasPorFechaYClienteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (milibreria.upxml=="SI")
				{
				//descarga
				string pdia="";	
				if (milibreria.InputBox("Descarga Todas las Evidencias por periodo","SI",ref pdia,false)== System.Windows.Forms.DialogResult.OK)
					{
						continuadownload();
					}
				//descarga
				if (milibreria.InputBox("Descarga Facturas","SI",ref pdia,false)== System.Windows.Forms.DialogResult.OK)
					{
						continuadownload2();
					}
				}



		}
	
		private void button29_Click(object sender, System.EventArgs e)
		{
			// Creates the local folder tree for receipts if it is missing; the download lands in a
			// subfolder named after the invoice.
			string eldir="c:\\galbelix\\facturas\\";
			
		    
			if (!System.IO.Directory.Exists(eldir))
			{
				
				System.IO.Directory.CreateDirectory(eldir);
			}

			string theobrero;

			theobrero=eldir+"Comprobante";
			if (!System.IO.Directory.Exists(theobrero))
			{
				System.IO.Directory.CreateDirectory(theobrero);
			}
			
			

			System.Data.DataTable dt= new System.Data.DataTable();
			// Only the first Comprobante row found for the invoice is downloaded and opened.
			dt=milibreria.readdataset("select * from archivos where id_factura='"+limpiasql(qfactura.Text)+"' and tipo_doc='Comprobante'","archivos");
			if (dt.Rows.Count==0)
			{
				milibreria.mensajeerror("CUIDADO","NO HAY COMPROBANTES DE ESA FACTURA");
				dt.Dispose();
				return;
			}

			string carpeta=theobrero+"\\"+qfactura.Text+"\\";
			
	
			string dir="/portal.example/wwwroot/docs/Comprobantes/"+qfactura.Text+"/";
			// When DisplayFileFromServer returns true, the downloaded file is started as a
			// process, which opens it with the program associated with its file type. elpath
			// points to the same file as carpeta plus the file name.
			if (DisplayFileFromServer("ftp://files.example","ftpuser","<FTP_PASSWORD>",carpeta,dir,dt.Rows[0]["name_file"].ToString())==true)
			{
				Process p1 =new Process(); 
				string elpath;
				elpath=eldir;
				elpath=eldir+"Comprobante\\"+qfactura.Text+"\\"+dt.Rows[0]["name_file"].ToString();
					
				

				p1.StartInfo.FileName=elpath; 
				p1.Start();
				p1.Close();
			}
			
			
	
			

			// These steps run whether or not the download worked, so the panel is always hidden
			// and the form re-enabled here.
			groupBox3.Visible=false;
			ocupado.Image=test2.Properties.Resources.HAPPY;
			ocupado.Refresh();
			this.Enabled=true;
		}

		private void button24_Click(object sender, System.EventArgs e)
		{
			// Shows the panel holding the upload-date, authorization-date and receipt buttons at a
			// fixed size.
			groupBox3.Visible=true;
			groupBox3.Size=new System.Drawing.Size(866,461);

		}

		private void button26_Click(object sender, System.EventArgs e)
		{
			
			// Writes fechaup as MM/dd/yyyy on every pedidos row of the invoice. Text that
			// Convert.ToDateTime cannot parse throws before any update.
			milibreria.actualiza("update pedidos set fecha_upload='"+string.Format("{0:MM/dd/yyyy}",Convert.ToDateTime(fechaup.Text))+"' where nofactura="+milibreria.retornaentero(qfactura.Text).ToString(),"");
			groupBox3.Visible=false;
		}

		private void verCanceladasToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Shows the cancelled-invoices panel at a fixed position and size. button25_Click_1
			// hides it again.
			groupBox6.Visible=true;
			groupBox6.Location=new System.Drawing.Point(50,31);
			groupBox6.Size=new System.Drawing.Size(1049,320);
		}

		private void button25_Click_1(object sender, System.EventArgs e)
		{
			groupBox6.Visible=false;
		}

		private void gridcancelados_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// RowIndex >= 0 ignores clicks on the header row, and only column 0 triggers the
			// cancellation prompt.
			if (e.RowIndex>=0)
			{
				if (e.ColumnIndex==0)
				{
					string micap;
					micap="";
					if (milibreria.InputBox("Cancelar","Cancelar la factura solo en el programa no en SAT ",ref micap,true)== System.Windows.Forms.DialogResult.OK) 
					{
						string cualfactura=gridcancelados.CurrentRow.Cells["factura"].EditedFormattedValue.ToString();
						// Marks every pedidos row of the invoice with tipo 'B' and timbrado 'C'.
						// Nothing here contacts any external service.
						milibreria.actualiza("update pedidos set tipo='B',timbrado='C' where nofactura="+milibreria.retornaentero(cualfactura).ToString(),"");
						milibreria.mensajeerror("Cancelacion","factura cancelada...");
					}
				}
			}
		}

		private void button27_Click(object sender, System.EventArgs e)
		{
			
			// Same pattern as button26_Click, storing fecha_autoriza in fecha_autorizada.
			milibreria.actualiza("update pedidos set fecha_autorizada='"+string.Format("{0:MM/dd/yyyy}",Convert.ToDateTime(fecha_autoriza.Text))+"' where nofactura="+milibreria.retornaentero(qfactura.Text).ToString(),"");
			groupBox3.Visible=false;
		}

		/// <summary>
		/// Reads a batch of XML invoices chosen by the user and lists a one-line summary per file.
		/// The form is disabled at the start and re-enabled on both the rejection path and the
		/// normal path; a cancelled dialog gives zero files and still ends re-enabled.
		/// </summary>
		private void lecturaXMLCanceladasToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Enabled=false;
			pushcombo();
			OpenFileDialog f = new OpenFileDialog();
			f.Filter="Xml|*.xml";
			f.Multiselect=true;
			f.ShowDialog();
			string file;
			int i=0;
			
			//***************************************

		//*************************,
		numren=1;
			// The collections ending in 2, ImpuestosLocalesMto and SumaIva are reset once per
			// batch, while the ones reset inside the loop start fresh for each file.
			FCantidad2 = new System.Collections.ArrayList();	
			Funidad2 = new System.Collections.ArrayList();
			Fdescripcion2 = new System.Collections.ArrayList();
			FCantidad2 = new System.Collections.ArrayList();	
			Funidad2 = new System.Collections.ArrayList();
			Fdescripcion2 = new System.Collections.ArrayList();
			FvalorUnidario2 = new System.Collections.ArrayList();
			Fimporte= new System.Collections.ArrayList();	
			FnoIdentificacion2 = new System.Collections.ArrayList();	
			ImpuestosLocalesMto = new System.Collections.ArrayList();	

			ImpuestosLocalesDesc = new System.Collections.ArrayList();	
			
			SumaIva=0;

			//*******************************************
			//*************************
			cuantosmodopago=new System.Collections.ArrayList();
			cantidadmetodopago=new System.Collections.ArrayList();
			montoingreso=new System.Collections.ArrayList();

			//***************************************
			dtInvoice.Clear();
			// All 500 ReadXML slots are replaced with new mixml objects with an empty Serie, so
			// the summary reads no data left from a previous batch. Selections of more than 500
			// files are rejected.
			for (int k1=0;k1<500;k1++)
			{
				ReadXML[k1] = new mixml();
				ReadXML[k1].Serie="";
			}
			if (f.SafeFileNames.Length>500)
			{
				MessageBox.Show("Cuidado no se puede leer mas de 500 xml a la vez, debes de leer maximo 499.");
				this.Enabled=true;
			}
			else
			{


				cuantoson.Text=f.SafeFileNames.Length.ToString();
				//*********************
				calculoieps=0;
				litros=0;
				vimporte=0;
				viva=0;
				vsubt=0;
				importe=0;
			
				foreach (String Filename in f.SafeFileNames)
				{
					FCantidad = new System.Collections.ArrayList();	
					Funidad = new System.Collections.ArrayList();
					Fdescripcion = new System.Collections.ArrayList();
					FvalorUnidario = new System.Collections.ArrayList();
					Fimporte= new System.Collections.ArrayList();	
					FnoIdentificacion= new System.Collections.ArrayList();	
					ImpuestosLocalesDesc = new System.Collections.ArrayList();	
					Cantidadfactura=0;
					IvaReten=0;
					RetencionIva=0;
					RetencionIsr=0;
					DescuentoFactura=0;
					IsrReten=0;
					IvaFactura=0;
					//*************
					archivo.Text=f.FileNames[i].ToString();


					file=archivo.Text;
					// The PDF name is derived by a case-sensitive replace: a.xml becomes a.pdf,
					// while a name ending in .XML is left unchanged.
					filepdf.Text=file.Replace(".xml",".pdf").ToString();
					
					if (archivo.Text!=null) 
					{
						Application.DoEvents();
						// i is both the position in FileNames and the ReadXML index that the
						// summary loop reads back for this file.
						descomponexml(archivo.Text,"NO",i);
						
						
					}
					
					i++;
				}
				//*************
				//descomponexml
				procesados.Text=" factura ,serie, modo, venta, iva,cliente,descuento,ivaret,isrret \n";
				for (int j=0;j<i;j++)
				{
					procesados.Text=procesados.Text+ReadXML[j].Factura+","+ReadXML[j].Serie+","+ReadXML[j].Modo+","+ReadXML[j].Venta.ToString()+","+ReadXML[j].Iva.ToString()+","+ReadXML[j].Cliente.ToString()+","+ReadXML[j].Descuento.ToString()+","+ReadXML[j].IvaRet.ToString()+","+ReadXML[j].IsrRet.ToString()+"\n";
				}
				Application.DoEvents();
				// After parsing, gridcompra shows dtpolizaarray and gridcancelados shows
				// dtcancela, which makes the parsed cancellations available for the column-0
				// cancel action.
				gridcompra.DataSource=dtpolizaarray;
				gridcancelados.DataSource=dtcancela;
				pushgrid();
				consultaToolStripMenuItem.Enabled=true;
				tipo.Text="I ngreso";
				this.Enabled=true;
			}
		}

		private void button28_Click(object sender, System.EventArgs e)
		{
			arriba("| *.pdf | *.xmlx | *.docx",false,"Comprobante");
			groupBox3.Visible=false;
		}

		private void panel4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		

	}
}
