/*
 * Imports spreadsheet data into the inventory tables from three menu handlers of the products
 * form, with every query scoped by milibreria.Usuario. The by-id import opens the first sheet
 * through Excel automation and maps fixed column positions to fields. For each id found in articul
 * it records an INV movement, then inserts or updates the articul_almacen row. The description
 * import reads a sheet through the ACE OLE DB provider, resolves line and subline names to ids,
 * and updates articul rows by code. It writes the codes whose update failed to a CSV and opens it.
 * Both imports first require an input-box entry matching a fixed string, and they swap the ocupado
 * picture between a loader and a finish image.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using System.Diagnostics;
using DataRow = System.Data.DataRow;


namespace test2
{
    public partial class produc: Form
    {
        /// <summary>
        /// Runs on the UI thread and blocks it for the whole import, so progress is shown through
        /// explicit Refresh calls and DoEvents.
        /// </summary>
        private void porIDToolStripMenuItem_Click(object sender, EventArgs e)
        {


            string pass = "";
            // Only an OK result enters the import; cancelling falls through to the finish image at
            // the end of the method.
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref pass,true) == DialogResult.OK)

            {
                // A wrong entry returns at once, before any file is opened or any image is
                // changed.
                if (pass != "PASSWORD_PLACEHOLDER")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                    return;
                }


                OpenFileDialog leerxcel = new OpenFileDialog();
                leerxcel.Filter = "XLSX|*.xlsx";


                leerxcel.Multiselect = false;
                // The dialog result is not inspected; a cancelled dialog leaves no file names, so
                // the loop below does not run.
                leerxcel.ShowDialog();
                string pathxml = leerxcel.InitialDirectory;
                string fichero;
                double costo = 0;
                double precio = 0;
                string codigo = "";
                string iva = "";
                string descripcion = "";
                string linea = "";
                string nombremarca = "";
                string almacen = "";
                string idarticulo = "";
                string ubicacion = "";
                string fechapago = DateTime.Now.ToShortDateString();
                double cantidad = 0;
                // checafechamex stores its converted date in milibreria.fechamex, so the call must
                // come before that field is read.
                milibreria.checafechamex(fechapago); fechapago = milibreria.fechamex;
                DataTable dt = new DataTable();
                ocupado.Image = Properties.Resources.loader_white; ocupado.Refresh();
                string claveart = "";
                string valor = "";
                DataTable dtarticul = new DataTable();
                // With Multiselect off there is at most one name, and the body reads the full path
                // from FileNames[0] rather than from the loop variable.
                foreach (string file in leerxcel.SafeFileNames)
                {

                    fichero = leerxcel.FileNames[0].ToString();
                    Microsoft.Office.Interop.Excel.Application a = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook worcbook = a.Workbooks.Open(fichero);
                    // Excel sheet indexes are 1-based, so this is the first sheet of the workbook.
                    Microsoft.Office.Interop.Excel._Worksheet worsheet = worcbook.Sheets[1];
                    Microsoft.Office.Interop.Excel.Range range = worsheet.UsedRange;

                    // Starts at row 2 to skip the header row; indexes are relative to UsedRange,
                    // so they match sheet rows only when the used area begins at row 1.
                    for (int j = 2; j <= range.Rows.Count; j++)
                    {
                        // Every field is reset per row, so an empty cell yields its default
                        // instead of the previous row's value.
                        idarticulo = ""; codigo = ""; descripcion = ""; costo = 0; precio = 0; iva = "";
                        nombremarca = ""; linea = ""; cantidad = 0; almacen = ""; claveart = ""; ubicacion = "";
                        for (int j1 = 1; j1 <= range.Columns.Count; j1++)
                        {

                            // Empty cells are skipped, and their field keeps the default set
                            // above.
                            if (range.Cells[j, j1] != null && range.Cells[j, j1].Value2 != null)
                            {
                                Console.Write(range.Cells[j, j1].Value2.ToString() + "\t");

                                contador.Text = "Registro " + j.ToString() + " de " + range.Rows.Count.ToString(); contador.Refresh();
                                ocupado.Refresh();
                                valor = range.Cells[j, j1].Value2.ToString();
                                // Doubling single quotes lets the value sit inside SQL string
                                // literals, e.g. O'Neil becomes O''Neil.
                                valor = valor.Replace("'", "''");
                                // Columns 1–6, 8, 9, 13, 14, 17 and 25 are read; any other column
                                // is ignored.
                                switch (j1)
                                {
                                    case 1:
                                        idarticulo = milibreria.retornaentero64(valor).ToString();
                                        break;
                                    case 2:
                                        codigo = valor;
                                        break;
                                    case 3:
                                        // Removes the quotes that were just doubled, so O'Neil is
                                        // stored as ONeil.
                                        valor = valor.Replace("'", "");
                                        descripcion = valor;
                                        break;
                                    case 4:
                                        costo = milibreria.retornanumero(valor);
                                        break;
                                    case 5:
                                        precio = milibreria.retornanumero(valor);
                                        break;
                                    case 6:
                                        iva = valor;
                                        break;
                                    case 8:
                                        nombremarca = valor;
                                        break;
                                    case 9:
                                        linea = milibreria.retornaentero64(valor).ToString();
                                        break;
                                    case 13:
                                        cantidad = milibreria.retornanumero(valor);
                                        break;
                                    case 14:
                                        almacen = valor;
                                        break;
                                    case 17:
                                        claveart = valor;
                                        break;
                                    case 25:
                                        ubicacion = valor;
                                        break;
                                }
                            }
                        }

                        System.Windows.Forms.Application.DoEvents();
                        // A row whose id has no articul record for the current user is skipped
                        // without any message.
                        dtarticul = milibreria.readdataset("select * from articul where id=" + idarticulo + " and usuario='" + milibreria.Usuario + "'", "articul");
                        if (dtarticul.Rows.Count > 0)
                        {
                            // Records an INV movement where existencia equals the imported
                            // quantity and cost and costprom both take the imported cost. A "0"
                            // result is treated as failure: it warns and leaves articul_almacen
                            // untouched for that row.
                            if (milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,cost,costprom) values ('" + idarticulo + "','" + descripcion + "'," + cantidad.ToString() + ",'" + almacen + "','" + fechapago + "','INV','" + milibreria.Usuario + "'," + cantidad.ToString() + "," + costo.ToString() + "," + costo.ToString() + ")") == "0")
                                MessageBox.Show("Cuidado el contador movimiento_articul no se almaceno en " + idarticulo);
                            else
                            {
                                dt = milibreria.readdataset("select * from articul_almacen where idarticul=" + idarticulo + " and usuario='" + milibreria.Usuario + "'", "articul_almacen");
                                // With no stock row yet, one is inserted in warehouse CENTRAL
                                // rather than the spreadsheet's warehouse column, taking marcanum
                                // and slinea from the articul row. An existing row only has
                                // existencia overwritten with the imported quantity.
                                if (dt.Rows.Count == 0)
                                    milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,fechaultmov,iva,clave,ubicacion) values (" + idarticulo + ",'" + codigo + "','" + descripcion + "','" + milibreria.Usuario + "'," + cantidad.ToString() + ",'CENTRAL'," + precio.ToString() + ",'" + nombremarca + "'," + dtarticul.Rows[0]["marcanum"].ToString() + "," + linea + "," + milibreria.retornaentero64(dtarticul.Rows[0]["slinea"].ToString()).ToString() + ",'" + fechapago + "'," + milibreria.retornanumero(iva).ToString() + ",'" + claveart + "','" + ubicacion + "')");
                                else
                                    milibreria.actualiza("update articul_almacen set existencia=" + cantidad.ToString() + " where usuario='" + milibreria.Usuario + "' and idarticul=" + idarticulo, "");
                            }
                        }

                    }
                    // Closing with false discards any changes to the workbook before the Excel
                    // instance is quit.
                    worcbook.Close(false);
                    a.Quit();

                }

            }

            // Reached also when the password box is cancelled.
            ocupado.Image = Properties.Resources.HAPPY; ocupado.Refresh();


        }

        /// <summary>
        /// All the work is delegated to pushalmacen with the argument "3".
        /// </summary>
        private void porClaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pushalmacen("3");
        }

        /// <summary>
        /// Updates descriptive fields of articul rows matched by code, reading six fixed columns
        /// and logging failed updates to a CSV.
        /// </summary>
        private void soloDescripcionMyBussinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pass = "";
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref pass,true) == DialogResult.OK)

            {
                if (pass != "PASSWORD_PLACEHOLDER")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                    return;
                }
                OpenFileDialog leerxcel = new OpenFileDialog
                {
                    Filter = "XLSX|*.xlsx",
                    Multiselect = false
                };

                // As in the by-id import, the dialog result is not checked and a cancelled dialog
                // leaves the loop below with no names.
                leerxcel.ShowDialog();
                string pathxml = leerxcel.InitialDirectory;
                string fichero;
                string descripcion = "";
                string sqlq = "";
                string fechapago = DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fechapago);
                fechapago = milibreria.fechamex;

                string codigo = "";
                string linest = "";
                string slinest = "";
                DataTable dt = new DataTable();
                DataTable dtlin = new DataTable();
                DataTable dtsline = new DataTable();
                DataTable dtb = new DataTable();

                ocupado.Image = Properties.Resources.loader_white; ocupado.Refresh();
                double totalglobal = 0;
                foreach (string file in leerxcel.SafeFileNames)
                {

                    fichero = leerxcel.FileNames[0].ToString();

                    if (fichero != null)
                    {
                        // HDR=YES makes the first sheet row the column names, so dt1 holds only
                        // data rows. IMEX=1 makes the provider read mixed-type columns as text.
                        string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                   "Data Source=" + fichero + ";" +
                                   "Mode=ReadWrite;" +
                                   "Extended Properties=" +
                                   '"' +
                                   "Excel 12.0 Xml;" +
                                   "HDR=YES;" +
                                   "IMEX=1" + "\"";
      
                        OleDbConnection conn = new OleDbConnection(connectionString);
                        conn.Open();
                        DataSet ds1 = new DataSet();
                        // The sheet is chosen by its name, not by its position in the workbook.
                        OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [Sheet2$]", conn);
                        da.TableMappings.Add("tbl", "Table");
                        da.Fill(ds1);

                        DataTable dt1 = ds1.Tables[0];
                        DataTable dtsube = new DataTable();
                        DataTable dtrecu = new DataTable();
                        string s1 = "";
                        // Cleared before each file, so the list holds only this run's failed
                        // codes.
                        nolocalizados.Text = "";
                        // Zero-based columns: 1 code, 2 description, 3 tipo, 4 marca, 5 line name,
                        // 6 subline name.
                        for (int j = 0; j < dt1.Rows.Count; j++)
                        {
                            contador.Text = "Registro " + j.ToString() + " de " + dt1.Rows.Count.ToString(); contador.Refresh();
                            ocupado.Refresh();

                            string linea = dt1.Rows[j][5].ToString().Replace("'", "''");
                            string sline = dt1.Rows[j][6].ToString().Replace("'", "''");
                            string codigoo = dt1.Rows[j][1].ToString().Replace("'", "''");
                            // Codes longer than 10 characters are parsed and rounded to a whole
                            // number, e.g. "75012345678.6" becomes 75012345679. Shorter codes are
                            // kept as text.
                            if (dt1.Rows[j][1].ToString().Length > 10)
                            {
                                double cantdoub = Math.Round(milibreria.retornanumero(codigoo), 0);
                                codigoo = cantdoub.ToString();

                            }
                            string descr = dt1.Rows[j][2].ToString().Replace("'", "''");
                            s1 = codigoo;
                            // A row whose line or subline name is not found, or whose code matches
                            // no articul row, is skipped without being listed.
                            sqlq = "select * from line where description='" + linea + "' and usuario='" + milibreria.Usuario + "'";
                            dtlin = milibreria.readdataset(sqlq, "line");
                            if (dtlin.Rows.Count > 0)
                            {
                                // The subline must belong to the first matching line, tied by
                                // idlinea.
                                sqlq = "select * from sline where description='" + sline + "' and usuario='" + milibreria.Usuario + "' and idlinea=" + dtlin.Rows[0]["id"].ToString();
                                dtsline = milibreria.readdataset(sqlq, "sline");
                                if (dtsline.Rows.Count > 0)
                                {
                                    dtrecu = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and codigo='" + codigoo + "'", "articul");
                                    if(dtrecu.Rows.Count>0)
                                    { 

                                    System.Windows.Forms.Application.DoEvents();
                                    // Sets description, tipo, marca, line and subline ids and
                                    // their description texts. A false result from actualiza
                                    // appends the code to the on-screen error list.
                                    if (!milibreria.actualiza("update articul set descripcion='" + descr + "',tipo='" + dt1.Rows[j][3].ToString().Replace("'", "''") + "',marca='" + dt1.Rows[j][4].ToString().Replace("'", "''") + "',linea=" + dtlin.Rows[0]["id"].ToString() + ",slinea=" + dtsline.Rows[0]["id"].ToString() + ",line_desc='" + dtlin.Rows[0]["description"].ToString().Replace("'", "''") + "',sline_desc='" + dtsline.Rows[0]["description"].ToString().Replace("'", "''") + "' where codigo='" + codigoo + "' and usuario='" + milibreria.Usuario + "'", "articul"))
                                        nolocalizados.Text = nolocalizados.Text + "Codigo error " + codigoo + "\n";
                                    }
                                }

                            }

                        }
                        conn.Close();


                        dtlin.Dispose();

                    }

                    // Written after each file, replacing the previous contents, with one "Codigo
                    // error" line per failed update.
                    StreamWriter sw = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                    string sal = nolocalizados.Text;
                    sw.Write(sal.ToString());
                    sw.Flush();
                    sw.Close();
                    // Launches the CSV path so the failure list is shown; Close only releases the
                    // Process object and does not end the launched program.
                    Process p = new Process();
                    p.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                    p.Start();
                    p.Close();

                    MessageBox.Show("informacion almacenada ");
                }

                // Set without Refresh, and only when the password box returned OK.
                ocupado.Image = Properties.Resources.HAPPY;

            }


        }

        private void TxtTipo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled discards each typed character, so the box cannot
            // be typed into.
            e.Handled = true;
        }
    }
}
