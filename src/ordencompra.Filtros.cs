/*
 * Search, filter and lookup handlers for the purchase-order form. Four checkboxes pick a search
 * mode that button9_Click stores in modobusqueda, and enbusca turns that mode into a status letter
 * and a query on orden_compra limited to the current user and a date range. Other handlers search
 * by a single order number, copy invoice data from a remote database into matching local orders,
 * pick a service order or requisition in gridos and carry it into the order, keep a numbered
 * import-declaration list, and run a type-ahead search over the supplier grid. They share the form
 * fields modobusqueda, whathapen, nopedimiento and dtpedimientos.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Threading;

namespace test2
{
    public partial class ordencompra : Form
    {
        /// <summary>
        /// Maps modobusqueda to a status letter: Autorizadas is B, Pendientes is P and Entradas is
        /// A. Todas leaves the letter empty. Any other mode leaves hay false, so nothing is
        /// queried. Pendientes sets the mode label to Alta, while Entradas and Todas set Consulta.
        /// Autorizadas leaves whathapen and both labels as they were.
        /// </summary>
        private void enbusca()
        {
            Boolean hay = false;
            string queestatus = "";
            if (modobusqueda == "Autorizadas") { hay = true; queestatus = "B"; }
            if (modobusqueda == "Pendientes") { hay = true; queestatus = "P";
                whathapen = "Ver";
                modooc.Text = whathapen;
                modo.Text = "Alta";
            }
            if (modobusqueda == "Entradas") { hay = true; queestatus = "A"; whathapen = "Ver";
                modooc.Text = whathapen;
                modo.Text = "Consulta";
            }
            if (modobusqueda == "Todas") { hay = true; whathapen = "Ver";
                modooc.Text = whathapen;
                modo.Text = "Consulta";
            }
            if (hay)
            {
                // Both dates are parsed in the current culture and rewritten month first for the
                // SQL literal, so a date read as March 5 becomes "03/05/2025". Text that does not
                // parse as a date throws here, before anything is queried.
                string afecha = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dateini.Text));
                string afecha1 = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(datefin.Text));
                undoOCToolStripMenuItem.Enabled = false;
                ocupado.Image = global::test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                string stringdb = "";
                // Single quotes in the user name are doubled before it goes into the string. When
                // chkall is unchecked, the query also filters on tipo. When chkall is checked,
                // every status is returned. BETWEEN includes both end dates.
                if (chkall.Checked == false) { stringdb = "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo,uuid FROM orden_compra " +
                                  " where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and tipo='" + queestatus + "' and (fechaalta between '" + afecha + "' and '" + afecha1 + "') " +
                                  " order by nombrecliente"; }
                if (chkall.Checked) { stringdb = "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo,uuid FROM orden_compra " +
                                                 " where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and (fechaalta between '" + afecha + "' and '" + afecha1 + "') " +
                                                 " order by nombrecliente"; }
                milibreria.llenargrid(Gridoc, stringdb);
                // The headers are renamed only when the fill produced more than two columns, so an
                // empty result keeps its default headers.
                if (Gridoc.ColumnCount > 2)
                {
                    Gridoc.Columns[1].HeaderText = "Orden Compra";
                    Gridoc.Columns[2].HeaderText = "N. Proveedor";
                    Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
                }
                // The busy image is swapped back and repainted at once, because the handler runs
                // on the UI thread and the form would not redraw until it returns.
                ocupado.Image = global::test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                // The filter panel is hidden and put back to its smaller size and position,
                // undoing the enlargement done by verOrdenesCompraToolStripMenuItem_Click.
                groupBox5.Visible = false;
                groupBox5.Size = new System.Drawing.Size(1197, 509);
                groupBox5.Location = new System.Drawing.Point(42, 24);
                groupBox1.Visible = true;
            }
        }
        /// <summary>
        /// The checks run in order, so the last checked box wins. The checkbox click handlers keep
        /// at most one box checked. If none is checked, modobusqueda keeps its previous value and
        /// enbusca reuses it.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (chkauto.Checked) modobusqueda = "Autorizadas";
            if (chkpend.Checked) modobusqueda = "Pendientes";
            if (chkall.Checked) modobusqueda = "Todas";
            if (chkalma.Checked) modobusqueda = "Entradas";
            enbusca();
        }

        /// <summary>
        /// Opens the filter panel enlarged over the form, hides groupBox8 and shows the menu
        /// entries for each search kind.
        /// </summary>
        private void verOrdenesCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox5.Visible = true;
            groupBox5.Location = new System.Drawing.Point(28, 0);
            groupBox5.Size = new System.Drawing.Size(1596, 799);
            groupBox8.Visible = false;
            pendientesToolStripMenuItem2.Visible = true;
            autorizadasToolStripMenuItem2.Visible = true;
            oCConEntradaAlmacenToolStripMenuItem.Visible = true;
            porFechaToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Both branches clear the other three boxes, so either way at most one of the four filter
        /// boxes stays checked. The same holds for the other three checkbox handlers.
        /// </summary>
        private void chkauto_Click(object sender, EventArgs e)
        {
            if (chkauto.Checked)
            {
                chkpend.Checked = false;
                chkall.Checked = false;
                chkalma.Checked = false;
            }
            if (chkauto.Checked==false)
            {
                chkall.Checked = false;
                chkpend.Checked = false;
                chkalma.Checked = false;
            }
        }

        private void chkpend_Click(object sender, EventArgs e)
        {
            if (chkpend.Checked)
            {
                chkall.Checked = false;
                chkauto.Checked = false;
                chkalma.Checked = false;
            }
            if (chkpend.Checked == false)
            {
                chkauto.Checked = false;
                chkall.Checked = false;
                chkalma.Checked = false;
            }
        }

        /// <summary>
        /// Runs only after the input box returns OK and the typed text equals a fixed literal. It
        /// then reads invoiced orders from the remote database named by the compras_remoto setting
        /// and copies their invoice fields onto local orders that share the same nopedido.
        /// </summary>
        private void uploadBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string VALUE = "";
            if( milibreria.InputBox("PASSWORD", "transferrencia de oc de local a la nuve", ref VALUE, false) == System.Windows.Forms.DialogResult.OK )
            {
                if (VALUE != "transfer")
                {
                    MessageBox.Show("Cuidado el password no es correcto");
                    return;
                }
                String conectionStringREMOTE = System.Configuration.ConfigurationManager.AppSettings["compras_remoto"];
                System.Data.SqlClient.SqlConnection sqlConnectionRemota = new System.Data.SqlClient.SqlConnection();
                sqlConnectionRemota = new System.Data.SqlClient.SqlConnection(conectionStringREMOTE);
                sqlConnectionRemota.Open();
                // Only remote orders from a fixed start date onward with a non-empty nofactura are
                // read.
                string sqlremoto = "select * from remoto_admin.orden_compra where orden_compra.fechaalta>='01/01/2025' and len(orden_compra.nofactura)>0";
                System.Data.SqlClient.SqlCommand DbCommandUP = new System.Data.SqlClient.SqlCommand(sqlremoto, sqlConnectionRemota);
                System.Data.DataTable dtremoto = new System.Data.DataTable();
                try
                {
                    System.Data.SqlClient.SqlDataReader dataReader = DbCommandUP.ExecuteReader();
                    System.Windows.Forms.Application.DoEvents();
                    dtremoto.Load(dataReader);
                    dataReader.Close();
                }
                catch (Exception fe)
                {
                    // Timeouts are told apart by searching the uppercased exception text for
                    // TIMEOUT. Either way the method returns without updating anything.
                    if (fe.ToString().ToUpper().Contains("TIMEOUT"))
                        MessageBox.Show("Cuidado existio falla en el NETWORK u interno " + fe?.ToString());
                    else
                        MessageBox.Show(Convert.ToString(fe));
                    return;
                }
                string enid = "";
                string fechafactura = "";
                string tipooc = "";
                System.Data.DataTable ocenlocal = new System.Data.DataTable();
                // The remote connection is closed once the rows are in dtremoto. The loop below
                // works only against the local database through milibreria.
                sqlConnectionRemota.Close();
                for (int ioc=0; ioc<dtremoto.Rows.Count;ioc++)
                {
                    long nopedidoRemoto;
                    // Rows whose nopedido is not a whole number are skipped. The parsed number is
                    // turned back into text, so only digits go into the SQL.
                    if (!long.TryParse(dtremoto.Rows[ioc]["nopedido"].ToString(), out nopedidoRemoto)) continue;
                    enid = nopedidoRemoto.ToString();
                    System.Windows.Forms.Application.DoEvents();
                    ocenlocal = milibreria.readdataset("select * from orden_compra where nopedido=" + enid);
                    // The remote invoice date is rewritten month first. A value that does not
                    // parse as a date throws here and stops the loop.
                    fechafactura = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dtremoto.Rows[ioc]["fechafactura"].ToString()));
                    // Remote orders with no local row are skipped, since no insert is done. When a
                    // local row exists, every local row with that nopedido is updated.
                    if (ocenlocal.Rows.Count > 0)
                    {
                        // Text fields have single quotes doubled. solicitado goes through
                        // milibreria.retornanumero, so it is written as a bare number.
                        milibreria.actualiza("update orden_compra set nofactura='" + dtremoto.Rows[ioc]["nofactura"].ToString().Replace("'", "''") + "',uuid='" + dtremoto.Rows[ioc]["uuid"].ToString().Replace("'", "''") + "',"+
                                             "solicitado=" + milibreria.retornanumero(dtremoto.Rows[ioc]["solicitado"].ToString()).ToString()+ ",fechafactura='" + fechafactura + "',"+
                                             "obsoleto='" + dtremoto.Rows[ioc]["obsoleto"].ToString().Replace("'", "''") + "' where nopedido=" + enid);
                    }
                 }                                                                    
            }
        }

        private void chkall_Click(object sender, EventArgs e)
        {
            if (chkall.Checked)
            {
                chkpend.Checked = false;
                chkauto.Checked = false;
                chkalma.Checked = false;
            }
            if (chkall.Checked == false)
            {
                chkpend.Checked = false;
                chkauto.Checked = false;
                chkalma.Checked = false;
            }
        }

        private void chkalma_Click(object sender, EventArgs e)
        {
            if (chkalma.Checked)
            {
                chkpend.Checked = false;
                chkauto.Checked = false;
                chkall.Checked = false;
            }
            if (chkalma.Checked == false)
            {
                chkpend.Checked = false;
                chkauto.Checked = false;
                chkall.Checked = false;
            }
        }

        private void Gridoc_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Searches one order number for the current user, with no date or status filter. If the
        /// text does not parse, TryParse leaves pedido at 0 and the query asks for nopedido=0. The
        /// mode is set to Todas/Consulta so the order opens read-only. The panel is hidden without
        /// restoring its size.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            modobusqueda = "Todas";
            whathapen = "Ver";
            modooc.Text = whathapen;
            modo.Text = "Consulta";
            long pedido;
            long.TryParse(pedidobusca.Text, out pedido);
            string stringdb = "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo,uuid FROM orden_compra " +
                                            " where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and nopedido=" + pedido.ToString();
            milibreria.llenargrid(Gridoc, stringdb);
            if (Gridoc.ColumnCount > 2)
            {
                Gridoc.Columns[1].HeaderText = "Orden Compra";
                Gridoc.Columns[2].HeaderText = "N. Proveedor";
                Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
            }
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            groupBox5.Visible = false;
            groupBox1.Visible = true;
        }

        private void salirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            groupBox5.Visible = false;
        }

        /// <summary>
        /// Clears the type-ahead text, sets the Entradas mode and shows the supplier grid so a
        /// supplier can be picked before searching.
        /// </summary>
        private void oCConEntradaAlmacenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox6.Text = "";
            whathapen = "Ver";
            modobusqueda = "Entradas";
            gridproveedores.Visible = true;
            textBox6.Visible = true;
            push_grid_prov();
        }

        /// <summary>
        /// Only the TRANSPORTE activity may use this. It lists open route plans with no invoice and
        /// a positive noos in gridos, and resets both selection labels to "0" so no earlier choice
        /// carries over.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            if (milibreria.actividad == "TRANSPORTE")
            {
                System.Data.DataTable dtempresas = new System.Data.DataTable();
                string ssql = "select noos,id,servicio,nick,shipment from planeacion_rutas where planeacion_rutas.open_close = 'Si' and nofactura is null  and noos>0";
                dtempresas = milibreria.readdataset(ssql);
                gridos.DataSource = dtempresas;
                dtempresas.Dispose();
                groupBox9.Visible = true;
                groupBox9.Size = new System.Drawing.Size(1240, 528);
                label51.Text = "0";
                lshipment.Text = "0";
            }
            else milibreria.mensajeerror("Cuidado", "no tienes permisos para esta opcion!"); ;
        }

        /// <summary>
        /// Column index -1, a row-header click, is ignored. The row comes from CurrentRow, not
        /// e.RowIndex.
        /// </summary>
        private void gridos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                DataGridViewRow row = gridos.CurrentRow;
                int rowindex = gridos.CurrentRow.Index;
                // For TRANSPORTE rows, only a click in the Select column copies noos and shipment.
                // Otherwise any cell copies the llave column, as loaded by button14_Click, into
                // both labels.
                if (milibreria.actividad == "TRANSPORTE")
                {
                    if (gridos.Columns[e.ColumnIndex].Name == "Select")
                    {
                        label51.Text = gridos.Rows[rowindex].Cells["noos"].EditedFormattedValue.ToString();
                        lshipment.Text = gridos.Rows[rowindex].Cells["shipment"].EditedFormattedValue.ToString();
                    }
                }
                else
                {
                    lshipment.Text = gridos.Rows[rowindex].Cells["llave"].EditedFormattedValue.ToString();
                    label51.Text = gridos.Rows[rowindex].Cells["llave"].EditedFormattedValue.ToString();
                }
            }
        }

        /// <summary>
        /// Puts the selected service order or requisition (label51) into ocompra and sets the cost
        /// center to FLETES.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            ocompra.Text = label51.Text;
            groupBox9.Visible = false;
            cc.SelectedItem= "FLETES";
            cc.Text= "FLETES";
            cc.Focus();
        }

        /// <summary>
        /// Adds a row numbered with the current counter, then increments it. After button13_Click
        /// resets the counter to 1, two adds give rows numbered 1 and 2.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            dtpedimientos.Rows.Add(new Object[] { nopedimiento, nopedi.Text });
            gridpedi.DataSource = dtpedimientos;
            gridpedi.Refresh();
            nopedimiento++;
        }

        private void button13_Click(object sender, EventArgs e)
        {
            dtpedimientos.Clear();
            gridpedi.DataSource = dtpedimientos;
            gridpedi.Refresh();
            nopedimiento = 1;
        }

        /// <summary>
        /// Prompts for a requisition key and shows the matching requisitions of the current user's
        /// email in gridos, using exact key equality. A choice is then made through
        /// gridos_CellClick.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            string miid = "";
             if (milibreria.InputBox("Buscar Requisicion", "No.", ref miid, false) == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable dtempresas = new System.Data.DataTable();
                string ssql = "select * from requisiciones where  usuarios= '" + (milibreria.Myemail ?? "").Replace("'", "''") + "' and llave='" + (miid ?? "").Replace("'", "''") + "'";
                dtempresas = milibreria.readdataset(ssql);
                gridos.DataSource = dtempresas;
                dtempresas.Dispose();
                groupBox9.Visible = true;
                groupBox9.Size = new System.Drawing.Size(1240, 528);
            }
        }

        /// <summary>
        /// Builds the search text by hand and mirrors it into label2. Key code 8 (backspace)
        /// removes the last character, and any other key, including control characters, is appended
        /// in upper case.
        /// </summary>
        private void textBox6_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] MyChar = new char[] {','};
            if (e.KeyChar == 8 && textBox6.Text.Length > 0)
            {
                textBox6.Text = textBox6.Text.Substring(0, textBox6.Text.Length - 1);
                label2.Text = label2.Text.Substring(0, label2.Text.Length - 1);
            }
            else
            {
                textBox6.Text = textBox6.Text + Convert.ToString(e.KeyChar).ToUpper();
                label2.Text = label2.Text + Convert.ToString(e.KeyChar).ToUpper();
            }
            Boolean found = false;
            int textlenght = textBox6.Text.Length;
            // The last grid row is left out of the scan. The first supplier whose name starts with
            // the typed text, ignoring case, becomes the current cell. For example, "AB" selects
            // the first name beginning "Ab".
            for (int i = 0; i < gridproveedores.Rows.Count - 1; i++)
            {
                if (gridproveedores.Rows[i].Cells["nombre"].Value.ToString().Length >= textlenght)
                {
                    if ((gridproveedores.Rows[i].Cells["nombre"].Value.ToString().Substring(0, textlenght)).ToUpper() == textBox6.Text)
                    {
                        gridproveedores.CurrentCell = gridproveedores.Rows[i].Cells[0]; //select the first cell from the found row.
                        return;
                    }
                }
            }
        }

        private void matchToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the second-description format of the current order, with "cliente" and 2 passed
        /// to reporte. It does nothing but warn when no order is loaded in consecutivo.
        /// </summary>
        private void formatoSegundaDescripcionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (consecutivo.Text != "") reporte(consecutivo.Text, "cliente", 2);
            else MessageBox.Show("Favor de seleccionar una orden de compra");
        }

        /// <summary>
        /// Releases the designer's component container only on an explicit dispose, then lets the
        /// Form base class release the window.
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
