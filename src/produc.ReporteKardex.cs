/*
 * Builds kardex-style reports of inventory movements for the warehouse typed in the finder box,
 * over the dates in fechainventario and fechafinal, and delivers them as a PDF, an Excel workbook
 * or a CSV file. The menu handlers ask for an article code with InputBox, resolve it to an articul
 * id owned by the current Usuario, check that movements exist, and then call reportekardex or
 * generaexcel with that id; an empty id means every article. Each report reads movimiento_articul
 * ordered by idarticul, fecha and consecutivo. For each movement it then looks up the matching
 * articul row and, when provocliente is positive, the nom_empleados row, to fill extra columns.
 * While a long report runs, the ocupado picture box shows a loader image, and it is set back to
 * another image when the report finishes.
 */
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace test2
{
    public partial class produc : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the movements of one article, or of all articles when codigoaimprimir is empty,
        /// into a single PDF table and opens it with the program the shell associates with PDF
        /// files. Movements whose article is missing, or whose tipo contains SERVICIO in any letter
        /// case, produce no row.
        /// </summary>
        private void reportekardex(string codigoaimprimir, string modosde)
        {
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = new DataTable();
            string text = this.fechainventario.Text;
            string text2 = this.fechafinal.Text;
            // The converted date is read back from fechamex right after each checafechamex call,
            // so each call must come directly before its read or the two dates would be swapped or
            // stale.
            this.milibreria.checafechamex(text);
            text = this.milibreria.fechamex;
            this.milibreria.checafechamex(text2);
            text2 = this.milibreria.fechamex;
            // Lets the form repaint before the query blocks the UI thread.
            Application.DoEvents();
            // Both branches double single quotes in the dates and the warehouse text so they stay
            // inside the SQL string literals. The id branch appends codigoaimprimir unquoted, so
            // callers pass a bare numeric id (the shown caller passes articul.id).
            if (codigoaimprimir == "")
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen='",
                    this.finder.Text.Replace("'", "''"),
                    "' and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            else
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen='",
                    this.finder.Text.Replace("'", "''"),
                    "' and idarticul=",
                    codigoaimprimir,
                    " and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            // Returning here happens before any file is opened, so a previous report file on disk
            // is left as it was.
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible con las fechas solicitadas...");
                dataTable.Dispose();
                return;
            }
            // Letter-size page with 2-point margins on every side.
            Document document = new Document(PageSize.Letter, 2f, 2f, 2f, 2f);
            // Formatting 9999 with "000000" gives "009999", so every run writes
            // directorio\Kardex009999.pdf and overwrites the previous report.
            string text3 = directorio + "\\Kardex" + string.Format("{0:000000}", 9999) + ".pdf";
            string text4 = directorio + "\\logo.jpg";
            string text5 = directorio + "\\Kardex" + string.Format("{0:000000}", 9999) + ".jpg";
            // FileMode.Create makes the file but not its folder, so the folder is created first.
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            // GetInstance throws when the file cannot be created, for example while it is locked
            // by a viewer; the method then reports it and returns before document.Open, so nothing
            // is written.
            try
            {
                PdfWriter.GetInstance(document, new FileStream(text3, FileMode.Create));
            }
            catch (Exception)
            {
                MessageBox.Show("Es posible el reporte este abierto");
                dataTable.Dispose();
                return;
            }
            new PdfPCell(new Phrase("Header spanning 3 columns"));
            document.Open();
            PdfPTable pdfPTable = new PdfPTable(1);
            pdfPTable.HorizontalAlignment = 0;
            pdfPTable.TotalWidth = 850f;
            pdfPTable.LockedWidth = true;
            // Title block of one 850-wide column. The heading shows the raw text of the date boxes
            // rather than the converted values used in the query.
            pdfPTable = new PdfPTable(1);
            float[] widths = new float[]
            {
                850f
            };
            pdfPTable.SetWidths(widths);
            this.milibreria.addCell(pdfPTable, "KARDEX del " + this.fechainventario.Text + " al " + this.fechafinal.Text, 2, 1, 12, "Izquierda", 1);
            this.milibreria.addCell(pdfPTable, this.milibreria.EmpresaEnUso, 2, 0, 9, "Izquierda", 2);
            // Print date uses day-month-year with dashes.
            this.milibreria.addCell(pdfPTable, "Feche Impresion " + string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 1, 7, "Izquierda", 1);
            document.Add(pdfPTable);
            // Nine-column detail table. PdfPTable fills cells left to right and starts a new row
            // every nine cells, so the header and every data row must add exactly nine cells or
            // all later rows shift. The relative widths sum to 380, so DESCRIPCION gets 100/380,
            // about 26% of the width.
            pdfPTable = new PdfPTable(9);
            float[] widths2 = new float[]
            {
                40f,
                30f,
                40f,
                100f,
                40f,
                40f,
                40f,
                40f,
                10f
            };
            pdfPTable.SetWidths(widths2);
            this.milibreria.addCell(pdfPTable, "ALMACEN", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "ID", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "CODIGO", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "DESCRIPCION", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "MOV", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "CANTIDAD", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "FECHA", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "EXISTENCIA", 2, 0, 7, "Izquierda", 0);
            this.milibreria.addCell(pdfPTable, "A", 2, 0, 7, "Izquierda", 0);
            string text6 = "";
            double num = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            double num8 = 0.0;
            double num9 = 0.0;
            double num10 = 0.0;
            double num11 = 0.0;
            double num12 = 0.0;
            double num13 = 0.0;
            double num14 = 0.0;
            double num15 = 0.0;
            int count = dataTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // retornaentero turns the stored idarticul into an integer before it goes into the
                // SQL. The condition then drops rows whose article no longer exists as well as
                // service-type articles.
                dataTable2 = this.milibreria.readdataset("select * from articul where id=" + this.milibreria.retornaentero(dataTable.Rows[i]["idarticul"].ToString()).ToString(), "articul");
                if (dataTable2.Rows.Count > 0 && !dataTable2.Rows[0]["tipo"].ToString().ToUpper().Contains("SERVICIO"))
                {
                    this.milibreria.addCell(pdfPTable, dataTable.Rows[i]["almacen"].ToString(), 2, 0, 7, "Izquierda", 1);
                    this.milibreria.addCell(pdfPTable, dataTable.Rows[i]["idarticul"].ToString(), 2, 0, 7, "Izquierda", 1);
                    Application.DoEvents();
                    dataTable2 = this.milibreria.readdataset("select * from articul where id=" + this.milibreria.retornaentero(dataTable.Rows[i]["idarticul"].ToString()).ToString(), "articul");
                    // A blank cell is added when no article is found, which keeps the row at nine
                    // cells.
                    if (dataTable2.Rows.Count > 0)
                    {
                        this.milibreria.addCell(pdfPTable, dataTable2.Rows[0]["codigo"].ToString(), 2, 0, 7, "Izquierda", 1);
                    }
                    else
                    {
                        this.milibreria.addCell(pdfPTable, "", 2, 0, 7, "Izquierda", 1);
                    }
                    this.milibreria.addCell(pdfPTable, dataTable.Rows[i]["descripcion"].ToString(), 2, 0, 7, "Izquierda", 1);
                    this.milibreria.addCell(pdfPTable, dataTable.Rows[i]["movi"].ToString(), 2, 0, 7, "Izquierda", 1);
                    // The "{0:n}" format prints group separators and two decimals in the current
                    // culture, so 1234.5 becomes "1,234.50" under an en-US culture.
                    num8 = this.milibreria.retornanumero(dataTable.Rows[i]["cantidad"].ToString());
                    num14 = num8;
                    this.milibreria.addCell(pdfPTable, string.Format("{0:n}", num8), 2, 0, 7, "Derecha", 1);
                    // existencia is printed as stored on the movement row (the stock after that
                    // movement); it is not recomputed from the cantidad values.
                    num8 = this.milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString());
                    // Keeps the first ten characters of the date text, which is the date part when
                    // the value prints as a ten-character day/month/year followed by a time. A
                    // shorter string makes Substring throw ArgumentOutOfRangeException.
                    text6 = dataTable.Rows[i]["fecha"].ToString().Substring(0, 10);
                    this.milibreria.addCell(pdfPTable, text6, 2, 0, 7, "Izquierda", 1);
                    this.milibreria.addCell(pdfPTable, string.Format("{0:n}", num8), 2, 0, 7, "Izquierda", 1);
                    num12 = num2;
                    num2 = Math.Round(num2, 2);
                    string text7 = string.Format("{0:n}", Math.Round(num2, 2).ToString());
                    // The ninth column "A" gets the employee name when provocliente is positive
                    // and found in nom_empleados. Every branch adds exactly one cell, so the row
                    // stays at nine cells.
                    if (this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()) > 0)
                    {
                        Application.DoEvents();
                        dataTable2 = this.milibreria.readdataset("select * from nom_empleados where num_empleado=" + this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()).ToString(), "nom_empleados");
                        if (dataTable2.Rows.Count > 0)
                        {
                            this.milibreria.addCell(pdfPTable, dataTable2.Rows[0]["nombre"].ToString(), 2, 0, 7, "Izquierda", 1);
                        }
                        else
                        {
                            this.milibreria.addCell(pdfPTable, "", 2, 0, 7, "Izquierda", 1);
                        }
                    }
                    else
                    {
                        this.milibreria.addCell(pdfPTable, "", 2, 0, 7, "Izquierda", 1);
                    }
                    num15 += 1.0;
                }
            }
            dataTable2.Dispose();
            // The whole detail table is added once, after the loop. Close then finishes the PDF
            // and releases the FileStream, which must happen before the file is opened below.
            document.Add(pdfPTable);
            document.Close();
            // Starting the PDF path lets the shell open it with the associated viewer; Close only
            // releases this Process object and does not close the viewer.
            Process process = new Process();
            process.StartInfo.FileName = text3;
            process.Start();
            process.Close();
        }
        private void kardexToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows the stock row of one exact article code in gridalmacen for the current user and
        /// warehouse, in read-only mode, and hides gridinvent. The join conditions sit in the ON
        /// clause, which for an inner join filters the same way a WHERE clause would.
        /// </summary>
        private void buscarXCodigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = "";
            // Cancel or an empty answer leaves the grids untouched.
            if (this.milibreria.InputBox("Codigo", "Favor de escribir el codigo a buscar", ref text, false) == DialogResult.OK && text != "")
            {
                this.milibreria.llenargrid(this.gridalmacen, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.costo,articul_almacen.existencia,articul.unidad,articul_almacen.almacen,articul_almacen.precio1,articul_almacen.iva from articul_almacen inner join articul on articul_almacen.usuario='" + this.milibreria.Usuario + "' and articul_almacen.almacen='" + this.finder.Text.Replace("'", "''") + "' and articul_almacen.idarticul=articul.id and articul.codigo='" + text.Replace("'", "''") + "'");
                this.groupBox5.Text = "Informacion solo para ver, no capturable";
                this.gridalmacen.Enabled = true;
                this.gridinvent.Visible = false;
            }
        }


        private void kardexUnCodigoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resolves a typed code to its articul id for the current user and makes the PDF kardex of
        /// that one article.
        /// </summary>
        private void pdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string inputText = "";
            if (this.milibreria.InputBox("Codigo", "Favor de escribir el codigo a buscar", ref inputText, false) == DialogResult.OK && inputText != "")
            {
                DataTable dataTable = new DataTable();
                DataTable dataTable2 = new DataTable();
                // Codes are matched exactly and only among the current user's articles; the quotes
                // in the typed code are doubled for the literal.
                dataTable2 = this.milibreria.readdataset("select * from articul where codigo='" + inputText.Replace("'", "''") + "' and usuario='" + this.milibreria.Usuario + "'", "articul");
                if (dataTable2.Rows.Count == 0)
                {
                    MessageBox.Show("no existe ese codigo");
                    return;
                }
                Application.DoEvents();
                // This pre-check filters only by warehouse and article, not by date. The
                // date-filtered query inside reportekardex can still find nothing and show its own
                // message.
                dataTable = this.milibreria.readdataset("select * from movimiento_articul where almacen='" + this.finder.Text.Replace("'", "''") + "' and idarticul=" + dataTable2.Rows[0]["id"].ToString(), "movimiento_articul");
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("No existe ese codigo con esas fechas.");
                    return;
                }
                // Passes the numeric id as text, which reportekardex appends unquoted to its SQL.
                this.reportekardex(dataTable2.Rows[0]["id"].ToString(), "");
            }
        }

        /// <summary>
        /// Same lookup as the PDF handler, then exports that article's movements to Excel.
        /// </summary>
        private void excelToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            string inputText = "";
            if (this.milibreria.InputBox("Codigo", "Favor de escribir el codigo a buscar", ref inputText, false) == DialogResult.OK && inputText != "")
            {
                DataTable dataTable = new DataTable();
                DataTable dataTable2 = new DataTable();
                dataTable2 = this.milibreria.readdataset("select * from articul where codigo='" + inputText.Replace("'", "''") + "' and usuario='" + this.milibreria.Usuario + "'", "articul");
                if (dataTable2.Rows.Count == 0)
                {
                    MessageBox.Show("no existe ese codigo");
                    return;
                }
                dataTable = this.milibreria.readdataset("select * from movimiento_articul where almacen='" + this.finder.Text.Replace("'", "''") + "' and idarticul=" + dataTable2.Rows[0]["id"].ToString(), "movimiento_articul");
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("No existe ese codigo ");
                    return;
                }
                // The idarticul of the first movement equals the articul id used in the query
                // above, so this is the same id the PDF path passes.
                this.generaexcel(dataTable.Rows[0]["idarticul"].ToString(), "");
            }
        }
        /// <summary>
        /// All-article PDF. Refresh forces the loader image to paint now, because reportekardex
        /// blocks the UI thread until it returns.
        /// </summary>
        private void pDFToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            this.reportekardex("", "");
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }

        /// <summary>
        /// Sends movements to a new visible Excel workbook, one worksheet row per movement starting
        /// at row 4. The three ifs below run in sequence, and a later match replaces the table from
        /// an earlier one. An empty code and "personal" run the same all-article query, a positive
        /// number runs the single-article query, and a value that matches none leaves the table
        /// empty and ends at the "no data" message.
        /// </summary>
        private void generaexcel(string codigoaimprimir, string modos)
        {
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = new DataTable();
            string text = this.fechainventario.Text;
            string text2 = this.fechafinal.Text;
            this.milibreria.checafechamex(text);
            text = this.milibreria.fechamex;
            this.milibreria.checafechamex(text2);
            text2 = this.milibreria.fechamex;
            // Upper-cased with quotes doubled, then used inside LIKE '%...%', so the warehouse is
            // matched by substring. For example, "A1" also matches "A10" and "BA1".
            string text3 = this.finder.Text.ToUpper().Replace("'", "''");
            if (codigoaimprimir == "")
            {
                // len(idarticul)>0 leaves out movements with no article id.
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen like '%",
                    text3,
                    "%' and len(idarticul)>0 and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (this.milibreria.retornanumero(codigoaimprimir) > 0.0)
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen like '%",
                    text3,
                    "%' and idarticul=",
                    codigoaimprimir,
                    " and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (codigoaimprimir == "personal")
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen like '%",
                    text3,
                    "%' and len(idarticul)>0 and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible...");
                dataTable.Dispose();
                return;
            }
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            // Excel is made visible before any rows are written, so the user sees the sheet fill
            // in. The workbook is left open for the user to save.
            Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
            object missing = Type.Missing;
            application.Visible = true;
            Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add(missing);
            Microsoft.Office.Interop.Excel.Worksheet worksheet;
            try
            {
                worksheet = new Microsoft.Office.Interop.Excel.Worksheet();
            }
            catch (Exception)
            {
                MessageBox.Show("cuidado existio un problema al crear la hoja de excel, verifica si tienes permisos o quiza tienes actividades de excel en el task manager que no estan trabajando!, eliminalas o cierralas");
            }
            // The sheet actually written is the one added to the new workbook here.
            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets.Add(missing, missing, missing, missing);
            string str = "Kardex de Articulos para Inventarios. " + this.milibreria.Usuario;
            // Titles go in column 4 of rows 1 and 2, with the converted dates; column headings go
            // in row 3 and data starts at row 4.
            worksheet.Cells[1, 4] = "Kardex de Articulos para Inventarios. " + this.milibreria.Usuario;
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
            worksheet.Cells[3, 13] = "A";
            worksheet.Cells[3, 15] = "Departamento";
            worksheet.Cells[3, 14] = "Costeo";
            string str2 = "";
            string str3 = "";
            string text4 = "0";
            string text5 = "0";
            int num = 4;
            int num2 = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The target row is num + i, tied to the movement's position. A movement that
                // writes nothing therefore leaves an empty line, and the rows that are written
                // stay aligned with their source index.
                dataTable2 = this.milibreria.readdataset("select * from articul where id=" + this.milibreria.retornaentero(dataTable.Rows[i]["idarticul"].ToString()).ToString(), "articul");
                if (dataTable2.Rows.Count == 0)
                {
                    // When the article row is gone, only the id and a notice are written, in
                    // columns 1 and 2.
                    worksheet.Cells[num + i, 1] = dataTable.Rows[i]["idarticul"].ToString();
                    worksheet.Cells[num + i, 2] = "El Articulo fue Eliminado por algun usuario!";
                }
                else
                {
                    // Only articles whose tipo contains PRODUCTO, in any case, get a full row. The
                    // PDF report instead excludes SERVICIO, so the two reports can list different
                    // movements.
                    if (dataTable2.Rows[0]["tipo"].ToString().ToUpper().Contains("PRODUCTO"))
                    {
                        if (dataTable2.Rows.Count > 0)
                        {
                            str3 = dataTable2.Rows[0]["codigo"].ToString();
                        }
                        else
                        {
                            str3 = "NA";
                        }
                        string text6;
                        string text7;
                        if (dataTable2.Rows.Count > 0)
                        {
                            // costprom times existencia gives the stock value after the movement;
                            // for example, costprom 12.5 and existencia 4 give "50".
                            text5 = dataTable.Rows[i]["costprom"].ToString();
                            text6 = (this.milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * this.milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
                        }
                        else
                        {
                            text5 = "0";
                            text6 = "0";
                        }
                        if (modos == "personal" && this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()) > 0)
                        {
                            DataTable dataTable3 = this.milibreria.readdataset("select * from nom_empleados where num_empleado=" + this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()).ToString(), "nom_empleados");
                            if (dataTable3.Rows.Count > 0)
                            {
                                str2 = dataTable3.Rows[0]["nombre"].ToString();
                                text7 = dataTable3.Rows[0]["departamento"].ToString();
                            }
                            else
                            {
                                str2 = "";
                                text7 = "";
                            }
                        }
                        str = string.Concat(new string[]
                        {
                            dataTable.Rows[i]["idarticul"].ToString(),
                            ",",
                            dataTable.Rows[i]["consecutivo"].ToString(),
                            ",",
                            dataTable.Rows[i]["almacen"].ToString(),
                            ",",
                            dataTable2.Rows[0]["clave"].ToString(),
                            ",",
                            str3,
                            ",",
                            dataTable.Rows[i]["descripcion"].ToString(),
                            ",",
                            dataTable.Rows[i]["movi"].ToString(),
                            ",",
                            dataTable.Rows[i]["cantidad"].ToString(),
                            ",",
                            string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString())),
                            ",",
                            dataTable.Rows[i]["existencia"].ToString(),
                            ",",
                            text5,
                            ",'',,",
                            str2,
                            ",",
                            text6
                        });
                        // Columns 1 to 10 follow the headings written in row 3: ids, warehouse,
                        // clave, codigo, description, movement, quantity, formatted date and
                        // stock.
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
                        // Convert.ToDateTime parses the stored date text with the current culture
                        // and reprints it as day-month-year; text that does not parse throws
                        // FormatException.
                        worksheet.Cells[num + i, 9] = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString()));
                        worksheet.Cells[num + i, 10] = dataTable.Rows[i]["existencia"].ToString();
                        if (dataTable2.Rows.Count > 0)
                        {
                            // Column 11 gets costprom and column 14 (Costeo) gets the same product
                            // as above; column 12 (Subtotal) receives no value in this branch.
                            worksheet.Cells[num + i, 11] = dataTable.Rows[i]["costprom"].ToString();
                            worksheet.Cells[num + i, 14] = (this.milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * this.milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
                        }
                        else
                        {
                            worksheet.Cells[num + i, 11] = 0;
                            worksheet.Cells[num + i, 14] = 0;
                        }
                        // Employee name and department fill columns 13 and 15 only when modos is
                        // "personal"; the shown callers pass an empty modos, so those columns stay
                        // blank for them.
                        if (modos == "personal" && this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()) > 0)
                        {
                            dataTable2 = this.milibreria.readdataset("select * from nom_empleados where num_empleado=" + this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()).ToString(), "nom_empleados");
                            if (dataTable2.Rows.Count > 0)
                            {
                                worksheet.Cells[num + i, 13] = dataTable2.Rows[0]["nombre"].ToString();
                                worksheet.Cells[num + i, 15] = dataTable2.Rows[0]["departamento"].ToString();
                            }
                            else
                            {
                                worksheet.Cells[num + i, 12] = "";
                            }
                        }
                        num2 = num + i;
                    }
                }
            }
            // The loader image is replaced only after the last row is written, because the loop
            // runs on the UI thread.
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }
        /// <summary>
        /// Same movement selection as generaexcel, but with an exact warehouse match. It writes
        /// comma-separated lines to a fixed file path and opens that file with the shell.
        /// </summary>
        private void generaexcelcsv(string codigoaimprimir, string modos)
        {
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = new DataTable();
            string text = this.fechainventario.Text;
            string text2 = this.fechafinal.Text;
            this.milibreria.checafechamex(text);
            text = this.milibreria.fechamex;
            this.milibreria.checafechamex(text2);
            text2 = this.milibreria.fechamex;
            if (codigoaimprimir == "")
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen='",
                    this.finder.Text.Replace("'", "''"),
                    "' and len(idarticul)>0 and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (this.milibreria.retornanumero(codigoaimprimir) > 0.0)
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen='",
                    this.finder.Text.Replace("'", "''"),
                    "' and idarticul=",
                    codigoaimprimir,
                    " and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (codigoaimprimir == "personal")
            {
                dataTable = this.milibreria.readdataset(string.Concat(new string[]
                {
                    "select * from movimiento_articul where fecha>='",
                    text.Replace("'", "''"),
                    "' and fecha<='",
                    text2.Replace("'", "''"),
                    "' and almacen='",
                    this.finder.Text.Replace("'", "''"),
                    "' and len(idarticul)>0 and usuario='",
                    this.milibreria.Usuario,
                    "' order by idarticul,fecha,consecutivo"
                }), "movimiento_articul");
            }
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible...");
                dataTable.Dispose();
                return;
            }
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            // File.CreateText overwrites an existing file but does not create the folder, so the
            // folder must already exist.
            StreamWriter streamWriter = File.CreateText("c:\\galbelix\\kardexuni.csv");
            string value = "Kardex de Articulos para Inventarios. " + this.milibreria.Usuario;
            streamWriter.WriteLine(value.ToString());
            value = "Reporte del " + text + " al " + text2;
            streamWriter.WriteLine(value.ToString());
            // Three leading lines (title, date range, column names), then one line per written
            // movement. Unlike the worksheet, skipped movements leave no blank line here.
            value = "ID Articul,ID Kardex,Almacen,Clave,Codigo,Descripcion,Mov,Cantidad,Fecha,Existencia,Costo,Subtotal,A,Departamento,Costeo";
            streamWriter.WriteLine(value.ToString());
            string text3 = "";
            string text4 = "";
            string text5 = "0";
            string text6 = "0";
            int num = 4;
            int num2 = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                dataTable2 = this.milibreria.readdataset("select * from articul where id=" + this.milibreria.retornaentero(dataTable.Rows[i]["idarticul"].ToString()).ToString(), "articul");
                if (dataTable2.Rows.Count == 0)
                {
                    // A deleted article becomes a two-field line: the id followed by the notice.
                    value = dataTable.Rows[i]["idarticul"].ToString();
                    streamWriter.Write(value.ToString() + ",");
                    value = "El Articulo fue Eliminado por algun usuario!";
                    streamWriter.WriteLine(value.ToString());
                }
                else
                {
                    // As in the Excel export, only PRODUCTO articles get a data line.
                    if (dataTable2.Rows[0]["tipo"].ToString().ToUpper().Contains("PRODUCTO"))
                    {
                        if (dataTable2.Rows.Count > 0)
                        {
                            text4 = dataTable2.Rows[0]["codigo"].ToString();
                        }
                        else
                        {
                            text4 = "NA";
                        }
                        string text7;
                        string text8;
                        if (dataTable2.Rows.Count > 0)
                        {
                            text6 = dataTable.Rows[i]["costprom"].ToString();
                            text7 = (this.milibreria.retornanumero(dataTable.Rows[i]["costprom"].ToString()) * this.milibreria.retornanumero(dataTable.Rows[i]["existencia"].ToString())).ToString();
                        }
                        else
                        {
                            text6 = "0";
                            text7 = "0";
                        }
                        if (modos == "personal" && this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()) > 0)
                        {
                            DataTable dataTable3 = this.milibreria.readdataset("select * from nom_empleados where num_empleado=" + this.milibreria.retornaentero(dataTable.Rows[i]["provocliente"].ToString()).ToString(), "nom_empleados");
                            if (dataTable3.Rows.Count > 0)
                            {
                                text3 = dataTable3.Rows[0]["nombre"].ToString();
                                text8 = dataTable3.Rows[0]["departamento"].ToString();
                            }
                            else
                            {
                                text3 = "";
                                text8 = "";
                            }
                        }
                        // Field order after costprom: field 12 is two single quotes, field 13 is
                        // empty, field 14 is the employee name (empty unless modos is "personal"
                        // and the employee is found), and field 15 is costprom times existencia. A
                        // text field that contains a comma splits into extra fields.
                        value = string.Concat(new string[]
                        {
                            dataTable.Rows[i]["idarticul"].ToString(),
                            ",",
                            dataTable.Rows[i]["consecutivo"].ToString(),
                            ",",
                            dataTable.Rows[i]["almacen"].ToString(),
                            ",",
                            dataTable2.Rows[0]["clave"].ToString(),
                            ",",
                            text4,
                            ",",
                            dataTable.Rows[i]["descripcion"].ToString(),
                            ",",
                            dataTable.Rows[i]["movi"].ToString(),
                            ",",
                            dataTable.Rows[i]["cantidad"].ToString(),
                            ",",
                            string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dataTable.Rows[i]["fecha"].ToString())),
                            ",",
                            dataTable.Rows[i]["existencia"].ToString(),
                            ",",
                            text6,
                            ",'',,",
                            text3,
                            ",",
                            text7
                        });
                        streamWriter.WriteLine(value.ToString());
                    }
                }
            }
            // Flushing and closing before launching makes sure the program that opens the file
            // sees every line and no lock from this writer.
            streamWriter.Flush();
            streamWriter.Close();
            Process process = new Process();
            process.StartInfo.FileName = "c:\\galbelix\\kardexuni.csv";
            process.Start();
            process.Close();
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }
        private void eXCELToolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lists every articul_almacen row of the current warehouse and user, ordered by codigo, in
        /// a new visible Excel sheet, with a Total row holding the row count.
        /// </summary>
        private void articulosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataTable dataTable = new DataTable();
            dataTable = this.milibreria.readdataset("select * from articul_almacen where almacen='" + this.finder.Text.Replace("'", "''") + "' and usuario='" + this.milibreria.Usuario + "' order by codigo", "articul_almacen");
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible...");
                dataTable.Dispose();
                return;
            }
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
            object missing = Type.Missing;
            application.Visible = true;
            Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add(missing);
            Microsoft.Office.Interop.Excel.Worksheet worksheet;
            worksheet = ((Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets.Add(missing, missing, missing, missing));
            worksheet.Cells[1, 4] = "Articulos Existentes " + this.milibreria.Usuario + " del Almacen " + this.finder.Text;
            worksheet.Cells[3, 1] = "Almacen";
            worksheet.Cells[3, 2] = "ID";
            worksheet.Cells[3, 3] = "Codigo";
            worksheet.Cells[3, 4] = "Descripcion";
            worksheet.Cells[3, 5] = "Existencia";
            worksheet.Cells[3, 6] = "Costo";
            worksheet.Cells[3, 7] = "Precio";
            int num = 4;
            int num2 = 0;
            // Data rows start at row 4, under headings in row 3.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                worksheet.Cells[num + i, 1] = dataTable.Rows[i]["almacen"].ToString();
                worksheet.Cells[num + i, 2] = dataTable.Rows[i]["idarticul"].ToString();
                worksheet.Cells[num + i, 3] = dataTable.Rows[i]["codigo"].ToString();
                worksheet.Cells[num + i, 4] = dataTable.Rows[i]["descripcion"].ToString();
                worksheet.Cells[num + i, 5] = dataTable.Rows[i]["existencia"].ToString();
                // Cost and price go through retornanumero before being written, while existencia
                // is written as stored.
                worksheet.Cells[num + i, 6] = this.milibreria.retornanumero(dataTable.Rows[i]["costo"].ToString()).ToString();
                worksheet.Cells[num + i, 7] = this.milibreria.retornanumero(dataTable.Rows[i]["precio1"].ToString()).ToString();
                num2 = num + i;
            }
            // num2 holds the last data row; the empty-table check above guarantees at least one
            // pass, so for 3 rows the data fill rows 4 to 6 and "Total" with 3 lands on row 7.
            num2++;
            worksheet.Cells[num2, 1] = "Total";
            worksheet.Cells[num2, 2] = dataTable.Rows.Count;
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }

        /// <summary>
        /// Only hides groupBox3; nothing inside it is reset.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            this.groupBox3.Visible = false;
        }
        private void emailToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void transferenciaPersonalToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
