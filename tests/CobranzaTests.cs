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
    static bool tablas;
    static int folio = 500;

    static cobranza Abre()
    {
        if (!tablas)
        {
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
            tablas = true;
            // cuentas contables de la cobranza, banco destino y cliente con su cuenta contable (nocli 7 -> 1105-0007-000)
            Programa.Sql("insert into nom_conceptos(concepto,cuenta,tipo,clave,usuario) values ('IVA TRASLADADO NO COBRADO','2080-0001-000','Cobranza','IVATNC','DEMO')");
            Programa.Sql("insert into nom_conceptos(concepto,cuenta,tipo,clave,usuario) values ('Iva Trasladado Cobrado(iva Por Pagar)','2080-0002-000','Cobranza','IVATC','DEMO')");
            Programa.Sql("insert into nom_conceptos(concepto,cuenta,tipo,clave,origen,usuario) values ('CLIENTES','1105-0000-000','Cobranza','CLIENTES','Deudora','DEMO')");
            Programa.Sql("insert into nom_conceptos(concepto,cuenta,tipo,clave,origen,usuario) values ('CLIENTES','1105-0000-000','VENTAS','CLIENTES','Deudora','DEMO')");
            foreach (var c in new[] { "2080-0001-000|IVA TRASLADADO NO COBRADO", "2080-0002-000|IVA POR PAGAR", "1105-0007-000|CLIENTE SIETE", "1105-0000-000|CLIENTES", "1102-0001-000|BANCO DEMO" })
                Programa.Sql("insert into catalogo(cuenta,descripcion,tipo,capturable,usuario) values ('" + c.Split('|')[0] + "','" + c.Split('|')[1] + "','Deudora','S','DEMO')");
            Programa.Sql("insert into banco(banco,cuenta,usuario,ctacontable,desccontable,saldofin,rfcbanco) values ('BANAMEX','0123456789','DEMO','1102-0001-000','BANCO DEMO',0,'BNM840515VB1')");
            Programa.Sql("insert into clientes_admin(nocli,nombre,direccion,colonia,cp,rfc,usuario,RegFiscal,email,diascred) values (7,'CLIENTE SIETE SA DE CV','CALLE 7','CENTRO','64000','CSI010101AB1','DEMO','601','cliente7@demo.example',30)");
        }
        var f = Programa.Entrar();
        Programa.Menu(f, "cuentasXCobrarToolStripMenuItem");
        return Programa.Abierto<cobranza>();
    }

    // una factura timbrada del cliente 7 (una partida de 1000 + IVA), por pagar
    static int Factura(double precio1 = 1000)
    {
        int n = ++folio;
        string hoy = DateTime.Today.ToString("MM/dd/yyyy");
        Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,rfc,codigo,descripcion,cantidad,precio1,precio2,iva,ivaretenido,isrretenido,isr,pago,paridad,moneda,metodopago,formapago,fechaalta,fechafactura,tipo,seriefac,uuid,timbrado,usuario,impuesto,tipofactor,c_ObjetoImp,nopoliza) values (" +
            n + "," + n + ",7,'CLIENTE SIETE SA DE CV','CSI010101AB1','78101800','FLETE',1," + precio1 + "," + Math.Round(precio1 * 1.16, 2) + ",0.16,0,0,0,0,1,'MXN','PPD','99','" + hoy + "','" + hoy + "','F','','" +
            Guid.NewGuid().ToString().ToUpper() + "','S','DEMO','002','Tasa','02',0)");
        return n;
    }

    static T C<T>(cobranza c, string nombre) => Programa.Campo<T>(c, nombre);
    static void Menu(cobranza c, string item) { C<ToolStripMenuItem>(c, item).PerformClick(); Application.DoEvents(); }
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // elige al cliente, lista sus facturas timbradas y selecciona la factura n (columna Seleccionar)
    static void EligeFactura(cobranza c, int n)
    {
        Menu(c, "toolStripMenuItem2");            // clientes con facturas
        C<ComboBox>(c, "cbocli").SelectedValue = "CSI010101AB1";
        Menu(c, "facturasTimbradasToolStripMenuItem");
        var g = C<DataGridView>(c, "gridcobra");
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["nofactura"].Value.ToString() == n.ToString()).Index;
        g.CurrentCell = g.Rows[r].Cells["Seleccionar"];
        Programa.Llama(c, "gridcobra_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["Seleccionar"].Index, r));
        Application.DoEvents();
    }

    // captura el pago de lo seleccionado y lo graba (menú Grabar pago)
    static void Paga(cobranza c, string monto)
    {
        C<Button>(c, "button19").PerformClick();     // revisa el régimen del cliente y muestra los datos del pago
        C<TextBox>(c, "monto").Text = monto;
        C<TextBox>(c, "fecdeposito").Text = DateTime.Today.ToString("dd/MM/yyyy");
        C<ComboBox>(c, "metodo").Text = "TRANSFERENCIA";
        C<ComboBox>(c, "cbobanco").SelectedValue = "0123456789";
        C<TextBox>(c, "refer").Text = "DEP-" + folio;
        Menu(c, "toolStripMenuItem1");
    }

    [Fact]
    public void AbreDesdeElMenuConSusPestanasYListaLasFacturasDelCliente()
    {
        var c = Abre();
        int n = Factura();
        Assert.True(C<TabControl>(c, "tabControl1").TabPages.Count >= 8);
        Menu(c, "toolStripMenuItem2");
        var cli = C<ComboBox>(c, "cbocli");
        cli.SelectedValue = "CSI010101AB1";
        Assert.Equal("CSI010101AB1", cli.SelectedValue);
        Menu(c, "facturasTimbradasToolStripMenuItem");
        var g = C<DataGridView>(c, "gridcobra");
        Assert.Contains(g.Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["nofactura"].Value.ToString() == n.ToString());
        Assert.Equal("cliente7@demo.example", C<TextBox>(c, "email").Text);
        c.Show(); Application.DoEvents();
        System.Diagnostics.Process.Start("/bin/sh", "-c \"import -window root /tmp/m13-cobranza.png\"").WaitForExit();
        c.Close();
    }

    [Fact]
    public void GrabarElPagoActualizaLaFacturaLosCobrosYLaPoliza()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Assert.Equal(n.ToString(), C<TextBox>(c, "qfactura").Text);
        Assert.Equal(1, C<DataGridView>(c, "gridtodas").Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));
        Paga(c, "1160");
        Assert.Contains("Informacion almacenada", Mensajes());
        Assert.Equal(1160m, Convert.ToDecimal(Programa.Sql("select pago from pedidos where nofactura=" + n).Rows[0][0]));
        var cobro = Programa.Sql("select * from mov_cobros where nofactura=" + n);
        Assert.Single(cobro.Rows);
        Assert.Equal(1160m, Convert.ToDecimal(cobro.Rows[0]["cobro"]));
        Assert.Equal("TRANSFERENCIA", cobro.Rows[0]["formapago"].ToString());
        string pol = cobro.Rows[0]["nopoliza"].ToString();
        var partidas = Programa.Sql("select cuenta,debe,haber from poliza_itemIII where nopoliza=" + pol + " and usuario='DEMO'");
        Assert.Contains(partidas.Rows.Cast<DataRow>(), r => r["cuenta"].ToString() == "1102-0001-000" && Convert.ToDecimal(r["debe"]) == 1160m);
        Assert.Contains(partidas.Rows.Cast<DataRow>(), r => r["cuenta"].ToString() == "1105-0007-000" && Convert.ToDecimal(r["haber"]) == 1160m);
        c.Close();
    }

    [Fact]
    public void SinFechaDeDepositoNoGrabaElPago()
    {
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        C<Button>(c, "button19").PerformClick();
        C<TextBox>(c, "monto").Text = "100";
        C<TextBox>(c, "fecdeposito").Text = "";
        Menu(c, "toolStripMenuItem1");
        Assert.Contains("Cuidado escribir la fecha de deposito", Mensajes());
        Assert.Equal(0, Programa.Sql("select * from mov_cobros where nofactura=" + n).Rows.Count);
        c.Close();
    }

    static string Directorio(cobranza c) => C<string>(c, "directorio").Replace('\\', '/') + "DEMO/";

    static void Timbra(cobranza c)
    {
        Directory.CreateDirectory(Directorio(c));
        new System.Drawing.Bitmap(10, 10).Save(Directorio(c) + "logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        C<ComboBox>(c, "comboBox9").SelectedValue = "03";
        C<ComboBox>(c, "comboBox10").SelectedValue = "PPD";
        C<ComboBox>(c, "comboBox11").SelectedValue = "MXN";
        try { Menu(c, "toolStripMenuItem22"); }
        catch (System.ComponentModel.Win32Exception) { }   // abrir el PDF del complemento: esta máquina no tiene visor
    }

    [Fact]
    public void SinTimbresNoTimbraElComplemento()
    {
        Programa.Sql("update empresa set timbres=0 where usuario='DEMO'");
        var c = Abre();
        int n = Factura();
        EligeFactura(c, n);
        Paga(c, "1160");
        Timbra(c);
        Assert.Contains(Mensajes(), m => m.Contains("se agotaron tus timbres"));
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
        string comp = C<TextBox>(c, "consecutivo").Text;
        Assert.True(comp.Length > 0, string.Join("|", Mensajes()));
        string xml = File.ReadAllText(Directorio(c) + "Complemento" + Convert.ToInt32(comp).ToString("000000") + ".xml");
        Assert.Contains("tfd:TimbreFiscalDigital", xml);
        Assert.Contains("pago20:DoctoRelacionado", xml);
        var reg = Programa.Sql("select * from complemento_cobranza_cfdi where mynumero=" + comp);
        Assert.Equal(36, reg.Rows[0]["uuid"].ToString().Length);
        Assert.Equal(comp, Programa.Sql("select pedido from mov_cobros where nofactura=" + n).Rows[0][0].ToString());
        Assert.True(File.Exists(Directorio(c) + "complemento" + Convert.ToInt32(comp).ToString("000000") + ".pdf"));
        Assert.Equal(9, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        c.Close();
    }
}
