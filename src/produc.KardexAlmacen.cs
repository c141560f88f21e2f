/*
 * Builds inventory and product reports for the `produc` form, along with a few bulk maintenance
 * actions on articles. The two kardex handlers query `movimiento_articul` for a date range, look
 * up each movement's article, and write one row per movement into a visible Excel sheet that is
 * left open. `ExportarDataGridViewExcel` writes the `gridalmacen` grid to a saved .xls file. Other
 * handlers assign article codes, copy article prices to warehouse rows, or pass work on to
 * `upload_almacen` and `duplica`. All SQL is built by string concatenation, with text values
 * passed through `textoSql`.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using test2.Properties;
using Excel = Microsoft.Office.Interop.Excel;
namespace test2
{
	public partial class produc : Form
	{
		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
		/// it's becomes it''s; null becomes the empty string. Numeric ids concatenated elsewhere
		/// are not passed through this.
		/// </summary>
		private static string textoSql(string valor)
		{
			return valor == null ? "" : valor.Replace("'", "''");
		}
		/// <summary>
		/// Brand kardex: movements of every article whose marca equals the selected brand text,
		/// within the inventory-to-final date range, ordered by article, date and consecutive
		/// number.
		/// </summary>
		private void kardexAlmacenMarcaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (marca2.SelectedValue == null)
			{
				MessageBox.Show("Cuidado, selecciona una marca!");
				return;
			}
			DataTable dataTable = new DataTable();
			DataTable dataTable2 = new DataTable();
			string text = fechainventario.Text;
			string text2 = fechafinal.Text;
			// checafechamex leaves its result in the shared field milibreria.fechamex, so each
			// call must be read back right after it, before the next call overwrites it.
			milibreria.checafechamex(text);
			text = milibreria.fechamex;
			milibreria.checafechamex(text2);
			text2 = milibreria.fechamex;
			string text3 = finder.Text.ToUpper();
			// With no brand text the query is skipped, the table stays empty, and the
			// no-information message below ends the handler.
			if (marca2.Text.Length > 0)
			{
				string sqlcommand = "select articul.codigo,articul.id,articul.descripcion,articul.marca,articul.marcanum,movimiento_articul.idarticul,movimiento_articul.cost,movimiento_articul.cantidad,movimiento_articul.fecha,articul.tipo,movimiento_articul.costprom,movimiento_articul.existencia,movimiento_articul.consecutivo,movimiento_articul.almacen,articul.clave,movimiento_articul.movi,movimiento_articul.existencia  from movimiento_articul,articul where movimiento_articul.idarticul = articul.id and articul.marca = '" + textoSql(marca2.Text) + "' and fecha between '" + textoSql(text) + "' and '" + textoSql(text2) + "' order by movimiento_articul.idarticul,movimiento_articul.fecha,movimiento_articul.consecutivo";
				dataTable = milibreria.readdataset(sqlcommand, "movimiento_articul");
			}
			if (dataTable.Rows.Count == 0)
			{
				MessageBox.Show("no hay informacion disponible...");
				dataTable.Dispose();
				return;
			}
			// The busy image is repainted before the long loop because the loop runs on the UI
			// thread and blocks further painting until it ends.
			ocupado.Image = Resources.loader_white;
			ocupado.Refresh();
			Excel.Application application = new Excel.Application();
			object missing = global::System.Type.Missing;
			// The workbook is built in a visible Excel window and never saved or closed here; the
			// user gets it open on screen.
			application.Visible = true;
			Excel.Workbook workbook = application.Workbooks.Add(missing);
			Excel.Worksheet worksheet;
			try
			{
				worksheet = new Excel.Worksheet();
			}
			catch (Exception)
			{
				MessageBox.Show("cuidado existio un problema al crear la hoja de excel, verifica si tienes permisos o quiza tienes actividades de excel en el task manager que no estan trabajando!, eliminalas o cierralas");
			}
			worksheet = (Excel.Worksheet)workbook.Sheets.Add(missing, missing, missing, missing);
			string rvalue = "KARDEX ALMACEN POR MARCA. " + milibreria.Usuario;
			worksheet.Cells[1, 4] = "Kardex de Articulos por Almacen y Marca. " + milibreria.Usuario;
			worksheet.Cells[2, 4] = "Reporte del " + text + " al " + text2;
			worksheet.Cells[3, 1] = "ID Articul";
			worksheet.Cells[3, 2] = "ID Kardex";
			worksheet.Cells[3, 3] = "Almacen";
			worksheet.Cells[3, 6] = "Descripcion";
			worksheet.Cells[3, 7] = "Mov";
			worksheet.Cells[3, 8] = "Cantidad";
			worksheet.Cells[3, 9] = "Fecha";
			worksheet.Cells[3, 10] = "Existencia";
			worksheet.Cells[3, 11] = "Costo";
			worksheet.Cells[3, 12] = "Subtotal";
			string empty = string.Empty;
			string empty2 = string.Empty;
			string text4 = "0";
			string text5 = "0";
			// The movement at index i goes to sheet row num + i, so the first movement lands on
			// row 4 just under the headers in row 3. Skipped movements still use up their row,
			// which leaves it blank or partly filled.
			int num = 4;
			int num2 = 0;
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				// One articul lookup per movement to check that the article still exists and to
				// read its tipo, clave and codigo.
				dataTable2 = milibreria.readdataset("select * from articul where id=" + dataTable.Rows[i]["idarticul"].ToString(), "articul");
				if (dataTable2.Rows.Count == 0)
				{
					worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
					worksheet.Cells[num + i, 2] = "El Articulo fue Eliminado por algun usuario!";
					continue;
				}
				// Column 1 is written before the tipo check, so for non-product articles the row
				// keeps only the article id.
				worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
				// Only articles whose tipo contains PRODUCTO, in any case, get a full row.
				if (!dataTable2.Rows[0]["tipo"].ToString().ToUpper().Contains("PRODUCTO"))
				{
					continue;
				}
				if (dataTable2.Rows.Count > 0)
				{
					empty2 = dataTable2.Rows[0]["codigo"].ToString();
				}
				else
				{
					empty2 = "NA";
				}
				if (dataTable2.Rows.Count > 0)
				{
					text5 = dataTable.Rows[i]["costprom"].ToString();
					// The amount is average cost times stock after the movement; for example
					// costprom 12.5 and existencia 4 give 50.
					text4 = (milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
				}
				else
				{
					text5 = "0";
					text4 = "0";
				}
				// A comma-joined copy of the row is assembled here; the sheet cells below are
				// written separately and do not read it.
				rvalue = dataTable.Rows[i]["idarticul"].ToString() + "," + dataTable.Rows[i]["consecutivo"].ToString() + "," + dataTable.Rows[i]["almacen"].ToString() + "," + dataTable2.Rows[0]["clave"].ToString() + "," + empty2 + "," + dataTable.Rows[i]["descripcion"].ToString() + "," + dataTable.Rows[i]["movi"].ToString() + "," + dataTable.Rows[i]["cantidad"].ToString() + "," + string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString())) + "," + dataTable.Rows[i]["existencia"].ToString() + "," + text5 + ",'',," + empty + "," + text4;
				worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
				worksheet.Cells[num + i, 2] = dataTable.Rows[i]["consecutivo"].ToString();
				worksheet.Cells[num + i, 3] = dataTable.Rows[i]["almacen"].ToString();
				// Clave and codigo go to columns 4 and 5, which this report gives no header in row
				// 3.
				worksheet.Cells[num + i, 4] = dataTable2.Rows[0]["clave"].ToString();
				if (dataTable2.Rows.Count > 0)
				{
					worksheet.Cells[num + i, 5] = dataTable2.Rows[0]["codigo"].ToString();
				}
				else
				{
					worksheet.Cells[num + i, 5] = "NA";
				}
				worksheet.Cells[num + i, 6] = dataTable.Rows[i]["descripcion"].ToString();
				worksheet.Cells[num + i, 7] = dataTable.Rows[i]["movi"].ToString();
				worksheet.Cells[num + i, 8] = dataTable.Rows[i]["cantidad"].ToString();
				// The movement date is parsed from its text form and shown as day-month-year.
				worksheet.Cells[num + i, 9] = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString()));
				worksheet.Cells[num + i, 10] = dataTable.Rows[i]["existencia"].ToString();
				if (dataTable2.Rows.Count > 0)
				{
					worksheet.Cells[num + i, 11] = dataTable.Rows[i]["costprom"].ToString();
					// Column 14 receives the costprom × existencia amount computed as above.
					worksheet.Cells[num + i, 14] = (milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
				}
				else
				{
					worksheet.Cells[num + i, 11] = 0;
					worksheet.Cells[num + i, 14] = 0;
				}
				num2 = num + i;
			}
			ocupado.Image = Resources.HAPPY;
			ocupado.Refresh();
		}
		/// <summary>
		/// Asks the user to confirm that the inventory date has been changed. On OK it runs
		/// upload_almacen with "1"; otherwise it moves focus back to the date field.
		/// </summary>
		private void porIDCSVSubiraWelrarenproductcsvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string Value = "";
			if (milibreria.InputBox("Cuidado", "Ya cambiaste la fecha de inventario?", ref Value, true) == DialogResult.OK)
			{
				upload_almacen("1");
			}
			else
			{
				fechainventario.Focus();
			}
		}
		/// <summary>
		/// Each checked box triggers its own export with its own save dialog. With both checked,
		/// the 12-column list (which includes Minimo and Maximo) is exported first, then the
		/// 10-column one.
		/// </summary>
		private void button13_Click(object sender, EventArgs e)
		{
			if (checkBox3.Checked)
			{
				ArrayList arrayList = new ArrayList();
				arrayList.Add("ID");
				arrayList.Add("Codigo");
				arrayList.Add("Descripcion");
				arrayList.Add("Existencia");
				arrayList.Add("Unidad");
				arrayList.Add("Almacen");
				arrayList.Add("Precio");
				arrayList.Add("Minimo");
				arrayList.Add("Maximo");
				arrayList.Add("Clave");
				arrayList.Add("Costo");
				arrayList.Add("Marca");
				ExportarDataGridViewExcel(gridalmacen, arrayList, 12);
			}
			if (checkBox2.Checked)
			{
				ArrayList arrayList2 = new ArrayList();
				arrayList2.Add("ID");
				arrayList2.Add("Codigo");
				arrayList2.Add("Descripcion");
				arrayList2.Add("Existencia");
				arrayList2.Add("Unidad");
				arrayList2.Add("Almacen");
				arrayList2.Add("Precio");
				arrayList2.Add("Clave");
				arrayList2.Add("Costo");
				arrayList2.Add("Marca");
				ExportarDataGridViewExcel(gridalmacen, arrayList2, 10);
			}
		}
		/// <summary>
		/// Writes the grid to a new workbook and saves it in the classic .xls format at the chosen
		/// path. Nothing happens if the dialog is cancelled.
		/// </summary>
		private void ExportarDataGridViewExcel(DataGridView grd, ArrayList titulo, int cantidad)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Excel (*.xls)|*.xls";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				Excel.Application application = new Excel.Application();
				object missing = global::System.Type.Missing;
				Excel.Workbook workbook = application.Workbooks.Add(missing);
				Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets[1];
				// The last grid row is left out: only rows 0 to Rows.Count − 2 are written.
				int num = grd.Rows.Count - 1;
				for (int i = 0; i < num; i++)
				{
					// The titles go in row 1 only while writing grid row 0, so a grid with one row
					// or none produces a sheet with no titles. Only the first cantidad titles are
					// written, and titulo must hold at least that many.
					if (i == 0)
					{
						for (int j = 0; j < cantidad; j++)
						{
							worksheet.Cells[1, j + 1] = titulo[j];
						}
						for (int k = 0; k < grd.Columns.Count; k++)
						{
							worksheet.Cells[2, k + 1] = grd.Rows[i].Cells[k].Value.ToString();
						}
					}
					else
					{
						for (int l = 0; l < grd.Columns.Count; l++)
						{
							// Grid row i goes to sheet row i + 2, under the title row; for example
							// grid row 3 lands on sheet row 5. Every grid column is written,
							// whatever the title count.
							worksheet.Cells[i + 2, l + 1] = grd.Rows[i].Cells[l].Value.ToString();
						}
					}
				}
				((Excel._Workbook)workbook).SaveAs(saveFileDialog.FileName, Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
				((Excel._Workbook)workbook).Close(true, missing, missing);
				application.Quit();
			}
		}
		/// <summary>
		/// After the typed value matches a fixed value, gives a generated code to each of the
		/// current user's articles whose codigo is empty.
		/// </summary>
		private void generarCodigoToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			string Value = "";
			if (milibreria.InputBox("PASSWORD", "ESTA OPCION CAMBIARA EL CODIGO EXISTENTE!!!!", ref Value, true) == DialogResult.OK)
			{
				if (Value != "<CODIGO_PASSWORD>")
				{
					MessageBox.Show("no es el password para cambiar los codigos");
					return;
				}
				string a = "";
				string a2 = "";
				string text = "";
				DataTable dataTable = new DataTable();
				dataTable = milibreria.readdataset("select * from articul where usuario='" + textoSql(milibreria.Usuario) + "' and len(codigo)=0", "articul");
				int num = 0;
				int num2 = dataTable.Rows.Count - 1;
				for (int i = num; i <= num2; i++)
				{
					string a3 = dataTable.Rows[i]["codigo"].ToString();
					// Rows whose code already has two or more characters are skipped.
					if (a3.Length >= 2)
					{
						continue;
					}
					a2 = dataTable.Rows[i]["marcanum"].ToString();
					text = dataTable.Rows[i]["color"].ToString();
					// An empty marcanum or color is replaced by "0" before it is turned into an
					// integer.
					if (a2 == "")
					{
						a2 = "0";
					}
					if (text == "")
					{
						text = "0";
					}
					// The code joins zero-padded fields in this order: marcanum, inv_linea,
					// inv_slinea, color, sizenum (three digits each) and id (five digits). For
					// example 7, 12, 3, 0, 5 and id 42 give 00701200300000500042. A value wider
					// than its pattern is not cut, so the code grows longer.
					string text2 = string.Format("{0:000}", milibreria.retornaentero32(a2));
					string text3 = string.Format("{0:000}", milibreria.retornaentero32(dataTable.Rows[i]["inv_linea"].ToString()));
					string text4 = string.Format("{0:000}", milibreria.retornaentero32(dataTable.Rows[i]["inv_slinea"].ToString()));
					string text5 = string.Format("{0:000}", milibreria.retornaentero32(text));
					string text6 = string.Format("{0:00000}", milibreria.retornaentero32(dataTable.Rows[i]["id"].ToString()));
					a = string.Format("{0:000}", milibreria.retornaentero32(dataTable.Rows[i]["sizenum"].ToString()));
					// The code passes through the codigo text box into the update. When the loop
					// ends, the box holds the last generated code.
					codigo.Text = text2 + text3 + text4 + text5 + a + text6;
					milibreria.actualiza("update articul set codigo='" + codigo.Text + "' where usuario='" + textoSql(milibreria.Usuario) + "' and id=" + dataTable.Rows[i]["id"].ToString(), "articul");
				}
				MessageBox.Show("funcion Terminado");
			}
		}
		/// <summary>
		/// After the typed value matches a fixed value, copies each of the current user's articles'
		/// precio1 onto every articul_almacen row for that article and user.
		/// </summary>
		private void actualizarPrecioAlmacenesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			string Value = "";
			if (milibreria.InputBox("PASSWORD", "ESTA OPCION CAMBIARA EL PRECIO EXISTENTE DEL PATRON DE ARTICULOS A TODOS LOS ALMACENES EXISTENTES Y ARTICULOS EXISTENTES!!!!", ref Value, true) == DialogResult.OK)
			{
				if (Value != "<PRECIO_PASSWORD>")
				{
					MessageBox.Show("no es el password para cambiar los codigos");
					return;
				}
				ocupado.Image = Resources.loader_white;
				ocupado.Refresh();
				DataTable dataTable = new DataTable();
				DataTable dataTable2 = new DataTable();
				dataTable = milibreria.readdataset("select * from articul where usuario='" + textoSql(milibreria.Usuario) + "'", "articul");
				int num = dataTable.Rows.Count - 1;
				for (int i = 0; i <= num; i++)
				{
					string text = dataTable.Rows[i]["id"].ToString();
					string text2 = dataTable.Rows[i]["precio1"].ToString();
					dataTable2 = milibreria.readdataset("select * from articul_almacen where usuario='" + textoSql(milibreria.Usuario) + "' and idarticul=" + text, "articul_almacen");
					// precio1 is put into the SQL as unquoted text, exactly as it reads from the
					// articul row.
					milibreria.actualiza("update articul_almacen set precio1=" + text2 + " where usuario='" + textoSql(milibreria.Usuario) + "' and idarticul=" + text, "articul_almacen");
				}
				ocupado.Image = Resources.HAPPY;
				ocupado.Refresh();
				MessageBox.Show("proceso terminado...");
			}
		}
		private void todoLosAlmacenesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			duplica("todo");
		}
		/// <summary>
		/// Calls duplica with the record number the user typed; nothing is called if the prompt is
		/// cancelled.
		/// </summary>
		private void soloUnArticuloToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string Value = "";
			if (milibreria.InputBox("Busquedas", "Favor de escribir el numero de registro a copiar", ref Value, false) == DialogResult.OK)
			{
				duplica(Value);
			}
		}
		/// <summary>
		/// Warehouse kardex: movements in the date range for the warehouse typed in finder, with a
		/// non-empty idarticul and belonging to the current user. Rows are laid out as in the brand
		/// kardex.
		/// </summary>
		private void kardexFechaAlmacenMarcaYLineaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataTable dataTable = new DataTable();
			DataTable dataTable2 = new DataTable();
			string text = fechainventario.Text;
			string text2 = fechafinal.Text;
			milibreria.checafechamex(text);
			text = milibreria.fechamex;
			milibreria.checafechamex(text2);
			text2 = milibreria.fechamex;
			string text3 = finder.Text.ToUpper();
			// The warehouse filter uses finder.Text as typed, not the upper-cased copy.
			dataTable = milibreria.readdataset("select * from movimiento_articul where fecha>='" + textoSql(text) + "' and fecha<='" + textoSql(text2) + "' and almacen = '" + textoSql(finder.Text) + "' and len(idarticul)>0 and usuario='" + textoSql(milibreria.Usuario) + "' order by idarticul,fecha,consecutivo", "movimiento_articul");
			if (dataTable.Rows.Count == 0)
			{
				MessageBox.Show("no hay informacion disponible...");
				dataTable.Dispose();
				return;
			}
			ocupado.Image = Resources.loader_white;
			ocupado.Refresh();
			Excel.Application application = new Excel.Application();
			object missing = global::System.Type.Missing;
			application.Visible = true;
			Excel.Workbook workbook = application.Workbooks.Add(missing);
			Excel.Worksheet worksheet;
			try
			{
				worksheet = new Excel.Worksheet();
			}
			catch (Exception)
			{
				MessageBox.Show("cuidado existio un problema al crear la hoja de excel, verifica si tienes permisos o quiza tienes actividades de excel en el task manager que no estan trabajando!, eliminalas o cierralas");
			}
			worksheet = (Excel.Worksheet)workbook.Sheets.Add(missing, missing, missing, missing);
			string rvalue = "Kardex de Articulos para Inventarios. " + milibreria.Usuario;
			worksheet.Cells[1, 4] = "Kardex de Articulos para Inventarios. " + milibreria.Usuario;
			worksheet.Cells[2, 4] = "Reporte del " + text + " al " + text2;
			worksheet.Cells[3, 1] = "ID Articul";
			worksheet.Cells[3, 2] = "ID Kardex";
			worksheet.Cells[3, 3] = "Almacen";
			worksheet.Cells[3, 4] = "Clave";
			worksheet.Cells[3, 5] = "Codigo";
			worksheet.Cells[3, 6] = "Descripcion";
			worksheet.Cells[3, 7] = "Mov";
			worksheet.Cells[3, 8] = "Cantidad";
			worksheet.Cells[3, 9] = "Fecha";
			worksheet.Cells[3, 10] = "Existencia";
			worksheet.Cells[3, 11] = "Costo";
			worksheet.Cells[3, 12] = "Subtotal";
			// The header row here fills columns 1 to 15, although the data rows below write only
			// up to column 14.
			worksheet.Cells[3, 13] = "A";
			worksheet.Cells[3, 15] = "Departamento";
			worksheet.Cells[3, 14] = "Costeo";
			string empty = string.Empty;
			string empty2 = string.Empty;
			string text4 = "0";
			string text5 = "0";
			int num = 4;
			int num2 = 0;
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				dataTable2 = milibreria.readdataset("select * from articul where id=" + dataTable.Rows[i]["idarticul"].ToString(), "articul");
				if (dataTable2.Rows.Count == 0)
				{
					worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
					worksheet.Cells[num + i, 2] = "El Articulo fue Eliminado por algun usuario!";
					continue;
				}
				// Unlike the brand kardex, a non-product article leaves its row fully blank,
				// because column 1 is written only after this check.
				if (!dataTable2.Rows[0]["tipo"].ToString().ToUpper().Contains("PRODUCTO"))
				{
					continue;
				}
				if (dataTable2.Rows.Count > 0)
				{
					empty2 = dataTable2.Rows[0]["codigo"].ToString();
				}
				else
				{
					empty2 = "NA";
				}
				if (dataTable2.Rows.Count > 0)
				{
					text5 = dataTable.Rows[i]["costprom"].ToString();
					text4 = (milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
				}
				else
				{
					text5 = "0";
					text4 = "0";
				}
				rvalue = dataTable.Rows[i]["idarticul"].ToString() + "," + dataTable.Rows[i]["consecutivo"].ToString() + "," + dataTable.Rows[i]["almacen"].ToString() + "," + dataTable2.Rows[0]["clave"].ToString() + "," + empty2 + "," + dataTable.Rows[i]["descripcion"].ToString() + "," + dataTable.Rows[i]["movi"].ToString() + "," + dataTable.Rows[i]["cantidad"].ToString() + "," + string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString())) + "," + dataTable.Rows[i]["existencia"].ToString() + "," + text5 + ",'',," + empty + "," + text4;
				worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
				worksheet.Cells[num + i, 2] = dataTable.Rows[i]["consecutivo"].ToString();
				worksheet.Cells[num + i, 3] = dataTable.Rows[i]["almacen"].ToString();
				worksheet.Cells[num + i, 4] = dataTable2.Rows[0]["clave"].ToString();
				if (dataTable2.Rows.Count > 0)
				{
					worksheet.Cells[num + i, 5] = dataTable2.Rows[0]["codigo"].ToString();
				}
				else
				{
					worksheet.Cells[num + i, 5] = "NA";
				}
				worksheet.Cells[num + i, 6] = dataTable.Rows[i]["descripcion"].ToString();
				worksheet.Cells[num + i, 7] = dataTable.Rows[i]["movi"].ToString();
				worksheet.Cells[num + i, 8] = dataTable.Rows[i]["cantidad"].ToString();
				worksheet.Cells[num + i, 9] = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString()));
				worksheet.Cells[num + i, 10] = dataTable.Rows[i]["existencia"].ToString();
				if (dataTable2.Rows.Count > 0)
				{
					worksheet.Cells[num + i, 11] = dataTable.Rows[i]["costprom"].ToString();
					worksheet.Cells[num + i, 14] = (milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
				}
				else
				{
					worksheet.Cells[num + i, 11] = 0;
					worksheet.Cells[num + i, 14] = 0;
				}
				num2 = num + i;
			}
			ocupado.Image = Resources.HAPPY;
			ocupado.Refresh();
		}
		/// <summary>
		/// When focus leaves the tax-object selector with IVA above zero and the selected value
		/// "01", an error is shown and focus goes back to the selector. A null selection becomes an
		/// empty string and passes.
		/// </summary>
		private void objeto_Leave(object sender, EventArgs e)
		{
			if (milibreria.retornanumero(iva.Text) > 0.0 && Convert.ToString(objeto.SelectedValue) == "01")
			{
				milibreria.mensajeerror("Cuidado", "Definiste iva y no puedes dejar sin objeto de impuesto!");
				objeto.Focus();
			}
		}
		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets Form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
