/*
 * Handles customer collections on a form: reversing a recorded deposit, building and storing
 * accounting vouchers (polizas) from a grid, listing invoices by payment state, and exporting the
 * invoice grid. Every query is scoped to milibreria.Usuario. Dates are checked with
 * milibreria.checafechamex, and the handlers then read milibreria.fechamex as the normalized date.
 * The deposit cancellation reads four accounts from catalogo and then writes collection, bank,
 * order and voucher records. Voucher generation depends on dtpolizaarray being shown in gridcompra
 * and totalled by pushgrid or the cell-edit handler. It first checks that those totals balance,
 * then writes pedidos rows from dtitems and poliza_itemiii rows from the grid.
 */
namespace test2
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using rutinamodule1;
    public partial class cobranza : Form
    {
        /// <summary>
        /// Reverses the deposit shown for invoice qfactura. The input checks run in order and stop
        /// at the first one that fails, each with its own message. Next the four catalog accounts
        /// must all exist. Only then are collection, bank and order records changed and, when
        /// accounting access is on, a reversing voucher written.
        /// </summary>
        private void cancelarDepositoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An amount that parses to zero is rejected before any other field is checked.
            if (milibreria.retornanumero(monto.Text) == 0.0)
            {
                MessageBox.Show("Cuidado favor de escribir la cantidad pagada ");
                return;
            }

            if ((!milibreria.IsDate(fecdeposito.Text)))
            {
                MessageBox.Show("Cuidado escribir la fecha de deposito");
                return;
            }

            if ((metodo.Text == ""))
            {
                MessageBox.Show("Favor de seleccionar el metodo de pago");
                return;
            }

            if ((cbobanco.Text == ""))
            {
                MessageBox.Show("Favor de seleccionar el banco");
                return;
            }

            string fechacob;
            fechacob = fecdeposito.Text;
            if (milibreria.checafechamex(fechacob) == false)
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                return;
            }

            // Each catalog lookup fills an account number, its description and its tipo.
            // cta0/tipo2/descuenta2 are for IVA TRASLADADO, cta1/tipo3/descuenta3 for IVA POR
            // PAGAR, cta2/tipobanco/descuentabanco for BANCO and cta3/tipocliente/descuentacliente
            // for CLIENTES.
            string cta0;
            DataTable dt = new DataTable();
            cta0 = "";
            var cta1 = "";
            var cta2 = "";
            var cta3 = "";
            dt = new DataTable();
            var tipo2 = "";
            var descuenta2 = "";
            var tipo3 = "";
            var descuenta3 = "";
            var tipobanco = "";
            var descuentabanco = "";
            var tipocliente = "";
            var descuentacliente = "";
            fechacob = milibreria.fechamex;
            // An amount above the outstanding balance only asks for confirmation. For example,
            // monto 1200 against saldo 1000 shows the prompt; No aborts, Yes continues with the
            // full 1200.
            if (milibreria.retornanumero(monto.Text) > milibreria.retornanumero(saldo.Text))
            {
                var cc = "Cuidado el monto capturado es mayor al saldo es correcto?" + qfactura.Text;
                DialogResult resul;
                resul = MessageBox.Show(cc, "CUIDADO DIFERENCIAS EN EL DEPOSITO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resul == DialogResult.No)
                    return;
            }

            dt = new DataTable();
            // Only the first matching catalog row is used. A missing account returns before any
            // write, so nothing is changed unless all four accounts are defined.
            dt = milibreria.readdataset("select * from catalogo where esventas='IVA TRASLADADO' and usuario='" + milibreria.Usuario + "'", "catalogo");
            var x = dt.Rows.Count;
            if (x > 0)
            {
                cta0 = dt.Rows[0]["cuenta"].ToString();
                tipo2 = dt.Rows[0]["descripcion"].ToString();
                descuenta2 = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA TRASLADADO, favor de especificar la celda ventas");
                return;
            }

            dt.Dispose();
            dt = milibreria.readdataset("select * from catalogo where esventas='IVA POR PAGAR' and usuario='" + milibreria.Usuario + "'", "catalogo");
            x = dt.Rows.Count;
            if (x > 0)
            {
                cta1 = dt.Rows[0]["cuenta"].ToString();
                tipo3 = dt.Rows[0]["descripcion"].ToString();
                descuenta3 = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA POR PAGAR, favor de especificar la celda ventas");
                return;
            }

            dt.Dispose();
            dt = milibreria.readdataset("select * from catalogo where esventas='BANCO' and usuario='" + milibreria.Usuario + "'", "catalogo");
            x = dt.Rows.Count;
            if (x > 0)
            {
                cta2 = dt.Rows[0]["cuenta"].ToString();
                tipobanco = dt.Rows[0]["descripcion"].ToString();
                descuentabanco = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para BANCO, favor de especificar la celda ventas");
                return;
            }

            dt.Dispose();
            dt = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' AND esventas='CLIENTES'", "catalogo");
            if (dt.Rows.Count > 0)
            {
                cta3 = dt.Rows[0]["cuenta"].ToString();
                tipocliente = dt.Rows[0]["descripcion"].ToString();
                descuentacliente = dt.Rows[0]["tipo"].ToString();
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en el catalogo que sea para CLIENTES, favor de especificar la celda ventas");
                return;
            }

            dt.Dispose();
            // The form stays disabled from here until the last line. Every early return above
            // happens before this point, so none of them leaves it disabled.
            Enabled = false;
            // Removes every collection movement this user has for the invoice, not only the one
            // matching the amount typed.
            milibreria.eliminaregistro("delete cobranza_movs where usuario='" + milibreria.Usuario + "' and nofactura=" + qfactura.Text);

            // The bank's saldofin is reduced by the value in debe.Text, not by monto. The bank row
            // is matched on cbobanco.SelectedValue, while the movement row below stores
            // cbobanco.Text.
            milibreria.actualiza("update banco set saldofin=saldofin-" + debe.Text + " where usuario='" + milibreria.Usuario + "' and cuenta='" + cbobanco.SelectedValue + "'", "banco");
            // Sets the invoice's paid amount back to zero outright rather than subtracting the
            // cancelled amount.
            milibreria.actualiza("update pedidos set pago=0 where usuario='" + milibreria.Usuario + "' and nofactura=" + qfactura.Text, "pedidos");
            // The reversal is stored as an income movement ('I') with a negative deposit, so monto
            // 1500 is written as depositos -1500 and pagos 0.
            milibreria.insertaregistro("insert into bancos_movs(nick,nofactura,usuario,fechapago,tipo_i_g,banco,depositos,pagos) values ('" + milibreria.NickUser + "'," + qfactura.Text + ",'" + milibreria.Usuario + "','" + fechacob + "','I','" + cbobanco.Text + "'," + (milibreria.retornanumero(monto.Text) * -1).ToString() + ",0)");
            // Voucher entries are written only when accesoacontabilidad is exactly "Si"; otherwise
            // the cancellation ends after the bank movement.
            if (milibreria.accesoacontabilidad == "Si")
            {
                // insertaregistroconsecutivo returns the new voucher number, which ties every
                // poliza_item below to this header. The header carries monto on both debe and
                // haber because the items balance in pairs.
                var noPoliza = milibreria.insertaregistroconsecutivo("Insert into poliza_header (referencia,fecha,comentario,debe,haber,tipo,usuario) Values ('Cancelacion Pago-" + qfactura.Text + " -" + refer.Text + "','" + fechacob + "','" + uuid.Text + "'," + monto.Text + "," + monto.Text + ",'I','" + milibreria.Usuario + "')");
                // The bank account is credited (haber = monto), which undoes the debit a deposit
                // would have made.
                milibreria.insertaregistro("Insert into poliza_item (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick) Values (" + noPoliza + ",'" + cta2 + "',0," + monto.Text + ",'" + milibreria.Usuario + "','Cancelacion Ventas " + qfactura.Text + "','" + tipobanco + "','" + fechacob + "','" + refer.Text + "','" + milibreria.NickUser + "')");
              
                milibreria.busca_auxiliar(cta2, tipobanco, "Cancelacion Factura: " + qfactura.Text, descuentabanco, true, fechacob, monto.Text, noPoliza, "0", fechacob, "");
                // Characters 0–1 of the normalized date are read as the month and characters 6–9
                // as the four-digit year. getbalanza receives both, so the balance of that period
                // is the one affected.
                var munt = milibreria.retornaentero(fechacob.Substring(0, 2));
                var anio = fechacob.Substring(6, 4);
                milibreria.getbalanza(cta2, munt, 0, milibreria.retornanumero(monto.Text), anio);

                // The customer account is debited by the same monto, so this pair nets to zero:
                // debe monto on CLIENTES against haber monto on BANCO.
                milibreria.insertaregistro("Insert into poliza_item (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick) Values (" + noPoliza + ",'" + cta3 + "'," + monto.Text + ",0,'" + milibreria.Usuario + "','Cancelacion Ventas " + qfactura.Text + "','" + tipocliente + "','" + fechacob + "','" + refer.Text + "','" + milibreria.NickUser + "')");
                milibreria.busca_auxiliar(cta3, tipocliente, "Cancelacion Factura: " + qfactura.Text, descuentacliente, true, fechacob, monto.Text, "0", noPoliza, fechacob, "");
                milibreria.getbalanza(cta3, munt, milibreria.retornanumero(monto.Text), 0, anio);
                // The tax pair is written only when iva is positive. With iva 160, IVA TRASLADADO
                // gets haber 160 and IVA POR PAGAR gets debe 160, two lines that offset so the
                // voucher stays balanced.
                if (milibreria.retornanumero(iva.Text) > 0)
                {
                    milibreria.insertaregistro("Insert into poliza_item (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick) Values (" + noPoliza + ",'" + cta0 + "',0," + iva.Text + ",'" + milibreria.Usuario + "','Cancelacion Ventas " + qfactura.Text + "','" + tipo2 + "','" + fechacob + "','" + refer.Text + "','" + milibreria.NickUser + "')");
                    milibreria.busca_auxiliar(cta0, tipo2, "Cancelacion Factura: " + qfactura.Text, descuenta2, true, fechacob, "0", iva.Text, noPoliza, fechacob, "");
                    milibreria.getbalanza(cta0, munt, 0, milibreria.retornanumero(iva.Text), anio);
                    milibreria.insertaregistro("Insert into poliza_item (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,referencia,nick) Values (" + noPoliza + ",'" + cta1 + "'," + iva.Text + ",0,'" + milibreria.Usuario + "','Cancelacion Ventas " + qfactura.Text + "','" + tipo3 + "','" + fechacob + "','" + refer.Text + "','" + milibreria.NickUser + "')");
                    milibreria.busca_auxiliar(cta1, tipo3, "Cancelacion Factura: " + qfactura.Text, descuenta3, true, fechacob, iva.Text, "0", noPoliza, fechacob, "");
                    milibreria.getbalanza(cta1, munt, milibreria.retornanumero(iva.Text), 0, anio);
                }
            }

            Enabled = true;
        }
        /// <summary>
        /// Appends a blank row to dtpolizaarray, binds it to gridcompra and formats the Debe and
        /// Haber columns. It then sums debe and haber over every grid row except the last and shows
        /// both totals and their difference.
        /// </summary>
        private void pushgrid()
        {
            double Tdebe = 0;
            double Thaber = 0;
            double tdif = 0;
            double debesaldo = 0;
            double habersaldo = 0;
            string ds;
            // The added row supplies only the first two column values; the rest take the table's
            // defaults.
            dtpolizaarray.Rows.Add("", "");
            gridcompra.DataSource = dtpolizaarray;
            // Formatting and header changes apply only when the grid has more than one row. The
            // header code addresses columns by index up to 12, so the bound table must have at
            // least 13 columns.
            if (gridcompra.Rows.Count > 1)
            {
                gridcompra.Columns["Debe"].DefaultCellStyle.Format = "N2";
                gridcompra.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                gridcompra.Columns["Haber"].DefaultCellStyle.Format = "N2";
                gridcompra.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                if (gridcompra.ColumnCount > 1)
                {
                    gridcompra.Columns[2].Width = 200;
                    gridcompra.Columns[10].HeaderText = "No Cliente";
                    gridcompra.Columns[11].HeaderText = "Cliente";
                    gridcompra.Columns[12].HeaderText = "Factura";
                }
            }

            gridcompra.Refresh();
            // The bound runs to Rows.Count - 2, so the final grid row never counts. With 4 rows,
            // indexes 0 to 2 are summed.
            for (int i = 0, loopTo = gridcompra.Rows.Count - 1 - 1; (i <= loopTo); i++)
            {
                Tdebe = (Tdebe + milibreria.retornanumero(gridcompra.Rows[i].Cells["debe"].Value.ToString()));
                Thaber = (Thaber + milibreria.retornanumero(gridcompra.Rows[i].Cells["haber"].Value.ToString()));
                debesaldo = (debesaldo + milibreria.retornanumero(gridcompra.Rows[i].Cells["debe"].Value.ToString()));
                habersaldo = (habersaldo + milibreria.retornanumero(gridcompra.Rows[i].Cells["haber"].Value.ToString()));
            }

            tdif = (Tdebe - Thaber);
            thaber.Text = string.Format("{0:n}", Thaber);
            tdebe.Text = string.Format("{0:n}", Tdebe);
            // For example, debe 1250.5 and haber 1000 give the text "250.50" with the current
            // culture's separators.
            dif.Text = string.Format("{0:n}", (Tdebe - Thaber));
        }
        /// <summary>
        /// Loads the user's capturable accounts that have a non-empty description into two combo
        /// columns. CuentaSel shows cuenta and stores descripcion; Descripcion shows descripcion
        /// and stores cuenta. Picking in either column therefore yields the other field as the cell
        /// value, which gridcompra_CellValueChanged copies into the row. If a query returns no
        /// rows, that column keeps its previous data source.
        /// </summary>
        private void pushcombo()
        {
            var dt = new DataTable();
            dt = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + milibreria.Usuario + "' and capturable='S' and len(descripcion)>0 order by cuenta", "catalogo");
            if (dt.Rows.Count > 0)
            {
                var headerCell = (DataGridViewComboBoxColumn)gridcompra.Columns["CuentaSel"];
                headerCell.DataSource = dt;
                headerCell.DisplayMember = "cuenta";
                headerCell.ValueMember = "descripcion";
            }

            dt.Dispose();
            dt = new DataTable();
            dt = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + milibreria.Usuario + "' and capturable='S'  and len(descripcion)>0  order by descripcion", "catalogo");
            if (dt.Rows.Count > 0)
            {
                var headerCell = (DataGridViewComboBoxColumn)gridcompra.Columns["Descripcion"];
                headerCell.DataSource = dt;
                headerCell.DisplayMember = "descripcion";
                headerCell.ValueMember = "cuenta";
            }
        }
        /// <summary>
        /// Resets the counters, labels and IEPS totals and clears the four working tables. It then
        /// hides the bank and payment fields and loads data through callread with the selected
        /// item. Because dtcancela is cleared first, the cancellation alert afterwards reacts only
        /// to rows added after the reset.
        /// </summary>
        private void altaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leidos.Text = "";
            procesados.Text = "";
            elmodo.Text = "NO";
            iepsdiesel = 0;
            iepsmagna = 0;
            iepspremium = 0;
            dtInvoice.Clear();
            dtcancela.Clear();
            dtitems.Clear();
            dtpolizaarray.Clear();
            bancouno.Visible = false;
            textBox10.Visible = false;
            fpago.Visible = false;
            callread(cbopartidas.Text);
            if (dtcancela.Rows.Count > 0)
            {
                gridcancelados.DataSource = dtcancela;
                gridcancelados.Refresh();
                MessageBox.Show("Existen cancelaciones!!");
            }

            groupBox6.Visible = false; // Admin registros
            groupBox5.Visible = true; // Registros
            verCanceladasToolStripMenuItem.Visible = true;
        }
        /// <summary>
        /// Keeps the row's account cells and the debit/credit totals in step with grid edits.
        /// Header events (row index -1) are ignored.
        /// </summary>
        private void gridcompra_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // For CuentaSel, Value holds the descripcion (the ValueMember) and the edited
                // formatted value holds the cuenta shown. Both are written into the row's other
                // cells and the handler returns, so no totals are recomputed. A null value falls
                // through and matches none of the branches below.
                if (gridcompra.Columns[e.ColumnIndex].Name == "CuentaSel") // seleccion de cuenta
                {
                    var cell = (DataGridViewComboBoxCell)gridcompra.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (cell.Value != null)
                    {
                        var key = cell.Value.ToString();
                        var editValue = cell.EditedFormattedValue.ToString();
                        gridcompra.Rows[e.RowIndex].Cells[5].Value = key;
                        gridcompra.Rows[e.RowIndex].Cells["desccta"].Value = key;
                        gridcompra.Rows[e.RowIndex].Cells[4].Value = editValue;
                        return;
                    }
                }

                // For Descripcion, Value is the account number and FormattedValue the description.
                // The number goes to column 3, which is the column voucher generation checks and
                // stores as cuenta.
                if (gridcompra.Columns[e.ColumnIndex].Name == "Descripcion")
                {
                    var cell = (DataGridViewComboBoxCell)gridcompra.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    var editValue = cell.FormattedValue.ToString();
                    var key = cell.Value.ToString();
                    gridcompra.Rows[e.RowIndex].Cells["desccta"].Value = editValue;
                    gridcompra.Rows[e.RowIndex].Cells[4].Value = editValue;
                    gridcompra.Rows[e.RowIndex].Cells[3].Value = key;
                }
                else if (gridcompra.Columns[e.ColumnIndex].Name == "Debe") // Debe
                {
                    double Thabernew = 0;
                    double Tdebenew = 0;
                    var datos = e.RowIndex;
                    for (int i = 0, loopTo = gridcompra.Rows.Count - 1 - 1; (i <= loopTo); i++)
                    {
                        Tdebenew = (Tdebenew + milibreria.retornanumero(gridcompra.Rows[i].Cells[5].FormattedValue.ToString()));
                        Thabernew = (Thabernew + milibreria.retornanumero(gridcompra.Rows[i].Cells[6].FormattedValue.ToString()));
                    }

                    Tdebenew = System.Math.Round(Tdebenew, 2);
                    Thabernew = System.Math.Round(Thabernew, 2);
                    tdebe.Text = Tdebenew.ToString();
                    thaber.Text = Thabernew.ToString();
                    // The difference is passed to Format already as a string, so the n pattern has
                    // no effect and dif shows the rounded number's plain ToString text.
                    dif.Text = string.Format("{0:n}", System.Math.Round(Tdebenew - Thabernew, 2).ToString());
                    thaber.Text = string.Format("{0:n}", Thabernew);
                    tdebe.Text = string.Format("{0:n}", Tdebenew);
                }
                else if (gridcompra.Columns[e.ColumnIndex].Name == "Haber") // Haber
                {
                    double Thabernew = 0;
                    double Tdebenew = 0;
                    var datos = e.RowIndex;
                    for (int i = 0, loopTo1 = gridcompra.Rows.Count - 1 - 1; (i <= loopTo1); i++)
                    {
                        Tdebenew = (Tdebenew + milibreria.retornanumero(gridcompra.Rows[i].Cells[5].FormattedValue.ToString()));
                        Thabernew = (Thabernew + milibreria.retornanumero(gridcompra.Rows[i].Cells[6].FormattedValue.ToString()));
                    }

                    tdebe.Text = Tdebenew.ToString();
                    thaber.Text = Thabernew.ToString();
                    dif.Text = System.Math.Round(Tdebenew - Thabernew, 2).ToString();
                    dif.Text = string.Format("{0:n}", System.Math.Round(Tdebenew - Thabernew, 2).ToString());
                    thaber.Text = string.Format("{0:n}", Thabernew);
                    tdebe.Text = string.Format("{0:n}", Tdebenew);
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Stores a voucher from gridcompra. It requires accounting access, confirmation, equal
        /// totals, a valid date and a voucher type. Every non-zero row must have a complete
        /// account. It then gets a voucher number, writes a pedidos row for each dtitems row,
        /// writes a poliza_itemiii row for each described grid row and stamps the date on the
        /// counter table.
        /// </summary>
        private void consultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                var cc = MessageBox.Show("Estas seguro de Generar la poliza ?", "CUIDADO GENERACION DE POLiZA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (cc == DialogResult.Yes)
                {
                    // The comparison uses the parsed tdebe/thaber labels, so those labels must
                    // have been refreshed by pushgrid or a Debe/Haber edit.
                    if ((milibreria.retornanumero(tdebe.Text) != milibreria.retornanumero(thaber.Text)))
                    {
                        MessageBox.Show("cuidado la poliza no esta cuadrada verifica ");
                        return;
                    }

                    if ((!milibreria.IsDate(fpoliza.Text)))
                    {
                        MessageBox.Show("Cuidado la fecha es incorrecta ");
                        return;
                    }

                    if ((tipo.Text == ""))
                    {
                        MessageBox.Show("Cuidado selecciona el tipo de poliza");
                        return;
                    }
                    
                    // For CFDI version 3.3 paid with form 02 or 03, the bank, reference and
                    // account fields are all required. For example, form "03" with an empty
                    // referencia stops here.
                    if (tversionxml.Text == "3.3" & (tforma.Text == "03" | tforma.Text == "02"))
                    {
                        if (bancouno.Text.Length == 0 | referencia.Text.Length == 0 |  textBox10.Text.Length == 0)
                        {
                            MessageBox.Show("Cuidado el movimiento fue emitido como cheque o transferencia, se requiere el banco origen y cuenta origen, asi como referencia.");
                            return;
                        }
                    }
                    
                    {
                        int cerrando;
                        Enabled = false;
                        string cboid1 = "";
                        double Importeiva = 0;
                        // Importeiva is debe plus haber, so only rows that carry an amount need an
                        // account; rows with both at zero are skipped.
                        for (int i = 0, loopTo = gridcompra.Rows.Count - 1 - 1; (i <= loopTo); i++)
                        {
                            Importeiva = (milibreria.retornanumero(gridcompra.Rows[i].Cells["debe"].FormattedValue.ToString()) + milibreria.retornanumero(gridcompra.Rows[i].Cells["haber"].FormattedValue.ToString()));
                            cboid1 = gridcompra.Rows[i].Cells["descripcion"].FormattedValue.ToString();
                            if ((Importeiva != 0))
                            {
                                // An account text shorter than 13 characters counts as unassigned.
                                // The form is re-enabled before returning because it was disabled
                                // just above.
                                if (gridcompra.Rows[i].Cells[3].FormattedValue.ToString().Length < 13)
                                {
                                    MessageBox.Show("cuidado hay cuentas no asignadas..");
                                    Enabled = true;
                                    return;
                                }
                            }
                        }

                        menuStrip3.Enabled = false;
                        // For a DD/MM/YYYY text, this takes the month and year (MM then YYYY).
                        // Appending it to the user name gives the per-period name passed to
                        // creatabla.
                        var fechapoliza = fpoliza.Text.Substring(3, 2) + fpoliza.Text.Substring(6, 4);
                        var tperiodo = milibreria.Usuario + fechapoliza;
                        milibreria.creatabla(tperiodo);
                        var fechacob = fpoliza.Text;
                        milibreria.checafechamex(fechacob);
                        fechacob = milibreria.fechamex;
                        var concepto = tipo.Text;
                        // Only the first character of the chosen voucher type is passed on as the
                        // concept code.
                        concepto = concepto.Substring(0, 1);
                        var fechapol = fechacob.Substring(0, 2) + fechacob.Substring(6, 4);
                        // The returned number is the voucher id used in the pedidos rows, every
                        // poliza_itemiii row and the final counter update. The debit and credit
                        // totals come from the labels.
                        var fecpoliza = contadores.generaconsecutivopoliza(milibreria.contador_poliza, referencia.Text, fechacob, comentario.Text, milibreria.retornanumero(tdebe.Text), milibreria.retornanumero(thaber.Text), concepto, 0).ToString();
                        double vaifac = 0;
                        // vaifac is assigned only for version 3.2. It takes the item's
                        // TotalFactura when MetododePago matches one of the listed cash or card
                        // terms and 0 otherwise. For any other version it stays at its initial 0,
                        // so pago is stored as 0.
                        for (int i = 0, loopTo6 = dtitems.Rows.Count - 1; (i <= loopTo6); i++)
                        {
                            if (tversionxml.Text == "3.2")
                            {
                                if (MetododePago.ToUpper().Contains("EFECTIVO") || MetododePago.ToUpper() == "01" || MetododePago.Contains("04") || MetododePago.Contains("28") || MetododePago.ToUpper().Contains("CREDITO") || MetododePago.ToUpper().Contains("DEBITO"))
                                {
                                    vaifac = milibreria.retornanumero(dtitems.Rows[i]["TotalFactura"].ToString());
                                }
                                else
                                    vaifac = 0;
                            }
                            {
                                var pfecha = dtitems.Rows[i]["fechafactura"].ToString();
                                // The invoice date is parsed with the current culture and
                                // rewritten as MM/dd/yyyy. Because fechacob is overwritten on each
                                // pass, after the loop it holds the last item's date, and that
                                // date is used for the items and the counter update below. If
                                // dtitems is empty it keeps the fechamex value.
                                string esfecha = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(pfecha));
                                fechacob = esfecha;
                                Application.DoEvents();
                                // Every row uses Fdescripcion[0] as its description and the first
                                // TasaOCuota in Module1.dttraslado as its iva. Any result other
                                // than "OK" re-enables the form, reports and stops before any
                                // voucher item is written.
                                if (milibreria.insertaregistro("Insert into pedidos(fechaalta,descripcion,precio1,precio2,iva,fechaultmov,tipo,nick,cantidad,nopedido,nocliente,nombrecliente,nofactura,fechafactura,qserie,uuid,moneda,isr,usuario,paridad,nopoliza,seriefac,pago,version,rfc,codigo,formapago,metodopago) values('" + esfecha + "','" + Fdescripcion[0] + "'," + dtitems.Rows[i]["valorunitario"] + "," + dtitems.Rows[i]["TotalFactura"] + "," + Module1.dttraslado.Rows[0]["TasaOCuota"] + ",'" + esfecha + "','F','" + milibreria.NickUser + "'," + dtitems.Rows[i]["cantidad"] + "," + dtitems.Rows[i]["factura"] + "," + dtitems.Rows[i]["noprov"] + ",'" + dtitems.Rows[i]["nombre"].ToString().Replace("'", "") + "'," + dtitems.Rows[i]["factura"] + ",'" + fechacob + "','" + dtitems.Rows[i]["serie"] + "','" + dtitems.Rows[i]["uuid"] + "','" + dtitems.Rows[i]["moneda"] + "',0,'" + milibreria.Usuario + "'," + dtitems.Rows[i]["paridad"] + "," + fecpoliza + ",'" + dtitems.Rows[i]["serie"] + "'," + vaifac + ",'" + tversionxml.Text + "','" + dtitems.Rows[i]["rfc"] + "','" + dtitems.Rows[i]["ClaveProdServ"] + "','" + dtitems.Rows[i]["formapago"] + "','" + dtitems.Rows[i]["metodopago"] + "')") != "OK")
                                {
                                    Enabled = true;
                                    MessageBox.Show("Cuidado existio un problema al almacenar ");
                                    return;
                                }
                            }
                        }

                        newpoliza.Text = fecpoliza;
                        var dt = new DataTable();
                        string ncta;
                        string tcta;
                        archivo.Text = "Contador 0 de " + gridcompra.Rows.Count.ToString();
                        int consecutivo3 = 0;
                        // Rows with an empty desccta are skipped. Each stored item gets the grid
                        // row index as its id, so ids can have gaps.
                        for (int i = 0, loopTo7 = gridcompra.Rows.Count - 1 - 1; (i <= loopTo7); i++)
                        {
                            archivo.Text = "Contador " + i.ToString() + " de " + gridcompra.Rows.Count.ToString();
                            archivo.Refresh();
                            cboid1 = gridcompra.Rows[i].Cells["desccta"].FormattedValue.ToString();
                            if ((cboid1 != ""))
                            {
                                consecutivo3 = i;
                                var debesaldo = milibreria.retornanumero(gridcompra.Rows[i].Cells["debe"].Value.ToString()).ToString();
                                var habersaldo = milibreria.retornanumero(gridcompra.Rows[i].Cells["haber"].Value.ToString()).ToString();
                                string proveedor;
                                string cuenta;
                                string descrip;
                                string ps1;
                                string ps2 = "";
                                string ps3 = "";
                                string pag1 = "";
                                ps1 = fpago.Text;
                                milibreria.checafechamex(ps1);
                                ps1 = milibreria.fechamex;
                                // With forma 99 pag1 stays empty. Otherwise it is the invoice
                                // total, and forms 02 and 03 also take the reference from
                                // textBox10 and the operation bank from bancouno.
                                if (tforma.Text != "99") // Cuando es en parcialidades la forma de pago esta en 99, lo que se pago por cada forma de pago se registra en 
                                    // los complementos de pago
                                    pag1 = TotalFactura.ToString();
                                if (tforma.Text == "02" | tforma.Text == "03")
                                {
                                    ps2 = textBox10.Text; // Ref
                                    ps3 = bancouno.Text; // Ope
                                    pag1 = TotalFactura.ToString();
                                }

                                // A failed item insert only re-enables the form; the loop carries
                                // on with the next row and the success message still appears.
                                if (milibreria.insertaregistro("insert into poliza_itemiii(nopoliza,cuenta,debe,haber,descripcion,desccta,referencia,fecha,id,usuario,nick,tipocta,uuid,nofactura,noprov,proveedor,serie,vercfdi,pago,moneda,paridad,fechapago,bancoorigen,cuentadestino,rfctv)values (" + fecpoliza + ",'" + gridcompra.Rows[i].Cells[3].FormattedValue.ToString() + "'," + debesaldo + "," + habersaldo + ",'" + comentario.Text + "','" + gridcompra.Rows[i].Cells["desccta"].Value?.ToString() + "','" + referencia.Text + "','" + fechacob + "'," + consecutivo3.ToString() + ",'" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + gridcompra.Rows[i].Cells["TipoCuenta"].Value?.ToString() + "','" + gridcompra.Rows[i].Cells["uuid"].Value?.ToString() + "','" + gridcompra.Rows[i].Cells["factura"].Value?.ToString() + "'," + gridcompra.Rows[i].Cells["noprov"].Value?.ToString() + ",'" + gridcompra.Rows[i].Cells["proveedor"].Value?.ToString() + "','" + gridcompra.Rows[i].Cells["serie"].Value?.ToString() + "','" + gridcompra.Rows[i].Cells["vercfdi"].Value?.ToString() + "'," + milibreria.retornanumero(pag1).ToString() + ",'" + gridcompra.Rows[i].Cells["moneda"].Value?.ToString() + "'," + gridcompra.Rows[i].Cells["paridad"].Value?.ToString() + ",'" + ps1 + "','" + ps3 + "','" + ps2 + "','" + ReceptorRfc + "')") != "OK")
                                {
                                    Enabled = true;
                                }

                                proveedor = gridcompra.Rows[i].Cells[10].FormattedValue.ToString();
                                cuenta = gridcompra.Rows[i].Cells[3].FormattedValue.ToString();
                                descrip = gridcompra.Rows[i].Cells["desccta"].FormattedValue.ToString();
                                {
                                    // Descriptions longer than 50 characters are cut to their
                                    // first 49, so a 60-character text keeps 49.
                                    if (descrip.Length > 50)
                                        descrip = descrip.Substring(0, 49);
                                    // fechacob is MM/dd/yyyy at this point, so characters 0–1 are
                                    // the month and 6–9 the year.
                                    cerrando = milibreria.retornaentero(fechacob.Substring(0, 2));
                                    string ejercicio = fechacob.Substring(6, 4);
                                    dt.Dispose();
                                }

                            }
                        }

                        // The counter table named by milibreria.contador_poliza gets this
                        // voucher's date, which is the last item's invoice date when dtitems had
                        // rows.
                        milibreria.actualiza("update " + milibreria.contador_poliza + " set fecha='" + fechacob + "' where nopoliza=" + fecpoliza, "");
                        Enabled = true;
                        // After a stored voucher this menu item is disabled, so the same grid
                        // cannot be posted again from here.
                        consultaToolStripMenuItem.Enabled = false;
                        menuStrip3.Enabled = true;
                        MessageBox.Show("poliza almacenada ...");
                    }
                }

                // Also reached when the confirmation is answered No, which restores the form and
                // menu.
                Enabled = true;
                menuStrip3.Enabled = true;
            }
            else
                MessageBox.Show("No tienes permisos para esta opcion...");
        }
        /// <summary>
        /// Fills gridcobra with the user's invoices: all of them when checkBox1 is checked, or only
        /// those with precio2 above pago. It then totals invoice amounts and payments into the
        /// labels.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            string reticado = "";
            if (checkBox1.Checked == true)
                reticado = "SI";
            else
                reticado = "NO";
            if (reticado == "SI")
            {
                milibreria.llenargrid(gridcobra, "SELECT DISTINCT nocliente,nombrecliente,nofactura,fechafactura,precio2,pago,tipo,uuid,timbrado FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F'");
            }
            else
            {
                milibreria.llenargrid(gridcobra, "SELECT DISTINCT nocliente,nombrecliente,nofactura,fechafactura,precio2,pago,tipo,uuid,timbrado FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago");
            }

            var elestado = "";
            if (comboBox1.Text == "Facturado")
                elestado = "F";
            if (comboBox1.Text == "Pendiente" | comboBox1.Text == "")
                elestado = "P";
            if (comboBox1.Text == "Cancelado")
                elestado = "B";
            var dfec1 = fecini.Text;
            // Swaps the first two date fields, turning text "AA/BB/CCCC" into "BB/AA/CCCC".
            var parafec1 = dfec1.Substring(3, 2) + "/" + dfec1.Substring(0, 2) + "/" + dfec1.Substring(6, 4);
            dfec1 = parafec1;
            var dfec2 = fecfin.Text;
            parafec1 = dfec2.Substring(3, 2) + "/" + dfec2.Substring(0, 2) + "/" + dfec2.Substring(6, 4);
            dfec2 = parafec1;

            var tabla1 = new DataTable();
            // The totals are computed over tabla1. When checked it holds only invoices with an
            // outstanding balance; when unchecked it holds all invoices.
            if (reticado == "SI")
            {
                tabla1 = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago", "pedidos");
            }
            else
            {
                tabla1 = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' ", "pedidos");
            }

            var row1 = tabla1.Rows.Count;
            double cuenta1 = 0;
            double cuenta2 = 0;
            if (row1 > 0)
            {
                // For example, rows with precio2 1000 and 500 and pago 400 and 0 give ltot 1500
                // and pagados 400.
                for (int i = 0, loopTo = row1 - 1; i <= loopTo; i++)
                {
                    cuenta1 = cuenta1 + milibreria.retornanumero(tabla1.Rows[i]["precio2"].ToString());
                    cuenta2 = cuenta2 + milibreria.retornanumero(tabla1.Rows[i]["pago"].ToString());
                }

                ltot.Text = cuenta1.ToString();
                pagados.Text = cuenta2.ToString();
            }

            // Gtot is set even with no rows, showing 0, while ltot and pagados keep their earlier
            // values in that case.
            Gtot.Text = cuenta1.ToString();
            Enabled = true;
        }
        /// <summary>
        /// Lists invoices where pago exceeds precio2, that is, payments above the invoice amount.
        /// The form is disabled while the grid loads.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            Enabled = false;
            milibreria.llenargrid(gridcobra, "SELECT DISTINCT nocliente,nombrecliente,nofactura,fechafactura,precio2,pago,tipo,uuid,timbrado FROM pedidos where usuario='" + milibreria.Usuario + "' and pago>precio2");
            Enabled = true;
        }
        /// <summary>
        /// Exports gridcobra with nine headers, one for each column selected by the listing
        /// queries, in the same order.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            var titulos = new ArrayList();
            titulos.Add("No.");
            titulos.Add("Cliente");
            titulos.Add("Factura");
            titulos.Add("Fecha");
            titulos.Add("Monto");
            titulos.Add("Pago");
            titulos.Add("Modo");
            titulos.Add("UUID");
            titulos.Add("Timbrado");
            ExportarDataGridViewExcel(gridcobra, titulos, 9);
        }
        private void cancelarDepositosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fills cbocli with each distinct RFC and customer name from the user's orders, keeping
        /// only RFCs longer than 10 characters and sorting by name. desactiva and activa bracket
        /// the load.
        /// </summary>
        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            desactiva();
            milibreria.llenacombo(cbocli, "select distinct rfc,nombrecliente from pedidos where usuario='" + milibreria.Usuario + "' and len(rfc)>10 order by nombrecliente", "pedidos", "rfc", "nombrecliente", 2);
            activa();
        }
        private void toolStripMenuItem3_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Same export as toolStripMenuItem4_Click: nine headers matching gridcobra's columns.
        /// </summary>
        private void toolStripMenuItem4_Click_1(object sender, EventArgs e)
        {
            var titulos = new ArrayList();
            titulos.Add("No.");
            titulos.Add("Cliente");
            titulos.Add("Factura");
            titulos.Add("Fecha");
            titulos.Add("Monto");
            titulos.Add("Pago");
            titulos.Add("Modo");
            titulos.Add("UUID");
            titulos.Add("Timbrado");
            ExportarDataGridViewExcel(gridcobra, titulos, 9);
        }
    }
}
