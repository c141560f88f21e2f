/*
 * Handles the payment-complement ("Complemento") side of the cobranza form. It reprints and
 * re-reports stored complement XML files, cancels a complement through a remote cancellation
 * service, records complements by hand, and posts advance-payment (anticipo) applications as
 * accounting entries. Most handlers read form controls, build SQL strings filtered by
 * milibreria.Usuario, pass them to milibreria helpers, and write an audit row to LogFile.
 * Cancelling depends on the order of clicks: gridcomplemento_CellContentClick or button10 fills
 * label4, lcomplemento and label19, and button1 then reads those labels. The shared fields
 * XmlRespuesta and CodigoDeRespuesta carry the service response from button1 into
 * leercomplementoSTATUS and leercomplementoUUID.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using rutinamodule1;
using System.Linq;
using System.Data.SqlClient;


using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.ConstrainedExecution;




namespace test2
{
    public partial class cobranza : System.Windows.Forms.Form
    {

        /// <summary>
        /// Rebuilds the printed complement whose number is in consecutivo. The number is
        /// zero-padded to six digits, so 42 becomes Complemento000042.xml under directorio plus
        /// milibreria.DirDatos. Convert.ToInt32 throws if consecutivo does not hold an integer.
        /// </summary>
        private void relacionComplementosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // el nombre del archivo es Complemento
            string miarchivo = directorio + milibreria.DirDatos + "\\Complemento" +
            String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text))
            + ".pdf";
            string miarchivoxml = directorio + milibreria.DirDatos + "\\Complemento" +
            String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text))
            + ".xml";
            // Processes pending window messages so the form can repaint before the file work
            // starts.
            Application.DoEvents();
            // The same XML file goes through CodigoBidimensional, then LeerDatosdelxml, then
            // reporteforma2, in that order; the report step is passed false, as in the other
            // report paths of this file.
            this.CodigoBidimensional(miarchivoxml);
            ModuloGenerarCFD.LeerDatosdelxml(miarchivoxml);
            this.reporteforma2(false);
        }
        /// <summary>
        /// Runs each time the beneficiary RFC box loses focus, including when it is empty, in which
        /// case the lookup is for an RFC equal to the empty string.
        /// </summary>
        private void rfcbeneficiario_Leave(object sender, System.EventArgs e)
        {
            DataTable dt = new DataTable();

            // The ?. and ?? make a null control read as an empty string, and single quotes are
            // doubled so an apostrophe in the RFC stays inside the SQL string literal.
            dt = milibreria.readdataset("select * from bancos_rfc where rfc='"+(rfcbeneficiario?.Text ?? "").Replace("'", "''")+"'","bancos_rfc");
            // If no bancos_rfc row matches, the user gets a warning. Otherwise the name of the
            // first matching row is shown, so with duplicate RFCs only one bank is reported.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Cudado no existe ese rfc!");
            }
            else
                MessageBox.Show("banco es-->" + dt.Rows[0]["nombre"].ToString());

        }

        /// <summary>
        /// When the box is left checked, focus moves to rfcbeneficiario for data entry. When it is
        /// left unchecked, the box disables itself and the RFC is cleared, so it can't be checked
        /// again from this handler.
        /// </summary>
        private void checkBox9_Leave(object sender, System.EventArgs e)
        {
            if (this.checkBox9.Checked)
            {
                this.checkBox9.Enabled = true;
                this.rfcbeneficiario.Focus();
            }
            else
            {
                this.checkBox9.Enabled = false;
                this.rfcbeneficiario.Text = "";
            }
        }

        /// <summary>
        /// Same pattern as checkBox9_Leave, paired with the issuing-bank RFC box rfcbcoemisor.
        /// </summary>
        private void checkBox10_Leave(object sender, System.EventArgs e)
        {
            if (this.checkBox10.Checked)
            {
                this.checkBox10.Enabled = true;
                this.rfcbcoemisor.Focus();
            }
            else
            {
                this.checkBox10.Enabled = false;
                this.rfcbcoemisor.Text = "";
            }

        }


        /// <summary>
        /// Reprints an existing complement by number. The dialog is prefilled with "2". Cancelling
        /// the dialog, or entering a value that retornaentero turns into 0, leaves the form
        /// unchanged.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string qcomplemento ="2";
            if (milibreria.InputBox("Reimpresion Complemento!!", "Favor de escribir el numero de complemento", ref qcomplemento, false) == DialogResult.OK)
            {
                if (milibreria.retornaentero(qcomplemento) == 0)
                {
                    MessageBox.Show("no escribiste un numero complemento valido!");
                    return;
                }

            }
            else
                return;

            // qfactura is set to the complement number, so later actions keyed on qfactura, such
            // as cancelacionComplemento and the reload in button10, work with this number.
            consecutivo.Text = qcomplemento;
            lcomplesel.Text = "";
            qfactura.Text = consecutivo.Text;
            // el nombre del archivo es Complemento
            string miarchivo = directorio + milibreria.DirDatos + "\\Complemento" + 
                String.Format("{0:000000}", Convert.ToInt32(qcomplemento))
                + ".xml";

            // dtcobros is filled from the parsed complement XML. A missing or unreadable file
            // fails inside descomponexmlComplemento, before any combos or report are touched.
            dtcobros.Clear();
            dtcobros = readxmlSAT.descomponexmlComplemento(miarchivo);
            Application.DoEvents();
            this.CodigoBidimensional(miarchivo);




            // Refills the payment form, payment method and currency combos from their tables
            // before the defaults are set, so the defaults apply to fresh item lists.
            milibreria.llenacombo2(comboBox9, "select clave,descripcion from formapago33", "formapago33", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(comboBox10, "select clave,descripcion from metodopago33", "metodopago33", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(comboBox11, "select codigo,descripcion from moneda33 order by descripcion", "moneda33", "codigo", "descripcion", 2, 2);
            // The currency defaults to MXN, by setting both the bound value and the displayed
            // text.
            comboBox11.SelectedValue = "MXN";
            comboBox11.Text = "Peso Mexicano";
            comboBox12.Text = "12";


            DataTable dt = new DataTable();
            Application.DoEvents();
            // Looks up the customer by whatever RFC Module1.RFCReceptor holds at this point and by
            // the current user. The RFC value is placed into the SQL as it stands.
            dt = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + Module1.RFCReceptor + "' and usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes);
            // The report is produced only when the customer exists. With no match nothing more
            // happens and no message is shown.
            if (dt.Rows.Count > 0)
            {
                nocli.Text = dt.Rows[0]["nocli"].ToString();
                dt.Dispose();
                this.reporteforma2(false);
            }

        }
        /// <summary>
        /// Copies the current grid row into the first free row of gridcompra.
        /// </summary>
        private void copiarrenglon()
        {
            // The id cell is treated as 1-based, so id 3 maps to row index 2.
            int origen = milibreria.retornaentero(gridcompra.CurrentRow.Cells["id"].EditedFormattedValue.ToString()) - 1;
            int destino;

            double totaltr = 0; ;
            // destino starts at the last row, which is the new-row slot in an editable grid. The
            // loop scans every other row for an empty id and stops at the first one by pushing i
            // past any realistic count. Example: with ids 1, 2, "" and a new row, Count is 4, row
            // 2 is empty, so destino becomes 2.
            destino = gridcompra.Rows.Count - 1;
            for (int i = 0; i < gridcompra.Rows.Count - 1; i++)
            {
                if (gridcompra.Rows[i].Cells["id"].FormattedValue.ToString() == "")
                {
                    destino = i;
                    i = 10000;

                }
            }
            // Columns 7 to 10, 12 to 22 and 24 are copied as their formatted text. Columns 0 to 6
            // and 11 are left untouched in the destination row.
            string elqty = gridcompra.Rows[origen].Cells[7].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[7].Value = elqty;

            gridcompra.Rows[destino].Cells[8].Value = gridcompra.Rows[origen].Cells[8].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[9].Value = gridcompra.Rows[origen].Cells[9].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[10].Value = gridcompra.Rows[origen].Cells[10].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[12].Value = gridcompra.Rows[origen].Cells[12].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[13].Value = gridcompra.Rows[origen].Cells[13].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[14].Value = gridcompra.Rows[origen].Cells[14].FormattedValue.ToString();

            gridcompra.Rows[destino].Cells[15].Value = gridcompra.Rows[origen].Cells[15].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[16].Value = gridcompra.Rows[origen].Cells[16].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[17].Value = gridcompra.Rows[origen].Cells[17].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[18].Value = gridcompra.Rows[origen].Cells[18].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[19].Value = gridcompra.Rows[origen].Cells[19].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[20].Value = gridcompra.Rows[origen].Cells[20].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[21].Value = gridcompra.Rows[origen].Cells[21].FormattedValue.ToString();
            gridcompra.Rows[destino].Cells[22].Value = gridcompra.Rows[origen].Cells[22].FormattedValue.ToString();

            // Column 23 gets the destination's 1-based position instead of the source value. In
            // the example above it becomes 3.
            gridcompra.Rows[destino].Cells[23].Value = destino + 1;
            gridcompra.Rows[destino].Cells[24].Value = gridcompra.Rows[origen].Cells[24].FormattedValue.ToString();
        }

        private void copiarRenglonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.copiarrenglon();
        }

        /// <summary>
        /// Cancels an invoice after a password check. A wrong password or a cancelled dialog ends
        /// silently, with no message.
        /// </summary>
        private void cancelarFacturaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string password = "";
            if (milibreria.InputBox("Cancelacion!!", "Favor de escribir Password", ref password, true) == DialogResult.OK)
            {
                if (password == milibreria.pwdcancelafactura)
                {
                    // Cancelling zeroes both prices and sets tipo to 'C' for every pedidos row of
                    // this invoice number and user, whatever its series.
                    milibreria.actualiza("update pedidos set precio2=0,precio1=0,tipo='C' where nofactura=" + milibreria.retornaentero64(qfactura.Text) + " and usuario='" + milibreria.Usuario + "'","pedidos");
                    // The current date is passed through checafechamex, and the result is read
                    // back from milibreria.fechamex before it is written to the audit row.
                    string fechatmp = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(fechatmp);
                    fechatmp = milibreria.fechamex;
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechatmp + "','borra Factura " + qfactura.Text + "')");


                }
            }
        }


        /// <summary>
        /// Resets the recorded payment of the invoice in qfactura. Unlike the invoice actions
        /// above, a wrong password here shows a warning.
        /// </summary>
        private void cancelarDepositoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string password = "";
            if (milibreria.InputBox("CUIDADO!!", "password para cancelar factura", ref password, true) == DialogResult.OK)
            {
                if (password != milibreria.pwdcancelapago)
                    MessageBox.Show("Cuidado el password no es correcto!");
                else
                {
                    // With no series in lseriefac, every series of that invoice number is reset.
                    // With a series, only that series is reset.
                    if (lseriefac.Text == "")
                        milibreria.actualiza("update pedidos set pago=0 where usuario='" + milibreria.Usuario + "' and nofactura=" + milibreria.retornaentero64(qfactura.Text),"pedido");
                    else
                        milibreria.actualiza("update pedidos set pago=0 where usuario='" + milibreria.Usuario + "' and nofactura=" + milibreria.retornaentero64(qfactura.Text) + " and seriefac='" + lseriefac.Text.Replace("'", "''") + "'","pedido");

                    // The payment movements are deleted by invoice number and user only, so this
                    // step ignores the series.
                    milibreria.eliminadatos("delete mov_cobros where nofactura=" + milibreria.retornaentero64(qfactura.Text) + " and usuario='" + milibreria.Usuario + "' ");
                    string fechatmp = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(fechatmp);
                    fechatmp = milibreria.fechamex;
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechatmp + "','depo 0:Fac-" + qfactura.Text + "')");
                    MessageBox.Show("el pago fue asignado a 0...");
                }
            }
        }

        private void button21_Click(object sender, System.EventArgs e)
        {
         
        }

        /// <summary>
        /// Deletes the pedidos rows of the invoice. The series always takes part in the filter, so
        /// an empty lseriefac matches only rows whose seriefac is an empty string.
        /// </summary>
        private void borrarFacturaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string password = "";
            if (milibreria.InputBox("BORRAR FACTURA!!", "Favor de escribir Password", ref password, true) == DialogResult.OK)
            {
                if (password == milibreria.pwdborrafactura)
                {
                    milibreria.actualiza("delete pedidos where nofactura=" + milibreria.retornaentero64(qfactura.Text) + " and seriefac='" + lseriefac.Text.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'","pedidos");
                    string fechatmp = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(fechatmp);
                    fechatmp = milibreria.fechamex;
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechatmp + "','borra Factura " + qfactura.Text + "')");


                }
            }

        }

        /// <summary>
        /// Handles a click in the "Adicionar" column of the advances grid. It copies that advance's
        /// id, amount and account into the fields that button22 later posts.
        /// </summary>
        private void gridanticipos_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                if (gridanticipos.Columns[e.ColumnIndex].Name == "Adicionar")
                {
                    IDAnt.Text = gridanticipos.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
                    antmonto.Text = gridanticipos.CurrentRow.Cells["monto"].EditedFormattedValue.ToString();
                    elbanco.Text = gridanticipos.CurrentRow.Cells["cuenta"].EditedFormattedValue.ToString();

                    // Takes the 16% tax portion out of a gross amount. Example: an advance of 1160
                    // gives 1160 / 1.16 * 0.16 = 160, which is rounded to 160.00.
                    double iva = milibreria.retornanumero(antmonto.Text) / 1.16 * .16;
                    iva = Math.Round(iva, 2);
                    mtoiva.Text = iva.ToString();

                    // The rounded tax is compared exactly against debe. A mismatch only warns; the
                    // selection is kept.
                    if (milibreria.retornanumero(debe.Text) != iva)
                        MessageBox.Show("El importe del anticipo es diferente a la factura favor de verificar el IVA COBRADO!");

                }

        }

        /// <summary>
        /// Posts the application of an advance as a journal (poliza). Four catalogue accounts are
        /// needed first: ANTICIPO, CLIENTES, IVA POR PAGAR and IVA TRASLADADO. If any of them is
        /// missing, a message names it and the method returns before anything is written.
        /// </summary>
        private void button22_Click(object sender, System.EventArgs e)
        {
            //poliza
            DataTable dt = new DataTable();
            // From each catalogue lookup only the first matching row is used.
            dt = milibreria.readdataset("select * from catalogo where esventas='ANTICIPO' and usuario='" + milibreria.Usuario + "'", "catalogo");
            string cuentaanticipo, descuentaanticipo, tipoanticipo;

            if (dt.Rows.Count > 0)
            {
                cuentaanticipo = dt.Rows[0]["cuenta"].ToString();
                descuentaanticipo = dt.Rows[0]["descripcion"].ToString();
                tipoanticipo = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para ANTICIPO en Ventas, favor de especificar la celda Ventas");
                return;
            }
            dt.Dispose();
            dt = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and esventas='CLIENTES'", "catalogo");
            string cuentacliente, descuentacliente, tipocliente;

            if (dt.Rows.Count > 0)
            {
                cuentacliente = dt.Rows[0]["cuenta"].ToString();
                descuentacliente = dt.Rows[0]["descripcion"].ToString();
                tipocliente = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para clientes en Ventas, favor de especificar la celda Ventas");
                return;
            }

            dt.Dispose();
            dt = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' AND esventas='IVA POR PAGAR'", "catalogo");
            string cuentaivatraslado, descuentaivatraslado, tipoivatraslado;

            if (dt.Rows.Count > 0)
            {
                cuentaivatraslado = dt.Rows[0]["cuenta"].ToString();
                descuentaivatraslado = dt.Rows[0]["descripcion"].ToString();
                tipoivatraslado = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA POR PAGAR, favor de especificar la celda ventas");
                return;
            }

            dt = milibreria.readdataset("select * from catalogo where esventas='IVA TRASLADADO' and usuario='" + milibreria.Usuario + "'", "catalogo");
            string cuentaivatrasladado, descuentaivatrasladado, tipoivatrasladado;

            if (dt.Rows.Count > 0)
            {
                cuentaivatrasladado = dt.Rows[0]["cuenta"].ToString();
                descuentaivatrasladado = dt.Rows[0]["descripcion"].ToString();
                tipoivatrasladado = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA TRASLADADO, favor de especificar la celda ventas");
                return;
            }


            dt.Dispose();



            // The posting date is taken from dateaplica and normalised through checafechamex and
            // fechamex.
            string fechatmp = dateaplica.Text;
            milibreria.checafechamex(fechatmp);
            fechatmp = milibreria.fechamex;
            // The button is disabled once every lookup has succeeded, before the inserts run. It
            // is not re-enabled in this method.
            button22.Enabled = false;
            // insertaregistroconsecutivo returns the new journal number, which links the four
            // entry lines and the payment movement. The amounts go into the SQL as typed text, so
            // antmonto and mtoiva must already hold plain numbers.
            string qpoliza = milibreria.insertaregistroconsecutivo("Insert into " + tablapoliza + " (referencia,fecha,comentario,debe,haber,tipo,usuario) Values ('Apl. Anticipo','" + fechatmp +
           "','Apl. Anticipo->" + IDAnt.Text + "'," + antmonto.Text + "," + antmonto.Text + ",'D','" + milibreria.Usuario + "')");
            // The lines balance: ANTICIPO is debited with the amount, CLIENTES is credited with
            // the amount, IVA POR PAGAR is credited with the tax, and IVA TRASLADADO is debited
            // with the tax. Example: 1160 and 160 give debits of 1320 and credits of 1320.
            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,nofactura) Values (" +
               qpoliza + ",'" + cuentaanticipo + "'," + antmonto.Text + ",0,'" + milibreria.Usuario + "','Apl. Anticipo','" + descuentaanticipo + "','" + fechatmp + "','" + factant.Text + "')");
            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,nofactura) Values (" +
               qpoliza + ",'" + cuentacliente + "',0," + antmonto.Text + ",'" + milibreria.Usuario + "','Apl. Anticipo','" + descuentacliente + "','" + fechatmp + "','" + factant.Text + "')");
            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,nofactura) Values (" +
               qpoliza + ",'" + cuentaivatraslado + "',0," + mtoiva.Text + ",'" + milibreria.Usuario + "','Apl. Anticipo','" + descuentaivatraslado + "','" + fechatmp + "','" + factant.Text + "')");
            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,nofactura) Values (" +
               qpoliza + ",'" + cuentaivatrasladado + "'," + mtoiva.Text + ",0,'" + milibreria.Usuario + "','Apl. Anticipo','" + descuentaivatrasladado + "','" + fechatmp + "','" + factant.Text + "')");

            // The advance is marked as applied with the full amount, and that amount is added to
            // the invoice's pago.
            milibreria.actualiza("update anticipos set montoaplicado=" + antmonto.Text + ",aplicado='S' where usuario='" + milibreria.Usuario + "' and id=" + IDAnt.Text,"anticipos");
            // As in the deposit reset, the series joins the filter only when serieant is not
            // empty.
            if (serieant.Text == "")
                milibreria.actualiza("update pedidos set pago=pago+" + antmonto.Text + ",descripus='Apl. Anticipo' where usuario='" + milibreria.Usuario + "' and nofactura=" + factant.Text,"pedidos");
            else
                milibreria.actualiza("update pedidos set pago=pago+" + antmonto.Text + ",descripus='Apl. Anticipo' where usuario='" + milibreria.Usuario + "' and nofactura=" + factant.Text + " and seriefac='" + serieant.Text + "'","pedidos");

            // Only this insert is checked for an "OK" result. The journal number is announced in
            // either case.
            if (milibreria.insertaregistro("insert into mov_cobros(nofactura,fecha,cobro,formapago,referencia,nopoliza,usuario,serie) values(" + factant.Text + ",'" + fechatmp + "'," + antmonto.Text + ",'Anticipo','Apl. Anticipo'," + qpoliza + ",'" + milibreria.Usuario + "','" + factant.Text + "')") != "OK")
            {
                MessageBox.Show("Cuidado existio un error al grabar el moviento de cobro");
            }
            MessageBox.Show("Informacion almacenada en la poliza:" + qpoliza);
          
        }

        /// <summary>
        /// Hides groupBox11 and moves to the tab at index 2.
        /// </summary>
        private void button14_Click_2(object sender, System.EventArgs e)
        {
            this.groupBox11.Visible = false;
            tabControl1.SelectTab(2);
        }



        private void button23_Click(object sender, EventArgs e)
        {

            MessageBox.Show("Si el pago es en la misma moneda, entonces");
        }

        /// <summary>
        /// Lists the complements recorded for the invoice number in qfactura and switches to the
        /// tab at index 7, where they are picked for cancelling.
        /// </summary>
        private void cancelacionComplementoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            milibreria.llenargrid(gridcomplemento,"select * from "+milibreria.Complemento_cobranza_CFDI+" where nofactura=" + qfactura.Text);
            tabControl1.SelectTab(7);

        }

        /// <summary>
        /// A click in the "deletes" column selects a complement for button1: label4 gets the
        /// invoice number, lcomplemento the complement number, and label19 the UUID.
        /// </summary>
        private void gridcomplemento_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                if (gridcomplemento.Columns[e.ColumnIndex].Name == "deletes")
                {
                    label4.Text = gridcomplemento.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();

                    lcomplemento.Text = gridcomplemento.CurrentRow.Cells["mynumero"].EditedFormattedValue.ToString();
                    label19.Text = gridcomplemento.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
                }
        }

        /// <summary>
        /// Scans the whole service response held in XmlRespuesta. When several UUID elements exist,
        /// the last one wins. UUIDCancelacion is not cleared first, so with no UUID element it
        /// keeps its previous value.
        /// </summary>
        void leercomplementoUUID()
        {
            XmlTextReader reader = null;
            reader = new XmlTextReader(new System.IO.StringReader(XmlRespuesta.OuterXml));
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // reader.Name includes any namespace prefix, so only elements named
                        // exactly UUID match.
                        if (reader.Name == "UUID")
                            UUIDCancelacion = reader.ReadElementString();

                        break;
                }
            }
        }
        /// <summary>
        /// Like leercomplementoUUID, but it first clears CodigoDeRespuesta. A response without an
        /// EstatusUUID element therefore leaves the code empty, and an empty code counts as a
        /// failure in button1.
        /// </summary>
        void leercomplementoSTATUS()
        {
            CodigoDeRespuesta = "";
            XmlTextReader reader = null;
            reader = new XmlTextReader(new System.IO.StringReader(XmlRespuesta.OuterXml));
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "EstatusUUID")
                            CodigoDeRespuesta = reader.ReadElementString();

                        break;
                }
            }
        }

        /// <summary>
        /// Cancels the selected complement through the remote cancellation service after the
        /// pwdcancelapago password check. A wrong password or a cancelled dialog ends silently.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string password="";
            string MyPac = "CENTRAL";
            if (milibreria.InputBox("CANCELACION DE COMPLEMENTO", "password", ref password, true) == DialogResult.OK)
            {
                if (password == milibreria.pwdcancelapago)
                {
                    // label4 is 0 until a complement has been picked, in gridcomplemento or
                    // through button10.
                    if (milibreria.retornanumero(label4.Text) == 0)
                    {
                        MessageBox.Show("Cuidado tienes que seleccionar la factura a cancelar");
                        return;
                    }
                    // Sets the certificate, key and transform paths in Module1 from the startup
                    // folder and the data folder.
                    Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.ArchivoPfx;
                    Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.LlavePrivada;
                    Module1.filedelsat = Application.StartupPath + "\\SAT\\" + Module1.NOMBRE_XSLT + "\\";
                    Module1.filedelsatVer4 = Application.StartupPath + "\\SAT4\\" + Module1.NOMBRE_XSLT_VER4;

                    string qarchivocer = "";
                    string qarchivokey = "";
                    string qTipoComprobante = "";
                    string qregimenfiscal = "";
                    string qregimenfcode = "";
                    string qtipopac = "";
                    string qPAC = "";
                    string qCONTRASENAKEY = "";
                    string qARCHIVOPFXCER = "";
                    string qLUGAREXPE = "";
                    string qVERSIONFE = "";
                    DataSet ds = new DataSet();
                    ds = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='" + milibreria.Usuario + "'", "opcionesfe");
                    // The loop reads Rows[0] on every pass, so only the first OPCIONESFE row of
                    // the user counts. With no row the method stops before calling the service.
                    if (ds.Tables["opcionesfe"].Rows.Count > 0)
                    {
                        for (int iregFac = 0; iregFac < ds.Tables["OpcionesFE"].Rows.Count; iregFac++)
                        {
                            qarchivocer = ds.Tables["opcionesfe"].Rows[0]["CERTIFICADO"].ToString();
                            Module1.CertificadoSelloDigital = qarchivocer;
                            qarchivokey = ds.Tables["opcionesfe"].Rows[0]["LLAVEPRIVADA"].ToString();
                            qCONTRASENAKEY = ds.Tables["opcionesfe"].Rows[0]["CONTRASEÑALLAVEPRIVADA"].ToString();
                            qTipoComprobante = ds.Tables["opcionesfe"].Rows[0]["CARPETAALMACENXML"].ToString();
                            qARCHIVOPFXCER = ds.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
                            Module1.filedelpfx = dirpki + "\\" + qARCHIVOPFXCER;
                            qPAC = ds.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
                            qregimenfiscal = ds.Tables["opcionesfe"].Rows[0]["REGIMENFISCAL"].ToString();
                            qregimenfcode = ds.Tables["opcionesfe"].Rows[0]["regimenfcode"].ToString();
                            qLUGAREXPE = ds.Tables["opcionesfe"].Rows[0]["LUGARDEEXPEDICION"].ToString();
                            qVERSIONFE = ds.Tables["opcionesfe"].Rows[0]["VERSIONFE"].ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show("cuidado no hay datos del .cer o .key ");
                        return;
                    }
                    ds.Dispose();
                    // This last assignment decides which pfx file is read. It uses the ARCHIVOPFX
                    // name from the settings under PKI plus the data folder.
                    Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + qARCHIVOPFXCER;
                    // The response is saved as CANCELCOMPL plus the six-digit complement number,
                    // for example CANCELCOMPL000007.xml for complement 7.
                    string myname = directorio + milibreria.DirDatos + "\\CANCELCOMPL" + String.Format("{0:000000}", Convert.ToInt32(lcomplemento.Text))
                    + ".xml";
                    string fechatmp = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(fechatmp);
                    fechatmp = milibreria.fechamex;


                    // The whole pfx file is loaded into memory and sent to the service as a byte
                    // array.
                    MemoryStream cert = this.FileToMemory(Module1.filedelpfx);

                    byte[] b3 = cert.ToArray();


                    SifeiCancelacionCfdi332018Produccion.Cancelacion w4 = new SifeiCancelacionCfdi332018Produccion.Cancelacion();
                    string[] UUIDS = new string[1];
                    string programa;
                    // The service gets a one-element array holding the selected UUID from label19,
                    // wrapped in the pipe-delimited string built here.
                    programa = "|" + label19.Text + "|02||";
                    UUIDS[0] = programa;
                    // The stored service credential is decrypted just for this call, then passed
                    // together with the RFC, the pfx bytes, and the value read from CONTRASEÑAPFX
                    // into qPAC.
                    string tmpseguridad2 = Seguridad.DesEncriptar(milibreria.userpacs);
                    string cancela = w4.cancelaCFDI(tmpseguridad2, "PAC_ID_PLACEHOLDER", milibreria.MiRFC, b3, qPAC, UUIDS);


                    // Nothing here catches exceptions. A failing service call, or a reply that
                    // isn't well-formed XML, ends the handler before the reply is saved or the
                    // database changes.
                    XmlRespuesta.LoadXml(cancela);
                    XmlRespuesta.Save(myname);
                    CodigoDeRespuesta = "";
                    // The status code is read before the UUID. Both readers work on the
                    // XmlRespuesta just loaded.
                    leercomplementoSTATUS();
                    leercomplementoUUID();
                    // Only the codes "200" and "201" count as success, compared as strings.
                    if (CodigoDeRespuesta == "201" || CodigoDeRespuesta == "200")
                    {
                        string fechatmp2 = System.DateTime.Now.ToShortDateString();
                        milibreria.checafechamex(fechatmp2);
                        fechatmp2 = milibreria.fechamex;
                        Application.DoEvents();
                        // On success, one stamp is logged as an outgoing movement. The complement
                        // number is stored as no_fac_nom and Module1.FolioFiscal as the UUID.
                        milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values ('"+fechatmp2+"',1,'Salida','"+lcomplemento.Text+"','"+Module1.FolioFiscal+"','"+milibreria.Usuario+"','"+milibreria.PAC+"')");
                        Application.DoEvents();
                        // The company's stamp balance drops by one. The row is matched by dirdata
                        // against the current user.
                        milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='"+milibreria.Usuario+"'","empresa");
                        Application.DoEvents();
                        // Sets status 'C' on the complement row by its number alone.
                        milibreria.actualiza("update "+milibreria.Complemento_cobranza_CFDI+" set status='C' where mynumero="+lcomplemento.Text,milibreria.Complemento_cobranza_CFDI);
                       
                        MessageBox.Show("Envio de cancelacion exitoso!!"+System.Environment.NewLine +System.Environment.NewLine+
                            "Codigo de respuesta :"+System.Environment.NewLine + CodigoDeRespuesta);
                    }
                    else
                    {
                        DataTable dtot = new DataTable();
                        // For any other code, status_cancelado is checked for a description of the
                        // code. Without one, a generic message shows the UUID and the raw code.
                        dtot = milibreria.readdataset2("select * from status_cancelado where status='" + CodigoDeRespuesta + "'", "status_cancelado", 0);
                        if (dtot.Rows.Count > 0)
                        {
                            MessageBox.Show("Cuidado no se cancxelo por..." + dtot.Rows[0]["descripcion"].ToString()+" Codigo:"+CodigoDeRespuesta);
                        }else
                        MessageBox.Show("Hubo un error al enviar la cancelacion"+System.Environment.NewLine +
                        label19.Text + System.Environment.NewLine+ System.Environment.NewLine +
                        "Codigo de respuesta :"+System.Environment.NewLine + CodigoDeRespuesta);
                        dtot.Dispose();
                    }


                }
            }

        }

        /// <summary>
        /// A click in the SeleccionUUID column stores that row's UUID in lcomplesel.
        /// </summary>
        private void gridcomplementos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                if (gridcomplementos.Columns[e.ColumnIndex].Name == "SeleccionUUID")
                {
                   
                    lcomplesel.Text = gridcomplementos.CurrentRow.Cells["UUID"].EditedFormattedValue.ToString();
                 
                }
        }

        /// <summary>
        /// Records a complement by hand. Complement number, invoice number and UUID are checked in
        /// that order, and only the first missing one is reported.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (milibreria.retornaentero64(tcompl.Text) == 0)
            {
                MessageBox.Show("Favor de escribir el numero de complemento!.");
            }
            else
            if (milibreria.retornaentero64(tfact.Text) == 0)
            {
                MessageBox.Show("Favor de escribir el numero de factura!.");
            }
            else
            if (tuuid.Text.Length == 0)
            {
                MessageBox.Show("Favor de escribir el numero de UUID del complemento a cancelar!.");
            }
            else
            {
                // The new row gets status 'AC'. Only the UUID has its quotes doubled; both numbers
                // go into the SQL as typed.
                milibreria.insertaregistro("insert into "+milibreria.Complemento_cobranza_CFDI+"(mynumero,usuario,nofactura,uuid,status) values (" + tcompl.Text + ",'" + milibreria.Usuario + "'," +
               tfact.Text + ",'" + tuuid.Text.Replace("'", "''") + "','AC')");
                DataTable dt = new DataTable();
                // The reload filters by qfactura, not by the invoice number typed in tfact, so a
                // row added for another invoice does not appear in the grids.
                dt = milibreria.readdataset("select * from "+milibreria.Complemento_cobranza_CFDI+" where nofactura=" + qfactura.Text + " order by mynumero desc", milibreria.Complemento_cobranza_CFDI);
                // Both grids are bound to the same DataTable, so they show the same rows.
                gridcomplemento.DataSource = dt;
                gridcomplementos.DataSource = dt;
                // Because of the descending order, the highest complement number of that invoice
                // becomes the selection used by button1.
                if (dt.Rows.Count > 0)
                {
                    lcomplesel.Text = dt.Rows[0]["uuid"].ToString();
                    label19.Text = dt.Rows[0]["uuid"].ToString();
                    lcomplemento.Text = dt.Rows[0]["mynumero"].ToString();
                    label4.Text = dt.Rows[0]["nofactura"].ToString();
                }
                dt.Dispose();
                MessageBox.Show("Adicionado....");

            }

        }

        /// <summary>
        /// Re-runs the report for the complement selected in lcomplemento, but only when leeempresa
        /// returns true.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {

            if (leeempresa())
            {
                consecutivo.Text = lcomplemento.Text ;
                // Convert.ToInt64 throws if lcomplemento does not hold an integer, so a complement
                // has to be selected first.
                Module1.NumeroFactura = Convert.ToInt64(consecutivo.Text);
                // The CFDI use is set to "P01" before the XML is read.
                Module1.usocfdi = "P01";
                string miarchivoxml = directorio + milibreria.DirDatos + "\\Complemento" +
                String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text))
                + ".xml";

                // The same XML is read by LeerDatosdelxml before and after CodigoBidimensional,
                // and then reporteforma2(false) runs.
                ModuloGenerarCFD.LeerDatosdelxml(miarchivoxml);


                // el nombre del archivo es Complemento
                string miarchivo = directorio + milibreria.DirDatos + "\\Complemento" +
                String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text))
                + ".xml";
                Application.DoEvents();
                this.CodigoBidimensional(miarchivo);


                ModuloGenerarCFD.LeerDatosdelxml(miarchivo);

                this.reporteforma2(false);
            }

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps a month number to its three-letter Spanish abbreviation, so 1 gives "Ene" and 12
        /// gives "Dic". Any value outside 1 to 12, including 0, returns an empty string.
        /// </summary>
        string traeelmes(int qmes)
        {
            string retorno = "";
            switch (qmes)
            {
                case 1:
                    retorno = "Ene";
                    break;
                case 2:
                    retorno = "Feb";
                    break;
                case 3:
                    retorno = "Mar";
                    break;
                case 4:
                    retorno = "Abr";
                    break;
                case 5:
                    retorno = "May";
                    break;
                case 6:
                    retorno = "Jun";
                    break;
                case 7:
                    retorno = "Jul";
                    break;
                case 8:
                    retorno = "Ago";
                    break;
                case 9:
                    retorno = "Sep";
                    break;
                case 10:
                    retorno = "Oct";
                    break;
                case 11:
                    retorno = "Nov";
                    break;
                case 12:
                    retorno = "Dic";
                    break;
            }
            return retorno;
        }


    }

}
