/*
 * Builds a payroll breakdown spreadsheet in Excel from the current user's calculated employee
 * records. The menu handler reads the rows of nom_empleados_calc and makes a first pass that
 * gathers the distinct concept names found in the six excepNnom columns. It lays out one column
 * per concept between the seven fixed identity columns and the SUBEMPLEO, ISR, IMSS and NETO
 * columns. A second pass writes one sheet row per employee, looks up a subsidy figure by daily
 * salary, year and pay frequency, and accumulates per-concept and overall totals for a final row.
 * The Dispose override releases the form's designer components.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Excel= Microsoft.Office.Interop.Excel;
using etsa = System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.Services.Protocols;
using System.Net.Mail;
using System.Net.Mime;
using System.Drawing.Imaging;
using Ionic.Zip;
using System.Security.Permissions;
using System.ServiceModel;
using System.Runtime;
using Microsoft.Win32;



using System.Security.Principal;

namespace test2
{
	public partial class nomina : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs entirely on the UI thread. The ocupado picture box shows a loader at the start and
        /// another image at the end, and Refresh forces each repaint because the handler keeps the
        /// thread busy until it returns. It returns early with a message only when the comboBox2
        /// date fails checafechamex.
        /// </summary>
        private void desglozeNominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ocupado.Image = (Image)test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            string fin = "";
            string inicio = "";
            // Placeholder array, replaced once the row count is known.
            Report_Entry [] re = new Report_Entry [20];
            string concep = "";
            int nconcep = 0;
            int se;
            int rr;
            int ff;
            double su;
            double neto;
            string consulta = "";
            System.Data.DataTable ts = new System.Data.DataTable();
            bool vv = false;
            bool vf = false;
            string tipo = "";
            double monto = 0;
            for (int i = 0; i < 20; i++) { re[i] = new Report_Entry(); }

            // The converted date is read back from milibreria.fechamex after the check, so the
            // check must run before that read.
            if (milibreria.checafechamex(comboBox2.Text))
            { fin = milibreria.fechamex; }
            else
            { MessageBox.Show("Cuidado con la fecha .."); return; }
            // The result of this check is not tested, so inicio takes whatever fechamex holds
            // afterwards.
            milibreria.checafechamex(perfin.Text);
            inicio = milibreria.fechamex;
            fin = "3";
            // Quotes in the user name are doubled so the value stays inside the SQL string
            // literal, and a null user becomes an empty string. Only the current user's rows are
            // read.
            consulta = "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num,excep3nom, excep3num, csubempleo, cisr, cimss, sneto, totalexcep_deducible" + ",fecha_desactivado, excep4nom, excep4num, excep5nom, excep5num, excep6nom, excep6num " + " FROM nom_empleados_calc where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'";
            ts = milibreria.readdataset(consulta, "nom_empleados_calc");
            // Each employee row can add at most six new concept names, one per excep pair, so
            // rows*6+1 slots cover every case. For example, 5 rows give max(20, 31) = 31 slots,
            // while 2 rows keep the floor of 20. Every slot gets a new Report_Entry so later field
            // writes never meet null.
            re = new Report_Entry[Math.Max(20, ts.Rows.Count * 6 + 1)];
            for (int i = 0; i < re.Length; i++) { re[i] = new Report_Entry(); }
            vv = false;
            vf = false;
            monto = 0;
            // First pass: collects the distinct concept names in order of first appearance, and
            // nconcep counts the filled slots in re.
            for (int i = 0; i < ts.Rows.Count; i++)
            {
                vf = false;
                tipo = ts.Rows[i]["excep1nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep1num"].ToString());
                // Linear search: vf ends true only if no existing entry matches. A match sets vf
                // false and pushes rr past nconcep to stop the loop. With nconcep zero the loop
                // does not run and vf keeps its previous value.
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                // Appends a name not yet in the list, and empty names never become concepts.
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }
                // vv guards the very first insertion, when the list is empty and the search cannot
                // set vf. For example, if the first row's excep1nom is BONO, the loop is skipped,
                // vf is false, and this branch stores BONO in slot 0, making nconcep 1. Later
                // additions go through the vf branch.
                if (!vv) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; vv = true; } }

                // The same search-and-append runs for each remaining name/amount pair of the row.
                tipo = ts.Rows[i]["excep2nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep2num"].ToString());
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }
                if (!vv) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; vv = true; } }

                tipo = ts.Rows[i]["excep3nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep3num"].ToString());
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }
                if (!vv) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; vv = true; } }

                tipo = ts.Rows[i]["excep4nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep4num"].ToString());
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }
                if (!vv) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; vv = true; } }

                tipo = ts.Rows[i]["excep5nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep5num"].ToString());
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }

                tipo = ts.Rows[i]["excep6nom"].ToString();
                monto = milibreria.retornanumero(ts.Rows[i]["excep6num"].ToString());
                for (rr = 0; rr < nconcep; rr++)
                {
                    if (re[rr].Concepto != tipo)
                    { vf = true; concep = tipo; }
                    else
                    { vf = false; rr = nconcep + 10; }
                }
                if (vf) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = re[nconcep].Monto + monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; } }
                if (!vv) { if (tipo != "") { re[nconcep].Concepto = tipo; re[nconcep].Monto = monto; re[nconcep].Empleado = ts.Rows[i]["nombre"].ToString(); nconcep++; vv = true; } }
            }
            // Excel is made visible, and the workbook is neither saved nor closed here, so the
            // sheet stays open for the user.
            Excel.Application excel;
            object miss = Type.Missing;
            excel = new Excel.Application();
            excel.Visible = true;

            Excel.Workbook libros_trabajo;
            Excel.Worksheet hojas_trabajo;
            libros_trabajo = (Excel.Workbook)(excel.Workbooks.Add(miss));
            hojas_trabajo = (Excel.Worksheet)libros_trabajo.Sheets.Add(miss, miss, miss, miss);
            Excel.Range rango;
            // Rows 1 to 500 of column A get width 18 and a currency number format, and the same
            // range is set bold further down.
            rango = hojas_trabajo.get_Range("A1", "A" + 500);
            rango.ColumnWidth = 18;
            rango.NumberFormat = "$0,000.00";
            rango = hojas_trabajo.get_Range("G1", "G" + 500);
            rango.ColumnWidth = 18;
            // Layout: row 1 holds the company, row 2 the period, row 3 the headers, and employee
            // data starts at row 5.
            hojas_trabajo.Cells[1, 1] = milibreria.EmpresaEnUso;
            hojas_trabajo.Cells[2, 1] = "NOMINA DEL " + perinical.Text + " al " + perfin.Text;
            hojas_trabajo.Cells[3, 1] = "NOMBRE";
            hojas_trabajo.Cells[3, 2] = "IMSS";
            hojas_trabajo.Cells[3, 3] = "RFC";
            hojas_trabajo.Cells[3, 4] = "CURP";
            hojas_trabajo.Cells[3, 5] = "SALARIO DIARIO";
            hojas_trabajo.Cells[3, 6] = "PAGO";
            hojas_trabajo.Cells[3, 7] = "SDN";
            // Concept columns start at column 8, right after the seven fixed columns. For example,
            // with nconcep 2 the concepts go in columns 8 and 9, then SUBEMPLEO in 10, ISR in 11,
            // IMSS in 12 and NETO in 13.
            se = 8;
            for (int i = 0; i < nconcep; i++)
            {
                hojas_trabajo.Cells[3, (se + i)] = re[i].Concepto;
                // Totals from the first pass are cleared here because the second pass
                // re-accumulates each concept's amount.
                re[i].Monto = 0;
            }
            se = se + nconcep;
            hojas_trabajo.Cells[3, se] = "SUBEMPLEO"; se++;
            hojas_trabajo.Cells[3, se] = "ISR"; se++;
            hojas_trabajo.Cells[3, se] = "IMSS"; se++;
            hojas_trabajo.Cells[3, se] = "NETO";
            rango = hojas_trabajo.get_Range("A1", "A" + 500);
            rango.Font.Bold = true;
            // Row 4 is left blank.
            int fil = 5;
            // TLPS sums only excep1 amounts and totalpi sums pairs two to six; totalpf sums sdn
            // and totalpercepciones sums sneto. Only totalpf and totalpercepciones are written to
            // the sheet.
            double TLPS = 0;
            double totalpercepciones = 0;
            double totalpf = 0;
            double totalpi = 0;
            string ggservice = "";
            double sdn;
            for (int i = 0; i < ts.Rows.Count; i++)
            {
                hojas_trabajo.Cells[fil, 1] = ts.Rows[i]["nombre"].ToString();
                hojas_trabajo.Cells[fil, 2] = ts.Rows[i]["imss"].ToString();
                hojas_trabajo.Cells[fil, 3] = ts.Rows[i]["rfc"].ToString();
                hojas_trabajo.Cells[fil, 4] = ts.Rows[i]["curp"].ToString();
                hojas_trabajo.Cells[fil, 5] = ts.Rows[i]["salariodiario"].ToString();
                hojas_trabajo.Cells[fil, 6] = ts.Rows[i]["pago"].ToString();
                hojas_trabajo.Cells[fil, 7] = ts.Rows[i]["sdn"].ToString();
                sdn = milibreria.retornanumero(ts.Rows[i]["sdn"].ToString());
                totalpf = totalpf + milibreria.retornanumero(ts.Rows[i]["sdn"].ToString());
                se = 8;
                // For each concept column, any of the six pairs whose name equals that concept
                // writes its amount into the column and adds it to the concept total. If two pairs
                // in one row share a name, the later one overwrites the cell while both amounts
                // add to the total.
                for (int yu = 0; yu < nconcep; yu++)
                {
                   
                    if (ts.Rows[i]["excep1nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep1num"].ToString(); fin = ts.Rows[i]["excep1nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); TLPS = TLPS + milibreria.retornanumero(tipo); }
                    if (ts.Rows[i]["excep2nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep2num"].ToString(); fin = ts.Rows[i]["excep2nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; totalpi = totalpi + milibreria.retornanumero(tipo); re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); }
                    if (ts.Rows[i]["excep3nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep3num"].ToString(); fin = ts.Rows[i]["excep3nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; totalpi = totalpi + milibreria.retornanumero(tipo); re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); }
                    if (ts.Rows[i]["excep4nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep4num"].ToString(); fin = ts.Rows[i]["excep4nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; totalpi = totalpi + milibreria.retornanumero(tipo); re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); }
                    if (ts.Rows[i]["excep5nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep5num"].ToString(); fin = ts.Rows[i]["excep5nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; totalpi = totalpi + milibreria.retornanumero(tipo); re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); }
                    if (ts.Rows[i]["excep6nom"].ToString() == re[yu].Concepto)
                    { tipo = ts.Rows[i]["excep6num"].ToString(); fin = ts.Rows[i]["excep6nom"].ToString(); hojas_trabajo.Cells[fil, (se + yu)] = tipo; totalpi = totalpi + milibreria.retornanumero(tipo); re[yu].Monto = re[yu].Monto + milibreria.retornanumero(tipo); }
                    tipo = "";
                }
                se = se + nconcep;
                // The subsidy lookup uses the year of the comboBox2 date as periodo. It uses SEM
                // as tipobase when comboBox3 says Semanal, and an empty tipobase otherwise.
                ff = Convert.ToDateTime(comboBox2.Text).Year;
                ggservice = "";
                if (comboBox3.Text == "Semanal") { ggservice = "SEM"; }
                // sdn is formatted with the invariant culture so the SQL literal uses a dot as
                // decimal separator on any locale. Only the first matching row is used.
                System.Data.DataTable tsub = milibreria.readdataset2("select * from nom_table_subsidioreal where " + sdn.ToString(CultureInfo.InvariantCulture) + " between base and ls and periodo='" + ff + "' and tipobase='" + ggservice + "'", "nom_table_subsidioreal", 2);


                su = 0; double sb2 = 0;
                neto = 0;
                double isr2 = 0;
                // Without a matching subsidy row, both written values stay 0.
                if (System.Convert.ToInt16(tsub.Rows.Count) > 0)
                {
                    su = milibreria.retornanumero(tsub.Rows[0]["CF"].ToString());
                    isr2 = milibreria.retornanumero(ts.Rows[i]["csubempleo"].ToString());
                    double isr = milibreria.retornanumero(ts.Rows[i]["cisr"].ToString());
                    // csubempleo decides the sign: when it is positive, neto is CF minus cisr,
                    // otherwise CF plus cisr. For example, CF 400 and cisr 150 give 250 with a
                    // positive csubempleo and 550 without.
                    if (isr2 > 0)
                    { sb2 = su; neto = su - isr; }
                    else { sb2 = su; neto = su + isr; }
                }
                // The SUBEMPLEO column gets the CF value, the ISR column gets neto, IMSS gets
                // cimss, and NETO gets sneto.
                hojas_trabajo.Cells[fil, se] = sb2.ToString(); se++;
                hojas_trabajo.Cells[fil, se] = neto.ToString();
                se++;
                hojas_trabajo.Cells[fil, se] = ts.Rows[i]["cimss"].ToString();
                se++;
                hojas_trabajo.Cells[fil, se] = ts.Rows[i]["sneto"].ToString();
                se++;

                totalpercepciones = totalpercepciones + milibreria.retornanumero(ts.Rows[i]["sneto"].ToString());
                fil++;
            }
            // The totals row sits directly after the last employee row, with no gap. With no
            // employees, it lands on row 5 with a count of 0.
            se = 8;
            for (int yu = 0; yu < nconcep; yu++)
            {
                // Concept totals are written as numbers, while the other cells receive strings.
                hojas_trabajo.Cells[fil, (se + yu)] = re[yu].Monto;
            }
            
            // se + nconcep + 3 is the NETO column, for example 8 + 2 + 3 = 13 when there are two
            // concepts.
            hojas_trabajo.Cells[fil, (se + nconcep+3)] = totalpercepciones.ToString();
            hojas_trabajo.Cells[fil, 1] = "Empleados";
            hojas_trabajo.Cells[fil, 2] = ts.Rows.Count.ToString();

            // Column 7 receives the summed sdn values under the SDN header.
            hojas_trabajo.Cells[fil, 7] = totalpf.ToString();
            se++;
            
            ocupado.Image = (Image)test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        /// <summary>
        /// Designer disposal pattern: components is released only on an explicit dispose, and the
        /// base Form disposal runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
