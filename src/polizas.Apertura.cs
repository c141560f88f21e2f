/*
 * Event handlers on the polizas form that build a closing entry for the current user, copy entries
 * from header/item tables into the current poliza tables, and show or hide the debit/credit total
 * labels by tab. The closing handler fills a per-user auxiliary table in a fixed order. First it
 * adds the selected result account. Then it adds grid rows for accounts whose first digit is above
 * 3, and cataloged class 1–3 accounts with a final balance in dtmemory. Last it clears the 4–9
 * rows and writes the result account's balance. Every step reads the normalized date from
 * milibreria.fechamex, which only holds a valid value right after a checafechamex call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace test2
{
    public partial class polizas : Form
    {
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // Converts the closing date label with checafechamex and reads the result back from
            // fechamex; every row inserted below uses this same date.
            string paramver = lfecha4.Text;
            milibreria.checafechamex(paramver);
            paramver = milibreria.fechamex;
            string tipo = "D";
            // A result account is required; the handler returns here before the busy image is
            // shown or the form is disabled.
            if (comboBox6.Text == "")
            {
                MessageBox.Show("cuidado selecciona la cuenta de resultados ");
                return;
            }
            // Shows the busy image and locks the form; the finally block turns the form back on
            // even if a query throws.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            try
            {
            int contactual = milibreria.retornaentero(label30.Text) + 1;
            // cuentaaux2 and cuentaaux3 build the same table name: tablaaux, then the user, then
            // "13" plus label30. For example, user U1 and label30 "5" give tablaaux + "U1135".
            string cuentaaux = "13" + label30.Text;
            string cuentaaux2 = tablaaux + milibreria.Usuario + cuentaaux;
            string cuentaaux3 = tablaaux + milibreria.Usuario + "13" + label30.Text;
            // Creates the auxiliary table if needed and then deletes all its rows, so a rerun
            // starts from an empty table instead of adding to earlier results.
            milibreria.creatabla(cuentaaux);
            milibreria.eliminadatos("delete " + cuentaaux2);
            Application.DoEvents();
            // Looks up the selected account in the user's catalog; its cuenta and descripcion fill
            // the first row.
            DataTable existecta = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + comboBox6.SelectedValue.ToString() + "'", "catalogo");
            if (existecta.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no existe la cuenta para el cierre");
                this.Enabled = true;
                return;
            }
            Application.DoEvents();
            // With no charge amount, the result account gets the credit amount as haber and its
            // negative as balance. For example, elhabono 1500 gives haber 1500 and balance -1500.
            // Otherwise the charge goes to debe with a positive balance. Every row in this handler
            // uses nopoliza 9 and tipo 'D'.
            if (milibreria.retornanumero(elcargo.Text) == 0)
            {
                milibreria.insertaregistro("insert into " + cuentaaux2 + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance) values (9,@cuenta,@desccta,0," + milibreria.retornanumero(elhabono.Text).ToString() + ",'" + paramver + "','" + textBox10.Text.Replace("'", "''") + "','" + milibreria.Usuario + "','D'," + (milibreria.retornanumero(elhabono.Text) * -1).ToString() + ")", new SqlParameter("@cuenta", existecta.Rows[0]["cuenta"].ToString()), new SqlParameter("@desccta", existecta.Rows[0]["descripcion"].ToString()));
            }
            else
            {
                milibreria.insertaregistro("insert into " + cuentaaux2 + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance) values (9,@cuenta,@desccta," + milibreria.retornanumero(elcargo.Text).ToString() + ",0,'" + paramver + "','" + textBox10.Text.Replace("'", "''") + "','" + milibreria.Usuario + "','D'," + (milibreria.retornanumero(elcargo.Text)).ToString() + ")", new SqlParameter("@cuenta", existecta.Rows[0]["cuenta"].ToString()), new SqlParameter("@desccta", existecta.Rows[0]["descripcion"].ToString()));
            }
            double debito = 0, credito = 0, balance = 0, balance2 = 0;
            string tipocuenta = "";
            // Walks every grid row except the last. Only accounts whose first digit parses above 3
            // (classes 4–9) are copied.
            for (int v = 0; v < gridbody.Rows.Count - 1; v++)
            {
                if (milibreria.retornaentero(gridbody.Rows[v].Cells["Cuenta"].FormattedValue.ToString().Substring(0, 1)) > 3)
                {
                    existecta = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta=@cuenta", "catalogo", new SqlParameter("@cuenta", gridbody.Rows[v].Cells["Cuenta"].FormattedValue.ToString()));
                    if (existecta.Rows.Count > 0)
                    {
                        // A missing catalog entry leaves tipocuenta empty, so that row takes the
                        // non-"Acre" branch.
                        tipocuenta = existecta.Rows[0]["tipo"].ToString();
                    }
                    else
                        tipocuenta = "";
                    // For accounts whose type contains "Acre", debe and haber are added together
                    // and written as debe, with balance 0. A positive sum is stored negated in
                    // haberant. For example, debe 0 and haber 200 give debe 200 and haberant -200.
                    if (tipocuenta.Contains("Acre"))
                    {
                        debito = milibreria.retornanumero(gridbody.Rows[v].Cells["Debe"].FormattedValue.ToString());
                        credito = milibreria.retornanumero(gridbody.Rows[v].Cells["Haber"].FormattedValue.ToString());
                        balance = milibreria.retornanumero(gridbody.Rows[v].Cells["Haber"].FormattedValue.ToString()) + milibreria.retornanumero(gridbody.Rows[v].Cells["Debe"].FormattedValue.ToString());
                        if (balance > 0)
                            balance2 = balance * -1;
                        else
                            balance2 = balance;
                        Application.DoEvents();
                        milibreria.insertaregistro("insert into " + cuentaaux2 + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance,haberant) values (9,@cuenta,@desccta," + (balance).ToString() + ",0,'" + paramver + "','" + textBox10.Text.Replace("'", "''") + "','" + milibreria.Usuario + "','D',0," + balance2.ToString() + ")", new SqlParameter("@cuenta", gridbody.Rows[v].Cells["Cuenta"].FormattedValue.ToString()), new SqlParameter("@desccta", gridbody.Rows[v].Cells["Desccta"].FormattedValue.ToString()));
                    }
                    else
                    {
                        // Other accounts keep their debe and haber as they are, with balance 0 and
                        // haberant set to debe plus haber.
                        debito = milibreria.retornanumero(gridbody.Rows[v].Cells["Debe"].FormattedValue.ToString());
                        credito = milibreria.retornanumero(gridbody.Rows[v].Cells["Haber"].FormattedValue.ToString());
                        balance = milibreria.retornanumero(gridbody.Rows[v].Cells["Debe"].FormattedValue.ToString()) + milibreria.retornanumero(gridbody.Rows[v].Cells["Haber"].FormattedValue.ToString());
                        Application.DoEvents();
                        milibreria.insertaregistro("insert into " + cuentaaux2 + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance,haberant) values (9,@cuenta,@desccta," + (debito).ToString() + "," + (credito).ToString() + ",'" + paramver + "','" + textBox10.Text.Replace("'", "''") + "','" + milibreria.Usuario + "','D',0," + (balance).ToString() + ")", new SqlParameter("@cuenta", gridbody.Rows[v].Cells["Cuenta"].FormattedValue.ToString()), new SqlParameter("@desccta", gridbody.Rows[v].Cells["Desccta"].FormattedValue.ToString()));
                    }
                }
            }
            double considerar = 0;
            double considerar2 = 0;
            DataTable todaspm = new DataTable();
            // Reads the user's capturable catalog accounts whose first digit is 1 to 3, in account
            // order, to carry their balances forward.
            todaspm = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and capturable='S' and substring(cuenta,1,1) between 1 and 3 order by cuenta", "catalogo");
            for (int i = 0; i < todaspm.Rows.Count; i++)
            {
                Application.DoEvents();
                DataRow[] drcuenta;
                // dtmemory must hold one row per account with an sfin column; an account that is
                // not found counts as zero.
                drcuenta = dtmemory.Select("cuenta='" + todaspm.Rows[i]["cuenta"].ToString() + "'");
                if (drcuenta.Length != 0)
                {
                    // Deudora/Deudor accounts put sfin in considerar and all others put it in
                    // considerar2. Only one of the two is ever nonzero, so their sum is just sfin.
                    if (todaspm.Rows[i]["tipo"].ToString().ToUpper() == "DEUDORA" || todaspm.Rows[i]["tipo"].ToString().ToUpper() == "DEUDOR")
                    {
                        considerar = milibreria.retornanumero(drcuenta[0]["sfin"].ToString());
                        considerar2 = 0;
                    }
                    else
                    {
                        considerar = 0;
                        considerar2 = milibreria.retornanumero(drcuenta[0]["sfin"].ToString());
                    }
                }
                else
                {
                    considerar2 = 0;
                    considerar = 0;
                }
                // Accounts with a zero balance are skipped; the rest are inserted with debe and
                // haber 0 and sfin in both balance and haberant.
                if (considerar2 == 0 && considerar == 0)
                {
                }
                else
                {
                    milibreria.insertaregistro("insert into " + cuentaaux2 + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance,haberant) values (9,@cuenta,@desccta," + (0).ToString() + "," + (0).ToString() + ",'" + paramver + "','" + textBox10.Text.Replace("'", "''") + "','" + milibreria.Usuario + "','D'," + (considerar + considerar2).ToString() + ", " + (considerar + considerar2).ToString() + ")", new SqlParameter("@cuenta", todaspm.Rows[i]["cuenta"].ToString()), new SqlParameter("@desccta", todaspm.Rows[i]["descripcion"].ToString()));
                }
            }
            double cargo = 0, abono = 0, cargoabono = 0;
            DataTable otraap = new DataTable();
            string tiposeldo = "";
            DateTime todate;
            todate = Convert.ToDateTime(lfecha4.Text);
            string seleccionafecha = "01/01/" + todate.ToShortDateString().Substring(6, 4);
            milibreria.checafechamex(seleccionafecha);
            seleccionafecha = milibreria.fechamex;
            double cargo2 = milibreria.retornanumero(elcargo.Text);
            double abono2 = 0, abono3 = 0;
            double abono4 = milibreria.retornanumero(elhabono.Text);
            double abono5 = 0;
            // Gives the result account's final balance the same sign rule as its first row. For
            // example, cargo 0 and abono 1500 give -1500, and cargo 800 gives 800.
            if (cargo2 > 0)
                abono5 = cargo2;
            else
                abono5 = abono4 * -1;
            // Clears the amounts on every class 4–9 row added by the grid loop, so only the
            // balance-sheet balances and the result account carry values.
            milibreria.actualiza("update " + cuentaaux2 + " set debe=0,haber=0,balance=0,haberant=0 where substring(cuenta,1,1)='4' or substring(cuenta,1,1)='5' or substring(cuenta,1,1)='6' or substring(cuenta,1,1)='7' or substring(cuenta,1,1)='8' or substring(cuenta,1,1)='9'", cuentaaux2);
            // This must run after the reset, because it puts back the selected account's balance
            // even when that account was in the 4–9 group.
            milibreria.actualiza("update " + cuentaaux3 + " set balance=" + abono5.ToString() + " where cuenta='" + comboBox6.SelectedValue.ToString() + "' and usuario='" + milibreria.Usuario + "'", cuentaaux3);
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
            MessageBox.Show("Proceso terminado....");
            }
            finally
            {
                // Runs on success, early return or exception, so the form is never left disabled.
                this.Enabled = true;
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
        }

        private void aperturaAnualToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void aperturaAnualToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            // Declares locals only; the handler does nothing when clicked.
            DataTable periodo;
            DataTable periodo2, periodo3, periodo4;

            string numero;
            bool cuantos;
            int noploaux2;
            bool escierreant;
            int contar;
            bool cuantos2;
            int justificadoa;
            bool auxa, auxb, auxc, auxd;
        }


        private void newVerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string uipass = "";
            // Only the text typed into the prompt is checked, not the dialog result, so a
            // cancelled prompt also fails the match.
            if (milibreria.InputBox("Password", "data between last version and first version", ref uipass, true) == DialogResult.OK)            {            }
            if (uipass != "PASSWORD_PLACEHOLDER")
            {
                return;
            }
            DataTable sqlnueva = new DataTable();
            DataTable sqlvieja = new DataTable();
            // Copies every header of the current user, oldest first, into tablapoliza.
            sqlnueva = milibreria.readdataset("select * from poliza_header where usuario='" + milibreria.Usuario + "'  order by fecha", "poliza_header");
            string Noploperiodo, referencia, fecha, comentario, debe, haber, tipo;
            for (int i = 0; i < sqlnueva.Rows.Count; i++)
            {
                Noploperiodo = sqlnueva.Rows[i]["noploperiodo"].ToString();
                referencia = sqlnueva.Rows[i]["referencia"].ToString();
                fecha = sqlnueva.Rows[i]["fecha"].ToString();
                milibreria.checafechamex(fecha);
                fecha = milibreria.fechamex;
                // The counter starts at zero, so the last header shows as n-1 of n.
                label9.Text = "contador " + i.ToString() + " de " + sqlnueva.Rows.Count.ToString();
                label9.Refresh();
                comentario = sqlnueva.Rows[i]["comentario"].ToString();
                debe = sqlnueva.Rows[i]["debe"].ToString();
                haber = sqlnueva.Rows[i]["haber"].ToString();
                tipo = sqlnueva.Rows[i]["tipo"].ToString();
                // insertaregistroconsecutivo returns the new header number. Each copied item uses
                // it as nopoliza, while npolant keeps the old number.
                string nups = milibreria.insertaregistroconsecutivo("insert into " + tablapoliza + "(referencia,fecha,comentario,debe,haber,tipo,usuario,npolant) values(@referencia,'" + fecha + "',@comentario," + debe + "," + haber + ",@tipo,'" + milibreria.Usuario + "'," + Noploperiodo + ")", new SqlParameter("@referencia", referencia), new SqlParameter("@comentario", comentario), new SqlParameter("@tipo", tipo));
                // Reads the old header's items from poliza_item; the new rows go into
                // poliza_itemIII under the new number.
                sqlvieja = milibreria.readdataset("select * from poliza_item where nopoliza=" + Noploperiodo + " and usuario='" + milibreria.Usuario + "'", "poliza_itemIII");
                for (int i2 = 0; i2 < sqlvieja.Rows.Count; i2++)
                {
                    // Items take the header's normalized date, not a date of their own.
                    string fecha2 = sqlnueva.Rows[i]["fecha"].ToString();
                    milibreria.checafechamex(fecha2);
                    fecha2 = milibreria.fechamex;
                    // The usuario parameter copies the item's stored user, while the header row is
                    // stamped with the current user.
                    milibreria.insertaregistro("insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,descripcion,desccta,agencia,noprov,proveedor,nocheque,usuario,tc,venta,beneficiario,bancoorigen,bancodestino,UUID,tipocta,monto,cadena) values (" + nups + ",@referencia,@cuenta," + sqlvieja.Rows[i2]["debe"].ToString() + "," + sqlvieja.Rows[i2]["haber"].ToString() + ",'" + fecha2 + "',@descripcion,@desccta,@agencia," + milibreria.retornaentero(sqlvieja.Rows[i2]["noprov"].ToString()).ToString() + ",@proveedor,@nocheque,@usuario," + (milibreria.retornanumero(sqlvieja.Rows[i2]["tc"].ToString())).ToString() + "," + (milibreria.retornanumero(sqlvieja.Rows[i2]["venta"].ToString())).ToString() + ",@beneficiario,@bancoorigen,@bancodestino,@UUID,@tipocta," + (milibreria.retornanumero(sqlvieja.Rows[i2]["monto"].ToString())).ToString() + ",@cadena)",
                        new SqlParameter("@referencia", sqlvieja.Rows[i2]["referencia"].ToString()), new SqlParameter("@cuenta", sqlvieja.Rows[i2]["cuenta"].ToString()), new SqlParameter("@descripcion", sqlvieja.Rows[i2]["descripcion"].ToString()),
                        new SqlParameter("@desccta", sqlvieja.Rows[i2]["desccta"].ToString()), new SqlParameter("@agencia", sqlvieja.Rows[i2]["agencia"].ToString()), new SqlParameter("@proveedor", sqlvieja.Rows[i2]["proveedor"].ToString()),
                        new SqlParameter("@nocheque", sqlvieja.Rows[i2]["nocheque"].ToString()), new SqlParameter("@usuario", sqlvieja.Rows[i2]["usuario"].ToString()), new SqlParameter("@beneficiario", sqlvieja.Rows[i2]["beneficiario"].ToString()),
                        new SqlParameter("@bancoorigen", sqlvieja.Rows[i2]["bancoorigen"].ToString()), new SqlParameter("@bancodestino", sqlvieja.Rows[i2]["bancodestino"].ToString()), new SqlParameter("@UUID", sqlvieja.Rows[i2]["UUID"].ToString()),
                        new SqlParameter("@tipocta", sqlvieja.Rows[i2]["tipocta"].ToString()), new SqlParameter("@cadena", sqlvieja.Rows[i2]["cadena"].ToString()));
                }
            }
            MessageBox.Show("terminado");
        }

        private void importFromOtherDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 hides the total labels and tab 1 shows them; other tabs leave them as they
            // are.
            if (tabControl1.SelectedIndex == 0)
            {
                sumdebe.Visible = false;
                sumhaber.Visible = false;
            }
            if (tabControl1.SelectedIndex == 1)
            {
                sumdebe.Visible = true;
                sumhaber.Visible = true;
            }
        }
    }
}
