/*
 * Recalculates each employee's integrated daily salary (SDI) and integration factor, runs a
 * period's payroll calculation once no saved history exists for its dates, deactivates an employee
 * with a log entry, exports a grid to Excel, builds an Excel payroll report, and fills the detail
 * panel when a grid row is clicked. Data goes through milibreria: readdataset loads DataTables
 * from SQL text built by concatenation, actualiza and insertaregistro write back, and
 * checafechamex leaves its converted date in the shared milibreria.fechamex, so that field must be
 * read right after each call. The period button runs makecalcSDI before acalcularnomina and then
 * sets mododata to "calculada", and that text is what selects the report's data source in
 * button8_Click. Every read and update here is restricted to milibreria.Usuario.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Application = System.Windows.Forms.Application;

namespace test2
{
    public partial class nomina : Form
    {

        /// <summary>
        /// Recomputes the factor and SDI for every nom_empleados_calc row of the current user and
        /// writes diasvac, diasagui, porvac, sdi and facint back to nom_empleados by num_empleado.
        /// Zero vacation days, vacation premium or bonus days fall back to 6, 0.25 and 15, and
        /// those defaults are what get persisted.
        /// </summary>
        private void makecalcSDI()
        {
            // The same table is passed by ref to traesmg on every pass, so whatever traesmg places
            // in it carries over to later employees.
            DataTable tablaSmg = new DataTable();
            Application.DoEvents();
            DataTable empleados = milibreria.readdataset("select * from nom_empleados_calc where usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
            // Round-tripping through the short date string drops the time of day, so hoy is today
            // at midnight and differences against a date-only fecha_alta come out as whole days.
            string hoyTexto = DateTime.Now.ToShortDateString();
            DateTime hoy = Convert.ToDateTime(hoyTexto);
            for (int i = 0; i < empleados.Rows.Count; i++)
            {
                DateTime fechaAlta = Convert.ToDateTime(empleados.Rows[i]["fecha_alta"].ToString());
                double diasTrabajados = hoy.Subtract(fechaAlta).TotalDays;
                // Whole years of service by integer division: 730 days gives 2, 729 gives 1.
                int antiguedad = Convert.ToInt16(diasTrabajados) / 365;
                // Ceiling for the SDI: 25 times the value returned by traesmg, evaluated again for
                // each employee.
                double topeSdi = 25.0 * this.traesmg(ref tablaSmg);
                double diasAnio = 365.0;
                double diasVacaciones = milibreria.retornanumero(empleados.Rows[i]["diasvac"].ToString());
                // A zero from retornanumero means no value was set, so the default of 6 days is
                // used and later saved.
                if (diasVacaciones == 0.0)
                {
                    diasVacaciones = 6.0;
                }
                double primaVacacional = milibreria.retornanumero(empleados.Rows[i]["porvac"].ToString());
                if (primaVacacional == 0.0)
                {
                    primaVacacional = 0.25;
                }
                double diasAguinaldo = milibreria.retornanumero(empleados.Rows[i]["diasagui"].ToString());
                if (diasAguinaldo == 0.0)
                {
                    diasAguinaldo = 15.0;
                }
                // Premium days are vacation days times the premium rate; with the defaults 6 ×
                // 0.25 = 1.5.
                double diasPrima = diasVacaciones * primaVacacional;
                double aguinaldo = diasAguinaldo;
                // Factor = (365 + premium days + bonus days) / 365; with the defaults (365 + 1.5 +
                // 15) / 365 = 381.5 / 365 ≈ 1.045205.
                double factor = (diasAnio + diasPrima + aguinaldo) / 365.0;
                // Only the stored facint is rounded to four places (1.0452 in the example); the
                // SDI below uses the unrounded factor.
                double factorRedondeado = Math.Round(factor, 4);
                // A daily salary of 200 with the default factor gives 200 × 1.045205 ≈ 209.04
                // before the cap.
                double sdiCalculado = milibreria.retornanumero(empleados.Rows[i]["salariodiario"].ToString()) * factor;
                // Any SDI above 25 times the traesmg value is clamped to that ceiling.
                if (sdiCalculado > topeSdi)
                {
                    sdiCalculado = topeSdi;
                }
                double sdi = sdiCalculado;
                Application.DoEvents();
                // The update targets nom_empleados, not the nom_empleados_calc table that was
                // read, matching the row by user and employee number.
                milibreria.actualiza(string.Concat(new string[]
                {
                    "update nom_empleados set diasvac=",
                    diasVacaciones.ToString(),
                    ",diasagui=",
                    diasAguinaldo.ToString(),
                    ",porvac=",
                    primaVacacional.ToString(),
                    ",sdi=",
                    sdi.ToString(),
                    ",facint=",
                    factorRedondeado.ToString(),
                    " where usuario='",
                    milibreria.Usuario,
                    "' and num_empleado=",
                    empleados.Rows[i]["num_empleado"].ToString()
                }), "nom_empleados");
            }
            empleados.Dispose();
        }

        /// <summary>
        /// Calculates the payroll for the period typed in perinical and perfin, refusing to do so
        /// when history rows for exactly those dates already exist.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // modocalculo is set to "REAL" before the calculation starts.
            this.modocalculo = "REAL";
            string fechaInicio = this.perinical.Text;
            // checafechamex leaves its converted result in milibreria.fechamex, which is copied
            // right away, before the next call overwrites it.
            milibreria.checafechamex(fechaInicio);
            fechaInicio = milibreria.fechamex;
            string fechaFin = this.perfin.Text;
            milibreria.checafechamex(fechaFin);
            fechaFin = milibreria.fechamex;
            this.ocupado.Image = test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            // The form stays disabled while the calculation runs; DoEvents lets the loader image
            // repaint meanwhile.
            this.Enabled = false;
            Application.DoEvents();
            DataTable historia = milibreria.readdataset(string.Concat(new string[]
            {
                "select * from nom_empleados_historia where usuario='",
                milibreria.Usuario,
                "' and fecha_ini='",
                fechaInicio,
                "' and fecha_fin='",
                fechaFin,
                "'"
            }), "nom_empleados_calc");
            // Any history row for this user with the same start and end dates means the period was
            // already calculated; the handler re-enables the form and returns without changing
            // data.
            int rows = historia.Rows.Count;
            if (rows > 0)
            {
                MessageBox.Show("Cuidado ese periodo ya fue calculado ");
                historia.Dispose();
                this.Enabled = true;
                return;
            }
            Application.DoEvents();
            // Order matters: SDI and factors are refreshed in nom_empleados before acalcularnomina
            // runs.
            this.makecalcSDI();
            Application.DoEvents();
            this.acalcularnomina();
            // button12 is shown only after a completed calculation.
            this.button12.Visible = true;
            this.Enabled = true;
            MessageBox.Show("Nomina Calculada, favor de verificar y si es correcto favor de GRABAR para cerrar el periodo");
            this.ocupado.Image = test2.Properties.Resources.HAPPY;
            // Setting mododata to "calculada" makes button8_Click read nom_empleados_calc instead
            // of the history table.
            this.mododata.Text = "calculada";
        }

        /// <summary>
        /// Deactivates the employee whose number is in tnum once the user answers S in an input box
        /// (any case, surrounding spaces ignored) and logs the change; any other answer or a
        /// cancelled box leaves everything unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string respuesta = "";
            if (milibreria.InputBox("CUIDADO", "Quieres Desactivar al empleado? S/N:", ref respuesta, false) == DialogResult.OK && respuesta.Trim().ToUpper() == "S")
            {
                // Only activo changes; the employee row stays in nom_empleados, marked 'N'.
                milibreria.actualiza(string.Concat(new string[]
                {
                    "update nom_empleados set activo='N' where num_empleado=",
                    milibreria.retornanumero(this.tnum.Text).ToString(),
                    " and usuario='",
                    milibreria.Usuario,
                    "'"
                }), "nom_empleados");
                // Today's date goes through the same checafechamex conversion as the period dates
                // before it is stored in LogFile.
                string fecha = DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fecha);
                fecha = milibreria.fechamex;
                milibreria.insertaregistro(string.Concat(new string[]
                {
                    "insert into LogFile(usuario,nick,fecha,operacion) values ('",
                    milibreria.Usuario,
                    "','",
                    milibreria.NickUser,
                    "','",
                    fecha,
                    "','Cambio Empleado ",
                    milibreria.retornanumero(this.tnum.Text).ToString(),
                    "')"
                }));
                MessageBox.Show("Informacion Actualizada ..");
            }
        }

        /// <summary>
        /// Writes a grid to a new Excel workbook chosen through a save dialog: titulo entries fill
        /// row 1 and grid row i goes to sheet row i + 2, so row 0 lands on row 2. The last grid row
        /// is not exported, and the titles are written only when at least one other row exists. A
        /// cancelled dialog does nothing.
        /// </summary>
        private void ExportarDataGridViewExcel(DataGridView grd, ArrayList titulo)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
                Workbook workbook = application.Workbooks.Add(Missing.Value);
                Worksheet worksheet = (Worksheet)workbook.Worksheets[1];
                // The title count and the grid's column count are used independently, so titles
                // and data columns need not match in number.
                int numTitulos = Convert.ToInt16(titulo.Count.ToString());
                for (int i = 0; i < grd.Rows.Count - 1; i++)
                {
                    // The first pass also writes the title row; data placement is the same i + 2
                    // as in the else branch.
                    if (i == 0)
                    {
                        for (int j = 0; j < numTitulos; j++)
                        {
                            worksheet.Cells[1, j + 1] = titulo[j];
                        }
                        for (int j = 0; j < grd.Columns.Count; j++)
                        {
                            worksheet.Cells[2, j + 1] = grd.Rows[i].Cells[j].Value.ToString();
                        }
                    }
                    else
                    {
                        for (int j = 0; j < grd.Columns.Count; j++)
                        {
                            worksheet.Cells[i + 2, j + 1] = grd.Rows[i].Cells[j].Value.ToString();
                        }
                    }
                }
                // Saved in the xlWorkbookNormal format, then the workbook is closed and the Excel
                // instance quit.
                workbook.SaveAs(saveFileDialog.FileName, XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                workbook.Close(true, Missing.Value, Missing.Value);
                application.Quit();
            }
        }

        /// <summary>
        /// Builds an on-screen Excel payroll sheet from either a period's saved history (mododata
        /// "creado") or the current calculation (mododata "calculada"). A first pass collects the
        /// distinct non-empty names in the six excepNnom slots into conceptos, each becoming its
        /// own column; a second pass writes one row per employee and accumulates concept sums, ISR,
        /// subsidy, IMSS, net pay and SDN for a closing totals row. If mododata holds neither text,
        /// datos stays empty and only headers and a totals row of zeros are written.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            this.ocupado.Image = test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            string fechaInicio = "";
            // This array is replaced once the number of rows is known.
            Report_Entry[] conceptos = new Report_Entry[20];
            for (int n = 0; n < 20; n++)
            {
                conceptos[n] = new Report_Entry();
            }
            int numConceptos = 0;
            string consulta = "";
            DataTable datos = new DataTable();
            if (this.mododata.Text == "creado")
            {
                // In history mode the start date comes from comboBox2; an invalid date stops the
                // report before anything is queried.
                if (!milibreria.checafechamex(this.comboBox2.Text))
                {
                    MessageBox.Show("Cuidado con la fecha ..");
                    return;
                }
                fechaInicio = milibreria.fechamex;
                milibreria.checafechamex(this.perfin.Text);
                consulta = string.Concat(new string[]
                {
                    "select * from nom_empleados_historia WHERE Periocidad ='",
                    this.comboBox3.Text.ToUpper().Replace("'", "''"),
                    "'  AND ACTIVO='S' and usuario='",
                    milibreria.Usuario,
                    "' and fecha_ini='",
                    fechaInicio,
                    "' order by nombre"
                });
                datos = milibreria.readdataset(consulta, "nom_empleados_historia");
            }
            if (this.mododata.Text == "calculada")
            {
                // The column list includes every column the report reads later, such as uuid,
                // nofactura and isrcalculado.
                consulta = "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num,excep3nom, excep3num, csubempleo, cisr, cimss, sneto, totalexcep_deducible,fecha_desactivado, excep4nom, excep4num, excep5nom, excep5num, excep6nom, excep6num,pensionados,isrcalculado,nofactura,uuid  FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'  order by nombre";
                datos = milibreria.readdataset(consulta, "nom_empleados_calc");
            }
            // Each row contributes at most six concept names, so rows × 6 + 1 slots cannot run
            // out; 10 rows give 61 slots, and fewer than 4 rows keep the minimum of 20.
            conceptos = new Report_Entry[Math.Max(20, datos.Rows.Count * 6 + 1)];
            for (int n = 0; n < conceptos.Length; n++) { conceptos[n] = new Report_Entry(); }
            // primerConcepto registers the very first non-empty name, because the search loops
            // below do not run while numConceptos is 0.
            bool primerConcepto = false;
            bool esNuevo;
            string concepto;
            double importe;
            double totalIsr = 0.0;
            double totalImss = 0.0;
            double totalSubempleo = 0.0;
            for (int i = 0; i < datos.Rows.Count; i++)
            {
                // After the search, esNuevo is true only when no registered entry has the same
                // name: a match sets it false and pushes n past the end to leave the loop.
                esNuevo = false;
                concepto = datos.Rows[i]["excep1nom"].ToString();
                importe = Math.Round(milibreria.retornanumero(datos.Rows[i]["excep1num"].ToString()), 2);
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                // A name not yet registered is appended at the next free slot; empty names are
                // never registered.
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    // Amounts added to Monto in this pass are not used: every Monto is reset to 0
                    // while the header is written and the sums are rebuilt in the second pass.
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }
                // Registers the first non-empty name of the whole data set and sets primerConcepto
                // so this block runs at most once per report.
                if (!primerConcepto && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                    primerConcepto = true;
                }

                // Same search-and-register steps for the second slot; while numConceptos is still
                // 0 the search does not run and esNuevo stays false.
                concepto = datos.Rows[i]["excep2nom"].ToString();
                importe = Math.Round(milibreria.retornanumero(datos.Rows[i]["excep2num"].ToString()), 2);
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }
                if (!primerConcepto && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                    primerConcepto = true;
                }

                // Third slot, handled with the same steps.
                concepto = datos.Rows[i]["excep3nom"].ToString();
                importe = Math.Round(milibreria.retornanumero(datos.Rows[i]["excep3num"].ToString()), 2);
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }
                if (!primerConcepto && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                    primerConcepto = true;
                }

                // Fourth slot, handled with the same steps.
                concepto = datos.Rows[i]["excep4nom"].ToString();
                importe = Math.Round(milibreria.retornanumero(datos.Rows[i]["excep4num"].ToString()), 2);
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }
                if (!primerConcepto && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                    primerConcepto = true;
                }

                concepto = datos.Rows[i]["excep5nom"].ToString();
                importe = Math.Round(milibreria.retornanumero(datos.Rows[i]["excep5num"].ToString()), 2);
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }

                // Sixth slot, handled with the same search and registration.
                concepto = datos.Rows[i]["excep6nom"].ToString();
                importe = milibreria.retornanumero(datos.Rows[i]["excep6num"].ToString());
                for (int n = 0; n < numConceptos; n++)
                {
                    if (conceptos[n].Concepto != concepto)
                    {
                        esNuevo = true;
                    }
                    else
                    {
                        esNuevo = false;
                        n = numConceptos + 10;
                    }
                }
                if (esNuevo && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = conceptos[numConceptos].Monto + importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                }
                if (!primerConcepto && concepto != "")
                {
                    conceptos[numConceptos].Concepto = concepto;
                    conceptos[numConceptos].Monto = importe;
                    conceptos[numConceptos].Empleado = datos.Rows[i]["nombre"].ToString();
                    numConceptos++;
                    primerConcepto = true;
                }
            }
            // Excel is made visible and the sheet is left open for the user; nothing is saved
            // here.
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            object missing = Missing.Value;
            excel.Visible = true;
            Workbook workbook = excel.Workbooks.Add(missing);
            Worksheet worksheet = new Worksheet();
            // A new sheet is added to the fresh workbook and receives all following writes.
            worksheet = (Worksheet)workbook.Sheets.Add(missing, missing, missing, missing);
            // Column A gets a width of 18 and a currency number format over rows 1 to 700; column
            // B gets only the width.
            Range range = worksheet.Range["A1", "A" + 700];
            range.ColumnWidth = 18;
            range.NumberFormat = "$0,000.00";
            range = worksheet.Range["B1", "B" + 100];
            range.ColumnWidth = 18;
            worksheet.Cells[1, 1] = milibreria.EmpresaEnUso;
            worksheet.Cells[2, 1] = "NOMINA DEL " + this.perinical.Text + " al " + this.perfin.Text;
            worksheet.Cells[3, 1] = "NOMBRE";
            worksheet.Cells[3, 2] = "IMSS";
            worksheet.Cells[3, 3] = "RFC";
            worksheet.Cells[3, 4] = "CURP";
            worksheet.Cells[3, 5] = "SALARIO DIARIO";
            worksheet.Cells[3, 6] = "PAGO";
            worksheet.Cells[3, 7] = "SDN";
            worksheet.Cells[3, 8] = "ISR";
            worksheet.Cells[4, 8] = "TABLA";
            worksheet.Cells[3, 9] = "SUBSIDIO";
            worksheet.Cells[3, 10] = "ISR";
            worksheet.Cells[4, 9] = "CAUSADO";
            worksheet.Cells[4, 10] = "CAUSADO";
            // UUID goes to column max(21, 16 + numConceptos), which is one past the cost-centre
            // column once there are five or more concepts; with 3 concepts it lands in 21 while
            // the cost centre is in 18.
            worksheet.Cells[4, Math.Max(21, 16 + numConceptos)] = "UUID";
            // Concept columns start at 11, after ten fixed columns; with k concepts they fill 11
            // to 10 + k, and SUBEMPLEO, ISR, IMSS and NETO follow at 11 + k to 14 + k.
            int columna = 11;
            for (int n = 0; n < numConceptos; n++)
            {
                worksheet.Cells[3, columna + n] = conceptos[n].Concepto;
                // Sums are zeroed here so the second pass rebuilds them from scratch.
                conceptos[n].Monto = 0.0;
            }
            columna += numConceptos;
            worksheet.Cells[3, columna] = "SUBEMPLEO";
            columna++;
            worksheet.Cells[3, columna] = "ISR";
            columna++;
            worksheet.Cells[3, columna] = "IMSS";
            columna++;
            worksheet.Cells[3, columna] = "NETO";
            range = worksheet.Range["A1", "A" + 500];
            range.Font.Bold = true;
            // Employee rows start at row 5, below header rows 3 and 4.
            int renglon = 5;
            double totalNeto = 0.0;
            double totalSdn = 0.0;
            string valor;
            for (int i = 0; i < datos.Rows.Count; i++)
            {
                worksheet.Cells[renglon, 1] = datos.Rows[i]["nombre"].ToString();
                worksheet.Cells[renglon, 2] = datos.Rows[i]["imss"].ToString();
                worksheet.Cells[renglon, 2].NumberFormat = "@";
                worksheet.Cells[renglon, 3] = datos.Rows[i]["rfc"].ToString();
                worksheet.Cells[renglon, 4] = datos.Rows[i]["curp"].ToString();
                worksheet.Cells[renglon, 5] = datos.Rows[i]["salariodiario"].ToString();
                worksheet.Cells[renglon, 6] = datos.Rows[i]["pago"].ToString();
                worksheet.Cells[renglon, 7] = datos.Rows[i]["sdn"].ToString();
                worksheet.Cells[renglon, Math.Max(21, 16 + numConceptos)] = datos.Rows[i]["uuid"].ToString();
                // SDN is summed after rounding each value to 2 places.
                totalSdn += Math.Round(milibreria.retornanumero(datos.Rows[i]["sdn"].ToString()), 2);
                columna = 11;
                // Each of the six slots is compared with every registered name; a match writes the
                // raw amount in that concept's column and adds its 2-decimal rounding to the
                // concept's sum.
                for (int n = 0; n < numConceptos; n++)
                {
                    if (datos.Rows[i]["excep1nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep1num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                    if (datos.Rows[i]["excep2nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep2num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                    if (datos.Rows[i]["excep3nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep3num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                    if (datos.Rows[i]["excep4nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep4num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                    if (datos.Rows[i]["excep5nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep5num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                    if (datos.Rows[i]["excep6nom"].ToString() == conceptos[n].Concepto)
                    {
                        valor = datos.Rows[i]["excep6num"].ToString();
                        worksheet.Cells[renglon, columna + n] = valor;
                        conceptos[n].Monto = conceptos[n].Monto + Math.Round(milibreria.retornanumero(valor), 2);
                    }
                }
                columna += numConceptos;
                double isr;
                double subempleo;
                // A positive cisr is reported as ISR with the subsidy cell set to "0.00";
                // otherwise ISR is 0 and the subsidy column shows csubempleo minus isrcalculado,
                // each rounded first, e.g. 300.00 − 120.00 = 180.00.
                if (milibreria.retornanumero(datos.Rows[i]["cisr"].ToString()) > 0.0)
                {
                    isr = Math.Round(milibreria.retornanumero(datos.Rows[i]["cisr"].ToString()), 2);
                    subempleo = 0.0;
                    totalIsr += isr;
                    worksheet.Cells[renglon, columna] = "0.00";
                    columna++;
                }
                else
                {
                    subempleo = Math.Round(milibreria.retornanumero(datos.Rows[i]["csubempleo"].ToString()), 2) - Math.Round(milibreria.retornanumero(datos.Rows[i]["isrcalculado"].ToString()), 2);
                    isr = 0.0;
                    worksheet.Cells[renglon, columna] = subempleo.ToString();
                    columna++;
                    totalSubempleo += subempleo;
                }
                // After either branch columna points at the ISR column, then IMSS, NETO and the
                // cost-centre column follow.
                worksheet.Cells[renglon, columna] = isr.ToString();
                columna++;
                worksheet.Cells[renglon, columna] = Math.Round(milibreria.retornanumero(datos.Rows[i]["cimss"].ToString()), 2);
                columna++;
                totalImss += Math.Round(milibreria.retornanumero(datos.Rows[i]["cimss"].ToString()), 2);
                worksheet.Cells[renglon, columna] = Math.Round(milibreria.retornanumero(datos.Rows[i]["sneto"].ToString()), 2);
                columna++;
                // nofactura is used as the centrocostos id, with one query per employee; when no
                // centre matches, the cell gets "SCC".
                DataTable centros = milibreria.readdataset("select id, centro from centrocostos where usuario = '" + milibreria.Usuario + "' and id=" + datos.Rows[i]["nofactura"].ToString(), "centrocostos");
                if (centros.Rows.Count > 0)
                {
                    worksheet.Cells[renglon, columna] = centros.Rows[0]["centro"].ToString();
                }
                else
                {
                    worksheet.Cells[renglon, columna] = "SCC";
                }
                centros.Dispose();
                // Columns 8 and 9 receive isrcalculado and csubempleo for every row, whichever
                // branch ran above.
                worksheet.Cells[renglon, 8] = Math.Round(milibreria.retornanumero(datos.Rows[i]["isrcalculado"].ToString()), 2);
                worksheet.Cells[renglon, 9] = Math.Round(milibreria.retornanumero(datos.Rows[i]["csubempleo"].ToString()), 2);
                totalNeto += Math.Round(milibreria.retornanumero(datos.Rows[i]["sneto"].ToString()), 2);
                renglon++;
            }
            // The totals row is the row right after the last employee; its offsets after the
            // concepts mirror the row layout: +0 subsidy, +1 ISR, +2 IMSS, +3 net.
            columna = 11;
            for (int n = 0; n < numConceptos; n++)
            {
                worksheet.Cells[renglon, columna + n] = conceptos[n].Monto;
            }
            worksheet.Cells[renglon, columna + numConceptos + 3] = totalNeto.ToString();
            worksheet.Cells[renglon, columna + numConceptos + 1] = totalIsr.ToString();
            worksheet.Cells[renglon, columna + numConceptos + 2] = totalImss.ToString();
            worksheet.Cells[renglon, columna + numConceptos] = totalSubempleo.ToString();
            worksheet.Cells[renglon, 1] = "Empleados";
            // Column 2 of the totals row holds the number of employees listed.
            worksheet.Cells[renglon, 2] = datos.Rows.Count.ToString();
            worksheet.Cells[renglon, 7] = totalSdn.ToString();
            this.ocupado.Image = test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
        }

        /// <summary>
        /// Loads the clicked row of gridpre into the edit controls and into Vsalariodiario and
        /// saldiariodelempleado, both set to the row's daily salary, then proposes vacation days in
        /// textBox29 from whole years of service; textBox29 and label85 are hidden here.
        /// </summary>
        private void gridpre_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            this.nombre.Text = this.gridpre.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
            this.noempleado.Text = this.gridpre.CurrentRow.Cells["num_empleado"].EditedFormattedValue.ToString();
            this.monto.Text = this.gridpre.CurrentRow.Cells["salariodiario"].EditedFormattedValue.ToString();
            this.lsald.Text = this.gridpre.CurrentRow.Cells["salariodiario"].EditedFormattedValue.ToString();
            Vsalariodiario = milibreria.retornanumero(this.gridpre.CurrentRow.Cells["salariodiario"].EditedFormattedValue.ToString());
            saldiariodelempleado = milibreria.retornanumero(this.gridpre.CurrentRow.Cells["salariodiario"].EditedFormattedValue.ToString());
            // diasvac passes through retornanumero so the box shows a plain number.
            this.tdiasvaca.Text = milibreria.retornanumero(this.gridpre.CurrentRow.Cells["diasvac"].EditedFormattedValue.ToString()).ToString();
            this.nocant.Text = "0";
            this.toolStripMenuItem3.Enabled = true;
            this.label85.Visible = false;
            this.textBox29.Visible = false;
            this.falta.Text = this.gridpre.CurrentRow.Cells["fecha_alta"].EditedFormattedValue.ToString();
            // The fecha_alta text is also kept in faltaempGlobal.
            faltaempGlobal = this.falta.Text;
            string hoyTexto = DateTime.Now.ToShortDateString();
            DateTime hoy = Convert.ToDateTime(hoyTexto);
            DateTime fechaAlta;
            // A fecha_alta text of five characters or fewer is treated as missing and replaced by
            // today, which gives zero days and zero years.
            if (this.falta.Text.Length > 5)
            {
                fechaAlta = Convert.ToDateTime(this.falta.Text);
            }
            else
            {
                fechaAlta = hoy;
            }
            double diasTrabajados = hoy.Subtract(fechaAlta).TotalDays;
            // Integer division: 364 days gives 0 years, 365 gives 1, 800 gives 2.
            int antiguedad = Convert.ToInt16(diasTrabajados) / 365;
            // Under one year the proposal is a fixed 6 days; from one year on it comes from
            // cuantosdiasvacaciones with the year count.
            if (!(antiguedad < 1))
            {
                this.textBox29.Text = this.cuantosdiasvacaciones(antiguedad);
            }
            else
            {
                this.textBox29.Text = "6";
            }
        }
    }
}
