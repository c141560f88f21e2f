/*
 * Handlers on the Compras3 form for paying supplier invoices. The "nueva" menu action reads a
 * supplier's invoices with an outstanding payable from poliza_itemiii into dtcxp and gridfacturas.
 * Choosing an invoice's Seleccionar cell stages a payment row in dt_pagobk, with prorated IVA,
 * retentions and any exchange-rate gain or loss. gridtodas handlers then edit or delete staged
 * rows. The load must run first, because it sets elrfc, fills the invoice grid and clears
 * dt_pagobk, and sumamat is called after every change to dt_pagobk.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;


namespace test2
{
	public partial class Compras3 : Form
	{

		/// <summary>
		/// Loads the selected supplier's invoices that still show a payable (cxp&gt;0), one grid
		/// row per invoice number and serie, and resets the payment staging area, the advances grid
		/// and the supplier's bank list.
		/// </summary>
		private void nuevaServiciosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Both pickers must hold a parseable date before any query runs; otherwise nothing is
			// cleared or loaded.
			if (!milibreria.IsDate(dateTimePicker1.Text))
			{
				MessageBox.Show("Fecha Invalida favor de comprobar");
				return;
			}
			if (!milibreria.IsDate(dateTimePicker2.Text))
			{
				MessageBox.Show("Fecha Invalida favor de comprobar");
				return;
			}
			string text = dateTimePicker1.Text;
			if (!milibreria.checafechamex(text))
			{
			}
			// The code reads milibreria.fechamex after checafechamex and swaps its first two
			// characters for "01", moving the start of the range to day 01. With a day-first
			// ten-character value, 15/mm/yyyy becomes 01/mm/yyyy. The empty if blocks above leave
			// the result of checafechamex unused.
			text = "01" + milibreria.fechamex.Substring(2, 8);
			string text2 = dateTimePicker2.Text;
			if (!milibreria.checafechamex(text2))
			{
			}
			text2 = milibreria.fechamex;
			ocupado.Image = global::test2.Properties.Resources.loader_white;
			ocupado.Refresh();
			groupBox9.Visible = false;
			groupBox8.Visible = false;
			dtcxp.Clear();
			string mayusculas3 = string.Empty;
			DataTable dataTable = new DataTable();
			// The supplier's rfc goes into elrfc, which the bank lookups below and in
			// comboBox4_Leave use as their filter. When no supplier row matches, elrfc holds the
			// text NO LOCALIZADO.
			dataTable = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and rfc='" + ((cboprov.SelectedValue == null) ? "" : cboprov.SelectedValue.ToString()) + "'", milibreria.tablaproveedores);
			if (dataTable.Rows.Count > 0)
			{
				elrfc.Text = dataTable.Rows[0]["rfc"].ToString();
			}
			else
			{
				elrfc.Text = "NO LOCALIZADO";
			}
			dataTable.Dispose();
			DataTable dataTable2 = new DataTable();
			// With porpagar checked, every invoice with a payable is listed regardless of date;
			// otherwise only invoices dated inside the range built above.
			if (porpagar.Checked)
			{
				mayusculas3 = "select distinct nofactura,serie from poliza_itemiii where usuario='" + milibreria.Usuario + "' and rfctv='" + ((cboprov.SelectedValue == null) ? "" : cboprov.SelectedValue.ToString()) + "'  and cxp>0";
			}
			else
			{
				mayusculas3 = "select distinct nofactura,serie from poliza_itemiii where usuario='" + milibreria.Usuario + "' and rfctv='" + ((cboprov.SelectedValue == null) ? "" : cboprov.SelectedValue.ToString()) + "' and fecha>='" + text + "' and fecha<='" + text2 + "' and cxp>0";
			}
			Application.DoEvents();
			dataTable2 = milibreria.readdataset(mayusculas3, "poliza_itemiii");
			DataTable dataTable3 = new DataTable();
			DataTable dataTable4 = new DataTable();
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			string text3 = "";
			double num5 = 0.0;
			for (int i = 0; i < dataTable2.Rows.Count; i++)
			{
				string text5 = dataTable2.Rows[i]["serie"].ToString();
				// Each distinct invoice is read again in full, and only its first row feeds the
				// grid row.
				mayusculas3 = "select * from poliza_itemiii where usuario='" + milibreria.Usuario + "' and rfctv='" + ((cboprov.SelectedValue == null) ? "" : cboprov.SelectedValue.ToString()) + "' and nofactura=" + dataTable2.Rows[i]["nofactura"].ToString() + " and cxp>0" + " and serie='" + text5 + "'";
				Application.DoEvents();
				dataTable3 = milibreria.readdataset(mayusculas3, "poliza_itemiii");
				// A paridad above 1 marks a foreign-currency invoice, so haber is divided back to
				// the invoice currency, rounded to 2 places: haber 11600 at paridad 20 gives 580.
				if (milibreria.retornanumero(dataTable3.Rows[0]["paridad"].ToString()) > 1.0)
				{
					num = Math.Round(milibreria.retornanumero(dataTable3.Rows[0]["haber"].ToString()) / milibreria.retornanumero(dataTable3.Rows[0]["paridad"].ToString()), 2);
				}
				else
				{
					num = milibreria.retornanumero(dataTable3.Rows[0]["haber"].ToString());
				}
				// A zero paridad becomes 1 so that dividing pago by it cannot divide by zero.
				num4 = milibreria.retornanumero(dataTable3.Rows[0]["paridad"].ToString());
				if (num4 == 0.0)
				{
					num4 = 1.0;
				}
				text3 = dataTable3.Rows[0]["fechafac"].ToString();
				milibreria.checafechamex(text3);
				text3 = milibreria.fechamex;
				// The amount already paid is converted with the same rate: pago 4000 at paridad 20
				// gives 200.
				num3 = milibreria.retornanumero(dataTable3.Rows[0]["pago"].ToString()) / num4;
				if (porpagar.Checked)
				{
					// In pending-only mode an invoice is listed only when its balance exceeds 1,
					// so a balance of one unit or less drops out. In the example above, 580 minus
					// 200 leaves 380, so the invoice is listed.
					if (num - num3 > 1.0)
					{
						dtcxp.Rows.Add(dataTable3.Rows[0]["nofactura"].ToString(), dataTable3.Rows[0]["serie"].ToString(), num.ToString(), num3, dataTable3.Rows[0]["noprov"].ToString(), dataTable3.Rows[0]["proveedor"].ToString(), milibreria.retornanumero(dataTable3.Rows[0]["paridad"].ToString()), dataTable3.Rows[0]["nopoliza"].ToString(), "", dataTable3.Rows[0]["uuid"].ToString(), dataTable3.Rows[0]["cuenta"].ToString(), dataTable3.Rows[0]["desccta"].ToString(), milibreria.retornanumero(dataTable3.Rows[0]["isrretenido"].ToString()).ToString(), num2, milibreria.retornanumero(dataTable3.Rows[0]["ieps"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["cedular"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["iva16"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["iva0"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["ivaex"].ToString()).ToString(), dataTable3.Rows[0]["uuid2"].ToString(), "pol_itemIII", milibreria.retornanumero(dataTable3.Rows[0]["ivaretenido"].ToString()).ToString(), text3, dataTable3.Rows[0]["agencia"].ToString(), dataTable3.Rows[0]["moneda"].ToString(), dataTable3.Rows[0]["diascred"].ToString());
					}
				}
				else
				{
					// In date-range mode every invoice is listed. Here pago is not divided by
					// paridad and the moneda column is left empty.
					dtcxp.Rows.Add(dataTable3.Rows[0]["nofactura"].ToString(), dataTable3.Rows[0]["serie"].ToString(), num.ToString(), milibreria.retornanumero(dataTable3.Rows[0]["pago"].ToString()).ToString(), dataTable3.Rows[0]["noprov"].ToString(), dataTable3.Rows[0]["proveedor"].ToString(), milibreria.retornanumero(dataTable3.Rows[0]["paridad"].ToString()).ToString(), dataTable3.Rows[0]["nopoliza"].ToString(), "", dataTable3.Rows[0]["uuid"].ToString(), dataTable3.Rows[0]["cuenta"].ToString(), dataTable3.Rows[0]["desccta"].ToString(), milibreria.retornanumero(dataTable3.Rows[0]["isrretenido"].ToString()).ToString(), num2, milibreria.retornanumero(dataTable3.Rows[0]["ieps"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["cedular"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["iva16"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["iva0"].ToString()).ToString(), milibreria.retornanumero(dataTable3.Rows[0]["ivaex"].ToString()).ToString(), dataTable3.Rows[0]["uuid2"].ToString(), "pol_itemIII", milibreria.retornanumero(dataTable3.Rows[0]["ivaretenido"].ToString()).ToString(), text3, dataTable3.Rows[0]["agencia"].ToString(), "", dataTable3.Rows[0]["diascred"].ToString());
				}
			}
			dataTable2.Dispose();
			gridfacturas.DataSource = new DataView(dtcxp); // vista nueva: Mono pierde un renglon agregado a la tabla ya ligada (segunda consulta)
			gridfacturas.Refresh();
			// When no invoice qualified, the busy indicator is reset and the method stops before
			// touching advances, staged payments or banks.
			if (gridfacturas.Rows.Count == 0)
			{
				ocupado.Image = global::test2.Properties.Resources.HAPPY;
				ocupado.Refresh();
				MessageBox.Show("no hay informacion de facturas de proveedores");
				return;
			}
			string text6 = milibreria.contador_poliza;
			string text7 = "";
			string text8 = "";
			Application.DoEvents();
			milibreria.llenargrid(Gridanticipos, "select * from anticipos where usuario='" + milibreria.Usuario + "' and proveedor='" + ((cboprov.SelectedValue == null) ? "" : cboprov.SelectedValue.ToString()) + "' order by fecha");
			Application.DoEvents();
			// Staged payments from an earlier supplier are discarded, and sumamat recomputes
			// totals over the now empty table.
			dt_pagobk.Clear();
			sumamat();
			comboBox4.Text = "";
			Application.DoEvents();
			dataTable = milibreria.readdataset("select * from bancos_proveedores where usuario='" + milibreria.Usuario + "' and rfc='" + elrfc.Text + "'", "bancos_proveedores");
			// If the supplier has bank rows, comboBox4 is filled from them. Otherwise it is bound
			// to the empty result, which clears any earlier supplier's banks.
			if (dataTable.Rows.Count > 0)
			{
				Application.DoEvents();
				milibreria.llenacombo(comboBox4, "select banco,nombre from bancos_proveedores where usuario='" + milibreria.Usuario + "' and rfc='" + elrfc.Text + "'", "bancos_proveedores", "banco", "nombre", 2);
			}
			else
			{
				comboBox4.DataSource = dataTable;
			}
			ocupado.Image = global::test2.Properties.Resources.HAPPY;
			ocupado.Refresh();
			// The exchange-difference indicators start hidden at zero, and each selected invoice
			// in gridfacturas_CellContentClick adds to them.
			diftc.Visible = false;
			perogan.Visible = false;
			perogan.Text = "0";
		}

		/// <summary>
		/// Converts an amount with a rate and returns it as text: 100 at rate 20 gives "2000". A
		/// zero rate returns the amount unchanged, so 100 at rate 0 gives "100".
		/// </summary>
		private string cambiotc(double recibe, double tc)
		{
			double num = recibe * tc;
			if (tc == 0.0)
			{
				num = recibe;
			}
			return num.ToString();
		}

		/// <summary>
		/// Selecting an invoice in gridfacturas fills the payment labels, works out the IVA and
		/// retention shares of the amount being paid and any exchange gain or loss, and stages one
		/// row in dt_pagobk per invoice and supplier. Any other column only shows a message, but
		/// the reset at the end of the method still runs.
		/// </summary>
		private void gridfacturas_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			double num = 0.0;
			if (gridfacturas.Columns[e.ColumnIndex].Name == "Seleccionar")
			{
				ocupado.Image = global::test2.Properties.Resources.loader_white;
				ocupado.Refresh();
				// The form stays disabled during the lookups, and each early return below enables
				// it again.
				base.Enabled = false;
				string fieldvalue = "0";
				string fieldvalue2 = "0";
				string fieldvalue3 = "0";
				string fieldvalue4 = "";
				button7.Enabled = true;
				// An empty or zero exchange rate in eltc is treated as 1, meaning a payment in
				// pesos.
				if (milibreria.retornanumero(eltc.Text) == 0.0)
				{
					eltc.Text = "1";
				}
				string text = gridfacturas.CurrentRow.Cells["factura"].EditedFormattedValue.ToString();
				label17.Text = text;
				lwhois.Text = gridfacturas.CurrentRow.Cells["whois"].EditedFormattedValue.ToString();
				ladescontar.Text = gridfacturas.CurrentRow.Cells["pago"].EditedFormattedValue.ToString();
				lpoliza.Text = gridfacturas.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();
				fieldvalue4 = gridfacturas.CurrentRow.Cells["uuida"].EditedFormattedValue.ToString();
				fieldvalue2 = gridfacturas.CurrentRow.Cells["iva"].EditedFormattedValue.ToString();
				label6.Text = text;
				facxpagar.Text = text;
				double num2 = milibreria.retornanumero(gridfacturas.CurrentRow.Cells["paridad"].EditedFormattedValue.ToString());
				tcoriginal.Text = num2.ToString();
				DataTable dataTable = new DataTable();
				DataTable dataTable2 = new DataTable();
				Application.DoEvents();
				// The ISRHon and Iva 16% accounts must exist under COMPRAS for this user. Without
				// either one, the invoice is not staged.
				dataTable = milibreria.readdataset("select * from nom_conceptos where clave='ISRHon' and tipo='COMPRAS' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
				if (dataTable.Rows.Count == 0)
				{
					base.Enabled = true;
					MessageBox.Show("Cuidado no ha cuenta asignada a isr retenido ");
					return;
				}
				string text2 = dataTable.Rows[0]["cuenta"].ToString();
				Application.DoEvents();
				dataTable = milibreria.readdataset("select * from nom_conceptos where clave='Iva 16%' and tipo='COMPRAS' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
				if (dataTable.Rows.Count == 0)
				{
					base.Enabled = true;
					MessageBox.Show("Cuidado no ha cuenta asignada a IVA POR ACREDITAR");
					return;
				}
				string text3 = dataTable.Rows[0]["cuenta"].ToString();
				double num3 = 0.0;
				dataTable2 = new DataTable();
				Application.DoEvents();
				// The invoice's IVA is the sum of debe posted to the IVA account for this poliza
				// number and uuid. A row with no value reads as 0 through retornanumero.
				dataTable2 = milibreria.readdataset("select sum(debe) as eliva from poliza_itemiii where usuario='" + milibreria.Usuario + "' and nopoliza=" + lpoliza.Text + " and cuenta='" + text3 + "' and uuid='" + fieldvalue4 + "'", "poliza_itemIII");
				if (dataTable2.Rows.Count > 0)
				{
					num3 = milibreria.retornanumero(dataTable2.Rows[0]["eliva"].ToString());
				}
				else
				{
					num3 = 0.0;
				}
				double num4 = num3;
				double num5 = milibreria.retornanumero(gridfacturas.CurrentRow.Cells["paridad"].EditedFormattedValue.ToString());
				double num6 = 0.0;
				double num7 = 0.0;
				double num8 = 0.0;
				double num9 = 0.0;
				double num10 = 0.0;
				double num11 = 0.0;
				double num12 = 0.0;
				double num13 = 0.0;
				double num14 = 0.0;
				string text4 = "";
				if (num5 == 0.0)
				{
					num5 = 1.0;
				}
				// For a foreign-currency invoice, text4 holds the payment in invoice currency
				// (pgousd) valued at the invoice's original rate, and num9 keeps the IVA for the
				// adjustment further down.
				if (num5 != 1.0)
				{
					diftc.Visible = true;
					perogan.Visible = true;
					text4 = cambiotc(milibreria.retornanumero(pgousd.Text), milibreria.retornanumero(gridfacturas.CurrentRow.Cells["paridad"].EditedFormattedValue.ToString()));
					num7 = milibreria.retornanumero(pgousd.Text) * milibreria.retornanumero(eltc.Text);
					num14 = milibreria.retornanumero(text4);
					num9 = num3;
				}
				// From here num5 is the payment rate typed in eltc, not the invoice rate.
				num5 = milibreria.retornanumero(eltc.Text);
				if (num5 > 1.0)
				{
					num6 = milibreria.retornanumero(pgousd.Text) * milibreria.retornanumero(tcoriginal.Text);
					// monto is the same pgousd valued at today's rate. num14 becomes the original
					// value minus today's value: 100 at original rate 20 and rate 19 gives 2000 -
					// 1900 = 100, a gain. Both branches below subtract the same way.
					monto.Text = cambiotc(milibreria.retornanumero(pgousd.Text), num5);
					if (milibreria.retornanumero(monto.Text) < num6)
					{
						num14 -= milibreria.retornanumero(monto.Text);
					}
					else
					{
						num14 -= milibreria.retornanumero(monto.Text);
					}
					// cuantobanco and perogan add up across successive selections and are not
					// reset here. perogan is zeroed only when invoices are reloaded.
					cuantobanco.Text = (milibreria.retornanumero(cuantobanco.Text) + milibreria.retornanumero(monto.Text)).ToString();
					if (num14 < 0.0)
					{
						diftc.Text = "Perdida";
						perogan.Text = (milibreria.retornanumero(perogan.Text) + num14).ToString();
						diftc.BackColor = Color.Red;
					}
					else if (num14 > 0.0)
					{
						diftc.Text = "Ganancia";
						diftc.BackColor = Color.Black;
						perogan.Text = (milibreria.retornanumero(perogan.Text) + num14).ToString();
					}
					// The label shown follows the sign of the running perogan total, so it can
					// override the label just set from this invoice's own difference.
					if (milibreria.retornanumero(perogan.Text) < 0.0)
					{
						diftc.Text = "Perdida";
						diftc.BackColor = Color.Red;
					}
					else
					{
						diftc.Text = "Ganancia";
						diftc.BackColor = Color.Black;
					}
				}
				else
				{
					// In pesos, the invoice's grid amount is both the base and the payment amount.
					monto.Text = milibreria.retornanumero(gridfacturas.CurrentRow.Cells["monto"].EditedFormattedValue.ToString()).ToString();
					num6 = milibreria.retornanumero(monto.Text);
					num14 = num6;
				}
				pagoecho.Text = gridfacturas.CurrentRow.Cells["pago"].EditedFormattedValue.ToString();
				iva.Text = num4.ToString();
				// num15 is the IVA's share of the base amount: IVA 160 on 1160 gives about 0.1379,
				// and num13 applies it to the amount being paid.
				double num15 = milibreria.retornanumero(iva.Text) / num6;
				uuid.Text = gridfacturas.CurrentRow.Cells["uuida"].EditedFormattedValue.ToString();
				qcuenta.Text = gridfacturas.CurrentRow.Cells["cuenta"].EditedFormattedValue.ToString();
				qdesc.Text = gridfacturas.CurrentRow.Cells["desccta"].EditedFormattedValue.ToString();
				aceptarPagoToolStripMenuItem.Enabled = true;
				// Retentions, cedular and IEPS from the grid are converted with the invoice's
				// original rate through cambiotc.
				ivaret.Text = cambiotc(milibreria.retornanumero(gridfacturas.CurrentRow.Cells["ivaretenido"].EditedFormattedValue.ToString()), num2);
				isrret.Text = cambiotc(milibreria.retornanumero(gridfacturas.CurrentRow.Cells["isrretenido"].EditedFormattedValue.ToString()), num2);
				cedul.Text = cambiotc(milibreria.retornanumero(gridfacturas.CurrentRow.Cells["cedular"].EditedFormattedValue.ToString()), num2);
				ieps.Text = cambiotc(milibreria.retornanumero(gridfacturas.CurrentRow.Cells["ieps"].EditedFormattedValue.ToString()), num2);
				serie.Text = gridfacturas.CurrentRow.Cells["serie"].EditedFormattedValue.ToString();
				ivaparcial.Text = iva.Text;
				double num16 = 0.0;
				double num17 = 0.0;
				DataTable dataTable3 = new DataTable();
				// num16 is the amount paid on this selection: pgousd at the original rate when
				// paying in foreign currency, otherwise the amount minus what has already been
				// paid.
				if (milibreria.retornanumero(eltc.Text) > 1.0)
				{
					num16 = num2 * milibreria.retornanumero(pgousd.Text);
				}
				else
				{
					num16 = milibreria.retornanumero(monto.Text) - milibreria.retornanumero(pagoecho.Text);
				}
				// When the grid shows nothing paid, cobranza_movs is checked for payments on this
				// invoice, serie and supplier name. A positive sum raises a warning and leaves
				// num16 as computed above.
				if (milibreria.retornanumero(pagoecho.Text) == 0.0)
				{
					Application.DoEvents();
					dataTable3 = milibreria.readdataset("select sum(pagos) as cuanto from cobranza_movs where usuario='" + milibreria.Usuario + "' and nofactura=" + text + " and serie='" + serie.Text + "' and nombrecliente='" + cboprov.Text.Replace("'", "''") + "'", "cobranza_movs");
					if (dataTable3.Rows.Count > 0)
					{
						Application.DoEvents();
						milibreria.llenargrid(gridpagos, "select * from cobranza_movs where usuario='" + milibreria.Usuario + "' and nofactura=" + text + " and serie='" + serie.Text + "' and nombrecliente='" + cboprov.Text.Replace("'", "''") + "'");
						if (milibreria.retornanumero(dataTable3.Rows[0]["cuanto"].ToString()) > 0.0)
						{
							MessageBox.Show("CUIDADO HAY PAGOS NO REGISTRADOS !!!!!", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else if (milibreria.retornanumero(eltc.Text) > 1.0)
						{
							if (num2 == 0.0)
							{
								num2 = 1.0;
							}
							num16 = num2 * milibreria.retornanumero(pgousd.Text);
						}
						else
						{
							num16 = milibreria.retornanumero(monto.Text) - milibreria.retornanumero(pagoecho.Text);
						}
					}
				}
				Application.DoEvents();
				// This call replaces whatever the cobranza_movs lookup put in gridpagos, leaving
				// only poliza_itemIII rows that have a payment method.
				milibreria.llenargrid(gridpagos, "select cuenta,debe,fecha,nocheque,uuid,referencia,nopoliza,descripcion,desccta,noprov,proveedor from poliza_itemIII where usuario='" + milibreria.Usuario + "' and nofactura=" + text + " and serie='" + serie.Text + "' and len(metodopago)>0");
				string mayusculas = "";
				DataTable dataTable4 = new DataTable();
				if (milibreria.retornanumero(gridfacturas.CurrentRow.Cells["iva"].FormattedValue.ToString()) > 0.0)
				{
					if (num5 > 1.0)
					{
						// For a foreign-rate payment, the displayed IVA is the posted IVA kept in
						// num9 and rounded to 2 places. Otherwise it is the grid's IVA cell.
						iva.Text = Math.Round(num9, 2).ToString();
					}
					else
					{
						iva.Text = gridfacturas.CurrentRow.Cells["iva"].FormattedValue.ToString();
					}
				}
				// Prorated IVA for this payment: 580 paid on a 1160 invoice with IVA 160 gives
				// about 80.
				num13 = num16 * num15;
				Application.DoEvents();
				// An invoice already staged for the same supplier rfc is not added again, so
				// selecting it twice does not duplicate the payment.
				DataRow[] array = dt_pagobk.Select("factura=" + text + " and rfcprov='" + cboprov.SelectedValue.ToString() + "'");
				if (array.Length == 0)
				{
					double num18 = 0.0;
					double num19 = 0.0;
					Application.DoEvents();
					dataTable = milibreria.readdataset("select * from nom_conceptos where clave='IVA Hon' and tipo='COMPRAS' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
					if (dataTable.Rows.Count == 0)
					{
						base.Enabled = true;
						ocupado.Image = global::test2.Properties.Resources.HAPPY;
						MessageBox.Show("Cuidado no ha cuenta asignada a iva retenido ");
						return;
					}
					string text5 = dataTable.Rows[0]["cuenta"].ToString();
					Application.DoEvents();
					// Sum of haber posted to the IVA Hon account for this poliza and uuid; the
					// staged row stores it as withheld IVA.
					dataTable2 = milibreria.readdataset("select sum(haber) as a from poliza_itemiii where usuario='" + milibreria.Usuario + "' and nopoliza=" + lpoliza.Text + " and cuenta='" + text5 + "' and uuid='" + fieldvalue4 + "'", "poliza_itemIII");
					if (dataTable2.Rows.Count > 0)
					{
						num18 = milibreria.retornanumero(dataTable2.Rows[0]["a"].ToString());
					}
					else
					{
						num18 = 0.0;
					}
					Application.DoEvents();
					dataTable = milibreria.readdataset("select * from nom_conceptos where clave='ISRHon' and tipo='COMPRAS' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
					if (dataTable.Rows.Count == 0)
					{
						base.Enabled = true;
						ocupado.Image = global::test2.Properties.Resources.HAPPY;
						MessageBox.Show("Cuidado no ha cuenta asignada a iva retenido ");
						return;
					}
					text2 = dataTable.Rows[0]["cuenta"].ToString();
					Application.DoEvents();
					// Same sum on the ISRHon account, stored as withheld ISR.
					dataTable2 = milibreria.readdataset("select sum(haber) as a from poliza_itemiii where usuario='" + milibreria.Usuario + "' and nopoliza=" + lpoliza.Text + " and cuenta='" + text2 + "' and uuid='" + fieldvalue4 + "'", "poliza_itemIII");
					if (dataTable2.Rows.Count > 0)
					{
						num19 = milibreria.retornanumero(dataTable2.Rows[0]["a"].ToString());
					}
					else
					{
						num19 = 0.0;
					}
					Application.DoEvents();
					// The paid amount and prorated IVA are each written twice, rounded to 2
					// places, alongside both retention totals, the user, serie, uuid, poliza,
					// source table name and supplier rfc.
					dt_pagobk.Rows.Add(label6.Text, Math.Round(num16, 2), Math.Round(num16, 2), Math.Round(num13, 2), Math.Round(num13, 2), num18, num18, num19, num19, milibreria.Usuario, serie.Text, 0, 1, uuid.Text, milibreria.retornanumero(fieldvalue3), 0, noprov.Text, lpoliza.Text, "POL_ITEMIII", elrfc.Text);
				}
				sumamat();
				string text6 = cbobanco.Text;
				int length = text6.Length;
				// Keeps the last four characters of the chosen bank text, but only when that text
				// is longer than five characters.
				if (length > 5)
				{
					son4.Text = text6.Substring(length - 4, 4);
				}
				base.Enabled = true;
				ocupado.Image = global::test2.Properties.Resources.HAPPY;
				ocupado.Refresh();
			}
			else
			{
				MessageBox.Show("columna no valida");
			}
			// Runs after either branch: resets the currency and rate fields, then totals the debe
			// column of gridpagos.
			cbomoneda.Text = "Peso mexicano";
			pagoselect.Text = "0";
			montos.Text = "0";
			qtc.Text = "0";
			if (gridpagos.Rows.Count > 1)
			{
				gridpagos.Columns["nocheque"].HeaderText = "Cheque o No. Trans";
			}
			double num22 = 0.0;
			// The loop stops one row before the end, matching the check above that renames the
			// cheque column only when more than one row exists.
			for (int j = 0; j < gridpagos.Rows.Count - 1; j++)
			{
				num22 += milibreria.retornanumero(gridpagos.Rows[j].Cells["debe"].Value.ToString());
			}
			// The :n format shows the total with group separators and two decimals in the current
			// culture.
			pagoselect.Text = $"{num22:n}";
		}

		/// <summary>
		/// Deleting a staged payment from gridtodas. Users with milibreria.seguro above 0 are
		/// refused, and header cells (index -1) are ignored.
		/// </summary>
		private void gridtodas_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (milibreria.seguro > 0)
			{
				MessageBox.Show("No tienes acceso a esta opcion");
				return;
			}
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			if (gridtodas.Columns[e.ColumnIndex].Name == "Borrar")
			{
				int index = gridtodas.CurrentRow.Index;
				if (index < 0)
				{
					return;
				}
				if (MessageBox.Show("Estas seguro de borrar un renglon de pagos ?", "CUIDADO BORRADO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				_ = gridtodas.CurrentRow;
				int rowIndex = e.RowIndex;
				string mayusculas = gridtodas.Rows[rowIndex].Cells["factura"].FormattedValue.ToString();
				if (mayusculas.Length <= 0)
				{
					return;
				}
				{
					// Only the invoice number is matched, not the supplier rfc. The loop stops at
					// the first match, and stopping at once also keeps it from going on over a
					// collection that may have just changed.
					foreach (DataRow row in dt_pagobk.Rows)
					{
						if (row["factura"].ToString() == mayusculas)
						{
							row.Delete();
							break;
						}
					}
					sumamat();
					return;
				}
			}

		}

		/// <summary>
		/// Writes the given value into the named column of every dt_pagobk row whose invoice and
		/// supplier rfc both match. When sifactura is false, no row is changed.
		/// </summary>
		private void actualiza_renglon(string comando,string variable,string condicion1,string condicion2,bool sifactura)
        {
			foreach (DataRow ddrow in dt_pagobk.Rows)
			{
				if (sifactura == true)
				{
					if (ddrow["factura"].ToString() == condicion1 && ddrow["rfcprov"].ToString() == condicion2)
					{
						ddrow[comando] = variable;
					}
				}

			}
		}
		/// <summary>
		/// Handles edits in gridtodas. A new pago amount is checked against the invoice amount and
		/// its IVA and retention shares are prorated. A new pagoiva value is copied into dt_pagobk.
		/// </summary>
		private void gridtodas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (gridtodas.Columns[e.ColumnIndex].Name == "pago")
			{
				int index = gridtodas.CurrentRow.Index;
				if (index >= 0 && MessageBox.Show("Estas seguro de cambiar el monto a pagar?", "CUIDADO CAMBIO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					_ = gridtodas.CurrentRow;
					int rowIndex = e.RowIndex;
					string mayusculas = gridtodas.Rows[rowIndex].Cells["factura"].FormattedValue.ToString();
					double num = milibreria.retornanumero(gridtodas.Rows[rowIndex].Cells["pago"].FormattedValue.ToString());
					double num2 = 0.0;
					double num3 = 0.0;
					double num4 = 0.0;
					num4 = milibreria.retornanumero(gridtodas.Rows[rowIndex].Cells["ivaret"].FormattedValue.ToString());
					num3 = milibreria.retornanumero(gridtodas.Rows[rowIndex].Cells["isrret"].FormattedValue.ToString());
					double num5 = milibreria.retornanumero(gridtodas.Rows[rowIndex].Cells["monto"].FormattedValue.ToString());
					double num6 = milibreria.retornanumero(gridtodas.Rows[rowIndex].Cells["iva"].FormattedValue.ToString());
					double num9 =0.0;
					// A payment larger than the invoice amount is rejected before any cell
					// changes.
					if (num5 < num)
					{
						MessageBox.Show("Cuidado el monto capturado es mayor al pago original..");
						return;
					}
					// Each tax is prorated by its share of the invoice amount: pago 580 on monto
					// 1160 with IVA 160 gives pagoiva 80. The same ratio is applied to withheld
					// IVA and ISR when they are positive.
					if (num6 > 0.0)
					{
						num9 = num6 / num5;
						num2 = num9 * num;
						// Assigning the pagoiva cell raises CellValueChanged again, so the pagoiva
						// branch below runs and asks its own confirmation.
						gridtodas.Rows[rowIndex].Cells["pagoiva"].Value = Math.Round(num2, 2).ToString();
					}
					else
					{
						num2 = num6;
					}
					if (num4 > 0.0)
					{
						num9 = num4 / num5;
						num2 = num9 * num;
						gridtodas.Rows[rowIndex].Cells["pagoivaret"].Value = Math.Round(num2, 2).ToString();
					}
					if (num3 > 0.0)
					{
						num9 = num3 / num5;
						num2 = num9 * num;
						gridtodas.Rows[rowIndex].Cells["pagoisrret"].Value = Math.Round(num2, 2).ToString();
					}
					sumamat();
					return;
				}
				return;
			}
			if (!(gridtodas.Columns[e.ColumnIndex].Name == "pagoiva"))
			{
				return;
			}
			int index2 = gridtodas.CurrentRow.Index;
			if (index2 >= 0 && MessageBox.Show("Estas seguro de cambiar el monto de IVA?", "CUIDADO CAMBIO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_ = gridtodas.CurrentRow;
				int rowIndex2 = e.RowIndex;
				string fieldvalue = gridtodas.Rows[rowIndex2].Cells["factura"].FormattedValue.ToString();
				string fieldvalue2 = gridtodas.Rows[rowIndex2].Cells["pagoiva"].FormattedValue.ToString();
				// The edited IVA is stored as text in dt_pagobk for rows that match this invoice
				// and the currently selected supplier.
				actualiza_renglon("pagoiva", fieldvalue2.ToString(), fieldvalue, cboprov.SelectedValue.ToString(), sifactura: true);
				sumamat();
			}
		}

		/// <summary>
		/// Turns the alta menu back on and turns consulta off.
		/// </summary>
		private void cancelarLecturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			altaToolStripMenuItem.Enabled = true;
			consultaToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// When focus leaves the bank combo, the destination account is filled from the supplier's
		/// row for that bank, still filtered by elrfc. If no row matches, ctadest keeps its
		/// previous text.
		/// </summary>
		private void comboBox4_Leave(object sender, EventArgs e)
		{
			DataTable dataTable = new DataTable();
			dataTable = milibreria.readdataset("select * from bancos_proveedores where usuario='" + milibreria.Usuario + "' and banco='" + ((comboBox4.SelectedValue == null) ? "" : comboBox4.SelectedValue.ToString()) + "' and rfc='" + elrfc.Text + "'", "bancos_proveedores");
			if (dataTable.Rows.Count > 0)
			{
				ctadest.Text = dataTable.Rows[0]["cuenta"].ToString();
			}
			dataTable.Dispose();
		}

		/// <summary>
		/// groupBox1 is visible only while the first tab is selected.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex != 0)
			{
				groupBox1.Visible = false;
			}
			else
			{
				groupBox1.Visible = true;
			}
		}

		/// <summary>
		/// The origin-bank control is enabled only when the payment method contains TRANSFER, in
		/// any case. groupBox11 is hidden either way.
		/// </summary>
		private void cbometodo_Leave(object sender, EventArgs e)
		{
			if (cbometodo.Text.ToUpper().Contains("TRANSFER"))
			{
				bcoorig2.Enabled = true;
				groupBox11.Visible = false;
			}
			else
			{
				bcoorig2.Enabled = false;
				groupBox11.Visible = false;
			}
		}

		/// <summary>
		/// Opens the help PDF from the application folder. If it is not there, it downloads the
		/// file into a fixed folder and opens that copy instead.
		/// </summary>
		private void button8_Click_1(object sender, EventArgs e)
		{
			string s = "ayudacxp.pdf";
			string startupPath = "";
			startupPath = Application.StartupPath;
			string text = startupPath + "\\" + s;
			bool flag = false;
			if (!File.Exists(text))
			{
				WebClient webClient = new WebClient();
				string address2 = "http://www.galbelix.example/images/manual/" + s;
				string text2 = "c:\\galbelix\\" + s;
				Application.DoEvents();
				webClient.DownloadFile(address2, text2);
				Process.Start(text2);
				flag = true;
			}
			else
			{
				Process.Start(text);
				flag = true;
			}
		}

		/// <summary>
		/// Runs one SQL statement with no result set against the server named by the
		/// servidor_copia_cxp app setting. An error during execution closes the connection and is
		/// shown through milibreria.mensajeerror instead of being rethrown.
		/// </summary>
		private static void insertaregistro_mocha(string strCadSQL)
		{
			string connectionString = "Server=" + System.Configuration.ConfigurationManager.AppSettings["servidor_copia_cxp"] + ";User ID=YOUR_DB_USER;Password=YOUR_DB_PASSWORD;Database=YOUR_DATABASE;Connect Timeout=300;";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
			sqlConnection.Open();
			SqlCommand sqlCommand = new SqlCommand(strCadSQL, sqlConnection);
			string text = "";
			try
			{
				Application.DoEvents();
				sqlCommand.ExecuteNonQuery();
				text = "OK";
				sqlConnection.Close();
			}
			catch (Exception ex)
			{
				text = Convert.ToString(ex);
				sqlConnection.Close();
				milibreria.mensajeerror("Cuidado", "error " + ex.Message.ToString());
			}
		}

		private void transferirToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}



	}
}
