// Pruebas de pedido (pedidos y facturas con Carta Porte), abierta desde el menú pedidos de Form1 (permiso fcxc), como la abre
// el programa: buscar y cargar un pedido, factura nueva, totales de la partida, CFDI 4.0, timbrado y el PDF de la Carta Porte.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Tests the pedido form, opened from Form1's menu. It covers searching a customer's orders,
/// loading one, a new invoice, line totals, generating the CFDI 4.0 XML, stamping, and the Carta
/// Porte PDF. Pedido seeds a customer, an item and a one-line order of 2 × 100 with 16% VAT, all
/// keyed by a number drawn from cuenta. Carga runs the search, the row click and the load button.
/// Factura also fills the payment combos and runs the CFDI 4.0 menu. Results are read from form
/// text, tables, and files under the form's directorio field. Abre first closes any pedido form
/// left open.
/// </summary>
public class PedidoTests
{
    /// <summary>
    /// Gives each seed its own number n = 100 + ++cuenta, so the first call uses 101. The same n
    /// serves as nocli, numid, nopedido and the item code suffix.
    /// </summary>
    static int cuenta;

    static pedido Abre()
    {
        foreach (var viejo in Application.OpenForms.OfType<pedido>().ToArray()) viejo.Close();   // la deja abierta una prueba fallida
        var f = Programa.Entrar();
        Programa.Menu(f, "pedidosToolStripMenuItem");
        return Programa.Abierto<pedido>();
    }

    static T C<T>(pedido p, string nombre) => Programa.Campo<T>(p, nombre);
    /// <summary>
    /// Reads Text through Control, so one helper serves text boxes, labels and combo boxes alike.
    /// </summary>
    static string Tx(pedido p, string nombre) => C<Control>(p, nombre).Text;
    static void Menu(pedido p, string item) { C<ToolStripMenuItem>(p, item).PerformClick(); Application.DoEvents(); }
    static void Boton(pedido p, string boton) { C<Button>(p, boton).PerformClick(); Application.DoEvents(); }
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un cliente, un articulo con sus claves del SAT y un pedido de 2 x 100 con IVA 16%; devuelve (nombre del cliente, nopedido)
    static Tuple<string, int> Pedido(double iva4 = 0, string shipment = "", string objetoimp = "02")
    {
        int n = 100 + ++cuenta;
        string cliente = "CLIENTE PEDIDO " + n;
        Programa.Sql("insert into clientes_admin (nocli,tipo,nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,RegFiscal,email,diascred,numid) values (" + n +
            ",'C','" + cliente + "','CALLE 5','CENTRO','MONTERREY','NUEVO LEON','64000','XAXX010101000','DEMO','616','cliente@demo.example',15,'" + n + "')");
        Programa.Sql("insert into articul (codigo,descripcion,unidad,marca,modelo,linea,precio1,iva,codesersat,claveunidad,impuesto,tipofactor,c_objetoimp,usuario) values " +
            "('FLETE" + n + "','FLETE MONTERREY " + n + "','SERVICIO','','','1',100,0.16,'78101800','E48','002','Tasa','" + objetoimp + "','DEMO')");
        int idart = Convert.ToInt32(Programa.Sql("select max(id) from articul").Rows[0][0]);
        // The line has cantidad 2, precio1 100, precio2 232 (2 × 100 × 1.16) and iva 0.16. codigo
        // holds the new item's id as text. iva4 is stored as given, so Pedido(8) stores 8.
        Programa.Sql("insert into pedidos (nopedido,nocliente,nombrecliente,rfc,linea,codigo,clave,descripcion,unidad,cantidad,precio1,precio2,precio3,iva,ivaretenido,isr,isrretenido," +
            "impuesto,tipofactor,moneda,paridad,metodopago,formapago,usocfdi,diascred,credito,fechaalta,fechaultmov,tipo,serie,qserie,seriefac,noserie,marca,modelo,concatena,global,iva4,descuentodiva,usuario) values (" +
            n + "," + n + ",'" + cliente + "','XAXX010101000'," + idart + ",'" + idart + "','FLETE" + n + "','FLETE MONTERREY " + n + "','SERVICIO',2,100,232,0,0.16,0,0,0,'002','Tasa','MXN',1,'PUE','01','G03',0,0," +
            "'01/12/2026','01/12/2026','P','OC-" + n + "','1','A','','" + shipment + "','','PEDIDO DE PRUEBA','No'," + iva4 + ",0,'DEMO')");
        // Item1 is the customer name that Carga looks up in comboBox1; Item2 is n, the order's
        // nopedido.
        return Tuple.Create(cliente, n);
    }

    // busca los pedidos del cliente, elige el renglón y lo carga (button10, dataGridView1, button12)
    static void Carga(pedido p, Tuple<string, int> ped)
    {
        var cb = C<ComboBox>(p, "comboBox1");
        // FindStringExact returns -1 when the name is missing; that clears the selection and does
        // not throw.
        cb.SelectedIndex = cb.FindStringExact(ped.Item1);
        Boton(p, "button10");
        var g = C<DataGridView>(p, "dataGridView1");
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => !r.IsNewRow && r.Cells["nopedido"].Value.ToString() == ped.Item2.ToString()).Cells["nopedido"];
        // The content click is raised for column 0 of the row whose nopedido matches; button12
        // then loads that order into the form.
        Programa.Llama(p, "dataGridView1_CellContentClick", g, new DataGridViewCellEventArgs(0, g.CurrentCell.RowIndex));
        Boton(p, "button12");
    }

    [Fact]
    public void BuscarLosPedidosDelCliente()
    {
        var ped = Pedido();
        var p = Abre();
        var cb = C<ComboBox>(p, "comboBox1");
        cb.SelectedIndex = cb.FindStringExact(ped.Item1);
        Boton(p, "button10");
        var g = C<DataGridView>(p, "dataGridView1");
        Assert.Equal(1, g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        Assert.True(ped.Item2.ToString() == g.Rows[0].Cells["nopedido"].Value.ToString(), g.Rows[0].Cells["nopedido"].Value + " " + g.Rows[0].Cells["nombrecliente"].Value);
        p.Close();
    }

    [Fact]
    public void CargarUnPedidoTraeSusPartidasClienteYTotales()
    {
        var ped = Pedido();
        // The order gets invoice number n + 5000. The uuidrel and ImpuestoLocales rows keyed by
        // that number are loaded with it; the local tax of 4 is 2% of 200.
        Programa.Sql("update pedidos set nofactura=" + (ped.Item2 + 5000) + " where nopedido=" + ped.Item2);
        Programa.Sql("insert into uuidrel (usuario,nofactura,uuid,tiporelacion) values ('DEMO'," + (ped.Item2 + 5000) + ",'11111111-2222-3333-4444-555555555555','04')");
        Programa.Sql("insert into ImpuestoLocales (usuario,nofactura,porcentaje,descripcion,monto) values ('DEMO'," + (ped.Item2 + 5000) + ",2,'CEDULAR',4)");
        var p = Abre();
        Carga(p, ped);
        Assert.Equal(ped.Item1, Tx(p, "cliente"));
        Assert.Equal(ped.Item2.ToString(), Tx(p, "idart"));
        Assert.Equal("cliente@demo.example", Tx(p, "toemail"));
        Assert.Equal("15", Tx(p, "tdiascred"));
        Assert.Equal("11111111-2222-3333-4444-555555555555", Tx(p, "uuidrel"));
        Assert.Equal("CEDULAR", Tx(p, "desc1"));
        Assert.Equal("Modifica", Tx(p, "modo"));
        // Loading copies the order's single line into articul_captura for user DEMO.
        Assert.Equal(1, Convert.ToInt32(Programa.Sql("select count(*) from articul_captura where usuario='DEMO' and nopedido=" + ped.Item2).Rows[0][0]));
        Assert.Equal(1, C<DataGridView>(p, "gridpedido").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        // 2 x 100 = 200, IVA 32, menos el impuesto local de 4
        Assert.Equal(200, milibreria.retornanumero(Tx(p, "parcial")));
        Assert.Equal(32, milibreria.retornanumero(Tx(p, "liva")));
        Assert.Equal(228, milibreria.retornanumero(Tx(p, "gtot")));
        System.Diagnostics.Process.Start("import", "-window root /tmp/m15-pedido.png").WaitForExit();
        p.Close();
    }

    [Fact]
    public void LaRetencionDel4PorCientoDelPedidoMarcaSuCasilla()
    {
        var ped = Pedido(8);
        var p = Abre();
        Carga(p, ped);
        Assert.True(C<CheckBox>(p, "checkBox4").Checked);
        // The stored iva4 of 8 (4% of 200) marks checkBox4 and is subtracted: 200 + 32 − 8 = 224.
        Assert.Equal(200 + 32 - 8, milibreria.retornanumero(Tx(p, "gtot")));
        p.Close();
    }

    [Fact]
    public void FacturaNuevaTraeElUltimoNumeroYElArticulo()
    {
        var ped = Pedido();
        // A folio n + 7000 for nick admin and serie A; the new invoice must show exactly this
        // number in tprevio.
        Programa.Sql("insert into folios_factura (nofactura,nick,serie) values (" + (ped.Item2 + 7000) + ",'admin','A')");
        var p = Abre();
        var cli = C<ComboBox>(p, "cbocliente");
        cli.SelectedValue = ped.Item2;
        var art = C<ComboBox>(p, "Descripcion");
        art.SelectedIndex = art.FindStringExact("FLETE MONTERREY " + ped.Item2);
        Menu(p, "nuevaFacturaToolStripMenuItem");
        Assert.True((ped.Item2 + 7000).ToString() == Tx(p, "tprevio"), Tx(p, "tprevio") + " " + string.Join("|", Programa.Mensajes));
        Assert.Equal(ped.Item2.ToString(), Tx(p, "nocliente"));
        Assert.Equal(100, milibreria.retornanumero(Tx(p, "precio")));
        Assert.Equal("Alta", Tx(p, "modo"));
        // A new invoice has no CFDI yet, so timbrar stays disabled. GrabarLaFacturaCFDI40 sees it
        // enabled after Factura.
        Assert.False(C<ToolStripMenuItem>(p, "timbrarToolStripMenuItem").Enabled);
        p.Close();
    }

    [Fact]
    public void TotalesDeLaPartidaConIva()
    {
        var p = Abre();
        C<TextBox>(p, "cantidad").Text = "3";
        C<TextBox>(p, "precio").Text = "50";
        C<TextBox>(p, "descp").Text = "10";
        C<TextBox>(p, "iva").Text = "0.16";
        Programa.Llama(p, "precio_Leave");
        // The discount of 10 is taken from 3 × 50 = 150 as an amount, giving 140 in subtots.
        // subtot is 140 × 1.16 = 162.4, and lsub keeps the gross 150.
        Assert.Equal(140, milibreria.retornanumero(Tx(p, "subtots")));
        Assert.Equal(162.4, milibreria.retornanumero(Tx(p, "subtot")));
        Assert.Equal(150, milibreria.retornanumero(Tx(p, "lsub")));
        C<TextBox>(p, "parcial").Text = "140";
        C<TextBox>(p, "liva").Text = "22.4";
        C<TextBox>(p, "descuento").Text = "2.4";
        Programa.Llama(p, "liva_Leave");
        // The grand total is parcial + liva − descuento: 140 + 22.4 − 2.4 = 160.
        Assert.Equal(160, milibreria.retornanumero(Tx(p, "gtot")));
        p.Close();
    }

    [Fact]
    public void PrecioEnCeroSoloAvisa()
    {
        var p = Abre();
        C<TextBox>(p, "precio").Text = "0";
        // subtots is emptied first, so finding it still empty shows that precio_Leave stopped at
        // the warning.
        C<TextBox>(p, "subtots").Text = "";
        Programa.Llama(p, "precio_Leave");
        Assert.Equal("cuidado llena el dato de precio ..", UltimoMensaje());
        Assert.Equal("", Tx(p, "subtots"));
        p.Close();
    }

    // pedido cargado con su CFDI 4.0 generado (menú CFDI 4.0); devuelve el número de factura
    static int Factura(pedido p, Tuple<string, int> ped)
    {
        Carga(p, ped);
        C<ComboBox>(p, "comboseries").SelectedValue = 1;
        C<ComboBox>(p, "metodo").SelectedValue = "PUE";
        C<ComboBox>(p, "formapago").SelectedValue = "01";
        C<ComboBox>(p, "moneda").SelectedValue = "MXN";
        C<ComboBox>(p, "usocfdi").SelectedValue = "G03";
        Menu(p, "cFDI40ToolStripMenuItem");
        // Convert.ToInt32 throws when the factura box is empty, so a failed generation fails the
        // test here.
        return Convert.ToInt32(Tx(p, "factura"));
    }

    // el logo de la empresa que reporteCP pone en el PDF (escrito por FileStream: las rutas con \\ pasan por MONO_IOMAP)
    static void Logo(string dir)
    {
        Directory.CreateDirectory(dir);
        var ms = new MemoryStream();
        new System.Drawing.Bitmap(10, 10).Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
        File.WriteAllBytes(dir + "\\logo2.jpg", ms.ToArray());
    }

    /// <summary>
    /// Path of an invoice file under the form's directorio, e.g. folio 1234 with ".xml" gives
    /// directorio + DEMO\A001234.xml.
    /// </summary>
    static string Archivo(pedido p, int factura, string ext) =>
        Programa.Campo<string>(p, "directorio") + "DEMO\\A" + factura.ToString("000000") + ext;

    [Fact]
    public void GrabarLaFacturaCFDI40()
    {
        var ped = Pedido();
        // The highest folio is read before invoicing, because the new invoice must take the next
        // number, ultima + 1.
        int ultima = Convert.ToInt32(Programa.Sql("select max(nofactura) from folios_factura").Rows[0][0]);
        var p = Abre();
        int fac = Factura(p, ped);
        Assert.Equal(ultima + 1, fac);
        Assert.Equal(1, Programa.Sql("select * from folios_factura where nofactura=" + fac).Rows.Count);
        var pd = Programa.Sql("select * from pedidos where nopedido=" + ped.Item2);
        Assert.Equal(fac.ToString(), pd.Rows[0]["nofactura"].ToString());
        Assert.Equal("F", pd.Rows[0]["tipo"].ToString());
        var cob = Programa.Sql("select * from cobranza where nofactura=" + fac);
        Assert.Equal(1, cob.Rows.Count);
        // The receivable is the order total with VAT: 200 + 32 = 232.
        Assert.Equal(232, Convert.ToDouble(cob.Rows[0]["montopago"]));
        var xml = new System.Xml.XmlDocument();
        xml.LoadXml(File.ReadAllText(Archivo(p, fac, ".xml")));   // el archivo que escribió el programa (Load lo tomaría como URI: \ pasa a /)
        var comp = xml.DocumentElement;
        Assert.Equal("4.0", comp.GetAttribute("Version"));
        Assert.Equal(fac.ToString(), comp.GetAttribute("Folio"));
        Assert.Equal("200.00", comp.GetAttribute("SubTotal"));
        Assert.Equal("232.00", comp.GetAttribute("Total"));
        Assert.NotEqual("", comp.GetAttribute("Sello"));
        Assert.True(C<ToolStripMenuItem>(p, "timbrarToolStripMenuItem").Enabled);
        p.Close();
    }

    [Fact]
    public void UnConceptoNoObjetoDeImpuestoVaEnLaFactura()
    {
        var ped = Pedido(0, "", "01");
        var p = Abre();
        int fac = Factura(p, ped);
        var xml = new System.Xml.XmlDocument();
        xml.LoadXml(File.ReadAllText(Archivo(p, fac, ".xml")));
        Assert.Equal(1, xml.GetElementsByTagName("cfdi:Concepto").Count);
        p.Close();
    }

    [Fact]
    public void SinTimbresNoTimbra()
    {
        // With no stamps left for DEMO, stamping must refuse and leave uuid empty.
        // TimbrarLaFacturaConElPac sets its own count of 5.
        Programa.Sql("update empresa set timbres=0 where usuario='DEMO'");
        var ped = Pedido();
        var p = Abre();
        int fac = Factura(p, ped);
        Menu(p, "timbrarToolStripMenuItem");
        Assert.Contains("se agotaron tus timbres", UltimoMensaje());
        Assert.Equal("", Programa.Sql("select uuid from pedidos where nopedido=" + ped.Item2).Rows[0][0].ToString());
        p.Close();
    }

    [Fact]
    public void TimbrarLaFacturaConElPac()
    {
        Programa.Sql("update empresa set timbres=5 where usuario='DEMO'");   // la prueba compra sus timbres
        var ped = Pedido();
        var p = Abre();
        int fac = Factura(p, ped);
        Menu(p, "timbrarToolStripMenuItem");
        var pd = Programa.Sql("select * from pedidos where nopedido=" + ped.Item2);
        Assert.True(pd.Rows[0]["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        Assert.Equal("S", pd.Rows[0]["timbrado"].ToString());
        Assert.Equal(pd.Rows[0]["uuid"].ToString(), Tx(p, "UUID"));
        // One stamp is spent (5 → 4), and one movimiento_timbres row is written for this invoice
        // number.
        Assert.Equal(4, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        Assert.Equal(1, Programa.Sql("select * from movimiento_timbres where no_fac_nom='" + fac + "'").Rows.Count);
        Assert.Contains("TimbreFiscalDigital", File.ReadAllText(Archivo(p, fac, ".xml")));
        // los Impuestos del comprobante: el total trasladado y un Traslado al 16% sobre el subtotal
        Assert.Equal("32.00|200.00|002|Tasa|0.160000|32.00", Programa.Traslados(Archivo(p, fac, ".xml")));
        Menu(p, "timbrarToolStripMenuItem");                 // otra vez: ya timbrado, no gasta otro timbre
        Assert.Equal(4, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        p.Close();
    }

    [Fact]
    public void ElPdfDeLaCartaPorte()
    {
        // las tablas de la carta porte las crea "Verificar Tablas" (maketables)
        MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
        // The same ship value ties the cartaporte, planeacion_rutas and cartaporte_item rows to
        // the order seeded with it.
        string ship = "SHP" + DateTime.Now.ToString("HHmmss");
        Programa.Sql("insert into dirc_origen_destino (o_name,o_dir,o_cp,d_name,d_dir,d_cp,distrec,moneda) values ('BODEGA MTY','AV 1','64000','CLIENTE SALTILLO','AV 2','25000','85','MXN')");
        int ruta = Convert.ToInt32(Programa.Sql("select max(id) from dirc_origen_destino").Rows[0][0]);
        Programa.Sql("insert into cartaporte (shipment,noruta,salida,horasalida,llegada,horallegada,o_name,d_name) values ('" + ship + "'," + ruta + ",'01/12/2026','08:00','01/12/2026','12:00','BODEGA MTY','CLIENTE SALTILLO')");
        Programa.Sql("insert into planeacion_rutas (shipment,noruta,noeconomico,email_operador,remolque) values ('" + ship + "'," + ruta + ",'T-15','','')");
        Programa.Sql("insert into cartaporte_item (id,Bienes,Descripcion,Clave,Peso,Cantidad,Unidad,renglon,shipment) values (1,'24131500','TARIMAS','H87',500,10,'PIEZA',1,'" + ship + "')");
        var ped = Pedido(0, ship);
        var p = Abre();
        int fac = Factura(p, ped);
        string dir = Programa.Campo<string>(p, "directorio") + "DEMO";
        Directory.CreateDirectory(dir);
        Logo(dir);
        Menu(p, "cartaPorteToolStripMenuItem1");
        // The Carta Porte XML is named CPA plus the six-digit folio. The PDF is checked by its
        // "%PDF-" header and a size over 1000 bytes, with the messages as failure text.
        Assert.True(File.Exists(dir + "\\CPA" + fac.ToString("000000") + ".xml"));
        var pdf = File.ReadAllBytes(Archivo(p, fac, ".pdf"));
        Assert.True(pdf.Length > 1000 && System.Text.Encoding.ASCII.GetString(pdf, 0, 5) == "%PDF-", string.Join("|", Programa.Mensajes));
        p.Close();
    }

    [Fact]
    public void SinLogoNoHayPdf()
    {
        var ped = Pedido();
        var p = Abre();
        int fac = Factura(p, ped);
        string dir = Programa.Campo<string>(p, "directorio") + "DEMO";
        // The logo is removed, so the menu must stop with its message and write no PDF.
        if (File.Exists(dir + "\\logo2.jpg")) File.Delete(dir + "\\logo2.jpg");
        Menu(p, "cartaPorteToolStripMenuItem1");
        Assert.Equal("No existe el logo2..", UltimoMensaje());
        Assert.False(File.Exists(Archivo(p, fac, ".pdf")));
        p.Close();
    }
    [Fact]
    public void ElPdfDeUnaPartidaSinArticuloLlevaSuCodigo()
    {
        var ped = Pedido();
        Programa.Sql("update pedidos set codigo='99999' where nopedido=" + ped.Item2);   // el articulo ya no existe
        var p = Abre();
        int fac = Factura(p, ped);
        string dir = Programa.Campo<string>(p, "directorio") + "DEMO";
        // The logo is written, so only the line's missing item could keep the PDF from being
        // written.
        Logo(dir);
        Menu(p, "cartaPorteToolStripMenuItem1");
        Assert.True(File.Exists(Archivo(p, fac, ".pdf")), string.Join("|", Programa.Mensajes));
        p.Close();
    }
}
