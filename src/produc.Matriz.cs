/*
 * Builds inventory reports from the article and movement tables and moves the product catalogue in
 * and out of a CSV file. matrizexcel reads the articles of one brand, pulls each article's
 * movements in a date range, keeps running totals and writes one Excel row per article, then
 * writes the per-date summary rows it collected in the shared myinvoice table. The catalogue
 * export writes c:\galbelix\product.csv from the grid, and upload_almacen reads that file back
 * with separa in the same column order. upload_almacen updates or inserts warehouse stock, and for
 * options "1" and "3" it also logs an INV movement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.CompilerServices;

namespace test2
{
	public partial class produc : Form
	{
		/// <summary>
		/// Builds the kardex workbook for the brand in marca2, using the date range from
		/// fechainventario and fechafinal and the warehouse filter in finder.
		/// </summary>
		private void matrizexcel(string codigoaimprimir, string modos)
		{
			// Without a brand the article query would not match a brand, so the method stops
			// before it opens Excel.
			if (marca2.Text.Length == 0)
			{
				MessageBox.Show("Cuidado selecciona una marca!");
				return;
			}
			// Holds one article's movements in order, with the running balance after each one; it
			// is cleared for every article and then copied into that article's row.
			DataTable dataTable = new DataTable();
			dataTable.Dispose();
			dataTable.Columns.Add(new DataColumn("id_row", typeof(long)));
			dataTable.Columns.Add(new DataColumn("Fecha", typeof(string)));
			dataTable.Columns.Add(new DataColumn("Entrada", typeof(string)));
			dataTable.Columns.Add(new DataColumn("Salida", typeof(string)));
			dataTable.Columns.Add(new DataColumn("Tipo", typeof(string)));
			dataTable.Columns.Add(new DataColumn("final", typeof(double)));
			dataTable.Clear();
			// myinvoice is a form field that is kept between calls, and firsttime records that its
			// columns exist; adding the same column names a second time would throw, so the schema
			// is built only once and later runs just clear the rows.
			if (!firsttime)
			{
				myinvoice.Dispose();
				myinvoice.Columns.Add(new DataColumn("id_row", typeof(long)));
				myinvoice.Columns.Add(new DataColumn("Codigo", typeof(string)));
				myinvoice.Columns.Add(new DataColumn("Descripcion", typeof(string)));
				myinvoice.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
				myinvoice.Columns.Add(new DataColumn("inicial", typeof(double)));
				myinvoice.Columns.Add(new DataColumn("cantidad", typeof(double)));
				myinvoice.Columns.Add(new DataColumn("Entrada", typeof(double)));
				myinvoice.Columns.Add(new DataColumn("final", typeof(double)));
				myinvoice.Columns.Add(new DataColumn("OC", typeof(string)));
				myinvoice.Clear();
				firsttime = true;
			}
			myinvoice.Clear();
			DataTable dataTable2 = new DataTable();
			DataTable dataTable3 = new DataTable();
			// checafechamex leaves its result in milibreria.fechamex, so each date has to be read
			// back right after its own call, before the next call overwrites it.
			string text = fechainventario.Text;
			string text2 = fechafinal.Text;
			milibreria.checafechamex(text);
			text = milibreria.fechamex;
			milibreria.checafechamex(text2);
			text2 = milibreria.fechamex;
			// The warehouse text is used in a LIKE '%...%' filter, so an empty finder matches
			// every warehouse.
			string text3 = finder.Text.ToUpper();
			ocupado.Image = Properties.Resources.loader_white;
			ocupado.Refresh();
			// num sums the exits, num2 sums the purchase-order entries, num3 is the running
			// balance and num4 is the last physical count; all four are reset for each article.
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			dataTable3 = milibreria.readdataset("select * from articul where marca='" + textosql(marca2.Text) + "'", "articul");
			double num4 = default(double);
			// Excel is made visible at once, so the user watches the sheet fill while the loop
			// runs.
			Excel.Application application = new Excel.Application();
			object missing = Type.Missing;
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
			// The data goes on a sheet added to the new workbook; the worksheet created inside the
			// try is replaced here.
			worksheet = (Excel.Worksheet)workbook.Sheets.Add(missing, missing, missing, missing);
            worksheet.Cells[1, 4] = "Kardex de Articulos para Inventarios. " + milibreria.Usuario;
            worksheet.Cells[2, 4] = "Reporte del " + text + " al " + text2;
            worksheet.Cells[3, 1] = "ID Articul";
            worksheet.Cells[3, 2] = "ID Kardex";
            worksheet.Cells[3, 3] = "Almacen";
            worksheet.Cells[3, 4] = "Clave";
            worksheet.Cells[3, 5] = "Codigo";
            worksheet.Cells[3, 6] = "Descripcion";
            worksheet.Cells[3, 7] = "Mov";
            worksheet.Cells[3, 8] = "Entrada";
            worksheet.Cells[3, 9] = "Salida";
            worksheet.Cells[3, 10] = "Fecha";
            worksheet.Cells[3, 11] = "INVFIN";
            worksheet.Cells[3, 12] = "Mov";
            worksheet.Cells[3, 13] = "entrada";
            worksheet.Cells[3, 14] = "Salida";
            worksheet.Cells[3, 15] = "Fecha";
            worksheet.Cells[3, 16] = "INVFIN";
            worksheet.Cells[3, 17] = "Mov";
            worksheet.Cells[3, 18] = "entrada";
            worksheet.Cells[3, 19] = "Salida";
            worksheet.Cells[3, 20] = "Fecha";
            worksheet.Cells[3, 21] = "INVFIN";
            // Data rows start at row 4, under the two title rows and the header row, and article
            // index num7 maps to row 4 + num7, so an article with no movements still keeps its own
            // empty row.
            int num5 = 4;
			// Each movement uses five columns starting at column 7; num6 grows by 4 and the loop
			// index adds 1 more, so movement k starts at column 7 + 5k (7, 12, 17…), which lines
			// up with the three Mov/entrada/Salida/Fecha/INVFIN header groups.
			int num6 = 7;
			for (int num7 = 0; num7 < dataTable3.Rows.Count; num7++)
			{
				num = 0.0;
				num2 = 0.0;
				num3 = 0.0;
				num4 = 0.0;
				num6 = 7;
				dataTable.Clear();
				// The movements are sorted by consecutive number and then by date, so the running
				// balance follows the order in which they were recorded.
				dataTable2 = milibreria.readdataset("select * from movimiento_articul where fecha>='" + text + "' and fecha<='" + text2 + "' and almacen like '%" + textosql(text3) + "%' and idarticul=" + dataTable3.Rows[num7]["id"].ToString() + " and usuario='" + milibreria.Usuario + "' order by idarticul,consecutivo,fecha", "movimiento_articul");
				// The identifying cells come from the article row and from the first movement, and
				// they are written only when the article has movements in the range.
				if (dataTable2.Rows.Count > 0)
				{
					worksheet.Cells[num5 + num7, 1] = dataTable3.Rows[num7]["id"].ToString();
					worksheet.Cells[num5 + num7, 2] = dataTable2.Rows[0]["consecutivo"].ToString();
					worksheet.Cells[num5 + num7, 3] = dataTable2.Rows[0]["almacen"].ToString();
					worksheet.Cells[num5 + num7, 4] = dataTable3.Rows[num7]["clave"].ToString();
					if (dataTable3.Rows.Count > 0)
					{
						worksheet.Cells[num5 + num7, 5] = dataTable3.Rows[num7]["codigo"].ToString();
					}
					else
					{
						worksheet.Cells[num5 + num7, 5] = "NA";
					}
					worksheet.Cells[num5 + num7, 6] = dataTable2.Rows[0]["descripcion"].ToString();
				}
				// Both markers start 400 days in the past so that they differ from any real
				// movement date; dateTime is the date of the last summary row and dateTime2 is the
				// date of the previous movement.
				DateTime dateTime = DateTime.Now;
				dateTime = dateTime.AddDays(-400.0);
				DateTime dateTime2 = dateTime;
				bool flag = false;
				for (int num9 = 0; num9 < dataTable2.Rows.Count; num9++)
				{
					// A summary row is added before the current movement is counted, so it holds
					// the totals up to the previous movement; for dates A,A,B,B the rows are added
					// at the second A and at the second B.
					if (DateTime.Compare(dateTime, Convert.ToDateTime(dataTable2.Rows[num9]["fecha"].ToString())) != 0)
					{
						if (DateTime.Compare(dateTime, dateTime2) != 0)
						{
							flag = true;
							dateTime = Convert.ToDateTime(dataTable2.Rows[num9]["fecha"].ToString());
							myinvoice.Rows.Add(new object[]
							{
							dataTable2.Rows[num9]["idarticul"].ToString(),
							dataTable3.Rows[num7]["codigo"].ToString(),
							dataTable2.Rows[num9]["descripcion"].ToString(),
							$"{Convert.ToDateTime(dataTable2.Rows[num9]["fecha"].ToString()):dd-MM-yyyy HH:mm:ss}",
							num4.ToString(),
							num.ToString(),
							num2.ToString(),
							num3.ToString(),
							dataTable2.Rows[num9]["movi"].ToString()
							});
						}
						dateTime2 = Convert.ToDateTime(dataTable2.Rows[num9]["fecha"].ToString());
					}
					// An "S" movement is an exit: it adds to the exit total and lowers the
					// balance, for example a balance of 10 with an exit of 3 gives 7.
					if (dataTable2.Rows[num9]["movi"].ToString() == "S")
					{
						num += milibreria.retornanumero(dataTable2.Rows[num9]["cantidad"].ToString());
						num3 -= milibreria.retornanumero(dataTable2.Rows[num9]["cantidad"].ToString());
						dataTable.Rows.Add(dataTable3.Rows[num7]["id"].ToString(), dataTable2.Rows[num9]["fecha"].ToString(), 0, dataTable2.Rows[num9]["cantidad"].ToString(), dataTable2.Rows[num9]["movi"].ToString(), num3.ToString());
					}
					// An "INV" movement is a physical count, and it replaces the balance instead
					// of adding to it, so any movements before it no longer affect the balance.
					if (dataTable2.Rows[num9]["movi"].ToString() == "INV")
					{
						num4 = milibreria.retornanumero(dataTable2.Rows[num9]["cantidad"].ToString());
						num3 = num4;
						dataTable.Rows.Add(dataTable3.Rows[num7]["id"].ToString(), dataTable2.Rows[num9]["fecha"].ToString(), dataTable2.Rows[num9]["cantidad"].ToString(), 0, dataTable2.Rows[num9]["movi"].ToString(), num3.ToString());
					}
					// Any type that contains "OC" counts as an entry and raises the balance; types
					// that match none of the three branches leave every total unchanged.
					if (dataTable2.Rows[num9]["movi"].ToString().Contains("OC"))
					{
						num2 += milibreria.retornanumero(dataTable2.Rows[num9]["cantidad"].ToString());
						num3 += milibreria.retornanumero(dataTable2.Rows[num9]["cantidad"].ToString());
						dataTable.Rows.Add(dataTable3.Rows[num7]["id"].ToString(), dataTable2.Rows[num9]["fecha"].ToString(), dataTable2.Rows[num9]["cantidad"].ToString(), 0, dataTable2.Rows[num9]["movi"].ToString(), num3.ToString());
					}
				}
				// Writes each collected movement across the article's row in blocks of five cells:
				// type, entry, exit, date and balance after the movement.
				for (int num10 = 0; num10 < dataTable.Rows.Count; num10++)
				{
					worksheet.Cells[num5 + num7, num10 + num6] = dataTable.Rows[num10]["Tipo"].ToString();
					worksheet.Cells[num5 + num7, num10 + num6 + 1] = dataTable.Rows[num10]["Entrada"].ToString();
					worksheet.Cells[num5 + num7, num10 + num6 + 2] = dataTable.Rows[num10]["Salida"].ToString();
					worksheet.Cells[num5 + num7, num10 + num6 + 3] = dataTable.Rows[num10]["Fecha"].ToString();
					worksheet.Cells[num5 + num7, num10 + num6 + 4] = dataTable.Rows[num10]["final"].ToString();
					num6 += 4;
				}
			}
			// The summary rows start below the article block; with 10 articles the article rows
			// are 4 to 13 and the summary starts at row 14.
			num5 += dataTable3.Rows.Count;
			for (int num9 = 0; num9 < myinvoice.Rows.Count; num9++)
			{
				worksheet.Cells[num5 + num9, 1] = myinvoice.Rows[num9]["id_row"].ToString();
				worksheet.Cells[num5 + num9, 3] = finder.Text;
				worksheet.Cells[num5 + num9, 4] = myinvoice.Rows[num9]["Codigo"].ToString();
				worksheet.Cells[num5 + num9, 6] = myinvoice.Rows[num9]["Descripcion"].ToString();
				worksheet.Cells[num5 + num9, 7] = myinvoice.Rows[num9]["OC"].ToString();
				worksheet.Cells[num5 + num9, 8] = myinvoice.Rows[num9]["fecha"].ToString();
				worksheet.Cells[num5 + num9, 9] = myinvoice.Rows[num9]["inicial"].ToString();
				worksheet.Cells[num5 + num9, 10] = myinvoice.Rows[num9]["cantidad"].ToString();
				worksheet.Cells[num5 + num9, 11] = myinvoice.Rows[num9]["Entrada"].ToString();
				worksheet.Cells[num5 + num9, 12] = myinvoice.Rows[num9]["final"].ToString();
			}
			// The busy image is shown from before the queries start until the sheet is fully
			// written.
			ocupado.Image = Properties.Resources.HAPPY;
			ocupado.Refresh();
		}

		private void matrizXLSXToolStripMenuItem_Click(object sender, EventArgs e)
		{
			matrizexcel("", "");
		}

		/// <summary>
		/// Returns the chosen JPG path, or an empty string when the dialog is cancelled.
		/// </summary>
		private string whofile()
		{
			string result = "";
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = "'c:'";
			openFileDialog.Filter = "jpg (*.jpg)|*.jpg";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				result = openFileDialog.FileName;
			}
			return result;
		}

		private void button12_Click(object sender, EventArgs e)
		{
			// An empty path means the user cancelled, so nothing is read or stored.
			string @string = whofile();
			if (@string.Length == 0)
			{
				return;
			}
			// The whole file is read into memory and stored as Base64 text, linked to the article
			// number in idart through retornaentero.
			byte[] buffer = File.ReadAllBytes(@string);
			string text = Convert.ToBase64String(buffer);
			string sql = "insert into imagen_articul(noid,figura) values (" + milibreria.retornaentero(idart.Text).ToString() + ",'" + text + "')";
			milibreria.insertaregistro(sql);
		}

		private void articuloEnVideoToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void catalogoGeneralXMLToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ocupado.Image = Properties.Resources.loader_white;
			ocupado.Refresh();
			// The six leading commas put the title in the seventh column of the first line.
			string value = ",,,,,,Catalogo de Articulos. ";
			// File.CreateText replaces any existing product.csv, the same path that upload_almacen
			// reads.
			StreamWriter streamWriter = File.CreateText("c:\\galbelix\\product.csv");
			streamWriter.WriteLine(value.ToString());
			// This column order has to match the order in which upload_almacen reads the fields.
			value = "ID,CODIGO,DESCRIPCION,COSTO,PRECIO,IVA,TIPO,MARCA,LINEA,SUBLINEA,COLOR,TAMAÑO,INVENTARIO,ALMACEN,PRECIO MAYOREO,PRECIO MENUDEO,CLAVE,MINIMO,MAXIMO,UM,UMSAT,PRODSAT,FACTOR,IMPUESTO,UBICACION,OBSOLETO,OBJETO IMP";
			streamWriter.WriteLine(value.ToString());
			string text = "";
			DataTable dataTable = new DataTable();
			// The loop stops one short of Rows.Count, so the last grid row is never exported.
			for (int num3 = 0; num3 < gridclientes.Rows.Count - 1; num3++)
			{
				text = gridclientes.Rows[num3].Cells["descripcion"].FormattedValue.ToString();
				// Commas in the description become "|" because separa splits on every comma with
				// no quoting; the import does not turn them back into commas.
				text = text.Replace(",", "|");
				value = gridclientes.Rows[num3].Cells["id"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["codigo"].FormattedValue.ToString() + "," + text + "," + gridclientes.Rows[num3].Cells["costo"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["precio1"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["iva"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["tipo"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["marca"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["line_desc"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["sline_desc"].FormattedValue.ToString() + ",";
				dataTable = new DataTable();
				// The grid holds a colour id, and it is turned into the colour name with one query
				// per row; an id that is not found leaves the colour field empty.
				dataTable = milibreria.readdataset("select * from catalogo_colores where usuario='" + milibreria.Usuario + "' and id=" + milibreria.retornaentero(gridclientes.Rows[num3].Cells["color"].FormattedValue.ToString()).ToString(), "catalogo_colores");
				int count = dataTable.Rows.Count;
				if (count > 0)
				{
					value = value + dataTable.Rows[0]["color"].ToString() + ",";
				}
				else
				{
					value = value + ",";
				}
				dataTable.Dispose();
				// The ",,," after size leaves INVENTARIO and ALMACEN empty, so those columns must
				// be filled in before upload_almacen will accept the file.
				value = value + gridclientes.Rows[num3].Cells["size"].FormattedValue.ToString() + ",,," + gridclientes.Rows[num3].Cells["vta2"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["vta1"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["clave"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["minimo"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["maximo"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["unidad"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["claveunidad"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["codesersat"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["tipofactor"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["impuesto"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["ubicacion"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["obsoleto"].FormattedValue.ToString() + "," + gridclientes.Rows[num3].Cells["c_objetoimp"].FormattedValue.ToString();
				streamWriter.WriteLine(value.ToString());
			}
			dataTable.Dispose();
			streamWriter.Close();
			ocupado.Image = Properties.Resources.HAPPY;
			ocupado.Refresh();
			MessageBox.Show("proceso generado ...");
		}

		private void upload_almacen(string myopcion)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string a;
			string text5 = "";
			string text7 = "";
			string text8 = "";
			string text9 = "";
			string text10 = "";
			string text11 = "";
			string text12 = "";
			string text13 = "";
			string text14 = "";
			string a2 = "";
			string text15 = "";
			string text16 = "";
			string text17 = "";
			string text18 = "";
			string text19 = "";
			string text20 = "";
			string text21 = "";
			// Every stock update, insert and INV movement is stamped with the inventory date,
			// converted through checafechamex.
			string fechamex = fechainventario.Text;
			milibreria.checafechamex(fechamex);
			fechamex = milibreria.fechamex;
			string a3 = "";
			string text24 = "";
			string a5 = "";
			string text26 = "c:\\galbelix\\product.csv";
			int num = 0;
			DataTable dataTable = new DataTable();
			DataTable dataTable2 = new DataTable();
			DataTable dataTable3 = new DataTable();
			nolocalizados.Text = "";
			ocupado.Image = Properties.Resources.loader_white;
			ocupado.Refresh();
			// Nothing is changed when the file is missing.
			if (!File.Exists(text26))
			{
				MessageBox.Show("Cuidado no existe el archivo product.csv en el directorio galbelix");
				return;
			}
			using (StreamReader streamReader = new StreamReader(text26))
			{
				string text27;
				while ((text27 = streamReader.ReadLine()) != null)
				{
					// Only the first line is skipped as a header; every later line is read as
					// data.
					if (num < 1)
					{
						num++;
						continue;
					}
					// Each separa call takes the next field off the front of text27, so these
					// calls must stay in the file's column order: ID, code, description, cost,
					// price, VAT, type, brand, line, subline, colour, size, inventory, warehouse.
					text2 = separa(ref text27);
					text = separa(ref text27);
					text4 = separa(ref text27);
					text3 = separa(ref text27);
					text18 = milibreria.retornanumero(separa(ref text27)).ToString();
					text20 = milibreria.retornanumero(separa(ref text27)).ToString();
					text21 = separa(ref text27);
					text5 = separa(ref text27);
					text7 = separa(ref text27);
					text8 = separa(ref text27);
					text9 = separa(ref text27);
					text10 = separa(ref text27);
					text24 = separa(ref text27);
					a3 = separa(ref text27);
					// An empty warehouse stops the whole import at that line, and the lines
					// already processed stay applied.
					if (a3.Length == 0)
					{
						MessageBox.Show("Cuidado en tu archivo " + text26 + " no tienes el almacen donde se asignara el minimo y el maximo");
						ocupado.Image = Properties.Resources.HAPPY;
						ocupado.Refresh();
						return;
					}
					else
					{
						// These fields are read in the order wholesale price, retail price, key,
						// min, max, unit, SAT unit, SAT product, factor, tax; numeric ones go
						// through retornanumero before they are put into SQL.
						a = milibreria.retornanumero(separa(ref text27)).ToString();
						a2 = milibreria.retornanumero(separa(ref text27)).ToString();
						text13 = separa(ref text27);
						text15 = milibreria.retornanumero(separa(ref text27)).ToString();
						text17 = milibreria.retornanumero(separa(ref text27)).ToString();
						a5 = separa(ref text27);
						text16 = separa(ref text27);
						text19 = separa(ref text27);
						text14 = separa(ref text27);
						string text28 = "0" + separa(ref text27);
						dataTable = new DataTable();
						// A brand that is not in the catalogue is created, and the new id from
						// insertaregistroconsecutivo is used as marcanum in an insert.
						text11 = "select * from catalogo_marcas where marca='" + textosql(text5) + "' and usuario='" + milibreria.Usuario + "'";
						dataTable = milibreria.readdataset(text11, "catalogo_marcas");
						if (dataTable.Rows.Count == 0)
						{
							text12 = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + textosql(text5) + "','" + milibreria.Usuario + "')");
						}
						else
						{
							text12 = dataTable.Rows[0]["id"].ToString();
						}
						dataTable.Dispose();
						// When the line exists, the subline name moves into text9 and text8 takes
						// the line id, so the subline is searched only under that line; an unknown
						// subline gives 0.
						text11 = "select * from line where description='" + textosql(text7) + "' and usuario='" + milibreria.Usuario + "'";
						dataTable = milibreria.readdataset(text11, "line");
						if (dataTable.Rows.Count > 0)
						{
							text9 = text8; text8 = dataTable.Rows[0]["id"].ToString();
							text11 = "select * from sline where description='" + textosql(text9) + "' and usuario='" + milibreria.Usuario + "' and idlinea=" + text8;
							dataTable3 = milibreria.readdataset(text11, "sline");
							if (dataTable3.Rows.Count > 0)
							{
								text9 = dataTable3.Rows[0]["id"].ToString();
							}
							else
							{
								text9 = "0";
							}
						}
						string text29 = "";
						// Option "3" matches articles by code and any other option by ID; a row
						// with no matching article is skipped without a message.
						text29 = ((myopcion != "3") ? ("select * from articul where id='" + textosql(text2) + "' and usuario='" + milibreria.Usuario + "'") : ("select * from articul where codigo='" + textosql(text) + "' and usuario='" + milibreria.Usuario + "'"));
						dataTable3 = milibreria.readdataset(text29, "articul");
						if (dataTable3.Rows.Count != 0)
						{
							// Under option "3" the file's ID is replaced by the database ID, so
							// the stock row and the movement point to the article that was found.
							if (myopcion == "3")
							{
								text2 = dataTable3.Rows[0]["id"].ToString();
							}
							text11 = "select * from articul_almacen where idarticul='" + textosql(text2) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + textosql(a3) + "'";
							dataTable2 = milibreria.readdataset(text11, "articul_almacen");
							// When a stock row exists for the article and warehouse it is updated;
							// when it does not, a new one is inserted for any option, and an
							// insert is seen as failed when insertaregistro returns anything other
							// than "OK".
							if (dataTable2.Rows.Count > 0)
							{
								// Options "1" and "3" set the stock, price and cost; any other
								// option changes only the minimum and maximum, and rows that fail
								// to update are listed in nolocalizados.
								if (myopcion == "1" || myopcion == "3")
								{
									if (!milibreria.actualiza("update articul_almacen set existencia=" + milibreria.retornanumero(text24).ToString() + ",fechaultmov='" + fechamex + "',PRECIO1=" + text18 + ",costo=" + milibreria.retornanumero(text3).ToString() + " where idarticul='" + textosql(text2) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + textosql(a3) + "'", "articul_almacen"))
									{
										nolocalizados.Text = nolocalizados.Text + "no actualizado " + text2 + " \n";
									}
								}
								else if (!milibreria.actualiza("update articul_almacen set minimo=" + text15 + ",maximo=" + text17 + " where idarticul='" + textosql(text2) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + textosql(a3) + "'", "articul_almacen"))
								{
									nolocalizados.Text = nolocalizados.Text + "no actualizado " + text2 + " \n";
								}
							}
							else if (milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,fechaultmov,iva,clave,costo) values ('" + textosql(text2) + "','" + textosql(text) + "','" + textosql(text4) + "','" + milibreria.Usuario + "'," + milibreria.retornanumero(text24).ToString() + ",'" + textosql(a3) + "'," + text18 + ",'" + textosql(text5) + "'," + text12 + "," + milibreria.retornaentero(text8).ToString() + "," + milibreria.retornaentero(text9).ToString() + ",'" + fechamex + "'," + text20 + ",'" + textosql(text13) + "'," + milibreria.retornanumero(text3).ToString() + ")") != "OK")
							{
								nolocalizados.Text = nolocalizados.Text + "no inserto " + text + " \n";
								MessageBox.Show("cuidado registro no subio " + text);
							}
							// For options "1" and "3" an INV movement is logged after the update
							// or insert, using the new stock as both quantity and stock and the
							// cost as both cost and average cost, and a returned "0" counts as a
							// failure.
							if ((myopcion == "1" || myopcion == "3") && milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,cost,costprom) values ('" + textosql(text2) + "','" + textosql(text4) + "'," + milibreria.retornanumero(text24).ToString() + ",'" + textosql(a3) + "','" + fechamex + "','INV','" + milibreria.Usuario + "'," + milibreria.retornanumero(text24).ToString() + "," + milibreria.retornanumero(text3).ToString() + "," + milibreria.retornanumero(text3).ToString() + ")") == "0")
							{
								MessageBox.Show("Cuidado el contador movimiento_articul no se almaceno en " + text2);
							}
						}
					}
				}
				dataTable2.Dispose();
				// The final message and the busy image are reached only when the whole file has
				// been read.
				MessageBox.Show("Se termino el proceso, deberas de chequear. ");
				ocupado.Image = Properties.Resources.HAPPY;
				ocupado.Refresh();
			}
		}

		/// <summary>
		/// Splits off one comma-separated field: it returns the text before the first comma and
		/// leaves the rest in line, so "12,ABC,x" gives "12" and leaves "ABC,x".
		/// </summary>
		private string separa(ref string line)
		{
			string result = "";
			string text = line;
			int index = text.IndexOf(",");
			// With no comma left, the whole rest is the last field and line becomes empty, so
			// later calls return empty strings.
			if (index < 0)
			{
				line = "";
				return text;
			}
			result = text.Substring(0, index);
			line = text.Substring(index + 1, text.Length - index - 1);
			return result;
		}

		private void porIDCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
	}
}
