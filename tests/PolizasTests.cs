// Pruebas de polizas (polizas contables), abierto desde el menu de Form1 (polizasToolStripMenuItem, permiso de contabilidad).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Runs the accounting-entry form the way a user would, through its menu items, buttons and grids,
/// and then checks what ended up in the database tables, in the recorded messages and in the files
/// written to disk. Prepara seeds the shared data once per process. Siembra writes finished entries
/// straight to the tables, and Abre logs in and opens the form from the main menu. Prompts are
/// answered from the Programa.Respuestas queue and shown messages are read from Programa.Mensajes,
/// so tests call Vacia before an action whose messages they check. No two tests seed entries in the
/// same month, so date-filtered searches and closings see that test's own entries.
/// </summary>
public class PolizasTests
{
    /// <summary>
    /// Set after the first Prepara call has seeded the accounts and the bank. Because it is static,
    /// it outlives the per-test class instances, so later tests in the same run skip the inserts.
    /// </summary>
    static bool sembrado;

    static void Prepara()
    {
        // The culture is set on every call, before the seeded check, so each test formats and
        // parses dates and numbers as es-MX no matter which test did the seeding.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        if (!sembrado)
        {
            // poliza_Contador_DEMO la crea "Verificar Tablas" (contraseña, S/N de nomina y los numeros iniciales de los contadores)
            MaketablesTests.Verifica("checking", "N", "1", "1", "1", "1", "1").Close();
            // cuentas de la empresa para las polizas capturadas y una cuenta de banco (lo que la empresa captura antes de hacer
            // polizas); las que pide la poliza de ventas (esventas CAJA, IVA POR PAGAR, VENTAS) vienen sembradas (schema.sql)
            foreach (var c in new[] {
                "'101-0001-000','CAJA','Deudora'", "'102-0001-000','BANCOS','Deudora'", "'105-0001-000','CLIENTES','Deudora'",
                "'208-0001-000','IVA POR PAGAR','Acreedora'", "'301-0001-000','RESULTADO DEL EJERCICIO','Acreedora'",
                "'401-0001-000','VENTAS','Acreedora'", "'501-0001-000','GASTOS GENERALES','Deudora'" })
                Programa.Sql("insert into catalogo(cuenta,descripcion,tipo,capturable,usuario) values (" + c + ",'S','DEMO')");
            Programa.Sql("insert into banco(banco,cuenta,usuario) values ('BANAMEX','0123456789','DEMO')");
            // The directory must exist before the tests that write the PDF and the XML into it.
            Directory.CreateDirectory(@"c:\galbelix\DEMO");
            sembrado = true;
        }
    }

    /// <summary>
    /// Each call logs in again and opens the form from its main-menu item. Prepara runs first, so
    /// the seeded accounts already exist when the form opens.
    /// </summary>
    static polizas Abre()
    {
        Prepara();
        var f = Programa.Entrar();
        Programa.Menu(f, "polizasToolStripMenuItem");
        return Programa.Abierto<polizas>();
    }

    /// <summary>
    /// Looks up a control by the field name the form gives it, so tests reach controls by those
    /// names.
    /// </summary>
    static T C<T>(polizas p, string nombre) => Programa.Campo<T>(p, nombre);

    static void Clic(polizas p, string item)
    {
        // PerformClick runs the handler at once, and DoEvents then lets any messages it posted run
        // before the test checks the results.
        C<ToolStripMenuItem>(p, item).PerformClick();
        Application.DoEvents();
    }

    static void Boton(polizas p, string boton)
    {
        C<Button>(p, boton).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Drains the queued prompt answers and clears the recorded messages. A later assertion then
    /// sees only the messages of the action under test, and no leftover answer is taken by a
    /// prompt.
    /// </summary>
    static void Vacia() { object r; while (Programa.Respuestas.TryDequeue(out r)) { } lock (Programa.Mensajes) Programa.Mensajes.Clear(); }

    /// <summary>
    /// Copies the list under the same lock, so assertions work on a snapshot instead of the live
    /// list.
    /// </summary>
    static string[] Mensajes() { lock (Programa.Mensajes) return Programa.Mensajes.ToArray(); }

    // una poliza escrita en la base (encabezado y partidas), como la deja la captura
    static int Siembra(DateTime fecha, string tipo, string referencia, params (string cuenta, string desc, double debe, double haber, string uuid)[] partidas)
    {
        // Runs Prepara first because the header insert needs poliza_Contador_DEMO, which Prepara
        // creates through Verifica.
        Prepara();
        // un número que no tenga encabezado ni partidas de otra prueba (las polizas de otros formularios dejan partidas en poliza_itemIII)
        int no = Math.Max(Convert.ToInt32(Programa.Sql("select max(nopoliza) from poliza_Contador_DEMO").Rows[0][0]),
                          Convert.ToInt32("0" + Programa.Sql("select max(nopoliza) from poliza_itemIII").Rows[0][0])) + 1;
        // The number chosen above is one past the larger of the two maxima. For example, a header
        // max of 40 and a line max of 55 give 56, and the "0" prefix turns an empty line-table
        // maximum into 0. Dates are written as MM/dd/yyyy in the invariant culture, so the text
        // does not follow the es-MX culture.
        string f = fecha.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        // The header stores the debit total on both its debe and its haber, so callers pass
        // balanced partidas; with no partidas the sum is 0.
        double suma = partidas.Sum(x => x.debe);
        Programa.Sql("insert into poliza_Contador_DEMO(nopoliza,referencia,fecha,comentario,debe,haber,tipo,nick,nopolant) values (" + no + ",'" + referencia + "','" + f + "','comentario " + referencia + "'," + suma + "," + suma + ",'" + tipo + "','admin',0)");
        // Each line is stored under user DEMO with tipocta Deudora, whatever the account. Only the
        // description has its quotes doubled, which lets names such as GASTOS O'HIGGINS be stored.
        foreach (var x in partidas)
            Programa.Sql("insert into poliza_itemIII(nopoliza,cuenta,desccta,debe,haber,fecha,referencia,usuario,uuid,tipocta) values (" + no + ",'" + x.cuenta + "','" + x.desc.Replace("'", "''") + "'," + x.debe + "," + x.haber + ",'" + f + "','" + referencia + "','DEMO','" + x.uuid + "','Deudora')");
        return no;
    }

    /// <summary>
    /// Returns only the DEMO lines of one entry, in numid order, so row 0 is the first line written
    /// and other users' lines with the same number are left out.
    /// </summary>
    static DataTable Partidas(int no) => Programa.Sql("select * from poliza_itemIII where usuario='DEMO' and nopoliza=" + no + " order by numid");

    // en la pestaña Consulta busca por fechas y escoge la poliza en gridpoliza como lo hace el clic del usuario
    static void Escoge(polizas p, DateTime del, DateTime al, int no)
    {
        C<TabControl>(p, "tabControl1").SelectedIndex = 1;
        C<DateTimePicker>(p, "lFecha").Value = del;
        C<DateTimePicker>(p, "lFecha2").Value = al;
        Clic(p, "buscarPolizaToolStripMenuItem");
        var g = C<DataGridView>(p, "gridpoliza");
        // First throws if the search did not list the number, which fails the test at this point.
        var fila = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["nopoliza"].Value?.ToString() == no.ToString());
        // The current cell is put on the same row the event names, so the grid's selection and the
        // handler's arguments agree.
        g.CurrentCell = fila.Cells["nopoliza"];
        // The handler is called by name with the nopoliza column and row index, the same arguments
        // a click on that cell passes.
        Programa.Llama(p, "gridpoliza_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["nopoliza"].Index, fila.Index));
        Application.DoEvents();
    }

    static void Renglon(DataGridView g, string cuenta, double debe, double haber)
    {
        // The account is chosen from the DescCuenta combo by the item whose text ends in the
        // account number, so the cell holds a value the combo column accepts. First throws if the
        // account is not in the list.
        int i = g.Rows.Add();
        var combo = (DataGridViewComboBoxColumn)g.Columns["DescCuenta"];
        g.Rows[i].Cells["DescCuenta"].Value = combo.Items.Cast<string>().First(x => x.EndsWith(cuenta));
        g.Rows[i].Cells["Debe"].Value = debe;
        g.Rows[i].Cells["Haber"].Value = haber;
        g.Rows[i].Cells["Comentario"].Value = "renglon " + cuenta;
    }

    [Fact]
    public void CapturaUnaPolizaNuevaYLaGraba()
    {
        var p = Abre();
        Vacia();
        // The capture starts with toolStripMenuItem1, before the header fields and the lines are
        // filled in.
        Clic(p, "toolStripMenuItem1");
        C<TextBox>(p, "textBox2").Text = "Deposito de caja";
        C<TextBox>(p, "textBox3").Text = "Captura prueba";
        // The third entry of comboBox1 is stored as tipo D, as the header check below asserts.
        C<ComboBox>(p, "comboBox1").SelectedIndex = 2;
        C<DateTimePicker>(p, "lfecha3").Value = new DateTime(2024, 3, 15);
        var g = C<DataGridView>(p, "dataGridView1");
        Renglon(g, "102-0001-000", 250.5, 0);
        Renglon(g, "101-0001-000", 0, 250.5);
        // The difference box reads "0" because the 250.5 debit on BANCOS equals the 250.5 credit
        // on CAJA.
        Assert.Equal("0", C<TextBox>(p, "dif").Text);
        // toolStripMenuItem5 saves the entry, and the stored message text ends with a space that
        // must match exactly.
        Clic(p, "toolStripMenuItem5");
        Assert.Contains("informacion almacenada ", Mensajes());
        var h = Programa.Sql("select * from poliza_Contador_DEMO where referencia='Deposito de caja'");
        Assert.Equal(1, h.Rows.Count);
        Assert.Equal("D", h.Rows[0]["tipo"].ToString());
        Assert.Equal(250.5, Convert.ToDouble(h.Rows[0]["debe"]));
        var l = Partidas(Convert.ToInt32(h.Rows[0]["nopoliza"]));
        Assert.Equal(2, l.Rows.Count);
        Assert.Equal("102-0001-000", l.Rows[0]["cuenta"].ToString());
        // The line description is the catalog name of 102-0001-000, not the Comentario text that
        // Renglon sets.
        Assert.Equal("BANCOS", l.Rows[0]["desccta"].ToString());
        Assert.Equal(250.5, Convert.ToDouble(l.Rows[0]["debe"]));
        // tipocta is Deudora even though this line is a credit, which matches CAJA's catalog type.
        Assert.Equal("Deudora", l.Rows[1]["tipocta"].ToString());
        Assert.Equal(new DateTime(2024, 3, 15), Convert.ToDateTime(l.Rows[1]["fecha"]));
        p.Close();
    }

    [Fact]
    public void UnaPolizaQueNoCuadraNoSeGraba()
    {
        var p = Abre();
        Vacia();
        Clic(p, "toolStripMenuItem1");
        C<TextBox>(p, "textBox2").Text = "No cuadra";
        C<ComboBox>(p, "comboBox1").SelectedIndex = 0;
        var g = C<DataGridView>(p, "dataGridView1");
        Renglon(g, "102-0001-000", 100, 0);
        Renglon(g, "101-0001-000", 0, 90);
        // A debit of 100 against a credit of 90 leaves a difference of 10, so the save stops with
        // the message and no header is written.
        Clic(p, "toolStripMenuItem5");
        Assert.Contains("la poliza no cuadra, favor de verificar", Mensajes());
        Assert.Equal(0, Programa.Sql("select * from poliza_Contador_DEMO where referencia='No cuadra'").Rows.Count);
        p.Close();
    }

    [Fact]
    public void BuscaPorFechasYMuestraLasPartidas()
    {
        int no = Siembra(new DateTime(2023, 5, 10), "E", "Pago luz", ("501-0001-000", "GASTOS GENERALES", 80, 0, ""), ("102-0001-000", "BANCOS", 0, 80, ""));
        var p = Abre();
        Escoge(p, new DateTime(2023, 5, 1), new DateTime(2023, 5, 31), no);
        // After the pick, nopol2 shows the chosen number and gridbody holds its lines; the new-row
        // placeholder is left out of the count.
        Assert.Equal(no.ToString(), C<Label>(p, "nopol2").Text);
        var b = C<DataGridView>(p, "gridbody");
        Assert.Equal(2, b.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        // Totals show two decimals, so 80 on each side is displayed as "80.00".
        Assert.Equal("80.00", C<Label>(p, "sumdebe").Text);
        Assert.Equal("80.00", C<Label>(p, "sumhaber").Text);
        p.Close();
    }

    [Fact]
    public void CambiaFechaTipoYReferenciaDelEncabezado()
    {
        int no = Siembra(new DateTime(2023, 6, 10), "D", "Original", ("501-0001-000", "GASTOS GENERALES", 50, 0, ""), ("101-0001-000", "CAJA", 0, 50, ""));
        var p = Abre();
        Escoge(p, new DateTime(2023, 6, 1), new DateTime(2023, 6, 30), no);
        Clic(p, "consultaToolStripMenuItem");
        var g = C<DataGridView>(p, "gridpoliza");
        // The reference is edited directly in the grid's current row, which is the entry Escoge
        // picked.
        g.CurrentRow.Cells["referencia"].Value = "Corregida";
        // The type combo is set by its text, and the header keeps only the letter E for "E greso".
        C<ComboBox>(p, "comboBox2").Text = "E greso";
        C<DateTimePicker>(p, "fechanueva").Value = new DateTime(2023, 6, 20);
        Clic(p, "grabaToolStripMenuItem");
        var h = Programa.Sql("select * from poliza_Contador_DEMO where nopoliza=" + no).Rows[0];
        Assert.Equal("Corregida", h["referencia"].ToString());
        Assert.Equal("E", h["tipo"].ToString());
        Assert.Equal(new DateTime(2023, 6, 20), Convert.ToDateTime(h["fecha"]));
        // The new date reaches every line of the entry as well as its header.
        Assert.All(Partidas(no).Rows.Cast<DataRow>(), r => Assert.Equal(new DateTime(2023, 6, 20), Convert.ToDateTime(r["fecha"])));
        p.Close();
    }

    [Fact]
    public void AgregaUnRenglonAUnaPolizaExistente()
    {
        int no = Siembra(new DateTime(2023, 7, 10), "D", "Para agregar", ("501-0001-000", "GASTOS GENERALES", 40, 0, ""), ("101-0001-000", "CAJA", 0, 40, ""));
        var p = Abre();
        Escoge(p, new DateTime(2023, 7, 1), new DateTime(2023, 7, 31), no);
        // button3 opens the add path, ctaatomar takes the account by its number suffix, and
        // button5 adds the line at row 2, after the two seeded lines. button6 writes it.
        Boton(p, "button3");
        var cta = C<ComboBox>(p, "ctaatomar");
        cta.SelectedItem = cta.Items.Cast<string>().First(x => x.EndsWith("208-0001-000"));
        Boton(p, "button5");
        var b = C<DataGridView>(p, "gridbody");
        b.Rows[2].Cells["Haber"].Value = 6.4;
        Boton(p, "button6");
        var l = Partidas(no);
        Assert.Equal(3, l.Rows.Count);
        Assert.Equal("208-0001-000", l.Rows[2]["cuenta"].ToString());
        // The stored third line carries the chosen account and the 6.4 credit typed into the grid.
        Assert.Equal(6.4, Convert.ToDouble(l.Rows[2]["haber"]));
        p.Close();
    }

    [Fact]
    public void BorraUnaPolizaConConfirmacion()
    {
        int no = Siembra(new DateTime(2023, 8, 10), "D", "Para borrar", ("501-0001-000", "GASTOS GENERALES", 10, 0, ""), ("101-0001-000", "CAJA", 0, 10, ""));
        // la partida de otra empresa con el mismo numero de poliza se queda
        Programa.Sql("insert into poliza_itemIII(nopoliza,cuenta,debe,haber,usuario) values (" + no + ",'101-0001-000',1,0,'OTRA')");
        var p = Abre();
        Escoge(p, new DateTime(2023, 8, 1), new DateTime(2023, 8, 31), no);
        Vacia();
        // "SI" is queued after Vacia, so it is the answer the confirmation prompt takes.
        Programa.Respuestas.Enqueue("SI");
        Clic(p, "masRenglonesToolStripMenuItem");
        // Only the DEMO lines are removed, while the OTRA line with the same number stays.
        Assert.Equal(0, Partidas(no).Rows.Count);
        Assert.Equal(1, Programa.Sql("select * from poliza_itemIII where usuario='OTRA' and nopoliza=" + no).Rows.Count);
        // The header is kept, not deleted: its reference becomes Cancelada and its debit 0, and a
        // log row names the entry's number.
        var h = Programa.Sql("select * from poliza_Contador_DEMO where nopoliza=" + no).Rows[0];
        Assert.Equal("Cancelada", h["referencia"].ToString());
        Assert.Equal(0.0, Convert.ToDouble(h["debe"]));
        Assert.Equal(1, Programa.Sql("select * from LogFile where operacion='borra poliza " + no + "'").Rows.Count);
        p.Close();
    }

    [Fact]
    public void ImprimeLaPolizaEnPdf()
    {
        int no = Siembra(new DateTime(2023, 9, 10), "D", "Para imprimir", ("501-0001-000", "GASTOS GENERALES", 12.5, 0, ""), ("101-0001-000", "CAJA", 0, 12.5, ""));
        var p = Abre();
        Escoge(p, new DateTime(2023, 9, 1), new DateTime(2023, 9, 30), no);
        // The old file is deleted first, so reading it afterwards proves this click wrote it; a
        // PDF file begins with the bytes "%PDF".
        File.Delete(@"c:\galbelix\DEMO\poliza.pdf");
        Clic(p, "individualToolStripMenuItem");
        var pdf = File.ReadAllBytes(@"c:\galbelix\DEMO\poliza.pdf");
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
        p.Close();
    }

    [Fact]
    public void CreaElXmlDePolizasDelMes()
    {
        // el cuadro del periodo propone el año 2014
        int no = Siembra(new DateTime(2014, 4, 3), "I", "Cobro 2014", ("102-0001-000", "BANCOS", 116, 0, "UUID-XML-1"), ("105-0001-000", "CLIENTES", 0, 116, "UUID-XML-1"));
        var p = Abre();
        Directory.CreateDirectory(@"c:\galbelix\DEMO");
        File.Delete(@"c:\galbelix\DEMO\polizas.xml");
        Vacia();
        // "04" is the answer to the period prompt, and the seeded entry falls in April 2014.
        Programa.Respuestas.Enqueue("04");
        Clic(p, "crearXMLToolStripMenuItem");
        Assert.Contains("terminado el proceso", Mensajes());
        var x = new System.Xml.XmlDocument();
        x.Load(@"c:\galbelix\DEMO\polizas.xml");
        // Single throws if the entry is missing or written more than once.
        var pol = x.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>().Single(e => e.GetAttribute("Num") == no.ToString());
        Assert.Equal("1", pol.GetAttribute("Tipo"));
        Assert.Equal("2014-04-03", pol.GetAttribute("Fecha"));
        var t = pol.ChildNodes.OfType<System.Xml.XmlElement>().Where(e => e.LocalName == "Transaccion").ToArray();
        Assert.Equal(2, t.Length);
        Assert.Equal("102-0001-000", t[0].GetAttribute("NumCta"));
        // Each transaction holds exactly one child element, which carries the UUID of its line.
        Assert.Equal("UUID-XML-1", t[0].ChildNodes.OfType<System.Xml.XmlElement>().Single().GetAttribute("UUID_CFDI"));
        // el monto del comprobante es el de su transaccion, no el de toda la poliza
        Assert.Equal("116", t[0].ChildNodes.OfType<System.Xml.XmlElement>().Single().GetAttribute("Monto"));
        p.Close();
    }

    [Fact]
    public void EscribeElLibroDiarioDelPeriodo()
    {
        int no = Siembra(new DateTime(2022, 11, 5), "D", "Diario", ("501-0001-000", "GASTOS GENERALES", 33, 0, ""), ("101-0001-000", "CAJA", 0, 33, ""));
        var p = Abre();
        // The list's date pickers are set directly, without a search, and the diary covers
        // 2022-11-01 to 2022-11-30.
        C<DateTimePicker>(p, "lFecha").Value = new DateTime(2022, 11, 1);
        C<DateTimePicker>(p, "lFecha2").Value = new DateTime(2022, 11, 30);
        Clic(p, "porPeriodoToolStripMenuItem");
        // The CSV is written in the folder above the DEMO directory.
        var lineas = File.ReadAllLines(@"c:\galbelix\polizas.cvs");
        Assert.StartsWith("LIBRO DIARIO DE MOVIMIENTOS del 11/01/2022 al 11/30/2022", lineas[0]);
        // The entry's header row starts with its number and reference. Each line row has two empty
        // fields, then the reference, account, name, debit and credit. The grand total sums 33 on
        // each side.
        Assert.Contains(lineas, l => l.StartsWith(no + ",Diario,"));
        Assert.Contains(",,Diario,501-0001-000,GASTOS GENERALES,33,0", lineas);
        Assert.Contains("Grand Total,,,,,33,33", lineas);
        p.Close();
    }

    [Fact]
    public void CalculaLaPolizaDeVentasDeLasFacturas()
    {
        // una factura timbrada de la serie A (la del usuario admin en accesos) cobrada en efectivo
        Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,codigo,cantidad,precio1,iva,fechafactura,tipo,seriefac,uuid,metodopago,pago1,pago2,usuario) values (1,9101,7,'CLIENTE UNO','X1',1,100,0.16,'02/14/2021','F','A','UUID-VTA-9101','01',116,0,'DEMO')");
        // The invoice is one unit at 100 with 0.16 VAT, paid in cash with 116 in pago1.
        var p = Abre();
        C<DateTimePicker>(p, "fechaini").Value = new DateTime(2021, 2, 1);
        C<DateTimePicker>(p, "fechafin").Value = new DateTime(2021, 2, 28);
        C<DateTimePicker>(p, "fechapol").Value = new DateTime(2021, 2, 28);
        // toolStripMenuItem3 builds the sales entry once the range fechaini–fechafin and the date
        // fechapol are set.
        Clic(p, "toolStripMenuItem3");
        var l = Programa.Sql("select cuenta,debe,haber from poliza_item_vtas where usuario='DEMO' and venta=9101 order by id");
        // There are three lines: a debit of 116 equal to the payment, a VAT credit of 100 × 0.16 =
        // 16, and a sales credit of 100. Since 16 + 100 = 116, qdebe and qhaber both show 116.00.
        Assert.Equal(3, l.Rows.Count);
        Assert.Equal(("1101-0001-000", 116.0, 0.0), (l.Rows[0][0].ToString(), Convert.ToDouble(l.Rows[0][1]), Convert.ToDouble(l.Rows[0][2])));
        Assert.Equal(("2080-0002-000", 0.0, 16.0), (l.Rows[1][0].ToString(), Convert.ToDouble(l.Rows[1][1]), Convert.ToDouble(l.Rows[1][2])));
        Assert.Equal(("4100-0001-000", 0.0, 100.0), (l.Rows[2][0].ToString(), Convert.ToDouble(l.Rows[2][1]), Convert.ToDouble(l.Rows[2][2])));
        Assert.Equal("116.00", C<Label>(p, "qdebe").Text);
        Assert.Equal("116.00", C<Label>(p, "qhaber").Text);
        p.Close();
    }

    [Fact]
    public void LaPolizaDeVentasCuadraConUnRenglonSinIva()
    {
        // factura con un renglon al 16% y otro sin IVA: el IVA de la poliza no es el cobro completo
        foreach (var r in new[] { "'X1',1,100,0.16", "'X2',1,50,0" })
            Programa.Sql("insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,codigo,cantidad,precio1,iva,fechafactura,tipo,seriefac,uuid,metodopago,pago1,pago2,usuario) values (2,9102,7,'CLIENTE UNO'," + r + ",'07/14/2020','F','A','UUID-VTA-9102','01',166,0,'DEMO')");
        // Both rows of invoice 9102 share pago1 166. VAT applies only to the 100 row, giving 16,
        // and sales are 100 + 50 = 150, so the credits total 16 + 150 = 166, equal to the debit.
        var p = Abre();
        C<DateTimePicker>(p, "fechaini").Value = new DateTime(2020, 7, 1);
        C<DateTimePicker>(p, "fechafin").Value = new DateTime(2020, 7, 31);
        C<DateTimePicker>(p, "fechapol").Value = new DateTime(2020, 7, 31);
        Clic(p, "toolStripMenuItem3");
        Assert.Equal("166.00", C<Label>(p, "qdebe").Text);
        Assert.Equal("166.00", C<Label>(p, "qhaber").Text);
        p.Close();
    }

    [Fact]
    public void CierreAnualDejaSaldosYResultadoDelAnio()
    {
        Siembra(new DateTime(2019, 3, 1), "I", "Venta 2019", ("101-0001-000", "CAJA", 500, 0, ""), ("401-0001-000", "VENTAS", 0, 500, ""));
        Siembra(new DateTime(2019, 4, 1), "E", "Gasto 2019", ("501-0001-000", "GASTOS GENERALES", 120, 0, ""), ("102-0001-000", "BANCOS", 0, 120, ""));
        var p = Abre();
        // lfecha4 gives the closing date, and cierreAnualToolStripMenuItem fills label30 with its
        // year and the result labels with the year's result.
        C<DateTimePicker>(p, "lfecha4").Value = new DateTime(2019, 12, 31);
        Clic(p, "cierreAnualToolStripMenuItem");
        Assert.Equal("2019", C<Label>(p, "label30").Text);
        // Income of 500 less expense of 120 is a profit of 380, shown in elhabono, with elcargo at
        // 0.
        Assert.Equal("380", C<Label>(p, "elhabono").Text);
        Assert.Equal("0", C<Label>(p, "elcargo").Text);
        // The result account is chosen by value before toolStripMenuItem6 runs the close.
        C<ComboBox>(p, "comboBox6").SelectedValue = "301-0001-000";
        Vacia();
        Clic(p, "toolStripMenuItem6");
        Assert.Contains("Proceso terminado....", Mensajes());
        var aux = Programa.Sql("select cuenta,debe,haber,balance from auxiliar_DEMO132019");
        // An account's balance is summed over all of its rows in the year's closing table; debits
        // count as positive and credits as negative.
        double Saldo(string c) => aux.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == c).Sum(r => Convert.ToDouble(r["balance"]));
        // CAJA keeps +500 and BANCOS −120, the profit moves to 301 as −380, and the income and
        // expense accounts close at 0.
        Assert.Equal(500.0, Saldo("101-0001-000"));
        Assert.Equal(-120.0, Saldo("102-0001-000"));
        Assert.Equal(-380.0, Saldo("301-0001-000"));
        Assert.Equal(0.0, Saldo("401-0001-000"));
        Assert.Equal(0.0, Saldo("501-0001-000"));
        p.Close();
    }

    [Fact]
    public void CierreAnualConPerdidaLaCargaALaCuentaDeResultados()
    {
        Siembra(new DateTime(2017, 3, 1), "I", "Venta 2017", ("101-0001-000", "CAJA", 100, 0, ""), ("401-0001-000", "VENTAS", 0, 100, ""));
        Siembra(new DateTime(2017, 4, 1), "E", "Gasto 2017", ("501-0001-000", "GASTOS GENERALES", 250, 0, ""), ("102-0001-000", "BANCOS", 0, 250, ""));
        var p = Abre();
        C<DateTimePicker>(p, "lfecha4").Value = new DateTime(2017, 12, 31);
        Clic(p, "cierreAnualToolStripMenuItem");
        // Income of 100 less expense of 250 is a loss of 150, shown in elcargo.
        Assert.Equal("150", C<Label>(p, "elcargo").Text);
        Assert.Equal("0", C<Label>(p, "elhabono").Text);
        C<ComboBox>(p, "comboBox6").SelectedValue = "301-0001-000";
        Clic(p, "toolStripMenuItem6");
        // The loss is charged to 301 as a debit of 150, so its balance is positive.
        var r = Programa.Sql("select debe,balance from auxiliar_DEMO132017 where cuenta='301-0001-000'").Rows[0];
        Assert.Equal(150.0, Convert.ToDouble(r["debe"]));
        Assert.Equal(150.0, Convert.ToDouble(r["balance"]));
        p.Close();
    }

    [Fact]
    public void CierreAnualPasaLaCuentaConApostrofoEnSuDescripcion()
    {
        Siembra(new DateTime(2011, 4, 1), "E", "Gasto 2011", ("502-0001-000", "GASTOS O'HIGGINS", 70, 0, ""), ("102-0001-000", "BANCOS", 0, 70, ""));
        Siembra(new DateTime(2011, 5, 1), "D", "Prestamo 2011", ("103-0001-000", "DEUDORES O'NEIL", 25, 0, ""), ("101-0001-000", "CAJA", 0, 25, ""));
        // These two accounts are not in the seeded catalog, so they are added with doubled quotes
        // before the form opens.
        Programa.Sql("insert into catalogo(cuenta,descripcion,tipo,capturable,usuario) values ('502-0001-000','GASTOS O''HIGGINS','Deudora','S','DEMO')");
        Programa.Sql("insert into catalogo(cuenta,descripcion,tipo,capturable,usuario) values ('103-0001-000','DEUDORES O''NEIL','Deudora','S','DEMO')");
        var p = Abre();
        C<DateTimePicker>(p, "lfecha4").Value = new DateTime(2011, 12, 31);
        Clic(p, "cierreAnualToolStripMenuItem");
        // una cuenta de resultados tecleada que no esta en la lista: el cierre falla, pero la forma vuelve a quedar habilitada
        var resultados = C<ComboBox>(p, "comboBox6");
        // Clearing the selection and typing text leaves the combo with no selected value.
        resultados.SelectedIndex = -1;
        resultados.Text = "RESULTADO";
        // Record.Exception catches the failure thrown by the click, and p.Enabled shows the form
        // is usable again afterwards.
        Assert.NotNull(Record.Exception(() => Clic(p, "toolStripMenuItem6")));
        Assert.True(p.Enabled);
        // With a listed account the close completes, and both names keep their apostrophe in the
        // closing table.
        resultados.SelectedValue = "301-0001-000";
        Clic(p, "toolStripMenuItem6");
        Assert.Equal("GASTOS O'HIGGINS", Programa.Sql("select desccta from auxiliar_DEMO132011 where cuenta='502-0001-000'").Rows[0][0].ToString());
        // la cuenta de balance con apostrofo tambien pasa su saldo
        Assert.Equal("DEUDORES O'NEIL", Programa.Sql("select desccta from auxiliar_DEMO132011 where cuenta='103-0001-000'").Rows[0][0].ToString());
        p.Close();
    }

    [Fact]
    public void CierreAnualDaALasCuentasAcreedorasElSignoDelAbono()
    {
        // venta a credito con IVA y cobro de la mitad: CLIENTES y BANCOS quedan con cargo, IVA POR PAGAR con abono
        Siembra(new DateTime(2013, 3, 1), "I", "Venta 2013", ("105-0001-000", "CLIENTES", 1160, 0, ""), ("401-0001-000", "VENTAS", 0, 1000, ""), ("208-0001-000", "IVA POR PAGAR", 0, 160, ""));
        Siembra(new DateTime(2013, 5, 1), "I", "Cobro 2013", ("102-0001-000", "BANCOS", 580, 0, ""), ("105-0001-000", "CLIENTES", 0, 580, ""));
        var p = Abre();
        C<DateTimePicker>(p, "lfecha4").Value = new DateTime(2013, 12, 31);
        Clic(p, "cierreAnualToolStripMenuItem");
        // The result is the 1000 of VENTAS; the 160 on IVA POR PAGAR is not part of it.
        Assert.Equal("1000", C<Label>(p, "elhabono").Text);
        C<ComboBox>(p, "comboBox6").SelectedValue = "301-0001-000";
        Clic(p, "toolStripMenuItem6");
        var aux = Programa.Sql("select cuenta,balance from auxiliar_DEMO132013");
        double Saldo(string c) => aux.Rows.Cast<DataRow>().Where(r => r["cuenta"].ToString() == c).Sum(r => Convert.ToDouble(r["balance"]));
        // CLIENTES ends at 1160 − 580 = 580 and BANCOS at 580, while IVA POR PAGAR keeps −160 and
        // 301 receives −1000.
        Assert.Equal(580.0, Saldo("105-0001-000"));
        Assert.Equal(580.0, Saldo("102-0001-000"));
        Assert.Equal(-160.0, Saldo("208-0001-000"));
        Assert.Equal(-1000.0, Saldo("301-0001-000"));
        // el cierre cuadra: cargos y abonos de los saldos suman cero
        Assert.Equal(0.0, aux.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["balance"])), 2);
        p.Close();
    }

    [Fact]
    public void BuscaPartidasPorUuidYCopiaUnRenglon()
    {
        int no = Siembra(new DateTime(2023, 10, 10), "D", "Con UUID", ("501-0001-000", "GASTOS GENERALES", 70, 0, "ABCD-1234-UUID-COPIA"), ("101-0001-000", "CAJA", 0, 70, "ABCD-1234-UUID-COPIA"));
        var p = Abre();
        // The search text is only the middle of the stored UUID, yet both lines of the entry are
        // found.
        C<TextBox>(p, "uuidfind").Text = "1234-UUID-COP";
        Clic(p, "uUIDToolStripMenuItem");
        var b = C<DataGridView>(p, "gridbody");
        Assert.Equal(2, b.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        // Row 0 is made current and its CellClick handler raised, so the copy acts on that line.
        b.CurrentCell = b.Rows[0].Cells["cuenta"];
        Programa.Llama(p, "gridbody_CellClick", b, new DataGridViewCellEventArgs(b.Columns["cuenta"].Index, 0));
        Vacia();
        // The copy appends a third line with the first line's account and its 70 debit.
        Clic(p, "copiarRenglonPolizaToolStripMenuItem");
        Assert.Contains("se almaceno la informacion!", Mensajes());
        var l = Partidas(no);
        Assert.Equal(3, l.Rows.Count);
        Assert.Equal("501-0001-000", l.Rows[2]["cuenta"].ToString());
        Assert.Equal(70.0, Convert.ToDouble(l.Rows[2]["debe"]));
        p.Close();
    }

    [Fact]
    public void ElCatalogoDeCuentasDevuelveLaCuentaEscogida()
    {
        var p = Abre();
        Clic(p, "toolStripMenuItem1");
        // A Windows Forms timer ticks on the UI thread, so it fires while the click below is still
        // running. It polls every 200 ms until the catalog is visible, then stops itself, types
        // GASTOS into the first text box and accepts.
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var cat = Application.OpenForms.OfType<catalogo>().FirstOrDefault();
            if (cat == null || !cat.Visible) return;
            t.Stop();
            Programa.Todos(cat).OfType<TextBox>().First().Text = "GASTOS";
            Programa.Campo<Button>(cat, "aceptar").PerformClick();
        };
        t.Start();
        Clic(p, "irCatalogoCuentasToolStripMenuItem");
        // The accepted account, GASTOS GENERALES in the seeded catalog, is left in
        // milibreria.qpedidoes.
        Assert.Equal("501-0001-000", milibreria.qpedidoes);
        p.Close();
    }

    [Fact]
    public void TransferirPideSuClaveYCopiaLasPartidasDeLaVersionAnterior()
    {
        // The entry is seeded with no lines, so its header totals are 0 and the lines must come
        // from the transfer.
        int no = Siembra(new DateTime(2018, 2, 2), "D", "Version anterior");
        // This is the table the transfer copies from, holding two lines under the entry's number.
        Programa.Sql("create table poliza_item_DEMO (nopoliza int, cuenta varchar(20), desccta varchar(200), debe decimal(18,2), haber decimal(18,2), fecha datetime, descripcion varchar(200), metodopago varchar(40), nocheque varchar(20), bancoorigen varchar(4), bancodestino varchar(4), cuentadestino varchar(20), moneda varchar(20), uuid varchar(50), tipocta varchar(10), tc decimal(18,4), noprov int, proveedor varchar(250), referencia varchar(250), beneficiario varchar(80), id int, nick varchar(30), nofactura varchar(20), serie varchar(40), pago decimal(18,2), paridad decimal(18,4), iva decimal(18,2), totparidad decimal(18,2), cxp decimal(18,2), fechafac datetime, uuid2 varchar(50), vercfdi varchar(4))");
        Programa.Sql("insert into poliza_item_DEMO(nopoliza,cuenta,desccta,debe,haber,fecha,cxp) values (" + no + ",'501-0001-000','GASTOS GENERALES',9,0,'02/02/2018',0)");
        Programa.Sql("insert into poliza_item_DEMO(nopoliza,cuenta,desccta,debe,haber,fecha,cxp) values (" + no + ",'101-0001-000','CAJA',0,9,'02/02/2018',0)");
        var p = Abre();
        Vacia();
        // A wrong answer to the key prompt stops the transfer, and no lines are copied.
        Programa.Respuestas.Enqueue("otra");
        Clic(p, "transferirToolStripMenuItem");
        Assert.Equal(0, Partidas(no).Rows.Count);
        // This time the queue holds the key, then the year and month of the entry's date.
        Programa.Respuestas.Enqueue("WIRETRANSFER");
        Programa.Respuestas.Enqueue("2018");
        Programa.Respuestas.Enqueue("2");
        Clic(p, "transferirToolStripMenuItem");
        Assert.Contains("Terminado....", Mensajes());
        Assert.Equal(2, Partidas(no).Rows.Count);
        p.Close();
    }

    [Fact]
    public void CambiaElNumeroDeFacturaDeLasPartidas()
    {
        int no = Siembra(new DateTime(2023, 11, 10), "E", "Factura", ("501-0001-000", "GASTOS GENERALES", 20, 0, ""), ("102-0001-000", "BANCOS", 0, 20, ""));
        var p = Abre();
        Escoge(p, new DateTime(2023, 11, 1), new DateTime(2023, 11, 30), no);
        // numpol's text is written into both nofactura and beneficiario on every line of the
        // chosen entry.
        C<TextBox>(p, "numpol").Text = "4521";
        Clic(p, "camboNoFacturaToolStripMenuItem");
        Assert.All(Partidas(no).Rows.Cast<DataRow>(), r => { Assert.Equal("4521", r["nofactura"].ToString()); Assert.Equal("4521", r["beneficiario"].ToString()); });
        p.Close();
    }

    [Fact]
    public void AbiertaDesdeAdaMuestraLaPolizaDelRenglon()
    {
        int no = Siembra(new DateTime(2023, 12, 1), "D", "Desde ADA", ("501-0001-000", "GASTOS GENERALES", 5, 0, ""), ("101-0001-000", "CAJA", 0, 5, ""));
        var f = Programa.Entrar();
        // ctrlftp.directo_DoubleClick deja la poliza del renglon en milibreria y abre polizas
        milibreria.modada_pol = true;
        milibreria.remarkAda_pol = no.ToString();
        // The flag is reset in finally, so later tests that open the form take the normal path
        // even when an assertion here fails.
        try
        {
            // The form is built and shown directly. With the flag set, it loads the entry named in
            // remarkAda_pol into gridpoliza and opens on tab 1.
            var p = new polizas();
            p.Show();
            Application.DoEvents();
            var g = C<DataGridView>(p, "gridpoliza");
            Assert.Equal("Desde ADA", g.Rows[0].Cells["referencia"].Value.ToString());
            Assert.Equal(1, C<TabControl>(p, "tabControl1").SelectedIndex);
            p.Close();
        }
        finally { milibreria.modada_pol = false; }
    }

    [Fact]
    public void RecorrerPolizasConSuClaveLasCopiaConNumeroNuevo()
    {
        Prepara();
        // Both numbers are deleted first, so a rerun starts with neither the source entry nor an
        // old copy.
        Programa.Sql("delete from poliza_Contador_DEMO where nopoliza=128 or nopoliza=17983");
        Programa.Sql("insert into poliza_Contador_DEMO(nopoliza,referencia,fecha,comentario,debe,haber,tipo,nick,nopolant) values (128,'Recorrer','03/03/2022','a recorrer',7,7,'D','admin',0)");
        Programa.Sql("insert into poliza_itemIII(nopoliza,cuenta,desccta,debe,haber,fecha,usuario) values (128,'501-0001-000','GASTOS GENERALES',7,0,'03/03/2022','DEMO')");
        var p = Abre();
        // The queued answer is for the key prompt that recorrerPolizasToolStripMenuItem asks.
        Programa.Respuestas.Enqueue("Fortran");
        Clic(p, "recorrerPolizasToolStripMenuItem");
        // The copy under 17983 keeps the source's reference and its single line.
        Assert.Equal("Recorrer", Programa.Sql("select referencia from poliza_Contador_DEMO where nopoliza=17983").Rows[0][0].ToString());
        Assert.Equal(1, Partidas(17983).Rows.Count);
        p.Close();
    }
}
