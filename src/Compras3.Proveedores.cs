/*
 * Turns purchase invoice data into journal-entry rows and registers suppliers for the Compras3
 * form. findcount looks up the ledger account for one concept key in nom_conceptos and catalogo
 * and appends rows to dtpolizaarray. Across calls it advances the shared numren row counter and
 * accumulates sumaARRAY. workprov resolves the supplier by RFC or offers to create it through
 * altaproveedor, and both set Gnoprov, nombreADA and rfcADA; findcount's Proveedores branch reads
 * Gnoprov. calculagrid recomputes the totals shown for the grids, and clearvar resets the
 * per-invoice collections and scalars before the next invoice is read.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Prepares text for placement inside a single-quoted SQL literal by doubling each single
        /// quote, so "O'Brien" becomes "O''Brien"; null becomes an empty string instead of
        /// throwing.
        /// </summary>
        static string EscaparSql(string texto)
        {
            return texto == null ? "" : texto.Replace("'", "''");
        }

        /// <summary>
        /// Adds the journal row or rows for one concept key (whois) of an invoice to dtpolizaarray.
        /// It resolves the concept's account through nom_conceptos, confirms that account in
        /// catalogo, converts valor by tipocambioXML and picks the row layout by key. Each added
        /// row carries numren, which is incremented after the row, so rows from successive calls
        /// stay in sequence. Payment keys also add to sumaARRAY, which persists between calls and
        /// feeds the closing payment row.
        /// </summary>
        void findcount(string whois, double valor, string quuid, string rfc, string nameprov, string elxmlxml, string vmoneda, double vparidad, string rutas, long vfactura, string qnoprov, string fechareg, double global, int cuantoshay, int van, string diascredito)
        {
            DataTable dt = new DataTable();
            DataTable dtctas = new DataTable();
            DataTable mydttrans = new DataTable();
            string hit = "";
            string algo = "";
            string formapago = "";
            // Comma-joined payment-method codes; membership is tested with string Contains, and a
            // match reroutes the key to CK, or to Tarjeta C for the codes in the next list.
            string StCksat = "02,03,05,06,08,12,13,14,15,17,23,24,25,26,27,99";
            string StTarjetaCredito = "04,28";
            Boolean chkflujopago = false;
            string rellenocom = "";
            // For a payment ("Flujo") call, the combo text is mapped to a code: "Tarjetas de
            // Credito" becomes "04" and "efectivo" in any case becomes "01"; any other text is
            // used as it stands. For example, text "03" is found in StCksat, so the key becomes
            // "CK", while "04" matches only the card list and becomes "Tarjeta C".
            if (whois == "Flujo")
            {
                if(comboBox2.Text=="Tarjetas de Credito")
                {
                    formapago="04";
                }
                else if (comboBox2.Text.ToUpper() == "EFECTIVO")
                {
                    formapago = "01";
                }
                else
                    formapago = comboBox2.Text;
                // Left-pads a one-character selected value with a zero, so a value of 5 yields
                // "05".
                if (comboBox2.SelectedValue.ToString().Length == 1)
                    rellenocom = "0" + comboBox2.SelectedValue.ToString();
                else
                    rellenocom = comboBox2.SelectedValue.ToString();
                if(StCksat.Contains(formapago))
                {
                    whois = "CK";
                }
                if (StTarjetaCredito.Contains(formapago))
                {
                    whois = "Tarjeta C";
                }
            }
            Application.DoEvents();
            // The concept key is upper-cased for the lookup, but the branches below compare the
            // original casing, so a key must match both the stored clave and the literal it is
            // tested against.
            dt = milibreria.readdataset("select * from nom_conceptos where tipo='COMPRAS' and clave='" + whois.ToUpper() + "' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
            // When no concept row exists for this user, the method adds nothing and ends silently.
            if (dt.Rows.Count > 0)
            {
                if (!chkflujopago)
                {
                    // An empty account is reported to the user and aborts the call before any row
                    // is added.
                    hit = dt.Rows[0]["cuenta"].ToString();
                    if (hit.Length == 0)
                    {
                        MessageBox.Show("Cuidado la cuenta de " + whois + " no esta asignada en relacion de cuentas!");
                        return;
                    }
                    // With automatic subaccounts enabled, a supplier row posts to a per-supplier
                    // account built from the first four characters of the concept account and the
                    // supplier number padded to four digits. For example, "2100-0000-000" with
                    // supplier 37 gives "2100-0037-000". Convert.ToInt32 throws if qnoprov is not
                    // numeric.
                    if (chkaddctas.Checked)
                    {
						if(whois=="Proveedores")
						{
							if (Gnoprov.Length>0)
							{
								hit = dt.Rows[0]["cuenta"].ToString().Substring(0, 4) + "-" + string.Format("{0:0000}", Convert.ToInt32(qnoprov)) + "-000";
								checacta( hit, nameprov);
							}
							else
							MessageBox.Show("Cuidado no existe ese proveedor!");
						}
					}
                }
                else
                    hit = "0000-";
                Application.DoEvents();
                // The account, possibly the per-supplier one, must exist in catalogo for this
                // user; otherwise no row is written for this concept.
                dtctas = milibreria.readdataset("select * from catalogo where cuenta='" + hit + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                if (dtctas.Rows.Count > 0)
                {
                    // Converts the amount to the ledger currency before any row uses it; for
                    // example, 100 at a rate of 17.5 becomes 1750.
                    valor = valor * tipocambioXML;
                    // Discount rows put the negated, rounded amount in the third value, which
                    // reduces the side that the tax and purchase rows post to.
                    if (whois == "Descuento")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2) * -1, 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", 0, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "ieps")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "iepspag")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }

                    //Hono
                    if (whois == "ISRHon")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "ISRHONNOP")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "ISRARRNOP")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
					if (whois == "IVARetArrN")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "IVA Hon")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    //Fin Hono
                    if (whois == "IVA 16% Acred")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", global, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    if (whois == "IVA 16%")
                    {
                        // Version "3.2" invoices keep the tax amount in the sixteenth value; any
                        // other version stores the invoice total there, as creditable VAT does.
                        if (VersionNomina == "3.2")
                            dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        else
                            dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", global, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
					if (whois == "IVA HON")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), Math.Round(valor, 2), 0, quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    // Both spellings of this key post the amount to the fourth value, like the
                    // withholdings.
                    if (whois == "IVA NO 4%" || whois == "IVA .04%")
                    {
                        dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), 0, Math.Round(valor, 2), quuid, qnoprov, nameprov, dtctas.Rows[0]["tipo"].ToString(), "", vmoneda, vparidad, vfactura, rutas, rfc, "", valor, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                        numren = numren + 1;
                    }
                    // Supplier and payment keys share this branch; the matched account,
                    // description and type are kept in vctaprov, vdesprov and vtipoprov for later
                    // rows and for other methods.
                    if (whois == "Proveedores" || whois == "Flujo" || whois == "Tarjeta C" || whois.ToUpper() == "EFECTIVO" || whois=="CK")
                    {
                        vctaprov = dtctas.Rows[0]["cuenta"].ToString();
                        vdesprov = dtctas.Rows[0]["descripcion"].ToString();
                        vtipoprov = dtctas.Rows[0]["tipo"].ToString();
                        if (checkBox1.Checked)
                        {
							// A "Flujo" call writes its closing payment row only once van has
							// reached cuantoshay. That row carries the accumulated sumaARRAY
							// rounded to two decimals, not just this call's amount.
							if (whois == "Flujo" && van >= cuantoshay)
							{
								// Non-cash payments credit the ledger account linked to the
								// selected origin bank; cash ("EFECTIVO" or "01") credits the
								// supplier account resolved above.
								if (formapago.ToUpper() != "EFECTIVO" && formapago != "01")
								{
									if(cbobcoorigen.SelectedValue!=null)
									{
										// Joins banco to catalogo through ctacontable; if the bank
										// has no matching ledger account, no row is added, and no
										// message is shown for that case.
										dt = milibreria.readdataset("select catalogo.cuenta,catalogo.descripcion,banco.cuenta from  catalogo,banco where banco.cuenta='" + cbobcoorigen.SelectedValue.ToString() + "' and banco.ctacontable=catalogo.cuenta and catalogo.usuario='" + milibreria.Usuario + "'", "bancos");
										if (dt.Rows.Count > 0)
										{
											sumaARRAY = sumaARRAY + valor;
											algo = dt.Rows[0]["descripcion"].ToString();
											dtpolizaarray.Rows.Add(new object[] { dt.Rows[0]["cuenta"].ToString(), algo, 0, Math.Round(sumaARRAY, 2), quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, global, elxmlxml, qnoprov, "", fechareg, numren, VersionNomina, stregimenfiscal, Math.Round(sumaARRAY, 2), milibreria.retornanumero(diascredito) });
											numren = numren + 1;
										}
									}
									else
									{
										// Reached only when no origin bank is selected.
										MessageBox.Show("Cuidado no hay cuenta contable asignada al banco, favor de ir al modulo de bancos y asignar la cuenta contable a cada banco existente!");
									}
								}
								else
								{
									sumaARRAY = sumaARRAY + valor;
									dtpolizaarray.Rows.Add(new object[] { vctaprov, vdesprov, 0, Math.Round(sumaARRAY,2), quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, global, elxmlxml, qnoprov, "", fechareg, numren, VersionNomina, stregimenfiscal, Math.Round(sumaARRAY, 2), milibreria.retornanumero(diascredito) });
									numren = numren + 1;
								}
							}
							else
							{
								// Calls that do not close a payment still add their amount to
								// sumaARRAY, so an earlier call contributes to a later closing
								// row.
								sumaARRAY = sumaARRAY + valor;
								if (whois == "Proveedores")
								{
									comentario.Text = "Provision";
									// Version "3.3" invoices get a rounded amount and the invoice
									// total in the sixteenth value. Other versions keep the
									// unrounded amount and use ivafactura32 instead.
									if (VersionNomina == "3.3")
										dtpolizaarray.Rows.Add(new object[] { vctaprov, vdesprov, 0, Math.Round(valor,2), quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, global, elxmlxml, qnoprov, "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
									else
										dtpolizaarray.Rows.Add(new object[] { vctaprov, vdesprov, 0, valor, quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, ivafactura32, elxmlxml, qnoprov, "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
									numren = numren + 1;
								}
								else
								{
									comentario.Text = "Flujo Efectivo";
								}
							}
                        }
                        if (checkBox1.Checked)
                        {
                            // With checkBox1 checked, the purchase side is a single debit for the
                            // invoice subtotal converted by vparidad. Its account comes from the
                            // supplier/product-key mapping returned by getart_prov. When no
                            // mapping is found, the row is still added with a blank account and
                            // description so the amount is not lost.
                            mydttrans = getart_prov(rfc, StClaveProdServ);
                            if (mydttrans.Rows.Count > 0)
                            {
                                Application.DoEvents();
                                dtpolizaarray.Rows.Add(new object[] { mydttrans.Rows[0]["cuenta"].ToString(), mydttrans.Rows[0]["desccuenta"].ToString(), SubtotalFactura * vparidad, 0, quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, global, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, SubtotalFactura, milibreria.retornanumero(diascredito) });
                                numren = numren + 1;
                            }
                            else
                            {
                                dtpolizaarray.Rows.Add(new object[] { "", "", SubtotalFactura * vparidad, 0, quuid, qnoprov, nameprov, vtipoprov, "prov", vmoneda, vparidad, vfactura, rutas, rfc, StClaveProdServ, global, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, SubtotalFactura, milibreria.retornanumero(diascredito) });
                                numren = numren + 1;
                            }
                        }
                        // Without checkBox1, the purchase debit is taken from the invoice's items
                        // instead of its subtotal, posted to the account of the "Compras" concept.
                        if (checkBox1.Checked==false)
                        {
                            string variablelinea = "";
                            Application.DoEvents();
                            dt = milibreria.readdataset("select * from nom_conceptos where tipo='COMPRAS' and clave='Compras' and usuario='"+milibreria.Usuario+"'", "nom_conceptos");
                            if (dt.Rows.Count > 0)
                            {
                                Application.DoEvents();
                                dtctas = milibreria.readdataset("select * from catalogo where cuenta='" + dt.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                                if (dtctas.Rows.Count > 0)
                                {
                                    double sumaimporte = 0;
                                    // Sums Importe over every item whose uuid equals this
                                    // invoice's. variablelinea ends up holding the description of
                                    // the last matching item; for example, items 500 and 250 give
                                    // sumaimporte 750.
                                    for(int i=0;i<dtitems.Rows.Count;i++)
                                    {
                                        if(dtitems.Rows[i]["uuid"].ToString()==quuid)
                                        {
                                            sumaimporte= sumaimporte+ milibreria.retornanumero(dtitems.Rows[i]["Importe"].ToString());
                                            variablelinea = dtitems.Rows[i]["descripcion"].ToString();
                                        }
                                    }
                                    // Non-payment keys post the item sum to the Compras account.
                                    // Payment keys add a row with a blank account, the last item
                                    // description and the sum repeated in the twenty-fourth value.
                                    if (whois != "Flujo" && whois != "CK" && whois != "Tarjeta C")
                                    {
                                        dtpolizaarray.Rows.Add(new object[] { dtctas.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), sumaimporte, 0, quuid, qnoprov, nameprov, vtipoprov, "", vmoneda, vparidad, vfactura, rutas, rfc, "", 0, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, 0, milibreria.retornanumero(diascredito) });
                                        numren = numren + 1;
                                    }
                                    else
                                    {
                                        dtpolizaarray.Rows.Add(new object[] { "", "", sumaimporte, 0, quuid, qnoprov, nameprov, vtipoprov, variablelinea, vmoneda, vparidad, vfactura, rutas, rfc, "", 0, elxmlxml, "", "", fechareg, numren, VersionNomina, stregimenfiscal, sumaimporte, milibreria.retornanumero(diascredito) });
                                        numren = numren + 1;
                                    }
                                }
                            }
                            else
                                Errores.Text = Errores.Text + "No existe la cuenta de Compras en el catalogo";
                        }
                    }

                }
            }
            dt.Dispose();
            dtctas.Dispose();
        }//findcount

        /// <summary>
        /// Creates a supplier record from invoice address data and the issuer's name and RFC, then
        /// loads it into the form's current-supplier fields. When chkaddctas is checked, it also
        /// creates the supplier's ledger subaccount and links it to the record. Text values are
        /// escaped with EscaparSql.
        /// </summary>
        void altaproveedor(DataRow datosfactura, string thecustomer, string elrfc)
        {
            string direccion = "";
            string calle = datosfactura["calle"].ToString();
            if (calle != null)
            {
                if (calle.Length > 0)
                {
                    // Streets over 60 characters are cut to their first 58; a street of 59 or 60
                    // characters is kept whole. For example, a 75-character street is stored as 58
                    // characters.
                    if (calle.Length > 60)
                        direccion = datosfactura["calle"].ToString().Substring(0, 58);
                    else
                        direccion = datosfactura["calle"].ToString();
                }
                else
                    direccion = "";
            }
            else
                direccion = "";
            // Takes the next supplier number from the counter table; numeroprov keeps it as text
            // for the queries below.
            long noprov = contadores.generaconsecutivoprov(milibreria.tablacontadorprov);
            numeroprov = noprov.ToString();
            Application.DoEvents();
            // The insert is treated as successful only when insertaregistro returns exactly "OK";
            // any other result shows a warning, re-enables the form and resets the busy indicator.
            if (milibreria.insertaregistro("Insert into " + milibreria.tablaproveedores + "(nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,noprov) Values ('" + EscaparSql(thecustomer) + "','" + EscaparSql(direccion) + "','" + EscaparSql(datosfactura["colonia"].ToString()) + "','" + EscaparSql(datosfactura["municipio"].ToString()) + "','" + EscaparSql(datosfactura["estado"].ToString()) + "','" + EscaparSql(datosfactura["cp"].ToString()) + "','" + EscaparSql(elrfc) + "','" + milibreria.Usuario + "'," + noprov.ToString() + ")") != "OK")
            {
                MessageBox.Show("cuidado no fue almacenada la informacion del proveedor ");
                this.Enabled = true;
                ocupado.Image = Properties.Resources.HAPPY;
            }
            else
            {
                nombreADA = thecustomer;
                rfcADA = elrfc;
                Gnoprov = numeroprov;
                comentario.Text = nombreADA;
                // The supplier name written to comentario is replaced at once by "Flujo Efectivo"
                // or "Provision", depending on comboBox1.
                if (comboBox1.Text == "Flujo")
                {
                    comentario.Text = "Flujo Efectivo";
                }
                else
                    comentario.Text = "Provision";
                if (chkaddctas.Checked)
                {
                    DataTable dt = new DataTable();
                    Application.DoEvents();
                    // The parent supplier account is the first catalogo row marked
                    // escompras='PROVEEDORES'. If none exists, the method warns and returns,
                    // skipping the confirmation text added at the end.
                    dt = milibreria.readdataset("select * from catalogo where escompras='PROVEEDORES' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (dt.Rows.Count > 0)
                    {
                        vctaprov = dt.Rows[0]["cuenta"].ToString();
                        vdesprov = dt.Rows[0]["descripcion"].ToString();
                        vtipoprov = dt.Rows[0]["tipo"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("No hay cuenta definida en el catalogo que sea para PROVEEDORES, favor de especificar la celda Compras");
                        return;
                    }
                    dt.Dispose();
                    // Same subaccount pattern as in findcount; for example, parent "2100-0000-000"
                    // and supplier 125 give "2100-0125-000".
                    string aqui = vctaprov.Substring(0, 4) + "-" + string.Format("{0:0000}", Convert.ToInt32(numeroprov) ) + "-000";
                    Application.DoEvents();
                    dt = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + aqui + "'", "catalogo");
                    // The subaccount is created only if missing. When it already exists, the
                    // supplier record's cuenta is not updated here.
                    if (dt.Rows.Count == 0)
                    {
                        // The description is capped at 249 characters before it is inserted.
                        if (thecustomer.Length > 249)
                            thecustomer = thecustomer.Substring(0, 249);
                        string lacta11 = aqui;
                        Application.DoEvents();
                        milibreria.insertaregistro("Insert into catalogo(cuenta,descripcion,debe,haber,tipo,nivel,capturable,grupo,concatena,nick,clase,balance,perdidayganancia,usuario) Values ('" + aqui + "','" + EscaparSql(thecustomer) + "',0,0,'Acreedora','3','S','Pasivo Circulante','" + lacta11 + "','" + milibreria.Usuario + "','N/A','N','N','" + milibreria.Usuario + "')");
                        // Reads the catalogo row back to confirm the insert. If it is still
                        // missing, an error is noted and the supplier is pointed at the
                        // "-9999-000" account under the same parent; otherwise it is pointed at
                        // the new subaccount.
                        dt = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + aqui + "'", "catalogo");
                        if (dt.Rows.Count == 0)
                        {
                            Errores.Text = Errores.Text + "TipoComprobante no igual I o rfc incorrecto " + elrfc + Environment.NewLine;
                            aqui = vctaprov.Substring(0, 4) + "-9999-000";
                            milibreria.actualiza("update " + milibreria.tablaproveedores + " set cuenta='" + aqui + "' where noprov=" + numeroprov, milibreria.tablaproveedores);
                        }
                        else
                            milibreria.actualiza("update " + milibreria.tablaproveedores + " set cuenta='" + aqui + "' where noprov=" + numeroprov, milibreria.tablaproveedores);
                    }
                }
                Errores.Text = Errores.Text + "RFC Se agrego a proveedores " + elrfc;
            }

        }

        /// <summary>
        /// Finds the supplier by RFC and makes it the current one, filling nombreADA, rfcADA,
        /// Gnoprov and the comment box. An unknown RFC triggers a prompt, and only the answer "S"
        /// in any case creates the supplier through altaproveedor, using EmisorNombre as its name.
        /// </summary>
        void workprov(string elrfc, DataRow dtInvoice)
        {
            Application.DoEvents();
            DataTable dt = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + EscaparSql(elrfc) + "'", milibreria.tablaproveedores);
            if (dt.Rows.Count == 0)
            {
                string nochk = "N";
                // The dialog result is not used; only the text left in nochk decides, and its
                // default "N" means no.
                if (milibreria.InputBox("CUIDADO!!", "El proveedor con RFC=" + elrfc + " no Existe quieres darlo de alta? S=si, N=no", ref nochk, false) == DialogResult.OK)
                {
                }
                if (nochk.ToUpper() == "S")
                {
                    altaproveedor(dtInvoice, EmisorNombre, elrfc);
                }
            }
            else
            {
                // When several suppliers share the RFC, the first row returned is used.
                nombreADA = dt.Rows[0]["nombre"].ToString();
                rfcADA = dt.Rows[0]["rfc"].ToString();
                Gnoprov = dt.Rows[0]["noprov"].ToString();
                comentario.Text = dt.Rows[0]["nombre"].ToString();
            }

        }

        /// <summary>
        /// Recomputes the debit and credit totals of dataGridView1 and their difference, marks
        /// rows, and totals the tax amounts and bases of the partidas grid. Both loops skip the
        /// final row of each grid.
        /// </summary>
        void calculagrid()
        {
            double sumadebe = 0;
            double sumahaber = 0;
            double importeimp2,xbase2;
            for (int t=0;t<dataGridView1.Rows.Count-1;t++)
            {
                sumadebe += milibreria.retornanumero(dataGridView1.Rows[t].Cells["debe"].Value.ToString());
                sumahaber+= milibreria.retornanumero(dataGridView1.Rows[t].Cells["haber"].Value.ToString());
            }
            // Totals use the "n" format, with group separators and two decimals; for example,
            // debits 1160 and credits 1000 show a difference of 160.00.
            thaber.Text = string.Format("{0:n}", sumahaber);
            tdebe.Text = string.Format("{0:n}", sumadebe);
            dif.Text = string.Format("{0:n}", sumadebe - sumahaber);
            for (int e=0;e<dataGridView1.Rows.Count-1;e++)
            {
                // Rows with a non-empty currency that is neither "MXN" nor contains "PESO" are
                // shown in yellow.
                if(dataGridView1.Rows[e].Cells["Moneda"].Value.ToString()!="MXN" && !dataGridView1.Rows[e].Cells["Moneda"].Value.ToString().ToUpper().Contains("PESO"))
                {
                    if (dataGridView1.Rows[e].Cells["Moneda"].Value.ToString() != "")
                    {
                        dataGridView1.Rows[e].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                }
                // Rows whose invoice number is "0" turn orange; because this check runs after the
                // currency check, orange overrides yellow.
                if (dataGridView1.Rows[e].Cells["factura"].Value.ToString()=="0")
                {
                    dataGridView1.Rows[e].DefaultCellStyle.BackColor = Color.Orange;
                }
            }
            importeimp2 = 0;
            xbase2 = 0;
            for (int t = 0; t < partidas.Rows.Count - 1; t++)
            {
                importeimp2 += milibreria.retornanumero(partidas.Rows[t].Cells["ImporteImp"].Value.ToString());
                xbase2 += milibreria.retornanumero(partidas.Rows[t].Cells["base"].Value.ToString());
            }
            // The tax total and base total are rounded to two decimals before they are displayed.
            importeimp2 = Math.Round(importeimp2, 2);
            lsumiva.Text = importeimp2.ToString();
            xbase2 = Math.Round(xbase2, 2);
            newbase.Text= xbase2.ToString();
        }

        /// <summary>
        /// Resets the per-invoice state before the next invoice is read: each item and tax list is
        /// replaced by a new empty ArrayList, and each amount and text is set to zero or empty.
        /// factcone is set to 1 rather than 0, and the label shows the current value of n1.
        /// </summary>
        void clearvar()
        {
            consultaToolStripMenuItem.Enabled = true;
            label1.Text = " contador " + n1.ToString();
            FCantidad = new ArrayList();
            Funidad = new ArrayList();
            Fdescripcion = new ArrayList();
            FvalorUnidario = new ArrayList();
            Fimporte = new ArrayList();
            FnoIdentificacion = new ArrayList();
            EmisorNombre = "";
            FMontoCParidad = new ArrayList();
            ClaveProdServ = new ArrayList();
            TasaoCuota = new ArrayList();
            TipoFactor = new ArrayList();
            Impuesto = new ArrayList();
            NoIdentificacion = "";
            BaseImpuesto = new ArrayList();
            BaseImpuestoret = new ArrayList();
            Importe = new ArrayList();
            TasaTrasladoIva = "";
            IsrReten = 0;
            IvaReten = 0;
            RetencionIEPS = 0;
            DescuentoFactura = 0;
            SerieFiscal = "";
            IvaFactura = 0;
            factcone = 1;
            NumeroFactura = 0;
            PorcentajeIva = 0;
            Importeret = new ArrayList();
            RetencionIva = 0;
            TasaoCuotaRet = new ArrayList();
            TipoFactorret = new ArrayList();
            BaseImpuestoret = new ArrayList();
            TasaRetencionIva = "";
            
        }
    }
}
