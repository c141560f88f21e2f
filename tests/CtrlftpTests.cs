// Pruebas de ctrlftp (ADA, administrador de archivos CFDI), abierto desde el menú de Form1 (aDAAdminsitradorDeArchivos…, permiso fada).
// Las rutas c:\... del programa son, en Linux con MONO_IOMAP, la carpeta "c:" de la carpeta de trabajo: las carpetas que el usuario
// tiene en su equipo (c:\galbelix, c:\evsarel, c:\buzon) se crean aquí antes.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

public class CtrlftpTests
{
    static bool sembrado;

    static ctrlftp Abre()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        if (!sembrado)
        {
            // complementos, xmlcxc y las columnas de filesxml (modo, blacklist, pago...) los crea "Verificar Tablas"
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
            foreach (var d in new[] { "c:/galbelix/XMLFILES/DEMO", "c:/evsarel", "c:/galbelix/scrap2022" }) Directory.CreateDirectory(d);
            sembrado = true;
        }
        var f = Programa.Entrar();
        Programa.Menu(f, "aDAAdminsitradorDeArchivosToolStripMenuItem");
        return Programa.Abierto<ctrlftp>();
    }

    static T C<T>(ctrlftp a, string nombre) => Programa.Campo<T>(a, nombre);

    static void Clic(ctrlftp a, string item) { C<ToolStripMenuItem>(a, item).PerformClick(); Application.DoEvents(); }

    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } lock (Programa.Mensajes) Programa.Mensajes.Clear(); }

    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // espera a que termine la tarea de fondo (el panel "ocupado" panel4 se oculta al terminar)
    static void Espera(ctrlftp a, Func<bool> listo)
    {
        for (int i = 0; i < 300 && !listo(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        Application.DoEvents();
    }

    // responde el OpenFileDialog con la ruta dada (la escribe y oprime Abrir)
    static void EligeArchivo(string ruta)
    {
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm" && x.Visible);
            if (dlg == null) return;
            t.Stop();
            t.Dispose();
            var fd = dlg.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Select(x => x.GetValue(dlg)).OfType<FileDialog>().First();
            var campo = BindingFlags.NonPublic | BindingFlags.Instance;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", campo).GetValue(fd)).Text = ruta;
            ((Button)typeof(FileDialog).GetField("openSaveButton", campo).GetValue(fd)).PerformClick();
        };
        t.Start();
    }

    // un CFDI 4.0 timbrado recibido por la empresa (receptor EDE010101AB1)
    static string Factura(string uuid, string folio, string emisor = "ANO010101AA1", string fecha = "2026-12-10")
    {
        Programa.Iniciar();
        string archivo = Path.Combine(Programa.Datos, "ada" + folio + ".xml");
        File.WriteAllText(archivo, @"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""4.0"" Serie=""A"" Folio=""" + folio + @""" Fecha=""" + fecha + @"T10:00:00"" FormaPago=""03"" NoCertificado=""00001000000500000000"" SubTotal=""125.00"" Moneda=""MXN"" Total=""145.00"" TipoDeComprobante=""I"" Exportacion=""01"" MetodoPago=""PUE"" LugarExpedicion=""64000"">
  <cfdi:Emisor Rfc=""" + emisor + @""" Nombre=""FERRETERIA ADA " + folio + @""" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""EDE010101AB1"" Nombre=""EMPRESA DEMO SA DE CV"" DomicilioFiscalReceptor=""64000"" RegimenFiscalReceptor=""601"" UsoCFDI=""G01""/>
  <cfdi:Conceptos>
    <cfdi:Concepto ClaveProdServ=""31161500"" Cantidad=""10"" ClaveUnidad=""H87"" Descripcion=""TORNILLO HEXAGONAL"" ValorUnitario=""12.50"" Importe=""125.00"" ObjetoImp=""02"">
      <cfdi:Impuestos><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
    </cfdi:Concepto>
  </cfdi:Conceptos>
  <cfdi:Impuestos TotalImpuestosTrasladados=""20.00""><cfdi:Traslados><cfdi:Traslado Base=""125.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""20.00""/></cfdi:Traslados></cfdi:Impuestos>
  <cfdi:Complemento><tfd:TimbreFiscalDigital Version=""1.1"" UUID=""" + uuid + @""" FechaTimbrado=""" + fecha + @"T10:05:00"" RfcProvCertif=""SAT970701NN3"" NoCertificadoSAT=""00001000000500000001""/></cfdi:Complemento>
</cfdi:Comprobante>");
        return archivo;
    }

    static string NuevoUuid() => Guid.NewGuid().ToString().ToUpper();

    // Cargar XML > Egresos con un archivo y luego Enviar Servidor
    static ctrlftp CargaEgreso(string archivo)
    {
        var a = Abre();
        Vacia();
        EligeArchivo(archivo);
        Clic(a, "egresosToolStripMenuItem");
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<ToolStripMenuItem>(a, "enviarServidorToolStripMenuItem").Enabled);
        return a;
    }

    static void Envia(ctrlftp a)
    {
        Clic(a, "enviarServidorToolStripMenuItem");
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<Label>(a, "lfin").Text.Length > 0);
    }

    [Fact]
    public void CargaUnEgresoYLoGuardaEnFilesxml()
    {
        string uuid = NuevoUuid();
        var a = CargaEgreso(Factura(uuid, "7101"));
        var ada = (DataTable)C<DataGridView>(a, "Gridxml").DataSource;
        Assert.Equal(1, ada.Rows.Count);
        Assert.Equal("FERRETERIA ADA 7101", ada.Rows[0]["proveedor_cliente"]);
        Assert.True(File.Exists("c:/galbelix/XMLFILES/DEMO/" + uuid + ".xml"));
        // impuestos del xml para la DIOT
        var imp = (DataTable)C<DataGridView>(a, "gridauditoria").DataSource;
        Assert.Equal("002", imp.Rows[0]["impuesto"]);
        Assert.Equal(20.0, (double)imp.Rows[0]["importe"]);
        Envia(a);
        var r = Programa.Sql("select * from filesxml where uuid='" + uuid + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("7101", r.Rows[0]["factura"].ToString());
        Assert.Equal(145m, r.Rows[0]["monto"]);
        Assert.Equal("EDE010101AB1", r.Rows[0]["usuario"]);
        Assert.Equal(new DateTime(2026, 12, 10), r.Rows[0]["fechafac"]);
        a.Close();
    }

    [Fact]
    public void UnXmlDeOtroReceptorSeRechaza()
    {
        string uuid = NuevoUuid();
        string archivo = Factura(uuid, "7102");
        File.WriteAllText(archivo, File.ReadAllText(archivo).Replace(@"Receptor Rfc=""EDE010101AB1""", @"Receptor Rfc=""XAXX010101000"""));
        var a = CargaEgreso(archivo);
        Assert.Contains(Mensajes(), m => m.Contains("no es el rfc del receptor"));
        Assert.Equal(0, ((DataTable)C<DataGridView>(a, "Gridxml").DataSource).Rows.Count);
        a.Close();
    }
}
