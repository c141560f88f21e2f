/*
 * Builds and saves a purchase order from the item catalogue, totals its lines, posts the
 * authorized order to accounting and emails it to the supplier. Item lookups by code, clave, brand
 * or a search dialog fill the line-entry fields. The grid gridpedido is edited against the backing
 * table dtoc, and recalc turns the grid into the subtotal, IVA, discount and total labels.
 * Authorizing writes a poliza header, three poliza lines, a payable record and the order's new
 * status in that order. Every SQL statement is built as text, includes milibreria.Usuario, and is
 * run through milibreria helpers. The ocupado picture box shows a loader image while slow work
 * runs on the UI thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Windows.Forms;
namespace test2
{
    public partial class ordencompra : Form
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal: null becomes an empty string and
        /// each quote is doubled, so it's becomes it''s. The caller still supplies the surrounding
        /// quotes.
        /// </summary>
        private static string textosql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Parses the text with milibreria.retornanumero and prints it with the invariant culture,
        /// so the decimal separator is always a dot whatever the machine culture is. For example,
        /// 1234.5 prints as 1234.5 and not as 1234,5, which would split the value inside a VALUES
        /// list. The result is placed unquoted in SQL.
        /// </summary>
        private string numerosql(string valor)
        {
            return milibreria.retornanumero(valor).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Authorizes the order from the invoice XML data. The checks run in order, so only the
        /// first missing item is reported: warehouse, supplier, then a non-zero subtotal, IVA and
        /// total.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (finder.Text == "")
            {
                MessageBox.Show("Cuidado selecciona el almacen donde se entrega la mercancia");
                finder.Focus();

            }
            else
            if (nocliente.Text == "")
            {
                MessageBox.Show("Cuidado selecciona proveedor antes de seleccionar");
                cbocliente.Focus();

            }
            else
            if (milibreria.retornanumero(stot.Text) == 0)
            {
                MessageBox.Show("Cuidado no debe estar en 0 el subtotal ");
                stot.Focus();

            }
            else
            if (milibreria.retornanumero(siva.Text) == 0)
            {
                MessageBox.Show("Cuidado no debe estar en 0 el iva");
                siva.Focus();

            }
            else
            if (milibreria.retornanumero(qmonto.Text) == 0)
            {
                MessageBox.Show("Cuidado no debe estar en 0 el monto");
                qmonto.Focus();

            }
            else
            {

                // Nothing is written unless the user answers Yes.
                DialogResult resultado = MessageBox.Show("Estas seguro de Autorizar la orden en base a los datos leidos del XML ?", "CUIDADO  " + "Autorizacion Ordenes de Compras", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (resultado == DialogResult.Yes)
                {


                    string qpoli = "";


                    // Creates the poliza header with both debe and haber equal to the invoice
                    // total. The returned value is used unquoted as nopoliza on every line below,
                    // so the three lines depend on this insert running first.
                    qpoli = milibreria.insertaregistroconsecutivo("Insert into  " + tablapoliza + "(referencia,fecha,comentario,debe,haber,tipo,usuario) Values ('OC=" + textosql(qfac.Text) + "','" + textosql(FechaEmision) + "','" + textosql(EmisorNombre) + "'," + numerosql(qmonto.Text) + "," + numerosql(qmonto.Text) + ",'D','" + milibreria.Usuario + "')");

                    // Debit line for the purchase account, for the subtotal. With a subtotal of
                    // 1000, IVA of 160 and a total of 1160, the two debits (1000 + 160) match the
                    // 1160 credit on the supplier line.
                    milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid) Values (" + qpoli + ",'" + textosql(cuentacompra) + "'," + numerosql(stot.Text) + ",0,'" + milibreria.Usuario + "','Compra:OC=" + textosql(ocompra.Text) + "','" + textosql(desccompra) + "','" + textosql(FechaEmision) + "','" + textosql(EmisorUUID) + "')");

                    // Passes the same account, description, amount and poliza number as the debit
                    // line just inserted.
                    milibreria.busca_auxiliar(cuentacompra, desccompra, "Compra:OC=" + ocompra.Text, "Deudora", false, FechaEmision, stot.Text, "0", qpoli, "", "");

                    // Second debit line: the IVA amount goes to the account typed in ctaiva.
                    milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid) Values (" + qpoli + ",'" + textosql(ctaiva.Text) + "'," + numerosql(siva.Text) + ",0,'" + milibreria.Usuario + "','Compra:OC=" + textosql(ocompra.Text) + "','" + textosql(desiva.Text) + "','" + textosql(FechaEmision) + "','" + textosql(EmisorUUID) + "')");

                    milibreria.busca_auxiliar(ctaiva.Text, desiva.Text, "Compra:OC=" + ocompra.Text, "Deudora", false, FechaEmision, siva.Text, "0", qpoli, "", "");

                    // Credit line for the supplier account in ctacont, for the full total. This is
                    // the line that balances the two debits.
                    milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid) Values (" + qpoli + ",'" + textosql(ctacont.Text) + "',0," + numerosql(qmonto.Text) + ",'" + milibreria.Usuario + "','Compra:OC=" + textosql(ocompra.Text) + "','" + textosql(ldescprov.Text) + "','" + textosql(FechaEmision) + "','" + textosql(EmisorUUID) + "')");

                    milibreria.busca_auxiliar(ctacont.Text, ldescprov.Text, "Compra:OC=" + ocompra.Text, "Acreedora", false, FechaEmision, "0", qmonto.Text, qpoli, "", "");


                    // Payable record for the authorized invoice. The invoice number and order
                    // number are written unquoted through numerosql. The currency is fixed as
                    // Mexican peso, and paridad is copied from the form.
                    string hcxp = "Insert into compras_autorizadas (fechaalta,nocliente,nombrecliente,nofactura,fechafactura,factshcp,iva,precio1,pago,totparidad,usuario,UUID,descripus,paridad,nopedido,qserie,marca,modelo,moneda) Values ('" + textosql(FechaEmision) + "'," + numerosql(nocliente.Text) + ",'" + textosql(cbocliente.Text) + "'," + numerosql(qfac.Text) + ",'" + textosql(FechaEmision) + "','XML'," + numerosql(siva.Text) + "," + numerosql(stot.Text) + ",0," + numerosql(qmonto.Text) + ",'" + milibreria.Usuario + "','" + textosql(EmisorUUID) + "',''," +
                    numerosql(paridad.Text) + "," + numerosql(consecutivo.Text) + ",'" + textosql(series.Text) + "','" + textosql(ctacont.Text) + "','" + textosql(prov.Text) + "','Peso Mexicano')";

                    // This is the only insert whose result is checked. If it does not return "OK",
                    // the full SQL text is shown, and the order is still marked as invoiced below.
                    if (milibreria.insertaregistro(hcxp) != "OK")
                    {
                        MessageBox.Show("cuidado no se almaceno la cxp " + hcxp);
                    }


                    // Marks the order as invoiced (tipo F) and stores the invoice number, matching
                    // it by the form's consecutivo order number.
                    milibreria.actualiza("update orden_compra set tipo='F',nofactura=" + numerosql(qfac.Text) + " where usuario='" + milibreria.Usuario + "' and nopedido=" + numerosql(consecutivo.Text), "orden_compra");
                    label1.Text = qpoli;
                    MessageBox.Show("poliza generada ");
                }
            }


        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Looks up the article whose codigo equals the combo text and loads its unit, cost, id and
        /// description into the entry fields. An empty combo text skips the lookup entirely.
        /// </summary>
        private void enbuscaclave()
        {
            if (cboclave.Text == null)
            {
                MessageBox.Show("Cuidado selecciona el arcticulo antes de seleccionar ");
                noart.Text = "";

            }
            else
            {
                if (cboclave.Text.Length > 0)
                {
                    DataTable buscar = new DataTable();
                    // The quote is doubled by hand here, which gives the same escaping as
                    // textosql.
                    buscar = milibreria.readdataset("select * from articul where codigo='" + cboclave.Text.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'", "articul");
                    if (buscar.Rows.Count > 0)
                    {
                        unidad.Text = buscar.Rows[0]["unidad"].ToString();
                        code.Text = buscar.Rows[0]["codigo"].ToString();
                        precio.Text = buscar.Rows[0]["costo"].ToString();
                        noart.Text = buscar.Rows[0]["id"].ToString();
                        Descripcion.Text = buscar.Rows[0]["descripcion"].ToString();
                        // Every line picked from the catalogue gets the fixed linea value 9999.
                        linea.Text = "9999";
                        cantidad.Enabled = true;
                        precio.Enabled = true;
        

                    }
                    else
                        MessageBox.Show("Cuidado articulo no existente, se debe dar de alta antes...");

                    buscar.Dispose();

                    // The delivery date is today plus diasentrega days, and it is set even when
                    // the article was not found. With diasentrega 5, it becomes now plus five
                    // days. The date is assigned as text, so it goes through the current culture's
                    // date format.
                    DateTime fech = DateTime.Now;
                    fech = DateTime.Now.AddDays(milibreria.retornanumero(diasentrega.Text));
                    DtpFecha.Text = fech.ToString();

                }

            }

        }

        private void cboclave_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the entry panel to brand search by showing the brand combo and hiding the code
        /// combo, then loads the user's brands. The loader image is shown and Refresh is called so
        /// it paints before the query blocks the UI thread.
        /// </summary>
        private void porMarcaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tipobusca = "combo";
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            label5.Visible = true;
            cbomarca.Visible = true;
            label3.Visible = false;
            cboclave.Visible = false;

            // Loads id as the value and marca as the displayed text. cbomarca_Leave later reads
            // SelectedValue as the brand id.
            milibreria.llenacombo(cbomarca, "select id,marca from catalogo_marcas where usuario='" + milibreria.Usuario + "' order by marca", "catalogo_marcas", "id", "marca", 2);

            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            Descripcion.Enabled = true;
            descripcion2.Visible = false;

        }

        /// <summary>
        /// Switches to search by codigo. It hides the brand and clave controls and fills cboclave
        /// with the user's non-empty codes, which are both value and display.
        /// </summary>
        private void porClaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            label5.Visible = false;
            cbomarca.Visible = false;
            label3.Visible = true;
            cboclave.Visible = true;
            label7.Visible = false;
            CB.Visible = false;
            descripcion2.Visible = false;
            milibreria.llenacombo(cboclave, "select codigo from articul where usuario='" + milibreria.Usuario + "' and len(codigo)>0 order by codigo", "articul", "codigo", "codigo", 1);

        }

        /// <summary>
        /// When the brand combo loses focus, fills Descripcion with that brand's articles. With
        /// nothing selected, it warns and restores the idle image before returning, so the loader
        /// does not stay on.
        /// </summary>
        private void cbomarca_Leave(object sender, EventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            if (cbomarca.SelectedValue == null)
            {
                MessageBox.Show("CUIDADO SELECCIONA UNA MARCA ...");
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
                return;
            }
            // SelectedValue is the id loaded by porMarcaToolStripMenuItem_Click and is placed
            // unquoted as marcanum.
            milibreria.llenacombo(Descripcion, "select id,descripcion from articul where usuario='" + milibreria.Usuario + "' and marcanum=" + cbomarca.SelectedValue.ToString() + " order by descripcion", "articul", "id", "descripcion", 2);
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            Descripcion.Focus();
        }
        /// <summary>
        /// Recomputes the order totals from the grid's edited cell values, so typed changes count
        /// before they are committed. It writes the totals to the parcial, liva, descuento and gtot
        /// labels.
        /// </summary>
        private void recalc()
        {
            double tiva = 0;
            double totpar = 0;
            string q1 = "";
            double desc = 0;
            double xdescuento = 0;
            double subtotal = 0;
            double primadescuento = 0;
            double subtotalitem = 0;
            double xprecio = 0;

            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();


            double xpaso = 0;

            // Stops before the last grid row, and rows with an empty codigo are ignored. The
            // codigo cell must hold a value, because Value.ToString() is called on it.
            for (int i = 0; i <= this.gridpedido.Rows.Count - 2; i++)
            {

                xpaso = xpaso + 1;

                if (gridpedido.Rows[i].Cells["codigo"].Value.ToString().Length > 0)
                {
                    // The descp column holds a percentage, so 10 becomes 0.1. With precio1 100 and
                    // cantidad 2, the line amount is 200 and its discount is 20.
                    desc = milibreria.retornanumero(this.gridpedido.Rows[i].Cells["descp"].EditedFormattedValue.ToString()) / 100;

                    xprecio = milibreria.retornanumero(this.gridpedido.Rows[i].Cells["precio1"].EditedFormattedValue.ToString()) * milibreria.retornanumero(this.gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString());
                    xdescuento = desc * xprecio;
                    if (desc == 0)
                        xdescuento = 0;

                    primadescuento = primadescuento + xdescuento;


                    if (modooc.Text != "Modifica" | modooc.Text != "Ver")
                    {
                        subtotalitem = (milibreria.retornanumero(this.gridpedido.Rows[i].Cells["precio1"].EditedFormattedValue.ToString()) * milibreria.retornanumero(this.gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString()));
                        subtotal = subtotal + subtotalitem;
                        // IVA is charged on the line amount after its discount, using the iva cell
                        // as a rate. In the example, (200 − 20) × 0.16 = 28.8.
                        tiva = tiva + ((subtotalitem - xdescuento) * milibreria.retornanumero(this.gridpedido.Rows[i].Cells["iva"].EditedFormattedValue.ToString()));
                        totpar = subtotalitem + tiva;
                    }
                    else
                    {
                        subtotalitem = (milibreria.retornanumero(this.gridpedido.Rows[i].Cells["precio1"].EditedFormattedValue.ToString()) * milibreria.retornanumero(this.gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString()));
                        subtotal = subtotal + subtotalitem;
                        tiva = tiva + ((subtotalitem - xdescuento) * milibreria.retornanumero(this.gridpedido.Rows[i].Cells["iva"].EditedFormattedValue.ToString()));
                        totpar = subtotalitem + tiva;
                        // Writes the line subtotal back into grid column 14. It also copies the
                        // discount, price, quantity and subtotal into the dtoc row whose index is
                        // the row's id value, with the subtotal stored in isr.
                        gridpedido.Rows[i].Cells[14].Value = subtotalitem;
                        dtoc.Rows[milibreria.retornaentero(this.gridpedido.Rows[i].Cells["id"].Value.ToString())]["descp"] = desc.ToString();
                        dtoc.Rows[milibreria.retornaentero(this.gridpedido.Rows[i].Cells["id"].Value.ToString())]["precio"] = gridpedido.Rows[i].Cells["precio"].EditedFormattedValue.ToString();
                        dtoc.Rows[milibreria.retornaentero(this.gridpedido.Rows[i].Cells["id"].Value.ToString())]["cantidad"] = gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString();
                        dtoc.Rows[milibreria.retornaentero(this.gridpedido.Rows[i].Cells["id"].Value.ToString())]["isr"] = subtotalitem.ToString();

                    }



                }
            }


            parcial.Text = subtotal.ToString();
            liva.Text = tiva.ToString();
            descuento.Text = primadescuento.ToString();
            // The grand total subtracts the summed discounts from the undiscounted subtotal plus
            // IVA. In the example, 200 + 28.8 − 20 = 208.8.
            gtot.Text = (subtotal + tiva - primadescuento).ToString();

            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();


        }
        double calc_array()
        {
            double st = 0;

            return st;
        }
        /// <summary>
        /// Computes a discount amount. desca is a rate on price × quantity, descc and descf are
        /// applied one after the other to that discount, and descb is a fixed amount taken off
        /// last. For example, with price 100, quantity 2, rates 0.1, 0.5 and 0.1, and descb 5: 200
        /// × 0.1 = 20, then 10, then 9, then 4.
        /// </summary>
        private double generadescuento(double desca, double descb, double descc, double descf, double precio, double cantidad)
        {


            double importe = 0;

            importe = precio * cantidad;
            double qdes = importe * desca;
            qdes = qdes - (qdes * descc);
            qdes = qdes - (qdes * descf);
            qdes = qdes - descb;
            return qdes;

        }

        /// <summary>
        /// Reacts to leaving a grid cell. Row-header cells (negative column index) are ignored, and
        /// the current row supplies the data.
        /// </summary>
        private void gridpedido_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;
            DataGridViewRow ri = gridpedido.CurrentRow;
            int rowindex = gridpedido.CurrentRow.Index;

            if (gridpedido.Columns[e.ColumnIndex].Name == "descp")
            {

                // Leaving the discount cell stores the rounded discount amount in totparidad. For
                // example, 10% of 2 × 100 gives 20.
                double desc = milibreria.retornanumero(this.gridpedido.Rows[rowindex].Cells["descp"].EditedFormattedValue.ToString()) / 100;
                double prec = milibreria.retornanumero(gridpedido.Rows[rowindex].Cells["precio1"].EditedFormattedValue.ToString()) * milibreria.retornanumero(gridpedido.Rows[rowindex].Cells["cantidad"].EditedFormattedValue.ToString());
                prec = desc * prec;
                ri.Cells["totparidad"].Value = Math.Round(prec, 2).ToString();

                // Indexes dtoc by the grid row index, so this relies on grid row n matching dtoc
                // row n. The raw percentage is stored, not the fraction.
                dtoc.Rows[rowindex]["descp"] = milibreria.retornanumero(this.gridpedido.Rows[rowindex].Cells["descp"].EditedFormattedValue.ToString());

                recalc();

            }
            if (gridpedido.Columns[e.ColumnIndex].Name == "Selecciona")
            {
                // Leaving the selection column records the row's id as the current line number.
                // toolStripMenuItem2_Click later uses it.
                nopartida.Text = milibreria.retornanumero(this.gridpedido.Rows[rowindex].Cells["id"].EditedFormattedValue.ToString()).ToString();
            }
            // In Ver mode any cell triggers a recalculation. In Modifica mode only the precio
            // column does.
            if ((modooc.Text == "Modifica" && gridpedido.Columns[e.ColumnIndex].Name == "precio") || modooc.Text == "Ver")
            {
                recalc();
            }



        }

        private void cboclave_Leave_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the entry panel to search by clave. It shows CB and hides the brand and code
        /// combos.
        /// </summary>
        private void porCodigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            label5.Visible = false;
            cbomarca.Visible = false;
            label3.Visible = false;
            cboclave.Visible = false;
            label7.Visible = true;
            CB.Visible = true;
            descripcion2.Visible = false;
        }

        /// <summary>
        /// Looks up an article by its clave field and loads unit, codigo, cost and description.
        /// Unlike the code lookup, it leaves noart unchanged and shows no message when nothing
        /// matches.
        /// </summary>
        private void CB_Leave(object sender, EventArgs e)
        {
            if (CB.Text == null)
            {
                MessageBox.Show("Cuidado selecciona el Clave antes de seleccionar ");
                noart.Text = "";
            }
            else
            {
                if (CB.Text.Length > 0)
                {
                    // The description combo is disabled while the line comes from a clave lookup.
                    Descripcion.Enabled = false;
                    ocupado.Image = Properties.Resources.loader_white;
                    ocupado.Refresh();
                    DataTable buscar = new DataTable();
                    buscar = milibreria.readdataset("select * from articul where clave='" + CB.Text.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'", "articul");
                    if (buscar.Rows.Count > 0)
                    {
                        unidad.Text = buscar.Rows[0]["unidad"].ToString();
                        code.Text = buscar.Rows[0]["codigo"].ToString();
                        precio.Text = buscar.Rows[0]["costo"].ToString();
                        Descripcion.Text = buscar.Rows[0]["descripcion"].ToString();
                        linea.Text = "9999";
                        cantidad.Enabled = true;
                        precio.Enabled = true;

                    }
                    buscar.Dispose();


                    DateTime fech = DateTime.Now;
                    fech = DateTime.Now.AddDays(milibreria.retornanumero(diasentrega.Text));
                    DtpFecha.Text = fech.ToString();
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();

                }



            }
        }

        private void ordenToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void busquedaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the Buscar_Articulo dialog in description mode by setting the shared
        /// milibreria.qpedidoes to "descripcion" first. After OK, the id is read back from
        /// milibreria.qpedidoes, which overwrites the value taken from bfrm.varart.
        /// </summary>
        private void descripcionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tipobusca = "busca";
            milibreria.qpedidoes = "descripcion";
            Buscar_Articulo bfrm = new Buscar_Articulo();
            System.Windows.Forms.DialogResult qbuscaproveedor = bfrm.ShowDialog();
            if (qbuscaproveedor == DialogResult.OK)
            {
                string id = bfrm.varart;
                id = milibreria.qpedidoes;
                // Loads the chosen article for the current user. The id goes through numerosql, so
                // non-numeric text is turned into a number rather than quoted.
                DataTable clp = milibreria.readdataset("SELECT * FROM articul where id=" + numerosql(id) + " and usuario='" + milibreria.Usuario + "'", "articul");
                if (clp.Rows.Count > 0)
                {
                    noart.Text = clp.Rows[0]["id"].ToString();
                    precio.Text = clp.Rows[0]["costo"].ToString();
                    iva.Text = clp.Rows[0]["iva"].ToString();
                    linea.Text = "9999";
                    cantidad.Enabled = true;
                    precio.Enabled = true;
                    // These totals use the quantity still in the box. The quantity and both totals
                    // are reset to 0 a few lines below.
                    subtot.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text) * (1 + milibreria.retornanumero(iva.Text))).ToString();
                    lsub.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text)).ToString();
                    diasentrega.Text = "1";
                    unidad.Text = clp.Rows[0]["unidad"].ToString();
                    code.Text = clp.Rows[0]["codigo"].ToString();
                    Descripcion.Text = clp.Rows[0]["descripcion"].ToString();
                    Descripcion.Visible = true;
                    label5.Visible = false;
                    cbomarca.Visible = false;
                    cantidad.Text = "0";
                    gtot1.Text = "0";
                    subtot.Text = "0";
                    Descripcion.Focus();
                    // Supplier cost comes from the vta3 column.
                    costprov.Text = milibreria.retornanumero(clp.Rows[0]["vta3"].ToString()).ToString();
                    // A zero or missing supplier unit factor defaults to 1, so totum never
                    // multiplies by 0 because of an empty umprov.
                    if (milibreria.retornanumero(clp.Rows[0]["umprov"].ToString()) == 0)
                        umprov.Text = "1";
                    else
                        umprov.Text = milibreria.retornanumero(clp.Rows[0]["umprov"].ToString()).ToString();
                    // totum is the quantity expressed in supplier units, rounded to four places.
                    // For example, umprov 12 and cantidad 3 give 36. At this point cantidad has
                    // just been set to 0, so totum shows 0.
                    totum.Text = Math.Round((milibreria.retornanumero(umprov.Text) * milibreria.retornanumero(cantidad.Text)), 4).ToString();


                }
                else
                {
                    MessageBox.Show("Cuidado ese articulo o servicio no existe ");
                    Descripcion.Text = "";
                    noart.Text = "0";
                    return;


                }
                clp.Dispose();

            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            groupBox3.Visible = false;
        }

        /// <summary>
        /// Cancels the order (tipo C), and only while status shows P. Any other status is refused
        /// before the confirmation is asked.
        /// </summary>
        private void cancelarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (status.Text != "P")
            {
                MessageBox.Show("no puedes cancelar ya que no esta como pendiente!");
                return;
            }
            DialogResult resultado = MessageBox.Show("Estas seguro de Cancelar la orden de compra?", "CUIDADO " + "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resultado == DialogResult.Yes)
            {
                milibreria.actualiza("update orden_compra set tipo='C' where usuario='" + milibreria.Usuario + "' and nopedido=" + numerosql(consecutivo.Text), "orden_compra");
                MessageBox.Show("cancelacion realizada");
            }
        }

        /// <summary>
        /// Prompts for a codigo and loads the matching article. The code is passed by ref so the
        /// InputBox can return the typed text.
        /// </summary>
        private void codigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string qpedidoes = "";
            tipobusca = "busca";
            if (milibreria.InputBox("CODIGO", "escribir el codigo a buscar", ref qpedidoes, false) == DialogResult.OK)
            {
                DataTable clp = milibreria.readdataset("SELECT * FROM articul where codigo='" + qpedidoes.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'", "articul");
                if (clp.Rows.Count > 0)
                {
                    noart.Text = clp.Rows[0]["id"].ToString();
                    precio.Text = clp.Rows[0]["costo"].ToString();
                    iva.Text = clp.Rows[0]["iva"].ToString();
                    linea.Text = "9999";
                    cantidad.Enabled = true;
                    precio.Enabled = true;
                    subtot.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text) * (1 + milibreria.retornanumero(iva.Text))).ToString();
                    lsub.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text)).ToString();
                    diasentrega.Text = "1";
                    unidad.Text = clp.Rows[0]["unidad"].ToString();
                    code.Text = clp.Rows[0]["codigo"].ToString();
                    Descripcion.Text = clp.Rows[0]["descripcion"].ToString();
                    Descripcion.Visible = true;
                    label5.Visible = false;
                    cbomarca.Visible = false;
                    cantidad.Text = "0";
                    gtot1.Text = "0";
                    subtot.Text = "0";
                }
                else
                {
                    // When nothing matches, every entry field is reset to zero or empty and
                    // quantity and price are disabled, so no stale article can be added.
                    noart.Text = "0";
                    precio.Text = "0";
                    iva.Text = "0";
                    linea.Text = "0";
                    cantidad.Enabled = false;
                    precio.Enabled = false;
                    subtot.Text = "0";
                    lsub.Text = "0";
                    diasentrega.Text = "1";
                    unidad.Text = "";
                    code.Text = "";
                    Descripcion.Text = "";
                    Descripcion.Visible = true;
                    label5.Visible = false;
                    cbomarca.Visible = false;
                    cantidad.Text = "0";
                    gtot1.Text = "0";
                    subtot.Text = "0";
                    MessageBox.Show("Cuidado ese articulo o servicio no existe ");


                    return;

                }
                clp.Dispose();
            }
        }
        /// <summary>
        /// Clicking the Column3 cell copies that grid row into the entry panel and switches modooc
        /// to Modifica. That mode changes how gridpedido_CellLeave decides when to recalculate.
        /// </summary>
        private void gridpedido_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;

            DataGridViewRow ri = gridpedido.CurrentRow;
            int rowindex = gridpedido.CurrentRow.Index;

            if (gridpedido.Columns[e.ColumnIndex].Name == "Column3")
            {

                nopartida.Text = this.gridpedido.Rows[rowindex].Cells["id"].EditedFormattedValue.ToString();
                Descripcion.Text = this.gridpedido.Rows[rowindex].Cells["descripcion"].EditedFormattedValue.ToString();
                costprov.Text = this.gridpedido.Rows[rowindex].Cells["precio1"].EditedFormattedValue.ToString();
                cantidad.Text = this.gridpedido.Rows[rowindex].Cells["cantidad"].EditedFormattedValue.ToString();
                // The line total is formatted with "{0:n}" in the current culture. For example, 2
                // × 1500 shows as 3,000.00 under a culture with comma group separators.
                gtot1.Text = string.Format("{0:n}", milibreria.retornanumero(this.gridpedido.Rows[rowindex].Cells["precio1"].EditedFormattedValue.ToString()) * milibreria.retornanumero(this.gridpedido.Rows[rowindex].Cells["cantidad"].EditedFormattedValue.ToString()));
                modooc.Text = "Modifica";
                panelAlta.Visible = true;


            }

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (milibreria.retornaentero(nopartida.Text) > 0)
            {
                int i = milibreria.retornaentero(nopartida.Text) - 1;
                dtoc.Rows[i]["codigo"] = "";
                dtoc.Rows[i]["descripcion"] = "";
                dtoc.Rows[i]["precio1"] = 0;
                dtoc.Rows[i]["iva"] = 0;
                dtoc.Rows[i]["cantidad"] = 0;
                dtoc.Rows[i]["unidad"] = "";
                dtoc.Rows[i]["almacen"] = "";
                dtoc.Rows[i]["moneda"] = "";
                nopartida.Text = "0";
                calculamatriz(whathapen);
            }
        }

        /// <summary>
        /// When the code combo loses focus, runs the code lookup, clears the quantity and totals,
        /// and then asks traecosto_proveedor for the supplier cost. The call uses the article id
        /// that enbuscaclave left in noart, so the lookup has to run first.
        /// </summary>
        private void cboclave_Leave_2(object sender, EventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            Descripcion.Enabled = false;
            enbuscaclave();
            cantidad.Text = "0";
            gtot1.Text = "0";
            subtot.Text = "0";
            costprov.Text = traecosto_proveedor(noart.Text);
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
        /// <summary>
        /// Puts the supplier's email, looked up by noprov equal to nocliente, into toemail2. If no
        /// supplier matches, toemail2 keeps its previous text.
        /// </summary>
        private void popemail()
        {
            DataTable dscliente = new DataTable();
            dscliente = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and noprov=" + numerosql(nocliente.Text), milibreria.tablaproveedores);
            if (dscliente.Rows.Count > 0)
            {
                toemail2.Text = dscliente.Rows[0]["email"].ToString();
            }
            dscliente.Dispose();
        }
        /// <summary>
        /// Emails the order PDF to the supplier, with toemail as a copy. The sender, host, port,
        /// credentials and SSL setting all come from milibreria.
        /// </summary>
        private void otroemail(string nopedido)
        {

            if (nopedido.Length == 0)
            {
                MessageBox.Show("cuidado no seleccionaste orden de compra ");
                return;
            }



            // The file name is P plus the order number padded to six digits, so order 42 becomes
            // P000042.pdf under the user's folder. Non-numeric text makes Convert.ToInt32 throw
            // here.
            string qarchivo = directorio + milibreria.Usuario + "/P" + string.Format("{0:000000}", Convert.ToInt32(nopedido)) + ".pdf";


            // Nothing is sent unless the PDF has already been generated.
            if (!File.Exists(qarchivo))
            {
                MessageBox.Show("No existen datos para enviar email...");
                return;
            }
            // Must run before the recipients are added, because it fills toemail2, which becomes
            // the To address.
            popemail();
            MailMessage message = new MailMessage();
            message.From = new System.Net.Mail.MailAddress(milibreria.emailsmtp);
            if (toemail2.Text.Length > 0)
                message.To.Add(toemail2.Text);
            if (toemail.Text.Length > 0)
                message.CC.Add(toemail.Text);
            message.Subject = "Orden de Compra" + nopedido;
            message.Attachments.Add(new Attachment(qarchivo));
            string fechasalida = String.Format("{0:dd-MM-yyyy  HH:mm:ss}", DateTime.Now);
            message.Body = "\n\nFecha y hora " + fechasalida + " \n\n\n\n Orden de compra enviada por " + milibreria.EmpresaEnUso + "\n\n Anexo a este email encontrara 1 archivo de la orden de compra en pdf \n" + "\n Agradecemos la atencion a la presente" + " \n \nAVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso + " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " + milibreria.EmpresaEnUso + " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.\n\n Desarrollado por EvsaRel.net   www.evsarel.net";
            message.IsBodyHtml = false;
            message.Priority = MailPriority.Normal;
            SmtpClient client = new SmtpClient();
            client.Port = Convert.ToInt16(milibreria.puertoSMTP);
            client.Host = milibreria.Myhost;
            client.Credentials = new NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
            // SSL is turned on only when the setting is exactly "SI".
            if (milibreria.EnableSsl == "SI")
                client.EnableSsl = true;
            else
                client.EnableSsl = false;
            // Send failures are caught and shown along with the company and file path. The method
            // does not rethrow.
            try
            {
                client.Send(message);
                MessageBox.Show("Mensaje enviado satisfactoriamente");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso + " " + qarchivo);
            }




        }
        /// <summary>
        /// Sends a text-only notice that the order was authorized for payment, with no attachment.
        /// It needs an address in toemail, which is used as both the sender and the copy. Unlike
        /// otroemail, the port comes from the usosmtp box.
        /// </summary>
        private void otroemail3(string nopedido)
        {

            if (nopedido.Length == 0)
            {
                MessageBox.Show("cuidado no seleccionaste orden de compra ");
                return;
            }

            if (toemail.Text.Length == 0)
            {
                MessageBox.Show("cuidado falta email a enviar");
                return;
            }


            popemail();
            MailMessage message = new MailMessage();
            message.From = new System.Net.Mail.MailAddress(toemail.Text);
            if (toemail2.Text.Length > 0)
                message.To.Add(toemail2.Text);
            if (toemail.Text.Length > 0)
                message.CC.Add(toemail.Text); // copia
            message.Subject = "Orden de Compra Autorizada a Pago" + nopedido;
            string q25 = "";
            message.Body = "\n\nFecha y hora GMT: " + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " \n\n" + q25 + "\n\n Orden de compra enviada por " + milibreria.EmpresaEnUso + "\n\n El proposito de este email es para notificarle que su Orden de Compra " + nopedido + " fue autorizada, si usted cuenta con acceso a WEB\n \n" + "para programar su pago, subra su factura al portal ligandola a esta orden de compra.\n\n" + "AVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso + " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " + milibreria.EmpresaEnUso + " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.\n\n Desarrollado por EvsaRel.net   www.evsarel.net";
            message.IsBodyHtml = false;
            message.Priority = MailPriority.Normal;
            SmtpClient client = new SmtpClient();
            client.Port = Convert.ToInt16(usosmtp.Text);
            client.Host = milibreria.Myhost;
            client.Credentials = new NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
            client.EnableSsl = milibreria.EnableSsl == "SI";
            try
            {
                client.Send(message);
                MessageBox.Show("Mensaje enviado satisfactoriamente");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso);
            }

        }
        private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void grabarEntradaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds 20 blank capture rows for the user, with ids starting at the grid's current row
        /// count. For example, 21 rows give ids 21 to 40. The grid is then reloaded from that table
        /// in id order.
        /// </summary>
        private void nvoRenglonToolStripMenuItem_Click(object sender, EventArgs e)
        {

            int qrenglon = gridpedido.Rows.Count;

            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            int qpagina = gridpedido.Rows.Count;
            for (int i = qpagina; i < qpagina + 20; i++)
            {
                milibreria.insertaregistro("Insert into articul_captura_compras(usuario,id,nick) Values ('" + milibreria.Usuario + "'," + i.ToString() + ",'" + milibreria.NickUser + "')");

            }
            milibreria.llenargrid(gridpedido, "SELECT id,moneda,codigo,descripcion,precio1,iva,cantidad,unidad,isr FROM articul_captura_compras  where usuario='" + milibreria.Usuario + "' order by id");

            if (gridpedido.Rows.Count > 1)
            {
                // The moneda column is shown as the item key and isr as the line subtotal.
                gridpedido.Columns["moneda"].HeaderText = "Clave";
                gridpedido.Columns["isr"].HeaderText = "Sub";
                // When qid is past 5, scrolls so that the row three above qid is at the top. For
                // example, qid 10 puts row 7 first.
                if (milibreria.retornaentero(qid.Text) > 5)
                    gridpedido.FirstDisplayedScrollingRowIndex = (milibreria.retornaentero(qid.Text) - 3);
            }
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();

        }

        /// <summary>
        /// Only warns when credit days are 0. The value is kept either way.
        /// </summary>
        private void diascred_Leave(object sender, EventArgs e)
        {
            if (milibreria.retornanumero(diascred.Text) == 0)
            {
                MessageBox.Show("Cuidado el valor es 0 es correcto?");
            }
        }

        /// <summary>
        /// Same warning for a zero credit amount, which is also accepted.
        /// </summary>
        private void montocred_Leave(object sender, EventArgs e)
        {
            if (milibreria.retornanumero(montocred.Text) == 0)
            {
                MessageBox.Show("Cuidado el valor es 0 es correcto?");
            }
        }
    }
}
