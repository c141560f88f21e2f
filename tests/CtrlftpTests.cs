// Pruebas de ctrlftp (ADA, administrador de archivos CFDI), abierto desde el menú de Form1 (aDAAdminsitradorDeArchivos…, permiso fada).
// Las rutas c:\... del programa son, en Linux, nombres de archivo con "\" dentro en la carpeta de trabajo (README).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Drives the ctrlftp form the way a user would: each test opens it with Abre, seeds rows through
/// Programa.Sql or files through Factura, queues the answers the form's prompts should receive in
/// Programa.Respuestas, presses buttons or menu items, and then checks grids, labels, captured
/// messages, database rows and written files.
/// </summary>
public class CtrlftpTests
{
    /// <summary>
    /// Static flag so the table verification in Abre runs only once for this class, however many
    /// tests call Abre.
    /// </summary>
    static bool sembrado;

    static ctrlftp Abre()
    {
        // The culture is set to es-MX on every open because the tests expect day-first text dates,
        // e.g. the scrap dates read back as 01/12/2026 for the first of December.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        if (!sembrado)
        {
            // complementos, xmlcxc y las columnas de filesxml (modo, blacklist, pago...) los crea "Verificar Tablas"
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
            // Set after the first successful verification so later calls skip it; if Verifica
            // throws, the flag stays false and the next test tries again.
            sembrado = true;
        }
        // Logs in, clicks the menu item by its field name, and returns the ctrlftp instance that
        // the click left open.
        var f = Programa.Entrar();
        Programa.Menu(f, "aDAAdminsitradorDeArchivosToolStripMenuItem");
        return Programa.Abierto<ctrlftp>();
    }

    /// <summary>
    /// Reads a private field of the form by name; this is how the tests reach controls and the
    /// DataTables the form keeps.
    /// </summary>
    static T C<T>(ctrlftp a, string nombre) => Programa.Campo<T>(a, nombre);

    /// <summary>
    /// DoEvents after the click pumps the message queue, so work the click handler posted runs
    /// before the caller asserts.
    /// </summary>
    static void Clic(ctrlftp a, string item) { C<ToolStripMenuItem>(a, item).PerformClick(); Application.DoEvents(); }

    static void Boton(ctrlftp a, string nombre) => Programa.Oprime(C<Button>(a, nombre));

    /// <summary>
    /// Drains leftover queued answers and clears captured messages, so the next prompt can't take a
    /// stale answer and assertions see only messages from the next action; the lock matches the one
    /// Mensajes uses.
    /// </summary>
    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } lock (Programa.Mensajes) Programa.Mensajes.Clear(); }

    /// <summary>
    /// Returns a copy taken under the lock, so callers can enumerate it while new messages arrive.
    /// </summary>
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // espera a que termine la tarea de fondo (el panel "ocupado" panel4 se oculta al terminar)
    static void Espera(ctrlftp a, Func<bool> listo)
    {
        // Polls at most 300 times, 50 ms apart (about 15 seconds), and stops early once listo is
        // true; a timeout is not an error here, so the assertion that follows is what fails.
        for (int i = 0; i < 300 && !listo(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        // One more pump so handlers queued by the change that made listo true have run.
        Application.DoEvents();
    }

    // responde el cuadro de dialogo comun de tipo T cuando aparece
    static void Responde<T>(Action<T> elige) where T : CommonDialog
    {
        // A WinForms Timer ticks on the UI thread, so it keeps firing while the modal dialog runs
        // its own message loop.
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            // Looks for a visible open form whose type name is DialogForm; while none is shown,
            // the tick returns and polling goes on.
            var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm" && x.Visible);
            if (dlg == null) return;
            // Stopping and disposing before answering makes the handler act once, even if the
            // answer opens another dialog.
            t.Stop();
            t.Dispose();
            // The dialog object is found by scanning that form's instance fields for a value of
            // type T; First throws if no field holds one.
            elige(dlg.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Select(x => x.GetValue(dlg)).OfType<T>().First());
        };
        t.Start();
    }

    const BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;

    // responde el FolderBrowserDialog con la carpeta dada (la elige y oprime Aceptar)
    static void EligeCarpeta(string ruta) => Responde<FolderBrowserDialog>(fd =>
    {
        // Writes the private selectedPath field and clicks the private okButton, so the caller of
        // ShowDialog sees the folder as chosen; both names are looked up by reflection and must
        // exist in the runtime's FolderBrowserDialog.
        typeof(FolderBrowserDialog).GetField("selectedPath", privado).SetValue(fd, ruta);
        ((Button)typeof(FolderBrowserDialog).GetField("okButton", privado).GetValue(fd)).PerformClick();
    });

    // un CFDI 4.0 timbrado recibido por la empresa (receptor EDE010101AB1)
    static string Factura(string uuid, string folio, string emisor = "ANO010101AA1", string fecha = "2026-12-10")
    {
        // Programa.Iniciar runs before Programa.Datos is used to build the path.
        Programa.Iniciar();
        // The file is named after the folio, so two calls with the same folio write the same file,
        // and the later one wins.
        string archivo = Path.Combine(Programa.Datos, "ada" + folio + ".xml");
        // The amounts are consistent: 10 × 12.50 = 125.00 subtotal, 16% tax 20.00, total 145.00;
        // the uuid goes into the TimbreFiscalDigital, and fecha sets both the issue date and the
        // stamping date.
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

    /// <summary>
    /// An upper-case GUID gives each test its own rows, which it can find with a where uuid= filter
    /// even on a shared database.
    /// </summary>
    static string NuevoUuid() => Guid.NewGuid().ToString().ToUpper();

    // Cargar XML > Egresos con un archivo y luego Enviar Servidor
    static ctrlftp CargaEgreso(string archivo)
    {
        var a = Abre();
        Vacia();
        // Sets the file the form's open-file dialog will return, and must come before the menu
        // click that shows the dialog.
        Programa.EligeArchivo(archivo);
        Clic(a, "egresosToolStripMenuItem");
        // Loading runs in the background; it is done when the busy panel panel4 is hidden and
        // Enviar Servidor has been enabled.
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<ToolStripMenuItem>(a, "enviarServidorToolStripMenuItem").Enabled);
        return a;
    }

    static void Envia(ctrlftp a)
    {
        Clic(a, "enviarServidorToolStripMenuItem");
        // Sending is done when panel4 is hidden and the lfin label has text.
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<Label>(a, "lfin").Text.Length > 0);
    }

    [Fact]
    public void CargaUnEgresoYLoGuardaEnFilesxml()
    {
        string uuid = NuevoUuid();
        var a = CargaEgreso(Factura(uuid, "7101"));
        // The Gridxml DataSource is a DataTable with one row per loaded XML; the provider name
        // comes from the emisor Nombre.
        var ada = (DataTable)C<DataGridView>(a, "Gridxml").DataSource;
        Assert.Equal(1, ada.Rows.Count);
        Assert.Equal("FERRETERIA ADA 7101", ada.Rows[0]["proveedor_cliente"]);
        // The load copies the XML under its UUID into the company folder; on Linux the backslashes
        // are part of one file name in the working folder.
        Assert.True(File.Exists("c:\\galbelix\\XMLFILES\\DEMO\\" + uuid + ".xml"));
        // impuestos del xml para la DIOT
        var imp = (DataTable)C<DataGridView>(a, "gridauditoria").DataSource;
        Assert.Equal("002", imp.Rows[0]["impuesto"]);
        Assert.Equal(20.0, (double)imp.Rows[0]["importe"]);
        Envia(a);
        // Only after Envia does the filesxml row exist.
        var r = Programa.Sql("select * from filesxml where uuid='" + uuid + "'");
        Assert.Equal(1, r.Rows.Count);
        Assert.Equal("7101", r.Rows[0]["factura"].ToString());
        // monto holds the XML Total (145), not the SubTotal (125).
        Assert.Equal(145m, r.Rows[0]["monto"]);
        // The usuario column gets the receptor RFC of the loaded XML.
        Assert.Equal("EDE010101AB1", r.Rows[0]["usuario"]);
        Assert.Equal(new DateTime(2026, 12, 10), r.Rows[0]["fechafac"]);
        a.Close();
    }

    [Fact]
    public void UnXmlDeOtroReceptorSeRechaza()
    {
        string uuid = NuevoUuid();
        string archivo = Factura(uuid, "7102");
        // Swapping the receptor RFC makes the XML not addressed to the company, so the load must
        // reject it with a message and leave the grid empty.
        File.WriteAllText(archivo, File.ReadAllText(archivo).Replace(@"Receptor Rfc=""EDE010101AB1""", @"Receptor Rfc=""XAXX010101000"""));
        var a = CargaEgreso(archivo);
        Assert.Contains(Mensajes(), m => m.Contains("no es el rfc del receptor"));
        Assert.Equal(0, ((DataTable)C<DataGridView>(a, "Gridxml").DataSource).Rows.Count);
        a.Close();
    }

    // un CFDI ya guardado en filesxml (como lo deja Enviar Servidor)
    static int Siembra(string uuid, string folio, string proveedor, string ruta, string fecha = "12/10/2026", string tipo = "E")
    {
        // Inserts the row directly, with the same figures Factura writes (monto 145, iva 20,
        // subtotal 125) and leido 'N'; fecha is month-first text, so the default 12/10/2026 is 10
        // December 2026, the same date as Factura's default.
        Programa.Sql("insert into filesxml(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,fechafac,fechaup,monto,serie,tipo,rfc,tc,moneda,iva,isrret,ivaret,MetodoPago,FormaPago,subtotal,uuidnc,leido) values ('ada" + folio + ".xml','" + proveedor + "','','EDE010101AB1','" + folio + "','" + ruta + "','" + uuid + "','" + fecha + "','" + fecha + "',145,'A','" + tipo + "','ANO010101AA1','1','MXN',20,0,0,'PUE','03',125,'','N')");
        // Reads back the new id by uuid, which relies on each test's uuid appearing only once in
        // filesxml.
        return Convert.ToInt32(Programa.Sql("select id from filesxml where uuid='" + uuid + "'").Rows[0][0]);
    }

    static DataGridView PorUuid(ctrlftp a, string uuid)
    {
        // The query results go to the directo grid on tabPage2, so that tab is selected first.
        C<TabControl>(a, "tabControl1").SelectedTab = C<TabPage>(a, "tabPage2");   // la pestaña de la consulta
        Application.DoEvents();
        Vacia();
        // Queued before the click, so the query's prompt receives the uuid.
        Programa.Respuestas.Enqueue(uuid);
        Clic(a, "porUUIDToolStripMenuItem");
        return C<DataGridView>(a, "directo");
    }

    static void Celda(ctrlftp a, string columna, int renglon)
    {
        var g = C<DataGridView>(a, "directo");
        // Calls the form's private CellClick handler with a column index and row, which acts like
        // a click on that cell without a mouse.
        Programa.Llama(a, "directo_CellClick", g, new DataGridViewCellEventArgs(g.Columns[columna].Index, renglon));
    }

    [Fact]
    public void ConsultaPorUuidYVeElPdfDelRenglon()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        string xml = Factura(uuid, "7201");
        Siembra(uuid, "7201", "FERRETERIA ADA 7201", xml);
        var g = PorUuid(a, uuid);
        // Two rows: the seeded one plus the empty new-row line the grid shows for entry.
        Assert.Equal(2, g.Rows.Count);                    // el renglon y el de captura
        Assert.Equal("FERRETERIA ADA 7201", g.Rows[0].Cells["proveedor_cliente"].Value);
        Assert.Equal("1", C<Label>(a, "cuantos").Text);
        // columna PDF: QR junto al xml y un PDF con los datos del xml, que se abre con el visor del equipo
        string pdf = xml.Replace(".xml", ".pdf");
        // Deleting it first means the checks below can only pass on a file written by this click.
        File.Delete(pdf);
        Celda(a, "PDF", 0);
        // The QR image is saved as the XML path plus ".jpg".
        Assert.True(File.Exists(xml + ".jpg"));
        using (var qr = new System.Drawing.Bitmap(xml + ".jpg"))   // el QR se lee: lleva el UUID del CFDI
            Assert.EndsWith("&id=" + uuid, new ZXing.BarcodeReader().Decode(qr)?.Text);
        var texto = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
        Assert.StartsWith("%PDF", texto);
        Assert.Equal(uuid, C<Label>(a, "UUID").Text);
        // otra vez: el PDF lleva solo los conceptos de este CFDI, no tambien los leidos antes
        File.Delete(pdf);
        Celda(a, "PDF", 0);
        // A second reading must not repeat concepts from the first one, so the description appears
        // exactly once in the PDF text.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Programa.TextoPdf(pdf), "TORNILLO HEXAGONAL"));
        a.Close();
    }

    [Fact]
    public void ModificaChequeYProveedorDeLosRenglones()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        int id = Siembra(uuid, "7202", "FERRETERIA ADA 7202", "x.xml");
        var g = PorUuid(a, uuid);
        // The Yes answers the confirmation button4 shows before it switches the form to Modifica
        // mode.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Boton(a, "button4");
        Assert.Equal("Modifica", C<Label>(a, "modo").Text);
        // Edits go straight into the grid cells; the apostrophe in the new provider name checks
        // that the save handles quotes in the text.
        g.Rows[0].Cells["cheque"].Value = "CH-55";
        g.Rows[0].Cells["proveedor_cliente"].Value = "FERRETERIA O'BRIEN";
        // The second Yes confirms the save done by button5.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Boton(a, "button5");
        var r = Programa.Sql("select cheque,proveedor_cliente from filesxml where id=" + id);
        Assert.Equal("CH-55", r.Rows[0]["cheque"]);
        Assert.Equal("FERRETERIA O'BRIEN", r.Rows[0]["proveedor_cliente"]);
        a.Close();
    }

    [Fact]
    public void BorraUnRenglonSoloConSuPassword()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        int id = Siembra(uuid, "7203", "FERRETERIA ADA 7203", "x.xml");
        PorUuid(a, uuid);
        // Clicking the Seleccion column puts that row's filesxml id in the noren label, which the
        // delete button uses.
        Celda(a, "Seleccion", 0);
        Assert.Equal(id.ToString(), C<Label>(a, "noren").Text);
        Vacia();
        // The lower-case password is refused with a message and the row stays; only the exact
        // casing queued next deletes it.
        Programa.Respuestas.Enqueue("deleted");
        Boton(a, "button16");
        Assert.Contains("Password incorrecto..", Mensajes());
        Assert.Equal(1, Programa.Sql("select * from filesxml where id=" + id).Rows.Count);
        Programa.Respuestas.Enqueue("Deleted");
        Boton(a, "button16");
        Assert.Equal(0, Programa.Sql("select * from filesxml where id=" + id).Rows.Count);
        a.Close();
    }

    [Fact]
    public void BorraLosXmlDelPeriodoConSuPassword()
    {
        string dentro = NuevoUuid(), fuera = NuevoUuid();
        var a = Abre();
        // One row in March 2016 and one in April; with the range set to March 1–31, button7 must
        // delete only the March row.
        Siembra(dentro, "7211", "FERRETERIA ADA 7211", "x.xml", "03/15/2016");
        Siembra(fuera, "7212", "FERRETERIA ADA 7212", "x.xml", "04/15/2016");
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2016, 3, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2016, 3, 31);
        Vacia();
        Programa.Respuestas.Enqueue("Deleted");
        Boton(a, "button7");
        Assert.Contains("Informacion BORRADA...", Mensajes());
        Assert.Equal(0, Programa.Sql("select * from filesxml where uuid='" + dentro + "'").Rows.Count);
        Assert.Equal(1, Programa.Sql("select * from filesxml where uuid='" + fuera + "'").Rows.Count);
        a.Close();
    }

    [Fact]
    public void MarcaCanceladosDesdeElXlsxDelSat()
    {
        string uuid = NuevoUuid(), otro = NuevoUuid();
        var a = Abre();
        Siembra(uuid, "7204", "FERRETERIA ADA 7204", "x.xml");
        Siembra(otro, "7205", "FERRETERIA ADA 7205", "x.xml");
        string xlsx = Path.Combine(Programa.Datos, "cancelados.xlsx");
        using (var libro = new ClosedXML.Excel.XLWorkbook())
        {
            var h = libro.AddWorksheet("Hoja1");
            // The xlsx gives the UUID in lower case in column A and the type in column J; the
            // upper-case stored UUID still matches, so the comparison ignores case.
            h.Cell(1, 1).Value = uuid.ToLower();
            h.Cell(1, 10).Value = "Ingreso";
            libro.SaveAs(xlsx);
        }
        Vacia();
        Programa.EligeArchivo(xlsx);
        Clic(a, "canceladosToolStripMenuItem");
        Assert.Contains("informacion almacenada ", Mensajes());
        // Only the listed UUID gets modo 'C'; the other is read with ToString because its modo may
        // be null.
        Assert.Equal("C", Programa.Sql("select modo from filesxml where uuid='" + uuid + "'").Rows[0][0]);
        Assert.NotEqual("C", Programa.Sql("select modo from filesxml where uuid='" + otro + "'").Rows[0][0].ToString());
        var c = Programa.Sql("select * from auditoria_cancelados");
        // The cancelation is logged with the type text taken from column J.
        Assert.Equal("Ingreso", c.Rows[0]["tipo"]);
        a.Close();
    }

    // la base de Access de la DIOT: un archivo SQLite en la ruta que abre el sustituto de Jet (en Linux, "\" es parte del nombre)
    const string mdb = "c:\\galbelix\\data.mdb";

    static DataTable Access(string sql)
    {
        // The SQLite provider is loaded by its assembly-qualified name; if that type is not found,
        // GetType returns null and CreateInstance throws.
        var tipo = Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
        // One connection per call, opened on the DIOT database file and closed on return.
        using (var cn = (DbConnection)Activator.CreateInstance(tipo, "Data Source=" + mdb))
        {
            cn.Open();
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = sql;
                var t = new DataTable();
                // Load reads every row of the result; statements that return no rows leave the
                // table empty.
                using (var r = cmd.ExecuteReader()) t.Load(r);
                return t;
            }
        }
    }

    [Fact]
    public void PasaLosImpuestosDelXmlALaDiotDeAccess()
    {
        // Deleting the database file first makes the next call build a fresh one, so only this
        // test's DIOT rows exist.
        File.Delete(mdb);
        // Runs the table creation script on the new file.
        Access(File.ReadAllText(Path.Combine(Programa.Raiz, "stubs", "OleDb", "data.mdb.sql")));   // sus tablas, como la crea ./start
        string uuid = NuevoUuid();
        var a = CargaEgreso(Factura(uuid, "7301"));
        // el pago de la factura: clic en la primera columna y el cuadro de monto y fecha de pago
        var g = C<DataGridView>(a, "gridauditoria");
        // The current cell is set to the first column of the first row, because the click handler
        // below works on that cell.
        g.CurrentCell = g.Rows[0].Cells[0];
        Vacia();
        // Answers the payment prompt with 145, the invoice total.
        Programa.Respuestas.Enqueue("145");
        Programa.Llama(a, "gridauditoria_CellClick", g, new DataGridViewCellEventArgs(0, 0));
        Boton(a, "button22");
        // button22 writes the DIOT rows into the database file.
        Assert.Contains("Informacion almacenada...", Mensajes());
        var d = Access("select * from diot where uuid='" + uuid + "'");
        Assert.Equal(1, d.Rows.Count);
        Assert.Equal("ANO010101AA1", d.Rows[0]["rfc"]);
        Assert.Equal("002", d.Rows[0]["impuesto"]);
        Assert.Equal(20.0, Convert.ToDouble(d.Rows[0]["importe"]));
        Assert.Equal(125.0, Convert.ToDouble(d.Rows[0]["base"]));
        // The XML date 2026-12-10 is stored day-first as 10/12/2026.
        Assert.Equal("10/12/2026", d.Rows[0]["fecha"]);
        Assert.Equal("145", d.Rows[0]["pago"]);
        // With no date given, the payment date is today, written dd/MM/yyyy.
        Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), d.Rows[0]["fecha_pago"]);
        a.Close();
    }

    [Fact]
    public void ConsultaLaDiotDelMes()
    {
        var a = Abre();
        string uuid = NuevoUuid();
        // This DIOT row goes into the program's main database, not the database file; its
        // month-first date is 5 November 2025.
        Programa.Sql("insert into diot(uuid,rfc,impuesto,tasaocuota,importe,base,fecha,regimen,pago,fecha_pago) values ('" + uuid + "','ANO010101AA1','002','0.160000',20,125,'11/05/2025','601',0,'01/01/1900')");
        C<ComboBox>(a, "cbomes").Text = "11";
        C<ComboBox>(a, "cboanio").Text = "2025";
        // button29 loads the DIOT for the month and year in the two combos into griddiot.
        Boton(a, "button29");
        var t = (DataTable)C<DataGridView>(a, "griddiot").DataSource;
        Assert.Contains(t.Rows.Cast<DataRow>(), r => r["uuid"].ToString() == uuid);
        // Every row returned, not only the seeded one, must fall in month 11.
        Assert.All(t.Rows.Cast<DataRow>(), r => Assert.Equal(11, ((DateTime)r["fecha"]).Month));
        a.Close();
    }

    [Fact]
    public void ConsultaElEstadoDelCfdiAnteElSatPorElPac()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        string xml = Factura(uuid, "7302");
        Siembra(uuid, "7302", "FERRETERIA ADA 7302", xml);
        PorUuid(a, uuid);
        Celda(a, "Seleccion", 0);
        // Selecting the row shows its XML path in larchivo; button17 sends that CFDI to the status
        // query.
        Assert.Equal(xml, C<Label>(a, "larchivo").Text);
        Vacia();
        Boton(a, "button17");
        // el PAC no timbro este CFDI: el SAT no lo encuentra
        var m = Mensajes().Single();
        Assert.Contains("Estado : No Encontrado", m);
        Assert.Contains("CodigoEstatus : N - 602", m);
        a.Close();
    }

    [Fact]
    public void ConsultaEgresosPorPeriodoYLosPasaAExcel()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        Siembra(uuid, "7303", "FERRETERIA ADA 7303", "x.xml", "03/15/2025");
        // Setting payment method PPD with payment form 03 is what the error text and the color
        // checked below depend on.
        Programa.Sql("update filesxml set metodopago='PPD', formapago='03' where uuid='" + uuid + "'");
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2025, 3, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2025, 3, 31);
        Vacia();
        Clic(a, "porPeriodoToolStripMenuItem");
        var g = C<DataGridView>(a, "directo");
        // Waits until directo is bound to dtjoin or the query reported something; the assertion
        // message carries the messages, row count and start date to help when it fails.
        Espera(a, () => g.DataSource == C<DataTable>(a, "dtjoin") || Mensajes().Length > 0);
        var join = C<DataTable>(a, "dtjoin");
        Assert.True(join.Rows.Cast<DataRow>().Any(x => x["uuid"].ToString() == uuid), string.Join("|", Mensajes()) + " filas " + join.Rows.Count + " " + C<DateTimePicker>(a, "fechini").Text);
        var r = join.Rows.Cast<DataRow>().Single(x => x["uuid"].ToString() == uuid);
        Assert.Equal("E=PPD sin 99", r["error"]);
        // Rows with that error are painted orange in the grid.
        Assert.Equal(Color(g, uuid), System.Drawing.Color.Orange);
        // Excel: c:\evsarel\ada.xls con lo que muestra el grid (el libro no se abre: es el Excel del anfitrion)
        Excel(a, "excelToolStripMenuItem");
        // ClosedXML reads only Open XML workbooks, so despite its .xls name the file must be in
        // xlsx format.
        using (var libro = new ClosedXML.Excel.XLWorkbook(File.OpenRead("c:\\evsarel\\ada.xls")))
        {
            var h = libro.Worksheet(1);
            // The first cell holds the id header, so the sheet starts with the grid's column
            // names.
            Assert.Equal("id", h.Cell(1, 1).GetString());
            Assert.True(h.RangeUsed().RowsUsed().Any(x => x.Cells().Any(c => c.GetString() == uuid)));
        }
        a.Close();
    }

    // Egresos o Ingresos > Excel: escribe c:\evsarel\ada.xls y luego lo abre con la aplicacion del equipo
    static void Excel(ctrlftp a, string item)
    {
        // Removes the previous workbook so the checks can't pass on a stale file.
        File.Delete("c:\\evsarel\\ada.xls");
        Clic(a, item);
        // The workbook is written by the time panel4 hides.
        Espera(a, () => !C<Panel>(a, "panel4").Visible);   // el libro queda escrito al ocultarse el aviso
    }

    static System.Drawing.Color Color(DataGridView g, string uuid) =>
        g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["uuid"].Value?.ToString() == uuid).DefaultCellStyle.BackColor;

    // cierra el formulario modal de tipo T cuando aparece y devuelve lo que se leyó de él
    static void AlAbrir<T>(Action<T> lee) where T : Form
    {
        // Same polling as Responde, but it looks for a visible modal form of type T.
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
            if (f == null) return;
            t.Stop();
            t.Dispose();
            // The caller's reader runs while the form is still open, so its controls still hold
            // the values the form set.
            lee(f);
            // Closing ends the modal loop, so the button click that opened the form can return.
            f.Close();
        };
        t.Start();
    }

    [Fact]
    public void CreaLaProvisionDeLosRenglonesSeleccionadosEnCompras3()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        string xml = Factura(uuid, "7401");
        int id = Siembra(uuid, "7401", "FERRETERIA ADA 7401", xml);
        var g = PorUuid(a, uuid);
        // Marking Seleccion with "S" chooses which rows button13 provisions.
        g.Rows[0].Cells["Seleccion"].Value = "S";
        string modo = null, referencia = null;
        AlAbrir<Compras3>(c => { modo = C<ComboBox, Compras3>(c, "comboBox1").Text; referencia = C<TextBox, Compras3>(c, "referencia").Text; });
        // Yes confirms the provision; the second answer becomes the reference shown in Compras3.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Programa.Respuestas.Enqueue("PROV ADA 7401");
        Boton(a, "button13");
        Assert.Equal("Provision", modo);
        Assert.Equal("PROV ADA 7401", referencia);
        var r = Programa.Sql("select readtype,leido from filesxml where id=" + id);
        // A provisioned row has readtype LP.
        Assert.Equal("LP", r.Rows[0]["readtype"]);
        a.Close();
    }

    [Fact]
    public void CreaLaPolizaDePagoConElMetodoElegido()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        int id = Siembra(uuid, "7402", "FERRETERIA ADA 7402", Factura(uuid, "7402"));
        // A row with cheque 9 and readtype LP is one already provisioned, which the payment policy
        // button needs.
        Programa.Sql("update filesxml set cheque='9', readtype='LP' where id=" + id);
        var g = PorUuid(a, uuid);
        g.Rows[0].Cells["Seleccion"].Value = "S";
        Boton(a, "button14");
        Assert.True(C<GroupBox>(a, "groupBox3").Visible);
        // Encima returns the direct child of the tab page under the button's center, so it equals
        // groupBox3 only if no other control covers the box.
        Assert.Same(C<GroupBox>(a, "groupBox3"), Encima(C<Button>(a, "button15")));   // el cuadro queda sobre el grid: se ve y se oprime
        var metodo = C<ComboBox>(a, "comboBox2");
        // FindStringExact returns -1 when the text is missing, and that would leave nothing
        // selected.
        metodo.SelectedIndex = metodo.FindStringExact("Transferencia");
        C<TextBox>(a, "textBox1").Text = "PAGO ADA 7402";
        C<TextBox>(a, "noos").Text = "77";
        string modo = null, texto = null, os = null, forma = null;
        AlAbrir<Compras3>(c => { modo = C<ComboBox, Compras3>(c, "comboBox1").Text; texto = C<TextBox, Compras3>(c, "textBox1").Text; os = C<TextBox, Compras3>(c, "noos").Text; forma = C<ComboBox, Compras3>(c, "comboBox2").Text; });
        // Yes confirms the payment policy; afterwards the row's readtype changes from LP to LM.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Boton(a, "button15");
        Assert.Equal("Flujo", modo);
        Assert.Equal("PAGO ADA 7402", texto);
        Assert.Equal("77", os);
        Assert.Equal("Transferencia", forma);   // el metodo elegido, como Compras3 lo muestra en su combo
        Assert.Equal("LM", Programa.Sql("select readtype from filesxml where id=" + id).Rows[0][0]);
        a.Close();
    }

    /// <summary>
    /// Same field reader as C, for forms other than ctrlftp.
    /// </summary>
    static T C<T, F>(F f, string nombre) => Programa.Campo<T>(f, nombre);

    // el control de la pestaña que el usuario ve (y oprime) en el centro del control dado: el de más arriba en ese punto
    static Control Encima(Control c)
    {
        var pagina = c.Parent;
        while (!(pagina is TabPage)) pagina = pagina.Parent;
        // The center is turned into screen coordinates and then into the page's own;
        // GetChildAtPoint skips invisible controls and returns the page's direct child, such as a
        // group box rather than the button inside it.
        return pagina.GetChildAtPoint(pagina.PointToClient(c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2))), GetChildAtPointSkip.Invisible);
    }

    [Fact]
    public void AbreLaPolizaDelRenglon()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        int id = Siembra(uuid, "7403", "FERRETERIA ADA 7403", "x.xml");
        Programa.Sql("update filesxml set nopoliza='4711' where id=" + id);
        var g = PorUuid(a, uuid);
        // The double-click handler reads the row of the current cell.
        g.CurrentCell = g.Rows[0].Cells["uuid"];
        try
        {
            Programa.Llama(a, "directo_DoubleClick");
            Application.DoEvents();
            // A polizas form must be open, showing the row's policy number.
            var p = Programa.Abierto<polizas>();
            Assert.Equal("4711", C<TextBox, polizas>(p, "numpol").Text);
            p.Close();
        }
        finally { milibreria.modada_pol = false; }
        // un renglon sin poliza no abre nada
        Programa.Sql("update filesxml set nopoliza='' where id=" + id);
        g = PorUuid(a, uuid);
        g.CurrentCell = g.Rows[0].Cells["uuid"];
        Programa.Llama(a, "directo_DoubleClick");
        Assert.Contains("Cuidado no seleccionaste un renglon con poliza!.", Mensajes());
        a.Close();
    }

    [Fact]
    public void BajaPorFtpLosXmlDeLaConsulta()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        // Clearing the table leaves one FTP server row, for company DEMO.
        Programa.Sql("delete from pwd_ftp_xml");
        Programa.Sql("insert into pwd_ftp_xml(servidor,usuario,elpwd,empresa) values ('127.0.0.1','ada','ada','DEMO')");
        // The remote folder is laid out by company, then the year, month and day of the invoice
        // date 2026-12-10.
        string remoto = Path.Combine(Programa.Datos, "ftp", "vellerio", "DEMO", "XML", "2026", "12", "10");
        Directory.CreateDirectory(remoto);
        string xml = Factura(uuid, "7404");
        // Accented text in the XML checks that non-ASCII characters come through the download
        // unchanged.
        File.WriteAllText(xml, File.ReadAllText(xml).Replace("TORNILLO HEXAGONAL", "TORNILLO AÑO ÚNICO"));
        File.Copy(xml, Path.Combine(remoto, "ada7404.xml"), true);
        Siembra(uuid, "7404", "FERRETERIA ADA 7404", "x.xml");
        // la ruta que arma el programa: la carpeta "c:\buzon\...\12" y el archivo en ella
        string bajado = "c:\\buzon\\EDE010101AB1\\Recibidas\\2026\\12" + "/" + "ada7404.xml";
        if (File.Exists(bajado)) File.Delete(bajado);
        PorUuid(a, uuid);
        Boton(a, "btndown");   // visible: la sesion sube y baja los xml del servidor FTP (upxml)
        Assert.Equal(File.ReadAllText(xml), File.ReadAllText(bajado));   // con sus acentos
        // ldescarga counts the downloaded files, here one.
        Assert.Equal("1", C<Label>(a, "ldescarga").Text);
        a.Close();
    }

    [Fact]
    public void SubePorFtpLosXmlElegidosConSuPassword()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        string xml = Factura(uuid, "7405");
        // The lower-case password must be refused; the mixed-case one is accepted.
        C<TextBox>(a, "pwd").Text = "upload";
        Vacia();
        Boton(a, "button28");
        Assert.Contains("NO ES EL PASSWORD ...!", string.Join("|", Mensajes()));
        C<TextBox>(a, "pwd").Text = "UpLoad";
        Vacia();
        // The queued answer becomes the "12" folder in the upload path.
        Programa.Respuestas.Enqueue("12");
        Programa.EligeArchivo(xml);
        Boton(a, "button28");
        // Exactly these two messages, in this order, and nothing else.
        Assert.Equal(new[] { "informacion almacenada...", "Proceso terminado..." }, Mensajes());
        string subido = Path.Combine(Programa.Datos, "ftp", "evsarel.example", "wwwroot", "acero", "12", "xml", Path.GetFileName(xml));
        Assert.Equal(File.ReadAllText(xml), File.ReadAllText(subido));
        a.Close();
    }

    [Fact]
    public void PideAlScrapDelSatLosEmitidosDelPeriodo()
    {
        var a = Abre();
        // sin el programa del SAT en c:\galbelix\scrap2022 no hay scrap
        string exe = "c:\\galbelix\\scrap2022\\SATCONLIB.exe";
        // Without the program file, button25 must refuse the scrap.
        File.Delete(exe);
        Vacia();
        Boton(a, "button25");
        Assert.Contains("Cuidado no tienes permiso para uso del Scrap...", Mensajes());
        // con el programa: el sustituto, que crea la carpeta donde button27 busca lo bajado
        InstalaScrap();
        C<DateTimePicker>(a, "scrapini").Value = new DateTime(2026, 12, 1);
        C<DateTimePicker>(a, "scrapfin").Value = new DateTime(2026, 12, 31);
        // Deleting the request file and the target folder makes both checks below depend on this
        // run only.
        File.Delete("c:\\galbelix\\scrap.txt");
        string carpeta = "C:\\buzon\\EDE010101AB1\\emitidas\\2026\\12\\";
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        Vacia();
        // The queued answer is the key that ends up in the third field of the request line.
        Programa.Respuestas.Enqueue("claveSAT");
        Boton(a, "button25");
        Espera(a, () => Directory.Exists(carpeta));
        Assert.True(Directory.Exists(carpeta));
        // The request's first line is pipe-separated: RFC, then index 2 the key, then the start
        // and end of the range as whole days (00:00:00 to 23:59:59), then the certificate path, a
        // certificate field, and the marker for issued invoices.
        string[] p = File.ReadAllLines("c:\\galbelix\\scrap.txt")[0].Split('|');   // la ruta como la escribe el programa
        Assert.Equal("EDE010101AB1", p[0]);
        Assert.Equal("claveSAT", p[2]);
        Assert.Equal("01/12/2026 00:00:00", p[3]);
        Assert.Equal("31/12/2026 23:59:59", p[4]);
        Assert.EndsWith("\\PKI\\DEMO\\csd.pfx", p[5]);
        Assert.Equal("12345678a", p[6]);
        Assert.Equal(">EMITIDAS<", p[7]);
        // Removed again so later tests start without the program file.
        File.Delete(exe);
        a.Close();
    }

    // el sustituto de SATCONLIB.exe (stubs/Satconlib): en la ruta que revisa el programa (en Linux "\" es parte del nombre) y en
    // /galbelix/scrap2022, donde Mono busca "c:\galbelix\scrap2022\SATCONLIB.exe" al arrancarlo
    static void InstalaScrap()
    {
        // Compiled with mcs only when no built copy exists; WaitForExit makes sure the file is
        // written before it is copied.
        string exe = Path.Combine(Programa.Datos, "SATCONLIB.exe");
        if (!File.Exists(exe))
            System.Diagnostics.Process.Start("mcs", "-out:" + exe + " " + Path.Combine(Programa.Raiz, "stubs", "Satconlib", "SATCONLIB.cs")).WaitForExit();
        File.Copy(exe, "c:\\galbelix\\scrap2022\\SATCONLIB.exe", true);
        Directory.CreateDirectory("/galbelix/scrap2022");
        File.Copy(exe, "/galbelix/scrap2022/SATCONLIB.exe", true);
    }

    [Fact]
    public void PideAlScrapDelSatLosRecibidosYLosDeAuditoria()
    {
        var a = Abre();
        InstalaScrap();
        C<DateTimePicker>(a, "scrapini").Value = new DateTime(2017, 9, 1);
        C<DateTimePicker>(a, "scrapfin").Value = new DateTime(2017, 9, 30);
        // Scrap Recibidos (button23) y Scrap Recibidos Auditoria (button33): carpetas que leen button24 y button34
        foreach (var (boton, carpeta) in new[] { ("button23", "C:\\buzon\\EDE010101AB1\\recibidas\\2017\\9\\"), ("button33", "C:\\buzon\\EDE010101AB1\\recibidas\\2017\\9\\auditoria\\") })
        {
            if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
            Vacia();
            Programa.Respuestas.Enqueue("claveSAT");
            Boton(a, boton);
            Espera(a, () => Directory.Exists(carpeta));
            Assert.True(Directory.Exists(carpeta), boton);
            // Each button rewrites the request file, so its key is checked after every press.
            Assert.Equal("claveSAT", File.ReadAllLines("c:\\galbelix\\scrap.txt")[0].Split('|')[2]);
        }
        File.Delete("c:\\galbelix\\scrap2022\\SATCONLIB.exe");
        a.Close();
    }

    [Fact]
    public void CopiaLosXmlDelOtroServidor()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        // The row goes into the contabilidad_2024 database under another usuario; its month-first
        // date is 3 February 2025.
        Programa.Sql("insert into filesxml(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,fechafac,fechaup,monto,serie,tipo,rfc,tc,moneda) values ('ada7406.xml','FERRETERIA REMOTA','','AAA010101AAA','7406','Server','" + uuid + "','02/03/2025','02/03/2025',145,'A','E','ANO010101AA1','1','MXN')", "contabilidad_2024");
        C<TextBox>(a, "textBox4").Text = "otra";
        Vacia();
        Boton(a, "button20");
        // A wrong password copies nothing and only warns.
        Assert.Contains("Cuidado no es el password", Mensajes());
        C<TextBox>(a, "textBox4").Text = "ADMIN_PASSWORD_PLACEHOLDER";
        Boton(a, "button20");
        var r = Programa.Sql("select * from filesxml where uuid='" + uuid + "'");
        Assert.Equal(1, r.Rows.Count);
        // The copied row is stored under the current company's RFC, while its other fields are
        // kept.
        Assert.Equal("EDE010101AB1", r.Rows[0]["usuario"]);
        Assert.Equal("FERRETERIA REMOTA", r.Rows[0]["proveedor_cliente"]);
        Assert.Equal(new DateTime(2025, 2, 3), r.Rows[0]["fechafac"]);
        a.Close();
    }

    [Fact]
    public void CorrigeElRfcDesdeElXlsx()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        Siembra(uuid, "7407", "FERRETERIA ADA 7407", "x.xml");
        string xlsx = Path.Combine(Programa.Datos, "rfcs.xlsx");
        using (var libro = new ClosedXML.Excel.XLWorkbook())
        {
            var h = libro.AddWorksheet("Hoja1");
            // Row 1 is headers; data starts on row 2, with the RFC in column A and the UUID in
            // column H.
            h.Cell(1, 1).Value = "RFC"; h.Cell(1, 8).Value = "UUID";
            h.Cell(2, 1).Value = "BBB010101BB1"; h.Cell(2, 8).Value = uuid;
            libro.SaveAs(xlsx);
        }
        Vacia();
        Programa.EligeArchivo(xlsx);
        Boton(a, "button19");
        Assert.Contains("Proceso terminado", Mensajes());
        Assert.Equal("BBB010101BB1", Programa.Sql("select rfc from filesxml where uuid='" + uuid + "'").Rows[0][0]);
        a.Close();
    }

    [Fact]
    public void RevisaQueLosXmlCargadosNoSeanDeNomina()
    {
        string uuid = NuevoUuid();
        var a = CargaEgreso(Factura(uuid, "7408"));
        // A payroll history row with the same uuid makes this loaded XML count as payroll.
        Programa.Sql("insert into nom_empleados_historia(num_empleado,nombre,uuid,usuario) values (1,'EMPLEADO ADA','" + uuid + "','DEMO')");
        Boton(a, "button18");
        var err = C<DataTable>(a, "dtadaerror");
        Assert.Equal(1, err.Rows.Count);
        // The row found holds the invoice folio, not the UUID, in its uuid column.
        Assert.Equal("7408", err.Rows[0]["uuid"]);          // el programa pone la factura en esa columna
        a.Close();
    }

    [Fact]
    public void CargaIngresosLosGuardaYLosConsultaPorPeriodo()
    {
        // antes, un egreso cargado, enviado y consultado: los grids de la forma quedan ligados a sus tablas
        string egreso = NuevoUuid(), u1 = NuevoUuid(), u2 = NuevoUuid();
        // First an expense is loaded, sent and queried for April 2025, so the grids are already
        // bound before the income load runs.
        var a = CargaEgreso(Factura(egreso, "7410", "ANO010101AA1", "2025-04-12"));
        Envia(a);
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2025, 4, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2025, 4, 30);
        Vacia();
        Clic(a, "porPeriodoToolStripMenuItem");
        var g = C<DataGridView>(a, "directo");
        Espera(a, () => g.DataSource == C<DataTable>(a, "dtjoin") || Mensajes().Length > 0);
        Assert.Equal(new[] { egreso }, Uuids(g));
        // Cargar XML > Ingresos con dos facturas emitidas a un cliente, elegidas juntas en el dialogo
        string x1 = Factura(u1, "7409", "EDE010101AB1", "2025-04-10"), x2 = Factura(u2, "7411", "EDE010101AB1", "2025-04-11");
        // Changing the receptor makes both invoices issued by the company to a client.
        foreach (var x in new[] { x1, x2 }) File.WriteAllText(x, File.ReadAllText(x).Replace(@"Receptor Rfc=""EDE010101AB1""", @"Receptor Rfc=""CLI010101AA1"""));
        Vacia();
        // The initial folder makes the quoted bare file names below resolve to Programa.Datos.
        C<OpenFileDialog>(a, "dlg").InitialDirectory = Programa.Datos;
        // The multi-select form: each file name in quotes, separated by spaces.
        Programa.EligeArchivo("\"" + Path.GetFileName(x1) + "\" \"" + Path.GetFileName(x2) + "\"");
        Clic(a, "ingresosToolStripMenuItem");
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<ToolStripMenuItem>(a, "enviarServidorToolStripMenuItem").Enabled);
        Assert.Equal(new[] { u1, u2 }, Uuids(C<DataGridView>(a, "Gridxml")));
        Envia(a);
        // Income goes to filesxml_ingresos with tipo I, never to filesxml.
        Assert.Equal(2, Programa.Sql("select * from filesxml_ingresos where uuid in ('" + u1 + "','" + u2 + "') and tipo='I'").Rows.Count);
        Assert.Equal(0, Programa.Sql("select * from filesxml where uuid in ('" + u1 + "','" + u2 + "')").Rows.Count);
        // Ingresos > Ver > Por Periodo y Ingresos > Excel: c:\evsarel\ada.xls con los ingresos (el libro no se abre: es el Excel del anfitrion)
        Vacia();
        // The income period query reuses the directo grid g, now showing only the two income rows.
        Clic(a, "porPeriodoToolStripMenuItem1");
        Espera(a, () => !C<Panel>(a, "panel4").Visible);
        Assert.Equal(new[] { u1, u2 }, Uuids(g));
        Excel(a, "excelToolStripMenuItem1");
        using (var libro = new ClosedXML.Excel.XLWorkbook(File.OpenRead("c:\\evsarel\\ada.xls")))
        {
            var celdas = libro.Worksheet(1).RangeUsed().CellsUsed().Select(c => c.GetString()).ToList();
            Assert.Contains(u1, celdas);
            Assert.Contains(u2, celdas);
            // The workbook has the income rows and not the earlier expense.
            Assert.DoesNotContain(egreso, celdas);
        }
        a.Close();
    }

    [Fact]
    public void CreaLaProvisionDeLasFacturasWeb()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        // proveedores de la empresa (prov_<usuario>)
        Programa.Sql("insert into prov_DEMO(noprov,nombre,rfc,usuario) values (37,'FERRETERIA WEB 7501','WEB010101AA1','DEMO')");
        Programa.Sql("insert into nom_conceptos(clave,concepto,cuenta,usuario) values ('Proveedores','Proveedores','2010-0000-000','DEMO')");
        Programa.Sql("insert into nom_conceptos(clave,concepto,cuenta,usuario) values ('IVA 16%','IVA 16%','1180-0001-000','DEMO')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,usuario) values ('1180-0001-000','IVA ACREDITABLE','DEMO')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,usuario) values ('5100-0750-000','COMPRAS WEB','DEMO')");
        // The row is dated 15 January 2021 with ruta 'Server' and is given the provider's RFC.
        int id = Siembra(uuid, "7501", "FERRETERIA WEB 7501", "Server", "01/15/2021");
        Programa.Sql("update filesxml set rfc='WEB010101AA1' where id=" + id);
        // The purchase order links the UUID to the expense account used in the policy.
        Programa.Sql("insert into orden_compra(nopedido,nocliente,usuario,uuid,cuenta,fechaalta) values (75010,37,'DEMO','" + uuid + "','5100-0750-000','01/15/2021')");
        // el xml de la factura web en c:\Buzon\AAA010101AAA\recibidos\2021\01 (en Linux, "\" es parte del nombre)
        string dir = "c:\\Buzon\\AAA010101AAA\\recibidos\\2021\\01";
        string xml = Factura(uuid, "7501", "WEB010101AA1", "2021-01-15");
        Directory.CreateDirectory(dir);
        // The XML is stored by UUID in the folder of the receiver's month, which is where button21
        // reads it.
        File.Copy(xml, dir + "\\" + uuid + ".xml", true);
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2021, 1, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2021, 1, 31);
        Vacia();
        // Three answers, in the order button21 asks for them.
        Programa.Respuestas.Enqueue("Deleted");
        Programa.Respuestas.Enqueue("T");
        Programa.Respuestas.Enqueue("01");
        Boton(a, "button21");
        // One policy header per invoice, found by the comment that holds the folio.
        var hd = Programa.Sql("select * from polhd_EVNOBEX where comentario='Prov WEB FAC:7501'");
        Assert.Equal(1, hd.Rows.Count);
        Assert.Equal(145m, hd.Rows[0]["debe"]);
        var p = Programa.Sql("select cuenta,debe,haber,desccta from poliza_itemIII where nopoliza=" + hd.Rows[0]["nopoliza"] + " and referencia='Prov WEB' order by id");
        Assert.Equal(3, p.Rows.Count);
        // The Proveedores account 2010-0000-000 with provider 37 in its middle part gives
        // 2010-0037-000.
        Assert.Equal("2010-0037-000", p.Rows[0]["cuenta"]);   // proveedor: cuenta de Proveedores con su numero
        Assert.Equal(145m, p.Rows[0]["haber"]);
        Assert.Equal("1180-0001-000", p.Rows[1]["cuenta"]);
        Assert.Equal(20m, p.Rows[1]["debe"]);
        Assert.Equal("5100-0750-000", p.Rows[2]["cuenta"]);    // gasto: la cuenta de la orden de compra
        // The entry balances: 145 credit to the provider against 20 IVA plus 125 expense debits.
        Assert.Equal(125m, p.Rows[2]["debe"]);
        a.Close();
    }

    [Fact]
    public void Compara_LosXmlBajadosDelSatConLosDelAda()
    {
        string enAmbos = NuevoUuid(), soloAda = NuevoUuid(), soloSat = NuevoUuid();
        var a = Abre();
        Siembra(enAmbos, "7601", "FERRETERIA ADA 7601", "x.xml", "06/10/2019");
        Siembra(soloAda, "7602", "FERRETERIA ADA 7602", "x.xml", "06/11/2019");
        // A payment of 145 in poliza_itemIII is what the report shows as pago for the UUID in both
        // sources.
        Programa.Sql("insert into poliza_itemIII(nopoliza,uuid,haber,cxp,usuario) values (1,'" + enAmbos + "',145,1,'DEMO')");
        // lo que dejo el scrap en C:\buzon\<rfc>\recibidas\2019\6\auditoria\ (en Linux, "\" es parte del nombre)
        string carpeta = "C:\\buzon\\EDE010101AB1\\recibidas\\2019\\6\\auditoria\\";
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        Directory.CreateDirectory(carpeta);
        // Files for the shared UUID and for one that exists only in the SAT download.
        foreach (var (u, folio) in new[] { (enAmbos, "7611"), (soloSat, "7612") })
            Bajado(Factura(u, folio, "ANO010101AA1", "2019-06-10"), carpeta);
        C<DateTimePicker>(a, "scrapini").Value = new DateTime(2019, 6, 1);
        C<DateTimePicker>(a, "scrapfin").Value = new DateTime(2019, 6, 30);
        Vacia();
        // Answers the prompt button34 shows with an empty string.
        Programa.Respuestas.Enqueue("");
        Boton(a, "button34");
        var ok = C<PictureBox>(a, "pok").Image;
        var ada = C<DataTable>(a, "dtauditADA").Rows.Cast<DataRow>().ToList();
        var sat = C<DataTable>(a, "dtaudit").Rows.Cast<DataRow>().ToList();
        // The status column holds the pok image object itself for matches, so Same compares
        // identity.
        Assert.Same(ok, ada.Single(r => r["UUID"].ToString() == enAmbos)["status"]);
        Assert.NotSame(ok, ada.Single(r => r["UUID"].ToString() == soloAda)["status"]);
        Assert.Equal(145.0, (double)ada.Single(r => r["UUID"].ToString() == enAmbos)["pago"]);
        Assert.Same(ok, sat.Single(r => r["UUID"].ToString() == enAmbos)["status"]);
        Assert.NotSame(ok, sat.Single(r => r["UUID"].ToString() == soloSat)["status"]);
        Boton(a, "button35");   // cierra el reporte
        // button35 hides the report panel panel5.
        Assert.False(C<Panel>(a, "panel5").Visible);
        a.Close();
    }

    [Fact]
    public void CargaRecibosDeNominaEmitidosPorLaEmpresa()
    {
        string uuid = NuevoUuid();
        string xml = Factura(uuid, "7701", "EDE010101AB1", "2026-11-30");
        // Turns the invoice into a payroll receipt to an employee RFC, issued by the company.
        File.WriteAllText(xml, File.ReadAllText(xml).Replace(@"TipoDeComprobante=""I""", @"TipoDeComprobante=""N""").Replace(@"Descripcion=""TORNILLO HEXAGONAL""", @"Descripcion=""Pago de nómina""")
            .Replace(@"Receptor Rfc=""EDE010101AB1""", @"Receptor Rfc=""PEGJ800101AB1"""));
        var a = Abre();
        Vacia();
        Programa.EligeArchivo(xml);
        Clic(a, "nominaToolStripMenuItem");
        Espera(a, () => !C<Panel>(a, "panel4").Visible && C<ToolStripMenuItem>(a, "enviarServidorToolStripMenuItem").Enabled);
        Assert.Equal("Nomina", C<Label>(a, "Ltipocomprobante").Text);
        var desc = (DataTable)C<DataGridView>(a, "griddescuentos").DataSource;
        Assert.Equal("NOMINA", C<DataGridView>(a, "griddescuentos").Columns["descuento"].HeaderText);
        Assert.Equal(uuid, desc.Rows[0]["UUID"]);
        // The concept amount 125.00 is stored as a long, 125.
        Assert.Equal(125L, desc.Rows[0]["descuento"]);             // el importe del concepto
        Assert.Equal("PEGJ800101AB1", desc.Rows[0]["rfc"]);         // el empleado que recibe
        a.Close();
    }

    static string[] Uuids(DataGridView g) =>
        g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["uuid"].Value.ToString()).ToArray();

    [Fact]
    public void ConsultaLasEmitidasDelPeriodo()
    {
        string emitida = NuevoUuid(), recibida = NuevoUuid(), fuera = NuevoUuid();
        var a = Abre();
        int id = Siembra(emitida, "7801", "CLIENTE ADA 7801", "x.xml", "05/10/2018", "I");
        Programa.Sql("update filesxml set nombrefile='Emitida7801.xml', rfc='EDE010101AB1' where id=" + id);
        Siembra(recibida, "7802", "FERRETERIA ADA 7802", "x.xml", "05/11/2018");
        id = Siembra(fuera, "7803", "CLIENTE ADA 7803", "x.xml", "06/10/2018", "I");
        Programa.Sql("update filesxml set nombrefile='Emitida7803.xml' where id=" + id);
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2018, 5, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2018, 5, 31);
        Boton(a, "button6");
        Assert.Equal(new[] { emitida }, Uuids(C<DataGridView>(a, "directo")));
        // The income total shows two decimals.
        Assert.Equal("145.00", C<Label>(a, "lingresos").Text);   // ingreso de la empresa: tipo I con su RFC
        a.Close();
    }

    [Fact]
    public void ConsultaPorProveedorEnElPeriodo()
    {
        string uno = NuevoUuid(), otro = NuevoUuid();
        var a = Abre();
        Siembra(uno, "7804", "TORNILLERIA DEL VALLE 7804", "x.xml", "05/12/2018");
        Siembra(otro, "7805", "PINTURAS DEL NORTE 7805", "x.xml", "05/12/2018");
        C<DateTimePicker>(a, "fechini").Value = new DateTime(2018, 5, 1);
        C<DateTimePicker>(a, "fechfin").Value = new DateTime(2018, 5, 31);
        C<TabControl>(a, "tabControl1").SelectedTab = C<TabPage>(a, "tabPage2");
        Vacia();
        // The answer is part of the provider name; only the matching provider is listed.
        Programa.Respuestas.Enqueue("DEL VALLE 7804");
        Clic(a, "porProveedorToolStripMenuItem");
        Assert.Equal(new[] { uno }, Uuids(C<DataGridView>(a, "directo")));
        // After this query the provision button is shown.
        Assert.True(C<Button>(a, "button13").Visible);   // ya se puede provisionar
        a.Close();
    }

    [Fact]
    public void ConsultaPorCheque()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        int id = Siembra(uuid, "7806", "FERRETERIA ADA 7806", "x.xml");
        Programa.Sql("update filesxml set cheque='TR-7806' where id=" + id);
        C<TabControl>(a, "tabControl1").SelectedTab = C<TabPage>(a, "tabPage2");
        Vacia();
        Programa.Respuestas.Enqueue("TR-7806");
        // This menu item searches by the cheque column.
        Clic(a, "porFacturaToolStripMenuItem");
        Assert.Equal(new[] { uuid }, Uuids(C<DataGridView>(a, "directo")));
        a.Close();
    }

    // un xml que bajo el scrap (o que el usuario puso) en la carpeta del mes, con su nombre
    static void Bajado(string xml, string carpeta) => File.Copy(xml, Path.Combine(carpeta, Path.GetFileName(xml)), true);

    [Fact]
    public void ComparaLosRecibidosBajadosDelSatConElAda()
    {
        string enAda = NuevoUuid(), nuevo = NuevoUuid();
        var a = Abre();
        Siembra(enAda, "7921", "FERRETERIA ADA 7921", "x.xml", "07/10/2017");
        // lo que dejo el scrap de recibidos en C:\buzon\<rfc>\recibidas\2017\7\ (en Linux, "\" es parte del nombre)
        string carpeta = "C:\\buzon\\EDE010101AB1\\recibidas\\2017\\7\\";
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        Directory.CreateDirectory(carpeta);
        foreach (var (u, folio) in new[] { (enAda, "7921"), (nuevo, "7922") })
            Bajado(Factura(u, folio, "ANO010101AA1", "2017-07-10"), carpeta);
        // Only the start date is set; the folder read is that date's month.
        C<DateTimePicker>(a, "scrapini").Value = new DateTime(2017, 7, 1);
        Boton(a, "button24");
        var t = ((DataTable)C<DataGridView>(a, "gridaudit").DataSource).Rows.Cast<DataRow>().ToList();
        // The cheque column shows whether each downloaded UUID is already in filesxml, and the
        // folio is read from the XML.
        Assert.Equal("Encontrado..", t.Single(x => x["uuid"].ToString() == enAda)["cheque"]);
        Assert.Equal("No", t.Single(x => x["uuid"].ToString() == nuevo)["cheque"]);
        Assert.Equal("7922", t.Single(x => x["uuid"].ToString() == nuevo)["factura"]);
        a.Close();
    }

    [Fact]
    public void ComparaLasEmitidasBajadasDelSatConLosPedidos()
    {
        string conXml = NuevoUuid(), sinXml = NuevoUuid();
        var a = Abre();
        string carpeta = "C:\\buzon\\EDE010101AB1\\emitidas\\2017\\8\\";
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        Directory.CreateDirectory(carpeta);
        Bajado(Factura(conXml, "7911", "EDE010101AB1", "2017-08-10"), carpeta);
        // pedidos facturados del mes: uno con su xml bajado, otro timbrado sin xml
        Programa.Sql("insert into pedidos(nopedido,nofactura,precio2,uuid,usuario,fechaalta) values (7911,7911,145,'" + conXml + "','DEMO','08/10/2017')");
        Programa.Sql("insert into pedidos(nopedido,nofactura,precio2,uuid,usuario,fechaalta) values (7912,7912,300,'" + sinXml + "','DEMO','08/11/2017')");
        C<DateTimePicker>(a, "scrapini").Value = new DateTime(2017, 8, 1);
        Boton(a, "button27");
        var t = C<DataTable>(a, "dtada").Rows.Cast<DataRow>().ToList();
        var r = t.Single(x => x["uuid"].ToString() == conXml);
        Assert.Equal("7911", r["fact_evsarel"]);
        Assert.Equal(145.0, r["monto_polar"]);
        // The order without an XML is found through UUID_polar and still shows its 300.
        Assert.Equal(300.0, t.Single(x => x["UUID_polar"].ToString() == sinXml)["monto_polar"]);
        Assert.Equal("145.00", C<Label>(a, "totalsoft").Text);
        a.Close();
    }

    [Fact]
    public void ConciliaLaCarpetaDeXmlDeUnProveedor()
    {
        string uuid = NuevoUuid();
        var a = Abre();
        Programa.Sql("insert into prov_nota30(noprov,nombre,rfc) values (79,'TORNILLOS NOTA 7931','NOT010101AA1')");
        Programa.Sql("insert into orden_compra(nopedido,nocliente,precio2,nofactura,usuario) values (79310,79,145,7931,'nota30')");
        // Policy number 0 with no matching header row.
        Programa.Sql("insert into poliza_itemIII(nopoliza,uuid,haber,usuario) values (0,'" + uuid + "',145,'nota30')");   // sin encabezado
        Programa.Sql("insert into polhd_nota30(referencia,fecha,comentario,debe,haber,tipo,usuario) values ('Pago-7931','01/20/2026','PAGO 7931',145,145,'E','nota30')");
        string carpeta = Path.Combine(Programa.Datos, "nota30");
        Directory.CreateDirectory(carpeta);
        string xml = Path.Combine(carpeta, "f7931.xml");
        File.Copy(Factura(uuid, "7931", "NOT010101AA1", "2026-01-15"), xml, true);
        C<TextBox>(a, "pwds").Text = "CPA";
        // Answers the folder dialog that button3 opens, so it must be set up before the click.
        EligeCarpeta(carpeta);
        Boton(a, "button3");
        string texto = C<RichTextBox>(a, "richTextBox1").Text;
        // The report names the missing provision with the order number and the file path.
        Assert.Contains("no existe la provision:79310de:" + xml, texto);
        Assert.Contains("FACTURA:7931-79310 y Fac:7931", texto);
        a.Close();
    }
}
