using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Pregunta el proveedor: lista los proveedores de la empresa (tabla milibreria.tablaproveedores) que contienen
    // el texto escrito en su nombre. Al aceptar un proveedor deja vargral="OK"; al cancelar queda "".
    public partial class PreguntaProv : claveprodsat
    {
        public string vargral = "";

        public PreguntaProv() : base(milibreria.tablaproveedores, "nombre", "PreguntaProv", "Proveedor")
        {
        }

        protected override DataTable consulta(string texto)
        {
            return milibreria.readdataset("select noprov,rfc,nombre from " + tabla + " where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and nombre like '%" + texto + "%' order by nombre", tabla);
        }

        protected override void toma(DataGridViewRow renglon)
        {
            vargral = "OK";
        }
    }
}
