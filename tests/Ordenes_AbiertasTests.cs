// Pruebas de Ordenes_Abiertas (ordenes de servicio abiertas: listas y detalle, avisos de inicio y termino de ruta, los dos
// reportes PDF y la exportacion a Excel), abierto desde el menu ordenesAbiertas de Form1 (permiso patrimonial).
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Tests the Ordenes_Abiertas form, opened from Form1's menu: the lists of open service orders, one
/// order's detail, route start and end notices, two PDF reports and the Excel export. Siembra seeds
/// one open order with its route, operator, tractor and an auxiliar_tc charge, and returns the row
/// id, which also becomes its order number. Detalle opens the list and clicks that order's row.
/// Tests then read controls, database rows, and .eml files written under Programa.Datos. Abre
/// switches the thread culture to es-MX; Dispose restores the captured culture and closes any
/// Ordenes_Abiertas still open.
/// </summary>
public class Ordenes_AbiertasTests : IDisposable
{
    /// <summary>
    /// Appended by Nuevo so that two calls in the same second still differ, e.g. "SH" + "143005" +
    /// "3".
    /// </summary>
    static int cuenta;
    /// <summary>
    /// Captured when the test instance is built, before Abre changes the culture, so that Dispose
    /// can put it back.
    /// </summary>
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
    public void Dispose()
    {
        foreach (var f in Application.OpenForms.OfType<Ordenes_Abiertas>().ToList()) f.Close();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);
    static DataTable Sql(string sql) => Programa.Sql(sql);
    static T C<T>(object f, string nombre) => Programa.Campo<T>(f, nombre);
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    /// <summary>
    /// Makes Prepara do its work once per test process; later Siembra calls skip the login and the
    /// auxiliar_tc step.
    /// </summary>
    static bool preparado;
    static void Prepara()
    {
        if (preparado) return;
        preparado = true;
        Programa.Entrar();
        var mk = new maketables();
        // Calls maketables' auxiliarcaja step with "auxiliar_tc" directly, before any Siembra
        // inserts into that table.
        Programa.Llama(mk, "auxiliarcaja", "auxiliar_tc");
        mk.Dispose();
    }

    // una orden de servicio abierta (noos = su numero de OS) de una ruta, con su tractor y su operador
    static int Siembra(string shipment, string eco)
    {
        Prepara();
        Sql("insert into dirc_origen_destino(rfc,o_name,d_name,o_edo,d_edo,distrec,custodio,redondo) values ('TRA010101AA1','PLANTA APODACA','CEDIS QUERETARO','NLE','QUE','750',0,'S')");
        // The new route's id is read back with max(id) right after the insert. This assumes no
        // other row was inserted into the table in between.
        int ruta = Convert.ToInt32(Sql("select max(id) from dirc_origen_destino").Rows[0][0]);
        Sql("insert into nom_empleados(nombre,rfc,email,telefono,usuario) values ('PEDRO OPERADOR','POP800101AA1','pedro@demo.example','8119990000','DEMO')");
        // The operator's num_empleado is found the same way, then used for the tractor and the
        // auxiliar_tc row.
        string num = Sql("select max(num_empleado) from nom_empleados").Rows[0][0].ToString();
        Sql("insert into unidades(unidad,noeconomico,num_empleado1,nombre1,permisosct,modelo,usuario) values ('TRACTO','" + eco + "'," + num + ",'PEDRO OPERADOR','TPAF01','2020','DEMO')");
        Sql("insert into planeacion_rutas(noruta,tipounidad,servicio,hora,solicitante,nick,open_close,shipment,noeconomico,email_operador,remolque) values (" +
            ruta + ",'CAJA SECA','12/20/2026','08:30:00','JUAN PEREZ','admin','Si','" + shipment + "','" + eco + "','pedro@demo.example','R1')");
        int id = Convert.ToInt32(Sql("select max(id) from planeacion_rutas").Rows[0][0]);
        // noos is set to the row's own id. This lets tests look up carga_descarga by noos = id and
        // gestion by "PRG-" + id, and lets them compare the noos text box with id.
        Sql("update planeacion_rutas set noos=" + id + " where id=" + id);
        // The charge is tied to the order by noticket, which holds the id as text.
        Sql("insert into auxiliar_tc(usuario,num_empleado,debe,fecha,noticket) values ('DEMO'," + num + ",1500,'12/19/2026','" + id + "')");
        return id;
    }

    static Ordenes_Abiertas Abre()
    {
        // Set before the form opens so that its number and date text follows es-MX; Dispose
        // restores the previous culture.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // una respuesta que dejo otra prueba contestaria el cuadro de guardar el Excel antes que la prueba
        object r; while (Programa.Respuestas.TryDequeue(out r)) { }
        var f = Programa.Entrar();
        // el login no llena el correo del usuario (accesos.emailuser): los avisos se lo copian
        milibreria.Myemail = "admin@demo.example";
        milibreria.NombreNick = "ADMINISTRADOR";
        Programa.Menu(f, "ordenesAbiertasToolStripMenuItem");
        return Programa.Abierto<Ordenes_Abiertas>();
    }

    static void Menu(Ordenes_Abiertas o, string item)
    {
        C<ToolStripMenuItem>(o, item).PerformClick();
        Application.DoEvents();
    }

    // la lista de ordenes abiertas y el clic en la orden
    static Ordenes_Abiertas Detalle(string shipment)
    {
        var o = Abre();
        Menu(o, "ordenesAbiertasToolStripMenuItem");
        var g = C<DataGridView>(o, "dataot");
        // Skips the new-row placeholder, whose cells hold no value. The row's index feeds the
        // click arguments below.
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["shipment"].Value.ToString() == shipment).Index;
        g.CurrentCell = g.Rows[r].Cells["shipment"];
        // Setting CurrentCell does not raise the click, so dataot_CellClick is called through
        // Programa.Llama with the current cell's column and row.
        Programa.Llama(o, "dataot_CellClick", o, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, r));
        Application.DoEvents();
        return o;
    }

    /// <summary>
    /// Every .eml under Programa.Datos/correo, or an empty array while that folder does not exist.
    /// </summary>
    static string[] Archivos() => Directory.Exists(Path.Combine(Programa.Datos, "correo"))
        ? Directory.GetFiles(Path.Combine(Programa.Datos, "correo"), "*.eml", SearchOption.AllDirectories) : new string[0];
    /// <summary>
    /// Returns the text of the files missing from the earlier snapshot, so a test sees only the
    /// mail its own action wrote.
    /// </summary>
    static string[] Nuevos(string[] antes) => Archivos().Except(antes).Select(File.ReadAllText).ToArray();

    [Fact]
    public void ListaYDetalleDeUnaOrden()
    {
        string shipment = Nuevo("SH");
        int id = Siembra(shipment, Nuevo("T"));
        var o = Detalle(shipment);
        Assert.Equal("registros planeados aun Abiertos", C<Label>(o, "label2").Text);
        Assert.Equal(id.ToString(), C<TextBox>(o, "noos").Text);
        Assert.True(C<GroupBox>(o, "groupBox5").Visible);
        Assert.Equal("PEDRO OPERADOR", C<TextBox>(o, "operador").Text);
        Assert.Equal("8119990000", C<Label>(o, "telefono").Text);
        Assert.Single(((DataTable)C<DataGridView>(o, "gridcombus").DataSource).Rows);
        Assert.Single(((DataTable)C<DataGridView>(o, "gridrecursos").DataSource).Rows);
        // la lista de abiertas sin facturar: sale mientras no tenga factura
        Menu(o, "oSAbiertasSinFacturaToolStripMenuItem");
        Assert.Equal("registros planeados aun Abiertos sin facturar", C<Label>(o, "label2").Text);
        Assert.Contains(C<DataGridView>(o, "dataot").Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["shipment"].Value.ToString() == shipment);
    }

    [Fact]
    public void AvisosDeInicioYTerminoDeRuta()
    {
        string shipment = Nuevo("SH");
        int id = Siembra(shipment, Nuevo("T"));
        var o = Detalle(shipment);
        var antes = Archivos();
        Menu(o, "notificacionInicioRutaToolStripMenuItem");
        Assert.False(Sql("select solicitudsalida from planeacion_rutas where id=" + id).Rows[0][0] is DBNull);
        Assert.Equal("S", Sql("select modo from carga_descarga where noos='" + id + "'").Rows[0][0].ToString());
        var g = Sql("select * from gestion where key_info='PRG-" + id + "'");
        // The start notice writes two gestion rows keyed "PRG-" + id and sets carga_descarga modo
        // to "S". The end notice then adds two more rows, for four, and sets modo to "C".
        Assert.Equal(2, g.Rows.Count);
        Assert.Contains(Nuevos(antes), c => c.Contains("Orden Salida a Ruta Servicio No:" + id) && c.Contains("pedro@demo.example"));
        Menu(o, "notificacionTerminoRutaToolStripMenuItem");
        Assert.False(Sql("select terminoruta from planeacion_rutas where id=" + id).Rows[0][0] is DBNull);
        Assert.Equal("C", Sql("select modo from carga_descarga where noos='" + id + "'").Rows[0][0].ToString());
        Assert.Equal(4, Sql("select * from gestion where key_info='PRG-" + id + "'").Rows.Count);
    }

    [Fact]
    public void AvisoSinOrdenAvisa()
    {
        var o = Abre();
        Menu(o, "notificacionInicioRutaToolStripMenuItem");
        // With no order clicked, the start notice only shows this message.
        Assert.Equal("Selecciona primero una OS!", UltimoMensaje());
    }

    [Theory]
    [InlineData("oSSinFacturasToolStripMenuItem")]
    [InlineData("oSNoFinalizadasToolStripMenuItem")]
    public void ReportesPdfDeOrdenes(string opcion)
    {
        string shipment = Nuevo("SH");
        int id = Siembra(shipment, Nuevo("T"));
        var o = Detalle(shipment);
        // las rutas como las arma el programa (Application.StartupPath + "\\FACTURAS\\" + DirDatos + "\\...")
        string dir = Application.StartupPath + "\\FACTURAS\\" + milibreria.DirDatos;
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(dir + "\\logo2.jpg", PlaneacionTests.Jpg());
        // The name pads the id to six digits, e.g. id 42 gives complemento000042.pdf. An old file
        // is deleted so that File.Exists proves this run wrote it.
        string pdf = dir + "\\complemento" + id.ToString("000000") + ".pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(o, opcion);
        Assert.True(File.Exists(pdf));
        string texto = File.ReadAllText(pdf);
        // Reads the PDF as text and checks only its header and end marker.
        Assert.StartsWith("%PDF", texto);
        Assert.Contains("%%EOF", texto);
    }

    [Fact]
    public void ExportaLasOrdenesAbiertasAExcel()
    {
        string shipment = Nuevo("SH");
        Siembra(shipment, Nuevo("T"));
        var o = Abre();
        Menu(o, "oSAbiertasToolStripMenuItem");
        // This menu item puts the form into Excel mode, shown in the modo label, and retitles the
        // id column.
        Assert.Equal("Excel", C<Label>(o, "modo").Text);
        Assert.Equal("Orden Servicio", C<DataGridView>(o, "dataot").Columns["id"].HeaderText);
        string xls = Path.Combine(Programa.Datos, Nuevo("os") + ".xls");
        Programa.EligeArchivo(xls);   // el cuadro de guardar el Excel
        Programa.Campo<Button>(o, "button1").PerformClick();
        Assert.True(File.Exists(xls));
        Assert.True(new FileInfo(xls).Length > 0);
    }
}
