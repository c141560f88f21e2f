/*
 * Reads CFDI invoice XML files chosen in the form's file dialog, copies each one to a local
 * per-user folder, and sorts them into import rows, duplicate rows and per-tax rows, then inserts
 * grid rows into the database; it also moves files to and from an FTP server. arriba drives the
 * import: for each file it clears the tax lists and tables, calls descomponexml, and reads back
 * the many form fields and lists that parse leaves behind. Because that state is shared through
 * form fields, descomponexml must run right after those lists are cleared and before any of its
 * results are read. continuepush is a separate later step that reads Gridxml row by row and builds
 * one insert statement per row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;
using System.Net;
using System.Text;
using Ionic.Zip;
using System.Web.Services.Protocols;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using System.Drawing.Imaging;
using System.Xml.XPath;

using iTextSharp.text;
using iTextSharp.text.pdf;
using MailMessage = System.Net.Mail.MailMessage;
using Font = System.Drawing.Font;

namespace test2
{
	public partial class ctrlftp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Downloads the remote file at server + rutadestino into the local folder origen under the
		/// name nombredestino, and returns true on success or false after a warning when the server
		/// request fails.
		/// </summary>
		private static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
		{
			//create FtpWebRequest object         
			FtpWebRequest clsRequest = (FtpWebRequest)WebRequest.Create(server + rutadestino);
			//User Id and password for logon on server
			clsRequest.Credentials = new NetworkCredential(user, pass);
			//Specify the command to be executed.
			clsRequest.Method = WebRequestMethods.Ftp.DownloadFile;

			// The stream is declared outside the try so the later finally block can close it; if
			// GetResponse throws, the method returns false before any local folder or file is
			// touched.
			Stream clsStream = null;
			try
			{
				// Establish return communication with the FTP Server
				FtpWebResponse clsResponse = (FtpWebResponse)clsRequest.GetResponse();
				// Get the FTP Server's response stream
				clsStream = clsResponse.GetResponseStream();
			}
			catch (Exception)
			{
				// Error
				MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
				return false;
			}

			//Stream To Read File
			StreamReader FtpStream = null;
			StreamWriter MyStream = null;
			string localfile = origen;
			// origen is used as a local folder and is created when missing; the remote name comes
			// only from rutadestino, while nombredestino names the local file.
			if (!Directory.Exists(localfile))
			{
				Directory.CreateDirectory(localfile);
			}
			try
			{

				//Read file to stream in ASCII text format
				FtpStream = new StreamReader(clsStream, Encoding.UTF8);

				MyStream = new StreamWriter(localfile + "/" + nombredestino, false, Encoding.UTF8);

				//Save File
				MyStream.Write(FtpStream.ReadToEnd());

				// The finally block still runs after this return and closes the response stream,
				// the reader and the writer in that order.
				return true;
			}
			finally
			{
				clsStream.Close();
				FtpStream.Close();
				MyStream.Close();
			}
		}
		
		/// <summary>
		/// Uploads the local file at path origen to server + rutadestino + "/" + nombredestino and
		/// reports the result as an int: 1 once the request stream is closed, 0 after any
		/// exception, which is shown in a message box and not rethrown.
		/// </summary>
		private int listarFTP(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
		{
			// For example server S, rutadestino /dir and nombredestino a.xml give S/dir/a.xml;
			// this must form a valid absolute Uri or the constructor throws into the catch.
			string ftpServerIP = server + rutadestino + "/" + nombredestino;
			try
			{
				FtpWebRequest reqFTP;
				// Get the object used to communicate with the server.
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpServerIP));
				reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
				NetworkCredential networkCredential = new NetworkCredential(user, pass);
				reqFTP.Credentials = networkCredential;
				reqFTP.UsePassive = true;
				reqFTP.UseBinary = true;
				reqFTP.KeepAlive = true;
				// The whole file is loaded into memory with one Read sized to the file length
				// before the request stream is opened.
				FileStream sourceStream = File.OpenRead(origen);
				byte[] fileContents = new byte[sourceStream.Length];
				sourceStream.Read(fileContents, 0, fileContents.Length);
				sourceStream.Close();

				//Get the RequestStream object that is used to send the data to the server.
				Stream requestStream = reqFTP.GetRequestStream();
				// The request stream is the handle we use to
				// write the file into.
				requestStream.Write(fileContents, 0, fileContents.Length);
				requestStream.Flush();   
				requestStream.Close();
				return 1;
			}
			catch (Exception e)
			{
				MessageBox.Show("error en el respaldo " + e?.ToString());
				return 0;
			}
		}

		/// <summary>
		/// Parses one CFDI XML file into the form's fields, into dtInvoice (one row per concept),
		/// into the tax lists and rate tables, and finally into dt_descuentos.
		/// </summary>
		private void descomponexml(string archivo2)
		{
			XmlTextReader lee_xml = null;
			int i;
			int retenido = 0;
			Application.DoEvents();

			// The file is read fully into a string first, so it is not held open while parsing; a
			// null XmlResolver stops the reader from resolving external resources the document
			// refers to.
			lee_xml = new XmlTextReader(new StringReader(File.ReadAllText(archivo2)));
			lee_xml.XmlResolver = null;
			lee_xml.WhitespaceHandling = WhitespaceHandling.None;
			// Only these fields are reset here; others such as EmisorRfc, FolioFiscal or
			// EmisorUUID keep the previous file's value when the new XML lacks that attribute, and
			// the caller must clear the import and tax lists and the tasaocuota tables before each
			// call.
			FECHAINICIALPAGO = "";
			milibreria.SerieXML = "";
			string IMPORTE = "";
			string TASAOCUOTAPAS = "";
			string TASAOCUOTA_NET = "";
			string Codigo = "";
			string ObjetoImp = "";
			string TipoRelacion = "";
			string UUID = "";
			TotalImpuestosRetenidos = 0.0;
			TotalImpuestosTrasladados = 0.0;
			DoctoRelacionado = "";
			ObjetoImpDR = "";
			impcomplemento = "";
			fechacomplemento = "";
			RetencionIVA = 0.0;
			RetencionISR = 0.0;
			qvalor = 0.0;
			MontoIvaFactura = 0.0;
			arraybase.Clear();
			arraybase_retenido.Clear();
			DescuentoFacturaGRID = 0.0;
			double impdescuento = 0;
			bool pasacomprobante = false;
			bool pasarelacionado = false;
			bool pasacuota = false;
			bool entra_imp_retenido = false;
			bool entra_imp_trasladado = false;
			bool fechaentro = false;
			// Only Element nodes are handled, and every name test below runs independently for
			// each element; attribute matches use ToUpper for some names and exact case for
			// others.
			while (lee_xml.Read())
			{
				switch (lee_xml.NodeType)
				{
					case XmlNodeType.Element:
						{
							if (lee_xml.Name == "cfdi:Comprobante")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "noCertificado")
									{
										NoCertificado = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "TIPODECOMPROBANTE")
									{
										TipodeComprobante = lee_xml.Value;
									}
									if (lee_xml.Name == "LugarExpedicion")
									{
										LugarExpedicion = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "FECHA")
									{
										// Fecha is kept whole in Fechacompleta, and its first ten
										// characters yyyy-MM-dd are reordered from positions 8, 5
										// and 0 into dd/MM/yyyy, the form that arriba later slices
										// by position.
										FechaEmision = lee_xml.Value.Substring(0, 10);
										Fechacompleta = lee_xml.Value;
										if (FechaEmision.Length >= 10)
										{
											string vfecharnp = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(0, 4);
											FechaEmision = vfecharnp;
										}
										else
										{
											// A short date stops parsing here, so fields from the
											// rest of the document stay unset for this file.
											MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
											return;
										}
									}
									if (lee_xml.Name.ToUpper() == "TIPOCAMBIO")
									{
										tipocambio = milibreria.retornanumero(lee_xml.Value);
									}
									if (lee_xml.Name.ToUpper() == "FOLIO")
									{
										NumeroFactura = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "SERIE")
									{
										milibreria.SerieXML = lee_xml.Value;
									}
									if (lee_xml.Name == "anoAprobacion")
									{
										AnoAprobacion = lee_xml.Value;
									}
									if (lee_xml.Name == "FormaPago")
									{
										FormaPago = lee_xml.Value;
									}
									if (lee_xml.Name == "MetodoPago")
									{
										MetodoPago = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "SELLO")
									{
										SelloDigital = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "MONEDA")
									{
										monedaxml = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "TOTAL")
									{
										TotalFactura = milibreria.retornanumero(lee_xml.Value);
									}
									if (lee_xml.Name.ToUpper() == "SUBTOTAL")
									{
										SubtotalFactura = milibreria.retornanumero(lee_xml.Value);
									}
								}
							}
							/////////emisor
							if (lee_xml.Name == "cfdi:RegimenFiscal")
							{
								// Every attribute of RegimenFiscal is written in turn, so
								// REGIMENFISCAL ends up holding the last attribute's value.
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									REGIMENFISCAL = lee_xml.Value;
								}
							}
							//nomina de pago
							if (lee_xml.Name == "nomina:Nomina")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "FechaInicialPago")
									{
										FECHAINICIALPAGO = lee_xml.Value;
									}
								}
							}

							if (lee_xml.Name == "cfdi:CfdiRelacionados")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "TipoRelacion")
									{
										TipoRelacion = lee_xml.Value;
									}
								}
							}
							// With several related documents the last UUID wins; it is also copied
							// into esnotacredito, which arriba stores in the dtada row.
							if (lee_xml.Name == "cfdi:CfdiRelacionado")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "UUID")
									{
										UUID = lee_xml.Value;
										esnotacredito = UUID;
									}
								}
							}
							// Each pago20 related document overwrites these four fields, so only
							// the last one in the file is kept; ImpPagado stays text until arriba
							// converts it.
							if (lee_xml.Name == "pago20:DoctoRelacionado")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "IdDocumento")
									{
										DoctoRelacionado = lee_xml.Value;
									}
									if (lee_xml.Name == "Folio")
									{
										fechacomplemento = lee_xml.Value;
									}
									if (lee_xml.Name == "ImpPagado")
									{
										impcomplemento = lee_xml.Value;
									}
									if (lee_xml.Name == "ObjetoImp")
									{
										ObjetoImpDR = lee_xml.Value;
									}
								}
							}

							// A cfdi:Impuestos element carrying a total records it and raises a
							// flag, and from then on later Traslado and Retencion elements no
							// longer add to the per-tax lists, which therefore hold only the
							// entries read before the first totals element.
							if (lee_xml.Name == "cfdi:Impuestos")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "TotalImpuestosRetenidos")
									{
										TotalImpuestosRetenidos = milibreria.retornanumero(lee_xml.Value);
										entra_imp_retenido = true;
									}
									if (lee_xml.Name == "TotalImpuestosTrasladados")
									{
										TotalImpuestosTrasladados = milibreria.retornanumero(lee_xml.Value);
										entra_imp_trasladado = true;
									}
								}
							}
							// Each concept adds one row to dtInvoice (identification, quantity,
							// description, unit value, unit, amount), even when attributes are
							// missing, which then stay empty or zero.
							if (lee_xml.Name == "cfdi:Concepto" || lee_xml.Name == "Concepto")
							{
								string acantidad = "";
								string aclaveprodserv = "";
								string aunidad = "";
								string aclaveunidad = "";
								string anoidentificacion = "";
								string adescripcion = "";
								string avalorunitario = "";
								double aimporte = 0;
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name.ToUpper() == "CANTIDAD")
									{
										acantidad = lee_xml.Value;
									}
									if (lee_xml.Name == "ClaveProdServ")
									{
										aclaveprodserv = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "UNIDAD")
									{
										aunidad = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "CLAVEUNIDAD")
									{
										aclaveunidad = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "NOIDENTIFICACION")
									{
										anoidentificacion = lee_xml.Value;
									}

									if (lee_xml.Name.ToUpper() == "DESCRIPCION")
									{
										adescripcion = lee_xml.Value;
										// fechaentro makes xmldescripcion keep only the first
										// concept's description.
										if (!fechaentro)
										{
											xmldescripcion = adescripcion;
											fechaentro = true;
										}
									}
									if (lee_xml.Name.ToUpper() == "VALORUNITARIO")
									{
										avalorunitario = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "IMPORTE")
									{
										aimporte = milibreria.retornanumero(lee_xml.Value);
										// For tipoxml N each concept's amount replaces
										// DescuentoFacturaGRID, so the last concept's amount is
										// the one that reaches dt_descuentos.
										if (tipoxml == "N")
										{
											DescuentoFacturaGRID = aimporte;
										}
									}
									if (lee_xml.Name == "ObjetoImp")
									{
										ObjetoImp = lee_xml.Value;
									}
									if (lee_xml.Name == "Descuento")
									{
										// For tipoxml E each concept's Descuento adds to
										// DescuentoFacturaGRID, while DescuentoFactura holds only
										// the latest; discounts of 5 then 3 leave 8 and 3.
										if (tipoxml == "E")
										{
											DescuentoFactura = milibreria.retornanumero(lee_xml.Value);
											DescuentoFacturaGRID = DescuentoFacturaGRID + milibreria.retornanumero(lee_xml.Value);
										}
									}
								}
								dtInvoice.Rows.Add(anoidentificacion, acantidad, adescripcion, avalorunitario, aunidad, aimporte);
							}
							// UUID sets both FolioFiscal and EmisorUUID; arriba uses EmisorUUID to
							// name the local copy and as the key of the duplicate lookup.
							if (lee_xml.Name == "tfd:TimbreFiscalDigital")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "FechaTimbrado")
									{
										FechaCertificacion = lee_xml.Value;
									}
									if (lee_xml.Name == "UUID")
									{
										FolioFiscal = lee_xml.Value;
									}
									if (lee_xml.Name == "noCertificadoSAT")
									{
										NoCertificadoSAT = lee_xml.Value;
									}
									if (lee_xml.Name == "selloSAT")
									{
										SelloDigitalSAT = lee_xml.Value;
									}
									if (lee_xml.Name == "version")
									{
										VersionTimbre = lee_xml.Value;
									}
									if (lee_xml.Name == "UUID")
									{
										EmisorUUID = lee_xml.Value;
									}
								}
							}
							if (lee_xml.Name == "cfdi:Emisor")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name.ToUpper() == "NOMBRE")
									{
										EmisorNombre = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "RFC")
									{
										EmisorRfc = lee_xml.Value;
									}
								}
							}
							//comprobante de pago
							if (lee_xml.Name == "pago10:DoctoRelacionado")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name.ToUpper() == "FOLIO")
									{
										foliofacturarelacionada = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "IDDOCUMENTO")
									{
										idrelacionado = lee_xml.Value;
									}
								}
							}

							if (lee_xml.Name == "cfdi:Receptor")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name.ToUpper() == "NOMBRE")
									{
										NombreReceptor = lee_xml.Value;
									}
									if (lee_xml.Name.ToUpper() == "RFC")
									{
										RFCReceptor = lee_xml.Value;
									}
								}
							}
							if (lee_xml.Name == "tfd:TimbreFiscalDigital")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name == "UUID")
									{
										EmisorUUID = lee_xml.Value;
									}
								}
							}
							// Every Traslado element adds a row to tasaocuota_traslado, but its
							// amount, tax code and base reach their lists only while the flag is
							// unset; arriba pairs list entry q with table row q.
							if (lee_xml.Name == "cfdi:Traslado" || lee_xml.Name == "Traslado")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (!entra_imp_trasladado)
									{
										if (lee_xml.Name.ToUpper() == "IMPORTE")
										{
											MontoIvaFactura = Convert.ToDouble(lee_xml.Value);
											if (!entra_imp_trasladado) importe_traslado.Add(MontoIvaFactura);
											pasacuota = false;
										}
										if (lee_xml.Name.ToUpper() == "IMPUESTO")
										{
											string avalor = lee_xml.Value;
											if (!entra_imp_trasladado) impuesto_traslado.Add(avalor);
										}
										if (lee_xml.Name == "TasaOCuota")
										{
											TASAOCUOTA_NET = lee_xml.Value;
										}
										if (lee_xml.Name == "TipoFactor")
										{
											Codigo = lee_xml.Value;
										}
										if (lee_xml.Name == "Base")
										{
											string abase = lee_xml.Value;
											if (!entra_imp_trasladado) arraybase.Add(abase);
										}
									}
								}
								// If the element lacks TasaOCuota or TipoFactor, the row repeats
								// the values left by an earlier Traslado.
								tasaocuota_traslado.Rows.Add(TASAOCUOTA_NET, Codigo);
							}
							// Retentions mirror the Traslado handling: amount, code and base are
							// listed only while the retention flag is unset, and each element
							// still adds a table row.
							if (lee_xml.Name == "cfdi:Retencion" || lee_xml.Name == "Retencion")
							{
								for (i = 0; i <= lee_xml.AttributeCount - 1; i++)
								{
									lee_xml.MoveToAttribute(i);
									if (lee_xml.Name.ToUpper() == "IMPORTE")
									{
										if (!entra_imp_retenido) importe_retenido.Add(lee_xml.Value);
									}
									if (lee_xml.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
									{
										retenido = 1;
									}
									if (lee_xml.Name.ToUpper() == "IMPUESTO")
									{
										string aimpuestoret = lee_xml.Value;
										if (!entra_imp_retenido) impuesto_retenido.Add(aimpuestoret);
									}
									if (lee_xml.Name == "TasaOCuota")
									{
										TASAOCUOTAPAS = lee_xml.Value;
									}
									if (lee_xml.Name == "Base")
									{
										string abaseimp = lee_xml.Value;
										if (!entra_imp_retenido) arraybase_retenido.Add(abaseimp);
									}
								}
								// The row pairs this retention's rate with Codigo, which holds the
								// TipoFactor last read from a Traslado element.
								tasaocuota_retenido.Rows.Add(TASAOCUOTAPAS, Codigo);
							}
						}
						break;
				}
			}
			// After the whole document is read, one discount row per file goes to dt_descuentos:
			// always for tipoxml E, and for tipoxml N only when the comprobante type is also N.
			if (tipoxml == "N")
			{
				if (TipodeComprobante == "N") dt_descuentos.Rows.Add(FolioFiscal, NumeroFactura, DescuentoFacturaGRID, FechaEmision, RFCReceptor);
			}
			if (tipoxml == "E") dt_descuentos.Rows.Add(FolioFiscal, NumeroFactura, DescuentoFacturaGRID, FechaEmision, RFCReceptor);

		}
		
		/// <summary>
		/// Imports every file selected in dlg: it parses each one, checks the RFC, keeps a local
		/// copy, and adds it either to dtadaerror as a duplicate or to dtada plus dtimpuestos as a
		/// new file.
		/// </summary>
		private void arriba()
		{
			string todosfolio;
			string quitarsf1 = dlg.InitialDirectory;
			int count = 0;
			string localfile, rutadestino;
			string serverremo = "/galbelix.com.mx/ftpxml/" + milibreria.Usuario;
			string origen = "";
			string vemisornombre = "";
			if (!Directory.Exists("c:\\galbelix\\XMLFILES\\" + milibreria.Usuario))
			{
				Directory.CreateDirectory("c:\\galbelix\\XMLFILES\\" + milibreria.Usuario);
			}
			DataTable dv = new DataTable();
			// The three result tables are emptied once per batch, so after the loop they hold only
			// this selection's files.
			dtada.Clear();
			dtadaerror.Clear();
			dtimpuestos.Clear();
			// SafeFileNames supplies the short name shown in the rows, while dlg.FileNames[count]
			// supplies the full path; count is both that index and the row number written to the
			// tables, and it advances only when a row is added to dtada or dtadaerror.
			foreach (string archivo in dlg.SafeFileNames)
			{
				localfile = archivo.ToString();
				tipocambio = 1;
				if (localfile != null)
				{
					rutadestino = "/ftpxml/" + milibreria.Usuario;
					origen = dlg.FileNames[count].ToString();
					NumeroFactura = "";
					Application.DoEvents();
					idrelacionado = "";
					foliofacturarelacionada = "";
					// descomponexml appends to these lists and tables without clearing them, so
					// they must be emptied here or one file's taxes would carry into the next.
					importe_retenido.Clear();
					importe_traslado.Clear();
					impuesto_traslado.Clear();
					impuesto_retenido.Clear();
					tasaocuota_traslado.Clear();
					tasaocuota_retenido.Clear();
					descomponexml(origen);
					// Unless textBox4 holds the override text, the side that must match
					// milibreria.MiRFC depends on tipoxml: the receptor for E, the emitter for N.
					// A mismatch re-enables the form and leaves the loop, so later files are not
					// processed.
					if (textBox4.Text != "CLAVE_OMISION")
					{
						if (tipoxml == "E")
						{
							if (RFCReceptor != milibreria.MiRFC)
							{
								MessageBox.Show("Cuidado no es el rfc del receptor!");
								Enabled = true;
								break;
							}
						}
						if (tipoxml == "N")
						{
							if (EmisorRfc != milibreria.MiRFC)
							{
								MessageBox.Show("Cuidado no es el rfc del Emisor!");
								Enabled = true;
								break;
							}
						}
					}
					// The reception date is today unless a payroll FechaInicialPago was read, in
					// which case that date is used instead.
					string vfecharecepcion = System.DateTime.Now.ToShortDateString();
					if (FECHAINICIALPAGO != "")
					{
						vfecharecepcion = Convert.ToDateTime(FECHAINICIALPAGO).ToShortDateString();
					}
					if (EmisorNombre != null)
					{
						// Names longer than 200 characters are cut to their first 199, so a
						// 250-character name keeps 199; a null name leaves vemisornombre as the
						// previous file set it.
						if (EmisorNombre.Length > 200) vemisornombre = EmisorNombre.Substring(0, 199);
						else vemisornombre = EmisorNombre;
					}
					else EmisorNombre = "Sin Nombre";
					// Path.GetFileName drops any directory part of EmisorUUID, so the copy always
					// lands directly in the user's folder.
					string nombreguardado = Path.GetFileName(EmisorUUID) + ".xml";
					string nomruta = "c:\\galbelix\\XMLFILES\\";
					if (!Directory.Exists(nomruta))
					{
						Directory.CreateDirectory(nomruta);
					}
					nomruta = "c:\\galbelix\\XMLFILES\\" + milibreria.Usuario;
					if (!Directory.Exists(nomruta))
					{
						Directory.CreateDirectory(nomruta);
					}
					// The existing copy is deleted first because the two-argument File.Copy throws
					// when the target already exists.
					File.Delete("c:\\galbelix\\XMLFILES\\" + milibreria.Usuario + "\\" + nombreguardado);
					File.Copy(origen,"c:\\galbelix\\XMLFILES\\" + milibreria.Usuario + "\\" + nombreguardado);
					// The UUID is looked up in the table that matches tipoxml, with quotes doubled
					// by sqltexto; dv is declared outside the loop, so for any other tipoxml it
					// keeps the previous file's result.
					if (tipoxml == "E") dv = milibreria.readdataset("select * from filesxml where uuid='" + sqltexto(EmisorUUID) + "'", "filesxml");
					if (tipoxml == "I") dv = milibreria.readdataset("select * from filesxml_ingresos where uuid='" + sqltexto(EmisorUUID) + "'", "filesxml");
					string tiempo = System.DateTime.Now.ToString();
					// A UUID already stored marks the file as a duplicate, which is listed in
					// dtadaerror and not imported.
					if (dv.Rows.Count > 0)
					{
						if (NumeroFactura == null)
							NumeroFactura = FechaEmision.Substring(0, 2) + FechaEmision.Substring(3, 2) + FechaEmision.Substring(6, 4)
										+ tiempo.Substring(11, 2) + tiempo.Substring(14, 2);
						else if (milibreria.retornaentero64(milibreria.quitaalfas(NumeroFactura)) == 0)
						{
							// A folio with no numeric value is replaced by the emission date and
							// current time: dd/MM/yyyy becomes ddMMyyyy, and characters 11-12 and
							// 14-15 of DateTime.Now.ToString() add hour and minute when the
							// culture formats it as dd/MM/yyyy HH:mm:ss.
							NumeroFactura = FechaEmision.Substring(0, 2) + FechaEmision.Substring(3, 2) + FechaEmision.Substring(6, 4)
											+ tiempo.Substring(11, 2) + tiempo.Substring(14, 2);
						}
						Application.DoEvents();
						dtadaerror.Rows.Add(count, localfile, vemisornombre, "", NumeroFactura, milibreria.Usuario, "N", TipodeComprobante, vdescripcion, FolioFiscal, FechaEmision.ToString(), vfecharecepcion.ToString(),
									TotalFactura, milibreria.SerieXML, monedaxml, NombreReceptor, tipocambio, EmisorRfc);
						count = count + 1;

					}
					else
					{
						// For a new file the type follows the emitter: the user's own RFC means I,
						// any other means E, and payment type P is left as it is.
						if (milibreria.MiRFC == EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "I";
						if (milibreria.MiRFC != EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "E";
						if (NumeroFactura == null)
							NumeroFactura = FechaEmision.Substring(2, 2) + FechaEmision.Substring(5, 2) + FechaEmision.Substring(8, 2)
										+ FechaEmision.Substring(11, 2) + FechaEmision.Substring(14, 2);
						else
						{
							// The folio becomes the number that milibreria.retornaentero64 returns
							// for milibreria.quitaalfas(NumeroFactura); when that is zero, the raw
							// yyyy-MM-ddTHH:mm:ss Fecha is cut to yyMMddHHmm from positions 2, 5,
							// 8, 11 and 14.
							long vnofac = milibreria.retornaentero64(milibreria.quitaalfas(NumeroFactura));
							NumeroFactura = vnofac.ToString();
							if (vnofac == 0)
							{
								NumeroFactura = Fechacompleta.Substring(2, 2) + Fechacompleta.Substring(5, 2) + Fechacompleta.Substring(8, 2)
											+ Fechacompleta.Substring(11, 2) + Fechacompleta.Substring(14, 2);
							}
							string vtipo = "";
							if (TipodeComprobante == "P")
							{
								vtipo = "P";
							}
							else vtipo = tipoxml;

							double vimpuestoret_iva = 0;
							double vimpuestoret_isr = 0;
							int vcuantos_ret = 0;
							if (importe_retenido.Count > 0) vcuantos_ret = importe_retenido.Count / 2;

							Application.DoEvents();
							// Retained amounts are summed by tax code, pairing entry m of
							// importe_retenido with entry m of impuesto_retenido: code 002 adds to
							// vimpuestoret_iva, 001 to vimpuestoret_isr, and other codes are
							// ignored.
							for (int m = 0; m < importe_retenido.Count; m++)
							{
								if (impuesto_retenido[m].ToString() == "002")
									vimpuestoret_iva = vimpuestoret_iva + milibreria.retornanumero(importe_retenido[m].ToString());
								if (impuesto_retenido[m].ToString() == "001")
									vimpuestoret_isr = vimpuestoret_isr + milibreria.retornanumero(importe_retenido[m].ToString());
							}
							if (localfile.Length > 0)
							{
								// FolioFiscal is upper-cased here and in the dtimpuestos rows
								// below, so both tables carry the same key for the file.
								dtada.Rows.Add(count, localfile, vemisornombre, "", NumeroFactura, "", 0, "", milibreria.Usuario, "N", vtipo, origen, FolioFiscal.ToUpper(), FechaEmision.ToString(), vfecharecepcion.ToString(),
										TotalFactura, milibreria.SerieXML, monedaxml, NombreReceptor, tipocambio, EmisorRfc, TotalImpuestosTrasladados, vimpuestoret_iva, vimpuestoret_isr, ObjetoImpDR, milibreria.retornanumero(impcomplemento),
										DoctoRelacionado, xmldescripcion, FormaPago, MetodoPago, SubtotalFactura, esnotacredito);
								count = count + 1;
							}
							double vTotalFactura = 0;
							double vbase = 0;
							double vImporteFactura = 0;
							string vtasa_tras = "";

							// One dtimpuestos row per transferred tax code: missing amount or base
							// entries at index q count as 0, and rate and factor come from row q
							// of tasaocuota_traslado, which has at least as many rows as the list
							// because every Traslado element adds one.
							for (int q = 0; q < impuesto_traslado.Count; q++)
							{
								if (importe_traslado.Count > q)
									vTotalFactura = milibreria.retornanumero(importe_traslado[q].ToString());
								else
									vTotalFactura = 0;
								if (arraybase.Count > q)
									vbase = milibreria.retornanumero(arraybase[q].ToString());
								else
									vbase = 0;
								string franjafronteriza = "";
								DataTable dtfranja = new DataTable();
								Application.DoEvents();
								// The postal-code lookup depends only on LugarExpedicion, so every
								// row of one file gets the same value; "9" is used when the code
								// is not in the table.
								dtfranja = milibreria.readdataset2("select * from codigospostales33 where codigopostal='" + sqltexto(LugarExpedicion) + "'", "", 2);
								if (dtfranja.Rows.Count > 0)
									franjafronteriza = dtfranja.Rows[0]["franja_fronteriza"].ToString();
								else
									franjafronteriza = "9";
								
								dtimpuestos.Rows.Add(FolioFiscal.ToUpper(), impuesto_traslado[q].ToString(), tasaocuota_traslado.Rows[q]["tasaocuota"].ToString(), vTotalFactura, vbase,
												FechaEmision.ToString(), EmisorRfc, REGIMENFISCAL, 0, "01/01/1900", "Trasladado", tasaocuota_traslado.Rows[q]["tipofactor"].ToString(), LugarExpedicion, franjafronteriza);
							}
							// Retention rows take importe_retenido and arraybase_retenido at the
							// same index, falling back to 0 when those lists are shorter than the
							// code list.
							for (int q = 0; q < impuesto_retenido.Count; q++)
							{
								if (impuesto_retenido.Count > q)
									vTotalFactura = milibreria.retornanumero(impuesto_retenido[q].ToString());
								else
									vTotalFactura = 0;
								if (tasaocuota_retenido.Rows.Count > q)
									vtasa_tras = tasaocuota_retenido.Rows[q]["tasaocuota"].ToString();
								else
									vtasa_tras = "";
								if (arraybase_retenido.Count > q)
									vbase = milibreria.retornanumero(arraybase_retenido[q].ToString());
								else
									vbase = 0;
								if (importe_retenido.Count > q)
									vImporteFactura = milibreria.retornanumero(importe_retenido[q].ToString());
								else
									vImporteFactura = 0;
								dtimpuestos.Rows.Add(FolioFiscal.ToUpper(), impuesto_retenido[q].ToString(), tasaocuota_retenido.Rows[q]["tasaocuota"].ToString(), vImporteFactura, vbase,
													FechaEmision.ToString(), EmisorRfc, REGIMENFISCAL, 0, "01/01/1900", "Retenido", tasaocuota_retenido.Rows[q]["tipofactor"].ToString(), "", "");
							}
						}
					}

				}
			}

		}

		private void muestra()
		{
			// panel4 becomes a busy overlay at a fixed size and position with the clock image;
			// Refresh repaints the picture box at once, before long work on the same thread blocks
			// painting.
			panel4.Visible = true;
			panel4.Size = new Size(1439, 540);
			panel4.Location = new Point(19, 39);
			ocupadoA.Image = Properties.Resources.clock;
			ocupadoA.Size = new Size(214, 277);
			ocupadoA.Location = new Point(226, 74);
			ocupadoA.Refresh();
		}
		/// <summary>
		/// With no await inside, this async void method runs arriba synchronously on the calling
		/// thread.
		/// </summary>
		public async void downmifile() { arriba(); }
		private void cierras()
		{
			panel4.Visible = false;
		}
		private async void button1_Click(object sender, EventArgs e)

		{

		}

		/// <summary>
		/// Uploads a local file to strPathFTP on strServer under the file's own name, streaming it
		/// in 28000-byte chunks so memory use does not grow with file size; exceptions reach the
		/// caller.
		/// </summary>
		public void Upload(string strServer, string strUser, string strPassword, string strFileNameLocal, string strPathFTP)
		{
			//detalle de informacion se incluye las credenciales para poder acceder al servidor
			FtpWebRequest requestFTP = (FtpWebRequest)WebRequest.Create(
			 string.Format("ftp://{0}/{1}", strServer, Path.Combine(strPathFTP, Path.GetFileName(strFileNameLocal))));
			requestFTP.Credentials = new NetworkCredential(strUser, strPassword);  //detalle de credenciales
			requestFTP.Method = WebRequestMethods.Ftp.UploadFile;                  //detalle de comando para indicar acción
			requestFTP.UsePassive = true;                                          //detalle de modo de lectura de información
			requestFTP.UseBinary = true;                                           //detalle de lectura en modo binario
			requestFTP.KeepAlive = false;                                          //al finalizar la transferencia cierra la conexion
			int buffLength = 28000;                                               //detalle de controlar consumo de memoria
			using (FileStream fs = File.OpenRead(strFileNameLocal))                //detalle de información a transferir
			{
				using (Stream fStream = requestFTP.GetRequestStream())             //obtiene el stream para la transferencia
				{
					byte[] byteFile = new byte[buffLength];
					int readFiles;
					// Read returns 0 only at end of file, and each write sends only the readFiles
					// bytes actually read, so a short final chunk is not padded.
					while ((readFiles = fs.Read(byteFile, 0, buffLength)) != 0)
						fStream.Write(byteFile, 0, readFiles);                      //ejecuta la transferencia del contenido
					fStream.Close();
				}
				fs.Close();
			}
		}

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal by doubling each quote, so a'b becomes
		/// a''b; null becomes an empty string.
		/// </summary>
		private static string sqltexto(object valor)
		{
			if (valor == null) return "";
			return valor.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Inserts each grid row into filesxml for tipoxml E (with uuidnc) or filesxml_ingresos for
		/// tipoxml I, logs every insert whose result is not "OK" to a text file, and counts it in
		/// errores.
		/// </summary>
		private void continuepush()
		{
			DataTable pdataxml = new DataTable();
			string serverremo = "/galbelix.com.mx/ftpxml/" + milibreria.Usuario;
			string localfile, fechafac, fechaup;
			string quitarsf1 = "c:\\galbelix\\dontup.txt";
			// CreateText overwrites any earlier log, so the file holds only this run's failures.
			StreamWriter logpara = System.IO.File.CreateText(quitarsf1);
			// The loop stops before the last grid row.
			for (int x = 0; x < Gridxml.Rows.Count - 1; x++)
			{
				fechafac = Gridxml.Rows[x].Cells["fechafac"].FormattedValue.ToString();
				// checafechamex leaves its result in milibreria.fechamex, so each result must be
				// read back before the next call overwrites it.
				milibreria.checafechamex(fechafac);
				fechafac = milibreria.fechamex;
				fechaup = Gridxml.Rows[x].Cells["fechaup"].FormattedValue.ToString();
				milibreria.checafechamex(fechaup);
				fechaup = milibreria.fechamex;
				string abf = "";
				if (tipoxml == "E")
				{
					// Text cells are quoted through sqltexto, while monto, iva, isrret, ivaret and
					// subtotal go in unquoted as their formatted values, so those cells must
					// format as plain numbers.
					abf = "insert into filesxml(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,fechafac,fechaup,monto,serie,tipo,rfc,tc,moneda,iva," +
						"isrret,ivaret,MetodoPago,FormaPago,subtotal,uuidnc)" + " values('"
						  + sqltexto(Gridxml.Rows[x].Cells["nombrefile"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["proveedor_cliente"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["cheque"].FormattedValue) + "','"
						  + sqltexto(milibreria.MiRFC) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["factura"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["ruta"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["uuid"].FormattedValue) + "','" + sqltexto(fechafac) + "','" + sqltexto(fechaup) + "',"
						  + Gridxml.Rows[x].Cells["monto"].FormattedValue + ",'"
						  + sqltexto(Gridxml.Rows[x].Cells["serie"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["tipo"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["rfc"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["tc"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["moneda"].FormattedValue) + "',"
						  + Gridxml.Rows[x].Cells["iva"].FormattedValue + "," + Gridxml.Rows[x].Cells["isrret"].FormattedValue + ","
						  + Gridxml.Rows[x].Cells["ivaret"].FormattedValue + ",'" + sqltexto(Gridxml.Rows[x].Cells["MetodoPago"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["FormaPago"].FormattedValue) + "'," + Gridxml.Rows[x].Cells["subtotal"].FormattedValue + ",'" + sqltexto(Gridxml.Rows[x].Cells["uuidnc"].FormattedValue) + "')";
				}
				if (tipoxml == "I")
				{
					abf = "insert into filesxml_ingresos(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,fechafac,fechaup,monto,serie,tipo,rfc,tc,moneda,iva," +
						"isrret,ivaret,MetodoPago,FormaPago,subtotal)" + " values('"
						  + sqltexto(Gridxml.Rows[x].Cells["nombrefile"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["proveedor_cliente"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["cheque"].FormattedValue) + "','"
						  + sqltexto(milibreria.MiRFC) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["factura"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["ruta"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["uuid"].FormattedValue) + "','" + sqltexto(fechafac) + "','" + sqltexto(fechaup) + "',"
						  + Gridxml.Rows[x].Cells["monto"].FormattedValue + ",'"
						  + sqltexto(Gridxml.Rows[x].Cells["serie"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["tipo"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["rfc"].FormattedValue) + "','"
						  + sqltexto(Gridxml.Rows[x].Cells["tc"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["moneda"].FormattedValue) + "',"
						  + Gridxml.Rows[x].Cells["iva"].FormattedValue + "," + Gridxml.Rows[x].Cells["isrret"].FormattedValue + ","
						  + Gridxml.Rows[x].Cells["ivaret"].FormattedValue + ",'" + sqltexto(Gridxml.Rows[x].Cells["MetodoPago"].FormattedValue) + "','" + sqltexto(Gridxml.Rows[x].Cells["FormaPago"].FormattedValue) + "'," + Gridxml.Rows[x].Cells["subtotal"].FormattedValue + ")";
				}
				Application.DoEvents();

				// A failed insert does not stop the loop; for any other tipoxml abf is still empty
				// when passed to insertaregistro.
				if (milibreria.insertaregistro(abf) != "OK")
				{
					string vest = "Cuidado el archivo no fue subido!" + Gridxml.Rows[x].Cells["uuid"].FormattedValue + " FACTURA " + Gridxml.Rows[x].Cells["factura"].FormattedValue + Environment.NewLine;
					logpara.Write(vest.ToString());
					logpara.Flush();
					errores = errores + 1;
				}
            }

			logpara.Flush();
			logpara.Close();
			
			pdataxml.Dispose();
		}
		/// <summary>
		/// Like downmifile, this has no await and runs continuepush synchronously on the calling
		/// thread.
		/// </summary>
		public async void pushdata()
		{
		    continuepush();
		}

        /// <summary>
        /// Closes the form from its menu item.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
          Close();
        }
    }

}
