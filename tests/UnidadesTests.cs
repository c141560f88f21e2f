// Pruebas de unidades (flotilla de vehículos y sus documentos), abierto desde el menú Unidades de Form1.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Tests the vehicle-fleet form (`unidades`) by driving it the way a user would and checking the
/// database and files it leaves behind. `Abre` opens the form through `Form1`'s menu under the
/// es-MX culture and returns the live instance. Helpers then press its menu items, buttons and grid
/// cells by field name through `Programa`, feeding file choices and dialog answers ahead of time.
/// `Siembra` and `Operador` write rows straight into the database so each test starts from a known
/// unit. Every name comes from `Nuevo`, so tests never collide with each other's rows, and
/// `Dispose` restores the thread culture after each test.
/// </summary>
public class UnidadesTests : IDisposable
{
    static int cuenta;
    /// <summary>
    /// Captured when xUnit constructs the class, which it does once per test, so `Dispose` always
    /// restores the culture that was current before that test's `Abre` changed it.
    /// </summary>
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

    // cada prueba deja la cultura como estaba (Abre pone la de Mexico)
    public void Dispose() { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }

    // un nombre nuevo en cada prueba (placas, No. economico, VIN)
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    /// <summary>
    /// The order matters: the culture and tables are set up first, then the application is entered,
    /// the log table is created, the local connection string is filled, and only then is the
    /// Unidades menu clicked and the open form returned.
    /// </summary>
    static unidades Abre()
    {
        // el programa trabaja con fechas de Mexico (dd/MM/yyyy en los DateTimePicker, como milibreria.checafechamex las lee)
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // The form's jobs read and write these tables, so they must exist before the form opens.
        TablasDeMaketables();
        // The main window comes back so its menu can open the unit form below.
        var f = Programa.Entrar();
        // LogFile la crea creartablas.crearlogfile (al abrir polizas)
        typeof(Form1).Assembly.GetType("test2.creartablas").GetMethod("crearlogfile").Invoke(null, null);
        // config_transporte se lee por la conexion 4 (strCadConexionLocal), que solo llena Schedule: aqui la de la empresa
        if (string.IsNullOrEmpty(milibreria.strCadConexionLocal)) milibreria.strCadConexionLocal = milibreria.strCadConexion;
        // Clicks the menu item on the main window; `Abierto<unidades>` then returns the form
        // instance that the click opened.
        Programa.Menu(f, "unidadesToolStripMenuItem");
        return Programa.Abierto<unidades>();
    }

    /// <summary>
    /// Reads a field of the form by its name, so tests reach private controls without changing the
    /// form.
    /// </summary>
    static T C<T>(unidades u, string nombre) => Programa.Campo<T>(u, nombre);

    static void Menu(unidades u, string item)
    {
        // `PerformClick` raises the item's Click handler synchronously; `DoEvents` then drains
        // messages the handler posted before the test asserts.
        C<ToolStripMenuItem>(u, item).PerformClick();
        Application.DoEvents();
    }

    static void Boton(unidades u, string boton) => Programa.Oprime(C<Button>(u, boton));

    /// <summary>
    /// Locks the shared message list while reading; an empty list yields "" so asserts compare
    /// against a string rather than null.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // una unidad escrita directamente en la base, para las pruebas de los trabajos sobre una unidad existente
    static string Siembra(string placas, string vin)
    {
        // The economic number is always "E" plus the plates; the delete test looks for that exact
        // text in the log.
        string eco = "E" + placas;
        // The `serie` column gets the VIN too, so a "VIN/Serie" search finds the unit; `fechatc`
        // is written month-first (15 cannot be a month).
        Programa.Sql("insert into unidades(unidad,tipo,placas,noeconomico,usuario,vin,serie,numllantas,iave,activo,fechatc) values ('TRACTO','TRACTOCAMION','" +
            placas + "','" + eco + "','DEMO','" + vin + "','" + vin + "',10,'IAVE-" + placas + "','Activo','01/15/2024')");
        // Callers use the returned economic number as the key of the document tables.
        return eco;
    }

    // busca la unidad por placas (menu Busqueda, boton Buscar) y la deja cargada en la forma
    static void Carga(unidades u, string placas)
    {
        // Opens the search panel before its combo and text box are filled.
        Menu(u, "busquedaToolStripMenuItem");
        C<ComboBox>(u, "Finduni").Text = "Placas";
        C<TextBox>(u, "textBox1").Text = placas;
        // The search runs in this button's handler and fills the form's fields from the found row.
        Boton(u, "button9");
    }

    // la lista de unidades (menu Consulta Relacion) y un click en el renglon de la unidad: la carga para modificar o borrar
    static void CargaDeLista(unidades u, string placas)
    {
        Menu(u, "consultaRelacionToolStripMenuItem");
        var g = C<DataGridView>(u, "gridunidad");
        // `First` throws if no listed row has these plates, failing the test right here.
        int ren = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["placas"].Value.ToString() == placas).Index;
        // The click goes on the plates cell of that row, not of row zero.
        Celda(u, "gridunidad", "placas", ren);
    }

    // un operador en nom_empleados de la empresa (el combo de operadores de la unidad)
    static string Operador(string clave)
    {
        // Tests call this before `Abre`, so the operator row is already in the database when the
        // form opens; `Alta` looks for the same "OPERADOR " plus plates text.
        Programa.Sql("insert into nom_empleados(nombre,puesto,usuario,rfc) values ('OPERADOR " + clave + "','OPERADOR','DEMO','RFC" + clave + "')");
        return "OPERADOR " + clave;
    }

    // oprime la celda de la columna dada en el primer renglon de un grid
    static void Celda(unidades u, string grid, string columna, int renglon = 0)
    {
        // The grid and column are found by name, and the column's position gives the index for the
        // event arguments.
        var g = C<DataGridView>(u, grid);
        int col = g.Columns[columna].Index;
        // The grid's current cell and the event arguments name the same cell, so the handler sees
        // one cell whichever of them it reads.
        g.CurrentCell = g.Rows[renglon].Cells[col];
        // Calls the form's handler by name with the grid as sender, because setting `CurrentCell`
        // alone raises no content-click event.
        Programa.Llama(u, grid + "_CellContentClick", g, new DataGridViewCellEventArgs(col, renglon));
        Application.DoEvents();
    }

    /// <summary>
    /// The download folder for one kind of document of one VIN; tests append the file name with
    /// either slash, and Windows accepts both.
    /// </summary>
    static string Carpeta(string vin, string tipo) => @"c:\EvsaRel\" + vin + @"\" + tipo;

    // da de alta una unidad con la forma (menu Nueva Relacion, Grabar), VIN = "VIN" + placas; devuelve el combo de configuracion
    static ComboBox Alta(unidades u, string placas, string eco)
    {
        Menu(u, "nuevaRelacionToolStripMenuItem");
        // The menu item puts the form into add mode; if the label reads otherwise, the save below
        // would not insert.
        Assert.Equal("Alta", C<Label>(u, "modo").Text);
        C<TextBox>(u, "unidad").Text = "TRACTO KW";
        C<ComboBox>(u, "tipo").Text = "TRACTOCAMION";
        C<TextBox>(u, "placas").Text = placas;
        C<TextBox>(u, "noeconomico").Text = eco;
        C<TextBox>(u, "vin").Text = "VIN" + placas;
        C<TextBox>(u, "numllantas").Text = "10";
        C<TextBox>(u, "permisosct").Text = "TPAF01";
        C<ComboBox>(u, "activo").Text = "Activo";
        var conf = C<ComboBox>(u, "configtran");
        // Picks the last configuration listed; the caller compares its `SelectedValue` with what
        // was stored.
        conf.SelectedIndex = conf.Items.Count - 1;
        var oper = C<ComboBox>(u, "operador1");
        // `FindStringExact` returns -1 when the operator is missing, which would leave the combo
        // empty.
        oper.SelectedIndex = oper.FindStringExact("OPERADOR " + placas);
        // un tractocamion no lleva subtipo de remolque: el combo queda vacio (como lo deja SubTipoRem.Text = "" en Windows)
        C<ComboBox>(u, "SubTipoRem").SelectedIndex = -1;
        // Saving happens in the Grabar menu handler, which validates the fields first.
        Menu(u, "grabarToolStripMenuItem");
        // The combo is returned so the caller can read the `SelectedValue` that should have been
        // saved.
        return conf;
    }

    // ---------------- trabajos ----------------

    [Fact]
    public void AltaDeUnidadGuardaLaUnidadConSuOperador()
    {
        string placas = Nuevo("AL"), eco = Nuevo("U");
        Operador(placas);
        var u = Abre();
        var conf = Alta(u, placas, eco);
        // The last message shown is the save confirmation; a validation message here would mean
        // the insert did not run.
        Assert.Equal("informacion almacenada", UltimoMensaje());
        var r = Programa.Sql("select * from unidades where placas='" + placas + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal(eco, r.Rows[0]["noeconomico"].ToString());
        // The stored user is the logged-in one from `milibreria`, not a value typed on the form.
        Assert.Equal(milibreria.Usuario, r.Rows[0]["usuario"].ToString());
        Assert.Equal("OPERADOR " + placas, r.Rows[0]["nombre1"].ToString());
        Assert.Equal("TPAF01", r.Rows[0]["permisosct"].ToString());
        // `configvehicular` holds the combo's value member, not its display text.
        Assert.Equal(conf.SelectedValue.ToString(), r.Rows[0]["configvehicular"].ToString());
        u.Close();
    }

    [Fact]
    public void UnaUnidadDadaDeAltaSeEncuentraPorSuVin()
    {
        // Each test makes its own operator and plates, so the operator combo finds exactly one
        // match.
        string placas = Nuevo("AV"), eco = Nuevo("U");
        Operador(placas);
        var u = Abre();
        Alta(u, placas, eco);
        // Clearing plates and economic number first means the asserts below can pass only if the
        // search refilled them.
        C<TextBox>(u, "placas").Text = "";
        C<TextBox>(u, "noeconomico").Text = "";
        Menu(u, "busquedaToolStripMenuItem");
        // Here the search type is chosen through `SelectedItem`, not `Text` as `Carga` does; both
        // must reach the same option.
        C<ComboBox>(u, "Finduni").SelectedItem = "VIN/Serie";
        C<TextBox>(u, "textBox1").Text = "VIN" + placas;
        Boton(u, "button9");
        // A failed search shows that message; it is checked first so a failure reads clearly.
        Assert.NotEqual("esa unidad no existe!", UltimoMensaje());
        Assert.Equal(placas, C<TextBox>(u, "placas").Text);
        Assert.Equal(eco, C<TextBox>(u, "noeconomico").Text);
        u.Close();
    }

    [Fact]
    public void ModificarUnaUnidadDesdeLaListaGuardaElCambio()
    {
        string placas = Nuevo("MO");
        Siembra(placas, "VIN" + placas);
        string oper = Operador(placas);
        var u = Abre();
        // Clicking the unit in the list loads it and switches the form to "Modifica", checked
        // next.
        CargaDeLista(u, placas);
        Assert.Equal("Modifica", C<Label>(u, "modo").Text);
        Assert.Equal("VIN" + placas, C<TextBox>(u, "vin").Text);
        C<TextBox>(u, "unidad").Text = "UNIDAD CAMBIADA";
        // Any configuration will do; index 0 only makes sure one is chosen so the save passes its
        // checks.
        C<ComboBox>(u, "configtran").SelectedIndex = 0;
        var combo = C<ComboBox>(u, "operador1");
        // Setting -1 first forces a real change, so `SelectedIndexChanged` fires even if the combo
        // already showed this operator.
        combo.SelectedIndex = -1;
        combo.SelectedIndex = combo.FindStringExact(oper);
        C<ComboBox>(u, "SubTipoRem").SelectedIndex = -1;   // sin subtipo de remolque
        Menu(u, "grabarToolStripMenuItem");
        var r = Programa.Sql("select unidad,nombre1 from unidades where placas='" + placas + "'");
        Assert.Equal("UNIDAD CAMBIADA", r.Rows[0]["unidad"].ToString());
        Assert.Equal(oper, r.Rows[0]["nombre1"].ToString());
        u.Close();
    }

    [Fact]
    public void BorrarUnaUnidadLaQuitaYLoAnota()
    {
        string placas = Nuevo("BO");
        Siembra(placas, "VIN" + placas);
        var u = Abre();
        CargaDeLista(u, placas);
        // The queued Yes answers the confirm dialog that the delete shows before it removes the
        // row.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(u, "borrarToolStripMenuItem");
        Assert.Equal(0, Programa.Sql("select * from unidades where placas='" + placas + "'").Rows.Count);
        // The log entry names the economic number that `Siembra` built, "E" plus plates.
        Assert.True(Programa.Sql("select * from LogFile where operacion='Borrado Unidad E" + placas + "'").Rows.Count > 0);
        u.Close();
    }

    [Fact]
    public void BuscarPorPlacasVinYNoEconomicoCargaLaUnidad()
    {
        string placas = Nuevo("BU"), vin = "VIN" + placas;
        string eco = Siembra(placas, vin);
        var u = Abre();
        // Loads by plates first; the next two searches reuse the loaded form.
        Carga(u, placas);
        Assert.Equal(eco, C<TextBox>(u, "noeconomico").Text);
        Assert.Equal("IAVE-" + placas, C<TextBox>(u, "iave").Text);
        // Each field is cleared before the next search so the assert proves that search, not the
        // earlier one, filled it.
        C<TextBox>(u, "noeconomico").Text = "";
        Menu(u, "busquedaToolStripMenuItem");
        C<ComboBox>(u, "Finduni").Text = "VIN/Serie";
        C<TextBox>(u, "textBox1").Text = vin;
        Boton(u, "button9");
        Assert.Equal(eco, C<TextBox>(u, "noeconomico").Text);
        C<TextBox>(u, "placas").Text = "";
        Menu(u, "busquedaToolStripMenuItem");
        C<ComboBox>(u, "Finduni").Text = "No. Economico";
        C<TextBox>(u, "textBox1").Text = eco;
        // A search by economic number must bring the plates back.
        Boton(u, "button9");
        Assert.Equal(placas, C<TextBox>(u, "placas").Text);
        u.Close();
    }

    [Fact]
    public void VerificacionFisicoMecanicaSeGuardaConSuVencimientoYSeBorra()
    {
        string placas = Nuevo("FI");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        // The start date of the inspection; the due date is computed from it.
        C<DateTimePicker>(u, "Verifica_fecha").Value = new DateTime(2024, 3, 10);
        C<TextBox>(u, "tproxfisio").Text = "6";
        // Typing into the text box raises no `Leave`, so the handler that computes the due date is
        // called directly.
        Programa.Llama(u, "tproxfisio_Leave");
        // Six months become 180 days: 10 March 2024 plus 180 days is 6 September 2024, matching
        // the stored expiry checked below.
        Assert.Equal(new DateTime(2024, 3, 10).AddDays(180).Date, C<DateTimePicker>(u, "Verifica_vence").Value.Date);
        C<TextBox>(u, "fisiomecanica").Text = "APR-" + placas;
        // This button saves the inspection under the loaded unit's economic number.
        Boton(u, "button5");
        var r = Programa.Sql("select * from unidades_veificacion_fisica where noeconomico='" + eco + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("APR-" + placas, r.Rows[0]["nodoc"].ToString());
        Assert.Equal(6, Convert.ToInt32(r.Rows[0]["proxima"]));
        Assert.Equal(new DateTime(2024, 9, 6), Convert.ToDateTime(r.Rows[0]["vencimiento"]).Date);
        // The queued text answers the confirmation prompt shown by the delete cell.
        Programa.Respuestas.Enqueue("OK para aceptar borrado");
        // `BorraF` is the delete column; row 0 is the only row this unit has.
        Celda(u, "gridfisiomecanica", "BorraF");
        Assert.Equal(0, Programa.Sql("select * from unidades_veificacion_fisica where noeconomico='" + eco + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void VerificacionDeContaminantesSeGuardaYSeBorra()
    {
                string placas = Nuevo("CO");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        C<DateTimePicker>(u, "verificacion_inicia").Value = new DateTime(2024, 1, 5);
        // Twelve months as 360 days: 5 January 2024 plus 360 days is 30 December 2024, since 2024
        // has 366 days.
        C<TextBox>(u, "textBox2").Text = "12";
        // As with the physical inspection, the due date is computed only in the `Leave` handler.
        Programa.Llama(u, "textBox2_Leave");
        C<TextBox>(u, "contaminantes").Text = "CONT-" + placas;
        // Saves into `verificacion_contaminantes` under the unit's economic number.
        Boton(u, "button6");
        var r = Programa.Sql("select * from verificacion_contaminantes where noeconomico='" + eco + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal(new DateTime(2024, 12, 30), Convert.ToDateTime(r.Rows[0]["vencimiento"]).Date);
        Programa.Respuestas.Enqueue("OK para aceptar borrado");
        Celda(u, "gridcontaminantes", "BorraC");
        Assert.Equal(0, Programa.Sql("select * from verificacion_contaminantes where noeconomico='" + eco + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void PolizaDeSeguroSeGuardaYSeBorra()
    {
        string placas = Nuevo("PO");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        C<TextBox>(u, "aseguradora").Text = "SEGUROS DEL NORTE";
        C<TextBox>(u, "nopoliza").Text = "POL-" + placas;
        // Spaces are written in on purpose; the stored phone is expected with them removed.
        C<TextBox>(u, "tel_aseguradora").Text = "81 1234 5678";
        // With es-MX the comma is the group separator, so this text reads as 12500.50, compared to
        // two decimals.
        C<TextBox>(u, "prima_total").Text = "12,500.50";
        C<DateTimePicker>(u, "inciso_inicio").Value = new DateTime(2024, 2, 1);
        C<DateTimePicker>(u, "inciso_vence").Value = new DateTime(2025, 2, 1);
        // The policy saves under the economic number of the loaded unit.
        Boton(u, "button8");
        var r = Programa.Sql("select * from poliza_seguro where noeconomico='" + eco + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("8112345678", r.Rows[0]["tel_aseguradora"].ToString());
        Assert.Equal(12500.50, Convert.ToDouble(r.Rows[0]["monto"]), 2);
        // The stored expiry is the value of the `inciso_vence` picker.
        Assert.Equal(new DateTime(2025, 2, 1), Convert.ToDateTime(r.Rows[0]["vence"]).Date);
        Programa.Respuestas.Enqueue("OK para aceptar borrado");
        // `BorrarS` is the delete column of the policies grid.
        Celda(u, "gridpolizas", "BorrarS");
        Assert.Equal(0, Programa.Sql("select * from poliza_seguro where noeconomico='" + eco + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void KilometrajeSeAnotaConSuMotivo()
    {
        string placas = Nuevo("KM");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        // The group separator must be dropped on save: "154,300" is stored as 154300.
        C<TextBox>(u, "km").Text = "154,300";
        // A reason other than the placeholder is needed or the save is refused, as
        // `KilometrajePideMotivoYKilometros` shows.
        C<ComboBox>(u, "cbocambio").Text = "Servicio";
        Boton(u, "button10");
        var r = Programa.Sql("select * from control_unidades where noeconomico='" + eco + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal(154300, Convert.ToDouble(r.Rows[0]["km"]));
        Assert.Equal("Servicio", r.Rows[0]["concepto"].ToString());
        // After saving, the form reloads the mileage grid, which now holds this one row.
        Assert.Equal(1, C<DataGridView>(u, "gridkm").Rows.Count);
        u.Close();
    }

    [Fact]
    public void DocumentoDeLaUnidadSubeBajaIgualYSeBorra()
    {
        string placas = Nuevo("DO"), vin = "VIN" + placas;
        Siembra(placas, vin);
        // un archivo binario con todos los valores de byte (un PDF o JPG se corromperia si se copiara como texto)
        string nombre = "tarjeta_" + placas + ".pdf";
        string origen = Path.Combine(Programa.Datos, nombre);
        var bytes = new byte[70000];
        // Multiplying by 7, which shares no factor with 256, makes each run of 256 bytes hold
        // every byte value once.
        for (int i = 0; i < bytes.Length; i++) bytes[i] = (byte)(i * 7 % 256);
        File.WriteAllBytes(origen, bytes);
        var u = Abre();
        Carga(u, placas);
        // The file is queued for the next open-file dialog the form shows, so no dialog waits for
        // a user.
        Programa.EligeArchivo(origen);
        // This button uploads the chosen file as a "unidad" document and records it in `archivos`.
        Boton(u, "button4");
        Assert.Equal(1, Programa.Sql("select * from archivos where vinnumber='" + vin + "' and tipo_doc='unidad' and name_file='" + nombre + "'").Rows.Count);
        // The upload lands in a folder under `Programa.Datos` laid out like the server's, checked
        // byte for byte.
        Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(Programa.Datos, "ftp", "evsarel.example", "wwwroot", "nortex", vin, "unidad", nombre)));
        Assert.Equal(1, C<DataGridView>(u, "gridunidades").Rows.Count);
        Celda(u, "gridunidades", "descarga_unidad");
        // The download goes to the fixed local folder for this VIN and kind, not to the place the
        // file came from.
        string bajado = Carpeta(vin, "unidad") + "/" + nombre;
        Assert.Equal(bytes, File.ReadAllBytes(bajado));
        // Confirms the delete prompt of the `Deleted` column.
        Programa.Respuestas.Enqueue("OK");
        Celda(u, "gridunidades", "Deleted");
        Assert.Equal(0, Programa.Sql("select * from archivos where vinnumber='" + vin + "' and tipo_doc='unidad'").Rows.Count);
        // Deleting removes both the `archivos` row and the uploaded file.
        Assert.False(File.Exists(Path.Combine(Programa.Datos, "ftp", "evsarel.example", "wwwroot", "nortex", vin, "unidad", nombre)));
        u.Close();
    }

    [Fact]
    public void DocumentosDeVerificacionContaminantesYSeguroSeBajanDeSuCarpeta()
    {
        string placas = Nuevo("DV"), vin = "VIN" + placas;
        Siembra(placas, vin);
        var u = Abre();
        Carga(u, placas);
        // Each case is the upload button, the grid that lists it, the grid's download column and
        // the folder kind.
        foreach (var caso in new[] { new[] { "button1", "gridverifica", "Download", "verificacion" },
                                     new[] { "button7", "dataGridView1", "Descarga2", "contaminantes" },
                                     new[] { "button2", "gridseguros", "descarga_seguro", "seguros" } })
        {
            string nombre = caso[3] + "_" + placas + ".jpg";
            string origen = Path.Combine(Programa.Datos, nombre);
            // A descending byte pattern, different from the unit-document test, so a wrong file
            // cannot match.
            var bytes = Enumerable.Range(0, 5000).Select(i => (byte)(255 - i % 256)).ToArray();
            File.WriteAllBytes(origen, bytes);
            Programa.EligeArchivo(origen);
            Boton(u, caso[0]);
            // Each kind has its own grid, and after its upload the grid lists exactly one file.
            Assert.Equal(1, C<DataGridView>(u, caso[1]).Rows.Count);
            Celda(u, caso[1], caso[2]);
            // Downloads land in the folder for this VIN and kind, and must match the uploaded
            // bytes.
            Assert.Equal(bytes, File.ReadAllBytes(Carpeta(vin, caso[3]) + "/" + nombre));
        }
        u.Close();
    }

    [Fact]
    public void DocumentoSctSeBajaPorElSitioWeb()
    {
        string placas = Nuevo("SC"), vin = "VIN" + placas;
        Siembra(placas, vin);
        var u = Abre();
        Carga(u, placas);
        string nombre = "permiso_" + placas + ".pdf";
        string origen = Path.Combine(Programa.Datos, nombre);
        var bytes = Enumerable.Range(0, 3000).Select(i => (byte)(i * 13 % 256)).ToArray();
        File.WriteAllBytes(origen, bytes);
        Programa.EligeArchivo(origen);
        // This button uploads the permit as an "sct" document.
        Boton(u, "button3");
        Assert.Equal(1, C<DataGridView>(u, "gridsct").Rows.Count);
        Celda(u, "gridsct", "descargaSCT");
        // The file must come back byte for byte under the "sct" folder of this VIN.
        Assert.Equal(bytes, File.ReadAllBytes(Carpeta(vin, "sct") + @"\" + nombre));
        u.Close();
    }

    [Fact]
    public void VencimientosListaLasVerificacionesVencidasUnaVez()
    {
                // Called here as well as in `Abre` because the inserts below run before `Abre` and
                // need `verificacion_contaminantes` to exist.
                TablasDeMaketables();
        string placas = Nuevo("VE");
        string eco = Siembra(placas, "VIN" + placas);
        // Both rows carry dates long past, so each must show up as expired.
        Programa.Sql("insert into unidades_veificacion_fisica(noeconomico,fecha,vencimiento,nick,nodoc,proxima) values ('" + eco + "','01/10/2020','07/10/2020','admin','X',6)");
        Programa.Sql("insert into verificacion_contaminantes(noeconomico,fecha,vencimiento,nick,nodoc,proxima) values ('" + eco + "','01/10/2020','01/10/2021','admin','Y',12)");
        var u = Abre();
        Menu(u, "vencimientosToolStripMenuItem");
        // The menu is clicked twice; the panel must stay visible and list each expired check once,
        // not twice.
        Menu(u, "vencimientosToolStripMenuItem");
        var g = C<DataGridView>(u, "gridvence");
        Assert.True(C<GroupBox>(u, "groupBox4").Visible);
        // Only this unit's rows are kept, since other tests leave their own expired checks.
        var mias = g.Rows.Cast<DataGridViewRow>().Where(x => x.Cells["noeconomico"].Value.ToString() == eco).Select(x => x.Cells["tipo"].Value.ToString()).ToList();
        // Sorting makes the check independent of the order the grid lists the two kinds.
        Assert.Equal(new[] { "Verificacion Contaminantes", "Verificacion Fisica" }, mias.OrderBy(x => x).ToArray());
        // This button hides the expiry panel again.
        Boton(u, "button11");
        Assert.False(C<GroupBox>(u, "groupBox4").Visible);
        u.Close();
    }

    [Fact]
    public void ReporteDeUnidadesPorEstadoEsUnPdf()
    {
        string placas = Nuevo("RE");
        Siembra(placas, "VIN" + placas);
        Programa.Sql("update unidades set activo='Siniestro' where placas='" + placas + "'");
        var u = Abre();
        // "S" answers the state prompt and picks units in "Siniestro".
        Programa.Respuestas.Enqueue("S");
        Menu(u, "modoToolStripMenuItem");
        // The report is written to a folder named after the logged-in user.
        string pdf = @"c:\EvsaRel\" + milibreria.Usuario + @"\modo_unidades.pdf";
        var contenido = File.ReadAllBytes(pdf);
        // A PDF file begins with the four bytes "%PDF".
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(contenido, 0, 4));
        // la pagina lista las unidades en siniestro (la opcion S)
        string pagina = Programa.TextoPdf(pdf);
        Assert.Contains("E" + placas, pagina);
        Assert.Contains("Siniestro", pagina);
        // la tabla del reporte (celdas de Rowspan 2) sale en renglones: cada dato bajo su encabezado y al final el total
        var pdftotext = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
        var lineas = pdftotext.StandardOutput.ReadToEnd().Split('\n');
        string encabezado = lineas.First(l => l.Contains("No. Economico")), renglon = lineas.First(l => l.Contains("E" + placas));
        // With the layout kept, a value starting under its header shows the row cells line up with
        // the header cells.
        Assert.Equal(encabezado.IndexOf("No. Economico"), renglon.IndexOf("E" + placas));
        Assert.Equal(encabezado.IndexOf("Activo"), renglon.IndexOf("Siniestro"));
        // The last non-blank line must be the total count.
        Assert.Matches(@"Total Unidades +\d+", lineas.Last(l => l.Trim() != ""));
        u.Close();
    }

    [Fact]
    public void ExportarAExcelGuardaLaListaDeUnidades()
    {
        string placas = Nuevo("EX");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        string xls = @"c:\EvsaRel\unidades.xls";
        // An old file is removed so the wait below ends only on the new export.
        if (File.Exists(xls)) File.Delete(xls);
        Boton(u, "button12");
        // el libro se escribe en otra tarea; al terminar, cierras() regresa el icono ocupado a 37 x 33 y abre el archivo
        var hasta = DateTime.Now.AddSeconds(60);
        // The busy icon back at width 37 and the file present together mark the export as
        // finished.
        while (DateTime.Now < hasta && (C<PictureBox>(u, "ocupado").Width != 37 || !File.Exists(xls)))
        {
            // Pumping messages lets the form handle the end of the export while the test waits.
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
        using (var flujo = File.OpenRead(xls))
        using (var libro = new ClosedXML.Excel.XLWorkbook(flujo))
        {
            var hoja = libro.Worksheet(1);
            Assert.Equal("Lista Unidades", hoja.Cell(1, 1).GetString());
            // Row 2 holds the column names; the column named "noeconomico" is found by its header
            // text.
            int col = hoja.Row(2).CellsUsed().First(c => c.GetString() == "noeconomico").Address.ColumnNumber;
            // The seeded unit's economic number must be somewhere in that column.
            Assert.Contains(hoja.Column(col).CellsUsed(), c => c.GetString() == eco);
        }
        u.Close();
    }

    [Fact]
    public void ImportarUnidadesDeCsv()
    {
        // This test opens the form first; the unit is created only by the import.
        var u = Abre();
        string placas = Nuevo("CS"), vin = "VIN" + placas;
        string csv = Path.Combine(Programa.Datos, "unidades_" + placas + ".csv");
        // One CSV line: the third field becomes the economic number, the VIN the serial, the
        // plates sit near the end, and the policy date 15/03/2025 is read day-first.
        File.WriteAllText(csv, "REMOLQUE 1,CAJA SECA,R" + placas + ",UTILITY,2020," + vin + ",16,2.6,4,30,2,8,DIESEL,0,0,0,,0,,,QUALITAS,8112345678,P1,15/03/2025," + placas + ",SCT1,FM1,10/01/2024,10/07/2024\n");
        Programa.EligeArchivo(csv);
        // The import reads the file chosen through the queued dialog answer.
        Menu(u, "uploadToolStripMenuItem");
        var r = Programa.Sql("select * from unidades where serie='" + vin + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("R" + placas, r.Rows[0]["noeconomico"].ToString());
        Assert.Equal(placas, r.Rows[0]["placas"].ToString());
        Assert.Equal(milibreria.Usuario, r.Rows[0]["usuario"].ToString());
        // The stored expiry comes from the day-first date in the CSV.
        Assert.Equal(new DateTime(2025, 3, 15), Convert.ToDateTime(r.Rows[0]["vence"]).Date);
        u.Close();
    }

    [Fact]
    public void QrDeLaUnidadSeGuardaComoImagen()
    {
        string placas = Nuevo("QR");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        Menu(u, "qRToolStripMenuItem");
        // The QR image is saved under a folder named after the economic number.
        string jpg = @"c:\EvsaRel\" + eco + @"\" + eco + ".jpg";
        using (var img = System.Drawing.Image.FromFile(jpg))
            Assert.True(img.Width > 20 && img.Width == img.Height);
        // The form also shows the QR in its picture box.
        Assert.NotNull(C<PictureBox>(u, "picqr").Image);
        u.Close();
    }

    [Fact]
    public void CopiarEmpleadosDelServidorDeRespaldoConLaContrasena()
    {
        string rfc = Nuevo("RFCR");
        // The second argument sends the insert to the backup payroll database; the date is written
        // month-first, 1 February 2023.
        Programa.Sql("insert into nom_empleados(nombre,rfc,puesto,usuario,fecha_alta) values ('EMPLEADO RESPALDO','" + rfc + "','OPERADOR','" + milibreria.Usuario + "','02/01/2023')", "respaldo_nomina");
        var u = Abre();
        // A wrong password is queued first: the copy must not bring the employee over.
        Programa.Respuestas.Enqueue("otra");
        Menu(u, "marcasToolStripMenuItem");
        // Nothing was copied after the wrong password.
        Assert.Equal(0, Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'").Rows.Count);
        // With the right password queued, the same menu copies employees from the backup into the
        // company database.
        Programa.Respuestas.Enqueue("WIRETRANSFER");
        Menu(u, "marcasToolStripMenuItem");
        var r = Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("EMPLEADO RESPALDO", r.Rows[0]["nombre"].ToString());
        // The copied hire date stays 1 February 2023.
        Assert.Equal(new DateTime(2023, 2, 1), Convert.ToDateTime(r.Rows[0]["fecha_alta"]).Date);
        u.Close();
    }

    [Fact]
    public void AvisoDelCampoCombustible()
    {
        var u = Abre();
        Menu(u, "nuevaRelacionToolStripMenuItem");
        // The button only shows an information message about the fuel field.
        Boton(u, "button13");
        Assert.StartsWith("El campo de combustible se usa tambien para la aplicacion de android", UltimoMensaje());
        u.Close();
    }

    // ---------------- reglas ----------------

    [Fact]
    public void AltaPideSeisCaracteresDePlacasYLlantas()
    {
        var u = Abre();
        Menu(u, "nuevaRelacionToolStripMenuItem");
        string placas = Nuevo("P");
        // Four characters are fewer than the six the save demands.
        C<TextBox>(u, "placas").Text = "AB12";
        C<TextBox>(u, "noeconomico").Text = "X1";
        Menu(u, "grabarToolStripMenuItem");
        // The plates check comes first, so the tire message appears only after the plates are
        // fixed.
        Assert.StartsWith("cuidado favor de capturar el numero de placas", UltimoMensaje());
        C<TextBox>(u, "placas").Text = placas;
        // Empty tire count with valid plates gives the next rule's message.
        C<TextBox>(u, "numllantas").Text = "";
        Menu(u, "grabarToolStripMenuItem");
        Assert.StartsWith("cuidado favor de capturar el numero llantas", UltimoMensaje());
        // Neither rejected save wrote a row.
        Assert.Equal(0, Programa.Sql("select * from unidades where placas='" + placas + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void AltaNoRepitePlacasNiAceptaSiniestroSinNumero()
    {
        string placas = Nuevo("DU");
        Siembra(placas, "VIN" + placas);
        var u = Abre();
        Menu(u, "nuevaRelacionToolStripMenuItem");
        C<TextBox>(u, "placas").Text = placas;
        C<TextBox>(u, "noeconomico").Text = "OTRA" + placas;
        C<TextBox>(u, "numllantas").Text = "6";
        // "Siniestro" without its number is refused before the duplicate-plates check is reached.
        C<ComboBox>(u, "activo").Text = "Siniestro";
        Menu(u, "grabarToolStripMenuItem");
        Assert.StartsWith("Cuidado seleccionaste SINIESTRO", UltimoMensaje());
        C<ComboBox>(u, "activo").Text = "Activo";
        // A configuration is chosen so the next save gets past its other checks to the duplicate
        // check.
        C<ComboBox>(u, "configtran").SelectedIndex = 0;
        Menu(u, "grabarToolStripMenuItem");
        Assert.Equal("cuidado ya existen esas placas...", UltimoMensaje());
        // The seeded row is still the only one with these plates.
        Assert.Equal(1, Programa.Sql("select * from unidades where placas='" + placas + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void KilometrajePideMotivoYKilometros()
    {
        string placas = Nuevo("KR");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        // The placeholder text counts as no reason chosen.
        C<ComboBox>(u, "cbocambio").Text = "Selecciona";
        C<TextBox>(u, "km").Text = "1000";
        Boton(u, "button10");
        Assert.StartsWith("Cuidado, favor de seleccionar motivos", UltimoMensaje());
        C<ComboBox>(u, "cbocambio").Text = "Servicio";
        // A zero reading is refused even with a reason chosen.
        C<TextBox>(u, "km").Text = "0";
        Boton(u, "button10");
        Assert.StartsWith("Cudiado los kilometros no puede ser 0", UltimoMensaje());
        // Neither refused save wrote a mileage row.
        Assert.Equal(0, Programa.Sql("select * from control_unidades where noeconomico='" + eco + "'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void DocumentoRepetidoNoSeSubeOtraVez()
    {
        string placas = Nuevo("RP"), vin = "VIN" + placas;
        Siembra(placas, vin);
        string nombre = "poliza_" + placas + ".pdf";
        string origen = Path.Combine(Programa.Datos, nombre);
        // Three bytes are enough; only the file name is checked for repeats.
        File.WriteAllBytes(origen, new byte[] { 1, 2, 3 });
        var u = Abre();
        Carga(u, placas);
        Programa.EligeArchivo(origen);
        Boton(u, "button2");
        Programa.EligeArchivo(origen);
        // The second upload of the same name for the same unit and kind is refused.
        Boton(u, "button2");
        Assert.Equal("Cuidado ya existe la archivo favor de chequearlo!", UltimoMensaje());
        // Only the first upload left a row.
        Assert.Equal(1, Programa.Sql("select * from archivos where vinnumber='" + vin + "' and tipo_doc='seguros'").Rows.Count);
        u.Close();
    }

    [Fact]
    public void FisicoMecanicaPideNumeroDeAprobacion()
    {
        string placas = Nuevo("FA");
        string eco = Siembra(placas, "VIN" + placas);
        var u = Abre();
        Carga(u, placas);
        // An empty approval number stops the save before anything is written.
        C<TextBox>(u, "fisiomecanica").Text = "";
        Boton(u, "button5");
        Assert.Equal("Cuidado captura el numero  de aprobacion!", UltimoMensaje());
        Assert.Equal(0, Programa.Sql("select * from unidades_veificacion_fisica where noeconomico='" + eco + "'").Rows.Count);
        u.Close();
    }

    // las tablas que crea "Verificar Tablas" (maketables) que usan estos trabajos, con sus mismas sentencias
    static void TablasDeMaketables()
    {
        // Lower-cased names let the checks below match whatever case the server reports.
        var hay = Programa.Sql("select TABLE_NAME from INFORMATION_SCHEMA.TABLES").Rows.Cast<DataRow>().Select(x => x[0].ToString().ToLower()).ToList();
        // Each table is created only when missing, so `Abre` and tests can call this more than
        // once.
        if (!hay.Contains("archivos"))
            Programa.Sql("CREATE TABLE archivos(vinnumber varchar  (60) ,tipo_doc varchar  (50) ,name_file varchar  (100) ,nick varchar  (60),id_os  int ,id_factura  int ,id_serie varchar  (5) )");
        if (!hay.Contains("verificacion_contaminantes"))
            Programa.Sql("CREATE TABLE verificacion_contaminantes(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int )");
        if (!hay.Contains("verificacion_contaminantes_back"))
            Programa.Sql("CREATE TABLE verificacion_contaminantes_back(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int )");
        // The `_back` tables are created too, next to the ones the tests read.
        if (!hay.Contains("unidades_veificacion_fisica_back"))
            Programa.Sql("CREATE TABLE unidades_veificacion_fisica_back(noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int ,consecutivo  int )");
    }
}
