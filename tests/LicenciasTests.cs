// Pruebas de Licencias: licencias de manejo de los choferes (driverlicense) y su documento en el servidor FTP.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using test2;
using Xunit;

public class LicenciasTests
{
    // Un empleado nuevo en nom_empleados de la empresa sembrada; devuelve su RFC.
    internal static string Empleado(string nombre)
    {
        string rfc = ("T" + Guid.NewGuid().ToString("N")).Substring(0, 13).ToUpper();
        Programa.Sql("insert into nom_empleados (rfc, nombre, usuario) values ('" + rfc + "', '" + nombre + "', 'DEMO')");
        return rfc;
    }

    // Las carpetas base del sitio en el servidor FTP (existían en el servidor original; MKD no crea las intermedias).
    internal static void CarpetasFtp(string ruta)
    {
        string actual = "ftp://127.0.0.1";
        foreach (var parte in ruta.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
        {
            actual += "/" + parte;
            try
            {
                var r = (FtpWebRequest)WebRequest.Create(actual);
                r.Method = WebRequestMethods.Ftp.MakeDirectory;
                r.Credentials = new NetworkCredential("ftpuser", "ftp");
                r.GetResponse().Close();
            }
            catch (WebException) { }
        }
    }

    internal static byte[] BajaFtp(string url)
    {
        var r = (FtpWebRequest)WebRequest.Create(url);
        r.Method = WebRequestMethods.Ftp.DownloadFile;
        r.Credentials = new NetworkCredential("ftpuser", "ftp");
        using (var resp = r.GetResponse())
        using (var s = resp.GetResponseStream())
        using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
    }

    // Un archivo con todos los valores de byte (lo que un StreamReader/StreamWriter de texto echaría a perder).
    internal static string ArchivoBinario(string nombre)
    {
        string ruta = Path.Combine(Path.GetTempPath(), "m21-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ruta);
        ruta = Path.Combine(ruta, nombre);
        File.WriteAllBytes(ruta, Enumerable.Range(0, 4096).Select(i => (byte)(i * 7 % 256)).ToArray());
        return ruta;
    }

    // Hace clic en la celda de la columna dada del renglón cuyo name_file es el nombre dado.
    internal static void ClicArchivo(Form forma, string columna, string nombre)
    {
        var g = Programa.Campo<DataGridView>(forma, "gridlic");
        var fila = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["name_file"].Value?.ToString() == nombre);
        g.CurrentCell = fila.Cells["name_file"];
        Programa.Llama(forma, "gridlic_CellClick", g, new DataGridViewCellEventArgs(g.Columns[columna].Index, fila.Index));
        Application.DoEvents();
    }

    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } }

    // Abre Licencias desde el menú de Form1 (después de "Verificar Tablas", que crea driverlicense y archivos) y elige al empleado.
    static Licencias Abre(string rfc)
    {
        MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1");
        var f = Programa.Entrar();
        Programa.Menu(f, "licenciasToolStripMenuItem");
        var l = Programa.Abierto<Licencias>();
        Programa.Campo<ComboBox>(l, "cboname").SelectedValue = rfc;
        Programa.Llama(l, "cboname_Leave");
        return l;
    }

    static void Captura(Licencias l, string licencia, string categoria)
    {
        Programa.Campo<TextBox>(l, "nolic").Text = licencia;
        Programa.Campo<TextBox>(l, "categoria").Text = categoria;
        Programa.Campo<DateTimePicker>(l, "dateexp").Value = new DateTime(2024, 3, 15);
        Programa.Campo<DateTimePicker>(l, "datevence").Value = new DateTime(2027, 3, 15);
        Programa.Campo<TextBox>(l, "rango").Text = "20";
        Programa.Campo<TextBox>(l, "telefono").Text = "8112345678";
        Programa.Campo<TextBox>(l, "email").Text = "chofer@demo.example";
    }

    static void Clic(Form forma, string item) { Programa.Campo<ToolStripMenuItem>(forma, item).PerformClick(); Application.DoEvents(); }

    [Fact]
    public void AltaYModificaLaLicencia()
    {
        string rfc = Empleado("JUAN LOPEZ");
        var l = Abre(rfc);
        Clic(l, "toolStripMenuItem8");          // Alta Docs
        Captura(l, "LIC-001", "E");
        Clic(l, "toolStripMenuItem9");          // Grabar
        var t = Programa.Sql("select * from driverlicense where rfc='" + rfc + "'");
        Assert.Equal(1, t.Rows.Count);
        Assert.Equal("LIC-001", t.Rows[0]["license"]);
        Assert.Equal(new DateTime(2027, 3, 15), Convert.ToDateTime(t.Rows[0]["fechavence"]));
        Assert.Equal("8112345678", t.Rows[0]["telefono"]);
        Assert.Equal("chofer@demo.example", t.Rows[0]["email"]);

        Clic(l, "modificaToolStripMenuItem");
        Programa.Campo<TextBox>(l, "categoria").Text = "C";
        Clic(l, "toolStripMenuItem9");
        t = Programa.Sql("select * from driverlicense where rfc='" + rfc + "'");
        Assert.Equal(1, t.Rows.Count);
        Assert.Equal("C", t.Rows[0]["categoria"]);
        l.Close();

        // el empleado que ya tiene licencia: al elegirlo otra vez la forma muestra sus fechas
        l = Abre(rfc);
        Assert.Equal(new DateTime(2027, 3, 15), Programa.Campo<DateTimePicker>(l, "datevence").Value.Date);
        Assert.Equal(new DateTime(2024, 3, 15), Programa.Campo<DateTimePicker>(l, "dateexp").Value.Date);
        l.Close();
    }

    [Fact]
    public void ElMismoEmpleadoNoSeDaDeAltaDosVeces()
    {
        string rfc = Empleado("PEDRO RUIZ");
        var l = Abre(rfc);
        Clic(l, "toolStripMenuItem8");
        Captura(l, "LIC-002", "E");
        Clic(l, "toolStripMenuItem9");
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        Clic(l, "toolStripMenuItem8");
        Captura(l, "LIC-003", "E");
        Clic(l, "toolStripMenuItem9");
        lock (Programa.Mensajes) Assert.Contains("El empleado ya existe!!", Programa.Mensajes);
        Assert.Equal("LIC-002", Programa.Sql("select license from driverlicense where rfc='" + rfc + "'").Rows.Cast<System.Data.DataRow>().Single()[0]);
        l.Close();
    }

    [Fact]
    public void SubeDescargaIgualYBorraElDocumento()
    {
        string rfc = Empleado("LUIS PEREZ");
        CarpetasFtp("/portal.example/wwwroot/lema/DRIVERS");
        var l = Abre(rfc);
        Clic(l, "toolStripMenuItem8");
        Captura(l, "LIC-004", "E");
        Clic(l, "toolStripMenuItem9");           // habilita "Upload Documentos"
        string origen = ArchivoBinario("licencia scan.pdf");
        Programa.EligeArchivo(origen);
        Programa.Campo<Button>(l, "button4").PerformClick();
        Application.DoEvents();

        var a = Programa.Sql("select * from archivos where vinnumber='" + rfc + "' and tipo_doc='licencias'");
        Assert.Equal("licencia scan.pdf", a.Rows.Cast<System.Data.DataRow>().Single()["name_file"]);
        string url = "ftp://127.0.0.1/portal.example/wwwroot/lema/DRIVERS/" + rfc + "/licencias/licencia%20scan.pdf";
        Assert.Equal(File.ReadAllBytes(origen), BajaFtp(url));

        // "Descarga": a c:\EvsaRel\<rfc>\licencias\ (en Linux, una carpeta con ese nombre en la carpeta de trabajo)
        ClicArchivo(l, "Seleccionar", "licencia scan.pdf");
        string bajado = "c:\\EvsaRel\\" + rfc + "\\licencias\\" + "/" + "licencia scan.pdf";
        Assert.Equal(File.ReadAllBytes(origen), File.ReadAllBytes(bajado));

        // "Eliminar": pide confirmación, borra el renglón de archivos y el archivo del servidor
        Vacia();
        Programa.Respuestas.Enqueue("A");
        ClicArchivo(l, "Eliminar", "licencia scan.pdf");
        Vacia();
        Assert.Equal(0, Programa.Sql("select * from archivos where vinnumber='" + rfc + "'").Rows.Count);
        Assert.Throws<WebException>(() => BajaFtp(url));
        l.Close();
    }
}
