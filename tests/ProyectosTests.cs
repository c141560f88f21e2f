// Pruebas de Proyectos (tickets y objetivos) y de la grafica Graphic que abre, desde el menu "proyectos" de Form1.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

public class ProyectosTests
{
    /// <summary>
    /// Runs a query on the named database through Programa.Sql, on "demo" unless told otherwise.
    /// The tests use it both to seed rows before the form opens and to read back what the form
    /// saved.
    /// </summary>
    static DataTable Sql(string sql, string bd = "demo") => Programa.Sql(sql, bd);
    /// <summary>
    /// Gets the member called nombre of f as a T through Programa.Campo. This is how the tests
    /// reach the grids, buttons and labels of Proyectos and Graphic by their field names.
    /// </summary>
    static T C<T>(object f, string nombre) => Programa.Campo<T>(f, nombre);
    /// <summary>
    /// Takes the first 8 of the 32 hex digits of a new Guid in "N" format and upper-cases them.
    /// Titles, groups and keys built from it therefore don't match rows left in the shared database
    /// by other tests or earlier runs.
    /// </summary>
    static string Llave() => Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
    /// <summary>
    /// Dequeues from Programa.Respuestas until TryDequeue fails. No answer left queued by an
    /// earlier test is then taken by a prompt of this one.
    /// </summary>
    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } }

    /// <summary>
    /// Reads under a lock on Programa.Mensajes. Returns null when no message has been recorded
    /// since the list was last cleared.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault(); }
    /// <summary>
    /// Copies the list to an array inside the lock, so assertions can enumerate the snapshot while
    /// new messages keep arriving.
    /// </summary>
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    /// <summary>
    /// True when INFORMATION_SCHEMA.TABLES of the demo database lists a table with that exact name.
    /// </summary>
    static bool Existe(string tabla) =>
        Sql("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='" + tabla + "'").Rows.Count > 0;

    // Abre Proyectos como el usuario: login, el empleado de ventas que da el permiso (fobrador), menu "proyectos".
    static Proyectos Abre()
    {
        // Set on the test thread before login so every test formats and parses dates and numbers
        // with the same culture, whatever the machine's own setting is.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // Logs in and returns the main form, whose menu later opens Proyectos.
        var f = Programa.Entrar();
        // Form1 da el permiso si el nick del usuario es el correo de un empleado de VENTAS (aqui uno de otra empresa)
        if (Sql("select * from nom_empleados where email='admin' and departamento='VENTAS'").Rows.Count == 0)
            Sql("insert into nom_empleados(nombre,email,departamento,usuario,activo) values ('VENDEDOR PROYECTOS','admin','VENTAS','M20PROY','N')");
        // "Verificar Tablas" crea objetivos, avances y proyectos_comentarios (otra prueba puede haber borrado alguna)
        if (!Existe("objetivos") || !Existe("avances") || !Existe(milibreria.proyectos_remark))
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
        // el login no llena el correo ni el nombre del usuario (accesos.emailuser, accesos.nombre); la cuenta SMTP es la sembrada
        milibreria.Myemail = "admin@demo.example";
        // Both values must be in place before the menu opens Proyectos. The saved tickets and
        // follow-ups carry this address as their origin nick, and the tests compare against it.
        milibreria.NombreNick = "ADMINISTRADOR";
        // Drains the answer queue and then clears the message list. UltimoMensaje and Mensajes
        // then see only what this opening and the test itself produce.
        Vacia();
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        // Clicks the menu item by name; Abierto then finds the Proyectos form it opened. Every
        // caller closes that form before returning.
        Programa.Menu(f, "proyectosToolStripMenuItem");
        return Programa.Abierto<Proyectos>();
    }

    /// <summary>
    /// Acts like a user click on one cell. It sets CurrentCell first so the grid's selection
    /// matches the event arguments, calls the named handler with the grid as sender, then pumps
    /// pending window messages. The contenido flag is not read.
    /// </summary>
    static void Clic(Form f, string grid, string manejador, string columna, int renglon, bool contenido = false)
    {
        var g = C<DataGridView>(f, grid);
        g.CurrentCell = g.Rows[renglon].Cells[columna];
        Programa.Llama(f, manejador, g, new DataGridViewCellEventArgs(g.Columns[columna].Index, renglon));
        Application.DoEvents();
    }

    /// <summary>
    /// Returns the index of the first non-new row whose cell in that column reads valor. The new
    /// row is skipped because its cells are empty. First throws when nothing matches, which fails
    /// the test.
    /// </summary>
    static int Renglon(DataGridView g, string columna, string valor) =>
        g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells[columna].Value.ToString() == valor).Index;

    /// <summary>
    /// Lists the files in the "correo" folder under Programa.Datos, where the tests read sent mail.
    /// It gives an empty array while the folder doesn't exist, so a count taken before any mail is
    /// 0.
    /// </summary>
    static string[] Correos() => Directory.Exists(Path.Combine(Programa.Datos, "correo"))
        ? Directory.GetFiles(Path.Combine(Programa.Datos, "correo")) : new string[0];

    // un ticket en la bandeja del usuario, enviado por otro miembro de la empresa
    static void Ticket(string llave, string texto)
    {
        // Inserts a pending ticket (atendido 'No') from the operations user to the admin user,
        // with texto as objetivo and llave as key_info. Tests find it again by that key.
        Sql("insert into gestion(nick,objetivo,fecha,atendido,nick_destino,nombre,modo,titulo,key_info) values " +
            "('operaciones@demo.example','" + texto + "','12/10/2026 10:00:00','No','admin@demo.example','ADMINISTRADOR','Normal','M20','" + llave + "')");
    }

    /// <summary>
    /// The inbox grid must show the sender's local part upper-cased as Solicita, e.g.
    /// "OPERACIONES". Destino must be the stored nombre, and both addresses must stay in their own
    /// columns.
    /// </summary>
    [Fact]
    public void LaBandejaMuestraLosTicketsDelUsuario()
    {
        // "M20-" plus the 8-character key, 12 characters in all, used as the ticket's key_info.
        string llave = "M20-" + Llave();
        Ticket(llave, "Revisar el presupuesto " + llave);
        var p = Abre();
        var g = C<DataGridView>(p, "gridgestion");
        var r = g.Rows[Renglon(g, "Llave", llave)];
        Assert.Equal("OPERACIONES", r.Cells["Solicita"].Value);
        Assert.Equal("operaciones@demo.example", r.Cells["emailfrom"].Value);
        Assert.Equal("ADMINISTRADOR", r.Cells["Destino"].Value);
        Assert.Equal("admin@demo.example", r.Cells["emailto"].Value);
        Assert.Equal("Revisar el presupuesto " + llave, r.Cells["Gestion"].Value);
        p.Close();
    }

    [Fact]
    public void AlAbrirDesempacaLosTicketsDeCadaProyecto()
    {
        // A unique group with two members and one project whose descompactado is 'No'. Opening
        // Proyectos is expected to turn that project into one ticket per member.
        string grupo = "M20G" + Llave();
        Sql("insert into gestion_empresa(email,nombre,grupo,telefono,responsable) values ('" + grupo.ToLower() + "a@demo.example','ANA','" + grupo + "','8111111111','N')");
        Sql("insert into gestion_empresa(email,nombre,grupo,telefono,responsable) values ('" + grupo.ToLower() + "b@demo.example','BETO','" + grupo + "','8122222222','N')");
        Sql("insert into proyectos(proyecto,usuario,subproyecto,noticket,fecha,fechaini,duracion,desarrolla,descompactado) values " +
            "('BODEGA NORTE','admin@demo.example','" + grupo + "','PR-" + grupo + "','12/01/2026','12/03/2026',5,'ANA','No')");
        var p = Abre();
        // Ordered by nombre, so ANA's ticket is row 0 and its fields can be checked by position.
        var t = Sql("select * from gestion where key_info='PR-" + grupo + "' order by nombre");
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal(grupo.ToLower() + "a@demo.example", t.Rows[0]["nick_destino"]);
        Assert.Equal("ANA", t.Rows[0]["nombre"]);
        Assert.Equal(grupo, t.Rows[0]["titulo"]);
        Assert.Equal("admin@demo.example", t.Rows[0]["nick"]);
        // The project is marked 'Si' once unpacked.
        Assert.Equal("Si", Sql("select descompactado from proyectos where subproyecto='" + grupo + "'").Rows[0][0]);
        p.Close();
        // otra apertura no los vuelve a desempacar
        Abre().Close();
        // Still 2 rows after the second opening. The 'Si' flag is what keeps the project from
        // being unpacked twice.
        Assert.Equal(2, Sql("select * from gestion where key_info='PR-" + grupo + "'").Rows.Count);
    }

    [Fact]
    public void ElArbolMuestraLosGruposYSusUsuarios()
    {
        // "M20U" plus the key gives a group name no other node in the tree has.
        string grupo = "M20U" + Llave();
        // los grupos salen de la base de tickets (conexion 3: la central) y sus usuarios de la base de la empresa
        foreach (var bd in new[] { "C333417_consolida", "demo" })
            Sql("insert into user_gestion(nick,nombre,telefono,grupo,empresa) values ('" + grupo.ToLower() + "@demo.example','CARLOS " + grupo + "','8133333333','" + grupo + "','DEMO')", bd);
        var p = Abre();
        // First throws if the group node is missing, so this also checks that the group was
        // loaded.
        var nodo = C<TreeView>(p, "treeView1").Nodes.Cast<TreeNode>().First(n => n.Text == grupo);
        // The group node must hold exactly one child, the one user seeded in that group.
        Assert.Equal(new[] { "CARLOS " + grupo }, nodo.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        var u = C<DataGridView>(p, "gridusuarios");
        // The user list must include the logged-in user, who is picked as recipient in later
        // tests.
        Assert.Contains(u.Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow && r.Cells["emailuser"].Value.ToString() == "admin@demo.example");
        p.Close();
    }

    [Fact]
    public void UnTicketNuevoAUnaPersonaSeGuardaYSeEnviaPorCorreo()
    {
        string titulo = "M20P" + Llave();
        var p = Abre();
        C<Button>(p, "button9").PerformClick();               // nuevo ticket
        var u = C<DataGridView>(p, "gridusuarios");
        // Clicking the nombre cell of the user's own row picks one person, which the selecciona
        // label reports as "Personal".
        Clic(p, "gridusuarios", "gridusuarios_CellContentClick", "nombre", Renglon(u, "emailuser", "admin@demo.example"));
        Assert.Equal("Personal", C<Label>(p, "selecciona").Text);
        C<TextBox>(p, "titulo").Text = titulo;
        C<TextBox>(p, "describe").Text = "Cotizar 10 tornillos";
        // Mail files are counted before saving, so only files written afterwards are checked.
        int antes = Correos().Length;
        C<Button>(p, "button10").PerformClick();               // grabar
        Assert.Equal("Informacion almacenada!!", UltimoMensaje());
        var t = Sql("select * from gestion where titulo='" + titulo + "'");
        Assert.Equal(1, t.Rows.Count);
        // key_info is "GE-" followed by the row's consecutivo, e.g. consecutivo 57 gives "GE-57".
        Assert.Equal("GE-" + t.Rows[0]["consecutivo"], t.Rows[0]["key_info"]);
        Assert.Equal("admin@demo.example", t.Rows[0]["nick_destino"]);
        Assert.Equal("Cotizar 10 tornillos", t.Rows[0]["objetivo"]);
        // Sorts the mail files by write time and skips the ones that existed before, leaving the
        // mails written by this save.
        var nuevos = Correos().OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText).ToArray();
        Assert.Contains(nuevos, m => m.Contains("Subject: Ticket No: " + t.Rows[0]["consecutivo"]) && m.Contains("To: admin@demo.example"));
        p.Close();
    }

    [Fact]
    public void UnTicketNuevoAUnGrupoLlegaACadaMiembro()
    {
        // ANA and BETO are both group members in gestion_empresa; only ANA is also added to
        // user_gestion.
        string grupo = "M20T" + Llave();
        foreach (var n in new[] { "ANA", "BETO" })
            Sql("insert into gestion_empresa(email,nombre,grupo,telefono,responsable) values ('" + n.ToLower() + grupo.ToLower() + "@demo.example','" + n + "','" + grupo + "','8144444444','N')");
        foreach (var bd in new[] { "C333417_consolida", "demo" })
            Sql("insert into user_gestion(nick,nombre,telefono,grupo,empresa) values ('ana" + grupo.ToLower() + "@demo.example','ANA','8144444444','" + grupo + "','DEMO')", bd);
        var p = Abre();
        C<Button>(p, "button9").PerformClick();
        var nodo = C<TreeView>(p, "treeView1").Nodes.Cast<TreeNode>().First(x => x.Text == grupo);
        // A double-click on the group node picks the whole group instead of one person, shown as
        // "Grupo".
        Programa.Llama(p, "treeView1_NodeMouseDoubleClick", p, new TreeNodeMouseClickEventArgs(nodo, MouseButtons.Left, 2, 0, 0));
        Assert.Equal("Grupo", C<Label>(p, "selecciona").Text);
        C<TextBox>(p, "titulo").Text = "Junta " + grupo;
        C<TextBox>(p, "describe").Text = "Junta de avance el lunes";
        int antes = Correos().Length;
        C<Button>(p, "button10").PerformClick();
        var t = Sql("select * from gestion where titulo='Junta " + grupo + "' order by consecutivo");
        // One row per group member in gestion_empresa, so 2 rows here.
        Assert.Equal(2, t.Rows.Count);
        // Both rows share one ticket number, taken from the first row's consecutivo.
        Assert.All(t.Rows.Cast<DataRow>(), r => Assert.Equal("GE-" + t.Rows[0]["consecutivo"], r["key_info"]));
        Assert.Equal(new[] { "ana" + grupo.ToLower() + "@demo.example", "beto" + grupo.ToLower() + "@demo.example" },
            t.Rows.Cast<DataRow>().Select(r => r["nick_destino"].ToString()).OrderBy(x => x).ToArray());
        var nuevos = Correos().OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText).ToArray();
        // One mail per member, each with that shared ticket number in its subject.
        Assert.Equal(2, nuevos.Count(m => m.Contains("Subject: Ticket No: " + t.Rows[0]["consecutivo"])));
        // No message starting with "Cuidado:" may appear while sending to the group.
        Assert.DoesNotContain(Mensajes(), m => m.StartsWith("Cuidado:"));
        p.Close();
    }

    [Fact]
    public void SinTituloNoSeGuardaElTicket()
    {
        var p = Abre();
        C<Button>(p, "button9").PerformClick();
        var u = C<DataGridView>(p, "gridusuarios");
        Clic(p, "gridusuarios", "gridusuarios_CellContentClick", "nombre", Renglon(u, "emailuser", "admin@demo.example"));
        string texto = "M20S" + Llave();
        C<TextBox>(p, "describe").Text = texto;
        C<Button>(p, "button10").PerformClick();
        Assert.Equal("describe el titulo para el ticket", UltimoMensaje());
        // Without a title nothing is inserted, so no row carries the description text.
        Assert.Equal(0, Sql("select * from gestion where objetivo='" + texto + "'").Rows.Count);
        p.Close();
    }

    [Fact]
    public void ElSeguimientoDeUnTicketSeGuardaYSeAvisa()
    {
        string llave = "M20-" + Llave();
        Ticket(llave, "Enviar la factura");
        var p = Abre();
        var g = C<DataGridView>(p, "gridgestion");
        // Clicking the Seleccionar cell loads the ticket's objetivo and its sender into the reply
        // labels.
        Clic(p, "gridgestion", "gridgestion_CellClick_1", "Seleccionar", Renglon(g, "Llave", llave));
        Assert.Equal("Enviar la factura", C<Label>(p, "objetivo").Text);
        Assert.Equal("operaciones@demo.example", C<Label>(p, "lemail").Text);
        C<TextBox>(p, "trespuesta").Text = "Ya se envio la factura";
        int antes = Correos().Length;
        C<Button>(p, "button12").PerformClick();
        // The expected text ends with a space, and the comparison is exact.
        Assert.Equal("LA INFORMACION SE ALMACENO CORRECTAMENTE ", UltimoMensaje());
        var s = Sql("select * from gestion_seguimiento where key_info='" + llave + "'");
        Assert.Equal(1, s.Rows.Count);
        Assert.Equal("Ya se envio la factura", s.Rows[0]["seguimiento"]);
        // A follow-up goes from the current user back to whoever sent the ticket.
        Assert.Equal("admin@demo.example", s.Rows[0]["nick_origen"]);
        Assert.Equal("operaciones@demo.example", s.Rows[0]["nick_destino"]);
        // The mail subject carries the follow-up's own consecutivo, not the ticket key.
        Assert.Contains(Correos().OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText),
            m => m.Contains("Subject: Ticket No: " + s.Rows[0]["consecutivo"]) && m.Contains("operaciones@demo.example"));
        p.Close();
    }

    [Fact]
    public void UnComentarioSeGuardaConElTicketElegido()
    {
        string llave = "M20-" + Llave();
        Ticket(llave, "Comentar el avance");
        var p = Abre();
        var g = C<DataGridView>(p, "gridgestion");
        int r = Renglon(g, "Llave", llave);
        // The grid's id for the chosen ticket, which the saved comment must store as noproy.
        string id = g.Rows[r].Cells["id"].Value.ToString();
        Clic(p, "gridgestion", "gridgestion_CellClick_1", "Seleccionar", r);
        C<Button>(p, "button9").PerformClick();                // el panel de comentarios esta en el de captura
        // button4 opens the comment panel, panel3.
        C<Button>(p, "button4").PerformClick();
        Assert.True(C<Panel>(p, "panel3").Visible);
        // The backslashes must come back unchanged in the stored comment, and the key at the end
        // lets the like query find it.
        C<TextBox>(p, "tcomentario").Text = "C:\\obra\\planos listos " + llave;
        C<Button>(p, "button6").PerformClick();
        Assert.Equal("Informacion Almacenada", UltimoMensaje());
        Assert.DoesNotContain("Cuidado no se almaceno la informacion", Mensajes());
        // like '%key' matches comments that end with the key.
        var c = Sql("select * from " + milibreria.proyectos_remark + " where comentario like '%" + llave + "'");
        Assert.Equal(1, c.Rows.Count);
        Assert.Equal(id, c.Rows[0]["noproy"].ToString());
        Assert.Equal("C:\\obra\\planos listos " + llave, c.Rows[0]["comentario"]);
        p.Close();
    }

    [Fact]
    public void LosObjetivosMuestranSuAtrasoYGuardanElAvance()
    {
        string nombre = "M20O" + Llave();
        // Starts 30 days from today in MM/dd/yyyy, far enough ahead to get the red back color.
        string ini = DateTime.Today.AddDays(30).ToString("MM/dd/yyyy");
        var p = Abre();
        // Inserted after opening, so button13 must reload the objectives for it to appear.
        // Category 'P' is shown as "Proyecto".
        Sql("insert into objetivos(nombre,dias,fechaini,avance,nick,categoria,peso) values ('" + nombre + "',10,'" + ini + "',0,'admin@demo.example','P','10')");
        C<Button>(p, "button13").PerformClick();
        var g = C<DataGridView>(p, "gridevalua");
        int r = Renglon(g, "Objetivo", nombre);
        Assert.Equal("Proyecto", g.Rows[r].Cells["Categoria"].Value);
        Assert.Equal(Color.Red, g.Rows[r].DefaultCellStyle.BackColor);     // empieza en mas de 20 dias
        // Clicking Seleccion shows groupBox4 with the objective's name in lobjeto and its id in
        // noobjeto.
        Clic(p, "gridevalua", "gridevalua_CellClick", "Seleccion", r);
        Assert.True(C<GroupBox>(p, "groupBox4").Visible);
        Assert.Equal(nombre, C<Label>(p, "lobjeto").Text);
        // "25.5" must be stored as 25.5, which the decimal comparison below checks.
        C<TextBox>(p, "avance").Text = "25.5";
        C<TextBox>(p, "respuesta").Text = "Cimentacion terminada";
        C<Button>(p, "button14").PerformClick();
        // The objective id the form kept in noobjeto, used here to look up the saved advance.
        string id = C<Label>(p, "noobjeto").Text;
        var a = Sql("select * from avances where objetivo=" + id);
        Assert.Equal(1, a.Rows.Count);
        Assert.Equal(25.5m, Convert.ToDecimal(a.Rows[0]["avance"]));
        Assert.Equal("Cimentacion terminada", a.Rows[0]["respuesta"]);
        // The advance grid is reloaded after saving and holds the single new row.
        Assert.Equal(1, C<DataGridView>(p, "gridavance").Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));
        p.Close();
    }

    [Fact]
    public void UnAvanceSinPorcentajeNoSeGuarda()
    {
        var p = Abre();
        // An arbitrary id is put straight into the label, so no objective has to be selected
        // first.
        C<Label>(p, "noobjeto").Text = "987654";
        C<TextBox>(p, "avance").Text = "";
        C<TextBox>(p, "respuesta").Text = "sin numero";
        // With an empty percentage no advance row may be inserted.
        C<Button>(p, "button14").PerformClick();
        Assert.Equal(0, Sql("select * from avances where objetivo=987654").Rows.Count);
        p.Close();
    }

    [Fact]
    public void LaGraficaDibujaLosProyectos()
    {
        // The chart needs at least one project to draw a bar, so one marked 'Si' is added only
        // when the table is empty.
        if (Sql("select * from proyectos").Rows.Count == 0)
            Sql("insert into proyectos(proyecto,usuario,subproyecto,noticket,fecha,fechaini,duracion,desarrolla,descompactado) values " +
                "('GRAFICA','admin@demo.example','M20GRAF','PR-M20GRAF','12/01/2026','12/03/2026',5,'ANA','Si')");
        var p = Abre();
        // button2 opens the Graphic form.
        C<Button>(p, "button2").PerformClick();
        var g = Programa.Abierto<Graphic>();
        // The window is restored, given fixed bounds and brought to the front, because the check
        // reads pixels from the screen rather than from a bitmap.
        g.WindowState = FormWindowState.Normal;
        g.Bounds = new Rectangle(0, 0, 1200, 400);
        g.BringToFront();
        g.Activate();
        Application.DoEvents();
        // Pumping messages, waiting and pumping again gives the window time to paint before Make
        // draws on it.
        System.Threading.Thread.Sleep(300);
        Application.DoEvents();
        C<Button>(g, "button1").PerformClick();                 // Make
        var pic = C<PictureBox>(g, "Pic_panel");
        // The picture box's client area in screen coordinates, the region copied below.
        var area = pic.RectangleToScreen(pic.ClientRectangle);
        using (var bmp = new Bitmap(area.Width, area.Height))
        {
            // CopyFromScreen captures whatever is visible there, so the window must be on top and
            // not covered.
            using (var gr = Graphics.FromImage(bmp)) gr.CopyFromScreen(area.Location, Point.Empty, area.Size);
            // barras verdes de los proyectos y el titulo en azul
            bool verde = false, azul = false;
            // Every second pixel in both directions, a quarter of the area, is enough to find a
            // bar or the title.
            for (int x = 0; x < bmp.Width; x += 2)
                for (int y = 0; y < bmp.Height; y += 2)
                {
                    var c = bmp.GetPixel(x, y);
                    // Counts as green when G > 100 and R, B < 60, e.g. (0,128,0). Blue needs B >
                    // 150 and R, G < 60, e.g. (0,0,255).
                    if (c.G > 100 && c.R < 60 && c.B < 60) verde = true;
                    if (c.B > 150 && c.R < 60 && c.G < 60) azul = true;
                }
            Assert.True(verde, "sin barras");
            Assert.True(azul, "sin titulo");
        }
        // Graphic is closed before the Proyectos form that opened it.
        g.Close();
        p.Close();
    }
}
