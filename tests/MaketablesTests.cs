// Pruebas de maketables ("Verificar Tablas"): crea o actualiza las tablas de la base de la empresa.
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Runs the "Verificar Tablas" command of the maketables form from Form1's menu, then reads
/// INFORMATION_SCHEMA to check what it created or changed. Verifica is the shared entry point, and
/// other test classes call it first so that their tables exist. It opens the form and queues the
/// answers that the command's prompts take from Programa.Respuestas. It also clears
/// Programa.Mensajes, so only the messages of this run remain, and then clicks the menu item. The
/// facts check the company tables, a payroll column type that changes only when the payroll answer
/// is "S", and that a wrong password leaves the tables alone.
/// </summary>
public class MaketablesTests
{
    /// <summary>
    /// Dequeues until the queue is empty, so an answer left by an earlier call is never read by a
    /// later prompt.
    /// </summary>
    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } }

    /// <summary>
    /// True when INFORMATION_SCHEMA lists a table of that name; there is no schema filter, so a
    /// match in any schema counts.
    /// </summary>
    static bool Existe(string tabla) =>
        Programa.Sql("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='" + tabla + "'").Rows.Count > 0;

    /// <summary>
    /// Names are lowered so that checks such as Contains("email") do not depend on the case the
    /// table was created with.
    /// </summary>
    static string[] Columnas(string tabla) =>
        Programa.Sql("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + tabla + "'")
            .Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString().ToLower()).ToArray();

    // Corre "Verificar Tablas" desde el menú de Form1 con las respuestas dadas a sus cuadros de texto.
    internal static maketables Verifica(params string[] respuestas)
    {
        var f = Programa.Entrar();
        Programa.Menu(f, "checkTableToolStripMenuItem");
        var m = Programa.Abierto<maketables>();
        // The queue is emptied before enqueueing, so the prompts read exactly these answers in the
        // given order.
        Vacia();
        foreach (var r in respuestas) Programa.Respuestas.Enqueue(r);
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        Programa.Campo<ToolStripMenuItem>(m, "verificarTablasToolStripMenuItem").PerformClick();
        Application.DoEvents();
        // Answers that were not read are drained again after the click. With the password "otro",
        // the run stops early and would otherwise leave answers queued.
        Vacia();
        return m;
    }

    [Fact]
    public void VerificarTablasCreaLasTablasDeLaEmpresa()
    {
        // contraseña, "S/N" de nómina, y los números iniciales de los contadores que se crean
        var m = Verifica("checking", "N", "1", "1", "1", "1", "1");
        string[] mensajes;
        lock (Programa.Mensajes) mensajes = Programa.Mensajes.ToArray();
        Assert.DoesNotContain(mensajes, t => t.StartsWith("error"));
        Assert.Contains("terminado...", mensajes);
        foreach (var t in new[] { "driverlicense", "archivos", "objetivos", "avances", "diot", "imagen_articul", "clientes_admin",
                                  "proveedores", "contador_proveedores", "contador_oc", "complementos", "cartaporte" })
            Assert.True(Existe(t), t);
        Assert.Contains("email", Columnas("driverlicense"));
        m.Close();
    }

    static string Tipo(string tabla, string columna) =>
        Programa.Sql("SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + tabla + "' AND COLUMN_NAME='" + columna + "'").Rows[0][0].ToString();

    [Fact]
    public void SoloConSCambiaLasTablasDeNomina()
    {
        // Sets excep1num to int first, so the later decimal type can only come from the run
        // answered "S".
        Programa.Sql("ALTER TABLE nom_empleados_calc alter column excep1num int");
        Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
        Assert.Equal("int", Tipo("nom_empleados_calc", "excep1num"));
        Verifica("checking", "S", "1", "1", "1", "1", "1").Close();
        Assert.Equal("decimal", Tipo("nom_empleados_calc", "excep1num"));
    }

    [Fact]
    public void ConOtroPasswordNoTocaLasTablas()
    {
        if (Existe("objetivos")) Programa.Sql("DROP TABLE objetivos");
        Verifica("otro").Close();
        string[] mensajes;
        lock (Programa.Mensajes) mensajes = Programa.Mensajes.ToArray();
        Assert.Contains("Cuidado el password no es correcto", mensajes);
        Assert.False(Existe("objetivos"));
    }
}
