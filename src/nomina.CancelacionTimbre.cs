/*
 * Part of a payroll form. It works out the amount of one payroll concept and splits it into exempt
 * and taxed parts, using the values typed in the form. It also deletes a calculated period, looks
 * up a stamped receipt, cancels that receipt's CFDI stamp through a SOAP service, and builds a
 * delivery PDF. calculame runs when the quantity box loses focus; it reads the static salary
 * fields and the text boxes, writes the split into labels and leaves the line total in nvototal. A
 * cancellation needs button20_Click first, which fills factura and QUUID; button21_Click then
 * reads the receipt's XML on disk, collects the emitter RFC and the UUIDs, calls the service and
 * moves the history row to the cancelled table. Database work goes through milibreria, with SQL
 * text built by concatenation and scoped to milibreria.Usuario.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using test2.FacturaInteligente;

namespace test2
{
	public partial class nomina : Form
	{
		/// <summary>
		/// Multiplier applied to Vsalariodiario when calculame computes the IMSS exempt caps for
		/// premiums and vouchers.
		/// </summary>
		private static double vfactordelsalario;

		/// <summary>
		/// Daily base for the food-voucher exempt cap in calculame, multiplied by 7 and by the
		/// period days.
		/// </summary>
		private static double smzA;

		/// <summary>
		/// Daily wage added once per period day to the voucher amount before that sum is compared
		/// with the exempt cap.
		/// </summary>
		private static double saldiariodelempleado;

		/// <summary>
		/// Set by LeerXmlCancelacionFI from the rfc attribute of cfdi:Emisor and sent as the
		/// emitter in the cancellation call.
		/// </summary>
		private string RFCEmisor;

		private string UUID;

		/// <summary>
		/// Written to the UUID column of the movimiento_timbres row logged after a successful
		/// cancellation.
		/// </summary>
		private string FolioFiscal;

		/// <summary>
		/// Printed after "RFC " in the header row of the delivery PDF.
		/// </summary>
		public static string ReceptorRfc;

		/// <summary>
		/// Daily salary that, multiplied by vfactordelsalario, sets the IMSS exempt caps in
		/// calculame.
		/// </summary>
		public static double Vsalariodiario;

		private TextBox perfin;

		private TextBox perinical;

		private ComboBox comboBox3;

		/// <summary>
		/// Days in the payroll period; calculame rejects non-numeric text here and uses the value
		/// to scale the caps.
		/// </summary>
		private TextBox nodias;

		private GroupBox groupBox6;

		private Label QUUID;

		private Label qmonto;

		private Label aquefe;

		private TextBox acceso;

		private Label qfecha;

		private Label whoname;

		private TextBox qnumero;

		private TextBox delpwd;

		private Label factura;

		private Label lgravado;

		private Label lexcento;

		private Label noempleado;

		/// <summary>
		/// Quantity of the concept (hours, days or units); leaving this box triggers calculame.
		/// </summary>
		private TextBox nocant;

		private TextBox monto;

		private ComboBox cboconcepto;

		private DataGridView gridpre;

		/// <summary>
		/// Receives the line total from calculame; for AGUINALDO the total is read back from this
		/// label.
		/// </summary>
		private Label nvototal;

		private Label imssgravado;

		private Label imssexcento;

		private Label formula;

		/// <summary>
		/// Shows a loader image while calculame runs and a different image once it ends.
		/// </summary>
		private PictureBox ocupado;

		private TextBox tdiasvaca;

		private TextBox porcvaca;

		private TextBox grabprima;

		private TextBox exprima;

		private TextBox diasvac;

		private DataGridViewTextBoxColumn dias;

		private TextBox fahorro;

		private Label lsald;


		/// <summary>
		/// Runs every concept block whose text matches cboconcepto. The blocks are separate ifs,
		/// not else-ifs, so a concept that matches none leaves total at 0 and nvototal shows "0".
		/// lgravado and lexcento receive the taxed and exempt parts; imssgravado and imssexcento
		/// receive the IMSS parts.
		/// </summary>
		private void calculame()
		{
			// The IMSS labels are reset first, so concepts that never set them show 0 instead of
			// the previous concept's values; lgravado and lexcento are not reset.
			imssexcento.Text = "0";
			imssgravado.Text = "0";
			DataTable dataTable = new DataTable();
			// smg is read once here and feeds the overtime and Sunday-premium caps; FONDO DE
			// AHORRO calls traesmg again.
			double smg = traesmg(ref dataTable);

			// Failed checks return before the form is disabled, so these paths need no restore of
			// Enabled or of the busy image.
			if (!milibreria.validar_texto(nodias))
			{
				MessageBox.Show("Cuidado no es numerico los dias del periodo ");
				nodias.Focus();
				nodias.Text = "0";
				return;
			}
			else
			{
				traeconcepto();

				if (!milibreria.validar_texto(nocant)) { MessageBox.Show("Cuidado favor de escribir valores numericos "); nocant.Focus(); return; }
				if (!milibreria.validar_texto(monto)) { MessageBox.Show("Cuidado favor de escribir valores numericos "); monto.Focus(); return; }

				ocupado.Image = Properties.Resources.loader_white;
				ocupado.Refresh();
				Enabled = false;
				try
				{

				double total = 0;
				double exento = 0.0;
				double gravado = 0.0;
				double importe = 0.0;
				double cantidad = 0.0;

				// The whole commission is taxed in both splits. formula shows amount divided by
				// quantity plus lsald, e.g. 1,000 / 10 + 250 = 350. total is never assigned here,
				// so nvototal shows 0.
				if (cboconcepto.Text.ToUpper() == "COMISIONES")
				{
					imssexcento.Text = "0";
					imssgravado.Text = Math.Round(milibreria.retornanumero(monto.Text), 2).ToString();
					importe = milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = 0;
					lgravado.Text = Math.Round(milibreria.retornanumero(monto.Text), 2).ToString();
					lexcento.Text = "0";
					double salarioPromedio = milibreria.retornanumero(monto.Text) / milibreria.retornanumero(nocant.Text) + (double)milibreria.retornanumero(lsald.Text);
					formula.Text = salarioPromedio.ToString();
				}

				if (cboconcepto.Text == "PREMIO ASISTENCIA" || cboconcepto.Text == "PREMIOS POR PUNTUALIDAD" || cboconcepto.Text == "OTROS")
				{
					double montoPremio = milibreria.retornanumero(monto.Text);
					// The cap is 10% of the factored daily salary times the period days, e.g. 200
					// × 1.05 × 0.1 × 15 = 315. A premium of 400 then gives 315 IMSS-exempt and 85
					// IMSS-taxed.
					double topeImss = Vsalariodiario * vfactordelsalario * 0.1 * milibreria.retornanumero(nodias.Text);
					double exentoImss;
					double gravadoImss;

					if (montoPremio <= topeImss)
					{
						exentoImss = Math.Round(montoPremio, 2);
						gravadoImss = 0;
					}
					else
					{
						exentoImss = Math.Round(topeImss, 2);
						gravadoImss = Math.Round(montoPremio - topeImss, 2);
					}

					imssexcento.Text = exentoImss.ToString();
					imssgravado.Text = gravadoImss.ToString();
					importe = milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// Outside the IMSS split, amount × quantity goes to lgravado through the
					// variable named exento, and lexcento is 0.
					exento = importe * cantidad;
					lgravado.Text = exento.ToString();
					lexcento.Text = "0";
					total = (double)milibreria.retornanumero(monto.Text) * (double)milibreria.retornanumero(nocant.Text);
				}

				if (cboconcepto.Text == "VALES DE DESPENSA")
				{
					double montoVales = milibreria.retornanumero(monto.Text);
					// Same cap rule as the premiums, with 40% instead of 10%, e.g. 200 × 1.05 ×
					// 0.4 × 15 = 1,260.
					double topeImss = Vsalariodiario * vfactordelsalario * 0.4 * milibreria.retornanumero(nodias.Text);
					double exentoImss;
					double gravadoImss;

					if (montoVales <= topeImss)
					{
						exentoImss = Math.Round(montoVales, 2);
						gravadoImss = 0;
					}
					else
					{
						exentoImss = Math.Round(topeImss, 2);
						gravadoImss = Math.Round(montoVales - topeImss, 2);
					}

					imssexcento.Text = exentoImss.ToString();
					imssgravado.Text = gravadoImss.ToString();
					// The value compared with the cap includes the days' wages: importe = monto +
					// nodias × saldiariodelempleado, and the cap is smzA × 7 × nodias.
					importe = (double)milibreria.retornanumero(monto.Text) + (double)milibreria.retornanumero(nodias.Text) * saldiariodelempleado;
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					double topeExento = smzA * 7.0 * (double)milibreria.retornanumero(nodias.Text);

					// Within the cap the typed amount is exempt. Above it the cap is exempt, and
					// importe minus the cap (wages included) is shown as taxed.
					if (importe <= topeExento)
					{
						exento = (double)milibreria.retornanumero(monto.Text);
						lgravado.Text = "0";
					}
					else
					{
						exento = topeExento;
						lgravado.Text = (importe - exento).ToString();
					}

					lexcento.Text = exento.ToString();
					total = (double)milibreria.retornanumero(monto.Text) * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text == "VALES DESPENSA EFECTIVO")
				{
					double montoVales = (double)milibreria.retornanumero(monto.Text);
					double topeImss = Vsalariodiario * vfactordelsalario * 0.4 * (double)milibreria.retornanumero(nodias.Text);
					double exentoImss;
					double gravadoImss;

					if (montoVales <= topeImss)
					{
						exentoImss = Math.Round(montoVales, 2);
						gravadoImss = 0;
					}
					else
					{
						exentoImss = Math.Round(topeImss, 2);
						gravadoImss = Math.Round(montoVales - topeImss, 2);
					}

					imssexcento.Text = exentoImss.ToString();
					imssgravado.Text = gravadoImss.ToString();
					importe = (double)milibreria.retornanumero(monto.Text) + (double)milibreria.retornanumero(nodias.Text) * saldiariodelempleado;
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// With a cap of 0, any positive importe takes the else branch. There exento
					// stays 0 and, because 0 > 0 is false, the whole typed amount is shown as
					// taxed.
					double topeExento = 0;

					if (importe <= topeExento)
					{
						exento = (double)milibreria.retornanumero(monto.Text);
						lgravado.Text = "0";
					}
					else
					{
						exento = topeExento;
						if (exento > (double)topeExento)
							lgravado.Text = (exento - (double)milibreria.retornanumero(monto.Text)).ToString();
						else
							lgravado.Text = milibreria.retornanumero(monto.Text).ToString();
					}

					lexcento.Text = exento.ToString();
					total = (double)milibreria.retornanumero(monto.Text) * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text == "MONEDERO ELECTRONICO")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// Negating amount × quantity turns the line into a deduction, shown as exempt;
					// PENSION ALIMENTICIA below uses the same rule.
					exento = importe * cantidad * -1.0;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "PENSION ALIMENTICIA")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = importe * cantidad * -1.0;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "Proporcion Aguinaldo")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// Fully exempt: amount × quantity.
					exento = importe * cantidad;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "HORAS EXTRAS TRIPLES")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// monto is divided by 8 to get an hourly rate and tripled, e.g. 400 / 8 × 3 ×
					// 2 hours = 300, all taxed.
					exento = importe / 8.0 * 3.0 * cantidad;
					lgravado.Text = exento.ToString();
					lexcento.Text = "0";
					total = (double)milibreria.retornanumero(monto.Text) / 8.0 * 3.0 * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text.ToUpper() == "FONDO DE AHORRO")
				{
					// The period length comes from comboBox3. Any other text leaves 0 days, which
					// makes both caps 0, so any positive fund takes the taxed path with the
					// warning.
					int diasPeriodo = 0;

					switch (comboBox3.Text)
					{
						case "Semanal":
							diasPeriodo = 7;
							break;
						case "Catorcenal":
							diasPeriodo = 14;
							break;
						case "Quincenal":
							diasPeriodo = 15;
							break;
						case "Mensual":
							diasPeriodo = 30;
							break;
					}

					double fondo = milibreria.retornanumero(fahorro.Text);
					importe = (double)milibreria.retornanumero(monto.Text);

					importe *= (double)diasPeriodo;

					// The fund is exempt only if it is within both caps: 13% of the period's
					// wages, and smg × 1.3 scaled to the period days. With Quincenal, monto 300
					// and smg 100, importe is 4,500 and the caps are 585 and 1,950, so a fund of
					// 500 is exempt and 600 is taxed.
					double topeSalario = importe * 0.13;
					double topeSmg = traesmg(ref dataTable) * 1.3 * 365.0;
					topeSmg = topeSmg / 365.0 * (double)diasPeriodo;

					if (fondo <= topeSalario && fondo <= topeSmg)
					{
						lexcento.Text = fondo.ToString();
						lgravado.Text = "0";
						total = fondo;
					}
					else
					{
						MessageBox.Show("el fondo de ahorro capturado excede los limites establecidos por la ley, por lo tanto dicho fondo se grabara", "CUIDADO");
						lexcento.Text = "0";
						lgravado.Text = fondo.ToString();
						total = fondo;
					}
				}

				// Same formula as triple overtime. The later SUELDO EXTRAORDINARIO block also
				// matches this text and overwrites these labels and the total.
				if (cboconcepto.Text.ToUpper() == "SUELDO EXTRAORDINARIO")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = importe / 8.0 * 3.0 * cantidad;
					lgravado.Text = exento.ToString();
					lexcento.Text = "0";
					total = (double)milibreria.retornanumero(monto.Text) / 8.0 * 3.0 * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text == "PRESTAMOS")
				{
					importe = (double)milibreria.retornanumero(monto.Text) * 1.0;
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = importe * cantidad * 1.0;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "PAGOS CON EXCESO AL TRABAJADOR")
				{
					// Excess payments and loan repayments (next block) are negated, so the line
					// becomes a deduction shown as exempt.
					importe = (double)milibreria.retornanumero(monto.Text) * -1.0;
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = importe * cantidad;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "PAGO PRESTAMO")
				{
					importe = (double)milibreria.retornanumero(monto.Text) * -1.0;
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					exento = importe * cantidad;
					lgravado.Text = "0";
					lexcento.Text = exento.ToString();
					total = exento;
				}

				if (cboconcepto.Text == "HORAS EXTRAS DOBLES")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					// When monto is within smg, hours up to factorHoras × nodias are exempt; 7
					// days give 9 hours. At 12 hours with monto 80 this gives 9 × 80 / 8 × 2 = 180
					// exempt and 3 × 20 = 60 taxed.
					double factorHoras = 1.2857142857142858;
					double horasExentas = factorHoras * milibreria.retornanumero(nodias.Text);

					if (importe <= smg)
					{
						if (cantidad <= horasExentas)
						{
							exento = importe / 8.0 * 2.0 * cantidad;
							gravado = 0.0;
						}
						else
						{
							exento = horasExentas * importe / 8.0 * 2.0;
							gravado = (cantidad - horasExentas) * importe / 8.0 * 2.0;
						}

						lgravado.Text = gravado.ToString();
						lexcento.Text = exento.ToString();
					}
					else
					{
						// Above smg, half the double pay is exempt, capped at 5 × smg. For
						// example, 800 / 8 × 2 × 4 = 800 splits into halves of 400; with smg 60
						// the exempt part is capped at 300 and the taxed part rises to 500.
						exento = cantidad * (importe / 8.0) * 2.0 * 0.5;
						gravado = cantidad * (importe / 8.0) * 2.0 * 0.5;

						if (exento > (double)(smg * 5))
						{
							gravado += exento - (double)(smg * 5);
							exento = smg * 5.0;
						}

						lgravado.Text = gravado.ToString();
						lexcento.Text = exento.ToString();
					}

					total = (double)Convert.ToDouble(monto.Text) / 8.0 * 2.0 * (double)Convert.ToDouble(nocant.Text);
				}

				// Runs after the earlier SUELDO EXTRAORDINARIO block for the same text and
				// replaces its labels and total with the double-overtime rule.
				if (cboconcepto.Text.ToUpper() == "SUELDO EXTRAORDINARIO")
				{
					importe = (double)milibreria.retornanumero(monto.Text);
					cantidad = (double)milibreria.retornanumero(nocant.Text);
					double factorHoras = 1.2857142857142858;
					double horasExentas = factorHoras * milibreria.retornanumero(nodias.Text);

					if (importe <= smg)
					{
						if (cantidad <= horasExentas)
						{
							exento = importe / 8.0 * 2.0 * cantidad;
							gravado = 0.0;
						}
						else
						{
							exento = horasExentas * importe / 8.0 * 2.0;
							gravado = (cantidad - horasExentas) * importe / 8.0 * 2.0;
						}

						lgravado.Text = gravado.ToString();
						lexcento.Text = exento.ToString();
					}
					else
					{
						exento = cantidad * (importe / 8.0) * 2.0 * 0.5;
						gravado = cantidad * (importe / 8.0) * 2.0 * 0.5;

						if (exento > (double)(smg * 5))
						{
							gravado += exento - (double)(smg * 5);
							exento = smg * 5.0;
						}

						lgravado.Text = gravado.ToString();
						lexcento.Text = exento.ToString();
					}

					total = (double)Convert.ToDouble(monto.Text) / 8.0 * 2.0 * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text == "Prima Vacaciones a Tiempo")
				{
					// Prima Vacaciones a Tiempo and the three blocks after it are fully taxed:
					// amount × quantity.
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
				}

				if (cboconcepto.Text == "Vacaciones a Tiempo")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
				}

				if (cboconcepto.Text == "AYUDAS")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
				}

				if (cboconcepto.Text == "Horas Trabajadas")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
				}

				if (cboconcepto.Text == "Bono Productividad")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
					// This bonus also fills the IMSS split, all of it taxed.
					imssexcento.Text = "0";
					imssgravado.Text = total.ToString();
				}

				if (cboconcepto.Text.ToUpper() == "AGUINALDO")
				{
					// The call gets the employee number, "POREMP", "no" and the quantity; total is
					// then whatever nvototal holds after the call.
					paracalcularaguinaldo(noempleado.Text, "POREMP", "no", (double)milibreria.retornanumero(nocant.Text));
					total = milibreria.retornanumero(nvototal.Text);
				}

				if (cboconcepto.Text.ToUpper() == "DIA ADICIONAL")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)milibreria.retornanumero(nocant.Text);
					lexcento.Text = "0";
					lgravado.Text = total.ToString();
				}

				if (cboconcepto.Text.ToUpper() == "DIA FESTIVO")
				{
					// Holiday pays double: amount × quantity × 2, all taxed.
					total = (double)Convert.ToDouble(monto.Text) * (double)milibreria.retornanumero(nocant.Text) * 2.0;
					lexcento.Text = "0";
					lgravado.Text = total.ToString();
				}

				if (cboconcepto.Text == "PRIMA DOMINICAL")
				{
					double porcentaje = milibreria.retornanumero(porcvaca.Text) / 100.0;
					total = (double)Convert.ToDouble(monto.Text) * porcentaje * (double)Convert.ToDouble(nocant.Text);

					// Up to smg per Sunday is exempt, and total is reduced to the taxed excess.
					// For example, 400 × 25% × 2 = 200; with smg 80 that gives 160 exempt and a
					// total of 40.
					if (total >= (double)(smg * (double)milibreria.retornanumero(nocant.Text)))
					{
						lexcento.Text = Math.Round(smg * (double)milibreria.retornanumero(nocant.Text), 2).ToString();
						total = Math.Round(total - smg * (double)milibreria.retornanumero(nocant.Text), 2);
						lgravado.Text = total.ToString();
					}
					else
					{
						lexcento.Text = Math.Round(total, 2).ToString();
						lgravado.Text = "0";
					}
				}

				if (cboconcepto.Text == "PRIMA VACACIONAL")
				{
					// A quantity of 0 is rewritten as 1 in the box itself.
					if (nocant.Text == "0")
						nocant.Text = "1";

					DateTime fechaFin = Convert.ToDateTime(perfin.Text);
					DateTime fechaAlta = Convert.ToDateTime(gridpre.CurrentRow.Cells["fecha_alta"].EditedFormattedValue.ToString());
					double diasAntiguedad = fechaFin.Subtract(fechaAlta).TotalDays;
					// Years are the days since fecha_alta of the selected grid row, converted to
					// Int16, divided by 365. Under one year only a message appears and total stays
					// 0.
					int anios = Convert.ToInt16(diasAntiguedad) / 365;

					if (anios < 1)
					{
						MessageBox.Show("este empleado no tiene el año la fecha de entrada fue " + gridpre.CurrentRow.Cells["fecha_alta"].EditedFormattedValue.ToString());
					}
					else
					{
						diasvac.Text = cuantosdiasvacaciones(anios);
						double sueldoVacaciones = (double)milibreria.retornanumero(monto.Text) * (double)milibreria.retornanumero(tdiasvaca.Text);
						// tdiasvaca cancels out, so prima equals monto × porcvaca% × nocant. For
						// example, monto 300, tdiasvaca 12, 30% and nocant 12 give 1,080 against a
						// 25% cap of 900, so 900 goes to exprima and 180 to grabprima. grabprima
						// is left unchanged when prima is within the cap.
						double prima = sueldoVacaciones * (milibreria.retornanumero(porcvaca.Text) / 100.0) / (double)milibreria.retornaentero(tdiasvaca.Text);
						prima *= (double)milibreria.retornaentero(nocant.Text);
						lgravado.Text = prima.ToString();
						lexcento.Text = "0";
						total = prima;
						double topePrima = sueldoVacaciones * 0.25 / (double)milibreria.retornaentero(tdiasvaca.Text) * (double)milibreria.retornaentero(nocant.Text);

						if (prima <= topePrima)
							exprima.Text = prima.ToString();
						else
						{
							exprima.Text = topePrima.ToString();
							grabprima.Text = (prima - topePrima).ToString();
						}
					}
				}

				if (cboconcepto.Text == "FALTAS" || cboconcepto.Text == "INCAPACIDAD")
				{
					// Absence and disability days are negative: quantity × 1.166666 × amount, e.g.
					// 2 days at 300 give -699.9996.
					total = (double)Convert.ToDouble(nocant.Text) * 1.166666 * (double)Convert.ToDouble(monto.Text) * -1.0;
					lgravado.Text = "0";
					lexcento.Text = total.ToString();
				}

				if (cboconcepto.Text == "RETARDOS")
				{
					// Late arrivals deduct the typed amount once; the quantity is ignored.
					total = (double)Convert.ToDouble(monto.Text);
					total *= -1.0;
					lgravado.Text = total.ToString();
					lexcento.Text = "0";
				}

				if (cboconcepto.Text == "DESCUENTO POR INCAPACIDAD")
				{
					// monto × nodias / 6 × quantity, negated, e.g. 300 × 7 / 6 × 1 = -350. This
					// block and the three after it leave lgravado and lexcento as they were.
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nodias.Text);
					total = total / 6.0 * -1.0 * (double)Convert.ToDouble(nocant.Text);
				}

				if (cboconcepto.Text == "Riesgo de trabajo")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nocant.Text);
					total *= -1.0;
				}

				if (cboconcepto.Text == "Enfermedad en general")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nodias.Text);
					total *= -1.0;
				}

				if (cboconcepto.Text == "Maternidad")
				{
					total = (double)Convert.ToDouble(monto.Text) * (double)Convert.ToDouble(nodias.Text);
					total *= -1.0;
				}

				// This is the only write of the result, so a path that throws keeps the previous
				// nvototal.
				nvototal.Text = (string)Convert.ToString(total);
				}
				finally
				{
					Enabled = true;
					ocupado.Image = Properties.Resources.HAPPY;
				}
			}
		}

		private void nocant_LostFocus(object sen, EventArgs e11)
		{
			calculame();
		}

		private void monto_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Backs up, then deletes, the current user's history for the period and sets the period's
		/// calculada flag to 'No'. It runs only when delpwd holds the fixed delete string.
		/// </summary>
		private void button19_Click(object sender, EventArgs e)
		{
			if (delpwd.Text == "DELETE_PASSWORD_PLACEHOLDER")
			{
				string fechaInicial = perinical.Text;
				// Swaps day and month, turning dd/mm/yyyy text into mm/dd/yyyy. Substring throws
				// on text shorter than 10 characters, before the shape check runs.
				fechaInicial = fechaInicial.Substring(3, 2) + "/" + fechaInicial.Substring(0, 2) + "/" + fechaInicial.Substring(6, 4);
				string fechaFinal = perfin.Text;
				fechaFinal = fechaFinal.Substring(3, 2) + "/" + fechaFinal.Substring(0, 2) + "/" + fechaFinal.Substring(6, 4);
				if (!System.Text.RegularExpressions.Regex.IsMatch(fechaInicial, "^\\d{2}/\\d{2}/\\d{4}$") || !System.Text.RegularExpressions.Regex.IsMatch(fechaFinal, "^\\d{2}/\\d{2}/\\d{4}$"))
				{
					MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
					return;
				}
				// The backup table is del_dmy_ plus the end-date digits, e.g. mm/dd/yyyy gives
				// del_dmy_mmddyyyy. SELECT INTO creates that table, and the copy runs before the
				// delete so the rows are kept.
				string tablaRespaldo = fechaFinal;
				tablaRespaldo = "del_dmy_" + tablaRespaldo.Replace("/", "");
				milibreria.insertaregistro("select * into " + tablaRespaldo + " from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + fechaInicial + "' and fecha_fin='" + fechaFinal + "'");
				milibreria.eliminadatos("delete from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + fechaInicial + "' and fecha_fin='" + fechaFinal + "'");
				milibreria.actualiza("update nom_periodo set calculada='No' where usuario='" + milibreria.Usuario + "' and inicial='" + fechaInicial + "' and final='" + fechaFinal + "'", "nom_periodo");
				MessageBox.Show("informacion actualizada");
			}
			else
				MessageBox.Show("lo siento no es el password de acceso ");
		}

		/// <summary>
		/// Finds the current user's history row by consecutive number and fills factura, QUUID and
		/// the other labels; button21_Click checks those labels, so this must run first.
		/// </summary>
		private void button20_Click(object sender, EventArgs e)
		{
			long consecutivo;
			// Text that is not a whole number is rejected here, so only a parsed long reaches the
			// query.
			if (!long.TryParse(qnumero.Text, out consecutivo))
			{
				MessageBox.Show("No hay informacion con ese numero de factura ");
				return;
			}
			DataTable dataTable = milibreria.readdataset("SELECT * FROM nom_empleados_historia where consecutivo=" + consecutivo + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_historia");
			if (dataTable.Rows.Count > 0)
			{
				factura.Text = qnumero.Text;
				// Only the first matching row is shown.
				whoname.Text = dataTable.Rows[0]["NOMBRE"].ToString();
				qfecha.Text = dataTable.Rows[0]["fecha_ini"].ToString();
				aquefe.Text = dataTable.Rows[0]["fecha_fin"].ToString();
				qmonto.Text = dataTable.Rows[0]["sneto"].ToString();
				QUUID.Text = dataTable.Rows[0]["uuid"].ToString();
			}
			else
				MessageBox.Show("No hay informacion con ese numero de factura ");
		}

		private void cancelacionTimbreToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void button22_Click(object sender, EventArgs e)
		{
			// Hides the cancellation panel.
			groupBox6.Visible = false;
		}

		/// <summary>
		/// Reads a stamped XML file. It stores the rfc attribute of cfdi:Emisor in RFCEmisor (the
		/// last one wins) and appends each UUID attribute of tfd:TimbreFiscalDigital to listaCFDI.
		/// Element and attribute names are compared exactly, prefixes and case included.
		/// </summary>
		private void LeerXmlCancelacionFI(string archivo)
		{
			XmlTextReader xmlTextReader = null;
			xmlTextReader = new XmlTextReader(File.OpenRead(archivo));
			// With a null resolver the reader does not fetch external DTDs or entities.
			xmlTextReader.XmlResolver = null;
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			while (xmlTextReader.Read())
			{
				int i;
				switch (xmlTextReader.NodeType)
				{
					case XmlNodeType.Element:
						if (xmlTextReader.Name == "cfdi:Emisor")
						{
							for (i = 0; i <= xmlTextReader.AttributeCount - 1; i++)
							{
								xmlTextReader.MoveToAttribute(i);
								if (xmlTextReader.Name == "rfc")
								{
									RFCEmisor = xmlTextReader.Value;
								}
							}
							break;
						}
						if (!(xmlTextReader.Name == "tfd:TimbreFiscalDigital"))
						{
							break;
						}
						for (i = 0; i <= xmlTextReader.AttributeCount - 1; i++)
						{
							xmlTextReader.MoveToAttribute(i);
							if (xmlTextReader.Name == "UUID")
							{
								listaCFDI.Add(xmlTextReader.Value);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Cancels the stamp of the receipt loaded by button20_Click. The confirmation, the fixed
		/// password, a non-zero receipt number and a non-empty UUID must all pass before any file
		/// or service work.
		/// </summary>
		private void button21_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Estas seguro de cancelar este Recibo ?", "CUIDADO DE CANCELACION", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult != DialogResult.Yes)
			{
				return;
			}
			if (acceso.Text != "CANCEL_PASSWORD_PLACEHOLDER")
			{
				MessageBox.Show("Cuidado no es el password para cancelar ");
				return;
			}
			if (milibreria.retornanumero(factura.Text) == 0.0)
			{
				MessageBox.Show("Cuidado tiene que seleccionar la factura a cancelar");
				return;
			}

			if (QUUID.Text == "")
			{
				MessageBox.Show("Cuidado no hay informacion disponible de timbrado");
				return;
			}

			// listaCFDI is cleared so only UUIDs from this receipt's XML are sent.
			listaCFDI.Clear();
			string contrasenaPfx = "";
			DataSet dataSet = new DataSet();
			dataSet = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='" + milibreria.Usuario + "'", "opcionesfe");

			if (dataSet.Tables["opcionesfe"].Rows.Count > 0)
			{
				// Every pass reads row 0, so only the first OPCIONESFE row counts. With no rows,
				// the static key and PFX names keep their earlier values and the PFX password
				// stays empty.
				for (int i = 0; i < dataSet.Tables["OpcionesFE"].Rows.Count; i++)
				{
					rutinamodule1.Module1.LlavePrivada = dataSet.Tables["opcionesfe"].Rows[0]["LLAVEPRIVADA"].ToString();
					rutinamodule1.Module1.ArchivoPfx = dataSet.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
					rutinamodule1.Module1.filedelpfx = dirpki + "\\" + rutinamodule1.Module1.ArchivoPfx;
					contrasenaPfx = dataSet.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
				}
			}

			dataSet.Dispose();
			// These paths replace the filedelpfx set in the loop; the PFX and key are read from
			// PKI under the application folder and DirDatos.
			rutinamodule1.Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.ArchivoPfx;
			rutinamodule1.Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule1.Module1.LlavePrivada;
			rutinamodule1.Module1.filedelsat = "c:\\galbelix\\SATNOMINA\\" + rutinamodule2.Module2.NOMBRE_XSLT;
			// The receipt XML is named R2 plus the number padded to six digits, e.g. 42 gives
			// R2000042.xml.
			string text = directorio + milibreria.DirDatos + "\\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";

			if (!File.Exists(text))
			{
				MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
				return;
			}

			LeerXmlCancelacionFI(text);
			byte[] b = ModuloGenerarCFD.ReadFile(rutinamodule1.Module1.filedelpfx);
			// The PFX bytes travel base64-encoded, together with the PFX password, in the SOAP
			// call.
			string pfx = Convert.ToBase64String(b);

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(File.ReadAllText(text));

			FI_TFDSoapClient client = new FI_TFDSoapClient();
			ArrayOfString arrayOfString = client.CancelarCFDI(
				"RFC_PLACEHOLDER",
				"SERVICE_PASSWORD_PLACEHOLDER",
				RFCEmisor,
				listaCFDI,
				pfx,
				contrasenaPfx);

			XmlDocument xml = new XmlDocument();
			// A non-empty first element is shown as the error. Otherwise success needs the three
			// characters at index 37 of the second element to equal "201"; the third element holds
			// the acknowledgment XML, which is saved.
			if (arrayOfString[0] != "")
			{
				MessageBox.Show(arrayOfString[0]);
			}
			else if (arrayOfString[1].Substring(37, 3) == "201")
			{
				xml.LoadXml(arrayOfString[2]);
				xml.Save(directorio + "\\" + milibreria.Usuario + "\\R2AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml");

				// Order matters: timbrado becomes 'C' before the row is copied to
				// nom_empleados_historia_cancelados, so the copy carries the mark; only then is
				// the original deleted.
				milibreria.actualiza("update nom_empleados_historia set timbrado='C' where consecutivo=" + factura.Text + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_historia");

				milibreria.insertaregistro("insert into nom_empleados_historia_cancelados select * from nom_empleados_historia where consecutivo=" + factura.Text + " and usuario='" + milibreria.Usuario + "'");
				milibreria.eliminaregistro("delete nom_empleados_historia where consecutivo=" + factura.Text + " and usuario='" + milibreria.Usuario + "'");

				string text2 = DateTime.Now.ToShortDateString();

				// If today's date fails checafechamex, the movement log and the counter decrement
				// are skipped, although the history row has already been moved.
				if (!milibreria.checafechamex(text2))
					MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
				else
				{
					text2 = milibreria.fechamex;
					milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario) Values ('" + text2 + "',1,'Salida','" + factura.Text + "','" + FolioFiscal + "','" + milibreria.Usuario + "')");
					// Each cancellation logs one 'Salida' movement and subtracts one from the
					// timbres count in empresa.
					milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + milibreria.Usuario + "'", "empresa");
					MessageBox.Show("Cancelacion Exitosa");
				}
			}
			else
			{
				MessageBox.Show("es posible que no exista el timbre en hacienda de esta factura ");
			}
		}

		/// <summary>
		/// Writes entrega.pdf with the logo and a four-column header (number, name, RFC,
		/// signature), then opens it.
		/// </summary>
		private void reporteentrega()
		{
			string text = directorio + milibreria.DirDatos + "\\entrega.pdf";
			string filename = text;
			string filename2 = directorio + milibreria.Usuario + "\\logo.jpg";
			iTextSharp.text.Document document = new iTextSharp.text.Document();
			iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
			document.Open();
			iTextSharp.text.pdf.PdfPTable pdfPTable = new iTextSharp.text.pdf.PdfPTable(1);
			pdfPTable.HorizontalAlignment = 0;
			pdfPTable.TotalWidth = 550f;
			pdfPTable.LockedWidth = true;
			iTextSharp.text.Image instance = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(filename2));
			// The logo fits within 380 × 260 points, is centred, and has 330 points of space
			// before it.
			instance.ScaleToFit(380f, 260f);
			instance.SpacingBefore = 330f;
			instance.SpacingAfter = 1f;
			instance.Alignment = 1;
			document.Add(instance);
			pdfPTable = new iTextSharp.text.pdf.PdfPTable(4);
			float[] array = new float[4] { 100f, 100f, 100f, 100f };
			pdfPTable.SetWidths(array);
			addCell(pdfPTable, "No Factura", 2, 0, 14, "Izquierda", 1);
			addCell(pdfPTable, "Nombre", 2, 0, 9, "Izquierda", 2);
			addCell(pdfPTable, "RFC " + ReceptorRfc, 2, 0, 9, "Izquierda", 3);
			addCell(pdfPTable, "Firma", 2, 0, 9, "Izquierda", 3);
			document.Add(pdfPTable);
			string text2 = perinical.Text;
			// Both period dates go through checafechamex; a bad date returns before document.Close
			// and before the PDF is opened.
			if (!milibreria.checafechamex(text2))
			{
				MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
				return;
			}
			text2 = milibreria.fechamex;
			string text3 = perfin.Text;
			if (!milibreria.checafechamex(text3))
			{
				MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
				return;
			}
			text3 = milibreria.fechamex;
			document.Close();
			// Starting a process whose FileName is the PDF path opens it with the associated
			// program; Close only releases the Process object.
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = filename;
			process.Start();
			process.Close();
		}

	}

}
