using System;
using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Forma Personal (la abre nomina, menu Empleados > Personal): ningun archivo la define; lista el personal de la empresa
    // (nom_empleados) con su puesto, departamento y estado.
    public partial class Personal : Form
    {
        private DataGridView gridpersonal;

        public Personal()
        {
            gridpersonal = new DataGridView();
            gridpersonal.Name = "gridpersonal";
            gridpersonal.Dock = DockStyle.Fill;
            gridpersonal.ReadOnly = true;
            gridpersonal.AllowUserToAddRows = false;
            Controls.Add(gridpersonal);
            ClientSize = new System.Drawing.Size(900, 500);
            Name = "Personal";
            Text = "Personal";
            Load += new EventHandler(Personal_Load);
        }

        private void Personal_Load(object sender, EventArgs e)
        {
            milibreria.llenargrid(gridpersonal, "SELECT num_empleado,nombre,puesto,departamento,fecha_alta,salariodiario,activo FROM nom_empleados where usuario='" + milibreria.Usuario.Replace("'", "''") + "' order by nombre");
        }
    }
}
