/*
 * More handlers on the polizas form. They export a CSV journal for a date range and change the
 * invoice fields of a poliza's items. They also cancel a poliza and clear its linked records, and
 * add a line to the loaded poliza. Others keep the grid totals up to date and run data copies that
 * need a prompt first. The add-line flow spans three handlers: button3 opens the account picker,
 * button5 appends a row to the dtpolizas field bound to gridbody, and button6 saves the first
 * unsaved row. Across the handlers, nopol2 holds the selected poliza number. Every date goes
 * through milibreria.checafechamex and is then read back from M.fechamex, which is the same class
 * under an alias.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using MessageBox = System.Windows.Forms.MessageBox;
using M = test2.milibreria;

namespace test2
{
    public partial class polizas : Form
    {
        private void porPeriodoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            Application.DoEvents();
            // Deletes the old export file and then opens the writer in append mode, so each run
            // writes a fresh file.
            if (System.IO.File.Exists(@"c:\galbelix\polizas.cvs"))
                System.IO.File.Delete(@"c:\galbelix\polizas.cvs");
            Application.DoEvents();
            System.IO.StreamWriter file3 = new System.IO.StreamWriter(@"c:\galbelix\polizas.cvs", true);
            // Both limits of the range are normalized; the query below keeps headers with a date
            // between them, both ends included.
            string fecha1 = lFecha.Text;
            milibreria.checafechamex(fecha1);
            fecha1 = M.fechamex;
            string fecha2 = lFecha2.Text;
            milibreria.checafechamex(fecha2);
            fecha2 = M.fechamex;
            string refe, com;
            DataTable dtitem = new DataTable();


            file3.WriteLine("LIBRO DIARIO DE MOVIMIENTOS del " + fecha1 + " al " + fecha2);
            file3.WriteLine("Poliza No. ,Referencia,Cuenta,Descripcion,Debe,Haber");

            DataTable dtpolizas = new DataTable();
            Application.DoEvents();
            // This local dtpolizas hides the form's grid table of the same name. Headers are read
            // in poliza number order, for all users; only the item query below filters by user.
            dtpolizas = milibreria.readdataset("select * from " + milibreria.contador_poliza + " where fecha>='" + fecha1 + "' and fecha<='" + fecha2 + "' order by nopoliza", M.contador_poliza);
            double debe = 0, haber = 0;
            double totdebe = 0;
            double tothaber = 0;
            for (int x = 0; x < dtpolizas.Rows.Count; x++)
            {
                refe = dtpolizas.Rows[x]["referencia"].ToString();
                // Commas are removed from text fields because each output line is joined with
                // commas and has no quoting.
                refe = refe.Replace(",", "");
                com = dtpolizas.Rows[x]["comentario"].ToString();
                com = com.Replace(",", "");
                debe = M.retornanumero(dtpolizas.Rows[x]["debe"].ToString());
                haber = M.retornanumero(dtpolizas.Rows[x]["haber"].ToString());
                // The header line keeps only the first 10 characters of the stored date, so the
                // date text must be at least that long.
                file3.WriteLine(dtpolizas.Rows[x]["nopoliza"].ToString() + "," + refe + "," + dtpolizas.Rows[x]["fecha"].ToString().Substring(0, 10) + "," + com);
                file3.WriteLine(",,,,,");
                Application.DoEvents();
                // Loads the current user's items of this poliza; a poliza without items still
                // prints its header, separator and a zero TOTAL line.
                dtitem = milibreria.readdataset("select * from poliza_itemIII where usuario='" + milibreria.Usuario + "' and nopoliza=" + dtpolizas.Rows[x]["nopoliza"].ToString(), "poliza_itemIII");
                double subdebe = 0, subhaber = 0;
                for (int z = 0; z < dtitem.Rows.Count; z++)
                {
                    debe = M.retornanumero(dtitem.Rows[z]["debe"].ToString());
                    haber = M.retornanumero(dtitem.Rows[z]["haber"].ToString());
                    // Each item amount goes into the poliza subtotal and the report grand total.
                    // For example, items 100/0 and 0/100 give TOTAL 100,100 and add 100 to each
                    // grand total.
                    totdebe = totdebe + M.retornanumero(dtitem.Rows[z]["debe"].ToString());
                    tothaber = tothaber + M.retornanumero(dtitem.Rows[z]["haber"].ToString());
                    subdebe = subdebe + M.retornanumero(dtitem.Rows[z]["debe"].ToString());
                    subhaber = subhaber + M.retornanumero(dtitem.Rows[z]["haber"].ToString());

                    refe = dtitem.Rows[z]["referencia"].ToString();
                    refe = refe.Replace(",", "");
                    com = dtitem.Rows[z]["desccta"].ToString();
                    com = com.Replace(",", "");
                    // Item lines start with two empty columns, then referencia, cuenta, desccta,
                    // debe and haber.
                    file3.WriteLine(",," + refe + "," + dtitem.Rows[z]["cuenta"].ToString() + "," + com + "," + debe.ToString() + "," + haber.ToString());
                }
                file3.WriteLine("TOTAL,,,,," + subdebe.ToString() + "," + subhaber.ToString());
                file3.WriteLine(",,,,,==========,==========");
            }
            // The grand total line is written after all polizas, and then the file is closed so
            // the text is flushed to disk.
            file3.WriteLine("Grand Total,,,,," + totdebe.ToString() + "," + tothaber.ToString());
            file3.Close();
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            System.Windows.Forms.MessageBox.Show("Proceso terminado...el archivo creado es polizas.cvs y se encuentra en el directorio galbelix.");


        }

        private void camboNoFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only when the selected poliza number parses as a positive integer.
            if (milibreria.retornaentero64(nopol2.Text) > 0)
            {
                // nofactura takes the integer value of numpol, and beneficiario takes its raw text
                // with quotes doubled. For example, "1234" stores 1234 and '1234' on every item of
                // the poliza for this user.
                milibreria.actualiza("update poliza_itemIII set nofactura=" + M.retornaentero64(numpol.Text).ToString() + ",beneficiario='" + numpol.Text.Replace("'", "''") + "' where nopoliza=" + nopol2.Text + " and usuario='"+M.Usuario+"'", "poliza_itemIII");
                System.Windows.Forms.MessageBox.Show("Cambio realizado!!!");
               
            }
        }

        private void masRenglonesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Despite its name, this handler cancels the selected poliza.
            if (nopol2.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Cuidado primero selecciona la poliza a borrar");

            }
            else
            {
                string d = "SI";
                // Only the dialog result matters; the prefilled "SI" answer is never checked, and
                // choosing Cancel exits with nothing changed.
                if (milibreria.InputBox("Borrado Poliza", "Estas Seguro de Borrar la poliza=" + nopol2.Text + "? ", ref d, false) == DialogResult.OK)
                {
                    // The items are deleted, but the header row stays with zero amounts and
                    // referencia 'Cancelada'. This header update has no user filter.
                    milibreria.eliminadatos("delete poliza_itemIII where nopoliza=" + nopol2.Text + " and usuario='" + milibreria.Usuario + "'");
                    milibreria.actualiza("update " + milibreria.contador_poliza + " set debe=0,haber=0,referencia='Cancelada' where nopoliza=" + nopol2.Text, milibreria.contador_poliza);

                }
                else return;
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                menuStrip1.Enabled = false;
                tabControl1.Enabled = false;


                // Stamps the log entry with today's normalized date, the user and nick, and the
                // cancelled poliza number.
                string  fechareg = System.DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fechareg);
                fechareg = M.fechamex;
                milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechareg + "','borra poliza " + nopol2.Text + "')");


                // insertaregistro is used here to run a delete; it removes this user's DIOT
                // payable rows for the poliza.
                milibreria.insertaregistro("delete diot_cxp where usuario='" + milibreria.Usuario + "' and nopoliza=" + nopol2.Text);
                // Unlinks XML files attached to the poliza by clearing nopoliza and zeroing
                // depositos.
                milibreria.actualiza("update filesxml set nopoliza='',depositos=0 where usuario='" + milibreria.Usuario + "' and nopoliza=" + nopol2.Text, "filesxml");


                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();

                // Turns the menu and tabs back on, then refrescapol reloads the data so the
                // cancelled poliza shows its new state.
                menuStrip1.Enabled = true;
                tabControl1.Enabled = true;
                refrescapol();
            }


        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            // Shows the account picker and the save button for adding a line to the loaded poliza.
            groupBox6.Visible = true;
            button6.Visible = true;






        }

        private void button5_Click(object sender, EventArgs e)
        {
            // ctaatomar must hold an account and description separated by "|". The account is the
            // text up to one character before the bar. For example, "1101 | Caja" gives cuenta
            // "1101" and description "Caja" once the leading space is trimmed.
            int pos = ctaatomar.Text.ToString().IndexOf("|");
            int pos2 = ctaatomar.Text.ToString().Length;
            string cuenta = ctaatomar.Text.ToString().Substring(0, pos - 1);
            string descripcion = ctaatomar.Text.ToString().Substring(pos + 1, pos2 - (pos+1));
            descripcion = descripcion.TrimStart();

            // Needs at least one row in dtpolizas. The new row copies referencia, UUIDs, banks,
            // supplier and invoice data from the last row, with debe and haber 0.
            int o = dtpolizas.Rows.Count - 1;
            // Values are positional, so their order must match the column order of dtpolizas.
            dtpolizas.Rows.Add(new object[] { descripcion, cuenta, 0, 0, dtpolizas.Rows[o]["referencia"].ToString(), dtpolizas.Rows[o]["uuid"].ToString(), dtpolizas.Rows[o]["uuid2"].ToString(), dtpolizas.Rows[o]["bancoorigen"].ToString(),
            dtpolizas.Rows[o]["bancodestino"].ToString(),dtpolizas.Rows[o]["agencia"].ToString(),dtpolizas.Rows[o]["beneficiario"].ToString(),
            dtpolizas.Rows[o]["noprov"].ToString(),dtpolizas.Rows[o]["proveedor"].ToString(),0,dtpolizas.Rows[o]["cxp"].ToString(),
            dtpolizas.Rows[o]["serie"].ToString(),dtpolizas.Rows[o]["nofactura"].ToString(),dtpolizas.Rows[o]["facturacomp"].ToString(),""});


            gridbody.DataSource = dtpolizas;
            groupBox6.Visible = false;


        }

        private void gridbody_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A column index of -1 means a row header, so those events are ignored.
            if (e.ColumnIndex >= 0)
            {
                if (gridbody.Columns[e.ColumnIndex].Name == "Debe" || gridbody.Columns[e.ColumnIndex].Name == "Haber")
                {

                    // Copies the edited row's Debe and Haber back into dtpolizas at the same
                    // index. This assumes grid rows and table rows are in the same order.
                    dtpolizas.Rows[e.RowIndex]["debe"] = gridbody.Rows[e.RowIndex].Cells["Debe"].FormattedValue.ToString();
                    dtpolizas.Rows[e.RowIndex]["haber"] = gridbody.Rows[e.RowIndex].Cells["Haber"].FormattedValue.ToString();
                    Double x, y;
                    x = 0;
                    y = 0;
                    // Totals every grid row except the last, rounding each amount to 2 decimals
                    // before adding. For example, 10.456 counts as 10.46.
                    for (int m = 0; m < gridbody.Rows.Count - 1; m++)
                    {
                        x = x + Math.Round(M.retornanumero(gridbody.Rows[m].Cells["Debe"].FormattedValue.ToString()), 2);
                        y = y + Math.Round(M.retornanumero(gridbody.Rows[m].Cells["haber"].FormattedValue.ToString()), 2);

                    }
                    // The "n" format adds group separators and two decimals in the current
                    // culture.
                    sumdebe.Text = string.Format("{0:n}", x);
                    sumhaber.Text = string.Format("{0:n}", y);
                }
            }


        }

        private void button6_Click(object sender, EventArgs e)
        {

            button6.Visible = false;
            string cfecha = fechanueva.Text;
            milibreria.checafechamex(cfecha);
            cfecha = M.fechamex;

            bool insertadate = false;

            // Saves only the first row whose numid is "0"; once an insert succeeds, insertadate
            // stops the loop from adding more.
            for (int m = 0; m < dtpolizas.Rows.Count; m++)
                if (dtpolizas.Rows[m]["numid"].ToString() == "0" && !insertadate)
                {
                    // The row's desccta goes into descripcion, while desccta itself gets
                    // 'Agregada'. tipocta comes from comboBox2, tc is 1, and the date comes from
                    // the fechanueva field. Any result other than "OK" counts as a failure.
                    if (milibreria.insertaregistro("insert into poliza_itemIII(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,uuid,tipocta,tc) values " +
                                    "(" + nopol2.Text + ",'" + dtpolizas.Rows[m]["cuenta"].ToString().Replace("'", "''") + "','Agregada'," + dtpolizas.Rows[m]["debe"].ToString() + "," + dtpolizas.Rows[m]["haber"].ToString() + ",'" + cfecha + "','" + dtpolizas.Rows[m]["desccta"].ToString().Replace("'", "''") + "','" + milibreria.Usuario + "','" + dtpolizas.Rows[m]["uuid"].ToString().Replace("'", "''") + "','" + comboBox2.Text.Replace("'", "''") + "',1)") != "OK")
                        System.Windows.Forms.MessageBox.Show("Cuidado no fue posible almacenar la informacion de poliza!");
                    else
                    {
                        insertadate = true;
                        // The grid is not reloaded here, which is why the message asks the user to
                        // pick the poliza again.
                        System.Windows.Forms.MessageBox.Show("selecciona nuevamente la poliza para poder ver el renglon adicionado.");


                    }




                }

        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void transferirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            // The dialog result is ignored; only the entered text is compared with
            // pwdtransferenciadatos.
            if (milibreria.InputBox("Password Para", "TRANSFERENCIA DE poliza de una tabla a otra", ref clave, false) == DialogResult.OK)
            {
            }




            if (clave == milibreria.pwdtransferenciadatos)
            {
                string ano = "2022";
                // Asks for the year; if the answer is OK, clave is cleared so the month prompt
                // below starts empty.
                if (milibreria.InputBox("CUIDADO", "DAME AÑO POLIZA PARA COPIA A POLIZA_ITEMIII", ref ano, false) == DialogResult.OK) clave = "";
                if (milibreria.InputBox("CUIDADO", "DAME MES POLIZA PARA COPIA A POLIZA_ITEMIII", ref clave, false) == DialogResult.OK)
                {
                    // The month must parse as a positive integer, or nothing is copied;
                    // "Terminado" still shows whenever the key matched.
                    if (M.retornaentero64(clave) > 0)
                    {

                        string fecha, fechafac;
                        string usuario = "";
                        DataTable dtpolizas1 = new DataTable();
                        DataTable dtpolizas = new DataTable();
                        bool realizo = false;
                        Application.DoEvents();
                        // Reads all headers of that year and month for every user.
                        dtpolizas = milibreria.readdataset("select * from " + M.contador_poliza + " where year(fecha)=" + M.retornaentero64(ano).ToString() + " and month(fecha)=" + M.retornaentero64(clave).ToString(), M.contador_poliza);
                        for (int x = 0; x < dtpolizas.Rows.Count; x++)
                        {
                            usuario = "";
                            Application.DoEvents();

                            dtpolizas1 = milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + dtpolizas.Rows[x]["nopoliza"].ToString(), "poliza_itemIII");
                            // Polizas that already have items in poliza_itemIII are skipped, so
                            // running this again does not copy items twice.
                            if (dtpolizas1.Rows.Count == 0)
                            {
                                DataTable dtprov1 = new DataTable();
                                Application.DoEvents();
                                dtpolizas1 = milibreria.readdataset("select * from " + milibreria.polizas_item + " where nopoliza=" + dtpolizas.Rows[x]["nopoliza"].ToString(), milibreria.polizas_item);
                                realizo = false;
                                for (int y = 0; y < dtpolizas1.Rows.Count; y++)
                                {
                                    // When any item has a cxp above zero, suppliers are searched
                                    // by a name containing the header's comentario. The first
                                    // match's rfc is stored as rfctv on every copied item.
                                    if (milibreria.retornanumero(dtpolizas1.Rows[y]["cxp"].ToString()) > 0)
                                    {
                                        dtprov1 = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where nombre like '%" + dtpolizas.Rows[x]["comentario"].ToString().Replace("'", "''") + "%'", milibreria.tablaproveedores);
                                        realizo = true;
                                    }
                                }
                                if (realizo)
                                    if (dtprov1.Rows.Count > 0)
                                        usuario = dtprov1.Rows[0]["rfc"].ToString();
                                dtprov1.Dispose();

                                // Copies each item with its own date and invoice date normalized,
                                // under the same poliza number and the current user.
                                for (int y = 0; y < dtpolizas1.Rows.Count; y++)
                                {
                                    fecha = dtpolizas1.Rows[y]["fecha"].ToString();
                                    milibreria.checafechamex(fecha);
                                    fecha = M.fechamex;

                                    fechafac = dtpolizas1.Rows[y]["fechafac"].ToString();
                                    milibreria.checafechamex(fechafac);
                                    fechafac = M.fechamex;



                                    Application.DoEvents();

                                    if (milibreria.insertaregistro(
                        "insert into poliza_itemIII(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,metodopago,nocheque,bancoorigen,bancodestino,cuentadestino,moneda," +
                            "uuid,tipocta,tc,   noprov,proveedor,referencia,beneficiario,id,nick,nofactura,serie,pago,paridad,iva,totparidad,cxp,fechafac,uuid2,vercfdi,rfctv) values " +
                            "(" + dtpolizas.Rows[x]["nopoliza"].ToString() + ",'" + dtpolizas1.Rows[y]["cuenta"].ToString() + "','" + dtpolizas1.Rows[y]["desccta"].ToString() + "'," + dtpolizas1.Rows[y]["debe"].ToString() + "," + dtpolizas1.Rows[y]["haber"].ToString() +
                                ",'" + fecha + "','" + dtpolizas1.Rows[y]["descripcion"].ToString() + "','" + milibreria.Usuario +
                                "','" + dtpolizas1.Rows[y]["metodopago"].ToString() + "','" + dtpolizas1.Rows[y]["nocheque"].ToString() + "','" + dtpolizas1.Rows[y]["bancoorigen"].ToString() + "','" + dtpolizas1.Rows[y]["bancodestino"].ToString() + "','" + dtpolizas1.Rows[y]["cuentadestino"].ToString() + "','" + dtpolizas1.Rows[y]["moneda"].ToString() +
                                "','" + dtpolizas1.Rows[y]["uuid"].ToString() + "','" + dtpolizas1.Rows[y]["tipocta"].ToString() + "'," + M.retornanumero(dtpolizas1.Rows[y]["tc"].ToString()).ToString() + "," + M.retornaentero64(dtpolizas1.Rows[y]["noprov"].ToString()).ToString() +
                                ",'" + dtpolizas1.Rows[y]["proveedor"].ToString() + "','" + dtpolizas1.Rows[y]["referencia"].ToString() + "','" + dtpolizas1.Rows[y]["beneficiario"].ToString() +
                                "'," + M.retornaentero64(dtpolizas1.Rows[y]["id"].ToString()).ToString() + ",'" + dtpolizas1.Rows[y]["nick"].ToString() + "','" + dtpolizas1.Rows[y]["nofactura"].ToString() + "','" + dtpolizas1.Rows[y]["serie"].ToString() + "'," + M.retornanumero(dtpolizas1.Rows[y]["pago"].ToString()).ToString() + "," + M.retornanumero(dtpolizas1.Rows[y]["paridad"].ToString()).ToString() + "," + M.retornanumero(dtpolizas1.Rows[y]["iva"].ToString()).ToString() + "," + M.retornanumero(dtpolizas1.Rows[y]["totparidad"].ToString()).ToString() + "," +
                                "'" + M.retornanumero(dtpolizas1.Rows[y]["cxp"].ToString()).ToString() + "','" + fechafac + "','" + dtpolizas1.Rows[y]["uuid2"].ToString() + "','" + dtpolizas1.Rows[y]["vercfdi"].ToString() + "','" + usuario + "')")
                                 != "OK")
                                        System.Windows.Forms.MessageBox.Show("Cuidado no fue posible almacenar la informacion de poliza!");




                                }



                            }
                        }
                    }
                }
                System.Windows.Forms.MessageBox.Show("Terminado....");

            }



        }

        private void ver5ToVer4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string keyy = "";
            if (M.InputBox("Password", "data between version 5 and new version 4.0... priratec", ref keyy, true) == DialogResult.OK)
            { }
            // Runs only when the entered text matches the fixed key; the dialog result is ignored.
            if (keyy == "toshiba")
            {
                DataTable dtpolizasc = new DataTable();
                DataTable dtpolitems = new DataTable();
                DataTable dtpolitems2 = new DataTable();
                string cadena;
                string fecha;
                Application.DoEvents();
                // Reads headers from a fixed source table within a fixed date range.
                dtpolizasc = milibreria.readdataset("select * from poliza_Contador_midavan where  fecha between '05/01/2022' and '07/30/2022'", "poliza_Contador_midavan");

                for (int x = 0; x < dtpolizasc.Rows.Count; x++)
                {
                    Application.DoEvents();
                    dtpolitems = milibreria.readdataset("select * from poliza_item_midavan where nopoliza=" + dtpolizasc.Rows[x]["nopoliza"].ToString(), "poliza_item_midavan");
                    if (dtpolitems.Rows.Count > 0)
                    {
                        Application.DoEvents();
                        dtpolitems2 = milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + dtpolizasc.Rows[x]["nopoliza"].ToString(), "poliza_itemIII");
                        // Items are copied only when the source has items and poliza_itemIII has
                        // none for that number. "NO n" in Rmensajes marks a copy, "SI n" marks an
                        // existing poliza, and polizas without source items are not listed.
                        if (dtpolitems2.Rows.Count == 0)
                        {
                            Rmensajes.Text = Rmensajes.Text + " NO " + dtpolizasc.Rows[x]["nopoliza"].ToString() + Environment.NewLine;
                            for (int w = 0; w < dtpolitems.Rows.Count; w++)
                            {
                            fecha = dtpolitems.Rows[w]["fecha"].ToString();
                            milibreria.checafechamex(fecha);
                            fecha = M.fechamex;
                            // Builds the insert by joining the text values directly, with the
                            // number kept and the current user set.
                            cadena = "insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,descripcion,desccta,agencia,noprov,proveedor,nocheque,usuario,tc,venta,beneficiario," +
                                "bancoorigen,bancodestino,uuid,id,tipocta,monto,cadena) values(" + dtpolitems.Rows[w]["nopoliza"].ToString() + ",'" + dtpolitems.Rows[w]["referencia"].ToString() + "','" + dtpolitems.Rows[w]["cuenta"].ToString() + "'," +
                                dtpolitems.Rows[w]["debe"].ToString() + "," + dtpolitems.Rows[w]["haber"].ToString() + ",'" + fecha + "','" + dtpolitems.Rows[w]["descripcion"].ToString() + "','" + dtpolitems.Rows[w]["desccta"].ToString() + "','" +
                                dtpolitems.Rows[w]["agencia"].ToString() + "'," + M.retornaentero(dtpolitems.Rows[w]["noprov"].ToString()).ToString() + ",'" + dtpolitems.Rows[w]["proveedor"].ToString() + "','" + dtpolitems.Rows[w]["nocheque"].ToString() + "','" + M.Usuario +
                                "'," + M.retornanumero(dtpolitems.Rows[w]["tc"].ToString()).ToString() + "," + M.retornanumero(dtpolitems.Rows[w]["venta"].ToString()).ToString() + ",'" + dtpolitems.Rows[w]["beneficiario"].ToString() + "','" + dtpolitems.Rows[w]["bancoorigen"].ToString() + "','" +
                                dtpolitems.Rows[w]["bancodestino"].ToString() + "','" + dtpolitems.Rows[w]["uuid"].ToString() + "'," + M.retornaentero(dtpolitems.Rows[w]["id"].ToString()).ToString() + ",'" + dtpolitems.Rows[w]["tipocta"].ToString() + "'," +
                                M.retornanumero(dtpolitems.Rows[w]["monto"].ToString()).ToString() + ",'" + dtpolitems.Rows[w]["cadena"].ToString() + "')";

                            Application.DoEvents();
                            milibreria.insertaregistro(cadena);
                            }

                        }
                        else Rmensajes.Text = Rmensajes.Text + " SI " + dtpolizasc.Rows[x]["nopoliza"].ToString() + Environment.NewLine;

                    }

                }
                System.Windows.Forms.MessageBox.Show("Terminado...");
            }


        }

        private void recorrerPolizasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string x1 = "";
            if (milibreria.InputBox("Password Para", "Recorrer polizas, opcion temporera", ref x1, false) == DialogResult.OK)
            {
                // Nothing happens unless the dialog is confirmed and the text matches the fixed
                // key.
                if (x1 == "Fortran")
                {
                    // Starting number for the new headers; it goes up by one per copied header.
                    int xreal = 17983;
                    string cadena;
                    // Selects headers numbered 128 to 188 from a fixed date on, in date order, so
                    // the new numbers follow date order.
                    DataTable dtold = milibreria.readdataset("select * from " + milibreria.contador_poliza + " where nopoliza>=128 and nopoliza<=188 and fecha>='01/01/2022' order by fecha",
                        M.contador_poliza);
                    DataTable dtitems = new DataTable();
                    for (int x = 0; x < dtold.Rows.Count; x++)
                    {
                        string fecha = dtold.Rows[x]["fecha"].ToString();
                        milibreria.checafechamex(fecha);
                        fecha = M.fechamex;
                        // Inserts a new header under xreal with the same text and amounts, the
                        // warehouse nick and nopolant 0. The old header is kept.
                        milibreria.insertaregistro("insert into " + M.contador_poliza + "(nopoliza ,referencia ,fecha , comentario ,debe ,haber  ,tipo , nick ,nopolant) values " +
                    "(" + xreal.ToString() + ",'" + dtold.Rows[x]["referencia"].ToString().Replace("'", "''") + "','" + fecha + "','" + dtold.Rows[x]["comentario"].ToString().Replace("'", "''") + "'," + "" + M.retornanumero(dtold.Rows[x]["debe"].ToString()).ToString() + "," +
                    "" + M.retornanumero(dtold.Rows[x]["haber"].ToString()).ToString() + ",'" + dtold.Rows[x]["tipo"].ToString().Replace("'", "''") + "','" + milibreria.NickAlmacen + "',0)");

                        // Matches items by the old number and the same normalized date, then
                        // copies them under the new number. For example, the second header in date
                        // order is copied as the starting number plus one.
                        dtitems = milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + dtold.Rows[x]["nopoliza"].ToString() + " and fecha='" + fecha.ToString() + "'", "poliza_itemIII");
                        if (dtitems.Rows.Count > 0)
                        {
                            for (int y = 0; y < dtitems.Rows.Count; y++)
                            {
                                cadena = "insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,descripcion,desccta,agencia,noprov,proveedor,nocheque,usuario,tc,venta,beneficiario," +
                                    "bancoorigen,bancodestino,uuid,id,tipocta,monto,cadena) values(" + xreal.ToString() + ",'" + dtitems.Rows[y]["referencia"].ToString() + "','" + dtitems.Rows[y]["cuenta"].ToString() + "'," +
                                    dtitems.Rows[y]["debe"].ToString() + "," + dtitems.Rows[y]["haber"].ToString() + ",'" + fecha + "','" + dtitems.Rows[y]["descripcion"].ToString() + "','" + dtitems.Rows[y]["desccta"].ToString() + "','" +
                                    dtitems.Rows[y]["agencia"].ToString() + "'," + M.retornaentero(dtitems.Rows[y]["noprov"].ToString()).ToString() + ",'" + dtitems.Rows[y]["proveedor"].ToString() + "','" + dtitems.Rows[y]["nocheque"].ToString() + "','" + M.Usuario +
                                    "'," + M.retornanumero(dtitems.Rows[y]["tc"].ToString()).ToString() + "," + M.retornanumero(dtitems.Rows[y]["venta"].ToString()).ToString() + ",'" + dtitems.Rows[y]["beneficiario"].ToString() + "','" + dtitems.Rows[y]["bancoorigen"].ToString() + "','" +
                                    dtitems.Rows[y]["bancodestino"].ToString() + "','" + dtitems.Rows[y]["uuid"].ToString() + "'," + M.retornaentero(dtitems.Rows[y]["id"].ToString()).ToString() + ",'" + dtitems.Rows[y]["tipocta"].ToString() + "'," +
                                    M.retornanumero(dtitems.Rows[y]["monto"].ToString()).ToString() + ",'" + dtitems.Rows[y]["cadena"].ToString() + "')";

                                Application.DoEvents();
                                milibreria.insertaregistro(cadena);
                            }


                        }
                        xreal = xreal + 1;

                    }

                }
            }



        }

        private void porOSToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Only shows a message; no work is done.
            MessageBox.Show("requiere terminar procedure!!! may 5 2022");

        }

        protected override void Dispose(bool disposing)
        {
            // Frees the form's component container when disposing is true, then lets the base form
            // dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
