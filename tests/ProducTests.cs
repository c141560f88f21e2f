// Pruebas de produc (articulos, existencias por almacen, transferencias, capturas, kardex, importaciones) y de CodigoBarras
// (etiquetas), abiertos como el usuario: Form1 > Articulos Servicios > Articulos; CodigoBarras desde Utileria > Codigo Barras.
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

public class ProducTests : IDisposable
{
    static int cuenta;
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

    public void Dispose()
    {
        foreach (var f in Application.OpenForms.OfType<Form>().Where(x => x is produc || x is CodigoBarras).ToArray()) f.Close();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    static string U => milibreria.Usuario.Replace("'", "''");

    // Form1 (login admin) > Articulos: la forma como la abre el programa
    static produc Abre()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        var f = Programa.Entrar();
        // la carpeta de trabajo del usuario (c:\galbelix en su equipo): archivos CSV, QR y bitacoras de las cargas
        Directory.CreateDirectory("c:\\galbelix");
        Programa.Menu(f, "articulosToolStripMenuItem");
        return Programa.Abierto<produc>();
    }

    static T C<T>(object p, string nombre) => Programa.Campo<T>(p, nombre);

    static void Menu(Form p, string item)
    {
        C<ToolStripMenuItem>(p, item).PerformClick();
        Application.DoEvents();
    }

    // un manejador que al final abre un documento con su aplicacion (Process.Start): Mono no lo abre; se revisa el archivo
    static void SinVisor(Action a)
    {
        try { a(); } catch (Win32Exception) { }
        Application.DoEvents();
    }

    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un articulo con su existencia en los almacenes dados, escrito en la base
    static int Siembra(string codigo, string marca, double existencia, params string[] almacenes)
    {
        Programa.Sql("insert into articul(codigo,clave,descripcion,tipo,unidad,marca,marcanum,costo,precio1,iva,minimo,maximo,existencia,usuario,codesersat,claveunidad,inv_linea) values ('" +
            codigo + "','" + codigo + "','ARTICULO " + codigo + "','PRODUCTO','PZA','" + marca + "','0',10,20,0.16,5,50," + existencia + ",'" + U + "','25174004','H87',0)");
        int id = Convert.ToInt32(Programa.Sql("select id from articul where codigo='" + codigo + "'").Rows[0][0]);
        foreach (var a in almacenes)
            Programa.Sql("insert into articul_almacen(idarticul,codigo,descripcion,existencia,almacen,usuario,costo,precio1,iva,minimo,maximo,tipo) values (" +
                id + ",'" + codigo + "','ARTICULO " + codigo + "'," + existencia + ",'" + a + "','" + U + "',10,20,0.16,5,50,'PRODUCTO')");
        return id;
    }

    static double Existencia(int id, string almacen) =>
        Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where idarticul=" + id + " and almacen='" + almacen + "'").Rows[0][0]);

    // Existencia > Consulta: muestra el cuadro de existencias y llena el combo de almacenes; se elige uno
    static void Almacen(produc p, string almacen)
    {
        Menu(p, "consultaToolStripMenuItem");
        C<ComboBox>(p, "finder").Text = almacen;
    }

    // captura en la columna Salida (columna 0) del renglon del codigo dado
    static void Captura(produc p, string codigo, string valor)
    {
        var g = C<DataGridView>(p, "gridinvent");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["codigo"].Value.ToString() == codigo);
        r.Cells["Salida"].Value = valor;
    }

    [Fact]
    public void AltaDeArticuloConClavesSatDeLosDialogos()
    {
        var p = Abre();
        string codigo = Nuevo("ALT");
        Menu(p, "nuevaServiciosToolStripMenuItem");
        C<TextBox>(p, "codigo").Text = codigo;
        C<TextBox>(p, "clave").Text = codigo;
        C<TextBox>(p, "Descripcion").Text = "FILTRO DE ACEITE " + codigo;
        C<ComboBox>(p, "TxtTipo").Text = "PRODUCTO";
        C<ComboBox>(p, "unidad").Text = "PZA";
        foreach (var t in new[] { "costo", "precio", "maximo", "minimo", "existencia", "kms", "peso" })
            C<TextBox>(p, t).Text = t == "precio" ? "150" : t == "maximo" ? "40" : "4";
        C<TextBox>(p, "iva").Text = "0.16";
        C<ComboBox>(p, "cboimpuesto").SelectedValue = "002";
        C<ComboBox>(p, "cbotipofactor").Text = "Tasa";
        C<ComboBox>(p, "objeto").SelectedValue = "02";
        C<CheckBox>(p, "checkalmacen").Checked = true;
        // Datos Carta Porte > Clave Serv SAT y Clave Unidad: los dialogos buscan en los catalogos del SAT y regresan la clave
        Programa.Respuestas.Enqueue("25174004");
        Menu(p, "claveServSATToolStripMenuItem");
        Programa.Respuestas.Enqueue("H87");
        Menu(p, "claveUnidadToolStripMenuItem");
        Assert.Equal("25174004", C<TextBox>(p, "codeserv_SAT").Text);
        Assert.Equal("H87", C<TextBox>(p, "claveunidad").Text);
        Menu(p, "grabarToolStripMenuItem");
        var a = Programa.Sql("select * from articul where codigo='" + codigo + "'");
        Assert.Equal(1, a.Rows.Count);
        Assert.Equal("25174004", a.Rows[0]["codesersat"].ToString());
        Assert.Equal("H87", a.Rows[0]["claveunidad"].ToString());
        Assert.Equal("002", a.Rows[0]["impuesto"].ToString());
        Assert.Equal(150.0, Convert.ToDouble(a.Rows[0]["precio1"]));
        var aa = Programa.Sql("select * from articul_almacen where codigo='" + codigo + "'");
        Assert.Equal("CENTRAL", aa.Rows[0]["almacen"].ToString());
        Assert.Equal(a.Rows[0]["id"].ToString(), aa.Rows[0]["idarticul"].ToString());
    }

    [Fact]
    public void ModificaArticuloDesdeLaLista()
    {
        string codigo = Nuevo("MOD");
        int id = Siembra(codigo, "ACME", 3, "CENTRAL");
        var p = Abre();
        // Consulta Articulos: la lista (traeart) y un clic en el renglon carga el articulo
        Menu(p, "modificarServiciosToolStripMenuItem");
        var g = C<DataGridView>(p, "gridclientes");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["codigo"].Value.ToString() == codigo);
        g.CurrentCell = r.Cells["descripcion"];
        Programa.Llama(p, "gridclientes_CellContentClick", g, new DataGridViewCellEventArgs(r.Cells["descripcion"].ColumnIndex, r.Index));
        Assert.Equal(id.ToString(), C<TextBox>(p, "idart").Text);
        Assert.Equal("Modifica", C<Label>(p, "modo").Text);
        C<TextBox>(p, "Descripcion").Text = "DESCRIPCION CAMBIADA";
        C<TextBox>(p, "precio").Text = "33.5";
        C<ComboBox>(p, "cboimpuesto").SelectedValue = "002";
        C<ComboBox>(p, "cbotipofactor").Text = "Tasa";
        C<ComboBox>(p, "objeto").SelectedValue = "02";
        Menu(p, "grabarToolStripMenuItem");
        var a = Programa.Sql("select descripcion,precio1 from articul where id=" + id);
        Assert.Equal("DESCRIPCION CAMBIADA", a.Rows[0]["descripcion"].ToString());
        Assert.Equal(33.5, Convert.ToDouble(a.Rows[0]["precio1"]));
    }

    [Fact]
    public void BuscaArticulosPorMarca()
    {
        string marca = Nuevo("MARCA");
        string codigo = Nuevo("BUS");
        Siembra(codigo, marca, 1);
        Siembra(Nuevo("OTRA"), "OTRA" + marca, 1);
        var p = Abre();
        Programa.Respuestas.Enqueue(marca);
        Menu(p, "marcaToolStripMenuItem");
        var g = C<DataGridView>(p, "gridclientes");
        Assert.True(C<GroupBox>(p, "groupBox1").Visible);
        Assert.Equal(new[] { codigo }, g.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["codigo"].Value.ToString()).ToArray());
    }
}
