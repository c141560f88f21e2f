/*
 * Handlers and helpers on the product form for warehouse inventory work. They export a warehouse's
 * stock to a new Excel workbook and load gridinvent in different capture modes: physical count,
 * prices, percentage discounts and barcode lookup. They also print one day's movements to a PDF,
 * copy article master data into a chosen warehouse, and show article images. Most handlers build a
 * SQL string from milibreria.Usuario and values passed through produc.textoSql, then fill
 * gridinvent with milibreria.llenargrid or read a DataTable with milibreria.readdataset. The
 * capture modes label the current mode in modoexis and modomatriz and take the warehouse from
 * finder.Text and the brand from marca2, so those controls must be set first.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Office.Interop.Excel;
using Org.BouncyCastle.Utilities.Encoders;
using test2.Properties;
using DataTable = System.Data.DataTable;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;

namespace test2
{
	public partial class produc : Form
	{
		/// <summary>
		/// Builds an Excel sheet of one warehouse's stock. It refills gridinvent from
		/// articul_almacen for the warehouse in finder.Text, then handles each grid row in turn.
		/// For each row it looks up the article in articul by code and, when found, the color name
		/// in catalogo_colores, and writes one sheet row per grid row.
		/// </summary>
		private void invFisicoXAlmacenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// An empty warehouse name returns before Excel is started or any query runs.
			if (this.finder.Text == "")
			{
				MessageBox.Show("cuidado selecciona el almacen a generar el reporte de inventario"); return;
			}
			Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
			object obj = Type.Missing;
			// Excel is shown at once, so the user sees cells fill in while the loop below runs.
			application.Visible = true;
			Workbook workbook = application.Workbooks.Add(obj);
			Microsoft.Office.Interop.Excel.Worksheet worksheet;
			worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets.Add(obj, obj, obj, obj);
			// Only B1:B3500 gets the text format "@", so codes in that range are kept as typed
			// instead of being converted to numbers by Excel.
			Range range = worksheet.Range["B1", "B" + 3500.ToString()];
			range.ColumnWidth = 35;
			range.NumberFormat = "@";
			// Replaces whatever gridinvent showed before, so the export always follows the
			// warehouse currently in finder.Text.
			milibreria.llenargrid(this.gridinvent, string.Concat(new string[]
			{
				"Select idarticul,codigo,descripcion,costo,precio1,iva,existencia,marca,linea,slinea,unidad,almacen,existencia,sizenum from articul_almacen where usuario='",
				milibreria.Usuario,
				"' and almacen='",
				produc.textoSql(this.finder.Text),
				"'"
			}));
			DataTable datatable = new DataTable();
			// Row 1 holds the title and row 3 the headers; data starts at row 4.
			worksheet.Cells[1, 4] = "Catalogo de Articulos. " + milibreria.Usuario;
			worksheet.Cells[3, 1] = "ID";
			worksheet.Cells[3, 2] = "Codigo";
			worksheet.Cells[3, 3] = "Descripcion";
			worksheet.Cells[3, 4] = "Costo";
			worksheet.Cells[3, 5] = "Precio";
			worksheet.Cells[3, 6] = "Iva";
			worksheet.Cells[3, 7] = "Tipo";
			worksheet.Cells[3, 8] = "Marca";
			worksheet.Cells[3, 9] = "Linea";
			worksheet.Cells[3, 10] = "Sublinea";
			worksheet.Cells[3, 11] = "Color";
			worksheet.Cells[3, 12] = "Tamano";
			worksheet.Cells[3, 13] = "Existencia";
			worksheet.Cells[3, 14] = "Almacen";
			worksheet.Cells[3, 15] = "Precio Mayoreo";
			worksheet.Cells[3, 16] = "Precio Menudeo";
			worksheet.Cells[3, 17] = "Clave";
			worksheet.Cells[3, 18] = "Minimo";
			worksheet.Cells[3, 19] = "Maximo";
			worksheet.Cells[3, 20] = "UM";
			worksheet.Cells[3, 21] = "Costeo";
			// num offsets grid rows to sheet rows: grid row 0 goes to sheet row 4, grid row 5 to
			// sheet row 9.
			int num = 4;
			// The loop stops one short of Rows.Count, so the final grid row is never written.
			for (int i = 0; i < this.gridinvent.Rows.Count - 1; i++)
			{
				// A separate articul query runs for every grid row, matched on the row's codigo.
				datatable = milibreria.readdataset(string.Concat(new string[]
				{
					"select * from articul where usuario='",
					milibreria.Usuario,
					"' and codigo='",
					produc.textoSql(this.gridinvent.Rows[i].Cells["codigo"].FormattedValue.ToString()),
					"'"
				}), "articul");
				string text;
				string str;
				// With no articul match, columns 7, 9, 10, 11, 15, 16 and 20 stay empty, and
				// Tamano (column 12) receives "Error ".
				if (datatable.Rows.Count > 0)
				{
					// The color field is turned into an integer here because it is used unquoted
					// as the catalogo_colores id below.
					text = milibreria.retornaentero(datatable.Rows[0]["color"].ToString()).ToString();
					str = datatable.Rows[0]["size"].ToString();
					worksheet.Cells[num + i, 9] = datatable.Rows[0]["line_desc"].ToString();
					worksheet.Cells[num + i, 10] = datatable.Rows[0]["sline_desc"].ToString();
					DataTable dataTable = new DataTable();
					dataTable = milibreria.readdataset(string.Concat(new string[]
					{
						"select * from catalogo_colores where usuario='",
						milibreria.Usuario,
						"' and id=",
						text
					}), "catalogo_colores");
					// With no color row for that id, the Color column is left blank.
					if (dataTable.Rows.Count > 0)
					{
						worksheet.Cells[num + i, 11] = dataTable.Rows[0]["color"].ToString();
					}
					dataTable.Dispose();
					worksheet.Cells[num + i, 7] = datatable.Rows[0]["tipo"].ToString();
					worksheet.Cells[num + i, 15] = datatable.Rows[0]["precio2"].ToString();
					worksheet.Cells[num + i, 16] = datatable.Rows[0]["precio3"].ToString();
					worksheet.Cells[num + i, 20] = datatable.Rows[0]["unidad"].ToString();
				}
				else
				{
					text = "Error ";
					str = "Error ";
				}
				// These grid-sourced columns are written for every row, whether or not the articul
				// lookup matched.
				worksheet.Cells[num + i, 1] = this.gridinvent.Rows[i].Cells["idarticul"].FormattedValue.ToString();
				worksheet.Cells[num + i, 2] = this.gridinvent.Rows[i].Cells["codigo"].FormattedValue.ToString();
				worksheet.Cells[num + i, 3] = this.gridinvent.Rows[i].Cells["descripcion"].FormattedValue.ToString();
				worksheet.Cells[num + i, 4] = this.gridinvent.Rows[i].Cells["costo"].FormattedValue.ToString();
				worksheet.Cells[num + i, 5] = this.gridinvent.Rows[i].Cells["precio1"].FormattedValue.ToString();
				worksheet.Cells[num + i, 6] = this.gridinvent.Rows[i].Cells["iva"].FormattedValue.ToString();
				worksheet.Cells[num + i, 8] = this.gridinvent.Rows[i].Cells["marca"].FormattedValue.ToString();
				worksheet.Cells[num + i, 12] = str;
				worksheet.Cells[num + i, 13] = this.gridinvent.Rows[i].Cells["existencia"].FormattedValue.ToString();
				// Costeo is costo times existencia; for example 12.5 × 4 gives 50.
				// Math.Round(...).ToString() already produces a string, so the {0:n} format passes
				// it through unchanged, and 1234.5 is written as "1234.5".
				double num3 = milibreria.retornanumero(this.gridinvent.Rows[i].Cells["costo"].FormattedValue.ToString()) * milibreria.retornanumero(this.gridinvent.Rows[i].Cells["existencia"].FormattedValue.ToString());
				worksheet.Cells[num + i, 21] = string.Format("{0:n}", Math.Round(num3, 2).ToString());
				worksheet.Cells[num + i, 14] = this.finder.Text;
				// Minimo and Maximo are always written as empty strings.
				worksheet.Cells[num + i, 18] = "";
				worksheet.Cells[num + i, 19] = "";
			}
			datatable.Dispose();
			MessageBox.Show("proceso generado ...");
		}

		/// <summary>
		/// Prompts for a barcode and reloads gridinvent with that article's stock row in the
		/// finder.Text warehouse. The query joins articul_almacen to articul on the article id and
		/// filters on articul.codigo. It then switches modoexis to "Laser".
		/// </summary>
		private void findcodigo()
		{
			string cadena = "";
			// Cancelling the prompt leaves the grid and mode unchanged.
			if (milibreria.InputBox("Busquedas", "Favor de escribir el codigo barras", ref cadena, false) == DialogResult.OK)
			{
				milibreria.llenargrid(this.gridinvent, string.Concat(new string[]
				{
					"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen,articul.clave,articul_almacen.precio1 from articul_almacen inner join articul on articul_almacen.usuario='",
					milibreria.Usuario,
					"' and articul_almacen.almacen='",
					produc.textoSql(this.finder.Text),
					"' and articul_almacen.idarticul=articul.id and articul.codigo='",
					produc.textoSql(cadena),
					"' "
				}));
				this.gridinvent.Visible = true;
				this.groupBox5.Text = "La primera columna de Salida se Captura la entrada de Almacen.";
				this.gridinvent.Enabled = true;
				this.gridinvent.Refresh();
				this.modoexis.Text = "Laser";
				if (this.gridinvent.Rows.Count > 1)
				{
					// Column 0 is relabelled Existencia, matching the groupBox5 note that the
					// first column takes the warehouse entry. gridalmacen is locked so it is not
					// used during this capture.
					this.gridinvent.Columns[0].HeaderText = "Existencia";
					this.gridalmacen.Enabled = false;
					this.gridinvent.Visible = true;
				}
			}
		}

		/// <summary>
		/// The barcode lookup only runs when pwdinv.Text equals milibreria.pwdinventario.
		/// </summary>
		private void porCodigoClaveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.pwdinv.Text != milibreria.pwdinventario)
			{
				MessageBox.Show("Password Incorrecto!");
				return;
			}
			this.findcodigo();
		}

		/// <summary>
		/// Enters physical-count mode after checking the password and both selections. It loads
		/// gridinvent for the finder.Text warehouse, filtered either by line or by brand. It then
		/// fills almacenentrada with warehouse names.
		/// </summary>
		private void matrizDeCapturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.pwdinv.Text != milibreria.pwdinventario)
			{
				MessageBox.Show("Password Incorrecto!");
				return;
			}
			// Both findline and marca2 must have a selected value, even though only one of them
			// filters the query below.
			if (this.findline.SelectedValue == null)
			{
				MessageBox.Show("selecciona la marca");
				return;
			}
			if (this.marca2.SelectedValue == null)
			{
				MessageBox.Show("selecciona la marca");
				return;
			}
			this.modoexis.Text = "Fisico";
			this.modomatriz.Text = "captura de inventario fisico";
			this.modomatriz.BackColor = Color.Red;
			MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
			// When checkBox1 is ticked the filter is articul.inv_linea, taken from findline as an
			// unquoted integer; otherwise it is the brand text in marca2.
			if (this.checkBox1.Checked)
			{
				milibreria.llenargrid(this.gridinvent, string.Concat(new string[]
				{
					"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='",
					milibreria.Usuario,
					"' and articul_almacen.almacen='",
					produc.textoSql(this.finder.Text),
					"' and articul.inv_linea=",
					milibreria.retornaentero(this.findline.SelectedValue.ToString()).ToString(),
					" and articul_almacen.idarticul=articul.id"
				}));
			}
			else
			{
				milibreria.llenargrid(this.gridinvent, string.Concat(new string[]
				{
					"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='",
					milibreria.Usuario,
					"' and articul_almacen.almacen='",
					produc.textoSql(this.finder.Text),
					"' and articul.marca='",
					produc.textoSql(this.marca2.Text),
					"' and articul_almacen.idarticul=articul.id"
				}));
			}
			this.gridinvent.Visible = true;
			this.gridalmacen.Visible = false;
			this.groupBox3.Visible = false;
			// The Existencia header is applied only when the grid holds more than one row.
			if (this.gridinvent.Rows.Count > 1)
			{
				this.gridinvent.Columns[0].HeaderText = "Existencia";
			}
			this.almacenentrada.Controls.Clear();
			DataTable datatable = new DataTable();
			// This query has no usuario condition, so warehouse names from every user's rows are
			// listed.
			datatable = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen ", "articul_almacen");
			// With no rows, almacenentrada keeps its previous data source.
			if (datatable.Rows.Count > 0)
			{
				this.almacenentrada.DataSource = datatable.DefaultView;
				this.almacenentrada.DisplayMember = "almacen";
			}
			datatable.Dispose();
		}

		/// <summary>
		/// Enters price-capture mode and loads each article's warehouse precio1 for the finder.Text
		/// warehouse and the marca2 brand. Unlike the count and barcode modes, there is no password
		/// check here.
		/// </summary>
		private void preciosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.modoexis.Text = "Precios";
			this.modomatriz.Text = "captura de precios por almacen seleccionado";
			this.modomatriz.BackColor = Color.Red;
			MessageBox.Show("la primera columna se activo para cambiar el precio, todos los cambios deberas de oprimir grabar los nuevos precios");
			milibreria.llenargrid(this.gridinvent, string.Concat(new string[]
			{
				"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.precio1,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='",
				milibreria.Usuario,
				"' and articul_almacen.almacen='",
				produc.textoSql(this.finder.Text),
				"' and articul.marca='",
				produc.textoSql(this.marca2.Text),
				"' and articul_almacen.idarticul=articul.id"
			}));
			this.gridinvent.Visible = true;
			this.gridalmacen.Visible = false;
			this.groupBox3.Visible = false;
		}

		/// <summary>
		/// Asks for a brand, keeps it in cadenaabuscar and calls traeart in "MA" mode. It then
		/// shows groupBox1 at a fixed position.
		/// </summary>
		private void marcaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string cadena = "";
			if (milibreria.InputBox("Busquedas", "Favor de escribir la marca a buscar", ref cadena, false) == DialogResult.OK)
			{
				this.cadenaabuscar = cadena;
				this.traeart(cadena, "MA");
				this.groupBox1.Visible = true;
				this.groupBox1.Location = new Point(20, 0x141);
			}
		}

		/// <summary>
		/// Searches by the brand chosen in cbobuscamarca. This runs only when its SelectedValue
		/// converts to a positive integer, and the id text is passed to traeart in "MA" mode.
		/// </summary>
		private void button2_Click_1(object sender, EventArgs e)
		{
			if (this.cbobuscamarca.SelectedValue != null && milibreria.retornaentero(this.cbobuscamarca.SelectedValue.ToString()) > 0)
			{
				this.traeart(this.cbobuscamarca.SelectedValue.ToString(), "MA");
				this.groupBox6.Visible = false;
			}
		}

		/// <summary>
		/// Enters percentage-discount mode. It uses the same warehouse and brand query as price
		/// mode, plus the articul_almacen.descuento column.
		/// </summary>
		private void descuentosPorAlmacenProcuctosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.modoexis.Text = "Descuento Porcentual";
			this.modomatriz.Text = "captura de descuentos por almacen seleccionado";
			this.modomatriz.BackColor = Color.Red;
			MessageBox.Show("la primera columna se activo para escribir el descuento PORCENTUAL, todos los cambios deberas de oprimir grabar los descuentos");
			milibreria.llenargrid(this.gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.precio1,articul_almacen.almacen,articul_almacen.descuento from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen='" + produc.textoSql(this.finder.Text) + "' and articul.marca='" + produc.textoSql(this.marca2.Text) + "' and articul_almacen.idarticul=articul.id");
			this.gridinvent.Visible = true;
			this.gridalmacen.Visible = false;
			this.groupBox3.Visible = false;
		}

		private void reporteMovimientoToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Writes every movimiento_articul row for one date and movement type to a letter-size PDF,
		/// then opens it. fecha is compared as text against the fecha column, so it must match the
		/// stored format.
		/// </summary>
		private void reporte(string fecha, string tipomov)
		{
			DataTable datatable = milibreria.readdataset(string.Concat(new string[]
			{
				"select * from movimiento_articul where usuario='",
				milibreria.Usuario,
				"' and fecha='",
				produc.textoSql(fecha),
				"' and movi='",
				produc.textoSql(tipomov),
				"'"
			}), "movimiento_articul");
			// An empty result shows a message and creates no file.
			if (datatable.Rows.Count == 0)
			{
				MessageBox.Show("no hay informacion para ese dia");
				datatable.Dispose();
				return;
			}
			Document document = new Document(PageSize.Letter, 2f, 2f, 2f, 2f);
			// The name is fixed: {0:000000} applied to 9999999 yields "9999999", giving
			// Z9999999.pdf. Each run therefore overwrites the previous report in
			// produc.directorio.
			string text6 = produc.directorio + "\\Z" + string.Format("{0:000000}", 9999999) + ".pdf";
			if (!Directory.Exists(produc.directorio))
			{
				Directory.CreateDirectory(produc.directorio);
			}
			// FileMode.Create fails while another program holds the file open. The catch warns
			// about that and returns before document.Open is reached.
			try
			{
				PdfWriter.GetInstance(document, new FileStream(text6, FileMode.Create));
			}
			catch (Exception)
			{
				MessageBox.Show("Es posible el reporte este abierto");
				return;
			}
			document.Open();
			PdfPTable pdfPTable = new PdfPTable(1);
			pdfPTable.SetWidths(new float[]
			{
				850f
			});
			string text9 = fecha;
			// checafechamex stores its result in milibreria.fechamex, which is read on the next
			// line, so this call must come first.
			milibreria.checafechamex(text9);
			text9 = milibreria.fechamex;
			milibreria.addCell(pdfPTable, "REPORTE DE CAPTURA DE INVENTARIO " + text9, 2, 1, 12, "Izquierda", 1);
			milibreria.addCell(pdfPTable, milibreria.EmpresaEnUso, 2, 0, 9, "Izquierda", 2);
			milibreria.addCell(pdfPTable, "Feche Impresion " + string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 1, 7, "Izquierda", 1);
			document.Add(pdfPTable);
			pdfPTable = new PdfPTable(5);
			// Relative widths 40/60/200/40/40 total 380, so DESCRIPCION gets about 53% of the row.
			pdfPTable.SetWidths(new float[]
			{
				40f,
				60f,
				200f,
				40f,
				40f
			});
			milibreria.addCell(pdfPTable, "ID", 2, 0, 8, "Izquierda", 0);
			milibreria.addCell(pdfPTable, "CODIGO", 2, 0, 8, "Izquierda", 0);
			milibreria.addCell(pdfPTable, "DESCRIPCION", 2, 0, 8, "Izquierda", 0);
			milibreria.addCell(pdfPTable, "CANTIDAD", 2, 0, 8, "Izquierda", 0);
			milibreria.addCell(pdfPTable, "ALMACEN", 2, 0, 8, "Izquierda", 0);
			double num4 = 0.0;
			int count = datatable.Rows.Count;
			for (int i = 0; i < count; i++)
			{
				milibreria.addCell(pdfPTable, datatable.Rows[i]["idarticul"].ToString(), 2, 0, 8, "Izquierda", 1);
				milibreria.addCell(pdfPTable, datatable.Rows[i]["codigo"].ToString(), 2, 0, 8, "Izquierda", 1);
				milibreria.addCell(pdfPTable, datatable.Rows[i]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 1);
				// Each quantity is rounded to two decimals and shown with the n format. For
				// example, 1234.567 becomes 1,234.57 under a culture using comma grouping.
				num4 = milibreria.retornanumero(datatable.Rows[i]["cantidad"].ToString());
				num4 = Math.Round(num4, 2);
				milibreria.addCell(pdfPTable, string.Format("{0:n}", num4), 2, 0, 8, "Derecha", 1);
				milibreria.addCell(pdfPTable, datatable.Rows[i]["almacen"].ToString(), 2, 0, 8, "Izquierda", 1);
			}
			document.Add(pdfPTable);
			// The document is closed before launching, so the viewer opens a complete file.
			document.Close();
			// Starting the PDF path as the process opens it in the associated viewer; Close only
			// releases this handle and leaves the viewer running.
			Process process = new Process();
			process.StartInfo.FileName = text6;
			process.Start();
			process.Close();
		}

		private void inventarioPorFechaToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void duplica(string modocopia)
		{
			string text = "";
			// Two prompts run in order: the password must equal milibreria.pwdduplicaalmacen, then
			// the target warehouse is asked for. Cancelling either prompt exits before any read.
			if (milibreria.InputBox("PASSWORD", "Esta opcion copiara el almacen general a un almancen especificado", ref text, true) != DialogResult.OK)
			{
				return;
			}
			if (text != milibreria.pwdduplicaalmacen)
			{
				MessageBox.Show("no es el password para cambiar los codigos");
				return;
			}
			// text is reused for the warehouse prompt, prefilled with CENTRAL.
			text = "CENTRAL";
			if (milibreria.InputBox("ALMACEN", "escribe el almacen a donde se copiara la informacion", ref text, false) != DialogResult.OK)
			{
				return;
			}
			DataTable datatable = new DataTable();
			string s = "";
			if (modocopia.ToUpper() == "TODO")
			{
				s = "select * from articul where usuario='" + milibreria.Usuario + "'";
			}
			else
			{
				s = "select * from articul where usuario='" + milibreria.Usuario + "' and id=" + milibreria.retornaentero(modocopia).ToString();
			}
			datatable = milibreria.readdataset(s, "articul");
			// The loader image shows during the loop and is swapped for the HAPPY image at the
			// end.
			this.ocupado.Image = Resources.loader_white;
			this.ocupado.Refresh();
			for (int i = 0; i < datatable.Rows.Count; i++)
			{
				string str = milibreria.retornaentero(datatable.Rows[i]["id"].ToString()).ToString();
				string str2 = datatable.Rows[i]["codigo"].ToString();
				string str3 = datatable.Rows[i]["descripcion"].ToString();
				DataTable datatable2 = new DataTable();
				datatable2 = milibreria.readdataset(string.Concat(new string[]
				{
					"select * from articul_almacen where idarticul=",
					str,
					" and usuario='",
					milibreria.Usuario,
					"' and almacen='",
					produc.textoSql(text),
					"'"
				}), "articul_almacen");
				// Presence is checked per article id, user and target warehouse, which decides
				// between update and insert.
				if (datatable2.Rows.Count > 0)
				{
					// The update copies descriptive, price and limit fields and sets clave to the
					// article code.
					milibreria.actualiza(string.Concat(new string[]
					{
						"update articul_almacen set codigo='",
						produc.textoSql(str2),
						"',descripcion='",
						produc.textoSql(str3),
						"',marca='",
						produc.textoSql(datatable.Rows[i]["marca"].ToString()),
						"',linea=",
						milibreria.retornaentero(datatable.Rows[i]["linea"].ToString()).ToString(),
						",slinea=",
						milibreria.retornaentero(datatable.Rows[i]["slinea"].ToString()).ToString(),
						",iva=",
						milibreria.retornanumero(datatable.Rows[i]["iva"].ToString()).ToString(),
						",clave='",
						produc.textoSql(str2),
						"',precio1=",
						milibreria.retornanumero(datatable.Rows[i]["precio1"].ToString()).ToString(),
						",unidad='",
						produc.textoSql(datatable.Rows[i]["unidad"].ToString()),
						"',size='",
						produc.textoSql(datatable.Rows[i]["size"].ToString()),
						"',color='",
						produc.textoSql(datatable.Rows[i]["color"].ToString()),
						"',line_desc='",
						produc.textoSql(datatable.Rows[i]["line_desc"].ToString()),
						"',sline_desc='",
						produc.textoSql(datatable.Rows[i]["sline_desc"].ToString()),
						"',marcanum=",
						milibreria.retornaentero(datatable.Rows[i]["marcanum"].ToString()).ToString(),
						",sizenum=",
						milibreria.retornanumero(datatable.Rows[i]["sizenum"].ToString()).ToString(),
						",umprov=",
						milibreria.retornanumero(datatable.Rows[i]["umprov"].ToString()).ToString(),
						",minimo=",
						milibreria.retornanumero(datatable.Rows[i]["minimo"].ToString()).ToString(),
						",maximo=",
						milibreria.retornanumero(datatable.Rows[i]["maximo"].ToString()).ToString(),
						",obsoleto='",
						milibreria.retornanumero(datatable.Rows[i]["obsoleto"].ToString()).ToString(),
						"' where usuario='",
						milibreria.Usuario,
						"' and idarticul='",
						str,
						"' and almacen='",
						produc.textoSql(text),
						"'"
					}), "articul_almacen");
				}
				else if (milibreria.insertaregistro(string.Concat(new string[]
				{
					"insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,iva,clave,unidad,size,color,line_desc,sline_desc,sizenum,umprov,obsoleto,minimo,maximo) values (",
					str,
					",'",
					produc.textoSql(str2),
					"','",
					produc.textoSql(str3),
					"','",
					milibreria.Usuario,
					"',0,'",
					produc.textoSql(text),
					"',",
					milibreria.retornanumero(datatable.Rows[i]["precio1"].ToString()).ToString(),
					",'",
					produc.textoSql(datatable.Rows[i]["marca"].ToString()),
					"',",
					milibreria.retornaentero(datatable.Rows[i]["marcanum"].ToString()).ToString(),
					",",
					milibreria.retornanumero(datatable.Rows[i]["linea"].ToString()).ToString(),
					",",
					milibreria.retornanumero(datatable.Rows[i]["slinea"].ToString()).ToString(),
					",",
					milibreria.retornanumero(datatable.Rows[i]["iva"].ToString()).ToString(),
					",'",
					produc.textoSql(str2),
					"','",
					produc.textoSql(datatable.Rows[i]["unidad"].ToString()),
					"','",
					produc.textoSql(datatable.Rows[i]["size"].ToString()),
					"','",
					produc.textoSql(datatable.Rows[i]["color"].ToString()),
					"','",
					produc.textoSql(datatable.Rows[i]["line_desc"].ToString()),
					"','",
					produc.textoSql(datatable.Rows[i]["sline_desc"].ToString()),
					"',",
					milibreria.retornanumero(datatable.Rows[i]["sizenum"].ToString()).ToString(),
					",",
					milibreria.retornanumero(datatable.Rows[i]["umprov"].ToString()).ToString(),
					",'",
					milibreria.retornanumero(datatable.Rows[i]["obsoleto"].ToString()).ToString(),
					"',",
					milibreria.retornanumero(datatable.Rows[i]["minimo"].ToString()).ToString(),
					",",
					milibreria.retornanumero(datatable.Rows[i]["maximo"].ToString()).ToString(),
					")"
				})) != "OK")
				{
					// insertaregistro reports success as "OK"; any other result shows the article
					// id and code, and the loop goes on with the next article.
					MessageBox.Show("cuidado registro no almacenado " + str + " " + str2);
				}
			}
			datatable.Dispose();
			this.ocupado.Image = Resources.HAPPY;
			this.ocupado.Refresh();
			MessageBox.Show("terminado....");
			MessageBox.Show("funcion terminada ...");
		}

		private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Fits an image inside maxWidth × maxHeight while keeping its proportions, using the
		/// smaller of the two ratios. For 1400×700 into 700×700 the ratios are 0.5 and 1.0, giving
		/// 700×350. A 350×350 image gets ratio 2 and is enlarged to 700×700. The drawn bitmap is
		/// copied into a new Bitmap before returning.
		/// </summary>
		public static Bitmap ScaleImage(Image image, int maxWidth, int maxHeight)
		{
			double num = (double)maxWidth / (double)image.Width;
			double num2 = (double)maxHeight / (double)image.Height;
			double val = Math.Min(num, num2);
			int width = (int)((double)image.Width * val);
			int height = (int)((double)image.Height * val);
			Bitmap result = new Bitmap(width, height);
			Graphics.FromImage(result).DrawImage(image, 0, 0, width, height);
			return new Bitmap(result);
		}

		/// <summary>
		/// Downloads the JPEG named after idart.Text into a local folder, creating the folder if
		/// needed and overwriting any earlier copy. It then scales the image to fit 700×700 and
		/// shows it in pictureBox1. Download errors from WebClient are not caught here.
		/// </summary>
		private void DisplayFileFromServer()
		{
			string fileName = "https://www.evsarel.example/images/cliente001/" + this.idart.Text + ".jpg";
			WebClient webClient = new WebClient();
			string path = Path.Combine("c:\\galbelix\\image_enterprise\\", this.idart.Text + ".jpg");
			if (!Directory.Exists(Path.GetDirectoryName(path)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
			}
			webClient.DownloadFile(fileName, path);
			Image image = Image.FromFile("c:\\galbelix\\image_enterprise\\" + this.idart.Text + ".jpg");
			Bitmap image2 = produc.ScaleImage(image, 700, 700);
			// Image.FromFile keeps the file locked until disposal. Disposing right after scaling
			// frees the file for the next download, and pictureBox1 only holds the scaled copy.
			image.Dispose();
			this.pictureBox1.Image = image2;
			this.pictureBox1.Refresh();
			this.pictureBox1.Visible = true;
		}

		/// <summary>
		/// Copies the bytes into a MemoryStream and builds a Bitmap from it. The false argument
		/// turns off embedded color correction.
		/// </summary>
		public static Bitmap ByteToImage(byte[] blob)
		{
			MemoryStream memoryStream = new MemoryStream();
			byte[] bytes = blob;
			memoryStream.Write(bytes, 0, Convert.ToInt32(bytes.Length));
			Bitmap result = new Bitmap(memoryStream, false);
			memoryStream.Dispose();
			return result;
		}

		/// <summary>
		/// Shows the stored image of the article in idart in pictureBox2. If idart is zero or not a
		/// number, it warns and hides groupBox7 instead.
		/// </summary>
		private void button5_Click_1(object sender, EventArgs e)
		{
			if (milibreria.retornanumero(this.idart.Text) == 0.0)
			{
				MessageBox.Show("Selecciona un articulo antes");
				this.groupBox7.Visible = false;
				return;
			}
			DataTable datatable = new DataTable();
			datatable = milibreria.readdataset("select * from imagen_articul where noid=" + milibreria.retornaentero(this.idart.Text).ToString(), "");
			if (datatable.Rows.Count > 0)
			{
				// figura holds Base64 text, decoded to bytes before building the bitmap. With no
				// matching imagen_articul row, pictureBox2 keeps its current image.
				string s = datatable.Rows[0]["figura"].ToString();
				byte[] blob = Base64.Decode(s);
				this.pictureBox2.Image = produc.ByteToImage(blob);
			}
		}

		private void button6_Click(object sender, EventArgs e)
		{
			// Hides the image panel without clearing pictureBox2.
			this.groupBox7.Visible = false;
		}

		private void mToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void excelToolStripMenuItem1_Click(object sender, EventArgs e)
		{
		}
	}
}
