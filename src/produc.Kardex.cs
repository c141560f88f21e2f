/*
 * Records stock moved out of a warehouse to an employee or back again, exports reorder and
 * per-warehouse stock sheets to Excel, and reacts to a few price and type fields on the product
 * form. The save handler walks the editable grid, reads each item's articul_almacen row, rewrites
 * its existencia according to the mode text in modoexis, and logs every change to
 * movimiento_articul. The transfer menu items set that mode, reload the grid and fill the employee
 * combo, so one of them has to run before the save button is pressed. The Excel reports open a
 * visible workbook and fill it one cell at a time from per-row database reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace test2
{
    public partial class produc : Form
    {

        /// <summary>
        /// Saves the amounts typed in the grid's salida column. For each row with a positive amount
        /// it adjusts stock in the row's own almacen and logs a movement. In Modificacion mode it
        /// then credits the same amount to the warehouse named in almacenentrada. At the end the
        /// grid is reloaded for the warehouse in finder, so the user sees stock as stored after the
        /// run.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            string clave, clave2,fecha, calmacen,idart;
            double no1;
            double existencia1;
            DataTable dt1, dt2;
            string snt;
            DataTable dtregistro;
            double ctcs;
            int i;

            // An employee must be chosen first, because the movements written below record the
            // combo's SelectedValue or Text.
            if (combopersonal.Text == "")
            {
                MessageBox.Show("cuidado selecciona la persona a donde se enviara el material");
                return;
            }

            // checafechamex leaves its converted date in milibreria.fechamex instead of returning
            // it, so the field has to be read right after the call.
            milibreria.checafechamex(fechainventario.Text);
            fecha = milibreria.fechamex;
            no1 = 0; existencia1 = 0;
            dt1 = new DataTable(); dt2 = new DataTable();
            snt = "";
            dtregistro = new DataTable();
            ctcs = 0;
           
            // The loop stops one short of Rows.Count, so the last grid row is never processed.
            for (i = 0; i < gridinvent.Rows.Count - 1; i++)
            {
                no1 = milibreria.retornanumero(gridinvent.Rows[i].Cells["salida"].FormattedValue.ToString());
                clave = gridinvent.Rows[i].Cells["codigo"].FormattedValue.ToString();
                // Single quotes are doubled before these values are concatenated into SQL
                // literals, so O'Neil is sent as O''Neil. The codigo value in clave is not escaped
                // because it only travels as a parameter.
                idart = gridinvent.Rows[i].Cells["idarticul"].FormattedValue.ToString().Replace("'", "''");
                clave2 = gridinvent.Rows[i].Cells["descripcion"].FormattedValue.ToString().Replace("'", "''");
                calmacen = gridinvent.Rows[i].Cells["almacen"].FormattedValue.ToString().Replace("'", "''");
                // Rows whose salida is zero or negative are skipped entirely, with no stock change
                // and no movement.
                if (no1 > 0)
                {
                    // The source stock row is looked up by user, warehouse and item id. Finding it
                    // leads to an update; not finding it leads to the insert branch further down.
                    dt1 = milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen='" + calmacen + "' and idarticul='" + idart + "'", "articul_almacen");
                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows.Count > 0) existencia1 = milibreria.retornanumero(dt1.Rows[0]["existencia"].ToString());
                        else existencia1 = 0;

                        // Worked example: with existencia 10 and salida 3, Cancelacion gives 13
                        // because stock returns to the warehouse, and any other mode gives 7.
                        if (modoexis.Text != "Cancelacion") existencia1 = existencia1 - no1; else existencia1 = existencia1 + no1;
                        if (modoexis.Text == "Cancelacion") snt = "update articul_almacen set existencia=" + existencia1.ToString() + ",fechaultmov='" + fecha + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen='" + calmacen + "'";
                        if (modoexis.Text == "Modificacion") snt = "update articul_almacen set existencia=" + existencia1.ToString() + ",fechaultmov='" + fecha + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen='" + calmacen + "'";
                        // Fisico mode only stamps fechaultmov. The reduced existencia computed
                        // above is still written into the movement record below, but it is not
                        // stored on the stock row.
                        if (modoexis.Text == "Fisico") snt = "update articul_almacen set fechaultmov='" + fecha + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen='" + calmacen + "'";
                        
                        // Any failure of the update is reported as a non-numeric value, and the
                        // remaining rows are abandoned. Rows handled in earlier iterations stay
                        // written.
                        try
                        {
                            Application.DoEvents();
                            milibreria.actualiza(snt, "articul_almacen");
                        }
                        catch
                        {
                            MessageBox.Show("Cuidado el valor escrito no es numerico");
                            return;
                        }


                        // Outgoing modes log an S movement that stores the employee number from
                        // SelectedValue in provocliente. Cancelacion logs an E movement instead
                        // and also carries an average cost.
                        if (modoexis.Text != "Cancelacion")
                        {
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,provocliente) values('" + idart + "','" + clave2 + "'," + no1.ToString() + ",'" + calmacen + "','" + fecha + "','S','" + milibreria.Usuario + "'," + existencia1.ToString() + ",'" + combopersonal.SelectedValue.ToString() + "')");
                        }
                        else
                        {
                            // Reads the item's newest movement, ordered by fecha and then
                            // consecutivo, and reuses its costprom for the returning stock. If the
                            // item has no movement yet, the cost is 0.
                            dtregistro = milibreria.readdataset2("select top 1 * from movimiento_articul where usuario='" + milibreria.Usuario + "' and idarticul='" + idart + "' order by fecha desc,consecutivo desc","movimiento_articul",1);
                            if (dtregistro.Rows.Count > 0) ctcs = milibreria.retornanumero(dtregistro.Rows[dtregistro.Rows.Count - 1]["costprom"].ToString());
                            else { dtregistro.Dispose(); ctcs = 0; }
                            dtregistro.Dispose();

                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,provocliente,costprom) values('" + idart + "','" + clave2 + "'," + no1.ToString() + ",'" + calmacen + "','" + fecha + "','E','" + milibreria.Usuario + "'," + existencia1.ToString() + ",'" + combopersonal.SelectedValue.ToString() + "'," + ctcs.ToString() + ")");
                        }
                    }
                    else
                    {
                        // sin renglon del articulo en ese almacen: los datos salen del articulo
                        dt1 = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and id=" + idart, "articul");
                        // The new warehouse row copies cost, prices, tax, type, limits and
                        // exchange fields from the articul record. Its existencia starts at the
                        // moved amount itself. No movement is logged in this branch.
                        milibreria.insertaregistro("insert into articul_almacen(idarticul,costo,precio1,iva,tipo,maximo,minimo,usuario,paridad,totparidad,vta1,vta2,almacen,existencia,fechaultmov) values(" + idart + "," + milibreria.retornanumero(dt1.Rows[0]["costo"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["precio1"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["iva"].ToString()).ToString() + ",'" + dt1.Rows[0]["tipo"].ToString() + "'," + milibreria.retornanumero(dt1.Rows[0]["maximo"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["minimo"].ToString()).ToString() + ",'" + milibreria.Usuario + "'," + milibreria.retornanumero(dt1.Rows[0]["paridad"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["totparidad"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["vta1"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["vta2"].ToString()).ToString() + ",'" + calmacen + "'," + no1.ToString() + ",'" + fecha + "')");
                        
                    }

                    // Reads the destination warehouse row, named by almacenentrada, for the same
                    // item. Only the Modificacion block below uses the result.
                    dt2 = milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen=@almacen and idarticul=" + idart, "articul_almacen", new SqlParameter("@almacen", almacenentrada.Text));
                    if (modoexis.Text == "Modificacion")
                    {
                        if (dt2.Rows.Count > 0)
                        {
                            if (dt2.Rows.Count > 0) existencia1 = milibreria.retornanumero(dt2.Rows[0]["existencia"].ToString());
                            else existencia1 = 0;

                            // Worked example: a destination holding 4 that receives 3 ends at 7.
                            existencia1 = existencia1 + no1;

                            try
                            {
                                if (modoexis.Text == "Modificacion")
                                {
                                    Application.DoEvents();
                                    // The same catch-all as above applies: any update failure ends
                                    // the whole run with the non-numeric message.
                                    milibreria.actualiza("update articul_almacen set existencia=" + existencia1.ToString() + ",fechaultmov='" + fecha + "' where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen=@almacen", "articul_almacen", new SqlParameter("@almacen", almacenentrada.Text));
                                }
                            }
                            catch
                            {
                                MessageBox.Show("Cuidado el valor escrito no es numerico");
                                return;
                            }
                            // The incoming E movement stores combopersonal.Text, passed as
                            // @personal, in the almacen column.
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia) values(" + idart + ",'" + clave2 + "'," + no1.ToString() + ",@personal,'" + fecha + "','E','" + milibreria.Usuario + "'," + existencia1.ToString() + ")", new SqlParameter("@personal", combopersonal.Text));
                        }
                        else
                        {
                            // The destination has no row yet, so an E movement whose existencia
                            // equals the moved amount is logged. The row is then created from dt1,
                            // which holds either the source articul_almacen row or the articul
                            // row, depending on which branch ran above.
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,cantidad,almacen,fecha,movi,usuario,existencia,descripcion) values('" + idart + "'," + no1.ToString() + ",@almacen,'" + fecha + "','E','" + milibreria.Usuario + "'," + no1.ToString() + ",'" + clave2 + "')", new SqlParameter("@almacen", almacenentrada.Text));
                            milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,costo,precio1,iva,maximo,minimo,existencia,usuario,almacen,fechaultmov) values(" + idart + ",@codigo,'" + clave2 + "'," + milibreria.retornanumero(dt1.Rows[0]["costo"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["precio1"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["iva"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["maximo"].ToString()).ToString() + "," + milibreria.retornanumero(dt1.Rows[0]["minimo"].ToString()).ToString() + "," + no1.ToString() + ",'" + milibreria.Usuario + "',@almacen,'" + fecha + "')", new SqlParameter("@codigo", clave), new SqlParameter("@almacen", almacenentrada.Text));
                        }
                    }
                    
                    // Cancelacion writes a second movement, of type S, whose almacen column
                    // carries the employee name from the combo.
                    if (modoexis.Text == "Cancelacion")
                    {
                        milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia) values(" + idart + ",'" + clave2 + "'," + no1.ToString() + ",@personal,'" + fecha + "','S','" + milibreria.Usuario + "'," + existencia1.ToString() + ")", new SqlParameter("@personal", combopersonal.Text));
                    }
                }
            }
           
            dt1.Dispose();
            dt2.Dispose();
            // Reloads the grid from the database so the salida entries typed by the user are
            // cleared and the stored stock is shown.
            milibreria.llenargrid(gridinvent,"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen=@almacen and articul_almacen.idarticul=articul.id", new SqlParameter("@almacen", finder.Text));
            MessageBox.Show("proceso terminado ...");
            return;
        }

        private void kardexPersonalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Shows the loader image while reportekardex runs for "personal" and restores the idle
        /// image afterwards. The Refresh calls repaint the picture at once, because the report runs
        /// on the UI thread.
        /// </summary>
        private void pDFToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            reportekardex("", "personal");
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        private void excelToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            generaexcel("", "personal");
        }

        /// <summary>
        /// Moves the form into Modificacion mode, which the save handler reads to subtract stock
        /// from a warehouse and credit the destination.
        /// </summary>
        private void transferenciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //movimientos de transferencia a personal
            modoexis.Text = "Modificacion";
            modomatriz.Text = "captura de transferencias a personal";
            MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
            // Only articles of tipo PRODUCTO in the warehouse chosen in finder are listed for a
            // transfer.
            milibreria.llenargrid(gridinvent,"Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen=@almacen and articul_almacen.idarticul=articul.id and articul.tipo='PRODUCTO'", new SqlParameter("@almacen", finder.Text));
            gridinvent.Visible = true;
            gridalmacen.Visible = false;
            groupBox8.Visible = true;
            combopersonal.Controls.Clear();
            // The combo takes num_empleado as its value and nombre as its display text. The save
            // handler stores the value in provocliente and the text in the almacen column.
            milibreria.llenacombo(combopersonal, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre", "nom_empleados", "num_empleado", "nombre",2);
        }

        /// <summary>
        /// Same setup as the transfer item, but in Cancelacion mode, so saving adds stock back. The
        /// grid is not filtered by tipo, and employees come unsorted.
        /// </summary>
        private void cancelacionTransferenciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            modoexis.Text = "Cancelacion";
            modomatriz.Text = "captura de transferencias del personal a el Almacen";
            MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
            milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen=@almacen and articul_almacen.idarticul=articul.id", new SqlParameter("@almacen", finder.Text));
            gridinvent.Visible = true;
            gridalmacen.Visible = false;
            groupBox8.Visible = true;
            combopersonal.Controls.Clear();
            milibreria.llenacombo(combopersonal, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "'", "nom_empleados", "num_empleado", "nombre",2);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            groupBox8.Visible = false;
        }

        private void actualizacionMinimoMaximoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pushalmacen("2");
        }

        /// <summary>
        /// Builds an Excel reorder sheet for the warehouse in finder. Each PRODUCTO article gets a
        /// row whose Reorden column is maximo minus existencia. Worked example: maximo 50 and
        /// existencia 12 give a Reorden of 38.
        /// </summary>
        void reporteminimos()
        {
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();

            string fecha1, fecha2;

            fecha1 = fechainventario.Text;
            fecha2 = fechafinal.Text;
            milibreria.checafechamex(fecha1);

            fecha1 = milibreria.fechamex;
            milibreria.checafechamex(fecha2);
            fecha2 = milibreria.fechamex;

            dt1 = milibreria.readdataset("select * from articul_almacen where almacen=@almacen and usuario='" + milibreria.Usuario + "' order by idarticul", "articul_almacen", new SqlParameter("@almacen", finder.Text));

            Microsoft.Office.Interop.Excel.Application ap;
            object oMissing;
            Microsoft.Office.Interop.Excel.Workbook lib;
            Microsoft.Office.Interop.Excel.Worksheet hoja;
            double max_cant, exist_cant;
            // With no stock rows, only a message is shown and Excel is never started.
            if (dt1.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible...");
                dt1.Dispose();
            }
            else
            {
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                ap = new Microsoft.Office.Interop.Excel.Application();
                oMissing = System.Reflection.Missing.Value;
                // The workbook is made visible before it is filled, so the user sees the rows
                // appear and keeps the open sheet afterwards.
                ap.Visible = true;
                lib = ap.Workbooks.Add(oMissing);
                hoja = new Microsoft.Office.Interop.Excel.Worksheet();
                hoja = (Microsoft.Office.Interop.Excel.Worksheet)lib.Sheets.Add(oMissing, oMissing, oMissing, oMissing);
                hoja.Cells[1, 4] = "Reorden de Articulos para solicitar ordenes de compra. " + milibreria.Usuario;
                hoja.Cells[2, 4] = "";
                hoja.Cells[3, 1] = "Consecutivo";
                hoja.Cells[3, 2] = "Almacen";
                hoja.Cells[3, 3] = "ID";
                hoja.Cells[3, 4] = "Codigo";
                hoja.Cells[3, 5] = "Descripcion";
                hoja.Cells[3, 6] = "Existencia";
                hoja.Cells[3, 7] = "Minimo";
                hoja.Cells[3, 8] = "Maximo";
                hoja.Cells[3, 9] = "Costo";
                hoja.Cells[3, 10] = "Reorden";
                // Data starts at row 4, under the title in row 1 and the column headers in row 3.
                int ren = 4;
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Each stock row triggers its own articul lookup. Missing or non-PRODUCTO
                    // articles are skipped without using up a sheet row, because ren only advances
                    // inside the check.
                    dt2 = milibreria.readdataset("select * from articul where id=" + dt1.Rows[i]["idarticul"].ToString(), "articul");
                    if (dt2.Rows.Count > 0)
                    {
                        if (dt2.Rows[0]["tipo"].ToString().ToUpper() == "PRODUCTO")
                        {
                            hoja.Cells[ren, 4] = dt2.Rows[0]["codigo"].ToString();
                            hoja.Cells[ren, 9] = dt1.Rows[i]["costo"].ToString();
                            // The Consecutivo column is left blank.
                            hoja.Cells[ren, 1] = "";
                            hoja.Cells[ren, 2] = dt1.Rows[i]["almacen"].ToString();
                            hoja.Cells[ren, 3] = dt1.Rows[i]["idarticul"].ToString();

                            max_cant = milibreria.retornanumero(dt1.Rows[i]["maximo"].ToString());
                            exist_cant = milibreria.retornanumero(dt1.Rows[i]["existencia"].ToString());

                            hoja.Cells[ren, 5] = dt1.Rows[i]["descripcion"].ToString();
                            hoja.Cells[ren, 6] = (exist_cant).ToString();

                            hoja.Cells[ren, 7] = milibreria.retornanumero(dt1.Rows[i]["minimo"].ToString()).ToString();
                            hoja.Cells[ren, 8] = (max_cant).ToString();
                            // Reorden turns negative when stock exceeds the maximum. For example,
                            // maximo 20 with existencia 25 writes -5.
                            max_cant = max_cant - exist_cant;
                            hoja.Cells[ren, 10] = (max_cant).ToString();

                            ren = ren + 1;
                        }
                    }
                }
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }
        private void limitesMinimosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Exports a matrix with one sheet row per article and one column per entry of the finder
        /// combo. Each cell holds the stock in that warehouse followed by its name, or NE and the
        /// name when the article has no row there.
        /// </summary>
        private void kardexDepartamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dtarticul = new DataTable();
            DataTable dt2 = new DataTable();

            string fecha1, fecha2;

            fecha1 = fechainventario.Text;
            fecha2 = fechafinal.Text;
            milibreria.checafechamex(fecha1);

            fecha1 = milibreria.fechamex;
            milibreria.checafechamex(fecha2);
            fecha2 = milibreria.fechamex;
            // The loader image is set before the articles are read, but it is only restored on the
            // non-empty path.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            dtarticul = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' order by id", "articul");


            Microsoft.Office.Interop.Excel.Application ap;
            object oMissing;
            Microsoft.Office.Interop.Excel.Workbook lib;
            Microsoft.Office.Interop.Excel.Worksheet hoja;
            if (dtarticul.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion disponible...");
                dtarticul.Dispose();
            }
            else
            {
                ap = new Microsoft.Office.Interop.Excel.Application();
                oMissing = System.Reflection.Missing.Value;
                ap.Visible = true;
                lib = ap.Workbooks.Add(oMissing);
                hoja = new Microsoft.Office.Interop.Excel.Worksheet();
                hoja = (Microsoft.Office.Interop.Excel.Worksheet)lib.Sheets.Add(oMissing, oMissing, oMissing, oMissing);
                hoja.Cells[1, 4] = "Relacion de Articulos. " + milibreria.Usuario;
                hoja.Cells[2, 4] = "Almacenes Existentes";
                hoja.Cells[3, 1] = "ID Articul";
                hoja.Cells[3, 2] = "Almacen";
                hoja.Cells[3, 3] = "Clave";
                hoja.Cells[3, 4] = "Codigo";
                hoja.Cells[3, 5] = "Descripcion";

                // Column headers start at column 6. With three warehouses they land in columns 6,
                // 7 and 8. Setting SelectedIndex is how each warehouse name is read, and it moves
                // the user's selection as a side effect.
                for (int j = 0; j < finder.Items.Count; j++)
                {
                    finder.SelectedIndex = j;
                    hoja.Cells[3, 6+j] = finder.Text;
                }
                string cuanto;
                int ren=4;int rm = 0;
                cuanto = "";
                // Article i is written to sheet row 4 + i. For every warehouse pass the loop
                // rewrites the same id, clave, codigo and descripcion cells.
                for (int i = 0; i < dtarticul.Rows.Count; i++)
                {
                    for (int k = 0; k < finder.Items.Count; k++)
                    {
                        finder.SelectedIndex = k;
                        cuanto = finder.Text;
                        // One query runs per article and warehouse, so 200 articles in 3
                        // warehouses make 600 queries.
                        dt2 = milibreria.readdataset("select * from articul_almacen where almacen='" + cuanto + "' and idarticul=" + dtarticul.Rows[i]["id"].ToString() + " and usuario='" + milibreria.Usuario + "'", "articul_almacen");

                        hoja.Cells[ren+i, 1] = dtarticul.Rows[i]["id"].ToString();
                        hoja.Cells[ren+i, 3] = dtarticul.Rows[i]["clave"].ToString();
                        hoja.Cells[ren+i, 4] = dtarticul.Rows[i]["codigo"].ToString();
                        hoja.Cells[ren+i, 5] = dtarticul.Rows[i]["descripcion"].ToString();
                        if (dt2.Rows.Count > 0)
                        {
                            hoja.Cells[ren+i, 6+k] = dt2.Rows[0]["existencia"].ToString() + " " + finder.Text;
                        }
                        else
                            hoja.Cells[ren+i, 6+k] = "NE " + finder.Text;
                        rm = ren + i;
                    }
                }
                dt2.Dispose();
                dtarticul.Dispose();
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }

        /// <summary>
        /// Derives the net price from the gross price on every keystroke, treating iva as a
        /// fraction. Worked example: pbruto 116 with iva 0.16 gives 116 / 1.16 = 100.00.
        /// </summary>
        private void pbruto_TextChanged(object sender, EventArgs e)
        {
            double fi;
            fi = 1 + milibreria.retornanumero(iva.Text);
            precio.Text = String.Format("{0:0.00}", milibreria.retornanumero(pbruto.Text) / fi);
        }

        private void arrendamientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Para manejo de arrendamiento es importante crear en el modulo de Tipo de Articulo un item con el nombre de Arrendamiento,\nsi no se especifica al seleccionar el arrendamiento al timbrar no se genera el XML de forma correcta ");
        }

        /// <summary>
        /// The predio field and its label show only when the type text is exactly Arrendamiento,
        /// with case counting.
        /// </summary>
        private void TxtTipo_Leave(object sender, EventArgs e)
        {
            if (TxtTipo.Text == "Arrendamiento")
            {
                predio.Visible = true;
                label40.Visible = true;

            }
            else
            {
                predio.Visible = false;
                label40.Visible = false;
            }
        }

        /// <summary>
        /// Writes the text of procesados to a fixed CSV path, replacing any earlier file, and
        /// starts a process on that file. Close only releases the Process handle and leaves the
        /// opened program running.
        /// </summary>
        private void reporteDeProcesadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamWriter f = File.CreateText("c:\\galbelix\\procesados.csv");

            string strLine = procesados.Text;

            f.Write(strLine.ToString());
            f.Flush();
            f.Close();
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
            p.Start(); p.Close();
        }
    }
}
