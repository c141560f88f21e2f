// Pruebas de Budgets (presupuestos por centro de costos, requisiciones y su orden de compra), desde el menu "presupuesto" de Form1.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

public class BudgetsTests
{
    /// <summary>
    /// Every query goes through Programa.Sql, which returns its result as a DataTable; inserts and
    /// updates use the same call and ignore the table it returns.
    /// </summary>
    static DataTable Sql(string sql) => Programa.Sql(sql);
    /// <summary>
    /// Reads a member of the form by its name through Programa.Campo, which lets tests reach the
    /// Budgets controls by their designer names.
    /// </summary>
    static T C<T>(object f, string nombre) => Programa.Campo<T>(f, nombre);
    /// <summary>
    /// Eight uppercase hex characters from a new Guid; tests add them to cost-center names and item
    /// codes, so a test's rows can be told apart from rows left by earlier runs in the same
    /// database.
    /// </summary>
    static string Llave() => Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
    /// <summary>
    /// Drains every queued prompt answer, so an answer left by an earlier test cannot be taken by a
    /// prompt in this one.
    /// </summary>
    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } }
    /// <summary>
    /// Reads under the same lock that guards Programa.Mensajes; returns null when no message has
    /// been shown yet.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault(); }
    /// <summary>
    /// Copies the messages under the lock, for checks on a message that may not be the last one.
    /// </summary>
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // un centro de costos nuevo de la empresa sembrada; devuelve su id
    static int CentroCostos(string nombre)
    {
        // The cost center is created with account 6000 under user DEMO, the same seeded user that
        // the other inserts here use.
        Sql("insert into centrocostos(centro,cuenta,usuario) values ('" + nombre + "','6000','DEMO')");
        // The name carries a Llave suffix, so max(id) for that name is the row just inserted;
        // Convert accepts whatever numeric type the query returns.
        return Convert.ToInt32(Sql("select max(id) from centrocostos where centro='" + nombre + "'").Rows[0][0]);
    }

    // Abre Budgets desde el menu de Form1 y elige el centro de costos
    static Budgets Abre(int cc)
    {
        // The culture is set on the test thread before Budgets opens, so formatting that depends
        // on the thread's culture uses es-MX, where the decimal separator is a period. Partida
        // builds its SQL after this call, so a price of 12.5 reaches the SQL as 12.5.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        // Entrar returns the main form; answers and messages are reset after logging in, so
        // UltimoMensaje later sees only what Budgets shows.
        var f = Programa.Entrar();
        Vacia();
        lock (Programa.Mensajes) Programa.Mensajes.Clear();
        // The form is opened through its menu item, as a user would open it, and Abierto then
        // returns the Budgets instance that this click left open.
        Programa.Menu(f, "presupuestoToolStripMenuItem");
        var b = Programa.Abierto<Budgets>();
        // The cost center is selected by its id as the combo's value; DoEvents lets the selection
        // handlers run before the caller uses the form.
        C<ComboBox>(b, "cbobudget").SelectedValue = cc;
        Application.DoEvents();
        return b;
    }

    static void Menu(Budgets b, string item)
    {
        // PerformClick raises the item's Click handler at once; DoEvents then processes whatever
        // that handler posted to the message loop.
        C<ToolStripMenuItem>(b, item).PerformClick();
        Application.DoEvents();
    }

    static void Clic(Form f, string grid, string manejador, string columna, int renglon)
    {
        // The current cell is moved first, and the handler is then called directly with the same
        // column and row, so a handler that reads either CurrentCell or its event arguments sees
        // the same cell.
        var g = C<DataGridView>(f, grid);
        g.CurrentCell = g.Rows[renglon].Cells[columna];
        Programa.Llama(f, manejador, g, new DataGridViewCellEventArgs(g.Columns[columna].Index, renglon));
        Application.DoEvents();
    }

    /// <summary>
    /// Returns the index of the first real row whose cell text equals valor. The new-row
    /// placeholder is skipped because its Value is null, and First throws when no row matches.
    /// </summary>
    static int Renglon(DataGridView g, string columna, string valor) =>
        g.Rows.Cast<DataGridViewRow>().First(x => !x.IsNewRow && x.Cells[columna].Value.ToString() == valor).Index;

    // partidas del presupuesto del centro de costos (como las deja la importacion; la tabla la crea Budgets al abrir)
    static void Partida(int cc, string codigo, string descripcion, decimal precio, decimal cantidad)
    {
        // Each item is stored with presupuesto as its unit price, real at 0, noitem at 1 and fixed
        // request and capture dates. For example, Partida(cc, "A…", "ARENA", 300, 2) budgets 2
        // units at 300 each.
        Sql("insert into budget(codigo,descripcion,usuario,cc,presupuesto,real,cantidad,noitem,fecha_solicitud,fechacaptura) values ('" +
            codigo + "','" + descripcion + "','DEMO'," + cc + "," + precio + ",0," + cantidad + ",1,'12/01/2026','12/01/2026')");
    }

    // crea la requisicion de todas las partidas del centro (menu "por presupuesto original"); devuelve su numero
    static string Requisicion(Budgets b)
    {
        // The catalogos item re-reads the cost center's items before the requisition is built. The
        // queued "SI" answers the confirmation prompt, and unless "Termino el proceso." is the
        // last message the helper fails the calling test.
        Menu(b, "catalogosToolStripMenuItem");
        Programa.Respuestas.Enqueue("SI");
        Menu(b, "porPresupuestoOriginalToolStripMenuItem");
        Assert.Equal("Termino el proceso.", UltimoMensaje());
        // The new requisition number is read back from the noreqs label, where the form shows it.
        return C<Label>(b, "noreqs").Text;
    }

    [Fact]
    public void ImportarExcelAgregaLasPartidasAlCentroDeCostos()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        // The workbook is written under Programa.Datos with the key in its file name, so each run
        // writes its own file.
        string xlsx = Path.Combine(Programa.Datos, "presupuesto" + k + ".xlsx");
        using (var libro = new ClosedXML.Excel.XLWorkbook())
        {
            var h = libro.AddWorksheet("Hoja1");
            // This is the header row; the data rows below follow the same column order: quantity,
            // description, price, code and credit.
            h.Cell(1, 1).Value = "Cantidad"; h.Cell(1, 2).Value = "Descripcion"; h.Cell(1, 3).Value = "Precio"; h.Cell(1, 4).Value = "Codigo"; h.Cell(1, 5).Value = "Credito";
            // The asserts below expect this row's credit of 100 in budget.real and its price of
            // 250.5 in presupuesto.
            h.Cell(2, 1).Value = 3; h.Cell(2, 2).Value = "CEMENTO GRIS"; h.Cell(2, 3).Value = 250.5; h.Cell(2, 4).Value = "C1" + k; h.Cell(2, 5).Value = 100;
            h.Cell(3, 1).Value = 10; h.Cell(3, 2).Value = "VARILLA 3/8"; h.Cell(3, 3).Value = 95; h.Cell(3, 4).Value = "C2" + k; h.Cell(3, 5).Value = 0;
            libro.SaveAs(xlsx);
        }
        var b = Abre(cc);
        // "Budgets" answers the password prompt that the import shows first;
        // ImportarConOtroPasswordNoAgregaPartidas shows that another answer stops the import.
        Programa.Respuestas.Enqueue("Budgets");
        // This path is what the file dialog returns when the import asks for the workbook.
        Programa.EligeArchivo(xlsx);
        Menu(b, "importarExcelToolStripMenuItem");
        Assert.Equal("Proceso finalizado... ", UltimoMensaje());
        // Both codes share the key suffix, so ordering by codigo puts the C1 row ahead of the C2
        // row.
        var t = Sql("select * from budget where cc=" + cc + " order by codigo");
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("C1" + k, t.Rows[0]["codigo"]);
        Assert.Equal("CEMENTO GRIS", t.Rows[0]["descripcion"]);
        Assert.Equal(250.5m, Convert.ToDecimal(t.Rows[0]["presupuesto"]));
        Assert.Equal(3m, Convert.ToDecimal(t.Rows[0]["cantidad"]));
        Assert.Equal(100m, Convert.ToDecimal(t.Rows[0]["real"]));
        Assert.Equal(10m, Convert.ToDecimal(t.Rows[1]["cantidad"]));
        b.Close();
    }

    [Fact]
    public void ImportarConOtroPasswordNoAgregaPartidas()
    {
        int cc = CentroCostos("OBRA " + Llave());
        var b = Abre(cc);
        // With this answer the import is expected to stop at the password check, so this test
        // prepares no workbook and chooses no file.
        Programa.Respuestas.Enqueue("otra");
        Menu(b, "importarExcelToolStripMenuItem");
        Assert.Equal("cuidado no es el password de UPLOAD", UltimoMensaje());
        // The cost center is new to this test, so finding none of its budget rows shows that
        // nothing was inserted.
        Assert.Equal(0, Sql("select * from budget where cc=" + cc).Rows.Count);
        b.Close();
    }

    [Fact]
    public void ElPresupuestoDeUnCentroMuestraSusPartidasYSumaLasElegidas()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        var b = Abre(cc);
        // The items are inserted after Budgets has opened; the catalogos menu below re-reads them
        // into gridbudget.
        Partida(cc, "A" + k, "ARENA", 300, 2);
        Partida(cc, "B" + k, "BLOCK", 12.5m, 100);
        Menu(b, "catalogosToolStripMenuItem");
        var g = C<DataGridView>(b, "gridbudget");
        // Only real rows are counted; the grid's placeholder row for new entries is left out.
        Assert.Equal(2, g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        // Each click goes through the handler of the Selecciona column, and the monto label must
        // then hold the total of the chosen rows.
        Clic(b, "gridbudget", "gridbudget_CellContentClick", "Selecciona", Renglon(g, "codigo", "A" + k));
        Clic(b, "gridbudget", "gridbudget_CellContentClick", "Selecciona", Renglon(g, "codigo", "B" + k));
        // The total is price times quantity over the chosen rows: 300 × 2 + 12.5 × 100 = 600 +
        // 1250 = 1850.
        Assert.Equal(1850.0, milibreria.retornanumero(C<Label>(b, "monto").Text));
        b.Close();
    }

    [Fact]
    public void UnaRequisicionTomaLasPartidasPendientesDelCentro()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        Partida(cc, "B" + k, "BLOCK", 12.5m, 100);
        Menu(b, "catalogosToolStripMenuItem");
        var g = C<DataGridView>(b, "gridbudget");
        // Cant holds the quantity to request: all 2 units of ARENA, but only 80 of the 100 BLOCK
        // that were budgeted.
        g.Rows[Renglon(g, "codigo", "A" + k)].Cells["Cant"].Value = "2";
        g.Rows[Renglon(g, "codigo", "B" + k)].Cells["Cant"].Value = "80";
        // The new description for BLOCK is checked in reqdesc_DEMO below.
        g.Rows[Renglon(g, "codigo", "B" + k)].Cells["NuevaDescripcion"].Value = "BLOCK HUECO 15";
        Programa.Respuestas.Enqueue("SI");
        // "por captura" builds the requisition from the quantities typed into the grid, once the
        // queued "SI" has confirmed it.
        Menu(b, "porCapturaToolStripMenuItem");
        Assert.Equal("Termino el proceso.", UltimoMensaje());
        string noreq = C<Label>(b, "noreqs").Text;
        // There is one header row per item for this requisition and cost center, so two in all.
        Assert.Equal(2, Sql("select * from req_DEMO where noreq=" + noreq + " and cc=" + cc).Rows.Count);
        var mov = Sql("select * from movreq_DEMO where noreq=" + noreq + " order by codigo");
        // Ordered by codigo, the quantities come back as ARENA 2 and then BLOCK 80, the typed
        // values rather than the budgeted 100.
        Assert.Equal(new[] { 2m, 80m }, mov.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["cant"])).ToArray());
        // The price of each movement comes from its item's presupuesto, which is 300 for ARENA.
        Assert.Equal(300m, Convert.ToDecimal(mov.Rows[0]["precio"]));
        Assert.Equal("BLOCK HUECO 15", Sql("select descripcion from reqdesc_DEMO where noreq=" + noreq + " and codigo='B" + k + "'").Rows[0][0]);
        // After the requisition, every budget row of the cost center has requis set to SI;
        // LaSegundaRequisicionSoloTomaLasPartidasNuevas depends on this marking.
        Assert.All(Sql("select requis from budget where cc=" + cc).Rows.Cast<DataRow>(), r => Assert.Equal("SI", r[0].ToString()));
        // la requisicion aparece en su lista
        Menu(b, "catalogosToolStripMenuItem");
        // After the re-read, gridreq must list the new number; the placeholder row is skipped
        // because its cells hold null.
        Assert.Contains(C<DataGridView>(b, "gridreq").Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow && r.Cells["noreq"].Value.ToString() == noreq);
        b.Close();
    }

    [Fact]
    public void LaSegundaRequisicionSoloTomaLasPartidasNuevas()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        // The first requisition takes ARENA, the only item the cost center has at that point.
        string primera = Requisicion(b);
        // BLOCK is added only after the first requisition, so it is the one pending item when the
        // second requisition runs.
        Partida(cc, "B" + k, "BLOCK", 12.5m, 100);
        string segunda = Requisicion(b);
        // Each requisition gets its own number.
        Assert.NotEqual(primera, segunda);
        // Both the header rows and the movement rows of the second requisition hold only the BLOCK
        // code.
        Assert.Equal(new[] { "B" + k }, Sql("select codigo from req_DEMO where noreq=" + segunda).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
        Assert.Equal(new[] { "B" + k }, Sql("select codigo from movreq_DEMO where noreq=" + segunda).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
        b.Close();
    }

    // prepara la orden de compra de la requisicion: elige sus partidas con la cantidad y precio de la orden
    static void OrdenDe(Budgets b, string noreq, int noprov, decimal precioA, string soloCodigosDe = "")
    {
        Menu(b, "catalogosToolStripMenuItem");                 // vuelve a leer las requisiciones del centro
        var gr = C<DataGridView>(b, "gridreq");
        // Clicking the Selection column on the requisition's row loads its movements into gridmov.
        Clic(b, "gridreq", "gridreq_CellContentClick", "Selection", Renglon(gr, "noreq", noreq));
        var m = C<DataGridView>(b, "gridmov");
        // Every movement row gets an order quantity equal to its requested quantity and an order
        // price: precioA for codes starting with A, and the requisition price for the rest. With
        // precioA at 320, ARENA goes on the order at 320 while BLOCK keeps 12.5.
        foreach (DataGridViewRow r in m.Rows)
        {
            if (r.IsNewRow) continue;
            r.Cells["CantOC"].Value = r.Cells["Cant"].Value.ToString();
            r.Cells["PrecOC"].Value = r.Cells["Codigo"].Value.ToString().StartsWith("A") ? precioA.ToString() : r.Cells["Precio"].Value.ToString();
            // Only the matching rows are ticked in the OC column. The default "" matches every
            // code, because any string starts with the empty string, while "A" leaves BLOCK out.
            if (r.Cells["Codigo"].Value.ToString().StartsWith(soloCodigosDe))
                Clic(b, "gridmov", "gridmov_CellContentClick", "OC", r.Index);
        }
        // The generate item shows the purchase-order fields that the lines below fill in.
        Menu(b, "generarOCToolStripMenuItem1");
        var prov = C<ComboBox>(b, "cbocliente");
        prov.SelectedValue = noprov;
        // Setting SelectedValue in code does not move focus, so cbocliente_Leave is called
        // directly to run what leaving the box would run.
        Programa.Llama(b, "cbocliente_Leave");
        // The remaining order fields are filled as text, the way a user would type them.
        C<ComboBox>(b, "cboalmacen").Text = "MATRIZ";
        C<TextBox>(b, "diascred").Text = "30";
        C<TextBox>(b, "textBox1").Text = "30";
        C<TextBox>(b, "montocred").Text = "10000";
        C<TextBox>(b, "TC").Text = "1";
        C<ComboBox>(b, "moneda").Text = "Pesos";
    }

    static int Proveedor(string k)
    {
        // Random.Next(99999) returns a value from 0 to 99998, so supplier numbers fall between
        // 700000 and 799998; the key makes the supplier's name and email differ on each run.
        int noprov = 700000 + new Random().Next(99999);
        Sql("insert into prov_DEMO(noprov,nombre,usuario,email) values (" + noprov + ",'MATERIALES " + k + "','DEMO','ventas" + k.ToLower() + "@materiales.example')");
        return noprov;
    }

    /// <summary>
    /// Each file in the correo folder under Programa.Datos is read as one sent message; a missing
    /// folder counts as no mail at all.
    /// </summary>
    static string[] Correos() => Directory.Exists(Path.Combine(Programa.Datos, "correo"))
        ? Directory.GetFiles(Path.Combine(Programa.Datos, "correo")) : new string[0];

    [Fact]
    public void LaOrdenDeCompraSeGuardaYAvisaLasDiferenciasDePrecio()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        int noprov = Proveedor(k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        Partida(cc, "B" + k, "BLOCK", 12.5m, 100);
        string noreq = Requisicion(b);
        // ARENA goes on the order at 320 against its budget of 300, so the order carries a price
        // difference from the requisition.
        OrdenDe(b, noreq, noprov, 320);
        // The order total is 2 × 320 + 100 × 12.5 = 640 + 1250 = 1890.
        Assert.Equal(2 * 320 + 100 * 12.5, milibreria.retornanumero(C<Label>(b, "montooc").Text));
        // button2 checks the passw box when it saves; SinElPasswordNoSeGuardaLaOrdenDeCompra shows
        // what happens with another value.
        C<TextBox>(b, "passw").Text = "MagicWord";
        // Counting the mail files first lets the check below pick out only the mail that this save
        // writes.
        int antes = Correos().Length;
        C<Button>(b, "button2").PerformClick();
        Application.DoEvents();
        Assert.Equal("Orden de Compra Almacenada", UltimoMensaje());
        // The mail confirmation is shown before the save message, so it is searched for among all
        // messages instead of being read as the last one.
        Assert.Contains("Mensaje enviado satisfactoriamente", Mensajes());
        // nocode holds the order key and newoc the order number; both are read back after the
        // save.
        string clave = C<Label>(b, "nocode").Text;
        var oc = Sql("select * from orden_compra where claveoc='" + clave + "' and nocliente=" + noprov + " order by codigo");
        // There is one orden_compra row per ticked movement, and ordering by codigo puts ARENA
        // first.
        Assert.Equal(2, oc.Rows.Count);
        Assert.Equal("A" + k, oc.Rows[0]["codigo"]);
        Assert.Equal(320m, Convert.ToDecimal(oc.Rows[0]["precio1"]));
        Assert.Equal(2m, Convert.ToDecimal(oc.Rows[0]["cantidad"]));
        Assert.Equal("MATRIZ", oc.Rows[0]["almacen"]);
        Assert.Equal(C<Label>(b, "newoc").Text, oc.Rows[0]["nopedido"].ToString());
        // Every movement of the requisition is stamped with the new order number.
        Assert.All(Sql("select oc from movreq_DEMO where noreq=" + noreq).Rows.Cast<DataRow>(), r => Assert.Equal(C<Label>(b, "newoc").Text, r[0].ToString()));
        // The files are sorted by write time and the ones that existed before are skipped; Single
        // fails unless exactly one new mail appeared.
        var correo = Correos().OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText).Single();
        Assert.Contains("Subject: Diferencias entre Requisicion y Orden De Compra", correo);
        // The mail is addressed to the supplier email that Proveedor created.
        Assert.Contains("To: ventas" + k.ToLower() + "@materiales.example", correo);
        b.Close();
    }

    [Fact]
    public void LaOrdenDeCompraSumaSoloLosRenglonesSeleccionados()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        int noprov = Proveedor(k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        Partida(cc, "B" + k, "BLOCK", 12.5m, 100);
        // With "A", only ARENA is ticked, even though BLOCK still receives its order price and
        // quantity.
        OrdenDe(b, Requisicion(b), noprov, 320, "A");
        // Only ticked rows count toward the total: 2 × 320 = 640.
        Assert.Equal(2 * 320, milibreria.retornanumero(C<Label>(b, "montooc").Text));
        b.Close();
    }

    [Fact]
    public void SinElPasswordNoSeGuardaLaOrdenDeCompra()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        int noprov = Proveedor(k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        string noreq = Requisicion(b);
        OrdenDe(b, noreq, noprov, 300);
        // Any value other than the accepted password is refused.
        C<TextBox>(b, "passw").Text = "otra";
        C<Button>(b, "button2").PerformClick();
        Assert.Equal("no es el password de acceso", UltimoMensaje());
        // The supplier number is new to this test, so having no order rows for it at all shows
        // that nothing was saved.
        Assert.Equal(0, Sql("select * from orden_compra where nocliente=" + noprov).Rows.Count);
        b.Close();
    }

    // la carpeta como la arma el programa (Application.StartupPath + "\\COMPRAS\\" + Usuario): en Linux, nombres de archivo con barras invertidas
    static string Carpeta() => Application.StartupPath + "\\COMPRAS\\" + milibreria.Usuario;

    [Fact]
    public void LosPdfDeLaRequisicionYDeExistencias()
    {
        string k = Llave();
        int cc = CentroCostos("OBRA " + k);
        var b = Abre(cc);
        Partida(cc, "A" + k, "ARENA", 300, 2);
        Partida(cc, "B" + k, "BLOCK", 12.5m, 4);
        string noreq = Requisicion(b);
        // The report folder is created and given a blank 120×40 JPEG as logo.jpg before either
        // report runs.
        Directory.CreateDirectory(Carpeta());
        using (var bmp = new System.Drawing.Bitmap(120, 40))
            bmp.Save(Carpeta() + "\\logo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        // The report file is named P plus the requisition number padded to six digits, so
        // requisition 42 gives P000042.pdf; both reports below write to this same name.
        string pdf = Carpeta() + "\\P" + Convert.ToInt32(noreq).ToString("000000") + ".pdf";
        // en cada reporte el Subtotal suma los importes de las partidas (600 + 50)
        Menu(b, "requisicionToolStripMenuItem");
        // TextoPdf returns the PDF's text, where literal strings appear in parentheses, so "(650)"
        // is the subtotal as printed.
        Assert.Contains("(650)", Programa.TextoPdf(pdf));
        // Deleting the first report makes the next check read a file that the existence report
        // wrote itself.
        File.Delete(pdf);
        Menu(b, "existenciaAlmacenToolStripMenuItem");
        Assert.Contains("(650)", Programa.TextoPdf(pdf));
        // The existence report must not fall back to its no-data message.
        Assert.DoesNotContain("cuidado nohay datos orden de compra..", Mensajes());
        b.Close();
    }
}
