/*
 * Builds payroll reports and period records for the current user from the form's period fields,
 * with every query filtered by milibreria.Usuario. rephistoant sums each employee's amounts per
 * concept from acumnom, adds the name and RFC from nom_empleados_historia_backup, and writes one
 * row per employee plus a totals row to a new, visible Excel sheet. Other handlers delete history
 * rows for the start date, copy pending period exceptions into nom_excepciones, recalculate after
 * an amount is edited, and fill the incidents grid. SQL text is built by concatenation, with text
 * values passed through sqltexto and numeric values inserted unquoted.
 */
using System;
using System.CodeDom;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.DirectoryServices;
using Excel=   Microsoft.Office.Interop.Excel;



namespace test2
{
	public partial class nomina : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates the Excel report; it reads perfin and perinical and writes perfin into
		/// fincidencia before any query runs.
		/// </summary>
		private void rephistoant()
		{
			string perini;
			perini=perfin.Text;
            fincidencia.Text = perfin.Text;
			// Swaps the first two slash-separated fields, so AA/BB/CCCC becomes BB/AA/CCCC; the
			// text needs at least ten characters or Substring throws.
			perini=perini.Substring(3,2)+"/"+perini.Substring(0,2)+"/"+perini.Substring(6,4);
			//checa fecha final
			string perfinal;
			perfinal=perinical.Text;
			// Same swap for the perinical text; neither result is used by the queries below, which
			// filter only by user.
			perfinal=perfinal.Substring(3,2)+"/"+perfinal.Substring(0,2)+"/"+perfinal.Substring(6,4);
            DataTable datos2 = new DataTable();
            DataTable datos3 = new DataTable();
            DataTable dthistoria = new DataTable();
            Microsoft.Office.Interop.Excel.Application xlApp;
            // Starts an Excel instance through Office interop and makes it visible, so the user
            // watches the sheet fill; the workbook is left open and unsaved when the method ends.
            xlApp = new Microsoft.Office.Interop.Excel.Application();

            object misValue = System.Reflection.Missing.Value;
            xlApp.Visible = true;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook;
            xlWorkBook = xlApp.Workbooks.Add(misValue);
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet;

            // Adding with all arguments missing inserts a new sheet before the active one, and all
            // later writes go to this sheet.
            xlWorkSheet = xlWorkBook.Sheets.Add(misValue, misValue, misValue, misValue);
            Microsoft.Office.Interop.Excel.Range rango;
            // The cast to _Worksheet reaches get_Range unambiguously; column B, which holds
            // employee names, gets width 25 and bold for rows 1 to 1500.
            rango = ((Microsoft.Office.Interop.Excel._Worksheet)xlWorkSheet).get_Range("B1",("B" + 1500.ToString()));
            rango.ColumnWidth = 25;
            rango.Font.Bold = true;
            rango = xlWorkSheet.get_Range("J1", ("J" + 1500.ToString()));
            rango.ColumnWidth = 10;
            rango = ((Microsoft.Office.Interop.Excel._Worksheet)xlWorkSheet).get_Range("D1", ("D" + 1500.ToString()));
            rango.ColumnWidth = 10;
            // A1 holds the company in use; row 2 stays empty.
            xlWorkSheet.Cells[1, 1] = milibreria.EmpresaEnUso;
           
            // Headers sit in row 3, and their column numbers match the Cells writes in the loop
            // and in the totals row.
            xlWorkSheet.Cells[3, 1] = "No Empleado";
            xlWorkSheet.Cells[3, 2] = "Empleado";
            xlWorkSheet.Cells[3, 3] = "RFC";
            xlWorkSheet.Cells[3, 4] = "Mes In";//4
            xlWorkSheet.Cells[3, 5] = "Mes Fin";//5
            xlWorkSheet.Cells[3, 6] = "SUELDO";//6=
            xlWorkSheet.Cells[3, 7] = "SUBSIDIO";//7=
            xlWorkSheet.Cells[3, 8] = "ISR";//8
            xlWorkSheet.Cells[3, 9] = "IMSS";//9
            xlWorkSheet.Cells[3, 10] = "Neto";//10
            xlWorkSheet.Cells[3, 11] = "PREMIOS POR PUNTUALIDAD";//11=
            xlWorkSheet.Cells[3, 12] = "VALES DE DESPENSA";//12=
            xlWorkSheet.Cells[3, 13] = "PREMIO ASISTENCIA";//13=
            xlWorkSheet.Cells[3, 14] = "AMORTIZACION INFONAVIT";//14=
            xlWorkSheet.Cells[3, 15] = "HORAS EXTRAS DOBLES";//15
            xlWorkSheet.Cells[3, 16] = "HORAS EXTRAS TRIPLES";//16
            xlWorkSheet.Cells[3, 17] = "AGUINALDO";//17
            xlWorkSheet.Cells[3, 18] = "SUELDO EXTRAORDINARIO";//18
           
            double mvsueldo = 0;
            double mvsubsidio = 0;
            double mvisr = 0;
            double mvimss = 0;
            double mvprempunt = 0;
            double mvvalesdesp = 0;
            double mvpremasist = 0;
            double mvamortinfo = 0;
            double mvhextradob = 0;
            double mvhextratrip = 0;
            double mvaguinaldo = 0;
            string cadmonto="";
            int celdas;
            // Row cursor for the data; it starts at 5, leaving row 4 blank below the headers.
            celdas = 5;
            double Tmvsueldo = 0;
            double Tmvsubsidio = 0;
            double Tmvisr = 0;
            double Tmvimss = 0;
            double Tmvprempunt = 0;
            double Tmvvalesdesp = 0;
            double Tmvpremasist = 0;
            double Tmvamortinfo = 0;
            double Tmvhextradob = 0;
            double Tmvhextratrip = 0;
            double Tmvaguinaldo = 0;
            double mvsueldoextr = 0;
            double rmvsueldoextr = 0;


            // Distinct employee numbers for this user in ascending order; each becomes one sheet
            // row. With none, the loop is skipped and celdas goes from 5 to 6, so the totals row
            // at row 6 shows 0.00 in every total column.
            datos2 = milibreria.readdataset("SELECT DISTINCT num_empleado FROM acumnom where usuario='" + sqltexto(milibreria.Usuario) + "' order by num_empleado", "acumnom");
            for (int s = 0; s < datos2.Rows.Count; s++)
            {
                // Each concept block runs a SUM for one employee and one concept, keeps the value
                // for this row in an mv variable and adds it to the matching T total. A SUM
                // without GROUP BY returns one row even when nothing matches, holding NULL, so the
                // guard passes and retornanumero receives the text of that NULL.
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='SUELDO' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvsueldo = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvsueldo = Tmvsueldo + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }


                // SUBSIDIO also uses the vsueldo alias, which is why each block reads the same
                // column name.
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='SUBSIDIO' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvsubsidio = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvsubsidio = Tmvsubsidio + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='ISR' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvisr = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvisr = Tmvisr + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='IMSS' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvimss = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvimss = Tmvimss + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='PREMIOS POR PUNTUALIDAD' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvprempunt = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvprempunt = Tmvprempunt + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='VALES DE DESPENSA' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvvalesdesp = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvvalesdesp = Tmvvalesdesp + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='PREMIO ASISTENCIA' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvpremasist = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvpremasist = Tmvpremasist + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='AMORTIZACION INFONAVIT' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvamortinfo = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvamortinfo = Tmvamortinfo + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='HORAS EXTRAS DOBLES' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvhextradob = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvhextradob = Tmvhextradob + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }

                // UPPER makes this concept match whatever letter case is stored; the result feeds
                // column 18 of the employee row.
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and UPPER(concepto)='SUELDO EXTRAORDINARIO' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvsueldoextr = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    rmvsueldoextr = mvsueldoextr + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }//fin sueldoextraord

                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='HORAS EXTRAS TRIPLES' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvhextratrip = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvhextratrip = Tmvhextratrip + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }
                datos3 = milibreria.readdataset("SELECT sum(monto) as vsueldo FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='AGUINALDO' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                if (datos3.Rows.Count > 0)
                {
                    mvaguinaldo = milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                    Tmvaguinaldo = Tmvaguinaldo + milibreria.retornanumero(datos3.Rows[0]["vsueldo"].ToString());
                }
                // datos3 is reused for the SUELDO detail rows so the first row can supply mesini
                // and mesfin; with no ORDER BY, which row comes first is up to the database.
                datos3 = milibreria.readdataset("SELECT * FROM acumnom WHERE usuario='" +
                       sqltexto(milibreria.Usuario) + "' and concepto='SUELDO' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "acumnom");
                
                // agregada  imprime excel
                dthistoria = milibreria.readdataset("SELECT * FROM nom_empleados_historia_backup WHERE usuario='" + sqltexto(milibreria.Usuario) + "' and num_empleado=" + datos2.Rows[s]["num_empleado"].ToString(), "nom_empleados_historia_backup"); ;
                //fin agregada

                xlWorkSheet.Cells[celdas, 1] = datos2.Rows[s]["num_empleado"].ToString();
                // Name and RFC come from the first backup history row for the employee, or stay
                // blank when there is none.
                xlWorkSheet.Cells[celdas, 2] = dthistoria.Rows.Count > 0 ? dthistoria.Rows[0]["nombre"].ToString() : "";
                xlWorkSheet.Cells[celdas, 3] = dthistoria.Rows.Count > 0 ? dthistoria.Rows[0]["rfc"].ToString() : "";
                xlWorkSheet.Cells[celdas, 4] = datos3.Rows.Count > 0 ? datos3.Rows[0]["mesini"].ToString() : "";
                xlWorkSheet.Cells[celdas, 5] = datos3.Rows.Count > 0 ? datos3.Rows[0]["mesfin"].ToString() : "";
                // {0:n} writes the number as text with group separators and two decimals in the
                // current culture, for example 1234.5 becomes 1,234.50 under en-US settings.
                xlWorkSheet.Cells[celdas, 6] = string.Format("{0:n}",mvsueldo).ToString();
                xlWorkSheet.Cells[celdas, 7] = string.Format("{0:n}",mvsubsidio).ToString();
                xlWorkSheet.Cells[celdas, 8] = string.Format("{0:n}",mvisr).ToString();
                xlWorkSheet.Cells[celdas, 9] = string.Format("{0:n}",mvimss).ToString();
                xlWorkSheet.Cells[celdas, 11] = string.Format("{0:n}",mvprempunt).ToString();
                xlWorkSheet.Cells[celdas, 12] = string.Format("{0:n}",mvvalesdesp).ToString();
                xlWorkSheet.Cells[celdas, 13] = string.Format("{0:n}",mvpremasist).ToString();
                xlWorkSheet.Cells[celdas, 14] = string.Format("{0:n}",mvamortinfo).ToString();
                xlWorkSheet.Cells[celdas, 15] = string.Format("{0:n}",mvhextradob).ToString();
                xlWorkSheet.Cells[celdas, 16] = string.Format("{0:n}",mvhextratrip).ToString();
                xlWorkSheet.Cells[celdas, 17] = string.Format("{0:n}",mvaguinaldo).ToString();
                xlWorkSheet.Cells[celdas, 18] = string.Format("{0:n}",mvsueldoextr).ToString();
                // Moves down one row so the next employee does not overwrite this one.
                celdas = celdas + 1;
            }
            //en el excel
            celdas = celdas + 1;//renglon de totales
            // Totals go one row below the last employee row, leaving an empty row between; with
            // three employees, data fills rows 5 to 7 and totals land on row 9.
            xlWorkSheet.Cells[celdas, 6] = string.Format("{0:n}", Tmvsueldo).ToString();
            xlWorkSheet.Cells[celdas, 7] = string.Format("{0:n}", Tmvsubsidio).ToString();
            xlWorkSheet.Cells[celdas, 8] = string.Format("{0:n}", Tmvisr).ToString();
            xlWorkSheet.Cells[celdas, 9] = string.Format("{0:n}", Tmvimss).ToString();
            xlWorkSheet.Cells[celdas, 11] = string.Format("{0:n}", Tmvprempunt).ToString();
            xlWorkSheet.Cells[celdas, 12] = string.Format("{0:n}", Tmvvalesdesp).ToString();
            xlWorkSheet.Cells[celdas, 13] = string.Format("{0:n}", Tmvpremasist).ToString();
            xlWorkSheet.Cells[celdas, 14] = string.Format("{0:n}", Tmvamortinfo).ToString();
            xlWorkSheet.Cells[celdas, 15] = string.Format("{0:n}", Tmvhextradob).ToString();
            xlWorkSheet.Cells[celdas, 16] = string.Format("{0:n}", Tmvhextratrip).ToString();
            
            xlWorkSheet.Cells[celdas, 17] = string.Format("{0:n}", Tmvaguinaldo).ToString();


        }
        /// <summary>
        /// Menu or button handler that only calls rephisto.
        /// </summary>
        private void button9_Click_1(object sender, System.EventArgs e)
        {
            // Calls rephisto, which is a different method from rephistoant above.
            rephisto();
        }

        private void check_Click(object sender, System.EventArgs e)
        {
            string perini;
            // The delete below is keyed on the start period field, not on perfin.
            perini = perinical.Text;
            //agregada
            milibreria.checafechamex(perini);
            // Uses the value held in milibreria.fechamex after checafechamex has been given the
            // start text, not the raw perinical text, so these two calls must stay in this order.
            perini = milibreria.fechamex;
            // Removes only history rows for that start date whose consecutivo is NULL; rows with a
            // consecutivo set are kept.
            milibreria.eliminaregistro("delete nom_empleados_historia where fecha_ini='" + sqltexto(perini) + "' and consecutivo is null");
            //fin agregada
           
        }

        private void monto_Leave(object sender, System.EventArgs e)
        {
            // Leaving the amount field recalculates through calculame, except when the concept is
            // PRIMA VACACIONAL, where the typed amount is left as entered.
            if (cboconcepto.Text != "PRIMA VACACIONAL")
                calculame();

        }

        private void verificaPeriodosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The option runs only when the hidden acceso text equals ChecarPer exactly; any other
            // value shows a refusal message.
            if (acceso.Text == "ChecarPer")
            {
                string fechaini;
                fechaini = perinical.Text;
                // Swaps day and month fields as in rephistoant; both period fields need at least
                // ten characters.
                fechaini = fechaini.Substring(3, 2) + "/" + fechaini.Substring(0, 2) + "/" + fechaini.Substring(6, 4);
                string fechafin;
                fechafin = perfin.Text;
                fechafin = fechafin.Substring(3, 2) + "/" + fechafin.Substring(0, 2) + "/" + fechafin.Substring(6, 4);
                // Selects this user's exceptions whose fecha_termina is on or after the start
                // date, compared as text in the swapped order.
                DataTable datos = milibreria.readdataset("select * from nom_periodosII_excepciones where  fecha_termina >='" + sqltexto(fechaini) + "'  and usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_periodosII_excepciones");
                for (int s = 0; s < datos.Rows.Count; s++)
                {
                    // Inserts one nom_excepciones row per selected exception: fecha_alta and
                    // fecha_fin take the end date, fecha_ini takes the start date, and activo is
                    // S. Numeric columns are copied as their ToString text without quotes, so an
                    // empty or NULL value leaves an empty slot in the VALUES list.
                    milibreria.insertaregistro("insert into nom_excepciones(num_empleado,nombre,pago,fecha_alta" +
                                                       ",activo,csubempleo,sneto,fecha_ini,fecha_fin,excep1num,excep1nom" +
                                                       ",totalexcep_deducible,usuario) values (" +
                                                       datos.Rows[s]["num_empleado"].ToString() + ",'"+
                                                       sqltexto(datos.Rows[s]["nombre"].ToString()) + "'," +
                                                       datos.Rows[s]["pago"].ToString() + ",'"+
                                                       sqltexto(fechafin)+"','S',"+
                                                       datos.Rows[s]["csubempleo"].ToString() + "," +
                                                       datos.Rows[s]["sneto"].ToString() + ",'" + 
                                                       sqltexto(fechaini)+"','"+
                                                       sqltexto(fechafin)+"',"+
                                                       datos.Rows[s]["excep1num"].ToString() + ",'" +
                                                       sqltexto(datos.Rows[s]["excep1nom"].ToString()) + "'," +
                                                       datos.Rows[s]["totalexcep_deducible"].ToString() + ",'" +
                                                       sqltexto(milibreria.Usuario)+"')");
                }
                // Releases the exception table once all inserts have been sent.
                datos.Dispose();
            }
            else
            {
                // Shown when acceso does not hold ChecarPer; nothing is read or written.
                MessageBox.Show(" no tienes acceso a esta opcion...");
            }
        }

        private void incidenciasProgramadasToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Shows the loading image before the grid query, which runs on the UI thread.
            ocupado.Image = (Image)test2.Properties.Resources.loader_white;
            // Forces the picture box to repaint now; otherwise the loader would not appear until
            // the blocking query finished.
            ocupado.Refresh();

            // Fills gridincidencia with this user's scheduled exceptions, including the period
            // number and end date.
            milibreria.llenargrid(gridincidencia, "SELECT num_empleado,nombre,salariodiario,excep1num,excep1nom,numper,fecha_termina FROM nom_periodosII_excepciones where usuario='" + sqltexto(milibreria.Usuario) + "'");

            // Swaps in the finished image once the grid has been filled.
            ocupado.Image = (Image)test2.Properties.Resources.HAPPY;
        }
	}
}
