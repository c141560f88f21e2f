/*
 * Handles button, menu and grid events of a payroll form. The handlers read employee rows from
 * database tables through the milibreria helper, then fill form controls or an Excel sheet with
 * them, compute an integration factor and a capped daily salary, and delete or reactivate records.
 * Most handlers build SQL text by joining control values with milibreria.Usuario, and sqlTexto
 * escapes the free-text pieces before they go between quotes. The handlers share form state:
 * perinical and perfin hold the period dates, factura holds a consecutive number, and presenta
 * fills controls and fields such as gnumemp, faltaempGlobal and fbajaglobal for other handlers to
 * read.
 */
namespace test2
{
    partial class nomina
    {
        /// <summary>
        /// Turns null into an empty string and doubles every single quote so the value can sit
        /// inside a quoted SQL literal; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string sqlTexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Validates both period dates, checks that the data directory exists, then reads the
        /// active history rows inside the period for the periodicity chosen in comboBox3. Each
        /// valid date is replaced by milibreria.fechamex, the form the helper leaves after a
        /// successful checafechamex call, so the query compares dates in that format.
        /// </summary>
        private void button23_Click(object sender, System.EventArgs e)
        {
            // This notice appears before any validation, so it shows even when a date check later
            // stops the handler.
            System.Windows.Forms.MessageBox.Show("desarrollando ..............");
            vfechaini = perinical.Text;
            string milarchivo;
            int i, j;

            if (!milibreria.checafechamex(vfechaini))
            {
                System.Windows.Forms.MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perinical.Focus();
                return;
            }
            else vfechaini = milibreria.fechamex;

            vfechafin = perfin.Text;
            if (!milibreria.checafechamex(vfechafin))
            {
                System.Windows.Forms.MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perfin.Focus();
                return;
            }
            else vfechafin = milibreria.fechamex;

            // The data directory is the form's directorio plus milibreria.DirDatos; when it is
            // missing the user is told to calculate the payroll first.
            milarchivo = directorio + milibreria.DirDatos;
            if (!System.IO.Directory.Exists(milarchivo))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el directorio de datos no existe, favor de calcular primero la nomina. ");
                return;
            }

            //recupero la factura para xml
            milarchivo = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", System.Convert.ToInt32(factura.Text)) + ".xml";
            // Only the periodicity text passes through sqlTexto; the dates are the values
            // checafechamex accepted and the user comes from milibreria.
            System.Data.DataTable dtemp = milibreria.readdataset("select * from nom_empleados_historia where fecha_ini>='" + vfechaini + "' and fecha_fin<='" + vfechafin + "' and usuario='" + milibreria.Usuario + "' and activo='S' and periocidad='" + sqlTexto(comboBox3.Text) + "'", "nom_empleados_historia");
            i = dtemp.Rows.Count;
            // With no matching rows the handler returns silently, without the final completion
            // message.
            if (i == 0)
            {//no existe ninguuna clave del empleado que buscamos
                return;
            }
            // Each pass overwrites factura and numeroempleado, so after the loop they hold the
            // last row's consecutive and employee number.
            for (j = 0; j < i; j++)
            {
                factura.Text = dtemp.Rows[j]["consecutivo"].ToString();
                numeroempleado.Text = dtemp.Rows[j]["num_empleado"].ToString();
            }
            System.Windows.Forms.MessageBox.Show("proceso terminado ..");
        }
        /// <summary>
        /// For each grid row but the last (Count - 1), downloads two files named from the row's
        /// consecutive: R2, the number zero-padded to six digits, then .xml or .pdf. For example
        /// consecutive 42 gives R2000042.xml and R2000042.pdf. Both go into the local data
        /// directory through DisplayFileFromServer, using the backup user and password from
        /// milibreria. The calls' return values do not change the flow.
        /// </summary>
        private void button24_Click(object sender, System.EventArgs e)
        {

            for (int i = 0; i < gridacalcular.Rows.Count - 1; i++)
            {
                factura.Text = gridacalcular.Rows[i].Cells["consecutivo"].Value.ToString();
                // An empty consecutive stops the whole loop with a message; files fetched for
                // earlier rows stay in place.
                if (factura.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Cuidado primero selecciona una factura a bajar, o salte y nuevamente selecciona la semana procesada... ");
                    return;
                }
                //recupero la factura para xml
                string vantes;
                vantes = "";
                vantes = directorio + milibreria.DirDatos;
                string nombrearchivo;
                nombrearchivo = "R2" + string.Format("{0:000000}", System.Convert.ToInt32(factura.Text)) + ".xml";
                string vad;
                // vad is the remote folder, the data directory name under the backup root; both
                // files of a row use it.
                vad = "/backup.example/backup/" + milibreria.DirDatos;
                if (DisplayFileFromServer("ftp://ftp.backup.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, vantes, vad, nombrearchivo))
                {
                }
                //recupero la factura
                vantes = "";
                vantes = directorio + milibreria.DirDatos;
                nombrearchivo = "R2" + string.Format("{0:000000}", System.Convert.ToInt32(factura.Text)) + ".pdf";
                if (DisplayFileFromServer("ftp://ftp.backup.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, vantes, vad, nombrearchivo))
                {
                }
            }
            System.Windows.Forms.MessageBox.Show("Informacion lista! ");
        }

        /// <summary>
        /// When the period-count box loses focus, computes the period end date: a step of 7, 15 or
        /// 30 days by periodicity, added once per period to the start date, minus one day. For
        /// example SEMANAL with 2 periods gives start + 14 - 1 = start + 13 days. Any other
        /// periodicity text leaves the step at 0, so the result is the day before the start.
        /// </summary>
        private void cuantosperiodos_Leave(object sender, System.EventArgs e)
        {
            int parri = 0;
            if (comboBox3.Text == "SEMANAL")
            {
                parri = 7;
            }
            if (comboBox3.Text == "QUINCENAL")
            {
                parri = 15;
            }
            if (comboBox3.Text == "MENSUAL")
            {
                parri = 30;
            }
            int j;
            // The count is converted to a 16-bit integer, so a value outside that range throws
            // here.
            j = System.Convert.ToInt16(milibreria.retornanumero(cuantosperiodos.Text));
            System.DateTime inicial, result;
            // perinical must hold text that Convert.ToDateTime can parse under the current
            // culture, or the handler throws.
            inicial = System.Convert.ToDateTime(perinical.Text);
            result = inicial;
            for (int i = 1; i <= j; i++)
            {
                result = result.AddDays(parri);
            }
            result = result.AddDays(-1);
            // Convert.ToString on a DateTime writes the date with its time part in the current
            // culture's format.
            fechafinexec.Text = System.Convert.ToString(result);
        }

        private void reporteEmpleadosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Opens a visible Excel instance with a new workbook and sheet, writes the company name, a
        /// title and a header row on row 3, then writes one row per employee. With activo true only
        /// employees marked activo='S' are read, and with false all of the user's employees are
        /// read. Each employee also triggers an account query, and the cc combo box is used as a
        /// lookup for the cost-centre value and text.
        /// </summary>
        private void reporteempleados(bool activo)
        {

            string vstr = "";
            int renglones;
            int j;
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtt = new System.Data.DataTable();
            string nombree;
            if (activo)
                nombree = "select * from nom_empleados where usuario='" + milibreria.Usuario + "' and activo='S'";
            else
                nombree = "select * from nom_empleados where usuario='" + milibreria.Usuario + "'";
            dt = milibreria.readdataset(nombree, "nom_empleados");
            renglones = dt.Rows.Count;
            #region Variables Excel a utilizar en la exportacion
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            object missing = System.Type.Missing;//variable Missing
            excel.Visible = true;
            Microsoft.Office.Interop.Excel.Workbook libros_trabajo = excel.Workbooks.Add(missing);
            Microsoft.Office.Interop.Excel.Worksheet hoja_trabajo = new Microsoft.Office.Interop.Excel.Worksheet();
            hoja_trabajo = (Microsoft.Office.Interop.Excel.Worksheet)libros_trabajo.Sheets.Add(missing, missing, missing, missing);
            // Column widths are applied to rows 1 to 3500 of columns A to D and G.
            Microsoft.Office.Interop.Excel.Range celda = hoja_trabajo.get_Range("A1", "A" + 3500.ToString());
            celda.ColumnWidth = 10;
            celda = hoja_trabajo.get_Range("B1", "B" + 3500.ToString());
            celda.ColumnWidth = 38;
            celda = hoja_trabajo.get_Range("C1", "C" + 3500.ToString());
            celda.ColumnWidth = 35;
            celda = hoja_trabajo.get_Range("D1", "D" + 3500.ToString());
            celda.ColumnWidth = 28;
            celda = hoja_trabajo.get_Range("G1", "G" + 3500.ToString());
            celda.ColumnWidth = 28;
            hoja_trabajo.Cells[1, 1] = milibreria.EmpresaEnUso;
            hoja_trabajo.Cells[2, 1] = "INFORMACION EMPLEADOS";
            //cabecera
            hoja_trabajo.Cells[3, 1] = "NUM";
            hoja_trabajo.Cells[3, 2] = "EMPLEADO";
            hoja_trabajo.Cells[3, 3] = "DIRECCION ";
            hoja_trabajo.Cells[3, 4] = "COLONIA";
            hoja_trabajo.Cells[3, 5] = "CIUDAD";
            hoja_trabajo.Cells[3, 6] = "ESTADO";
            hoja_trabajo.Cells[3, 7] = "CP";
            hoja_trabajo.Cells[3, 8] = "RFC";
            hoja_trabajo.Cells[3, 9] = "CURP";
            hoja_trabajo.Cells[3, 10] = "IMSS";
            hoja_trabajo.Cells[3, 11] = "ALTA";
            hoja_trabajo.Cells[3, 12] = "DEPARTAMENTO";
            hoja_trabajo.Cells[3, 13] = "BAJA";
            hoja_trabajo.Cells[3, 14] = "ACTIVO";
            hoja_trabajo.Cells[3, 15] = "PAGO";
            hoja_trabajo.Cells[3, 16] = "SALARIO";
            hoja_trabajo.Cells[3, 17] = "INFONAVIT";
            hoja_trabajo.Cells[3, 18] = "PUESTO";
            hoja_trabajo.Cells[3, 19] = "PERIOCIDAD";
            hoja_trabajo.Cells[3, 20] = "CUENTA";
            hoja_trabajo.Cells[3, 21] = "DECRIPCION";
            hoja_trabajo.Cells[3, 22] = "C.COSTOS";
            hoja_trabajo.Cells[3, 24] = "R. CONTRATACION";
            hoja_trabajo.Cells[3, 25] = "BANCO";
            hoja_trabajo.Cells[3, 26] = "CLABE";
            hoja_trabajo.Cells[3, 27] = "TIPO CONTRATO";
            hoja_trabajo.Cells[3, 28] = "TIPO JORNADA";
            hoja_trabajo.Cells[3, 29] = "RIESGO";
            hoja_trabajo.Cells[3, 30] = "PERIOCIDAD";
            hoja_trabajo.Cells[3, 31] = "EMAIL";
            hoja_trabajo.Cells[3, 32] = "F. NACIMIENTO";
            hoja_trabajo.Cells[3, 33] = "EDO CIVIL";
            hoja_trabajo.Cells[3, 34] = "SEXO";
            hoja_trabajo.Cells[3, 35] = "BENEFICIARIO";
            hoja_trabajo.Cells[3, 36] = "PARENTESCO";
            //fin cabecera
            #endregion
            int renglon = 5;
            string ffecha;
            string fbaja;
            for (j = 0; j < renglones; j++)
            {
                // fecha_alta must parse as a date or the export stops with an exception; the date
                // is rewritten as dd/MM/yyyy.
                ffecha = string.Format("{0:dd/MM/yyyy}", System.Convert.ToDateTime(dt.Rows[j]["fecha_alta"].ToString()));
                // An empty deactivation date after milibreria.quitarnulos leaves the BAJA cell
                // blank.
                if (milibreria.quitarnulos(dt.Rows[j]["fecha_desactivado"].ToString()) == "")
                    fbaja = "";
                else
                    fbaja = string.Format("{0:dd/MM/yyyy}", System.Convert.ToDateTime(dt.Rows[j]["fecha_desactivado"].ToString()));
                hoja_trabajo.Cells[renglon + j, 1] = dt.Rows[j]["num_empleado"].ToString();
                hoja_trabajo.Cells[renglon + j, 2] = dt.Rows[j]["nombre"].ToString();
                hoja_trabajo.Cells[renglon + j, 3] = dt.Rows[j]["direccion"].ToString();
                hoja_trabajo.Cells[renglon + j, 4] = dt.Rows[j]["colonia"].ToString();
                hoja_trabajo.Cells[renglon + j, 5] = dt.Rows[j]["ciudad"].ToString();
                hoja_trabajo.Cells[renglon + j, 6] = dt.Rows[j]["estado"].ToString();
                hoja_trabajo.Cells[renglon + j, 7] = dt.Rows[j]["cp"].ToString();
                hoja_trabajo.Cells[renglon + j, 8] = dt.Rows[j]["rfc"].ToString();
                hoja_trabajo.Cells[renglon + j, 9] = dt.Rows[j]["curp"].ToString();
                hoja_trabajo.Cells[renglon + j, 10] = dt.Rows[j]["imss"].ToString();
                hoja_trabajo.Cells[renglon + j, 11] = ffecha;
                hoja_trabajo.Cells[renglon + j, 12] = dt.Rows[j]["departamento"].ToString();
                hoja_trabajo.Cells[renglon + j, 13] = fbaja;
                hoja_trabajo.Cells[renglon + j, 14] = dt.Rows[j]["activo"].ToString();
                hoja_trabajo.Cells[renglon + j, 15] = dt.Rows[j]["pago"].ToString();
                hoja_trabajo.Cells[renglon + j, 16] = dt.Rows[j]["salariodiario"].ToString();
                hoja_trabajo.Cells[renglon + j, 17] = dt.Rows[j]["retiroinfonavit"].ToString();
                hoja_trabajo.Cells[renglon + j, 18] = dt.Rows[j]["puesto"].ToString();
                hoja_trabajo.Cells[renglon + j, 19] = dt.Rows[j]["periocidad"].ToString();
                // Only the first account row is used; when there is none, columns 20 and 21 stay
                // blank for that employee.
                dtt = milibreria.readdataset("select * from nom_empleado_cuenta where num_empleado=" + dt.Rows[j]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleado_cuenta");
                if (dtt.Rows.Count > 0)
                {
                    hoja_trabajo.Cells[renglon + j, 20] = dtt.Rows[0]["cuenta"].ToString();
                    hoja_trabajo.Cells[renglon + j, 21] = dtt.Rows[0]["descripcion"].ToString();
                }
                if (dt.Rows[j]["nofactura"].ToString().Length > 0)
                {
                    // Setting cc.SelectedValue and reading it back turns nofactura into the
                    // combo's value and display text for columns 22 and 23, which have no header
                    // text of their own for 23. A null read-back leaves column 22 blank. The
                    // form's cc selection keeps the last employee's value after the report.
                    cc.SelectedValue = dt.Rows[j]["nofactura"].ToString();
                    string parri = "";
                    if (cc.SelectedValue == null)
                        parri = "";
                    else
                        parri = cc.SelectedValue.ToString();
                    hoja_trabajo.Cells[renglon + j, 22] = parri;
                    hoja_trabajo.Cells[renglon + j, 23] = cc.Text;
                }
                hoja_trabajo.Cells[renglon + j, 24] = dt.Rows[j]["regimencontratacion"].ToString();
                hoja_trabajo.Cells[renglon + j, 25] = dt.Rows[j]["banco"].ToString();
                hoja_trabajo.Cells[renglon + j, 26] = dt.Rows[j]["clabe"].ToString();
                hoja_trabajo.Cells[renglon + j, 27] = dt.Rows[j]["tipocontrato"].ToString();
                hoja_trabajo.Cells[renglon + j, 28] = dt.Rows[j]["tipojornada"].ToString();
                hoja_trabajo.Cells[renglon + j, 29] = dt.Rows[j]["riesgo"].ToString();
                hoja_trabajo.Cells[renglon + j, 30] = dt.Rows[j]["periocidad"].ToString();
                hoja_trabajo.Cells[renglon + j, 31] = dt.Rows[j]["email"].ToString();
                hoja_trabajo.Cells[renglon + j, 32] = dt.Rows[j]["dob"].ToString();
                hoja_trabajo.Cells[renglon + j, 33] = dt.Rows[j]["edocivil"].ToString();
                hoja_trabajo.Cells[renglon + j, 34] = dt.Rows[j]["sexo"].ToString();
                hoja_trabajo.Cells[renglon + j, 35] = dt.Rows[j]["beneficiario"].ToString();
                hoja_trabajo.Cells[renglon + j, 36] = dt.Rows[j]["parentesco"].ToString();
            }
        }
        /// <summary>
        /// Exports only active employees.
        /// </summary>
        private void activosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            reporteempleados(true);
        }
        /// <summary>
        /// Exports every employee of the current user, active or not.
        /// </summary>
        private void todosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            reporteempleados(false);
        }
        /// <summary>
        /// Fills gridempleado with all of the user's employees ordered by name and shows the row
        /// count minus one, leaving out the grid's final row.
        /// </summary>
        private void button26_Click_1(object sender, System.EventArgs e)
        {
            milibreria.llenargrid(gridempleado, "SELECT * FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre");
            numempl2.Text = (gridempleado.Rows.Count - 1).ToString();
        }

        /// <summary>
        /// Computes the integration factor as (365 + vacation days x vacation percentage +
        /// aguinaldo days) / 365 and writes it to newfacin rounded to 4 decimals. The daily salary
        /// times the factor becomes the integrated salary, capped at 25 times the value traesmg
        /// returns, and is written to TSDI. Example: 12 days, 0.25, 15 days gives 383 / 365 ≈
        /// 1.0493, and a salary of 200 gives ≈ 209.86. Returns the unrounded factor.
        /// </summary>
        private double calc_Factor_imss(string Pfecha_alta, string Pdiasvas, string Pporcentaje, string PdiasAguinaldo, string Psalario)
        {
            string datos_fecha_act = System.DateTime.Now.ToShortDateString();
            System.DateTime fecha_act = System.Convert.ToDateTime(datos_fecha_act);
            // Pfecha_alta must be a parseable date or the method throws before any calculation.
            System.DateTime fecha_alta = System.Convert.ToDateTime(Pfecha_alta);
            System.TimeSpan dias_antigued = fecha_act.Subtract(fecha_alta);
            double antigued_en_anios;
            //calculo antiguedad en años.
            antigued_en_anios = System.Convert.ToInt16(dias_antigued.TotalDays) / 365;//se trunca antiguedad en años.
            System.Data.DataTable dt21 = new System.Data.DataTable();
            double miuma3;//miuma=unidad de medida actualizada
            // traesmg fills dt21 by reference; its return value times 25 is the ceiling used
            // below.
            miuma3 = 25 * traesmg(ref dt21);//miuma3 es el minimo general del area
            double mifac1;
            double mifac2;
            double mifacin;
            mifacin = 365;
            mifac1 = milibreria.retornanumero(Pdiasvas) * milibreria.retornanumero(Pporcentaje);
            mifac2 = milibreria.retornanumero(PdiasAguinaldo);
            mifacin = (mifacin + mifac1 + mifac2) / 365;
            // The leynomina 1 and 0 branches repeat the default formula with the same inputs, so
            // the factor is the same for any leynomina value.
            if (milibreria.leynomina == 1)
            {
                mifac1 = milibreria.retornanumero(Pdiasvas) * milibreria.retornanumero(Pporcentaje);
                mifac2 = milibreria.retornanumero(PdiasAguinaldo);
                mifacin = (365 + mifac1 + mifac2) / 365;
            }

            if (milibreria.leynomina == 0)
            {
                mifac1 = milibreria.retornanumero(Pdiasvas) * milibreria.retornanumero(Pporcentaje);
                mifac2 = milibreria.retornanumero(PdiasAguinaldo);
                mifacin = (365 + mifac1 + mifac2) / 365;
            }

            newfacin.Text = System.Math.Round(mifacin, 4).ToString();
            double TSDI1;
            TSDI1 = milibreria.retornanumero(Psalario) * mifacin;
            // Values above the ceiling are clamped, so TSDI never exceeds 25 times the traesmg
            // value.
            if (TSDI1 > miuma3)
                TSDI1 = miuma3;
            TSDI.Text = TSDI1.ToString();
            return mifacin;
        }
        /// <summary>
        /// Does the same factor and capped-salary computation as calc_Factor_imss, but it reads the
        /// form's own boxes and returns nothing. The only outputs are newfacin and TSDI.
        /// </summary>
        private void calculasdi()
        {
            string datos_fecha_act = System.DateTime.Now.ToShortDateString();
            System.DateTime fecha_act = System.Convert.ToDateTime(datos_fecha_act);
            // falta must hold a parseable date; presenta normally fills it from fecha_alta.
            System.DateTime fecha_alta = System.Convert.ToDateTime(falta.Text);
            System.TimeSpan dias_antigued = fecha_act.Subtract(fecha_alta);
            double antigued_en_anios;
            //calculo antiguedad en años.
            antigued_en_anios = System.Convert.ToInt16(dias_antigued.TotalDays) / 365;//se trunca antiguedad en años.
            System.Data.DataTable dt21 = new System.Data.DataTable();
            double miuma3;//miuma=unidad de medida actualizada
            miuma3 = 25 * traesmg(ref dt21);//miuma3 es el minimo general del area
            double mifac1;
            double mifac2;
            double mifacin;
            mifacin = 365;
            mifac1 = milibreria.retornanumero(diasvac.Text) * milibreria.retornanumero(tporvac.Text);
            mifac2 = milibreria.retornanumero(tdiasagui.Text);
            mifacin = (mifacin + mifac1 + mifac2) / 365;
            if (milibreria.leynomina == 1)
            {
                mifac1 = milibreria.retornanumero(diasvac.Text) * milibreria.retornanumero(tporvac.Text);
                mifac2 = milibreria.retornanumero(tdiasagui.Text);
                mifacin = (365 + mifac1 + mifac2) / 365;
            }

            // With leynomina 0 the vacation days come from tdiavac, the stored value, instead of
            // diasvac, which presenta computes from seniority. The two can differ, and so can the
            // factor.
            if (milibreria.leynomina == 0)
            {
                mifac1 = milibreria.retornanumero(tdiavac.Text) * milibreria.retornanumero(tporvac.Text);
                mifac2 = milibreria.retornanumero(tdiasagui.Text);
                mifacin = (365 + mifac1 + mifac2) / 365;

            }

            newfacin.Text = System.Math.Round(mifacin, 4).ToString();
            double TSDI1;
            // Example: tsal 500 and a factor of 1.0493 give about 524.66, unless the ceiling is
            // lower, in which case TSDI shows the ceiling.
            TSDI1 = milibreria.retornanumero(tsal.Text) * mifacin;
            if (TSDI1 > miuma3)
                TSDI1 = miuma3;
            TSDI.Text = TSDI1.ToString();
        }
        /// <summary>
        /// Loads one employee by number for the current user into the edit controls and switches
        /// the form to "Modifica". It also sets Vsalariodiario, gnumemp, gnomemp, faltaempGlobal
        /// and fbajaglobal. When no row matches, the controls and fields keep their previous
        /// contents.
        /// </summary>
        private void presenta(string cualempleado)
        {
            // retornaentero turns the argument into an integer before it goes into the query text.
            System.Data.DataTable dt = milibreria.readdataset("SELECT * FROM nom_empleados where num_empleado=" + milibreria.retornaentero(cualempleado).ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleados");
            string datos;
            System.DateTime edad, edad2;
            double difas;
            if (dt.Rows.Count > 0)
            {

                modo.Text = "Modifica";
                button1.Enabled = true;
                tnum.Text = dt.Rows[0]["num_empleado"].ToString();

                tnom.Text = dt.Rows[0]["nombre"].ToString();
                tdir.Text = dt.Rows[0]["direccion"].ToString();
                tcol.Text = dt.Rows[0]["colonia"].ToString();
                tdele.Text = dt.Rows[0]["delegacion"].ToString();
                tciu.Text = dt.Rows[0]["ciudad"].ToString();
                bedos.Text = dt.Rows[0]["estado"].ToString();
                tcp.Text = dt.Rows[0]["cp"].ToString();
                ttel.Text = dt.Rows[0]["telefono"].ToString();
                trfc.Text = dt.Rows[0]["rfc"].ToString();
                tcurp.Text = dt.Rows[0]["curp"].ToString();
                cboedocivil.Text = dt.Rows[0]["edocivil"].ToString();
                beneficiario.Text = dt.Rows[0]["beneficiario"].ToString();
                parentesco.Text = dt.Rows[0]["parentesco"].ToString();
                dob.Text = dt.Rows[0]["dob"].ToString();
                diaspago.Text = dt.Rows[0]["pago"].ToString();
                newfacin.Text = dt.Rows[0]["facint"].ToString();
                falta.Text = dt.Rows[0]["fecha_alta"].ToString();
                rfid.Text = dt.Rows[0]["uuid"].ToString();
                // faltaempGlobal takes the raw fecha_alta text, before falta is reformatted
                // further down.
                faltaempGlobal = falta.Text;
                cbosexo.SelectedItem = dt.Rows[0]["sexo"].ToString();
                pwds.Text = dt.Rows[0]["elpassword"].ToString();
                datos = System.DateTime.Now.ToShortDateString();
                edad = System.Convert.ToDateTime(datos);
                // Seniority in whole years: a hire date of more than 5 characters is parsed,
                // otherwise today is used and gives 0 years. Days are divided by 365 with integer
                // division, so 800 days gives 2. A future hire date gives a negative value, and
                // diasvac is then set to 6.
                if (falta.Text.Length > 5)
                    edad2 = System.Convert.ToDateTime(falta.Text);
                else
                    edad2 = edad;
                difas = edad.Subtract(edad2).TotalDays;
                int edad3 = System.Convert.ToInt16(difas) / 365;
                if (edad3 >= 0)
                {
                    diasvac.Text = cuantosdiasvacaciones(edad3);
                }
                else
                {
                    diasvac.Text = "6";
                }
                // tdiavac keeps the stored vacation days apart from the computed diasvac;
                // calculasdi picks one of them according to leynomina.
                tdiavac.Text = dt.Rows[0]["diasvac"].ToString();
                tdiasagui.Text = dt.Rows[0]["diasagui"].ToString();
                tporvac.Text = dt.Rows[0]["porvac"].ToString();
                TSDI.Text = dt.Rows[0]["sdi"].ToString();
                infonavit.Text = dt.Rows[0]["infonavit"].ToString();
                infopago.Text = dt.Rows[0]["retiroinfonavit"].ToString().ToString();
                // Numeric columns go through retornanumero and back to text, so the boxes show the
                // helper's numeric form of the stored value.
                prestainfonavit.Text = milibreria.retornanumero(dt.Rows[0]["prestamoinfonavit"].ToString()).ToString();
                tsal.Text = milibreria.retornanumero(dt.Rows[0]["salariodiario"].ToString()).ToString();
                Vsalariodiario = milibreria.retornanumero(tsal.Text);
                email.Text = dt.Rows[0]["email"].ToString();
                saldoinfonavit.Text = milibreria.retornanumero(dt.Rows[0]["saldoinfonavit"].ToString()).ToString();
                timss.Text = dt.Rows[0]["imss"].ToString();
                regpatron.Text = dt.Rows[0]["regpatron"].ToString();
                // cc changes only when nofactura has text; otherwise it keeps the previous
                // employee's selection.
                if (dt.Rows[0]["nofactura"].ToString().Length > 0)
                {
                    cc.SelectedValue = dt.Rows[0]["nofactura"].ToString();
                }
                gnumemp = tnum.Text;
                gnomemp = tnom.Text;
                System.Data.DataTable dtct = new System.Data.DataTable();
                // When no account row exists the account controls are cleared, so values from a
                // previously shown employee do not remain.
                dtct = milibreria.readdataset("select * from nom_empleado_cuenta where num_empleado=" + tnum.Text + " and usuario='" + milibreria.Usuario + "'", "nom_empleado_cuenta");
                if (dtct.Rows.Count > 0)
                {
                    cbocta.Text = dtct.Rows[0]["descripcion"].ToString();
                    label58.Text = dtct.Rows[0]["cuenta"].ToString();
                    label59.Text = dtct.Rows[0]["descripcion"].ToString();
                }
                else
                {
                    cbocta.Text = "";
                    label58.Text = "";
                    label59.Text = "";
                }

                // Department and the guarded fields below are only assigned when non-empty after
                // quita, so blank columns leave the previous contents in place.
                if (quita(dt.Rows[0]["departamento"].ToString()) != "")
                    tdepto.Text = dt.Rows[0]["departamento"].ToString();
                if (quita(dt.Rows[0]["retiroinfonavitsn"].ToString()) == "S")
                    checkBox1.Checked = true;
                else
                    checkBox1.Checked = false;
                if (quita(dt.Rows[0]["puesto"].ToString()) != "")
                {
                    // Each combo assignment is wrapped so that a failure shows a message and the
                    // rest of the record still loads.
                    try
                    {
                        dpuesto.Text = dt.Rows[0]["puesto"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el puesto asignado al empleado ..");
                    }
                }

                if (quita(dt.Rows[0]["regimencontratacion"].ToString()) != "")
                {
                    try
                    {
                        regimen.SelectedValue = dt.Rows[0]["regimencontratacion"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el regimen contratacion asignado al empleado ..");
                    }
                }
                if (quita(dt.Rows[0]["TipoPercepcion"].ToString()) != "")
                {
                    try
                    {
                        // The text goes through retornaentero, and the combo's SelectedValue
                        // receives the resulting int.
                        int ter = milibreria.retornaentero(dt.Rows[0]["TipoPercepcion"].ToString());
                        string dd = "";
                        dd = ter.ToString();
                        C_TipoPercepcion.SelectedValue = ter;
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el regimen percepcion asignado al empleado ..");
                    }
                }

                if (quita(dt.Rows[0]["banco"].ToString()) != "")
                {
                    try
                    {
                        banco.SelectedValue = dt.Rows[0]["banco"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el banco asignado al empleado ..");
                    }
                }
                if (quita(dt.Rows[0]["activo"].ToString()) != "")
                {
                    try
                    {
                        // If assigning the activo text fails, the combo falls back to S.
                        cboactivo.Text = dt.Rows[0]["activo"].ToString();
                    }
                    catch (System.Exception)
                    {
                        cboactivo.Text = "S";
                    }
                }
                if (quita(dt.Rows[0]["tipocontrato"].ToString()) != "")
                {
                    try
                    {
                        tipocontrato.SelectedValue = dt.Rows[0]["tipocontrato"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el tipo de contrato asignado al empleado ..");
                    }
                }
                if (quita(dt.Rows[0]["tipojornada"].ToString()) != "")
                {
                    try
                    {
                        tipojornada.SelectedValue = dt.Rows[0]["tipojornada"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el tipo de contrato asignado al empleado ..");
                    }
                }
                if (quita(dt.Rows[0]["riesgo"].ToString()) != "")
                {
                    try
                    {
                        riesgo.SelectedValue = dt.Rows[0]["riesgo"].ToString();
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el tipo de contrato asignado al empleado ..");
                    }
                }
                if (quita(dt.Rows[0]["periocidad"].ToString()) != "")
                {
                    try
                    {
                        // The periodicity box turns white on success and yellow when the
                        // assignment throws, marking the field to fix.
                        periocidad.Text = dt.Rows[0]["periocidad"].ToString();
                        periocidad.BackColor = System.Drawing.Color.White;
                    }
                    catch (System.Exception)
                    {
                        periocidad.BackColor = System.Drawing.Color.Yellow;
                        System.Windows.Forms.MessageBox.Show("cuidado favor de especificar el tipo de contrato asignado al empleado ..");
                    }
                }
                clabe.Text = dt.Rows[0]["clabe"].ToString();
                // falta is rewritten as the current culture's short date, dropping any time part.
                if ((falta.Text != null) && (falta.Text != ""))
                    falta.Text = string.Format("{0:d}", System.Convert.ToDateTime(falta.Text));

                groupBox1.Visible = true;
                // A deactivation date in year 3900 is shown blank, the same as an empty value; any
                // other date is shown as a short date.
                datos = dt.Rows[0]["fecha_desactivado"].ToString();
                if (datos != "")
                {
                    if (System.Convert.ToDateTime(datos).Year == 3900)
                        fbaja.Text = "";
                    else
                    {
                        fbaja.Text = dt.Rows[0]["fecha_desactivado"].ToString();
                        fbaja.Text = string.Format("{0:d}", System.Convert.ToDateTime(fbaja.Text));
                    }
                }
                else fbaja.Text = "";


                // fbajaglobal mirrors the shown deactivation date, blank when there is none.
                fbajaglobal = fbaja.Text;
            }
            dt.Dispose();
        }

        /// <summary>
        /// A null selection only shows a message; otherwise the selected value is the employee
        /// number passed to presenta.
        /// </summary>
        private void button5_Click_1(object sender, System.EventArgs e)
        {
            if (cbopersonal.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("cuidado favor de seleccionar corractamente ");
            }
            else
                presenta(cbopersonal.SelectedValue.ToString());
        }

        /// <summary>
        /// Reads the employee number from the grid's current row, not from the clicked cell's event
        /// row, and loads that employee.
        /// </summary>
        private void gridempleado_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            string cualempleado = gridempleado.CurrentRow.Cells["num_empleado"].EditedFormattedValue.ToString();
            presenta(cualempleado);
        }


        private void button25_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reactivates the shown employee only after OK with the answer S; trimming and
        /// upper-casing also accept a lowercase s. It sets activo='S' and writes a LogFile row with
        /// the user, the nick and today's date in the fechamex form. The result of checafechamex is
        /// ignored, and hoy takes whatever fechamex holds after the call.
        /// </summary>
        private void button27_Click(object sender, System.EventArgs e)
        {
            string sMessage = "";
            if (milibreria.InputBox("CUIDADO", "Quieres Reactivar al empleado? S/N:", ref sMessage, false) == System.Windows.Forms.DialogResult.OK && (sMessage ?? "").Trim().ToUpper() == "S")
            {
                milibreria.actualiza("update nom_empleados set activo='S' where num_empleado=" + milibreria.retornaentero(tnum.Text).ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleados");
                string hoy = System.DateTime.Now.ToShortDateString();
                milibreria.checafechamex(hoy);
                hoy = milibreria.fechamex;
                milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + hoy + "','Cambio Empleado " + sqlTexto(tnum.Text) + "')");
                System.Windows.Forms.MessageBox.Show("Informacion Actualizada ..");
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Copies the clicked incidence's name, employee number and exception code into the edit
        /// boxes and resets the quantity to 1.
        /// </summary>
        private void gridincidencia_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            nombre2.Text = gridincidencia.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
            no2.Text = gridincidencia.CurrentRow.Cells["num_empleado"].EditedFormattedValue.ToString();
            exep.Text = gridincidencia.CurrentRow.Cells["excep1nom"].EditedFormattedValue.ToString();
            nocant.Text = "1";
        }

        /// <summary>
        /// After a Yes confirmation, deletes the selected exception for the period start from both
        /// exception tables and reloads the incidence grid for the period.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            string aa = "Estas seguro de borrar la incidencia de este periodo? de " + nombre2.Text;
            System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(aa, "CUIDADO", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (result1 == System.Windows.Forms.DialogResult.Yes)
            {
                string vtu = perinical.Text;
                // The day and month are swapped by position, so text shaped AA/BB/CCCC becomes
                // BB/AA/CCCC. Either date box with fewer than 10 characters makes Substring throw.
                vtu = vtu.Substring(3, 2) + "/" + vtu.Substring(0, 2) + "/" + vtu.Substring(6, 4);
                string vtu2 = perfin.Text;
                vtu2 = vtu2.Substring(3, 2) + "/" + vtu2.Substring(0, 2) + "/" + vtu2.Substring(6, 4);
                // Rows match on user, employee number, exception code and start date. The same
                // filter is applied to nom_excepciones and nom_periodosII_excepciones so that both
                // stay in step.
                milibreria.eliminadatos("delete from nom_excepciones where usuario='" + milibreria.Usuario + "' and  num_empleado=" + milibreria.retornaentero(no2.Text).ToString() + " and excep1nom='" + sqlTexto(exep.Text) + "' and fecha_ini='" + sqlTexto(vtu) + "'");
                milibreria.eliminadatos("delete from nom_periodosII_excepciones where usuario='" + milibreria.Usuario + "' and  num_empleado=" + milibreria.retornaentero(no2.Text).ToString() + " and excep1nom='" + sqlTexto(exep.Text) + "' and fecha_ini='" + sqlTexto(vtu) + "'");
                milibreria.llenargrid(gridincidencia, "SELECT * FROM [nom_excepciones] where usuario='" + milibreria.Usuario + "' and fecha_ini='" + sqlTexto(vtu) + "' and fecha_fin='" + sqlTexto(vtu2) + "'");
                System.Windows.Forms.MessageBox.Show("Excepcion eliminada ...");
            }

        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        private void button28_Click(object sender, System.EventArgs e)
        {

        }
    }




}
