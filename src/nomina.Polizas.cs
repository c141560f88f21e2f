/*
 * Builds a payroll accounting entry and posts it to the ledger tables. The generate menu handler
 * resets this user's totals in nom_conceptos. It adds each employee's exception amounts, subsidy,
 * ISR, IMSS and wages into those totals through pushrefresh. It then writes concept lines, one
 * wage line per employee and an ACREEDORES DIVERSOS credit line into poliza_item_temp and shows
 * them in dataGridView1. The grid's cell handler keeps the account columns in step and recomputes
 * the debit and credit totals shown in tdebe, thaber and dif. The save handler checks those totals
 * and then writes every grid row to poliza_item_temp, poliza_itemIII, the auxiliary ledger and the
 * balance.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace test2
{
    public partial class nomina : Form

    {
        /// <summary>
        /// Handles clicks in the entry grid. Clicking an account combo fills the paired account and
        /// description cells, and clicking a Debe or Haber cell refreshes the totals labels.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a row or column header report an index of -1, so this guard keeps them
            // away from the Rows and Columns indexers.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // When the account number combo is clicked, its underlying Value goes into column
                // 5 and into "desccta", and its displayed text goes into column 4. Picking by
                // number therefore fills both the number and the description cells.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "NumCuenta")
                {
                    DataGridViewComboBoxCell cb = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                    if (cb != null && cb.Value != null)
                    {
                        string selectedvalue = cb.Value.ToString();
                        string txt = cb.EditedFormattedValue.ToString();
                        dataGridView1.Rows[e.RowIndex].Cells[5].Value = selectedvalue;
                        dataGridView1.Rows[e.RowIndex].Cells["desccta"].Value = selectedvalue;
                        dataGridView1.Rows[e.RowIndex].Cells[4].Value = txt;
                    }
                }
                // Works like the branch above with the roles swapped: the combo's formatted text
                // goes into "desccta" and column 5, and its Value goes into column 4.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Descripcion")
                {
                    DataGridViewComboBoxCell cb = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                    if (cb.Value != null)
                    {
                        string txt = cb.FormattedValue.ToString();
                        string selectedvalue = cb.Value.ToString();
                        dataGridView1.Rows[e.RowIndex].Cells["desccta"].Value = txt;
                        dataGridView1.Rows[e.RowIndex].Cells[5].Value = txt;
                        dataGridView1.Rows[e.RowIndex].Cells[4].Value = selectedvalue;
                    }
                }
                // Clicking a Debe cell recomputes the totals from the grid and does not touch the
                // clicked cell. Column 6 is treated as debit and column 7 as credit.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Debe")
                {
                    double t1 = 0, t2 = 0;
                    int i = e.RowIndex;
                    // The loop stops before the final grid row. In a grid that allows adding rows,
                    // that row is the empty new-row placeholder.
                    for (int v = 0; v < dataGridView1.Rows.Count - 1; v++)
                    {
                        // Each formatted cell text is turned into a number by
                        // milibreria.retornanumero and added up. For example, debits 100.50 and 20
                        // give t1 = 120.5, and with credits totalling 120.5 the difference is 0.
                        t1 += milibreria.retornanumero(dataGridView1.Rows[v].Cells[6].FormattedValue.ToString());
                        t2 += milibreria.retornanumero(dataGridView1.Rows[v].Cells[7].FormattedValue.ToString());
                    }
                    t1 = Math.Round(t1, 2);
                    t2 = Math.Round(t2, 2);
                    tdebe.Text = t1.ToString();
                    thaber.Text = t2.ToString();
                    // dif shows the rounded difference as its plain ToString text. The two totals
                    // are then rewritten with the "n" format, which uses the current culture's
                    // group separators and two decimals.
                    dif.Text = String.Format("{0:n}", Math.Round(t1 - t2, 2).ToString());
                    thaber.Text = String.Format("{0:n}", t2);
                    tdebe.Text = String.Format("{0:n}", t1);

                }
                // Same recomputation for clicks on a Haber cell. Here the sums are not rounded
                // before display, but the "n" format still shows two decimals.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Haber")
                {
                    double t1 = 0, t2 = 0;
                    int i = e.RowIndex;
                    for (int v = 0; v < dataGridView1.Rows.Count - 1; v++)
                    {
                        t1 += milibreria.retornanumero(dataGridView1.Rows[v].Cells[6].FormattedValue.ToString());
                        t2 += milibreria.retornanumero(dataGridView1.Rows[v].Cells[7].FormattedValue.ToString());
                    }
                    tdebe.Text = t1.ToString();
                    thaber.Text = t2.ToString();
                    dif.Text = Math.Round(t1 - t2, 2).ToString();
                    dif.Text = String.Format("{0:n}", Math.Round(t1 - t2, 2).ToString());
                    thaber.Text = String.Format("{0:n}", t2);
                    tdebe.Text = String.Format("{0:n}", t1);
                }
            }
        }
        /// <summary>
        /// Adds the absolute value of an amount, rounded to two decimals, into the monto of one
        /// concept for the current user and sets xcalc to 'S'. Only flagged concepts are picked up
        /// when the entry lines are built. For example, exep1 "-150.456" adds 150.46. When the
        /// concept does not exist and chequear is true, a warning is shown; otherwise the missing
        /// concept is ignored silently.
        /// </summary>
        void pushrefresh(string exep1, string vexcep,bool chequear)
        {
            DataTable dsx = new DataTable();
            // The concept name is passed through textosql before it is placed inside the SQL text.
            dsx = milibreria.readdataset("select * from nom_conceptos where usuario='" + milibreria.Usuario + "'  and concepto='" + textosql(vexcep) + "'", "nom_conceptos");
            if (dsx.Rows.Count > 0)
            {
                double ex1;
                if (milibreria.retornanumero(exep1) < 0) ex1 = Math.Round(milibreria.retornanumero(exep1) * -1, 2);
                else
                    ex1 = Math.Round(milibreria.retornanumero(exep1), 2);
                // A concept named INCAPACIDAD is found but never added to or flagged. It keeps the
                // xcalc='N' set by the reset in the generate handler, so it stays out of the
                // entry.
                if (vexcep!="INCAPACIDAD")
                milibreria.actualiza("update nom_conceptos set monto=monto+" + ex1.ToString() + ",xcalc='S' where usuario='" + milibreria.Usuario + "' and concepto='" + textosql(vexcep) + "'", "nom_conceptos");
            }
            else 
                if (chequear) MessageBox.Show("cuidado el concepto no fue localizado " +vexcep);


        }

        /// <summary>
        /// Generates the payroll entry for the period in perinical. It first accumulates concept
        /// totals, then builds the lines in poliza_item_temp and loads them into the grid, and
        /// finally enables saving.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int id = 0;
            // Without accounting access this handler does nothing and shows no message.
            if (milibreria.accesoacontabilidad == "Si")
            {
                DialogResult result1 = MessageBox.Show("Estas seguro de Generar la poliza?, no debe haber nadie creando polizas ni en compras y ventas", "CUIDADO GENERACION DE POLiZA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.Yes)
                {
                    string numemeployees = "";
                    Boolean exists = false;
                    double sumsub = 0;
                    // The menu and tabs are disabled while the entry is built. They are turned
                    // back on at the end, along with the busy image.
                    menuStrip1.Enabled = false;
                    tabControl1.Enabled = false;
                    int countempleado = 0;
                    ocupado.Image = test2.Properties.Resources.loader_white;
                    ocupado.Refresh();
                    // Every concept of this user is zeroed and unflagged first. This way only the
                    // concepts touched in this run reach the entry, and amounts from earlier runs
                    // do not add up.
                    milibreria.actualiza("update nom_conceptos set monto=0,xcalc='N' where usuario='" + milibreria.Usuario + "'", "");
                    numemeployees = perinical.Text;
                    string fechaini = numemeployees;
                    // checafechamex converts the period start text and leaves the result in
                    // milibreria.fechamex. That converted form is what the fecha_ini comparisons
                    // use.
                    milibreria.checafechamex(fechaini);
                    fechaini = milibreria.fechamex;
                    DataTable dsb = new DataTable();
                    // Only history rows of this period that carry a uuid are used.
                    dsb = milibreria.readdataset("select * from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + textosql(fechaini) + "' and uuid is not null", "nom_empleados_historia");

                    double depvaca = 0;
                    double primvaca = 0;
                    double sumagravado = 0;
                
                    // For each employee, the six exception slots (excepNnom with amount excepNnum)
                    // are pushed, except those named FALTAS. Subsidy, ISR, IMSS and wages are
                    // pushed after them.
                    for (int b = 0; b < dsb.Rows.Count; b++)
                    {
                        string exep1 = dsb.Rows[b]["excep1nom"].ToString();
                        string excep1num = dsb.Rows[b]["excep1num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1,false);
                        exep1 = dsb.Rows[b]["excep2nom"].ToString();
                        excep1num = dsb.Rows[b]["excep2num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1,false);
                        exep1 = dsb.Rows[b]["excep3nom"].ToString();
                        excep1num = dsb.Rows[b]["excep3num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1,false);
                        exep1 = dsb.Rows[b]["excep4nom"].ToString();
                        excep1num = dsb.Rows[b]["excep4num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1,false);
                        exep1 = dsb.Rows[b]["excep5nom"].ToString();
                        excep1num = dsb.Rows[b]["excep5num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1, false);
                        exep1 = dsb.Rows[b]["excep6nom"].ToString();
                        excep1num = dsb.Rows[b]["excep6num"].ToString();
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1, false);
                        // The employee's subsidy is csubempleo minus isrcalculado. For example,
                        // 300 and 250 give 50, which is pushed and also added to sumagravado. A
                        // zero or negative result pushes "0.00" instead. That still flags the
                        // concept with xcalc='S' but leaves its amount unchanged.
                        sumsub = Math.Round(milibreria.retornanumero(dsb.Rows[b]["csubempleo"].ToString()) - milibreria.retornanumero(dsb.Rows[b]["isrcalculado"].ToString()), 2);
                        exep1 = "Subsidio para el empleo";
                        if (sumsub > 0)
                        {
                            excep1num = sumsub.ToString();
                            sumagravado += sumsub;
                        }
                        else
                            excep1num = "0.00";
                        if (exep1 != "FALTAS") pushrefresh(excep1num, exep1, false);
                        exep1 = "ISR";
                        excep1num = Math.Round(milibreria.retornanumero(dsb.Rows[b]["cisr"].ToString()), 2).ToString();
                        pushrefresh(excep1num, exep1, false);
                        exep1 = "IMSS";
                        excep1num = Math.Round(milibreria.retornanumero(dsb.Rows[b]["cimss"].ToString()), 2).ToString();
                        // countempleado counts the processed history rows. It is shown in
                        // referencia once the entry is built.
                        countempleado++;
                        pushrefresh(excep1num, exep1, false);
                        exep1 = "Sueldos, Salarios Rayas y Jornales";
                        excep1num = Math.Round(milibreria.retornanumero(dsb.Rows[b]["sdn"].ToString()), 2).ToString();
                        // Only the wages concept is pushed with chequear set, so it is the only
                        // missing concept that raises a warning.
                        pushrefresh(excep1num, exep1, true);

                    }
                    dsb.Dispose();
                    dsb = new DataTable();
                    // Reloads the NOMINA concepts flagged during the loop above. These become the
                    // concept lines of the entry.
                    dsb = milibreria.readdataset("select * from nom_conceptos where usuario='" + milibreria.Usuario + "' and tipo='NOMINA' and xcalc='S'", "nom_conceptos");
                    // The user's temporary entry lines are deleted so the entry is rebuilt from
                    // scratch.
                    milibreria.eliminaregistro("delete poliza_item_temp where usuario='" + milibreria.Usuario + "'");
                    int y = 0;
                    double d = 0, h = 0;

                    string nomfile1 = "c:\\galbelix\\errorsincuentas.csv";
                    // The report file is deleted and then opened in append mode, so each run
                    // starts a fresh report. It receives the num_empleado of each employee with no
                    // row in nom_empleado_cuenta.
                    if (System.IO.File.Exists(nomfile1))
                    {
                        System.IO.File.Delete(nomfile1);
                    }
                    
                    //	0	 id, 1 cuenta	 2 desccta, 3 debe, 4 haber, 5 usuario= y 6 tipocta
                        System.IO.StreamWriter file1 = new System.IO.StreamWriter(nomfile1, true);
                        file1.WriteLine("Reporte de empleados que no tienen cuenta contable");
                    string referencia1;
                    int zz;
                    if (dsb.Rows.Count > 0)
                    {
                        numemeployees = perinical.Text;
                        for (zz = 0; zz < dsb.Rows.Count; zz++)
                        {
                            // Concept lines store referencia cut to its first 84 characters. The
                            // per-employee lines below use the full text.
                            if (referencia.Text.Length > 84)
                            {
                                referencia1 = referencia.Text.Substring(0, 84);
                            }
                            else
                                referencia1 = referencia.Text;
                            // The wages and AGUINALDO concepts get no concept line. Wages are
                            // entered later as one debit line per employee.
                            if (dsb.Rows[zz]["concepto"].ToString() != "Sueldos, Salarios Rayas y Jornales" && dsb.Rows[zz]["concepto"].ToString().ToUpper() != "AGUINALDO")
                            {
                                // The line id is the concept's position plus one. Concepts that
                                // are skipped leave gaps in the ids.
                                id = zz + 1;
                                // A concept whose origen is Deudor or Deudora goes to the debit
                                // side; any other origen puts the amount on the credit side.
                                if (dsb.Rows[zz]["origen"].ToString() == "Deudor" || dsb.Rows[zz]["origen"].ToString() == "Deudora")
                                {
                                    d = Math.Round(milibreria.retornanumero(dsb.Rows[zz]["monto"].ToString()), 2);
                                    h = 0;
                                }
                                else
                                {
                                    d = 0;
                                    h = Math.Round(milibreria.retornanumero(dsb.Rows[zz]["monto"].ToString()), 2);
                                }
                                if (milibreria.insertaregistro("insert into poliza_item_temp(id,cuenta,desccta,debe,haber,usuario,tipocta,referencia) values (" + id.ToString() + ",'" + textosql(dsb.Rows[zz]["cuenta"].ToString()) + "','" + textosql(dsb.Rows[zz]["concepto"].ToString()) + "'," + d.ToString() + "," + h.ToString() + ",'" + milibreria.Usuario + "','" + textosql(dsb.Rows[zz]["tipo"].ToString()) + "','" + textosql(referencia1) + "')") != "OK")
                                    MessageBox.Show("cuidado no se almaceno un sueldo ");
                            }
                        }
                        // Employee line ids continue after the last concept id, plus 2. If every
                        // concept was skipped, id is still 0.
                        y = id;
                        string uu, dp, am, desc, uui, exx1;

                        DataTable empleado = new DataTable();
                        DataTable empleadocta = new DataTable();

                        empleado = milibreria.readdataset("select * from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + textosql(fechaini) + "' and uuid is not null", "nom_empleados_historia");
                        y = y + 2;
                        double netoapagar = 0;
                        double saldo, vt_acreedoresdiversos;
                        if (empleado.Rows.Count > 0)
                        {
                            for (int i = 0; i < empleado.Rows.Count; i++)
                            {
                                // y grows by the loop index each pass. Starting at 7, the ids come
                                // out 7, 8, 10, 13 and so on, so they keep increasing and never
                                // repeat.
                                y = y + i;
                                dp = empleado.Rows[i]["sdn"].ToString();
                                netoapagar = Math.Round(milibreria.retornanumero(empleado.Rows[i]["sneto"].ToString()), 2) + netoapagar;
                                uu = empleado.Rows[i]["uuid"].ToString();
                                uui = empleado.Rows[i]["num_empleado"].ToString();
                                exx1 = empleado.Rows[i]["excep1nom"].ToString();

                                // The employee's account comes from nom_empleado_cuenta. When none
                                // exists, the employee number goes to the report file and the line
                                // is labelled "No existe".
                                empleadocta = milibreria.readdataset("select * from nom_empleado_cuenta where usuario='" + milibreria.Usuario + "' and num_empleado='" + textosql(uui) + "'", "nom_empleado_cuenta");
                                if (empleadocta.Rows.Count == 0)
                                {
                                    file1.WriteLine(uui);
                                    am = "No existe";
                                    desc = "No existe";
                                }
                                else
                                {
                                    am = empleadocta.Rows[0]["cuenta"].ToString();
                                    desc = empleadocta.Rows[0]["descripcion"].ToString();

                                }
                                // An employee whose first exception slot is AGUINALDO is booked to
                                // the account of the AGUINALDO concept instead. If that concept is
                                // missing, a warning is shown and the account and description are
                                // left empty.
                                if (exx1.ToUpper()=="AGUINALDO")
                                {
                                        dsb = milibreria.readdataset("select * from nom_conceptos where usuario='"+milibreria.Usuario +"' and tipo='NOMINA' and concepto='AGUINALDO'", "nom_conceptos");
                                    if (dsb.Rows.Count == 0) { MessageBox.Show("Cuidado el concepto de AGUINALDO no se encuentra en la relacion de conceptos del catalogo!");
                                        am = "";
                                        desc = "";
                                    }
                                        else
                                    {
                                        am = dsb.Rows[0]["cuenta"].ToString();
                                        desc = dsb.Rows[0]["descripcion"].ToString();

                                    }
                                }
                                // Each employee gets a debit line for the sdn amount, with 0
                                // credit, tipocta 'Deudor' and the employee's uuid. A failed
                                // insert only shows a warning and the loop goes on.
                                if (milibreria.insertaregistro("insert into poliza_item_temp(id,cuenta,desccta,debe,haber,usuario,tipocta,uuid,referencia) values (" + y.ToString() + ",'" + textosql(am) + "','" + textosql(desc) + "'," + milibreria.retornanumero(dp).ToString() + ",0,'" + milibreria.Usuario + "','Deudor','" + textosql(uu) + "','" + textosql(referencia.Text) + "')") != "OK")
                                {
                                    MessageBox.Show("Cuidado la poliza no esta completa no se almaceno un registro " + uu);
                                }
                            }
                        }
                        if (referencia.Text.Length > 84)
                        {
                            referencia1 = referencia.Text.Substring(0, 84);
                        }
                        else
                            referencia1 = referencia.Text;


                        // The report file is closed before the message that points the user to it.
                        file1.Close();
                        MessageBox.Show("si existieran empleados sin cuentas deberas de observar el archivo que se encuentra en c:\\galbelix\\errorsincuentas.csv");
                        
                        // Shows the lines built so far in the grid. The sums taken from it here
                        // are replaced before they are displayed.
                        milibreria.llenargrid(dataGridView1, "select id,cuenta,desccta,debe,haber from poliza_item_temp where usuario='" + milibreria.Usuario + "'");
                        d = 0;
                        h = 0;
                        saldo = 0;
                        dataGridView1.Refresh();
                        for (int rr = 0; rr < dataGridView1.Rows.Count - 1; rr++)
                        {
                            d += Math.Round(milibreria.retornanumero(dataGridView1.Rows[rr].Cells["debe"].Value.ToString()), 2);
                            h += Math.Round(milibreria.retornanumero(dataGridView1.Rows[rr].Cells["haber"].Value.ToString()), 2);
                        }
                        dsb.Dispose();
                        // The balancing credit needs a catalog account flagged as ACREEDORES
                        // DIVERSOS. Without one, no balancing line is added and a warning is
                        // shown.
                        dsb = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and esnomina='ACREEDORES DIVERSOS'", "catalogo");
                        vt_acreedoresdiversos = 0;
                        if (dsb.Rows.Count == 0)
                        {
                            MessageBox.Show("cuidado no hay cuenta para acreedores diversos en el catalogo de cuentas");
                        }
                        else
                        {
                            // zz now equals the number of concept rows, so the balancing line's id
                            // is that count plus one.
                            zz++;
                            // The credit amount is the sum of every employee's sneto plus
                            // sumagravado, the positive subsidies. For example, 10000 net and 50
                            // subsidy give 10050.
                            milibreria.insertaregistro("insert into poliza_item_temp(id,cuenta,desccta,debe,haber,usuario,tipocta,referencia) values (" + zz.ToString() + ",'" + textosql(dsb.Rows[0]["cuenta"].ToString()) + "','" + textosql(dsb.Rows[0]["descripcion"].ToString()) + "',0," + (netoapagar + sumagravado).ToString() + ",'" + milibreria.Usuario + "','" +
                                textosql(dsb.Rows[0]["tipo"].ToString()) + "','" + textosql(referencia1) + "')");


                        }
                        // Reloads the grid with tipocta, referencia and uuid, which the save
                        // handler reads by column name.
                        milibreria.llenargrid(dataGridView1, "select id,cuenta,desccta,debe,haber,tipocta,referencia,uuid from poliza_item_temp where usuario='" + milibreria.Usuario + "'");

                        dataGridView1.Refresh();
                        h = 0; d = 0;
                        // This loop covers every grid row. h sums the debe column and d sums the
                        // haber column, so tdebe shows h and dif shows credit minus debit.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            h += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["debe"].FormattedValue.ToString()), 2);
                            d += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["haber"].FormattedValue.ToString()), 2);

                        }
                        tdebe.Text = String.Format("{0:n}", h);
                        thaber.Text = String.Format("{0:n}", d);
                        double dif1 = d - h;
                        dif.Text = String.Format("{0:n}", (d - h));
                        // referencia is replaced by the employee count. The save handler then uses
                        // that text as the entry's reference.
                        referencia.Text = countempleado.ToString();

                        


                    }
                }
                // Runs even when the user answered No. relacion is rebuilt to list the uuid of
                // every grid line whose desccta is empty.
                relacion.Text = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Cells["desccta"].FormattedValue.ToString().Length == 0)
                    {
                        relacion.Text = relacion.Text + "No tiene Cuenta "  + dataGridView1.Rows[i].Cells["uuid"].FormattedValue.ToString() + " \\n";
                    }
                }
                menuStrip1.Enabled = true;
                tabControl1.Enabled = true;
                // Saving becomes available once the generate handler has run. The save handler
                // turns it off again after a successful post.
                grabarPolizaToolStripMenuItem.Enabled = true;
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }

        /// <summary>
        /// Posts the entry shown in the grid. It runs only when the user has accounting access,
        /// confirms the prompt and passes every check.
        /// </summary>
        private void grabarPolizaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                DialogResult result1 = MessageBox.Show("Estas seguro de Generar la poliza ?", "CUIDADO GENERACION DE POLIZA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result1 == DialogResult.Yes)
                {
                    // The parsed debit and credit totals must be exactly equal. Then the date must
                    // be valid, a type must be chosen and textBox15 must not be empty. The first
                    // failed check shows its message and stops.
                    if (milibreria.retornanumero(tdebe.Text) != milibreria.retornanumero(thaber.Text))
                    {
                        MessageBox.Show("cuidado la poliza no esta cuadrada verifica ");
                    }
                    else if (!milibreria.IsDate(fpoliza.Text))
                    {
                        MessageBox.Show("Cuidado la fecha es incorrecta ");
                    }
                    else if (tipo.Text == "")
                    {
                        MessageBox.Show("Cuidado selecciona el tipo de poliza");
                    }
                    else if (textBox15.Text == "")
                    {
                        MessageBox.Show("Cuidado describe un conepto para la poliza");
                    }
                    else
                    {
                        string nomcta = "";
                        double debehaber = 0;
                        // Every row carrying an amount must have text in column index 4. Otherwise
                        // nothing is posted.
                        for (int g = 0; g < dataGridView1.Rows.Count - 1; g++)
                        {
                            debehaber = milibreria.retornanumero(dataGridView1.Rows[g].Cells["debe"].FormattedValue.ToString()) + milibreria.retornanumero(dataGridView1.Rows[g].Cells["haber"].FormattedValue.ToString());
                            nomcta = dataGridView1.Rows[g].Cells["desccta"].FormattedValue.ToString();
                            if (debehaber> 0)
                            {
                                if (dataGridView1.Rows[g].Cells[4].FormattedValue.ToString() == "")
                                {
                                    MessageBox.Show("cuidado hay cuentas no asignadas..");
                                    return;
                                }
                            }
                        }


                        // perfin in dd/MM/yyyy form gives its month followed by its year, a
                        // six-character key.
                        string excs = perfin.Text.Substring(3, 2);
                        string excs1 = perfin.Text.Substring(6, 4);
                        excs = excs + excs1;
                        string fecbusq = fpoliza.Text;
                        milibreria.checafechamex(fecbusq);
                        fecbusq = milibreria.fechamex;
                        // The converted entry date must give the same key from its first two
                        // characters and the four starting at index 6. Otherwise the entry is
                        // refused because it falls outside the payroll period.
                        string fecbusq1 = fecbusq.Substring(0, 2) + fecbusq.Substring(6, 4);
                        if (excs != fecbusq1)
                        {
                            MessageBox.Show("cuidado las fechas de termino de nomina y fecha de poliza no coinciden...");
                        }
                        else
                        {


                            ocupado.Image = test2.Properties.Resources.loader_white;
                            ocupado.Refresh();
                            // milibreria.creatabla receives the month-year key before any lines
                            // are written.
                            milibreria.creatabla(excs);
                            string tipop = tipo.Text;
                            // Only the first letter of the chosen type is passed as the entry
                            // type.
                            tipop = tipop.Substring(0, 1);
                            // The entry number returned here is stamped on every line written
                            // below.
                            string npo = contadores.generaconsecutivopoliza(milibreria.contador_poliza, referencia.Text, fecbusq, comentario.Text, milibreria.retornanumero(tdebe.Text), milibreria.retornanumero(thaber.Text), tipop, 0).ToString();
                            DataTable dsol = new DataTable();

                            string ctax = "";
                            string descc = "";

                            for (int u = 0; u < dataGridView1.Rows.Count - 1; u++)
                            {
                                ocupado.Refresh();
                                perconse.Text = u.ToString() + " de " + (dataGridView1.Rows.Count - 1).ToString();
                                perconse.Refresh();
                                nomcta = dataGridView1.Rows[u].Cells["desccta"].FormattedValue.ToString();
                                // Rows with an empty desccta are skipped and not posted.
                                if (nomcta != "")
                                {
                                    // The row id must parse as an integer; Convert.ToInt32 throws
                                    // on any other text.
                                    int idep = Convert.ToInt32(dataGridView1.Rows[u].Cells["id"].FormattedValue.ToString());
                                    // DoEvents lets the form handle pending messages so the
                                    // progress label and the busy image repaint during the loop.
                                    Application.DoEvents();

                                    // The temporary line with the same id and user is updated with
                                    // the entry number, the date, the reference and the values
                                    // currently in the grid.
                                    milibreria.actualiza("update poliza_item_temp set nopoliza=" + npo + ",cuenta='" + textosql(dataGridView1.Rows[u].Cells["cuenta"].FormattedValue.ToString()) + "',debe=" + milibreria.retornanumero(Convert.ToString(dataGridView1.Rows[u].Cells["debe"].Value)).ToString() + ",haber=" + milibreria.retornanumero(Convert.ToString(dataGridView1.Rows[u].Cells["haber"].Value)).ToString() + ",desccta='" + textosql(Convert.ToString(dataGridView1.Rows[u].Cells["desccta"].Value)) +"',referencia='"+textosql(referencia.Text) +
                                        "',fecha='" + textosql(fecbusq) + "' where id=" + idep.ToString() + " and usuario='" + milibreria.Usuario + "'", "poliza_item_temp");
                                    Application.DoEvents();

                                    // Copies the line into poliza_itemIII, with referencia used as
                                    // both descripcion and referencia and the user's nick
                                    // attached. A failed insert only warns and the loop continues.
                                    if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,nick) Values (" + npo + ",'" + textosql(dataGridView1.Rows[u].Cells["cuenta"].FormattedValue.ToString()) + "',"
                                        + milibreria.retornanumero(dataGridView1.Rows[u].Cells["debe"].FormattedValue.ToString()).ToString() + "," + milibreria.retornanumero(dataGridView1.Rows[u].Cells["haber"].FormattedValue.ToString()).ToString() + ",'" + milibreria.Usuario + "','" + textosql(referencia.Text) + 
                                        "','" + textosql(dataGridView1.Rows[u].Cells["desccta"].FormattedValue.ToString()) + "','" + textosql(fecbusq) + "','" + textosql(dataGridView1.Rows[u].Cells["uuid"].FormattedValue.ToString())  + "','"+ textosql(referencia.Text) +  "','" + milibreria.NickUser + "')") != "OK")
                                    {
                                        MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar");

                                    }

                                    string ttip = dataGridView1.Rows[u].Cells["tipocta"].FormattedValue.ToString();
                                    string tctap = dataGridView1.Rows[u].Cells["cuenta"].FormattedValue.ToString();
                                    string dtctap = dataGridView1.Rows[u].Cells["desccta"].FormattedValue.ToString();
                                    // Each posted line is also passed to busca_auxiliar and
                                    // makebalanzamonto with its account, amounts, entry number and
                                    // date.
                                    milibreria.busca_auxiliar(tctap, dtctap, dataGridView1.Rows[u].Cells["referencia"].FormattedValue.ToString(), ttip, true, fecbusq, milibreria.retornanumero(dataGridView1.Rows[u].Cells["debe"].FormattedValue.ToString()).ToString(),
                                        milibreria.retornanumero(dataGridView1.Rows[u].Cells["haber"].FormattedValue.ToString()).ToString(),
                                        npo, fecbusq, "");
                                    milibreria.makebalanzamonto(fecbusq, tctap, milibreria.retornanumero(dataGridView1.Rows[u].Cells["debe"].FormattedValue.ToString()), milibreria.retornanumero(dataGridView1.Rows[u].Cells["haber"].FormattedValue.ToString()));

                                    dsol.Dispose();
                                }
                            }
                            ocupado.Image = test2.Properties.Resources.HAPPY;
                            ocupado.Refresh();
                            // Saving stays disabled until the generate handler runs again.
                            grabarPolizaToolStripMenuItem.Enabled = false;
                            MessageBox.Show("poliza almacenada ...");
                        }
                    }

                }
            }
            else
                MessageBox.Show("No tienes permisos para esta opcion...");
        }

        /// <summary>
        /// When the account combo loses focus and its text holds a '|', the text before the first
        /// '|' is copied into both labels. For example, "abc|def" gives "abc".
        /// </summary>
        private void cbocta_Leave(object sender, EventArgs e)
        {
            if (cbocta.Items != null)
            {

                if (cbocta.Text.Contains("|"))
                {
                    label58.Text = cbocta.Text.Substring(0, cbocta.Text.IndexOf('|'));
                    label59.Text = label58.Text;
                }
            }
        }

        /// <summary>
        /// Rebuilds the concept totals for the period between perinical and perfin from stored
        /// history. Unlike the generate handler, it matches both fecha_ini and fecha_fin,
        /// overwrites the totals directly and does not set xcalc.
        /// </summary>
        private void polizasPeriodosAnterioresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string inf = "Deberas de seleccionar el periodo a calcular, es correcto el " + perinical.Text + " ?";
            string message = inf;
            const string caption = "CUIDADO";
            DialogResult result = MessageBox.Show(message, caption,
                                         MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {

                // Clears this user's temporary lines and zeroes every concept amount before the
                // totals are rebuilt.
                milibreria.eliminaregistro("delete poliza_item_temp where usuario='" + milibreria.Usuario + "'");
                milibreria.actualiza("update nom_conceptos set monto=0 where usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                milibreria.checafechamex(perinical.Text);

                string vfecini = milibreria.fechamex;
                milibreria.checafechamex(perfin.Text);
                string vfecfin = milibreria.fechamex;
                DataTable dsc = new DataTable();
                dsc = milibreria.readdataset("select * from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + textosql(vfecini) + "' and fecha_fin='" + textosql(vfecfin) + "'", "nomina_empleados_historia");
                int cant = dsc.Rows.Count;
                if (cant == 0)
                {
                    MessageBox.Show("Cuidado no hay datos para procesar ");

                }
                else
                {
                    double td1 = 0, td2 = 0, td3 = 0, tp1 = 0, tp2 = 0, tp3 = 0;
                    double csubempleo=0, cisr=0,cimss=0,csueldos=0;
                    double totalfaltas = 0;
                    // Subsidy, ISR, IMSS and sneto are summed over every employee in the period.
                    // totalfaltas collects the amounts of any exception slot named AMORTIZACION
                    // INFONAVIT.
                    for (int i=0;i<cant;i++)
                    {
                        csubempleo += milibreria.retornanumero(dsc.Rows[i]["csubempleo"].ToString());
                        cisr += milibreria.retornanumero(dsc.Rows[i]["cisr"].ToString());
                        cimss += milibreria.retornanumero(dsc.Rows[i]["cimss"].ToString());
                        csueldos += milibreria.retornanumero(dsc.Rows[i]["sneto"].ToString());
                        if (dsc.Rows[i]["excep1nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep1num"].ToString());
                        if (dsc.Rows[i]["excep2nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep2num"].ToString());
                        if (dsc.Rows[i]["excep3nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep3num"].ToString());
                        if (dsc.Rows[i]["excep4nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep4num"].ToString());
                        if (dsc.Rows[i]["excep5nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep5num"].ToString());
                        if (dsc.Rows[i]["excep6nom"].ToString() == "AMORTIZACION INFONAVIT")
                            totalfaltas += milibreria.retornanumero(dsc.Rows[i]["excep6num"].ToString());
                    }
                    // The INFONAVIT total is made positive and written only when it is nonzero;
                    // otherwise that concept keeps the 0 from the reset. Just above, the wages
                    // concept is set to the sum of sneto.
                    if (totalfaltas < 0) totalfaltas = totalfaltas * -1;
                    if (totalfaltas > 0)
                    {
                        milibreria.actualiza("update nom_conceptos set monto=" + totalfaltas.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='AMORTIZACION INFONAVIT'", "NOM_CONCEPTOS");

                    }
                    //sueldos
                    milibreria.actualiza("update nom_conceptos set monto=" + csueldos.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='Sueldos, Salarios Rayas y Jornales'", "NOM_CONCEPTOS");
                    // Subsidy, ISR and IMSS concepts are overwritten with their period sums, not
                    // added to.
                    milibreria.actualiza("update nom_conceptos set monto=" + csubempleo.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='Subsidio para el empleo'", "NOM_CONCEPTOS");
                    milibreria.actualiza("update nom_conceptos set monto=" + cisr.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='ISR'", "NOM_CONCEPTOS");
                    milibreria.actualiza("update nom_conceptos set monto=" + cimss.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='IMSS'", "NOM_CONCEPTOS");

                    // Other deductions of the period add their exento amount, made positive, to
                    // the concept of the same name. ISR, IMSS and INFONAVIT are excluded because
                    // they were set above.
                    dsc = milibreria.readdataset("select * from nom_deducciones where usuario='" + milibreria.Usuario + "' and fecha_ini='" + textosql(vfecini) + "' and fecha_fin='" + textosql(vfecfin) + "'", "nom_deducciones");
                    cant = dsc.Rows.Count;
                    string concepto = "";
                    if (cant > 0)
                    {
                        for (int j = 0; j < cant; j++)
                        {
                            concepto = dsc.Rows[j]["concepto"].ToString();
                            if (concepto != "ISR" && concepto != "IMSS" && concepto != "AMORTIZACION INFONAVIT")
                            {
                                // csueldos is reused here to hold one row's exento amount.
                                csueldos = milibreria.retornanumero(dsc.Rows[j]["exento"].ToString());
                                if (csueldos < 0) csueldos = csueldos * -1;
                                milibreria.actualiza("update nom_conceptos set monto=monto+" + csueldos.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='" + textosql(concepto) + "'", "NOM_CONCEPTOS");

                            }
                        }
                    }
                    dsc = milibreria.readdataset("select * from nom_percepciones where usuario='" + milibreria.Usuario + "' and fecha_ini='" + textosql(vfecini) + "' and fecha_fin='" + textosql(vfecfin) + "'", "nom_percepciones");
                    cant = dsc.Rows.Count;
                    if (cant > 0)
                    {
                        for (int j = 0; j < cant; j++)
                        {
                            concepto = dsc.Rows[j]["concepto"].ToString();
                            // Perceptions other than SUELDO and SUBSIDIO AL EMPLEO add their
                            // exento amount as stored, with no sign change.
                            if (concepto != "SUELDO" && concepto != "SUBSIDIO AL EMPLEO")
                            {
                                csueldos = milibreria.retornanumero(dsc.Rows[j]["exento"].ToString());
                                milibreria.actualiza("update nom_conceptos set monto=monto+" + csueldos.ToString() + " where usuario='" + milibreria.Usuario + "' and concepto='" + textosql(concepto) + "'", "NOM_CONCEPTOS");

                            }
                        }
                    }
                    dsc.Dispose();
                }
            }
        }
        private void button16_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On leaving the start-date box, a valid date is stored in vfechaini in its converted
        /// form. An invalid one shows a message, sends focus back and leaves vfechaini holding the
        /// raw text.
        /// </summary>
        private void perinical_Leave(object sender, EventArgs e)
        {
            vfechaini = perinical.Text;
            if (!milibreria.checafechamex(vfechaini))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perinical.Focus();
            }
            else
                vfechaini = milibreria.fechamex;
        }

        /// <summary>
        /// Same check for the end-date box, storing into vfechafin.
        /// </summary>
        private void perfin_Leave(object sender, EventArgs e)
        {
            vfechafin = perfin.Text;
            if (!milibreria.checafechamex(vfechafin))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perfin.Focus();
            }
            else
                vfechafin = milibreria.fechamex;
        }

        /// <summary>
        /// After confirmation, copies every row of nom_empleados_calc into the table named by
        /// milibreria.nom_historia_aguinaldo. Because the insert uses select *, both tables must
        /// have matching column layouts. Answering No does nothing.
        /// </summary>
        private void button28_Click_1(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("Estas seguro de Grabar?, ya que cerraria el Aguinaldo!", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result1 == DialogResult.No)
            {

            }
            else
            {
                if (milibreria.insertaregistro("Insert into " + milibreria.nom_historia_aguinaldo  + " select * from nom_empleados_calc") == "OK")
                    MessageBox.Show("Informacion almacenada...");
                else
                    MessageBox.Show("cuidado no se almaceno la informacion, favor de verificar");
            }

        }
    }
}
