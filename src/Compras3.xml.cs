/*
 * Reads two kinds of XML document into the form's state and disposes the form's components. One
 * routine reads a SPEI transfer receipt, copying attributes of its SPEI_Tercero, Beneficiario and
 * Ordenante elements into text boxes. The other reads a CFDI credit note, storing issue date,
 * folio, totals, currency, issuer, UUID and withheld taxes in form fields. Both walk the file once
 * with a forward-only reader, visit each element's attributes by index and match attribute names
 * case-insensitively, so a later match overwrites an earlier one.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using System.Drawing.Printing;
using System.Xml.Xsl;
using System.Xml.Schema;
using Chilkat;
using ThoughtWorks.QRCode.Codec.Util;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace test2
{
	public partial class Compras3 : Form
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose; the base call runs in
			// every case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void transferxml_SPEI(string archivo2)
		{
			XmlTextReader xmlr = null;
			// Resolving is switched off so no external resource such as a DTD is fetched, and
			// whitespace nodes are skipped so only element nodes reach the switch.
			xmlr = new XmlTextReader(archivo2);
			xmlr.XmlResolver = null;
			xmlr.WhitespaceHandling = WhitespaceHandling.None;
			// These shared counters are reset before each file so values from an earlier file do
			// not carry over.
			contador = 0;
			RetencionIva = 0;
			int x;
			string iva1="";
			try
			{
				while(xmlr.Read())
				{
					switch (xmlr.NodeType)
					{
						case XmlNodeType.Element:
							// Element names are matched exactly, while attribute names are
							// upper-cased first, so "claveRastreo" and "ClaveRastreo" both match.
							if(xmlr.Name=="SPEI_Tercero")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="CLAVERASTREO")
									{
										claverastreo.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="CADENACDA")
									{
										cadenacda.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="NUMEROCERTIFICADO")
									{
										nocertispei.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="CLAVESPEI")
									{
										clavespei.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="HORA")
									{
										horaspei.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="FECHAOPERACION")
									{
										fechaop.Text=xmlr.Value;
									}

								}
							}
							if(xmlr.Name=="Beneficiario")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="MONTOPAGO")
									{
										mtopago.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="CUENTA")
									{
										cuentasrecep.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="BANCORECEPTOR")
									{
										bancosrecep.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="BANCORECEPTOR")
									{
										bancosrecep.Text=xmlr.Value;
									}
								}
							}
							if(xmlr.Name=="Ordenante")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="CUENTA")
									{
										ctasemisor.Text=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="BANCOEMISOR")
									{
										bcosemisor.Text=xmlr.Value;
									}
								}
							}

							break;
					}//switch
				}//read
			}//try
			catch(Exception n)	
			{
				// Any parse error stops reading at that point and shows the path; text boxes
				// already filled keep their values, and the finally block closes the reader either
				// way.
				MessageBox.Show("Error en el file "+archivo2);
			}
			finally
			{
				xmlr.Close();
			}
		}	

		private void notacredxml(string archivo2,string onlynamefile)
		{
			XmlTextReader xmlr = null;
			xmlr = new XmlTextReader(archivo2);
			xmlr.XmlResolver = null;
			xmlr.WhitespaceHandling = WhitespaceHandling.None;
			contador = 0;
			RetencionIva=0;
       
			int x;
			string iva1="";
			try
			{
				while(xmlr.Read())
				{
					switch (xmlr.NodeType)
					{
						case XmlNodeType.Element:
							if(xmlr.Name=="cfdi:Comprobante")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="NOCERTIFICADO")
									{
										NoCertificado=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="FECHA")
									{
										// Keeps the date part of the value and reorders it, so
										// "AAAA-MM-DD..." becomes "MM/DD/AAAA"; a value shorter
										// than ten characters throws here and ends parsing through
										// the outer catch.
										FechaEmision=xmlr.Value.Substring(0,10);
										if(FechaEmision.Length==10)
										{
											string fechaFormateada=FechaEmision.Substring(5,2)+"/"+FechaEmision.Substring(8,2)+"/"+FechaEmision.Substring(0,4);
											FechaEmision=fechaFormateada;
										}
										else
										{			
											MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
											return;
										}

									}
									if(xmlr.Name.ToUpper()=="FOLIO")
									{										
										string folio=xmlr.Value;
										// The folio is passed through delchar before conversion,
										// and a folio over eight digits keeps only its first
										// eight, so 1234567890 becomes 12345678.
										folio=delchar(folio);
										
										NumeroFactura=Convert.ToInt64(folio);
										if(NumeroFactura.ToString().Length>8)
										{											
											string hh=NumeroFactura.ToString();
											hh=hh.Substring(0,8);
											NumeroFactura=Convert.ToInt64(hh);
										}
									}
									if(xmlr.Name.ToUpper()=="SERIE")
									{
										SerieFiscal=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="ANOAPROBACION")
									{
										AnoAprobacion=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="FORMAPAGO")
									{
										FormaPago=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="TIPODECOMPROBANTE")
									{
										TipoComprobante=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="SELLO")
									{
										SelloDigital=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="SUBTOTAL")
									{
										// Amounts are rounded to two decimals on read, so a
										// subtotal of 99.999 is stored as 100.
										SubtotalFactura=Math.Round(Convert.ToDouble(xmlr.Value),2);
									}
									if(xmlr.Name.ToUpper()=="MONEDA")
									{
										faclamoneda=xmlr.Value;
									}
									if(xmlr.Name.ToUpper()=="TIPOCAMBIO")
									{
										factcone=Math.Round(Convert.ToDouble(xmlr.Value),2);
									}

									if(xmlr.Name.ToUpper()=="TOTAL")
									{										
										TotalFactura=Math.Round(Convert.ToDouble(xmlr.Value),2);
									}
								}
							}
							if(xmlr.Name=="tfd:TimbreFiscalDigital")
							{

								for(x=0;x<=xmlr.AttributeCount -1;x++)
								{		
									xmlr.MoveToAttribute(x);
									// The UUID attribute is matched case-sensitively, unlike the
									// other attributes, and is also shown in the qnc text box.
									if(xmlr.Name=="UUID")
									{
										EmisorUUID=xmlr.Value;
										qnc.Text=EmisorUUID;
									}
								}
							}
               
							if(xmlr.Name=="cfdi:Emisor")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);

									if(xmlr.Name.ToUpper()=="NOMBRE")
									{
										EmisorNombre=xmlr.Value;
										EmisorNombre=milibreria.quitaespeciales(EmisorNombre);
									}
									if(xmlr.Name.ToUpper()=="RFC")
									{
										EmisorRfc=xmlr.Value;
									}
								}
							}

							// A folio found here replaces any folio taken earlier from the
							// Comprobante element, with the same eight-digit truncation.
							if(xmlr.Name=="registrofiscal:CFDIRegistroFiscal")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="FOLIO")
									{										
										string folio=xmlr.Value;
										folio=delchar(folio);
										
										NumeroFactura=Convert.ToInt64(folio);
										if(NumeroFactura.ToString().Length>8)
										{											
											string folioCorto=NumeroFactura.ToString();
											folioCorto=folioCorto.Substring(0,8);
											NumeroFactura=Convert.ToInt64(folioCorto);
										}
									}
								}
							}
							//factura iva
							if(xmlr.Name=="cfdi:Traslado")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);

									if(xmlr.Name.ToUpper()=="IMPORTE")
									{
										IvaFactura=Convert.ToDouble(xmlr.Value);
									}
								}
							}
							//retencion iva y isr
							if(xmlr.Name=="cfdi:Retencion")
							{
								for(x=0;x<=(xmlr.AttributeCount -1);x++)
								{		
									xmlr.MoveToAttribute(x);
									if(xmlr.Name.ToUpper()=="IMPUESTO")
									{
										iva1=xmlr.Value;
										// The withheld amount is taken from the attribute that
										// follows Impuesto; the advanced x carries into the loop,
										// so that attribute is not visited again.
										if(iva1=="IVA")
										{										
											x++;
											try
											{
												xmlr.MoveToAttribute(x);
											}
											catch(Exception)
											{
												// When no attribute follows Impuesto, the reader
												// moves to the one two positions back instead, and x
												// is restored to its advanced value.
												x--;
												x--;
												xmlr.MoveToAttribute(x);
												x++;
												x++;
											}
											if(xmlr.Name.ToUpper()=="IMPORTE")
											{
												IvaReten=Convert.ToDouble(xmlr.Value);
												// usoactivo marks that an IVA withholding amount was
												// read from this file.
												usoactivo=true;


											}
										}
										if(iva1=="ISR")
										{
											x++;

											try
											{
												xmlr.MoveToAttribute(x);
											}
											catch(Exception)
											{
												x--;
												x--;
												xmlr.MoveToAttribute(x);
												x++;
												x++;
											}
											// For ISR the attribute name is compared exactly in
											// lower case, so only "importe" is accepted.
											if(xmlr.Name=="importe")
											{
												IsrReten=Convert.ToDouble(xmlr.Value);
											}                      
										}
									}
								}
							}

							break;
					}//switch
				}//read
			}//try
			catch(Exception n)	
			{
				// As with the SPEI reader, fields set before an error keep their values, and the
				// reader is always closed in finally.
				MessageBox.Show("Error en el file "+archivo2);
			}
			finally
			{
				xmlr.Close();
			}
		}		
	}
}
