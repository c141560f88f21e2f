/*
 * Menu handlers of the ctrlftp form that search, import and export invoice records kept in the
 * filesxml table. The two search handlers build a query and fill the directo grid through
 * milibreria.llenargrid, then recompute totals with calcula_RE. The cancellation import reads an
 * Excel sheet through Office Interop, reloads the auditoria_cancelados table and marks each
 * matching filesxml row with modo 'C'. The income and export handlers follow one pattern: set
 * shared form fields, call muestra, run a worker method as a Task, call cierras, and bind the
 * tables that the worker filled.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace test2
{
    public partial class ctrlftp : Form
    {
        /// <summary>
        /// Lists filesxml rows whose proveedor_cliente contains the typed text and whose fechafac
        /// lies between fechini and fechfin, both ends included. Single quotes in the input are
        /// doubled before it goes into the SQL text, so ACME'S becomes like '%ACME''S%'.
        /// </summary>
        private void porProveedorToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            string resp = "";
            if (milibreria.InputBox("Nombre o Razon Social", "Escribe el texto a buscar!", ref resp, false) == DialogResult.OK)
            {
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                string mifecha;
                mifecha = fechini.Text;
                // checafechamex returns its result in milibreria.fechamex rather than as a return
                // value, so the field is copied right after each call; converting the second date
                // overwrites it.
                milibreria.checafechamex(mifecha);
                mifecha = milibreria.fechamex;
                string mifecha2;
                mifecha2 = fechfin.Text;
                milibreria.checafechamex(mifecha2);
                mifecha2 = milibreria.fechamex;
                milibreria.llenargrid(directo, "select id,proveedor_cliente,cheque,factura,serie,fechafac,monto,nombrefile,tipo,ruta,uuid,readtype,receptor,moneda,tc,nopoliza,depositos,rfc,iva from filesxml where " + "proveedor_cliente like '%" + resp.Replace("'", "''") + "%' and fechafac>='" + mifecha + "' and fechafac<='" + mifecha2 + "'");
                directo.Refresh();
                calcula_RE();
                cuantos.Text = Convert.ToString(directo.Rows.Count - 1);
                ocupado.Image = Properties.Resources.HAPPY;
                // Buttons 13 and 14 are made visible only after a search has filled the grid.
                button13.Visible = true;
                button14.Visible = true;
            }
        }

        /// <summary>
        /// Imports a list of cancelled UUIDs from a chosen .xlsx file and flags the matching
        /// filesxml rows as cancelled.
        /// </summary>
        private void canceladosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "XLSX|*.xlsx";
            dlg.Multiselect = false;
            dlg.ShowDialog();
            string str1 = "";
            string str4 = "";
            // The previous cancellation list is deleted whether or not a file was picked, so
            // dismissing the dialog still leaves the table empty.
            milibreria.eliminadatos("delete " + auditoria_cancelados);
            // With Multiselect off this loop runs at most once, and not at all when the dialog is
            // cancelled; the path itself is taken from FileNames[0].
            foreach (string safeFileName in dlg.SafeFileNames)
            {
                string filename = dlg.FileNames[0].ToString();
                if (filename != null)
                {
                    Microsoft.Office.Interop.Excel.Application applicationClass = new Microsoft.Office.Interop.Excel.Application();
                    object default1 = Type.Missing;
                    object default2 = Type.Missing;
                    object default3 = Type.Missing;
                    object default4 = Type.Missing;
                    object default5 = Type.Missing;
                    object default6 = Type.Missing;
                    object default7 = Type.Missing;
                    object default8 = Type.Missing;
                    object default9 = Type.Missing;
                    object default10 = Type.Missing;
                    object default11 = Type.Missing;
                    object default12 = Type.Missing;
                    object default13 = Type.Missing;
                    object default14 = Type.Missing;
                    Microsoft.Office.Interop.Excel.Workbook workbook = applicationClass.Workbooks.Open(filename, default1, default2, default3, default4, default5, default6, default7, default8, default9, default10, default11, default12, default13, default14);
                    Microsoft.Office.Interop.Excel._Worksheet worksheet = (Microsoft.Office.Interop.Excel._Worksheet)workbook.Sheets[1];
                    Microsoft.Office.Interop.Excel.Range usedRange = worksheet.UsedRange;
                    // Excel ranges are 1-based and every used row is read, including any heading
                    // row. Column 1 gives the uuid, upper-cased, and column 10 gives the tipo;
                    // other columns are only echoed to the console.
                    for (int index1 = 1; index1 <= usedRange.Rows.Count; ++index1)
                    {
                        str1 = "";
                        str4 = "";
                        for (int index2 = 1; index2 <= usedRange.Columns.Count; ++index2)
                        {
                            if (usedRange.Cells[index1, index2] != null && usedRange.Cells[index1, index2].Value2 != null)
                            {
                                Console.Write(usedRange.Cells[index1, index2].Value2.ToString() + "\t");
                                switch (index2)
                                {
                                    case 1:
                                        str1 = usedRange.Cells[index1, index2].Value2.ToString().ToUpper();
                                        break;
                                    case 10:
                                        str4 = usedRange.Cells[index1, index2].Value2.ToString();
                                        break;
                                }
                            }
                        }
                        // The whole import runs on the UI thread, so DoEvents lets the form
                        // repaint and show the progress text between rows.
                        System.Windows.Forms.Application.DoEvents();
                        // A row is stored only when column 1 held a value; blank or missing uuids
                        // are skipped.
                        if (str1.Length > 0) milibreria.insertaregistro3("insert into " + auditoria_cancelados + "(uuid,cancelado,tipo) values ('" + str1.Replace("'", "''") + "','Cancelado','" + str4.Replace("'", "''") + "')");
                        label14.Text = "No reg:" + usedRange.Rows.Count + " contabilizados:" + index1;
                        label1.Refresh();
                    }
                    // The workbook is closed without saving and Excel is quit before the COM
                    // objects are released from the innermost range outward, so the Excel process
                    // is not held open by live references.
                    workbook.Close(false, Type.Missing, Type.Missing);
                    applicationClass.Quit();
                    foreach (object com in new object[] { usedRange, worksheet, workbook, applicationClass })
                        if (System.Runtime.InteropServices.Marshal.IsComObject(com))
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(com);
                    // The cancellation table is read back in full, and one update per stored uuid
                    // sets modo to 'C' on every filesxml row carrying that uuid.
                    string strconsulta = "select * from " + auditoria_cancelados;
                    System.Windows.Forms.Application.DoEvents();
                    DataTable dataTable2 = milibreria.readdataset(strconsulta, "");
                    for (int rowIndex = 0; rowIndex < dataTable2.Rows.Count; ++rowIndex)
                    {
                        label14.Text = "No reg:" + dataTable2.Rows.Count + " contabilizados:" + rowIndex;
                        label1.Refresh();
                        string str5 = dataTable2.Rows[rowIndex]["uuid"].ToString();
                        System.Windows.Forms.Application.DoEvents();
                        milibreria.actualiza("update filesxml set modo='C' where uuid='" + str5.Replace("'", "''") + "'", "");
                    }
                    MessageBox.Show("informacion almacenada ");
                }
            }
            label14.Text = "Informacion Auditoria";
        }

        /// <summary>
        /// Looks up filesxml rows by exact uuid; the converted dates are computed but not used in
        /// this query.
        /// </summary>
        private void porUUIDToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            string resp = "";
            if (milibreria.InputBox("Folio Fiscal", "Escribe el uuid a buscar!", ref resp, false) == DialogResult.OK)
            {
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                string mifecha;
                mifecha = fechini.Text;
                milibreria.checafechamex(mifecha);
                mifecha = milibreria.fechamex;
                string mifecha2;
                mifecha2 = fechfin.Text;
                milibreria.checafechamex(mifecha2);
                mifecha2 = milibreria.fechamex;
                milibreria.llenargrid(directo, "select id,proveedor_cliente,cheque,factura,serie,fechafac,monto,nombrefile,tipo,ruta,uuid,readtype,receptor,moneda,tc,nopoliza,depositos,rfc,iva from filesxml where " + "uuid='" + resp.Replace("'", "''") + "'");
                directo.Refresh();
                calcula_RE();
                cuantos.Text = Convert.ToString(directo.Rows.Count - 1);
                ocupado.Image = Properties.Resources.HAPPY;
                button13.Visible = true;
                button14.Visible = true;
            }
        }

        /// <summary>
        /// Shows the tax panel at a fixed position and size over the form.
        /// </summary>
        private void impuestosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox4.Visible = true;
            groupBox4.Location = new Point(13, 44);
            groupBox4.Size = new Size(1144, 760);
        }

        private void cVSToolStripMenuItem_Click(object sender, EventArgs e)

        {
        }

        /// <summary>
        /// Loads income XML files after a permission check.
        /// </summary>
        private async void ingresosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Reading one row of filesxml_ingresos acts as an access test: when readtable reports
            // existe as false the user is refused and nothing else runs.
            string latabla = "select top 1 * from filesxml_ingresos";
            bool existe = false;
            DataTable dtabla = milibreria.readtable(latabla, ref existe);
            if (existe == false)
            {
                milibreria.mensajeerror("CUIDADO", "No tienes permisos de acceso a esta opcion!");
                return;
            }
            // tipoxml is set to "I" before the background work starts.
            tipoxml = "I";
            dlg.Filter = "Xml | *.xml";
            dlg.Multiselect = true;
            dlg.ShowDialog();
            // dtimpuestos is cleared before the selection is checked, so cancelling the dialog
            // still empties the tax table.
            dtimpuestos.Clear();
            if (dlg.SafeFileNames.Length == 0) return;
               contador.Text = DateTime.Now.ToShortTimeString();
               muestra();
               // Task.Start runs downmifile on the thread pool; the code after await runs back on
               // the UI thread, where binding the results to the grids is allowed.
               var task = new Task(downmifile);
               task.Start();
               await task;
               cierras();
               label27.Text = DateTime.Now.ToShortTimeString();
               Gridxml.DataSource = dtada;
               gridauditoria.DataSource = dtimpuestos;
               griderror.DataSource = dtadaerror;
               enviarServidorToolStripMenuItem.Enabled = true;
            

        }

        private async void verToolStripMenuItem1_Click(object sender, EventArgs e)
        {
           

            



        }

        /// <summary>
        /// Builds the income report for the period and shows the joined result in the directo grid.
        /// </summary>
        private async void porPeriodoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lini2.Text = DateTime.Now.ToShortTimeString();
            
                IngresoEgreso = "I";
                vfileexcel = "Ingresos.xls";
                label9.Text = "Ingresos"; 
                dtjoin.Clear();
                vprocesados = 0;
                // An existing Ingresos.xls is deleted first; if the delete throws, for example
                // because Excel has the file open, the user is warned and the report stops.
                if (System.IO.File.Exists("c:\\evsarel\\Ingresos.xls") == true)
                {
                    try
                    { 
                    File.Delete("c:\\evsarel\\Ingresos.xls");
                    }
                    catch (Exception)
                    {
                        milibreria.mensajeerror("CUIDADO", "esposible que el archivo de excel Ingresos este abierto!, por lo que no se puede continuar!");
                        return;
                    }
                }
            // Counters for complements, deposits and complement amounts are reset so totals from
            // an earlier run do not carry over.
            nocomplementos = 0;
                vdepositos = 0;
                vmonto_complementos = 0;
                muestra();
                var task = new Task(continuaegresos);
                // RunSynchronously executes continaegresos on the calling UI thread before the
                // await is reached, so the await finishes at once and the form does not repaint
                // while the report is built.
                task.RunSynchronously();
                await task;

                cierras();
                // When the worker left dtjoin empty the user is told and the grid keeps its
                // previous data source.
                if (dtjoin.Rows.Count == 0)
                {
                    milibreria.mensajeerror("Cuidado", "no hay informacion solicitada");
                    return;
                }
            directo.DataSource = dtjoin;
                directo.Refresh();
                vdepositos = 0;

        }

        /// <summary>
        /// procesaexcel is started without being awaited, so the handler returns while the export
        /// is still running.
        /// </summary>
        private async void excelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            procesaexcel();
        }

        /// <summary>
        /// Runs POPExcel on the thread pool, then opens the exported ada.xls.
        /// </summary>
        private async void procesaexcel()
        {
            
                muestra();
                var task = new Task(POPExcel);
                task.Start();
                await task; 
            
                cierras();
            // Process.Start with a file path opens the workbook in its associated program; Close
            // only frees this Process object and leaves that program running.
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "c:\\evsarel\\ada.xls";
            proc.Start();
            proc.Close();
        }
    }
}
