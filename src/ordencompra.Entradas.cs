/*
 * Runs the purchase-order (orden_compra) menu actions on this form: receiving delivered goods into
 * a warehouse, listing orders by state or supplier, searching by UUID, and a one-time bulk copy of
 * orders from another SQL Server. Receiving walks the gridpedido rows and compares each row's
 * "entregada" cell with "entregada1". For changed rows it writes the order line, the supplier
 * price list, warehouse stock and a kardex movement carrying a weighted average cost. Listing
 * works through two shared fields: the menu handlers set modobusqueda and call push_grid_prov, and
 * gridproveedores_CellClick reads modobusqueda to pick the tipo filter ('P', 'B' or 'A') or to set
 * up a blank new order. Most handlers that write or list require milibreria.fcompras to be "1" or
 * "3".
 */
using System;
using System.Net.Mail;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Net.WebSockets;
using System.CodeDom;
using System.Net.Mime;
using System.Media;
using System.CodeDom.Compiler;
using iTextSharp.text;
using iTextSharp.text.pdf;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace test2
{
    public partial class ordencompra : Form
    {
        /// <summary>
        /// Receives goods for the order loaded in gridpedido. It needs purchasing access, a
        /// warehouse in finder, a Yes to the confirmation and a non-empty claveoc. Every row whose
        /// delivered quantity changed updates orden_compra. Rows with an article code also update
        /// articulo_proveedor, articul_almacen, articul and movimiento_articul, unless
        /// milibreria.fobrador is set. Finally every line of the order gets tipo 'A'.
        /// </summary>
        private void eNTRADAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the "1" and "3" purchasing access values may receive goods; any other value
            // just shows "Sin Acceso".
            if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
            { 
                //Trasladamos el contenido de la tabla de pedido hacia inventarios
                if (finder.Text == "")
                {
                    MessageBox.Show("Cuidado selecciona el almacen donde se entrega la mercancia");
                    finder.Focus();
                }
                else
                {
                    DialogResult dlgr;
                    dlgr = MessageBox.Show("Estas seguro de dar entrada a la orden ?", "CUIDADO Entrada articulos al almacen", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgr == DialogResult.Yes)
                    {
                        string datevar;
                        datevar = DtpFecha.Text;
                        // checafechamex returns nothing useful directly; the converted date is
                        // read back from milibreria.fechamex on the next line.
                        milibreria.checafechamex(datevar);
                        datevar = milibreria.fechamex;
                        DataTable mdta = new DataTable();
                        DataTable dmov = new DataTable();
                        Double existenciass;
                        Double exist;
                        Double total;
                        Double costp;
                        Double nuevocosto;
                        // Both menu items are switched off here and this handler never turns them
                        // back on; the listing handlers and gridproveedores_CellClick enable
                        // grabarEntrada again.
                        grabarEntradaToolStripMenuItem.Enabled = false;
                        undoOCToolStripMenuItem.Enabled = false;
                        string qrepl;
                        string mmes;
                        // Convert.ToDateTime throws a FormatException if lfechaentrega does not
                        // hold a parseable date, and that happens before any row is written.
                        mmes = Convert.ToDateTime(lfechaentrega.Text).Month.ToString();

                        // Without claveoc the loop is skipped entirely, so nothing is written and
                        // tipo is not set to 'A'.
                        if (claveoc.Text.Length == 0)
                        {
                            MessageBox.Show("Cuidado no se contiene informacion de la clave de OC");
                        }
                        else
                        {
                            // Stops one short of Rows.Count to leave out the trailing blank
                            // new-row line of an editable DataGridView.
                            for (int i = 0; i < gridpedido.Rows.Count - 1; i++)
                            {
                                // entregada1 is treated as the quantity already received and
                                // entregada as the new total. Only rows where they differ are
                                // processed, and their difference is the quantity moved this time.
                                // For example, entregada1 = 4 and entregada = 10 means 6 units
                                // arrive.
                                if (milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString()) != milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada1"].FormattedValue.ToString()))
                                {
                                    //Grabamos el movimiento que tuvo la orden de compra
                                    Application.DoEvents();
                                    // backorder is computed in SQL as cantidad minus the new
                                    // entregada, so cantidad 10 with entregada 6 leaves a
                                    // backorder of 4. The row is matched by user, order number
                                    // (consecutivo parsed as Int64) and the grid's line id.
                                    milibreria.actualiza("update orden_compra set entregada=" + milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString()).ToString() + ",backorder=cantidad-" + milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString()).ToString() + ",claveoc='" + claveoc.Text.Replace("'", "''") + "' where usuario='" + milibreria.Usuario + "' and nopedido=" + milibreria.retornaentero64(consecutivo.Text).ToString() + " and id=" + gridpedido.Rows[i].Cells["id"].FormattedValue.ToString(), "orden_compra");
                                    // Rows without an article code, such as free-text lines, only
                                    // get the order-line update above and never touch inventory.
                                    if (gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() != "")
                                    {
                                        // When milibreria.fobrador is true, the price list, stock
                                        // and kardex steps are all skipped for every row.
                                        if (!milibreria.fobrador)
                                        {

                                            //actualizamos el precio en la lista de precios de articulo_proveedor
                                            //DEBEMOS VERIFIFCAR QUE EL CLIENTE EXISTA EN LA BASE, O LO DAMOS DE ALTA
                                            Application.DoEvents();
                                            // Looks up this article's price entry for the current
                                            // supplier, identified by the rfc text box and the
                                            // user.
                                            mdta = milibreria.readdataset("select * from articulo_proveedor where idart=" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + " and usuario='" + milibreria.Usuario + "' and rfc='" + rfc.Text + "'", "articulo_proveedor");
                                            // If the supplier has no entry for this article yet,
                                            // one is created with the purchase price precio1 and
                                            // an empty supplier code. A failed insert only shows a
                                            // message, and the loop goes on.
                                            if (mdta.Rows.Count == 0)
                                            {
                                                Application.DoEvents();
                                                if (milibreria.insertaregistro("Insert into articulo_proveedor (idart,descripcion,noprov,proveedor,codprov,precio,usuario,rfc) Values (" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + ",'" + gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() + "'," + milibreria.retornanumero(nocliente.Text).ToString() + ",'" + cbocliente.Text + "',''," + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + ",'" + milibreria.Usuario + "','" + rfc.Text + "')") != "OK")
                                                {
                                                    MessageBox.Show("Cuidado no se almaceno la informacion de articulo_proveedor");
                                                }
                                            }
                                            else
                                            {
                                                // An existing supplier entry has its price
                                                // overwritten with this order's precio1.
                                                milibreria.actualiza("update articulo_proveedor set precio=" + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + " where usuario='" + milibreria.Usuario + "' and idart=" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + " and rfc='" + rfc.Text + "'", "articulo_proveedor");
                                            }

                                            // alta a la existencia del producto comprado
                                            Application.DoEvents();
                                            // Looks up stock for this article in the chosen
                                            // warehouse. The warehouse name has its quotes doubled
                                            // to match how it is written.
                                            mdta = milibreria.readdataset("select * from articul_almacen where idarticul='" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "' and usuario='" + milibreria.Usuario + "' and almacen='" + finder.Text.Replace("'", "''") + "'", "articul_almacen");
                                            if (mdta.Rows.Count == 0)
                                            {
                                                milibreria.insertaregistro("Insert into articul_almacen (linea,fechaultmov,costo,descripcion,unidad,codigo,idarticul,existencia,almacen,usuario) Values (99999,'" + FechaEmision + "'," + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + ",'" + gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() + "','" + gridpedido.Rows[i].Cells["unidad"].FormattedValue.ToString() + "','" + "'," + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "," + gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString() + ",'" + finder.Text.Replace("'", "''") + "','" + milibreria.Usuario + "')");
                                            }
                                            else
                                            {
                                                string qread;
                                                qread = gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString();
                                                // qrepl holds the newly received quantity as text.
                                                // It is negative when entregada was lowered, and
                                                // then stock goes down.
                                                qrepl = (milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString()) - milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada1"].FormattedValue.ToString())).ToString();
                                                // The new stock is the stored existencia plus the
                                                // received quantity: 20 on hand plus 6 received
                                                // gives 26.
                                                existenciass = milibreria.retornanumero(mdta.Rows[0]["existencia"].ToString()) + milibreria.retornanumero(qrepl);
                                                Application.DoEvents();
                                                // Stock cost is replaced by the latest purchase
                                                // price, not averaged; the average is kept only in
                                                // the kardex below.
                                                if (!milibreria.actualiza("update articul_almacen set existencia=" + existenciass.ToString() + ",costo=" + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + " where  idarticul=" + qread + " and usuario='" + milibreria.Usuario + "' and almacen='" + finder.Text.Replace("'", "''") + "'", "articul_almacen"))
                                                {
                                                    MessageBox.Show("No se almaceno la existencia de articul_almacen en " + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString());
                                                }
                                                Application.DoEvents();
                                                // The article master's cost is also set to the
                                                // latest purchase price. A failure shows a message
                                                // but does not stop the loop.
                                                if (!milibreria.actualiza("update articul set costo=" + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + " where  id=" + qread + " and usuario='" + milibreria.Usuario + "'", "articul"))
                                                {
                                                    MessageBox.Show("No se almaceno la existencia de articul " + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString());
                                                }
                                            }

                                            //buscamos el ultimo movimiento de kardex para el producto seleccionado, sacamos si existencia y coste
                                            total = 0;
                                            exist = 0;
                                            costp = 0;
                                            nuevocosto = 0;
                                            qrepl = (milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada"].FormattedValue.ToString()) - milibreria.retornanumero(gridpedido.Rows[i].Cells["entregada1"].FormattedValue.ToString())).ToString();
                                            Application.DoEvents();
                                            // Movements are ordered by consecutivo, so the last
                                            // row of dmov is the latest stock and average-cost
                                            // state for this article and warehouse.
                                            dmov = milibreria.readdataset("select * from movimiento_articul where idarticul='" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "' and usuario='" + milibreria.Usuario + "' and almacen='" + finder.Text.Replace("'", "''") + "' order by consecutivo", "movimiento_articul");
                                            // With no prior movement, the first kardex entry
                                            // records existencia equal to the received quantity
                                            // and costprom equal to precio1.
                                            if (dmov.Rows.Count == 0)
                                            {
                                                // movimiento de alta del articulo para el kardex de este almacen 
                                                Application.DoEvents();
                                                // Each movement is tagged "OC" plus the order number
                                                // and dated with the current system date in
                                                // MM/dd/yyyy, not with DtpFecha.
                                                if (milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values ('" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "','" + gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() + "'," + qrepl + ",'" + finder.Text.Replace("'", "''") + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','OC" + consecutivo.Text + "','" + milibreria.Usuario + "'," + qrepl + "," + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString()).ToString() + ")") != "OK")
                                                {
                                                    MessageBox.Show("cuidado el movimiento Kardex no se almaceno ");
                                                }
                                            }
                                            else
                                            {
                                                // The previous average cost and stock come from the
                                                // newest movement row.
                                                costp = milibreria.retornanumero(dmov.Rows[dmov.Rows.Count - 1]["costprom"].ToString());
                                                exist = milibreria.retornanumero(dmov.Rows[dmov.Rows.Count - 1]["existencia"].ToString());
                                                total = exist + milibreria.retornanumero(qrepl);
                                                //CALCULAMOS EL COSTO PROMEDIO CON IF
                                                nuevocosto = milibreria.retornanumero(qrepl) * milibreria.retornanumero(gridpedido.Rows[i].Cells["precio1"].FormattedValue.ToString());
                                                // The line value is quantity times price, reduced by
                                                // descp taken as a fraction. For 6 units at 50 with
                                                // descp 0.1 that is 300 − 30 = 270.
                                                nuevocosto = nuevocosto - (nuevocosto * milibreria.retornanumero(gridpedido.Rows[i].Cells["descp"].FormattedValue.ToString()));

                                                //SI TUVIERA EXISTENCIA NEGATIVA
                                                if (exist < 0)
                                                {
                                                    // reset de existencia y costo promedio
                                                    if (total == 0)
                                                    {
                                                        costp = 0;
                                                        exist = 0;
                                                    }
                                                    //GRABAR EL MOVIMIENTO EN EL KARDEX
                                                    Application.DoEvents();
                                                    // The division cannot be by zero here, because only
                                                    // rows where entregada differs from entregada1 reach
                                                    // this point, so qrepl is never zero.
                                                    if (milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values ('" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "','" + gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() + "'," + qrepl + ",'" + finder.Text.Replace("'", "''") + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','OC" + consecutivo.Text + "','" + milibreria.Usuario + "'," + total.ToString() + "," + (nuevocosto / milibreria.retornanumero(qrepl)).ToString() + ")") != "OK")
                                                    {
                                                        MessageBox.Show("cuidado el movimiento Kardex no se almaceno ");
                                                    }
                                                }
                                                else
                                                {
                                                    // Weighted average: (old average × old stock + this
                                                    // receipt's value) ÷ new stock. With costp 40, exist
                                                    // 20 and 6 units worth 270: (800 + 270) / 26 ≈
                                                    // 41.15. These are doubles, so a zero denominator
                                                    // yields NaN or Infinity instead of an exception.
                                                    nuevocosto = ((costp * exist) + nuevocosto) / (exist + milibreria.retornanumero(qrepl));
                                                    // The recorded stock is the previous kardex stock
                                                    // plus the received quantity, computed apart from
                                                    // the articul_almacen figure above.
                                                    existenciass = (exist + milibreria.retornanumero(qrepl));
                                                    Application.DoEvents();
                                                    if (milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values ('" + gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString() + "','" + gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() + "'," + qrepl + ",'" + finder.Text.Replace("'", "''") + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','OC" + consecutivo.Text + "','" + milibreria.Usuario + "'," + existenciass.ToString() + "," + nuevocosto.ToString() + ")") != "OK")
                                                    {
                                                        MessageBox.Show("cuidado el movimiento Kardex no se almaceno ");
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }

                            }
                            // Only the last DataTable assigned to mdta is disposed, once after the
                            // loop.
                            mdta.Dispose();

                            // Every line of the order gets tipo 'A', which is the value the
                            // "Entradas" search filters on. This runs even if no row had changed.
                            milibreria.actualiza("update orden_compra set tipo='A' where usuario='" + milibreria.Usuario + "' and nopedido=" + consecutivo.Text, "orden_compra");
                            MessageBox.Show("Informacion Almacenada.... ");
                        }
                    }
                }
            }
            else
                MessageBox.Show("Sin Acceso.... ");
        }

        /// <summary>
        /// Asks for a UUID and fills gridpedido with the orden_compra rows carrying it; quotes are
        /// doubled and a null reply is treated as empty. tipobusca is set to "busca" even if the
        /// prompt is cancelled.
        /// </summary>
        private void buscaUUIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string recib;
            recib = "";
            tipobusca = "busca";
            if (milibreria.InputBox("UUID", "escribir el uuid a buscar", ref recib, false) == DialogResult.OK)
            {
                DataTable mtabla = new DataTable();
                milibreria.llenargrid(gridpedido, "select * from orden_compra where uuid='" + (recib ?? "").Replace("'", "''") + "'");
            }

        }
        /// <summary>
        /// Switches the form into receiving mode by showing groupBox1, hiding groupBox4, blocking
        /// new orders and saving, and setting whathapen to "Entrada" for the other handlers.
        /// </summary>
        private void entradaAlmacenToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
            {
                groupBox1.Visible = true;
                groupBox4.Visible = false;
                nuevaServiciosToolStripMenuItem.Enabled = false;
                grabarToolStripMenuItem.Enabled = false;
                whathapen = "Entrada";
                comboBox1.Enabled = true;
            }
            else
                MessageBox.Show("Sin Acceso.... ");
        }

        /// <summary>
        /// Copies orders from another server into the current database through
        /// milibreria.insertaregistro, after a password prompt. It reads orders above a fixed order
        /// number for one fixed usuario, loads them into a DataTable, and rebuilds an insert for
        /// each row.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            
            //Solo se corre una vez para transferir los datos previos  
            string seek;
            seek = "";
            // Cancelling the prompt also leaves without doing anything; only the matching password
            // continues.
            if (milibreria.InputBox("Password ", "Favor de escribir el password, para transferrir las ordenes de una base a otra!", ref seek, true) == DialogResult.OK)
            {
                if (seek != "<TRANSFER_PASSWORD>") 
                {
                    MessageBox.Show("Cuidado el password no es correcto");
                    return;
                }
            }
            else
                return;
            string connectionString, Query;
            string QueryNum, querystring, tstring;
            SqlConnection Conn;
            SqlCommand Command = new SqlCommand();
            SqlCommand Command2;
            SqlDataReader DataReader;
            DataTable j = new DataTable();

            Query = "select * from orden_compra where nopedido>3278 and usuario='cliente01'";


            // The server name comes from the servidor_transfer_oc entry in the application
            // settings, and the rest of the connection string is fixed.
            connectionString = "Server =" + System.Configuration.ConfigurationManager.AppSettings["servidor_transfer_oc"] + "; User ID =<DB_USER>; Password = <DB_PASSWORD>; Database =<DB_NAME>; Connect Timeout = 300;";
            Conn = new SqlConnection(connectionString);
            // Open runs before the try block, so a failed connection is not caught by the
            // SqlException handler below.
            Conn.Open();
            Application.DoEvents();
            Command = new SqlCommand(Query, Conn);
            try
            {
                //Leemos el reader para llenar la tabla
                DataReader = Command.ExecuteReader();
                // All source rows are buffered into j and the reader is closed before inserting,
                // so the loop does not hold the reader open.
                j.Load(DataReader);
                DataReader.Close();
                //Transferimos los datos al detalle
                for (int i = 0; i < j.Rows.Count; i++)
                {
                    // Both date columns pass through checafechamex, and each result is read back
                    // from milibreria.fechamex before the next call overwrites it.
                    QueryNum = j.Rows[i]["fechafactura"].ToString();
                    milibreria.checafechamex(QueryNum);
                    QueryNum = milibreria.fechamex;
                    querystring = j.Rows[i]["fechaalta"].ToString();
                    milibreria.checafechamex(querystring);
                    querystring = milibreria.fechamex;
                    // The insert is built in two strings joined at the insertaregistro call. Most
                    // numeric columns are normalised through retornanumero and id through
                    // retornaentero64, while precio2 is copied as raw text.
                    QueryNum = "Insert into orden_compra(nopedido,nocliente,nombrecliente,tipo,fechafactura,usuario,nick,segcoment,precio3,precio2,fechaalta,pago,almacen,moneda,paridad,isrretenido,ivaretenido,codigo,id,claveoc,descripcion,precio1,iva,cantidad,unidad,descp,isr,cantcliente,costo,cuenta) values (" + j.Rows[i]["nopedido"].ToString() + "," + j.Rows[i]["nocliente"].ToString() + ",'" + j.Rows[i]["nombrecliente"].ToString() + "','" + j.Rows[i]["tipo"].ToString() + "','" + QueryNum + "','" + j.Rows[i]["usuario"].ToString() + "','" + j.Rows[i]["nick"].ToString() + "','" + j.Rows[i]["segcoment"].ToString() + "'," + milibreria.retornanumero(j.Rows[i]["precio3"].ToString()).ToString() + "," + j.Rows[i]["precio2"].ToString() + ",'" + querystring + "'," + milibreria.retornanumero(j.Rows[i]["pago"].ToString()).ToString() + ",'" + j.Rows[i]["almacen"].ToString() + "','" + j.Rows[i]["moneda"].ToString() + "'," + milibreria.retornanumero(j.Rows[i]["paridad"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["isrretenido"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["ivaretenido"].ToString()).ToString() + ",'" + j.Rows[i]["codigo"].ToString() + "'," + milibreria.retornaentero64(j.Rows[i]["id"].ToString()).ToString() + ",'" + j.Rows[i]["claveoc"].ToString() + "','" + j.Rows[i]["descripcion"].ToString() + "'," + milibreria.retornanumero(j.Rows[i]["precio1"].ToString()).ToString() + ",";
                    tstring = milibreria.retornanumero(j.Rows[i]["iva"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["cantidad"].ToString()).ToString() + ",'" + j.Rows[i]["unidad"].ToString() + "'," + milibreria.retornanumero(j.Rows[i]["descp"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["isr"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["cantcliente"].ToString()).ToString() + "," + milibreria.retornanumero(j.Rows[i]["costo"].ToString()).ToString() + ",'" + j.Rows[i]["cuenta"].ToString() + "')";
                    // The result of insertaregistro is not checked, so a failed row is skipped
                    // silently and the copy goes on.
                    milibreria.insertaregistro(QueryNum + tstring);
                }
               
            }
            catch (SqlException) { }
        }

        /// <summary>
        /// Lists every distinct order of the current user in Gridoc, whatever its tipo or supplier,
        /// and puts the form in "Ver" mode.
        /// </summary>
        private void todasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The busy image is set and repainted before the query runs, because the UI thread is
            // blocked until llenargrid returns.
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            AutorizaOC = "";
            groupBox1.Visible = true;
            groupBox4.Visible = false;
            nuevaServiciosToolStripMenuItem.Enabled = false;
            grabarToolStripMenuItem.Enabled = false;
            cancelarToolStripMenuItem.Enabled = false;
            whathapen = "Ver";
            modooc.Text = whathapen;
            modo.Text = "Alta";
            TC.Enabled = true;
            string qrepl;
            qrepl = "P";
            comboBox1.Enabled = false;
            milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,uuid,tipo FROM orden_compra  where usuario='" + milibreria.Usuario + "'");
            // The header renames use fixed column positions, so they depend on the column order
            // llenargrid produces for this SELECT.
            if (Gridoc.ColumnCount > 2)
            {
                Gridoc.Columns[1].HeaderText = "Orden Compra";
                Gridoc.Columns[2].HeaderText = "N. Proveedor";
                Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
            }
            Gridoc.Visible = true;
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        /// <summary>
        /// Same listing as "todas" but only for the supplier in rfc, and with fechaalta added. It
        /// then loads that supplier's email into toemail2.
        /// </summary>
        private void proveedorSeleccionadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            AutorizaOC = "";
            groupBox1.Visible = true;
            groupBox4.Visible = false;
            nuevaServiciosToolStripMenuItem.Enabled = false;
            grabarToolStripMenuItem.Enabled = false;
            cancelarToolStripMenuItem.Enabled = false;
            whathapen = "Ver";
            modooc.Text = whathapen;
            modo.Text = "Alta";
            TC.Enabled = true;
            string qrepl;
            qrepl = "P";
            comboBox1.Enabled = false;
            milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,uuid,tipo,fechaalta FROM orden_compra  where usuario='" + milibreria.Usuario + "' and rfc='"+rfc.Text.Replace("'", "''")+"'");
            if (Gridoc.ColumnCount > 2)
            {
                Gridoc.Columns[1].HeaderText = "Orden Compra";
                Gridoc.Columns[2].HeaderText = "N. Proveedor";
                Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
            }
            Gridoc.Visible = true;
            DataTable pr = new DataTable();
            // The supplier table name comes from milibreria.tablaproveedores, and the lookup
            // matches rfc only, not the user.
            pr = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='"+rfc.Text.Replace("'", "''")+"'", milibreria.tablaproveedores);
            if (pr.Rows.Count == 0)
            {
                // When the supplier is not found, the busy image is not reset to HAPPY, because
                // that happens only in the else branch.
                MessageBox.Show("Cuidado el proveedor no existe, favor de verificar!");
            }
            else
            {
                toemail2.Text = pr.Rows[0]["email"].ToString();
                pr.Dispose();
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }

        /// <summary>
        /// Needs the messaging flag milibreria.vwhats. It looks up the supplier by user and rfc and
        /// composes a notice with the company name, the order number and a management link built
        /// from rfc and consecutivo.
        /// </summary>
        private void enviarMensajeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.vwhats)
            {
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                DataTable pr = new DataTable();
                pr = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and rfc='" + rfc.Text + "'", milibreria.tablaproveedores);
                if (pr.Rows.Count == 0)
                {
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    MessageBox.Show("Cuidado no se encuentra el proveedor No. " + rfc.Text);
                }
                else
                {
                    string qrepl;
                    qrepl = pr.Rows[0]["telefonos"].ToString();
                    // Fewer than 10 characters in the telefonos field counts as having no usable
                    // phone.
                    if (qrepl.Length < 10)
                    {
                        ocupado.Image = test2.Properties.Resources.HAPPY;
                        ocupado.Refresh();
                        MessageBox.Show("Cuidado no se tiene el telefono..");
                    }
                    else
                    {
                        Application.DoEvents();
                        string mensaje = milibreria.EmpresaEnUso + System.Environment.NewLine;

                        mensaje = mensaje + " Te notificamos sobre la orden de compra No." + consecutivo.Text;
                        string otraForma = mensaje;

                        mensaje = mensaje + "para verificar y llevar la gestion del mismo documento accesa el siguiente Link http://www.evsarel.example/gestion.aspx?usuario=" + rfc.Text + "?oc=" + consecutivo.Text;
                        ocupado.Image = test2.Properties.Resources.HAPPY;
                        ocupado.Refresh();
                        MessageBox.Show("Informacion enviado!");
                    }
                }
            }
            else
            {
                MessageBox.Show("Cuidado no tienes acceso al uso de whatsapp!");
            }
        }

        private void abrirWEBToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Acts only on a click in the "Seleccion" column when the grid has more than one row and
        /// the click is not on a row header. What it does next depends on modobusqueda, set by the
        /// menu handler that opened the supplier grid.
        /// </summary>
        private void gridproveedores_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridproveedores.RowCount > 1)
                if (e.ColumnIndex >= 0)
                {
                    string qparis;
                    qparis = "";
                    if (gridproveedores.Columns[e.ColumnIndex].Name == "Seleccion")
                    {
                        bool procesa;
                        string tipooc;
                        procesa = false;
                        tipooc = "";
                        // Each search mode maps to an order state: Autorizadas → 'B', Pendientes →
                        // 'P' (also setting "Ver" mode), Entradas → 'A'.
                        if (modobusqueda == "Autorizadas")
                        {
                            procesa = true;
                            tipooc = "B";
                        }
                        if (modobusqueda == "Pendientes")
                        {
                            procesa = true;
                            tipooc = "P";
                            whathapen = "Ver";
                            modooc.Text = whathapen;
                            modo.Text = "Alta";
                        }
                        if (modobusqueda == "Entradas")
                        {
                            procesa = true;
                            tipooc = "A";
                        }
                        if (procesa)
                        {
                            // The selected supplier's name, number and rfc are copied into the
                            // order header fields that the receiving and listing handlers read
                            // later.
                            cbocliente.Text = gridproveedores.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
                            nocliente.Text = gridproveedores.CurrentRow.Cells["noprov"].EditedFormattedValue.ToString();
                            rfc.Text = gridproveedores.CurrentRow.Cells["rfc"].EditedFormattedValue.ToString();
                            if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
                            {
                                grabarEntradaToolStripMenuItem.Enabled = true;
                                undoOCToolStripMenuItem.Enabled = false;
                                ocupado.Image = test2.Properties.Resources.loader_white;
                                ocupado.Refresh();
                                // Lists the distinct orders of the chosen state for the selected
                                // supplier, then swaps the supplier panel for the orders panel.
                                milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo,uuid FROM orden_compra  where usuario='" + milibreria.Usuario + "' and tipo='" + tipooc + "' and rfc='"+rfc.Text+"'");
                                if (Gridoc.ColumnCount > 2)
                                {
                                    Gridoc.Columns[1].HeaderText = "Orden Compra";
                                    Gridoc.Columns[2].HeaderText = "N. Proveedor";
                                    Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
                                }
                                ocupado.Image = test2.Properties.Resources.HAPPY;
                                ocupado.Refresh();
                                groupBox5.Visible = false;
                                groupBox1.Visible = true;
                            }
                            else
                                MessageBox.Show("Sin autorizacion para ver ordenes de compra");
                        }
                        // "Alta" mode sets the form up for a new purchase order for the selected
                        // supplier instead of listing existing ones.
                        if (modobusqueda == "Alta")
                        {
                            if (gridproveedores.Columns[e.ColumnIndex].Name == "Seleccion")
                            {
                                cbocliente.Text = gridproveedores.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
                                nocliente.Text = gridproveedores.CurrentRow.Cells["noprov"].EditedFormattedValue.ToString();
                                rfc.Text = gridproveedores.CurrentRow.Cells["rfc"].EditedFormattedValue.ToString();
                                if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
                                {
                                    gridpedido.DataSource = null;
                                    
                                    TC.Enabled = true;
                                    gridpedido.Enabled = true;
                                    cancelarToolStripMenuItem.Enabled = false;

                                    if (gridpedido.Rows.Count > 1)
                                        gridpedido.Columns["Moneda"].HeaderText = "Descuento";
                                    // dtoc is cleared and filled with 150 blank lines numbered 1
                                    // to 150, stamped with the user's nick and the user. The
                                    // positional values must match dtoc's column order.
                                    dtoc.Clear();
                                    for (int i = 0; i < 150; i++)
                                    {
                                        dtoc.Rows.Add("0", "", "", 0, 0, 0, "", i + 1, milibreria.NickUser, 0, 0, 0, 0, 0, 0, 0, "", milibreria.Usuario, 0, 0, "", "", "", "", "", 0, "1/1/2018", 0);
                                    }
                                    Descripcion.Visible = true;
                                    DtpFecha.Text = string.Format("{0:d}", DateTime.Now);
                                    fechaentrega.Text = string.Format("{0:d}", DateTime.Now);
                                    modo.Text = "Alta";
                                    whathapen = "Alta";
                                    nuevaServiciosToolStripMenuItem.Enabled = false;
                                    imprimirToolStripMenuItem.Enabled = false;
                                    descripcion2.Visible = false;
                                    Descripcion.Enabled = true;
                                    grabarToolStripMenuItem.Enabled = true;
                                    cliente.Text = "";
                                    Descripcion.Text = "";
                                    segdesc.Text = "";
                                    idart.Text = "";
                                    parcial.Text = "0";
                                    descuento.Text = "0";
                                    liva.Text = "0";
                                    gtot.Text = "0";
                                    // activa runs before the single-field settings below, so those
                                    // settings take effect after it.
                                    activa();
                                    precio.Enabled = true;
                                    // The enable then disable leaves precio disabled, so only the
                                    // quantity can be edited at this point.
                                    precio.Enabled = false;
                                    cantidad.Enabled = true;
                                    nofactura.Text = "0";
                                    ocupado.Image = test2.Properties.Resources.HAPPY;
                                    ocupado.Refresh();
                                    //este sera el foco de cuando concena nuevo
                                    consecutivo.Focus();
                                }
                                else
                                {
                                    MessageBox.Show("Cuidado sin permiso para alta de ordenes de compra");
                                }
                                // The supplier panel is hidden whether or not the user had
                                // permission to create the order.
                                groupBox5.Visible = false;
                            }
                        }

                    }
                }
        }

        /// <summary>
        /// Lists pending orders (tipo 'P') of every supplier for the current user and re-enables
        /// the goods-entry menu item.
        /// </summary>
        private void todasToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
            {
                string qrepl;
                qrepl = "P";
                grabarEntradaToolStripMenuItem.Enabled = true;
                undoOCToolStripMenuItem.Enabled = false;
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo FROM orden_compra  where usuario='" + milibreria.Usuario + "' and tipo='" + qrepl + "'");
                if (Gridoc.ColumnCount > 2)
                {
                    Gridoc.Columns[1].HeaderText = "Orden Compra";
                    Gridoc.Columns[2].HeaderText = "N. Proveedor";
                    Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
                }
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                groupBox5.Visible = false;
                groupBox1.Visible = true;
            }
            else
                MessageBox.Show("Sin autorizacion para ver ordenes de compra");

        }

        /// <summary>
        /// Opens the supplier grid so that choosing a supplier lists its pending orders.
        /// </summary>
        private void proveedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            modobusqueda = "Pendientes";
            push_grid_prov();
        }

        /// <summary>
        /// Opens the supplier grid so that choosing a supplier lists its authorised orders, in
        /// "Ver" mode.
        /// </summary>
        private void proveedorToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            whathapen = "Ver";
            modobusqueda = "Autorizadas";
            push_grid_prov();
        }

        /// <summary>
        /// Lists authorised orders (tipo 'B') of every supplier for the current user; otherwise it
        /// works like the pending list.
        /// </summary>
        private void todasToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
            {
                string qrepl;
                qrepl = "B";
                grabarEntradaToolStripMenuItem.Enabled = true;
                undoOCToolStripMenuItem.Enabled = false;
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo FROM orden_compra  where usuario='" + milibreria.Usuario + "' and tipo='" + qrepl + "'");
                if (Gridoc.ColumnCount > 2)
                {
                    Gridoc.Columns[1].HeaderText = "Orden Compra";
                    Gridoc.Columns[2].HeaderText = "N. Proveedor";
                    Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
                }
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                groupBox5.Visible = false;
                groupBox1.Visible = true;
            }
            else
                MessageBox.Show("Sin autorizacion para ver ordenes de compra");

        }

        /// <summary>
        /// Opens the supplier grid so that choosing a supplier lists its received orders (tipo
        /// 'A').
        /// </summary>
        private void entradasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            modobusqueda = "Entradas";
            push_grid_prov();
        }

        private void GroupBox2_Enter(object sender, EventArgs e)
        {
           
        }

        private void button8_Click(object sender, EventArgs e)
        {
           
        }

        private void autorizadasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Like the authorised-orders menu above, but it also clears and shows the supplier filter
        /// box and the supplier grid before filling it.
        /// </summary>
        private void autorizadasToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            whathapen = "Ver";
            textBox6.Text = "";
            modobusqueda = "Autorizadas";
            gridproveedores.Visible = true;
            textBox6.Visible = true;
            push_grid_prov();
        }

        /// <summary>
        /// Pending-orders search with the supplier filter box cleared and shown. Unlike the
        /// authorised variant, it does not change whathapen here; the click handler sets it.
        /// </summary>
        private void pendientesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            modobusqueda = "Pendientes";
            textBox6.Text = "";
            gridproveedores.Visible = true;
            textBox6.Visible=true;
            push_grid_prov();
        }

        /// <summary>
        /// Switches to the date-range panel and hides the supplier grid and its filter box.
        /// </summary>
        private void porFechaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox8.Visible = true;
            gridproveedores.Visible = false;
            textBox6.Visible = false;
        }
    }
}
