// Pruebas de ordencompra (ordenes de compra, entradas al almacen, poliza de la factura del proveedor y sus PDF),
// abierto desde el menu produccion de Form1 (permiso fcompras 1, 3 o 4).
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
/// Exercises the purchase-order form end to end through its menus, buttons and grid handlers,
/// checking both what the form shows and the rows it leaves in the database. Each test opens a
/// fresh form through the main menu. Most tests seed their own order with Siembra so they do not
/// depend on one another's data. Shared static state (the number counter, the current provider and
/// article, the library's session flags) carries over between tests, so a test that changes a
/// session flag puts it back.
/// </summary>
public class OrdencompraTests
{
    // ---------------- preparacion ----------------

    static bool preparado;

    // Tablas que crea "Verificar Tablas" de maketables (misma definicion que alla) y las de articulos y contabilidad
    // que ordencompra lee; se crean solo si faltan. Un proveedor, un articulo, las cuentas y el centro de costos de la empresa.
    static void Prepara()
    {
        // The flag is set before any statement runs, so the seed rows are written at most once per
        // test process; a second call would otherwise insert duplicate counters, cost centres and
        // catalog accounts.
        if (preparado) return;
        preparado = true;
        // Each CREATE goes through Crea, so a table that already exists raises a SqlException that
        // is swallowed and the run continues with the existing definition.
        Crea("CREATE TABLE proveedores(noprov int ,nombre varchar(250) ,direccion varchar(60) ,colonia varchar(50) ,ciudad varchar(50) ,estado varchar(50) ,cp varchar(10) ,telefonos varchar(50) ,contacto varchar(50) ,tel varchar(50) ,cuenta varchar(20) ,descuenta varchar(50) ,rfc varchar(50) ,diascred int ,credito decimal(10, 2) ,retieneisr varchar(2) ,porisr decimal(10, 2) ,iva varchar(10) ,poriva decimal(10, 2) ,fechaalta datetime ,nick varchar(30) ,retencioncedular decimal(10, 2) ,tipoprov varchar(24) ,ivaretenido decimal(10, 2) ,periodo varchar(30) ,diottipo varchar(12) ,diottoper varchar(30) ,diotidfiscal varchar(30) ,nombreext varchar(60) ,paisres varchar(60) ,nacionalidad varchar(60) ,provimporta varchar(1) ,imitecredito decimal(10, 2) ,email varchar(50) ,curp varchar(25) ,usuario varchar(30),provant int)");
        Crea("CREATE TABLE contador_oc(noid int,nick varchar(30))");
        Crea("CREATE TABLE polhd_DEMO (nopoliza bigint IDENTITY(1,1) NOT NULL, referencia varchar(100),fecha datetime,comentario varchar(200), debe decimal(18,2), haber decimal(18,2), tipo varchar(1), usuario varchar(30), noploperiodo int, remark varchar(200))");
        Crea("CREATE TABLE gestion(consecutivo int  IDENTITY(1,1) ,nick varchar  (50) ,objetivo varchar  (255) ,fecha datetime,atendido varchar  (3) ,nick_destino varchar  (50) ,nombre varchar  (200) ,modo varchar  (20) ,fecha_atencion datetime,tipo_dct varchar  (40) ,nodct varchar  (40) ,usuario varchar  (50) ,hora varchar  (10) ,fecha_termina datetime,titulo varchar  (100) ,key_info varchar  (90) ,telefono varchar  (11) ,sms varchar  (30),grupo varchar(40) )");
        Crea("CREATE TABLE centrocostos(id int IDENTITY(1,1) NOT NULL, centro varchar(50), usuario varchar(30), cuenta varchar(18))");
        Crea("CREATE TABLE articul (id int IDENTITY(1,1) NOT NULL, codigo varchar(50), clave varchar(50), descripcion varchar(1000), unidad varchar(50), costo decimal(18,4), iva decimal(12,4), umprov decimal(15,4), vta3 decimal(18,4), marcanum int, usuario varchar(30))");
        Crea("CREATE TABLE catalogo (cuenta varchar(20), descripcion varchar(200), debe decimal(18,2), haber decimal(18,2), tipo varchar(20), nivel varchar(2), capturable varchar(1), grupo varchar(50), concatena varchar(250), nick varchar(30), clase varchar(20), balance varchar(2), perdidayganancia varchar(2), usuario varchar(30), escompras varchar(50))");
        Crea("CREATE TABLE nom_conceptos (clave varchar(50), cuenta varchar(20), descripcion varchar(100), usuario varchar(30))");
        Crea("CREATE TABLE articul_almacen (linea int, fechaultmov datetime, costo decimal(18,4), descripcion varchar(1000), unidad varchar(50), codigo varchar(50), idarticul int, existencia decimal(18,4), almacen varchar(50), usuario varchar(30))");
        Crea("CREATE TABLE movimiento_articul (consecutivo int IDENTITY(1,1) NOT NULL, idarticul varchar(30), descripcion varchar(1000), cantidad decimal(18,4), almacen varchar(50), fecha datetime, movi varchar(30), usuario varchar(30), existencia decimal(18,4), costprom decimal(18,4))");
        // The counter row gives select max(noid) a starting value; tests that save a new order
        // read max(noid) and expect the saved order to take the next number.
        Programa.Sql("insert into contador_oc(noid,nick) values (100,'inicial')");
        Programa.Sql("insert into centrocostos(centro,usuario,cuenta) values ('PLANTA','DEMO','5100')");
        // Only one account has an empty escompras; the other three are tagged for the warehouse,
        // creditable tax and suppliers, which the voucher test expects on its three lines.
        Programa.Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('5100-0001-000','COMPRAS GENERALES','S','DEMO','','Deudora')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('1150-0001-000','ALMACEN','S','DEMO','ALMACEN','Deudora')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('1180-0001-000','IVA POR ACREDITAR','S','DEMO','IVA POR ACREDITAR','Deudora')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('2100-0000-000','PROVEEDORES','N','DEMO','PROVEEDORES','Acreedora')");
        // The Compras concept points at the general purchases account, the same account Siembra
        // writes into each seeded order and the one the save test expects on the new order.
        Programa.Sql("insert into nom_conceptos(clave,cuenta,descripcion,usuario) values ('Compras','5100-0001-000','COMPRAS','DEMO')");
    }

    /// <summary>
    /// Wraps a DDL statement so an existing table is not an error; any other exception type still
    /// fails the test.
    /// </summary>
    static void Crea(string sql)
    {
        try { Programa.Sql(sql); }
        catch (System.Data.SqlClient.SqlException) { } // ya existe (schema.sql u otra prueba)
    }

    /// <summary>
    /// Every Nueva and Siembra increments this before use, so each order, provider and article code
    /// built from it is unique within a run.
    /// </summary>
    static int cuenta = 705000;   // numeros de orden propios: otras pruebas (Budgets) hacen ordenes desde 1

    // proveedor y articulo propios de cada orden sembrada (otras pruebas siembran proveedores y articulos con sus numeros y RFC)
    static string prov, rfcprov, art;

    // un proveedor nuevo (noprov de 4 digitos: la cuenta del proveedor es 2100-<noprov>-000) con su RFC
    static void Proveedor()
    {
        // The provider number is the last four digits of the counter: a counter of 705001 gives
        // provider 5001, RFC ANO015001AA1 and supplier account 2100-5001-000, which the XML test
        // rebuilds the same way.
        prov = (cuenta % 10000).ToString();
        rfcprov = "ANO01" + prov + "AA1";
        // The provider row carries the e-mail address and name that the e-mail and invoice tests
        // later expect to find in the messages and PDFs.
        Programa.Sql("insert into proveedores(noprov,nombre,rfc,email,telefonos,direccion,colonia,ciudad,estado,cp,usuario) values (" + prov + ",'ACEROS DEL NORTE SA','" + rfcprov + "','ventas@aceros.example','8112345678','CALLE 1','CENTRO','MONTERREY','NL','64000','DEMO')");
    }

    // un articulo nuevo; su id queda en art
    static void Articulo(string descripcion, string costo)
    {
        // Code and key are built from the current counter, so the same counter value always pairs
        // one provider with its articles; the cost is the argument, while vta3 is always 12.5.
        Programa.Sql("insert into articul(codigo,clave,descripcion,unidad,costo,iva,umprov,vta3,usuario) values ('OC-" + cuenta + "','CB" + cuenta + "','" + descripcion + "','PZA'," + costo + ",0.16,1,12.5,'DEMO')");
        // The id is taken as the highest id right after the insert, which only holds while nothing
        // else inserts into articul at the same moment.
        art = Sql("select max(id) from articul").Rows[0][0].ToString();
    }

    // Nueva y, en la lista, un proveedor nuevo
    static void Nueva(ordencompra o)
    {
        // The counter is advanced before Proveedor so the new provider number differs from every
        // earlier one in the run.
        ++cuenta;
        Proveedor();
        Menu(o, "nuevaServiciosToolStripMenuItem");
        var gp = C<DataGridView>(o, "gridproveedores");
        // First throws if the provider list does not contain the provider just inserted, which
        // fails the test at this step rather than later.
        int ren = gp.Rows.Cast<DataGridViewRow>().First(r => r.Cells["noprov"].Value?.ToString() == prov).Index;
        gp.CurrentCell = gp.Rows[ren].Cells["nombre"];
        // The click is raised on the Seleccion column with the name cell current, the same shape a
        // real click in that column produces, so the handler loads that provider into the order
        // header.
        Programa.Llama(o, "gridproveedores_CellClick", gp, new DataGridViewCellEventArgs(gp.Columns["Seleccion"].Index, ren));
    }

    // una orden de compra escrita en la base (un renglon: 10 TORNILLO a 12.50 con IVA 16%) con el tipo dado
    static string Siembra(string tipo, string claveoc = "")
    {
        // Prepara runs first because a seeding test may call Siembra before Abre has run.
        Prepara();
        // The counter value becomes the order number, so seeded orders never collide with those
        // other tests number from 1.
        string no = (++cuenta).ToString();
        Proveedor();
        Articulo("TORNILLO HEXAGONAL 1/2", "12.5");
        // Totals are consistent for one line: 10 pieces at 12.5 give 125, and with 16% tax precio2
        // is 145, the same amounts the invoice XML and the printed and CSV reports expect. The
        // delivery date literal's month is what later shows up in the order key.
        Programa.Sql("insert into orden_compra(nopedido,rfc,nombrecliente,nocliente,tipo,fechaalta,fechaentrega,usuario,nick,segcoment,precio2,diascred,credito,almacen,moneda,paridad,codigo,id,claveoc,descripcion,precio1,iva,cantidad,unidad,cantcliente,costo,cuenta,centrocosto,entregada) values (" +
            no + ",'" + rfcprov + "','ACEROS DEL NORTE SA'," + prov + ",'" + tipo + "','12/01/2026','12/05/2026','DEMO','admin','',145,30,1000,'MATRIZ','PESOS',1,'" + art + "',1,'" + claveoc + "','TORNILLO HEXAGONAL 1/2',12.5,0.16,10,'PZA',10,12.5,'5100-0001-000',1,0)");
        return no;
    }

    /// <summary>
    /// A null argument keeps the purchase permission the login sets; tests pass a value to exercise
    /// a restricted permission.
    /// </summary>
    static ordencompra Abre(string fcompras = null)
    {
        // el programa trabaja con fechas de Mexico (dd/MM/yyyy en los DateTimePicker, como milibreria.checafechamex las lee)
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // Iniciar and Entrar prepare the program and log in, and the permission override must come
        // after Entrar so the login cannot replace it.
        Programa.Iniciar();
        Prepara();
        var f = Programa.Entrar();
        if (fcompras != null) milibreria.fcompras = fcompras;
        Programa.Menu(f, "produccionToolStripMenuItem1");
        // Returns the form instance the menu click opened; the tests drive it directly and close
        // it at the end.
        return Programa.Abierto<ordencompra>();
    }

    static T C<T>(ordencompra o, string nombre) => Programa.Campo<T>(o, nombre);

    static void Menu(ordencompra o, string item)
    {
        // PerformClick runs the handler synchronously, and DoEvents then pumps pending window
        // messages so grids and labels reflect the change before the assertions.
        C<ToolStripMenuItem>(o, item).PerformClick();
        Application.DoEvents();
    }

    static void Boton(ordencompra o, string nombre)
    {
        C<Button>(o, nombre).PerformClick();
        Application.DoEvents();
    }

    // Transfer (button7): el diseñador del primer commit lo deja oculto (Visible = false) y ningun codigo lo muestra;
    // la prueba lo muestra con los paneles que lo contienen para oprimirlo
    static void Transfer(ordencompra o)
    {
        // Walks from the button up to the form making each parent visible, since a button inside a
        // hidden container ignores PerformClick.
        for (Control c = C<Button>(o, "button7"); c != o; c = c.Parent) c.Visible = true;
        Boton(o, "button7");
    }

    /// <summary>
    /// The message list is locked because the program appends to it; an empty string is returned
    /// when no message was shown yet.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    static DataTable Sql(string sql) => Programa.Sql(sql);

    // Administracion > Ver > Todas y la celda "Selecciona" de la orden dada
    static void Selecciona(ordencompra o, string nopedido, string menu = "todasToolStripMenuItem")
    {
        Menu(o, menu);
        var g = C<DataGridView>(o, "Gridoc");
        // The row is looked up by order number, not by position, because the list also shows
        // orders seeded by other tests.
        int ren = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["nopedido"].Value?.ToString() == nopedido).Index;
        int col = g.Columns["Selecciona"].Index;
        g.CurrentCell = g.Rows[ren].Cells[col];
        // The handler is invoked by name with the Selecciona column, which loads that order into
        // the detail grid and header fields the later assertions read.
        Programa.Llama(o, "Gridoc_CellClick_1", g, new DataGridViewCellEventArgs(col, ren));
        Application.DoEvents();
    }

    // Entrada Almacen: el estado en el combo y la orden en la lista
    static void SeleccionaEntrada(ordencompra o, string nopedido, string estado)
    {
        Menu(o, "entradaAlmacenToolStripMenuItem");
        // Setting the state text alone does not reload the list; comboBox1_Leave is what queries
        // orders in that state.
        C<ComboBox>(o, "comboBox1").Text = estado;
        Programa.Llama(o, "comboBox1_Leave");
        var g = C<DataGridView>(o, "Gridoc");
        int ren = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["nopedido"].Value?.ToString() == nopedido).Index;
        int col = g.Columns["Selecciona"].Index;
        g.CurrentCell = g.Rows[ren].Cells[col];
        Programa.Llama(o, "Gridoc_CellClick_1", g, new DataGridViewCellEventArgs(col, ren));
        // After the order is loaded the first warehouse is chosen, which the entry step needs to
        // know where stock goes.
        C<ComboBox>(o, "finder").SelectedIndex = 0;
        Application.DoEvents();
    }

    /// <summary>
    /// The path is tied to the seeded company's user, so generated PDFs, CSVs and logos for these
    /// tests all land in this one folder next to the executable.
    /// </summary>
    static string Carpeta() => Application.StartupPath + "/COMPRAS/DEMO";   // la del usuario de la empresa sembrada (milibreria.Usuario tras el login)

    // el logo que el usuario pone en la carpeta de compras (logo.jpg para Formato1, logo2.jpg para Formato)
    static void Logos()
    {
        // The folder is created first because Bitmap.Save does not create missing directories.
        Directory.CreateDirectory(Carpeta());
        using (var bmp = new System.Drawing.Bitmap(120, 40))
        {
            // Any valid JPEG works; the image content is never checked, only its presence lets
            // printing go ahead.
            using (var g = System.Drawing.Graphics.FromImage(bmp)) g.Clear(System.Drawing.Color.SteelBlue);
            bmp.Save(Carpeta() + "/logo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            bmp.Save(Carpeta() + "/logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }

    // el texto de un PDF (el de sus flujos comprimidos, sin formato)
    static string TextoPdf(string archivo)
    {
        // The file is decoded with code page 1252, a one-byte-per-character encoding, so each
        // index found in the string is also the byte offset into the array used below.
        var d = File.ReadAllBytes(archivo);
        string todo = System.Text.Encoding.GetEncoding(1252).GetString(d);
        var texto = new System.Text.StringBuilder();
        int i = 0;
        // Each pass finds the next stream keyword; since endstream also contains it, the loop
        // skips past each endstream after reading the data.
        while ((i = todo.IndexOf("stream", i, StringComparison.Ordinal)) >= 0)
        {
            // Stream data starts after the line break that ends the stream keyword line; when no
            // break exists IndexOf returns -1, ini becomes 0 and the loop stops.
            int ini = todo.IndexOf('\n', i) + 1;
            int fin = todo.IndexOf("endstream", ini, StringComparison.Ordinal);
            if (ini <= 0 || fin < 0) break;
            try
            {
                // Two bytes are skipped because Flate streams carry a zlib header that
                // DeflateStream does not read; the trailing checksum and line break fall after the
                // end of the deflate data and are not read as text.
                using (var ms = new MemoryStream(d, ini + 2, fin - ini - 2))
                using (var z = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress))
                using (var r = new StreamReader(z, System.Text.Encoding.GetEncoding(1252)))
                {
                    string s = r.ReadToEnd();
                    // Only strings shown with the Tj operator are kept, joined by spaces, so
                    // assertions look for whole phrases as the PDF draws them; text drawn by other
                    // operators is not seen.
                    foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(s, @"\((.*?)\)\s*Tj"))
                        texto.Append(m.Groups[1].Value).Append(' ');
                }
            }
            catch (Exception) { }
            // Nine is the length of endstream, so the next search starts after this stream.
            i = fin + 9;
        }
        return texto.ToString();
    }

    // la factura del proveedor (CFDI 4.0 timbrado) por el total de la orden sembrada
    static string Factura(string nombreEmisor, string folio)
    {
        // The file goes in the test data folder, with the folio in the name so each invoice gets
        // its own file.
        string archivo = Path.Combine(Programa.Datos, "factura" + folio + ".xml");
        // The emitter RFC is the current provider's, so this must be called after Siembra; the
        // folio is also embedded in the stamp UUID, which the voucher lines are later queried by.
        // Amounts match the seeded order: subtotal 125, tax 20, total 145.
        File.WriteAllText(archivo, @"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""4.0"" Serie=""A"" Folio=""" + folio + @""" Fecha=""2026-12-10T10:00:00"" FormaPago=""03"" NoCertificado=""00001000000500000000"" SubTotal=""125.00"" Moneda=""MXN"" Total=""145.00"" TipoDeComprobante=""I"" Exportacion=""01"" MetodoPago=""PUE"" LugarExpedicion=""64000"">
  <cfdi:Emisor Rfc=""" + rfcprov + @""" Nombre=""" + nombreEmisor + @""" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""EDE010101AB1"" Nombre=""EMPRESA DEMO SA DE CV"" DomicilioFiscalReceptor=""64000"" RegimenFiscalReceptor=""601"" UsoCFDI=""G01""/>
  <cfdi:Conceptos>
    <cfdi:Concepto ClaveProdServ=""31161500"" Cantidad=""10"" ClaveUnidad=""H87"" Descripcion=""TORNILLO HEXAGONAL 1/2"" ValorUnitario=""12.50"" Importe=""125.00"" ObjetoImp=""02"">
      <cfdi:Impuestos><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
    </cfdi:Concepto>
  </cfdi:Conceptos>
  <cfdi:Impuestos TotalImpuestosTrasladados=""20.00""><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
  <cfdi:Complemento><tfd:TimbreFiscalDigital Version=""1.1"" UUID=""6F1C2A3B-" + folio + @"-4222-8333-944455556666"" FechaTimbrado=""2026-12-10T10:05:00"" RfcProvCertif=""SAT970701NN3"" NoCertificadoSAT=""00001000000500000001""/></cfdi:Complemento>
</cfdi:Comprobante>");
        // The path is handed to Programa.EligeArchivo so the form's file dialog returns it.
        return archivo;
    }

    // ---------------- trabajos ----------------

    [Fact]
    public void NuevaOrdenConArticuloBuscadoSeGrabaConSuNumero()
    {
        // The article is created after Nueva so its description carries the same counter value as
        // the provider just selected.
        var o = Abre();
        Nueva(o);
        Articulo("TORNILLO ALLEN " + cuenta, "10");
        // The selected provider's number appears in the header label, showing the provider click
        // took effect.
        Assert.Equal(prov, C<Label>(o, "nocliente").Text);
        // Busqueda Articulos > Descripcion: el dialogo Buscar_Articulo filtra por lo escrito y regresa el articulo
        Programa.Respuestas.Enqueue("ALLEN " + cuenta);
        Menu(o, "descripcionToolStripMenuItem");
        // The search dialog takes the queued text as its filter; the counter in the description
        // makes this article the only match.
        Assert.Equal("TORNILLO ALLEN " + cuenta, C<ComboBox>(o, "Descripcion").Text);
        // The supplier cost shown is 12.5, the article's vta3, not its cost of 10.
        Assert.Equal("12.5", C<TextBox>(o, "costprov").Text);
        C<TextBox>(o, "cantidad").Text = "10";
        Programa.Llama(o, "cantidad_Leave");
        Menu(o, "toolStripMenuItem1");
        // The grand total after adding the line is 10 x 12.5 = 125 plus 16% tax, 145.00.
        Assert.Equal("145.00", C<Label>(o, "gtot").Text);
        C<ComboBox>(o, "finder").SelectedIndex = 0;
        C<TextBox>(o, "diasentrega").Text = "5";
        C<TextBox>(o, "diascred").Text = "30";
        C<TextBox>(o, "montocred").Text = "1000";
        // The number the save will use is read from the counter before saving: max(noid) plus one.
        int antes = Convert.ToInt32(Sql("select max(noid) from contador_oc").Rows[0][0]);
        // The queued Yes answers the save confirmation.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(o, "grabarToolStripMenuItem");
        Assert.Equal("Termino el proceso, favor de verificar si todo es correcto!", UltimoMensaje());
        string no = (antes + 1).ToString();
        Assert.Equal(no, C<Label>(o, "consecutivo").Text);
        var r = Sql("select * from orden_compra where nopedido=" + no);
        Assert.Equal(1, r.Rows.Count);
        // A newly saved order starts in state P.
        Assert.Equal("P", r.Rows[0]["tipo"].ToString());
        Assert.Equal(rfcprov, r.Rows[0]["rfc"].ToString());
        Assert.Equal(art, r.Rows[0]["codigo"].ToString());
        Assert.Equal(10m, Convert.ToDecimal(r.Rows[0]["cantidad"]));
        Assert.Equal(12.5m, Convert.ToDecimal(r.Rows[0]["precio1"]));
        Assert.Equal(145m, Convert.ToDecimal(r.Rows[0]["precio2"]));
        Assert.Equal("MATRIZ", r.Rows[0]["almacen"].ToString());
        Assert.Equal("5100-0001-000", r.Rows[0]["cuenta"].ToString());
        Assert.Equal(DateTime.Today, Convert.ToDateTime(r.Rows[0]["fechaalta"]).Date);
        // The save also records the new number in the counter table, so the next order gets the
        // following number.
        Assert.Equal(1, Sql("select * from contador_oc where noid=" + no).Rows.Count);
        o.Close();
    }

    [Fact]
    public void PartidaQueNoSeGrabaSeAvisaYNoSeGrabanLosPedimentos()
    {
        var o = Abre();
        Nueva(o);
        // Both descriptions include the counter so the dialog filter finds exactly one article
        // each time.
        string primera = "BROCA " + cuenta, segunda = "LIJA " + cuenta;
        Articulo(primera, "10");
        string art1 = art;
        Articulo(segunda, "5");
        foreach (var d in new[] { primera, segunda })
        {
            Programa.Respuestas.Enqueue(d);
            Menu(o, "descripcionToolStripMenuItem");
            C<TextBox>(o, "cantidad").Text = "2";
            Programa.Llama(o, "cantidad_Leave");
            Menu(o, "toolStripMenuItem1");
        }
        C<ComboBox>(o, "finder").SelectedIndex = 0;
        C<TextBox>(o, "nopedi").Text = "PED-" + cuenta;
        // Handled directly by name with a customs number typed in; the assertion at the end checks
        // that no row with that number reaches pedimentos when a line fails.
        Programa.Llama(o, "button12_Click");
        // el servidor rechaza la primera partida (ya hay una con ese numero, descripcion y articulo) y graba la segunda
        string no = (Convert.ToInt32(Sql("select max(noid) from contador_oc").Rows[0][0]) + 1).ToString();
        // This row and the unique index make the insert of the first line fail on the server while
        // the second line's insert still succeeds.
        Sql("insert into orden_compra(nopedido,descripcion,codigo) values (" + no + ",'" + primera + "','" + art1 + "')");
        Sql("create unique index partidaoc on orden_compra(nopedido,descripcion,codigo)");
        try
        {
            Programa.Respuestas.Enqueue(DialogResult.Yes);
            Menu(o, "grabarToolStripMenuItem");
        }
        finally { Sql("drop index orden_compra.partidaoc"); }
        // The filter on usuario separates the saved line from the blocking row, which was inserted
        // without a user.
        Assert.Equal(segunda, Sql("select descripcion from orden_compra where nopedido=" + no + " and usuario='DEMO'").Rows[0][0].ToString());
        // Contains over all messages is used because other messages follow the failure notice.
        lock (Programa.Mensajes) Assert.Contains("existio un problema al almacenar una partida!!!", Programa.Mensajes);
        Assert.Equal(0, Sql("select * from pedimentos where pedimento='PED-" + cuenta + "'").Rows.Count);
        o.Close();
    }

    [Fact]
    public void NvoRenglonAgregaRenglonesDeCaptura()
    {
        var o = Abre();
        Nueva(o);
        string renglones = "select * from articul_captura_compras where usuario='DEMO'";
        // Rows are counted for the company user before the click, since earlier tests may have
        // added rows already.
        int antes = Sql(renglones).Rows.Count;
        Menu(o, "nvoRenglonToolStripMenuItem");
        // 20 renglones de captura mas, y el grid muestra los de la tabla con sus encabezados
        Assert.Equal(antes + 20, Sql(renglones).Rows.Count);
        var gp = C<DataGridView>(o, "gridpedido");
        // The new-row placeholder is excluded so the count matches table rows only.
        Assert.Equal(antes + 20, gp.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        // Checks that the grid shows its own header text for the moneda and isr columns.
        Assert.Equal("Clave", gp.Columns["moneda"].HeaderText);
        Assert.Equal("Sub", gp.Columns["isr"].HeaderText);
        o.Close();
    }

    [Fact]
    public void CancelarUnaOrdenPendienteLaDejaCancelada()
    {
        string no = Siembra("P");
        var o = Abre();
        Selecciona(o, no);
        // The status label holds the one-letter state of the selected order.
        Assert.Equal("P", C<Label>(o, "status").Text);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(o, "cancelarToolStripMenuItem");
        Assert.Equal("cancelacion realizada", UltimoMensaje());
        // Cancellation rewrites the order's state to C in the database, not just in the form.
        Assert.Equal("C", Sql("select tipo from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        o.Close();
    }

    [Fact]
    public void AutorizarConPasswordDaClaveYPasaAAutorizada()
    {
        string no = Siembra("P");
        var o = Abre();
        Selecciona(o, no);
        // The queued text answers the password prompt.
        Programa.Respuestas.Enqueue("Word");
        Menu(o, "autorizaOCToolStripMenuItem");
        Assert.Equal("Informacion almacenada", UltimoMensaje());
        var r = Sql("select tipo,claveoc from orden_compra where nopedido=" + no).Rows[0];
        Assert.Equal("B", r["tipo"].ToString());
        // The authorization key is the order number, a dash and the current month number, without
        // padding.
        Assert.Equal(no + "-" + DateTime.Now.Month, r["claveoc"].ToString());
        o.Close();
    }

    [Fact]
    public void LeerXmlYAutorizaGeneraPolizaCxpYFactura()
    {
        // The order is seeded as authorized with a key, the state from which the invoice can be
        // read.
        string no = Siembra("A", "X-1");
        var o = Abre();
        Selecciona(o, no);
        // This Yes answers the question the form asks while reading the XML; a second one is
        // queued before the voucher button.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Programa.EligeArchivo(Factura("ACEROS DEL NORTE SA", "5501"));
        Menu(o, "leerXMLToolStripMenuItem");
        // Fields show the XML amounts without trailing zeros: subtotal 125, tax 20, total 145.
        Assert.Equal("125", C<TextBox>(o, "stot").Text);
        Assert.Equal("20", C<TextBox>(o, "siva").Text);
        Assert.Equal("145", C<TextBox>(o, "qmonto").Text);
        string cta = "2100-" + prov + "-000";
        Assert.Equal(cta, C<Control>(o, "ctacont").Text);
        // Reading the invoice also creates the supplier's ledger account under the provider's name
        // when it is missing.
        Assert.Equal(1, Sql("select * from catalogo where cuenta='" + cta + "' and descripcion='ACEROS DEL NORTE SA'").Rows.Count);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        C<Button>(o, "button2").PerformClick();
        Application.DoEvents();
        // The message keeps a trailing space.
        Assert.Equal("poliza generada ", UltimoMensaje());
        // The label returns the new voucher number, which is the identity value of the header row.
        string poliza = C<Label>(o, "label1").Text;
        var h = Sql("select * from polhd_DEMO where nopoliza=" + poliza).Rows[0];
        // The voucher reference uses the invoice folio, not the order number.
        Assert.Equal("OC=5501", h["referencia"].ToString());
        Assert.Equal(145m, Convert.ToDecimal(h["debe"]));
        // Sorting by account text puts the lines in a fixed order: 1150 warehouse, then 1180
        // creditable tax, then the 2100 supplier account.
        var items = Sql("select cuenta,debe,haber from poliza_itemIII where nopoliza=" + poliza + " and uuid='6F1C2A3B-5501-4222-8333-944455556666' order by cuenta");
        // Three lines balance the entry: 125 plus 20 on the debit side equals 145 credited to the
        // supplier, and the header's debit total is also 145.
        Assert.Equal(3, items.Rows.Count);
        Assert.Equal("1150-0001-000", items.Rows[0]["cuenta"].ToString());
        Assert.Equal(125m, Convert.ToDecimal(items.Rows[0]["debe"]));
        Assert.Equal("1180-0001-000", items.Rows[1]["cuenta"].ToString());
        Assert.Equal(20m, Convert.ToDecimal(items.Rows[1]["debe"]));
        Assert.Equal(cta, items.Rows[2]["cuenta"].ToString());
        Assert.Equal(145m, Convert.ToDecimal(items.Rows[2]["haber"]));
        // The payable row links the order to the invoice number and the total at the exchange rate
        // of 1.
        var cxp = Sql("select * from compras_autorizadas where nopedido=" + no).Rows[0];
        Assert.Equal(5501, Convert.ToInt32(cxp["nofactura"]));
        Assert.Equal(145m, Convert.ToDecimal(cxp["totparidad"]));
        var oc = Sql("select tipo,nofactura from orden_compra where nopedido=" + no).Rows[0];
        // After the voucher the order moves to state F and keeps the invoice folio.
        Assert.Equal("F", oc["tipo"].ToString());
        Assert.Equal("5501", oc["nofactura"].ToString());
        o.Close();
    }

    [Fact]
    public void EntradaAlAlmacenSubeExistenciaCostoYKardex()
    {
        string no = Siembra("B", "");
        // A price of 3 differs from the article's catalog cost, so the stock cost asserted below
        // can only come from the order line.
        Sql("update orden_compra set precio1=3 where nopedido=" + no);
        var o = Abre();
        SeleccionaEntrada(o, no, "Compra Autorizada");
        // The key is the order number and the month of the seeded delivery date.
        Assert.Equal(no + "-12", C<TextBox>(o, "claveoc").Text); // numero y mes de la fecha de entrega
        var gp = C<DataGridView>(o, "gridpedido");
        // Marking all 10 pieces received completes the order, so the backorder becomes 0.
        gp.Rows[0].Cells["entregada"].Value = 10;
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(o, "eNTRADAToolStripMenuItem");
        Assert.Equal("Informacion Almacenada.... ", UltimoMensaje());
        var oc = Sql("select tipo,entregada,backorder from orden_compra where nopedido=" + no).Rows[0];
        // A fully received order changes from B to A.
        Assert.Equal("A", oc["tipo"].ToString());
        Assert.Equal(10m, Convert.ToDecimal(oc["entregada"]));
        Assert.Equal(0m, Convert.ToDecimal(oc["backorder"]));
        // la existencia queda en el articulo comprado, no en el numero de renglon de la orden (1)
        var alm = Sql("select * from articul_almacen where idarticul=" + art + " and almacen='MATRIZ'");
        Assert.Equal(1, alm.Rows.Count);
        Assert.Equal(10m, Convert.ToDecimal(alm.Rows[0]["existencia"]));
        Assert.Equal(3m, Convert.ToDecimal(alm.Rows[0]["costo"]));
        // The stock movement is tagged OC followed by the order number, with the resulting stock
        // and average cost.
        var mov = Sql("select * from movimiento_articul where idarticul='" + art + "' and movi='OC" + no + "'").Rows[0];
        Assert.Equal(10m, Convert.ToDecimal(mov["existencia"]));
        Assert.Equal(3m, Convert.ToDecimal(mov["costprom"]));
        // The supplier price list records the price paid for this article from this RFC.
        Assert.Equal(3m, Convert.ToDecimal(Sql("select precio from articulo_proveedor where idart=" + art + " and rfc='" + rfcprov + "'").Rows[0][0]));
        o.Close();
    }

    [Fact]
    public void EntradaParcialSumaSoloLoQueLlega()
    {
        // ya llegaron 4 de 10: la entrada que completa la orden sube 6, no 10
        string no = Siembra("B", "");
        // Setting entregada to 4 together with a stock row of 4 models a previous partial receipt.
        Sql("update orden_compra set precio1=3,entregada=4 where nopedido=" + no);
        // The stock row is inserted directly with a line number that does not clash with ordinary
        // rows.
        Sql("insert into articul_almacen(linea,costo,descripcion,unidad,codigo,idarticul,existencia,almacen,usuario) values (99999,3,'TORNILLO HEXAGONAL 1/2','PZA',''," + art + ",4,'MATRIZ','DEMO')");
        var o = Abre();
        SeleccionaEntrada(o, no, "Compra Autorizada");
        C<DataGridView>(o, "gridpedido").Rows[0].Cells["entregada"].Value = 10;
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(o, "eNTRADAToolStripMenuItem");
        // Final stock is 4 + 6 = 10: only the difference between the new and previous received
        // quantity is added.
        Assert.Equal(10m, Convert.ToDecimal(Sql("select existencia from articul_almacen where idarticul=" + art + " and almacen='MATRIZ'").Rows[0][0]));
        Assert.Equal(6m, Convert.ToDecimal(Sql("select cantidad from movimiento_articul where idarticul='" + art + "' and movi='OC" + no + "'").Rows[0][0]));
        o.Close();
    }

    [Fact]
    public void UndoDeUnaOrdenConEntradaRegresaLaExistencia()
    {
        string no = Siembra("A", "U-1");
        // The order already has 10 received against a stock of 25, so undoing it must remove
        // exactly those 10.
        Sql("update orden_compra set entregada=10 where nopedido=" + no);
        Sql("insert into articul_almacen(linea,costo,descripcion,unidad,codigo,idarticul,existencia,almacen,usuario) values (99999,12.5,'TORNILLO HEXAGONAL 1/2','PZA',''," + art + ",25,'MATRIZ','DEMO')");
        var o = Abre();
        SeleccionaEntrada(o, no, "Autorizadas Entradas");
        // The queued text answers the undo password prompt.
        Programa.Respuestas.Enqueue("Logos");
        Menu(o, "undoOCToolStripMenuItem");
        Assert.Equal("Informacion Recuperada.... ", UltimoMensaje());
        Assert.Equal("U", Sql("select tipo from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        // Stock falls from 25 to 15, and a movement tagged OU with the order number records that
        // resulting stock.
        Assert.Equal(15m, Convert.ToDecimal(Sql("select existencia from articul_almacen where idarticul=" + art + " and almacen='MATRIZ'").Rows[0][0]));
        Assert.Equal(1, Sql("select * from movimiento_articul where idarticul='" + art + "' and movi='OU" + no + "' and existencia=15").Rows.Count);
        o.Close();
    }

    [Fact]
    public void ImprimirLaOrdenHaceElPdfEnSusDosFormatos()
    {
        string no = Siembra("B");
        Logos();
        // The file name is P plus the order number padded to six digits; current order numbers
        // already have six digits.
        string pdf = Carpeta() + "/P" + no.PadLeft(6, '0') + ".pdf";
        File.Delete(pdf);   // el de una corrida anterior (la carpeta queda junto al ejecutable)
        var o = Abre();
        Selecciona(o, no);
        Menu(o, "formato2ToolStripMenuItem");
        // The text is read from the compressed PDF streams, so these checks see only the strings
        // drawn with Tj.
        string texto = TextoPdf(pdf);
        Assert.Contains("ORDEN COMPRA " + no, texto);
        Assert.Contains("EMPRESA DEMO SA DE CV", texto);
        Assert.Contains("ACEROS DEL NORTE SA", texto);
        Assert.Contains("TORNILLO HEXAGONAL 1/2", texto);
        Assert.Contains("145.00", texto);
        // The total is also printed in words.
        Assert.Contains("CIENTO CUARENTA Y CINCO", texto);
        File.Delete(pdf);
        o.Close();
        // The second format is printed from a newly opened form, with the same PDF path removed
        // beforehand so the assertions read the new file.
        o = Abre();
        Selecciona(o, no);
        Menu(o, "formato1ToolStripMenuItem");
        texto = TextoPdf(pdf);
        // The first format prints the entry date day-first with dashes, from a month-first literal
        // in the seed.
        Assert.Contains("Fecha Alta: 01-12-2026", texto);
        Assert.Contains("TORNILLO HEXAGONAL 1/2", texto);
        Assert.Contains("145.00", texto);
        o.Close();
    }

    [Fact]
    public void EnviarEmailMandaLaOrdenEnPdfAlProveedor()
    {
        // la cuenta de correo de la sesion (servidor y remitente): el login no la llena; aqui el buzon de 127.0.0.1
        milibreria.Myhost = "127.0.0.1";
        // The sender address is set before the form opens so the send step has a sender.
        milibreria.emailsmtp = "compras@demo.example";
        string no = Siembra("B");
        Logos();
        var o = Abre();
        string correo = Path.Combine(Programa.Datos, "correo");
        // Counting existing messages first lets the test prove a new one was written.
        int antes = Directory.Exists(correo) ? Directory.GetFiles(correo).Length : 0;
        Selecciona(o, no);
        // Printing first creates the PDF that is attached to the message.
        Menu(o, "formato2ToolStripMenuItem");
        C<TextBox>(o, "toemail2").Text = "ventas@aceros.example";
        Menu(o, "enviarEmailToolStripMenuItem");
        Assert.Equal("Mensaje enviado satisfactoriamente", UltimoMensaje());
        // The newest message by write time is taken as the one just sent.
        var nuevo = Directory.GetFiles(correo).OrderBy(File.GetLastWriteTime).Last();
        Assert.True(Directory.GetFiles(correo).Length > antes);
        string eml = File.ReadAllText(nuevo);
        // The subject has no space between its text and the order number.
        Assert.Contains("Subject: Orden de Compra" + no, eml);
        Assert.Contains("To: ventas@aceros.example", eml);
        // The attachment is the PDF printed just before, found by file name and MIME type.
        Assert.Contains("P" + no.PadLeft(6, '0') + ".pdf", eml);
        Assert.Contains("application/pdf", eml);
        o.Close();
    }

    [Fact]
    public void EmailDeFacturaPorCobrarAvisaAlProveedorSinAdjunto()
    {
        string no = Siembra("B");
        var o = Abre();
        string correo = Path.Combine(Programa.Datos, "correo");
        Selecciona(o, no);
        Menu(o, "enviarEmailFacturaXCobrarToolStripMenuItem");
        Assert.Equal("Mensaje enviado satisfactoriamente", UltimoMensaje());
        // The newest message in the mail folder is read.
        string eml = File.ReadAllText(Directory.GetFiles(correo).OrderBy(File.GetLastWriteTime).Last());
        Assert.Contains("Subject: Orden de Compra Autorizada a Pago" + no, eml);
        Assert.Contains("To: ventas@aceros.example", eml);
        // This notice carries no PDF attachment, unlike the order e-mail.
        Assert.DoesNotContain("application/pdf", eml);
        o.Close();
    }

    [Fact]
    public void ReportesCsvPorCentroDeCostosYPorProducto()
    {
        string no = Siembra("B");
        // A cost-centre name unique to this order lets FindStringExact pick it out from the others
        // in the combo.
        Sql("insert into centrocostos(centro,usuario,cuenta) values ('PLANTA " + no + "','DEMO','5100')");   // su centro de costos
        // The order is pointed at the highest cost-centre id, which is the row just inserted.
        Sql("update orden_compra set centrocosto=(select max(id) from centrocostos) where nopedido=" + no);
        var o = Abre();
        var combo = C<ComboBox>(o, "cc");
        combo.SelectedIndex = combo.FindStringExact("PLANTA " + no);
        Menu(o, "consumosCentroCostosToolStripMenuItem");
        string cc = File.ReadAllText(Carpeta() + "/porcentrocostos.csv");
        Assert.StartsWith("Reporte por Centro de Costos", cc);
        Assert.Contains(art + ",TORNILLO HEXAGONAL 1/2,01/12/2026,", cc);
        // The report line holds the order number and the subtotal 125, 10 x 12.5 without tax.
        Assert.Contains("," + no + ",125,ACEROS DEL NORTE SA,", cc);
        Menu(o, "oCPorProductoToolStripMenuItem");
        // The date window surrounds the seeded entry date so the order falls inside it.
        C<DateTimePicker>(o, "fecini").Value = new DateTime(2026, 11, 30);
        C<DateTimePicker>(o, "fecfin").Value = new DateTime(2026, 12, 2);
        Menu(o, "toolStripMenuItem7");
        string prod = File.ReadAllText(Carpeta() + "/poproveedor.csv");
        Assert.StartsWith("Reporte OC por Productor", prod);
        // The product report prints the price with six decimals, the quantity with two and the tax
        // rate as a fraction.
        Assert.Contains("," + art + ",TORNILLO HEXAGONAL 1/2,12.500000,10.00,0.16," + no + ",", prod);
        o.Close();
    }

    [Fact]
    public void OcPorProveedorPreguntaElProveedorDeLaLista()
    {
        var o = Abre();
        // The queued text answers the provider prompt.
        Programa.Respuestas.Enqueue("ACEROS");
        Menu(o, "oCPorProveedorToolStripMenuItem");
        // Answering the prompt shows the group box that holds the filtered list.
        Assert.True(C<GroupBox>(o, "GroupBox2").Visible);
        o.Close();
    }

    [Fact]
    public void ModificarUnaOrdenPendienteGrabaElSegundoTexto()
    {
        string no = Siembra("P");
        var o = Abre();
        Selecciona(o, no, "modificaToolStripMenuItem1");
        // The modify list shows the state spelled out instead of its one-letter code.
        Assert.Equal("Pendiente por Autorizar", C<Label>(o, "status").Text);
        Assert.Equal("TORNILLO HEXAGONAL 1/2", C<DataGridView>(o, "gridpedido").Rows[0].Cells["descripcion"].Value.ToString());
        C<TextBox>(o, "segdesc").Text = "ENTREGAR EN ANDEN 3";
        // Only the second text is saved by this menu, written into segcoment.
        Menu(o, "sEGUNDOTEXTOToolStripMenuItem");
        Assert.Equal("Actualizacion finalizada", UltimoMensaje());
        Assert.Equal("ENTREGAR EN ANDEN 3", Sql("select segcoment from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        o.Close();
    }

    [Fact]
    public void ListasDeOrdenesPorTipoYPorNumero()
    {
        string p = Siembra("P"), b = Siembra("B");
        var o = Abre();
        // The two lists filter by state: one shows pending orders and not authorized ones, the
        // other the reverse.
        Menu(o, "todasToolStripMenuItem2");
        var g = C<DataGridView>(o, "Gridoc");
        var nums = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nopedido"].Value?.ToString()).ToList();
        Assert.Contains(p, nums);
        Assert.DoesNotContain(b, nums);
        Menu(o, "todasToolStripMenuItem3");
        nums = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nopedido"].Value?.ToString()).ToList();
        Assert.Contains(b, nums);
        Assert.DoesNotContain(p, nums);
        C<TextBox>(o, "pedidobusca").Text = b;
        Boton(o, "button10");
        // A search by exact number brings that order to the first row.
        Assert.Equal(b, g.Rows[0].Cells["nopedido"].Value.ToString());
        o.Close();
    }

    [Fact]
    public void BuscarPorFechaYPorUuidListaLasOrdenes()
    {
        string no = Siembra("B");
        // The order is given a searchable UUID tied to its number.
        Sql("update orden_compra set uuid='UUID-" + no + "' where nopedido=" + no);
        var o = Abre();
        Menu(o, "verOrdenesCompraToolStripMenuItem");
        Menu(o, "porFechaToolStripMenuItem");
        C<DateTimePicker>(o, "dateini").Value = new DateTime(2026, 11, 30);
        C<DateTimePicker>(o, "datefin").Value = new DateTime(2026, 12, 2);
        // chkauto is checked before the date search runs.
        C<CheckBox>(o, "chkauto").Checked = true;
        Boton(o, "button9");
        var nums = C<DataGridView>(o, "Gridoc").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nopedido"].Value?.ToString()).ToList();
        Assert.Contains(no, nums);
        // The queued text answers the UUID prompt, and the found order fills the detail grid.
        Programa.Respuestas.Enqueue("UUID-" + no);
        Menu(o, "buscaUUIDToolStripMenuItem");
        var gp = C<DataGridView>(o, "gridpedido");
        Assert.Equal(no, gp.Rows[0].Cells["nopedido"].Value.ToString());
        o.Close();
    }

    [Fact]
    public void TransferDelServidorAnteriorCopiaLasOrdenesDeCliente01()
    {
        // el servidor anterior (App.config servidor_transfer_oc) es el sustituto; su base "<DB_NAME>" trae las ordenes
        Programa.Sql("insert into orden_compra(nopedido,nocliente,nombrecliente,tipo,fechafactura,fechaalta,usuario,nick,segcoment,precio3,precio2,pago,almacen,moneda,paridad,codigo,id,claveoc,descripcion,precio1,iva,cantidad,unidad,cuenta) values (3401,9,'VIEJO PROVEEDOR','A','01/15/2025','01/10/2025','cliente01','ana','',0,116,0,'MATRIZ','PESOS',1,'5',1,'3401-1','CABLE',100,0.16,1,'PZA','5100')", "<DB_NAME>");
        Programa.Sql("insert into orden_compra(nopedido,nocliente,nombrecliente,tipo,fechafactura,fechaalta,usuario,nick,segcoment,precio3,precio2,pago,almacen,moneda,paridad,codigo,id,claveoc,descripcion,precio1,iva,cantidad,unidad,cuenta) values (3402,9,'VIEJO PROVEEDOR','P','02/15/2025','02/10/2025','cliente01','ana','',0,232,0,'MATRIZ','PESOS',1,'6',1,'3402-2','TUBO',200,0.16,1,'PZA','5100')", "<DB_NAME>");
        var o = Abre();
        // The queued text answers the transfer password prompt.
        Programa.Respuestas.Enqueue("<TRANSFER_PASSWORD>");
        Transfer(o);
        // The copied orders keep their user and numbers.
        var t = Sql("select nopedido,descripcion,fechaalta,fechafactura from orden_compra where usuario='cliente01' and nopedido in (3401,3402) order by nopedido");
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("CABLE", t.Rows[0]["descripcion"].ToString());
        // The month-first literals of the source rows arrive as the same calendar dates.
        Assert.Equal(new DateTime(2025, 1, 10), Convert.ToDateTime(t.Rows[0]["fechaalta"]).Date);
        Assert.Equal(new DateTime(2025, 2, 15), Convert.ToDateTime(t.Rows[1]["fechafactura"]).Date);
        o.Close();
    }

    [Fact]
    public void UploadBackupTraeFacturaYUuidDelServidorRemoto()
    {
        string no = Siembra("A");
        // A row with the same order number is written to the named remote database, carrying
        // invoice data the local order lacks.
        Programa.Sql("insert into orden_compra(nopedido,nofactura,uuid,solicitado,fechafactura,obsoleto,fechaalta) values (" + no + ",77,'UUID-REMOTO',3,'03/01/2025','Ya','02/01/2025')", "compras_remoto_2024");
        var o = Abre();
        // The queued text answers the upload password prompt.
        Programa.Respuestas.Enqueue("transfer");
        Menu(o, "uploadBackupToolStripMenuItem");
        var r = Sql("select nofactura,uuid,obsoleto from orden_compra where nopedido=" + no).Rows[0];
        // Upload copies invoice number, UUID and the obsoleto mark onto the local order.
        Assert.Equal("77", r["nofactura"].ToString());
        Assert.Equal("UUID-REMOTO", r["uuid"].ToString());
        Assert.Equal("Ya", r["obsoleto"].ToString());
        o.Close();
    }

    [Fact]
    public void WhatsappArmaElAvisoDelProveedor()
    {
        string no = Siembra("B");
        var o = Abre();
        Selecciona(o, no);
        Menu(o, "enviarMensajeToolStripMenuItem");
        // With the access flag off, the send is refused.
        Assert.Equal("Cuidado no tienes acceso al uso de whatsapp!", UltimoMensaje());
        // The flag is raised only for the second attempt and lowered in finally so other tests see
        // the default.
        milibreria.vwhats = true; // usuario con acceso a whatsapp
        try
        {
            Menu(o, "enviarMensajeToolStripMenuItem");
            Assert.Equal("Informacion enviado!", UltimoMensaje());
        }
        finally { milibreria.vwhats = false; }
        o.Close();
    }

    // ---------------- reglas ----------------

    [Fact]
    public void SinPermisoDeComprasElMenuNoAbreLaForma()
    {
        Programa.Iniciar();
        Prepara();
        var f = Programa.Entrar();
        // A permission value of 2 is set after login, so it applies to the menu click that
        // follows.
        milibreria.fcompras = "2";
        // Counting open forms before and after shows that no form opens.
        int abiertas = Application.OpenForms.OfType<ordencompra>().Count();
        Programa.Menu(f, "produccionToolStripMenuItem1");
        Assert.Equal("No tienes Acceso a esta opcion ", UltimoMensaje());
        Assert.Equal(abiertas, Application.OpenForms.OfType<ordencompra>().Count());
    }

    [Fact]
    public void ConPermiso4NoSeLeeXmlNiSeDaEntrada()
    {
        // Permission 4 opens the form but blocks reading invoices and stock entries.
        var o = Abre("4");
        Menu(o, "leerXMLToolStripMenuItem");
        Assert.Equal("Sin Acceso...", UltimoMensaje());
        Menu(o, "entradaAlmacenToolStripMenuItem");
        // The two denial messages differ in trailing dots and spaces.
        Assert.Equal("Sin Acceso.... ", UltimoMensaje());
        o.Close();
    }

    [Fact]
    public void GrabarSinAlmacenNoGrabaLaOrden()
    {
        var o = Abre();
        Nueva(o);
        int antes = Sql("select * from orden_compra").Rows.Count;
        // An empty warehouse text makes the save stop at its first check.
        C<ComboBox>(o, "finder").Text = "";
        Menu(o, "grabarToolStripMenuItem");
        Assert.Equal("Cuidado selecciona el almacen a donde se entregara la mercancia", UltimoMensaje());
        // Counting all orders shows nothing was saved.
        Assert.Equal(antes, Sql("select * from orden_compra").Rows.Count);
        o.Close();
    }

    [Fact]
    public void AgregarSinCantidadNoAgregaElRenglon()
    {
        var o = Abre();
        Nueva(o);
        Articulo("TUERCA " + cuenta, "2");
        Programa.Respuestas.Enqueue("TUERCA " + cuenta);
        Menu(o, "descripcionToolStripMenuItem");
        // A zero quantity is refused before a line is added, so the total stays 0.
        C<TextBox>(o, "cantidad").Text = "0";
        Menu(o, "toolStripMenuItem1");
        Assert.Equal("Captura una valor en cantidad o mayor a 0", UltimoMensaje());
        Assert.Equal("0", C<Label>(o, "gtot").Text);
        o.Close();
    }

    [Fact]
    public void NoSeCancelaUnaOrdenQueNoEstaPendiente()
    {
        string no = Siembra("B");
        var o = Abre();
        Selecciona(o, no);
        // No answer is queued because the form refuses before asking.
        Menu(o, "cancelarToolStripMenuItem");
        Assert.Equal("no puedes cancelar ya que no esta como pendiente!", UltimoMensaje());
        Assert.Equal("B", Sql("select tipo from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        o.Close();
    }

    [Fact]
    public void PasswordsIncorrectosNoAutorizanNiHacenUndoNiTransfer()
    {
        string p = Siembra("P"), a = Siembra("A", "W-1");
        var o = Abre();
        Selecciona(o, p);
        // The queued answer differs from the expected password.
        Programa.Respuestas.Enqueue("word");
        Menu(o, "autorizaOCToolStripMenuItem");
        Assert.Equal("Cuidado el password es incorrecto!", UltimoMensaje());
        Assert.Equal("P", Sql("select tipo from orden_compra where nopedido=" + p).Rows[0][0].ToString());
        SeleccionaEntrada(o, a, "Autorizadas Entradas");
        // The same kind of wrong answer is given to the undo prompt.
        Programa.Respuestas.Enqueue("logos");
        Menu(o, "undoOCToolStripMenuItem");
        Assert.Equal("Cuidado el password no es correcto", UltimoMensaje());
        Assert.Equal("A", Sql("select tipo from orden_compra where nopedido=" + a).Rows[0][0].ToString());
        // Orders are counted before the transfer attempt, so a refused transfer leaves the count
        // unchanged.
        int antes = Sql("select * from orden_compra").Rows.Count;
        Programa.Respuestas.Enqueue("transfer");
        Transfer(o);
        Assert.Equal("Cuidado el password no es correcto", UltimoMensaje());
        Assert.Equal(antes, Sql("select * from orden_compra").Rows.Count);
        o.Close();
    }

    [Fact]
    public void EntradaSinClaveDeOcNoMueveElAlmacen()
    {
        string no = Siembra("B", "");
        var o = Abre();
        SeleccionaEntrada(o, no, "Compra Autorizada");
        // Clearing the key field is enough to stop the entry, even with a received quantity
        // entered.
        C<TextBox>(o, "claveoc").Text = "";
        C<DataGridView>(o, "gridpedido").Rows[0].Cells["entregada"].Value = 4;
        int movs = Sql("select * from movimiento_articul").Rows.Count;
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(o, "eNTRADAToolStripMenuItem");
        Assert.Equal("Cuidado no se contiene informacion de la clave de OC", UltimoMensaje());
        Assert.Equal("B", Sql("select tipo from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        // No movement row is added when the entry is refused.
        Assert.Equal(movs, Sql("select * from movimiento_articul").Rows.Count);
        o.Close();
    }

    [Fact]
    public void XmlDeOtroProveedorAvisaQueNoEsElAdecuado()
    {
        string no = Siembra("A", "Y-1");
        var o = Abre();
        Selecciona(o, no);
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        // The invoice has the provider's RFC but another emitter name, and the form rejects it.
        Programa.EligeArchivo(Factura("OTRO PROVEEDOR SA", "7701"));
        Menu(o, "leerXMLToolStripMenuItem");
        Assert.Contains("no sea el xml adecuado", UltimoMensaje());
        // The order keeps state A, so no voucher or payable was created.
        Assert.Equal("A", Sql("select tipo from orden_compra where nopedido=" + no).Rows[0][0].ToString());
        o.Close();
    }

    [Fact]
    public void ImprimirSinLogoAvisaYNoHacePdf()
    {
        string no = Siembra("B");
        Directory.CreateDirectory(Carpeta());
        // Only logo.jpg is removed; formato1 is the format that needs it.
        File.Delete(Carpeta() + "/logo.jpg");
        string pdf = Carpeta() + "/P" + no.PadLeft(6, '0') + ".pdf";
        File.Delete(pdf);   // el de una corrida anterior (la carpeta queda junto al ejecutable)
        var o = Abre();
        Selecciona(o, no);
        Menu(o, "formato1ToolStripMenuItem");
        Assert.Equal("cuidado el logo no existe ", UltimoMensaje());
        // No PDF is written when the logo is missing.
        Assert.False(File.Exists(pdf));
        o.Close();
    }
}
