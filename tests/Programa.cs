// Arranque común de las pruebas: los sustitutos de SQL Server, FTP y SMTP en 127.0.0.1 con datos nuevos, el programa
// (Form1) con su login, y el cierre de los MessageBox y cuadros modales que el programa muestra.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using test2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared startup for every test class. Parallel runs are off for the assembly, so the one set of
/// servers, the Mensajes list and the Respuestas queue serve one test at a time.
/// </summary>
public static class Programa
{
    public static string Datos;          // carpeta de esta corrida: sql/, ftp/, correo/
    public static string Raiz;           // raíz del repositorio
    static readonly List<Process> procesos = new List<Process>();
    static bool iniciado;
    static Exception fallo;

    /// <summary>Textos de los MessageBox que el programa mostró (en orden).</summary>
    public static readonly List<string> Mensajes = new List<string>();
    /// <summary>Respuestas para los próximos cuadros modales: DialogResult para un MessageBox, texto para un InputBox.</summary>
    public static readonly ConcurrentQueue<object> Respuestas = new ConcurrentQueue<object>();

    /// <summary>
    /// The first call starts everything. A failure is stored and rethrown on every later call, so
    /// each test reports the same cause and a half-started setup is never retried. There is no
    /// lock, because tests run one at a time.
    /// </summary>
    public static void Iniciar()
    {
        if (fallo != null) throw fallo;
        if (iniciado) return;
        // Set before starting, so a start that throws is never run twice.
        iniciado = true;
        try { Arrancar(); } catch (Exception e) { fallo = e; throw; }
    }

    static void Arrancar()
    {
        // The repository root comes from an AssemblyMetadata attribute with key "Raiz". First
        // throws if the build did not add it.
        Raiz = typeof(Programa).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "Raiz").Value;
        // The process id in the folder name keeps two runs on this machine from sharing data.
        Datos = Path.Combine(Path.GetTempPath(), "test2-pruebas-" + Process.GetCurrentProcess().Id);
        if (Directory.Exists(Datos)) Directory.Delete(Datos, true);   // la de una corrida anterior con el mismo número de proceso
        Directory.CreateDirectory(Datos);
        // los servidores de una corrida anterior terminan un segundo después que ella
        for (int i = 0; i < 40 && new[] { 1433, 8733, 9000, 21, 25, 80 }.Any(Escucha); i++) Thread.Sleep(500);
        // Only these two ports are fatal. FTP, web and SMTP servers that are already listening are
        // reused below.
        if (Escucha(1433) || Escucha(8733)) throw new Exception("Los puertos 1433 u 8733 ya están ocupados: detenga ./start u otra corrida de pruebas");
        // Arguments are the port, this run's data folder and the schema script the database is
        // created from.
        Arranca("/usr/bin/mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlserver", "SqlServer.exe"),
            "1433", Path.Combine(Datos, "sql"), Path.Combine(Raiz, "src", "schema.sql"));
        // el CSD de prueba y las hojas de la cadena original donde el programa las busca: junto al ejecutable del anfitrión de pruebas
        foreach (var dir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory, "SAT*"))
            foreach (var archivo in Directory.GetFiles(dir))
            {
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, Path.GetFileName(dir)));
                File.Copy(archivo, Path.Combine(Application.StartupPath, Path.GetFileName(dir), Path.GetFileName(archivo)), true);
            }
        // las imágenes en blanco de la empresa sembrada (logotipos, pie de página) donde el programa las lee, con la lista que
        // usa la compilación (ImagenDemo de src/test2.csproj: el archivo y lo que el código agrega a StartupPath)
        foreach (var img in System.Xml.Linq.XDocument.Load(Path.Combine(Raiz, "src", "test2.csproj")).Descendants("ImagenDemo"))
        {
            // Ruta is appended as it stands, so it must begin with a separator. The folder is cut
            // at the last '/', so Ruta must use forward slashes.
            string destino = Application.StartupPath + (string)img.Attribute("Ruta");
            Directory.CreateDirectory(destino.Substring(0, destino.LastIndexOf('/')));
            // Include is a project path with backslashes; they are turned into '/' for the Unix
            // file system.
            File.Copy(Path.Combine(Raiz, "src", ((string)img.Attribute("Include")).Replace('\\', '/')), destino, true);
        }
        // Waits for the script to exit, so its files exist before the program is started.
        Process.Start("/bin/bash", "\"" + Path.Combine(Raiz, "stubs", "Pac", "csd.sh") + "\" \"" + Application.StartupPath + "\" DEMO").WaitForExit();
        Arranca("/usr/bin/mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pac", "Pac.exe"), "8733", Path.Combine(Datos, "pac"), "9000", "EDE010101AB1");
        // Started only when nothing listens yet; otherwise the server already on the port is used.
        if (!Escucha(21)) Arranca("/usr/bin/python3", Path.Combine(Raiz, "stubs", "Ftp", "ftp.py"), Path.Combine(Datos, "ftp"), "21");
        if (!Escucha(80)) Arranca("/usr/bin/python3", Path.Combine(Raiz, "stubs", "Web", "web.py"), Path.Combine(Datos, "ftp"), "80");
        if (!Escucha(25)) Arranca("/usr/bin/python3", Path.Combine(Raiz, "stubs", "Correo", "smtp.py"), Path.Combine(Datos, "correo"), "25", "587");
        // En el anfitrión de pruebas, Mono cambia la configuración por la del ejecutable del anfitrión al crear el primer
        // cliente SOAP: se crea uno aquí y se vuelven a poner las claves del App.config del programa.
        var claves = System.Configuration.ConfigurationManager.AppSettings.AllKeys.ToDictionary(k => k, k => System.Configuration.ConfigurationManager.AppSettings[k]);
        // Created only for the configuration switch described above, then dropped.
        new ClienteSoap();
        var ajustes = System.Configuration.ConfigurationManager.AppSettings;
        // AppSettings is read-only once loaded. Clearing the non-public IsReadOnly flag lets the
        // saved keys be written back.
        typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ajustes, false);
        foreach (var c in claves) ajustes[c.Key] = c.Value;
        // el cuadro de archivos de Mono abre la carpeta que guardó al cerrarse en ~/.mono/mwf_config, de otra corrida u otro programa
        // (si ya no existe, avisa con un MessageBox): aquí abre la carpeta de esta corrida
        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Public | BindingFlags.Static)
            .Invoke(null, new object[] { "FileDialog", "LastFolder", Datos });
        // A background thread, so it never keeps the test process alive.
        var vigia = new Thread(CierraModales) { IsBackground = true };
        vigia.Start();
    }

    /// <summary>
    /// Any failure to connect (refused, unreachable) counts as not listening.
    /// </summary>
    static bool Escucha(int puerto)
    {
        try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", puerto); return true; } }
        catch { return false; }
    }

    static void Arranca(string programa, params string[] args)
    {
        // cada servidor termina cuando termina el proceso de las pruebas
        var guion = Path.Combine(Datos, "arranca" + procesos.Count + ".sh");
        // The script runs the server in the background, kills it when the script exits, and checks
        // every second that both the test process and the server are still alive. A server
        // therefore stops about a second after the tests end.
        File.WriteAllText(guion, "\"" + programa + "\" " + string.Join(" ", args.Select(x => "\"" + x + "\"")) + " & h=$!\n" +
            "trap 'kill $h 2>/dev/null' EXIT\nwhile kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null && kill -0 $h 2>/dev/null; do sleep 1; done\n");
        var p = Process.Start(new ProcessStartInfo("/bin/bash", "\"" + guion + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        // procesos.Count also numbers the script file, so each server gets its own script.
        procesos.Add(p);
        var listo = new ManualResetEventSlim();
        var salida = new List<string>();
        // The server is ready when it prints a line containing "listo". A null Data marks the end
        // of the stream.
        p.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (salida) salida.Add(e.Data); if (e.Data.Contains("listo")) listo.Set(); };
        p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (salida) salida.Add(e.Data); };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        // Gives up after 60 s and includes everything the server printed.
        if (!listo.Wait(60000)) throw new Exception(programa + " " + args[0] + " no arrancó: " + string.Join("\n", salida));
    }

    // Un MessageBox recibe la próxima respuesta DialogResult (OK si no hay); un cuadro con TextBox recibe el próximo texto.
    static void CierraModales()
    {
        while (true)
        {
            // Polls every 150 ms.
            Thread.Sleep(150);
            Form[] abiertas;
            // OpenForms can change while this thread copies it; a failed copy is retried on the
            // next round.
            try { abiertas = Application.OpenForms.Cast<Form>().ToArray(); } catch { continue; }
            foreach (var f in abiertas)
            {
                // The "respondido" Tag marks a form whose answer is already queued on its own
                // thread, so it is not answered twice before BeginInvoke runs.
                if (!f.Modal || !f.IsHandleCreated || f.Tag as string == "respondido") continue;
                f.Tag = "respondido";
                try
                {
                    // The form is changed on its own thread; this thread does not wait for it.
                    f.BeginInvoke((Action)(() =>
                    {
                        object r;
                        // Compared by type name, because the Mono message box class is not public.
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            lock (Mensajes) Mensajes.Add(TextoDe(f));
                            // The head of the queue is taken only if it is a DialogResult. A
                            // string at the head is kept for the next input box, and this box gets
                            // OK.
                            f.DialogResult = Respuestas.TryPeek(out r) && r is DialogResult && Respuestas.TryDequeue(out r) ? (DialogResult)r : DialogResult.OK;
                        }
                        else if (Respuestas.TryPeek(out r) && r is string && Respuestas.TryDequeue(out r))
                        {
                            // Only the first TextBox in depth-first order receives the text.
                            var caja = Todos(f).OfType<TextBox>().FirstOrDefault();
                            if (caja != null) caja.Text = (string)r;
                            f.DialogResult = DialogResult.OK;
                        }
                        else if ((DateTime.Now - Visto(f)).TotalSeconds > 20) f.DialogResult = DialogResult.Cancel;   // nadie lo contesta
                        else f.Tag = null;
                    }));
                }
                catch { f.Tag = null; }
            }
        }
    }

    static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Form, object> vistos = new System.Runtime.CompilerServices.ConditionalWeakTable<Form, object>();
    /// <summary>
    /// The first call for a form records the current time; later calls return it. Because Tag is
    /// cleared, a dialog with no answer is checked each round and cancelled once 20 s have passed
    /// since it was first seen.
    /// </summary>
    static DateTime Visto(Form f) => (DateTime)vistos.GetValue(f, x => DateTime.Now);

    static string TextoDe(Form f)
    {
        // Mono keeps the message text in the private field msgbox_text. Without that field, the
        // caption is returned.
        var campo = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return (campo?.GetValue(f) as string) ?? f.Text;
    }

    /// <summary>
    /// Depth-first, each control before its children.
    /// </summary>
    public static IEnumerable<Control> Todos(Control c)
    {
        foreach (Control h in c.Controls)
        {
            yield return h;
            foreach (var n in Todos(h)) yield return n;
        }
    }

    /// <summary>Un campo privado del formulario (control, tabla...) por su nombre.</summary>
    public static T Campo<T>(object forma, string nombre)
    {
        // Walks the base types, because GetField does not return private fields declared in a base
        // class.
        for (var t = forma.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (f != null) return (T)f.GetValue(forma);
        }
        throw new MissingFieldException(forma.GetType().Name, nombre);
    }

    /// <summary>Llama un método privado del formulario (un manejador, p. ej. "button3_Click") con (sender, EventArgs.Empty).</summary>
    public static object Llama(object forma, string metodo, params object[] args)
    {
        var m = forma.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        // With no arguments and a two-parameter method, the form and EventArgs.Empty are passed as
        // sender and args. An unknown name gives a null method and a NullReferenceException here.
        if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { forma, EventArgs.Empty };
        // Unwraps the reflection wrapper, so a test sees the handler's own exception.
        try { return m.Invoke(m.IsStatic ? null : forma, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>Arranca el programa como el usuario: Form1, login con nick y contraseña, botón Entrar.</summary>
    public static Form1 Entrar(string nick = "admin", string pwd = "admin")
    {
        Iniciar();
        var f = new Form1();
        f.Show();
        // Lets the form finish loading before its fields are filled.
        Application.DoEvents();
        Campo<TextBox>(f, "textBox1").Text = nick;
        Campo<TextBox>(f, "textBox2").Text = pwd;
        Campo<Button>(f, "button2").PerformClick();
        // Processes what the login click posted before the form is returned.
        Application.DoEvents();
        return f;
    }

    /// <summary>Responde los "veces" cuadros de abrir o guardar seguidos que abra la forma con la ruta dada (la escribe y oprime Abrir).</summary>
    public static void EligeArchivo(string ruta, int veces = 1)
    {
        // A WinForms timer ticks on the UI thread even while the modal file dialog runs its own
        // message loop. So this must be called before the code that opens the dialog.
        var t = new System.Windows.Forms.Timer { Interval = 200 };
        Form ultimo = null;
        t.Tick += (s, e) =>
        {
            // ultimo skips the dialog already answered, which can stay in OpenForms while it
            // closes.
            var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm" && x.Visible && x != ultimo);
            if (dlg == null) return;
            var fd = dlg.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Select(x => x.GetValue(dlg)).OfType<FileDialog>().First();
            var campo = BindingFlags.NonPublic | BindingFlags.Instance;
            // Mono hace en otro hilo las miniaturas de las imágenes de la carpeta y, con su cerrojo tomado, espera a esta ventana
            // (Control.Invoke); Abrir toma ese cerrojo (FileDialog.CleanupOnClose) y, si aquel lo tiene, los dos se esperan para
            // siempre (también con un clic del usuario). Se oprime Abrir sólo con el cerrojo libre, tomado mientras tanto.
            var vista = typeof(FileDialog).GetField("mwfFileView", campo).GetValue(fd);
            var miniaturas = vista.GetType().GetField("thumbCreator", campo).GetValue(vista);
            // With no thumbnail creator a new object is locked, so the click goes ahead.
            var cerrojo = miniaturas?.GetType().GetField("lockobject", campo).GetValue(miniaturas) ?? new object();
            // Lock busy: skip this tick and retry in 200 ms.
            if (!Monitor.TryEnter(cerrojo)) return;
            try
            {
                ultimo = dlg;
                // veces must start at 1 or more; otherwise it never reaches zero and the timer
                // never stops. The last dialog is still answered in this tick.
                if (--veces == 0) { t.Stop(); t.Dispose(); }
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", campo).GetValue(fd)).Text = ruta;
                ((Button)typeof(FileDialog).GetField("openSaveButton", campo).GetValue(fd)).PerformClick();
            }
            finally { Monitor.Exit(cerrojo); }
        };
        t.Start();
    }

    /// <summary>Elige una opción del menú principal por el nombre de su ToolStripMenuItem.</summary>
    public static void Menu(Form1 f, string item)
    {
        Campo<ToolStripMenuItem>(f, item).PerformClick();
        Application.DoEvents();
    }

    /// <summary>Oprime un botón como el usuario: antes abre las pestañas donde está (un botón que no se ve no responde).</summary>
    public static void Oprime(Button b)
    {
        // Selects every enclosing TabPage, from the innermost outward.
        for (Control c = b.Parent; c != null; c = c.Parent)
            if (c is TabPage p) ((TabControl)p.Parent).SelectedTab = p;
        Application.DoEvents();
        b.PerformClick();
        Application.DoEvents();
    }

    /// <summary>Escoge en la lista del combo el renglón con ese texto, como el usuario.</summary>
    public static void Elige(ComboBox combo, string texto)
    {
        // FindStringExact matches the whole item text and ignores case.
        int i = combo.FindStringExact(texto);
        Xunit.Assert.True(i >= 0, texto + " no esta en la lista de " + combo.Name);
        combo.SelectedIndex = i;
    }

    /// <summary>Los textos que dibuja la primera página de un PDF.</summary>
    public static string TextoPdf(string pdf) => System.Text.Encoding.GetEncoding(1252).GetString(new iTextSharp.text.pdf.PdfReader(pdf).GetPageContent(1));

    /// <summary>Los Impuestos de un CFDI, que siguen a sus Conceptos: "total trasladado|Base|Impuesto|TipoFactor|TasaOCuota|Importe" de cada Traslado.</summary>
    public static string Traslados(string archivo)
    {
        var xml = new System.Xml.XmlDocument();
        xml.LoadXml(File.ReadAllText(archivo));   // Load lo tomaría como URI: \ pasa a /
        // Only direct children of the root are searched. SingleOrDefault throws if there are two.
        var imp = xml.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>().SingleOrDefault(n => n.LocalName == "Impuestos");
        Assert.True(imp != null && imp.PreviousSibling.LocalName == "Conceptos", xml.OuterXml);
        // Matches the qualified name, so the prefix must be "cfdi". A missing attribute gives "".
        // For example, total "16.00" and one Traslado with Base "100.00", Impuesto "I", TipoFactor
        // "F", TasaOCuota "0.16" and Importe "16.00" give "16.00|100.00|I|F|0.16|16.00".
        return imp.GetAttribute("TotalImpuestosTrasladados") + string.Concat(imp.GetElementsByTagName("cfdi:Traslado").Cast<System.Xml.XmlElement>()
            .Select(t => "|" + string.Join("|", new[] { "Base", "Impuesto", "TipoFactor", "TasaOCuota", "Importe" }.Select(t.GetAttribute))));
    }

    /// <summary>El formulario abierto de tipo T (el que abrió el menú).</summary>
    public static T Abierto<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

    /// <summary>Una consulta a una base del sustituto de SQL Server (la de la empresa si no se dice otra).</summary>
    public static System.Data.DataTable Sql(string sql, string baseDatos = "demo")
    {
        Iniciar();
        // Each call has its own connection. Fill also runs statements that return no rows, such as
        // inserts, and gives back an empty table.
        using (var cn = new System.Data.SqlClient.SqlConnection("Server=127.0.0.1;Database=" + baseDatos + ";User ID=sa;Password=sa;"))
        using (var da = new System.Data.SqlClient.SqlDataAdapter(sql, cn))
        {
            var t = new System.Data.DataTable();
            da.Fill(t);
            return t;
        }
    }
}

/// <summary>
/// Only constructed once, in Arrancar.
/// </summary>
[System.Web.Services.WebServiceBinding(Name = "Arranque")]
class ClienteSoap : System.Web.Services.Protocols.SoapHttpClientProtocol { }
