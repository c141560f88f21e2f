namespace test2
{
    // Busqueda en el catalogo del SAT de unidades de medida (tabla claveunidad de la base central, conexion 2): lista las claves
    // cuya clave o nombre contiene el texto escrito. Al aceptar deja la clave en varf3 y regresa DialogResult.OK
    // (produc.AjusteInventario.cs claveUnidadToolStripMenuItem_Click).
    public partial class ClaveUM : claveprodsat
    {
        /// <summary>
        /// Reuses the claveprodsat search window with table claveunidad, column nombre and this
        /// title.
        /// </summary>
        public ClaveUM() : base("claveunidad", "nombre", "Clave de Unidad SAT")
        {
        }
    }
}
