/*
 * Records, deletes and lists payroll exceptions ("incidencias") for a pay period on the nomina
 * form, and builds an Excel sheet of per-employee accumulated totals. The save handler validates
 * the form fields, checks nom_excepciones for a duplicate, inserts one or more rows depending on
 * the concept, and can add a row to nom_periodosII_excepciones for recurring periods. The delete
 * and view handlers rearrange the period text boxes from day/month/year to month/day/year before
 * filtering by user and period. Every statement is built as text, so values pass through sqltexto
 * or sqlnumero first, and all queries are limited to milibreria.Usuario.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace test2
{
    public partial class nomina : Form
    {
        /// <summary>
        /// Prepares a text value for a quoted SQL literal by doubling each single quote, so "d'x"
        /// becomes "d''x"; null gives an empty string rather than throwing.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Puts only the number that milibreria.retornanumero reads from the text into the
        /// statement, never the raw text, so these values are written unquoted.
        /// </summary>
        private static string sqlnumero(string valor)
        {
            return milibreria.retornanumero(valor).ToString();
        }

        /// <summary>
        /// Saves the exception shown on the form. Validation runs in order and each failure shows a
        /// message and returns before anything is written: incidence date, non-zero quantity,
        /// nodias, a non-zero period count when checkBox2 is checked, a concept, then the period
        /// start and end dates. Only after the duplicate check do the inserts run.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
           
            toolStripMenuItem3.Enabled = false; 
            if (!milibreria.IsDate(fincidencia.Text))
            {

                MessageBox.Show("Fecha Erronea en Incidencia");
                fincidencia.Text = String.Format("{0:d}", DateTime.Now);
                fincidencia.Focus();
                return;

            }
         
                // A quantity that retornanumero reads as 0 is rejected, because nocant is stored
                // as sneto in every insert below.
                if(milibreria.retornanumero(nocant.Text)==0)
                {
                    MessageBox.Show("Cuidado la cantidad no debe ser 0");

                    return;

                }
                if (!milibreria.validar_texto(nodias)) return;
            
                // Rewrites cuantosperiodos as the number retornanumero reads from it, so the later
                // checks and the numper column see the same value.
                cuantosperiodos.Text = milibreria.retornanumero(cuantosperiodos.Text).ToString();
                if (checkBox2.Checked)
                {
                    if (milibreria.retornanumero(cuantosperiodos.Text) == 0)
                    {
                        MessageBox.Show("Cuidado para almacenar periodos de excepciones, el numero de periodos no debe ser 0");
                        return;
                    }

                }
                string Incidencia1="";
                // The incidence date is replaced by the period start, so the fincidencia check
                // further down validates perinical's text.
                fincidencia.Text = perinical.Text;
            

            
           
                if (cboconcepto.Text == "")
                {
                    MessageBox.Show("Favor de seleccionar el concepto ...");
                    cboconcepto.Focus();
                    return;

                }

      


                 string feini = perinical.Text;
                // checafechamex validates the text, and on success the converted form is read from
                // milibreria.fechamex; the same check-then-read pair is used for each date below.
                if(!milibreria.checafechamex(feini))
                {
                    MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                    perinical.Focus();
                    return;
                }
                 feini = milibreria.fechamex;
                // fecha fin
                string fefi = perfin.Text;
                if (!milibreria.checafechamex(fefi))
                {
                    MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                    perfin.Focus();
                    return;
                }
                fefi = milibreria.fechamex;
                // fecha para el alta
                string fefialta = String.Format("{0:d}", DateTime.Now);
                // The alta date stored with each row is the period start, not today.
                fefialta = feini; // fecha de alta
                // fecha de la incidencia
                string fefin = fincidencia.Text;
                if (!milibreria.checafechamex(fefin))
                {
                    MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                    fincidencia.Focus();
                    return;
                }
                fefin = milibreria.fechamex;
                DataTable dtExcepcion = new DataTable();
                // checamos si la incidencia ya existe o no
                dtExcepcion = milibreria.readdataset("select * from nom_excepciones where usuario='" + milibreria.Usuario + "' and num_empleado=" + sqlnumero(noempleado.Text)
                    + " and (fecha_ini between '" + feini + "' and '" + fefi + "') and excep1nom='" + sqltexto(cboconcepto.Text) + "'", "nom_excepciones");
                if(dtExcepcion.Rows.Count>0)
                {
                    MessageBox.Show("Cuidado la excepcion ya existe para ese empleado en la fecha inicial que solicitas!");
                    dtExcepcion.Dispose();
                    return;
                }
                dtExcepcion.Dispose();
                // This test is case-sensitive while the COMISIONES test below uses ToUpper, so
                // "comisiones" reaches the commission branch but "prima vacacional" falls into the
                // general insert.
                if (cboconcepto.Text != "PRIMA VACACIONAL")
                {




                    // Commissions store lgravado as both pago and excep1num and as
                    // totalexcep_deducible, with lexcento in csubempleo, and leave out the IMSS
                    // columns.
                    if (cboconcepto.Text.ToUpper() == "COMISIONES")
                    {
                        Application.DoEvents();
                        milibreria.insertaregistro("INSERT INTO nom_excepciones(num_empleado,"
                        + "nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,"
                        + "salariodiario,comentario,sneto,usuario,excep1num,csubempleo,totalexcep_deducible) "
                        
                        + "VALUES (" + sqlnumero(noempleado.Text) + ",'" + sqltexto(nombre.Text) + "','" + feini + "','"
                        + fefi + "','" + fefialta + "','" + sqltexto(cboconcepto.Text) + "'," + sqlnumero(lgravado.Text) + ",'S'," + sqlnumero(monto.Text) + ",'" + sqltexto(comentario.Text) + "'," + sqlnumero(nocant.Text) + ",'" + milibreria.Usuario + "'," + sqlnumero(lgravado.Text) + "," + sqlnumero(lexcento.Text)  + ","+sqlnumero(lgravado.Text)+")");

                    }
                    else
                    {
                        Application.DoEvents();
                        // Every other concept stores nvototal as pago and excep1num, lexcento in
                        // csubempleo, lgravado in totalexcep_deducible, plus the exempt and taxed
                        // IMSS amounts.
                        milibreria.insertaregistro("INSERT INTO nom_excepciones(num_empleado,"
                        + "nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,"
                        + "salariodiario,comentario,sneto,usuario,excep1num,csubempleo,totalexcep_deducible,imssexento,imssgrabado) "
                        
                        + "VALUES (" + sqlnumero(noempleado.Text) + ",'" + sqltexto(nombre.Text) + "','" + feini + "','"
                        + fefi + "','" + fefialta + "','" + sqltexto(cboconcepto.Text) + "'," + sqlnumero(nvototal.Text) + ",'S'," + sqlnumero(monto.Text) + ",'" + sqltexto(comentario.Text) + "'," + sqlnumero(nocant.Text) + ",'" + milibreria.Usuario + "'," + sqlnumero(nvototal.Text) + "," + sqlnumero(lexcento.Text) + "," + sqlnumero(lgravado.Text) + ","+ milibreria.retornanumero(imssexcento.Text).ToString()+","+ milibreria.retornanumero(imssgravado.Text).ToString() + ")");

                    }
                }
                if (cboconcepto.Text == "PRIMA VACACIONAL")
                {
                    // The vacation premium is the exempt plus the taxed part rounded to two
                    // places, for example 120.456 plus 30 gives 150.46, and is used for both pago
                    // and excep1num.
                    double totalprima = Math.Round(milibreria.retornanumero(exprima.Text) + milibreria.retornanumero(grabprima.Text), 2);
                    milibreria.insertaregistro("INSERT INTO nom_excepciones(num_empleado,"
                    + "nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,"
                    + "salariodiario,comentario,sneto,usuario,excep1num,csubempleo,totalexcep_deducible) "

                    + "VALUES (" + sqlnumero(noempleado.Text) + ",'" + sqltexto(nombre.Text) + "','" + feini + "','"
                    + fefi + "','" + fefialta + "','PRIMA VACACIONAL'," + totalprima.ToString() + ",'S'," + sqlnumero(monto.Text) + ",'" + sqltexto(comentario.Text) + "'," + sqlnumero(nocant.Text) + ",'" + milibreria.Usuario + "'," + totalprima.ToString()  + "," + sqlnumero(lexcento.Text) + "," + sqlnumero(lgravado.Text) + ")");

                    // Convert.ToDateTime throws if inivac or finvaca cannot be parsed, and by then
                    // the premium row has already been inserted.
                    string feivaca = String.Format("{0:MM-dd-yyyy}", Convert.ToDateTime(inivac.Text));
                    string fefivaca = String.Format("{0:MM-dd-yyyy}", Convert.ToDateTime(finvaca.Text));

                    Application.DoEvents();
                    // This table is keyed by milibreria.NickUser rather than Usuario. resta is
                    // vacation days minus days paid, both as whole numbers, for example 12 and 5
                    // give 7.
                    milibreria.insertaregistro("insert into vacaciones_pay(usuario,fechaini,fechafin,no_empleado,dias_vac,dias_pagados,resta) values ('" + milibreria.NickUser + "','" + feini + "','" + fefi
                        + "','" + sqltexto(noempleado.Text) + "','" + sqltexto(textBox29.Text) + "','" + sqltexto(tdiasvaca.Text) + "','" + (milibreria.retornaentero(textBox29.Text) - milibreria.retornaentero(tdiasvaca.Text)).ToString() + "')");

                    // A second row under the fixed concept VACACIONES goes with the premium;
                    // vvacaciones fills pago, excep1num, totalexcep_deducible and imssgrabado, and
                    // the paid day count goes into consecutivo.
                    milibreria.insertaregistro("INSERT INTO nom_excepciones(num_empleado,"
                    + "nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,"
                    + "salariodiario,comentario,usuario,excep1num,csubempleo,totalexcep_deducible,consecutivo,imssgrabado,sneto) "

                    + "VALUES (" + sqlnumero(noempleado.Text) + ",'" + sqltexto(nombre.Text) + "','" + feini + "','"
                    + fefi + "','" + fefialta + "','VACACIONES'," + vvacaciones.ToString() + ",'S'," + sqlnumero(monto.Text) + ",'VACACIONES','" + milibreria.Usuario + "'," + vvacaciones.ToString() + ",0,"
                    + vvacaciones.ToString() + "," + milibreria.retornaentero(tdiasvaca.Text).ToString() + "," + vvacaciones.ToString() + "," + sqlnumero(nocant.Text) + ")");



                }
                // The grid is reloaded with rows whose start and end dates match the period
                // exactly.
                milibreria.llenargrid(gridincidencia, "SELECT * FROM [nom_excepciones] where usuario='" + milibreria.Usuario + "' and fecha_ini='" + feini + "' and fecha_fin='" + fefi + "'");
                // For recurring exceptions the end date is counted from today, not from the
                // period: periods times days per period, for example 3 periods of 15 days ends 45
                // days from now.
                if (checkBox2.Checked)
                {
                    DateTime mfecha = System.DateTime.Now;
                    // obtenemos los dias que son y los multiplicamos por los items configurados y los sumamos a la fecha
                    int diasxper = milibreria.retornaentero(cuantosperiodos.Text) * milibreria.retornaentero(nodias.Text);
                    mfecha = mfecha.AddDays(diasxper);
                    string fefin2 = mfecha.ToShortDateString();
                    // If this date fails the check, the nom_excepciones rows above are already
                    // saved and only the periods row is skipped.
                    if (!milibreria.checafechamex(fefin2))
                    {
                        MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                        fechafinexec.Focus();
                        return;
                    }




                    fefin2 = milibreria.fechamex;
                    // The computed end date fills both fecha_fin and fecha_termina, and the period
                    // count goes into numper.
                    Incidencia1 = "INSERT INTO nom_periodosII_excepciones(num_empleado,"
                        + "nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,"
                        + "salariodiario,comentario,sneto,usuario,excep1num,csubempleo,totalexcep_deducible,numper,fecha_termina) "
                        + "VALUES (" + sqlnumero(noempleado.Text) + ",'" + sqltexto(nombre.Text) + "','" + feini + "','"
                        + fefin2 + "','" + fefialta + "','" + sqltexto(cboconcepto.Text) + "'," + sqlnumero(nvototal.Text) + ",'S'," + sqlnumero(monto.Text) + ",'" + sqltexto(comentario.Text) + "'," + sqlnumero(nocant.Text) + ",'" + milibreria.Usuario + "'," + sqlnumero(nvototal.Text) + "," + sqlnumero(lexcento.Text)
                        + "," + sqlnumero(lgravado.Text) + "," + sqlnumero(cuantosperiodos.Text) + ",'" + fefin2 + "')";
                    milibreria.insertaregistro(Incidencia1);
                }
                MessageBox.Show("Excepcion almacenado ...");
         
        }

        /// <summary>
        /// Deletes every exception of the current user whose start and end dates match the period
        /// exactly, but only after the user answers Yes.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Estas seguro de borrar las incidencias de este periodo?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                string fecha_ini = perinical.Text;
                // The text is expected in ten-character day/month/year form: characters 3-4
                // (month), 0-1 (day) and 6-9 (year) are put back together as month/day/year.
                // Shorter text makes Substring throw.
                fecha_ini = fecha_ini.Substring(3, 2) + "/" + fecha_ini.Substring(0, 2) + "/" + fecha_ini.Substring(6, 4);
                string fecha_fin = perfin.Text;
                fecha_fin = fecha_fin.Substring(3, 2) + "/" + fecha_fin.Substring(0, 2) + "/" + fecha_fin.Substring(6, 4);
                milibreria.eliminadatos("delete from nom_excepciones where usuario='" + milibreria.Usuario + "' and fecha_ini='" + sqltexto(fecha_ini) + "' and fecha_fin='" + sqltexto(fecha_fin) + "'");
                // Reloading with the same filter as the delete shows what, if anything, still
                // matches the period.
                milibreria.llenargrid(gridincidencia, "SELECT * FROM [nom_excepciones] where usuario='" + milibreria.Usuario + "' and fecha_ini='" + sqltexto(fecha_ini) + "' and fecha_fin='" + sqltexto(fecha_fin) + "'");

                MessageBox.Show("Excepciones eliminadas ...");



            }



        }

        /// <summary>
        /// Loads the period view: the employee list, the concept list and the exceptions that start
        /// within the period. An empty end-date box stops it before anything changes.
        /// </summary>
        private void verIncidenciasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (perfin.Text == "") return;

            // The loader picture is shown and Refresh forces it to paint before the queries block
            // the UI thread; it is swapped back at the end.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            string fecha_fin = perfin.Text;
            fincidencia.Text = perfin.Text;
            fecha_fin = fecha_fin.Substring(3, 2) + "/" + fecha_fin.Substring(0, 2) + "/" + fecha_fin.Substring(6, 4);
            string fecha_ini = perinical.Text;
            fecha_ini = fecha_ini.Substring(3, 2) + "/" + fecha_ini.Substring(0, 2) + "/" + fecha_ini.Substring(6, 4);


            // Lists active employees of the current user with the periodicity chosen in comboBox3
            // whose fecha_desactivado is on or after the period start.
            milibreria.llenargrid(gridpre, "SELECT num_empleado,nombre,rfc,salariodiario,fecha_alta,diasvac FROM nom_empleados where activo='S' and usuario='" + milibreria.Usuario + "' and periocidad='" + sqltexto(comboBox3.Text) + "' and fecha_desactivado>='" + sqltexto(fecha_ini) + "'");
            DataTable dtConce = new DataTable();
            dtConce = milibreria.readdataset("SELECT DISTINCT [concepto] FROM [nom_conceptos] where usuario='" + milibreria.Usuario + "' and tipo='NOMINA'", "nom_conceptos");
            // The concept list is rebound only when NOMINA concepts exist; with none, cboconcepto
            // keeps whatever source it had.
            if (dtConce.Rows.Count > 0)
            {
                cboconcepto.DataSource = dtConce.DefaultView;
                cboconcepto.DisplayMember = "concepto";
            }
            dtConce.Dispose();
            // Unlike the save and delete handlers, this matches any exception whose start date
            // lies within the period, not only exact start and end dates.
            milibreria.llenargrid(gridincidencia, "SELECT * FROM [nom_excepciones] where usuario='" + milibreria.Usuario + "' and fecha_ini between  '" + sqltexto(fecha_ini) + "' and '" + sqltexto(fecha_fin) + "'");
            ocupado.Image = Properties.Resources.HAPPY;
            gridincidencia.Visible = true;
            // The exceptions grid and the aguinaldo grid share the display, so showing one hides
            // the other.
            Gridaguinaldo.Visible = false;
        }

        /// <summary>
        /// When the alta date box loses focus, fbaja is set to a fixed value and the alta date is
        /// copied into datedis and datereturn.
        /// </summary>
        private void falta_Leave(object sender, EventArgs e)
        {
            fbaja.Text = "12/12/2800";
            datedis.Text = falta.Text;
            datereturn.Text = falta.Text;
        }
        // HISTORICO POR EMPLEADO
        private void rephisto()
        {
            // Sets fincidencia to the period end and builds the period dates in month/day/year
            // form, in the same way as the view handler.
            string fecha_fin = perfin.Text;
            fincidencia.Text = perfin.Text;
            fecha_fin = fecha_fin.Substring(3, 2) + "/" + fecha_fin.Substring(0, 2) + "/" + fecha_fin.Substring(6, 4);
            string fecha_ini = perinical.Text;
            fecha_ini = fecha_ini.Substring(3, 2) + "/" + fecha_ini.Substring(0, 2) + "/" + fecha_ini.Substring(6, 4);
            DataTable dtempleados = new DataTable();
            DataTable dtacumnom = new DataTable();
            DataTable dtempleadoshistoria = new DataTable();
            Excel.Application xlAppp ;
            Excel.Workbook xlLibroo;
            Excel.Worksheet xlHojaa;
            object misValue = System.Reflection.Missing.Value;
            // Excel is started visibly and a new workbook and sheet are added, so the user watches
            // the sheet fill in; Missing.Value fills the optional arguments.
            xlAppp = new Excel.Application();
            xlAppp.Visible = true;
            xlLibroo = xlAppp.Workbooks.Add(misValue);
            xlHojaa = (Excel.Worksheet)xlLibroo.Sheets.Add(misValue, misValue, misValue, misValue);
            Excel.Range xRango1;

            // Widths and bold are applied to the first 1500 rows of columns B, J and D.
            xRango1 = xlHojaa.Range["B1", "B" + 1500];
            xRango1.ColumnWidth =25;
            xRango1.Font.Bold =  true;
            xRango1 = xlHojaa.Range["J1", "J" + 1500];
            xRango1.ColumnWidth = 10;
            xRango1 = xlHojaa.Range["D1", "D" + 1500];
            xRango1.ColumnWidth = 10;
            // Layout: the company name goes in row 1, headers go in row 3, and employee rows start
            // at row 5.
            xlHojaa.Cells[1, 1] = milibreria.EmpresaEnUso;
          



            xlHojaa.Cells[3, 1] = "No Empleado";
            xlHojaa.Cells[3, 2] = "Empleado";
            xlHojaa.Cells[3, 3] = "RFC";
            xlHojaa.Cells[3, 4] = "Mes In";
            xlHojaa.Cells[3, 5] = "Mes Fin";
            xlHojaa.Cells[3, 6] = "SUELDO";
            xlHojaa.Cells[3, 7] = "SUBSIDIO";
            xlHojaa.Cells[3, 8] = "ISR";
            xlHojaa.Cells[3, 9] = "IMSS";
            xlHojaa.Cells[3, 10] = "Neto";
            
          
           
            
            xlHojaa.Cells[3, 11] = "PREMIOS POR PUNTUALIDAD";
            xlHojaa.Cells[3, 12] = "VALES DE DESPENSA";
            xlHojaa.Cells[3, 13] = "PREMIO ASISTENCIA";
            xlHojaa.Cells[3, 14] = "AMORTIZACION INFONAVIT";

            // The Total values hold the current employee's sums for one row; the Err values keep
            // adding up across all employees and become the grand totals row.
            double TotalSueldo = 0;
            double TotalSubsidio = 0;
            double TotalISR = 0;
            double TotalIMSS = 0;
            double TotalPremio = 0;
            double TotalVales = 0;
            double TotalAsistencia = 0;
            double ErrTotalSueldo = 0;
            double ErrTotalSubsidio = 0;
            double ErrTotalISR = 0;
            double ErrTotalIMSS = 0;
            double ErrTotalPremio = 0;
            double ErrTotalVales = 0;
            double ErrTotalAsistencia = 0;
            double ErrTotalInfonavit = 0;
            double TotalInfonavit = 0;

            // Row cursor for employee lines. With three employees, rows 5 to 7 are written, px2
            // ends at 8, and the totals go on row 9 after one blank row.
            int px2 = 5;
            // One pass per distinct employee number in acumnom for the current user, in ascending
            // order.
            dtempleados = milibreria.readdataset("SELECT DISTINCT num_empleado FROM acumnom where usuario='" + milibreria.Usuario + "' order by num_empleado", "acumnom");
            for (int px = 0; px < dtempleados.Rows.Count; px++)
            {
               
                // Each concept uses the same pattern: sum monto for this employee and concept, put
                // the sum into the row value, and add it to the running total. A Total value is
                // reassigned only when the query returns a row.
                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='SUELDO' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                    
                    TotalSueldo = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalSueldo = ErrTotalSueldo + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                   
                }
                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='SUBSIDIO' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                   
                    TotalSubsidio = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalSubsidio = ErrTotalSubsidio + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }

                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='ISR' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                   
                    TotalISR = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalISR = ErrTotalISR + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }

                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='IMSS' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                   
                    TotalIMSS = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalIMSS = ErrTotalIMSS + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }

                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='PREMIOS POR PUNTUALIDAD' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                   
                    TotalPremio = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalPremio = ErrTotalPremio + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }
                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='VALES DE DESPENSA' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                   
                    TotalVales = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalVales = ErrTotalVales + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }
                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='PREMIO ASISTENCIA' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                  
                    TotalAsistencia = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalAsistencia = ErrTotalAsistencia + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }
                dtacumnom = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='AMORTIZACION INFONAVIT' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                if (dtacumnom.Rows.Count > 0)
                {
                  
                    TotalInfonavit = milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                    ErrTotalInfonavit = ErrTotalInfonavit + milibreria.retornanumero(dtacumnom.Rows[0]["vsueldo"].ToString());
                }
                // obtenemos el mes periodo de la tabla de acumulados
                dtacumnom = milibreria.readdataset("SELECT * FROM acumnom WHERE usuario='" + milibreria.Usuario + "' and concepto='SUELDO' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "acumnom");
                dtempleadoshistoria = milibreria.readdataset("SELECT * FROM nom_empleados_historia WHERE usuario='" + milibreria.Usuario + "' and num_empleado=" + dtempleados.Rows[px]["num_empleado"].ToString(), "nom_empleados_historia");
                
                xlHojaa.Cells[px2, 1] = dtempleados.Rows[px]["num_empleado"].ToString();
                xlHojaa.Cells[px2, 2] = dtempleadoshistoria.Rows.Count > 0 ? dtempleadoshistoria.Rows[0]["nombre"].ToString() : "";
                xlHojaa.Cells[px2, 3] = dtempleadoshistoria.Rows.Count > 0 ? dtempleadoshistoria.Rows[0]["rfc"].ToString() : "";
                xlHojaa.Cells[px2, 4] = dtacumnom.Rows.Count > 0 ? dtacumnom.Rows[0]["mesini"].ToString() : "";
                xlHojaa.Cells[px2, 5] = dtacumnom.Rows.Count > 0 ? dtacumnom.Rows[0]["mesfin"].ToString() : "";
                // Amounts are written as text formatted with "n", meaning thousands separators and
                // two decimals in the current culture.
                xlHojaa.Cells[px2, 6] = string.Format("{0:n}", TotalSueldo).ToString();
                xlHojaa.Cells[px2, 7] = string.Format("{0:n}", TotalSubsidio).ToString();
                xlHojaa.Cells[px2, 8] = string.Format("{0:n}", TotalISR).ToString();
                xlHojaa.Cells[px2, 9] = string.Format("{0:n}", TotalIMSS).ToString();
              
             

                xlHojaa.Cells[px2, 11] = string.Format("{0:n}", TotalPremio).ToString();
                xlHojaa.Cells[px2, 12] = string.Format("{0:n}", TotalVales).ToString();
                xlHojaa.Cells[px2, 13] = string.Format("{0:n}", TotalAsistencia).ToString();
                xlHojaa.Cells[px2, 14] = string.Format("{0:n}", TotalInfonavit).ToString();
                px2++;
            }
            // Leaves a blank row between the last employee and the grand totals, which fill only
            // the amount columns.
            px2++;
            xlHojaa.Cells[px2, 6] = string.Format("{0:n}", ErrTotalSueldo).ToString();
            xlHojaa.Cells[px2, 7] = string.Format("{0:n}", ErrTotalSubsidio).ToString();
            xlHojaa.Cells[px2, 8] = string.Format("{0:n}", ErrTotalISR).ToString();
            xlHojaa.Cells[px2, 9] = string.Format("{0:n}", ErrTotalIMSS).ToString();

            xlHojaa.Cells[px2, 11] = string.Format("{0:n}", ErrTotalPremio).ToString();
            xlHojaa.Cells[px2, 12] = string.Format("{0:n}", ErrTotalVales).ToString();
            xlHojaa.Cells[px2, 13] = string.Format("{0:n}", ErrTotalAsistencia).ToString();
            xlHojaa.Cells[px2, 14] = string.Format("{0:n}", ErrTotalInfonavit).ToString();
        }


    }
}
