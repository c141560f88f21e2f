using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Busqueda con comodin del punto de venta (Venta_Mostrador, menu "Busca Wild Card"): lista los articulos del almacen
    // del usuario (articul_almacen) cuya descripcion o codigo contiene el texto escrito.
    // Al aceptar deja el codigo del articulo en varf2 y regresa DialogResult.OK.
    public class Search : claveprodsat
    {
        public string varf2 = "";

        public Search() : base("articul_almacen", "descripcion", "Search", "Buscar")
        {
        }

        protected override DataTable consulta(string texto)
        {
            return milibreria.readdataset("select codigo,descripcion,precio1,existencia from articul_almacen where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") +
                "' and almacen='" + (milibreria.NickAlmacen ?? "").Replace("'", "''") + "' and (descripcion like '%" + texto + "%' or codigo like '%" + texto + "%') order by descripcion", tabla);
        }

        protected override void toma(DataGridViewRow renglon)
        {
            varf2 = renglon.Cells["codigo"].Value.ToString();
        }
    }
}
