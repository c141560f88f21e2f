// contadores: siguiente numero de polizas, clientes y proveedores tomado de sus tablas contador
// (creadas en maketables.cs: contador_poliza, paracontadorclientes, contador_prov, con un renglon 'inicial').
// Sigue la forma de ordencompra.Captura.cs generaconsecutivoOC:
// el ultimo numero mas uno, grabado en la tabla con el nick de quien lo toma.
using System.Data;
using System.Globalization;

namespace test2
{
    /// <summary>
    /// Each method reads the highest number in the given table, adds one, and inserts a row with it
    /// and the current NickUser so the number is recorded as taken. An empty table yields 1.
    /// </summary>
    public static class contadores
    {
        /// <summary>
        /// null becomes empty, and single quotes are doubled for use inside a SQL string literal.
        /// </summary>
        private static string textosql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        // poliza nueva: el renglon del contador es el encabezado (nopoliza,referencia,fecha,comentario,debe,haber,tipo,nick,nopolant)
        public static long generaconsecutivopoliza(string tabla, string referencia, string fecha, string comentario, double debe, double haber, string tipo, long nopolant)
        {
            long valorcons = 0;
            DataTable consecutivo = milibreria.readdataset("select top 1 nopoliza from " + tabla + " order by nopoliza desc", tabla);
            if (consecutivo.Rows.Count > 0)
                valorcons = milibreria.retornaentero64(consecutivo.Rows[0]["nopoliza"].ToString());
            valorcons = valorcons + 1;
            // debe and haber use the invariant culture, so the SQL always gets a dot decimal such
            // as 1234.5 whatever the regional setting.
            milibreria.insertaregistro("insert into " + tabla + "(nopoliza,referencia,fecha,comentario,debe,haber,tipo,nick,nopolant) values (" + valorcons.ToString() + ",'" +
                textosql(referencia) + "','" + textosql(fecha) + "','" + textosql(comentario) + "'," + debe.ToString(CultureInfo.InvariantCulture) + "," +
                haber.ToString(CultureInfo.InvariantCulture) + ",'" + textosql(tipo) + "','" + textosql(milibreria.NickUser) + "'," + nopolant.ToString() + ")");
            return valorcons;
        }

        // numero de cliente nuevo (tabla noid,nick)
        public static long generaconsecutivocliente(string tabla)
        {
            long valorcons = 0;
            DataTable consecutivo = milibreria.readdataset("select top 1 noid from " + tabla + " order by noid desc", tabla);
            if (consecutivo.Rows.Count > 0)
                valorcons = milibreria.retornaentero64(consecutivo.Rows[0]["noid"].ToString());
            valorcons = valorcons + 1;
            milibreria.insertaregistro("insert into " + tabla + "(noid,nick) values (" + valorcons.ToString() + ",'" + textosql(milibreria.NickUser) + "')");
            return valorcons;
        }

        // numero de proveedor nuevo (tabla noprov,nick,nopolant)
        public static long generaconsecutivoprov(string tabla)
        {
            long valorcons = 0;
            DataTable consecutivo = milibreria.readdataset("select top 1 noprov from " + tabla + " order by noprov desc", tabla);
            if (consecutivo.Rows.Count > 0)
                valorcons = milibreria.retornaentero64(consecutivo.Rows[0]["noprov"].ToString());
            valorcons = valorcons + 1;
            milibreria.insertaregistro("insert into " + tabla + "(noprov,nick) values (" + valorcons.ToString() + ",'" + textosql(milibreria.NickUser) + "')");
            return valorcons;
        }
    }
}
