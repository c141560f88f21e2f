/*
 * Handles the purchase-order form's menu and field events: undoing an authorized order,
 * authorizing by password, printing formats, exporting CSV reports, reading a supplier invoice XML
 * and saving a second comment. Most handlers take the order number from consecutivo, the user from
 * milibreria.Usuario and the warehouse from finder. They build SQL text and pass it to
 * milibreria's readdataset, actualiza or insertaregistro. Order state is kept in
 * orden_compra.tipo: authorization writes 'B', the undo writes 'U', and the modify listing reads
 * 'P'. The static whathapen and AutorizaOC fields carry the form's mode between handlers, and the
 * reports write CSV files under directorio plus the user name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace test2
{
    public partial class ordencompra : Form
    {

        /// <summary>
        /// Reverses an authorized order after checking the warehouse and the cancel password. For
        /// each grid line it negates the delivered quantity and resets the backorder. When the line
        /// has a code and fobrador is off, it also lowers the warehouse stock by cantcliente, or
        /// creates the stock row, and logs an 'OU' movement. Finally it marks the order tipo 'U'
        /// with the invoice number from qfac.
        /// </summary>
        private void undoOCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The warehouse is required because every stock update and movement below is filtered
            // by finder.Text.
            if (this.finder.Text == "")
            {
                int num = (int)MessageBox.Show("Cuidado selecciona el almacen donde se entrego la mercancia");
                this.finder.Focus();
            }
            else
            {
                string empty = "";
                // InputBox fills empty by reference; only an OK result goes on to the password
                // comparison against pwdcancelaoc.
                if (milibreria.InputBox("Password ", "Favor de escribir el password, para cancelar una orden de compra ya autorizada!", ref empty, true) == DialogResult.OK)
                {
                    if (empty != milibreria.pwdcancelaoc)
                        MessageBox.Show("Cuidado el password no es correcto");
                    else
                    {
                        DataTable dataTable = new DataTable();
                        double num = 0.0;
                        string text1 = this.DtpFecha.Text;
                        // checafechamex leaves its result in the shared static
                        // milibreria.fechamex, so the value must be copied right after the call,
                        // before anything else overwrites it.
                        milibreria.checafechamex(text1);
                        string text2 = milibreria.fechamex;
                        // The loop stops one short of Rows.Count, so the grid's last row is never
                        // processed.
                        for (int index = 0; index < this.gridpedido.Rows.Count - 1; ++index)
                        {
                            // Example: a line with entregada 5 and cantidad 12 is written as
                            // entregada=-5 and backorder=cantidad-5, which is 7. The row is
                            // matched by user, order number and the grid's id cell.
                            milibreria.actualiza("update orden_compra set entregada=" + (milibreria.retornanumero(this.gridpedido.Rows[index].Cells["entregada"].FormattedValue.ToString()) * -1.0).ToString() + ",backorder=cantidad-" + milibreria.retornanumero(this.gridpedido.Rows[index].Cells["entregada"].FormattedValue.ToString()).ToString() + " where usuario='" + milibreria.Usuario + "' and nopedido=" + this.consecutivo.Text + " and id=" + this.gridpedido.Rows[index].Cells["id"].FormattedValue.ToString(), "orden_compra");
                            if (this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString() != "")
                            {
                                // Stock is only touched when fobrador is false; otherwise just the
                                // orden_compra update above runs for the line.
                                if (!milibreria.fobrador)
                                {
                                    dataTable = milibreria.readdataset("select * from articul_almacen where idarticul='" + this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString() + "' and usuario='" + milibreria.Usuario + "' and almacen='" + this.finder.Text + "'", "articul_almacen");
                                    // num starts as the line's cantidad, and this is the
                                    // existencia logged in the movement when a new stock row has
                                    // to be inserted.
                                    num = milibreria.retornanumero(this.gridpedido.Rows[index].Cells["cantidad"].FormattedValue.ToString());
                                    // With no stock row for this article and warehouse, a row is
                                    // created with linea 99999, cost from precio1, the static
                                    // FechaEmision as last movement date and existencia equal to
                                    // the cantidad text.
                                    if (dataTable.Rows.Count == 0)
                                        milibreria.insertaregistro("Insert into articul_almacen (linea,fechaultmov,costo,descripcion,unidad,codigo,idarticul,existencia,almacen,usuario) Values (99999,'" + test2.ordencompra.FechaEmision + "'," + milibreria.retornanumero(this.gridpedido.Rows[index].Cells["precio1"].FormattedValue.ToString()).ToString() + ",'" + this.gridpedido.Rows[index].Cells["descripcion"].FormattedValue.ToString().Replace("'", "''") + "','" + this.gridpedido.Rows[index].Cells["unidad"].FormattedValue.ToString().Replace("'", "''") + "','','" + this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString().Replace("'", "''") + "'," + this.gridpedido.Rows[index].Cells["cantidad"].FormattedValue.ToString() + ",'" + this.finder.Text + "','" + milibreria.Usuario + "')");
                                    else
                                    {
                                        string text3 = this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString();
                                        string text4 = this.gridpedido.Rows[index].Cells["cantcliente"].FormattedValue.ToString();
                                        // Example: existencia 50 and cantcliente 20 give num = 30,
                                        // which becomes the new stock and the existencia in the
                                        // movement log.
                                        num = milibreria.retornanumero(dataTable.Rows[0]["existencia"].ToString()) - milibreria.retornanumero(text4);
                                        // A failed update only shows a message naming the code;
                                        // the loop continues with the next line.
                                        if (!milibreria.actualiza("update articul_almacen set existencia=" + num.ToString() + " where  idarticul=" + text3 + " and usuario='" + milibreria.Usuario + "' and almacen='" + this.finder.Text + "'", "articul_almacen"))
                                        {
                                            int num2 = (int)MessageBox.Show("No se almaceno la existencia de articul_almacen en " + this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString());
                                        }
                                    }
                                    // The movement is tagged 'OU' plus the order number and dated
                                    // with the form's date, converted to text2 above. It records
                                    // cantcliente as the quantity and num as the resulting stock.
                                    milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia) values ('" + this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString() + "','" + this.gridpedido.Rows[index].Cells["descripcion"].FormattedValue.ToString() + "'," + this.gridpedido.Rows[index].Cells["cantcliente"].FormattedValue.ToString() + ",'" + this.finder.Text + "','" + text2 + "','OU" + this.consecutivo.Text + "','" + milibreria.Usuario + "'," + num.ToString() + ")");
                                }
                            }
                        }
                        dataTable.Dispose();
                        // After all lines, the whole order is set to tipo 'U' and its nofactura is
                        // taken from qfac. qfac's text goes into the SQL unquoted, so it has to be
                        // numeric.
                        milibreria.actualiza("update orden_compra set tipo='U',nofactura=" + this.qfac.Text + " where usuario='" + milibreria.Usuario + "' and nopedido=" + this.consecutivo.Text, "orden_compra");
                        int num3 = (int)MessageBox.Show("Informacion Recuperada.... ");
                    }
                }
            }
        }

        /// <summary>
        /// Derives the unit price from the supplier cost and its unit measure. Example: costprov
        /// 100 and umprov 3 give precio 33.33.
        /// </summary>
        private void costprov_Leave(object sender, EventArgs e)
        {
            // A unit measure of zero or less leaves precio unchanged and avoids dividing by zero.
            if (milibreria.retornanumero(this.umprov.Text) <= 0.0)
                return;
            this.precio.Text = Math.Round(milibreria.retornanumero(this.costprov.Text) / milibreria.retornanumero(this.umprov.Text), 2).ToString();
        }

        private void formatoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints the supplier format of the selected order through reporte with the "proveedor"
        /// variant.
        /// </summary>
        private void formatoProveedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty order number stops here, so reporte is never called without an order.
            if (!(this.consecutivo.Text != ""))
            {
                MessageBox.Show("Favor de seleccionar una orden de compra");
                return;
            }
            this.reporte(this.consecutivo.Text, "proveedor", 1);
        }

        /// <summary>
        /// Same guard as the supplier format, but calls reporte with the "cliente" variant.
        /// </summary>
        private void formato1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(this.consecutivo.Text != ""))
            {
                MessageBox.Show("Favor de seleccionar una orden de compra");
                return;
            }
            this.reporte(this.consecutivo.Text, "cliente", 1);
        }

        /// <summary>
        /// Client format through reporte2, which takes no third argument.
        /// </summary>
        private void formato2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(this.consecutivo.Text != ""))
            {
                MessageBox.Show("Favor de seleccionar una orden de compra");
                return;
            }
            this.reporte2(this.consecutivo.Text, "cliente");
        }

        private void button6_Click(object sender, EventArgs e) => this.panel1.Visible = false;

        /// <summary>
        /// Authorizes the current order from the password panel. It checks newpass against
        /// pwdautorizaoc and refuses when the status already reads "Autorizado". It writes only
        /// tipo 'B' and no claveoc, unlike the menu authorization below.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (this.newpass.Text != milibreria.pwdautorizaoc)
            {
                int num = (int)MessageBox.Show("Cuidado el password es incorrecto!");
            }
            else if (this.status.Text == "Autorizado")
            {
                int num = (int)MessageBox.Show("Cuidado esta OC ya esta autorizada o ya cuenta con clave.");
            }
            else
            {
                milibreria.actualiza("update orden_compra set tipo='B' where usuario='" + milibreria.Usuario + "' and nopedido=" + this.consecutivo.Text, "orden_compra");
                // The password box is cleared only on success; a wrong password is left in place.
                this.newpass.Text = "";
                int num = (int)MessageBox.Show("Informacion almacenada");
            }
        }

        /// <summary>
        /// For each grid line that has movements in the selected warehouse, it takes the cost and
        /// stock of the latest movement and combines them with the line's net amount and delivered
        /// quantity into a weighted average cost.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dataTable = new DataTable();
            string text = this.DtpFecha.Text;
            milibreria.checafechamex(text);
            string fechamex = milibreria.fechamex;
            for (int index = 0; index < this.gridpedido.Rows.Count - 1; ++index)
            {
                string text2 = this.gridpedido.Rows[index].Cells["entregada"].FormattedValue.ToString();
                // Movements are ordered by consecutivo, so the last row of the result is the most
                // recent movement for this article.
                dataTable = milibreria.readdataset("select * from movimiento_articul where idarticul='" + this.gridpedido.Rows[index].Cells["codigo"].FormattedValue.ToString() + "' and usuario='" + milibreria.Usuario + "' and almacen='" + this.finder.Text + "' order by consecutivo", "movimiento_articul");
                // Articles with no movement history in the warehouse are skipped.
                if (dataTable.Rows.Count == 0)
                    continue;
                double num1 = milibreria.retornanumero(dataTable.Rows[dataTable.Rows.Count - 1]["costprom"].ToString());
                double num2 = milibreria.retornanumero(dataTable.Rows[dataTable.Rows.Count - 1]["existencia"].ToString());
                double num3 = num2 + milibreria.retornanumero(this.gridpedido.Rows[index].Cells["entregada"].FormattedValue.ToString());
                double num4 = milibreria.retornanumero(this.gridpedido.Rows[index].Cells["cantidad"].FormattedValue.ToString()) * milibreria.retornanumero(this.gridpedido.Rows[index].Cells["precio1"].FormattedValue.ToString());
                // descp is used as a fraction. Example: cantidad 10 times precio1 5 gives 50, and
                // descp 0.1 leaves 45.
                double num5 = num4 - num4 * milibreria.retornanumero(this.gridpedido.Rows[index].Cells["descp"].FormattedValue.ToString());
                // Negative stock resets both the previous cost and stock to zero, so the average
                // rests only on the incoming amount.
                if (num2 < 0.0)
                {
                    num1 = 0.0;
                    num2 = 0.0;
                }
                // Example: costprom 10, existencia 20, net 45 and entregada 5 give (200 + 45) / 25
                // = 9.8. A zero stock together with zero delivered divides by zero, which gives
                // NaN or infinity with doubles.
                double num6 = (num1 * num2 + num5) / (num2 + milibreria.retornanumero(this.gridpedido.Rows[index].Cells["entregada"].FormattedValue.ToString()));
            }
        }

        /// <summary>
        /// Exports every order line of the selected cost center to porcentrocostos.csv in the
        /// user's folder and opens it. Lines are sorted by id, and each one's subtotal is precio1
        /// times cantidad.
        /// </summary>
        private void reportecc()
        {
            // cc.SelectedValue is placed unquoted in the SQL, so the combo must have a selected
            // value; with none, ToString on null throws.
            DataTable dataTable = milibreria.readdataset("select * from orden_compra where centrocosto=" + this.cc.SelectedValue.ToString() + " and usuario='" + milibreria.Usuario + "' order by id", "orden_compra");
            if (dataTable.Rows.Count == 0)
            {
                int num = (int)MessageBox.Show("cuidado no hay datos orden de compra para ese Centro de Costos..");
                dataTable.Dispose();
            }
            else
            {
                // Both the base folder and the per-user subfolder are created on demand, so the
                // first export for a user doesn't fail.
                if (!Directory.Exists(ordencompra.directorio))
                    Directory.CreateDirectory(ordencompra.directorio);
                if (!Directory.Exists(ordencompra.directorio + milibreria.Usuario))
                    Directory.CreateDirectory(ordencompra.directorio + milibreria.Usuario);
                string path = ordencompra.directorio + milibreria.Usuario + "/porcentrocostos.csv";
                // The writer opens in append mode, so the old file is deleted first to keep a
                // report from stacking onto the previous one.
                if (File.Exists(path))
                    File.Delete(path);
                StreamWriter streamWriter = new StreamWriter(path, true);
                streamWriter.WriteLine("Reporte por Centro de Costos");
                streamWriter.WriteLine(this.cc.Text);
                streamWriter.WriteLine("Codigo,Descripcion,Fecha Alta,Precio,Cantidad,Impuesto,No OC,Subtotal,Proveedor,Entregada");
                string str1 = "";
                string str2 = "";
                string str3 = "";
                double num1 = 0.0;
                double num2 = 0.0;
                for (int index = 0; index < dataTable.Rows.Count; ++index)
                {
                    str2 = dataTable.Rows[index]["descripcion"].ToString();
                    // Commas are stripped from the description and supplier name because fields
                    // are joined with bare commas and never quoted.
                    str2 = str2.Replace(",", "");
                    double num3 = milibreria.retornanumero(dataTable.Rows[index]["precio1"].ToString()) * milibreria.retornanumero(dataTable.Rows[index]["cantidad"].ToString());
                    num2 += num3;
                    str3 = dataTable.Rows[index]["nombrecliente"].ToString();
                    str3 = str3.Replace(",", "");
                    // Only the first ten characters of fechaalta's text are kept, which requires
                    // the stored date text to be at least that long. The entregada column goes
                    // through retornanumero so it always prints as a number.
                    str1 = dataTable.Rows[index]["codigo"].ToString() + "," + str2 + "," + dataTable.Rows[index]["fechaalta"].ToString().Substring(0, 10) + "," + dataTable.Rows[index]["precio1"].ToString() + "," + dataTable.Rows[index]["cantidad"].ToString() + "," + dataTable.Rows[index]["iva"].ToString() + "," + dataTable.Rows[index]["nopedido"].ToString() + "," + num3.ToString() + "," + str3 + "," + milibreria.retornanumero(dataTable.Rows[index]["entregada"].ToString()).ToString();
                    streamWriter.WriteLine(str1);
                }
                // The file is closed before it is opened so that the external program sees the
                // complete contents.
                streamWriter.Close();
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // Passing the CSV path as FileName asks the system to open the report with
                // whatever handles that file type.
                process.StartInfo.FileName = path;
                int num4 = process.Start() ? 1 : 0;
                process.Close();
                int num5 = (int)MessageBox.Show("proceso finalizado...");
            }
        }

        private void consumosCentroCostosToolStripMenuItem_Click(object sender, EventArgs e) => this.reportecc();

        /// <summary>
        /// Authorizes the selected order for users whose fcompras is 1, 3 or 4. It switches the
        /// form into modify mode, asks for the authorization password and writes tipo 'B' with a
        /// generated claveoc. It then refreshes through enbusca.
        /// </summary>
        private void autorizaOCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // retornaentero64 returning zero is treated as "no order selected", which covers an
            // empty consecutivo.
            if (milibreria.retornaentero64(this.consecutivo.Text) == 0L)
                MessageBox.Show("Cuidado deberas de seleccionar una orden pendiente de autorizar!");
            else if (milibreria.fcompras == "4" | milibreria.fcompras == "1" | milibreria.fcompras == "3")
            {
                string str1 = "P";
                // AutorizaOC and whathapen are static, so the "P" and "Modifica" values set here
                // stay visible to other handlers until something resets them.
                ordencompra.AutorizaOC = "P";
                this.grabarEntradaToolStripMenuItem.Enabled = true;
                this.undoOCToolStripMenuItem.Enabled = false;
                // The busy image is shown and Refresh forces a repaint, because the handler runs
                // on the UI thread and the picture would otherwise not update before it finishes.
                this.ocupado.Image = global::test2.Properties.Resources.loader_white;
                this.ocupado.Refresh();
                ordencompra.whathapen = "Modifica";
                this.groupBox1.Visible = true;
                this.groupBox4.Visible = false;
                this.comboBox1.Enabled = false;
                this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                this.ocupado.Refresh();
                string password = "";
                if (milibreria.InputBox("AUTORIZACION ORDEN COMPRA", "password", ref password, true) == DialogResult.OK)
                {
                    if (password != milibreria.pwdautorizaoc)
                        MessageBox.Show("Cuidado el password es incorrecto!");
                    else if (!(this.status.Text == "Autorizado"))
                    {
                        // The key is the order number, a dash and the current month number with no
                        // padding. Example: order 152 authorized in March gives "152-3".
                        string str2 = DateTime.Now.Month.ToString();
                        this.claveoc.Text = this.consecutivo.Text + "-" + str2;
                        // A failed update shows an error and skips the enbusca refresh; the key
                        // already shown in claveoc stays on screen.
                        if (!milibreria.actualiza("update orden_compra set tipo='B',claveoc='" + this.claveoc.Text + "' where usuario='" + milibreria.Usuario + "' and nopedido=" + this.consecutivo.Text, "orden_compra"))
                            milibreria.mensajeerror("CUIDADO", "existio un error al actulizar la OC!!");
                        else
                        {
                            this.enbusca();
                            int num = (int)MessageBox.Show("Informacion almacenada");
                        }
                        // The password box is cleared whether or not the update succeeded.
                        this.newpass.Text = "";
                        string str3 = string.Format("{0:MM-dd-yyyy}", (object)DateTime.Now);
                    }
                    else
                    {
                        int num = (int)MessageBox.Show("Cuidado esta OC ya esta autorizada o ya cuenta con clave.");
                    }
                }
            }
            else
                MessageBox.Show("Sin autorizacion");
        }

        /// <summary>
        /// Opens the list of pending orders for editing. It resets AutorizaOC, sets modify mode and
        /// enables the save and cancel items. It then loads the distinct orders with tipo 'P' into
        /// Gridoc.
        /// </summary>
        private void modificaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Users with fcompras 2 or 4 are turned back silently, with no message.
            if (milibreria.fcompras == "2" | milibreria.fcompras == "4")
                return;
            ordencompra.AutorizaOC = "";
            this.ocupado.Image = global::test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            this.groupBox1.Visible = true;
            this.nuevaServiciosToolStripMenuItem.Enabled = false;
            this.grabarToolStripMenuItem.Enabled = true;
            this.cancelarToolStripMenuItem.Enabled = true;
            ordencompra.whathapen = "Modifica";
            // modooc shows the static mode value so the screen reflects what the other handlers
            // will read in whathapen.
            this.modooc.Text = ordencompra.whathapen;
            this.modo.Text = "Alta";
            this.TC.Enabled = true;
            string str = "P";
            this.comboBox1.Enabled = false;
            milibreria.llenargrid(this.Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo FROM orden_compra  where usuario='" + milibreria.Usuario + "' and tipo='" + str + "'");
            // Headers are renamed by column position, and only when the grid came back with more
            // than two columns.
            if (this.Gridoc.ColumnCount > 2)
            {
                this.Gridoc.Columns[1].HeaderText = "Orden Compra";
                this.Gridoc.Columns[2].HeaderText = "N. Proveedor";
                this.Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
            }
            this.grabarEntradaToolStripMenuItem.Enabled = true;
            this.Gridoc.Visible = true;
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }

        private void verToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the order by email through otroemail only when both address boxes have text.
        /// </summary>
        private void enviarEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The nested conditional is 1 when either toemail or toemail2 is empty, which blocks
            // the send.
            if ((this.toemail.Text.Length == 0 ? 1 : (this.toemail2.Text.Length == 0 ? 1 : 0)) != 0)
                MessageBox.Show("cuidado escribe el email de quien envia!o a quien va!");
            else
                this.otroemail(this.consecutivo.Text);
        }

        /// <summary>
        /// Loads the supplier's invoice XML for the selected order. It first requires fcompras 1 or
        /// 3, a confirmation and an order number. It then resolves the ALMACEN, IVA POR ACREDITAR
        /// and PROVEEDORES accounts from the user's catalog and creates the supplier's sub-account
        /// when it is missing. Finally it parses the chosen file through descomponexml and fills
        /// the invoice totals.
        /// </summary>
        private void leerXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(milibreria.fcompras == "1" | milibreria.fcompras == "3"))
            {
                int num1 = (int)MessageBox.Show("Sin Acceso...");
            }
            else if (MessageBox.Show("Estas seguro de Autorizar la orden de compra?, es necesario tener el XML con esto se genera la entrada a almacen y genera la poliza estas seguro?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (this.consecutivo.Text == "")
                {
                    int num2 = (int)MessageBox.Show("primero selecciona la orden de compra previamente capturado");
                }
                else
                {
                    DataTable dataTable = new DataTable();
                    DataTable table = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and escompras='ALMACEN'", "catalogo");
                    if (table.Rows.Count == 0)
                    {
                        int num2 = (int)MessageBox.Show("favor de especificar en el catalogo de cuentas la cuenta para ALMACEN");
                        table.Dispose();
                    }
                    else
                    {
                        // The warehouse account is kept in static fields, so it stays available to
                        // other members after this handler returns.
                        ordencompra.cuentacompra = table.Rows[0]["cuenta"].ToString();
                        ordencompra.desccompra = table.Rows[0]["descripcion"].ToString();
                        table.Dispose();
                        DataTable dt1 = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and escompras='IVA POR ACREDITAR'", "catalogo");
                        if (dt1.Rows.Count == 0)
                        {
                            int num2 = (int)MessageBox.Show("favor de especificar en el catalogo de cuentas la cuenta para  IVA POR ACREDITAR");
                            dt1.Dispose();
                        }
                        else
                        {
                            string str1 = dt1.Rows[0]["cuenta"].ToString();
                            // The VAT account and its description go into ctaiva and desiva on the
                            // form, not into variables.
                            this.ctaiva.Text = str1;
                            string str2 = dt1.Rows[0]["descripcion"].ToString();
                            this.desiva.Text = str2;
                            dt1.Dispose();
                            string str3 = "";
                            string str4 = "";
                            string str5 = "";
                            DataTable dataTable1 = milibreria.readdataset("select * from catalogo where escompras='PROVEEDORES' and usuario='" + milibreria.Usuario + "'", "catalogo");
                            if (dataTable1.Rows.Count > 0)
                            {
                                str3 = dataTable1.Rows[0]["cuenta"].ToString();
                                str4 = dataTable1.Rows[0]["descripcion"].ToString();
                                str5 = dataTable1.Rows[0]["tipo"].ToString();
                            }
                            else
                            {
                                int num2 = (int)MessageBox.Show("No hay cuenta definida en el catalogo que sea para PROVEEDORES, favor de especificar la celda Compras");
                                // Without a PROVEEDORES account the handler stops before any
                                // sub-account is created or a file dialog is shown.
                                return;
                            }
                            dataTable1.Dispose();
                            // Example: a PROVEEDORES account starting "2100" and supplier number
                            // 37 give "2100-0037-000". The account needs at least four characters,
                            // and nocliente must parse as an integer or Convert throws.
                            string text = str3.Substring(0, 4) + "-" + string.Format("{0:0000}", (object)Convert.ToInt32(this.nocliente.Text)) + "-000";
                            DataTable dataTable2 = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + text + "'", "catalogo");
                            // A missing sub-account is inserted as an Acreedora level-3 capturable
                            // account in Pasivo Circulante. concatena holds the account and the
                            // supplier name joined by "|", with quotes doubled.
                            if (dataTable2.Rows.Count == 0)
                                milibreria.insertaregistro("Insert into catalogo(cuenta,descripcion,debe,haber,tipo,nivel,capturable,grupo,concatena,nick,clase,balance,perdidayganancia,usuario) Values ('" + text + "','" + this.cbocliente.Text.Replace("'", "''") + "',0,0,'Acreedora','3','S','Pasivo Circulante','" + (text + "|" + this.cbocliente.Text).Replace("'", "''") + "','" + milibreria.Usuario + "','N/A','N','N','" + milibreria.Usuario + "')");
                            dataTable2.Dispose();
                            this.ctacont.Text = text;
                            this.tipocta.Text = str5;
                            this.ldescprov.Text = this.cbocliente.Text;
                            OpenFileDialog openFileDialog = new OpenFileDialog();
                            openFileDialog.Filter = "Xml|*.xml";
                            // With Multiselect off the loop below runs at most once, and not at
                            // all when the dialog is cancelled and no file is chosen.
                            openFileDialog.Multiselect = false;
                            int num3 = (int)openFileDialog.ShowDialog();
                            FileDialog fileDialog = (FileDialog)openFileDialog;
                            string initialDirectory = fileDialog.InitialDirectory;
                            // The form is disabled while the file is parsed and enabled again
                            // after the loop, so the user can't start a second action meanwhile.
                            this.Enabled = false;
                            int index = 0;
                            foreach (string safeFileName in openFileDialog.SafeFileNames)
                            {
                                // FileNames and SafeFileNames are read in step through index,
                                // pairing each full path with its bare file name.
                                string fileName = openFileDialog.FileNames[index].ToString();
                                ++index;
                                if (fileName != null)
                                {
                                    Application.DoEvents();
                                    this.descomponexml(fileName, safeFileName);
                                    // A non-empty EmisorRfc after descomponexml is taken as a
                                    // successfully read invoice; otherwise the totals panel stays
                                    // hidden.
                                    if (test2.ordencompra.EmisorRfc != "")
                                    {
                                        this.groupBox3.Visible = true;
                                        this.groupBox3.Location = new System.Drawing.Point(192, 143);
                                        // A supplier name that differs from the order only warns;
                                        // the totals are still filled in from the XML.
                                        if (this.prov.Text != this.cbocliente.Text)
                                        {
                                            int num4 = (int)MessageBox.Show("cuidado es posible que no sea el xml adecuado ya que los nombres de proveedor no son iguales del XML y de la orden de compra, lee el XML adecuado..");
                                            this.Enabled = true;
                                        }
                                        // Example: SubtotalFactura 1000, DescuentoFactura 100 and
                                        // RetencionIva 144 give stot 900, siva 144 and qmonto
                                        // 1044.
                                        this.stot.Text = (test2.ordencompra.SubtotalFactura - test2.ordencompra.DescuentoFactura).ToString();
                                        this.siva.Text = test2.ordencompra.RetencionIva.ToString();
                                        this.qmonto.Text = (test2.ordencompra.SubtotalFactura - test2.ordencompra.DescuentoFactura + test2.ordencompra.RetencionIva).ToString();
                                    }
                                }
                            }
                            this.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the supplier report dialog modally and shows GroupBox2 only when the dialog leaves
        /// vargral set to "OK".
        /// </summary>
        private void oCPorProveedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PreguntaProv preguntaProv = new PreguntaProv();
            // If a PreguntaProv window is already open, the handler warns and returns without
            // showing the new one.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.GetType() == typeof(PreguntaProv))
                {
                    this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
                    this.ocupado.Refresh();
                    int num = (int)MessageBox.Show("el modulo reporte proveedores esta abierto, favor de cerrarlo antes!", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            preguntaProv.ShowDialog();
            if (!(preguntaProv.vargral == "OK"))
                return;
            this.GroupBox2.Visible = true;
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }

        private void enviarEmailFacturaXCobrarToolStripMenuItem_Click(object sender, EventArgs e) => this.otroemail3(this.consecutivo.Text);

        private void segdesc_Leave(object sender, EventArgs e) => this.segdesc.Text = milibreria.quitaespacios(this.segdesc);

        /// <summary>
        /// Shows the product report panel at a fixed position and enables the date range pickers
        /// used by toolStripMenuItem7.
        /// </summary>
        private void oCPorProductoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.panel2.Visible = true;
            this.panel2.Location = new System.Drawing.Point(308, 108);
            this.panel1.Enabled = true;
            this.fecini.Enabled = true;
            this.fecfin.Enabled = true;
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e) => this.panel2.Visible = false;

        /// <summary>
        /// Exports the order lines whose fechaalta falls between fecini and fecfin, both ends
        /// included, to poproveedor.csv in the user's folder and opens it.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            string text1 = this.fecini.Text;
            milibreria.checafechamex(text1);
            // Each converted date is copied from the shared fechamex at once, because the second
            // checafechamex call overwrites it.
            string fechamex1 = milibreria.fechamex;
            string text2 = this.fecfin.Text;
            milibreria.checafechamex(text2);
            string fechamex2 = milibreria.fechamex;
            DataTable dataTable = milibreria.readdataset("select * from orden_compra where usuario='" + milibreria.Usuario + "' and fechaalta>='" + fechamex1 + "' and fechaalta<='" + fechamex2 + "' order by id", "orden_compra");
            if (dataTable.Rows.Count == 0)
            {
                int num = (int)MessageBox.Show("cuidado no hay datos orden de compra..");
                dataTable.Dispose();
            }
            else
            {
                if (!Directory.Exists(ordencompra.directorio))
                    Directory.CreateDirectory(ordencompra.directorio);
                if (!Directory.Exists(ordencompra.directorio + milibreria.Usuario))
                    Directory.CreateDirectory(ordencompra.directorio + milibreria.Usuario);
                string path = ordencompra.directorio + milibreria.Usuario + "/poproveedor.csv";
                if (File.Exists(path))
                    File.Delete(path);
                StreamWriter streamWriter = new StreamWriter(path, true);
                streamWriter.WriteLine("Reporte OC por Productor");
                // The second line is taken from the cost-center combo, even though rows are
                // filtered only by user and date.
                streamWriter.WriteLine(this.cc.Text);
                streamWriter.WriteLine("Fecha,Codigo,Descripcion,Precio,Cantidad,IVA,O.C.,Factura,Entregada");
                string str1 = "";
                string str2 = "";
                string str3 = "";
                double num1 = 0.0;
                double num2 = 0.0;
                for (int index = 0; index < dataTable.Rows.Count; ++index)
                {
                    str2 = dataTable.Rows[index]["descripcion"].ToString();
                    // Commas are removed from the description because the CSV fields are not
                    // quoted.
                    str2 = str2.Replace(",", "");
                    double num3 = milibreria.retornanumero(dataTable.Rows[index]["precio1"].ToString()) * milibreria.retornanumero(dataTable.Rows[index]["cantidad"].ToString());
                    num2 += num3;
                    str3 = dataTable.Rows[index]["nombrecliente"].ToString();
                    str3 = str3.Replace(",", "");
                    // Unlike the cost-center report, the full fechaalta text is written and
                    // nofactura is included in place of subtotal and supplier.
                    str1 = dataTable.Rows[index]["fechaalta"].ToString() + "," + dataTable.Rows[index]["codigo"].ToString() + "," + str2 + "," + dataTable.Rows[index]["precio1"].ToString() + "," + dataTable.Rows[index]["cantidad"].ToString() + "," + dataTable.Rows[index]["iva"].ToString() + "," + dataTable.Rows[index]["nopedido"].ToString() + "," + dataTable.Rows[index]["nofactura"].ToString() + "," + milibreria.retornanumero(dataTable.Rows[index]["entregada"].ToString()).ToString();
                    streamWriter.WriteLine(str1);
                }
                streamWriter.Close();
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // The finished CSV is handed to Process.Start so the system opens it, and the
                // Process object is closed right away without waiting.
                process.StartInfo.FileName = path;
                int num4 = process.Start() ? 1 : 0;
                process.Close();
                int num5 = (int)MessageBox.Show("proceso finalizado...");
            }
        }

        /// <summary>
        /// Saves segdesc as segcoment on every line of the current order, but only while the form
        /// is in "Modifica" mode; otherwise it returns silently.
        /// </summary>
        private void sEGUNDOTEXTOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(ordencompra.whathapen == "Modifica"))
                return;
            // Single quotes in the comment are doubled so they survive inside the SQL string
            // literal.
            if (milibreria.actualiza("update orden_compra set segcoment='" + this.segdesc.Text.Replace("'", "''") + "' where usuario='" + milibreria.Usuario + "' and nopedido=" + this.consecutivo.Text, "orden_compra"))
                MessageBox.Show("Actualizacion finalizada");
            else
                MessageBox.Show("Cuidado no se almaceno");
        }
    }
}
