// Pruebas de cobranza (cuentas por cobrar, pagos y complemento de pago), abierta desde el menú cuentasXCobrar de Form1
// (permiso fcxc), como la abre el programa. Las tablas que el programa crea él mismo las crea "Verificar Tablas" (maketables).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

public class CobranzaTests
{
    /// <summary>
    /// Set by the first Abre, so the maketables run and the seeding of client 7 happen once per
    /// test process rather than once per test.
    /// </summary>
    static bool tablas;
    /// <summary>
    /// This counter is shared by invoice and XML numbers and is pre-incremented on each use, so the
    /// first invoice is 501 and no number repeats within a run.
    /// </summary>
    static int folio = 500;

    static cobranza Abre()
    {
        // el proxy de cancelación lee su dirección al cargarse: en el anfitrión de pruebas (Mono), después del primer proxy
        // (el del timbrado) AppSettings queda vacío; se carga antes, como en el programa donde la configuración sí está
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.SifeiCancelacionCfdi332018Produccion.Cancelacion).TypeHandle);
        // The first call creates the tables through the maketables form and then seeds client 7
        // and its account.
        if (!tablas)
        {
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
            tablas = true;
            // las cuentas, conceptos y el banco de las polizas de cobranza vienen sembrados (schema.sql); el cliente 7 con su
            // subcuenta de clientes (1105-0000-000 -> 1105-0007-000, la que la poliza de ventas le crea a un cliente nuevo)
            Programa.Sql("insert into catalogo(cuenta,descripcion,tipo,capturable,usuario) values ('1105-0007-000','CLIENTE SIETE','Deudora','S','DEMO')");
            // Client 7 carries the RFC, fiscal regime, email and 30 days of credit that the
            // invoices, payments and mails in later tests are checked against.
            Programa.Sql("insert into clientes_admin(nocli,nombre,direccion,colonia,cp,rfc,usuario,RegFiscal,email,diascred) values (7,'CLIENTE SIETE SA DE CV','CALLE 7','CENTRO','64000','CSI010101AB1','DEMO','601','cliente7@demo.example',30)");
        }
        // Leftover answers are drained so that this test's prompts cannot consume them.
        object o; while (Programa.Respuestas.TryDequeue(out o)) { }
        foreach (var v in Application.OpenForms.OfType<cobranza>().ToArray()) { v.Close(); v.Dispose(); }   // la de una prueba anterior que no terminó
        Application.DoEvents();
        // Each test logs in again and opens cobranza through the menu; Abierto returns the
        // instance that this click opened.
        var f = Programa.Entrar();
        Programa.Menu(f, "cuentasXCobrarToolStripMenuItem");
        return Programa.Abierto<cobranza>();
    }

    // una factura timbrada del cliente 7 (una partida de 1000 + IVA), por pagar
    static int Factura(double precio1 = 1000)
    {
        // nopedido and nofactura both take the new folio.
        int n = ++folio;
        // Dates are inserted as MM/dd/yyyy, the same order the other date inserts in this file
        // use.
        string hoy = DateTime.Today.ToString("MM/dd/yyyy");
        // precio2 is the total with 16% VAT, rounded to cents: 1000 × 1.16 = 1160. pago is 0, so
        // the whole amount is due, and the row is marked as stamped with a fresh uppercase GUID as
        // its uuid.
        Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,rfc,codigo,descripcion,cantidad,precio1,precio2,iva,ivaretenido,isrretenido,isr,pago,paridad,moneda,metodopago,formapago,fechaalta,fechafactura,tipo,seriefac,uuid,timbrado,usuario,impuesto,tipofactor,c_ObjetoImp,nopoliza) values (" +
            n + "," + n + ",7,'CLIENTE SIETE SA DE CV','CSI010101AB1','78101800','FLETE',1," + precio1 + "," + Math.Round(precio1 * 1.16, 2) + ",0.16,0,0,0,0,1,'MXN','PPD','99','" + hoy + "','" + hoy + "','F','','" +
            Guid.NewGuid().ToString().ToUpper() + "','S','DEMO','002','Tasa','02',0)");
        return n;
    }

    static T C<T>(cobranza c, string nombre) => Programa.Campo<T>(c, nombre);

    static void Menu(cobranza c, string item) { C<ToolStripMenuItem>(c, item).PerformClick(); Application.DoEvents(); }
    /// <summary>
    /// Buttons are pressed through Programa.Oprime rather than PerformClick.
    /// </summary>
    static void Boton(cobranza c, string boton) => Programa.Oprime(C<Button>(c, boton));

    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // elige al cliente, lista sus facturas timbradas y selecciona la factura n (columna Seleccionar)
    static void EligeFactura(cobranza c, int n)
    {
        Menu(c, "toolStripMenuItem2");            // clientes con facturas
        // Client 7 is picked by its RFC, which is the combo's value.
        C<ComboBox>(c, "cbocli").SelectedValue = "CSI010101AB1";
        Menu(c, "facturasTimbradasToolStripMenuItem");
        var g = C<DataGridView>(c, "gridcobra");
        // First throws if the new invoice is not listed, which fails the test at this point.
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["nofactura"].Value.ToString() == n.ToString()).Index;
        // The current cell and the event arguments both point to the Seleccionar cell of that row
        // before the handler runs.
        g.CurrentCell = g.Rows[r].Cells["Seleccionar"];
        Programa.Llama(c, "gridcobra_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["Seleccionar"].Index, r));
        Application.DoEvents();
    }

    // captura el pago de lo seleccionado y lo graba (menú Grabar pago)
    static void Paga(cobranza c, string monto)
    {
        Boton(c, "button19");     // revisa el régimen del cliente y muestra los datos del pago
        // The amount, the deposit date as dd/MM/yyyy, the method, the bank account and a reference
        // built from the current folio are all typed in before saving.
        C<TextBox>(c, "monto").Text = monto;
        C<TextBox>(c, "fecdeposito").Text = DateTime.Today.ToString("dd/MM/yyyy");
        C<ComboBox>(c, "metodo").Text = "TRANSFERENCIA";
        C<ComboBox>(c, "cbobanco").SelectedValue = "0987654321";
        C<TextBox>(c, "refer").Text = "DEP-" + folio;
        // toolStripMenuItem1 saves the payment.
        Menu(c, "toolStripMenuItem1");
    }

    [Fact]
    public void AbreDesdeElMenuConSusPestanasYListaLasFacturasDelCliente()
    {
        var c = Abre();
        int n = Factura();
        // The form must have at least eight tabs; later tests use the eighth one (index 7) for
        // complement cancellation, and reach tabPage6 and tabPage7 by name.
        Assert.True(C<TabControl>(c, "tabControl1").TabPages.Count >= 8);
        Menu(c, "toolStripMenuItem2");
        var cli = C<ComboBox>(c, "cbocli");
        cli.SelectedValue = "CSI010101AB1";
        // A value missing from the combo's list would leave SelectedValue null, so this check
        // shows that client 7 is loaded.
        Assert.Equal("CSI010101AB1", cli.SelectedValue);
        Menu(c, "facturasTimbradasToolStripMenuItem");
        var g = C<DataGridView>(c, "gridcobra");
        Assert.Contains(g.Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["nofactura"].Value.ToString() == n.ToString());
        // Listing the invoices also fills the email box from the client's record.
        Assert.Equal("cliente7@demo.example", C<TextBox>(c, "email").Text);
        // About one second of message pumping before Close lets any work that the listing left
        // pending finish first.
        for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        c.Close();
    }

    [Fact]
    public void GrabarElPagoActualizaLaFacturaLosCobrosYLaPoliza()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        // Selecting the row puts its number into qfactura and adds it to gridtodas as the single
        // invoice to be paid.
        Assert.Equal(n.ToString(), C<TextBox>(c, "qfactura").Text);
        Assert.Equal(1, C<DataGridView>(c, "gridtodas").Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));
        // A payment of 1160 pays the invoice in full.
        Paga(c, "1160");
        Assert.Contains("Informacion almacenada", Mensajes());
        Assert.Equal(1160m, Convert.ToDecimal(Programa.Sql("select pago from pedidos where nofactura=" + n).Rows[0][0]));
        var cobro = Programa.Sql("select * from mov_cobros where nofactura=" + n);
        Assert.Single(cobro.Rows);
        Assert.Equal(1160m, Convert.ToDecimal(cobro.Rows[0]["cobro"]));
        Assert.Equal("TRANSFERENCIA", cobro.Rows[0]["formapago"].ToString());
        // The cobro row carries the number of the journal entry that the payment created; its
        // lines are read under user DEMO.
        string pol = cobro.Rows[0]["nopoliza"].ToString();
        var partidas = Programa.Sql("select cuenta,debe,haber from poliza_itemIII where nopoliza=" + pol + " and usuario='DEMO'");
        // The entry must debit 1160 to 1120-0001-000 and credit 1160 to client 7's subaccount,
        // which was seeded in Abre.
        Assert.Contains(partidas.Rows.Cast<DataRow>(), r => r["cuenta"].ToString() == "1120-0001-000" && Convert.ToDecimal(r["debe"]) == 1160m);
        Assert.Contains(partidas.Rows.Cast<DataRow>(), r => r["cuenta"].ToString() == "1105-0007-000" && Convert.ToDecimal(r["haber"]) == 1160m);
        c.Close();
    }

    [Fact]
    public void SinFechaDeDepositoNoGrabaElPago()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Boton(c, "button19");
        C<TextBox>(c, "monto").Text = "100";
        // Every other field is filled in, so the empty deposit date alone is what stops the save.
        C<TextBox>(c, "fecdeposito").Text = "";
        Menu(c, "toolStripMenuItem1");
        Assert.Contains("Cuidado escribir la fecha de deposito", Mensajes());
        // Nothing is written to mov_cobros when the date check fails.
        Assert.Equal(0, Programa.Sql("select * from mov_cobros where nofactura=" + n).Rows.Count);
        c.Close();
    }

    // las rutas de Windows del programa son nombres de archivo literales en Mono (con sus '\\')
    static string Directorio(cobranza c) => C<string>(c, "directorio") + "DEMO\\";

    static void Timbra(cobranza c)
    {
        // A 10×10 JPEG is written as logo2.jpg into the company folder that Directorio builds,
        // before stamping.
        new System.Drawing.Bitmap(10, 10).Save(Directorio(c) + "logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        // The payment form, the method and the currency are chosen by their values: "03", "PPD"
        // and "MXN".
        C<ComboBox>(c, "comboBox9").SelectedValue = "03";
        C<ComboBox>(c, "comboBox10").SelectedValue = "PPD";
        C<ComboBox>(c, "comboBox11").SelectedValue = "MXN";
        // toolStripMenuItem22 stamps the payment complement.
        Menu(c, "toolStripMenuItem22");
    }

    [Fact]
    public void SinTimbresNoTimbraElComplemento()
    {
        // The stamp count is set to zero before the form opens.
        Programa.Sql("update empresa set timbres=0 where usuario='DEMO'");
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Paga(c, "1160");
        Timbra(c);
        // The message about exhausted stamps is searched for by substring among all messages.
        Assert.Contains(Mensajes(), m => m.Contains("se agotaron tus timbres"));
        // pedido in mov_cobros stays empty when no complement is stamped; a stamped complement
        // stores its number there, as TimbrarElComplementoDePagoPorElPac checks.
        Assert.Equal("", Programa.Sql("select pedido from mov_cobros where nofactura=" + n).Rows[0][0].ToString());
        c.Close();
    }

    [Fact]
    public void TimbrarElComplementoDePagoPorElPac()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");   // la prueba compra sus timbres
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Paga(c, "1160");
        Timbra(c);
        // consecutivo holds the complement number; if it is empty, the assert fails and shows
        // every message, which reveals why stamping stopped.
        string comp = C<TextBox>(c, "consecutivo").Text;
        Assert.True(comp.Length > 0, string.Join("|", Mensajes()));
        // The XML name uses a capital C and a six-digit number, so complement 12 gives
        // Complemento000012.xml.
        string xml = File.ReadAllText(Directorio(c) + "Complemento" + Convert.ToInt32(comp).ToString("000000") + ".xml");
        Assert.True(xml.Contains("tfd:TimbreFiscalDigital"), string.Join("|", Mensajes()));
        // The payment 2.0 related-document node ties the complement to the invoice that was paid.
        Assert.Contains("pago20:DoctoRelacionado", xml);
        var reg = Programa.Sql("select * from complemento_cobranza_cfdi where mynumero=" + comp);
        // The stored uuid has the 36 characters of a hyphenated GUID.
        Assert.Equal(36, reg.Rows[0]["uuid"].ToString().Length);
        Assert.Equal(comp, Programa.Sql("select pedido from mov_cobros where nofactura=" + n).Rows[0][0].ToString());
        // The PDF name starts with a lowercase c, so on a case-sensitive file system it differs
        // from the XML's name by more than the extension.
        Assert.True(File.Exists(Directorio(c) + "complemento" + Convert.ToInt32(comp).ToString("000000") + ".pdf"));
        // Stamping uses one stamp, so 10 becomes 9.
        Assert.Equal(9, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        c.Close();
    }

    // un pago grabado y timbrado de una factura nueva; regresa el número de complemento
    static string PagoTimbrado(cobranza c, out int n)
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");   // la prueba compra sus timbres
        n = Factura();
        EligeFactura(c, n);
        Paga(c, "1160");
        Timbra(c);
        return C<TextBox>(c, "consecutivo").Text;
    }

    [Fact]
    public void ReimprimirElComplementoPorSuNumero()
    {
        var c = Abre();
        // PagoTimbrado leaves a stamped complement and returns its number.
        string comp = PagoTimbrado(c, out int n);
        string pdf = Directorio(c) + "complemento" + Convert.ToInt32(comp).ToString("000000") + ".pdf";
        // The PDF from stamping is deleted, so the file checked below can only come from the
        // reprint.
        File.Delete(pdf);
        Programa.Respuestas.Enqueue(comp);   // número de complemento
        Menu(c, "testToolStripMenuItem");
        // A size over 1000 bytes plus a %PDF header shows that a real PDF was written.
        Assert.True(new FileInfo(pdf).Length > 1000);
        Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
        c.Close();
    }

    [Fact]
    public void CancelarElComplementoEnElPacConSuPassword()
    {
        var c = Abre();
        string comp = PagoTimbrado(c, out int n);
        var g = C<DataGridView>(c, "gridcomplemento");
        // The cancellation item switches to the eighth tab, index 7.
        Menu(c, "cancelacionComplementoToolStripMenuItem");
        Assert.Equal(7, C<TabControl>(c, "tabControl1").SelectedIndex);
        // The complement is found by its mynumero, and its deletes cell is clicked to choose it
        // for cancellation.
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["mynumero"].Value.ToString() == comp).Index;
        g.CurrentCell = g.Rows[r].Cells["deletes"];
        Programa.Llama(c, "gridcomplemento_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["deletes"].Index, r));
        // button1 takes its password from the queued answer; this first answer is expected to
        // leave the status unchanged.
        Programa.Respuestas.Enqueue("otro");
        Boton(c, "button1");
        Assert.NotEqual("C", Programa.Sql("select status from complemento_cobranza_cfdi where mynumero=" + comp).Rows[0][0].ToString());   // otro password: no cancela
        // A second press with the accepted answer cancels the complement: the status becomes C and
        // the cancellation XML is written.
        Programa.Respuestas.Enqueue("void");
        Boton(c, "button1");
        Assert.True("C" == Programa.Sql("select status from complemento_cobranza_cfdi where mynumero=" + comp).Rows[0][0].ToString(), string.Join("|", Mensajes()));
        Assert.True(File.Exists(Directorio(c) + "CANCELCOMPL" + Convert.ToInt32(comp).ToString("000000") + ".xml"));
        // Stamping used one of the 10 stamps and cancelling used another, which leaves 8.
        Assert.Equal(8, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        c.Close();
    }

    [Fact]
    public void RegistrarUnComplementoAMano()
    {
        var c = Abre();
        int n = Factura();
        // A complement stamped elsewhere is registered by hand, with its number, invoice and UUID
        // typed in.
        C<TextBox>(c, "qfactura").Text = n.ToString();
        // The complement number is 9000 followed by the folio, so invoice 505 gives 9000505.
        C<TextBox>(c, "tcompl").Text = "9000" + n;
        C<TextBox>(c, "tfact").Text = n.ToString();
        C<TextBox>(c, "tuuid").Text = "AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE";
        Boton(c, "button10");
        var reg = Programa.Sql("select * from complemento_cobranza_cfdi where mynumero=9000" + n);
        Assert.Equal("AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE", reg.Rows[0]["uuid"].ToString());
        // After saving, lcomplesel shows the UUID that was registered.
        Assert.Equal("AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE", C<TextBox>(c, "lcomplesel").Text);
        c.Close();
    }

    [Fact]
    public void CancelarElDepositoPonePagoEnCeroYBorraLosCobros()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Paga(c, "1160");
        C<CheckBox>(c, "checkBox1").Checked = true;   // también las pagadas
        // With checkBox1 ticked, the listing includes the invoice again now that it is paid, and
        // it is selected for cancelling.
        EligeFactura(c, n);
        // The queued answer is what the cancel prompt asks for.
        Programa.Respuestas.Enqueue("void");
        Menu(c, "cancelarDepositoToolStripMenuItem1");
        // Cancelling the deposit sets pago back to 0, deletes the invoice's cobros and logs "depo
        // 0:Fac-" followed by the invoice number.
        Assert.Equal(0m, Convert.ToDecimal(Programa.Sql("select pago from pedidos where nofactura=" + n).Rows[0][0]));
        Assert.Equal(0, Programa.Sql("select * from mov_cobros where nofactura=" + n).Rows.Count);
        Assert.Contains(Programa.Sql("select operacion from LogFile").Rows.Cast<DataRow>(), x => x[0].ToString() == "depo 0:Fac-" + n);
        c.Close();
    }

    [Fact]
    public void CancelarYBorrarLaFacturaSoloEnElPrograma()
    {
        var c = Abre();
        // Two invoices are needed: n is cancelled and m is erased, so each menu item acts on its
        // own invoice.
        int n = Factura(), m = Factura();
        C<TextBox>(c, "qfactura").Text = n.ToString();
        // "Cancel" answers the prompt; the invoice stays in pedidos, with tipo set to C.
        Programa.Respuestas.Enqueue("Cancel");
        Menu(c, "cancelarFacturaToolStripMenuItem1");
        Assert.Equal("C", Programa.Sql("select tipo from pedidos where nofactura=" + n).Rows[0][0].ToString());
        C<TextBox>(c, "qfactura").Text = m.ToString();
        C<TextBox>(c, "lseriefac").Text = "";
        // A wrong answer leaves the invoice in place; only "Erase" deletes the row.
        Programa.Respuestas.Enqueue("otro");
        Menu(c, "borrarFacturaToolStripMenuItem");
        Assert.Equal(1, Programa.Sql("select * from pedidos where nofactura=" + m).Rows.Count);
        Programa.Respuestas.Enqueue("Erase");
        Menu(c, "borrarFacturaToolStripMenuItem");
        Assert.Equal(0, Programa.Sql("select * from pedidos where nofactura=" + m).Rows.Count);
        // el comentario de la factura
        C<TextBox>(c, "qfactura").Text = n.ToString();
        // The comment item loads invoice n; once the queued Yes confirms button2, the text of
        // qcomenta is stored in pedidos.concatena.
        Menu(c, "modificarComentarioFacturaToolStripMenuItem");
        C<TextBox>(c, "qcomenta").Text = "ENTREGA PARCIAL";
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Boton(c, "button2");
        Assert.Equal("ENTREGA PARCIAL", Programa.Sql("select concatena from pedidos where nofactura=" + n).Rows[0][0].ToString());
        c.Close();
    }

    [Fact]
    public void CarteraTreintaSesentaNoventa()
    {
        var c = Abre();
        int n = Factura();
        // The invoice date is moved 45 days back, so the invoice lands in the 60 columns: a60
        // holds the 45 days, m60 holds the amount and a30 stays at zero.
        Programa.Sql("update pedidos set fechafactura='" + DateTime.Today.AddDays(-45).ToString("MM/dd/yyyy") + "' where nofactura=" + n);
        // "SI" confirms button11, which builds the cobranza_matriz rows.
        Programa.Respuestas.Enqueue("SI");
        Boton(c, "button11");
        var m = Programa.Sql("select * from cobranza_matriz where nofactura=" + n);
        Assert.Equal(45, Convert.ToInt32(m.Rows[0]["a60"]));
        // An unpaid invoice ages with its full 1160.
        Assert.Equal(1160m, Convert.ToDecimal(m.Rows[0]["m60"]));
        Assert.Equal(0, Convert.ToInt32(m.Rows[0]["a30"]));
        // una factura con abono entra a la cartera por su saldo
        int abonada = Factura();
        // With 500 paid, the balance is 1160 − 500 = 660, which is what m60 must hold.
        Programa.Sql("update pedidos set pago=500,fechafactura='" + DateTime.Today.AddDays(-45).ToString("MM/dd/yyyy") + "' where nofactura=" + abonada);
        Programa.Respuestas.Enqueue("SI");
        Boton(c, "button11");
        Assert.Equal(660m, Convert.ToDecimal(Programa.Sql("select m60 from cobranza_matriz where nofactura=" + abonada).Rows[0][0]));
        // button12 lists the aging in gridcal, with the invoice number in column 1.
        Boton(c, "button12");
        Assert.Contains(C<DataGridView>(c, "gridcal").Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells[1].Value.ToString() == n.ToString());
        // la cartera a Excel (el sustituto de Excel guarda un .xlsx real en el archivo que elige el usuario)
        string libro = Path.Combine(Programa.Datos, "cartera" + n + ".xls");
        // The export writes to whatever file the save dialog returns.
        Programa.EligeArchivo(libro);
        Boton(c, "button13");
        // Although the file is named .xls, it must start with "PK", the signature of a zip file
        // such as an .xlsx.
        Assert.Equal("PK", File.ReadAllText(libro).Substring(0, 2));
        c.Close();
    }

    [Fact]
    public void EstadoDeCuentaYCartasDeCobranzaEnPdf()
    {
        var c = Abre();
        int n = Factura();
        // This adds a partial-payment plan for the invoice: amount 1160, part 1 of 2, with 580
        // paid.
        Programa.Sql("insert into parcialidad(nofactura,usuario,nick,monto,fecha,cuantos,de,pago) values (" + n + ",'DEMO','admin',1160,'" + DateTime.Today.ToString("MM/dd/yyyy") + "',1,2,580)");
        // The statement and the letters use logo2.jpg and footer.jpg from the company folder, so
        // both images are written first.
        new System.Drawing.Bitmap(10, 10).Save(Directorio(c) + "logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        new System.Drawing.Bitmap(10, 10).Save(Directorio(c) + "footer.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        Menu(c, "toolStripMenuItem2");
        C<ComboBox>(c, "cbocli").SelectedValue = "CSI010101AB1";
        Menu(c, "statementToolStripMenuItem");
        // The statement file is named after the client's RFC.
        string st = Directorio(c) + "Statement_CSI010101AB1.pdf";
        Assert.StartsWith("%PDF", File.ReadAllText(st).Substring(0, 4));
        // las facturas abiertas del cliente, cada una con su saldo, y el total
        string texto = Programa.TextoPdf(st);
        // In PDF text, literal strings sit inside parentheses, so "(n)" is the invoice number
        // printed as a cell, and the balance is printed with a thousands separator and cents.
        Assert.Contains("(" + n + ")", texto);
        Assert.Contains("(1,160.00)", texto);
        Assert.Contains("(Total)", texto);
        Menu(c, "cobranzaPDFCartaToolStripMenuItem");
        // The letter's file name is cxc, then the six-digit invoice number, then "-1".
        string carta = Directorio(c) + "cxc" + n.ToString("000000") + "-1.pdf";
        Assert.True(new FileInfo(carta).Length > 1000);
        Assert.StartsWith("%PDF", File.ReadAllText(carta).Substring(0, 4));
        c.Close();
    }

    [Fact]
    public void ReporteCsvDeLaCobranzaDelCliente()
    {
        var c = Abre();
        int n = Factura();
        Menu(c, "toolStripMenuItem2");
        C<ComboBox>(c, "cbocli").SelectedValue = "CSI010101AB1";
        Menu(c, "cSVToolStripMenuItem");
        // The CSV is written to a fixed Windows-style path, which on this host is a single file
        // name containing backslashes; its fields are separated by "|".
        string csv = File.ReadAllText("c:\\galbelix\\cobranza.csv");
        Assert.True(csv.Contains("|" + n + "|"), csv);
        c.Close();
    }

    [Fact]
    public void ComprobanteDePagoSubeYBajaPorFtpByteAByte()
    {
        var c = Abre();
        int n = Factura();
        // pwd_ftp is emptied and given one row for the local host, so the upload has exactly one
        // server to use.
        Programa.Sql("delete from pwd_ftp");
        Programa.Sql("insert into pwd_ftp(servidor,elpwd) values ('127.0.0.1','x')");
        string origen = Path.Combine(Programa.Datos, "comprobante" + n + ".pdf");
        var bytes = Enumerable.Range(0, 4096).Select(i => (byte)(i * 7 % 256)).ToArray();   // binario: no es texto
        File.WriteAllBytes(origen, bytes);
        C<TextBox>(c, "qfactura").Text = n.ToString();
        Boton(c, "button24");                  // muestra los comprobantes de pago
        Programa.EligeArchivo(origen);                  // el archivo que elige el usuario
        // button28 uploads the chosen file and records it in archivos as a Comprobante for the
        // invoice.
        Boton(c, "button28");
        Application.DoEvents();
        Assert.True(1 == Programa.Sql("select * from archivos where tipo_doc='Comprobante' and id_factura=" + n).Rows.Count, string.Join("|", Mensajes()));
        // The uploaded copy under Programa.Datos/ftp must match byte for byte, so any line-ending
        // or text conversion during transfer would fail here.
        Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(Programa.Datos, "ftp", "portal.example", "wwwroot", "docs", "Comprobantes", n.ToString(), "comprobante" + n + ".pdf")));
        Boton(c, "button24");
        // button29 downloads the file back to a fixed Windows-style path, where it is again
        // compared byte for byte.
        Boton(c, "button29");
        Assert.Equal(bytes, File.ReadAllBytes("c:\\galbelix\\facturas\\Comprobante\\" + n + "\\comprobante" + n + ".pdf"));
        // las fechas en que se subió y se autorizó
        Boton(c, "button24");
        C<TextBox>(c, "fechaup").Text = "05/03/2026";
        // button26 saves the upload date and button27 the authorization date; the asserted
        // DateTimes show that the typed text is read as day/month.
        Boton(c, "button26");
        Boton(c, "button24");
        C<TextBox>(c, "fecha_autoriza").Text = "06/03/2026";
        Boton(c, "button27");
        var p = Programa.Sql("select fecha_upload,fecha_autorizada from pedidos where nofactura=" + n);
        Assert.Equal(new DateTime(2026, 3, 5), Convert.ToDateTime(p.Rows[0][0]));
        Assert.Equal(new DateTime(2026, 3, 6), Convert.ToDateTime(p.Rows[0][1]));
        c.Close();
    }

    [Fact]
    public void DireccionesDeCartaPorte()
    {
        var c = Abre();
        // dtcp is the form's in-memory table of origin and destination rows, filled here by hand.
        var dtcp = C<DataTable>(c, "dtcp");
        dtcp.Clear();
        var r = dtcp.NewRow();
        // Every column gets its own name in upper case, so each saved field can be traced back to
        // its source column; for example, dirorigen holds "DIRORIGEN".
        foreach (DataColumn col in dtcp.Columns) r[col] = col.ColumnName.ToUpper();
        // kmorigen 15 must come back as distrec, and the apostrophe in the street name must
        // survive being saved through SQL.
        r["factura"] = "777"; r["kmorigen"] = "15"; r["calleorigen"] = "CALLE O'DONOJU";
        dtcp.Rows.Add(r);
        // button20 saves the row into OyDCartaPorte.
        Boton(c, "button20");
        var o = Programa.Sql("select * from OyDCartaPorte where factura='777'");
        Assert.Equal("DIRORIGEN", o.Rows[0]["dirorigen"].ToString());
        // The answer to button21's prompt is the saved row's id minus one.
        Programa.Respuestas.Enqueue((Convert.ToInt32(o.Rows[0]["id"]) - 1).ToString());
        Boton(c, "button21");
        // There must be exactly one route row, with the origin name, a distance of 15, the street
        // with its apostrophe intact and the destination name taken from its column.
        var ruta = Programa.Sql("select * from dirc_origen_destino where o_name='DIRORIGEN' and distrec=15");
        Assert.Equal(1, ruta.Rows.Count);
        Assert.Equal("CALLE O'DONOJU", ruta.Rows[0]["o_dir"].ToString());
        Assert.Equal("DIRDESTINO", ruta.Rows[0]["d_name"].ToString());
        c.Close();
    }

    [Fact]
    public void CopiarFacturasDelSegundoServidor()
    {
        var c = Abre();
        // The second argument sends this insert to the other database; the invoice belongs to a
        // different user.
        Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,fechafactura,iva,pago,usuario,precio2,fechaalta,margen,qserie,serie,minimo,maximo,descripcion) values (88001, 88001, 9, 'CLIENTE DEMO REMOTO', '01/15/2026', 0.16, 0, 'cliente_demo', 580, '01/15/2026', 0, 'A', '0', 0, 0, 'FLETE REMOTO')", "<database>");
        string antes = milibreria.Usuario;
        milibreria.Usuario = "usuario_admin";   // sólo ese usuario copia
        // The finally block restores the previous user even if the button throws, so later tests
        // still run as that user.
        try { Boton(c, "button9"); }
        finally { milibreria.Usuario = antes; }
        var p = Programa.Sql("select * from pedidos where nofactura=88001");
        // The copy keeps the remote client name and its owner.
        Assert.True(p.Rows.Count == 1, string.Join("|", Mensajes()));
        Assert.Equal("CLIENTE DEMO REMOTO", p.Rows[0]["nombrecliente"].ToString());
        Assert.Equal("cliente_demo", p.Rows[0]["usuario"].ToString());
        c.Close();
    }

    [Fact]
    public void DescargarElXmlDelComplementoPorSuUuidYEnviarloPorCorreo()
    {
        var c = Abre();
        string comp = PagoTimbrado(c, out int n);
        string xml = Directorio(c) + "Complemento" + Convert.ToInt32(comp).ToString("000000") + ".xml";
        string uuid = Programa.Sql("select uuid from complemento_cobranza_cfdi where mynumero=" + comp).Rows[0][0].ToString();
        // The stamped XML is deleted, so the file checked below can only come from the download.
        File.Delete(xml);
        // label19 and lcomplemento carry the UUID and the complement number that button18 works
        // on.
        C<Label>(c, "label19").Text = uuid;
        C<TextBox>(c, "lcomplemento").Text = comp;
        // el timbrado deja la validación del código (sin errores de cadena); en el anfitrión de pruebas la cadena del certificado de
        // prueba del sustituto (sat.sifei.com.mx) no se valida como en un programa Mono aparte: la prueba la quita
        System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
        // button18 fetches the XML again, and the new file must contain the complement's UUID.
        Boton(c, "button18");
        Assert.Contains(uuid, File.ReadAllText(xml));
        // el correo del complemento (PDF y XML) al email del cliente, por el SMTP de la empresa
        Programa.Sql("update empresa set Myhost='127.0.0.1', compraivafavor='25' where usuario='DEMO'");
        // The mail files already present are counted, so only the new ones are checked.
        int antes = Directory.GetFiles(Path.Combine(Programa.Datos, "correo")).Length;
        // otroemail is called directly by its name.
        Programa.Llama(c, "otroemail");
        Assert.Contains("email enviado a cliente7@demo.example", Mensajes());
        var nuevos = Directory.GetFiles(Path.Combine(Programa.Datos, "correo")).OrderBy(File.GetLastWriteTime).Skip(antes).ToArray();
        // At least one new mail must be addressed to client 7 and mention the complement's XML
        // file.
        Assert.Contains(nuevos, f => File.ReadAllText(f).Contains("cliente7@demo.example") && File.ReadAllText(f).Contains("Complemento" + Convert.ToInt32(comp).ToString("000000") + ".xml"));
        c.Close();
    }

    // el anticipo del cliente (lo registra una forma fuera de esta parte: tabla anticipos, por RFC como los de proveedores) se
    // escoge en la pestaña Anticipos y button22 lo aplica a la factura escogida, con las cuentas sembradas
    [Fact]
    public void AplicarUnAnticipoALaFactura()
    {
        var c = Abre();
        int n = Factura();
        // This inserts an unapplied advance of 580 for client 7's RFC, on the same bank account
        // that Paga selects.
        Programa.Sql("insert into anticipos(proveedor,fecha,monto,montoaplicado,aplicado,banco,cuenta,usuario) values ('CSI010101AB1','" + DateTime.Today.ToString("MM/dd/yyyy") + "',580,0,'N','BANORTE','0987654321','DEMO')");
        // max(id) takes the newest advance, the one just inserted.
        string id = Programa.Sql("select max(id) from anticipos").Rows[0][0].ToString();
        EligeFactura(c, n);
        var tab = C<TabControl>(c, "tabControl1");
        tab.SelectedTab = tab.TabPages["tabPage7"];   // pestaña Anticipos
        Application.DoEvents();
        // Switching to the Anticipos tab copies the selected invoice number into factant.
        Assert.Equal(n.ToString(), C<TextBox>(c, "factant").Text);
        var g = C<DataGridView>(c, "gridanticipos");
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["id"].Value.ToString() == id).Index;
        g.CurrentCell = g.Rows[r].Cells["Adicionar"];
        // Clicking Adicionar loads the advance's id, bank account and VAT part; 580 / 1.16 = 500
        // as the base, which leaves 80 of VAT.
        Programa.Llama(c, "gridanticipos_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["Adicionar"].Index, r));
        Assert.Equal(id, C<TextBox>(c, "IDAnt").Text);
        Assert.Equal("0987654321", C<TextBox>(c, "elbanco").Text);
        Assert.Equal("80", C<TextBox>(c, "mtoiva").Text);
        // button22 applies the advance: pago becomes 580, the advance is marked S and the cobro
        // gets formapago Anticipo.
        Boton(c, "button22");
        Assert.Equal(580m, Convert.ToDecimal(Programa.Sql("select pago from pedidos where nofactura=" + n).Rows[0][0]));
        Assert.Equal("S", Programa.Sql("select aplicado from anticipos where id=" + id).Rows[0][0].ToString());
        Assert.Equal("Anticipo", Programa.Sql("select formapago from mov_cobros where nofactura=" + n).Rows[0][0].ToString());
        // The entry for the application has four lines, including 580 debited to 2060-0001-000 and
        // 580 credited to 1105-0000-000.
        var pol = Programa.Sql("select cuenta,debe,haber from poliza_itemIII where nofactura=" + n + " and descripcion='Apl. Anticipo'");
        Assert.Contains(pol.Rows.Cast<DataRow>(), x => x["cuenta"].ToString() == "2060-0001-000" && Convert.ToDecimal(x["debe"]) == 580m);
        Assert.Contains(pol.Rows.Cast<DataRow>(), x => x["cuenta"].ToString() == "1105-0000-000" && Convert.ToDecimal(x["haber"]) == 580m);
        Assert.Equal(4, pol.Rows.Count);
        // ya aplicado no vuelve a ofrecerse
        tab.SelectedIndex = 0; tab.SelectedTab = tab.TabPages["tabPage7"];
        Application.DoEvents();
        // Once applied, the advance no longer appears in the list.
        Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["id"].Value.ToString() == id);
        c.Close();
    }

    [Fact]
    public void PedidosDelClientePorFechasYSuPdf()
    {
        var c = Abre();
        int n = Factura();
        Programa.Sql("update pedidos set tipo='P' where nofactura=" + n);   // pendiente de facturar
        // The customer is picked here by number 7, whereas cbocli uses the RFC.
        C<ComboBox>(c, "combocliente").SelectedValue = 7;
        // "Pendiente" lists the orders that have tipo P.
        C<ComboBox>(c, "comboBox1").Text = "Pendiente";
        Boton(c, "button8");
        // Column 3 of gridpedido holds the invoice number.
        Assert.Contains(C<DataGridView>(c, "gridpedido").Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells[3].Value.ToString() == n.ToString());
        Boton(c, "button5");
        // button5 writes cobranza.pdf into the company folder.
        string pdf = C<string>(c, "directorio") + "DEMO\\cobranza.pdf";
        Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
        c.Close();
    }

    // un CFDI 4.0 timbrado (1000 + IVA) del cliente 7
    static string XmlFactura(int n, string tipo = "I")
    {
        // The CFDI 4.0 file is written under Programa.Datos as F followed by the number, with a
        // new UUID on each call.
        string xml = Path.Combine(Programa.Datos, "F" + n + ".xml");
        // The invoice has series A, folio n, a subtotal of 1000, one 16% VAT transfer of 160 and a
        // total of 1160. tipo goes into TipoDeComprobante: "I" by default, and "E" for the
        // credit-note test.
        File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" Version=\"4.0\" Serie=\"A\" Folio=\"" + n + "\" Fecha=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "T10:00:00\" FormaPago=\"03\" SubTotal=\"1000.00\" Moneda=\"MXN\" Total=\"1160.00\" TipoDeComprobante=\"" + tipo + "\" MetodoPago=\"PUE\" LugarExpedicion=\"64000\" Exportacion=\"01\">" +
            "<cfdi:Emisor Rfc=\"EDE010101AB1\" Nombre=\"EMPRESA DEMO SA DE CV\" RegimenFiscal=\"601\"/>" +
            "<cfdi:Receptor Rfc=\"CSI010101AB1\" Nombre=\"CLIENTE SIETE SA DE CV\" DomicilioFiscalReceptor=\"64000\" RegimenFiscalReceptor=\"601\" UsoCFDI=\"G03\"/>" +
            "<cfdi:Conceptos><cfdi:Concepto ClaveProdServ=\"78101800\" Cantidad=\"1\" ClaveUnidad=\"E48\" Unidad=\"SERVICIO\" Descripcion=\"FLETE\" ValorUnitario=\"1000.00\" Importe=\"1000.00\" ObjetoImp=\"02\">" +
            "<cfdi:Impuestos><cfdi:Traslados><cfdi:Traslado Base=\"1000.00\" Impuesto=\"002\" TipoFactor=\"Tasa\" TasaOCuota=\"0.160000\" Importe=\"160.00\"/></cfdi:Traslados></cfdi:Impuestos></cfdi:Concepto></cfdi:Conceptos>" +
            "<cfdi:Impuestos TotalImpuestosTrasladados=\"160.00\"><cfdi:Traslados><cfdi:Traslado Base=\"1000.00\" Impuesto=\"002\" TipoFactor=\"Tasa\" TasaOCuota=\"0.160000\" Importe=\"160.00\"/></cfdi:Traslados></cfdi:Impuestos>" +
            "<cfdi:Complemento><tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"" + Guid.NewGuid().ToString().ToUpper() + "\" FechaTimbrado=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "T10:00:05\" RfcProvCertif=\"PST010101AA1\" SelloCFD=\"x\" NoCertificadoSAT=\"1\" SelloSAT=\"x\"/></cfdi:Complemento></cfdi:Comprobante>");
        return xml;
    }

    [Fact]
    public void PolizaDeVentasDesdeLosXmlDeLasFacturasCuadraYSeGraba()
    {
        var c = Abre();
        // The number comes from folio, but no pedidos row is inserted; reading the XML is what
        // registers the invoice, as the check on seriefac below shows.
        int n = ++folio;
        string xml = XmlFactura(n);
        C<ComboBox>(c, "cbopartidas").Text = "No";
        C<CheckBox>(c, "checkBox4").Checked = true;   // con el cargo al cliente
        // The alta item reads whichever XML the file dialog returns.
        Programa.EligeArchivo(xml);
        Menu(c, "altaToolStripMenuItem");
        string leido = C<TextBox>(c, "procesados").Text;
        Assert.Contains(",A,,1160,160,", leido);   // serie, venta e IVA del XML leído
        Assert.DoesNotContain("Diferencia", leido);
        Assert.Equal("1,160.00", C<TextBox>(c, "thaber").Text);   // venta e IVA al haber
        Assert.Equal("1,160.00", C<TextBox>(c, "tdebe").Text);    // el total al debe
        // el usuario asigna la cuenta del cargo (columna Descripcion) y graba la póliza
        var g = C<DataGridView>(c, "gridcompra");
        // The customer charge is the grid row whose Debe is 1160.
        var cargo = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && Convert.ToDouble(x.Cells["Debe"].Value) == 1160);
        // The charge's account is typed into its Descripcion cell, and the saved entry then
        // carries it.
        cargo.Cells["Descripcion"].Value = "1105-0000-000";
        C<TextBox>(c, "fpoliza").Text = DateTime.Today.ToString("dd/MM/yyyy");
        // The queued Yes confirms saving the entry through consultaToolStripMenuItem.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "consultaToolStripMenuItem");
        Assert.True(Mensajes().Contains("poliza almacenada ..."), string.Join("|", Mensajes()));
        // The pedidos row for n now exists, with series A taken from the XML.
        Assert.Equal("A", Programa.Sql("select seriefac from pedidos where nofactura=" + n).Rows[0][0].ToString());
        var pol = Programa.Sql("select cuenta,debe,haber from poliza_itemiii where usuario='DEMO' and nopoliza=" + C<TextBox>(c, "newpoliza").Text);
        // The saved entry must balance: 1160 in debits and 1160 in credits, with the charge on
        // 1105-0000-000.
        Assert.Equal(1160m, pol.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["debe"])));
        Assert.Equal(1160m, pol.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["haber"])));
        Assert.Contains(pol.Rows.Cast<DataRow>(), r => r["cuenta"].ToString() == "1105-0000-000" && Convert.ToDecimal(r["debe"]) == 1160m);
        // lo leído a un archivo de texto
        Menu(c, "generarTXTDelXMLLeidoToolStripMenuItem");
        // The text export writes the same line that was read to a fixed Windows-style path.
        Assert.Contains(",A,,1160,160,", File.ReadAllText("c:\\galbelix\\procesados.csv"));
        c.Close();
    }

    [Fact]
    public void XmlDeFacturasYaRegistradasSeListanYSeCancelanEnElPrograma()
    {
        var c = Abre();
        int n = Factura();
        // Setting series A makes the registered invoice match the XML's Serie A and Folio n.
        Programa.Sql("update pedidos set seriefac='A' where nofactura=" + n);
        Programa.EligeArchivo(XmlFactura(n));
        Menu(c, "altaToolStripMenuItem");
        // Reading the XML of an invoice that is already registered reports cancellations and lists
        // the invoice in gridcancelados.
        Assert.Contains("Existen cancelaciones!!", Mensajes());
        var g = C<DataGridView>(c, "gridcancelados");
        int r0 = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["factura"].Value.ToString() == n.ToString()).Index;
        g.CurrentCell = g.Rows[r0].Cells["factura"];
        // "si" answers the prompt raised by the cell click, and the invoice's tipo becomes B.
        Programa.Respuestas.Enqueue("si");
        Programa.Llama(c, "gridcancelados_CellClick", g, new DataGridViewCellEventArgs(0, r0));
        Assert.Equal("B", Programa.Sql("select tipo from pedidos where nofactura=" + n).Rows[0][0].ToString());
        c.Close();
    }

    [Fact]
    public void LecturaDeXmlCanceladasLosMuestraEnVerCanceladas()
    {
        var c = Abre();
        int n = Factura();
        Programa.Sql("update pedidos set seriefac='A' where nofactura=" + n);
        var tab = C<TabControl>(c, "tabControl1");
        tab.SelectedTab = tab.TabPages["tabPage6"];   // pestaña Poliza de ventas
        Programa.EligeArchivo(XmlFactura(n));
        // The XML is read from the Poliza de ventas tab, and showing the canceled invoices then
        // makes groupBox6 visible with this invoice marked Activa.
        Menu(c, "lecturaXMLCanceladasToolStripMenuItem");
        Menu(c, "verCanceladasToolStripMenuItem");
        Assert.True(C<GroupBox>(c, "groupBox6").Visible);
        Assert.Contains(C<DataGridView>(c, "gridcancelados").Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["factura"].Value.ToString() == n.ToString() && x.Cells["Estado"].Value.ToString() == "Activa");
        // mas de 500 xml a la vez (en la carpeta del dialogo, la del xml anterior): el aviso, y la forma vuelve a quedar habilitada
        var muchos = Enumerable.Range(1, 501).Select(i => "X" + i + ".xml").ToArray();
        foreach (var x in muchos) File.WriteAllText(Path.Combine(Programa.Datos, x), "");
        // The names are passed quoted and space-separated, as the dialog's selection.
        Programa.EligeArchivo(string.Join(" ", muchos.Select(x => "\"" + x + "\"")));
        Menu(c, "lecturaXMLCanceladasToolStripMenuItem");
        // The files are removed before the asserts run, so a failing assert leaves none of them
        // behind.
        foreach (var x in muchos) File.Delete(Path.Combine(Programa.Datos, x));
        Assert.Contains("Cuidado no se puede leer mas de 500 xml a la vez, debes de leer maximo 499.", Mensajes());
        // The form must be enabled again after the limit message.
        Assert.True(c.Enabled);
        c.Close();
    }

    [Fact]
    public void NotaDeCreditoDelClienteSeLeeDeSuXml()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        // The credit note takes its own folio and an XML of type E.
        int nc = ++folio;
        string xml = XmlFactura(nc, "E");
        Programa.EligeArchivo(xml);
        Menu(c, "notaCreditoToolStripMenuItem1");
        // Reading the note fills the reference with "NC=" and the note number, sets its
        // 36-character UUID and takes the amount of 1160 from Total.
        Assert.Equal("NC=" + nc, C<TextBox>(c, "refer").Text);
        Assert.Equal(36, C<TextBox>(c, "uuid").Text.Length);
        Assert.Equal("1160", C<TextBox>(c, "elmonto").Text);
        // el pago con la nota: pide su cuenta (esventas NOTA CREDITO) y la carga en la poliza
        Boton(c, "button19");
        C<TextBox>(c, "monto").Text = "1160";
        C<TextBox>(c, "fecdeposito").Text = DateTime.Today.ToString("dd/MM/yyyy");
        C<ComboBox>(c, "cbobanco").SelectedValue = "0987654321";
        // The "NOTA CREDITO" method needs an account, chosen in comboBox8; its Leave handler is
        // called directly because no focus moves.
        C<ComboBox>(c, "metodo").Text = "NOTA CREDITO";
        C<ComboBox>(c, "comboBox8").SelectedValue = "4103-0001-000";
        Programa.Llama(c, "comboBox8_Leave", null, EventArgs.Empty);
        Menu(c, "toolStripMenuItem1");
        Assert.True(Programa.Sql("select * from mov_cobros where nofactura=" + n).Rows.Count == 1, string.Join("|", Mensajes()));
        // The chosen account gets exactly one line in the payment's journal entry.
        Assert.Equal(1, Programa.Sql("select * from poliza_itemIII where cuenta='4103-0001-000' and nofactura=" + n).Rows.Count);
        c.Close();
    }

    [Fact]
    public void CobranzaDelClienteEnCsvYLoPorCobrarEnExcel()
    {
        var c = Abre();
        int n = Factura();
        // The invoice gets 500 paid and a matching cobro row dated today.
        Programa.Sql("update pedidos set pago=500 where nofactura=" + n);
        Programa.Sql("insert into mov_cobros(nofactura,fecha,cobro,formapago,referencia,nopoliza,usuario,serie) values (" + n + ",'" + DateTime.Today.ToString("MM/dd/yyyy") + "',500,'TRANSFERENCIA','DEP-" + n + "',0,'DEMO','')");
        Menu(c, "toolStripMenuItem2");
        C<ComboBox>(c, "cbocli").SelectedValue = "CSI010101AB1";
        // A range from yesterday to tomorrow takes in today's cobro.
        C<TextBox>(c, "findini").Text = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy");
        C<TextBox>(c, "findfin").Text = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
        Menu(c, "reporteCobranzaPorClienteToolStripMenuItem");
        // This report is written to the same fixed path as the pipe-separated CSV, but separates
        // its fields with commas.
        string csv = File.ReadAllText("c:\\galbelix\\cobranza.csv");
        Assert.Contains(",CLIENTE SIETE SA DE CV," + n + ",", csv);
        Assert.Contains(",TRANSFERENCIA,DEP-" + n, csv);   // su cobro
        // la fecha lleva comas: va entre comillas y el renglon de la factura conserva sus 14 columnas
        string linea = csv.Split('\n').First(l => l.Contains(",CLIENTE SIETE SA DE CV," + n + ","));
        // Commas are counted only outside double quotes, and 14 columns need 13 separators.
        int comas = 0;
        bool entreComillas = false;
        foreach (char ch in linea) { if (ch == '"') entreComillas = !entreComillas; else if (ch == ',' && !entreComillas) comas++; }
        Assert.Equal(13, comas);
        // lo por cobrar queda abierto en Excel: el sustituto lo guarda como LibroN.xlsx junto al programa
        var antes = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx");
        Menu(c, "porCobrarToolStripMenuItem");
        // About three seconds of message pumping let the workbook be written before the folder is
        // read.
        for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        // Single fails unless exactly one new Libro*.xlsx file has appeared next to the program.
        string libro = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx").Except(antes).Single();
        using (var z = Ionic.Zip.ZipFile.Read(libro))
        using (var m = new MemoryStream())
        {
            // The text cells of an xlsx are kept in xl/sharedStrings.xml inside its zip, so the
            // client's name must appear there.
            z["xl/sharedStrings.xml"].Extract(m);
            Assert.Contains("CLIENTE SIETE SA DE CV", System.Text.Encoding.UTF8.GetString(m.ToArray()));
        }
        c.Close();
    }

    [Fact]
    public void AyudaYSalir()
    {
        var c = Abre();
        Menu(c, "ayudaToolStripMenuItem");
        // The help item sets the help string that helpProvider1 gives for textBox1.
        Assert.Equal("Enter your Name", C<HelpProvider>(c, "helpProvider1").GetHelpString(C<TextBox>(c, "textBox1")));
        Menu(c, "salirToolStripMenuItem");
        // The exit item must close and dispose of the form.
        Assert.True(c.IsDisposed);
    }

    [Fact]
    public void DescargaMasivaDeEvidenciasYFacturasPorFtp()
    {
        var c = Abre();
        int n = ++folio;
        string hoy = DateTime.Today.ToString("MM/dd/yyyy");
        // un cliente propio con una sola factura, su evidencia y el zip de la factura en el servidor FTP
        Programa.Sql("insert into clientes_admin(nocli,nombre,rfc,usuario,email) values (8,'CLIENTE OCHO','COC010101AB8','DEMO','c8@demo.example')");
        // This is an invoice for client 8 of 100 plus VAT, 116 in total.
        Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,rfc,codigo,descripcion,cantidad,precio1,precio2,iva,pago,paridad,moneda,metodopago,formapago,fechaalta,fechafactura,tipo,seriefac,uuid,timbrado,usuario,nopoliza) values (" +
            n + "," + n + ",8,'CLIENTE OCHO','COC010101AB8','1','FLETE',1,100,116,0.16,0,1,'MXN','PPD','99','" + hoy + "','" + hoy + "','F','','" + Guid.NewGuid().ToString().ToUpper() + "','S','DEMO',0)");
        // The evidence row links the file name to its VIN folder and to the invoice.
        Programa.Sql("insert into archivos(vinnumber,tipo_doc,name_file,nick,id_factura) values ('VIN" + n + "','Evidencia','evi" + n + ".jpg','admin'," + n + ")");
        var bytes = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7 % 256)).ToArray();   // binario: no es texto
        // The FTP tree under Programa.Datos holds the evidence in its VIN folder and the invoice
        // zip under facturas.
        string ftp = Path.Combine(Programa.Datos, "ftp", "evsarel.net", "wwwroot", "lema");
        Directory.CreateDirectory(Path.Combine(ftp, "VIN" + n, "evidencia"));
        Directory.CreateDirectory(Path.Combine(ftp, "facturas"));
        File.WriteAllBytes(Path.Combine(ftp, "VIN" + n, "evidencia", "evi" + n + ".jpg"), bytes);
        // The zip's name is the company series followed by the six-digit invoice number.
        string zip = milibreria.SerieEmpresa + n.ToString("000000") + ".zip";
        File.WriteAllBytes(Path.Combine(ftp, "facturas", zip), bytes);
        Menu(c, "toolStripMenuItem2");
        C<ComboBox>(c, "cbocli").SelectedValue = "COC010101AB8";
        Menu(c, "facturasTimbradasToolStripMenuItem");
        milibreria.upxml = "SI";   // la empresa guarda sus archivos en el servidor
        // el abridor de documentos anota el nombre que recibe (el programa abre c:\Galbelix\\<factura>\<evidencia>)
        string abiertos = Path.Combine(Programa.Datos, "abiertos" + n), anota = abiertos + ".sh";
        // The shell script appends its first argument to the abiertos file, so the test sees every
        // path handed to the opener.
        File.WriteAllText(anota, "#!/bin/sh\necho \"$1\" >> " + abiertos + "\n");
        // chmod makes the script executable, and WaitForExit makes sure that is done before the
        // download starts.
        System.Diagnostics.Process.Start("chmod", "+x " + anota).WaitForExit();
        // ABRIDOR names the program that the existing comment above calls the document opener.
        Environment.SetEnvironmentVariable("ABRIDOR", anota);
        try
        {
            Programa.Respuestas.Enqueue("SI");   // descarga las evidencias
            Programa.Respuestas.Enqueue("SI");   // y las facturas
            Menu(c, "descargarFacturasPorFechaYClienteToolStripMenuItem");
            // A file counts as downloaded only once it exists with all 3000 bytes.
            Func<string, bool> bajado = f => File.Exists(f) && new FileInfo(f).Length == bytes.Length;
            // The loop polls up to 60 times at 100 ms each, about six seconds, until both files
            // are down and the opener has logged the evidence file.
            for (int i = 0; i < 60 && !(bajado("c:\\Galbelix\\" + n + "\\evi" + n + ".jpg") && bajado("c:\\Galbelix\\facturas\\DEMO\\" + zip) && File.Exists(abiertos) && File.ReadAllText(abiertos).Contains("/evi" + n + ".jpg")); i++)
            { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        }
        finally { milibreria.upxml = ""; Environment.SetEnvironmentVariable("ABRIDOR", "/bin/true"); }
        Assert.Equal(bytes, File.ReadAllBytes("c:\\Galbelix\\" + n + "\\evi" + n + ".jpg"));
        Assert.Equal(bytes, File.ReadAllBytes("c:\\Galbelix\\facturas\\DEMO\\" + zip));
        // recibe la evidencia bajada (y el zip de la factura), con un nombre sin "\" que xdg-open no cambia
        string abierto = File.ReadAllLines(abiertos).Single(x => x.EndsWith("/evi" + n + ".jpg"));
        // The opened path contains no backslash, unlike the Windows-style path the file was saved
        // under.
        Assert.DoesNotContain("\\", abierto);
        // The file at that path holds exactly the bytes that were downloaded.
        Assert.Equal(bytes, File.ReadAllBytes(abierto));
        c.Close();
    }
}
