// Pruebas de Planeacion (servicios de transporte planeados, rutas del cliente, listas, orden de servicio PDF, carta porte
// con sus mercancias en Items_CP, avisos al grupo, busqueda de proveedores), abierto desde el menu planeacion de Form1
// (permiso planeacion).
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
/// xUnit builds a new instance for each test and disposes it afterwards, so every test starts with
/// no Planeacion or Items_CP window left open and with the thread culture that was current before
/// Abre switched it to es-MX.
/// </summary>
public class PlaneacionTests : IDisposable
{
    /// <summary>
    /// A counter shared by every test in the run, so two names made within the same second still
    /// differ.
    /// </summary>
    static int cuenta;
    /// <summary>
    /// Captured when the test instance is built, before Abre sets es-MX, so Dispose can restore it.
    /// </summary>
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
    public void Dispose()
    {
        // ToList copies the matching forms first, because closing a form removes it from
        // Application.OpenForms while the loop would still be enumerating it.
        foreach (var f in Application.OpenForms.OfType<Form>().Where(x => x is Planeacion || x is Items_CP).ToList()) f.Close();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    /// <summary>
    /// Builds a unique text from the prefix, the clock time and the counter. For example, "SH" at
    /// 14:05:09 with the counter moving to 3 gives "SH1405093".
    /// </summary>
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);
    static DataTable Sql(string sql, string baseDatos = "demo") => Programa.Sql(sql, baseDatos);
    static T C<T>(object f, string nombre) => Programa.Campo<T>(f, nombre);
    /// <summary>
    /// Mensajes is also appended from the background thread that answers the MessageBoxes, so reads
    /// take the same lock.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    /// <summary>
    /// Set on the first call, so the tables are created once per test process and not once per
    /// test.
    /// </summary>
    static bool preparado;

    // Las tablas que "Verificar Tablas" (maketables) crea con su propio codigo y que Planeacion lee o graba.
    static void Prepara()
    {
        // Later calls return at once. The tables stay in the SQL Server substitute's data folder
        // for the rest of the run.
        if (preparado) return;
        preparado = true;
        // Logs in first, which also starts the substitute servers through Iniciar, before
        // maketables talks to the database.
        Programa.Entrar();
        var mk = new maketables();
        // Llama calls the maketables handler by name through reflection. The extra arguments are
        // passed straight to that method.
        Programa.Llama(mk, "cartaporte");
        Programa.Llama(mk, "partida_cartaporte");
        Programa.Llama(mk, "driverlicense", "driverlicense");
        Programa.Llama(mk, "crearproveedor", milibreria.tablaproveedores);
        Programa.Llama(mk, "auxiliarcaja", "auxiliar_tc");
        // The maketables form is only used for its methods and is never shown, so it is disposed
        // as soon as the tables exist.
        mk.Dispose();
    }

    // un cliente con una ruta (sencilla o redonda) a cargo del usuario, su operador, su tractor y su remolque
    class Ruta { public string Rfc, Cliente, Eco, Remolque, Operador; public int Id; }
    /// <summary>
    /// Seeds one client and one route of that client, plus an operator with a license, a tractor
    /// with its insurance, and a trailer. redondo is "S" by default; "R" seeds a round-trip route.
    /// </summary>
    static Ruta Siembra(string redondo = "S")
    {
        Prepara();
        // The RFC is cut or padded to exactly 12 characters. For example, "TR1405093" has 9
        // characters and becomes "TR1405093XXX".
        var r = new Ruta { Rfc = Nuevo("TR").PadRight(12, 'X').Substring(0, 12), Cliente = Nuevo("TRANSPORTES "), Eco = Nuevo("T"), Remolque = Nuevo("R"), Operador = Nuevo("op") + "@demo.example" };
        Sql("insert into clientes_admin(nocli,nombre,rfc,usuario,direccion,colonia,numid) values (50,'" + r.Cliente + "','" + r.Rfc + "','DEMO','AV. SUR 5','CENTRO','')");
        // Distance is 750 out and 750 back. The round-trip test expects these two figures to add
        // up to 1500 km.
        Sql("insert into dirc_origen_destino(rfc,cliente,o_name,o_rfc,o_edo,d_name,d_rfc,d_edo,solicitante,custodio,segmento,redondo,moneda,distrec,distrecret,horas,ejecutivo,tarifa,caseta_van,viaje_van) values ('" +
            r.Rfc + "','" + r.Cliente + "','PLANTA APODACA','" + r.Rfc + "','NLE','CEDIS QUERETARO','" + r.Rfc + "','QUE','JUAN PEREZ',0,'CAJA SECA','" + redondo + "','MXN','750','750','10','admin@demo.example',18500,1200,900)");
        // Reads back the id just inserted; this relies on DisableTestParallelization in Programa,
        // so no other test inserts a route in between.
        r.Id = Convert.ToInt32(Sql("select max(id) from dirc_origen_destino").Rows[0][0]);
        // This email matches email_operador in the order that Orden writes. The carta porte looks
        // up the operator name and, through this RFC, the license LIC-778899.
        Sql("insert into nom_empleados(nombre,rfc,email,usuario) values ('PEDRO OPERADOR','POP800101AA1','" + r.Operador + "','DEMO')");
        Sql("insert into driverlicense(rfc,license,fechaexp,fechavence) values ('POP800101AA1','LIC-778899','01/10/2024','01/10/2029')");
        // Plates ABC1234 on the tractor, subtype CTR002 on the trailer and insurer SEGUROS DEMO
        // are the values that CapturaDeCartaPorteConCatalogosDelSat checks on screen.
        Sql("insert into unidades(unidad,noeconomico,permisosct,permisosct2,modelo,placas,configvehicular,segmento,usuario) values ('TRACTO','" + r.Eco + "','TPAF01','SCT-123','2020','ABC1234','T3S2','TRACTO','DEMO')");
        Sql("insert into unidades(unidad,noeconomico,segmento,subtiporem,usuario) values ('CAJA','" + r.Remolque + "','REMOLQUE','CTR002','DEMO')");
        Sql("insert into poliza_seguro(noeconomico,aseguradora,poliza,inciso,monto,inciso_inicio,vence) values ('" + r.Eco + "','SEGUROS DEMO','POL-1','3',2500,'01/01/2026','12/31/2027')");
        return r;
    }

    // una orden abierta de la ruta (como queda despues de programarla)
    static int Orden(Ruta r, string shipment)
    {
        // noos 0 marks an order without a service order yet, and open_close 'Si' keeps it in the
        // open-orders list. Dates are written month first: 12/20/2026.
        Sql("insert into planeacion_rutas(noruta,tipounidad,servicio,hora,solicitante,nick,noos,open_close,shipment,noeconomico,email_operador,remolque,ret_servicio,ret_hora,ein,TipoFigura) values (" +
            r.Id + ",'CAJA SECA','12/20/2026','08:30:00','JUAN PEREZ','admin',0,'Si','" + shipment + "','" + r.Eco + "','" + r.Operador + "','" + r.Remolque + "','12/21/2026','18:00:00','','01')");
        // Like Siembra, this relies on serial tests to get the id of this insert from max(id).
        return Convert.ToInt32(Sql("select max(id) from planeacion_rutas").Rows[0][0]);
    }

    static Planeacion Abre()
    {
        // Planeacion is read and checked under es-MX. Dispose puts the previous culture back.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // una respuesta que dejo otra prueba contestaria el cuadro de guardar el Excel antes que Programa.EligeArchivo
        object r; while (Programa.Respuestas.TryDequeue(out r)) { }
        // Every call logs in again with a new Form1. Prepara comes after it, because it needs the
        // session that Entrar opens.
        var f = Programa.Entrar();
        Prepara();
        // el login no llena el correo del usuario (accesos.emailuser): Planeacion lo usa para sus rutas y su grupo
        milibreria.Myemail = "admin@demo.example";
        milibreria.NombreNick = "ADMINISTRADOR";
        // Programa.Abierto returns the last Planeacion opened, which is the one this menu click
        // just created.
        Programa.Menu(f, "planeacionToolStripMenuItem");
        return Programa.Abierto<Planeacion>();
    }

    /// <summary>
    /// PerformClick runs the handler. DoEvents then lets any messages it posted run before the test
    /// checks the result.
    /// </summary>
    static void Boton(Form f, string boton)
    {
        Programa.Campo<Button>(f, boton).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Clicks an item of Planeacion's own menu, not Form1's. DoEvents lets the grids and labels
    /// refresh first.
    /// </summary>
    static void Menu(Planeacion p, string item)
    {
        C<ToolStripMenuItem>(p, item).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// WinForms cannot make a hidden cell current, so the first visible cell of the row is chosen.
    /// Grid cells have no PerformClick, so the cell-click handler is called directly with that
    /// column and row.
    /// </summary>
    static void ClickRenglon(Form f, string grid, string manejador, int renglon)
    {
        var g = C<DataGridView>(f, grid);
        g.CurrentCell = g.Rows[renglon].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        Programa.Llama(f, manejador, f, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, renglon));
        Application.DoEvents();
    }

    /// <summary>
    /// Returns the index of the first real row whose cell text equals valor. First throws if no row
    /// matches, which fails the test.
    /// </summary>
    static int Renglon(DataGridView g, string columna, string valor) =>
        g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells[columna].Value.ToString() == valor).Index;

    /// <summary>
    /// Returns every .eml file that the SMTP substitute wrote under Datos/correo, searching
    /// subfolders too, or an empty list while that folder does not exist yet.
    /// </summary>
    static string[] Archivos() => Directory.Exists(Path.Combine(Programa.Datos, "correo"))
        ? Directory.GetFiles(Path.Combine(Programa.Datos, "correo"), "*.eml", SearchOption.AllDirectories) : new string[0];
    // los correos que llegaron al buzon despues de la lista dada
    static string[] Nuevos(string[] antes) => Archivos().Except(antes).Select(File.ReadAllText).ToArray();

    /// <summary>
    /// Walks through the whole capture: choose client, choose route, set shipment, dates and time,
    /// save, then check the row and the email to the group.
    /// </summary>
    [Fact]
    public void AltaDeServicioPlaneadoConAvisoAlGrupo()
    {
        var r = Siembra();
        var p = Abre();
        Menu(p, "altaToolStripMenuItem");
        var cliente = C<ComboBox>(p, "cliente");
        cliente.SelectedValue = r.Rfc;
        // Setting SelectedValue does not fire Leave, so its handler is called by hand to load the
        // client's routes. groupBox3 appearing shows that this worked.
        Programa.Llama(p, "cliente_Leave");
        Assert.True(C<GroupBox>(p, "groupBox3").Visible);
        // Clicking the seeded route copies its id and its origin state (o_edo NLE) into the
        // capture fields.
        ClickRenglon(p, "gridrutas", "gridrutas_CellClick", Renglon(C<DataGridView>(p, "gridrutas"), "id", r.Id.ToString()));
        Assert.Equal(r.Id.ToString(), C<TextBox>(p, "noruta").Text);
        Assert.Equal("NLE", C<TextBox>(p, "origen").Text);
        string shipment = Nuevo("SH");
        C<TextBox>(p, "shipment").Text = shipment;
        C<DateTimePicker>(p, "fecha").Value = new DateTime(2026, 12, 20);
        C<DateTimePicker>(p, "fecharetorno").Value = new DateTime(2026, 12, 21);
        C<ComboBox>(p, "cbohrS").Text = "08"; C<ComboBox>(p, "cbominS").Text = "30"; C<ComboBox>(p, "cbosegS").Text = "00";
        // The handler joins the three combos into the departure time, so 08, 30 and 00 give
        // "08:30:00" in lhorasalida.
        Programa.Llama(p, "cbosegS_Leave");
        Assert.Equal("08:30:00", C<Label>(p, "lhorasalida").Text);
        // Emails are listed before saving, so Nuevos later returns only the mail that this save
        // sent.
        var antes = Archivos();
        Menu(p, "grabarToolStripMenuItem");
        var fila = Sql("select * from planeacion_rutas where shipment='" + shipment + "'");
        Assert.Single(fila.Rows);
        Assert.Equal(r.Id, Convert.ToInt32(fila.Rows[0]["noruta"]));
        Assert.Equal("08:30:00", fila.Rows[0]["hora"].ToString());
        Assert.Equal("Si", fila.Rows[0]["open_close"].ToString());
        Assert.Equal(new DateTime(2026, 12, 20), Convert.ToDateTime(fila.Rows[0]["servicio"]).Date);
        // Mensajes keeps every MessageBox text of the run in order, so this checks that the save
        // confirmation appeared at some point.
        Assert.Contains("se almaceno sin problemas...", Mensajes());
        // el aviso va a los correos del grupo PLANEACION del usuario
        var nuevos = Nuevos(antes);
        Assert.Contains(nuevos, c => c.Contains("Programa de Servicios No:" + fila.Rows[0]["id"]) && c.Contains("operaciones@demo.example"));
    }

    [Fact]
    public void ShipmentRepetidoNoSeGraba()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        // The shipment already exists in planeacion_rutas before the form opens, so saving the
        // same one must be refused.
        Orden(r, shipment);
        var p = Abre();
        Menu(p, "altaToolStripMenuItem");
        C<TextBox>(p, "noruta").Text = r.Id.ToString();
        C<TextBox>(p, "shipment").Text = shipment;
        Menu(p, "grabarToolStripMenuItem");
        Assert.Equal("Cuidado ese shipment ya existe!!! favor de verificarlo", UltimoMensaje());
        // Still exactly one row with that shipment, so the refused save wrote nothing.
        Assert.Single(Sql("select * from planeacion_rutas where shipment='" + shipment + "'").Rows);
    }

    [Fact]
    public void RutaRedondaCuentaLosKilometrosDeIdaYVuelta()
    {
        var r = Siembra("R");
        var p = Abre();
        C<ComboBox>(p, "cliente").SelectedValue = r.Rfc;
        Programa.Llama(p, "cliente_Leave");
        ClickRenglon(p, "gridrutas", "gridrutas_CellClick", Renglon(C<DataGridView>(p, "gridrutas"), "id", r.Id.ToString()));
        Assert.Equal("R", C<Label>(p, "sencillo").Text);
        // 750 km out plus 750 km back from Siembra give 1500 for a route marked "R".
        Assert.Equal("1500", C<Label>(p, "km").Text);
    }

    [Fact]
    public void ListasDeOrdenesYExportacionAExcel()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        int id = Orden(r, shipment);
        var p = Abre();
        var dataot = C<DataGridView>(p, "dataot");
        // This list shows planned orders with noos 0, which is the state Orden leaves them in.
        Menu(p, "planeacionToolStripMenuItem");
        Assert.Equal("registros planeados aun no creados sus OS", C<Label>(p, "label2").Text);
        Assert.Contains(dataot.Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["shipment"].Value.ToString() == shipment);
        // ya con su OS y su pre-trip: sale en la programacion, en verde
        Sql("update planeacion_rutas set noos=" + id + ",pre_trip='12/19/2026' where id=" + id);
        // After the update the same order has an OS and a pre-trip date, so it moves to this list.
        Menu(p, "programacionToolStripMenuItem");
        Assert.Equal("registros planeados ya creados sus OS", C<Label>(p, "label2").Text);
        Assert.Equal(System.Drawing.Color.Green, dataot.Rows[Renglon(dataot, "shipment", shipment)].DefaultCellStyle.BackColor);
        // cartas porte elaboradas con la factura de su pedido (pedidos.marca = shipment)
        Sql("insert into cartaporte(shipment,rfc,noos) values ('" + shipment + "','" + r.Rfc + "'," + id + ")");
        Sql("insert into pedidos(nopedido,nofactura,marca) values (" + id + ",4321,'" + shipment + "')");
        // The invoice number 4321 reaches the grid only through the pedidos row whose marca equals
        // the shipment.
        Menu(p, "cartaPorteToolStripMenuItem1");
        Assert.Equal("Carta Porte", C<Label>(p, "modo").Text);
        Assert.Equal("4321", dataot.Rows[Renglon(dataot, "shipment", shipment)].Cells["nofactura"].Value.ToString());
        Menu(p, "ordenesAbiertasToolStripMenuItem");
        Assert.Equal("Abiertos", C<Label>(p, "modo").Text);
        Assert.Contains(dataot.Rows.Cast<DataGridViewRow>(), x => !x.IsNewRow && x.Cells["shipment"].Value.ToString() == shipment);
        string xls = Path.Combine(Programa.Datos, Nuevo("abiertas") + ".xls");
        // The save dialog is modal and would block the menu click below. EligeArchivo arms a timer
        // beforehand that types this path into the dialog and presses Save.
        Programa.EligeArchivo(xls);   // el cuadro de guardar el Excel
        // This item, spelled with the doubled "a", is the one that exports. The one above only
        // lists the open orders.
        Menu(p, "ordenesAabiertasToolStripMenuItem");
        Assert.Equal("Orden Servicio", dataot.Columns["id"].HeaderText);
        Assert.True(File.Exists(xls));
        // A non-empty file shows the grid really was written, not just an empty file created.
        Assert.True(new FileInfo(xls).Length > 0);
    }

    /// <summary>
    /// Makes a blank 60×30 image encoded as JPEG, written to disk as logo2.jpg where the
    /// service-order print reads its logo.
    /// </summary>
    internal static byte[] Jpg()
    {
        using (var b = new System.Drawing.Bitmap(60, 30))
        using (var m = new MemoryStream())
        {
            b.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
            return m.ToArray();
        }
    }

    [Fact]
    public void OrdenDeServicioEnPdf()
    {
        var r = Siembra();
        int id = Orden(r, Nuevo("SH"));
        Sql("insert into ordentrabajo(nombre_cliente,origen,destino,descripcion,email_operador,noeconomico,custodio,modo,open_close,fechacaptura,fechaautorizado,fechaviaje,km,precio) values ('" +
            r.Cliente + "','APODACA','QUERETARO','FLETE CAJA SECA','" + r.Operador + "','" + r.Eco + "','NO','S','Si','12/18/2026','12/19/2026','12/20/2026',750,18500)");
        // The service order takes max(id) just like the route and the order do, relying on serial
        // tests.
        int os = Convert.ToInt32(Sql("select max(id) from ordentrabajo").Rows[0][0]);
        var p = Abre();
        // las rutas como las arma el programa (Application.StartupPath + "\\OS\\" + DirDatos + "\\Operacion\\...")
        string dir = Application.StartupPath + "\\OS\\" + milibreria.DirDatos + "\\Operacion";
        Directory.CreateDirectory(dir);
        // Written before printing, so this test does not depend on OrdenDeServicioSinLogoAvisa,
        // which deletes the same file.
        File.WriteAllBytes(dir + "\\logo2.jpg", Jpg());
        C<TextBox>(p, "noruta").Text = r.Id.ToString();
        C<TextBox>(p, "noprog").Text = id.ToString();
        C<TextBox>(p, "noos").Text = os.ToString();
        // The PDF is named after the route id padded to six digits. For example, route 42 gives
        // 000042.pdf. It is deleted first, so the later check proves this print created it.
        string pdf = dir + "\\" + string.Format("{0:000000}", r.Id) + ".pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(p, "imprimirToolStripMenuItem");
        Assert.True(File.Exists(pdf));
        string texto = File.ReadAllText(pdf);
        // A PDF starts with the %PDF header and ends with the %%EOF marker, so checking both shows
        // the writer finished the file.
        Assert.StartsWith("%PDF", texto);
        Assert.Contains("%%EOF", texto);
    }

    [Fact]
    public void OrdenDeServicioSinLogoAvisa()
    {
        var p = Abre();
        string logo = Application.StartupPath + "\\OS\\" + milibreria.DirDatos + "\\Operacion\\logo2.jpg";
        // Without the logo, printing must stop with a warning. noruta "1" only fills the field.
        if (File.Exists(logo)) File.Delete(logo);
        C<TextBox>(p, "noruta").Text = "1";
        Menu(p, "imprimirToolStripMenuItem");
        Assert.StartsWith("Cuidado no existe el logo2.jpg en:", UltimoMensaje());
    }

    // abre la carta porte de una orden abierta: la elige en la lista de ordenes abiertas y oprime "Crear Carta Porte"
    static Planeacion CartaPorte(Ruta r, string shipment)
    {
        var p = Abre();
        Menu(p, "ordenesAbiertasToolStripMenuItem");
        ClickRenglon(p, "dataot", "dataot_CellClick", Renglon(C<DataGridView>(p, "dataot"), "shipment", shipment));
        Menu(p, "crearCartaPorteToolStripMenuItem");
        return p;
    }

    [Fact]
    public void CapturaDeCartaPorteConCatalogosDelSat()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        int id = Orden(r, shipment);
        var p = CartaPorte(r, shipment);
        // groupBox5 holds the carta porte fields. The operator, license, plate, insurer and
        // trailer subtype come from the rows that Siembra seeded.
        Assert.True(C<GroupBox>(p, "groupBox5").Visible);
        Assert.Equal("PEDRO OPERADOR", C<TextBox>(p, "operador").Text);
        Assert.Equal("LIC-778899", C<TextBox>(p, "licencia").Text);
        Assert.Equal("ABC1234", C<TextBox>(p, "placa").Text);
        Assert.Equal("SEGUROS DEMO", C<TextBox>(p, "aseguradora").Text);
        Assert.Equal("CTR002", C<TextBox>(p, "SubTipoRem").Text);
        // claves del SAT de la base central: unidad de peso, bienes transportados, clave de unidad
        Boton(p, "button5");
        ClickRenglon(p, "gridunidadpeso", "gridunidadpeso_CellContentClick", Renglon(C<DataGridView>(p, "gridunidadpeso"), "clave", "KGM"));
        Boton(p, "button6");
        ClickRenglon(p, "gridunidadpeso", "gridunidadpeso_CellContentClick", Renglon(C<DataGridView>(p, "gridunidadpeso"), "clave", "24121500"));
        Boton(p, "button7");
        ClickRenglon(p, "gridunidadpeso", "gridunidadpeso_CellContentClick", Renglon(C<DataGridView>(p, "gridunidadpeso"), "clave", "H87"));
        Assert.Equal("KGM", C<TextBox>(p, "unidadpeso").Text);
        Assert.Equal("24121500", C<TextBox>(p, "bienestrans").Text);
        Assert.Equal("H87", C<TextBox>(p, "claveunidad").Text);
        C<TextBox>(p, "totalmecancia").Text = "2";
        C<TextBox>(p, "pesob").Text = "1250.5";
        C<TextBox>(p, "descripcioncp").Text = "CAJAS DE CARTON";
        C<DateTimePicker>(p, "dateTimePicker1").Value = new DateTime(2026, 12, 21);
        // button8 saves the carta porte. The row must carry the client's RFC, the chosen weight
        // unit, the order id as noos, and the gross weight 1250.5.
        Boton(p, "button8");
        Assert.Equal("Almacenado correcto...", UltimoMensaje());
        var cp = Sql("select * from cartaporte where shipment='" + shipment + "'");
        Assert.Single(cp.Rows);
        Assert.Equal(r.Rfc, cp.Rows[0]["rfc"].ToString());
        Assert.Equal("KGM", cp.Rows[0]["unidadpeso"].ToString());
        Assert.Equal(id, Convert.ToInt32(cp.Rows[0]["noos"]));
        Assert.Equal(1250.5, Convert.ToDouble(cp.Rows[0]["PesoBruto"], System.Globalization.CultureInfo.InvariantCulture));
        // codigo postal de origen: colonias, estado, municipio y claves del catalogo del SAT
        C<TextBox>(p, "ocp").Text = "64000";
        // Leaving the postal code field fills the origin colony code, state and city from the SAT
        // postal-code catalog.
        Programa.Llama(p, "ocp_Leave");
        Assert.Equal("0001", C<TextBox>(p, "codigocolorigen").Text);
        // Choosing the colony Obispado replaces the code shown at first: 0001 becomes 0002.
        ClickRenglon(p, "gridcolonia", "gridcolonia_CellContentClick", Renglon(C<DataGridView>(p, "gridcolonia"), "colonia", "Obispado"));
        Assert.Equal("Obispado", C<TextBox>(p, "colorigen").Text);
        Assert.Equal("Monterrey", C<TextBox>(p, "ciuorigen").Text);
        Assert.Equal("0002", C<TextBox>(p, "codigocolorigen").Text);
    }

    [Fact]
    public void CartaPorteDeOrdenFacturadaNoSeAbre()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        int id = Orden(r, shipment);
        // A filled nofactura marks the order as invoiced, so its carta porte must not open.
        Sql("update planeacion_rutas set nofactura='77' where id=" + id);
        var p = CartaPorte(r, shipment);
        Assert.Equal("Cuidado esta os ya fue facturada....", UltimoMensaje());
        Assert.False(C<GroupBox>(p, "groupBox5").Visible);
    }

    [Fact]
    public void MercanciasDeLaCartaPorte()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        Orden(r, shipment);
        var p = CartaPorte(r, shipment);
        // button2 opens Items_CP for the shipment in shipmentCP. Each press of its button1 saves
        // one line, and renglon counts up from 1.
        Boton(p, "button2");
        var items = Programa.Abierto<Items_CP>();
        for (int i = 1; i <= 2; i++)
        {
            C<ComboBox>(items, "bienes").SelectedValue = "31161500";
            C<TextBox>(items, "descripcion").Text = "TORNILLOS " + i;
            C<ComboBox>(items, "clave").SelectedValue = "H87";
            C<TextBox>(items, "unidad").Text = "PIEZA";
            C<TextBox>(items, "cantidad").Text = "10";
            C<TextBox>(items, "peso").Text = "25.5";
            Boton(items, "button1");
        }
        // Ordered by renglon, so row 0 is "TORNILLOS 1" and row 1 is "TORNILLOS 2".
        var dt = Sql("select * from cartaporte_item where shipment='" + shipment + "' order by renglon");
        Assert.Equal(2, dt.Rows.Count);
        Assert.Equal("31161500", dt.Rows[0]["Bienes"].ToString());
        Assert.Equal("H87", dt.Rows[1]["Clave"].ToString());
        Assert.Equal(2, Convert.ToInt32(dt.Rows[1]["renglon"]));
        Assert.Equal(25.5, Convert.ToDouble(dt.Rows[0]["Peso"]));
        var grid = C<DataGridView>(items, "griditems");
        // Selects the first line of the items grid, then Items_CP's button2 deletes it, leaving
        // only "TORNILLOS 2".
        grid.CurrentCell = grid.Rows[0].Cells[0];
        Boton(items, "button2");
        dt = Sql("select * from cartaporte_item where shipment='" + shipment + "'");
        Assert.Single(dt.Rows);
        Assert.Equal("TORNILLOS 2", dt.Rows[0]["Descripcion"].ToString());
    }

    [Fact]
    public void MercanciasSinShipmentAvisa()
    {
        var r = Siembra();
        string shipment = Nuevo("SH");
        Orden(r, shipment);
        var p = CartaPorte(r, shipment);
        // With the shipment cleared, button2 must warn and open no Items_CP window.
        C<TextBox>(p, "shipmentCP").Text = "";
        Boton(p, "button2");
        Assert.Equal("Escribe el shipment de la carta porte", UltimoMensaje());
        Assert.Empty(Application.OpenForms.OfType<Items_CP>());
    }

    [Fact]
    public void AvisoAlGrupoDeUnaOrden()
    {
        var r = Siembra();
        int id = Orden(r, Nuevo("SH"));
        var p = Abre();
        C<TextBox>(p, "noprog").Text = id.ToString();
        C<TextBox>(p, "noos").Text = id.ToString();
        var antes = Archivos();
        Menu(p, "emailToolStripMenuItem");
        var g = Sql("select * from gestion where key_info='PRG-" + id + "'");
        Assert.Equal(2, g.Rows.Count);
        Assert.Contains(g.Rows.Cast<DataRow>(), x => x["nick_destino"].ToString() == "operaciones@demo.example" && x["telefono"].ToString() == "8110000001");
        Assert.Contains(Nuevos(antes), c => c.Contains("Programa de Servicios No:" + id));
    }

    [Fact]
    public void AvisoSinOrdenAvisa()
    {
        var p = Abre();
        // Without a program number, the email item must warn instead of sending.
        C<TextBox>(p, "noprog").Text = "";
        Menu(p, "emailToolStripMenuItem");
        Assert.Equal("Cuidado selecciona una orden!", UltimoMensaje());
    }

    [Fact]
    public void BusquedaDeProveedorPorNombre()
    {
        // The first login runs Prepara, which creates the providers table before the inserts
        // below. The second Abre then opens Planeacion with both providers already stored.
        Abre().Close();
        string nombre = Nuevo("ZZ PROVEEDOR ");
        // "AAA PRIMERO SA" sorts ahead of the new provider, so the search has to move the current
        // row away from the first position.
        Sql("insert into proveedores(noprov,nombre,rfc,usuario) values (91,'AAA PRIMERO SA','AAA010101AA1','DEMO')");
        Sql("insert into proveedores(noprov,nombre,rfc,usuario) values (92,'" + nombre + "','ZZZ010101AA1','DEMO')");
        var p = Abre();
        var r = Siembra();
        string shipment = Nuevo("SH");
        Orden(r, shipment);
        Menu(p, "ordenesAbiertasToolStripMenuItem");
        ClickRenglon(p, "dataot", "dataot_CellClick", Renglon(C<DataGridView>(p, "dataot"), "shipment", shipment));
        Menu(p, "requerimientoToolStripMenuItem");
        Assert.True(C<GroupBox>(p, "groupBox10").Visible);
        var grid = C<DataGridView>(p, "gridproveedores");
        foreach (char k in "ZZ P")
            Programa.Llama(p, "textBox17_KeyPress", p, new KeyPressEventArgs(k));
        Assert.Equal("ZZ P", C<TextBox>(p, "textBox17").Text);
        // After typing the prefix, the current row of gridproveedores must be a provider whose
        // name starts with "ZZ PROVEEDOR".
        Assert.StartsWith("ZZ PROVEEDOR", grid.CurrentRow.Cells["nombre"].Value.ToString());
    }
}
