/*
 * Reads one CFDI invoice XML into the form's fields and item lists. It then makes sure the issuing
 * supplier exists in the supplier table. Unless the same supplier, folio and series are already in
 * poliza_itemIII, it queues one header row in dtInvoice and one row per concept in dtitems.
 * Parsing is a single forward pass with XmlTextReader, so results depend on the order in which
 * elements and attributes appear. The other methods are lookups keyed by milibreria.Usuario:
 * whether a UUID is already an authorized purchase, a supplier's article mapping, and creating a
 * missing ledger account. Every value concatenated into SQL first passes through sqltexto.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;

namespace test2
{
	public partial class Compras3 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Parses archivo2 and queues the invoice; partida is not read here. Results stay in form
		/// fields such as EmisorRfc, NumeroFactura, the totals and EmisorUUID, and in lists such as
		/// FCantidad, for later code on the form to use.
		/// </summary>
		private void descomponexml_ver2(string archivo2,int partida)
		{
			System.Xml.XmlTextReader reader = null;
			reader=new XmlTextReader (archivo2) ;
			// With no resolver the reader does not fetch external DTDs or entities. Ignoring
			// whitespace means every Read lands on a node that carries data.
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.None;
			
			// Per-file totals and tax tables are reset here. The concept lists (FCantidad,
			// ClaveProdServ, Funidad and the others), factcone and faclamoneda are not cleared in
			// this method, so whatever they hold before the call is kept.
			contador=0;
			RetencionIva=0;
			int ixattrib;
			string desclimpia="";
			bool bretencion=false;
			bool btraslado=false;
			bool bConceptos=false;
			string impuestorete="";
			string tasa="";
			double importe=0;
			double importe_tasa=0;
			VersionNomina="";
			dtretencion_total.Clear();
			dttraslado_total.Clear();
			Impuestoret.Clear();
            dtretencion.Clear();
            ivafactura32=0;
            NumeroFactura=0;
			EmisorRfc="";
			EmisorNombre="";
			dtretencion.Clear();
			string cantidad="";
			string idproducto="";
			string cveunidad="";
			string nunidad="";
			string desc="";
			string impo="";
            ArrayList dd = new ArrayList();
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			DataTable dt3=new DataTable();
			bool existoconcepto;
			bool bdconcepto;
			XmlNodeType nType = reader.NodeType;
			//aqui comienza a llenar las facturas

			try
			{
				while(reader.Read())
				{
					IvaFactura=0;
					nType = reader.NodeType;
					switch (nType)
					{
						
							//REALIZA UNA LECTURA EXHAUSTIVA DEL DOCUMENTO CFDI PARA EXTRAER
							//LAS PARTIDAS GENERALES, EMISOR, RECEPTOR, TIMBRE Y CONCEPTOS DE LA FACTURA
						case XmlNodeType.Element:
							if (reader.Name=="cfdi:Retenciones")
							{
								bretencion=true;
							}
							if (reader.Name=="cfdi:Impuestos" || reader.Name=="Impuestos")
							{
								// Only an Impuestos element at depth 1, a direct child of
								// Comprobante, turns this flag on. Once set, it stays true for the
								// rest of the file, so every Retencion or Traslado read after that
								// point is added to the totals.
								if(reader.Depth==1)
									btraslado=true;
							}
							if (reader.Name=="cfdi:Retencion" || reader.Name=="Retencion")
							{
								if(btraslado)
								{
									// Walks the attributes by index. importe and impuestorete are
									// not reset between elements, so a tax element that lacks one
									// of them reuses the value from the previous one.
									for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
									{
										reader.MoveToAttribute(ixattrib);
									
										if (reader.Name.ToUpper()=="IMPORTE")
										{
											importe=milibreria.retornanumero(reader.Value);

										}
                                        if (reader.Name.ToUpper() == "IMPUESTO")
                                        {
                                            impuestorete = reader.Value;
                                        }
									}
                                    // One row per Retencion: the tax code and the amount as
                                    // converted by milibreria.retornanumero.
                                    dtretencion_total.Rows.Add(new object[] { impuestorete, importe });
								}
							}
							if (reader.Name=="cfdi:Traslado" || reader.Name=="Traslado")
							{
								if(btraslado)
								{
									for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
									{
										reader.MoveToAttribute(ixattrib);
									
										if (reader.Name.ToUpper()=="IMPORTE")
										{
											importe=milibreria.retornanumero(reader.Value);
										}
										if (reader.Name.ToUpper()=="IMPUESTO")
										{
											impuestorete=reader.Value;
										}
										if (reader.Name.ToUpper()=="TASAOCUOTA")
										{
											tasa=reader.Value;
										}

									}
                                    // One row per Traslado: tax code, amount, and TasaOCuota kept
                                    // as the raw string.
                                    dttraslado_total.Rows.Add(new object[] { impuestorete, importe,tasa });

								}
							}
							// Both the prefixed and the unprefixed name are accepted. An
							// unprefixed Comprobante is reported in Errores, but its attributes
							// are still read.
							if(reader.Name== "cfdi:Comprobante" || reader.Name.Contains("Comprobante"))
							{
								if (reader.Name== "Comprobante")
									Errores.Text=Errores.Text+ "Error la estructura es incorrecta" + Environment.NewLine;
								for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
								{
									reader.MoveToAttribute(ixattrib);
									
									if (reader.Name=="noCertificado")
									{
										NoCertificado=reader.Value;
									}
									if (reader.Name.ToUpper()=="FECHA")
									{
										// Fecha is cut to its first ten characters, the yyyy-MM-dd
										// part, and shown in fpoliza unchanged. FechaEmision
										// becomes MM/dd/yyyy, built from positions 5-6, 8-9 and
										// 0-3. A value shorter than ten characters makes Substring
										// throw, and the catch below handles it.
										FechaEmision=reader.Value.Substring(0,10);
                                        if (FechaEmision.Length >= 10)
                                        {
                                            fpoliza.Text = FechaEmision;
                                            string fechaFormateada = FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(0, 4);
                                            FechaEmision = fechaFormateada;
                                        }
                                        else
                                        {
                                            System.Windows.Forms.MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                            return;
                                        }
                                    }
									if(reader.Name.ToUpper()=="FOLIO")
									{
										// Folio goes through delchar and then Int64. A result
										// longer than 18 digits keeps only its first 17; for
										// example, a 19-digit folio keeps 17. It is then
										// round-tripped through quitaalfas and Int64 again.
										string fact=reader.Value;
										if(fact.Length>0)
										{
											fact=delchar(fact);
											NumeroFactura=Convert.ToInt64(fact);
											if(NumeroFactura.ToString().Length>18)
											{
												string fact2=NumeroFactura.ToString();
												fact2=fact2.Substring(0,17);
												NumeroFactura=Convert.ToInt64(fact2);
											}
											NumeroFactura=Convert.ToInt64(milibreria.quitaalfas(NumeroFactura.ToString()));
										}
                                    }
                                    if (reader.Name.ToUpper() == "SERIE")
                                    {
                                        // The series is kept in milibreria.SerieXML, which the
                                        // duplicate check and the queued rows use later, and also
                                        // in SerieFiscal.
                                        milibreria.SerieXML = reader.Value;
                                        SerieFiscal = milibreria.SerieXML;
                                    }
                                    if (reader.Name.ToUpper() == "VERSION")
                                    {
                                        // The Comprobante Version goes into VersionNomina, which
                                        // is written into the header row and every item row.
                                        VersionNomina = reader.Value;
                                    }										
									if (reader.Name=="anoAprobacion")
									{
										AnoAprobacion=reader.Value;
									}
									// FormaPago and formaDePago fill the same field, as do
									// MetodoPago and metodoDePago, so either attribute spelling is
									// accepted.
									if (reader.Name.ToUpper()=="FORMAPAGO")
									{
										FormaPago=reader.Value;
									}
                                    if (reader.Name.ToUpper()=="METODOPAGO")
                                    {
                                        metodopago=reader.Value;
                                    }
                                    if (reader.Name.ToUpper()=="FORMADEPAGO")
                                    {
                                        FormaPago=reader.Value;
                                    }
									if (reader.Name.ToUpper()=="METODODEPAGO")
									{
										metodopago=reader.Value;
									}
									if (reader.Name.ToUpper()=="TIPODECOMPROBANTE")
									{
										TipoComprobante=reader.Value;
									}
									if (reader.Name=="sello")
									{
										SelloDigital=reader.Value;
									}
									// Amounts are rounded to two decimals and multiplied by
									// factcone only when it is greater than 1; a rate of 1 or less
									// leaves them unconverted.
									if (reader.Name.ToUpper()=="SUBTOTAL")
									{
										if(factcone>1)
											SubtotalFactura=Math.Round(Convert.ToDouble(reader.Value),2)*factcone;
										else
											SubtotalFactura=Math.Round(Convert.ToDouble(reader.Value),2);
									}
									if (reader.Name.ToUpper()=="MONEDA")
									{
										faclamoneda=reader.Value;
									}
									//saca el factor de conversion a pesos
									if (reader.Name.ToUpper()=="TIPOCAMBIO")
									{
										// When TipoCambio comes after SubTotal or Descuento, the
										// amounts already read are scaled here. Example:
										// SubTotal="1000" read first gives 1000, then
										// TipoCambio="20.00" makes it 20000. Total is not rescaled
										// in this branch, so TotalFactura is converted only when
										// TipoCambio was read before it.
										factcone=Math.Round(Convert.ToDouble(reader.Value),2);
										if(DescuentoFactura>0)
											DescuentoFactura=DescuentoFactura*factcone;
										if(SubtotalFactura>0)
											SubtotalFactura=SubtotalFactura*factcone;
									}									
									if (reader.Name.ToUpper() == "DESCUENTO")
									{
										if(factcone>1)
											DescuentoFactura=Math.Round(Convert.ToDouble(reader.Value),2)*factcone;
										else
											DescuentoFactura=Math.Round(Convert.ToDouble(reader.Value),2);
									}
									if (reader.Name.ToUpper()=="TOTAL")
									{
										if(factcone>1)
											TotalFactura=Math.Round(Convert.ToDouble(reader.Value),2)*factcone;
										else
											TotalFactura=Math.Round(Convert.ToDouble(reader.Value),2);
										// TotalFacturaMoneda keeps the total in the document's own
										// currency, rounded but never converted.
										TotalFacturaMoneda=Math.Round(Convert.ToDouble(reader.Value),2);
									}
									// A Comprobante Importe attribute feeds IvaFactura and
									// IvaFactura2. IvaFactura2 receives a converted double when
									// factcone > 1 and the raw string otherwise. IvaFactura itself
									// is zeroed again on every Read.
									if (reader.Name.ToUpper()=="IMPORTE")
									{
										if(factcone>1)
										{
											IvaFactura=Math.Round(Convert.ToDouble(reader.Value),2)*factcone;
											IvaFactura2.Add(Convert.ToDouble(reader.Value)*factcone);
										}
										else
										{
											IvaFactura=Math.Round(Convert.ToDouble(reader.Value),2);
											IvaFactura2.Add(reader.Value);
										}
									}

								}
							}
							// Emisor name is passed through quitaespeciales. RegimenFiscal is
							// stored in a field reached through rutinamodule1.Module1, so code
							// outside this form can see it.
							if(reader.Name == "cfdi:Emisor" || reader.Name=="Emisor")
							{
								for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
								{
									reader.MoveToAttribute(ixattrib);
									
									if (reader.Name.ToUpper()=="NOMBRE")
									{
										EmisorNombre=reader.Value;
										EmisorNombre=milibreria.quitaespeciales(EmisorNombre);
										
									}
									if (reader.Name.ToUpper()=="RFC")
									{
										EmisorRfc=reader.Value;
									}

                                    if (reader.Name.ToUpper() == "REGIMENFISCAL")
                                    {
                                        rutinamodule1.Module1.regimenfiscal = reader.Value;
                                    }

								}
	
							}
							if(reader.Name.Contains("cfdi:Receptor"))
							{
								for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
								{
									reader.MoveToAttribute(ixattrib);
								
									if (reader.Name.ToUpper()=="NOMBRE")
									{
										ReceptorNombre=reader.Value;
									}
									if (reader.Name.ToUpper()=="RFC")
									{
										// A receptor RFC that differs from milibreria.MiRFC only
										// raises a warning; parsing continues and the invoice is
										// still queued.
										if(reader.Value!=milibreria.MiRFC)
										{
											MessageBox.Show("Cuidado el rfc no corresponde a la empresa! " + reader.Value);
										}
									}
								}
							}
							if(reader.Name == "tfd:TimbreFiscalDigital")
							{
								for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
								{
									reader.MoveToAttribute(ixattrib);
								
									if(reader.Name== "UUID")
									{
										// The stamp UUID is copied into the header row and every
										// item row.
										EmisorUUID=reader.Value;
									}
								}
							}

							// Each Concepto appends exactly one entry to FCantidad, ClaveProdServ,
							// Funidad, Fdescripcion and Fimporte, keeping those lists aligned by
							// index. FnoIdentificacion and FvalorUnidario get an entry only when
							// the attribute is present. Locals are not reset between concepts, so
							// a missing attribute repeats the previous concept's value. contador
							// rises for both Cantidad and ClaveProdServ, so by two per concept
							// when both are present.
							if(reader.Name == "cfdi:Concepto"|| reader.Name=="Concepto")
							{
								for (ixattrib=0;ixattrib<=reader.AttributeCount-1;ixattrib++)
								{
									reader.MoveToAttribute(ixattrib);
								
									if (reader.Name.ToUpper()=="CANTIDAD")
									{
										cantidad = reader.Value;
                                        contador++;
                                        bConceptos=true;
									}
                                    if (reader.Name == "ClaveProdServ")
                                    {
                                        idproducto = reader.Value;                                 
                                        contador++;
                                        bConceptos=true;
                                    }
									if (reader.Name.ToUpper()=="UNIDAD")
									{
										cveunidad=reader.Value;
                                        bConceptos=true;
								
									}
									if (reader.Name.ToUpper() == "CLAVEUNIDAD")
									{
										nunidad = reader.Value;
                                        bConceptos=true;

									}
									if (reader.Name.ToUpper()=="NOIDENTIFICACION")
									{
										FnoIdentificacion.Add( reader.Value);

                                        bConceptos=true;
									}
									if (reader.Name.ToUpper()=="DESCRIPCION")
									{
										// Single quotes become spaces and the text then goes
										// through quitaguion. The cleaned text goes to
										// Fdescripcion, while the raw text is used only in the
										// message box.
										desclimpia = reader.Value;
                                        desclimpia = desclimpia.Replace('\'', ' ');
										desclimpia=milibreria.quitaguion(desclimpia);
										desc = reader.Value;
                                        bConceptos=true;
									}
									if (reader.Name.ToUpper()=="VALORUNITARIO")
									{
										// The unit value is converted and scaled only when
										// factcone > 1; otherwise the raw string is stored, so the
										// list can hold both types.
										if(factcone>1)
										{
											FvalorUnidario.Add( Convert.ToDouble(reader.Value)*factcone);
                                            bConceptos=true;
										}
										else
										{
											FvalorUnidario.Add( reader.Value);
                                            bConceptos=true;
										}
									}
									if (reader.Name.ToUpper()=="IMPORTE")
									{
										impo = reader.Value;
									}
								}
                                FCantidad.Add(cantidad);
                                ClaveProdServ.Add(idproducto);
                                Funidad.Add(cveunidad);
                                Fdescripcion.Add(desclimpia);
                                Fimporte.Add(impo);
                                // One message box per concept shows the values read, including
                                // ClaveUnidad, which is not stored anywhere else.
                                MessageBox.Show(cantidad + ":" + idproducto + ":" + cveunidad + ":" + nunidad + ":" + desc + ":" + impo);
                            }

							break;
					}

				}
			}
			catch(Exception e)
			{
				 // Any exception while reading ends the method here: unreadable XML, a non-numeric
				 // amount, a short Fecha, or a folio that does not fit Int64. Fields read up to
				 // that point keep their values, and nothing is queued.
				 MessageBox.Show("Cuidado este xml tiene problemas en su estructura " + archivo2);
				 return;
			}
			if (faclamoneda=="")
			{
				// With no Moneda attribute, currency defaults to MXN and the factor to 1. Amounts
				// already read were scaled with whatever factcone held at the time.
				faclamoneda="MXN";
				factcone=1;
			}
			
				dt=new DataTable();
				dt2=new DataTable();
				dt3=new DataTable();
				existoconcepto=false;
				bdconcepto=false;
				// Without an emitter RFC, no supplier lookup, duplicate check or queuing takes
				// place.
				if(EmisorRfc.Length==0)
				{
					System.Windows.Forms.MessageBox.Show("Cuidado no se localizo el rfc del emisor");
				}
				else
				{
					
					// DoEvents lets the form repaint between the database calls.
					System.Windows.Forms.Application.DoEvents();
					dt=milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and rfc='" + sqltexto(EmisorRfc) + "'",milibreria.tablaproveedores);
					if (dt.Rows.Count==0)
					{
						// A supplier not yet registered gets the next number from
						// generaconsecutivoprov over the provider counter table. It is inserted
						// with the Emisor address fields as they stand.
						long noprove=contadores.generaconsecutivoprov(milibreria.tablacontadorprov);
						System.Windows.Forms.Application.DoEvents();
						
                        if( milibreria.insertaregistro("Insert into " +milibreria.tablaproveedores +  "(nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,noprov) Values ('" + sqltexto(EmisorNombre) + "','" + sqltexto(EmisorDomicilioCalle) + "','" + sqltexto(EmisorDomicilioColonia) + "','" + sqltexto(EmisorDomicilioMunicipio) + "','" + sqltexto(EmisorDomicilioEstado) + "','" + sqltexto(EmisorDomicilioCp) + "','" + sqltexto(EmisorRfc)+ "','" + sqltexto(milibreria.Usuario) + "'," + noprove.ToString() +")") !="OK")
						{
							// Any result other than "OK" re-enables the form, restores the HAPPY
							// status image, and leaves without queuing anything.
							MessageBox.Show("cuidado no fue almacenada la informacion del proveedor ");
							this.Enabled = true;
							ocupado.Image = (System.Drawing.Image)(test2.Properties.Resources.HAPPY);
							return;
						}
						System.Windows.Forms.Application.DoEvents();
						// The table is read again so that dt.Rows[0]["noprov"] below holds the new
						// supplier's number.
						dt=milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and rfc='" + sqltexto(EmisorRfc) + "'",milibreria.tablaproveedores);
					}
					// The duplicate check is keyed by user, supplier number, folio and series.
					// NumeroFactura is 0 when the XML has no Folio.
					dt2=milibreria.readdataset("select * from poliza_itemIII where usuario='" + sqltexto(milibreria.Usuario) + "' and noprov=" + dt.Rows[0]["noprov"].ToString()+ " and nofactura=" + NumeroFactura.ToString() + " and serie='" + sqltexto(milibreria.SerieXML) + "'" , "poliza_itemIII");
					if(dt2.Rows.Count==0) //v6 08-04-2010 QUE LA FACTURA NO EXISTA YA..PASADO EL MENSAJE CORRESPONDIENTE
					{
                        string fec = FechaEmision;
                        milibreria.checafechamex(fec);
                        fec = milibreria.fechamex;
                        // The value order must match the column order of dtInvoice. NumeroFactura
                        // is written twice, archivo2 is kept with the row, and ivafactura32Moneda
                        // is used as it stands, since this method does not assign it.
                        dtInvoice.Rows.Add(new object[] { VersionNomina, milibreria.SerieXML, NumeroFactura, fec, FormaPago, "", SubtotalFactura, faclamoneda, TotalFactura, TipoComprobante, metodopago, "exped", EmisorRfc, factcone, EmisorUUID, EmisorDomicilioCalle, EmisorDomicilioColonia, EmisorDomicilioEstado, EmisorDomicilioMunicipio, EmisorDomicilioCp, DescuentoFactura, NumeroFactura, "", 0, archivo2, milibreria.retornaentero64(dt.Rows[0]["noprov"].ToString()), TotalFacturaMoneda, ivafactura32Moneda });
									
                        fec = FechaEmision;
                        milibreria.checafechamex(fec);
                        fec = milibreria.fechamex;
                        string noidentificacion = "";

                        // Builds one dtitems row per FCantidad entry. ClaveProdServ, Funidad,
                        // Fdescripcion, Fimporte and FvalorUnidario are read at the same index, as
                        // are Importe and TasaoCuota when non-empty, so each needs at least that
                        // many entries or the indexer throws outside the try.
                        for (int ixitems = 0; ixitems <= FCantidad.Count - 1; ixitems++)
						{
							// noidentificacion is never filled, so every row gets an empty string
							// for it.
							if(FnoIdentificacion.Count==0)
                                noidentificacion="";
							double importeiva=0;
							double factor=0;
							if(Importe.Count==0)
								importeiva=0;
							else
								importeiva=milibreria.retornanumero(Importe[ixitems].ToString());
							if(TasaoCuota.Count==0)
								factor=0;
							else
								factor=milibreria.retornanumero(TasaoCuota[ixitems].ToString());
                            // bdconcepto is still false here, so the second form is used, with the
                            // parsed TasaoCuota factor in the first column instead of "1".
                            if(bdconcepto)
								dtitems.Rows.Add(new object[]{"1", ClaveProdServ[ixitems], noidentificacion, FCantidad[ixitems],"",Funidad[ixitems],Fdescripcion[ixitems],FvalorUnidario[ixitems],Fimporte[ixitems],importeiva,0,0,"",EmisorUUID,EmisorRfc,milibreria.SerieXML, faclamoneda,factcone,NumeroFactura,archivo2,milibreria.retornaentero64(dt.Rows[0]["noprov"].ToString()).ToString(),0,0,0,0,VersionNomina});
							else
								dtitems.Rows.Add(new object[]{factor,ClaveProdServ[ixitems], noidentificacion, FCantidad[ixitems],"",Funidad[ixitems],Fdescripcion[ixitems],FvalorUnidario[ixitems],Fimporte[ixitems],importeiva,0,0,"",EmisorUUID,EmisorRfc,milibreria.SerieXML, faclamoneda,factcone,NumeroFactura,archivo2,milibreria.retornaentero64(dt.Rows[0]["noprov"].ToString()).ToString(),0,0,0,0,VersionNomina});

					}
					}//si la factura ya existe
					else
					{	
						// For an existing invoice, the poliza number from the first matching row
						// is added to Errores and no rows are queued.
						Errores.Text=Errores.Text +"Factura ya existente Factura:" + NumeroFactura.ToString()  + " No. Poliza:" + dt2.Rows[0]["nopoliza"].ToString();
						existoconcepto=true;
                    }		 
				}
		}

		/// <summary>
		/// Returns true when compras_autorizadas has at least one row for the current user and this
		/// UUID. The dataset is disposed on both paths.
		/// </summary>
		private bool factura_existe(string quuid)
		{
			System.Data.DataSet ds10=new DataSet();
			ds10=milibreria.traedataset("SELECT DISTINCT nocliente,nombrecliente FROM compras_autorizadas where usuario='" + sqltexto(milibreria.Usuario) + "' and uuid='" + sqltexto(quuid) +"'","compras_autorizadas");

			if(ds10.Tables["compras_autorizadas"].Rows.Count>0)
			{
				ds10.Dispose();
				return true;
			}
			else
			{
				ds10.Dispose();
				return false;
			}
		}


		/// <summary>
		/// Returns the articulo_proveedor rows for the current user that match the supplier RFC and
		/// the supplier's own article code, exactly as readdataset gives them back.
		/// </summary>
		private DataTable getart_prov(string elrfc,string idart)
		{
			DataTable dt=new DataTable();
			dt=milibreria.readdataset("select * from articulo_proveedor where usuario='"+ sqltexto(milibreria.Usuario)  +"' and rfc='" + sqltexto(elrfc) + "' and codprov='" + sqltexto(idart) + "'","articulo_proveedor");
			return dt;
		}

		/// <summary>
		/// Creates the account in catalogo only when the current user has no row with that number.
		/// It is created with zero debit and credit, type Acreedora, level 3, capturable "S", group
		/// Pasivo Circulante, and the user as nick. An existing account is left untouched.
		/// </summary>
		private void checacta(string lacuentaprov,string nombreprov)
		{
			DataTable dt=new DataTable();
			dt=milibreria.readdataset("select * from catalogo where cuenta='" + sqltexto(lacuentaprov)+ "' and usuario='" + sqltexto(milibreria.Usuario) + "'","catalogo");
			if(dt.Rows.Count==0)
				milibreria.insertaregistro("Insert into catalogo(cuenta,descripcion,debe,haber,tipo,nivel,capturable,grupo,concatena,nick,clase,balance,perdidayganancia,usuario) Values ('" + sqltexto(lacuentaprov) + "','" + sqltexto(nombreprov) + "',0,0,'Acreedora','3','S','Pasivo Circulante','','"+ sqltexto(milibreria.Usuario)  +"','N/A','N','N','" + sqltexto(milibreria.Usuario)+ "')");
		}
         
         
    }

		
}
