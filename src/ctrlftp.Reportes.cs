/*
 * Moves invoice XML files between local disk and an FTP server, launches an external download
 * tool, and renders invoice data as a PDF for the ctrlftp form. Uploads first try to create each
 * remote folder level with its own MKD request and ignore any failure, then stream the local file
 * with STOR. The button28_Click → arriba → five-argument upweb chain depends on arriba loading
 * elservidor and elpwdftp from the pwd_ftp table before any upload starts. btndown_Click_1 walks
 * grid rows, builds matching local and remote paths from each row's date, and passes them to
 * DisplayFileFromServer. reporteforma2 lays out a PDF with iTextSharp tables, using addCell for
 * cell styling, while toText spells whole numbers as uppercase Spanish words.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace test2
{
	public partial class ctrlftp : Form
	{
		private bool upweb(byte[] qbyte, string vin, string namefile, string archivo, string tipodocumento, string adress, string Empresa, string password, string usuario, string anio, string dia)
		{
			FtpWebRequest ftpWebRequest = null;
			Stream responseStream = null;
			string text = $"ftp://{adress}";
			bool result = true;
			try
			{
				// The first level is the fixed company/XML folder; each later try block appends
				// one more segment to text, so the URL grows level by level.
				text = text + "/vellerio/" + Empresa + "/XML";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				ftpWebRequest.Credentials = new NetworkCredential(usuario, password);
				// DoEvents lets the form repaint between blocking network calls, because all of
				// this runs on the UI thread.
				Application.DoEvents();
				// GetResponse is what actually sends the MKD. A failure, for example because the
				// folder already exists, lands in the empty catch so the next level is still
				// attempted.
				FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse.GetResponseStream();
				responseStream.Close();
				ftpWebResponse.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				// The year level goes under XML. It relies on text already holding the XML folder
				// even if that MKD failed.
				text = text + "/" + anio;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				ftpWebRequest.Credentials = new NetworkCredential(usuario, password);
				Application.DoEvents();
				FtpWebResponse ftpWebResponse2 = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse2.GetResponseStream();
				responseStream.Close();
				ftpWebResponse2.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				// The vin value becomes the level between the year and the day.
				text = text + "/" + vin;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				ftpWebRequest.Credentials = new NetworkCredential(usuario, password);
				Application.DoEvents();
				FtpWebResponse ftpWebResponse3 = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse3.GetResponseStream();
				responseStream.Close();
				ftpWebResponse3.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				// The day folder is the last level; after this block text points at the full
				// folder that will receive the file.
				text = text + "/" + dia;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				ftpWebRequest.Credentials = new NetworkCredential(usuario, password);
				Application.DoEvents();
				FtpWebResponse ftpWebResponse4 = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse4.GetResponseStream();
				responseStream.Close();
				ftpWebResponse4.Close();
			}
			catch (Exception)
			{
			}
			// When the local file is absent nothing is sent: the remote name is appended to label2
			// and the method still returns true.
			if (File.Exists(archivo))
			{
				Application.DoEvents();
				text = text + "/" + namefile;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(text));
				ftpWebRequest.Credentials = new NetworkCredential(usuario, password);
				ftpWebRequest.KeepAlive = false;
				ftpWebRequest.UseBinary = true;
				FileInfo fileInfo = new FileInfo(archivo);
				// The FTP request is told the exact byte count of the local file before the STOR
				// stream is opened.
				ftpWebRequest.ContentLength = fileInfo.Length;
				ftpWebRequest.Method = "STOR";
				// The file is copied in 16384-byte chunks, so memory use stays fixed whatever the
				// file size.
				int num = 16384;
				byte[] buffer = new byte[num];
				Application.DoEvents();
				FileStream fileStream = fileInfo.OpenRead();
				try
				{
					Stream requestStream = ftpWebRequest.GetRequestStream();
					int num2 = 0;
					// Read returns 0 only at end of file; each pass writes just the num2 bytes
					// actually read, so a short final chunk is not padded.
					while ((num2 = fileStream.Read(buffer, 0, num)) != 0)
					{
						requestStream.Write(buffer, 0, num2);
					}
					requestStream.Close();
					fileStream.Close();
				}
				catch (Exception)
				{
					// Only exceptions raised while opening or writing the request stream turn the
					// result false. An exception from WebRequest.Create or OpenRead above this try
					// reaches the caller instead.
					result = false;
				}
			}
			else
			{
				label2.Text += namefile;
			}
			return result;
		}

		/// <summary>
		/// Downloads one XML per grid row from the server configured in pwd_ftp_xml, always using
		/// that table's first row for server, user, password and company.
		/// </summary>
		private void btndown_Click_1(object sender, EventArgs e)
		{
			panel3.Visible = true;
			DataTable dataTable = new DataTable();
			dataTable = milibreria.readdataset("select * from pwd_ftp_xml", "");
			// With no FTP configuration row the method returns at once; panel3 was already made
			// visible above.
			if (dataTable.Rows.Count == 0)
			{
				milibreria.mensajeerror("Cuidado", "no existe la informacion de ftp para los xml");
				return;
			}
			// The total shown and the loop both exclude the last grid row, so a grid with 5 rows
			// processes rows 0 to 3 and shows 4.
			lcantidad.Text = (directo.Rows.Count - 1).ToString();
			for (int i = 0; i < directo.Rows.Count - 1; i++)
			{
				string text = directo.Rows[i].Cells["nombrefile"].FormattedValue.ToString();
				// Year, month and day come from the fechafac cell text parsed with the current
				// culture. The parts are not zero-padded: month 3 and day 7 become "3" and "7".
				string text2 = Convert.ToDateTime(directo.Rows[i].Cells["fechafac"].FormattedValue.ToString()).Month.ToString();
				string text3 = Convert.ToDateTime(directo.Rows[i].Cells["fechafac"].FormattedValue.ToString()).Year.ToString();
				string text4 = Convert.ToDateTime(directo.Rows[i].Cells["fechafac"].FormattedValue.ToString()).Day.ToString();
				// The local target is c:\buzon\<MiRFC>\Recibidas\<year>\<month>, kept in the
				// directorio field and created when missing.
				directorio = "c:\\buzon\\" + milibreria.MiRFC + "\\Recibidas\\" + text3 + "\\" + text2;
				// The remote path adds a day level under the month, matching the year/second/day
				// nesting that the 11-argument upweb creates.
				string filepath = "/vellerio/" + dataTable.Rows[0]["empresa"].ToString() + "/XML/" + text3 + "/" + text2 + "/" + text4 + "/" + text;
				if (!Directory.Exists(directorio))
				{
					Directory.CreateDirectory(directorio);
				}
				string text5 = $"ftp://{dataTable.Rows[0]["servidor"].ToString()}";
				DisplayFileFromServer(text5, dataTable.Rows[0]["usuario"].ToString(), dataTable.Rows[0]["elpwd"].ToString(), directorio, filepath, text);
				// The counter is refreshed on every row so progress shows even though the loop
				// blocks the UI thread.
				ldescarga.Text = (i + 1).ToString();
				ldescarga.Refresh();
			}
			dataTable.Dispose();
			panel3.Visible = false;
		}

		private void arriba(string qwildcard, bool todo, string tipodoc)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Multiselect = todo;
			// The dialog result is not checked. On cancel, SafeFileNames is empty, so no file is
			// sent and the completion message still appears.
			openFileDialog.ShowDialog();
			string text = openFileDialog.InitialDirectory;
			// The form stays disabled for the whole upload; the finally block re-enables it on
			// every exit path, including the early return and any exception.
			Enabled = false;
			try
			{
			int num = 1;
			int num2 = 0;
			DataTable dataTable = new DataTable();
			Application.DoEvents();
			dataTable = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");
			if (dataTable.Rows.Count == 0)
			{
				MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
				dataTable.Dispose();
				Enabled = true;
				return;
			}
			// These fields hold the connection values that the five-argument upweb reads, so they
			// must be set before the loop calls it.
			elpwdftp = dataTable.Rows[0]["elpwd"].ToString();
			elservidor = dataTable.Rows[0]["servidor"].ToString();
			dataTable.Dispose();
			// SafeFileNames and FileNames are parallel arrays: num2 indexes the full path that
			// matches each bare name, while num is the 1-based counter shown in label27.
			foreach (string safeFileName in openFileDialog.SafeFileNames)
			{
				label27.Text = num.ToString();
				label27.Refresh();
				num++;
				string text2 = safeFileName.ToString();
				if (text2 != null)
				{
					string text3 = openFileDialog.FileNames[num2].ToString();
					Application.DoEvents();
					byte[] qbyte = File.ReadAllBytes(text3);
					// Arguments map as vin = month, namefile = full local path, archivo = bare
					// file name, so the remote file keeps its local name.
					bool flag = upweb(qbyte, num_upload, text3, text2, tipodoc);
					if (!flag)
					{
						MessageBox.Show("CUIDADO, no se transmitio el archivo al servidor.." + text3);
					}
				}
				num2++;
			}
			MessageBox.Show("Proceso terminado...");
			}
			finally
			{
				Enabled = true;
			}
		}

		private bool upweb(byte[] qbyte, string vin, string namefile, string archivo, string tipodocumento)
		{
			FtpWebRequest ftpWebRequest = null;
			Stream responseStream = null;
			string text = $"ftp://{elservidor}";
			bool result = true;
			try
			{
				// The first level, under a fixed web folder, is the vin value; from arriba that is
				// the chosen month.
				text = text + "/evsarel.example/wwwroot/acero/" + vin;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				// The user name is fixed and the password comes from elpwdftp, which arriba loads
				// from pwd_ftp.
				ftpWebRequest.Credentials = new NetworkCredential("ftpuser", elpwdftp);
				Application.DoEvents();
				FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse.GetResponseStream();
				responseStream.Close();
				ftpWebResponse.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				// The document-type level, "xml" when called from button28_Click, is nested under
				// the month.
				text = text + "/" + tipodocumento;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(text);
				ftpWebRequest.Method = "MKD";
				ftpWebRequest.UseBinary = true;
				ftpWebRequest.Credentials = new NetworkCredential("ftpuser", elpwdftp);
				Application.DoEvents();
				FtpWebResponse ftpWebResponse2 = (FtpWebResponse)ftpWebRequest.GetResponse();
				ftpWebResponse2 = (FtpWebResponse)ftpWebRequest.GetResponse();
				responseStream = ftpWebResponse2.GetResponseStream();
				responseStream.Close();
				ftpWebResponse2.Close();
			}
			catch (Exception)
			{
			}
			// The existence check uses namefile, which here is the full local path.
			if (File.Exists(namefile))
			{
				Application.DoEvents();
				text = text + "/" + archivo;
				ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(text));
				ftpWebRequest.Credentials = new NetworkCredential("ftpuser", elpwdftp);
				ftpWebRequest.KeepAlive = false;
				ftpWebRequest.UseBinary = true;
				FileInfo fileInfo = new FileInfo(namefile);
				ftpWebRequest.ContentLength = fileInfo.Length;
				ftpWebRequest.Method = "STOR";
				int num = 16384;
				byte[] buffer = new byte[num];
				Application.DoEvents();
				FileStream fileStream = fileInfo.OpenRead();
				try
				{
					Stream requestStream = ftpWebRequest.GetRequestStream();
					int num2 = 0;
					while ((num2 = fileStream.Read(buffer, 0, num)) != 0)
					{
						requestStream.Write(buffer, 0, num2);
					}
					requestStream.Close();
					fileStream.Close();
					// A confirmation box appears after each file, so a multi-file upload shows one
					// message per successful file.
					MessageBox.Show("informacion almacenada...");
				}
				catch (Exception)
				{
					result = false;
				}
			}
			else
			{
				label2.Text += namefile;
			}
			return result;
		}

		/// <summary>
		/// Gates the XML upload behind a fixed value in the pwd text box, then asks for a month
		/// that becomes the first remote folder level.
		/// </summary>
		private void button28_Click(object sender, EventArgs e)
		{
			if (pwd.Text != "UpLoad")
			{
				milibreria.mensajeerror("CUIDADO", "NO ES EL PASSWORD ...!");
				return;
			}
			num_upload = "1";
			// InputBox writes the typed text back into num_upload through ref, and "1" is the
			// default shown.
			if (milibreria.InputBox("SUBIR XML SERVIDOR SECUNDARIO", "Mes?", ref num_upload, false) != DialogResult.OK)
			{
				return;
			}
			// Only months 1 to 12, as read by retornaentero, reach arriba; anything else only
			// shows an error.
			if (milibreria.retornaentero(num_upload) >= 1 && milibreria.retornaentero(num_upload) <= 12)
			{
				arriba("|*.xml", todo: true, "xml");
			}
			else
			{
				milibreria.mensajeerror("CUIDADO", "los meses son 1 al 12 ...!");
			}
		}

		/// <summary>
		/// Writes a one-line request file and starts an external console tool to fetch issued CFDI
		/// for the date range in scrapini and scrapfin.
		/// </summary>
		private void button25_Click(object sender, EventArgs e)
		{
			string text = "";
			string text2 = "";
			DataSet dataSet = new DataSet();
			// The user name is embedded in the SQL text with single quotes doubled, so a name
			// containing ' stays inside the string literal.
			dataSet = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "opcionesfe");
			if (dataSet.Tables["opcionesfe"].Rows.Count > 0)
			{
				for (int i = 0; i < dataSet.Tables["OpcionesFE"].Rows.Count; i++)
				{
					// Every pass reads row 0, so the certificate file name and its password always
					// come from the first matching row.
					text = dataSet.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
					text2 = dataSet.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
					rutinamodule1.Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + text;
				}
			}
			else
			{
				MessageBox.Show("cuidado no hay datos del .cer o .key ");
				return;
			}
			// The tool must exist at this fixed path; otherwise the method stops before asking for
			// any password.
			string text3 = "c:\\galbelix\\scrap2022\\SATCONLIB.exe";
			if (!File.Exists(text3))
			{
				MessageBox.Show("Cuidado no tienes permiso para uso del Scrap...");
				return;
			}
			string text4 = text2;
			// The certificate password read above is offered as the default answer; an empty reply
			// is rejected below.
			if (milibreria.InputBox("Password", "cual es la password de acceso al SAT?", ref text4, true) != DialogResult.OK)
			{
				return;
			}
			if (text4.Length == 0)
			{
				MessageBox.Show("cuidado el password no puede estar vacio");
				return;
			}
			// Any old request file is deleted first, because the writer below appends and would
			// otherwise add a second line.
			string text5 = "c:\\galbelix\\scrap.txt";
			Application.DoEvents();
			if (File.Exists(text5))
			{
				File.Delete(text5);
			}
			// The start date gets 00:00:00 and the end date 23:59:59, so both whole days are in
			// the range.
			string text6 = scrapini.Text + " 00:00:00";
			string text7 = scrapfin.Text + " 23:59:59";
			Application.DoEvents();
			StreamWriter streamWriter = new StreamWriter(text5, append: true);
			// Field order is RFC|company|password|start|end|certificate path|certificate
			// password|>EMITIDAS<, pipe-delimited on one line.
			streamWriter.WriteLine(milibreria.MiRFC + "|" + milibreria.EmpresaEnUso + "|" + text4 + "|" + text6 + "|" + text7 + "|" + rutinamodule1.Module1.filedelpfx + "|" + text2 + "|>EMITIDAS<");
			streamWriter.Close();
			Process process = new Process();
			ProcessStartInfo startInfo = new ProcessStartInfo("c:\\galbelix\\scrap2022\\SATCONLIB.exe");
			process.StartInfo = startInfo;
			// The tool is started without waiting for it, so this handler returns while the tool
			// is still running.
			process.Start();
		}

		private void button26_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds one bold Times-Roman cell. color 0/1/2 picks black/red/blue text and 3 fills the
		/// cell gray; centrado picks alignment; conborde picks one of four border modes. The table
		/// argument is not read.
		/// </summary>
		private PdfPCell addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
		{
			// Times-Roman with Cp1252 is a standard PDF font, so nothing is embedded and accented
			// Latin-1 text can be shown.
			BaseFont bf = BaseFont.CreateFont("Times-Roman", "Cp1252", embedded: false);
			Font font = new Font(bf, tamano, 1, BaseColor.Black);
			if (color == 0)
			{
				font = new Font(bf, tamano, 1, BaseColor.Black);
			}
			if (color == 1)
			{
				font = new Font(bf, tamano, 1, BaseColor.Red);
			}
			if (color == 2)
			{
				font = new Font(bf, tamano, 1, BaseColor.Blue);
			}
			PdfPCell pdfPCell = new PdfPCell(new Phrase(text, font));
			// The gray fill is set on the cell after its Phrase has been built.
			if (color == 3)
			{
				font = new Font(bf, tamano, 1, BaseColor.White);
				pdfPCell.BackgroundColor = BaseColor.Gray;
			}
			pdfPCell.Rowspan = rowspan;
			// Alignment codes are iTextSharp's: 0 left, 1 center, 2 right. Any other string keeps
			// the cell default.
			if (centrado == "Centro")
			{
				pdfPCell.HorizontalAlignment = 1;
			}
			if (centrado == "Izquierda")
			{
				pdfPCell.HorizontalAlignment = 0;
			}
			if (centrado == "Derecha")
			{
				pdfPCell.HorizontalAlignment = 2;
			}
			// 5 is iTextSharp's vertical middle alignment, applied to every cell.
			pdfPCell.VerticalAlignment = 5;
			// The conborde value is also stored as the Border mask. Modes 1 to 3 draw blue
			// 0.5-point sides (1 all four, 2 left and right only, 3 left, right and bottom), 0
			// sets no border, and other values keep the defaults.
			if (conborde == 1)
			{
				pdfPCell.Border = conborde;
				pdfPCell.BorderColor = BaseColor.Blue;
				pdfPCell.BorderWidthLeft = 0.5f;
				pdfPCell.BorderWidthRight = 0.5f;
				pdfPCell.BorderWidthTop = 0.5f;
				pdfPCell.BorderWidthBottom = 0.5f;
			}
			if (conborde == 2)
			{
				pdfPCell.Border = conborde;
				pdfPCell.BorderColor = BaseColor.Blue;
				pdfPCell.BorderWidthLeft = 0.5f;
				pdfPCell.BorderWidthRight = 0.5f;
				pdfPCell.BorderWidthTop = 0f;
				pdfPCell.BorderWidthBottom = 0f;
			}
			if (conborde == 3)
			{
				pdfPCell.Border = conborde;
				pdfPCell.BorderColor = BaseColor.Blue;
				pdfPCell.BorderWidthLeft = 0.5f;
				pdfPCell.BorderWidthRight = 0.5f;
				pdfPCell.BorderWidthBottom = 0.5f;
				pdfPCell.BorderWidthTop = 0f;
			}
			if (conborde == 0)
			{
				pdfPCell.Border = conborde;
			}
			return pdfPCell;
		}

		/// <summary>
		/// Spells the integer part of value in uppercase Spanish words, building larger numbers
		/// recursively from smaller ones.
		/// </summary>
		private string toText(double value)
		{
			string text = "";
			// The fraction is dropped first, so 12.99 is spelled as DOCE.
			value = Math.Truncate(value);
			if (value == 0.0)
			{
				text = "CERO";
			}
			else if (value == 1.0)
			{
				text = "UNO";
			}
			else if (value == 2.0)
			{
				text = "DOS";
			}
			else if (value == 3.0)
			{
				text = "TRES";
			}
			else if (value == 4.0)
			{
				text = "CUATRO";
			}
			else if (value == 5.0)
			{
				text = "CINCO";
			}
			else if (value == 6.0)
			{
				text = "SEIS";
			}
			else if (value == 7.0)
			{
				text = "SIETE";
			}
			else if (value == 8.0)
			{
				text = "OCHO";
			}
			else if (value == 9.0)
			{
				text = "NUEVE";
			}
			else if (value == 10.0)
			{
				text = "DIEZ";
			}
			else if (value == 11.0)
			{
				text = "ONCE";
			}
			else if (value == 12.0)
			{
				text = "DOCE";
			}
			else if (value == 13.0)
			{
				text = "TRECE";
			}
			else if (value == 14.0)
			{
				text = "CATORCE";
			}
			else if (value == 15.0)
			{
				text = "QUINCE";
			}
			else if (value < 20.0)
			{
				// Sixteen to nineteen combine a prefix with the units: 17 gives DIECI + SIETE =
				// DIECISIETE.
				text = "DIECI" + toText(value - 10.0);
			}
			else if (value == 20.0)
			{
				text = "VEINTE";
			}
			else if (value < 30.0)
			{
				// 25 gives VEINTI + CINCO = VEINTICINCO, with no space.
				text = "VEINTI" + toText(value - 20.0);
			}
			else if (value == 30.0)
			{
				text = "TREINTA";
			}
			else if (value == 40.0)
			{
				text = "CUARENTA";
			}
			else if (value == 50.0)
			{
				text = "CINCUENTA";
			}
			else if (value == 60.0)
			{
				text = "SESENTA";
			}
			else if (value == 70.0)
			{
				text = "SETENTA";
			}
			else if (value == 80.0)
			{
				text = "OCHENTA";
			}
			else if (value == 90.0)
			{
				text = "NOVENTA";
			}
			else if (value < 100.0)
			{
				// Tens and units are joined by Y: 45 becomes toText(40) + " Y " + toText(5) =
				// CUARENTA Y CINCO.
				text = toText(Math.Truncate(value / 10.0) * 10.0) + " Y " + toText(value % 10.0);
			}
			else if (value == 100.0)
			{
				text = "CIEN";
			}
			else if (value < 200.0)
			{
				text = "CIENTO " + toText(value - 100.0);
			}
			else if (value == 200.0 || value == 300.0 || value == 400.0 || value == 600.0 || value == 800.0)
			{
				// 200 becomes toText(2) + CIENTOS = DOSCIENTOS. 500, 700 and 900 have their own
				// words below.
				text = toText(Math.Truncate(value / 100.0)) + "CIENTOS";
			}
			else if (value == 500.0)
			{
				text = "QUINIENTOS";
			}
			else if (value == 700.0)
			{
				text = "SETECIENTOS";
			}
			else if (value == 900.0)
			{
				text = "NOVECIENTOS";
			}
			else if (value < 1000.0)
			{
				// 250 becomes toText(200) + " " + toText(50) = DOSCIENTOS CINCUENTA.
				text = toText(Math.Truncate(value / 100.0) * 100.0) + " " + toText(value % 100.0);
			}
			else if (value == 1000.0)
			{
				text = "MIL";
			}
			else if (value < 2000.0)
			{
				// 1000 to 1999 start with MIL alone: 1500 becomes MIL QUINIENTOS.
				text = "MIL " + toText(value % 1000.0);
			}
			else if (value < 1000000.0)
			{
				// Thousands are spelled from the quotient: 2500 becomes DOS MIL QUINIENTOS, and an
				// exact multiple such as 3000 stops at TRES MIL.
				text = toText(Math.Truncate(value / 1000.0)) + " MIL";
				if (value % 1000.0 > 0.0)
				{
					text = text + " " + toText(value % 1000.0);
				}
			}
			else if (value == 1000000.0)
			{
				text = "UN MILLON";
			}
			else if (value < 2000000.0)
			{
				// 1500000 becomes UN MILLON + toText(500000) = UN MILLON QUINIENTOS MIL.
				text = "UN MILLON " + toText(value % 1000000.0);
			}
			else if (value < 1E+12)
			{
				// The word MILLONES carries a trailing space, so a non-zero remainder is preceded
				// by two spaces and an exact multiple ends with one.
				text = toText(Math.Truncate(value / 1000000.0)) + " MILLONES ";
				if (value - Math.Truncate(value / 1000000.0) * 1000000.0 > 0.0)
				{
					text = text + " " + toText(value - Math.Truncate(value / 1000000.0) * 1000000.0);
				}
			}
			else if (value == 1E+12)
			{
				text = "UN BILLON";
			}
			else if (value < 2E+12)
			{
				text = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000.0) * 1000000000000.0);
			}
			else
			{
				// From 2E+12 upward the count of billions is spelled recursively, then any
				// remainder below 1E+12.
				text = toText(Math.Truncate(value / 1000000000000.0)) + " BILLONES";
				if (value - Math.Truncate(value / 1000000000000.0) * 1000000000000.0 > 0.0)
				{
					text = text + " " + toText(value - Math.Truncate(value / 1000000000000.0) * 1000000000000.0);
				}
			}
			return text;
		}

		/// <summary>
		/// Writes the invoice held in the form's fields and dtInvoice to a letter-size PDF at
		/// vfactura, then opens it. Those fields need to be filled before the call.
		/// </summary>
		private void reporteforma2(string vfactura)
		{
			milibreria.imprimelogo = true;
			string path = vfactura;
			Document document = new Document(PageSize.Letter, 0f, 0f, 1f, 1f);
			try
			{
				// Creating the file fails if another program holds it open; the method then warns
				// and returns before anything is written.
				PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
			}
			catch (Exception)
			{
				MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
				return;
			}
			// The document must be opened before any table is added to it.
			document.Open();
			PdfPTable pdfPTable = new PdfPTable(1);
			pdfPTable.HorizontalAlignment = 0;
			pdfPTable.TotalWidth = 550f;
			pdfPTable.LockedWidth = true;
			pdfPTable = new PdfPTable(1);
			float[] widths = new float[1]
			{
				450f
			};
			pdfPTable.SetWidths(widths);
			// The header is a single-column table with invoice number, issuer, certificate number,
			// issue date, tax regime and folio, each set on the left or right.
			pdfPTable.AddCell(addCell(pdfPTable, "FACTURA: " + NumeroFactura, 2, 1, 12, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, NombreEmisor, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, RFCEmisor, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "No. de Serie de Certificado del CSD:" + NoCertificado, 2, 0, 8, "Derecha", 1));
			pdfPTable.AddCell(addCell(pdfPTable, "Fecha y Hora de Emision:" + FechaEmision, 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Regimen Fiscal " + REGIMENFISCAL, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Folio Fiscal:" + FolioFiscal, 2, 0, 8, "Derecha", 1));
			document.Add(pdfPTable);
			pdfPTable = new PdfPTable(2);
			widths = new float[2]
			{
				350f,
				350f
			};
			pdfPTable.SetWidths(widths);
			// The blank cells in this two-column table act only as vertical spacing around the
			// receiver and payment data.
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "RFC " + RFCReceptor, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, FormaPago, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Metodo de Pago:", 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Moneda:" + monedaxml, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Forma de Pago:" + FormaPago, 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Tipo Cambio:" + tipocambio.ToString(), 2, 0, 8, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 10, "Izquierda", 0));
			document.Add(pdfPTable);
			// The item table has six columns with relative widths 40:120:40:40:45:45, so the
			// description column is three times the code column. num sets the header font size and
			// num2 the row font size.
			pdfPTable = new PdfPTable(6);
			int num = 6;
			int num2 = 8;
			widths = new float[6]
			{
				40f,
				120f,
				40f,
				40f,
				45f,
				45f
			};
			pdfPTable.SetWidths(widths);
			pdfPTable.AddCell(addCell(pdfPTable, "CODIGO", 2, 3, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "DESCRIPCION", 2, 3, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "U.M.", 2, 3, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "CANTIDAD", 2, 3, num, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "PRECIO", 2, 3, num, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "SUBTOTAL", 2, 3, num, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, num, "Izquierda", 0));
			// Each dtInvoice row becomes six bordered cells whose text comes straight from the
			// column values, with no number formatting.
			for (int i = 0; i < dtInvoice.Rows.Count; i++)
			{
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["codigo"].ToString(), 2, 0, num2, "Izquierda", 1));
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["descripcion"].ToString(), 2, 0, num2, "Izquierda", 1));
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["unidad"].ToString(), 2, 0, num2, "Izquierda", 1));
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["cantidad"].ToString(), 2, 0, num2, "Derecha", 1));
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["valorunitario"].ToString(), 2, 0, num2, "Derecha", 1));
				pdfPTable.AddCell(addCell(pdfPTable, dtInvoice.Rows[i]["importe"].ToString(), 2, 0, num2, "Derecha", 1));
			}
			document.Add(pdfPTable);
			// Totals use the "n" format, which adds group separators and two decimals in the
			// current culture.
			pdfPTable = new PdfPTable(2);
			pdfPTable.AddCell(addCell(pdfPTable, "Importe:  ", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, $"{SubtotalFactura:n}", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Descuento:     ", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, $"{DescuentoFactura:n}", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Total:     ", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, $"{TotalFactura:n}", 2, 0, 8, "Derecha", 0));
			document.Add(pdfPTable);
			pdfPTable = new PdfPTable(1);
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 8, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 1, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Sello Digital del CFDI:", 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, SelloDigital, 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Sello Digital del SAT:", 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, SelloDigitalSAT, 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Cadena Original del Complemento de certificacion digital del SAT:", 2, 0, 5, "Izquierda", 0));
			// The certification chain is rebuilt as ||version|folio|issue date|seal|certificate
			// number||, all taken from fields of the form.
			pdfPTable.AddCell(addCell(pdfPTable, "||" + VersionTimbre + "|" + FolioFiscal + "|" + FechaEmision + "|" + SelloDigital + "|" + NoCertificado + "||", 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "No. de Serie de Certificado del SAT:", 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, NoCertificadoSAT, 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "", 2, 0, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Fecha y Hora de Certificacion:", 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, FechaCertificacion, 2, 0, 5, "Izquierda", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "Este Documento Es Una Representacion Impresa De Un CFDI", 2, 0, 5, "Derecha", 0));
			pdfPTable.AddCell(addCell(pdfPTable, "EMITIDO POR: GALBELIX-TEX  www.galbelix-tex.example  www.galbelix.example", 2, 0, 10, "Derecha", 0));
			document.Add(pdfPTable);
			// Close finishes the PDF on disk; the file must be complete before it is handed to the
			// viewer below.
			document.Close();
			Process process = new Process();
			// Starting a process with the PDF path opens it in the program Windows associates with
			// the file type.
			process.StartInfo.FileName = path;
			process.Start();
			process.Close();
			MessageBox.Show("proceso finalizado...");
		}

		private void button16_Click(object sender, EventArgs e)
		{
		}
	}
}
