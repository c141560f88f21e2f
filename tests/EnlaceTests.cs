// Pruebas de enlace ("Interface"): facturas por timbrar y traspaso de clientes, artículos y proveedores desde la base de
// Access del sistema anterior (<carpeta del programa>\sistema\BRINENO 2014.mdb, a través del sustituto de Jet de stubs/OleDb).
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Tests the link form against the older system's data, kept as a SQLite file at the path of its
/// Access database so the Jet substitute can read it. The main test writes tables with
/// BaseAnterior, lists pending facturas and transfers clients, articles and suppliers, then checks
/// the rows that arrive in the current database. Borra deletes the file and its folder in finally,
/// and the second test calls it first so it always starts without the file.
/// </summary>
public class EnlaceTests
{
    // La ruta que arma el programa (en Linux, "\" es parte del nombre).
    static readonly string carpeta = Application.StartupPath + "\\sistema\\";
    /// <summary>
    /// carpeta already ends in a backslash, so this path holds two in a row; on Linux both belong
    /// to the file name.
    /// </summary>
    static readonly string mdb = carpeta + "\\BRINENO 2014.mdb";

    // La base del sistema anterior: un archivo SQLite en la ruta de la base de Access, como la lee el sustituto de Jet.
    static void BaseAnterior(params string[] sql)
    {
        Directory.CreateDirectory(carpeta);
        // A zero-length file is written first, and SQLite opens it as a new, empty database.
        File.WriteAllBytes(mdb, new byte[0]);
        // The SQLite connection type is resolved by its assembly-qualified name at run time and
        // built through Activator, with the connection string as its one constructor argument.
        var tipo = Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
        using (var cn = (DbConnection)Activator.CreateInstance(tipo, "Data Source=" + mdb))
        {
            cn.Open();
            // Each statement runs as its own non-query command in the order given, so every table
            // exists before its inserts.
            foreach (var s in sql)
                using (var cmd = cn.CreateCommand()) { cmd.CommandText = s; cmd.ExecuteNonQuery(); }
        }
    }

    static void Borra()
    {
        if (File.Exists(mdb)) File.Delete(mdb);
        // Directory.Delete without recursion works only once the folder is empty, hence the file
        // is deleted first.
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta);
    }

    static enlace Abre()
    {
        var f = Programa.Entrar();
        // The link form opens from this item of the main menu.
        Programa.Menu(f, "checkTablaPedidosToolStripMenuItem");
        return Programa.Abierto<enlace>();
    }

    /// <summary>
    /// Works on any form, not only enlace: it clicks a menu item found by field name and then
    /// drains window messages.
    /// </summary>
    static void Clic(Form forma, string item) { Programa.Campo<ToolStripMenuItem>(forma, item).PerformClick(); Application.DoEvents(); }

    [Fact]
    public void VeFacturasPorTimbrarYTraspasaClientesArticulosYProveedores()
    {
        MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1");   // crea clientes_admin y proveedores
        // A random six-character tag, upper-cased, marks every name, code and description so the
        // queries below match only rows from this run.
        string k = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        // Facturas 1 and 3 have no observaciones and factura 2 is TIMBRADA. The second client's
        // name is only four characters long. Material C points to proveedor 99, which is absent
        // from proveedores, and material D points to 0.
        BaseAnterior(
            "CREATE TABLE facturas (folio int, cliente varchar(100), total float, observaciones varchar(100))",
            "INSERT INTO facturas VALUES (1, 'CLIENTE " + k + "', 116.0, NULL)",
            "INSERT INTO facturas VALUES (2, 'CLIENTE " + k + "', 232.0, 'TIMBRADA')",
            "INSERT INTO facturas VALUES (3, 'OTRO " + k + "', 58.0, NULL)",
            "CREATE TABLE clientes (nombre varchar(100), direccion varchar(100), colonia varchar(100), poblacion varchar(100), cp varchar(10), rfc varchar(15), diascredito varchar(10))",
            "INSERT INTO clientes VALUES ('CLIENTE " + k + "', 'AV. JUAREZ 1', 'CENTRO', 'MONTERREY', '64000', 'CLI010101AB1', '30')",
            "INSERT INTO clientes VALUES ('" + k.Substring(0, 4) + "', '', '', '', '', '', '0')",
            "CREATE TABLE proveedores (idproveedor int, nombre varchar(100), direccion varchar(100), colonia varchar(100), poblacion varchar(100), cp varchar(10), rfc varchar(15), diascredito varchar(10), descuento varchar(10))",
            "INSERT INTO proveedores VALUES (7, 'PROVEEDOR " + k + "', 'CALLE 2', 'NORTE', 'SALTILLO', '25000', 'PRO010101AB1', '15', '0')",
            "CREATE TABLE materiales (idproveedor int, idlinea varchar(10), clave varchar(30), descripcion varchar(100), marca varchar(50), stockideal varchar(10), unidades varchar(10), costo varchar(20), preciolista varchar(20), margen varchar(10), preciopub varchar(20))",
            "INSERT INTO materiales VALUES (7, '1', 'A" + k + "', 'TORNILLO " + k + "', 'ACME', '10', 'PZA', '2.50', '3.00', '20', '3.60')",
            "INSERT INTO materiales VALUES (7, '1', 'B" + k + "', 'TUERCA " + k + "', 'ACME', '5', 'PZA', '1.00', '1.20', '20', '1.44')",
            "INSERT INTO materiales VALUES (99, '1', 'C" + k + "', 'ARANDELA " + k + "', 'ACME', '5', 'PZA', '0.50', '0.60', '20', '0.72')",
            "INSERT INTO materiales VALUES (0, '1', 'D" + k + "', 'SIN PROVEEDOR " + k + "', 'ACME', '5', 'PZA', '0.50', '0.60', '20', '0.72')");
        try
        {
            var e = Abre();
            Clic(e, "verFacXTimbrarToolStripMenuItem");
            var g = Programa.Campo<DataGridView>(e, "dataGridView1");
            var folios = g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToInt32(r.Cells["folio"].Value)).ToArray();
            // Only folios 1 and 3 are listed: the TIMBRADA factura is left out.
            Assert.Equal(new[] { 1, 3 }, folios);

            Clic(e, "transferirToolStripMenuItem");
            var c = Programa.Sql("select * from clientes_admin where nombre like '%" + k + "%' and usuario='DEMO'");
            Assert.Equal("CLIENTE " + k, c.Rows.Cast<System.Data.DataRow>().Single()["nombre"]);   // los nombres de 5 letras o menos no pasan
            // diascredito, stored as the text '30', arrives as the number 30 in diascred.
            Assert.Equal(30.0, Convert.ToDouble(c.Rows[0]["diascred"]));
            var a = Programa.Sql("select codigo, precio1 from articul where descripcion like '%" + k + "%' and usuario='DEMO' order by codigo");
            // Articles A, B and C arrive, ordered by code; D, whose proveedor is 0, is not
            // transferred.
            Assert.Equal(new[] { "A" + k, "B" + k, "C" + k }, a.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray());
            // precio1 of A equals its preciolista of 3.00, not its costo or preciopub.
            Assert.Equal(3.0, Convert.ToDouble(a.Rows[0]["precio1"]));
            Assert.Equal(1, Programa.Sql("select * from proveedores where nombre='PROVEEDOR " + k + "'").Rows.Count);
            // el artículo queda ligado a su proveedor; el de un proveedor que no está en la base anterior, no
            var ap = Programa.Sql("select codprov, proveedor from articulo_proveedor where descripcion like '%" + k + "%' order by codprov");
            var ligados = ap.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
            Assert.Equal("PROVEEDOR " + k, ap.Rows[0]["proveedor"]);
            Assert.Equal("A" + k, ligados[0]);
            // Rows are ordered by codprov, so the first row is A, linked to its supplier's name; C
            // arrives as an article but gets no link.
            Assert.DoesNotContain("C" + k, ligados);
            e.Close();
        }
        finally { Borra(); }
    }

    [Fact]
    public void SinLaBaseAnteriorAvisaYNoLee()
    {
        Borra();
        // The message list is cleared so the asserts see only what this click shows.
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        var e = Abre();
        Clic(e, "verFacXTimbrarToolStripMenuItem");
        lock (Programa.Mensajes)
        {
            Assert.Contains("Cuidado la base de datos no existe", Programa.Mensajes);
            // Both warnings are shown, one saying the file is missing and one saying nothing was
            // read.
            Assert.Contains("no se tiene la base de datos", Programa.Mensajes);
        }
        // The grid is never bound when the file is missing.
        Assert.Null(Programa.Campo<DataGridView>(e, "dataGridView1").DataSource);
        e.Close();
        // Cleans up again in case the program created the folder while looking for the file.
        Borra();
    }
}
