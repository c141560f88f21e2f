using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using ThoughtWorks.QRCode.Codec;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;
using System.Security.Cryptography;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Data.SqlClient;
using Ionic.Zip;
namespace test2
{
    public partial class unidades : Form
    {
        /// <summary>
        /// Builds a PDF list of units for one status, writes it to
        /// c:\EvsaRel\&lt;Usuario&gt;\modo_unidades.pdf and opens it with the program associated
        /// with PDF files.
        /// </summary>
        private void modoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String tipo = "A";
            // Only the seven upper-case letters listed choose a query. Any other text, lower case
            // included, leaves Query empty. The box starts with "A".
            if (milibreria.InputBox("CUIDADO", "el tipo de reporte es? A=Activo, M=mantenimiento, R=Ruta, B=Robo,S=Siniestro, V=Venta, T=Todos", ref tipo, false) == DialogResult.OK)
            {
                String Query = "";
                // Each letter maps to the word stored in activo. "M" is stored as 'Mto', not as
                // the full word.
                switch (tipo)
                {
                    case "A":
                        Query = "select * from unidades where activo='Activo' order by noeconomico";
                        break;
                    case "M":
                        Query = "select * from unidades where activo='Mto' order by noeconomico";
                        break;
                    case "R":
                        Query = "select * from unidades where activo='Ruta' order by noeconomico";
                        break;
                    case "B":
                        Query = "select * from unidades where activo='Robo' order by noeconomico";
                        break;
                    case "S":
                        Query = "select * from unidades where activo='Siniestro' order by noeconomico";
                        break;
                    case "V":
                        Query = "select * from unidades where activo='Venta' order by noeconomico";
                        break;
                    case "T":
                        Query = "select * from unidades order by noeconomico";
                        break;
                }
                DataTable dts = new DataTable();
                dts = milibreria.readdataset(Query, "unidades");

                // Letter page with zero left and right margins, 110 points at the top and 60 at
                // the bottom.
                var document = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 0, 0, 110, 60);
                String ruta = "c:\\EvsaRel";

                if (!System.IO.Directory.Exists(ruta))
                {
                    System.IO.Directory.CreateDirectory(ruta);
                }
                var documento = ruta + "\\" + milibreria.Usuario + "\\modo_unidades.pdf";
                var logo = ruta + milibreria.Usuario + "\\logo.jpg";

                // FileMode.Create makes the file but not its folder, so the per-user folder must
                // exist before the stream is opened.
                if (!System.IO.Directory.Exists(ruta + "\\" + milibreria.Usuario))
                {
                    System.IO.Directory.CreateDirectory(ruta + "\\" + milibreria.Usuario);
                }

                // Create replaces this user's previous report of the same name.
                var output = new System.IO.FileStream(documento, System.IO.FileMode.Create);

                // The writer must be bound to the document before Open, or nothing reaches the
                // stream.
                var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, output);

                var cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Header spanning 3 columns"));

                document.Open();

                iTextSharp.text.pdf.PdfPTable tabla = new iTextSharp.text.pdf.PdfPTable(1);

                tabla.HorizontalAlignment = 0;
                tabla.TotalWidth = 650;
                tabla.LockedWidth = true;

                tabla = new iTextSharp.text.pdf.PdfPTable(1);
                float[] medidaTabla = new float[1];
                medidaTabla[0] = 150;
                // Widths are relative. With one column, 150 simply fills the whole table.
                tabla.SetWidths(medidaTabla);

                milibreria.addCell(tabla, "REPORTE DE UNIDADES", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Fecha Impresion:  " + DateTime.Now.ToShortDateString(), 2, 0, 9, "Izquierda", 0);
                document.Add(tabla);

                // Five equal relative widths: each column gets a fifth of the table width.
                tabla = new iTextSharp.text.pdf.PdfPTable(5);
                medidaTabla = new float[5];
                medidaTabla[0] = 70;
                medidaTabla[1] = 70;
                medidaTabla[2] = 70;
                medidaTabla[3] = 70;
                medidaTabla[4] = 70;
                tabla.SetWidths(medidaTabla);
                milibreria.addCell(tabla, "No. Economico", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Placas", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Tipo", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Activo", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Segmento", 2, 0, 9, "Izquierda", 0);
                // Cells must be added in groups of five. The table wraps every five cells, and
                // iTextSharp leaves out an incomplete last row. These five make a blank row under
                // the header.
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                // One row per unit, in the header's column order. DBNull values print as empty
                // text.
                for (int i = 0; i < dts.Rows.Count; i++)
                {
                    milibreria.addCell(tabla, dts.Rows[i]["noeconomico"].ToString(), 2, 0, 9, "Izquierda", 0);
                    milibreria.addCell(tabla, dts.Rows[i]["Placas"].ToString(), 2, 0, 9, "Izquierda", 0);
                    milibreria.addCell(tabla, dts.Rows[i]["tipo"].ToString(), 2, 0, 9, "Izquierda", 0);
                    milibreria.addCell(tabla, dts.Rows[i]["activo"].ToString(), 2, 0, 9, "Izquierda", 0);
                    milibreria.addCell(tabla, dts.Rows[i]["segmento"].ToString(), 2, 0, 9, "Izquierda", 0);
                }
                // A blank row, then a row with "Total Unidades" and the row count. With no units
                // the table is header, blank row, blank row, then a total of 0.
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "Total Unidades", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, dts.Rows.Count.ToString(), 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                milibreria.addCell(tabla, "", 2, 0, 9, "Izquierda", 0);
                document.Add(tabla);

                // Close ends the PDF and closes the file stream, so the file is complete before
                // the viewer opens it.
                document.Close();
                Process proc = new Process();
                // Opening a file name like this needs UseShellExecute true, the .NET Framework
                // default. Close only frees the handle; the viewer keeps running.
                proc.StartInfo.FileName = documento;
                proc.Start();
                proc.Close();
            }
        }

        /// <summary>
        /// Deletes one pollution verification record after confirmation, logs it in LogFile and
        /// reloads the grid. The busy image and the disabled form appear for every click, even
        /// outside the delete column.
        /// </summary>
        private void gridcontaminantes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string variable;

            ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            // Only clicks in the BorraC column can delete.
            if (e.ColumnIndex == gridcontaminantes.Columns["BorraC"].Index)
            {
                variable = "OK para aceptar borrado";
                // The text typed in the box is ignored; only the OK result matters.
                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el registro? oprime OK o Continuar para eliminrarlo! ", ref variable, false) == DialogResult.OK)
                {
                    string consecutivo;
                    consecutivo = gridcontaminantes.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                    long idConsecutivo;
                    // The id is used only after parsing as an integer, so the delete text holds
                    // nothing but digits and sign. An empty or non-numeric cell deletes and logs
                    // nothing.
                    if (long.TryParse(consecutivo, NumberStyles.Integer, CultureInfo.InvariantCulture, out idConsecutivo))
                    {
                        Application.DoEvents();
                        milibreria.eliminadatos("delete verificacion_contaminantes where consecutivo=" + idConsecutivo.ToString(CultureInfo.InvariantCulture));
                        Application.DoEvents();
                        // Single quotes are doubled so values stay inside their SQL string
                        // literals. In this format, '/' and ':' are replaced by the current
                        // culture's date and time separators.
                        milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + Convert.ToString(milibreria.Usuario).Replace("'", "''") + "','" + Convert.ToString(milibreria.NickUser).Replace("'", "''") + "','" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado reg contaminante " + noeconomico.Text.Replace("'", "''") + "')");
                        MessageBox.Show("Informacion eliminada!!");
                        Application.DoEvents();
                        // Reloads the rows of the same noeconomico so the deleted one disappears.
                        milibreria.llenargrid(gridcontaminantes, "select consecutivo,noeconomico,fecha,vencimiento,nick,nodoc,proxima from verificacion_contaminantes where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                    }
                }
            }
            this.Enabled = true;
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        /// <summary>
        /// Same flow as the pollution grid, for the BorraF column and its own table and log text.
        /// </summary>
        private void gridfisiomecanica_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string variable;

            ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            if (e.ColumnIndex == gridfisiomecanica.Columns["BorraF"].Index)
            {
                variable = "OK para aceptar borrado";
                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el registro? oprime OK o Continuar para eliminrarlo! ", ref variable, false) == DialogResult.OK)
                {
                    string consecutivo;
                    consecutivo = gridfisiomecanica.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                    long idConsecutivo;
                    if (long.TryParse(consecutivo, NumberStyles.Integer, CultureInfo.InvariantCulture, out idConsecutivo))
                    {
                        Application.DoEvents();
                        milibreria.eliminadatos("delete unidades_veificacion_fisica where consecutivo=" + idConsecutivo.ToString(CultureInfo.InvariantCulture));
                        Application.DoEvents();
                        milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + Convert.ToString(milibreria.Usuario).Replace("'", "''") + "','" + Convert.ToString(milibreria.NickUser).Replace("'", "''") + "','" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado reg fisicomecanica " + noeconomico.Text.Replace("'", "''") + "')");
                        MessageBox.Show("Informacion eliminada!!");
                        Application.DoEvents();
                        completafill();
                    }
                }
            }
            this.Enabled = true;
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        private void gridpolizas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            string variable = "OK para aceptar borrado";
            // && short-circuits, so the confirmation box appears only for clicks in the BorrarS
            // column.
            if (e.ColumnIndex == gridpolizas.Columns["BorrarS"].Index && milibreria.InputBox("CUIDADO", "estas seguro de borrar el registro? oprime OK o Continuar para eliminrarlo! ", ref variable, false) == DialogResult.OK)
            {
                string consecutivo;
                consecutivo = gridpolizas.CurrentRow.Cells["consecutivo"].EditedFormattedValue.ToString();
                long idConsecutivo;
                if (long.TryParse(consecutivo, NumberStyles.Integer, CultureInfo.InvariantCulture, out idConsecutivo))
                {
                    Application.DoEvents();
                    milibreria.eliminadatos("delete poliza_seguro where consecutivo=" + idConsecutivo.ToString(CultureInfo.InvariantCulture));
                    Application.DoEvents();
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + Convert.ToString(milibreria.Usuario).Replace("'", "''") + "','" + Convert.ToString(milibreria.NickUser).Replace("'", "''") + "','" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado seguro " + noeconomico.Text.Replace("'", "''") + "')");
                    MessageBox.Show("Informacion eliminada!!");
                    Application.DoEvents();
                    milibreria.llenargrid(gridpolizas, "select * from poliza_seguro where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                }
            }
            this.Enabled = true;
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
        /// <summary>
        /// Runs through to the end because it has no await, so a Task wrapping it finishes only
        /// after guardaexcel returns. Adding an await here would let that Task end before the file
        /// is written.
        /// </summary>
        public async void POPExcel()
        {
            // The path must match the one button12_Click opens.
            milibreria.guardaexcel("select * from unidades order by noeconomico", "c:\\EvsaRel\\unidades.xls", "unidades", "1", "Lista Unidades");
        }

        /// <summary>
        /// Stretches ocupado over the form with the clock image. cierras puts back the small 37x33
        /// icon at 13,32.
        /// </summary>
        private void muestra()
        {
            ocupado.Image = global::test2.Properties.Resources.clock;
            ocupado.Size = new System.Drawing.Size(1449, 718);
            ocupado.Location = new System.Drawing.Point(64, 57);
            ocupado.Refresh();
        }
        private void cierras()
        {
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Size = new System.Drawing.Size(37, 33);
            ocupado.Location = new System.Drawing.Point(13, 32);
            ocupado.Refresh();
        }

        /// <summary>
        /// The export runs on a pool thread so the form keeps painting. The await resumes on the UI
        /// thread, which cierras needs.
        /// </summary>
        private async void button12_Click(object sender, EventArgs e)
        {
            muestra();
            Task otask = new Task(POPExcel);
            otask.Start();
            await otask;
            cierras();
            Process proc = new Process();
            proc.StartInfo.FileName = "c:\\EvsaRel\\unidades.xls";
            proc.Start();
            proc.Close();
        }
        /// <summary>
        /// Row 1 of the sheet gets the titles and grid row n goes to sheet row n + 2. For example,
        /// grid row 3 lands on sheet row 5.
        /// </summary>
        private void ExportarDataGridViewExcel(DataGridView grd, ArrayList titulo, int cantidad)
        {
            SaveFileDialog SaveFileDialog = new SaveFileDialog();
            SaveFileDialog.Filter = "Excel (*.xls)|*.xls";
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application aplicacion;
                Excel.Workbook libros_trabajo;
                Excel.Worksheet hoja_trabajo;
                aplicacion = new Excel.Application();
                libros_trabajo = aplicacion.Workbooks.Add();
                hoja_trabajo = (Excel.Worksheet)libros_trabajo.Worksheets.get_Item(1);

                // Count - 1 leaves out the grid's last row, which is the empty new-row line when
                // users may add rows. A grid with a single row exports nothing, not even the
                // titles.
                for (int Rows = 0; Rows < grd.Rows.Count - 1; Rows++)
                {
                    if (Rows == 0)
                    {
                        for (int i = 0; i < cantidad; i++)
                        {
                            // titulo must hold at least cantidad items, or the ArrayList indexer
                            // throws.
                            hoja_trabajo.Cells[1, i + 1] = titulo[i];

                        }
                        for (int Columns = 0; Columns < grd.Columns.Count; Columns++)
                        {
                            // A cell whose Value is null throws here.
                            hoja_trabajo.Cells[2, Columns + 1] = grd.Rows[Rows].Cells[Columns].Value.ToString();
                        }
                    }
                    else
                    {
                        for (int Columns = 0; Columns < grd.Columns.Count; Columns++)
                        {
                            hoja_trabajo.Cells[Rows + 2, Columns + 1] = grd.Rows[Rows].Cells[Columns].Value.ToString();
                        }
                    }
                }

                // xlWorkbookNormal saves in the binary format that matches the .xls filter.
                libros_trabajo.SaveAs(SaveFileDialog.FileName, Excel.XlFileFormat.xlWorkbookNormal, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                libros_trabajo.Close(true, Type.Missing, Type.Missing);
                aplicacion.Quit();

            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            milibreria.mensajeerror("Mensaje", "El campo de combustible se usa tambien para la aplicacion de android al cargar combustible y no salgan los remolques en la aplicacion");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "verificacion");
            // Reloads the files of this VIN tagged 'verificacion', the same tag given to arriba.
            milibreria.llenargrid(gridverifica, "select * from archivos where vinnumber='" + vin.Text.Replace("'", "''") + "' and tipo_doc='verificacion'");
        }
    }
}
