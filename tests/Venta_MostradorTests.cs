// Pruebas del punto de venta (Venta_Mostrador), abierto desde el menú "Venta Mostrador" de Form1, y del corte de caja (Corte).
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// xUnit tests that drive the Venta_Mostrador sale form the way a user would, then check the
/// database tables, the files written under the company folder and the form's own controls. Each
/// test logs in and opens the menu through Abre, seeds articles with direct SQL through Articulo,
/// captures lines through the code combo's KeyDown handler and records the sale through Vende.
/// Private controls are reached by field name through Programa.Campo, and handlers are called
/// through Programa.Llama. Any dialog answer is queued in Programa.Respuestas before the action
/// that asks for it, and the shown messages are read back from Programa.Mensajes. Dispose closes
/// every open Venta_Mostrador and resets the stamp balance, the transport flag and the thread
/// culture, so the next test starts from the same state.
/// </summary>
public class Venta_MostradorTests : IDisposable
{
    /// <summary>
    /// Shared counter appended by Nuevo so that two codes made in the same second still differ;
    /// BasculaDaLaCantidad also uses it to name a fresh serial port path.
    /// </summary>
    static int cuenta;
    /// <summary>
    /// Captured when the instance is built, before Abre switches the thread to es-MX, so that
    /// Dispose can put the culture back.
    /// </summary>
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

    // Bajo el anfitrion de las pruebas, Mono deja AppSettings vacio despues del primer constructor de SoapHttpClientProtocol:
    // las direcciones de los proxies de FactureHoy (timbrado y cancelacion) se leen antes (sus campos estaticos)
    static Venta_MostradorTests()
    {
        // RunClassConstructor only runs the type's static initializer and creates no instance, so
        // no SOAP client constructor runs here.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.FactureHoyVer33.WsEmisionTimbrado33).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.FactureHoyNT.WsEmisionTimbradoService).TypeHandle);
    }

    public void Dispose()
    {
        // ToArray copies the list first, because each Dispose removes that form from
        // Application.OpenForms while the loop is still walking it.
        foreach (var v in Application.OpenForms.OfType<Venta_Mostrador>().ToArray()) v.Dispose();
        // el saldo de timbres sembrado (0) y la opcion de transporte, que nada guarda ni el login vuelve a poner
        Programa.Sql("update empresa set timbres=0 where dirdata='DEMO'");
        milibreria.ftransporte = false;
        // Undoes the es-MX culture that Abre set on this thread.
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    /// <summary>
    /// The prefix plus the current time and the next counter value. For example, "A" at 14:03:05
    /// with cuenta moving to 7 gives "A1403057". That keeps codigo unique for the lookups by codigo
    /// done elsewhere.
    /// </summary>
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    // la carpeta de la empresa como el programa la escribe (directorio): bajo Mono, un nombre con diagonales invertidas
    static string Carpeta => Application.StartupPath + "\\FACTURAS\\DEMO";
    /// <summary>
    /// Joins with a backslash so the paths match the form that Carpeta builds and the program
    /// writes.
    /// </summary>
    static string Archivo(string nombre) => Carpeta + "\\" + nombre;

    // el programa abierto como el usuario: login, menu "Venta Mostrador"
    static Venta_Mostrador Abre()
    {
        // Set before Entrar so that the forms are created and parse their numbers under es-MX.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // Entrar gives back the main form whose menu item opens the sale form below.
        var f = Programa.Entrar();
        // logotipos de la empresa que los reportes ponen en sus PDF (logo.jpg en tickets, logo2.jpg en la factura)
        foreach (var logo in new[] { "logo.jpg", "logo2.jpg" })
            if (!File.Exists(Archivo(logo)))
                using (var b = new Bitmap(60, 30)) { using (var g = Graphics.FromImage(b)) g.Clear(Color.Navy); b.Save(Archivo(logo), System.Drawing.Imaging.ImageFormat.Jpeg); }
        // Clicks the "Venta Mostrador" item by its field name; Abierto then fetches the sale form
        // that the click opened.
        Programa.Menu(f, "ventaMostradorToolStripMenuItem");
        return Programa.Abierto<Venta_Mostrador>();
    }

    /// <summary>
    /// Shorthand for Programa.Campo on the sale form, used for every control and field the tests
    /// read or set.
    /// </summary>
    static T C<T>(Venta_Mostrador v, string nombre) => Programa.Campo<T>(v, nombre);

    /// <summary>
    /// Clicks a menu item found by field name. DoEvents then lets the messages queued by the click
    /// run before the test checks results.
    /// </summary>
    static void Menu(Form v, string item)
    {
        Programa.Campo<ToolStripMenuItem>(v, item).PerformClick();
        Application.DoEvents();
    }

    // un clic en el boton (visible y habilitado, como lo ve el usuario)
    static void Oprime(Form v, string boton)
    {
        // DoEvents after the click, for the same reason as in Menu.
        Programa.Campo<Button>(v, boton).PerformClick();
        Application.DoEvents();
    }

    // la pestana de la forma donde estan los controles que se usan
    static void Pestana(Venta_Mostrador v, string pagina)
    {
        // Switches tabControl1 to the page named by its field name, then pumps messages so the
        // page change is processed.
        C<TabControl>(v, "tabControl1").SelectedTab = C<TabPage>(v, pagina);
        Application.DoEvents();
    }

    /// <summary>
    /// Reads under a lock on Programa.Mensajes itself. With no message recorded it returns "", so
    /// Assert.Contains always gets a non-null string.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un articulo dado de alta en el almacen del usuario, con su entrada inicial en el kardex
    static string Articulo(double existencia, double precio)
    {
        // The code also serves as the clave and goes into the description. The same description
        // appears in the warehouse row, the kardex row and the assertions.
        string codigo = Nuevo("A");
        // General catalog row with tax rate 0.16 and the given price and stock. For example,
        // Articulo(10, 25) gives existencia 10 and precio1 25.
        Programa.Sql("insert into articul(codigo,clave,descripcion,unidad,marca,precio1,iva,existencia,codesersat,claveunidad,impuesto,tipofactor,c_objetoimp,usuario) values ('" +
            codigo + "','" + codigo + "','TORNILLO " + codigo + "','PZA','ACME'," + precio + ",0.16," + existencia + ",'25174004','H87','002','Tasa','02','DEMO')");
        // Reads back the generated id by codigo; that works because Nuevo never repeats a code
        // within a run.
        string id = Programa.Sql("select id from articul where codigo='" + codigo + "'").Rows[0][0].ToString();
        // Stock row in warehouse MATRIZ with an average cost of 5. The sale, cancel and price
        // tests read existencia and precio1 from this table.
        Programa.Sql("insert into articul_almacen(idarticul,codigo,clave,descripcion,unidad,marca,almacen,existencia,costprom,precio1,iva,impuesto,tipofactor,obsoleto,usuario) values (" +
            id + ",'" + codigo + "','" + codigo + "','TORNILLO " + codigo + "','PZA','ACME','MATRIZ'," + existencia + ",5," + precio + ",0.16,'002','Tasa','No','DEMO')");
        // Opening ENT kardex entry for the full stock; the tests later count PTOV and CAN
        // movements against this article id.
        Programa.Sql("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,existencia,costprom,usuario) values (" +
            id + ",'TORNILLO " + codigo + "'," + existencia + ",'MATRIZ','01/01/2026','ENT'," + existencia + ",5,'DEMO')");
        return codigo;
    }

    // captura por codigo: "cantidad*codigo" y Enter en el combo de codigo
    static void Captura(Venta_Mostrador v, string texto)
    {
        // The text uses the "quantity*code" format. For example, "3*A1403057" adds 3 pieces of
        // that article as a new line.
        var cbo = C<ComboBox>(v, "cbocodigo");
        cbo.Text = texto;
        // Calls the private KeyDown handler directly with Return, which is how the form takes a
        // typed code.
        Programa.Llama(v, "cbocodigo_KeyDown", cbo, new KeyEventArgs(Keys.Return));
        Application.DoEvents();
    }

    // Pagar, escoge Efectivo en la forma de pago (la forma abre con ella en blanco) y Grabar venta; regresa el numero de factura
    static string Vende(Venta_Mostrador v, string efectivo)
    {
        // button15 is Pagar. The payment method starts blank, so Efectivo is picked and
        // metodo_Leave is run, as when the user leaves the combo.
        Oprime(v, "button15");
        Programa.Elige(C<ComboBox>(v, "metodo"), "Efectivo");
        Programa.Llama(v, "metodo_Leave");
        C<TextBox>(v, "efectivo").Text = efectivo;
        // pago2_Leave recalculates the change from the cash typed in; button6 then records the
        // sale.
        Programa.Llama(v, "pago2_Leave");
        Oprime(v, "button6");
        // The invoice number the form shows after recording. The Assert proves that pedidos holds
        // rows for it, and lists all messages if not.
        string factura = C<TextBox>(v, "factura").Text;
        Assert.True(Programa.Sql("select * from pedidos where nofactura=" + milibreria.retornaentero(factura)).Rows.Count > 0, "venta no grabada: " + string.Join("|", Programa.Mensajes));
        return factura;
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
        // The grid table already holds 61 rows before anything is captured.
        Assert.Equal(61, C<DataTable>(v, "dtgrid").Rows.Count);
        Assert.Equal("Alta", C<Label>(v, "modo").Text);
        // el usuario descuenta del almacen lo que vende (accesos.descxptovta, leido al entrar)
        Assert.Equal("Si", C<ComboBox>(v, "descalm").Text);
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
        Assert.Equal(87.0, milibreria.retornanumero(C<TextBox>(v, "gtot").Text));
    }

    [Fact]
    public void ModificarServiciosQuitaElRenglonYRecalcula()
    {
        var v = Abre();
        string uno = Articulo(10, 25), dos = Articulo(10, 7);
        Captura(v, "3*" + uno);
        Captura(v, "2*" + dos);
        C<Label>(v, "nopartida").Text = "1";
        Menu(v, "modificarServiciosToolStripMenuItem");
        var dt = C<DataTable>(v, "dtgrid");
        // The second line moves up to row 0 and row 1 becomes blank. The total becomes 2×7 = 14
        // plus 16% = 16.24.
        Assert.Equal("TORNILLO " + dos, dt.Rows[0]["Descripcion"].ToString());
        Assert.Equal("", dt.Rows[1]["Descripcion"].ToString());
        Assert.Equal(16.24, milibreria.retornanumero(C<TextBox>(v, "gtot").Text));
    }

    [Fact]
    public void GrabaVentaConPedidoExistenciaYKardex()
    {
        var v = Abre();
        string codigo = Articulo(10, 25);
        Captura(v, "2*" + codigo);
        // The apostrophe in the seller name checks that it reaches nopedidos.nick exactly as
        // typed.
        C<ComboBox>(v, "cbovendedor").Text = "O'NEIL";   // el vendedor escrito en el combo
        string factura = Vende(v, "100");
        Assert.True(milibreria.retornanumero(factura) > 0, UltimoMensaje());
        // Looks up nopedidos by the invoice number as its id.
        Assert.Equal("O'NEIL", Programa.Sql("select nick from nopedidos where id=" + factura).Rows[0][0].ToString());
        var p = Programa.Sql("select * from pedidos where codigo='" + codigo + "'");
        Assert.True(p.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        // Cash payment is stored as method PUE and form 01.
        Assert.Equal("PUE", p.Rows[0]["metodopago"].ToString());
        Assert.Equal("01", p.Rows[0]["formapago"].ToString());
        Assert.Equal(58.0, Convert.ToDouble(p.Rows[0]["precio2"]));
        // Stock drops from 10 to 8, with exactly one PTOV kardex row; the cash received is kept in
        // formapago_ptovta under the order number.
        Assert.Equal(8.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
        Assert.Single(Programa.Sql("select * from movimiento_articul m join articul_almacen a on a.idarticul=m.idarticul where m.movi='PTOV' and a.codigo='" + codigo + "'").Rows);
        var fp = Programa.Sql("select * from formapago_ptovta where nopedido=" + p.Rows[0]["nopedido"]);
        Assert.Equal(100.0, Convert.ToDouble(fp.Rows[0]["efectivo"]));
    }

    // una venta grabada de un articulo nuevo (2 piezas de 25)
    static string VentaGrabada(Venta_Mostrador v, out string codigo)
    {
        // Sells 2 of a new article with stock 10 and price 25; the total is 58 and the cash is
        // 100. The new article's code goes out through codigo.
        codigo = Articulo(10, 25);
        Captura(v, "2*" + codigo);
        return Vende(v, "100");
    }

    [Fact]
    public void TimbrarSinTimbresSeNiega()
    {
        // With a balance of 0, stamping must show the "out of stamps" message and leave the uuid
        // empty.
        Programa.Sql("update empresa set timbres=0 where dirdata='DEMO'");
        var v = Abre();
        string factura = VentaGrabada(v, out _);
        // Answers Yes to the confirmation that the stamping menu asks for.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "timbrarToolStripMenuItem");
        Assert.Contains("se agotaron tus timbres", UltimoMensaje());
        Assert.Equal("", Programa.Sql("select uuid from pedidos where nofactura=" + factura).Rows[0][0].ToString());
    }

    [Fact]
    public void TimbraConElPacYGuardaUuidPdfYTimbres()
    {
        // la prueba compra sus timbres: el saldo sembrado es 0
        Programa.Sql("update empresa set timbres=5 where dirdata='DEMO'");
        // The balance was set to 5 before opening. After one stamped invoice, empresa must hold 4,
        // with one row in movimiento_timbres.
        var v = Abre();
        string factura = VentaGrabada(v, out _);
        // The customer address that the mail check below looks for.
        C<TextBox>(v, "toemail").Text = "cliente@demo.example";
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "timbrarToolStripMenuItem");
        var p = Programa.Sql("select uuid,timbrado,metodopago,formapago from pedidos where nofactura=" + factura).Rows[0];
        // A 36-character uuid, timbrado "S", and the same method and form of payment as when the
        // sale was recorded.
        Assert.True(p["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        Assert.Equal("S", p["timbrado"].ToString());
        Assert.Equal("PUE", p["metodopago"].ToString());
        Assert.Equal("01", p["formapago"].ToString());
        Assert.Equal(4, Convert.ToInt32(Programa.Sql("select timbres from empresa where dirdata='DEMO'").Rows[0][0]));
        Assert.Single(Programa.Sql("select * from movimiento_timbres where no_fac_nom='" + factura + "'").Rows);
        // File names use the series "A" and the invoice number padded to six digits. For example,
        // invoice 42 becomes "A000042".
        string nombre = "A" + string.Format("{0:000000}", Convert.ToInt32(factura));
        Assert.Contains("UUID=\"" + p["uuid"] + "\"", File.ReadAllText(Archivo(nombre + ".xml")));
        // los Impuestos del comprobante (CFDI 3.3: el Traslado sin Base): 2 x 25 al 16%
        Assert.Equal("8.00||002|Tasa|0.160000|8.00", Programa.Traslados(Archivo(nombre + ".xml")));
        Assert.True(File.Exists(Archivo(nombre + ".pdf")));
        Assert.Equal(p["uuid"].ToString(), C<Label>(v, "UUID").Text);
        // el correo al cliente con el PDF y el XML, que sigue al timbrado, en el buzon del sustituto de SMTP
        Assert.True(Directory.GetFiles(Path.Combine(Programa.Datos, "correo"), "*.eml").Select(File.ReadAllText)
            .Any(m => m.Contains("cliente@demo.example") && m.Contains("Factura electronica " + factura) && m.Contains(nombre + ".xml")), string.Join("|", Programa.Mensajes));
        // Reportes > Factura: el PDF otra vez desde el XML timbrado
        File.Delete(Archivo(nombre + ".pdf"));
        // The PDF was deleted first, so its existence here proves Reportes > Factura wrote it
        // again.
        Menu(v, "facturaToolStripMenuItem1");
        Assert.True(File.Exists(Archivo(nombre + ".pdf")), string.Join("|", Programa.Mensajes));
        // Recuperar XML: el CFDI timbrado otra vez del PAC
        File.Delete(Archivo(nombre + ".xml"));
        // The recovery button reads the uuid, series and invoice from these labels, which sit on
        // tabPage2.
        C<Label>(v, "quuid").Text = p["uuid"].ToString();
        C<Label>(v, "qseries").Text = "A";
        C<Label>(v, "qfaces").Text = factura;
        Pestana(v, "tabPage2");
        Oprime(v, "button14");
        // The XML was deleted before the click, so the uuid inside it proves the file came back.
        Assert.Contains("UUID=\"" + p["uuid"] + "\"", File.ReadAllText(Archivo(nombre + ".xml")));
    }

    [Fact]
    public void TimbraConPdfDeTransporte()
    {
        Programa.Sql("update empresa set timbres=5 where dirdata='DEMO'");
        var v = Abre();
        // empresa de transporte: opcion de la sesion que ninguna tabla guarda
        milibreria.ftransporte = true;
        string factura = VentaGrabada(v, out _);
        string pdf = Archivo("A" + string.Format("{0:000000}", Convert.ToInt32(factura)) + ".pdf");
        // Deleted so that only the PDF written during stamping can satisfy the check.
        File.Delete(pdf);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "timbrarToolStripMenuItem");
        Assert.True(File.Exists(pdf), string.Join("|", Programa.Mensajes));
    }

    [Fact]
    public void CancelaVentaSinTimbrarRegresaExistencia()
    {
        // Cancelling an unstamped sale marks it tipo C, puts the 2 pieces back (stock 10 again)
        // and writes one CAN kardex row.
        var v = Abre();
        string codigo;
        string factura = VentaGrabada(v, out codigo);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "cancelarFacturaToolStripMenuItem1");
        Assert.Equal("C", Programa.Sql("select tipo from pedidos where nofactura=" + factura).Rows[0][0].ToString());
        Assert.Equal(10.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
        Assert.Single(Programa.Sql("select * from movimiento_articul m join articul_almacen a on a.idarticul=m.idarticul where m.movi='CAN' and a.codigo='" + codigo + "'").Rows);
    }

    [Fact]
    public void CancelaCfdiTimbradoConElPac()
    {
        // Balance 5, then 4 after stamping and 3 after the cancel below, as asserted later.
        Programa.Sql("update empresa set timbres=5 where dirdata='DEMO'");
        var v = Abre();
        string codigo;
        string factura = VentaGrabada(v, out codigo);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "timbrarToolStripMenuItem");
        // Acuse names use the same six-digit padding as the invoice. Both files are deleted first
        // so that the existence checks prove new writes.
        string acuse = Archivo("AAcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura)));
        File.Delete(acuse + ".txt");
        File.Delete(acuse + ".XML");
        // A text answer queued for the password prompt of the cancel menu.
        Programa.Respuestas.Enqueue("<CANCEL_PASSWORD>");
        Menu(v, "cancelarTimbreToolStripMenuItem");
        // The cancel menu only shows groupBox1; button1 inside it sends the request.
        Assert.True(C<GroupBox>(v, "groupBox1").Visible);
        Oprime(v, "button1");
        Assert.True(string.Join("|", Programa.Mensajes).Contains("Cancelacion exitosa"), string.Join("|", Programa.Mensajes));
        Assert.Equal("C", Programa.Sql("select timbrado from pedidos where codigo='" + codigo + "'").Rows[0][0].ToString());
        Assert.Equal(10.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));   // regresan las 2 vendidas
        Assert.Equal(3, Convert.ToInt32(Programa.Sql("select timbres from empresa where dirdata='DEMO'").Rows[0][0]));
        Assert.True(File.Exists(acuse + ".txt"));
        // Recepcion Acuse: el acuse de cancelacion del PAC
        Menu(v, "recepcionAcuseToolStripMenuItem");
        // The acuse XML must contain the uuid shown in the form's UUID label.
        Assert.Contains(C<Label>(v, "UUID").Text, File.ReadAllText(acuse + ".XML"));
    }

    [Fact]
    public void ImprimeRemisionYReportes()
    {
        // Each report PDF is deleted before its menu click, so its existence afterwards proves the
        // click wrote it.
        var v = Abre();
        string factura = VentaGrabada(v, out _);
        string pdf = Archivo("A" + string.Format("{0:000000}", Convert.ToInt32(factura)) + ".pdf");
        File.Delete(pdf);
        Menu(v, "remisionToolStripMenuItem2");
        Assert.True(File.Exists(pdf), string.Join("|", Programa.Mensajes));
        File.Delete(Archivo("vtadia.pdf"));
        Menu(v, "sucursalToolStripMenuItem1");
        Assert.True(File.Exists(Archivo("vtadia.pdf")));
        File.Delete(Archivo("relacion.pdf"));
        Menu(v, "generalToolStripMenuItem");
        Assert.True(File.Exists(Archivo("relacion.pdf")));
        // ventas por fecha (del dia) y por cliente, en sus rejillas
        Pestana(v, "tabPage2");
        // button4 fills gridpedidos with the day's sales; button10 fills dataGridView1 for the
        // customer typed into comboBox1. Both must include this invoice.
        Oprime(v, "button4");
        Assert.Contains(C<DataGridView>(v, "gridpedidos").Rows.Cast<DataGridViewRow>(), r => r.Cells["nofactura"].Value?.ToString() == factura);
        C<ComboBox>(v, "comboBox1").Text = "A VENTA DE MOSTRADOR";
        Oprime(v, "button10");
        Assert.Contains(C<DataGridView>(v, "dataGridView1").Rows.Cast<DataGridViewRow>(), r => r.Cells["nofactura"].Value?.ToString() == factura);
    }

    [Fact]
    public void CotizacionNoDescuentaYSeImprimeConComentario()
    {
        var v = Abre();
        string codigo = Articulo(10, 25);
        // Checked before capture, so the whole sale is recorded as a quote.
        C<CheckBox>(v, "cotizacion").Checked = true;
        Captura(v, "2*" + codigo);
        string factura = Vende(v, "100");
        // A quote leaves stock at 10.
        Assert.Equal(10.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
        string pdf = Archivo("A" + string.Format("{0:000000}", Convert.ToInt32(factura)) + ".pdf");
        File.Delete(pdf);
        // The comment text that the quote report asks for before it prints.
        Programa.Respuestas.Enqueue("Precios por 15 dias");
        Menu(v, "cotizacionToolStripMenuItem1");
        Assert.True(File.Exists(pdf), string.Join("|", Programa.Mensajes));
    }

    // el ticket va a la impresora de la caja (App.config impresionptovta = Si, leido al entrar): la impresora PDF de CUPS
    // (cups-pdf, ~/PDF; stubs/servicios.sh); la venta grabada imprime el suyo y Reportes > Ticket otro
    [Fact]
    public void TicketSaleEnLaImpresora()
    {
        var v = Abre();
        // The folder where the CUPS PDF printer writes its output.
        var salida = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
        // One second of margin, so a file stamped just before this moment still counts.
        DateTime antes = DateTime.Now.AddSeconds(-1);
        string codigo;
        VentaGrabada(v, out codigo);
        // The first search excludes nothing. The second excludes the names already found, so only
        // a newly printed ticket satisfies it.
        var impresos = Tickets(salida, antes, "TORNILLO " + codigo, new string[0]);
        Assert.NotEmpty(impresos);
        Menu(v, "ticketToolStripMenuItem");
        Assert.NotEmpty(Tickets(salida, antes, "TORNILLO " + codigo, impresos));
    }

    // los PDF que la impresora escribio desde "antes" con el texto dado, salvo los ya vistos (espera hasta 20 s al primero)
    static string[] Tickets(DirectoryInfo salida, DateTime antes, string texto, string[] vistos)
    {
        // Up to 100 tries, 200 ms apart (about 20 s). The loop stops after the first pass that
        // finds at least one match.
        var hallados = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 100 && hallados.Count == 0; i++)
        {
            System.Threading.Thread.Sleep(200);
            salida.Refresh();
            // Only PDFs written since antes and not already seen. A missing folder counts as no
            // files.
            foreach (var f in salida.Exists ? salida.GetFiles("*.pdf").Where(x => x.LastWriteTime >= antes && !vistos.Contains(x.Name)) : new FileInfo[0])
                try
                {
                    string contenido = Programa.TextoPdf(f.FullName);
                    // Joins the contents of every parenthesized PDF string, so text split across
                    // several literals still matches.
                    if (string.Concat(System.Text.RegularExpressions.Regex.Matches(contenido, @"\(([^)]*)\)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value)).Contains(texto))
                        hallados.Add(f.Name);
                }
                catch (IOException) { }
        }
        // An IOException, for example from a file still being written, skips that file until the
        // next pass.
        return hallados.ToArray();
    }

    [Fact]
    public void ArticulosConContrasenaAbreProduc()
    {
        // The menu asks for a password, answered from the queue. Single fails unless exactly one
        // produc form is open.
        var v = Abre();
        Programa.Respuestas.Enqueue("PASSWORD_PLACEHOLDER");
        Menu(v, "articulosToolStripMenuItem1");
        var p = Application.OpenForms.OfType<produc>().Single();
        p.Dispose();
    }

    [Fact]
    public void RecargaUnaVenta()
    {
        var v = Abre();
        string codigo;
        string factura = VentaGrabada(v, out codigo);
        string pedido = Programa.Sql("select nopedido from pedidos where codigo='" + codigo + "'").Rows[0][0].ToString();
        // Refresh clears the form, so factura goes back to "0".
        Menu(v, "refrescarToolStripMenuItem");
        Assert.Equal("0", C<TextBox>(v, "factura").Text);
        // The order number in label56 is what button12 on tabPage2 loads. The reload must bring
        // back the invoice, Modifica mode and the total of 58.
        C<Label>(v, "label56").Text = pedido;
        Pestana(v, "tabPage2");
        Oprime(v, "button12");
        Assert.Equal(factura, C<TextBox>(v, "factura").Text);
        Assert.Equal("Modifica", C<Label>(v, "modo").Text);
        Assert.Equal(58.0, milibreria.retornanumero(C<TextBox>(v, "gtot").Text));
    }

    [Fact]
    public void BasculaDaLaCantidad()
    {
        // Mono abre un SerialPort solo si puede poner las lineas DTR/RTS: en el pseudoterminal de la bascula eso lo contesta
        // stubs/Bascula/lineas.so, cargada con LD_PRELOAD en el proceso de las pruebas (tests.csproj)
        var v = Abre();
        // A path under Programa.Datos that the scale script is started with, along with the weight
        // 2.345.
        string puerto = Path.Combine(Programa.Datos, "COM" + (++cuenta));
        var p = System.Diagnostics.Process.Start("/usr/bin/python3", "\"" + Path.Combine(Programa.Raiz, "stubs", "Bascula", "bascula.py") + "\" \"" + puerto + "\" 2.345");
        try
        {
            // Waits up to 5 s (50 × 100 ms) for the script to create the port path.
            for (int i = 0; i < 50 && !File.Exists(puerto); i++) System.Threading.Thread.Sleep(100);
            // The path answers the port prompt of the Bascula menu.
            Programa.Respuestas.Enqueue(puerto);
            Menu(v, "basculaToolStripMenuItem");
            var cantidad = C<TextBox>(v, "cantidad");
            // Polls up to 5 s, pumping messages so the form can put the reading into cantidad.
            for (int i = 0; i < 50 && cantidad.Text != "2.345"; i++) { System.Threading.Thread.Sleep(100); Application.DoEvents(); }
            Assert.Equal("2.345", cantidad.Text);
        }
        finally
        {
            // The port is closed before the script is killed, even when the assertions fail.
            C<System.IO.Ports.SerialPort>(v, "PuertoSerie").Close();
            p.Kill();
        }
    }

    [Fact]
    public void BuscadorDePreciosCambiaElPrecio()
    {
        // The price lookup finds the article by code when qcode loses focus, showing 40. button17
        // then stores 42.5 in articul_almacen.precio1.
        var v = Abre();
        string codigo = Articulo(5, 40);
        Menu(v, "buscadorPreciosToolStripMenuItem");
        C<TextBox>(v, "qcode").Text = codigo;
        Programa.Llama(v, "qcode_Leave");
        Assert.Equal("40", C<Label>(v, "label87").Text);
        C<TextBox>(v, "newprice").Text = "42.5";
        Oprime(v, "button17");
        Assert.Equal(42.5, Convert.ToDouble(Programa.Sql("select precio1 from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
    }

    [Fact]
    public void ConfiguracionDelPuntoDeVentaConSupervisor()
    {
        // A wrong supervisor password keeps panel3 disabled; the right one enables it.
        var v = Abre();
        Pestana(v, "tabPage3");
        C<TextBox>(v, "textBox3").Text = "admin";
        C<TextBox>(v, "textBox2").Text = "mala";
        Oprime(v, "button11");
        Assert.False(C<Panel>(v, "panel3").Enabled);
        C<TextBox>(v, "textBox2").Text = "admin";
        Oprime(v, "button11");
        Assert.True(C<Panel>(v, "panel3").Enabled);
        C<TextBox>(v, "tsubt").Text = "Gracias por su compra";
        Programa.Elige(C<ComboBox>(v, "changep"), "SI");
        Programa.Elige(C<ComboBox>(v, "introgrid"), "NO");
        Programa.Elige(C<ComboBox>(v, "noalta"), "S");
        try
        {
            Oprime(v, "button13");
            // Reads the saved ticket comment from the admin's accesos row in the C333417_consolida
            // database.
            Assert.Equal("Gracias por su compra", Programa.Sql("select comentaticket from accesos where nick='admin'", "C333417_consolida").Rows[0][0].ToString());
            // la configuracion vale al entrar otra vez al sistema
            v = Abre();
            Assert.Equal("SI", C<ComboBox>(v, "changep").Text);
            Assert.True(C<CheckBox>(v, "changeprice").Enabled);
            Assert.Equal("NO", C<ComboBox>(v, "introgrid").Text);
            Assert.Equal("S", milibreria.noalta_despuesgrabar);
        }
        finally
        {
            // Puts the admin's configuration columns back to null even when a check fails, so
            // other tests open with the default settings.
            Programa.Sql("update accesos set comentaticket=null,empresa=null,cambioprecios=null,botonptovta=null,despuesventa_altaauto=null where nick='admin'", "C333417_consolida");
        }
    }

    [Fact]
    public void NuevoClienteSeGrabaYQuedaEnElCombo()
    {
        var v = Abre();
        string nombre = Nuevo("CLIENTE ");
        // The timer is started before the menu click. On every 200 ms tick it looks for the
        // clientes form and stops on the first tick that finds it, so it fills the form only once.
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var c = Application.OpenForms.OfType<clientes>().FirstOrDefault();
            if (c == null) return;
            t.Stop();
            Programa.Campo<TextBox>(c, "nombre").Text = nombre;
            Programa.Campo<TextBox>(c, "rfc").Text = "XAXX010101000";
            Programa.Campo<TextBox>(c, "cp").Text = "64000";
            // button1 on clientes records the customer, which must then exist once in
            // clientes_admin.
            Programa.Campo<Button>(c, "button1").PerformClick();
        };
        t.Start();
        Menu(v, "nvoClienteToolStripMenuItem");
        var r = Programa.Sql("select nocli from clientes_admin where nombre='" + nombre + "'");
        Assert.Single(r.Rows);
        var combo = C<ComboBox>(v, "cbocliente");
        // Picking the new name in the combo must select that customer's nocli.
        Programa.Elige(combo, nombre);
        Assert.Equal(r.Rows[0][0].ToString(), combo.SelectedValue?.ToString());
    }

    [Fact]
    public void CorteDelDiaSeGrabaYCierraElPuntoDeVenta()
    {
        var v = Abre();
        // Same timer pattern as the customer test, this time for the Corte form.
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var c = Application.OpenForms.OfType<Corte>().FirstOrDefault();
            if (c == null) return;
            t.Stop();
            Programa.Campo<TextBox>(c, "mil").Text = "2";
            Programa.Campo<TextBox>(c, "cien").Text = "3";
            Programa.Campo<TextBox>(c, "moneda").Text = "15.5";
            // Yes is queued inside the tick, just before the record click, for the confirmation
            // that the record action asks for.
            Programa.Respuestas.Enqueue(DialogResult.Yes);
            Programa.Campo<ToolStripMenuItem>(c, "grabarFacturaToolStripMenuItem").PerformClick();
        };
        t.Start();
        Menu(v, "corteDiaToolStripMenuItem1");
        // The newest admin cash-count row must hold the counts typed in (2 in mil, 15.5 in
        // monedas). After the count, the sale form must be closed or hidden.
        var r = Programa.Sql("select * from corte where nick='admin' order by id desc");
        Assert.Equal(2, Convert.ToInt32(r.Rows[0]["mil"]));
        Assert.Equal(15.5, Convert.ToDouble(r.Rows[0]["monedas"]));
        Assert.True(v.IsDisposed || !v.Visible);
    }

    [Fact]
    public void BuscaConComodinYCapturaElArticulo()
    {
        var v = Abre();
        string codigo = Articulo(4, 12);
        // The description answers the search prompt. The form then shows that description and the
        // article price of 12.
        Programa.Respuestas.Enqueue("TORNILLO " + codigo);
        Menu(v, "buscaWildCardToolStripMenuItem");
        Assert.Equal("TORNILLO " + codigo, C<ComboBox>(v, "Descripcion").Text);
        Assert.Equal(12.0, milibreria.retornanumero(C<TextBox>(v, "precio").Text));
    }

    [Fact]
    public void PagoMenorAlTotalNoGraba()
    {
        var v = Abre();
        string codigo = Articulo(10, 25);
        Captura(v, "2*" + codigo);
        // Same steps as Vende, but with only 30 paid against a total of 58.
        Oprime(v, "button15");
        Programa.Elige(C<ComboBox>(v, "metodo"), "Efectivo");
        C<TextBox>(v, "efectivo").Text = "30";
        Programa.Llama(v, "pago2_Leave");
        // The change field shows the difference, 58 − 30 = 28.
        Assert.Equal(28.0, milibreria.retornanumero(C<TextBox>(v, "cambio").Text));
        Oprime(v, "button6");
        // Recording is refused: factura stays "0" and the stock stays at 10.
        Assert.Contains("mayor o igual al total", UltimoMensaje());
        Assert.Equal("0", C<TextBox>(v, "factura").Text);
        Assert.Equal(10.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where codigo='" + codigo + "'").Rows[0][0]));
    }

    [Fact]
    public void VentaTimbradaNoSeCancelaComoVentaSinTimbrar()
    {
        // A stamped sale sent to the plain cancel must be refused with its message, and tipo stays
        // F.
        Programa.Sql("update empresa set timbres=5 where dirdata='DEMO'");
        var v = Abre();
        string factura = VentaGrabada(v, out _);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(v, "timbrarToolStripMenuItem");
        Menu(v, "cancelarFacturaToolStripMenuItem1");
        Assert.Contains("no se puede cancelar una factura timbrada", UltimoMensaje());
        Assert.Equal("F", Programa.Sql("select tipo from pedidos where nofactura=" + factura).Rows[0][0].ToString());
    }
}
