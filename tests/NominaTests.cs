// Pruebas de nomina, abierta desde el menú empleados de Form1 (permiso fnomina) como la abre el programa: empleados (alta,
// cambios, baja, importacion, reportes, documentos, salario e integrado, vacaciones), incidencias y PTU, calculo, grabado y
// recalculo del periodo, nomina de vacaciones, aguinaldo, timbrado y cancelacion por el PAC, recibos (PDF, XML, correo,
// respaldos por FTP), poliza contable y copia a la otra base.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Each test drives the nomina form the way a user would, through the Programa helpers, and checks
/// the result in the database, in files under the form's directorio, or in the messages Programa
/// collected. Dialog answers are queued in Programa.Respuestas in the order the code asks for them.
/// Many tests call SoloNuevos first, so only the employees they add are active. PeriodoGrabado
/// closes the next uncalculated quincenal period, so tests that use it consume the nom_periodo
/// calendar one period at a time.
/// </summary>
public class NominaTests
{
    /// <summary>
    /// Counter shared by every test in the class. It is appended to generated RFCs, asistencia file
    /// names and backup folios, so two values made within the same second still differ.
    /// </summary>
    static int cuenta;

    // Bajo el anfitrion de las pruebas (dominio con su propio .config), Mono deja AppSettings vacio despues del primer constructor
    // de SoapHttpClientProtocol: las direcciones de los proxies de SIFEI y FacturaInteligente se leen antes (sus campos estaticos).
    static NominaTests()
    {
        // RunClassConstructor runs a type's static constructor at most once, so forcing the three
        // proxy types here does nothing extra if something already touched them. The static
        // constructor of NominaTests runs before the first test uses the class.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.SifeiVer33Produccion.SIFEIService).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.SifeiCancelacionCfdi332018Produccion.Cancelacion).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.FacturaInteligente.FI_TFDSoapClient).TypeHandle);
    }

    /// <summary>
    /// The update has no where clause, so every employee is marked inactive. Employees added
    /// afterwards are stored with activo='S', so they are the only active ones in periods, reports
    /// and transfers built later.
    /// </summary>
    static void SoloNuevos() => Programa.Sql("update nom_empleados set activo='N'");

    /// <summary>
    /// Returns a freshly opened nomina form reached through the main form's empleados menu. The
    /// caller must Close it at the end.
    /// </summary>
    static nomina Abre()
    {
        // ToArray copies the list first, because Dispose removes forms from Application.OpenForms
        // while it is being walked.
        foreach (var vieja in Application.OpenForms.OfType<nomina>().ToArray()) vieja.Dispose();   // una prueba anterior que falló
        // Processes the disposal messages before the main form opens a new window.
        Application.DoEvents();
        var f = Programa.Entrar();
        Programa.Respuestas.Enqueue("S");    // ¿actualizar los dias de vacaciones de ley? (sólo si a alguien le faltan)
        Programa.Respuestas.Enqueue("Si");   // ¿volver a preguntar por la tabla de vacaciones? (sólo si hay empleados)
        // Opening the menu may ask none, one or both of the questions. Each question asked takes
        // the next queued answer, in order.
        Programa.Menu(f, "empleadosToolStripMenuItem");
        while (Programa.Respuestas.TryDequeue(out object o)) { }   // la respuesta no usada no pasa a la siguiente pregunta
        // Programa.Abierto finds the nomina window that the menu just opened.
        return Programa.Abierto<nomina>();
    }

    /// <summary>
    /// Reads a member of the form by name through Programa.Campo. This lets tests reach controls
    /// and fields, such as directorio, that the form does not expose.
    /// </summary>
    static T C<T>(nomina n, string nombre) => Programa.Campo<T>(n, nombre);
    /// <summary>
    /// Sets Text directly with no message pump. Only handlers that run synchronously on the change
    /// have taken effect before the next step.
    /// </summary>
    static void Texto(nomina n, string nombre, string valor) => C<Control>(n, nombre).Text = valor;
    /// <summary>
    /// A value that is not in the combo's data source leaves nothing selected. DoEvents then runs
    /// any work queued by the selection change before the next field is filled.
    /// </summary>
    static void Valor(nomina n, string combo, string valor) { C<ComboBox>(n, combo).SelectedValue = valor; Application.DoEvents(); }
    static void Boton(nomina n, string boton) { C<Button>(n, boton).PerformClick(); Application.DoEvents(); }
    static void Menu(nomina n, string item) { C<ToolStripMenuItem>(n, item).PerformClick(); Application.DoEvents(); }
    /// <summary>
    /// Locks the shared message list while reading its last entry. Returns an empty string instead
    /// of null when no message has been shown, so the asserts compare text rather than null.
    /// </summary>
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // da de alta un empleado quincenal por la forma (menú Alta, botón Grabar) y devuelve su RFC
    static string AltaEmpleado(nomina n, string nombre, double salario)
    {
        // Builds a unique RFC from "XAXX", the time as HHmmss and the incremented counter. At
        // 14:05:09 with cuenta already 2 it gives XAXX14050903. The counter keeps two digits up to
        // 99 and widens after that.
        string rfc = "XAXX" + DateTime.Now.ToString("HHmmss") + (++cuenta).ToString("00");
        // The Alta menu starts a new record; every field below is filled before the Grabar button
        // is pressed.
        Menu(n, "altaToolStripMenuItem");
        Texto(n, "tnom", nombre);
        Texto(n, "trfc", rfc);
        Texto(n, "tcurp", "XAXX900101HNLRRR09");
        Texto(n, "timss", "12345678901");
        Texto(n, "email", "empleado@demo.example");
        Texto(n, "tdir", "CALLE 1"); Texto(n, "tcol", "CENTRO"); Texto(n, "tciu", "MONTERREY"); Texto(n, "tdele", "MONTERREY");
        Valor(n, "tipocontrato", "01");
        // Set without Valor, so no DoEvents follows. The value is the integer key 1, not a string
        // code.
        C<ComboBox>(n, "C_TipoPercepcion").SelectedValue = 1;      // 001 Sueldos
        Valor(n, "tipojornada", "01");
        // Code 04 is the quincenal periodicity. It matches the "04" used when choosing periods and
        // the PeriodicidadPago asserted in the stamped XML.
        Valor(n, "periocidad", "04");
        Valor(n, "regimen", "02");
        Valor(n, "riesgo", "1");
        C<ComboBox>(n, "cbosexo").SelectedItem = "Masculino";
        Texto(n, "tsal", salario.ToString());
        Texto(n, "diaspago", "15");
        Texto(n, "tdiavac", "12");
        // Dates are typed as dd/MM/yyyy, the form's format, while the SQL in these tests compares
        // dates as MM/dd/yyyy.
        Texto(n, "dob", "01/01/1990");
        Texto(n, "falta", "01/01/2025");
        Texto(n, "fbaja", "31/12/2099");
        Texto(n, "datereturn", "01/01/2025");
        Texto(n, "datedis", "01/01/2025");
        // button1 is Grabar. With a new RFC it inserts the employee;
        // ModificarUnEmpleadoDesdeLaLista uses the same button to update an employee already
        // shown.
        Boton(n, "button1");
        return rfc;
    }

    /// <summary>
    /// The RFC is spliced into the query text, and every caller passes a generated RFC. An RFC with
    /// no match gives an empty table, and a following Rows[0] throws.
    /// </summary>
    static DataTable Empleado(string rfc) => Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'");

    // ---------------- trabajos ----------------

    [Fact]
    public void AltaDeEmpleadoGrabaEnNomEmpleados()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "JUAN PEREZ ALTA", 500);
        var e = Empleado(rfc);
        // The message list is joined into the failure text, so a failed alta shows what the form
        // reported.
        Assert.True(e.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.Equal("JUAN PEREZ ALTA", e.Rows[0]["nombre"].ToString());
        Assert.Equal(500.0, Convert.ToDouble(e.Rows[0]["salariodiario"]));
        Assert.Equal("S", e.Rows[0]["activo"].ToString());
        n.Close();
    }

    // elige la nomina quincenal no calculada (botón Periodos): el primer periodo de nom_periodo con calculada='No'
    static void EligePeriodo(nomina n)
    {
        // The period controls read by the callers belong to this tab.
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;   // pestaña Nomina
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        // "No" asks for periods not yet calculated; VerCalculada sets "Si" to list closed ones
        // instead.
        C<ComboBox>(n, "comboBox1").Text = "No";
        // button4 is Periodos and fills perinical and perfin with the chosen period's dates.
        Boton(n, "button4");
    }

    /// <summary>
    /// Follows one quincenal period end to end. It creates and calculates the period, and checks
    /// the IMSS worker share against the seeded rates. It then saves and checks the history,
    /// perceptions, deductions and the closed period.
    /// </summary>
    [Fact]
    public void CalcularYGrabarElPeriodoEscribeLaHistoria()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "MARIA LOPEZ CALCULO", 800);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        // The expected period is the lowest consecutivo still uncalculated for DEMO, the same one
        // EligePeriodo should pick.
        var periodo = Programa.Sql("select inicial, final from nom_periodo where calculada='No' and nomina='Quincenal' and usuario='DEMO' order by consecutivo").Rows[0];
        EligePeriodo(n);
        string ini = C<TextBox>(n, "perinical").Text, fin = C<TextBox>(n, "perfin").Text;
        Assert.Equal(Convert.ToDateTime(periodo["inicial"]).ToString("dd/MM/yyyy"), ini);
        Assert.Equal(Convert.ToDateTime(periodo["final"]).ToString("dd/MM/yyyy"), fin);
        // The form shows dd/MM/yyyy, while the queries below compare fecha_ini as MM/dd/yyyy. For
        // example, 16/01/2026 becomes 01/16/2026.
        string fsql = Convert.ToDateTime(periodo["inicial"]).ToString("MM/dd/yyyy");
        Boton(n, "button6");                       // crear nomina: empleados del periodo a nom_empleados_calc
        Boton(n, "button7");                       // calcular
        Assert.Contains("Nomina Calculada", UltimoMensaje());
        // button12 (Grabar) must be visible once the calculation ends.
        Assert.True(C<Button>(n, "button12").Visible);
        var calc = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num);
        Assert.True(Convert.ToDouble(calc.Rows[0]["cisr"]) > 0);
        // IMSS obrero: SBC x (0.25% + 0.375% + 0.625% + 1.125%) + 0.40% de lo que pasa de 3 UMA (cuotas sembradas en empresa)
        double dias = Convert.ToDouble(calc.Rows[0]["pago"]);
        // Worked example with a factor of 1.0493 over 15 days: sbc = 800 × 1.0493 × 15 =
        // 12,591.60, and 2.375% of it is 299.05. With a UMA of 117.31, three UMA over 15 days is
        // 5,278.95; the excess of 7,312.65 adds 29.25, so cimss is 328.30.
        double sbc = 800 * Convert.ToDouble(Empleado(rfc).Rows[0]["facint"]) * dias;                 // factor de integracion del empleado
        // Takes the UMA of the period's year from the row with the latest fechafin.
        double uma = Convert.ToDouble(Programa.Sql("select top 1 uma from nom_smg where year(fechafin)=" + Convert.ToDateTime(periodo["inicial"]).Year + " order by fechafin desc").Rows[0][0]);
        Assert.Equal(sbc * 0.02375 + Math.Max(0, sbc - 3 * uma * dias) * 0.004, Convert.ToDouble(calc.Rows[0]["cimss"]), 2);
        // The asserts below look for this employee and start date in the history, perceptions and
        // deductions tables, and for the period marked calculated.
        Boton(n, "button12");                      // grabar: cierra el periodo
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Equal(1, h.Rows.Count);
        // The saved net must equal the calculated net exactly.
        Assert.Equal(Convert.ToDouble(calc.Rows[0]["sneto"]), Convert.ToDouble(h.Rows[0]["sneto"]));
        var p = Programa.Sql("select * from nom_percepciones where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Contains(p.Rows.Cast<DataRow>(), r => r["concepto"].ToString() == "SUELDO");
        var d = Programa.Sql("select * from nom_deducciones where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Contains(d.Rows.Cast<DataRow>(), r => r["concepto"].ToString() == "ISR");
        // Once the period is 'Si', the next EligePeriodo moves on to the following period.
        Assert.Equal("Si", Programa.Sql("select calculada from nom_periodo where inicial='" + fsql + "' and usuario='DEMO'").Rows[0][0].ToString());
        n.Close();
    }

    // calcula y graba el periodo siguiente con un empleado nuevo; devuelve (num_empleado, fecha inicial dd/MM/yyyy)
    static Tuple<string, string> PeriodoGrabado(nomina n, string nombre, double salario)
    {
        // Goes back to tab 0, where the employee data is entered, in case an earlier step left the
        // Nomina tab showing.
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        string rfc = AltaEmpleado(n, nombre, salario);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        EligePeriodo(n);
        // ini is read before calculating because it later identifies the period in VerCalculada
        // and in date-keyed queries.
        string ini = C<TextBox>(n, "perinical").Text;
        // Same order as in CalcularYGrabarElPeriodoEscribeLaHistoria: button6 creates the period's
        // list, button7 calculates, and button12 saves and closes the period.
        Boton(n, "button6");
        Boton(n, "button7");
        Boton(n, "button12");
        // Item1 is num_empleado and Item2 is the start date as dd/MM/yyyy.
        return Tuple.Create(num, ini);
    }

    // vuelve a un periodo ya calculado (Calculada = Si, Periodos, elige la fecha, Ver calculada)
    static void VerCalculada(nomina n, string ini)
    {
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Valor(n, "comboBox3", "04");                              // quincenal
        C<ComboBox>(n, "comboBox1").Text = "Si";
        // With "Si", the Periodos button fills comboBox2 with the dates of calculated periods.
        Boton(n, "button4");
        var cb = C<ComboBox>(n, "comboBox2");
        // FindString matches by prefix, so the date alone finds the item shown with its time. It
        // returns -1 when no item starts with the date, which the next assert reports together
        // with that date.
        cb.SelectedIndex = cb.FindString(ini);                    // "dd/MM/yyyy 12:00:00 a. m."
        Assert.True(cb.SelectedIndex >= 0, ini);
        // button17 is Ver calculada. It loads the saved period so it can be stamped, reprinted or
        // sent.
        Boton(n, "button17");
    }

    // timbra el periodo grabado (Ver calculada, Timbrar nomina) con lo que la instalacion trae en su lugar
    static void Timbra(nomina n, string ini)
    {
        VerCalculada(n, ini);
        // Payment method PUE, form 99 and currency MXN are chosen before stamping.
        C<ComboBox>(n, "cbometodo").SelectedValue = "PUE";
        C<ComboBox>(n, "cboformapago").Text = "99";
        C<ComboBox>(n, "cbomoneda").Text = "MXN";
        Logos(n);
        // The date prompt is answered first and the confirmation second, because queued answers
        // are taken in the order the form asks.
        Programa.Respuestas.Enqueue(ini);                // fecha de pago
        Programa.Respuestas.Enqueue(DialogResult.Yes);   // ¿generar el CFDI?
        // button15 stamps the period through the PAC. Callers read the outcome from
        // nom_empleados_historia and the receipt files.
        Boton(n, "button15");
    }

    // logos de la empresa y la hoja de la cadena original en c:\\galbelix\\SAT4
    static void Logos(nomina n)
    {
        // The concatenations here assume directorio ends with a separator. CreateDirectory makes
        // the DEMO folder if it is missing and does nothing if it exists.
        Directory.CreateDirectory(C<string>(n, "directorio") + "DEMO");
        new System.Drawing.Bitmap(10, 10).Save(C<string>(n, "directorio") + "DEMO\\logo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        new System.Drawing.Bitmap(10, 10).Save(C<string>(n, "directorio") + "DEMO\\logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        // File.Copy overwrites an existing stylesheet but does not create c:\galbelix\SAT4, so
        // that folder must already exist.
        File.Copy(Path.Combine(Programa.Raiz, "src", "SAT", "cadenaoriginal_4_0.xslt"), "c:\\galbelix\\SAT4\\cadenaoriginal_4_0.xslt", true);
    }

    /// <summary>
    /// Stamps an ordinary period for two employees. It compares the XML complement, the PDFs and
    /// the stamp counter with the saved history.
    /// </summary>
    [Fact]
    public void TimbrarLaNominaOrdinariaPorElPac()
    {
        // A known balance of 10 stamps lets the count at the end be checked.
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");   // la prueba compra sus timbres
        var n = Abre();
        SoloNuevos();
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        // This employee is added after SoloNuevos, so it is active too and joins the same period
        // as the next one; both receipts get stamped.
        string sin = Empleado(AltaEmpleado(n, "RAUL SIN SUBSIDIO", 900)).Rows[0]["num_empleado"].ToString();   // se timbra despues (por nombre)
        var p = PeriodoGrabado(n, "PEDRO RUIZ TIMBRE", 350);    // con subsidio al empleo, menor que su ISR
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1);
        // A UUID in text form has 36 characters, so the length shows the PAC answer was stored.
        Assert.True(h.Rows[0]["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        Assert.Equal("S", h.Rows[0]["timbrado"].ToString());
        // Receipt files are named R2 plus the consecutivo in six digits; consecutivo 42 gives
        // R2000042.
        string recibo = "R2" + Convert.ToInt32(h.Rows[0]["consecutivo"]).ToString("000000");
        string xml = File.ReadAllText(C<string>(n, "directorio") + "DEMO\\" + recibo + ".xml");
        Assert.Contains("tfd:TimbreFiscalDigital", xml);
        // el complemento ordinario lleva las percepciones y deducciones grabadas del periodo, las del recibo; el subsidio va en
        // OtrosPagos (OtroPago 002 con el SubsidioCausado del calculo), no como percepcion
        System.Xml.Linq.XNamespace n12 = "http://www.sat.gob.mx/nomina12";
        var nom = System.Xml.Linq.XDocument.Parse(xml).Descendants(n12 + "Nomina").Single();
        // Joins each saved concept with grabado+exento in id order, leaving out the subsidy. The
        // string is compared with the XML items in document order, so a different order or amount
        // fails.
        Func<string, string> grabados = t => string.Join("|", Programa.Sql("select concepto, grabado+exento from " + t + " where concepto<>'SUBSIDIO AL EMPLEO' and num_empleado=" + p.Item1 + " order by id").Rows.Cast<DataRow>().Select(r => r[0] + " " + Convert.ToDouble(r[1])));
        // Reads an attribute as a double with invariant culture, because CFDI amounts use a dot as
        // the decimal separator.
        Func<System.Xml.Linq.XElement, string, double> a = (x, nombre) => double.Parse(x.Attribute(nombre).Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal("O", nom.Attribute("TipoNomina").Value);
        Assert.Equal(grabados("nom_percepciones"), string.Join("|", nom.Descendants(n12 + "Percepcion").Select(x => x.Attribute("Concepto").Value + " " + (a(x, "ImporteGravado") + a(x, "ImporteExento")))));
        Assert.Equal(grabados("nom_deducciones"), string.Join("|", nom.Descendants(n12 + "Deduccion").Select(x => x.Attribute("Concepto").Value + " " + a(x, "Importe"))));
        Assert.Equal(Convert.ToDouble(h.Rows[0]["sdn"]), a(nom.Element(n12 + "Percepciones"), "TotalSueldos"));
        Assert.Equal("04", nom.Element(n12 + "Receptor").Attribute("PeriodicidadPago").Value);   // quincenal, clave del SAT
        double subsidio = Convert.ToDouble(h.Rows[0]["csubempleo"]);
        // Confirms this employee really has a subsidy smaller than the ISR, which the OtroPago
        // asserts below rely on.
        Assert.True(subsidio > 0 && subsidio < Convert.ToDouble(h.Rows[0]["isrcalculado"]));
        var otro = nom.Descendants(n12 + "OtroPago").Single();
        Assert.Equal("002|0.00", otro.Attribute("TipoOtroPago").Value + "|" + otro.Attribute("Importe").Value);
        Assert.Equal(subsidio, a(otro.Element(n12 + "SubsidioAlEmpleo"), "SubsidioCausado"));
        // el recibo en PDF: el subsidio causado y el sello del SAT del XML timbrado
        string pdf = Programa.TextoPdf(C<string>(n, "directorio") + "DEMO\\" + recibo + ".pdf");
        // PDF text strings are written between parentheses. Wrapping the value checks that it
        // appears as a whole string and not as part of another number.
        Assert.Contains("(" + subsidio.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")", pdf);
        var tfd = System.Xml.Linq.XDocument.Parse(xml).Descendants().Single(x => x.Name.LocalName == "TimbreFiscalDigital");
        // The first 20 characters of the SAT seal are enough to show the PDF was built from the
        // stamped XML.
        Assert.Contains(tfd.Attribute("SelloSAT").Value.Substring(0, 20), pdf);
        Assert.Contains("|" + tfd.Attribute("NoCertificadoSAT").Value + "||)", pdf);   // la cadena original del timbre termina en el certificado del SAT
        // el recibo sin subsidio, timbrado despues, no imprime el subsidio del anterior
        string recibo2 = "R2" + Convert.ToInt32(Programa.Sql("select consecutivo from nom_empleados_historia where num_empleado=" + sin).Rows[0][0]).ToString("000000");
        Assert.DoesNotContain("SubsidioAlEmpleo", File.ReadAllText(C<string>(n, "directorio") + "DEMO\\" + recibo2 + ".xml"));
        // pdf is reassigned here to the second receipt's text, which the next assert reads. That
        // PDF prints the label but not the first employee's amount.
        Assert.Contains("(Subsidio Causado)", pdf = Programa.TextoPdf(C<string>(n, "directorio") + "DEMO\\" + recibo2 + ".pdf"));
        Assert.DoesNotContain("(" + subsidio.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")", pdf);
        // Two receipts were stamped from 10, leaving 8; each stamp uses one.
        Assert.Equal(8, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        n.Close();
    }

    /// <summary>
    /// With zero stamps, the form reports that none are left, and the history keeps an empty uuid.
    /// </summary>
    [Fact]
    public void SinTimbresNoSeTimbra()
    {
        Programa.Sql("update empresa set timbres=0 where usuario='DEMO'");
        var n = Abre();
        SoloNuevos();
        var p = PeriodoGrabado(n, "LUIS SIN TIMBRES", 500);
        Timbra(n, p.Item2);
        Assert.Contains("se agotaron tus timbres", UltimoMensaje());
        Assert.Equal("", Programa.Sql("select uuid from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0][0].ToString());
        n.Close();
    }

    /// <summary>
    /// Stamps a receipt and looks it up on the cancellation tab. It checks that rejected
    /// credentials change nothing, then cancels the receipt and checks where the UUID goes.
    /// </summary>
    [Fact]
    public void CancelarUnReciboGuardaElUuidEnLosCancelados()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");
        var n = Abre();
        SoloNuevos();
        var p = PeriodoGrabado(n, "ANA CANCELA", 700);
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        string uuid = h["uuid"].ToString();
        C<TabControl>(n, "tabControl1").SelectedIndex = 5;   // pestaña Cancelacion
        Application.DoEvents();
        // The receipt is searched by its consecutivo; button20 shows the stored UUID in QUUID.
        Texto(n, "qnumero", h["consecutivo"].ToString());
        Boton(n, "button20");                                 // buscar el recibo
        Assert.True(uuid == C<Label>(n, "QUUID").Text, uuid + " " + h["consecutivo"] + " " + string.Join("|", Programa.Mensajes));
        // por FacturaInteligente: el PAC rechaza el usuario escrito en el código y el recibo sigue timbrado; contesta cada vez
        // (la llamada WCF desde la ventana a veces no recibía la respuesta y terminaba en TimeoutException: se repite)
        Texto(n, "acceso", "CANCEL_PASSWORD_PLACEHOLDER");
        // Each of the 25 attempts must return the same rejection message; any other message fails
        // the assert at once.
        for (int i = 0; i < 25; i++)
        {
            // Each attempt asks for confirmation, so a Yes is queued for every click.
            Programa.Respuestas.Enqueue(DialogResult.Yes);
            Boton(n, "button21");
            Assert.Equal("Usuario o contraseña inválidos", UltimoMensaje());
        }
        // After all the rejections, the history still holds the original UUID.
        Assert.Equal(uuid, Programa.Sql("select uuid from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0][0].ToString());
        Texto(n, "acceso", "CANCEL_PASSWORD");
        Programa.Respuestas.Enqueue(DialogResult.Yes);        // ¿cancelar este recibo?
        Boton(n, "button37");                                 // cancelar por SIFEI
        // The joined messages are searched because the success text may not be the last message
        // shown.
        Assert.Contains("Envio de cancelacion exitoso", string.Join("|", Programa.Mensajes));
        var c = Programa.Sql("select * from nom_empleados_historia_cancelados where num_empleado=" + p.Item1);
        Assert.Equal(uuid, c.Rows[0]["uuid"].ToString());
        var h2 = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        // A cancelled receipt has timbrado 'C' and an empty uuid; the UUID is kept in
        // nom_empleados_historia_cancelados.
        Assert.Equal("C", h2["timbrado"].ToString());
        Assert.Equal("", h2["uuid"].ToString());
        n.Close();
    }

    [Fact]
    public void DesactivarEmpleado()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "JOSE BAJA", 400);
        // tnum selects the employee that button2 acts on.
        Texto(n, "tnum", Empleado(rfc).Rows[0]["num_empleado"].ToString());
        Programa.Respuestas.Enqueue("S");      // ¿desactivar al empleado?
        Boton(n, "button2");
        Assert.Equal("N", Empleado(rfc).Rows[0]["activo"].ToString());
        Assert.Equal("Informacion Actualizada ..", UltimoMensaje());
        n.Close();
    }

    /// <summary>
    /// Deletes a saved period with the process panel key. A wrong key leaves the history in place;
    /// the right key removes it and reopens the period.
    /// </summary>
    [Fact]
    public void BorrarUnPeriodoConLaClaveLoDejaSinCalcular()
    {
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "ROSA BORRA PERIODO", 450);
        // Converts the dd/MM/yyyy start date to the MM/dd/yyyy form used in SQL; "16/01/2026"
        // becomes "01/16/2026".
        string fsql = DateTime.ParseExact(p.Item2, "dd/MM/yyyy", null).ToString("MM/dd/yyyy");
        Menu(n, "procesosToolStripMenuItem");                 // panel de procesos
        Texto(n, "delpwd", "otra");
        Boton(n, "button19");
        Assert.Equal("lo siento no es el password de acceso ", UltimoMensaje());
        // The wrong key must leave the history row in place.
        Assert.Equal(1, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows.Count);
        Texto(n, "delpwd", "DELETE_PASSWORD_PLACEHOLDER");
        Boton(n, "button19");
        Assert.Equal(0, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows.Count);
        // Deleting sets calculada back to 'No', so EligePeriodo would offer the same period again.
        Assert.Equal("No", Programa.Sql("select calculada from nom_periodo where inicial='" + fsql + "' and usuario='DEMO'").Rows[0][0].ToString());
        n.Close();
    }

    /// <summary>
    /// Stores authorisation levels for an employee through the autorizanivel form, then prints the
    /// report for all employees.
    /// </summary>
    [Fact]
    public void NivelesDeAutorizacionDeUnEmpleado()
    {
        var n = Abre();
        string uno = Empleado(AltaEmpleado(n, "JEFE UNO", 900)).Rows[0]["num_empleado"].ToString();
        string dos = Empleado(AltaEmpleado(n, "JEFE DOS", 900)).Rows[0]["num_empleado"].ToString();
        string emp = Empleado(AltaEmpleado(n, "EMPLEADO AUTORIZADO", 300)).Rows[0]["num_empleado"].ToString();
        Texto(n, "tnum", emp);
        Menu(n, "nivelAutorizacionesToolStripMenuItem");
        var a = Programa.Abierto<autorizanivel>();
        // These SelectedValue assignments use employee numbers as integers, so the strings are
        // converted first.
        Programa.Campo<ComboBox>(a, "cbolabel1").SelectedValue = Convert.ToInt32(uno);
        Programa.Campo<ComboBox>(a, "cbolabel2").SelectedValue = Convert.ToInt32(dos);
        // Level 3 repeats the first approver; only levels 1 and 2 are checked.
        Programa.Campo<ComboBox>(a, "cbolabel3").SelectedValue = Convert.ToInt32(uno);
        Programa.Campo<Button>(a, "button1").PerformClick();
        Application.DoEvents();
        var r = Programa.Sql("select * from NivelesAutorizacion where num_empleado=" + emp);
        Assert.True(r.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.Equal(uno, r.Rows[0]["autoriza1"].ToString());
        Assert.Equal(dos, r.Rows[0]["autoriza2"].ToString());
        a.Close();
        // el reporte PDF de los niveles de autorizacion de todos los empleados
        string pdf = C<string>(n, "directorio") + "DEMO\\autoriza.pdf";
        // The old report is deleted first, so the size check proves a new file was written.
        // FileInfo.Length throws if the file is missing.
        File.Delete(pdf);
        Menu(n, "nivelesAutorizacionToolStripMenuItem");
        Assert.True(new FileInfo(pdf).Length > 0);
        n.Close();
    }

    [Fact]
    public void FiniquitoDelEmpleadoEnPantalla()
    {
        var n = Abre();
        Texto(n, "falta", "01/01/2025");
        Texto(n, "fbaja", "30/06/2026");
        Boton(n, "button40");                     // fija sdglobal/umaglobal y abre la forma
        var f = Programa.Abierto<finiquito>();
        Programa.Campo<TextBox>(f, "salario").Text = "500";
        Programa.Campo<TextBox>(f, "falta").Text = "01/01/2025";
        Programa.Campo<TextBox>(f, "fbaja").Text = "30/06/2026";
        // button1 calculates with the salary and dates typed just above and writes the result to
        // the resultado label.
        Programa.Campo<Button>(f, "button1").PerformClick();
        Application.DoEvents();
        // 181 matches the days from 1 January to 30 June 2026 (31+28+31+30+31+30). The total is
        // 3,719.18 + 2,975.34 + 743.84 = 7,438.36, where the prima is 25% of 2,975.34, rounded.
        string r = Programa.Campo<Label>(f, "resultado").Text;
        // aguinaldo 500*15*181/365 = 3,719.18; vacaciones 500*12*181/365 = 2,975.34; prima 25% = 743.84
        Assert.Contains("TOTAL FINIQUITO: 7,438.36", r);
        f.Close();
        n.Close();
    }

    /// <summary>
    /// Builds a December aguinaldo period, edits the grid, then calculates, saves and stamps it as
    /// an extraordinary payroll.
    /// </summary>
    [Fact]
    public void CalcularGrabarYTimbrarElAguinaldo()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");
        SoloNuevos();
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "CARMEN AGUINALDO", 600)).Rows[0]["num_empleado"].ToString();
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        // A December period is typed directly instead of using EligePeriodo, so the regular
        // calendar is not consumed.
        Texto(n, "perinical", "01/12/2026");
        Texto(n, "perfin", "15/12/2026");
        Texto(n, "nodias", "15");
        Programa.Respuestas.Enqueue("Si");                         // ¿creas aguinaldo en el periodo?
        Menu(n, "leerEmpleadosToolStripMenuItem");                 // empleados a la tabla del aguinaldo
        // en el grid, la fecha de alta y los dias de aguinaldo del empleado (20 en lugar de 15), tecleados en sus celdas
        var g = C<DataGridView>(n, "Gridaguinaldo");
        // First throws if the employee did not reach the grid. IsNewRow skips the blank entry row,
        // whose cells hold null.
        var renglon = g.Rows.Cast<DataGridViewRow>().First(r => !r.IsNewRow && r.Cells["num_empleado"].Value.ToString() == num);
        // Column 0 is the hire date and column 1 the aguinaldo days. Each value is typed through
        // the editing control and committed with EndEdit, as a user would enter it.
        foreach (var (columna, valor) in new[] { (0, "15/06/2025"), (1, "20") })
        {
            g.CurrentCell = renglon.Cells[columna];
            g.BeginEdit(true);
            g.EditingControl.Text = valor;
            g.EndEdit();
        }
        // The message count is taken before saving, so only the messages from this save are
        // compared.
        int mensajes = Programa.Mensajes.Count;
        Menu(n, "grabarCambiosGridToolStripMenuItem1");            // graba los dias y fechas del grid
        Assert.Equal("Proceso terminado...", string.Join("|", Programa.Mensajes.Skip(mensajes)));
        var agui = Programa.Sql("select pago, fecha_alta from nom_empleados_aguinaldo where num_empleado=" + num).Rows[0];
        // 20 days and a hire date of 2025-06-15 show that both edited cells were saved.
        Assert.Equal("20|2025-06-15", Convert.ToDouble(agui["pago"]) + "|" + Convert.ToDateTime(agui["fecha_alta"]).ToString("yyyy-MM-dd"));
        Programa.Respuestas.Enqueue("Si");                         // ¿crear la incidencia en base a los cambios de LEY?
        Menu(n, "calcularAguinaldoToolStripMenuItem");
        var c = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num);
        Assert.True(c.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.True(Convert.ToDouble(c.Rows[0]["sdn"]) > 0, string.Join("|", Programa.Mensajes));
        // Tab 4 holds the aguinaldo save button.
        C<TabControl>(n, "tabControl1").SelectedIndex = 4;     // pestaña Aguinaldo
        Application.DoEvents();
        Programa.Respuestas.Enqueue(DialogResult.Yes);          // ¿grabar? cierra el aguinaldo
        // After the queued Yes, button28 writes the aguinaldo to nom_historia_aguinaldo.
        Boton(n, "button28");
        var h = Programa.Sql("select * from nom_historia_aguinaldo where num_empleado=" + num);
        Assert.Equal(1, h.Rows.Count);
        // 20 dias a 600 = 12,000; exento hasta 30 UMA (30 x 117.31 = 3,519.30), el resto gravado
        Assert.Equal(12000.0, Convert.ToDouble(h.Rows[0]["sdn"]));
        // Here invalidez holds the exempt part and cesentia the taxed part: 12,000 − 3,519.30 =
        // 8,480.70.
        Assert.Equal(3519.30, Convert.ToDouble(h.Rows[0]["invalidez"]), 2);
        Assert.Equal(8480.70, Convert.ToDouble(h.Rows[0]["cesentia"]), 2);
        Assert.True(Convert.ToDouble(h.Rows[0]["cisr"]) > 0);
        // timbrar el aguinaldo (nomina extraordinaria) por el PAC
        C<ComboBox>(n, "cbometodo").SelectedValue = "PUE";
        C<ComboBox>(n, "cboformapago").Text = "99";
        C<ComboBox>(n, "cbomoneda").Text = "MXN";
        Logos(n);
        // Ver ya calculada loads the saved aguinaldo so that button13 can stamp it.
        Menu(n, "verYaCalculadaToolStripMenuItem");              // el aguinaldo grabado, listo para timbrar
        Programa.Respuestas.Enqueue("19/12/2026");                 // fecha de pago
        Programa.Respuestas.Enqueue(DialogResult.Yes);             // ¿generar el CFDI?
        Boton(n, "button13");                             // Timbrar aguinaldo, en la pestaña Nomina que muestra Ver ya calculada
        h = Programa.Sql("select * from nom_historia_aguinaldo where num_empleado=" + num);
        Assert.True(h.Rows[0]["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        string xml = File.ReadAllText(C<string>(n, "directorio") + "DEMO\\" + Recibo(h.Rows[0]["consecutivo"].ToString()) + ".xml");
        // TipoNomina E marks the extraordinary payroll, unlike the O of an ordinary period.
        Assert.Contains("TipoNomina=\"E\"", xml);
        Assert.Contains(h.Rows[0]["uuid"].ToString(), xml);
        // el recibo en PDF con el sello del SAT del XML timbrado
        Assert.Contains(System.Xml.Linq.XDocument.Parse(xml).Descendants().Single(x => x.Name.LocalName == "TimbreFiscalDigital").Attribute("SelloSAT").Value.Substring(0, 20),
            Programa.TextoPdf(C<string>(n, "directorio") + "DEMO\\" + Recibo(h.Rows[0]["consecutivo"].ToString()) + ".pdf"));
        n.Close();
    }

    /// <summary>
    /// Stamps a period, then builds and saves its accounting entry. It also rebuilds the concept
    /// totals of an earlier period from the history.
    /// </summary>
    [Fact]
    public void PolizaDelPeriodoTimbrado()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "MARTA POLIZA", 820);
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        // perinical is typed again because the entry is built for the period shown on the form.
        Texto(n, "perinical", p.Item2);
        C<TabControl>(n, "tabControl1").SelectedIndex = 7;       // pestaña Poliza
        Texto(n, "referencia", "NOMINA " + p.Item2);
        Programa.Respuestas.Enqueue(DialogResult.Yes);            // ¿generar la poliza?
        // Fills poliza_item_temp for DEMO with the entry's lines before anything is saved.
        Menu(n, "toolStripMenuItem1");
        var r = Programa.Sql("select * from poliza_item_temp where usuario='DEMO' order by id");
        // Returns the first line with that account description. First throws if the line is
        // missing, which fails the test.
        DataRow Linea(string desc) => r.Rows.Cast<DataRow>().First(x => x["desccta"].ToString() == desc);
        Assert.Equal(Convert.ToDouble(h["cisr"]), Convert.ToDouble(Linea("ISR")["haber"]), 2);
        Assert.Equal(Convert.ToDouble(h["cimss"]), Convert.ToDouble(Linea("IMSS")["haber"]), 2);
        Assert.Equal("2160-0001-000", Linea("ISR")["cuenta"].ToString());
        Assert.Equal(Convert.ToDouble(h["sneto"]), Convert.ToDouble(Linea("ACREEDORES DIVERSOS")["haber"]), 2);   // el neto, a la cuenta sembrada
        // The employee's salary line is found by the receipt UUID and carries the gross sdn as a
        // debit.
        var emp = r.Rows.Cast<DataRow>().First(x => x["uuid"].ToString() == h["uuid"].ToString());   // el sueldo del empleado con su UUID
        Assert.Equal(Convert.ToDouble(h["sdn"]), Convert.ToDouble(emp["debe"]), 2);
        // grabar la poliza en la contabilidad (poliza_itemIII), con fecha del mes de fin de la nomina
        Texto(n, "fpoliza", C<TextBox>(n, "perfin").Text);
        Texto(n, "tipo", "Diario");
        Texto(n, "textBox15", "NOMINA QUINCENAL");
        Programa.Respuestas.Enqueue(DialogResult.Yes);            // ¿generar la poliza?
        Menu(n, "grabarPolizaToolStripMenuItem");
        Assert.True(UltimoMensaje() == "poliza almacenada ...", string.Join("|", Programa.Mensajes));
        var sueldo = Programa.Sql("select * from poliza_itemIII where uuid='" + h["uuid"] + "' and usuario='DEMO'").Rows[0];
        Assert.Equal(Convert.ToDouble(h["sdn"]), Convert.ToDouble(sueldo["debe"]), 2);
        var pol = Programa.Sql("select * from poliza_itemIII where nopoliza=" + sueldo["nopoliza"] + " and usuario='DEMO'");
        // The saved entry has as many lines as the temporary one.
        Assert.Equal(r.Rows.Count, pol.Rows.Count);
        // Debits and credits of the saved entry must add up to the same total, to two decimals.
        Assert.Equal(pol.Rows.Cast<DataRow>().Sum(x => Convert.ToDouble(x["debe"])), pol.Rows.Cast<DataRow>().Sum(x => Convert.ToDouble(x["haber"])), 2);
        // la poliza de un periodo anterior: los importes por concepto salen de la historia del periodo
        Programa.Sql("update nom_empleados_historia set excep1nom='AMORTIZACION INFONAVIT', excep1num=-120 where num_empleado=" + p.Item1);   // como lo deja el calculo
        Programa.Respuestas.Enqueue(DialogResult.Yes);            // ¿es correcto el periodo?
        Menu(n, "polizasPeriodosAnterioresToolStripMenuItem");
        DataTable Concepto(string c) => Programa.Sql("select monto from nom_conceptos where usuario='DEMO' and concepto='" + c + "'");
        Assert.Equal(Convert.ToDouble(h["cisr"]), Convert.ToDouble(Concepto("ISR").Rows[0][0]), 2);
        Assert.Equal(Convert.ToDouble(h["cimss"]), Convert.ToDouble(Concepto("IMSS").Rows[0][0]), 2);
        Assert.Equal(Convert.ToDouble(h["sneto"]), Convert.ToDouble(Concepto("Sueldos, Salarios Rayas y Jornales").Rows[0][0]), 2);
        // The -120 stored in the history comes out as a positive 120 in nom_conceptos.
        Assert.Equal(120.0, Convert.ToDouble(Concepto("AMORTIZACION INFONAVIT").Rows[0][0]), 2);
        n.Close();
    }

    /// <summary>
    /// Copies an employee, and then a concept, to the other database only when the answered key is
    /// the accepted one.
    /// </summary>
    [Fact]
    public void CopiarEmpleadosALaBaseDeNominaDeLaOtraEmpresa()
    {
        SoloNuevos();
        var n = Abre();
        string rfc = AltaEmpleado(n, "TOMAS TRANSFERIDO", 550);
        // SQL dates here are MM/dd/yyyy, so '12/31/2099' is 31 December 2099.
        Programa.Sql("update nom_empleados set fecha_desactivado='12/31/2099' where fecha_desactivado is null");   // las altas de otras partes
        Programa.Sql("update nom_empleados set fecha_alta='01/01/2025' where fecha_alta is null");
        // A wrong key is answered first; the next assert shows nothing reached payroll_db.
        Programa.Respuestas.Enqueue("otra clave");
        Menu(n, "transferDataToolStripMenuItem");
        // The second argument to Programa.Sql names the other database.
        Assert.Equal(0, Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'", "payroll_db").Rows.Count);
        Programa.Respuestas.Enqueue("<data-transfer-password>");
        Menu(n, "transferDataToolStripMenuItem");      // base payroll_db del ajuste "payroll_db" de App.config
        var e = Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'", "payroll_db");
        Assert.Equal(1, e.Rows.Count);
        Assert.Equal("TOMAS TRANSFERIDO", e.Rows[0]["nombre"].ToString());
        // los conceptos de nomina de la empresa a la otra base
        Programa.Sql("insert into nom_conceptos(num_concepto,concepto,cuenta,descripcion,origen,tipo,claveshcp,clave,usuario) values (90,'PRIMA DOMINICAL','6100-0009-000','PRIMA DOMINICAL','Deudora','NOMINA','020','020','DEMO')");
        Programa.Respuestas.Enqueue("<concepts-transfer-password>");
        Menu(n, "transferExcepcionesToolStripMenuItem");
        var con = Programa.Sql("select * from nom_conceptos where usuario='DEMO' and concepto='PRIMA DOMINICAL'", "payroll_db");
        Assert.Equal("6100-0009-000", con.Rows[0]["cuenta"].ToString());
        n.Close();
    }

    /// <summary>
    /// Records a bonus incidence on the Incidencias tab and checks that the calculation of the same
    /// period carries it.
    /// </summary>
    [Fact]
    public void IncidenciaDelPeriodoEntraAlCalculo()
    {
        SoloNuevos();
        var n = Abre();
        string rfc = AltaEmpleado(n, "PABLO INCIDENCIA", 500);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        EligePeriodo(n);                                          // el periodo de la incidencia y del calculo
        C<TabControl>(n, "tabControl1").SelectedIndex = 3;        // pestaña Incidencias
        Application.DoEvents();
        // The employee number is written straight into the label that the incidence is saved for.
        C<Label>(n, "noempleado").Text = num;
        Texto(n, "nombre", "PABLO INCIDENCIA");
        // horas extras dobles con salario bajo: exentas hasta 9 horas por semana (9/7 por dia del periodo), el resto gravado
        C<ComboBox>(n, "cboconcepto").Text = "HORAS EXTRAS DOBLES";
        Texto(n, "monto", "100");
        Texto(n, "nocant", "30");
        Programa.Llama(n, "nocant_LostFocus");
        // With nodias 15, the exempt hours are 9/7 × 15 ≈ 19.29. That gives 19.29 × 25 = 482.14
        // exempt and (30 − 19.29) × 25 = 267.86 taxed.
        double horasExentas = 9.0 / 7.0 * Convert.ToDouble(C<TextBox>(n, "nodias").Text);
        Assert.Equal(horasExentas * 25, Convert.ToDouble(C<Label>(n, "lexcento").Text), 2);
        Assert.Equal((30 - horasExentas) * 25, Convert.ToDouble(C<Label>(n, "lgravado").Text), 2);
        C<ComboBox>(n, "cboconcepto").Text = "Bono Productividad";
        Texto(n, "monto", "100");
        Texto(n, "nocant", "3");
        Programa.Llama(n, "nocant_LostFocus");                   // calcula el importe al salir de la cantidad
        // The bonus is fully taxed: 100 × 3 = 300.
        Assert.Equal("300", C<Label>(n, "lgravado").Text);
        // The incidence date is the period start, so it falls inside the period being calculated.
        Texto(n, "fincidencia", C<TextBox>(n, "perinical").Text);
        Menu(n, "toolStripMenuItem3");                            // grabar la incidencia
        Assert.Equal("Excepcion almacenado ...", UltimoMensaje());
        var ex = Programa.Sql("select * from nom_excepciones where num_empleado=" + num);
        Assert.Equal("Bono Productividad", ex.Rows[0]["excep1nom"].ToString());
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        // Creating and calculating the period again must pick up the saved incidence in excep1nom
        // and excep1num.
        Boton(n, "button6");
        Boton(n, "button7");
        var c = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num).Rows[0];
        Assert.Equal("Bono Productividad", c["excep1nom"].ToString());
        Assert.Equal(300.0, Convert.ToDouble(c["excep1num"]), 2);
        n.Close();
    }

    // ---------------- entrega de recibos, reportes, importaciones ----------------

    // el texto de los libros de Excel que el reporte deja abiertos (el sustituto los guarda como LibroN.xlsx junto al programa)
    static string LibroNuevo(Action reporte)
    {
        // Workbooks that exist before the report are remembered, so only new ones are read.
        var antes = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx").ToList();
        reporte();
        // Pumps messages for about 3 seconds (30 × 100 ms) while the report finishes writing.
        for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        // If no new workbook appears, the result is an empty string and the caller's Contains
        // fails.
        return string.Join("|", Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Libro*.xlsx").Except(antes).Select(TextoLibro));
    }

    static string TextoLibro(string archivo)
    {
        // The workbook is disposed after the used cells of every sheet have been read as text.
        using (var libro = new ClosedXML.Excel.XLWorkbook(archivo))
            return string.Join("|", libro.Worksheets.SelectMany(h => h.CellsUsed()).Select(c => c.GetString()));
    }

    /// <summary>
    /// Formats the consecutivo with at least six digits: "42" gives R2000042, and 905912 gives
    /// R2905912.
    /// </summary>
    static string Recibo(string consecutivo) => "R2" + Convert.ToInt32(consecutivo).ToString("000000");

    /// <summary>
    /// Stamps one receipt. In new sessions it then reprints the PDF, rebuilds it from the grid,
    /// downloads the XML from the PAC and mails both files.
    /// </summary>
    [Fact]
    public void ImprimirDescargarYEnviarPorCorreoUnRecibo()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");
        var n = Abre();
        SoloNuevos();
        var p = PeriodoGrabado(n, "ELENA CORREO", 610);
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        Assert.True(h["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        string recibo = C<string>(n, "directorio") + "DEMO\\" + Recibo(h["consecutivo"].ToString());
        File.Delete(recibo + ".pdf");
        n.Close();
        n = Abre();                                                 // sesion nueva: nada ha escrito aun en la etiqueta factura
        VerCalculada(n, p.Item2);
        // The PDF was deleted above, so its presence afterwards shows the reprint wrote it.
        Boton(n, "button18");                               // reimprimir los PDF timbrados del periodo
        Assert.True(File.Exists(recibo + ".pdf"), string.Join("|", Programa.Mensajes));
        File.Delete(recibo + ".pdf");
        n.Close();
        n = Abre();
        VerCalculada(n, p.Item2);
        var g = C<DataGridView>(n, "gridacalcular");
        // The handler call below uses row 0; the current cell is set to that same row first.
        g.CurrentCell = g.Rows[0].Cells["consecutivo"];
        Programa.Respuestas.Enqueue("O");                           // O = ordinaria: vuelve a hacer el PDF
        Programa.Llama(n, "gridacalcular_CellContentClick", g, new DataGridViewCellEventArgs(0, 0));
        Assert.True(File.Exists(recibo + ".pdf"), string.Join("|", Programa.Mensajes));
        // D = descargar el XML timbrado del PAC por su UUID (la prueba confía en el certificado de prueba del sustituto)
        System.Net.ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.Subject.Contains("sat.sifei.com.mx");
        File.Delete(recibo + ".xml");
        Programa.Respuestas.Enqueue("D");
        Programa.Llama(n, "gridacalcular_CellContentClick", g, new DataGridViewCellEventArgs(0, 0));
        System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
        Assert.Contains("listo ya bajo el file", UltimoMensaje());
        // The downloaded XML must contain the UUID stored in the history.
        Assert.Contains(h["uuid"].ToString(), File.ReadAllText(recibo + ".xml"));    // el XML que leen los demas trabajos
        // correo a cada empleado timbrado del periodo con su PDF y su XML
        n.Close();
        n = Abre();
        VerCalculada(n, p.Item2);
        // Mail sent by the program is read back as files in this folder. Files already present are
        // skipped by count.
        string buzon = Path.Combine(Programa.Datos, "correo");
        int antes = Directory.Exists(buzon) ? Directory.GetFiles(buzon).Length : 0;
        Boton(n, "button10");
        // Sorting by write time and skipping the earlier count leaves only the messages written by
        // button10.
        var correos = Directory.GetFiles(buzon).OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText).ToArray();
        Assert.True(correos.Length == 1, string.Join("|", Programa.Mensajes));
        Assert.Contains("empleado@demo.example", correos[0]);
        Assert.Contains(Recibo(h["consecutivo"].ToString()) + ".xml", correos[0]);
        Assert.Contains(Recibo(h["consecutivo"].ToString()) + ".pdf", correos[0]);
        n.Close();
    }

    /// <summary>
    /// Places an XML and a PDF under a new folio in the backup folder, and checks that button24
    /// brings both back unchanged.
    /// </summary>
    [Fact]
    public void RespaldosDelPeriodoPorFtp()
    {
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "RAUL RESPALDO", 480);
        // The folio is 900000, plus 100 per second of the clock, plus the counter. At second 12
        // with cuenta at 5 it is 901206, which still fits six digits in the receipt name.
        int folio = 900000 + DateTime.Now.Second * 100 + (++cuenta);
        // The saved receipt takes the folio, so the download looks for that receipt's files.
        Programa.Sql("update nom_empleados_historia set consecutivo=" + folio + " where num_empleado=" + p.Item1);
        // Folder under Programa.Datos where the DEMO backup files are placed before the download.
        string remoto = Path.Combine(Programa.Datos, "ftp", "backup.example", "backup", "DEMO");
        Directory.CreateDirectory(remoto);
        File.WriteAllText(Path.Combine(remoto, Recibo(folio.ToString()) + ".xml"), "<cfdi:Comprobante Folio=\"" + folio + "\"/>");
        // Holds all 256 byte values, so any text conversion during the transfer would change the
        // content and fail the byte comparison.
        byte[] pdf = Enumerable.Range(0, 256).Select(b => (byte)b).ToArray();
        File.WriteAllBytes(Path.Combine(remoto, Recibo(folio.ToString()) + ".pdf"), pdf);
        VerCalculada(n, p.Item2);
        Boton(n, "button24");                                        // bajar XML y PDF del respaldo
        Assert.Equal("Informacion lista! ", UltimoMensaje());
        string local = C<string>(n, "directorio") + "DEMO\\" + Recibo(folio.ToString());
        Assert.Contains("Folio=\"" + folio + "\"", File.ReadAllText(local + ".xml"));
        Assert.Equal(pdf, File.ReadAllBytes(local + ".pdf"));
        n.Close();
    }

    /// <summary>
    /// Runs each Excel report and checks the employee's name appears in the workbook it produces.
    /// </summary>
    [Fact]
    public void ReportesDeExcelDeEmpleadosYDeLaNomina()
    {
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "OSCAR REPORTE", 530);
        // A random UUID and timbrado 'S' make reports see the receipt as stamped without going
        // through the PAC.
        Programa.Sql("update nom_empleados_historia set uuid='" + Guid.NewGuid() + "', timbrado='S' where num_empleado=" + p.Item1);   // como timbrado
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Menu(n, "activosToolStripMenuItem")));
        VerCalculada(n, p.Item2);
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Boton(n, "button8")));               // prenomina
        // The breakdown report runs after these two buttons, so the calculation holds this period
        // again.
        Boton(n, "button6");                                                                              // el periodo otra vez en el calculo
        Boton(n, "button7");
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Menu(n, "desglozeNominaToolStripMenuItem")));
        Programa.Respuestas.Enqueue("S");                                                                 // recrear el acumulado
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Menu(n, "ver12ToolStripMenuItem")));
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Boton(n, "button9")));                          // historico con el acumulado
        // el de años anteriores: la historia pasada a nom_empleados_historia_backup
        Programa.Sql("insert into nom_empleados_historia_backup(num_empleado,nombre,rfc,usuario,fecha_ini,fecha_fin,sdn,cisr,cimss,csubempleo,sneto,uuid,timbrado) select num_empleado,nombre,rfc,usuario,fecha_ini,fecha_fin,sdn,cisr,cimss,csubempleo,sneto,uuid,timbrado from nom_empleados_historia where num_empleado=" + p.Item1);
        Programa.Respuestas.Enqueue("S");
        Assert.Contains("OSCAR REPORTE", LibroNuevo(() => Menu(n, "ver10ToolStripMenuItem")));
        n.Close();
    }

    /// <summary>
    /// Builds a kardex over a wide date range that covers the saved period and an extra period in
    /// 2021.
    /// </summary>
    [Fact]
    public void KardexDelEmpleadoEnExcel()
    {
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "KARLA KARDEX", 560);
        Programa.Sql("update nom_empleados_historia set excep1nom='Bono Productividad', excep1num=250 where num_empleado=" + p.Item1);
        // un periodo anterior en la historia: cada periodo en su renglon de la hoja (sin incidencias)
        Programa.Sql("insert into nom_empleados_historia(num_empleado,nombre,usuario,fecha_ini,fecha_fin,sneto) values (" + p.Item1 + ",'KARLA KARDEX','DEMO','01/01/2021','01/15/2021',12345.67)");
        Menu(n, "kardexToolStripMenuItem");
        // SelectedValue expects the employee number as an integer.
        C<ComboBox>(n, "dropempleado").SelectedValue = Convert.ToInt32(p.Item1);
        Texto(n, "karini", "01/01/2020");
        Texto(n, "karfin", "31/12/2099");
        string t = LibroNuevo(() => Boton(n, "button25"));
        Assert.Contains("Bono Productividad", t);
        Assert.Contains("KARLA KARDEX", t);
        Assert.Contains("12345.67", t);
        n.Close();
    }

    /// <summary>
    /// Imports employees from an Excel sheet, a CSV line and a CFDI payroll XML, and checks the
    /// stored fields of each.
    /// </summary>
    [Fact]
    public void ImportarEmpleadosDeExcelCsvYXml()
    {
        var n = Abre();
        // Same pattern as AltaEmpleado but with an IMPX prefix. The second Excel employee and the
        // CSV employee reuse its last part under other prefixes.
        string rfc = "IMPX" + DateTime.Now.ToString("HHmmss") + (++cuenta).ToString("00");
        string xlsx = Path.Combine(Programa.Datos, "empleados" + rfc + ".xlsx");
        using (var libro = new ClosedXML.Excel.XLWorkbook())
        {
            var h = libro.AddWorksheet("Hoja1");
            // 27 values in column order: index 8 is the RFC, 13 the salary and 15 the email.
            string[] fila = { "IGNACIO IMPORTADO", "CALLE 5", "CENTRO", "01/01/2024", "MONTERREY", "NUEVO LEON", "64000", "02", rfc, "XAXX900101HNLRRR09",
                "12345678901", "01", "01", "455.5", "VENTAS", "ignacio@demo.example", "1", "04", "15", "N", "0", "", "CHOFER", "O", "A1234567890", "1", "clave" };
            // Row 1 gets headers C0 to C26, and row 2 gets the values.
            for (int c = 0; c < fila.Length; c++) { h.Cell(1, c + 1).Value = "C" + c; h.Cell(2, c + 1).Value = fila[c]; }
            // otro empleado sin correo y con la fecha de alta como fecha de Excel
            for (int c = 0; c < fila.Length; c++) h.Cell(3, c + 1).Value = c == 8 ? "IMPB" + rfc.Substring(4) : c == 15 ? "" : fila[c];
            // Column 4 holds index 3, the hire date, here as a real Excel date instead of text.
            h.Cell(3, 4).Value = new DateTime(2024, 3, 15);
            libro.SaveAs(xlsx);
        }
        // EligeArchivo sets the file that the next open dialog returns.
        Programa.EligeArchivo(xlsx);
        Menu(n, "ver12ToolStripMenuItem1");
        Assert.Equal("informacion almacenada ", UltimoMensaje());
        var e = Empleado(rfc);
        Assert.Equal(1, e.Rows.Count);
        Assert.Equal("IGNACIO IMPORTADO", e.Rows[0]["nombre"].ToString());
        Assert.Equal(455.5, Convert.ToDouble(e.Rows[0]["salariodiario"]));
        Assert.Equal("ignacio@demo.example", e.Rows[0]["email"].ToString());
        var otro = Empleado("IMPB" + rfc.Substring(4));
        Assert.Equal("", otro.Rows[0]["email"].ToString());
        Assert.Equal(new DateTime(2024, 3, 15), Convert.ToDateTime(otro.Rows[0]["fecha_alta"]));
        // CSV (Ver 1.5): nombre, direccion, colonia, delegacion, ciudad, estado, cp, telefono, rfc, curp, imss, salario, -, departamento,
        // email, activo, alta, regimen, contrato, riesgo, periocidad, pago, retiro infonavit S/N, retiro, puesto, registro patronal, nacimiento
        string rfc2 = "CSVX" + rfc.Substring(4);
        string csv = Path.Combine(Programa.Datos, "empleados" + rfc2 + ".csv");
        // 28 fields, with the hire date as dd/MM/yyyy. The apostrophe in the address checks that
        // the text is stored as typed.
        File.WriteAllText(csv, "CECILIA CSV,CALLE O'DONOJU 9,CENTRO,MONTERREY,MONTERREY,NUEVO LEON,64000,8110000000," + rfc2 + ",XAXX900101MNLRRR01,12345678902,388.5,,VENTAS,cecilia@demo.example,S,15/03/2024,02,01,1,04,15,N,0,CAJERA,A1234567890,01/02/1995,fin\n");
        Programa.EligeArchivo(csv);
        Menu(n, "ver15ToolStripMenuItem");
        Assert.Equal("Se termino el proceso, deberas de chequear. ", UltimoMensaje());
        var importado = Empleado(rfc2);
        Assert.Equal("CECILIA CSV", importado.Rows[0]["nombre"].ToString());
        Assert.Equal("CALLE O'DONOJU 9", importado.Rows[0]["direccion"].ToString());
        Assert.Equal("DEMO", importado.Rows[0]["usuario"].ToString());
        Assert.Equal(new DateTime(2024, 3, 15), Convert.ToDateTime(importado.Rows[0]["fecha_alta"]));
        // XML de un recibo de nomina (CFDI): compara con el empleado y lo actualiza si se pide
        string xml = Path.Combine(Programa.Datos, "recibo" + rfc + ".xml");
        // The receptor RFC is the one imported from Excel. The XML differs from the stored
        // employee in name, postal code, NSS and CURP, so the update can be seen.
        File.WriteAllText(xml, "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" xmlns:nomina12=\"http://www.sat.gob.mx/nomina12\"><cfdi:Receptor Rfc=\"" + rfc
            + "\" Nombre=\"IGNACIO IMPORTADO LOPEZ\" DomicilioFiscalReceptor=\"64010\" RegimenFiscalReceptor=\"605\"/><cfdi:Complemento><nomina12:Nomina><nomina12:Receptor Curp=\"XAXX900101HNLRRR08\" NumSeguridadSocial=\"12345678909\" TipoContrato=\"01\" Sindicalizado=\"No\" TipoJornada=\"01\" TipoRegimen=\"02\"/></nomina12:Nomina></cfdi:Complemento></cfdi:Comprobante>");
        Programa.EligeArchivo(xml);
        // The confirmation window opens only after the file dialog, so its answer cannot be queued
        // in advance; this thread waits for the window instead.
        new System.Threading.Thread(() =>                          // ¿actualizar el empleado por el XML? (después del cuadro de archivo)
        {
            // Polls every 100 ms for up to 300 rounds, about 30 seconds, and queues "S" once a
            // window titled Actualizar is open.
            for (int i = 0; i < 300; i++, System.Threading.Thread.Sleep(100))
                try { if (Application.OpenForms.Cast<Form>().Any(f => f.Text == "Actualizar")) { Programa.Respuestas.Enqueue("S"); return; } } catch { }
        }) { IsBackground = true }.Start();
        Menu(n, "leerXMLToolStripMenuItem");
        Assert.Equal("terminado...", UltimoMensaje());
        e = Empleado(rfc);
        Assert.Equal("IGNACIO IMPORTADO LOPEZ", e.Rows[0]["nombre"].ToString());
        Assert.Equal("64010", e.Rows[0]["cp"].ToString());
        Assert.Equal("12345678909", e.Rows[0]["imss"].ToString());
        Assert.Equal("02", e.Rows[0]["regimencontratacion"].ToString());   // el tipo de regimen del recibo, no el regimen fiscal
        n.Close();
    }

    /// <summary>
    /// Runs the three text exports and looks for the new employee in each file.
    /// </summary>
    [Fact]
    public void ArchivosDeTextoDeLosEmpleados()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "TERESA TEXTO", 515);
        Menu(n, "rFCEnArchivoTextToolStripMenuItem");
        // Each line of the RFC file is compared as a whole, so the RFC must sit alone on its line.
        Assert.Contains(rfc, File.ReadAllLines("c:\\galbelix\\nom_RFC_.txt"));
        Menu(n, "listaValidarRFCToolStripMenuItem");
        Assert.Contains(File.ReadAllLines("c:\\galbelix\\listado_rfc.txt"), l => l.Contains("|" + rfc + "|TERESA TEXTO|"));
        Menu(n, "plantillaCargaCSVToolStripMenuItem");
        // The template line has the NSS, the CURP and the salary with two decimals.
        Assert.Contains("12345678901,XAXX900101HNLRRR09,515.00", File.ReadAllLines("c:\\galbelix\\nom_plantilla_.csv"));
        n.Close();
    }

    /// <summary>
    /// Changes the daily salary through a prompt and checks both the employee record and the change
    /// history grid.
    /// </summary>
    [Fact]
    public void CambioDeSalarioYSuHistorial()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "SAUL SALARIO", 400);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        Texto(n, "tnum", num);
        Programa.Respuestas.Enqueue("475.25");                       // el nuevo salario (la fecha queda la de hoy)
        Boton(n, "button11");
        Assert.Equal(475.25, Convert.ToDouble(Empleado(rfc).Rows[0]["salariodiario"]));
        Boton(n, "button34");                                        // historial de cambios
        var g = C<DataGridView>(n, "griddeleted");
        // The grid's DataSource is read as a DataTable, and its first row's newsalary is checked.
        Assert.Equal(475.25, Convert.ToDouble(((DataTable)g.DataSource).Rows[0]["newsalary"]));
        n.Close();
    }

    /// <summary>
    /// Uploads a picture for the employee, downloads it again and creates the employee's QR image.
    /// </summary>
    [Fact]
    public void DocumentosDelEmpleadoPorFtp()
    {
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "DORA DOCUMENTOS", 420)).Rows[0]["num_empleado"].ToString();
        Texto(n, "tnum", num);
        string doc = Path.Combine(Programa.Datos, "ine" + num + ".jpg");
        // A small blank JPEG gives known bytes to compare after the upload and the download.
        new System.Drawing.Bitmap(8, 8).Save(doc, System.Drawing.Imaging.ImageFormat.Jpeg);
        Programa.EligeArchivo(doc);
        Boton(n, "button33");                                        // subir el documento
        // The upload must keep the bytes identical in the employee's NOMINA folder.
        Assert.Equal(File.ReadAllBytes(doc), File.ReadAllBytes(Path.Combine(Programa.Datos, "ftp", "evsarel.net", "wwwroot", "lema", "nomina", num, "NOMINA", "ine" + num + ".jpg")));
        Assert.Equal(1, Programa.Sql("select * from nomina_picture where noempleado=" + num).Rows.Count);
        Boton(n, "button38");                                // bajarlo a c:\EvsaRel\<num>
        Assert.Equal(File.ReadAllBytes(doc), File.ReadAllBytes("c:\\EvsaRel\\" + num + "\\ine" + num + ".jpg"));
        Boton(n, "button35");                                        // codigo QR del empleado
        // The QR image is PER plus the employee number in seven digits; employee 42 gives
        // PER0000042.jpg.
        Assert.True(File.Exists(C<string>(n, "directorio") + "DEMO\\PER" + Convert.ToInt32(num).ToString("0000000") + ".jpg"));
        n.Close();
    }

    /// <summary>
    /// Recalculates vacation days and the integration factor for all employees, and checks one
    /// hired a little over four years ago.
    /// </summary>
    [Fact]
    public void SalarioDiarioIntegradoDeTodosLosEmpleados()
    {
        SoloNuevos();
        var n = Abre();
        string rfc = AltaEmpleado(n, "SARA INTEGRADO", 500);
        // 4 × 365 + 10 days back gives four full years of service. porvac 0.25 and 15 aguinaldo
        // days feed the factor.
        Programa.Sql("update nom_empleados set fecha_alta='" + DateTime.Today.AddDays(-4 * 365 - 10).ToString("MM/dd/yyyy") + "', porvac=0.25, diasagui=15 where rfc='" + rfc + "'");
        Programa.Respuestas.Enqueue("T");                        // todos los empleados
        Boton(n, "button30");
        var e = Empleado(rfc).Rows[0];
        Assert.Equal(18, Convert.ToInt32(e["diasvac"]));         // 4 años: 18 dias de ley
        // (365 + 18 × 0.25 + 15) / 365 = 384.5 / 365 ≈ 1.0534.
        Assert.Equal((365 + 18 * 0.25 + 15) / 365, Convert.ToDouble(e["facint"]), 4);
        n.Close();
    }

    [Fact]
    public void AlAbrirActualizaLosDiasDeVacacionesDeLey()
    {
        SoloNuevos();
        var n = Abre();
        string rfc = AltaEmpleado(n, "VICENTE VACACIONES", 450);
        // Just over 3 years of service, with only 12 days stored.
        Programa.Sql("update nom_empleados set fecha_alta='" + DateTime.Today.AddYears(-3).AddDays(-20).ToString("MM/dd/yyyy") + "', diasvac=12 where rfc='" + rfc + "'");
        string rfc2 = AltaEmpleado(n, "VICTOR VACACIONES", 450);
        // Two years and ten months: the third year is not complete.
        Programa.Sql("update nom_empleados set fecha_alta='" + DateTime.Today.AddYears(-2).AddMonths(-10).ToString("MM/dd/yyyy") + "', diasvac=12 where rfc='" + rfc2 + "'");
        n.Close();
        // Enters without Abre, because Abre answers Si to the second question and this test needs
        // No.
        var f = Programa.Entrar();
        Programa.Respuestas.Enqueue("S");                        // ¿actualizar las tablas de vacaciones?
        Programa.Respuestas.Enqueue("No");                       // ¿volver a preguntar al entrar?
        Programa.Menu(f, "empleadosToolStripMenuItem");
        n = Programa.Abierto<nomina>();
        Assert.Equal(16, Convert.ToInt32(Empleado(rfc).Rows[0]["diasvac"]));   // 3 años: 16 dias
        Assert.Equal(14, Convert.ToInt32(Empleado(rfc2).Rows[0]["diasvac"]));  // 2 años 10 meses: los 14 dias de 2 años cumplidos
        Assert.Equal("No", Programa.Sql("select ctachassale from empresa where usuario='DEMO'").Rows[0][0].ToString());
        n.Close();
        // Clears the stored answer so later openings ask the question again.
        Programa.Sql("update empresa set ctachassale='' where usuario='DEMO'");
    }

    [Fact]
    public void PtuRepartidaEntreLasIncidenciasDelPeriodo()
    {
        var n = Abre();
        foreach (var e in new[] { "9101,100", "9102,300" })
            Programa.Sql("insert into nom_excepciones(num_empleado,nombre,fecha_ini,fecha_fin,excep1nom,excep1num,sneto,usuario) values (" + e.Split(',')[0] + ",'PTU " + e.Split(',')[0] + "','05/02/2031','05/16/2031','PTU',0," + e.Split(',')[1] + ",'DEMO')");
        // The form takes the same period in dd/MM/yyyy, so 02/05/2031 is 2 May.
        Texto(n, "perinical", "02/05/2031");
        Texto(n, "perfin", "16/05/2031");
        C<TabControl>(n, "tabControl1").SelectedIndex = 3;       // pestaña Incidencias
        Application.DoEvents();
        Programa.Respuestas.Enqueue("8000");                     // utilidad a repartir
        Boton(n, "button31");
        // imssexento receives each share: 4,000 × 100 / 400 = 1,000 and 4,000 × 300 / 400 = 3,000.
        var r = Programa.Sql("select num_empleado, imssexento from nom_excepciones where fecha_ini='05/02/2031' order by num_empleado");
        Assert.Equal(1000.0, Convert.ToDouble(r.Rows[0]["imssexento"]), 2);   // la mitad (4,000) en proporcion a 100 y 300
        Assert.Equal(3000.0, Convert.ToDouble(r.Rows[1]["imssexento"]), 2);
        n.Close();
    }

    /// <summary>
    /// Reads a time-clock export from Excel into the attendance grid.
    /// </summary>
    [Fact]
    public void AsistenciaDelRelojDesdeExcel()
    {
        var n = Abre();
        string xlsx = Path.Combine(Programa.Datos, "asistencia" + (++cuenta) + ".xlsx");
        using (var libro = new ClosedXML.Excel.XLWorkbook())
        {
            var h = libro.AddWorksheet("Hoja1");
            h.Cell(1, 1).Value = "Reporte de asistencia";
            // Row 4 has first and last name in columns 2 and 3, the RFC in 10, and flag 0 in 11.
            // Column 12 holds a date-time and an exit time separated by a comma.
            h.Cell(4, 2).Value = "ANDRES"; h.Cell(4, 3).Value = "RELOJ"; h.Cell(4, 10).Value = "RELA800101AA1"; h.Cell(4, 11).Value = "0"; h.Cell(4, 12).Value = "01/12/2026 08:00:00,17:30:00";
            // Row 5 has flag 1 and no times, and comes out as Falta.
            h.Cell(5, 2).Value = "BEATRIZ"; h.Cell(5, 3).Value = "FALTA"; h.Cell(5, 10).Value = "FABE800101AA1"; h.Cell(5, 11).Value = "1"; h.Cell(5, 12).Value = "";
            libro.SaveAs(xlsx);
        }
        Programa.EligeArchivo(xlsx);
        Menu(n, "leerAsistenciaToolStripMenuItem");
        Assert.Equal("procedure finish ..... ", UltimoMensaje());
        var t = (DataTable)C<DataGridView>(n, "gridasistencia").DataSource;
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("ANDRES RELOJ", t.Rows[0][0].ToString());
        Assert.Equal("Asistencia", t.Rows[0][2].ToString());
        // The comma-separated clock cell is split into the entry in column 3 and the exit in
        // column 4.
        Assert.Equal("01/12/2026 08:00:00", t.Rows[0][3].ToString());
        Assert.Equal("17:30:00", t.Rows[0][4].ToString());
        Assert.Equal("Falta", t.Rows[1][2].ToString());
        n.Close();
    }

    /// <summary>
    /// A vacations-only payroll pays the dias_pagados from vacaciones_pay at the daily salary.
    /// </summary>
    [Fact]
    public void NominaDeSoloVacaciones()
    {
        SoloNuevos();
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "VALERIA VACACIONES", 500)).Rows[0]["num_empleado"].ToString();
        // 5 of 12 days are paid. The dates are MM/dd/yyyy for the same 3 to 17 March period typed
        // below.
        Programa.Sql("insert into vacaciones_pay(usuario,fechaini,fechafin,no_empleado,dias_vac,dias_pagados,resta) values ('admin','03/03/2026','03/17/2026','" + num + "','12','5','7')");
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        Texto(n, "perinical", "03/03/2026");
        Texto(n, "perfin", "17/03/2026");
        Menu(n, "vacacionesToolStripMenuItem");
        var c = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num);
        Assert.True(c.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.Equal(2500.0, Convert.ToDouble(c.Rows[0]["sdn"]), 2);      // 5 dias a 500
        Assert.Equal(5.0, Convert.ToDouble(c.Rows[0]["pago"]));
        Assert.True(Convert.ToDouble(c.Rows[0]["isrcalculado"]) > 0);
        n.Close();
    }

    // captura una incidencia del periodo elegido: Ver incidencias, clic en el empleado, concepto, importe, menú Grabar incidencia
    static void Incidencia(nomina n, string num, string concepto, string monto, string cantidad)
    {
        // Tab 3 is Incidencias. The employee must appear in gridpre, otherwise First throws.
        C<TabControl>(n, "tabControl1").SelectedIndex = 3;
        Application.DoEvents();
        Menu(n, "verIncidenciasToolStripMenuItem");
        var g = C<DataGridView>(n, "gridpre");
        // Value?.ToString handles cells that hold null, such as those of the new row.
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["num_empleado"].Value?.ToString() == num);
        g.CurrentCell = r.Cells["nombre"];
        Programa.Llama(n, "gridpre_CellContentClick", g, new DataGridViewCellEventArgs(0, r.Index));
        C<ComboBox>(n, "cboconcepto").Text = concepto;
        Texto(n, "monto", monto);
        Texto(n, "nocant", cantidad);
        Programa.Llama(n, "nocant_LostFocus");
        // The incidence date is the period start, so it belongs to the period chosen before.
        Texto(n, "fincidencia", C<TextBox>(n, "perinical").Text);
        Menu(n, "toolStripMenuItem3");
    }

    /// <summary>
    /// Makes an incidence in gridincidencia current by its concept, so the buttons that follow act
    /// on it. First throws if the concept is not listed.
    /// </summary>
    static void ClicIncidencia(nomina n, string concepto)
    {
        var g = C<DataGridView>(n, "gridincidencia");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["excep1nom"].Value?.ToString() == concepto);
        g.CurrentCell = r.Cells["nombre"];
        Programa.Llama(n, "gridincidencia_CellContentClick", g, new DataGridViewCellEventArgs(0, r.Index));
    }

    /// <summary>
    /// Saves a single incidence and a programmed one, then deletes the single one. It moves the
    /// programmed one to the next period, then deletes the programmed record and that period's
    /// incidences.
    /// </summary>
    [Fact]
    public void VerYBorrarIncidenciasDelPeriodoYProgramadas()
    {
        SoloNuevos();
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "IRMA INCIDENCIAS", 500)).Rows[0]["num_empleado"].ToString();
        EligePeriodo(n);
        Incidencia(n, num, "Bono Productividad", "100", "2");
        // The checkbox and count are set between the two captures, so only COMISIONES is
        // programmed.
        C<CheckBox>(n, "checkBox2").Checked = true;              // programada por 2 periodos
        Texto(n, "cuantosperiodos", "2");
        Incidencia(n, num, "COMISIONES", "300", "1");
        Menu(n, "verIncidenciasToolStripMenuItem");
        var g = C<DataGridView>(n, "gridincidencia");
        Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => r.Cells["excep1nom"].Value?.ToString() == "Bono Productividad");
        ClicIncidencia(n, "Bono Productividad");
        Programa.Respuestas.Enqueue(DialogResult.Yes);          // ¿borrar la incidencia?
        Boton(n, "button3");
        Assert.Equal(0, Programa.Sql("select * from nom_excepciones where num_empleado=" + num + " and excep1nom='Bono Productividad'").Rows.Count);
        // The programmed incidence is kept in nom_periodosII_excepciones, apart from the one just
        // deleted.
        Assert.Equal(1, Programa.Sql("select * from nom_periodosII_excepciones where num_empleado=" + num + " and excep1nom='COMISIONES'").Rows.Count);
        // el periodo siguiente: las programadas vigentes pasan a él
        DateTime sig = DateTime.ParseExact(C<TextBox>(n, "perfin").Text, "dd/MM/yyyy", null).AddDays(1);
        Texto(n, "perinical", sig.ToString("dd/MM/yyyy"));
        Texto(n, "perfin", sig.AddDays(14).ToString("dd/MM/yyyy"));
        Texto(n, "acceso", "ChecarPer");
        Menu(n, "verificaPeriodosToolStripMenuItem");
        // The programmed incidence must now be in nom_excepciones with the new start date.
        Assert.Equal(1, Programa.Sql("select * from nom_excepciones where num_empleado=" + num + " and excep1nom='COMISIONES' and fecha_ini='" + sig.ToString("MM/dd/yyyy") + "'").Rows.Count);
        Menu(n, "incidenciasProgramadasToolStripMenuItem");
        ClicIncidencia(n, "COMISIONES");
        Boton(n, "button45");                                    // los periodos de la programada
        // g is the same gridincidencia object, now listing the periods of the programmed
        // incidence.
        Assert.True(g.Rows.Count >= 1);
        Boton(n, "button46");                                    // borrar la programada
        Assert.Equal(0, Programa.Sql("select * from nom_periodosII_excepciones where num_empleado=" + num).Rows.Count);
        Programa.Respuestas.Enqueue(DialogResult.Yes);          // ¿borrar las incidencias del periodo?
        Menu(n, "toolStripMenuItem4");
        Assert.Equal(0, Programa.Sql("select * from nom_excepciones where num_empleado=" + num + " and fecha_ini='" + sig.ToString("MM/dd/yyyy") + "'").Rows.Count);
        n.Close();
    }

    /// <summary>
    /// Checks the new employee is listed in the Personal window, then removes its account link and
    /// checks it is reported as missing.
    /// </summary>
    [Fact]
    public void PersonalYEmpleadosSinCuentaContable()
    {
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "PAULA PERSONAL", 430)).Rows[0]["num_empleado"].ToString();
        Menu(n, "personalToolStripMenuItem");
        var p = Programa.Abierto<Personal>();
        var t = (DataTable)Programa.Campo<DataGridView>(p, "gridpersonal").DataSource;
        Assert.Contains(t.Rows.Cast<DataRow>(), r => r["nombre"].ToString() == "PAULA PERSONAL");
        p.Close();
        // Deleting the employee's row in nom_empleado_cuenta leaves it without an account.
        Programa.Sql("delete from nom_empleado_cuenta where num_empleado=" + num);
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        Application.DoEvents();
        Boton(n, "button32");                                    // empleados sin cuenta contable
        Assert.Contains("Nolocalizado-> " + num + " PAULA PERSONAL", C<Control>(n, "finded").Text);
        n.Close();
    }

    /// <summary>
    /// Saves a period outside the calendar and changes the salary. It then recalculates with the
    /// process key and saves again with the new salary.
    /// </summary>
    [Fact]
    public void RecalcularUnPeriodoGrabadoConLaClave()
    {
        SoloNuevos();
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "RENE RECALCULO", 520)).Rows[0]["num_empleado"].ToString();
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;        // un periodo propio, fuera del calendario de nom_periodo
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        // 3 to 17 July 2026 is 15 days, matching nodias.
        Texto(n, "perinical", "03/07/2026");
        Texto(n, "perfin", "17/07/2026");
        Texto(n, "nodias", "15");
        Boton(n, "button6");
        Boton(n, "button7");
        Boton(n, "button12");
        Assert.Equal(520.0, Convert.ToDouble(Programa.Sql("select salariodiario from nom_empleados_historia where num_empleado=" + num).Rows[0][0]));
        Programa.Sql("update nom_empleados set salariodiario=540 where num_empleado=" + num);
        Menu(n, "procesosToolStripMenuItem");
        Texto(n, "delpwd", "PASSWORD_PLACEHOLDER");
        Boton(n, "button41");                                      // recalcular: respalda y borra lo no timbrado, calcula otra vez
        Assert.Contains("Nomina Calculada", UltimoMensaje());
        Assert.Equal(0, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + num).Rows.Count);
        // The backup table is named del_dmy plus the period end as MMddyyyy; 17/07/2026 gives
        // del_dmy_07172026.
        Assert.Equal(520.0, Convert.ToDouble(Programa.Sql("select salariodiario from del_dmy_07172026 where num_empleado=" + num).Rows[0][0]));
        Assert.True(C<Button>(n, "button12").Enabled);
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Boton(n, "button12");
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + num).Rows[0];
        Assert.Equal(540.0, Convert.ToDouble(h["salariodiario"]));
        // 540 × 15 = 8,100.
        Assert.Equal(540.0 * 15, Convert.ToDouble(h["sdn"]), 2);
        n.Close();
    }

    /// <summary>
    /// Checks the Infonavit daily discount for each discount type, then loads the postal codes of a
    /// state.
    /// </summary>
    [Fact]
    public void DescuentoInfonavitYDomicilioDelEmpleado()
    {
        var n = Abre();
        AltaEmpleado(n, "IVAN INFONAVIT", 500);
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        Application.DoEvents();
        var tipo = C<ComboBox>(n, "tipodesc");
        Texto(n, "valorinfonavit", "912");
        // 912 a month comes out as 30 a day, which equals 912 / 30.4.
        tipo.SelectedItem = "Cuota Fija";                         // descuento mensual fijo: por dia
        Assert.Equal("30", C<Control>(n, "infopago").Text);
        Texto(n, "valorinfonavit", "0.2");
        tipo.SelectedItem = "Porcentaje";                         // porcentaje del salario diario
        // 0.2 of the 500 daily salary is 100.
        Assert.Equal("100", C<Control>(n, "infopago").Text);
        Texto(n, "valorinfonavit", "30.4");
        tipo.SelectedItem = "Veces SM";                           // veces el salario minimo de la zona (A: 315.04)
        Assert.Equal("315.04", C<Control>(n, "infopago").Text);
        C<ComboBox>(n, "pais").Text = "MEX";
        // comboBox4_Leave is called for the pais combo and loads its states into bedos.
        Programa.Llama(n, "comboBox4_Leave");                     // los estados del pais
        var edo = C<ComboBox>(n, "bedos");
        edo.SelectedValue = "NLE";
        Programa.Llama(n, "bedos_Leave");                         // los codigos postales del estado
        Assert.Contains(C<ComboBox>(n, "tcp").Items.Cast<object>(), x => C<ComboBox>(n, "tcp").GetItemText(x) == "64000");
        n.Close();
    }

    /// <summary>
    /// Calculates only one of two new employees and saves it, then removes the saved receipt that
    /// has no consecutivo.
    /// </summary>
    [Fact]
    public void CalcularUnSoloEmpleadoEnModoPrueba()
    {
        SoloNuevos();
        var n = Abre();
        string uno = Empleado(AltaEmpleado(n, "UBALDO PRUEBA", 500)).Rows[0]["num_empleado"].ToString();
        string dos = Empleado(AltaEmpleado(n, "DORIS PRUEBA", 600)).Rows[0]["num_empleado"].ToString();
        EligePeriodo(n);
        var g = C<DataGridView>(n, "gridpersonal");               // el personal del periodo
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["num_empleado"].Value?.ToString() == uno);
        g.CurrentCell = r.Cells["nombre"];
        // Clicking this row is what limits the calculation to this employee.
        Programa.Llama(n, "gridpersonal_CellContentClick", g, new DataGridViewCellEventArgs(0, r.Index));   // solo ese empleado al calculo
        Menu(n, "procesosToolStripMenuItem");                    // panel de procesos
        Programa.Respuestas.Enqueue(uno);                         // el empleado a calcular
        Boton(n, "button47");                                     // calculo de prueba
        Assert.Contains("Nomina Calculada", UltimoMensaje());
        var c = Programa.Sql("select * from nom_empleados_calc where usuario='DEMO'");
        // Single throws if the calculation table has any other row for DEMO, so this employee must
        // be the only one.
        Assert.Equal(uno, c.Rows.Cast<DataRow>().Single()["num_empleado"].ToString());
        Assert.True(Convert.ToDouble(c.Rows[0]["cisr"]) > 0);
        Boton(n, "button12");
        Assert.Equal(1, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + uno).Rows.Count);
        Boton(n, "check");                                        // quita del periodo lo grabado sin recibo (sin consecutivo)
        Assert.Equal(0, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + uno).Rows.Count);
        n.Close();
    }

    /// <summary>
    /// Loads an employee from the list into the form, edits it and saves again, checking that the
    /// same row is updated.
    /// </summary>
    [Fact]
    public void ModificarUnEmpleadoDesdeLaLista()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "EDGAR EDICION", 410);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        C<TabControl>(n, "tabControl1").SelectedIndex = 1;        // Consulta: la lista de empleados
        Application.DoEvents();
        // button26 fills gridempleado with the employees.
        Boton(n, "button26");
        var g = C<DataGridView>(n, "gridempleado");
        var r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["num_empleado"].Value?.ToString() == num);
        g.CurrentCell = r.Cells["nombre"];
        Programa.Llama(n, "gridempleado_CellContentClick", g, new DataGridViewCellEventArgs(0, r.Index));   // lo presenta en la forma
        Assert.Equal("EDGAR EDICION", C<TextBox>(n, "tnom").Text);
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        Application.DoEvents();
        Texto(n, "tnom", "EDGAR EDICION RAMOS");
        Texto(n, "tdir", "CALLE 2");
        C<ComboBox>(n, "cbosexo").SelectedItem = "Masculino";     // la forma no lo presenta: se vuelve a elegir
        Boton(n, "button1");                                        // grabar: modifica
        var e = Empleado(rfc);
        Assert.Equal(1, e.Rows.Count);
        Assert.Equal("EDGAR EDICION RAMOS", e.Rows[0]["nombre"].ToString());
        Assert.Equal("CALLE 2", e.Rows[0]["direccion"].ToString());
        // The salary was not edited, so it keeps its original 410.
        Assert.Equal(410.0, Convert.ToDouble(e.Rows[0]["salariodiario"]));
        n.Close();
    }
}
