// Pruebas de Compras3 (cuentas por pagar desde los CFDI de los proveedores), abierto desde el menu cXP32 de Form1
// (permiso fcxp) y, en los modos LP y LM, como lo abre ctrlftp (milibreria.modada_cxp).
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

public class Compras3Tests
{
    // ---------------- preparacion ----------------

    static bool preparado;

    // el proveedor 31 de este grupo (su subcuenta 2010-0031-000 sale de la cuenta PROVEEDORES sembrada) y su articulo 3101 con
    // la cuenta de compras ya recordada; el catalogo, los conceptos de compras, el banco y su cheque son los de src/schema.sql
    const string Rfc = "FCX031101AA3", Nombre = "FERRETERA CXP TREINTA Y UNO SA", CtaProv = "2010-0031-000", CtaCompras = "5100-0001-000",
        CtaIva = "1180-0001-000", CtaIvaPagado = "1181-0001-000", CtaBanco = "1120-0001-000", Banco = "0987654321";

    // lo que hace "Check Table" (maketables) con las tablas de compras, sin sus preguntas
    static void Prepara()
    {
        if (preparado) return;
        preparado = true;
        var mk = new maketables();
        Programa.Llama(mk, "crearproveedor", milibreria.tablaproveedores);
        foreach (var t in new[] { milibreria.tablacontadorprov + "|contador_prov|100", milibreria.contador_poliza + "|contador_poliza|1000" })
        {
            var k = t.Split('|');
            if (milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + k[0] + "'", k[0]).Rows.Count == 0) Programa.Respuestas.Enqueue(k[2]);
            Programa.Llama(mk, k[1], k[0]);
        }
        Programa.Llama(mk, "modifica_nom_conceptos");
        mk.Dispose();
        Sql("insert into proveedores(noprov,nombre,rfc,cuenta,descuenta,diascred,usuario) values (31,'" + Nombre + "','" + Rfc + "','" + CtaProv + "','" + Nombre + "',30,'DEMO')");
        Sql("insert into articulo_proveedor(idart,descripcion,noprov,proveedor,codprov,precio,usuario,rfc,cuenta,desccuenta) values (3101,'TORNILLO',31,'" + Nombre + "','31161500',12.5,'DEMO','" + Rfc + "','" + CtaCompras + "','COMPRAS')");
    }

    static DataTable Sql(string sql) => Programa.Sql(sql);

    static Compras3 Abre(string modo = null)
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        Programa.Iniciar();
        foreach (var abierta in Application.OpenForms.OfType<Compras3>().ToList()) abierta.Close();
        var f = Programa.Entrar();
        Prepara();
        // la empresa con contabilidad (empresa.ctaisr = 'Si' en el login): poliza y permisos contables
        milibreria.accesoacontabilidad = "Si";
        if (modo == null)
        {
            Programa.Menu(f, "cXP32ToolStripMenuItem");
            return Programa.Abierto<Compras3>();
        }
        // como ctrlftp: el modo en milibreria.modada_cxp y la forma nueva
        milibreria.modada_cxp = modo;
        var c = new Compras3();
        c.Show();
        Application.DoEvents();
        return c;
    }

    static T C<T>(Compras3 o, string nombre) => Programa.Campo<T>(o, nombre);

    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }


    static void Menu(Compras3 c, string item)
    {
        C<ToolStripMenuItem>(c, item).PerformClick();
        Application.DoEvents();
    }

    // un CFDI 4.0 timbrado del proveedor sembrado: 10 piezas a 12.50 con IVA 16% (subtotal 125, total 145)
    static string Factura(string folio, string tipo = "I", string rfc = Rfc, string clave = "31161500")
    {
        string archivo = Path.Combine(Programa.Datos, "cxp" + folio + ".xml");
        File.WriteAllText(archivo, @"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""4.0"" Serie=""A"" Folio=""" + folio + @""" Fecha=""2026-12-10T10:00:00"" FormaPago=""03"" NoCertificado=""00001000000500000000"" SubTotal=""125.00"" Moneda=""MXN"" Total=""145.00"" TipoDeComprobante=""" + tipo + @""" Exportacion=""01"" MetodoPago=""PPD"" LugarExpedicion=""64000"">
  <cfdi:Emisor Rfc=""" + rfc + @""" Nombre=""" + Nombre + @""" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""EDE010101AB1"" Nombre=""EMPRESA DEMO SA DE CV"" DomicilioFiscalReceptor=""64000"" RegimenFiscalReceptor=""601"" UsoCFDI=""G01""/>
  <cfdi:Conceptos>
    <cfdi:Concepto ClaveProdServ=""" + clave + @""" NoIdentificacion=""TOR-9" + folio + @""" Cantidad=""10"" ClaveUnidad=""H87"" Unidad=""PZA"" Descripcion=""TORNILLO HEXAGONAL " + folio + @""" ValorUnitario=""12.50"" Importe=""125.00"" ObjetoImp=""02"">
      <cfdi:Impuestos><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
    </cfdi:Concepto>
  </cfdi:Conceptos>
  <cfdi:Impuestos TotalImpuestosTrasladados=""20.00""><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
  <cfdi:Complemento><tfd:TimbreFiscalDigital Version=""1.1"" UUID=""" + Uuid(folio) + @""" FechaTimbrado=""2026-12-10T10:05:00"" RfcProvCertif=""SAT970701NN3"" NoCertificadoSAT=""00001000000500000001""/></cfdi:Complemento>
</cfdi:Comprobante>");
        return archivo;
    }

    static string Uuid(string folio) => "7A2B3C4D-" + folio.PadLeft(4, '0') + "-4222-8333-944455556666";

    // Alta: tipo Provision, el XML elegido en el dialogo; la poliza queda en dataGridView1
    static Compras3 Provision(string folio, string rfc = Rfc, string clave = "31161500")
    {
        var c = Abre();
        C<ComboBox>(c, "comboBox1").SelectedIndex = 0;
        C<CheckBox>(c, "checkBox1").Checked = true;
        C<CheckBox>(c, "chkaddctas").Checked = true; // subcuenta del proveedor: 2010-<noprov>-000
        Programa.EligeArchivo(Factura(folio, "I", rfc, clave));
        Menu(c, "altaToolStripMenuItem");
        return c;
    }

    // ---------------- trabajos ----------------

    [Fact]
    public void AbreDesdeElMenu()
    {
        var c = Abre();
        Assert.True(c.Visible);
        Assert.True(C<ComboBox>(c, "cbometodo").Items.Count > 0);
        c.Close();
    }

    // la partida de la poliza de la factura dada con la cuenta dada: "debe/haber"
    static string Partida(Compras3 c, string folio, string cuenta)
    {
        var g = C<DataGridView>(c, "dataGridView1");
        var r = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Cells["UUID"].Value?.ToString() == Uuid(folio) && x.Cells[3].Value?.ToString() == cuenta);
        return r == null ? "" : Convert.ToDouble(r.Cells["Debe"].Value) + "/" + Convert.ToDouble(r.Cells["Haber"].Value);
    }

    [Fact]
    public void AltaArmaLaPolizaDeProvision()
    {
        var c = Provision("501");
        Assert.Equal("0/145", Partida(c, "501", CtaProv));
        Assert.Equal("20/0", Partida(c, "501", CtaIva));
        Assert.Equal("125/0", Partida(c, "501", CtaCompras));
        Assert.Equal("145.00", C<TextBox>(c, "tdebe").Text);
        Assert.Equal("145.00", C<TextBox>(c, "thaber").Text);
        c.Close();
    }

    [Fact]
    public void ConsultaGrabaLaPoliza()
    {
        var c = Provision("502");
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "consultaToolStripMenuItem");
        string poliza = C<Label>(c, "newpoliza").Text;
        var renglones = Sql("select cuenta,debe,haber,nopoliza,serie from poliza_itemIII where uuid='" + Uuid("502") + "'");
        Assert.Equal(3, renglones.Rows.Count);
        Assert.All(renglones.Rows.Cast<DataRow>(), r => Assert.Equal(poliza + " A", r["nopoliza"] + " " + r["serie"]));
        Assert.Equal(145m, renglones.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["haber"])));
        c.Close();
    }

    // la cuenta que el usuario da a la compra de una clave nueva del proveedor queda recordada para su siguiente factura
    [Fact]
    public void LaCuentaDeLaCompraSeRecuerda()
    {
        var c = Provision("519", clave: "27111700");
        var g = C<DataGridView>(c, "dataGridView1");
        var compra = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["UUID"].Value?.ToString() == Uuid("519") && Convert.ToDouble(r.Cells["Debe"].Value) == 125);
        Assert.Equal("", compra.Cells[3].Value?.ToString());
        compra.Cells[g.Columns.OfType<DataGridViewComboBoxColumn>().First(x => x.Name == "Descripcion").Index].Value = "COMPRAS | " + CtaCompras;
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "consultaToolStripMenuItem");
        c.Close();
        c = Provision("520", clave: "27111700");
        Assert.Equal("125/0", Partida(c, "520", CtaCompras));
        c.Close();
    }

    // el archivo que ctrlftp marca para leer (leido = '9') con la factura dada
    static void MarcaADA(string folio)
    {
        Sql("insert into filesxml(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,fechafac,monto,serie,tipo,rfc,tc,moneda,leido,readtype) values ('cxp" + folio + ".xml','" + Nombre + "','9','" +
            milibreria.MiRFC + "','" + folio + "','" + Factura(folio) + "','" + Uuid(folio) + "','12/10/2026',145,'A','I','" + Rfc + "',1,'MXN','9','LP')");
    }

    [Fact]
    public void ModoLPLeeLosArchivosDelADA()
    {
        Abre().Close();
        MarcaADA("503");
        milibreria.remarkAda_cxp = "ADA 503";
        var c = Abre("LP");
        Assert.Equal("Provision", C<ComboBox>(c, "comboBox1").Text);
        Assert.Equal("0/145", Partida(c, "503", "2010-0000-000"));   // sin subcuenta: la cuenta PROVEEDORES
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "consultaToolStripMenuItem");
        Assert.Equal("S", Sql("select leido from filesxml where uuid='" + Uuid("503") + "'").Rows[0][0].ToString());
        Assert.Equal(3, Sql("select * from poliza_itemIII where uuid='" + Uuid("503") + "'").Rows.Count);
        c.Close();
        milibreria.modada_cxp = "";
    }

    [Fact]
    public void ModoLMArmaElFlujoConLosDatosDelPago()
    {
        Abre().Close();
        MarcaADA("504");
        milibreria.remarkAda_cxp = "TRANSF 504";
        // lo que ctrlftp (button15) pasa por los campos estaticos: banco destino, cuenta, moneda, banco origen, tipo de cambio...
        Compras3.ReceptorNombre = "BANORTE";
        Compras3.EmisorDomicilioCalle = "9876";
        Compras3.EmisorDomicilioColonia = "MXN";
        Compras3.EmisorDomicilioMunicipio = Banco;
        Compras3.EmisorDomicilioEstado = "1";
        Compras3.cuentaIEPS = Nombre;
        var c = Abre("LM");
        Assert.Equal("Flujo", C<ComboBox>(c, "comboBox1").Text);
        Assert.Equal("TRANSF 504", C<TextBox>(c, "referencia").Text);
        Assert.Equal(Banco, C<ComboBox>(c, "cbobcoorigen").Text);
        Assert.Equal("20/0", Partida(c, "504", CtaIvaPagado));
        c.Close();
        milibreria.modada_cxp = "";
    }

    // una factura provisionada y grabada (poliza de provision), lista para pagarse
    static Compras3 Provisionada(string folio)
    {
        var c = Provision(folio);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "consultaToolStripMenuItem");
        return c;
    }

    // pestaña de pagos: el proveedor, sus facturas por pagar (Nueva) y la celda "Seleccionar" de la factura dada
    static void SeleccionaFactura(Compras3 c, string folio)
    {
        C<TabControl>(c, "tabControl1").SelectedIndex = 1;
        C<ComboBox>(c, "cboprov").SelectedValue = Rfc;
        Programa.Llama(c, "cboprov_Leave");
        C<CheckBox>(c, "porpagar").Checked = true;
        Menu(c, "nuevaServiciosToolStripMenuItem");
        var g = C<DataGridView>(c, "gridfacturas");
        int ren = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["factura"].Value?.ToString() == folio).Index;
        int col = g.Columns["Seleccionar"].Index;
        g.CurrentCell = g.Rows[ren].Cells[col];
        Programa.Llama(c, "gridfacturas_CellContentClick", g, new DataGridViewCellEventArgs(col, ren));
        Application.DoEvents();
    }

    // Pago: la factura por pagar seleccionada, cheque del banco sembrado y Aceptar Pago: poliza de egreso y el pago en la provision
    [Fact]
    public void AceptarPagoGrabaLaPolizaDeEgreso()
    {
        var c = Provisionada("505");
        SeleccionaFactura(c, "505");
        Assert.Equal("145", C<TextBox>(c, "monto").Text);
        C<TextBox>(c, "Nocheque").Text = "CH505";
        C<ComboBox>(c, "cbometodo").Text = "Cheque";
        C<DateTimePicker>(c, "fechapago").Value = new DateTime(2026, 12, 15);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "aceptarPagoToolStripMenuItem");
        Assert.Equal("Informacion almacenada", UltimoMensaje());
        var pago = Sql("select cuenta,debe,haber from poliza_itemIII where uuid='" + Uuid("505") + "' and referencia like 'CH505%' order by cuenta");
        Assert.Equal(145m, pago.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == CtaProv).Sum(r => Convert.ToDecimal(r["debe"])));
        Assert.Equal(145m, pago.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == CtaBanco).Sum(r => Convert.ToDecimal(r["haber"])));
        Assert.All(Sql("select pago from poliza_itemIII where uuid='" + Uuid("505") + "' and referencia not like 'CH505%'").Rows.Cast<DataRow>(), r => Assert.Equal(145m, Convert.ToDecimal(r["pago"])));
        c.Close();
    }

    // deshacer un pago (por movimiento existente: resta lo pagado) y ajustar la cantidad pagada de la factura seleccionada
    [Fact]
    public void DeshacerYAjustarElPago()
    {
        var c = Provisionada("512");
        Sql("update poliza_itemIII set pago=50 where uuid='" + Uuid("512") + "'");
        SeleccionaFactura(c, "512");
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "porMovExistenteToolStripMenuItem");
        Assert.All(Sql("select pago from poliza_itemIII where uuid='" + Uuid("512") + "'").Rows.Cast<DataRow>(), r => Assert.Equal(0m, Convert.ToDecimal(r["pago"])));
        Programa.Respuestas.Enqueue("20");
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(c, "ajustarCantidadToolStripMenuItem");
        Assert.All(Sql("select pago from poliza_itemIII where uuid='" + Uuid("512") + "'").Rows.Cast<DataRow>(), r => Assert.Equal(20m, Convert.ToDecimal(r["pago"])));
        c.Close();
    }

    // cierra con el resultado dado el cuadro modal (no MessageBox) cuyo tipo se nombra, cuando aparece
    static void Contesta(string tipo, DialogResult r, Action<Form> antes = null)
    {
        var t = new Timer { Interval = 300 };
        t.Tick += (s, e) =>
        {
            var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name.Contains(tipo) && x.Visible);
            if (f == null) return;
            t.Stop();
            t.Dispose();
            antes?.Invoke(f);
            f.DialogResult = r;
        };
        t.Start();
    }

    // cheque: la forma del banco (cheque_forma), el dialogo de impresion y la vista previa, que dibuja el cheque
    [Fact]
    public void CrearChequeMuestraLaVistaPrevia()
    {
        var c = Provisionada("517");
        SeleccionaFactura(c, "517");
        int paginas = 0;
        Contesta("DialogForm", DialogResult.OK);   // PrintDialog: la impresora de esta maquina (CUPS)
        Contesta("PrintPreviewDialog", DialogResult.OK, f =>
        {
            // las paginas que la vista previa dibuja con pdoc_PrintPage3
            var doc = ((PrintPreviewDialog)f).Document;
            var vista = new System.Drawing.Printing.PreviewPrintController();
            doc.PrintController = vista;
            doc.Print();
            paginas = vista.GetPreviewPageInfo().Length;
            doc.PrintController = new System.Drawing.Printing.StandardPrintController();
        });
        Menu(c, "crearChequeToolStripMenuItem");
        Assert.Equal("CIENTO CUARENTA Y CINCO PESOS 00/100 M.N.", C<string>(c, "cadenanum").Trim());
        Assert.Equal(1, paginas);
        c.Close();
    }

    // editar la poliza: la celda Cuenta pide el tipo de cambio de la factura y multiplica sus cargos y abonos
    [Fact]
    public void CeldaCuentaAplicaElTipoDeCambio()
    {
        var c = Provision("516");
        var g = C<DataGridView>(c, "dataGridView1");
        int ren = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["UUID"].Value?.ToString() == Uuid("516")).Index;
        Programa.Respuestas.Enqueue("2");
        Programa.Llama(c, "dataGridView1_CellClick", g, new DataGridViewCellEventArgs(g.Columns["Cuenta"].Index, ren));
        Assert.Equal("0/290", Partida(c, "516", CtaProv));
        Assert.Equal("250/0", Partida(c, "516", CtaCompras));
        // copiar renglon: los datos de la factura (UUID en adelante) van al primer renglon libre
        g.CurrentCell = g.Rows[ren].Cells["Debe"];
        Menu(c, "copiarRenglonToolStripMenuItem");
        Assert.Equal(4, g.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["UUID"].Value?.ToString() == Uuid("516")));
        c.Close();
    }

    // complemento de pago (CFDI P) del proveedor por la factura provisionada: se lee y Aceptar Datos lo liga a la poliza
    [Fact]
    public void ComplementoDePagoSeLigaALaPoliza()
    {
        var c = Provisionada("513");
        string archivo = Path.Combine(Programa.Datos, "cxpP513.xml");
        File.WriteAllText(archivo, @"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:pago20=""http://www.sat.gob.mx/Pagos20"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""4.0"" Serie=""P"" Folio=""9513"" Fecha=""2026-12-20T10:00:00"" SubTotal=""0"" Moneda=""XXX"" Total=""0"" TipoDeComprobante=""P"" Exportacion=""01"" LugarExpedicion=""64000"">
  <cfdi:Emisor Rfc=""" + Rfc + @""" Nombre=""" + Nombre + @""" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""EDE010101AB1"" Nombre=""EMPRESA DEMO SA DE CV"" DomicilioFiscalReceptor=""64000"" RegimenFiscalReceptor=""601"" UsoCFDI=""CP01""/>
  <cfdi:Conceptos><cfdi:Concepto ClaveProdServ=""84111506"" Cantidad=""1"" ClaveUnidad=""ACT"" Descripcion=""Pago"" ValorUnitario=""0"" Importe=""0"" ObjetoImp=""01""/></cfdi:Conceptos>
  <cfdi:Complemento>
    <pago20:Pagos Version=""2.0""><pago20:Totales MontoTotalPagos=""145.00""/>
      <pago20:Pago FechaPago=""2026-12-15T00:00:00"" FormaDePagoP=""03"" MonedaP=""MXN"" TipoCambioP=""1"" Monto=""145.00"">
        <pago20:DoctoRelacionado IdDocumento=""" + Uuid("513") + @""" Serie=""A"" Folio=""513"" MonedaDR=""MXN"" EquivalenciaDR=""1"" NumParcialidad=""1"" ImpSaldoAnt=""145.00"" ImpPagado=""145.00"" ImpSaldoInsoluto=""0.00"" ObjetoImpDR=""01""/>
      </pago20:Pago>
    </pago20:Pagos>
    <tfd:TimbreFiscalDigital Version=""1.1"" UUID=""" + Uuid("9513") + @""" FechaTimbrado=""2026-12-20T10:05:00"" RfcProvCertif=""SAT970701NN3"" NoCertificadoSAT=""00001000000500000001""/>
  </cfdi:Complemento>
</cfdi:Comprobante>");
        Programa.EligeArchivo(archivo);
        Menu(c, "lecturaComplementoToolStripMenuItem");
        Assert.Equal("145.00", C<Label>(c, "eltotal").Text);
        Menu(c, "aceptarDatosToolStripMenuItem");
        Assert.Equal("el proceso termino!, favor de verificarlo!.", UltimoMensaje());
        Assert.All(Sql("select uuid2 from poliza_itemIII where uuid='" + Uuid("513") + "'").Rows.Cast<DataRow>(), r => Assert.Equal(Uuid("9513"), r["uuid2"].ToString()));
        c.Close();
    }

    // CEP de una transferencia SPEI: sus datos (clave de rastreo, monto, cuentas) quedan en la forma
    [Fact]
    public void LecturaCEPLlenaLosDatosDeLaTransferencia()
    {
        var c = Abre();
        string archivo = Path.Combine(Programa.Datos, "cep514.xml");
        File.WriteAllText(archivo, @"<?xml version=""1.0"" encoding=""UTF-8""?>
<SPEI_Tercero FechaOperacion=""2026-12-15"" Hora=""10:15:00"" ClaveSPEI=""40072"" sello=""c2VsbG8="" numeroCertificado=""00001000000400000514"" cadenaCDA=""||1|15122026|15122026|101500|40072|EMPRESA DEMO||"" claveRastreo=""MBAN01002612150514"">
  <Beneficiario BancoReceptor=""BANORTE"" Nombre=""" + Nombre + @""" TipoCuenta=""40"" Cuenta=""072580000031000514"" RFC=""" + Rfc + @""" Concepto=""PAGO 514"" IVA=""0.00"" MontoPago=""145.00""/>
  <Ordenante BancoEmisor=""BBVA MEXICO"" Nombre=""EMPRESA DEMO SA DE CV"" TipoCuenta=""40"" Cuenta=""012580000031000999"" RFC=""EDE010101AB1""/>
</SPEI_Tercero>");
        Programa.EligeArchivo(archivo);
        Menu(c, "lecturaCEPToolStripMenuItem");
        Assert.Equal("MBAN01002612150514", C<TextBox>(c, "claverastreo").Text);
        Assert.Equal("145.00", C<TextBox>(c, "mtopago").Text);
        Assert.Equal("072580000031000514", C<TextBox>(c, "cuentasrecep").Text);
        Assert.Equal("012580000031000999", C<TextBox>(c, "ctasemisor").Text);
        c.Close();
    }

    // anticipos sin aplicar del usuario
    [Fact]
    public void AplicacionAnticipoListaLosNoAplicados()
    {
        var c = Abre();
        Sql("insert into anticipos(proveedor,fecha,monto,montoaplicado,aplicado,banco,usuario) values ('" + Rfc + "','12/01/2026',3100,0,'N','BANCO ANT 31','DEMO')");
        Sql("insert into anticipos(proveedor,fecha,monto,montoaplicado,aplicado,banco,usuario) values ('" + Rfc + "','12/02/2026',3200,3200,'S','BANCO APL 31','DEMO')");
        Menu(c, "aplicacionAnticipoToolStripMenuItem");
        var bancos = C<DataGridView>(c, "Gridanticipos").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["banco"].Value?.ToString()).ToList();
        Assert.Contains("BANCO ANT 31", bancos);
        Assert.DoesNotContain("BANCO APL 31", bancos);
        c.Close();
    }

    // articulos nuevos con los conceptos del XML leido (clave SAT, codigo del proveedor, costo)
    [Fact]
    public void AgregarArticulosDeLosConceptosDelXml()
    {
        var c = Provision("515");
        Menu(c, "agregarArticulosToolStripMenuItem");
        var a = Sql("select clave,descripcion,costo from articul where codigo='TOR-9515'");
        Assert.Equal(1, a.Rows.Count);
        Assert.Equal("31161500", a.Rows[0]["clave"].ToString());
        Assert.Equal("TORNILLO HEXAGONAL 515", a.Rows[0]["descripcion"].ToString());
        Assert.Equal(12.5m, Convert.ToDecimal(a.Rows[0]["costo"]));   // el valor unitario, no el importe de la partida
        c.Close();
    }

    // CxP de las ordenes de compra recibidas (usuario OPERADOR1, clave MagicWord): el XML de la OC se baja por FTP y se provisiona
    [Fact]
    public void LecturaWebProvisionaLasOrdenesRecibidas()
    {
        var c = Abre();
        string nick = milibreria.NickUser;
        milibreria.NickUser = "OPERADOR1";
        OrdenWeb(3118, "518", "12/09/2026");
        // antes, la OC 3117 con una factura de honorarios: retiene ISR 12.50 (001) e IVA 13.33 (002)
        OrdenWeb(3117, "517", "12/08/2026", true);
        Programa.Respuestas.Enqueue("MagicWord");
        Menu(c, "lecturaWebToolStripMenuItem");
        milibreria.NickUser = nick;
        var p = Sql("select cuenta,debe,haber from poliza_itemIII where uuid='" + Uuid("518") + "'");
        Assert.Equal(145m, p.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == CtaProv).Sum(r => Convert.ToDecimal(r["haber"])));
        Assert.Equal(125m, p.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == CtaCompras).Sum(r => Convert.ToDecimal(r["debe"])));
        Assert.Equal(20m, p.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == CtaIva).Sum(r => Convert.ToDecimal(r["debe"])));
        Assert.Equal("OK", Sql("select obsoleto from orden_compra where nopedido=3118").Rows[0][0].ToString());
        // el ISR retenido va a ISRHon (2160-0002-000) y el IVA retenido a IVA Hon (2170-0002-000), en la poliza del usuario
        p = Sql("select cuenta,debe,haber from poliza_itemIII where uuid='" + Uuid("517") + "' and usuario='DEMO'");
        Assert.Equal(12.50m, p.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == "2160-0002-000").Sum(r => Convert.ToDecimal(r["haber"])));
        Assert.Equal(13.33m, p.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == "2170-0002-000").Sum(r => Convert.ToDecimal(r["haber"])));
        Assert.Equal(p.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["debe"])), p.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["haber"])));
        c.Close();
    }

    // lecturaWeb se detiene sin provisionar la OC cuyo XML no se baja o llega cortado, o si falta en el catalogo la cuenta del IVA o del IVA retenido
    [Fact]
    public void LecturaWebSeDetieneEnLaOrdenQueFalla()
    {
        var c = Abre();
        string nick = milibreria.NickUser;
        milibreria.NickUser = "OPERADOR1";
        string xml = File.ReadAllText(Factura("522"));
        OrdenWeb(3121, "521", "12/01/2026", xml: "");
        OrdenWeb(3122, "522", "12/02/2026", xml: xml.Substring(0, xml.IndexOf("<cfdi:Complemento>")));
        OrdenWeb(3123, "523", "12/03/2026");
        OrdenWeb(3124, "524", "12/04/2026", true);
        foreach (var caso in new[] { "521||Cuidado el proceso de respaldo no funciona..", "522||Cuidado el proceso de respaldo no funciona..",
            "523|" + CtaIva + "|Cuidado la cuenta IVA 16% no esta declarada en el catalogo de cuentas", "524|2170-0002-000|Cuidado la cuenta IVA Hon no esta declarada en el catalogo de cuentas" })
        {
            var k = caso.Split('|');
            Sql("update catalogo set usuario='SINCUENTA' where cuenta='" + k[1] + "' and usuario='DEMO'");
            Programa.Respuestas.Enqueue("MagicWord");
            try { Menu(c, "lecturaWebToolStripMenuItem"); }
            finally { Sql("update catalogo set usuario='DEMO' where cuenta='" + k[1] + "' and usuario='SINCUENTA'"); }
            Assert.Equal(k[2], UltimoMensaje());
            Assert.Equal("Ya", Sql("select obsoleto from orden_compra where uuid='" + Uuid(k[0]) + "'").Rows[0][0].ToString());
            if (k[1] == "") Assert.Equal(0, Sql("select * from poliza_itemIII where uuid='" + Uuid(k[0]) + "'").Rows.Count);
            Sql("update orden_compra set obsoleto='No' where uuid='" + Uuid(k[0]) + "'");
        }
        milibreria.NickUser = nick;
        c.Close();
    }

    // una OC recibida de lecturaWeb con su XML en el servidor FTP (con retenciones: total 119.17; sin XML: solo el registro de filesxml)
    static void OrdenWeb(int pedido, string folio, string alta, bool retenciones = false, string xml = null)
    {
        string dir = Path.Combine(Programa.Datos, "ftp", "docs.example", "XML", Rfc);
        Directory.CreateDirectory(dir);
        if (xml == null) xml = File.ReadAllText(Factura(folio));
        if (retenciones)
            xml = xml.Replace("Total=\"145.00\"", "Total=\"119.17\"").Replace("TotalImpuestosTrasladados=\"20.00\">", "TotalImpuestosRetenidos=\"25.83\" TotalImpuestosTrasladados=\"20.00\">" +
                "<cfdi:Retenciones><cfdi:Retencion Impuesto=\"001\" Importe=\"12.50\"/><cfdi:Retencion Impuesto=\"002\" Importe=\"13.33\"/></cfdi:Retenciones>");
        if (xml != "") File.WriteAllText(Path.Combine(dir, "cxp" + folio + ".xml"), xml);
        Sql("insert into filesxml(nombrefile,proveedor_cliente,usuario,factura,ruta,uuid,monto,serie,tipo,rfc,moneda) values ('cxp" + folio + ".xml','" + Nombre + "','" + milibreria.MiRFC + "','" + folio + "','Server','" + Uuid(folio) + "',145,'A','I','" + Rfc + "','MXN')");
        Sql("insert into orden_compra(nopedido,nofactura,uuid,qserie,fechafactura,fechaalta,precio2,rfc,nombrecliente,nocliente,paridad,iva,cuenta,obsoleto,tipo,usuario) values (" + pedido + ",'" + folio + "','" + Uuid(folio) + "','A','12/10/2026','" + alta + "',145,'" + Rfc + "','" + Nombre + "',31,1,20,'" + CtaCompras + "','Ya','A','DEMO')");
    }

    // ayuda: el manual ayudacxp.pdf se baja del sitio web a c:\galbelix\ y se abre
    [Fact]
    public void AyudaBajaElManual()
    {
        var c = Abre();
        string sitio = Path.Combine(Programa.Datos, "ftp", "galbelix.example", "wwwroot", "images", "manual");
        Directory.CreateDirectory(sitio);
        File.WriteAllText(Path.Combine(sitio, "ayudacxp.pdf"), "%PDF-1.4 manual cxp");
        File.Delete("c:\\galbelix\\ayudacxp.pdf");
        C<Button>(c, "button8").PerformClick();
        Assert.Equal("%PDF-1.4 manual cxp", File.ReadAllText("c:\\galbelix\\ayudacxp.pdf"));
        c.Close();
    }

    // nota de credito del proveedor (CFDI de egreso): prepara el pago con su UUID y serie
    [Fact]
    public void LecturaNotaCreditoPreparaElPago()
    {
        var c = Abre();
        C<TabControl>(c, "tabControl1").SelectedIndex = 1;
        C<ComboBox>(c, "cboprov").SelectedValue = Rfc;
        Programa.Llama(c, "cboprov_Leave");
        Programa.EligeArchivo(Factura("506", "E"));
        Menu(c, "lecturaNotaCreditoToolStripMenuItem");
        Assert.Equal(Uuid("506"), C<Label>(c, "uuid").Text);
        Assert.Equal("NC:A", C<TextBox>(c, "Nocheque").Text);
        c.Close();
    }

    [Fact]
    public void NotaCreditoDeOtroTipoSeRechaza()
    {
        var c = Abre();
        C<ComboBox>(c, "cboprov").SelectedValue = Rfc;
        Programa.Llama(c, "cboprov_Leave");
        Programa.EligeArchivo(Factura("507", "I"));
        Menu(c, "lecturaNotaCreditoToolStripMenuItem");
        Assert.Equal("Cuidado el xml no es de egresos favor de verificar.", UltimoMensaje());
        c.Close();
    }

    // los libros de Excel que el reporte deja abiertos se guardan como LibroN.xlsx junto al programa
    static string LibroNuevo(Action reporte)
    {
        var antes = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx").ToList();
        reporte();
        for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        return Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx").Except(antes).FirstOrDefault();
    }

    // el texto de las celdas de un .xlsx (sus cadenas compartidas)
    static string TextoLibro(string archivo)
    {
        using (var z = Ionic.Zip.ZipFile.Read(archivo))
        using (var m = new MemoryStream())
        {
            z["xl/sharedStrings.xml"].Extract(m);
            return System.Text.Encoding.UTF8.GetString(m.ToArray());
        }
    }

    // los tres reportes de Excel: complementos de pago, CxP detallado de todos los proveedores y antiguedad de las facturas por pagar
    [Fact]
    public void ReportesDeCxPEnExcel()
    {
        var c = Provisionada("509");
        Sql("update poliza_itemIII set pago=0 where uuid='" + Uuid("509") + "'");
        C<DateTimePicker>(c, "dateTimePicker1").Value = new DateTime(2026, 12, 1);
        C<DateTimePicker>(c, "dateTimePicker2").Value = new DateTime(2026, 12, 31);
        string libro = LibroNuevo(() => Menu(c, "complementosToolStripMenuItem"));
        Assert.Contains("Proveedor", TextoLibro(libro));
        Programa.Respuestas.Enqueue("S");
        libro = LibroNuevo(() => Menu(c, "porGroupToolStripMenuItem"));
        Assert.Contains("DOCUMENTOS DE PROV. POR CXP Detallado x Pagar", TextoLibro(libro));
        Assert.Contains(Nombre, TextoLibro(libro));
        C<TabControl>(c, "tabControl1").SelectedIndex = 1;
        C<ComboBox>(c, "cboprov").SelectedValue = Rfc;
        C<CheckBox>(c, "porpagar").Checked = true;
        Menu(c, "nuevaServiciosToolStripMenuItem");
        Programa.Respuestas.Enqueue("N");
        libro = LibroNuevo(() => Menu(c, "linealToolStripMenuItem"));
        Assert.Contains("Fecha Para Pago", TextoLibro(libro));
        Assert.Contains(Nombre, TextoLibro(libro));
        c.Close();
    }

    // copia de administracion al segundo servidor (App.config servidor_copia_cxp): bancos del usuario ACERO
    [Fact]
    public void TransferirCopiaLosBancosAlSegundoServidor()
    {
        var c = Abre();
        Sql("insert into banco(banco,cuenta,usuario,ctacontable,moneda) values ('BANAMEX','5555','ACERO','1120-0002-000','MXN')");
        Programa.Respuestas.Enqueue("PASSWORD_PLACEHOLDER");
        Menu(c, "transferirToolStripMenuItem1");
        var copia = Programa.Sql("select * from banco where cuenta='5555' and usuario='Acero'", "YOUR_DATABASE");
        Assert.Equal(1, copia.Rows.Count);
        c.Close();
    }

    [Fact]
    public void TransferirSinLaClaveNoCopia()
    {
        var c = Abre();
        Sql("insert into banco(banco,cuenta,usuario,ctacontable,moneda) values ('HSBC','7777','ACERO','1120-0003-000','MXN')");
        Programa.Respuestas.Enqueue("otra");
        Menu(c, "transferirToolStripMenuItem1");
        Assert.Equal(0, Programa.Sql("select * from banco where cuenta='7777'", "YOUR_DATABASE").Rows.Count);
        c.Close();
    }
}
