using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Busqueda de articulos: lista los articulos de la empresa (tabla articul) que contienen el texto escrito,
    // en el campo que el llamador deja en milibreria.qpedidoes ("descripcion" o "codigo").
    // Al aceptar deja el id del articulo en varart y en milibreria.qpedidoes y regresa DialogResult.OK.
    public partial class Buscar_Articulo : claveprodsat
    {
        public string varart = "";

        public Buscar_Articulo() : base("articul", milibreria.qpedidoes == "codigo" ? "codigo" : "descripcion", "Buscar Articulo",
            "Buscar por " + (milibreria.qpedidoes == "codigo" ? "codigo" : "descripcion"))
        {
        }

        protected override DataTable consulta(string texto)
        {
            return milibreria.readdataset("select id,codigo,descripcion,unidad,costo from articul where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and " + columna + " like '%" + texto + "%' order by " + columna, tabla);
        }

        protected override void toma(DataGridViewRow renglon)
        {
            varart = renglon.Cells["id"].Value.ToString();
            milibreria.qpedidoes = varart;
        }
    }
}
