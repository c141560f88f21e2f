/*
 * Computes a severance estimate from a daily wage and the start and end dates. Those dates are
 * pre-filled from nomina.faltaempGlobal and nomina.fbajaglobal, and the result appears as text in
 * the resultado label. Aguinaldo is proportional to the days worked in the calendar year of
 * leaving, and vacation pay to the days since the last work anniversary. The vacation premium is a
 * percentage of the vacation pay. The exempt caps use nomina.umaglobal, so that value must be set
 * before Calcular is pressed.
 */
using System;
using System.Windows.Forms;

namespace test2
{
    // Forma finiquito (la abre nomina, boton Finiquito, despues de poner nomina.sdglobal = salario minimo y
    // nomina.umaglobal = UMA del periodo): ningun archivo la define. Calcula el finiquito del empleado en pantalla
    // (fechas de alta y baja de nomina.faltaempGlobal / fbajaglobal): aguinaldo y vacaciones proporcionales con su prima,
    // exento hasta 30 UMA (aguinaldo) y 15 UMA (prima vacacional).
    public partial class finiquito : Form
    {
        private TextBox salario, falta, fbaja, diasagui, diasvac, porprima;
        private Label resultado;
        private Button button1;

        public finiquito()
        {
            salario = campo("salario", "Salario diario", 10, "");
            // Keeps only the first 10 characters, which drops any time part after the date.
            falta = campo("falta", "Fecha alta", 40, nomina.faltaempGlobal.Length >= 10 ? nomina.faltaempGlobal.Substring(0, 10) : nomina.faltaempGlobal);
            // An empty end date defaults to today.
            fbaja = campo("fbaja", "Fecha baja", 70, nomina.fbajaglobal.Length > 0 ? nomina.fbajaglobal : DateTime.Now.ToShortDateString());
            diasagui = campo("diasagui", "Dias aguinaldo", 100, "15");
            diasvac = campo("diasvac", "Dias vacaciones", 130, "12");
            porprima = campo("porprima", "% Prima vac.", 160, "25");
            button1 = new Button(); button1.Name = "button1"; button1.Text = "Calcular"; button1.SetBounds(130, 192, 120, 26);
            button1.Click += new EventHandler(button1_Click);
            resultado = new Label(); resultado.Name = "resultado"; resultado.SetBounds(12, 225, 460, 130);
            Controls.Add(button1); Controls.Add(resultado);
            ClientSize = new System.Drawing.Size(490, 365);
            Name = "finiquito";
            Text = "finiquito";
        }

        private TextBox campo(string nombre, string titulo, int y, string valor)
        {
            Label l = new Label(); l.Text = titulo; l.SetBounds(12, y + 3, 115, 20); Controls.Add(l);
            TextBox t = new TextBox(); t.Name = nombre; t.SetBounds(130, y, 150, 22); t.Text = valor; Controls.Add(t);
            return t;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double sd = milibreria.retornanumero(salario.Text);
            DateTime alta, baja;
            // TryParse uses the current culture. The calculation stops for a wage of zero or less,
            // a date that does not parse, or an end date before the start date.
            if (sd <= 0 || !DateTime.TryParse(falta.Text, out alta) || !DateTime.TryParse(fbaja.Text, out baja) || baja < alta)
            {
                MessageBox.Show("Cuidado revisa el salario y las fechas DD/MM/YYYY");
                return;
            }
            DateTime inicioanio = new DateTime(baja.Year, 1, 1);
            // Days are counted inclusively from whichever is later, the start date or January 1 of
            // the year of leaving. Example: a start on 2020-03-15 and an end on 2024-06-30 give
            // 181 + 1 = 182 days.
            double diasanio = (baja - (alta > inicioanio ? alta : inicioanio)).TotalDays + 1;
            DateTime aniversario = alta.AddYears(baja.Year - alta.Year);
            // If the anniversary in the year of leaving is still ahead, the previous year's is
            // used. In the example it is 2024-03-15, giving 107 + 1 = 108 days.
            if (aniversario > baja) aniversario = aniversario.AddYears(-1);
            double diasdesdeaniv = (baja - aniversario).TotalDays + 1;
            // Continuing the example with a wage of 300, 15 days of aguinaldo gives 300 × 15 × 182
            // / 365 = 2243.84. With 12 vacation days, 300 × 12 × 108 / 365 = 1065.21, and a 25%
            // premium is 266.30.
            double aguinaldo = Math.Round(sd * milibreria.retornanumero(diasagui.Text) * diasanio / 365, 2);
            double vacaciones = Math.Round(sd * milibreria.retornanumero(diasvac.Text) * diasdesdeaniv / 365, 2);
            double prima = Math.Round(vacaciones * milibreria.retornanumero(porprima.Text) / 100, 2);
            // The exempt part is the amount itself, capped at 30 UMA for aguinaldo and 15 UMA for
            // the premium.
            double exentoagui = Math.Min(aguinaldo, 30 * nomina.umaglobal);
            double exentoprima = Math.Min(prima, 15 * nomina.umaglobal);
            // The taxed part is the total minus both exempt parts, so vacation pay counts as fully
            // taxed.
            double total = aguinaldo + vacaciones + prima;
            resultado.Text = "Aguinaldo proporcional: " + string.Format("{0:n}", aguinaldo) + " (exento " + string.Format("{0:n}", exentoagui) + ")\n"
                + "Vacaciones proporcionales: " + string.Format("{0:n}", vacaciones) + "\n"
                + "Prima vacacional: " + string.Format("{0:n}", prima) + " (exento " + string.Format("{0:n}", exentoprima) + ")\n"
                + "Gravado: " + string.Format("{0:n}", total - exentoagui - exentoprima) + "\n"
                + "TOTAL FINIQUITO: " + string.Format("{0:n}", total);
        }
    }
}
