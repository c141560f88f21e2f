// Pruebas del punto de venta (Venta_Mostrador), abierto desde el menú "Venta Mostrador" de Form1, y del corte de caja (Corte).
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

public class Venta_MostradorTests : IDisposable
{
    static int cuenta;
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

    public void Dispose()
    {
        foreach (var v in Application.OpenForms.OfType<Venta_Mostrador>().ToArray()) v.Dispose();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    static string Carpeta => Path.Combine(Application.StartupPath, "FACTURAS\\DEMO");

    // el programa abierto como el usuario: login, menu "Venta Mostrador"
    static Venta_Mostrador Abre()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        var f = Programa.Entrar();
        // existencias por almacen encendidas (milibreria.fexis: valor de la sesion que el login aun no llena)
        milibreria.fexis = true;
        // logotipos de la empresa que los reportes ponen en sus PDF (logo.jpg en tickets, logo2.jpg en la factura)
        Directory.CreateDirectory(Carpeta);
        foreach (var logo in new[] { "logo.jpg", "logo2.jpg" })
            if (!File.Exists(Path.Combine(Carpeta, logo)))
                using (var b = new Bitmap(60, 30)) { using (var g = Graphics.FromImage(b)) g.Clear(Color.Navy); b.Save(Path.Combine(Carpeta, logo), System.Drawing.Imaging.ImageFormat.Jpeg); }
        Programa.Menu(f, "ventaMostradorToolStripMenuItem");
        return Programa.Abierto<Venta_Mostrador>();
    }

    static T C<T>(Venta_Mostrador v, string nombre) => Programa.Campo<T>(v, nombre);

    static void Menu(Form v, string item)
    {
        Programa.Campo<ToolStripMenuItem>(v, item).PerformClick();
        Application.DoEvents();
    }

    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un articulo dado de alta en el almacen del usuario, con su entrada inicial en el kardex
    static string Articulo(double existencia, double precio)
    {
        string codigo = Nuevo("A");
        Programa.Sql("insert into articul(codigo,clave,descripcion,unidad,marca,precio1,iva,existencia,codesersat,claveunidad,impuesto,tipofactor,c_objetoimp,usuario) values ('" +
            codigo + "','" + codigo + "','TORNILLO " + codigo + "','PZA','ACME'," + precio + ",0.16," + existencia + ",'25174004','H87','002','Tasa','02','DEMO')");
        string id = Programa.Sql("select id from articul where codigo='" + codigo + "'").Rows[0][0].ToString();
        Programa.Sql("insert into articul_almacen(idarticul,codigo,clave,descripcion,unidad,marca,almacen,existencia,costprom,precio1,iva,impuesto,tipofactor,obsoleto,usuario) values (" +
            id + ",'" + codigo + "','" + codigo + "','TORNILLO " + codigo + "','PZA','ACME','MATRIZ'," + existencia + ",5," + precio + ",0.16,'002','Tasa','No','DEMO')");
        Programa.Sql("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,existencia,costprom,usuario) values (" +
            id + ",'TORNILLO " + codigo + "'," + existencia + ",'MATRIZ','01/01/2026','ENT'," + existencia + ",5,'DEMO')");
        return codigo;
    }

    // captura por codigo: "cantidad*codigo" y Enter en el combo de codigo
    static void Captura(Venta_Mostrador v, string texto)
    {
        var cbo = C<ComboBox>(v, "cbocodigo");
        cbo.Text = texto;
        Programa.Llama(v, "cbocodigo_KeyDown", cbo, new KeyEventArgs(Keys.Return));
        Application.DoEvents();
    }

    // cobra en efectivo y graba la venta; regresa el numero de factura
    static string Vende(Venta_Mostrador v, string efectivo)
    {
        C<ComboBox>(v, "metodo").SelectedValue = "01";
        Programa.Llama(v, "metodo_Leave");
        C<TextBox>(v, "efectivo").Text = efectivo;
        Programa.Llama(v, "pago2_Leave");
        Programa.Llama(v, "button6_Click");
        Application.DoEvents();
        return C<TextBox>(v, "factura").Text;
    }

    [Fact]
    public void AbreConClienteDeMostradorYCatalogos()
    {
        var v = Abre();
        Assert.True(v.Visible);
        Assert.Equal("A VENTA DE MOSTRADOR", C<ComboBox>(v, "cbocliente").Text);
        Assert.Equal("1", C<Label>(v, "nocliente").Text);
        Assert.True(C<ComboBox>(v, "metodo").Items.Count > 0);
        Assert.Equal("MXN", C<ComboBox>(v, "moneda").SelectedValue?.ToString());
        Assert.Equal(61, C<DataTable>(v, "dtgrid").Rows.Count);
        Assert.Equal("Alta", C<Label>(v, "modo").Text);
    }

    [Fact]
    public void CapturaPorCodigoAgregaRenglonYTotal()
    {
        var v = Abre();
        string codigo = Articulo(10, 25);
        Captura(v, "3*" + codigo);
        var dt = C<DataTable>(v, "dtgrid");
        Assert.Equal("TORNILLO " + codigo, dt.Rows[0]["Descripcion"].ToString());
        Assert.Equal(3.0, Convert.ToDouble(dt.Rows[0]["Cantidad"]));
        Assert.Equal(25.0, Convert.ToDouble(dt.Rows[0]["Precio"]));
        Assert.Equal(75.0, milibreria.retornanumero(C<TextBox>(v, "gtot").Text));
    }

    [Fact]
    public void GrabaVentaConPedidoExistenciaYKardex()
    {
        var v = Abre();
        string codigo = Articulo(10, 25);
        Captura(v, "2*" + codigo);
        string factura = Vende(v, "100");
        Assert.True(milibreria.retornanumero(factura) > 0, UltimoMensaje());
        var p = Programa.Sql("select * from pedidos where nofactura=" + factura + " and usuario='DEMO'");
        Assert.Single(p.Rows);
        Assert.Equal("PUE", p.Rows[0]["metodopago"].ToString());
        Assert.Equal("01", p.Rows[0]["formapago"].ToString());
        Assert.Equal(50.0, Convert.ToDouble(p.Rows[0]["precio2"]));
        Assert.Equal(8.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
        Assert.Single(Programa.Sql("select * from movimiento_articul where movi='PTOV' and pedido=" + factura).Rows);
        var fp = Programa.Sql("select * from formapago_ptovta where nopedido=" + p.Rows[0]["nopedido"]);
        Assert.Equal(100.0, Convert.ToDouble(fp.Rows[0]["efectivo"]));
    }
}
