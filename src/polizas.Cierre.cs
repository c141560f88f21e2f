// polizas: campos y rutinas que usan polizas.cs ... polizas.Periodo.cs.
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace test2
{
    public partial class polizas : Form
    {
        DataTable dtpolizas = new DataTable();   // partidas de la poliza en gridbody (columnas en makedataingrid)
        DataTable dtmemory = new DataTable();    // saldos por cuenta del año para el cierre (cuenta,desccta,tipo,sini,debe,haber,sfin,id)
        bool usefirst = false;
        static XmlDocument m_xmlDOM;
        string directorio = @"c:\galbelix\";
        string tablapoliza = milibreria.contador_poliza;
        string tablaaux = "auxiliar_";

        // Cierre Anual: muestra el recuadro del cierre con sus cuentas y los saldos del año de la fecha de cierre
        private void cierreAnualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            milibreria.llenacombo(comboBox6, "select cuenta,descripcion from catalogo where usuario='" + sqltexto(milibreria.Usuario) + "' and capturable='S' order by cuenta", "catalogo", "cuenta", "descripcion", 2);
            groupBox5.Visible = true;
            groupBox5.BringToFront();
            tabControl1.SelectTab(1);
            calculacierre();
        }

        private void lfecha4_ValueChanged(object sender, EventArgs e)
        {
            if (groupBox5.Visible) calculacierre();
        }

        // saldos del año de lfecha4 (label30): dtmemory con el saldo inicial (el del cierre del año anterior, auxiliar_<Usuario>13<año-1>),
        // cargos, abonos y saldo final de cada cuenta; gridbody con las cuentas de resultados (4 en adelante) y su saldo en su columna;
        // elcargo = perdida del ejercicio, elhabono = utilidad.
        private void calculacierre()
        {
            string anio = lfecha4.Value.Year.ToString();
            label30.Text = anio;
            string u = sqltexto(milibreria.Usuario);
            DataTable cuentas = milibreria.readdataset("select cuenta,descripcion,tipo from catalogo where usuario='" + u + "' and capturable='S' order by cuenta", "catalogo");
            // The range runs to 23:59:59 so that movements dated on the last day with a time still
            // count.
            DataTable movs = milibreria.readdataset("select cuenta,sum(debe) as debe,sum(haber) as haber from poliza_itemIII where usuario='" + u + "' and fecha>='01/01/" + anio + "' and fecha<='12/31/" + anio + " 23:59:59' group by cuenta", "poliza_itemIII");
            DataTable anterior = milibreria.readdataset("select cuenta,balance from " + tablaaux + milibreria.Usuario + "13" + (lfecha4.Value.Year - 1).ToString() + " where usuario='" + u + "'", tablaaux);
            // Both tables are emptied first, so each recalculation after a date change replaces
            // the rows instead of adding to them.
            dtmemory.Clear();
            dtpolizas.Clear();
            double resultado = 0;
            for (int i = 0; i < cuentas.Rows.Count; i++)
            {
                string cuenta = cuentas.Rows[i]["cuenta"].ToString();
                string tipo = cuentas.Rows[i]["tipo"].ToString();
                double sini = 0, debe = 0, haber = 0;
                // If the prior-year table comes back without a cuenta column, the opening balance
                // stays 0.
                if (anterior.Columns.Contains("cuenta"))
                    foreach (DataRow r in anterior.Select("cuenta='" + cuenta.Replace("'", "''") + "'"))
                        sini += milibreria.retornanumero(r["balance"].ToString());
                if (movs.Columns.Contains("cuenta"))
                    foreach (DataRow r in movs.Select("cuenta='" + cuenta.Replace("'", "''") + "'"))
                    {
                        debe += milibreria.retornanumero(r["debe"].ToString());
                        haber += milibreria.retornanumero(r["haber"].ToString());
                    }
                bool deudora = tipo.ToUpper().StartsWith("DEUD");
                double sfin = sini + debe - haber;   // con el signo del cierre (toolStripMenuItem6): cargos positivos, abonos negativos
                // The id wraps at short.MaxValue to stay in short range.
                dtmemory.Rows.Add(new object[] { cuenta, cuentas.Rows[i]["descripcion"].ToString(), tipo, sini, debe, haber, sfin, (short)(i % short.MaxValue) });
                // Only accounts whose first character reads as a number above 3 and that moved
                // this year go to the grid.
                if (milibreria.retornaentero(cuenta.Substring(0, Math.Min(1, cuenta.Length))) > 3 && (debe != 0 || haber != 0))
                {
                    DataRow fila = dtpolizas.NewRow();
                    fila["cuenta"] = cuenta;
                    fila["Desccta"] = cuentas.Rows[i]["descripcion"].ToString();
                    // A debit-type account shows its net debit in Debe, any other shows its net
                    // credit in Haber. Debit 500 and credit 200 on a deudora account puts 300 in
                    // Debe. The value goes negative if the balance runs the other way.
                    fila["Debe"] = deudora ? debe - haber : 0;
                    fila["Haber"] = deudora ? 0 : haber - debe;
                    dtpolizas.Rows.Add(fila);
                    // Net profit accumulates as credits minus debits. Income 1000 credited and
                    // expenses 700 debited give 300, so elhabono shows 300 and elcargo shows 0.
                    resultado += haber - debe;
                }
            }
            gridbody.DataSource = dtpolizas;
            elcargo.Text = resultado < 0 ? (-resultado).ToString() : "0";
            elhabono.Text = resultado > 0 ? resultado.ToString() : "0";
        }

        // Mono busca Columns["X"] distinguiendo mayusculas (Windows no): las columnas debe/haber del encabezado (SELECT * de la tabla)
        // toman el nombre con que el codigo las pide (Columns["Debe"], Columns["Haber"])
        private void gridpoliza_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Name == "debe") e.Column.Name = "Debe";
            if (e.Column.Name == "haber") e.Column.Name = "Haber";
        }

        // el renglon escogido de las partidas (numid) es el que copia copiarRenglonPolizaToolStripMenuItem
        private void gridbody_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and a grid without numid are ignored.
            if (e.RowIndex < 0 || gridbody.CurrentRow == null || !gridbody.Columns.Contains("numid")) return;
            reg.Text = gridbody.CurrentRow.Cells["numid"].FormattedValue.ToString();
        }
    }
}
