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

/// <summary>
/// Tests of the produc and CodigoBarras forms that click menus and buttons and fill grid cells as a
/// user would, then check the database rows, files and messages left behind. Most tests build their
/// codes and warehouse names with Nuevo so rows from earlier tests do not match their queries, and
/// Dispose closes both kinds of form and puts the culture back after each test.
/// </summary>
public class ProducTests : IDisposable
{
    /// <summary>
    /// Counter appended by Nuevo so two names made within the same second still differ; it is
    /// static, so it keeps growing across every test in the class for the whole run.
    /// </summary>
    static int cuenta;
    /// <summary>
    /// Culture of the thread when the test object is built; Abre switches the thread to es-MX, and
    /// Dispose restores this value so later tests start from the culture they had.
    /// </summary>
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;

    public void Dispose()
    {
        // ToArray takes a snapshot first, because closing a form removes it from
        // Application.OpenForms and changing that collection while enumerating it would throw;
        // only produc and CodigoBarras forms are closed, so the main form stays open.
        foreach (var f in Application.OpenForms.OfType<Form>().Where(x => x is produc || x is CodigoBarras).ToArray()) f.Close();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    /// <summary>
    /// Name unique within the run: the time of day plus the counter. For example, prefix "ALT" at
    /// 14:03:09 with the counter at 6 gives "ALT1403096"; the same prefix later in that second with
    /// the counter at 7 gives "ALT1403097".
    /// </summary>
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    /// <summary>
    /// User name with each apostrophe doubled, ready to sit inside a single-quoted SQL literal; for
    /// example D'ANGELO would become D''ANGELO.
    /// </summary>
    static string U => milibreria.Usuario.Replace("'", "''");

    // Form1 (login admin) > Articulos: la forma como la abre el programa; "antes" siembra catalogos que la forma lee al abrir
    // (las tablas de catalogos las crea la forma al abrir: se abre, se siembra, se cierra y se abre otra vez)
    static produc Abre(Action antes = null)
    {
        // The culture is set before the form is opened, so the form reads and writes numbers and
        // dates as es-MX text from its first load onward.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // Entrar returns the main form whose menu opens Articulos; the same form is clicked again
        // when the seed forces a reopen.
        var f = Programa.Entrar();
        // las carpetas del equipo del usuario (c:\galbelix: archivos CSV, QR y bitacoras de las cargas); en Linux, Mono escribe
        // el archivo de nombre "c:\galbelix\x" en la carpeta de trabajo
        Directory.CreateDirectory(@"c:\galbelix");
        // Opens Articulos from the main menu; the form creates its catalog tables at this point,
        // so any seed in antes must come after this first opening or its inserts would find no
        // table.
        Programa.Menu(f, "articulosToolStripMenuItem");
        if (antes != null)
        {
            // The seed runs while the first produc is open; closing it with salir and opening a
            // new one makes the form reload its lists, so the seeded brands and lines appear in
            // its combos.
            antes();
            Menu(Programa.Abierto<produc>(), "salirToolStripMenuItem");
            Programa.Menu(f, "articulosToolStripMenuItem");
        }
        // Returns the produc that is open now, which after a reopen is the second instance, not
        // the one closed above.
        return Programa.Abierto<produc>();
    }

    /// <summary>
    /// Reads a field of a form by its name through Programa.Campo, cast to T; the tests reach the
    /// form's controls and menu items this way, by the names used in the form.
    /// </summary>
    static T C<T>(object p, string nombre) => Programa.Campo<T>(p, nombre);

    /// <summary>
    /// Clicks a menu item found by its field name, then pumps the message loop once so work the
    /// click queued (focus changes, repaints, posted events) runs before the test reads the form.
    /// </summary>
    static void Menu(Form p, string item)
    {
        C<ToolStripMenuItem>(p, item).PerformClick();
        Application.DoEvents();
    }

    // impuesto, tipo factor y objeto del impuesto que grabar pide, escogidos de sus listas
    static void Impuestos(produc p)
    {
        Programa.Elige(C<ComboBox>(p, "cboimpuesto"), "IVA");
        Programa.Elige(C<ComboBox>(p, "cbotipofactor"), "Tasa");
        Programa.Elige(C<ComboBox>(p, "objeto"), "Sí objeto de impuesto.");
    }

    // los renglones (textos de sus celdas) del libro que Excel (su sustituto) deja abierto al usuario: lo guarda como LibroN.xlsx
    // al segundo del ultimo cambio
    static string[][] Libro(DateTime antes)
    {
        FileInfo libro = null;
        // Polls up to 50 times, 100 ms apart, about five seconds in all, pumping messages each
        // time so the form can finish writing; each pass takes the newest Libro*.xlsx in the base
        // directory written at or after antes.
        for (int i = 0; i < 50 && libro == null; i++)
        {
            System.Threading.Thread.Sleep(100);
            Application.DoEvents();
            // Callers pass a time one second before their click, because the file time is kept
            // only to the second; a workbook saved in the same second as the click would otherwise
            // look older than antes.
            libro = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles("Libro*.xlsx").Where(f => f.LastWriteTime >= antes).OrderBy(f => f.LastWriteTime).LastOrDefault();
        }
        // When no workbook appears, the failure message carries the last message the program
        // showed, so the reason can be read from the test output.
        Assert.True(libro != null, "sin libro de Excel: " + UltimoMensaje());
        // The workbook is opened through a read stream and both are disposed on return, so the
        // file is left free for the next report that writes a Libro file.
        using (var flujo = File.OpenRead(libro.FullName))
        using (var x = new ClosedXML.Excel.XLWorkbook(flujo))
            return x.Worksheets.SelectMany(h => h.RowsUsed()).Select(r => r.CellsUsed().Select(c => c.GetString()).ToArray()).ToArray();
    }

    /// <summary>
    /// Last message the program showed, or "" when there is none, so assertions compare against a
    /// string and never null; Mensajes is read under the same lock this file uses wherever it
    /// touches that list.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un articulo con su existencia en los almacenes dados, escrito en la base
    static int Siembra(string codigo, string marca, double existencia, params string[] almacenes)
    {
        // Fixed values: cost 10, price 20, tax 0.16, minimum 5, maximum 50, unit PZA, claves
        // 25174004 and H87, and the code stored both as codigo and clave. Later tests rely on
        // them, such as price 20 in DuplicaUnArticuloAOtroAlmacen and existence 2 being below
        // minimum 5 in ReporteDeMinimosEnPdf.
        Programa.Sql("insert into articul(codigo,clave,descripcion,tipo,unidad,marca,marcanum,costo,precio1,iva,minimo,maximo,existencia,usuario,codesersat,claveunidad,inv_linea) values ('" +
            codigo + "','" + codigo + "','ARTICULO " + codigo + "','PRODUCTO','PZA','" + marca + "','0',10,20,0.16,5,50," + existencia + ",'" + U + "','25174004','H87',0)");
        // The insert returns nothing, so the id is read back by code; codes made by Nuevo are
        // unique within the run, so Rows[0] is this article.
        int id = Convert.ToInt32(Programa.Sql("select id from articul where codigo='" + codigo + "'").Rows[0][0]);
        // With no almacenes the article exists only in articul, which is enough for the searches
        // by brand and description; each named warehouse gets its own articul_almacen row with the
        // same existence, and its name has apostrophes doubled.
        foreach (var a in almacenes)
            Programa.Sql("insert into articul_almacen(idarticul,codigo,descripcion,existencia,almacen,usuario,costo,precio1,iva,minimo,maximo,tipo) values (" +
                id + ",'" + codigo + "','ARTICULO " + codigo + "'," + existencia + ",'" + a.Replace("'", "''") + "','" + U + "',10,20,0.16,5,50,'PRODUCTO')");
        return id;
    }

    /// <summary>
    /// Existence of one article in one warehouse; the almacen text goes into the SQL as given, so
    /// callers double apostrophes themselves, as TransferenciaEntreAlmacenes does for O'HARA and
    /// D'ANGELO.
    /// </summary>
    static double Existencia(int id, string almacen) =>
        Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where idarticul=" + id + " and almacen='" + almacen + "'").Rows[0][0]);

    // Existencia > Consulta: muestra el cuadro de existencias y llena el combo de almacenes; se elige uno
    static void Almacen(produc p, string almacen)
    {
        // The grid of existences and the warehouse combo only exist after this menu, so every
        // capture, kardex and report test calls it before choosing a warehouse.
        Menu(p, "consultaToolStripMenuItem");
        Programa.Elige(C<ComboBox>(p, "finder"), almacen);
    }

    // captura en la columna Salida (columna 0) del renglon del codigo dado
    static void Captura(produc p, string codigo, string valor)
    {
        var g = C<DataGridView>(p, "gridinvent");
        // Finds the row by code, skipping the grid's new-row placeholder whose cells are empty;
        // the same first column receives the transfer quantity, the physical count, the
        // adjustment, the price and the discount, depending on which capture is open.
        var r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["codigo"].Value.ToString() == codigo);
        r.Cells["Salida"].Value = valor;
    }

    /// <summary>
    /// Creates an article through the New menu and checks the stored row: the SAT claves picked in
    /// the dialogs, a description with an apostrophe kept as typed, impuesto "002" from the IVA
    /// choice, price 150, and a CENTRAL row in articul_almacen linked by idarticul because
    /// checkalmacen is checked.
    /// </summary>
    [Fact]
    public void AltaDeArticuloConClavesSatDeLosDialogos()
    {
        var p = Abre();
        string codigo = Nuevo("ALT");
        Menu(p, "nuevaServiciosToolStripMenuItem");
        C<TextBox>(p, "codigo").Text = codigo;
        C<TextBox>(p, "clave").Text = codigo;
        // una descripcion con la marca de pies (') se graba tal cual
        C<TextBox>(p, "Descripcion").Text = "MANGUERA DE 25' " + codigo;
        Programa.Elige(C<ComboBox>(p, "TxtTipo"), "PRODUCTO");
        C<ComboBox>(p, "unidad").Text = "PZA";
        foreach (var t in new[] { "costo", "precio", "maximo", "minimo", "existencia", "kms", "peso" })
            C<TextBox>(p, t).Text = t == "precio" ? "150" : t == "maximo" ? "40" : "4";
        C<TextBox>(p, "iva").Text = "0.16";
        Impuestos(p);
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
        Assert.Equal("MANGUERA DE 25' " + codigo, a.Rows[0]["descripcion"].ToString());
        Assert.Equal("002", a.Rows[0]["impuesto"].ToString());
        Assert.Equal(150.0, Convert.ToDouble(a.Rows[0]["precio1"]));
        var aa = Programa.Sql("select * from articul_almacen where codigo='" + codigo + "'");
        Assert.Equal("CENTRAL", aa.Rows[0]["almacen"].ToString());
        Assert.Equal(a.Rows[0]["id"].ToString(), aa.Rows[0]["idarticul"].ToString());
    }

    /// <summary>
    /// Edits an existing article through the list: the click loads its id into idart and sets the
    /// mode label to Modifica, so the save updates that id (description and price 33.5) instead of
    /// inserting a new article.
    /// </summary>
    [Fact]
    public void ModificaArticuloDesdeLaLista()
    {
        var p = Abre();
        string codigo = Nuevo("MOD");
        int id = Siembra(codigo, "ACME", 3, "CENTRAL");
        // Consulta Articulos: la lista (traeart) y un clic en el renglon carga el articulo
        Menu(p, "modificarServiciosToolStripMenuItem");
        var g = C<DataGridView>(p, "gridclientes");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["codigo"].Value.ToString() == codigo);
        g.CurrentCell = r.Cells["descripcion"];
        // The handler is called directly with the descripcion cell, since setting CurrentCell
        // alone does not raise CellContentClick; CurrentCell is still set first so the grid's
        // selection matches the row the handler receives.
        Programa.Llama(p, "gridclientes_CellContentClick", g, new DataGridViewCellEventArgs(r.Cells["descripcion"].ColumnIndex, r.Index));
        Assert.Equal(id.ToString(), C<TextBox>(p, "idart").Text);
        Assert.Equal("Modifica", C<Label>(p, "modo").Text);
        C<TextBox>(p, "Descripcion").Text = "MANGUERA DE 50' CAMBIADA";
        C<TextBox>(p, "precio").Text = "33.5";
        Impuestos(p);
        Menu(p, "grabarToolStripMenuItem");
        var a = Programa.Sql("select descripcion,precio1 from articul where id=" + id);
        Assert.Equal("MANGUERA DE 50' CAMBIADA", a.Rows[0]["descripcion"].ToString());
        Assert.Equal(33.5, Convert.ToDouble(a.Rows[0]["precio1"]));
    }

    /// <summary>
    /// Searching by brand must return only the article of that exact brand, shown in groupBox1's
    /// list.
    /// </summary>
    [Fact]
    public void BuscaArticulosPorMarca()
    {
        var p = Abre();
        string marca = Nuevo("MARCA");
        string codigo = Nuevo("BUS");
        Siembra(codigo, marca, 1);
        // The second brand contains the searched one after "OTRA", for example MARCA1403092 and
        // OTRAMARCA1403093, so a search that matched inside the text would return two rows and
        // fail the single-row assert.
        Siembra(Nuevo("OTRA"), "OTRA" + marca, 1);
        Programa.Respuestas.Enqueue(marca);
        Menu(p, "marcaToolStripMenuItem");
        var g = C<DataGridView>(p, "gridclientes");
        Assert.True(C<GroupBox>(p, "groupBox1").Visible);
        Assert.Equal(new[] { codigo }, g.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).Select(x => x.Cells["codigo"].Value.ToString()).ToArray());
    }
    [Fact]
    public void BuscaArticulosPorDescripcion()
    {
        var p = Abre();
        string codigo = Nuevo("DES");
        Siembra(codigo, "ACME", 1);
        // "ULO " plus the code is only the tail of the seeded description "ARTICULO " plus the
        // code, so the single result shows the description search matches inside the text, not
        // only from its start.
        Programa.Respuestas.Enqueue("ULO " + codigo);
        Menu(p, "descripcionToolStripMenuItem");
        var g = C<DataGridView>(p, "gridclientes");
        Assert.Equal(new[] { codigo }, g.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).Select(x => x.Cells["codigo"].Value.ToString()).ToArray());
    }

    /// <summary>
    /// Searching by code in the CENTRAL existences after choosing the warehouse shows exactly one
    /// row, with the seeded existence 12 from articul_almacen.
    /// </summary>
    [Fact]
    public void ExistenciaPorAlmacenBuscaPorCodigo()
    {
        var p = Abre();
        string codigo = Nuevo("EXI");
        Siembra(codigo, "ACME", 12, "CENTRAL");
        Almacen(p, "CENTRAL");
        Assert.True(C<GroupBox>(p, "groupBox5").Visible);
        Programa.Respuestas.Enqueue(codigo);
        Menu(p, "buscarXCodigoToolStripMenuItem");
        var g = C<DataGridView>(p, "gridalmacen");
        Assert.Equal(1, g.Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));
        Assert.Equal(12.0, Convert.ToDouble(g.Rows[0].Cells["existencia"].Value));
    }

    /// <summary>
    /// Transfers 4 from CENTRAL to SUC1: CENTRAL goes 10 to 6, SUC1 10 to 14, with one S and one E
    /// movement in that order and a printed PDF; then two more transfers of 1 use names with
    /// apostrophes in the source, the destination and the description.
    /// </summary>
    [Fact]
    public void TransferenciaEntreAlmacenes()
    {
        var p = Abre();
        // Both destination and origin carry an apostrophe; they are seeded with it doubled by
        // Siembra and read back with it doubled by hand in the queries further down.
        string codigo = Nuevo("TRA"), destino = "D'ANGELO " + codigo, origen = "O'HARA " + codigo;
        int id = Siembra(codigo, "ACME", 10, "CENTRAL", "SUC1", destino, origen);
        Almacen(p, "CENTRAL");
        Menu(p, "toolStripMenuItem2");
        Assert.True(C<GroupBox>(p, "groupBox3").Visible);
        Captura(p, codigo, "4");
        Programa.Elige(C<ComboBox>(p, "almacenentrada"), "SUC1");
        // Grabar Transferencia: sale de CENTRAL, entra a SUC1 y se imprime el comprobante (print)
        C<Button>(p, "button3").PerformClick();
        Application.DoEvents();
        Assert.Equal(6.0, Existencia(id, "CENTRAL"));
        Assert.Equal(14.0, Existencia(id, "SUC1"));
        var m = Programa.Sql("select movi,almacen,cantidad from movimiento_articul where idarticul=" + id + " order by consecutivo");
        Assert.Equal(new[] { "S CENTRAL 4", "E SUC1 4" }, m.Rows.Cast<DataRow>().Select(r => r["movi"] + " " + r["almacen"] + " " + Convert.ToDouble(r["cantidad"])).ToArray());
        // The transfer PDF name is built with backslashes, so where backslash is not a path
        // separator the whole "folder\ARTICULOS\transferencia..." text becomes one file name in
        // the parent of StartupPath; the filter looks for that name and takes the newest.
        var pdf = new DirectoryInfo(Path.GetDirectoryName(Application.StartupPath)).GetFiles().Where(f => f.Name.StartsWith(Path.GetFileName(Application.StartupPath) + @"\ARTICULOS\transferencia")).OrderBy(f => f.LastWriteTime).Last();
        // Only the first four characters are read to check the PDF header.
        Assert.StartsWith("%PDF", File.ReadAllText(pdf.FullName).Substring(0, 4));
        // desde el almacen del renglon (celda editable): uno donde el articulo no tiene existencia y otro con apostrofo,
        // hacia un almacen escrito con apostrofo; la descripcion del articulo tambien lleva apostrofo
        string vacio = Nuevo("VAC");
        // The description is changed to contain an apostrophe (doubled here for the SQL) so the
        // next transfers must quote it when they copy it into their rows.
        Programa.Sql("update articul set descripcion='TUBO DE 3'' " + codigo + "' where id=" + id);
        // Two transfers of 1 into destino: first from vacio, where the article has no row, then
        // from origen. Expected: vacio gets a row, origen 10-1=9, destino 10+1+1=12, and the
        // movements of origen and destino in order are E (from vacio), S (from origen), E (from
        // origen).
        foreach (var sale in new[] { vacio, origen })
        {
            Menu(p, "toolStripMenuItem2");
            Captura(p, codigo, "1");
            // The almacen cell of the row is editable and overrides the warehouse chosen in finder
            // as the source of this line.
            C<DataGridView>(p, "gridinvent").Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["codigo"].Value.ToString() == codigo).Cells["almacen"].Value = sale;
            C<ComboBox>(p, "almacenentrada").Text = destino;
            C<Button>(p, "button3").PerformClick();
            Application.DoEvents();
        }
        // The source warehouse where the article had no row ends with exactly one row for it after
        // the transfer.
        Assert.Equal(1, Programa.Sql("select * from articul_almacen where idarticul=" + id + " and almacen='" + vacio + "'").Rows.Count);
        Assert.Equal(9.0, Existencia(id, origen.Replace("'", "''")));
        Assert.Equal(12.0, Existencia(id, destino.Replace("'", "''")));
        m = Programa.Sql("select movi from movimiento_articul where idarticul=" + id + " and almacen in ('" + origen.Replace("'", "''") + "','" + destino.Replace("'", "''") + "') order by consecutivo");
        Assert.Equal("E S E", string.Join(" ", m.Rows.Cast<DataRow>().Select(r => r["movi"])));
    }

    /// <summary>
    /// Gives 3 to an employee: CENTRAL goes 10 to 7 and the S movement stores the employee's
    /// num_empleado in provocliente; a second exit of 2 from a warehouse with no row goes to a name
    /// with an apostrophe.
    /// </summary>
    [Fact]
    public void TransferenciaAPersonal()
    {
        var p = Abre();
        string codigo = Nuevo("PER");
        int id = Siembra(codigo, "ACME", 10, "CENTRAL");
        Programa.Sql("insert into nom_empleados(nombre,usuario,departamento) values ('EMPLEADO " + codigo + "','" + U + "','TALLER')");
        // The employee number is generated by the table, so it is read back by the unique name.
        string num = Programa.Sql("select num_empleado from nom_empleados where nombre='EMPLEADO " + codigo + "'").Rows[0][0].ToString();
        Almacen(p, "CENTRAL");
        Menu(p, "transferenciaToolStripMenuItem");
        Assert.True(C<GroupBox>(p, "groupBox8").Visible);
        Programa.Elige(C<ComboBox>(p, "combopersonal"), "EMPLEADO " + codigo);
        Captura(p, codigo, "3");
        C<Button>(p, "button9").PerformClick();
        Application.DoEvents();
        Assert.Equal(7.0, Existencia(id, "CENTRAL"));
        var m = Programa.Sql("select movi,provocliente,cantidad from movimiento_articul where idarticul=" + id + " and almacen='CENTRAL'");
        Assert.Equal("S", m.Rows[0]["movi"].ToString());
        Assert.Equal(num, m.Rows[0]["provocliente"].ToString());
        // otra salida, a O'NEIL, con el almacen del renglon (celda editable) donde el articulo no tiene existencia
        string vacio = Nuevo("VAC");
        // The apostrophe is doubled in the insert; the combo below is chosen by the name as shown,
        // with a single apostrophe.
        Programa.Sql("insert into nom_empleados(nombre,usuario,departamento) values ('O''NEIL " + codigo + "','" + U + "','TALLER')");
        Menu(p, "transferenciaToolStripMenuItem");
        Programa.Elige(C<ComboBox>(p, "combopersonal"), "O'NEIL " + codigo);
        Captura(p, codigo, "2");
        C<DataGridView>(p, "gridinvent").Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["codigo"].Value.ToString() == codigo).Cells["almacen"].Value = vacio;
        C<Button>(p, "button9").PerformClick();
        Application.DoEvents();
        Assert.Equal(1, Programa.Sql("select * from articul_almacen where idarticul=" + id + " and almacen='" + vacio + "'").Rows.Count);
        // The exit to a person also leaves an E movement whose almacen is the person's name, here
        // with the apostrophe doubled in the query.
        Assert.Equal(1, Programa.Sql("select * from movimiento_articul where idarticul=" + id + " and almacen='O''NEIL " + codigo + "' and movi='E'").Rows.Count);
    }

    /// <summary>
    /// Moves 2 from one article to another in CENTRAL: 10-2=8 and 1+2=3. The movi values asserted
    /// are the literal "TRO" and "TRI"; the code prefixes happen to be the same letters, but the
    /// codes themselves carry time and counter.
    /// </summary>
    [Fact]
    public void TransferenciaEntreArticulos()
    {
        var p = Abre();
        string sale = Nuevo("TRO"), entra = Nuevo("TRI");
        int a = Siembra(sale, "ACME", 10, "CENTRAL");
        int b = Siembra(entra, "ACME", 1, "CENTRAL");
        Almacen(p, "CENTRAL");
        Menu(p, "transferenciaEntreArticulosToolStripMenuItem");
        Assert.True(C<GroupBox>(p, "groupBox9").Visible);
        C<TextBox>(p, "textBox1").Text = sale;
        C<TextBox>(p, "textBox2").Text = entra;
        C<TextBox>(p, "textBox3").Text = "2";
        // No DoEvents follows this click; the existences are read right after it.
        C<Button>(p, "button11").PerformClick();
        Assert.Equal(8.0, Existencia(a, "CENTRAL"));
        Assert.Equal(3.0, Existencia(b, "CENTRAL"));
        Assert.Equal("TRO", Programa.Sql("select movi from movimiento_articul where idarticul=" + a).Rows[0][0].ToString());
        Assert.Equal("TRI", Programa.Sql("select movi from movimiento_articul where idarticul=" + b).Rows[0][0].ToString());
        // a un articulo que no existe en el almacen: no se resta nada
        C<TextBox>(p, "textBox2").Text = Nuevo("NOE");
        C<Button>(p, "button11").PerformClick();
        Assert.Equal("no existe ese articulo...", UltimoMensaje());
        Assert.Equal(8.0, Existencia(a, "CENTRAL"));
    }

    /// <summary>
    /// Physical count: with pwdinv filled the capture opens in Fisico mode, the count 7 replaces
    /// the existence 10 instead of adding to it, and the INV movement stores existencia 7.
    /// </summary>
    [Fact]
    public void InventarioFisicoSeGrabaComoExistenciaYMovimientoINV()
    {
        var p = Abre();
        string codigo = Nuevo("FIS");
        int id = Siembra(codigo, "ACME", 10, "FISICO");
        Almacen(p, "FISICO");
        // The capture menu checks pwdinv before opening; CapturaConPasswordIncorrectoNoSeAbre
        // covers the wrong value.
        C<TextBox>(p, "pwdinv").Text = "Inventory";
        Menu(p, "inventarioFisicoMatrizTodosArticulosAlmacenToolStripMenuItem");
        Assert.Equal("Fisico", C<Label>(p, "modoexis").Text);
        Captura(p, codigo, "7");
        Menu(p, "grabarInventairoToolStripMenuItem");
        Assert.Equal(7.0, Existencia(id, "FISICO"));
        var m = Programa.Sql("select movi,cantidad,existencia from movimiento_articul where idarticul=" + id);
        Assert.Equal("INV", m.Rows[0]["movi"].ToString());
        Assert.Equal(7.0, Convert.ToDouble(m.Rows[0]["existencia"]));
    }

    /// <summary>
    /// Adjustment: the captured -3 is added to 10, leaving 7, and the movement is stored as AJUSTE;
    /// brand and line are seeded through Abre so they are in the form's lists after the reopen.
    /// </summary>
    [Fact]
    public void AjusteSumaALaExistencia()
    {
        string marca = Nuevo("MAJ"), codigo = Nuevo("AJU");
        var p = Abre(() =>
        {
            Programa.Sql("insert into catalogo_marcas(marca,usuario) values ('" + marca + "','" + U + "')");
            Programa.Sql("insert into line(description,usuario) values ('LINEA " + marca + "','" + U + "')");
        });
        int id = Siembra(codigo, marca, 10, "AJUSTES");
        Almacen(p, "AJUSTES");
        // Brand and line are chosen from their lists by text before opening the adjustment
        // capture, as a user would.
        Programa.Elige(C<ComboBox>(p, "marca2"), marca);
        Programa.Elige(C<ComboBox>(p, "findline"), "LINEA " + marca);
        C<TextBox>(p, "pwdinv").Text = "Ajuste";
        Menu(p, "ajusteInventarioToolStripMenuItem");
        Captura(p, codigo, "-3");
        Menu(p, "grabarInventairoToolStripMenuItem");
        Assert.Equal(7.0, Existencia(id, "AJUSTES"));
        Assert.Equal("AJUSTE", Programa.Sql("select movi from movimiento_articul where idarticul=" + id).Rows[0][0].ToString());
    }

    /// <summary>
    /// Price and discount per warehouse use the same first column: 99.5 is saved as precio1, then
    /// 15 as descuento, and the existence of 10 is left untouched by both saves.
    /// </summary>
    [Fact]
    public void PreciosYDescuentosPorAlmacen()
    {
        var p = Abre();
        string marca = Nuevo("MPR"), codigo = Nuevo("PRE");
        int id = Siembra(codigo, marca, 10, "PRECIOS");
        Almacen(p, "PRECIOS");
        // The brand was never added to the catalog, so it is typed into marca2's text rather than
        // chosen from its list.
        C<ComboBox>(p, "marca2").Text = marca;
        Menu(p, "preciosToolStripMenuItem");
        Captura(p, codigo, "99.5");
        Menu(p, "grabarInventairoToolStripMenuItem");
        Menu(p, "descuentosPorAlmacenProcuctosToolStripMenuItem");
        Captura(p, codigo, "15");
        Menu(p, "grabarInventairoToolStripMenuItem");
        var r = Programa.Sql("select precio1,descuento,existencia from articul_almacen where idarticul=" + id).Rows[0];
        Assert.Equal(99.5, Convert.ToDouble(r["precio1"]));
        Assert.Equal(15.0, Convert.ToDouble(r["descuento"]));
        Assert.Equal(10.0, Convert.ToDouble(r["existencia"]));
    }

    /// <summary>
    /// With any other text in pwdinv the capture does not open: the program shows its message and
    /// modoexis is not set to Fisico.
    /// </summary>
    [Fact]
    public void CapturaConPasswordIncorrectoNoSeAbre()
    {
        var p = Abre();
        Almacen(p, "CENTRAL");
        C<TextBox>(p, "pwdinv").Text = "otro";
        Menu(p, "inventarioFisicoMatrizTodosArticulosAlmacenToolStripMenuItem");
        Assert.Equal("Password Incorrecto!", UltimoMensaje());
        Assert.NotEqual("Fisico", C<Label>(p, "modoexis").Text);
    }

    /// <summary>
    /// The grid is filled straight from SQL without opening a capture, so the save must refuse with
    /// its message and the existence stays at 10.
    /// </summary>
    [Fact]
    public void GrabarSinCapturaAbiertaNoCambiaNada()
    {
        var p = Abre();
        string codigo = Nuevo("SIN");
        int id = Siembra(codigo, "ACME", 10, "CENTRAL");
        Almacen(p, "CENTRAL");
        Programa.Respuestas.Enqueue(codigo);
        Menu(p, "buscarXCodigoToolStripMenuItem");
        // llenargrid loads the grid with the columns the capture reads (id, code, description,
        // warehouse), so only the missing capture mode stops the save.
        milibreria.llenargrid(C<DataGridView>(p, "gridinvent"), "select idarticul,codigo,descripcion,almacen from articul_almacen where idarticul=" + id);
        Captura(p, codigo, "1");
        Menu(p, "grabarInventairoToolStripMenuItem");
        Assert.StartsWith("Abre primero una captura", UltimoMensaje());
        Assert.Equal(10.0, Existencia(id, "CENTRAL"));
    }

    // movimientos de un articulo en un almacen con la fecha de hoy (fechamex), para los kardex
    static int Kardex(string codigo, string almacen)
    {
        int id = Siembra(codigo, "ACME", 5, almacen);
        // checafechamex is called with today's date before milibreria.fechamex is read into the
        // insert below.
        milibreria.checafechamex(DateTime.Today.ToString("dd/MM/yyyy"));
        foreach (var m in new[] { "INV,10,10", "S,3,7", "AJUSTE,-2,5" })
        {
            var v = m.Split(',');
            Programa.Sql("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values (" + id +
                ",'ARTICULO " + codigo + "'," + v[1] + ",'" + almacen.Replace("'", "''") + "','" + milibreria.fechamex + "','" + v[0] + "','" + U + "'," + v[2] + ",10)");
        }
        return id;
    }

    /// <summary>
    /// The PDF is deleted first so its existence afterwards proves this click wrote it.
    /// </summary>
    [Fact]
    public void KardexEnPdf()
    {
        var p = Abre();
        string almacen = Nuevo("KPDF");
        Kardex(Nuevo("KAR"), almacen);
        Almacen(p, almacen);
        string pdf = Application.StartupPath + @"\ARTICULOS\\" + "Kardex009999.pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(p, "pDFToolStripMenuItem1");
        Assert.True(File.Exists(pdf));
        Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
    }

    // Kardex PDF y luego Kardex un Codigo PDF escriben el mismo Kardex009999.pdf: el primero quedo cerrado al terminar
    [Fact]
    public void KardexUnCodigoEnPdfDespuesDelKardexEnPdf()
    {
        var p = Abre();
        string almacen = Nuevo("KDOS"), codigo = Nuevo("KDC");
        Kardex(codigo, almacen);
        Almacen(p, almacen);
        string pdf = Application.StartupPath + @"\ARTICULOS\\" + "Kardex009999.pdf";
        Menu(p, "pDFToolStripMenuItem1");
        // Messages are cleared after the first report so the empty check covers only the second
        // one, which writes the same file.
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        Programa.Respuestas.Enqueue(codigo);
        Menu(p, "pdfToolStripMenuItem");
        // Any message, for example one about opening the file, fails the test here.
        lock (Programa.Mensajes) Assert.Empty(Programa.Mensajes);
        Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
    }

    /// <summary>
    /// The CSV goes to c:\galbelix, the folder Abre creates, and must contain the seeded code.
    /// </summary>
    [Fact]
    public void KardexEnCsv()
    {
        var p = Abre();
        string almacen = Nuevo("KCSV"), codigo = Nuevo("KCS");
        Kardex(codigo, almacen);
        Almacen(p, almacen);
        Menu(p, "cSVToolStripMenuItem");
        string csv = File.ReadAllText(@"c:\galbelix\kardexuni.csv");
        Assert.Contains(codigo, csv);
    }

    [Fact]
    public void KardexEnExcel()
    {
        var p = Abre();
        string almacen = Nuevo("KXLS"), codigo = Nuevo("KXL");
        Kardex(codigo, almacen);
        Almacen(p, almacen);
        // One second earlier because Libro compares file times kept only to the second.
        var antes = DateTime.Now.AddSeconds(-1);
        Menu(p, "xLSXToolStripMenuItem");
        var celdas = Libro(antes).SelectMany(r => r).ToList();
        Assert.Contains("Kardex de Articulos para Inventarios. " + milibreria.Usuario, celdas);
        Assert.Contains(codigo, celdas);
    }

    /// <summary>
    /// The article has existence 2, below the minimum 5 that Siembra stores, so the minimums report
    /// has a row to print.
    /// </summary>
    [Fact]
    public void ReporteDeMinimosEnPdf()
    {
        var p = Abre();
        string almacen = Nuevo("MIN");
        Siembra(Nuevo("BAJO"), "ACME", 2, almacen);   // minimo 5
        Almacen(p, almacen);
        string pdf = Application.StartupPath + @"\ARTICULOS\\" + "Kardex001000.pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(p, "pDFToolStripMenuItem3");
        Assert.True(File.Exists(pdf));
    }

    /// <summary>
    /// The only row in the warehouse belongs to another user (existence 1, minimum 5), so the
    /// report finds nothing of the current user and shows its message.
    /// </summary>
    [Fact]
    public void ReporteDeMinimosSoloConArticulosDelUsuario()
    {
        var p = Abre();
        string almacen = Nuevo("OTRO");
        Programa.Sql("insert into articul_almacen(idarticul,codigo,existencia,minimo,almacen,usuario) values (999999,'AJENO',1,5,'" + almacen + "','OTRAEMPRESA')");
        // el almacen de otra empresa no esta en la lista del usuario: lo escribe
        Menu(p, "consultaToolStripMenuItem");
        C<ComboBox>(p, "finder").Text = almacen;
        Menu(p, "pDFToolStripMenuItem3");
        Assert.Equal("no hay informacion disponible...", UltimoMensaje());
    }

    [Fact]
    public void InventarioFisicoEnExcelPideElAlmacen()
    {
        var p = Abre();
        // Counts workbooks before and after to show that nothing was written when no warehouse is
        // chosen.
        var antes = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles("Libro*.xlsx").Length;
        Menu(p, "invFisicoXAlmacenToolStripMenuItem");
        Assert.Equal("cuidado selecciona el almacen a generar el reporte de inventario", UltimoMensaje());
        Assert.Equal(antes, new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles("Libro*.xlsx").Length);
    }

    /// <summary>
    /// Loads product.csv: its data row has price 30 and INVENTARIO 25 for warehouse NUEVO, so
    /// articul_almacen gets a NUEVO row with existence 25 and price 30 and an INV movement is
    /// written.
    /// </summary>
    [Fact]
    public void CargaDeExistenciasDesdeProductCsv()
    {
        var p = Abre();
        string codigo = Nuevo("CSV");
        int id = Siembra(codigo, "ACME", 1, "CENTRAL");
        // el formato de catalogoGeneralXML: dos renglones de encabezado (el primero se salta, el segundo no tiene articulo)
        File.WriteAllText(@"c:\galbelix\product.csv", ",,,,,,Catalogo de Articulos. \n" +
            "ID,CODIGO,DESCRIPCION,COSTO,PRECIO,IVA,TIPO,MARCA,LINEA,SUBLINEA,COLOR,TAMAÑO,INVENTARIO,ALMACEN,PRECIO MAYOREO,PRECIO MENUDEO,CLAVE,MINIMO,MAXIMO,UM,UMSAT,PRODSAT,FACTOR,IMPUESTO,UBICACION,OBSOLETO,OBJETO IMP\n" +
            id + "," + codigo + ",ARTICULO " + codigo + ",12.5,30,0.16,PRODUCTO,ACME,,,,,25,NUEVO,0,0," + codigo + ",2,20,PZA,H87,25174004,Tasa,002,,NO,02\n");
        // The queued answer confirms the load prompt.
        Programa.Respuestas.Enqueue("si");
        Menu(p, "porIDCSVSubiraWelrarenproductcsvToolStripMenuItem");
        var r = Programa.Sql("select existencia,precio1,costo from articul_almacen where idarticul=" + id + " and almacen='NUEVO'").Rows[0];
        Assert.Equal(25.0, Convert.ToDouble(r["existencia"]));
        Assert.Equal(30.0, Convert.ToDouble(r["precio1"]));
        Assert.Equal("INV", Programa.Sql("select movi from movimiento_articul where idarticul=" + id + " and almacen='NUEVO'").Rows[0][0].ToString());
    }

    /// <summary>
    /// Loads articles from a workbook whose data is on the second sheet, after an empty first one:
    /// row 2 has the code, price 50, existence 8, a description and CENTRAL, with column 2 left
    /// empty.
    /// </summary>
    [Fact]
    public void CargaDeArticulosDesdeXlsx()
    {
        var p = Abre();
        string codigo = Nuevo("XLS");
        string archivo = Path.Combine(Programa.Datos, codigo + ".xlsx");
        using (var x = new ClosedXML.Excel.XLWorkbook())
        {
            x.AddWorksheet("Sheet1");
            var h = x.AddWorksheet("Sheet2");
            foreach (var (c, t) in new[] { (1, "CODIGO"), (2, "X"), (3, "PRECIO"), (4, "EXISTENCIA"), (5, "DESCRIPCION"), (6, "ALMACEN") }) h.Cell(1, c).Value = t;
            h.Cell(2, 1).Value = codigo; h.Cell(2, 3).Value = 50; h.Cell(2, 4).Value = 8; h.Cell(2, 5).Value = "TORNILLO " + codigo; h.Cell(2, 6).Value = "CENTRAL";
            x.SaveAs(archivo);
        }
        // The queued answer goes to the password prompt, and the path given to EligeArchivo is the
        // file the menu loads.
        Programa.Respuestas.Enqueue("CHANGE_ME");
        Programa.EligeArchivo(archivo);
        Menu(p, "formatoGralToolStripMenuItem");
        var a = Programa.Sql("select id,descripcion from articul where codigo='" + codigo + "'");
        Assert.Equal("TORNILLO " + codigo, a.Rows[0]["descripcion"].ToString());
        Assert.Equal(8.0, Convert.ToDouble(Programa.Sql("select existencia from articul_almacen where idarticul=" + a.Rows[0]["id"]).Rows[0][0]));
    }

    /// <summary>
    /// Loads a 26-column row: cost 10 in column 4, price 12 in column 5, the value 9 in column 16,
    /// a new line in column 9, SAT key in column 22 and object of tax "02" in column 26. Column 14
    /// stays empty.
    /// </summary>
    [Fact]
    public void CargaDeArticulosPorExcel()
    {
        var p = Abre();
        string codigo = Nuevo("XLI");
        string archivo = Path.Combine(Programa.Datos, codigo + ".xlsx");
        var valores = new object[] { "U" + codigo, codigo, "BALERO " + codigo, 10, 12, "0.16", "PRODUCTO", "SKF", "RODAMIENTOS " + codigo, "BOLA", "NEGRO", "CHICO", 1, null, 1, 9, codigo, 45, 0.16, "X", "H87", "31171504", "PZA", "002", "A1", "02" };
        using (var x = new ClosedXML.Excel.XLWorkbook())
        {
            var h = x.AddWorksheet("Articulos");
            for (int c = 1; c <= valores.Length; c++)
            {
                h.Cell(1, c).Value = "C" + c;
                // FromObject keeps each value's type, so "0.16" in column 6 is text while 0.16 in
                // column 19 is a number; null entries are skipped and leave the cell blank.
                if (valores[c - 1] != null) h.Cell(2, c).Value = ClosedXML.Excel.XLCellValue.FromObject(valores[c - 1]);
            }
            x.SaveAs(archivo);
        }
        // Upload > Articulos XLSX: Excel (su sustituto) abre el libro y cada renglon da de alta articulo, linea, sublinea y existencia
        Programa.Respuestas.Enqueue("fortran77");
        Programa.EligeArchivo(archivo);
        Menu(p, "articulosToolStripMenuItem");
        // el precio de venta sale de la columna 5 (costo USD), la existencia de la hoja queda en vta2; el almacen CENTRAL empieza en 0
        var a = Programa.Sql("select id,descripcion,precio1,costo,vta2,line_desc,codesersat,c_objetoimp from articul where codigo='" + codigo + "'");
        Assert.Equal("BALERO " + codigo, a.Rows[0]["descripcion"].ToString());
        Assert.Equal(12.0, Convert.ToDouble(a.Rows[0]["precio1"]));
        Assert.Equal(10.0, Convert.ToDouble(a.Rows[0]["costo"]));
        Assert.Equal(9.0, Convert.ToDouble(a.Rows[0]["vta2"]));
        // la linea es nueva: las claves SAT y el objeto del impuesto de la hoja tambien se graban
        Assert.Equal("31171504 02", a.Rows[0]["codesersat"] + " " + a.Rows[0]["c_objetoimp"]);
        Assert.Equal(1, Programa.Sql("select * from line where description='RODAMIENTOS " + codigo + "'").Rows.Count);
        Assert.Equal("CENTRAL", Programa.Sql("select almacen from articul_almacen where idarticul=" + a.Rows[0]["id"]).Rows[0][0].ToString());
    }

    /// <summary>
    /// With a wrong answer to the password prompt, the load stops with its message before any file
    /// is chosen.
    /// </summary>
    [Fact]
    public void CargaDesdeXlsxConPasswordIncorrecto()
    {
        var p = Abre();
        Programa.Respuestas.Enqueue("otro");
        Menu(p, "formatoGralToolStripMenuItem");
        Assert.Equal("no es el password para cambiar los codigos", UltimoMensaje());
    }

    /// <summary>
    /// Updates articles by ID: the second row has no clave in column 17, so its clave must end
    /// empty. Siembra set it equal to the code, which shows the empty cell is written as empty and
    /// is not carried over from the row above.
    /// </summary>
    [Fact]
    public void ActualizaArticulosPorIdDesdeXlsxSinArrastrarCeldasVacias()
    {
        var p = Abre();
        string a = Nuevo("ACT"), b = Nuevo("ACT");
        int ida = Siembra(a, "ACME", 1, "CENTRAL"), idb = Siembra(b, "ACME", 1, "CENTRAL");
        string archivo = Path.Combine(Programa.Datos, a + ".xlsx");
        using (var x = new ClosedXML.Excel.XLWorkbook())
        {
            var h = x.AddWorksheet("Articulos");
            h.Cell(1, 1).Value = "ID";
            h.Cell(2, 1).Value = ida; h.Cell(2, 2).Value = a; h.Cell(2, 3).Value = "NUEVA " + a; h.Cell(2, 17).Value = "CLAVE " + a;
            // el segundo renglon no trae clave (columna 17)
            h.Cell(3, 1).Value = idb; h.Cell(3, 2).Value = b; h.Cell(3, 3).Value = "NUEVA " + b;
            x.SaveAs(archivo);
        }
        // Upload > Actualizar Articulos Catalogo General: cada renglon actualiza el articulo de su ID
        Programa.Respuestas.Enqueue("CHANGE_ME_PASSWORD");
        Programa.EligeArchivo(archivo);
        Menu(p, "actualizarArticulosCatalogoGeneralToolStripMenuItem");
        Assert.Equal("informacion almacenada ", UltimoMensaje());
        // Joins descripcion and clave with a space, so an empty clave shows up as a trailing space
        // in the expected text.
        Func<int, string> articulo = id => string.Join(" ", Programa.Sql("select descripcion,clave from articul where id=" + id).Rows[0].ItemArray);
        Assert.Equal("NUEVA " + a + " CLAVE " + a, articulo(ida));
        Assert.Equal("NUEVA " + b + " ", articulo(idb));
    }

    /// <summary>
    /// Copies one article to a new warehouse: the three answers are the record id, the password and
    /// the destination, in that order; the copied row keeps the code and Siembra's price 20.
    /// </summary>
    [Fact]
    public void DuplicaUnArticuloAOtroAlmacen()
    {
        var p = Abre();
        string codigo = Nuevo("DUP"), almacen = Nuevo("ALM");
        int id = Siembra(codigo, "ACME", 1, "CENTRAL");
        // Utileria > Duplicar > Solo un Articulo: registro, password y almacen destino
        Programa.Respuestas.Enqueue(id.ToString());
        Programa.Respuestas.Enqueue("algol");
        Programa.Respuestas.Enqueue(almacen);
        Menu(p, "soloUnArticuloToolStripMenuItem");
        var r = Programa.Sql("select codigo,precio1 from articul_almacen where idarticul=" + id + " and almacen='" + almacen + "'");
        Assert.Equal(codigo, r.Rows[0]["codigo"].ToString());
        Assert.Equal(20.0, Convert.ToDouble(r.Rows[0]["precio1"]));
    }

    /// <summary>
    /// Exports the catalog to product.csv after opening the list, and the exported row starts with
    /// id, code and description.
    /// </summary>
    [Fact]
    public void CatalogoGeneralACsv()
    {
        var p = Abre();
        string codigo = Nuevo("CAT");
        Siembra(codigo, "ACME", 1);
        Menu(p, "modificarServiciosToolStripMenuItem");
        Menu(p, "catalogoGeneralXMLToolStripMenuItem");
        // The code is searched between commas so it matches only its own column.
        var renglon = File.ReadAllLines(@"c:\galbelix\product.csv").First(x => x.Contains("," + codigo + ","));
        Assert.StartsWith(Programa.Sql("select id from articul where codigo='" + codigo + "'").Rows[0][0] + "," + codigo + ",ARTICULO " + codigo, renglon);
    }

    /// <summary>
    /// Recomputes running existences in a warehouse with an apostrophe: after zeroing every row,
    /// the totals must come out 10, 10-3=7, 7+(-2)=5, 5-8=-3 and -3+3=0, so INV sets the total, S
    /// subtracts, and AJUSTE and OC77 add their signed amounts.
    /// </summary>
    [Fact]
    public void RecalculoDeExistenciasDelKardex()
    {
        var p = Abre();
        // un almacen con apostrofo en su nombre
        string almacen = "O'HIGGINS " + Nuevo("REC");
        int id = Kardex(Nuevo("RCL"), almacen);
        // una venta deja la existencia en -3 y una compra la regresa a 0
        foreach (var v in new[] { "S,8", "OC77,3" })
            Programa.Sql("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario) values (" + id + ",'X'," + v.Split(',')[1] + ",'" + almacen.Replace("'", "''") + "','" + milibreria.fechamex + "','" + v.Split(',')[0] + "','" + U + "')");
        // Zeroing every stored existence shows that the values asserted later come from the
        // recalculation.
        Programa.Sql("update movimiento_articul set existencia=0 where idarticul=" + id);
        Almacen(p, almacen);
        Programa.Respuestas.Enqueue("PASSWORD_PLACEHOLDER");
        Menu(p, "todosToolStripMenuItem");
        var m = Programa.Sql("select movi,existencia from movimiento_articul where idarticul=" + id + " order by consecutivo");
        Assert.Equal(new[] { "INV 10", "S 7", "AJUSTE 5", "S -3", "OC77 0" }, m.Rows.Cast<DataRow>().Select(r => r["movi"] + " " + Convert.ToDouble(r["existencia"])).ToArray());
    }

    /// <summary>
    /// Saves a 40×30 JPEG as the article's image: button12 stores the base64 text of the file bytes
    /// in imagen_articul.figura for noid = id, and button5 loads it back into pictureBox2 with
    /// width 40.
    /// </summary>
    [Fact]
    public void ImagenDelArticulo()
    {
        var p = Abre();
        int id = Siembra(Nuevo("IMG"), "ACME", 1);
        string jpg = Path.Combine(Programa.Datos, "foto" + id + ".jpg");
        using (var b = new System.Drawing.Bitmap(40, 30)) b.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
        C<TextBox>(p, "idart").Text = id.ToString();
        Programa.EligeArchivo(jpg);
        C<Button>(p, "button12").PerformClick();
        Application.DoEvents();
        Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(jpg)), Programa.Sql("select figura from imagen_articul where noid=" + id).Rows[0][0].ToString());
        C<Button>(p, "button5").PerformClick();
        Assert.Equal(40, C<PictureBox>(p, "pictureBox2").Image.Width);
    }

    /// <summary>
    /// button1 writes codigo.jpg into c:\galbelix; deleting it first and reading its width shows
    /// the click wrote it.
    /// </summary>
    [Fact]
    public void PruebaDeQr()
    {
        var p = Abre();
        if (File.Exists(@"c:\galbelix\codigo.jpg")) File.Delete(@"c:\galbelix\codigo.jpg");
        C<Button>(p, "button1").PerformClick();
        using (var b = new System.Drawing.Bitmap(@"c:\galbelix\codigo.jpg")) Assert.True(b.Width > 50);
    }

    // Consulta Articulos, clic en el articulo (llena pone la marca y la linea por su texto) y Grabar
    static void GrabaDeLaLista(produc p, string codigo)
    {
        var g = C<DataGridView>(p, "gridclientes");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["codigo"].Value.ToString() == codigo);
        g.CurrentCell = r.Cells["descripcion"];
        Programa.Llama(p, "gridclientes_CellContentClick", g, new DataGridViewCellEventArgs(r.Cells["descripcion"].ColumnIndex, r.Index));
        C<TextBox>(p, "Descripcion").Text = "GRABADO " + codigo;
        Impuestos(p);
        Menu(p, "grabarToolStripMenuItem");
    }

    /// <summary>
    /// Description, brand, brand id and line id as one string, compared whole by
    /// GrabarArticuloConservaMarcaYLinea.
    /// </summary>
    static string MarcaYLinea(int id)
    {
        var a = Programa.Sql("select descripcion,marca,marcanum,inv_linea from articul where id=" + id).Rows[0];
        return a["descripcion"] + " " + a["marca"] + " " + a["marcanum"] + " " + a["inv_linea"];
    }

    [Fact]
    public void GrabarArticuloConservaMarcaYLinea()
    {
        string marca = Nuevo("GMA"), otra = Nuevo("GMB"), codigo = Nuevo("GRA"), sinlinea = Nuevo("GRB");
        // Filled inside the seed callback and read after Abre returns, since the lambda captures
        // these locals.
        string idm = "", ido = "", idl = "";
        int id = 0, id2 = 0;
        var p = Abre(() =>
        {
            Programa.Sql("insert into catalogo_marcas(marca,usuario) values ('" + marca + "','" + U + "')");
            Programa.Sql("insert into catalogo_marcas(marca,usuario) values ('" + otra + "','" + U + "')");
            idm = Programa.Sql("select id from catalogo_marcas where marca='" + marca + "'").Rows[0][0].ToString();
            ido = Programa.Sql("select id from catalogo_marcas where marca='" + otra + "'").Rows[0][0].ToString();
            Programa.Sql("insert into line(description,usuario) values ('LINEA " + marca + "','" + U + "')");
            idl = Programa.Sql("select id from line where description='LINEA " + marca + "'").Rows[0][0].ToString();
            id = Siembra(codigo, marca, 3, "CENTRAL");
            Programa.Sql("update articul set marcanum='" + idm + "',inv_linea=" + idl + ",line_desc='LINEA " + marca + "' where id=" + id);
            id2 = Siembra(sinlinea, otra, 3, "CENTRAL");
            Programa.Sql("update articul set marcanum='" + ido + "' where id=" + id2);
        });
        Menu(p, "modificarServiciosToolStripMenuItem");
        GrabaDeLaLista(p, codigo);
        Assert.Equal("GRABADO " + codigo + " " + marca + " " + idm + " " + idl, MarcaYLinea(id));
        // el siguiente articulo, de otra marca y sin linea, no se queda con la linea del anterior
        GrabaDeLaLista(p, sinlinea);
        Assert.Equal("GRABADO " + sinlinea + " " + otra + " " + ido + " 0", MarcaYLinea(id2));
    }

    /// <summary>
    /// After a count of 7 and a transfer of 4 out, the close adds an INV with the last movement's
    /// values: the rows in the warehouse are INV 7 with cost 10, S 3 with cost 0, and INV 3 with
    /// cost 0. The E movement in the other warehouse is left out by the almacen filter.
    /// </summary>
    [Fact]
    public void CierreDeInventarioDespuesDelInventarioFisico()
    {
        var p = Abre();
        string almacen = Nuevo("CIE"), codigo = Nuevo("CIN");
        int id = Siembra(codigo, "ACME", 10, almacen);
        Almacen(p, almacen);
        C<TextBox>(p, "pwdinv").Text = "Inventory";
        Menu(p, "inventarioFisicoMatrizTodosArticulosAlmacenToolStripMenuItem");
        Captura(p, codigo, "7");
        Menu(p, "grabarInventairoToolStripMenuItem");
        // una transferencia a otro almacen: su movimiento de salida no escribe costprom (queda en 0)
        Menu(p, "toolStripMenuItem2");
        Captura(p, codigo, "4");
        C<ComboBox>(p, "almacenentrada").Text = Nuevo("OTR");
        C<Button>(p, "button3").PerformClick();
        Application.DoEvents();
        // Utileria > Cierre Inventario: un INV con la existencia y el costo promedio del ultimo movimiento del articulo
        Programa.Respuestas.Enqueue("PASSWORD_PLACEHOLDER_2");
        Menu(p, "cierreInventarioToolStripMenuItem");
        var m = Programa.Sql("select movi,existencia,costprom from movimiento_articul where idarticul=" + id + " and almacen='" + almacen + "' order by consecutivo");
        Assert.Equal(new[] { "INV 7 10", "S 3 0", "INV 3 0" }, m.Rows.Cast<DataRow>().Select(x => x["movi"] + " " + x["existencia"] + " " + x["costprom"]).ToArray());
    }

    /// <summary>
    /// A transfer of 4 to a warehouse typed in by the user creates its articul_almacen row with the
    /// code, description and 4, and the one-code kardex of that warehouse then lists an E movement
    /// of 4.
    /// </summary>
    [Fact]
    public void TransferenciaAUnAlmacenNuevoYSuKardex()
    {
        var p = Abre();
        string codigo = Nuevo("TNU"), nuevo = Nuevo("NVO");
        int id = Siembra(codigo, "ACME", 10, "CENTRAL");
        Almacen(p, "CENTRAL");
        Menu(p, "toolStripMenuItem2");
        Captura(p, codigo, "4");
        // el almacen de entrada aun no esta en la lista: el usuario lo escribe
        C<ComboBox>(p, "almacenentrada").Text = nuevo;
        C<Button>(p, "button3").PerformClick();
        Application.DoEvents();
        var a = Programa.Sql("select codigo,descripcion,existencia from articul_almacen where idarticul=" + id + " and almacen='" + nuevo + "'").Rows[0];
        Assert.Equal(codigo + " ARTICULO " + codigo + " 4", a["codigo"] + " " + a["descripcion"] + " " + a["existencia"]);
        // Kardex > un codigo en Excel, en el almacen nuevo
        Almacen(p, nuevo);
        var antes = DateTime.Now.AddSeconds(-1);
        Programa.Respuestas.Enqueue(codigo);
        Menu(p, "excelToolStripMenuItem2");
        Assert.Contains(Libro(antes), r => r.Contains(codigo) && r.Contains(nuevo) && r.Contains("E") && r.Contains("4"));
    }

    /// <summary>
    /// An S movement to an employee, stored with the employee number in provocliente, must show in
    /// the personal kardex with the employee's name and department.
    /// </summary>
    [Fact]
    public void KardexPersonalEnExcel()
    {
        var p = Abre();
        string almacen = Nuevo("KPER"), codigo = Nuevo("KPE");
        int id = Siembra(codigo, "ACME", 10, almacen);
        Programa.Sql("insert into nom_empleados(nombre,usuario,departamento) values ('EMPLEADO " + codigo + "','" + U + "','TALLER')");
        string num = Programa.Sql("select num_empleado from nom_empleados where nombre='EMPLEADO " + codigo + "'").Rows[0][0].ToString();
        // la salida al empleado como la graba la transferencia a personal (button9): provocliente = numero de empleado
        milibreria.checafechamex(DateTime.Today.ToString("dd/MM/yyyy"));
        Programa.Sql("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom,provocliente) values (" + id +
            ",'ARTICULO " + codigo + "',3,'" + almacen + "','" + milibreria.fechamex + "','S','" + U + "',7,10,'" + num + "')");
        Almacen(p, almacen);
        var antes = DateTime.Now.AddSeconds(-1);
        Menu(p, "excelToolStripMenuItem4");
        Assert.Contains(Libro(antes), r => r.Contains(codigo) && r.Contains("EMPLEADO " + codigo) && r.Contains("TALLER"));
    }

    /// <summary>
    /// Physical inventory by warehouse: the workbook row for the article holds its precio3 27 and
    /// the warehouse existence 6.
    /// </summary>
    [Fact]
    public void InventarioFisicoPorAlmacenEnExcel()
    {
        var p = Abre();
        string almacen = Nuevo("IFX"), codigo = Nuevo("IFA");
        int id = Siembra(codigo, "ACME", 6, almacen);
        Programa.Sql("update articul set precio3=27 where id=" + id);
        Almacen(p, almacen);
        var antes = DateTime.Now.AddSeconds(-1);
        Menu(p, "invFisicoXAlmacenToolStripMenuItem");
        Assert.Equal("proceso generado ...", UltimoMensaje());
        // el precio menudeo (articul.precio3) en su columna, junto a la existencia del almacen
        Assert.Contains(Libro(antes), r => r.Contains(codigo) && r.Contains("27") && r.Contains("6"));
    }

    // CodigoBarras desde Articulos > Utileria > Codigo Barras, con una marca y una linea y un articulo de ellas
    static CodigoBarras Etiquetas(out string codigo)
    {
        var p = Abre();
        string marca = Nuevo("ETQ");
        codigo = Nuevo("CB");
        Programa.Sql("insert into catalogo_marcas(marca,usuario) values ('" + marca + "','" + U + "')");
        string idm = Programa.Sql("select id from catalogo_marcas where marca='" + marca + "'").Rows[0][0].ToString();
        Programa.Sql("insert into line(description,usuario) values ('L" + marca + "','" + U + "')");
        string idl = Programa.Sql("select id from line where description='L" + marca + "'").Rows[0][0].ToString();
        int id = Siembra(codigo, marca, 1);
        Programa.Sql("update articul set marcanum='" + idm + "',inv_linea=" + idl + ",line_desc='L" + marca + "' where id=" + id);
        Menu(p, "codigoBarrasToolStripMenuItem1");
        var cb = Programa.Abierto<CodigoBarras>();
        Programa.Elige(C<ComboBox>(cb, "marca"), marca);
        // marca_Leave is called directly because picking an item in code moves no focus; the line
        // is chosen only after it.
        Programa.Llama(cb, "marca_Leave");
        Programa.Elige(C<ComboBox>(cb, "cbolinea"), "L" + marca);
        Menu(cb, "buscarToolStripMenuItem");
        var g = C<DataGridView>(cb, "gridinvent");
        Assert.Equal(codigo, g.Rows[0].Cells["codigo"].Value.ToString());
        g.Rows[0].Cells[0].Value = "2";
        return cb;
    }

    /// <summary>
    /// QR labels: codigo.pdf is written in StartupPath together with a JPEG named after the code,
    /// and ZXing must read the code back from that JPEG.
    /// </summary>
    [Fact]
    public void EtiquetasQrEnPdf()
    {
        string codigo;
        var cb = Etiquetas(out codigo);
        string pdf = Application.StartupPath + @"\codigo.pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(cb, "individualALoSeleccionadoToolStripMenuItem");
        Assert.True(File.Exists(pdf));
        Assert.True(File.Exists(Application.StartupPath + @"\" + codigo + ".jpg"));
        // la etiqueta es la tira en que se dibujó el QR del código (no un cuadro del tamaño de la imagen de relleno)
        using (var b = new System.Drawing.Bitmap(Application.StartupPath + @"\" + codigo + ".jpg")) Assert.Equal(codigo, new ZXing.BarcodeReader().Decode(b)?.Text);
    }

    /// <summary>
    /// Code 128 labels: codigo.pdf is written, and a GIF named after the code must exist in
    /// c:\images.
    /// </summary>
    [Fact]
    public void EtiquetasCode128EnPdf()
    {
        string codigo;
        var cb = Etiquetas(out codigo);
        string pdf = Application.StartupPath + @"\codigo.pdf";
        if (File.Exists(pdf)) File.Delete(pdf);
        Menu(cb, "uPSCodeBarToolStripMenuItem");
        Assert.True(File.Exists(pdf));
        Assert.True(File.Exists(@"c:\images\" + codigo + ".gif"));
    }

    /// <summary>
    /// Label export: the table starts with one VIEJO row, and after the menu it must hold only the
    /// code twice, one row per copy set in Etiquetas.
    /// </summary>
    [Fact]
    public void ExportacionBrotherSoft()
    {
        string codigo;
        var cb = Etiquetas(out codigo);
        // la base de BrotherSoft en el equipo del usuario: aqui su sustituto SQLite en la ruta que el programa escribe
        // (stubs/OleDb abre el archivo SQLite de esa ruta tal cual)
        string mdb = "C:\\softtec\\softtec_exporta.MDB";
        if (File.Exists(mdb)) File.Delete(mdb);
        using (var cn = Sqlite(mdb))
        {
            var cmd = cn.CreateCommand();
            cmd.CommandText = "create table codebar_prn (codigo text, descripcion text); insert into codebar_prn values ('VIEJO','VIEJO')";
            cmd.ExecuteNonQuery();
        }
        Menu(cb, "brotherSoftToolStripMenuItem");
        using (var cn = Sqlite(mdb))
        {
            var cmd = cn.CreateCommand();
            cmd.CommandText = "select codigo from codebar_prn";
            var t = new DataTable();
            t.Load(cmd.ExecuteReader());
            Assert.Equal(new[] { codigo, codigo }, t.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
        }
    }

    // una conexion abierta al archivo SQLite (Mono.Data.Sqlite, el que usa el sustituto de OleDb)
    static System.Data.Common.DbConnection Sqlite(string archivo)
    {
        // The connection type is loaded by name through reflection, so this project needs no
        // compile reference to Mono.Data.Sqlite; the caller gets it already open and disposes it
        // with using.
        var cn = (System.Data.Common.DbConnection)Activator.CreateInstance(Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite"), "Data Source=" + archivo);
        cn.Open();
        return cn;
    }
}
