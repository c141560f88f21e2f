// Pruebas de Schedule (calendario de tickets de gestion: el mes con los tickets, el detalle de un ticket y sus
// destinatarios, enviar un ticket o una respuesta, anexar un JPG por FTP y la revision de cada dos minutos), abierto con el
// boton stikynote de Form1 (permiso userfgestion). Los usuarios de tickets (user_gestion) son los de la semilla: admin y
// operaciones, del grupo PLANEACION, con su foto.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Each test leaves no Schedule window open and restores the thread culture that Abre changes, so
/// the next test starts from the same state.
/// </summary>
public class ScheduleTests : IDisposable
{
    static int cuenta;
    readonly System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
    public void Dispose()
    {
        foreach (var f in Application.OpenForms.OfType<Schedule>().ToList()) f.Close();
        System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
    }

    /// <summary>
    /// The time of day plus a per-class counter keeps keys and messages distinct between tests of
    /// one run, so the later lookups by mensaje or key_info find only this test's rows.
    /// </summary>
    static string Nuevo(string prefijo) => prefijo + DateTime.Now.ToString("HHmmss") + (++cuenta);
    static DataTable Sql(string sql, string baseDatos = "demo") => Programa.Sql(sql, baseDatos);
    static void Boton(Form f, string boton)
    {
        Programa.Campo<Button>(f, boton).PerformClick();
        Application.DoEvents();
    }

    static T C<T>(object f, string nombre) => Programa.Campo<T>(f, nombre);
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    static Schedule Abre()
    {
        // The culture is set before login so every date the forms parse or format in this test is
        // read the Mexican way.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // una respuesta que dejo otra prueba (un DialogResult delante) dejaria sin contestar los InputBox de la revision
        object r; while (Programa.Respuestas.TryDequeue(out r)) { }
        var f = Programa.Entrar();
        // el login no llena el correo del usuario (accesos.emailuser): es su nick de tickets
        milibreria.Myemail = "admin@demo.example";
        // This maketables step runs only for the image_files table, which the attachment test
        // reads. The instance is disposed right away because nothing else from it is needed.
        var mk = new maketables();
        Programa.Llama(mk, "imagen_files", "image_files");
        mk.Dispose();
        C<Button>(f, "stikynote").PerformClick();
        Application.DoEvents();
        return Programa.Abierto<Schedule>();
    }

    // un ticket pendiente para admin del dia dado de este mes, a las 10:00 am
    static string Ticket(int dia, string mensaje)
    {
        // The day must exist in every month, so callers pass 28 or less. fecha_max is 18:00 of
        // that day, and hora '10:00 am' has to match one of the half-hour rows that ClickHora
        // looks for.
        string clave = Nuevo("K");
        var hoy = DateTime.Now;
        // Dates are written month first, as the other inserts in these tests do. The mensaje and
        // the key go into the SQL unescaped, so they must not contain quotes.
        Sql("insert into gestion(nick,fecha,atendido,nick_destino,nombre,modo,mensaje,proyecto,hora,fecha_max,modulo,grupo,nodct) values ('operaciones@demo.example','" +
            hoy.ToString("MM/dd/yyyy HH:mm:ss") + "','NO','admin@demo.example','ADMINISTRADOR','P','" + mensaje + "','" + clave + "','10:00 am','" +
            new DateTime(hoy.Year, hoy.Month, dia, 18, 0, 0).ToString("MM/dd/yyyy HH:mm:ss") + "','','PLANEACION','NO')");
        return clave;
    }

    // la casilla del calendario del dia dado (0 = primera casilla del mes visible)
    static int Casilla(int dia) => dia - 1 + (int)new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).DayOfWeek;

    static void ClickHora(Schedule s, string hora)
    {
        var g = C<DataGridView>(s, "gridhrs");
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["hora"].Value.ToString() == hora).Index;
        // The handler is called directly, so the current cell is set to the same row first to keep
        // the grid's selection and the event arguments in agreement.
        g.CurrentCell = g.Rows[r].Cells["Select"];
        Programa.Llama(s, "gridhrs_CellClick", s, new DataGridViewCellEventArgs(g.Columns["Select"].Index, r));
        Application.DoEvents();
    }

    [Fact]
    public void CalendarioDelMesYDetalleDelTicket()
    {
        string mensaje = Nuevo("Revisar factura ");
        string clave = Ticket(25, mensaje);
        Sql("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,key_info,modo) values ('operaciones@demo.example','" + DateTime.Now.ToString("MM/dd/yyyy") + "','va la copia','admin@demo.example','" + clave + "','P')");
        var s = Abre();
        C<ComboBox>(s, "opciones").SelectedIndex = 1; // RP: recibidas pendientes
        Boton(s, "button3");
        int k = Casilla(25);
        // The day label of the computed cell must match, which proves the calendar starts the
        // month on the right weekday.
        Assert.Equal("25", C<Label>(s, "LD" + (k + 1)).Text);
        Assert.Contains(mensaje, C<Label>(s, "LT" + (k + 1)).Text);
        // la foto de quien lo envio sale de user_gestion (base de tickets) y queda como JPG
        Assert.True(File.Exists(Path.Combine(Application.StartupPath, "GESTION", "operaciones@demo.example.jpg")));
        // el dia: renglones de media hora, el ticket a las 10:00 am
        Programa.Llama(s, "Ib" + (k + 1) + "_Click");
        Assert.True(C<Panel>(s, "panel4").Visible);
        ClickHora(s, "10:00 am");
        Assert.Equal(clave, C<Label>(s, "ticket").Text);
        Assert.Equal("operaciones@demo.example", C<Label>(s, "solicita").Text);
        Assert.Equal(mensaje, C<Label>(s, "elmensaje").Text);
        Assert.Equal("Consulta", C<Label>(s, "consulta").Text);
        Assert.True(C<Panel>(s, "panel8").Visible);
        Assert.Equal("va la copia", C<DataGridView>(s, "GridSeguimiento").Rows[0].Cells["seguimiento"].Value.ToString());
    }

    // destinatarios: la lista de usuarios de la empresa y el clic que marca a "nick"
    static void Destinatario(Schedule s, string nick)
    {
        Programa.Llama(s, "pictureBox1_Click");
        var g = C<DataGridView>(s, "gridusuarios");
        int r = g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells["nick"].Value.ToString() == nick).Index;
        g.CurrentCell = g.Rows[r].Cells["nick"];
        Programa.Llama(s, "gridusuarios_CellClick", s, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, r));
        Assert.Equal(Color.LightBlue, g.Rows[r].DefaultCellStyle.BackColor);
    }

    [Fact]
    public void EnviaUnTicketNuevo()
    {
        var s = Abre();
        C<ComboBox>(s, "opciones").SelectedIndex = 3; // EP: enviadas pendientes
        Programa.Llama(s, "Ib" + (Casilla(10) + 1) + "_Click");
        ClickHora(s, "4:30 pm");
        // An hour with no ticket opens in "Alta" (new ticket) mode. An existing ticket shows
        // "Consulta" instead.
        Assert.Equal("Alta", C<Label>(s, "consulta").Text);
        Destinatario(s, "operaciones@demo.example");
        string mensaje = Nuevo("Cotizar flete ");
        C<TextBox>(s, "textBox1").Text = mensaje;
        C<DateTimePicker>(s, "frespuesta").Value = DateTime.Now.Date.AddDays(3);
        Boton(s, "button4");
        var t = Sql("select * from gestion where mensaje='" + mensaje + "'");
        Assert.Single(t.Rows);
        Assert.Equal("operaciones@demo.example", t.Rows[0]["nick_destino"].ToString());
        Assert.Equal("admin@demo.example", t.Rows[0]["nick"].ToString());
        Assert.Equal("4:30 pm", t.Rows[0]["hora"].ToString());
        Assert.Equal("NO", t.Rows[0]["atendido"].ToString());
        Assert.Equal(DateTime.Now.Date.AddDays(3), Convert.ToDateTime(t.Rows[0]["fecha_max"]).Date);
        // despues de enviar corre la revision de cada dos minutos
        Assert.True(C<Timer>(s, "timer1").Enabled);
        // 120000 ms is the two-minute review interval.
        Assert.Equal(120000, C<Timer>(s, "timer1").Interval);
    }

    [Fact]
    public void RespondeUnTicket()
    {
        string clave = Ticket(26, Nuevo("Enviar tarifa "));
        var s = Abre();
        Programa.Llama(s, "Ib" + (Casilla(26) + 1) + "_Click");
        ClickHora(s, "10:00 am");
        Destinatario(s, "operaciones@demo.example");
        C<TextBox>(s, "textBox1").Text = "ya se envio la tarifa";
        Boton(s, "button4");
        // la respuesta al destinatario marcado (en su base: domain_local vacio = la de la empresa) y la copia del primer
        // usuario no marcado en la base de la empresa
        var t = Sql("select * from gestion_seguimiento where key_info='" + clave + "'").Rows.Cast<DataRow>().ToArray();
        // Exactly two rows: one to the marked recipient and one copy. A third row would mean the
        // sender was counted twice.
        Assert.Equal(2, t.Length);
        Assert.All(t, x => Assert.Equal("ya se envio la tarifa", x["seguimiento"].ToString()));
        Assert.All(t, x => Assert.Equal("P", x["modo"].ToString()));
        Assert.Contains(t, x => x["nick_destino"].ToString() == "operaciones@demo.example");
        Assert.Contains(t, x => x["nick_destino"].ToString() == "admin@demo.example");
    }

    [Fact]
    public void SinDestinatariosNoEnvia()
    {
        var s = Abre();
        Programa.Llama(s, "Ib" + (Casilla(12) + 1) + "_Click");
        ClickHora(s, "3:00 pm");
        C<TextBox>(s, "textBox1").Text = "sin destino";
        Boton(s, "button4");
        Assert.Equal("Deberas de seleccionar a los destinatarios!", UltimoMensaje());
        Assert.Empty(Sql("select * from gestion where mensaje='sin destino'").Rows);
    }

    [Fact]
    public void AnexaUnaImagenPorFtp()
    {
        string ticket = Ticket(27, Nuevo("Foto "));
        var s = Abre();
        Programa.Llama(s, "Ib" + (Casilla(27) + 1) + "_Click");
        ClickHora(s, "10:00 am");
        string jpg = Path.Combine(Programa.Datos, Nuevo("evidencia") + ".jpg");
        using (var b = new Bitmap(40, 30)) b.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
        C<TextBox>(s, "descripcion").Text = "foto de la carga";
        Programa.EligeArchivo(jpg, 2); // el boton pide el archivo y arriba lo vuelve a pedir
        Boton(s, "button2");
        string subido = Path.Combine(Programa.Datos, "ftp", "evsarel.net", "wwwroot", "GESTION", "DEMO", ticket, Path.GetFileName(jpg));
        Assert.True(File.Exists(subido));
        // The file is compared byte for byte against the copy that lands in the local FTP folder,
        // which proves the JPG was sent as binary.
        Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(subido));
        var t = Sql("select * from image_files where ticket='" + ticket + "'");
        Assert.Single(t.Rows);
        Assert.Equal("foto de la carga", t.Rows[0]["descripcion"].ToString());
        Assert.Contains("informacion almacenada...", Mensajes());
    }

    [Fact]
    public void ImagenSinDescripcionNoSeAnexa()
    {
        var s = Abre();
        Programa.Llama(s, "Ib" + (Casilla(12) + 1) + "_Click");
        ClickHora(s, "3:00 pm");
        C<TextBox>(s, "descripcion").Text = "";
        Boton(s, "button2");
        Assert.Equal("Describe para que es el archivo a enviar!", UltimoMensaje());
    }

    [Fact]
    public void RevisionDeCadaDosMinutos()
    {
        string abre = Nuevo("A"), cierra = Nuevo("C");
        var s = Abre();
        // Older AS and CS rows from other tests are marked as seen first, so the tick only asks
        // about this test's row and the single queued answer is enough.
        Sql("update gestion_seguimiento set modo='YAS' where modo='AS' or modo='CS'");
        Sql("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,nombre,key_info,modo) values ('operaciones@demo.example','" + DateTime.Now.ToString("MM/dd/yyyy") + "','soporte','admin@demo.example','OPERACIONES','" + abre + "','AS')");
        // The answer is queued before the tick because the review asks for it with an InputBox
        // while it runs.
        Programa.Respuestas.Enqueue("de acuerdo");
        Programa.Llama(s, "timer1_Tick");
        Assert.Equal("YAS", Sql("select modo from gestion_seguimiento where key_info='" + abre + "'").Rows[0][0].ToString());
        Assert.False(Sql("select horastart from gestion_seguimiento where key_info='" + abre + "'").Rows[0][0] is DBNull);
        Assert.True(C<Timer>(s, "timer1").Enabled);
        Assert.Equal(120000, C<Timer>(s, "timer1").Interval);
        // cierre de soporte: guarda el tiempo transcurrido que muestra el reloj (timer2)
        Sql("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,nombre,key_info,modo) values ('operaciones@demo.example','" + DateTime.Now.ToString("MM/dd/yyyy") + "','cierre','admin@demo.example','OPERACIONES','" + cierra + "','CS')");
        // Advancing the clock first gives the close a non-empty elapsed time to store.
        Programa.Llama(s, "timer2_Tick");
        Programa.Respuestas.Enqueue("cerrado");
        Programa.Llama(s, "timer1_Tick");
        var t = Sql("select modo,tiempofin from gestion_seguimiento where key_info='" + cierra + "'");
        Assert.Equal("YCS", t.Rows[0]["modo"].ToString());
        // Eight characters, the length of an hh:mm:ss reading.
        Assert.Equal(8, t.Rows[0]["tiempofin"].ToString().Length);
        // respuestas pendientes a tickets que el usuario envio
        Sql("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,key_info,modo) values ('admin@demo.example','" + DateTime.Now.ToString("MM/dd/yyyy") + "','hola','operaciones@demo.example','" + Nuevo("P") + "','P')");
        Programa.Llama(s, "timer1_Tick");
        Assert.Contains("Recibiste respuesta de un ticket:", Mensajes());
    }
}
