/*
 * Keeps a per-user receivables aging matrix and records customer payments for a Windows Forms
 * collections screen. button11_Click rebuilds cobranza_matriz from unpaid 'F' rows in pedidos. It
 * sorts each invoice into an age bucket by days since its invoice date. button12_Click loads that
 * matrix into gridcal, and button13_Click exports it. metecobranza checks the payment fields and
 * looks up ledger accounts, then adds each grid row's payment to pedidos and logs it in
 * mov_cobros. When accounting access is on, it also writes balanced poliza_itemIII lines under one
 * poliza number; every query is scoped by milibreria.Usuario.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using Ionic.Zip;
using System.Net.Mail;
using System.Drawing.Printing;

using System.Windows.Forms.DataVisualization.Charting;
using System.Net.Mime;




namespace test2
{
    public partial class cobranza : Form
    {

        private void button7_Click(object sender, EventArgs e)
        {

        }



        private void carteraCobranzaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds the aging matrix for the current user after a typed confirmation; running it
        /// before button12 is what makes the grid show current balances.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            string respues = "";
            // The dialog result is not acted on; only the text left in respues decides whether the
            // rebuild runs.
            if (milibreria.InputBox("Escibir SI =Actualizar Cartera de Deuda", "Favor de Definir", ref respues) == DialogResult.OK)
            {

            }
            // The comparison is exact and case-sensitive, so "si" or " SI" does nothing.
            if (respues == "SI")
            {
                // aqui se empieza a calcular la cartera de cobranza
                this.Enabled = false;
                DataTable datos = new DataTable();
                DataTable data = new DataTable();
                // Captured once so every invoice in this run is aged against the same instant.
                DateTime fecha2 = System.DateTime.Now;
                DateTime fe1;
                // Kept as strings because they are concatenated straight into SQL; "0" is what
                // lands in every bucket column an invoice does not fall into.
                string h30 = "0";
                string h60 = "0";
                string h90 = "0";
                string mas = "0";
                string m30x = "0";
                string m60x = "0";
                string m90x = "0";
                string masx = "0";
                string fact = "";
                string cliente = "";

                int buscaid;

                // Clearing the user's rows first means the matrix is rebuilt from scratch each
                // time, so paid-off invoices disappear from it.
                milibreria.eliminaregistro("delete cobranza_matriz where usuario='" + milibreria.Usuario + "'");
                // Only type 'F' rows with an outstanding balance (precio2 > pago) are aged;
                // DISTINCT is over all six columns, so the same client and invoice can still come
                // back twice if, for example, pago differs between rows.
                datos =milibreria.readdataset("SELECT DISTINCT nocliente,nombrecliente,nofactura,fechafactura,precio2,pago FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago ","pedidos");

                int row = datos.Rows.Count;
                if (row > 0)
                {
                    
                    for (int i = 0; i < row; i++)
                    {
                        if (milibreria.IsDate(datos.Rows[i]["fechafactura"].ToString()))
                        {
                            fe1 = Convert.ToDateTime(datos.Rows[i]["fechafactura"].ToString());
                            // Days is whole elapsed days, truncated: an invoice 45 days and some
                            // hours old gives 45 and falls in the 31–60 bucket. A same-day or
                            // future-dated invoice gives 0 or less, matches no bucket, and is
                            // still inserted with all buckets at "0".
                            buscaid = fecha2.Subtract(fe1).Days;
                            fact =datos.Rows[i]["nofactura"].ToString();
                            cliente = datos.Rows[i]["nocliente"].ToString();
                            // Reset per invoice so values from the previous row never carry over
                            // into this one.
                            h30 = "0";
                            h60 = "0";
                            h90 = "0";
                            mas = "0";
                            m30x = "0";
                            m60x = "0";
                            m90x = "0";
                            masx = "0";
                            // The four ranges do not overlap: 1–30, 31–60, 61–90 (the >= 61 test
                            // equals > 60 for integers), and over 90. For example, 61 days sets
                            // only h90 and m90x.
                            if (buscaid > 0 && buscaid <= 30)
                            {
                                h30 =buscaid.ToString();
                                // Outstanding balance is precio2 minus pago; for example, 1160 −
                                // 400 stores 760 in m30.
                                m30x = (milibreria.retornanumero(datos.Rows[i]["precio2"].ToString()) - milibreria.retornanumero(datos.Rows[i]["pago"].ToString())).ToString();
                            }
                            if (buscaid > 30 && buscaid <= 60)
                            {
                                h60 =buscaid.ToString();
                                m60x = (milibreria.retornanumero(datos.Rows[i]["precio2"].ToString()) - milibreria.retornanumero(datos.Rows[i]["pago"].ToString())).ToString();
                            }
                            if (buscaid >= 61 && buscaid <= 90)
                            {
                                h90 =buscaid.ToString();
                                m90x = (milibreria.retornanumero(datos.Rows[i]["precio2"].ToString()) - milibreria.retornanumero(datos.Rows[i]["pago"].ToString())).ToString();
                            }
                            if (buscaid > 90)
                            {
                                mas =buscaid.ToString();
                                masx = (milibreria.retornanumero(datos.Rows[i]["precio2"].ToString()) - milibreria.retornanumero(datos.Rows[i]["pago"].ToString())).ToString();
                            }


                               // Checks whether this client/invoice pair was already inserted
                               // earlier in this same run, which only happens for the duplicate
                               // rows DISTINCT can let through.
                               data = milibreria.readdataset("SELECT nocliente FROM cobranza_matriz where usuario='" + milibreria.Usuario + "' and nocliente=" + cliente + " and nofactura=" + fact, "cobranza_matriz");
                            if (data.Rows.Count>0)
                            {
                                // The update rewrites only the day columns; the amount columns
                                // keep the values from the first row inserted for that pair.
                                milibreria.actualiza("update cobranza_matriz set a30=" + h30 + ",a60=" + h60 + ",a90=" + h90 + ",amas=" + mas + " where usuario='" + milibreria.Usuario + "' and nocliente=" + cliente + " and nofactura=" + fact, "cobranza_matriz");
                            }
                            else
                            {
                                // monto stores the full invoice price (precio2), while m30..mmas
                                // hold the unpaid balance in the single matching bucket.
                                milibreria.insertaregistro("insert into cobranza_matriz(nocliente,nofactura,nombrecliente,a30,a60,a90,amas,usuario,monto,m30,m60,m90,mmas) values (" + cliente + "," + fact + ",'" + datos.Rows[i]["nombrecliente"] + "'," + h30 + "," + h60 + "," + h90 + "," + mas + ",'" + milibreria.Usuario + "'," + datos.Rows[i]["precio2"] + "," + m30x + "," + m60x + "," + m90x + "," + masx + ")");
                                // The computed age is written back to pedidos.cedular, but only on
                                // the insert path.
                                milibreria.actualiza("update pedidos set cedular=" + buscaid.ToString() + " where usuario='" + milibreria.Usuario + "' and nofactura='" + fact + "'", "pedidos");
                            }
                                
                            
                        }
                        else
                        {
                            MessageBox.Show("error en la fecha de la factura " + datos.Rows[i]["nofactura"].ToString());
                        }
                    }
                } 
                // Shown even when no invoice qualified.
                MessageBox.Show("Proceso terminado ...");
                this.Enabled = true;

            }

        }

        /// <summary>
        /// Shows the current user's matrix. The header assignments below depend on the column order
        /// of this SELECT, so adding or reordering a selected column means renumbering every index
        /// that follows.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            milibreria.llenargrid(gridcal, "select nocliente,nofactura,nombrecliente,a30,m30,a60,m60,a90,m90,amas,mmas,usuario,monto from cobranza_matriz where usuario='" + milibreria.Usuario + "'");
        
            gridcal.Columns[0].HeaderText = "No. Cliente";
            gridcal.Columns[1].HeaderText = "No. Factura";
            gridcal.Columns[2].HeaderText = "Razon Social";
            // Widened for the customer name column.
            gridcal.Columns[2].Width = 300;
            gridcal.Columns[3].HeaderText = "A 30 Dias";    
            gridcal.Columns[4].HeaderText = "Monto";
            gridcal.Columns[5].HeaderText = "A 60 Dias";
            gridcal.Columns[6].HeaderText = "Monto";
            gridcal.Columns[7].HeaderText = "A 90 Dias";
            gridcal.Columns[8].HeaderText = "Monto";
            gridcal.Columns[9].HeaderText = "MAS 90 Dias";
            gridcal.Columns[10].HeaderText = "Monto";
            gridcal.Columns[11].HeaderText = "USUARIO";
            gridcal.Columns[12].HeaderText = "MONTO";

        }

        /// <summary>
        /// Builds export headers in the same order and count (13) as the columns loaded by
        /// button12, and passes that count along with the grid.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            ArrayList arre = new ArrayList();
            arre.Add("No Cliente");
            arre.Add("No. Factura");
            arre.Add("Razon Social");
            arre.Add("A 30");
            arre.Add("Monto 30");
            arre.Add("A 60");
            arre.Add("Monto 60");
            arre.Add("A 90");
            arre.Add("Monto 90");
            arre.Add("Mas 90");
            arre.Add("Mas 90");
            arre.Add("Usuario");
            arre.Add("Monto");
            ExportarDataGridViewExcel(gridcal, arre, 13);
        }

        private void button10_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Derives the tax included in a gross amount as total minus total/1.16, rounded to two
        /// decimals. For example, 1160 gives 1160 − 1000 = 160. It reruns on every text change.
        /// </summary>
        private void monto_TextChanged(object sender, EventArgs e)
        {
            double tot = milibreria.retornanumero(monto.Text);
            double neto = tot - (milibreria.retornanumero(monto.Text) / 1.16);
            neto = Math.Round(neto, 2);
            iva.Text = neto.ToString();
        }

        private void button14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Records one payment against the invoices listed in gridtodas. It validates the inputs
        /// and resolves the IVA, bank, optional credit-note, and client ledger accounts in that
        /// order, stopping at the first missing one. Only after that does it post the payment, so a
        /// failed lookup writes nothing.
        /// </summary>
        private void metecobranza()
        {
            // se actualiza la informacion de pagos y movitos de pagos en contabilidad y en pedidos
            string tipocta1;
            // contabilidad
            string tipocta2;
            // Holds the tipo read with the uncollected-IVA account; it is later written as tipocta
            // on the credit-note IVA line.
            string oc="";
            string tipocta3 = "";
            // termina contabilidad
            if (milibreria.retornanumero(monto.Text) == 0)
            {
                // The first validation that fails stops the method. Each of these early returns
                // re-enables the form and resets the ocupado2 image so the screen is usable again.
                MessageBox.Show("Cuidado favor de escribir la cantidad pagada ");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            if (!milibreria.IsDate(fecdeposito.Text))
            {
                MessageBox.Show("Cuidado escribir la fecha de deposito");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            if (metodo.Text == "")
            {
                MessageBox.Show("Favor de seleccionar el metodo de pago");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            if (cbobanco.Text == "")
            {
                MessageBox.Show("Favor de seleccionar el banco");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            if (moneda.Text == "")
            {
                MessageBox.Show("Favor de seleccionar el tipo de moneda");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            // The exchange rate must be non-zero; the message asks for 1 when the currency is
            // pesos.
            if (milibreria.retornanumero(tc.Text)==0)
            {
                MessageBox.Show("Favor de capturar el tipo de cambio del dia, si es pesos dejar el valor 1");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }

            string cuentaiva = "";
            string descuentaiva = "";
            string cuentaiva2 = "";
            string descuentaiva2 = "";
            string cuentabancos = "";
            string descuentabancos = "";

            string descuentaclientes = "";
            DataTable data = new DataTable();
            // Lets the UI process pending messages between the database round trips.
            Application.DoEvents();

            // Joins the concept to the chart of accounts on cuenta, with both tables filtered by
            // user, and takes the first match. Both selected cuenta columns are equal through the
            // join.
            data =milibreria.readdataset("select nom_conceptos.concepto,nom_conceptos.cuenta,nom_conceptos.tipo,catalogo.cuenta, catalogo.descripcion  from nom_conceptos, catalogo where nom_conceptos.tipo='Cobranza' and nom_conceptos.concepto = 'IVA TRASLADADO NO COBRADO' and nom_conceptos.cuenta=catalogo.cuenta and  nom_conceptos.usuario='" + milibreria.Usuario + "' and catalogo.usuario='" + milibreria.Usuario + "'","nom_conceptos");

            int row =data.Rows.Count;
            if (row > 0)
            {
                cuentaiva = data.Rows[0]["cuenta"].ToString();
                descuentaiva = data.Rows[0]["descripcion"].ToString();
                // tipo here is nom_conceptos.tipo, which the WHERE clause restricts to 'Cobranza',
                // so oc carries that value rather than the catalog account's type.
                oc = data.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo conceptos que sea para IVA TRASLADADO NO COBRADO");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            data.Dispose();
            Application.DoEvents();

            // Same lookup as above for the collected-IVA concept; its account is credited per
            // invoice in the non-credit-note path.
            data =milibreria.readdataset("select nom_conceptos.concepto,nom_conceptos.cuenta,nom_conceptos.tipo,catalogo.cuenta, catalogo.descripcion  from nom_conceptos, catalogo where nom_conceptos.tipo='Cobranza' and nom_conceptos.concepto = 'Iva Trasladado Cobrado(iva Por Pagar)' and nom_conceptos.cuenta=catalogo.cuenta and  nom_conceptos.usuario='" + milibreria.Usuario + "' and catalogo.usuario='" + milibreria.Usuario + "'","nom_conceptos");
            
              row =data.Rows.Count;
            if (row > 0)
            {
                cuentaiva2 = data.Rows[0]["cuenta"].ToString();
                descuentaiva2 = data.Rows[0]["descripcion"].ToString();
                tipocta3 = data.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo conceptos que sea para Iva Trasladado Cobrado(iva Por Pagar)");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }

            data.Dispose();
            if (cbobanco.Text == null)
            {
                MessageBox.Show("Cuidado selecciona primero la cuenta de banco destino");
                return;
            }

                Application.DoEvents();

            // The bank row matched by the combo text supplies the ledger account to debit and its
            // description, and fills rfcbeneficiario with the bank's rfcbanco.
            data =milibreria.readdataset("select * from banco where cuenta='" + cbobanco.Text.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'","banco");

              row =data.Rows.Count ;
            if (row > 0)
            {
                cuentabancos =data.Rows[0]["ctacontable"].ToString();
                descuentabancos =data.Rows[0]["desccontable"].ToString();
                tipocta1 = "Deudora";
                rfcbeneficiario.Text = data.Rows[0]["rfcbanco"].ToString();

            }
            else
            {
                MessageBox.Show("No hay cuenta definida en BANCOS, favor de especificar la cuenta por cada banco");
                this.Enabled = true;
                ocupado2.Image = Properties.Resources.HAPPY;
                return;
            }
            data.Dispose();
            Application.DoEvents();
            string cuentanc1 = "";
            string descuentanc1 = "";
            string tipocta5 = "";
            // Any reference text containing "NC" (case-sensitive, anywhere in the string) switches
            // the entries to the credit-note accounts. In that case the credit note's uuid
            // replaces uuid.Text.
            if (refer.Text.Contains("NC"))
            {
                // A label still showing "Descripcion" means no credit-note account has been chosen
                // yet.
                if (label39.Text=="Descripcion")
                {
                    MessageBox.Show("Cuidado selecciona la cuenta de NC");
                    return;
                }
                uuid.Text = uuidnc.Text;
                Application.DoEvents();

                // Reads the credit-note account from comboBox8's selected value; it is debited
                // instead of the bank later.
                data =milibreria.readdataset("select * from catalogo where cuenta='" + comboBox8.SelectedValue.ToString() + "' and usuario='" + milibreria.Usuario + "'","catalogo");

                 row =data.Rows.Count;
                if (row > 0)
                {
                    cuentanc1 =data.Rows[0]["cuenta"].ToString();
                    descuentanc1 =data.Rows[0]["descripcion"].ToString();
                    tipocta5 =data.Rows[0]["tipo"].ToString();
                }
                else
                {
                    MessageBox.Show("No hay cuenta definida en el catalogo que sea para NOTA CREDITO, favor de especificar la celda ventas");
                    return;
                }
                data.Dispose();
            }
            string cuentaclientes1 = "";
            Application.DoEvents();
            // The CLIENTES concept supplies the base account from which the per-client subaccount
            // is built below.
            data =milibreria.readdataset("select * from nom_conceptos where tipo='Cobranza' and usuario='" + milibreria.Usuario + "' AND concepto='CLIENTES'","catalogo");

                  if (data.Rows.Count > 0)
            {
                cuentaclientes1 =data.Rows[0]["cuenta"].ToString();
                tipocta2 =data.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para CLIENTES, favor de especificar la celda ventas");
                return;
            }
            // aqui va la asignacion de la cuenta nueva
            data.Dispose();
            // Builds the client subaccount from the first four characters of the base account, a
            // dash, the client number zero-padded to four digits, and the base's characters 9–12.
            // For example, base "1105-0001-000" with client 7 gives "1105-0007-000". Client
            // numbers longer than four characters are looked up unchanged. A base shorter than 13
            // characters makes Substring throw.
            string cuentaclientes2 = nocli.Text;
            if (cuentaclientes2.Length == 1) cuentaclientes2 = cuentaclientes1.Substring(0, 4) + "-000" + cuentaclientes2 + cuentaclientes1.Substring(9, 4);
            if (cuentaclientes2.Length == 2) cuentaclientes2 = cuentaclientes1.Substring(0, 4) + "-00" + cuentaclientes2 + cuentaclientes1.Substring(9, 4);
            if (cuentaclientes2.Length == 3) cuentaclientes2 = cuentaclientes1.Substring(0, 4) + "-0" + cuentaclientes2 + cuentaclientes1.Substring(9, 4);
            if (cuentaclientes2.Length == 4) cuentaclientes2 = cuentaclientes1.Substring(0, 4) + "-" + cuentaclientes2 + cuentaclientes1.Substring(9, 4);
           

            // Stops if the built subaccount does not exist in the user's chart of accounts.
            data = milibreria.readdataset("select * from catalogo where cuenta='" + cuentaclientes2 + "' and usuario='" + milibreria.Usuario + "' ","catalogo");
            if (data.Rows.Count == 0)
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para CLIENTES, favor de especificar la celda ventas:" + cuentaclientes2);
                return;
            }
            else
            {
                descuentaclientes = data.Rows[0]["descripcion"].ToString();
                Application.DoEvents();

                // From here cuentaclientes1, descuentaclientes and tipocta2 hold the client's own
                // subaccount, and that subaccount is the one credited in the ledger entries.
                data =milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' AND cuenta='" + cuentaclientes2 + "'","catalogo");

                if (data.Rows.Count > 0)
                {
                    cuentaclientes1 = data.Rows[0]["cuenta"].ToString();
                    descuentaclientes = data.Rows[0]["descripcion"].ToString();
                    tipocta2 = data.Rows[0]["tipo"].ToString();
                }
                else
                {
                    MessageBox.Show("No hay cuenta definida en el catalogo del cliente, favor de especificar la celda ventas");
                    
                    return;
                }
                data.Dispose();
                string fechax;
                fechax = fecdeposito.Text;
                // Expects dd/MM/yyyy. On failure only the message is shown and nothing is posted;
                // milibreria.fechamex is the date used from here on.
                if (!milibreria.checafechamex(fechax))
                {
                    MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                }
                else
                {
                    fechax = milibreria.fechamex;
                    // aqui inicia el cheque de si la cantidad del deposito es mayor a la del monto pagado
                    if (milibreria.retornanumero(monto.Text) > milibreria.retornanumero(saldo.Text))
                    {
                        string decision = "Cuidado el monto capturado es mayor al saldo es correcto?"+ qfactura.Text;
                        DialogResult boton = MessageBox.Show(decision, "CUIDADO DIFERENCIAS EN EL DEPOSITO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (boton == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Disabled while the records are written; it is re-enabled at the end.
                    this.Enabled = false;
                    bcoemisor.Text = this.bancos.Text;
                    ctabcoemisor.Text = ctadest.Text;
                    string mitabla;
                    string mitabla2;
                    string numaux;
                    string ti, tb, nofactura, importepago, seriefac;
                    // Takes characters 3–4 and 6–9 of the dd/MM/yyyy date, giving MMyyyy. This
                    // period key is passed to creatabla and appended to the per-user table names.
                    ti = fechax.Substring(3, 2) + fechax.Substring(6, 4);
                    mitabla = tablaaux + milibreria.Usuario + ti;
                    milibreria.creatabla(ti);
                    mitabla2 = "auxiliar_" + milibreria.Usuario + ti;
                    ctabeneficiario.Text = cbobanco.Text;
                    Application.DoEvents();
                    // The poliza number returned here ties together every mov_cobros row and
                    // poliza_itemIII line written by this payment.
                    numaux = contadores.generaconsecutivopoliza(milibreria.contador_poliza, "Pago-"+qfactura.Text, fechax, uuid.Text, milibreria.retornanumero(monto.Text), milibreria.retornanumero(monto.Text), "I", 0).ToString();
                    nopoliza.Text = numaux;
                   
                    
                    nofactura = "";
                    importepago = "";
                    seriefac = "";


                    dataregistro.Clear();
                    string ins="";
                    // Stops before the last row, which in a DataGridView that allows adding rows
                    // is the empty new-row placeholder.
                    for (int i = 0; i < gridtodas.Rows.Count - 1; i++)
                    {
                        nofactura = gridtodas.Rows[i].Cells["factura"].Value.ToString();
                        seriefac = gridtodas.Rows[i].Cells["seriefac"].Value.ToString();
                        // checkBox14 selects whether the amount posted to pedidos and mov_cobros
                        // comes from the pago column or the ImportePago column.
                        if (checkBox14.Checked) importepago = gridtodas.Rows[i].Cells["pago"].Value.ToString(); else importepago = gridtodas.Rows[i].Cells["ImportePago"].Value.ToString();
                        // Invoices without a series are matched by number alone; those with one
                        // are matched by number and series.
                        if (seriefac == "")
                        {
                            Application.DoEvents();
                            // Adding to pago lowers precio2 − pago, so a fully paid invoice drops
                            // out of the next aging rebuild.
                            milibreria.actualiza("update pedidos set pago=pago+" + importepago + ",descripus='" + refer.Text.Replace("'", "''") + "',ubicacion='" + moneda.Text + "' where usuario='" + milibreria.Usuario + "' and nofactura=" + nofactura, "pedidos");

                        }
                        else
                        {
                            Application.DoEvents();
                            milibreria.actualiza("update pedidos set pago=pago+" + importepago + ",descripus='" + refer.Text.Replace("'", "''") + "',ubicacion='" + moneda.Text + "' where usuario='" + milibreria.Usuario + "' and nofactura=" + nofactura + " and seriefac='" + gridtodas.Rows[i].Cells["seriefac"].Value.ToString() + "'", "pedidos");
                        }

                        Application.DoEvents();
                        // insertaregistro returns "OK" on success; any other result only shows a
                        // message, and the loop continues with the next invoice.
                        if (milibreria.insertaregistro("insert into mov_cobros(nofactura,fecha,cobro,formapago,referencia,nopoliza,usuario,serie) values(" + nofactura + ",'" + fechax + "'," + importepago + ",'" + metodo.Text + "','" + refer.Text.Replace("'", "''") + "'," + numaux + ",'" + milibreria.Usuario + "','" + seriefac + "')") != "OK")
                        {
                            MessageBox.Show("Cuidado existio un error al grabar el moviento de cobro");
                        }


                    }

                    // Ledger lines are written only when accounting access is exactly "Si";
                    // otherwise only pedidos and mov_cobros change.
                    if (milibreria.accesoacontabilidad == "Si")
                    {
                        DataTable data2 = new DataTable();
                        string uuida2;

                        if (refer.Text.Contains("NC"))
                        {
                            uuid.Text = uuidnc.Text;
                            // For a credit note, the credit-note account is debited with the
                            // amount net of the IVA part; for example, 1160 − 160 gives 1000.
                            double cantidadnc = milibreria.retornanumero(monto.Text) - milibreria.retornanumero(ivapago.Text);
                            Application.DoEvents();
                            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick,nocheque,tc,bancoorigen,bancodestino,uuid,tipocta,monto,metodopago,moneda,cuentadestino,noprov,proveedor,nofactura,rfctv) Values (" + numaux + ",'" + cuentanc1 + "'," + cantidadnc.ToString() + ",0,'" + milibreria.Usuario + "','Ventas " + qfactura.Text + "','" + descuentanc1 + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + eltc.Text + ",'" + this.bancos.SelectedValue.ToString() + "','','" + uuid.Text + "','" + tipocta5 + "'," + milibreria.retornanumero(monto.Text).ToString() + ",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "','" + cbocli.SelectedValue.ToString() + "','" + cbocli.Text + "'," + qfactura.Text + ",'" + cbocli.SelectedValue.ToString() + "')");
                        }
                        else
                        {
                            Application.DoEvents();

                            // For a normal payment, the bank account is debited with the full
                            // amount.
                            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick,nocheque,tc,bancoorigen,bancodestino,uuid,tipocta,monto,metodopago,moneda,cuentadestino,noprov,proveedor,rfctv) Values (" + numaux + ",'" + cuentabancos + "'," + milibreria.retornanumero(monto.Text).ToString() + ",0,'" + milibreria.Usuario + "','Ventas " + qfactura.Text + "','" + descuentabancos + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + eltc.Text + ",'" + this.bancos.SelectedValue.ToString() + "','','" + uuid.Text + "','',"+ milibreria.retornanumero(monto.Text).ToString() +",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "'," + nocli.Text + ",'" + cbocli.Text + "','" + cbocli.SelectedValue.ToString() + "')");
                        }


                        data2 = new DataTable();
                        uuida2 = "";
                        string serieb = "";
                        // Second pass over the same grid rows. It credits the client subaccount
                        // with each row's pago cell and attaches that invoice's uuid from pedidos.
                        for (int i = 0; i < gridtodas.Rows.Count - 1; i++)
                        {
                            nofactura = gridtodas.Rows[i].Cells["factura"].Value.ToString();
                            serieb = gridtodas.Rows[i].Cells["seriefac"].Value.ToString();
                                if (serieb == "") ins = "select * from pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + nofactura; else ins = "select * from pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + nofactura + " and seriefac='" + serieb + "'";
                                    data2 = milibreria.readdataset(ins,"pedidos");

                                if (data2.Rows.Count > 0)
                                {
                                    uuida2 = data2.Rows[0]["uuid"].ToString();
                                    // Both branches use the same exchange rate from eltc; only the
                                    // uuid differs when the invoice is not found.
                                    tb = milibreria.retornanumero(eltc.Text).ToString();
                                }
                                else
                                {
                                    uuida2 = "";
                                    tb = milibreria.retornanumero(eltc.Text).ToString();
                                }

                                Application.DoEvents();
                            milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,uuid,nick,nocheque,tc,bancoorigen,bancodestino,tipocta,monto,metodopago,moneda,cuentadestino,noprov,proveedor,nofactura,serie,rfctv) Values (" + numaux + ",'" + cuentaclientes1 + "',0," + gridtodas.Rows[i].Cells["pago"].Value.ToString() + ",'" + milibreria.Usuario + "','Ventas " + gridtodas.Rows[i].Cells["factura"].Value.ToString() + "','" + descuentaclientes + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + uuida2 + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + tb + ",'" + this.bancos.SelectedValue.ToString() + "','','',"+ milibreria.retornanumero(monto.Text).ToString() +",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "'," + nocli.Text + ",'" + cbocli.Text + "','" + nofactura + "','" + serieb + "','" + cbocli.SelectedValue.ToString() + "')");

                                // Example of how the entries balance for a credit note of 1160
                                // with ivapago 160: debit NC 1000, debit uncollected IVA 160
                                // (first row only), credit client 1160.
                                if (refer.Text.Contains("NC"))
                                {
                                    Application.DoEvents();

                                // Only the first row writes the credit-note IVA line, and it uses
                                // the total ivapago, so it is posted once per payment rather than
                                // once per invoice.
                                if (i == 0)
                                milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick,nocheque,tc,bancoorigen,bancodestino,uuid,tipocta,monto,metodopago,moneda,cuentadestino,rfctv,proveedor,noprov) Values (" + numaux + ",'" + cuentaiva + "'," + milibreria.retornanumero(ivapago.Text).ToString() + ",0,'" + milibreria.Usuario + "','Ventas " + qfactura.Text + "','" + descuentaiva + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + tb + ",'" + this.bancos.SelectedValue.ToString() + "','','" + uuida2 + "','" + oc + "'," + milibreria.retornanumero(monto.Text).ToString() + ",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "','" + cbocli.SelectedValue.ToString() + "','" + cbocli.Text + "','" + nocli.Text + "')");

                            }
                                else
                                {
                                    Application.DoEvents();

                                // For each invoice, pagoiva is debited to uncollected IVA and
                                // credited to collected IVA, moving the tax between them. For
                                // example, pago 1160 with pagoiva 160 gives bank debit 1160,
                                // client credit 1160, and the two 160 IVA lines.
                                milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick,nocheque,tc,bancoorigen,bancodestino,uuid,tipocta,monto,metodopago,moneda,cuentadestino,rfctv,proveedor,nofactura,serie,noprov) Values (" + numaux + ",'" + cuentaiva + "'," + gridtodas.Rows[i].Cells["pagoiva"].Value.ToString() + ",0,'" + milibreria.Usuario + "','Ventas " + qfactura.Text + "','" + descuentaiva + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + tb + ",'" + this.bancos.SelectedValue.ToString() + "','','" + uuida2 + "',''," + milibreria.retornanumero(monto.Text).ToString() + ",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "','" + cbocli.SelectedValue.ToString() + "','" + cbocli.Text + "','" + nofactura + "','" + serieb + "','" + nocli.Text + "')");
                                    Application.DoEvents();

                                milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick,nocheque,tc,bancoorigen,bancodestino,uuid,tipocta,monto,metodopago,moneda,cuentadestino,rfctv,proveedor,nofactura,serie,noprov) Values (" + numaux + ",'" + cuentaiva2 + "',0," + gridtodas.Rows[i].Cells["pagoiva"].Value.ToString() + ",'" + milibreria.Usuario + "','Ventas " + qfactura.Text + "','" + descuentaiva2 + "','" + fechax + "','" + refer.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + refer.Text.Replace("'", "''") + "'," + tb + ",'" + this.bancos.SelectedValue.ToString() + "','','" + uuida2 + "',''," + milibreria.retornanumero(monto.Text).ToString() + ",'" + metodo.Text + "','" + moneda.Text + "','" + ctadest.Text + "','" + cbocli.SelectedValue.ToString() + "','" + cbocli.Text + "','" + nofactura + "','" + serieb + "','" + nocli.Text + "')");

                        }
                    }
                    }

                    // Reached only after all records are written.
                    this.Enabled = true;
                    MessageBox.Show("Informacion almacenada");
                }

                /// Aqui se termino la cobranza

             

            }
        }

        /// <summary>
        /// Passes a description|pattern string in the form a file dialog filter uses, limited to
        /// .jpg files.
        /// </summary>
        private void uploadImagenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            this.arriba("Documentos Graficos|*.jpg");
        }

        private void verImagenToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }
    }
}
