// Pruebas de empresa (datos de la empresa y usuarios), abierta desde el menú Configuracion > Empresa de Form1.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Drives the company form end to end. Each test logs in through Programa, opens the form from the
/// main menu and fills its controls, which it finds by field name. It then fires menu items and
/// buttons and checks the last message shown and the rows left in the central accesos table or in
/// other databases. The helpers share state only through the nick counter and Programa's message
/// list and answer queue; a test fills that queue before the click that asks a question. Users are
/// seeded straight into the central base with concatenated SQL, so each test makes a fresh nick or
/// RFC with Nuevo and its queries match only its own rows.
/// </summary>
public class EmpresaTests
{
    /// <summary>
    /// Target passed to Programa.Sql for the accesos table; calls that omit it use Programa's
    /// default database, as the folio, version and transfer tests do.
    /// </summary>
    const string Central = "C333417_consolida";
    /// <summary>
    /// Shared counter appended by Nuevo, so two nicks made in the same second still differ within
    /// one run.
    /// </summary>
    static int cuenta;

    // un nick nuevo en cada prueba
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);

    /// <summary>
    /// Logs in with Programa.Entrar's defaults, then clicks the Empresa item of the main form and
    /// returns the empresa instance that opens. Every test closes that instance itself at the end.
    /// </summary>
    static empresa Abre()
    {
        var f = Programa.Entrar();
        Programa.Menu(f, "empresaToolStripMenuItem");
        return Programa.Abierto<empresa>();
    }

    /// <summary>
    /// Short alias for Programa.Campo, which fetches a control of the form by its field name and
    /// type.
    /// </summary>
    static T C<T>(empresa e, string nombre) => Programa.Campo<T>(e, nombre);

    static void Menu(empresa e, string item)
    {
        // PerformClick runs the item's Click handlers; DoEvents then drains pending window
        // messages so the controls are settled before the asserts read them.
        C<ToolStripMenuItem>(e, item).PerformClick();
        Application.DoEvents();
    }

    static void Boton(empresa e, string boton)
    {
        C<Button>(e, boton).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Takes the newest entry of Programa.Mensajes under its lock and returns an empty string when
    /// nothing has been shown yet, so asserts never compare against null.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // un usuario que reporta a admin, escrito directamente en la base central
    static void Siembra(string nick, string permisos)
    {
        // Values are concatenated into the SQL text, so nick and permisos must not contain quotes.
        // The user reports to admin, dominio takes the current connection string and emailuser is
        // built from the nick.
        Programa.Sql("insert into accesos(nick,pwd,nombre,status,nickreporta,dirdata,dominio,permisos,serie,sucursal,departamento,tipolectura,emailuser) values ('" +
            nick + "','p1','USUARIO " + nick + "','Activo','admin','DEMO','" + milibreria.strCadConexion + "','" + permisos + "','A','MATRIZ','Ventas','PA','" + nick + "@demo.example')", Central);
    }

    /// <summary>
    /// Returns every accesos row with that nick; callers use the row count to tell whether an add,
    /// a duplicate or a delete took effect.
    /// </summary>
    static DataTable Usuario(string nick) => Programa.Sql("select * from accesos where nick='" + nick + "'", Central);

    // oprime el nick del usuario en la lista de usuarios
    static void EligeUsuario(empresa e, string nick)
    {
        var g = C<DataGridView>(e, "gridusuarios");
        // First throws if the nick is not in the grid, so a missing user fails the test before any
        // click.
        int ren = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["nick"].Value.ToString() == nick).Index;
        int col = g.Columns["nick"].Index;
        // Sets the current cell the way a real click would, then calls the private
        // CellContentClick handler through Programa.Llama with the same column and row.
        g.CurrentCell = g.Rows[ren].Cells[col];
        Programa.Llama(e, "gridusuarios_CellContentClick", g, new DataGridViewCellEventArgs(col, ren));
        Application.DoEvents();
    }

    static void Marca(empresa e, params int[] casillas)
    {
        // Only checks boxes; any box not listed keeps whatever state the form gave it.
        foreach (int n in casillas) C<CheckBox>(e, "checkBox" + n).Checked = true;
    }

    // ---------------- trabajos ----------------

    [Fact]
    public void AbrirLaFormaListaLosUsuariosDeLaEmpresa()
    {
        string nick = Nuevo("lista");
        Siembra(nick, "11111111111111111111111111");
        var e = Abre();
        var g = C<DataGridView>(e, "gridusuarios");
        // The seeded user appears in the list while admin itself does not.
        Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => r.Cells["nick"].Value.ToString() == nick);
        Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), r => r.Cells["nick"].Value.ToString() == "admin");
        e.Close();
    }

    [Fact]
    public void AltaDeUsuarioGuardaSusPermisosEnLaBaseCentral()
    {
        string nick = Nuevo("alta");
        var e = Abre();
        // This item switches the user panel to add mode, which shows as modouser reading Alta.
        Menu(e, "cuentasCOntablesToolStripMenuItem");
        Assert.Equal("Alta", C<Label>(e, "modouser").Text);
        C<TextBox>(e, "nicklocal").Text = nick;
        C<TextBox>(e, "pwdlocal").Text = "clave1";
        C<TextBox>(e, "nombre").Text = "JUAN PEREZ";
        C<TextBox>(e, "serie").Text = "B";
        C<TextBox>(e, "textBox2").Text = "CALLE 1";
        // Boxes 1, 35 and 16 map to positions 0, 15 and 20 of the stored permisos string.
        Marca(e, 1, 35, 16);
        Menu(e, "grabarToolStripMenuItem");
        Assert.Equal("informacion almacenada", UltimoMensaje());
        var r = Usuario(nick);
        // Exactly one row is saved. Its expected permisos has 26 characters (1 + 14 + 1 + 4 + 1 +
        // 5): '1' at positions 0, 15 and 20 for the marked boxes and '2' everywhere else.
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("clave1", r.Rows[0]["pwd"].ToString());
        Assert.Equal("Activo", r.Rows[0]["status"].ToString());
        Assert.Equal("admin", r.Rows[0]["nickreporta"].ToString());
        Assert.Equal("DEMO", r.Rows[0]["dirdata"].ToString());
        Assert.Equal("CALLE 1", r.Rows[0]["direccion"].ToString());
        // 0 checkBox1, 15 checkBox35, 20 checkBox16
        Assert.Equal("1" + new string('2', 14) + "1" + "2222" + "1" + "22222", r.Rows[0]["permisos"].ToString());
        e.Close();
    }

    [Fact]
    public void ModificarUnUsuarioMuestraSusPermisosYGuardaElCambio()
    {
        string nick = Nuevo("modi");
        // 0 cb1, 4 cb17, 15 cb35, 17 cb29, 19 cb27, 20 cb16
        Siembra(nick, "12221222222222212121122222");
        var e = Abre();
        // Clicking the nick loads the seeded row into the panel in Modifica mode, with groupBox1
        // shown and each box set from its position in permisos.
        EligeUsuario(e, nick);
        Assert.Equal("Modifica", C<Label>(e, "modouser").Text);
        Assert.True(C<GroupBox>(e, "groupBox1").Visible);
        Assert.Equal("USUARIO " + nick, C<TextBox>(e, "nombre").Text);
        foreach (int n in new[] { 1, 17, 35, 29, 27, 16 }) Assert.True(C<CheckBox>(e, "checkBox" + n).Checked, "checkBox" + n);
        // These boxes sit on '2' positions of the seed, so they must load unchecked.
        foreach (int n in new[] { 2, 15, 18, 19, 20, 21, 22, 23, 28, 30 }) Assert.False(C<CheckBox>(e, "checkBox" + n).Checked, "checkBox" + n);
        // Box 27 goes off (position 19 turns from '1' to '2') and box 30 goes on (position 14
        // turns from '2' to '1'). The expected string differs from the seed only at those two
        // places, so checking box 25 changes no position.
        C<CheckBox>(e, "checkBox27").Checked = false;
        C<CheckBox>(e, "checkBox30").Checked = true;
        C<CheckBox>(e, "checkBox25").Checked = true;
        C<TextBox>(e, "pwdlocal").Text = "nueva";
        Menu(e, "grabarToolStripMenuItem");
        Assert.Equal("Cambio realizado", UltimoMensaje());
        var r = Usuario(nick);
        // After the save the row's status reads Baja, where the seed wrote Activo.
        Assert.Equal("Baja", r.Rows[0]["status"].ToString());
        Assert.Equal("nueva", r.Rows[0]["pwd"].ToString());
        Assert.Equal("12221222222222112122122222", r.Rows[0]["permisos"].ToString());
        e.Close();
    }

    [Fact]
    public void EliminarUnUsuarioLoBorraDeLaBaseCentralYDeLaLista()
    {
        string nick = Nuevo("borra");
        Siembra(nick, "11111111111111111111111111");
        var e = Abre();
        EligeUsuario(e, nick);
        // button4 is pressed before the delete item, and Yes is queued for the confirmation that
        // item asks.
        Boton(e, "button4");
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Menu(e, "cancelarFacturaToolStripMenuItem");
        Assert.Equal("registro borrado", UltimoMensaje());
        Assert.Equal(0, Usuario(nick).Rows.Count);
        // The row is gone from accesos and also from the grid, so the list is reloaded after the
        // delete.
        Assert.DoesNotContain(C<DataGridView>(e, "gridusuarios").Rows.Cast<DataGridViewRow>(), r => r.Cells["nick"].Value.ToString() == nick);
        e.Close();
    }

    [Fact]
    public void AltaEmpresaRegistraElAccesoDeLaEmpresaPorSuRfc()
    {
        // The RFC is made with Nuevo like a nick; the company's access lands in accesos with that
        // RFC as its nick, which is why Usuario can read it back.
        string rfc = Nuevo("EMP");
        var e = Abre();
        C<TextBox>(e, "rfc").Text = rfc;
        C<TextBox>(e, "qpwd").Text = "secreto";
        C<TextBox>(e, "directorio").Text = "DEMO";
        C<TextBox>(e, "grupo").Text = "GRUPO1";
        C<TextBox>(e, "tipopoliza").Text = "PA";
        // The connection string typed here must come back unchanged in dominio.
        C<TextBox>(e, "addressserver").Text = milibreria.strCadConexion;
        Boton(e, "button11");
        var r = Usuario(rfc);
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("secreto", r.Rows[0]["pwd"].ToString());
        Assert.Equal("DEMO", r.Rows[0]["dirdata"].ToString());
        Assert.Equal(milibreria.strCadConexion, r.Rows[0]["dominio"].ToString());
        Assert.Equal("GRUPO1", r.Rows[0]["agrupacion"].ToString());
        Assert.Equal("Activo", r.Rows[0]["status"].ToString());
        e.Close();
    }

    [Fact]
    public void CalcularTimbresDaElImportePorCantidad()
    {
        var e = Abre();
        // A quantity of 200 timbres yields an amount of 600 (three per timbre here), shown in
        // textBox9 once groupBox8 becomes visible.
        C<TextBox>(e, "textBox8").Text = "200";
        Boton(e, "button12");
        Assert.True(C<GroupBox>(e, "groupBox8").Visible);
        Assert.Equal("600", C<TextBox>(e, "textBox9").Text);
        e.Close();
    }

    [Fact]
    public void CorreoDePruebaLlegaAlServidorSmtp()
    {
        var e = Abre();
        string carpeta = Path.Combine(Programa.Datos, "correo");
        // Counts the .eml files under Programa.Datos/correo before sending, or zero when the
        // folder doesn't exist yet.
        int antes = Directory.Exists(carpeta) ? Directory.GetFiles(carpeta, "*.eml").Length : 0;
        Boton(e, "button14");
        C<TextBox>(e, "thost").Text = "mail.example";
        C<TextBox>(e, "emailsmtp").Text = "user@mail.example";
        C<TextBox>(e, "pwdsmtp").Text = "x";
        Boton(e, "button18");
        Assert.Equal("Mensaje enviado satisfactoriamente", UltimoMensaje());
        // The newest file by write time is taken as the message just sent, and the count check
        // confirms that exactly one file was added.
        var nuevo = Directory.GetFiles(carpeta, "*.eml").OrderBy(File.GetLastWriteTime).Last();
        Assert.Equal(antes + 1, Directory.GetFiles(carpeta, "*.eml").Length);
        string texto = File.ReadAllText(nuevo);
        Assert.Contains("Subject: Demo", texto);
        Assert.Contains("EJEMPLO", texto);
        e.Close();
    }

    [Fact]
    public void VerDireccionConLaPalabraMuestraLaConexion()
    {
        var e = Abre();
        var dir = C<TextBox>(e, "addressserver");
        // The address box starts hidden; the queued word answers the prompt the menu item raises.
        Assert.False(dir.Visible);
        Programa.Respuestas.Enqueue("algoritmo");
        Menu(e, "verDireccionToolStripMenuItem");
        Assert.True(dir.Visible);
        // With the right word the box shows the current connection string.
        Assert.Equal(milibreria.strCadConexion, dir.Text);
        e.Close();
    }

    [Fact]
    public void ReiniciarFolioConLaPalabraCambiaElSiguienteNumero()
    {
        var e = Abre();
        // Reads the highest folio so the identity seed can be put back afterwards; an empty table
        // gives DBNull, which counts as 0.
        var maximo = Programa.Sql("select max(nofactura) from folios_factura").Rows[0][0];
        long original = maximo == DBNull.Value ? 0 : Convert.ToInt64(maximo);
        try
        {
            C<TextBox>(e, "tablafac").Text = "folios_factura";
            object sobra;
            while (Programa.Respuestas.TryDequeue(out sobra)) { }   // respuestas que otra prueba no uso
            // Queued answers are used in order: first the word, then the new starting number.
            Programa.Respuestas.Enqueue("Change");
            Programa.Respuestas.Enqueue("7000");
            Boton(e, "button16");
            Assert.Equal("termino", UltimoMensaje());
            // With the seed set to 7000, the next identity insert receives 7001.
            Programa.Sql("insert into folios_factura(nick) values ('PRUEBA-EMPRESA')");
            Assert.Equal(7001L, Convert.ToInt64(Programa.Sql("select nofactura from folios_factura where nick='PRUEBA-EMPRESA'").Rows[0][0]));
        }
        finally
        {
            // Runs even when an assert fails: it removes the probe row and reseeds to the original
            // maximum so later inserts continue from where they were.
            Programa.Sql("delete from folios_factura where nick='PRUEBA-EMPRESA'");
            Programa.Sql("DBCC CHECKIDENT (folios_factura, RESEED, " + original + ")");
            e.Close();
        }
    }

    [Fact]
    public void ActualizarVersionGuardaLaVersion()
    {
        var e = Abre();
        // Keeps the stored version so the finally block can write it back.
        string antes = Programa.Sql("select version from versiones").Rows[0][0].ToString();
        try
        {
            C<TextBox>(e, "version").Text = "3.5";
            Boton(e, "buttonversion");
            Assert.Equal("listo...", UltimoMensaje());
            Assert.Equal("3.5", Programa.Sql("select version from versiones").Rows[0][0].ToString());
        }
        finally
        {
            Programa.Sql("update versiones set version='" + antes + "'");
            e.Close();
        }
    }

    [Fact]
    public void TransferenciaConLaPalabraCopiaMetodosDePagoYMonedasAlSegundoServidor()
    {
        var e = Abre();
        // Local counts are read before the transfer, and the administracion counts are read from
        // the second database.
        int metodos = Programa.Sql("select * from metodopago").Rows.Count;
        int monedas = Programa.Sql("select * from monedas").Rows.Count;
        int metodosAntes = Programa.Sql("select * from metodopago", "administracion").Rows.Count;
        int monedasAntes = Programa.Sql("select * from monedas", "administracion").Rows.Count;
        Programa.Respuestas.Enqueue("WIRETRANSFER");
        Boton(e, "button2");
        Assert.Equal("terminada transferencia", UltimoMensaje());
        // Each target table must grow by exactly the local count, so rows are added to what was
        // already there.
        Assert.Equal(metodosAntes + metodos, Programa.Sql("select * from metodopago", "administracion").Rows.Count);
        Assert.Equal(monedasAntes + monedas, Programa.Sql("select * from monedas", "administracion").Rows.Count);
        e.Close();
    }

    // ---------------- reglas ----------------

    [Fact]
    public void ElLoginLeeLosPermisosEnLasPosicionesQueEmpresaEscribe()
    {
        string nick = Nuevo("login");
        var e = Abre();
        Menu(e, "cuentasCOntablesToolStripMenuItem");
        C<TextBox>(e, "nicklocal").Text = nick;
        C<TextBox>(e, "pwdlocal").Text = "pw";
        // cuentas por cobrar, mantenimiento, caja, gestion, planeacion
        Marca(e, 1, 35, 29, 27, 16);
        Menu(e, "grabarToolStripMenuItem");
        // The form is closed before logging in again as the new user, which resets the milibreria
        // flags from that user's permisos.
        e.Close();
        var f = Programa.Entrar(nick, "pw");
        Assert.True(milibreria.fcxc && milibreria.fmto && milibreria.caja && milibreria.fgestion && milibreria.planeacion);
        Assert.False(milibreria.fnomina || milibreria.fbank || milibreria.fcxp || milibreria.farticulo || milibreria.funidades || milibreria.centrocostos);
        // fempresa stays off because none of the marked boxes grants it.
        Assert.False(milibreria.fempresa);
        f.Close();
    }

    [Fact]
    public void UnaCadenaDePermisosCortaDejaLasCasillasSinMarcar()
    {
        string nick = Nuevo("corto");
        // Only ten characters, shorter than the 26 the form writes.
        Siembra(nick, "1111111111");
        var e = Abre();
        EligeUsuario(e, nick);
        // Even box 1, whose position 0 holds '1' in the seed, stays unchecked, so a short string
        // leaves every box clear.
        foreach (int n in new[] { 1, 2, 15, 16, 17, 18, 19, 20, 21, 22, 23, 27, 28, 29, 30, 35 }) Assert.False(C<CheckBox>(e, "checkBox" + n).Checked, "checkBox" + n);
        e.Close();
    }

    [Fact]
    public void UnUsuarioQueYaExisteNoSeDaDeAltaOtraVez()
    {
        string nick = Nuevo("doble");
        Siembra(nick, "11111111111111111111111111");
        var e = Abre();
        Menu(e, "cuentasCOntablesToolStripMenuItem");
        C<TextBox>(e, "nicklocal").Text = nick;
        C<TextBox>(e, "pwdlocal").Text = "otra";
        Menu(e, "grabarToolStripMenuItem");
        // Saving an existing nick leaves a single row, and the seeded password p1 is kept instead
        // of the typed one.
        Assert.Equal(1, Usuario(nick).Rows.Count);
        Assert.Equal("p1", Usuario(nick).Rows[0]["pwd"].ToString());
        e.Close();
    }

    [Fact]
    public void SinNickNoSeGrabaElUsuario()
    {
        var e = Abre();
        Menu(e, "cuentasCOntablesToolStripMenuItem");
        C<TextBox>(e, "nicklocal").Text = "";
        C<TextBox>(e, "pwdlocal").Text = "x";
        Menu(e, "grabarToolStripMenuItem");
        Assert.Equal("Cuidado escribe el nombre de usuario", UltimoMensaje());
        // The panel stays open after the warning so the user can enter a nick.
        Assert.True(C<GroupBox>(e, "groupBox1").Visible);
        e.Close();
    }

    [Fact]
    public void LasAccionesConPalabraEquivocadaNoHacenNada()
    {
        var e = Abre();
        int metodosAntes = Programa.Sql("select * from metodopago", "administracion").Rows.Count;
        // A wrong word is queued once for each action, because each action consumes its own
        // answer.
        Programa.Respuestas.Enqueue("otra");
        Boton(e, "button2");
        Assert.Equal(metodosAntes, Programa.Sql("select * from metodopago", "administracion").Rows.Count);
        Programa.Respuestas.Enqueue("otra");
        Menu(e, "verDireccionToolStripMenuItem");
        // The address box stays hidden after the wrong word.
        Assert.False(C<TextBox>(e, "addressserver").Visible);
        e.Close();
    }

    [Fact]
    public void ReiniciarFolioSinTablaLoPide()
    {
        var e = Abre();
        C<TextBox>(e, "tablafac").Text = "";
        Boton(e, "button16");
        // With no table typed, the warning appears and no prompt is asked.
        Assert.Equal("Cuidado primero selecciona la empresa para determinar el cambio!", UltimoMensaje());
        e.Close();
    }

    [Fact]
    public void AgregarRegimenLoPoneEnLaLista()
    {
        var e = Abre();
        // el usuario elige el renglon de la lista del combo
        var reg = C<ComboBox>(e, "regimen");
        // Selects the combo item whose c_regimenfiscal is 626, located among the bound DataRowView
        // items.
        reg.SelectedIndex = reg.Items.Cast<DataRowView>().ToList().FindIndex(r => r["c_regimenfiscal"].ToString() == "626");
        Boton(e, "button22");
        var g = C<DataGridView>(e, "gridregimen");
        // The added grid row holds both the code and its description from the catalog.
        Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => r.Cells["coderegimen"].Value.ToString() == "626" && r.Cells["regimen"].Value.ToString() == "Régimen Simplificado de Confianza");
        e.Close();
    }
}
