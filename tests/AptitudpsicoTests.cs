// Pruebas de aptitudpsico: aptitud psicofísica de los choferes (apto_psico), vencimientos y el certificado médico.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// UI-driven xUnit tests for the psychophysical aptitude form: each opens it from the main menu for
/// a new employee, records an apto_psico row, then checks the database, the expirations grid or an
/// upload/download round trip.
/// </summary>
public class AptitudpsicoTests
{
    // El servidor web del sitio (stubs/Web) sobre la carpeta del servidor FTP, si no está ya en 127.0.0.1:80.
    static void Web()
    {
        // A successful connection means a server already listens on port 80, so nothing is
        // started; a SocketException means the port is free.
        try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", 80); return; } } catch (SocketException) { }
        // Output is redirected so the next line can block on the stub's first line.
        var p = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + Path.Combine(Programa.Raiz, "stubs", "Web", "web.py") + "\" \"" +
            Path.Combine(Programa.Datos, "ftp") + "\" 80") { UseShellExecute = false, RedirectStandardOutput = true });
        // Waiting here keeps tests from requesting files before the server is listening.
        p.StandardOutput.ReadLine(); // "listo"
        // Stops the server when the test process ends, ignoring errors if it already exited.
        AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { p.Kill(); } catch { } };
    }

    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } }

    /// <summary>
    /// Logs in, opens the form from its menu item and selects the employee, so any saved aptitude
    /// for that rfc is loaded before the caller acts.
    /// </summary>
    static aptitudpsico Abre(string rfc)
    {
        MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1");
        var f = Programa.Entrar();
        Programa.Menu(f, "aptitudPsicofisicaToolStripMenuItem");
        var a = Programa.Abierto<aptitudpsico>();
        Programa.Campo<ComboBox>(a, "cboname").SelectedValue = rfc;
        // Setting SelectedValue in code does not raise Leave, so the handler is invoked by name.
        Programa.Llama(a, "cboname_Leave");
        return a;
    }

    /// <summary>
    /// DoEvents lets queued UI messages finish before the caller asserts.
    /// </summary>
    static void Clic(Form forma, string item) { Programa.Campo<ToolStripMenuItem>(forma, item).PerformClick(); Application.DoEvents(); }

    static void Graba(aptitudpsico a, string expediente, DateTime fin)
    {
        Clic(a, "toolStripMenuItem8");      // Alta Docs
        Programa.Campo<TextBox>(a, "nolic").Text = expediente;
        // Exam is five days before the start, and the start is two years before the end; for an
        // end of 2027-06-30 this gives a start of 2025-06-30 and an exam on 2025-06-25.
        Programa.Campo<DateTimePicker>(a, "dateexamen").Value = fin.AddYears(-2).AddDays(-5);
        Programa.Campo<DateTimePicker>(a, "dateinicia").Value = fin.AddYears(-2);
        Programa.Campo<DateTimePicker>(a, "datehasta").Value = fin;
        Clic(a, "toolStripMenuItem9");      // Grabar
    }

    [Fact]
    public void GrabaLaAptitudDelEmpleado()
    {
        string rfc = LicenciasTests.Empleado("MARIO DIAZ");
        var a = Abre(rfc);
        Graba(a, "EXP-100", new DateTime(2027, 6, 30));
        var t = Programa.Sql("select * from apto_psico where rfc='" + rfc + "'");
        // Single() fails on zero or several rows, so exactly one record must exist for the
        // employee.
        Assert.Equal("EXP-100", t.Rows.Cast<System.Data.DataRow>().Single()["aptono"]);
        Assert.Equal(new DateTime(2027, 6, 30), Convert.ToDateTime(t.Rows[0]["datefin"]));
        Assert.Equal("admin", t.Rows[0]["nick"]);
        a.Close();

        // el empleado que ya tiene su aptitud: al elegirlo otra vez la forma muestra sus fechas
        a = Abre(rfc);
        // Only the date part is compared, since the picker value may carry a time of day.
        Assert.Equal(new DateTime(2027, 6, 30), Programa.Campo<DateTimePicker>(a, "datehasta").Value.Date);
        a.Close();
    }

    [Fact]
    public void VencimientosListaLosQueVencenEn30DiasUnaVez()
    {
        string pronto = LicenciasTests.Empleado("ANA SOTO"), lejos = LicenciasTests.Empleado("RAUL VEGA");
        var a = Abre(pronto);
        // Ten days ahead falls inside the 30-day window; the other employee's 90 days do not.
        Graba(a, "EXP-200", DateTime.Today.AddDays(10));
        a.Close();
        a = Abre(lejos);
        Graba(a, "EXP-201", DateTime.Today.AddDays(90));
        Clic(a, "vencimientosToolStripMenuItem");
        Clic(a, "vencimientosToolStripMenuItem");   // otra vez: la lista no se repite
        var g = Programa.Campo<DataGridView>(a, "gridlic");
        var rfcs = g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["rfc"].Value.ToString()).ToList();
        // Exactly one match proves the second click did not append duplicate rows.
        Assert.Equal(1, rfcs.Count(r => r == pronto));
        Assert.DoesNotContain(lejos, rfcs);
        // "Descarga" sobre un renglón de vencimientos (no es un documento): no hace nada
        int fila = rfcs.IndexOf(pronto);
        g.CurrentCell = g.Rows[fila].Cells["rfc"];
        // The handler gets the Seleccionar column index as if that cell were clicked; the form
        // staying enabled is how the test tells the click was ignored.
        Programa.Llama(a, "gridlic_CellClick", g, new DataGridViewCellEventArgs(g.Columns["Seleccionar"].Index, fila));
        Assert.True(a.Enabled);
        a.Close();
    }

    [Fact]
    public void SubeYDescargaIgualElCertificado()
    {
        string rfc = LicenciasTests.Empleado("JOSE MORA");
        // Prepares the FTP folders the upload writes into.
        LicenciasTests.CarpetasFtp("/evsarel.example/wwwroot/lema/DRIVERS");
        Web();
        var a = Abre(rfc);
        Graba(a, "EXP-300", new DateTime(2028, 1, 31));   // habilita "Upload Documentos"
        string origen = LicenciasTests.ArchivoBinario("certificado medico.pdf");
        // Queues the file the upload button's file dialog will return.
        Programa.EligeArchivo(origen);
        Programa.Campo<Button>(a, "button4").PerformClick();
        Application.DoEvents();
        var t = Programa.Sql("select * from archivos where vinnumber='" + rfc + "' and tipo_doc='medico'");
        Assert.Equal("certificado medico.pdf", t.Rows.Cast<System.Data.DataRow>().Single()["name_file"]);

        // "Descarga": por HTTP desde www.evsarel.example a c:\EvsaRel\<rfc>\medico\<archivo>
        LicenciasTests.ClicArchivo(a, "Seleccionar", "certificado medico.pdf");
        // A byte-for-byte match shows the file survived upload and HTTP download unchanged.
        Assert.Equal(File.ReadAllBytes(origen), File.ReadAllBytes("c:\\EvsaRel\\" + rfc + "\\medico\\certificado medico.pdf"));
        a.Close();
    }
}
