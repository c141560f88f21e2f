/*
 * Loads, edits and invoices customer orders in a Windows Forms screen backed by SQL Server through
 * the shared milibreria helper. A search by client name fills dataGridView1; clicking a row stores
 * the order number and sets modobuscar, and button12 then calls getdatapedido. That method runs
 * metedatos, which copies the order header into the form's controls and rebuilds the per-user
 * articul_captura work table shown in gridpedido. nuevaFactura resets the form for a new invoice,
 * grabarFactura opens the capture panel with default tax fields, and generaconsecutivofactura
 * assigns the next invoice number and records the receivable in cobranza. State is shared through
 * static fields on milibreria and Module1, such as qpedidoes, oDataset and hayuuidrel, and toText
 * spells a whole amount in Spanish words.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Mail;
using ThoughtWorks.QRCode.Codec;
using rutinamodule1;

namespace test2
{
	public partial class pedido : System.Windows.Forms.Form

	{
		/// <summary>
		/// Fills the form from the order whose number is in milibreria.qpedidoes and that belongs
		/// to milibreria.Usuario. Header fields come from row 0 of the pedidos table that
		/// traepedido leaves in milibreria.oDataset. The method then rebuilds articul_captura for
		/// the user from that order's pedidos rows, binds it to gridpedido, and loads the client,
		/// the related UUID and up to four local taxes. Nothing is filled when traepedido returns
		/// false.
		/// </summary>
		private void metedatos()

		{
			// qpedidoes must parse as a number because it is concatenated unquoted into the WHERE
			// clause; an empty or non-numeric value shows a message and stops before any query
			// runs.
			try { Convert.ToDouble(milibreria.qpedidoes); } catch { MessageBox.Show("Favor de seleccionar el pedido"); return; }
				if ( milibreria.traepedido("SELECT * FROM pedidos where nopedido="+ milibreria.qpedidoes+ " and usuario='" + milibreria.Usuario + "' order by nopedido") )
				{
				// Every header field below is read from the first returned row of the table named
				// pedidos that traepedido filled.
				nocliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nocliente"].ToString();
				seriefac.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["seriefac"].ToString();
				cliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nombrecliente"].ToString();
				cbocliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nombrecliente"].ToString();
				marca.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["marca"].ToString();
				// tcartaporte mirrors marca only when marca has text: "SI" gives SI, any other
				// text gives NO, and an empty marca leaves tcartaporte unchanged.
				if (marca.Text.Length > 0) { if (marca.Text == "SI") tcartaporte.Text = "SI"; else tcartaporte.Text = "NO"; };
					iva4.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["iva4"].ToString();
				modelo.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["modelo"].ToString();
				unidad.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["unidad"].ToString();
				comentario.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["concatena"].ToString();
				ocompra.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["serie"].ToString();
				metodo.SelectedValue = milibreria.oDataset.Tables["pedidos"].Rows[0]["metodopago"].ToString();
				
				iva.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["iva"].ToString();
				formapago.SelectedValue = milibreria.oDataset.Tables["pedidos"].Rows[0]["formapago"].ToString();

				lastfour.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["noserie"].ToString();
				moneda.Text= milibreria.oDataset.Tables["pedidos"].Rows[0]["moneda"].ToString();
				tc.Text= milibreria.oDataset.Tables["pedidos"].Rows[0]["paridad"].ToString();
				modofac.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["tipo"].ToString();
				descuento.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["precio3"].ToString();

				ivaret.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["ivaretenido"].ToString();
				iva100.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["isr"].ToString();
				isrret.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["isrretenido"].ToString();
				// Each check box follows whether its stored amount is above zero once
				// retornanumero turns the text into a number; for example an ivaretenido of 0
				// leaves checkBox1 unchecked.
				if (milibreria.retornanumero(ivaret.Text) >0) checkBox1.Checked = true; else checkBox1.Checked = false;
				if (milibreria.retornanumero(isrret.Text) > 0) 
				{ 
					checkBox2.Checked = true;
					// The rate shown in isrnew is loaded from line_desc only when an ISR retention
					// exists; otherwise isrnew keeps its previous text.
					isrnew.Text= milibreria.oDataset.Tables["pedidos"].Rows[0]["line_desc"].ToString();
				} 
				else checkBox2.Checked = false;
				if (milibreria.retornanumero(iva4.Text) > 0) checkBox4.Checked = true; else checkBox4.Checked = false;
			
				DtpFecha.Text  = milibreria.oDataset.Tables["pedidos"].Rows[0]["fechaalta"].ToString();
				diascred.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["diascred"].ToString();
				montocredito.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["credito"].ToString();
				fechaentrega.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["fechaultmov"].ToString();
				// qserie is mapped to a comboseries value: RECIBO DE HONORARIOS selects 3, FACTURA
				// or 1 selects 1, and 2 selects 2; any other text leaves the combo as it was.
				if (milibreria.oDataset.Tables["pedidos"].Rows[0]["qserie"].ToString() == "RECIBO DE HONORARIOS") comboseries.SelectedValue = 3;
				if (milibreria.oDataset.Tables["pedidos"].Rows[0]["qserie"].ToString() == "FACTURA" || milibreria.oDataset.Tables["pedidos"].Rows[0]["qserie"].ToString() == "1") { comboseries.SelectedValue = 1; comboseries.Text = "1"; }
				if (milibreria.oDataset.Tables["pedidos"].Rows[0]["qserie"].ToString() == "2") comboseries.SelectedValue = 2;
				// qseriees takes the first character of the combo text, so a combo showing "1"
				// yields "1"; getdatapedido later overwrites it with the series table's noserie.
				if (comboseries.Text.Length > 0) qseriees.Text = comboseries.Text.Substring(0, 1);
				UUID.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["uuid"].ToString();
				qmodo.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["timbrado"].ToString();
				factura.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nofactura"].ToString();
				
				
				// The work table is cleared for this user before being refilled, so lines from a
				// previously loaded order do not mix with this one.
				string sQuery;
				sQuery = "delete from articul_captura where usuario='"+milibreria.Usuario+"'";
				//tiene que ser del usuario correspondiente
				SqlConnection conexion2 = new SqlConnection(milibreria.strCadConexion);
				try
				{
					conexion2.Open();
				}
				catch (Exception ) 
				{
					MessageBox.Show("Error al abrir la base de datos articul_captura");
				}
				SqlCommand oInsertCommand = new SqlCommand(sQuery, conexion2);
				oInsertCommand.ExecuteNonQuery();
				oInsertCommand.Dispose();
				conexion2.Close();
				milibreria.oDataset.Dispose();

					//borramos todos los registros anteriores
					int ultimorenglon = gridpedido.Rows.Count;
					// The loop runs Count minus one times and removes the row at index 0 each
					// time, so one row is left in the grid.
					for (int j = 1; j < ultimorenglon; j++)
					{
						gridpedido.Rows.RemoveAt(0);
					}
					gridpedido.ClearSelection();

					//llenamos el grid con lo que se mando al servidor

					sQuery = "Insert into articul_captura select * from pedidos where nopedido=" + milibreria.qpedidoes + " and usuario='" + milibreria.Usuario + "'";
					SqlConnection conexion = new SqlConnection(milibreria.strCadConexion);
					SqlCommand oCommand = new SqlCommand(sQuery, conexion);
					conexion.Open();
					try
					{
					// A failed copy is reported but not rethrown, so the grid is then filled from
					// whatever articul_captura holds for the user.
					oCommand.ExecuteNonQuery();
					}
					catch (Exception f)
				{
					MessageBox.Show("ERROR " + f);
				}
					DataSet oDataset = new DataSet();
					SqlDataAdapter da;
					da = new SqlDataAdapter("select ID,Descripcion,Precio1,Cantidad,IVA,existencia,line_desc,sline_desc from articul_captura where usuario='" + milibreria.Usuario + "' order by id", conexion);
					da.Fill(oDataset, "articul_captura");
					// The grid is rebound only when at least one line exists; with none it keeps
					// the row left by the clearing loop.
					if (oDataset.Tables["articul_captura"].Rows.Count > 0)
					{
						this.gridpedido.DataSource = oDataset;
						this.gridpedido.DataMember = "articul_captura";
						oDataset.Dispose();
					}

					// A count above 1 is the test that the bound data columns are present; the
					// renames show existencia as Subtotal, line_desc as ISR and sline_desc as IVA
					// RET.
					if (gridpedido.Rows.Count > 1)
					{
						this.gridpedido.Columns["existencia"].HeaderText = "Subtotal";
						this.gridpedido.Columns["line_desc"].HeaderText = "ISR";
						this.gridpedido.Columns["sline_desc"].HeaderText = "IVA RET";
						gridpedido.Columns["Descripcion"].Width = 300;
						gridpedido.Columns["ID"].Width = 10;
					}

					conexion.Close();
					da.Dispose();
					DataTable miTable = new DataTable();
					// The client row is looked up with the nocliente just loaded from the order
					// and supplies the e-mail, the credit days as a whole number, and numid.
					miTable = milibreria.readdataset("SELECT * FROM "+milibreria.tablaclientes+" where usuario='" + milibreria.Usuario + "' and nocli=" + nocliente.Text, milibreria.tablaclientes);
					if (miTable.Rows.Count > 0)
					{
						toemail.Text = miTable.Rows[0]["email"].ToString();
						tdiascred.Text = milibreria.retornaentero(miTable.Rows[0]["diascred"].ToString()).ToString();
						idprov.Text = miTable.Rows[0]["numid"].ToString();
					}
					miTable.Dispose();

					// A row in uuidrel for this invoice marks a related UUID: it and its relation
					// type are stored in Module1 statics as well as shown in groupBox10; without
					// one, hayuuidrel is reset to false and the box hidden.
					miTable = milibreria.readdataset("SELECT * FROM uuidrel where usuario='" + milibreria.Usuario + "' and nofactura=" + factura.Text, "uuidrel");
					if (miTable.Rows.Count>0)
					{
						rutinamodule1.Module1.hayuuidrel = true;
						rutinamodule1.Module1.UUIDRELACIONADO= miTable.Rows[0]["uuid"].ToString();
						groupBox10.Visible = true;
						groupBox10.Location = new Point(185, 129);
						uuidrel.Text = rutinamodule1.Module1.UUIDRELACIONADO;
						rutinamodule1.Module1.XMLtiporelacion = miTable.Rows[0]["tiporelacion"].ToString();
						cbotiporel.SelectedItem=rutinamodule1.Module1.XMLtiporelacion;
					}
					else
					{
						rutinamodule1.Module1.hayuuidrel = false;
						groupBox10.Visible = false;
					}

					miTable = milibreria.readdataset("SELECT * FROM ImpuestoLocales where usuario='" + milibreria.Usuario + "' and nofactura=" + factura.Text, "ImpuestoLocales");
					// Local taxes fill at most four fixed slots by row index; a fifth or later row
					// is read by the loop but not shown. The imploc boxes are disabled only when
					// at least one row exists.
					for (int jj = 0; jj < miTable.Rows.Count; jj++)
					{
						imploc1.Enabled = false; imploc2.Enabled = false; imploc3.Enabled = false; imploc4.Enabled = false;
						if (jj == 0) { imploc1.Text = miTable.Rows[jj]["porcentaje"].ToString(); desc1.Text = miTable.Rows[jj]["descripcion"].ToString(); mto1.Text = miTable.Rows[jj]["monto"].ToString(); };
						if (jj == 1) { imploc2.Text = miTable.Rows[jj]["porcentaje"].ToString(); desc2.Text = miTable.Rows[jj]["descripcion"].ToString(); mto2.Text = miTable.Rows[jj]["monto"].ToString(); };
						if (jj == 2) { imploc3.Text = miTable.Rows[jj]["porcentaje"].ToString(); desc3.Text = miTable.Rows[jj]["descripcion"].ToString(); mto3.Text = miTable.Rows[jj]["monto"].ToString(); };
						if (jj == 3) { imploc4.Text = miTable.Rows[jj]["porcentaje"].ToString(); desc4.Text = miTable.Rows[jj]["descripcion"].ToString(); mto4.Text = miTable.Rows[jj]["monto"].ToString(); };
					}
					

				}
		}
		private void localizado_Click(object sender, EventArgs e)	
		{
		}
		/// <summary>
		/// Assigns the next invoice number to the order in idart and records it as a receivable.
		/// The number is the highest nofactura in milibreria.tablafactura plus one, e.g. a top row
		/// of 1045 gives 1046, which is inserted with NickUser and SerieEmpresa, shown in factura
		/// and written to the pedidos row with tipo F. Returns false when idart is empty or
		/// tablafactura has no rows; in both cases no number is taken.
		/// </summary>
		private bool generaconsecutivofactura()
		{
			
			if (idart.Text == "")
			{
				MessageBox.Show("no tiene numero de pedido, favor de buscarlo ");
				return false;
			}
			else
			{
				bool ok;
				string SQLCommand = "";
				string sQuery = "Insert into " + milibreria.tablafactura + " Values('" + milibreria.NickUser + "')";
				long fact = 0;
				DataTable miTable = new DataTable();
				// Only the first row of the descending list is used; an empty table ends the
				// method because there is no base number to add one to.
				miTable = milibreria.readdataset("select top 10 * from " + milibreria.tablafactura + " order by nofactura desc", milibreria.tablafactura);
				if (miTable.Rows.Count > 0)
				{
					fact = milibreria.retornaentero64(miTable.Rows[0]["nofactura"].ToString()) + 1;
					ok = true;
					milibreria.insertaregistro("insert into "+ milibreria.tablafactura+ "(nofactura,nick,serie) values (" + fact.ToString() + ",'" + milibreria.NickUser + "','" + milibreria.SerieEmpresa + "')");
					factura.Text = fact.ToString();
                    sQuery = "update pedidos set nofactura=" + factura.Text+",tipo='F' where nopedido="+idart.Text+" and usuario='" +director.Text+"'";
					milibreria.actualiza(sQuery,"pedidos");
				}
				else
				{
					ok = false;
					return ok;
				}
				//validamos que la fecha de vencimiento sea correcta y que la fecha de la solicitud tmb
				DateTime vence = DateTime.Now;
				// The due date is the issue date plus the credit days, e.g. 1 March with diascred
				// 30 gives 31 March; a non-numeric diascred shows a message and keeps the current
				// date and time.
				try { vence = DtpFecha.Value.AddDays(Convert.ToDouble(diascred.Text)); } catch (Exception) { MessageBox.Show("Error conversion de fechas"); }
				// Each check only warns and the method carries on. milibreria.fechamex is read
				// right after each checafechamex call, so the order of checks decides the values:
				// hoy follows the due-date check, hoyemision the DtpFecha check, and the fechamex
				// used inside insertCommand follows the fechaentrega check.
				if (!milibreria.checafechamex(vence.ToString())){MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");}
					string hoy=milibreria.fechamex;
				if (!milibreria.checafechamex(DtpFecha.Text)) {MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");}
				string hoyemision=milibreria.fechamex;
                if (!milibreria.checafechamex(fechaentrega.Text)) { MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY"); }
				// a agregar a la cobranza
					string insertCommand = "Insert into cobranza (nick,nopedido,nocliente,nombrecliente,fechafactura,fechaentrega,diascred,metodopago,formapago,credito,moneda,ivaretenido,isrretenido,montopago,fechapago,abonado,saldo,nofactura,usuario) values ('"+milibreria.Usuario+"',"+idart.Text+","+nocliente.Text+",'"+cliente.Text.Replace("'", "''")+"','"+milibreria.fechamex+"','"+hoyemision+"',"+milibreria.retornaentero(diascred.Text).ToString()+",'"+metodo.Text.Replace("'", "''")+ "','"+formapago.Text.Replace("'", "''")+ "',"+milibreria.retornanumero(montocredito.Text).ToString(System.Globalization.CultureInfo.InvariantCulture)+",'"+moneda.Text.Replace("'", "''")+ "',"+ivaret.Text+","+isrret.Text+","+gtot.Text+ ",'"+hoy + "',0,0,"+factura.Text+",'"+director.Text+"')";
					SqlConnection oConnection = new SqlConnection(milibreria.strCadConexion);
					SqlCommand oInsertCommand = new SqlCommand(insertCommand, oConnection);
					milibreria.insertaregistro(insertCommand);
					oInsertCommand.Dispose();
				return ok;
			}
		}

		private void button11_Click(object sender, EventArgs e)
		{
		}
		private void gridclientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}
		private void gridarticulos_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void button10_Click(object sender, EventArgs e)
		{

		}
		private void button17_Click(object sender, EventArgs e)
		{
		}

		private void button16_Click(object sender, EventArgs e)
		{
			
		}


		private void reportePedidoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			
		}

		private void cantidad_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Lists orders for the client name in comboBox1, one line per distinct order, invoice,
		/// date and precio2 for the current user; quotes in the name are doubled so the literal
		/// stays intact.
		/// </summary>
		private void button10_Click_1(object sender, EventArgs e)
		{
			string cliente = comboBox1.Text.Replace("'", "''");
			milibreria.llenargrid(dataGridView1, "SELECT DISTINCT nopedido,nombrecliente,nofactura,fechafactura,precio2 FROM pedidos where nombrecliente='" + cliente + "' and usuario='" + milibreria.Usuario + "' order by nopedido");
		}

		/// <summary>
		/// Remembers the clicked order and invoice numbers and sets modobuscar to buscar, which
		/// button12 checks before it loads the order.
		/// </summary>
		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			label24.Text = dataGridView1.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
			findnofac.Text = dataGridView1.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();
			modobuscar = "buscar";
		}
		/// <summary>
		/// Loads the order chosen in dataGridView1 into the form in Modifica mode. label24, set by
		/// dataGridView1_CellContentClick, is passed to metedatos through milibreria.qpedidoes;
		/// qseriees is then replaced by the noserie of the series whose descripcion matches the
		/// combo text, and calculamatriz runs.
		/// </summary>
		private void getdatapedido()
		{
			// UUID is cleared first so the test below reflects only the order being loaded.
			UUID.Text = "";
			milibreria.qpedidoes = label24.Text;
			
			metedatos();
			DataSet miserie = new DataSet();
			//obtenemos la siguiente serie.
			miserie = milibreria.traeseries(miserie, "SELECT * FROM series where descripcion='" + comboseries.Text.Replace("'", "''") + "'");
			if (miserie.Tables["series"].Rows.Count > 0)
			{
				qseriees.Text = miserie.Tables["series"].Rows[0]["noserie"].ToString();
			}
			miserie.Dispose();
			if (UUID.Text != "")
			{
				button11.Enabled = false;
			}
			modo.Text = "Modifica";
			calculamatriz();
			// This line decides the final state of button11: enabled only when the order has no
			// invoice number, whatever the UUID test above set.
			if (factura.Text == "") button11.Enabled = true; else button11.Enabled = false;
			idart.Text = label24.Text;
			groupBox8.Visible = false;
			cbocliente.Visible = true;
			textBox21.Visible = false;
			Descripcion.Visible = false;
			nuevaFacturaToolStripMenuItem.Enabled = true;
			return;

		}

		private void getnotacred()
		{
			return;
		}
		/// <summary>
		/// Dispatches on modobuscar: buscar loads an order, bucanota calls getnotacred, which
		/// returns at once; any other value loads nothing but still enables the edit controls
		/// below.
		/// </summary>
		private void button12_Click_1(object sender, EventArgs e)
		{
			if (modobuscar == "buscar") getdatapedido();
			if (modobuscar == "bucanota") getnotacred();
			grabarFacturaToolStripMenuItem.Enabled = false;
			modo.Text = "Modifica";
			usocfdi.Enabled = true;
			metodo.Enabled = true;
			formapago.Enabled = true;
			moneda.Enabled = true;
			cartaPorteToolStripMenuItem1.Enabled = true;
			cFDI40ToolStripMenuItem.Enabled = true;

		}

		private void precio_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Copies the clicked line's id and descripcion into nopartida and textBox21; both
		/// consucursal branches read the same cells.
		/// </summary>
		private void gridpedido_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (consucursal)
				{
				nopartida.Text = gridpedido.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
				textBox21.Text = gridpedido.CurrentRow.Cells["descripcion"].EditedFormattedValue.ToString();
			}
			else
			{
				nopartida.Text = gridpedido.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
				textBox21.Text = gridpedido.CurrentRow.Cells["descripcion"].EditedFormattedValue.ToString();
			}
		}

		private void button15_Click(object sender, EventArgs e)
		{
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox1.Checked) iva100.Enabled = true; else iva100.Enabled = false;
		}

		private void button3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Recomputes the total as parcial plus liva minus descuento, rounded to two places; e.g.
		/// 1000 + 160 − 50 gives 1110.
		/// </summary>
		private void liva_Leave(object sender, EventArgs e)
		{
			
			gtot.Text = Math.Round(milibreria.retornanumero(parcial.Text) + milibreria.retornanumero(liva.Text) - milibreria.retornanumero(descuento.Text),2).ToString();
		}

		private void liva_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Recalculates the line amounts once a non-zero price is entered: subtots is quantity
		/// times price less descp, subtot adds iva as a fraction, and lsub is the gross amount.
		/// E.g. 2 × 100 − 10 = 190; with iva 0.16 subtot is 220.4 and lsub 200. A zero or
		/// unreadable price only shows a warning.
		/// </summary>
		private void precio_Leave(object sender, EventArgs e)
		{
			double existencia = milibreria.retornanumero(precio.Text);
			if (existencia == 0) { MessageBox.Show("cuidado llena el dato de precio .."); } else
			{
				double dtotal = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text))-milibreria.retornanumero(descp.Text);
				subtots.Text = dtotal.ToString();
				double ivats = 1 + milibreria.retornanumero(iva.Text);
				double dtotal2 = Math.Round(dtotal * ivats,2);
				subtot.Text = Math.Round(dtotal2,2).ToString();
				lsub.Text = Math.Round(milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text), 2).ToString();
			}
		}

		/// <summary>
		/// Same calculation as precio_Leave but without the zero-price check, so a blank price
		/// yields zero amounts.
		/// </summary>
		private void cantidad_Leave(object sender, EventArgs e)
		{
			double dtotal = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text)) - milibreria.retornanumero(descp.Text);
			subtots.Text = dtotal.ToString();
			double ivats = 1 + milibreria.retornanumero(iva.Text);
			double dtotal2 = Math.Round(dtotal * ivats,2);
			subtot.Text = Math.Round(dtotal2,2).ToString();
			lsub.Text = Math.Round(milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text),2).ToString();

		}

		private void ivaret_TextChanged(object sender, EventArgs e)
		{

		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void checkBox3_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox3.Checked) 
			{
				groupBox3.Visible = true;
			} 
			else groupBox3.Visible = false;
		}

		private void GroupBox2_Enter(object sender, EventArgs e)
		{

		}

		private void iva_TextChanged(object sender, EventArgs e)
		{

		}

		private void acontabilidad_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void descuento_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Resets the form for a new invoice in Alta mode and loads defaults from the selected
		/// client and article. The form is disabled during the reset and each early return
		/// re-enables it; setup stops when there are no clients, no articles or no article
		/// selected.
		/// </summary>
		private void nuevaFacturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Enabled = false;
			consucursal = false;
			button16.Enabled = true;
			textBox21.Visible = false;
			rutinamodule1.Module1.hayuuidrel = false;
			encerosarticulos();
			cbocliente.Visible = true;
			textBox21.Visible = true;
			Descripcion.Visible = true;
			Descripcion.Enabled = true;
			groupBox10.Visible = false;
			groupBox15.Visible = false;
			tcartaporte.Text = "NO";
			DtpFecha.Text = string.Format("{0:d}", DateTime.Now); fechaentrega.Text = string.Format("{0:d}", DateTime.Now);
			modo.Text = "Alta";
			nuevaFacturaToolStripMenuItem.Enabled = false;
			textBox21.Visible = false;
			 
			// iva100 is set to 10.67 unless it already reads exactly 4.00, in which case it is
			// kept and checkBox1 is checked.
			if (iva100.Text != "4.00") iva100.Text = "10.67"; else checkBox1.Checked = true;
			ivaret.Text = "0";
			cbocliente.Enabled = true;
			Descripcion.Enabled = true;
			grabarFacturaToolStripMenuItem.Enabled = true;
			nuevaFacturaToolStripMenuItem.Enabled = false;
			cliente.Text = "";
			Descripcion.Text = "";
			marca.Text = "";
			modelo.Text = "";
			idart.Text = "";
			UUID.Text = "";
			parcial.Text = "0";
			descuento.Text = "0";
			liva.Text = "0";
			gtot.Text = "0";
			dirsuc.Text = "";
			ciusuc.Text = ""; colsuc.Text = ""; edo.Text = ""; cpsuc.Text = "";
			sucursal.Text = "";
			activa();
			precio.Enabled = true;
			button11.Enabled = true;
			montocredito.Text = "0";
			satprod.Text = "";
			satum.Text = "";
			precio.Enabled = false;
			cantidad.Enabled = false;
			moneda.SelectedValue = "MXN";
			imploc1.Text ="0"; imploc2.Text = "0"; imploc3.Text = "0"; imploc4.Text = "0";
			panel1.Visible = false;
			desc1.Text = ""; desc2.Text = ""; desc3.Text = ""; desc4.Text = "";
			// cliente is taken from the combo after the fields above were cleared; an empty combo
			// text stops setup with a message.
			cliente.Text = cbocliente.Text;
			if (cliente.Text == "")
			{ MessageBox.Show("cuidado no hay informacion de clientes, favor de capturarlos."); this.Enabled = true; return; }
			// Without a selected value both client fields are blanked.
			if (cbocliente.SelectedValue != null) nocliente.Text = cbocliente.SelectedValue.ToString(); else { cliente.Text = ""; nocliente.Text = ""; }
			if (Descripcion.Items.Count == 0) { MessageBox.Show("cuidado no hay informacion de articulos o servicios, favor de capturar en articulos."); this.Enabled = true; return; }
			textBox21.Text = Descripcion.Text;
			if (Descripcion.SelectedValue == null) { this.Enabled = true; MessageBox.Show("cuidado favor de seleccionar un articulo "); return; }
			string idartic=Descripcion.SelectedValue.ToString();
			// The article's price, iva and descriptive fields become the form defaults; subtot is
			// quantity × price × (1 + iva), e.g. 1 × 100 with iva 0.16 gives 116.
			DataTable miart = milibreria.readdataset("SELECT * FROM articul where id=" + idartic + " and usuario='" + milibreria.Usuario + "'", "articul");
			if (miart.Rows.Count > 0)
			{
				precio.Text = miart.Rows[0]["precio1"].ToString();
				marca.Text = miart.Rows[0]["marca"].ToString();
				modelo.Text = miart.Rows[0]["modelo"].ToString();
				iva.Text = miart.Rows[0]["iva"].ToString();
				codigo.Text = miart.Rows[0]["codigo"].ToString();
				unidad.Text = miart.Rows[0]["unidad"].ToString();
				linea.Text = miart.Rows[0]["linea"].ToString();
				cantidad.Enabled = true; precio.Enabled = true;
				subtot.Text = Convert.ToString((milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text)) * (1 + milibreria.retornanumero(iva.Text)));

			}
			// siguiente factura antes de registrar
			DataTable miTable = new DataTable();
			// tprevio shows the current highest invoice number, not the next one;
			// generaconsecutivofactura adds one when it assigns a number.
			miTable = milibreria.readdataset("select top 10 * from " + milibreria.tablafactura + " order by nofactura desc", milibreria.tablafactura);
			if (miTable.Rows.Count > 0)
			{
				tprevio.Text = milibreria.retornaentero64(miTable.Rows[0]["nofactura"].ToString()).ToString();
			}
			if (rutinamodule1.Module1.REGIMENFISCAL == "626")//personas fisicas con actividad empresarial
															 //personas fisicas con actividad empresarial por default que sea retenido de isr
															 //solo si son personas fisicas no morales.
			{
				// isrnew defaults to 1.25 with checkBox2 checked only when MiRFC is 13 characters
				// long; every other case unchecks it and sets 0.
				if (milibreria.MiRFC.Length == 13)
				{
					checkBox2.Checked = true;
					isrnew.Text = "1.25";
				}
				else { checkBox2.Checked = false; isrnew.Text = "0"; }
			}
			else { checkBox2.Checked = false; isrnew.Text = "0"; }

			this.Enabled = true;
			cFDI40ToolStripMenuItem.Enabled = false;
			cbocliente.Focus();
			groupBox14.Visible = false;
			timbrarToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Opens the capture panel only when not in Modifica mode, clearing TablaParcialidades and
		/// setting the series to FACTURA. When tcartaporte is SI it hides panelpredio, textBox28
		/// and cbofacglobal and sets metodo to PPD, with usocfdi S01 for regimen 616 and otherwise
		/// formapago 99 and usocfdi G03.
		/// </summary>
		private void grabarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (modo.Text != "Modifica")
			{
				panel1.Visible = true;
				panel1.Location = new Point(3, 192);
				panel1.Size = new Size(1660, 424);
				groupBox12.Visible = false;
				TablaParcialidades.Clear();
				comboseries.SelectedValue = "1";
				comboseries.SelectedItem = "FACTURA";
				comboseries.Text = "FACTURA";
				comboseries.Focus();
                if (tcartaporte.Text=="SI")
                {
                    panelpredio.Visible = false;
                    textBox28.Visible = false;
                    cbofacglobal.Visible = false;
                    metodo.SelectedValue = "PPD";
                    if (regimen.Text == "616")
                    { usocfdi.SelectedValue = "S01"; usocfdi.Text = "Sin efectos fiscales."; }
                    else
                    {
                        formapago.SelectedValue = "99";
                        usocfdi.SelectedValue = "G03";
                    }
                }
            }
		}

		private void checkBox5_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox5.Checked)
			{
				extension.Visible = true;
			}
			else
			{
				extension.Visible = false;
			}
		}

		private void generarPolizasToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void cancelarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Spells the whole part of value in upper-case Spanish words by recursion: exact words for
		/// 0–15, tens, 100 and selected hundreds; prefixes for 16–29; a Y join for other values up
		/// to 99; and splits at thousands, millions and billions. Fractions are dropped first, so
		/// 12.99 gives DOCE.
		/// </summary>
		private string toText(double value)
		{
			string Result = "";
			value = Math.Truncate(value);
			// Examples: 16 becomes DIECI + SEIS = DIECISEIS, 21 becomes VEINTIUNO, 45 becomes
			// CUARENTA Y CINCO, and 250 becomes DOSCIENTOS CINCUENTA, since 200, 300, 400, 600 and
			// 800 append CIENTOS to the digit word.
			if (value == 0)
				Result = "CERO";
			else if (value == 1)
				Result = "UNO";
			else if (value == 2)
				Result = "DOS";
			else if (value == 3)
				Result = "TRES";
			else if (value == 4)
				Result = "CUATRO";
			else if (value == 5)
				Result = "CINCO";
			else if (value == 6)
				Result = "SEIS";
			else if (value == 7)
				Result = "SIETE";
			else if (value == 8)
				Result = "OCHO";
			else if (value == 9)
				Result = "NUEVE";
			else if (value == 10)
				Result = "DIEZ";
			else if (value == 11)
				Result = "ONCE";
			else if (value == 12)
				Result = "DOCE";
			else if (value == 13)
				Result = "TRECE";
			else if (value == 14)
				Result = "CATORCE";
			else if (value == 15)
				Result = "QUINCE";
			else if (value < 20)
				Result = "DIECI" + toText(value - 10);
			else if (value == 20)
				Result = "VEINTE";
			else if (value < 30)
				Result = "VEINTI" + toText(value - 20);
			else if (value == 30)
				Result = "TREINTA";
			else if (value == 40)
				Result = "CUARENTA";
			else if (value == 50)
				Result = "CINCUENTA";
			else if (value == 60)
				Result = "SESENTA";
			else if (value == 70)
				Result = "SETENTA";
			else if (value == 80)
				Result = "OCHENTA";
			else if (value == 90)
				Result = "NOVENTA";
			else if (value < 100)
				Result = toText(Math.Truncate(value / 10) * 10) + " Y " + toText(value % 10);
			else if (value == 100)
				Result = "CIEN";
			else if (value < 200)
				Result = "CIENTO " + toText(value - 100);
			else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800))
				Result = toText(Math.Truncate(value / (double)100)) + "CIENTOS";
			else if (value == 500)
				Result = "QUINIENTOS";
			else if (value == 700)
				Result = "SETECIENTOS";
			else if (value == 900)
				Result = "NOVECIENTOS";
			else if (value < 1000)
				Result = toText(Math.Truncate(value / (double)100) * 100) + " " + toText(value % 100);
			else if (value == 1000)
				Result = "MIL";
			else if (value < 2000)
				Result = "MIL " + toText(value % 1000);
			else if (value < 1000000)
			{
				// From 2000 up to a million the thousands count is spelled first, e.g. 345000
				// gives TRESCIENTOS CUARENTA Y CINCO MIL; a zero remainder adds nothing after MIL,
				// while 1000 to 1999 are handled above as MIL plus the rest.
				Result = toText(Math.Truncate(value / (double)1000)) + " MIL";
				if ((value % 1000) > 0) Result = Result + " " + toText(value % 1000);
			}
			else if (value == 1000000)
				Result = "UN MILLON";
			else if (value < 2000000)
				Result = "UN MILLON " + toText(value % 1000000);
			else if (value < 1000000000000)
			{
				// Millions follow the same pattern, with the remainder taken as value minus the
				// whole millions; 1,000,000 to 1,999,999 use UN MILLON above, so the plural form
				// appears only from two million.
				Result = toText(Math.Truncate(value / (double)1000000)) + " MILLONES ";
				if ((value - Math.Truncate(value / (double)1000000) * 1000000) > 0) Result = Result + " " + toText(value - Math.Truncate(value / (double)1000000) * 1000000);
			}
			else if (value == 1000000000000)
				Result = "UN BILLON";
			else if (value < 2000000000000)
				Result = "UN BILLON " + toText(value - Math.Truncate(value / (double)1000000000000) * 1000000000000);
			else
			{
				// From two million millions upward the count of billions is spelled first, and the
				// remainder is appended only when it is above zero.
				Result = toText(Math.Truncate(value / (double)1000000000000)) + " BILLONES";
				if ((value - Math.Truncate(value / (double)1000000000000) * 1000000000000) > 0) Result = Result + " " + toText(value - Math.Truncate(value / (double)1000000000000) * 1000000000000);
			}

			return Result;
		}

	}
}
