/*
 * Edits article records in articul and their per-warehouse rows in articul_almacen, and moves
 * stock between warehouses, all as part of the produc form. Clicking a gridclientes row runs
 * llena, which copies the row into the edit controls, replaces line, subline, brand and color ids
 * with names from the catalog tables, and sets modo to "Modifica". The save menu validates the
 * controls and then inserts when modo is "Alta" (set by the new-article menu) or updates when it
 * is "Modifica". The transfer view fills gridinvent for the warehouse in finder, and
 * button3_Click_1 moves each row's salida quantity from its source warehouse to the one in
 * almacenentrada, then prints. The modo and modoexis labels carry the mode between handlers, and
 * the milibreria helpers scope most queries by milibreria.Usuario.
 */
using System;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Net.Security;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace test2
{
	using Ionic.Zip;

	using ThoughtWorks.QRCode.Codec;

	public partial class produc : Form
	{
		/// <summary>
		/// Reads gridclientes.CurrentRow, so a current row must exist. Numeric cells are shown as
		/// the result of retornanumero. The line, subline, brand and color ids are shown first and
		/// then replaced by the descriptions looked up in their catalog tables.
		/// </summary>
		private void llena()
		{
			idart.Text = gridclientes.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
			Descripcion.Text = gridclientes.CurrentRow.Cells["descripcion"].EditedFormattedValue.ToString();
			TxtTipo.Text = gridclientes.CurrentRow.Cells["tipo"].EditedFormattedValue.ToString();
			clave.Text = gridclientes.CurrentRow.Cells["clave"].EditedFormattedValue.ToString();
			unidad.Text = gridclientes.CurrentRow.Cells["unidad"].EditedFormattedValue.ToString();
			marca.Text = gridclientes.CurrentRow.Cells["marcanum"].EditedFormattedValue.ToString();
			modelo.Text = gridclientes.CurrentRow.Cells["modelo"].EditedFormattedValue.ToString();
			codigo.Text = gridclientes.CurrentRow.Cells["codigo"].EditedFormattedValue.ToString();
			tcolor.Text = gridclientes.CurrentRow.Cells["color"].EditedFormattedValue.ToString();
			tsize.Text = gridclientes.CurrentRow.Cells["size"].EditedFormattedValue.ToString();
			// value keeps the line id because the subline query below filters by both the line id
			// and the subline id.
			string value = gridclientes.CurrentRow.Cells["inv_linea"].EditedFormattedValue.ToString();
			// An empty c_objetoimp cell clears the combo's text. Otherwise the combo is selected
			// by value, so the stored code must match one of its bound values.
			if( gridclientes.CurrentRow.Cells["c_objetoimp"].EditedFormattedValue.ToString().Length == 0)
				objeto.Text = "";
			else
				objeto.SelectedValue = gridclientes.CurrentRow.Cells["c_objetoimp"].EditedFormattedValue.ToString();
			DataTable dataTable = new DataTable();
			if (value.Length > 0)
			{
				// Only the first matching row's description is shown. When nothing matches, the
				// combo keeps the text the click handler cleared.
				dataTable = milibreria.readdataset("select * from line where usuario='" + milibreria.Usuario + "' and id=" + value, "line");
				if (dataTable.Rows.Count > 0)
				{
					cbolinea.Text = dataTable.Rows[0]["description"].ToString();
				}
			}
			// One DataTable variable is reused for each lookup and disposed after each block.
			dataTable.Dispose();
			string value2 = gridclientes.CurrentRow.Cells["inv_slinea"].EditedFormattedValue.ToString();
			// retornaentero64 turns the subline cell into a number, so an empty or zero subline
			// skips the lookup. For example, "3" runs the query and "0" does not.
			if (milibreria.retornaentero64(value2) > 0)
			{
				dataTable = milibreria.readdataset("select * from sline where usuario='" + milibreria.Usuario + "' and idlinea=" + value + " and id=" + value2, "sline");
				if (dataTable.Rows.Count > 0)
				{
					cbosub.Text = dataTable.Rows[0]["description"].ToString();
				}
			}
			dataTable.Dispose();
			// Whether the brand lookup runs depends on the "marca" cell being non-empty. The id it
			// searches for is the marcanum value copied into marca.Text above. If the catalog has
			// no such id, the brand text is cleared, so a bare id is never left showing.
			value2 = gridclientes.CurrentRow.Cells["marca"].EditedFormattedValue.ToString();
			if (value2.Length > 0)
			{
				dataTable = milibreria.readdataset("select * from catalogo_marcas where usuario='" + milibreria.Usuario + "' and id=" + milibreria.retornaentero(marca.Text), "catalogo_marcas");
				if (dataTable.Rows.Count > 0)
				{
					marca.Text = dataTable.Rows[0]["marca"].ToString();
				}
				else
					marca.Text = "";
			}
			dataTable.Dispose();
			// The color cell holds an id. It is replaced by the color name from catalogo_colores,
			// or cleared when no row matches.
			value2 = gridclientes.CurrentRow.Cells["color"].EditedFormattedValue.ToString();
			if (value2.Length > 0)
			{
				dataTable = milibreria.readdataset("select * from catalogo_colores where usuario='" + milibreria.Usuario + "' and id=" + value2, "catalogo_colores");
				if (dataTable.Rows.Count > 0)
				{
					tcolor.Text = dataTable.Rows[0]["color"].ToString();
				}
				else
					tcolor.Text = "";
			}
			dataTable.Dispose();
			costo.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["costo"].EditedFormattedValue.ToString()).ToString();
			precio.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["precio1"].EditedFormattedValue.ToString()).ToString();
			iva.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["iva"].EditedFormattedValue.ToString()).ToString();
			minimo.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["minimo"].EditedFormattedValue.ToString()).ToString();
			maximo.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["maximo"].EditedFormattedValue.ToString()).ToString();
			// kms and peso show the paridad and totparidad columns. The save handler writes them
			// back to the same columns.
			kms.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["paridad"].EditedFormattedValue.ToString()).ToString();
			peso.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["totparidad"].EditedFormattedValue.ToString()).ToString();
			costoprov.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["vta3"].EditedFormattedValue.ToString()).ToString();
			unprov.Text = milibreria.retornanumero(gridclientes.CurrentRow.Cells["umprov"].EditedFormattedValue.ToString()).ToString();
			codeserv_SAT.Text = gridclientes.CurrentRow.Cells["codesersat"].EditedFormattedValue.ToString();
			claveunidad.Text = gridclientes.CurrentRow.Cells["claveunidad"].EditedFormattedValue.ToString();
			// The tax combo is selected by value and the factor type by text. Both must be filled
			// before the save handler accepts the form.
			cboimpuesto.SelectedValue = gridclientes.CurrentRow.Cells["impuesto"].EditedFormattedValue.ToString();
			cbotipofactor.Text = gridclientes.CurrentRow.Cells["tipofactor"].EditedFormattedValue.ToString();
			// "Modifica" sends the next save to the update branch, which uses idart as the key.
			modo.Text = "Modifica";
			activa();
		}

		/// <summary>
		/// Clears the line and subline texts first, so a row without those ids does not keep the
		/// previous article's values. Then it loads the row, enables saving and calls veprecio.
		/// </summary>
		private void gridclientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			cbolinea.Text = "";
			cbosub.Text = "";
			llena();
			grabarToolStripMenuItem.Enabled = true;
			veprecio();
		}

		private void gridlinea_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Only checks that the search box p2 has text. An empty box shows a warning and returns.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (p2.Text.Length == 0)
			{
				MessageBox.Show("Cuidado escribir codigo a buscar");
				return;
			}
		}

		private void BtnSalir_Click(object sender, EventArgs e)
		{
		}

		private void button4_Click(object sender, EventArgs e)
		{
		}

		private void button5_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// kms and its label textBox13 are shown only when the unit is exactly "Km". The comparison
		/// is case-sensitive.
		/// </summary>
		private void unidad_Leave(object sender, EventArgs e)
		{
			if (unidad.Text == "Km")
			{
				textBox13.Visible = true;
				kms.Visible = true;
			}
			else
			{
				textBox13.Visible = false;
				kms.Visible = false;
			}
		}

		private void BtnRetroceder_Click(object sender, EventArgs e)
		{
		}

		private void salirToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Starts a new article. "Alta" makes the next save insert, and clearing idart drops any
		/// previously loaded key. The new menu stays disabled until a save completes, and the
		/// predio field and its label are hidden.
		/// </summary>
		private void nuevaServiciosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			activa();
			modo.Text = "Alta";
			idart.Text = "";
			grabarToolStripMenuItem.Enabled = true;
			nuevaServiciosToolStripMenuItem.Enabled = false;
			predio.Visible = false;
			label40.Visible = false;
		}

		/// <summary>
		/// Checks the controls in a fixed order and stops at the first failure, showing a message
		/// and focusing that control. Only when every check passes does it branch on modo.Text to
		/// insert or update.
		/// </summary>
		private void grabarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A positive IVA combined with tax object "01" is rejected before any other check
			// runs.
			if( milibreria.retornanumero(iva.Text) > 0 && objeto.SelectedValue != null && objeto.SelectedValue.ToString() == "01")
			{
				milibreria.mensajeerror("Cuidado", "Definiste iva y no puedes dejar sin objeto de impuesto!");
				objeto.Focus();
				return;
			}
			if (cboimpuesto.Text == "")
			{
				MessageBox.Show("Favor de seleccionar impuesto...");
				cboimpuesto.Focus();
			}
			else if (cbotipofactor.Text == "")
			{
				MessageBox.Show("Favor de seleccionar tipo factor...");
				cbotipofactor.Focus();
			}
			else if (TxtTipo.Text == "")
			{
				MessageBox.Show("Favor de seleccionar el tipo de articulo...");
				TxtTipo.Focus();
			}
			else if (claveunidad.Text == "")
			{
				MessageBox.Show("Favor de seleccionar la unidad, en la opcion Buscar y Clave unidad SAT...");
				claveunidad.Focus();
			}
			else if (unidad.Text == "")
			{
				MessageBox.Show("Favor de seleccionar la unidad...");
				unidad.Focus();
			}
			else if (codeserv_SAT.Text == "" || codeserv_SAT.Text.Length != 8)
			{
				MessageBox.Show("Favor de seleccionar el servicio o producto, en la opcion Buscar y Clave Serv SAT!! o debes de capturar 8 digitos!!");
				codeserv_SAT.Focus();
			}
			else if (Descripcion.Text == "")
			{
				MessageBox.Show("Favor de escribir la descripcion...");
				Descripcion.Focus();
			}
			else if (objeto.Text == "" || objeto.SelectedValue == null)
			{
				MessageBox.Show("Favor de escribir la objeto...");
				objeto.Focus();
			}
			else if (!milibreria.validar_texto(kms))
			{
				MessageBox.Show("Cuidado el dato no es numerico en KM ");
				kms.Text = "0";
				kms.Focus();
			}
			else
			{
				// The quitaespacios result replaces the description text before it is saved.
				Descripcion.Text = milibreria.quitaespacios(Descripcion);
				string sw;

				if (marca.SelectedValue != null)
					sw = marca.SelectedValue.ToString();
				else
					sw = "";

				// Unselected combos fall back to defaults: brand and subline ids become "0" and
				// color becomes an empty string. This way the numeric columns still receive a
				// number.
				string rr = "0";
				if (marca.SelectedValue != null)
					rr = marca.SelectedValue.ToString();
				else
					rr = "0";

				string l;

				if (tcolor.SelectedValue != null)
					l = tcolor.SelectedValue.ToString();
				else
					l = "";

				string sol;
				if (cbosub.SelectedValue != null)
					sol = cbosub.SelectedValue.ToString();
				else
					sol = "0";

				string cadena, l2;

				if (cbolinea.SelectedValue != null)
					l2 = cbolinea.SelectedValue.ToString();
				else
					l2 = "0";

				// The line and subline description texts are stored only when a value is selected
				// in their combo; otherwise an empty string is stored.
				string linebase;

				if (cbolinea.SelectedValue != null)
					linebase = cbolinea.Text;
				else
					linebase = "";

				string numdesc;

				if (tsize.SelectedValue == null)
					numdesc = "0";
				else
					numdesc = tsize.SelectedValue.ToString();

				string nsline;

				if (cbosub.SelectedValue == null)
					nsline = "0";
				else
					nsline = cbosub.SelectedValue.ToString();

				if (cbosub.SelectedValue != null)
					cadena = cbosub.Text;
				else
					cadena = "";
				

				// In "Alta" mode, insertaregistroconsecutivo returns the new id into idart, and an
				// id that parses to 0 is reported as not stored. Text fields go as SqlParameters,
				// while costs, prices, IVA, limits, existencia, kms, peso and the selected ids are
				// concatenated into the SQL, so those boxes must already hold numbers. The linea
				// column is always written as '1'.
				if (modo.Text == "Alta")
				{
					idart.Text = milibreria.insertaregistroconsecutivo("INSERT INTO articul(linea,codigo,clave,costo,descripcion,precio1,iva,tipo,maximo,minimo,existencia,marca,modelo,unidad,usuario,paridad,totparidad,color,size,inv_linea,inv_slinea,vta3,marcanum,line_desc,sline_desc,sizenum,ubicacion,umprov,obsoleto,codesersat,claveunidad,TipoFactor,Impuesto,c_ObjetoImp,noserie) VALUES ('1',@codigo,@clave," + costo.Text + ",@descripcion," + precio.Text + "," + iva.Text + ",@txttipo," + maximo.Text + "," + minimo.Text + "," + existencia.Text + ",@marca,@modelo,@unidad,'" + milibreria.Usuario + "'," + kms.Text + "," + peso.Text + ",'" + l + "',@tsize," + l2 + "," + sol + "," + milibreria.retornanumero(costoprov.Text) + "," + rr + ",'" + linebase + "','" + cadena + "'," + numdesc + ",@ubica," + milibreria.retornanumero(unprov.Text) + ",@obsoleto,@codeserv_sat,@claveunidad,@cbotipofactor,'" + cboimpuesto.SelectedValue.ToString() + "','" + objeto.SelectedValue.ToString() + "',@predio)", new SqlParameter("@codigo", codigo.Text), new SqlParameter("@clave", clave.Text), new SqlParameter("@descripcion", Descripcion.Text), new SqlParameter("@txttipo", TxtTipo.Text), new SqlParameter("@marca", marca.Text), new SqlParameter("@modelo", modelo.Text), new SqlParameter("@unidad", unidad.Text), new SqlParameter("@tsize", tsize.Text), new SqlParameter("@ubica", ubica.Text), new SqlParameter("@obsoleto", obsoleto.Text), new SqlParameter("@codeserv_sat", codeserv_SAT.Text), new SqlParameter("@claveunidad", claveunidad.Text), new SqlParameter("@cbotipofactor", cbotipofactor.Text), new SqlParameter("@predio", predio.Text));
					if (milibreria.retornaentero32(idart.Text) != 0)
					{
						modo.Text = "";
						MessageBox.Show("articul almacenado ...");
					}
					else
					{
						MessageBox.Show("cuidado no fue almacenado ..");
					}
					// When checkalmacen is checked, a 'CENTRAL' warehouse row is also inserted
					// using idart as returned. This happens whichever message was shown above.
					if (checkalmacen.Checked)
					{
						milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,existencia,unidad,almacen,usuario,minimo,maximo,precio1,costo,clave,umprov,obsoleto,codesersat,claveunidad,TipoFactor,Impuesto) values(" + idart.Text + ",@codigo,@descripcion," + existencia.Text + ",@unidad,'CENTRAL','" + milibreria.Usuario + "'," + minimo.Text + "," + maximo.Text + "," + precio.Text + "," + costo.Text + ",@clave," + milibreria.retornanumero(unprov.Text) + ",@obsoleto,@codeserv_sat,@claveunidad,@cbotipofactor,'" + cboimpuesto.SelectedValue.ToString() + "')", new SqlParameter("@codigo", codigo.Text), new SqlParameter("@descripcion", Descripcion.Text), new SqlParameter("@unidad", unidad.Text), new SqlParameter("@clave", clave.Text), new SqlParameter("@obsoleto", obsoleto.Text), new SqlParameter("@codeserv_sat", codeserv_SAT.Text), new SqlParameter("@claveunidad", claveunidad.Text), new SqlParameter("@cbotipofactor", cbotipofactor.Text));
					}
					// After an insert the menus return to idle: save is disabled and new is
					// enabled.
					grabarToolStripMenuItem.Enabled = false;
					nuevaServiciosToolStripMenuItem.Enabled = true;
				}
				else
				{
					// Any mode other than "Alta" or "Modifica" makes the handler return without
					// writing. This includes the empty mode set after a save.
					if (!(modo.Text == "Modifica"))
					{
						return;
					}
					// An unselected line becomes "" and is passed through retornaentero for
					// inv_linea. An unselected brand becomes "0".
					string sw2;
					if (cbolinea.SelectedValue == null)
					{
						sw2 = "";
					}
					else
					{
						sw2 = cbolinea.SelectedValue.ToString();
					}
					string rr2;
					if (marca.SelectedValue == null)
					{
						rr2 = "0";
					}
					else
					{
						rr2 = marca.SelectedValue.ToString();
					}
					// Updates the article matched by idart and user. Then it copies the shared
					// descriptive, price and SAT fields to every articul_almacen row of that
					// article. existencia is set only in articul; per-warehouse stock is left as
					// it is.
					milibreria.actualiza("update articul set descripcion=@descripcion,costo=" + costo.Text + ",precio1=" + precio.Text + ",iva=" + iva.Text + ",minimo=" + minimo.Text + ",maximo=" + maximo.Text + ",existencia=" + existencia.Text + ",marca=@marca,modelo=@modelo,tipo=@txttipo,unidad=@unidad,paridad=" + kms.Text + ",totparidad=" + peso.Text + ",color='" + l + "',size=@tsize,inv_linea='" + milibreria.retornaentero(sw2) + "',inv_slinea='" + milibreria.retornaentero(sol) + "',vta3=" + milibreria.retornanumero(costoprov.Text) + ",codigo=@codigo,line_desc=@cbolinea,sline_desc=@cbosub,marcanum=" + milibreria.retornaentero(rr2) + ",sizenum=" + milibreria.retornaentero(numdesc) + ",clave=@clave,umprov=" + milibreria.retornanumero(unprov.Text) + ",obsoleto=@obsoleto,codesersat=@codeserv_sat,claveunidad=@claveunidad,tipofactor=@cbotipofactor,impuesto='" + cboimpuesto.SelectedValue.ToString() + "',c_objetoimp='" + objeto.SelectedValue.ToString() + "',noserie=@predio where id=" + idart.Text + " and usuario='" + milibreria.Usuario + "'", "articul", new SqlParameter("@cbolinea", cbolinea.Text), new SqlParameter("@cbosub", cbosub.Text), new SqlParameter("@descripcion", Descripcion.Text), new SqlParameter("@marca", marca.Text), new SqlParameter("@modelo", modelo.Text), new SqlParameter("@txttipo", TxtTipo.Text), new SqlParameter("@unidad", unidad.Text), new SqlParameter("@tsize", tsize.Text), new SqlParameter("@codigo", codigo.Text), new SqlParameter("@clave", clave.Text), new SqlParameter("@obsoleto", obsoleto.Text), new SqlParameter("@codeserv_sat", codeserv_SAT.Text), new SqlParameter("@claveunidad", claveunidad.Text), new SqlParameter("@cbotipofactor", cbotipofactor.Text), new SqlParameter("@predio", predio.Text));
					milibreria.actualiza("update articul_almacen set descripcion=@descripcion, linea=" + milibreria.retornaentero(sw2) + ",slinea=" + milibreria.retornaentero(sol) + ",sizenum='" + numdesc + "',marca=@marca,line_desc=@cbolinea,sline_desc=@cbosub,marcanum=" + milibreria.retornaentero(rr2) + ",precio1=" + precio.Text + ",iva=" + iva.Text + ",costo=" + costo.Text + ",umprov=" + milibreria.retornanumero(unprov.Text) + ",obsoleto=@obsoleto,codesersat=@codeserv_sat,claveunidad=@claveunidad,tipofactor=@cbotipofactor,impuesto='" + cboimpuesto.SelectedValue.ToString() + "' where idarticul=" + idart.Text + " and usuario='" + milibreria.Usuario + "'", "articul_almacen", new SqlParameter("@cbolinea", cbolinea.Text), new SqlParameter("@cbosub", cbosub.Text), new SqlParameter("@descripcion", Descripcion.Text), new SqlParameter("@marca", marca.Text), new SqlParameter("@obsoleto", obsoleto.Text), new SqlParameter("@codeserv_sat", codeserv_SAT.Text), new SqlParameter("@claveunidad", claveunidad.Text), new SqlParameter("@cbotipofactor", cbotipofactor.Text));
					// The change is logged in LogFile with today's date. checafechamex leaves its
					// converted date in milibreria.fechamex, so fechamex is read right after the
					// call.
					string text2;
					text2 = System.DateTime.Now.ToShortDateString();
					milibreria.checafechamex(text2);
					text2 = milibreria.fechamex;
					milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + text2 + "','Cambio Articul " + idart.Text + "')");
					modo.Text = "";
					desactiva();
					// The grid is not reloaded here, which is why the message asks the user to
					// refresh.
					MessageBox.Show("articulo Modificado, para ver en video el cambio oprime analitico para refrescar la base ...");
					grabarToolStripMenuItem.Enabled = false;
					nuevaServiciosToolStripMenuItem.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Loads the product list through traeart with an empty first argument and "No".
		/// </summary>
		private void veeprod()
		{
			traeart("", "No");
		}

		/// <summary>
		/// Shows the product list group at a fixed position, then fills it.
		/// </summary>
		private void modificarServiciosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			groupBox1.Visible = true;
			groupBox1.Location = new System.Drawing.Point(20, 321);
			veeprod();
		}

		/// <summary>
		/// Opens the warehouse query view and fills finder with the user's distinct warehouse
		/// names. If the query returns no rows, finder keeps its previous data source.
		/// </summary>
		private void consultaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			groupBox5.Visible = true;
			gridinvent.Visible = false;
			gridalmacen.Visible = true;
			DataTable dataTable = new DataTable();
			dataTable = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen where usuario='" + milibreria.Usuario + "'", "articul_almacen");
			if (dataTable.Rows.Count > 0)
			{
				finder.DisplayMember = "Todos";
				finder.DataSource = dataTable.DefaultView;
				finder.DisplayMember = "almacen";
			}
			dataTable.Dispose();
		}

		private void excelToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void crearTableToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Encodes a fixed string as a QR image in byte mode, scale 6, with the lowest
		/// error-correction level. The colors are built from the ARGB integers qrBackColor and
		/// qrForeColor. The image is kept in CBidimensional and saved as JPEG both to a file and to
		/// a memory stream.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			string strData = "1234567890123";
			MemoryStream memoryStream = new MemoryStream();
			QRCodeEncoder qRCodeEncoder = new QRCodeEncoder();
			qRCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
			qRCodeEncoder.QRCodeScale = 6;
			qRCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
			qRCodeEncoder.QRCodeVersion = 0;
			qRCodeEncoder.QRCodeBackgroundColor = System.Drawing.Color.FromArgb(qrBackColor);
			qRCodeEncoder.QRCodeForegroundColor = System.Drawing.Color.FromArgb(qrForeColor);
			CBidimensional = qRCodeEncoder.Encode(strData, Encoding.UTF8);
			CBidimensional = qRCodeEncoder.Encode(strData, Encoding.UTF8);
			CBidimensional.Save("c:\\galbelix\\codigo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
			CBidimensional.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			groupBox5.Visible = false;
		}

		/// <summary>
		/// Enters transfer mode: modoexis "Modificacion" makes the transfer button change stock.
		/// gridinvent lists the articles of the warehouse named in finder, with code and
		/// description taken from articul.
		/// </summary>
		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			modoexis.Text = "Modificacion";
			modomatriz.Text = "captura de transferencias a otro almacen";
			MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
			// The user filter and the warehouse filter sit in the join condition, not in a WHERE
			// clause.
			milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen=@almacen and articul_almacen.idarticul=articul.id", new SqlParameter("@almacen", finder.Text));
			gridinvent.Visible = true;
			gridalmacen.Visible = false;
			groupBox3.Visible = true;
			groupBox3.Location = new System.Drawing.Point(359, 49);
			groupBox3.Size = new System.Drawing.Size(1054, 335);
			almacenentrada.Controls.Clear();
			DataTable dataTable = new DataTable();
			// The destination list takes distinct warehouses from every row in the table, without
			// a user filter.
			dataTable = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen ", "articul_almacen");
			if (dataTable.Rows.Count > 0)
			{
				almacenentrada.DataSource = dataTable.DefaultView;
				almacenentrada.DisplayMember = "almacen";
			}
			dataTable.Dispose();
		}

		private void gridalmacen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Reacts only to edits in the "Salida" column. ColumnIndex is -1 for the row header, so
		/// that case is excluded first.
		/// </summary>
		private void gridinvent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex >= 0 && gridinvent.Columns[e.ColumnIndex].Name == "Salida")
			{
				double result;
				double num = milibreria.retornanumero(gridinvent.CurrentRow.Cells["Salida"].EditedFormattedValue.ToString());
				try
				{
					result = Convert.ToDouble("0");
				}
				catch
				{
					MessageBox.Show("Cuiado el valor escrito no es numerico");
				}
			}
		}

		private void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Prepares the same transfer panel and destination list as the transfer menu, but does not
		/// reload gridinvent.
		/// </summary>
		private void salidasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			groupBox3.Visible = true;
			groupBox3.Location = new System.Drawing.Point(359, 49);
			modoexis.Text = "Modificacion";
			almacenentrada.Controls.Clear();
			DataTable dataTable = new DataTable();
			dataTable = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen ", "articul_almacen");
			if (dataTable.Rows.Count > 0)
			{
				almacenentrada.DataSource = dataTable.DefaultView;
				almacenentrada.DisplayMember = "almacen";
			}
			dataTable.Dispose();
		}

		/// <summary>
		/// Sends a plain-text email about the finder warehouse. The recipient is the
		/// accesos.dirdata of that warehouse, and the sender is the dirdata of the NickAlmacen row.
		/// If either row is missing, or the date range has no movements, it shows a message and
		/// returns before sending.
		/// </summary>
		private void otroemail()
		{
			DataTable dataTable = new DataTable();
			string text = fechainventario.Text;
			string text2 = fechafinal.Text;
			// Both dates are normalized by checafechamex, and each result is read from fechamex
			// immediately after its own call.
			milibreria.checafechamex(text);
			text = milibreria.fechamex;
			milibreria.checafechamex(text2);
			text2 = milibreria.fechamex;
			string text3 = "";
			string text4 = "";
			dataTable = milibreria.readdataset("SELECT * FROM accesos where almacen=@almacen", "accesos", new SqlParameter("@almacen", finder.Text));
			if (dataTable.Rows.Count > 0)
			{
				text3 = dataTable.Rows[0]["dirdata"].ToString();
			}
			else
			{
				MessageBox.Show("no hay email de " + finder.Text);
				return;
			}
			dataTable = milibreria.readdataset("SELECT * FROM accesos where almacen='" + milibreria.NickAlmacen + "'", "accesos");
			if (dataTable.Rows.Count > 0)
			{
				text4 = dataTable.Rows[0]["dirdata"].ToString();
			}
			else
			{
				MessageBox.Show("no hay email de " + milibreria.Usuario);
				return;
			}
			// The movements are ordered by article, date and sequence. Here the result only
			// decides whether the email is sent.
			dataTable = milibreria.readdataset("select * from movimiento_articul where fecha>='" + text + "' and fecha<='" + text2 + "' and almacen=@almacen order by idarticul,fecha,consecutivo", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
			if (dataTable.Rows.Count == 0)
			{
				MessageBox.Show("no hay datos para enviar por email ");
				return;
			}
			MailMessage mailMessage = new MailMessage();
			mailMessage.From = new MailAddress(text4);
			mailMessage.To.Add(text3);
			mailMessage.CC.Add("almacen@mail.example");
			mailMessage.CC.Add(text4);
			mailMessage.Subject = "Articulos entregados del Almacen ";
			string text5 = "";
			// The body joins a UTC timestamp in dd/MM/yyyy HH:mm:ss, blank lines, text5 (empty)
			// and a heading line.
			MailMessage mailMessage2 = mailMessage;
			string[] obj = new string[5]
			{
				"\n\nFecha y hora GMT: ",
				null,
				null,
				null,
				null
			};
			DateTime dateTime = DateTime.Now;
			dateTime = dateTime.ToUniversalTime();
			obj[1] = dateTime.ToString("dd/MM/yyyy HH:mm:ss");
			obj[2] = " \n\n";
			obj[3] = text5;
			obj[4] = "\n\n Relacion de Artculos solicitados a el almacen:\n";
			mailMessage2.Body = string.Concat(obj);
			mailMessage.IsBodyHtml = false;
			mailMessage.Priority = MailPriority.Normal;
			// Host and credentials come from milibreria. SSL is enabled only when EnableSsl is
			// exactly "SI". The port is parsed from usosmtp as Int16 outside the try block, so
			// invalid text throws there. Send errors are caught and shown together with
			// EmpresaEnUso.
			SmtpClient smtpClient = new SmtpClient();
			smtpClient.Host = milibreria.Myhost;
			smtpClient.Credentials = new NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
			smtpClient.EnableSsl = milibreria.EnableSsl == "SI";
			smtpClient.Port = Convert.ToInt16(usosmtp.Text);
			try
			{
				smtpClient.Send(mailMessage);
				MessageBox.Show("Mensaje enviado satisfactoriamente");
			}
			catch (Exception ex)
			{
				MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso);
			}
		}

		/// <summary>
		/// Transfers stock for each gridinvent row with a positive salida. The quantity is taken
		/// from the row's own almacen and added to the almacenentrada warehouse, with 'S' and 'E'
		/// movements recorded. The loop stops at Count - 1 to skip the grid's new-row placeholder.
		/// Afterwards modoexis returns to "Consulta" and print runs.
		/// </summary>
		private void button3_Click_1(object sender, EventArgs e)
		{
			string cmdtext = "";
			if (almacenentrada.Text == "")
			{
				MessageBox.Show("cuidado selecciona el almacen de entrada");
				return;
			}
			// All updates and movements use the fechainventario date converted through
			// checafechamex and fechamex.
			milibreria.checafechamex(fechainventario.Text);
			string text = milibreria.fechamex;
			double num = 0.0;
			double num2 = 0.0;
			DataTable dataTable = new DataTable();
			DataTable dataTable2 = new DataTable();
			int num3 = 0;
			int num5 = 0;
			string name = "";
			string value = "";
			string value2 = "";
			for (int num6 = 0; num6 < gridinvent.Rows.Count - 1; num6++)
			{
				num = milibreria.retornanumero(gridinvent.Rows[num6].Cells["salida"].FormattedValue.ToString());
				name = gridinvent.Rows[num6].Cells["codigo"].FormattedValue.ToString();
				value = gridinvent.Rows[num6].Cells["idarticul"].FormattedValue.ToString();
				value2 = gridinvent.Rows[num6].Cells["descripcion"].FormattedValue.ToString();
				string cmdtext3 = gridinvent.Rows[num6].Cells["almacen"].FormattedValue.ToString();
				// Rows with a zero or negative quantity are skipped entirely.
				if (num > 0.0)
				{
					// For example, source existence 10 and salida 3 give num2 = 7. In
					// "Modificacion" mode that balance is written; in "Fisico" mode only
					// fechaultmov changes. The 'S' movement records 7 as the balance and textBox4
					// as the pedido number.
					dataTable = milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen=@almacen and idarticul=" + value, "articul_almacen", new SqlParameter("@almacen", cmdtext3));
					if (dataTable.Rows.Count > 0)
					{
						if (dataTable.Rows.Count > 0)
						{
							num2 = milibreria.retornanumero(dataTable.Rows[0]["existencia"].ToString());
						}
						else
						{
							num2 = 0.0;
						}
                        num2 -= num;
                        if (modoexis.Text == "Modificacion")
                        {
                            cmdtext = "update articul_almacen set existencia=" + num2.ToString() + ",fechaultmov='" + text + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + value + " and almacen=@almacen";
                        }
                        if (modoexis.Text == "Fisico")
                        {
                            cmdtext = "update articul_almacen set fechaultmov='" + text + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + value + " and almacen=@almacen";
                        }
                        try
						{
							milibreria.actualiza(cmdtext, "articul_almacen", new SqlParameter("@almacen", cmdtext3));
						}
						catch
						{
							MessageBox.Show("Cuidado el valor escrito no es numerico");
							return;
						}
						int num7 = milibreria.retornaentero(milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,pedido) values('" + value + "',@descripcion," + num + ",@almacen,'" + text + "','S','" + milibreria.Usuario + "'," + num2 + "," + milibreria.retornaentero32(textBox4.Text) + ")", new SqlParameter("@descripcion", value2), new SqlParameter("@almacen", cmdtext3)));
						// num3 keeps the id of the first outgoing movement in this batch.
						if (num3 == 0)
						{
							num3 = num7;
						}
					}
					else
					{
						// sin renglon del articulo en ese almacen: los datos salen del articulo
						dataTable = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and id=" + value, "articul");
						// Creates the missing source row with existencia equal to the quantity
						// moved and copies prices and limits from the article. No 'S' movement is
						// written in this case. Rows[0] requires the article to exist.
						milibreria.insertaregistro("insert into articul_almacen(idarticul,costo,precio1,iva,tipo,maximo,minimo,usuario,paridad,totparidad,vta1,vta2,almacen,existencia,fechaultmov) values(" + value + "," + milibreria.retornanumero(dataTable.Rows[0]["costo"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["precio1"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["iva"].ToString()) + ",'" + dataTable.Rows[0]["tipo"].ToString() + "'," + milibreria.retornanumero(dataTable.Rows[0]["maximo"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["minimo"].ToString()) + ",'" + milibreria.Usuario + "'," + milibreria.retornanumero(dataTable.Rows[0]["paridad"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["totparidad"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["vta1"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["vta2"].ToString()) + ",@almacen," + num + ",'" + text + "')", new SqlParameter("@almacen", cmdtext3));
					}
					// dataTable3 and dataTable2 point to the same destination query result.
					// Outside "Modificacion" mode the destination warehouse is left unchanged.
					DataTable dataTable3 = (dataTable2 = milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen=@almacen and idarticul=" + value, "articul_almacen", new SqlParameter("@almacen", almacenentrada.Text)));
					if (!(modoexis.Text == "Modificacion"))
					{
						continue;
					}
					// When the destination row exists, the SQL adds the quantity in place
					// (existencia+num). num2 recomputes the same balance from the value just read
					// for the 'E' movement, for example 4 + 3 = 7.
					if (dataTable3.Rows.Count > 0)
					{
						if (dataTable2.Rows.Count > 0)
						{
							num2 = milibreria.retornanumero(dataTable2.Rows[0]["existencia"].ToString());
						}
						else
						{
							num2 = 0.0;
						}
                        num2 += num;
                        try
                        {
                            if (modoexis.Text == "Modificacion")
                            {
                                milibreria.actualiza("update articul_almacen set existencia=existencia+" + num.ToString() + ",fechaultmov='" + text + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + value + " and almacen=@almacen", "articul_almacen", new SqlParameter("@almacen", almacenentrada.Text));
                            }
                        }
                        catch
						{
							MessageBox.Show("Cuidado el valor escrito no es numerico");
							return;
						}
						num5 = milibreria.retornaentero(milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,cantidad,almacen,fecha,movi,usuario,existencia,descripcion) values(" + value + "," + num + ",@almacen,'" + text + "','E','" + milibreria.Usuario + "'," + num2 + ",@descripcion)", new SqlParameter("@almacen", almacenentrada.Text), new SqlParameter("@descripcion", value2)));
					}
					else
					{
						// When the destination row is missing, the 'E' movement records the
						// quantity as the balance. The new destination row gets existencia num and
						// copies cost, price, tax and limits from dataTable, which holds either
						// the source warehouse row or the article row read above.
						milibreria.insertaregistro("insert into movimiento_articul(idarticul,cantidad,almacen,fecha,movi,usuario,existencia,descripcion) values('" + value + "'," + num + ",@almacen,'" + text + "','E','" + milibreria.Usuario + "'," + num + ",@descripcion)", new SqlParameter("@almacen", almacenentrada.Text), new SqlParameter("@descripcion", value2));
						milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,costo,precio1,iva,maximo,minimo,existencia,usuario,almacen,fechaultmov) values(" + value + ",@codigo,@descripcion," + milibreria.retornanumero(dataTable.Rows[0]["costo"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["precio1"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["iva"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["maximo"].ToString()) + "," + milibreria.retornanumero(dataTable.Rows[0]["minimo"].ToString()) + "," + num + ",'" + milibreria.Usuario + "',@almacen,'" + text + "')", new SqlParameter("@codigo", name), new SqlParameter("@descripcion", value2), new SqlParameter("@almacen", almacenentrada.Text));
					}
				}
			}
			// Only the tables read last in the loop are disposed.
			dataTable.Dispose();
			dataTable2.Dispose();
			modoexis.Text = "Consulta";
			print();
		}
	}
}
