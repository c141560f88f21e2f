/*
 * Shows and saves the three people who authorize the employee whose number is in
 * nomina.noempleado_autoriza. The constructor builds the controls in code, with combo adding one
 * labelled ComboBox per level. On Load, all three lists are filled with the same employee query,
 * the employee's name goes in the top label, and any stored NivelesAutorizacion row selects its
 * three values. Grabar requires all three levels, then replaces that employee's rows with a single
 * new one.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Forma autorizanivel (la abre nomina, menu Nivel autorizaciones, para el empleado nomina.noempleado_autoriza):
    // ningun archivo la define; muestra y graba quienes autorizan a ese empleado (tabla NivelesAutorizacion,
    // las mismas columnas que graba nomina.button36_Click).
    public partial class autorizanivel : Form
    {
        private Label lempleado;
        private ComboBox cbolabel1, cbolabel2, cbolabel3;
        private Button button1;

        public autorizanivel()
        {
            lempleado = new Label(); lempleado.Name = "lempleado"; lempleado.SetBounds(12, 12, 460, 20);
            cbolabel1 = combo("cbolabel1", "Autoriza 1", 40);
            cbolabel2 = combo("cbolabel2", "Autoriza 2", 70);
            cbolabel3 = combo("cbolabel3", "Autoriza 3", 100);
            button1 = new Button(); button1.Name = "button1"; button1.Text = "Grabar"; button1.SetBounds(120, 135, 120, 26);
            button1.Click += new EventHandler(button1_Click);
            Controls.Add(lempleado); Controls.Add(button1);
            ClientSize = new System.Drawing.Size(490, 175);
            Name = "autorizanivel";
            Text = "autorizanivel";
            Load += new EventHandler(autorizanivel_Load);
        }

        /// <summary>
        /// Adds the caption label 3 px below the box's top edge so the text lines up with the
        /// ComboBox at row y; both go straight into Controls.
        /// </summary>
        private ComboBox combo(string nombre, string titulo, int y)
        {
            Label l = new Label(); l.Text = titulo; l.SetBounds(12, y + 3, 100, 20); Controls.Add(l);
            ComboBox c = new ComboBox(); c.Name = nombre; c.SetBounds(120, y, 350, 22); Controls.Add(c);
            return c;
        }

        private void autorizanivel_Load(object sender, EventArgs e)
        {
            // Lists only employees of milibreria.Usuario, with apostrophes doubled for the SQL
            // literal; the same list feeds all three levels.
            string sql = "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario.Replace("'", "''") + "' order by nombre";
            milibreria.llenacombo(cbolabel1, sql, "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(cbolabel2, sql, "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(cbolabel3, sql, "nom_empleados", "num_empleado", "nombre", 2);
            // The employee number is passed through retornaentero64 and written into the SQL
            // unquoted as a number; if no employee matches, the label shows only the number.
            DataTable emp = milibreria.readdataset("select nombre from nom_empleados where num_empleado=" + milibreria.retornaentero64(nomina.noempleado_autoriza).ToString(), "nom_empleados");
            lempleado.Text = nomina.noempleado_autoriza + "  " + (emp.Rows.Count > 0 ? emp.Rows[0]["nombre"].ToString() : "");
            DataTable niveles = milibreria.readdataset("select * from NivelesAutorizacion where num_empleado=" + milibreria.retornaentero64(nomina.noempleado_autoriza).ToString(), "NivelesAutorizacion");
            // With no stored row, the combos keep whatever selection llenacombo left.
            if (niveles.Rows.Count > 0)
            {
                cbolabel1.SelectedValue = niveles.Rows[0]["autoriza1"];
                cbolabel2.SelectedValue = niveles.Rows[0]["autoriza2"];
                cbolabel3.SelectedValue = niveles.Rows[0]["autoriza3"];
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (cbolabel1.SelectedValue == null || cbolabel2.SelectedValue == null || cbolabel3.SelectedValue == null)
            {
                MessageBox.Show("Selecciona los tres niveles de autorizacion");
                return;
            }
            // Saving deletes every NivelesAutorizacion row for the employee and then inserts one
            // new row, so the stored levels are exactly the three chosen here; the selected values
            // go in unquoted as numbers.
            string num = milibreria.retornaentero64(nomina.noempleado_autoriza).ToString();
            milibreria.eliminadatos("delete NivelesAutorizacion where num_empleado=" + num);
            if (milibreria.insertaregistro("insert into NivelesAutorizacion(num_empleado,autoriza1,autoriza2,autoriza3) values (" + num + "," + cbolabel1.SelectedValue.ToString() + "," + cbolabel2.SelectedValue.ToString() + "," + cbolabel3.SelectedValue.ToString() + ")") != "OK")
                MessageBox.Show("Cuidado no se almaceno la informacion para la autorizacion");
            else
                MessageBox.Show("Almacenamiento Correcto");
        }
    }
}
