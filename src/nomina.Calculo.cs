/*
 * Computes one pay period's payroll for the employees staged in nom_empleados_calc under the
 * current user, or for one employee number typed in TEST mode, and writes the results back to that
 * table. For each employee it copies the active period exceptions into nom_excepciones and adds an
 * INFONAVIT amortization row when flagged. It then folds that period's exceptions into the staging
 * row's numbered exception slots. Next it derives paid days from hire, deactivation and vacation
 * data, then computes ISR from a bracket table, the subsidy for regime 2, IMSS contributions from
 * form-level factors, and net pay. TextBox2 and TextBox4 carry intermediate values between steps,
 * so the order in which they are assigned matters.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace test2;

public partial class nomina : Form
{
	/// <summary>
	/// Runs the whole calculation for the selected period. The checks on day count, employees and
	/// minimum wage happen before anything is deleted or written. A return inside the employee loop
	/// stops the run, but the rows of employees already processed stay updated.
	/// </summary>
	private void acalcularnomina()
	{
		// Filled by traesmg through the ref argument; its first row supplies factor and
		// salario_tope for the regime 2 subsidy.
		DataTable minimumWageTable = new DataTable();
		// Reset for every employee before the subsidy step and stored in the pensionados column.
		double subsidyPaid = 0.0;
		int employeeCount;
		// nodias must hold a positive day count, so this check comes before any query runs.
		if (milibreria.retornanumero(nodias.Text) <= 0.0)
		{
			MessageBox.Show("Cuidado favor de seleccionar el tipo de calculo, ya que los dias no pueden estar en 0");
			return;
		}
		DataTable lookupTable = new DataTable();
		DataTable employeeInfo = new DataTable();
		DataTable periodExceptions = new DataTable();
		string query = "";
		// TEST mode limits the run to one employee number read through an input box and parsed as
		// an integer.
		if (modocalculo == "TEST")
		{
			string employeeText = "";
			if (milibreria.InputBox("CUIDADO", "Escribe el numero de empleado a calcular", ref employeeText, false) == DialogResult.OK && milibreria.retornaentero(employeeText) == 0)
			{
				milibreria.mensajeerror("Cuidado", "Escribe un numero de empleado");
				panel5.Visible = false;
				return;
			}
			query = "select * from nom_empleados_calc where usuario='" + milibreria.Usuario + "' and num_empleado=" + milibreria.retornaentero(employeeText).ToString();
		}
		else
		{
			query = "select * from nom_empleados_calc where usuario='" + milibreria.Usuario + "'";
		}
		// Lets the form repaint and process input between long database steps.
		Application.DoEvents();
		DataTable employees = milibreria.readdataset(query, "nom_empleados_calc");
		employeeCount = employees.Rows.Count;
		noempl.Text = employeeCount.ToString();
		if (employeeCount == 0)
		{
			MessageBox.Show("Cuidado no hay informacion de calculo ");
			employees.Dispose();
			return;
		}
		double periodDays = 0.0;
		double minimumForPeriod = 0.0;
		double absenceDays = 0.0;
		double taxableImss = 0.0;
		Application.DoEvents();
		// A zero return means no minimum wage is configured, and the run stops before any delete.
		double minimumWage = traesmg(ref minimumWageTable);
		// The year of the start date selects bracket rows through their periodo column.
		string year = Convert.ToDateTime(perinical.Text).Year.ToString();
		if (minimumWage == 0.0)
		{
			MessageBox.Show("Cuidado no hay salario minimo de la zona favor de especificar.");
			return;
		}
		// periodDays comes from the period type in comboBox3, and text that matches none of these
		// values leaves it at 0. Note that minimumForPeriod multiplies the vsmg field, not the
		// value traesmg returned; with SEMANAL and vsmg 200 it is 7 × 200 = 1400.
		if (comboBox3.Text.ToUpper() == "MENSUAL")
		{
			periodDays = 30.4;
		}
		if (comboBox3.Text.ToUpper() == "SEMANAL")
		{
			periodDays = 7.0;
		}
		if (comboBox3.Text.ToUpper() == "CATORCENAL")
		{
			periodDays = 14.0;
		}
		if (comboBox3.Text.ToUpper() == "QUINCENAL")
		{
			periodDays = 15.0;
		}
		if (comboBox3.Text.ToUpper() == "Q15.2083")
		{
			periodDays = 15.2083;
		}
		minimumForPeriod = vsmg * periodDays;
		string startDate = perinical.Text;
		// Swaps the first two-character field with the second, turning day/month/year text into
		// month/day/year for the queries. The text must be at least ten characters long, or
		// Substring throws.
		startDate = startDate.Substring(3, 2) + "/" + startDate.Substring(0, 2) + "/" + startDate.Substring(6, 4);
		string endDate = perfin.Text;
		endDate = endDate.Substring(3, 2) + "/" + endDate.Substring(0, 2) + "/" + endDate.Substring(6, 4);
		// Removes earlier INFONAVIT amortization rows so a rerun does not duplicate them, because
		// the loop inserts them again. The next statement removes staging rows that carry
		// AGUINALDO in any of the first four slots.
		milibreria.eliminaregistro("delete from nom_excepciones where usuario='" + milibreria.Usuario + "' and (excep1nom='AMORTIZACION INFONAVIT' or excep2nom='AMORTIZACION INFONAVIT' or excep3nom='AMORTIZACION INFONAVIT' or excep4nom='AMORTIZACION INFONAVIT')");
		milibreria.eliminaregistro("delete from nom_empleados_calc where usuario='" + milibreria.Usuario + "' and (excep1nom='AGUINALDO' or excep2nom='AGUINALDO' or excep3nom='AGUINALDO' or excep4nom='AGUINALDO')");
		// Reset once per employee before the period-exception loop, so once it is set it stays set
		// for that employee's remaining period exceptions.
		bool alreadyRegistered = false;
		// Reset for every employee and overwritten by the consecutivo of any vacation exception;
		// the days fallback later subtracts it from pago as a number.
		string vacationConsecutive = "0";
		bool hasCommissions = false;
		for (int i = 0; i < employeeCount; i++)
		{
			double infonavitAmount = 0.0;
			vacationConsecutive = "0";
			if (employees.Rows[i]["regimencontratacion"].ToString() == null)
			{
				MessageBox.Show("Cuidado hay un empleado sin regimen de contratacion favor de checar ");
				employees.Dispose();
				return;
			}
			// A regime or TipoPercepcion that parses to 0 stops the whole run at this employee.
			if (milibreria.retornaentero32(employees.Rows[i]["regimencontratacion"].ToString()) == 0)
			{
				MessageBox.Show("se entra el calculo,...Cuidado no hay regimen de contratacion en el empleado->" + employees.Rows[i]["num_empleado"]);
				employees.Dispose();
				return;
			}
			if (milibreria.retornaentero32(employees.Rows[i]["TipoPercepcion"].ToString()) == 0)
			{
				MessageBox.Show("se entra el calculo,...Cuidado no hay TipoPercepcion en el empleado->" + employees.Rows[i]["num_empleado"]);
				employees.Dispose();
				return;
			}
			// Convert.ToInt16 throws for text outside the short range or for non-integer text.
			int contractRegime = Convert.ToInt16(employees.Rows[i]["regimencontratacion"].ToString());
			// Only period exceptions whose fecha_termina is on or after the period end are copied
			// into this period.
			periodExceptions = milibreria.readdataset("select * from nom_periodosII_excepciones where usuario='" + milibreria.Usuario + "' and fecha_termina>='" + endDate + "' and num_empleado=" + employees.Rows[i]["num_empleado"], "nom_periodosII_excepciones");
			alreadyRegistered = false;
			for (int j = 0; j < periodExceptions.Rows.Count; j++)
			{
				// Looks for an existing exception for this employee and start date whose first
				// name matches. The checks below then compare only the first returned row, across
				// its six name slots.
				lookupTable = milibreria.readdataset("select * from nom_excepciones where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"] + " and fecha_ini='" + startDate + "' and excep1nom='" + periodExceptions.Rows[j]["excep1nom"].ToString().Replace("'", "''") + "'", "nom_excepciones");
				if (lookupTable.Rows.Count > 0)
				{
					if (lookupTable.Rows[0]["excep1nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					if (lookupTable.Rows[0]["excep2nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					if (lookupTable.Rows[0]["excep3nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					if (lookupTable.Rows[0]["excep4nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					if (lookupTable.Rows[0]["excep5nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					if (lookupTable.Rows[0]["excep6nom"].ToString() == periodExceptions.Rows[j]["excep1nom"].ToString())
					{
						alreadyRegistered = true;
					}
					// Inserts the exception for this period with single quotes doubled in the
					// names, using pago, excep1num, salariodiario, csubempleo and
					// totalexcep_deducible from the period exception.
					if (!alreadyRegistered)
					{
						milibreria.insertaregistro("Insert into nom_excepciones (num_empleado,nombre,fecha_ini,fecha_fin,excep1nom,pago,excep1num,activo,salariodiario,comentario,usuario,csubempleo,totalexcep_deducible) values (" + employees.Rows[i]["num_empleado"].ToString() + ",'" + employees.Rows[i]["nombre"].ToString().Replace("'", "''") + "','" + startDate + "','" + endDate + "','" + periodExceptions.Rows[j]["excep1nom"].ToString().Replace("'", "''") + "'," + periodExceptions.Rows[j]["pago"]?.ToString() + "," + periodExceptions.Rows[j]["excep1num"]?.ToString() + ",'S'," + periodExceptions.Rows[j]["salariodiario"]?.ToString() + ",'" + periodExceptions.Rows[j]["excep1nom"].ToString().Replace("'", "''") + "','" + milibreria.Usuario + "'," + periodExceptions.Rows[j]["csubempleo"]?.ToString() + "," + periodExceptions.Rows[j]["totalexcep_deducible"]?.ToString() + ")");
						alreadyRegistered = false;
					}
				}
				else
				{
					// No exception with this name exists for the start date, so it is inserted for
					// the period.
					milibreria.insertaregistro("Insert into nom_excepciones (num_empleado,nombre,fecha_ini,fecha_fin,excep1nom,pago,excep1num,activo,salariodiario,comentario,usuario,csubempleo,totalexcep_deducible) values (" + employees.Rows[i]["num_empleado"].ToString() + ",'" + employees.Rows[i]["nombre"].ToString() + "','" + startDate + "','" + endDate + "','" + periodExceptions.Rows[j]["excep1nom"].ToString() + "'," + periodExceptions.Rows[j]["pago"]?.ToString() + "," + periodExceptions.Rows[j]["excep1num"]?.ToString() + ",'S'," + periodExceptions.Rows[j]["salariodiario"]?.ToString() + ",'" + periodExceptions.Rows[j]["excep1nom"].ToString() + "','" + milibreria.Usuario + "'," + periodExceptions.Rows[j]["csubempleo"]?.ToString() + "," + periodExceptions.Rows[j]["totalexcep_deducible"]?.ToString() + ")");
				}
			}
			bool appliesWithholding;
			// Regimes 5 through 10 inclusive get the net formula without IMSS and without the
			// ISR/subsidy offset; for example, regime 7 sets false and regime 2 sets true.
			if (contractRegime >= 5 && contractRegime <= 10)
			{
				appliesWithholding = false;
			}
			else
			{
				appliesWithholding = true;
			}
			int vacationDays = 0;
			// The vacation days (sneto) of the first matching exception later reduce the days
			// counted from nodias.
			DataTable vacationExceptions = milibreria.readdataset("select * from nom_excepciones where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and fecha_ini between '" + startDate + "' and '" + endDate + "' and usuario='" + milibreria.Usuario + "' and (excep1nom='VACACIONES' or excep2nom='VACACIONES' or excep3nom='VACACIONES' or excep4nom='VACACIONES' or excep5nom='VACACIONES')", "nom_excepciones");
			if (vacationExceptions.Rows.Count > 0)
			{
				vacationDays = milibreria.retornaentero(vacationExceptions.Rows[0]["sneto"].ToString());
			}
			vacationExceptions.Dispose();
			// For employees flagged S, the amortization covers the period days left after the hire
			// date.
			if (employees.Rows[i]["retiroinfonavitSN"].ToString() == "S")
			{
				int infonavitDays = 0;
				employeeInfo = milibreria.readdataset("select * from nom_empleados where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"], "nom_empleados");
				string hireDateText = employeeInfo.Rows[0]["fecha_alta"].ToString();
				DateTime hireDate = Convert.ToDateTime(hireDateText);
				DateTime periodStart = Convert.ToDateTime(startDate.Substring(3, 2) + "/" + startDate.Substring(0, 2) + "/" + startDate.Substring(6, 4));
				// Hire date minus period start, as text. TimeSpan text has the form days.hh:mm:ss,
				// so stripping ".00:00:00" leaves the day count. Hired 3 days after the start
				// gives "3" and, with nodias 7, remainingDays 4 < 7, so 4 days. Hired 40 days
				// before gives "-40", remainingDays 47, and so the full 7 days.
				TimeSpan elapsed = hireDate.Subtract(periodStart);
				string elapsedText = Convert.ToString(elapsed);
				if (elapsedText.IndexOf(".00:00:00") > 0)
				{
					elapsedText = elapsedText.Replace(".00:00:00", "");
				}
				if (elapsedText.Equals("00:00:00"))
				{
					elapsedText = "0";
				}
				// Convert.ToInt16 cannot parse decimal text, so the formatted weekly value is
				// reduced to its integer form first.
				if (nodias.Text == "7.00")
				{
					nodias.Text = "7";
				}
				int remainingDays = Convert.ToInt16(nodias.Text) - milibreria.retornaentero(elapsedText);
				if (remainingDays < Convert.ToInt16(nodias.Text))
				{
					infonavitDays = remainingDays;
				}
				else
				{
					infonavitDays = milibreria.retornaentero(nodias.Text);
				}
				// Stored as a negative amount: a rate of 50 over 4 days gives -200.
				infonavitAmount = milibreria.retornanumero(employees.Rows[i]["retiroinfonavit"].ToString()) * -1.0 * (double)infonavitDays;
				DateTime checkDate = Convert.ToDateTime(perinical.Text);
				// Both period dates are checked only on this path, and a failure stops the run
				// after the amount is computed.
				if (!milibreria.IsDate(checkDate))
				{
					MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
					perinical.Focus();
					return;
				}
				checkDate = Convert.ToDateTime(perfin.Text);
				if (!milibreria.IsDate(checkDate))
				{
					MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
					perfin.Focus();
					return;
				}
				if (infonavitAmount != 0.0)
				{
					// Inserted with pago, excep1num and csubempleo all equal to the negative
					// amount and fecha_ini equal to the start date. This must happen before the
					// exception query below, so that query picks it up.
					milibreria.insertaregistro("Insert into nom_excepciones (num_empleado,nombre,fecha_ini,fecha_fin,excep1nom,pago,excep1num,activo,salariodiario,comentario,usuario,csubempleo,totalexcep_deducible) values (" + employees.Rows[i]["num_empleado"].ToString() + ",'" + employees.Rows[i]["nombre"].ToString() + "','" + startDate + "','" + endDate + "','AMORTIZACION INFONAVIT'," + infonavitAmount.ToString() + "," + infonavitAmount.ToString() + ",'S'," + employees.Rows[i]["salariodiario"]?.ToString() + ",'AMORTIZACION INFONAVIT','" + milibreria.Usuario + "'," + infonavitAmount.ToString() + ",0)");
				}
			}
			label119.Text = employees.Rows[i]["nombre"].ToString();
			// Reads every exception starting inside the period, including those copied or inserted
			// above for this employee.
			DataTable exceptions = milibreria.readdataset("select * from nom_excepciones where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and fecha_ini between '" + startDate + "' and '" + endDate + "' and usuario='" + milibreria.Usuario + "'", "nom_excepciones");
			int exceptionCount = exceptions.Rows.Count;
			double exceptionSubsidy = 0.0;
			double exceptionDeductible = 0.0;
			double commissionAmount = 0.0;
			int vacationDaysPaid = 0;
			int commissionDays = 0;
			absenceDays = 0.0;
			taxableImss = 0.0;
			hasCommissions = false;
			// Row index k picks the staging slot (0 to 5). Rows past the sixth still affect the
			// totals and days but are written to no slot.
			for (int k = 0; k < exceptionCount; k++)
			{
				double subsidyValue = 0.0;
				double deductibleValue = 0.0;
				// PRIMA VACACIONAL, VACACIONES and COMISIONES add their pago to the staging pago
				// column of the row whose fecha_ini equals the start date.
				if (exceptions.Rows[k]["excep1nom"].ToString() == "PRIMA VACACIONAL")
				{
					vacationConsecutive = exceptions.Rows[k]["consecutivo"].ToString();
					milibreria.actualiza("update nom_empleados_calc set pago=pago+" + milibreria.retornanumero(exceptions.Rows[k]["pago"].ToString()).ToString() + " where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and fecha_ini='" + startDate + "'", "nom_empleados_calc");
				}
				if (exceptions.Rows[k]["excep1nom"].ToString() == "VACACIONES")
				{
					vacationConsecutive = exceptions.Rows[k]["consecutivo"].ToString();
					vacationDaysPaid = milibreria.retornaentero(exceptions.Rows[k]["sneto"].ToString());
					milibreria.actualiza("update nom_empleados_calc set pago=pago+" + milibreria.retornanumero(exceptions.Rows[k]["pago"].ToString()).ToString() + " where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and fecha_ini='" + startDate + "'", "nom_empleados_calc");
				}
				// Only this name is compared case-insensitively. When several COMISIONES rows
				// exist, the last one's amount and days win.
				if (exceptions.Rows[k]["excep1nom"].ToString().ToUpper() == "COMISIONES")
				{
					hasCommissions = true;
					commissionAmount = milibreria.retornanumero(exceptions.Rows[k]["pago"].ToString());
					commissionDays = milibreria.retornaentero(exceptions.Rows[k]["sneto"].ToString());
					milibreria.actualiza("update nom_empleados_calc set pago=pago+" + milibreria.retornanumero(exceptions.Rows[k]["pago"].ToString()).ToString() + " where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and fecha_ini='" + startDate + "'", "nom_empleados_calc");
				}
				// Absence rows add their days to absenceDays and never enter the subsidy,
				// deductible or IMSS-taxable totals. Other rows add to those totals only when
				// activo is S.
				if (exceptions.Rows[k]["excep1nom"].ToString() == "FALTAS" || exceptions.Rows[k]["excep1nom"].ToString() == "INCAPACIDAD")
				{
					absenceDays += milibreria.retornanumero(exceptions.Rows[k]["sneto"].ToString());
					// TextBox2 holds the value the slot update below writes as the exception
					// amount.
					TextBox2.Text = exceptions.Rows[k]["pago"].ToString();
				}
				else
				{
					TextBox2.Text = exceptions.Rows[k]["activo"].ToString();
					if (TextBox2.Text == "S")
					{
						TextBox2.Text = exceptions.Rows[k]["pago"].ToString();
						subsidyValue = milibreria.retornanumero(exceptions.Rows[k]["csubempleo"].ToString());
						deductibleValue = milibreria.retornanumero(exceptions.Rows[k]["totalexcep_deducible"].ToString());
						taxableImss += milibreria.retornanumero(exceptions.Rows[k]["imssgrabado"].ToString());
						exceptionSubsidy += subsidyValue;
						exceptionDeductible += deductibleValue;
					}
					else
					{
						TextBox2.Text = exceptions.Rows[k]["pago"].ToString();
					}
				}
				// Each slot update also overwrites invalidez and cesentia, so after the loop those
				// columns hold the last row's values. Slot 1 parses the amount, while the other
				// slots embed TextBox2 text directly.
				switch (k)
				{
				case 0:
					milibreria.actualiza("update nom_empleados_calc set excep1num=" + milibreria.retornanumero(TextBox2.Text).ToString() + ",excep1nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				case 1:
					milibreria.actualiza("update nom_empleados_calc set excep2num=" + TextBox2.Text + ",excep2nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				case 2:
					milibreria.actualiza("update nom_empleados_calc set excep3num=" + TextBox2.Text + ",excep3nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				case 3:
					milibreria.actualiza("update nom_empleados_calc set excep4num=" + TextBox2.Text + ",excep4nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				case 4:
					milibreria.actualiza("update nom_empleados_calc set excep5num=" + TextBox2.Text + ",excep5nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				case 5:
					milibreria.actualiza("update nom_empleados_calc set excep6num=" + TextBox2.Text + ",excep6nom='" + exceptions.Rows[k]["excep1nom"].ToString().Replace("'", "''") + "',invalidez=" + subsidyValue.ToString() + ",cesentia=" + deductibleValue.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					break;
				}
			}
			// Int16 conversion throws for employee numbers above 32767.
			int employeeNumber = Convert.ToInt16(employees.Rows[i]["num_empleado"].ToString());
			double dailySalary = milibreria.retornanumero(employees.Rows[i]["salariodiario"].ToString());
			// Commission pay is spread over its days and added to the daily salary: 1400 over 7
			// days adds 200, so 300 becomes 500.
			if (hasCommissions && commissionDays > 0)
			{
				dailySalary = commissionAmount / commissionDays + dailySalary;
			}
			if (employees.Rows[i]["pago"].ToString() == null)
			{
				MessageBox.Show("Cuidado los dias trabajados esta en cero o nulo, favor de checar:");
				return;
			}
			double isrCalculated = 0.0;
			// Reads the employee master again for hire date, salary factor (facint) and
			// deactivation date.
			lookupTable = milibreria.readdataset("select * from nom_empleados where usuario='" + milibreria.Usuario + "' and num_empleado=" + employees.Rows[i]["num_empleado"], "nom_empleados_calc");
			string dateText = lookupTable.Rows[0]["fecha_alta"].ToString();
			DateTime referenceDate = Convert.ToDateTime(dateText);
			DateTime periodDate = Convert.ToDateTime(startDate.Substring(3, 2) + "/" + startDate.Substring(0, 2) + "/" + startDate.Substring(6, 4));
			// Only a hire date after the period start reduces the days; otherwise diffDays stays
			// 0.
			TimeSpan daysDifference = referenceDate.Subtract(periodDate);
			short diffDays = 0;
			if (!(daysDifference.Days > 0))
			{
				diffDays = 0;
			}
			else
			{
				diffDays = Convert.ToInt16(daysDifference.Days);
			}
			// With nodias 15, a hire 3 days in and 2 vacation days, workedDays is 10. That is
			// below 15, so 10 is used. With no reduction, the staging pago minus
			// vacationConsecutive is used instead.
			int workedDays = Convert.ToInt16(milibreria.retornanumero(nodias.Text)) - diffDays - vacationDays;
			if (workedDays < Convert.ToInt16(milibreria.retornanumero(nodias.Text)))
			{
				TextBox4.Text = workedDays.ToString();
			}
			else
			{
				TextBox4.Text = (milibreria.retornanumero(employees.Rows[i]["pago"].ToString()) - milibreria.retornanumero(vacationConsecutive)).ToString();
			}
			// FS text is parsed later into vfactordelsalario, the multiplier for the integrated
			// daily salary.
			FS.Text = lookupTable.Rows[0]["facint"].ToString();
			dateText = lookupTable.Rows[0]["fecha_desactivado"].ToString();
			// A deactivation date before the period end replaces the earlier day count entirely:
			// with nodias 15 and deactivation 5 days before the end, the result is 10.
			if (dateText != null && dateText != "")
			{
				referenceDate = Convert.ToDateTime(dateText);
				periodDate = Convert.ToDateTime(endDate.Substring(3, 2) + "/" + endDate.Substring(0, 2) + "/" + endDate.Substring(6, 4));
				daysDifference = periodDate.Subtract(referenceDate);
				if (!(daysDifference.Days > 0))
				{
					diffDays = 0;
				}
				else
				{
					diffDays = Convert.ToInt16(daysDifference.Days);
				}
				if (diffDays > 0)
				{
					workedDays = Convert.ToInt16(nodias.Text) - diffDays;
					TextBox4.Text = workedDays.ToString();
				}
			}
			lookupTable.Dispose();
			double payDays = milibreria.retornanumero(TextBox4.Text);
			// Zero days only warns; the calculation continues with payDays 0.
			if (payDays == 0.0)
			{
				MessageBox.Show("Cuidado el empleado " + employees.Rows[i]["num_empleado"].ToString() + " no tiene definido los dias a laborar en el periodo!");
			}
			if (absenceDays > 0.0)
			{
				// Each absence day removes 1.1666 pay days, rounded to two decimals: 15 − 1.1666 ×
				// 2 = 12.6668, which becomes 12.67.
				payDays = Math.Round(payDays - 1.1666 * absenceDays, 2);
			}
			// For example, a daily salary of 500 over 12.67 days plus 0 deductible gives 6335.
			double taxableBase = dailySalary * payDays + exceptionDeductible;
			if (contractRegime >= 5 && contractRegime <= 10)
			{
				appliesWithholding = false;
			}
			// Both quincenal options map to QNA, so they share bracket rows.
			string periodCode = "";
			if (comboBox3.Text.ToUpper() == "MENSUAL")
			{
				periodCode = "MES";
			}
			if (comboBox3.Text.ToUpper() == "SEMANAL")
			{
				periodCode = "SEM";
			}
			if (comboBox3.Text.ToUpper() == "CATORCENAL")
			{
				periodCode = "CAT";
			}
			if (comboBox3.Text.ToUpper() == "QUINCENAL")
			{
				periodCode = "QNA";
			}
			if (comboBox3.Text.ToUpper() == "Q15.2083")
			{
				periodCode = "QNA";
			}
			// ISR is computed only above the period minimum. Otherwise isrCalculated stays 0, and
			// the withheld ISR is zeroed further down under the same condition.
			if (minimumForPeriod < taxableBase)
			{
				// Finds the bracket with base ≤ taxableBase ≤ ls for the year and period code.
				DataTable taxTable = milibreria.readdataset2("select * from nom_table_subsidio where " + taxableBase.ToString() + " between base and ls and periodo='" + year + "' and tipobase='" + periodCode + "'", "nom_table_subsidio", 2);
				if (Convert.ToInt16(taxTable.Rows.Count) > 0)
				{
					// ISR = (taxableBase − BASE) × PORCENTUAL / 100 + CF, using TextBox4 as
					// scratch text. With 6335, BASE 6000, 10 and CF 300, ISR = 33.5 + 300 = 333.5.
					TextBox4.Text = taxTable.Rows[0]["BASE"].ToString();
					double excess = taxableBase - milibreria.retornanumero(TextBox4.Text);
					TextBox4.Text = taxTable.Rows[0]["PORCENTUAL"].ToString();
					double marginalTax = excess * (milibreria.retornanumero(TextBox4.Text) / 100.0);
					TextBox4.Text = taxTable.Rows[0]["CF"].ToString();
					double fixedFee = milibreria.retornanumero(TextBox4.Text);
					isrCalculated = marginalTax + fixedFee;
					lbase.Text = taxTable.Rows[0]["BASE"].ToString();
					lporc.Text = taxTable.Rows[0]["PORCENTUAL"].ToString();
					lcf.Text = taxTable.Rows[0]["CF"].ToString();
					lisrcalc.Text = isrCalculated.ToString();
					// TextBox2 carries the ISR into isrWithheld further down.
					TextBox2.Text = Convert.ToString(isrCalculated);
				}
				else
				{
					MessageBox.Show("No existen datos en ISR de :" + Convert.ToString(dailySalary));
				}
			}
			subsidyPaid = 0.0;
			luma.Text = minimumWage.ToString();
			// Only regime 2 computes a subsidy, and only above the period minimum.
			if (contractRegime == 2)
			{
				if (minimumForPeriod < taxableBase)
				{
					double subsidyShown;
					// wageSubsidy = minimumWage × periodDays × factor. The cap is salario_tope /
					// 30.4 per day, times periodDays.
					double wageSubsidy = minimumWage * periodDays * milibreria.retornanumero(minimumWageTable.Rows[0]["factor"].ToString());
					double dailyCap = milibreria.retornanumero(minimumWageTable.Rows[0]["salario_tope"].ToString()) / 30.4;
					double periodCap = dailyCap * periodDays;
					DataTable subsidyTable = milibreria.readdataset2("select * from nom_table_subsidioreal where " + taxableBase.ToString() + " between base and ls and periodo='" + year + "' and tipobase='" + periodCode + "'", "nom_table_subsidioreal", 2);
					if (Convert.ToInt16(subsidyTable.Rows.Count) > 0)
					{
						DateTime today = DateTime.Now;
						DateTime changeDate = Convert.ToDateTime("01/05/2024");
						TimeSpan sinceChange = today - changeDate;
						int daysSinceChange = sinceChange.Days;
						// Before the fixed change date in the code, the bracket CF is used. From
						// then on, salary for the full period (periodDays, not payDays) at or
						// under the cap gets wageSubsidy rounded to two decimals, and higher
						// salary gets CF.
						if (!(daysSinceChange > 0))
						{
							TextBox4.Text = subsidyTable.Rows[0]["CF"].ToString();
							subsidyPaid = milibreria.retornanumero(TextBox4.Text);
							subsidyShown = milibreria.retornanumero(TextBox4.Text);
							TextBox4.Text = Convert.ToString(subsidyShown);
						}
						else
						{
							double periodSalary = dailySalary * periodDays;
							if (periodSalary <= periodCap)
							{
								TextBox4.Text = Math.Round(wageSubsidy, 2).ToString();
								subsidyPaid = Math.Round(wageSubsidy, 2);
								subsidyShown = Math.Round(wageSubsidy, 2);
								TextBox4.Text = Convert.ToString(subsidyShown);
							}
							else
							{
								TextBox4.Text = subsidyTable.Rows[0]["CF"].ToString();
								subsidyPaid = milibreria.retornanumero(TextBox4.Text);
								subsidyShown = milibreria.retornanumero(TextBox4.Text);
								TextBox4.Text = Convert.ToString(subsidyShown);
							}
						}
						lsubcalc.Text = Convert.ToString(subsidyShown);
						// Stores the subsidy text and ISR on the staging rows dated within the
						// period.
						milibreria.actualiza("update nom_empleados_calc set csubempleo=" + TextBox4.Text + ",isrcalculado=" + isrCalculated.ToString() + " where num_empleado=" + employees.Rows[i]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + startDate + "' and '" + endDate + "'", "nom_empleados_calc");
					}
					else
					{
						MessageBox.Show("No existen datos en table_subsidio_real de :" + Convert.ToString(dailySalary));
					}
				}
			}
			Application.DoEvents();
			// Both the contribution base and the stored totalexcep_deducible depend on this factor
			// from FS.
			vfactordelsalario = milibreria.retornanumero(FS.Text);
			double integratedDaily = dailySalary * vfactordelsalario;
			// Contribution base = integrated daily × (payDays + vacation days). The cap is 25 ×
			// minimumWage over the same days; with 200 and 10 days the cap is 50000.
			double contributionBase = dailySalary * vfactordelsalario * payDays + integratedDaily * (double)vacationDaysPaid;
			double contributionCap = 25.0 * minimumWage * (payDays + (double)vacationDaysPaid);
			double imssBase = dailySalary * payDays + taxableImss;
			Application.DoEvents();
			double imssTotal;
			// Under the cap, each form factor applies to integratedDaily × days. An extra 0.004
			// applies to the part above 3 × minimumWage × days: a base of 5250 against 6000 adds
			// 0.
			if (contributionCap >= contributionBase)
			{
				double cashBenefits = integratedDaily * (payDays + (double)vacationDaysPaid) * vprestaciondinero;
				double medicalExpenses = integratedDaily * (payDays + (double)vacationDaysPaid) * vgastosmedicos;
				double disability = integratedDaily * (payDays + (double)vacationDaysPaid) * vinvalidez;
				double otherFactor = integratedDaily * (payDays + (double)vacationDaysPaid) * votrofactor;
				imssTotal = cashBenefits + medicalExpenses + disability + otherFactor;
				double surplus = contributionBase - 3.0 * minimumWage * (payDays + (double)vacationDaysPaid);
				surplus = ((!(surplus > 0.0)) ? 0.0 : (surplus * 0.004));
				imssTotal = cashBenefits + medicalExpenses + disability + otherFactor + surplus;
				// IMSS is zeroed when salary plus IMSS-taxable exceptions is at or below the
				// period minimum.
				if (imssBase <= minimumForPeriod)
				{
					imssTotal = 0.0;
				}
			}
			else
			{
				// Over the cap, the factors apply to the cap itself, and the surplus threshold
				// uses payDays without vacation days. limss is updated only on this branch.
				double cashBenefits = contributionCap * vprestaciondinero;
				double medicalExpenses = contributionCap * vgastosmedicos;
				double disability = contributionCap * vinvalidez;
				double otherFactor = contributionCap * votrofactor;
				imssTotal = cashBenefits + medicalExpenses + disability + otherFactor;
				double surplus = contributionCap - 3.0 * minimumWage * payDays;
				surplus = ((!(surplus > 0.0)) ? 0.0 : (surplus * 0.004));
				imssTotal = cashBenefits + medicalExpenses + disability + otherFactor + surplus;
				if (taxableBase < minimumForPeriod)
				{
					imssTotal = 0.0;
				}
				limss.Text = imssTotal.ToString();
			}
			// Today's date, normalized by checafechamex into fechamex, is stored as fechapago.
			lFechausa = DateTime.Now.ToShortDateString();
			milibreria.checafechamex(lFechausa);
			lFechausa = milibreria.fechamex;
			Application.DoEvents();
			double isrWithheld = Math.Round(milibreria.retornanumero(TextBox2.Text), 2);
			double subsidyApplied = Math.Round(milibreria.retornanumero(TextBox4.Text), 2);
			// Both values are zeroed at or below the period minimum.
			if (taxableBase <= minimumForPeriod)
			{
				isrWithheld = 0.0;
				subsidyApplied = 0.0;
			}
			// The net is computed before ISR and subsidy are offset. With withholding: gross − ISR
			// − IMSS + subsidy + deductible + exception subsidy. Without it: gross − isrCalculated
			// + deductible + exception subsidy.
			double netPay = ((!appliesWithholding) ? Math.Round(dailySalary * payDays - isrCalculated + exceptionDeductible + exceptionSubsidy, 2) : Math.Round(dailySalary * payDays - isrWithheld - imssTotal + subsidyApplied + exceptionDeductible + exceptionSubsidy, 2));
			// The smaller of subsidy and ISR is subtracted from the larger and then zeroed: ISR
			// 333.5 with subsidy 400 leaves subsidy 66.5 and ISR 0, and the second check then does
			// nothing.
			if (subsidyApplied >= isrWithheld)
			{
				subsidyApplied -= isrWithheld;
				isrWithheld = 0.0;
			}
			if (subsidyApplied < isrWithheld)
			{
				isrWithheld -= subsidyApplied;
				subsidyApplied = 0.0;
			}
			double grossPay = Math.Round(dailySalary * payDays, 2);
			// Affects only the stored cimss, since the net for these regimes already excluded
			// IMSS.
			if (!appliesWithholding)
			{
				imssTotal = 0.0;
			}
			// A non-positive net only warns; the row is still saved.
			if (netPay <= 0.0)
			{
				MessageBox.Show("Cuidado existe un salario neto Negativo o igual a cero, por lo que aun siendo guardada la nomina este trabajador no seran timbrados, ya que por disposicion del SAT no puede haber nominas negativas. No. Trabajador" + employeeNumber);
			}
			// Regime 2 stores the offset ISR in cisr, and others store isrCalculated. This update
			// matches by employee and user only, so it touches every staging row of that employee.
			if (contractRegime == 2)
			{
				Application.DoEvents();
				milibreria.actualiza("update nom_empleados_calc set sdn=" + grossPay.ToString() + ",pago=" + payDays.ToString() + ",cisr=" + isrWithheld.ToString() + ",cimss=" + imssTotal.ToString() + ",sneto=" + netPay.ToString() + ", fecha_ini='" + startDate + "',fecha_fin='" + endDate + "',fechapago='" + lFechausa + "',totalexcep_deducible=" + integratedDaily.ToString() + ",pensionados=" + subsidyPaid.ToString() + ",isrcalculado=" + isrCalculated.ToString() + " where num_empleado=" + employeeNumber + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
			}
			else
			{
				Application.DoEvents();
				milibreria.actualiza("update nom_empleados_calc set sdn=" + grossPay.ToString() + ",pago=" + payDays.ToString() + ",cisr=" + isrCalculated.ToString() + ",cimss=" + imssTotal.ToString() + ",sneto=" + netPay.ToString() + ", fecha_ini='" + startDate + "',fecha_fin='" + endDate + "',fechapago='" + lFechausa + "',totalexcep_deducible=" + integratedDaily.ToString() + ",pensionados=" + subsidyPaid.ToString() + ",isrcalculado=" + isrCalculated.ToString() + " where num_empleado=" + employeeNumber + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
			}
		}
		Application.DoEvents();
		// Refills the grid from the staging table so it shows the computed results.
		if (!milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num,excep3nom, excep3num, csubempleo, cisr, cimss, sneto, totalexcep_deducible,fecha_desactivado, excep4nom, excep4num, excep5nom, excep5num,excep6nom, excep6num  FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'"))
		{
			MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
		}
	}
}
