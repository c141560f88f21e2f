/*
 * Handles the payroll form's reports and recalculations over the employee tables. One handler
 * reads the selected employee's stored periods in a date range and writes them to a new Excel
 * sheet. It first gathers the distinct names held in six exception slots per period, then places
 * each slot's amount under its column. Other handlers recalculate vacation days and the
 * integration factor for one or all active employees, and spread a profit-sharing amount over the
 * period's captured exceptions in proportion to net pay. The rest list employees without an
 * account row, compute the discount shown in infopago, fill the state and postal-code combos, and
 * rebuild the accumulated history on request.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2;

public partial class nomina : System.Windows.Forms.Form
{
    /// <summary>
    /// Needs both an employee and a concept selected before it does anything. The busy image stays
    /// in ocupado until the sheet has been filled.
    /// </summary>
    private void button25_Click_1(object sender, EventArgs e)
    {
        if (dropempleado.SelectedValue == null)
        {
            System.Windows.Forms.MessageBox.Show("selecciona un empleado");
        }
        else if (dropconcepto.SelectedValue == null)
        {
            System.Windows.Forms.MessageBox.Show("selecciona un concepto");
        }
        else
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            string str = "";
            int num = 0;
            string nomi = "";
            Report_Entry[] array = new Report_Entry[20];
            for (int i2 = 0; i2 < array.Length; i2++)
            {
                array[i2] = new Report_Entry();
            }
            // Both range dates are converted through checafechamex, which returns its result in
            // milibreria.fechamex.
            milibreria.checafechamex(karini.Text);
            string text = milibreria.fechamex;
            milibreria.checafechamex(karfin.Text);
            string text2 = milibreria.fechamex;
            DataTable dataTable = new DataTable();
            // Only periods that lie wholly inside the range, for this one employee, are read, in
            // start-date order. With no rows, no sheet is created.
            dataTable = milibreria.readdataset("select * from nom_empleados_historia where fecha_ini>='" + sqltexto(text) + "' and fecha_fin<='" + sqltexto(text2) + "' and num_empleado=" + dropempleado.SelectedValue?.ToString() + " order by fecha_ini", "nom_empleado_historia");
            // Each stored period holds at most six concept names, so six per row plus one is
            // enough room for every distinct name. Three rows give Math.Max(20, 19) = 20 entries,
            // and five rows give 31. Each entry is created here so its fields can be set directly.
            array = new Report_Entry[Math.Max(20, dataTable.Rows.Count * 6 + 1)];
            for (int i2 = 0; i2 < array.Length; i2++) { array[i2] = new Report_Entry(); }
            bool flag = false;
            bool flag2 = false;
            string text3 = "";
            double num2 = 0.0;
            int num3 = 0;
            // The first pass builds the list of distinct concept names in array[0..num) from slots
            // excep1nom to excep6nom of every row. For example, row 1 with "BONO" in slot 1 adds
            // BONO at index 0. Row 2 with "BONO" then "VALES" finds BONO already listed and
            // appends VALES at index 1. Monto is summed here but reset before the second pass, so
            // only the names and their order reach the sheet.
            while (num3 < dataTable.Rows.Count)
            {
                // flag is cleared at the start of each row, so the first slot does not see the
                // result of the previous row's last slot.
                flag = false;
                text3 = dataTable.Rows[num3]["excep1nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep1num"].ToString());
                // The scan stops by pushing the index past num when an entry equals the current
                // name, which leaves flag false. If nothing matches, flag stays true from the last
                // mismatch. While num is 0 the scan does not run, and flag keeps its earlier
                // value.
                for (int i3 = 0; i3 < num; i3++)
                {
                    if (array[i3].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i3 = num + 10;
                }
                // A name not yet listed is stored at position num, and num grows by one. Empty
                // slot names are never stored.
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                // flag2 is false only until the first name has been stored. This block catches the
                // very first non-empty slot, when the list is still empty and the scan above
                // cannot set flag.
                if (!flag2 && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto = num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                    flag2 = true;
                }
                text3 = dataTable.Rows[num3]["excep2nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep2num"].ToString());
                for (int i4 = 0; i4 < num; i4++)
                {
                    if (array[i4].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i4 = num + 10;
                }
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                if (!flag2 && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto = num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                    flag2 = true;
                }
                text3 = dataTable.Rows[num3]["excep3nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep3num"].ToString());
                for (int i5 = 0; i5 < num; i5++)
                {
                    if (array[i5].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i5 = num + 10;
                }
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                if (!flag2 && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto = num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                    flag2 = true;
                }
                text3 = dataTable.Rows[num3]["excep4nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep4num"].ToString());
                for (int i = 0; i < num; i++)
                {
                    if (array[i].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i = num + 10;
                }
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                if (!flag2 && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto = num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                    flag2 = true;
                }
                text3 = dataTable.Rows[num3]["excep5nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep5num"].ToString());
                for (int i = 0; i < num; i++)
                {
                    if (array[i].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i = num + 10;
                }
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                text3 = dataTable.Rows[num3]["excep6nom"].ToString();
                num2 = milibreria.retornanumero(dataTable.Rows[num3]["excep6num"].ToString());
                for (int i = 0; i < num; i++)
                {
                    if (array[i].Concepto != text3)
                    {
                        flag = true;
                        str = text3;
                        continue;
                    }
                    flag = false;
                    i = num + 10;
                }
                if (flag && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto += num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                }
                if (!flag2 && text3 != "")
                {
                    array[num].Concepto = text3;
                    array[num].Monto = num2;
                    array[num].Empleado = dataTable.Rows[num3]["nombre"].ToString();
                    num++;
                    flag2 = true;
                }
                checked
                {
                    num3++;
                }
            }
            // Excel is started only when the range returned at least one period.
            if (dataTable.Rows.Count > 0)
            {
                // A visible Excel instance is started through COM interop, so the user watches the
                // new sheet fill row by row.
                Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
                application.Visible = true;
                Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add();
                Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets.Add();
                checked
                {
                    // Column widths are set over rows 1 to 3500 for columns A to D and G. Columns
                    // E and F keep the default width.
                    Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range("A1", "A" + 3500.ToString());
                    range.ColumnWidth = 18;
                    Microsoft.Office.Interop.Excel.Range range2 = worksheet.get_Range("B1", "B" + 3500.ToString());
                    range2.ColumnWidth = 18;
                    Microsoft.Office.Interop.Excel.Range range3 = worksheet.get_Range("C1", "C" + 3500.ToString());
                    range3.ColumnWidth = 25;
                    Microsoft.Office.Interop.Excel.Range range4 = worksheet.get_Range("D1", "D" + 3500.ToString());
                    range4.ColumnWidth = 18;
                    Microsoft.Office.Interop.Excel.Range range5 = worksheet.get_Range("G1", "G" + 3500.ToString());
                    range5.ColumnWidth = 18;
                    // Row 1 holds the company and row 2 the title with the range and employee. Row
                    // 3 holds the headers, and the data starts at row 5.
                    worksheet.Cells[1, 1] = milibreria.EmpresaEnUso;
                    worksheet.Cells[2, 1] = "INFORMACION HISTORICA DEL " + karini.Text + " al " + karfin.Text + " de " + dropempleado.Text;
                    worksheet.Cells[3, 1] = "INICIAL";
                    worksheet.Cells[3, 2] = "FINAL";
                    worksheet.Cells[3, 3] = "SUELDO B";
                    worksheet.Cells[3, 4] = "SUELDO";
                    worksheet.Cells[3, 5] = "SUBSIDIO";
                    worksheet.Cells[3, 6] = "ISR";
                    worksheet.Cells[3, 7] = "IMSS";
                    int num4 = 8;
                    int num5 = num;
                    for (int i = 0; i < num5; i = checked(i + 1))
                    {
                        worksheet.Cells[3, num4 + i] = array[i].Concepto;
                        // Monto is zeroed so the second pass totals each concept only from the
                        // values it places on the sheet.
                        array[i].Monto = 0.0;
                    }
                    num4 += num;
                    int num6 = 5;
                    double num7 = 0.0;
                    string text4 = "0";
                    double num8 = 0.0;
                    double num9 = 0.0;
                    double num10 = 0.0;
                    double num11 = 0.0;
                    double num12 = 0.0;
                    double num13 = 0.0;
                    double num14 = 0.0;
                    string text5 = "";
                    string text6 = dropconcepto.Text;
                    int num15 = 0;
                    // The second pass writes one sheet row per stored period, starting at row 5.
                    while (num15 < dataTable.Rows.Count)
                    {
                        // num4 goes back to 8 on every row, so concept index k always lands under
                        // the header written at column 8 + k.
                        num4 = 8;
                        milibreria.checafechamex(dataTable.Rows[num15]["fecha_ini"].ToString());
                        text = milibreria.fechamex;
                        milibreria.checafechamex(dataTable.Rows[num15]["fecha_fin"].ToString());
                        text2 = milibreria.fechamex;
                        // Fixed columns: A start, B end, C sneto, D salariodiario × pago, E
                        // csubempleo, F cisr, G cimss. The start and end dates are written again
                        // between each of the other columns.
                        worksheet.Cells[num6, 1] = text;
                        worksheet.Cells[num6, 2] = text2;
                        worksheet.Cells[num6, 5] = dataTable.Rows[num15]["csubempleo"].ToString();
                        worksheet.Cells[num6, 1] = text;
                        worksheet.Cells[num6, 2] = text2;
                        worksheet.Cells[num6, 6] = dataTable.Rows[num15]["cisr"].ToString();
                        worksheet.Cells[num6, 1] = text;
                        worksheet.Cells[num6, 2] = text2;
                        worksheet.Cells[num6, 7] = dataTable.Rows[num15]["cimss"].ToString();
                        worksheet.Cells[num6, 1] = text;
                        worksheet.Cells[num6, 2] = text2;
                        worksheet.Cells[num6, 3] = dataTable.Rows[num15]["sneto"].ToString();
                        worksheet.Cells[num6, 1] = text;
                        worksheet.Cells[num6, 2] = text2;
                        // Column D is the daily salary times the paid days, so 250 × 15 gives
                        // 3750.
                        worksheet.Cells[num6, 4] = milibreria.retornanumero(dataTable.Rows[num15]["salariodiario"].ToString()) * milibreria.retornanumero(dataTable.Rows[num15]["pago"].ToString());
                        // The concept columns are filled only when checkBox3 is checked. Otherwise
                        // only columns A to G are written.
                        if (checkBox3.Checked)
                        {
                            int num16 = num;
                            // For each listed concept, all six slots of the row are compared with
                            // it. A matching slot writes its raw text into column 8 + index and
                            // adds to that concept's Monto. It also adds to a running sum: num7
                            // for slot 1, num9 for slot 2, num11 for slot 3, num13 for slot 4 and
                            // num14 for slots 5 and 6.
                            for (int num17 = 0; num17 < num16; num17 = checked(num17 + 1))
                            {
                                if (dataTable.Rows[num15]["excep1nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep1num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep1nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                    num7 += milibreria.retornanumero(text4);
                                }
                                if (dataTable.Rows[num15]["excep2nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep2num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep2nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    num9 += milibreria.retornanumero(text4);
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                }
                                if (dataTable.Rows[num15]["excep3nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep3num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep3nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    num11 += milibreria.retornanumero(text4);
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                }
                                if (dataTable.Rows[num15]["excep4nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep4num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep4nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    num13 += milibreria.retornanumero(text4);
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                }
                                if (dataTable.Rows[num15]["excep5nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep5num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep5nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    num14 += milibreria.retornanumero(text4);
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                }
                                if (dataTable.Rows[num15]["excep6nom"].ToString() == array[num17].Concepto)
                                {
                                    text4 = dataTable.Rows[num15]["excep6num"].ToString();
                                    text5 = dataTable.Rows[num15]["excep6nom"].ToString();
                                    worksheet.Cells[num6, num4 + num17] = text4;
                                    num14 += milibreria.retornanumero(text4);
                                    array[num17].Monto += milibreria.retornanumero(text4);
                                }
                                text4 = "";
                            }
                            num4 += num;
                        }
                        num6++;
                        checked
                        {
                            num15++;
                        }
                    }
                }
            }
            // The table is released and the busy image is replaced once the sheet is done. This
            // also happens when no rows were found.
            dataTable.Dispose();
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }

    private void button29_Click(object sender, EventArgs e)
    {
        // Hides the panel in groupBox8.
        groupBox8.Visible = false;
    }

    /// <summary>
    /// Asks whether to recalculate one employee ("U", handled by calculasdi) or all of them ("T").
    /// Cancel, or any other answer, changes nothing.
    /// </summary>
    private void modificasdi()
    {
        string inputValue = "";
        DialogResult dialogResult = milibreria.InputBox("CUIDADO", "Se procede a cambiar el salario Integrado y el factor de integracion, Quieres calcular para un empleado 'U' o todos empleados 'T'?:", ref inputValue, false);
        DialogResult dialogResult2 = dialogResult;
        if (dialogResult2 != DialogResult.OK)
        {
            return;
        }
        if (inputValue == "U")
        {
            calculasdi();
        }
        if (inputValue == "T")
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            Application.DoEvents();
            // Only the current user's active employees (activo 'S') are recalculated.
            DataTable dataTable = milibreria.readdataset("SELECT * FROM nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "' and activo='S'", "nom_empleados");
            double num = 0.0;
            int num2 = 0;
            checked
            {
                while (num2 < dataTable.Rows.Count)
                {
                    // Today is taken through a short-date string, so the time of day is dropped
                    // before the seniority days are counted.
                    string text = DateTime.Now.ToShortDateString();
                    string text2 = "";
                    DateTime dateTime = Convert.ToDateTime(text);
                    text2 = dataTable.Rows[num2]["fecha_alta"].ToString();
                    DateTime dateTime2;
                    // A fecha_alta of five characters or fewer, such as an empty one, counts as
                    // today, which gives zero years.
                    if (text2.Length > 5)
                    {
                        dateTime2 = Convert.ToDateTime(text2);
                    }
                    else
                    {
                        dateTime2 = dateTime;
                    }
                    double totalDays = dateTime.Subtract(dateTime2).TotalDays;
                    // Convert.ToInt16 rounds the day count, and integer division by 365 drops the
                    // remainder: 1157.4 days become 1157 and then 3 years. A start date 400 days
                    // ahead gives -1, which takes the "12" branch. One only 10 days ahead gives 0,
                    // since -10 / 365 truncates to 0.
                    int years = Convert.ToInt16(totalDays) / 365;
                    string text3 = "";
                    if (years >= 0)
                    {
                        text3 = cuantosdiasvacaciones(years);
                    }
                    else
                    {
                        text3 = "12";
                    }
                    Application.DoEvents();
                    // The factor is computed from the start date, the vacation days just found,
                    // porvac, diasagui and salariodiario. DoEvents around the call keeps the form
                    // repainting during long runs.
                    num = calc_Factor_imss(dataTable.Rows[num2]["fecha_alta"].ToString(), text3, dataTable.Rows[num2]["porvac"].ToString(), dataTable.Rows[num2]["diasagui"].ToString(), dataTable.Rows[num2]["salariodiario"].ToString());
                    Application.DoEvents();
                    // The vacation days and the factor are stored together, so diasvac and facint
                    // always come from the same calculation.
                    milibreria.actualiza("update nom_empleados set diasvac=" + text3 + ",facint=" + num.ToString() + " where num_empleado=" + dataTable.Rows[num2]["num_empleado"].ToString(), "nom_empleados");
                    num2++;
                }
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
        }
    }

    private void button30_Click(object sender, EventArgs e)
    {
        // Runs the one-or-all recalculation of vacation days and the integration factor.
        modificasdi();
    }

    private void button31_Click(object sender, EventArgs e)
    {
        string inputValue = "";
        DialogResult dialogResult = milibreria.InputBox("Utilidad", "Favor de escribir el monto de Utilidad:", ref inputValue, false);
        DialogResult dialogResult2 = dialogResult;
        if (dialogResult2 != DialogResult.OK)
        {
            return;
        }
        // A zero amount, or text that reads as zero, is rejected before anything is changed.
        if (milibreria.retornanumero(inputValue) == 0.0)
        {
            System.Windows.Forms.MessageBox.Show("cuidado el valor no puede ser 0 o verificar sean valores numericos.");
            return;
        }
        string text = perinical.Text;
        milibreria.checafechamex(text);
        text = milibreria.fechamex;
        string text2 = perfin.Text;
        milibreria.checafechamex(text2);
        text2 = milibreria.fechamex;
        ocupado.Image = Properties.Resources.loader_white;
        ocupado.Refresh();
        // The form is disabled while the amounts are written and enabled again at the end.
        base.Enabled = false;
        DataTable dataTable = new DataTable();
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        double num5 = 0.0;
        double num6 = 0.0;
        double num7 = 0.0;
        // Only half of the entered amount is spread, so 100000 becomes 50000.
        num = milibreria.retornanumero(inputValue) / 2.0;
        // The net pay of every captured exception row for the current user and exactly this period
        // is summed.
        dataTable = milibreria.readdataset("SELECT sum(sneto) as cuanto FROM nom_excepciones where usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_ini='" + sqltexto(text) + "' and fecha_fin='" + sqltexto(text2) + "'", "nom_excepciones");
        if (dataTable.Rows.Count > 0)
        {
            // The factor is the half-amount per unit of net pay. 50000 over a summed sneto of
            // 250000 gives 0.2.
            num2 = num / milibreria.retornanumero(dataTable.Rows[0]["cuanto"].ToString());
            dataTable = milibreria.readdataset("SELECT *, sneto as cuanto FROM nom_excepciones where usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_ini='" + sqltexto(text) + "' and fecha_fin='" + sqltexto(text2) + "'", "nom_excepciones");
            checked
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Each row's share is factor × its own sneto, so 0.2 × 10000 gives 2000, which
                    // is stored in imssexento. num3 accumulates the shares, so it ends at the
                    // half-amount.
                    num4 = num2 * milibreria.retornanumero(dataTable.Rows[i]["cuanto"].ToString());
                    num3 += num2 * milibreria.retornanumero(dataTable.Rows[i]["cuanto"].ToString());
                    // num6 sums each sneto times 365. num7 is then the half-amount divided by that
                    // yearly total.
                    num5 = milibreria.retornanumero(dataTable.Rows[i]["cuanto"].ToString()) * 365.0;
                    num6 += num5;
                    // The share is written to every exception row of that employee in the same
                    // user and period.
                    milibreria.actualiza("update nom_excepciones set imssexento=" + num4.ToString() + " where num_empleado=" + dataTable.Rows[i]["num_empleado"].ToString() + " and usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_ini='" + sqltexto(text) + "' and fecha_fin='" + sqltexto(text2) + "'", "nom_excepciones");
                }
                num7 = num / num6;
            }
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("no hay excepciones capturadas de PTU en el periodo solicitado....");
        }
        dataTable.Dispose();
        ocupado.Image = Properties.Resources.HAPPY;
        ocupado.Refresh();
        base.Enabled = true;
    }

    private void button32_Click(object sender, EventArgs e)
    {
        // The result box is cleared first. It receives the employees with no account row, then the
        // whole account list.
        finded.Text = "";
        ocupado.Image = Properties.Resources.loader_white;
        ocupado.Refresh();
        DataTable dataTable = new DataTable();
        DataTable dataTable2 = milibreria.readdataset("SELECT * FROM nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_empleados");
        checked
        {
            for (int i = 0; i < dataTable2.Rows.Count; i++)
            {
                // Each of the current user's employees is looked up by number in
                // nom_empleado_cuenta. Those with no row are listed after "Nolocalizado->".
                dataTable = milibreria.readdataset("select * from nom_empleado_cuenta where num_empleado=" + dataTable2.Rows[i]["num_empleado"].ToString() + " and usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_empleado_cuenta");
                if (dataTable.Rows.Count == 0)
                {
                    finded.Text = finded.Text + " Nolocalizado-> " + dataTable2.Rows[i]["num_empleado"].ToString() + " " + dataTable2.Rows[i]["nombre"].ToString() + "\n";
                }
            }
            // Every account row of the user follows, as employee number and account.
            dataTable = milibreria.readdataset("select * from nom_empleado_cuenta where usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_empleado_cuenta");
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                finded.Text = finded.Text + dataTable.Rows[i]["num_empleado"].ToString() + " Cta= " + dataTable.Rows[i]["cuenta"].ToString() + "\n";
            }
            dataTable.Dispose();
            dataTable2.Dispose();
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }

    private void acalcular()
    {
        // The minimum-wage row is chosen by the current calendar year, not by the payroll period.
        string value = DateTime.Now.Year.ToString();
        double num = 0.0;
        // Three modes fill infopago. "Veces SM" is value × zone wage / 30.4, "Porcentaje" is value
        // × tsal, and "Cuota Fija" is value / 30.4. Any other mode leaves infopago unchanged.
        if (tipodesc.Text == "Veces SM")
        {
            DataTable dataTable = milibreria.readdataset2("select * from nom_smg where year='" + value + "'", "nom_smg", 2);
            if (dataTable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado no hay salario minimo SMGZ para el calculo ");
            }
            else
            {
                // Only zones "A" and "B" pick a wage. Any other zone leaves num at 0.
                if (zona.Text == "A")
                {
                    num = milibreria.retornanumero(dataTable.Rows[0]["a"].ToString());
                }
                if (zona.Text == "B")
                {
                    num = milibreria.retornanumero(dataTable.Rows[0]["b"].ToString());
                }
            }
            // For example, 20 × 100 / 30.4 gives 65.79. This line also runs when no wage row
            // exists, which gives 0.
            infopago.Text = Math.Round(milibreria.retornanumero(valorinfonavit.Text) * num / 30.4, 2).ToString();
        }
        if (tipodesc.Text == "Porcentaje")
        {
            // A value of 0.2 with tsal 500 gives 100.
            infopago.Text = Math.Round(milibreria.retornanumero(valorinfonavit.Text) * milibreria.retornanumero(tsal.Text), 2).ToString();
        }
        if (tipodesc.Text == "Cuota Fija")
        {
            // 30.4 is used as the days per month, so 1520 gives 50.
            infopago.Text = Math.Round(milibreria.retornanumero(valorinfonavit.Text) / 30.4, 2).ToString();
        }
    }

    private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The discount is recalculated whenever the discount type changes.
        acalcular();
    }

    private void valorinfonavit_Leave(object sender, EventArgs e)
    {
        // The discount is also recalculated when the value box loses focus.
        acalcular();
    }

    private void comboBox4_Leave(object sender, EventArgs e)
    {
        // The state combo is refilled with the states of the country typed in pais.
        milibreria.llenacombo2(bedos, "SELECT edo,estado FROM estados where pais='" + sqltexto(pais.Text) + "'", "estados", "edo", "estado", 2, 2);
    }

    private void bedos_Leave(object sender, EventArgs e)
    {
        checked
        {
            // Postal codes are loaded only for country "MEX" and only when a state is selected.
            if (pais.Text == "MEX" && bedos.SelectedValue != null)
            {
                DataTable table = new DataTable();
                table = milibreria.readdataset2("select * from estados where pais='" + sqltexto(pais.Text) + "' and edo='" + sqltexto(bedos.SelectedValue.ToString()) + "'", "estados", 2);
                if (table.Rows.Count > 0)
                {
                    // cp_tabla is keyed by the state's id column, not by its edo code, so the id
                    // is looked up first.
                    string str = table.Rows[0]["id"].ToString();
                    milibreria.llenacombo2(tcp, "SELECT edo,cp FROM cp_tabla where edo='" + sqltexto(str) + "'", "cp_tabla", "edo", "cp", 2, 2);
                }
            }
        }
    }

    private void ver10ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string inputValue = "";
        // With OK and "S", rephist2ant runs before rephistoant. With OK and any other answer, only
        // rephistoant runs.
        DialogResult dialogResult = milibreria.InputBox("Recrear", "Quieres Recrear el Acumulado? S/N:", ref inputValue, false);
        DialogResult dialogResult2 = dialogResult;
        if (dialogResult2 == DialogResult.OK)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            if (inputValue == "S")
            {
                rephist2ant();
            }
            rephistoant();
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }

    private void ver12ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string inputValue = "";
        // Same flow as the menu above, using rephist2 and then rephisto.
        DialogResult dialogResult = milibreria.InputBox("Recrear", "Quieres Recrear el Acumulado? S/N:", ref inputValue, false);
        DialogResult dialogResult2 = dialogResult;
        if (dialogResult2 == DialogResult.OK)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            if (inputValue == "S")
            {
                rephist2();
            }
            rephisto();
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }
}
