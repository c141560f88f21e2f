// Pruebas de nomina (empleados, calculo y grabado del periodo, timbrado), abierta desde el menú empleados de Form1
// (permiso fnomina), como la abre el programa.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

public class NominaTests
{
    static int cuenta;

    // Bajo el anfitrion de las pruebas (dominio con su propio .config), Mono deja AppSettings vacio despues del primer constructor
    // de SoapHttpClientProtocol: las direcciones de los proxies de SIFEI y FacturaInteligente se leen antes (sus campos estaticos).
    static NominaTests()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.SifeiVer33Produccion.SIFEIService).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.SifeiCancelacionCfdi332018Produccion.Cancelacion).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(test2.FacturaInteligente.FI_TFDSoapClient).TypeHandle);
    }

    static void SoloNuevos() => Programa.Sql("update nom_empleados set activo='N'");

    static nomina Abre()
    {
        foreach (var vieja in Application.OpenForms.OfType<nomina>().ToArray()) vieja.Dispose();   // una prueba anterior que falló
        Application.DoEvents();
        var f = Programa.Entrar();
        Programa.Respuestas.Enqueue("Si");   // ¿volver a preguntar por la tabla de vacaciones? (sólo si hay empleados)
        Programa.Menu(f, "empleadosToolStripMenuItem");
        while (Programa.Respuestas.TryDequeue(out object o)) { }   // la respuesta no usada no pasa a la siguiente pregunta
        return Programa.Abierto<nomina>();
    }

    static T C<T>(nomina n, string nombre) => Programa.Campo<T>(n, nombre);
    static void Texto(nomina n, string nombre, string valor) => C<Control>(n, nombre).Text = valor;
    static void Valor(nomina n, string combo, string valor) { C<ComboBox>(n, combo).SelectedValue = valor; Application.DoEvents(); }
    static void Boton(nomina n, string boton) { C<Button>(n, boton).PerformClick(); Application.DoEvents(); }
    static void Menu(nomina n, string item) { C<ToolStripMenuItem>(n, item).PerformClick(); Application.DoEvents(); }
    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // da de alta un empleado quincenal por la forma (menú Alta, botón Grabar) y devuelve su RFC
    static string AltaEmpleado(nomina n, string nombre, double salario)
    {
        string rfc = "XAXX" + DateTime.Now.ToString("HHmmss") + (++cuenta).ToString("00");
        Menu(n, "altaToolStripMenuItem");
        Texto(n, "tnom", nombre);
        Texto(n, "trfc", rfc);
        Texto(n, "tcurp", "XAXX900101HNLRRR09");
        Texto(n, "timss", "12345678901");
        Texto(n, "email", "empleado@demo.example");
        Texto(n, "tdir", "CALLE 1"); Texto(n, "tcol", "CENTRO"); Texto(n, "tciu", "MONTERREY"); Texto(n, "tdele", "MONTERREY");
        Valor(n, "tipocontrato", "01");
        Valor(n, "C_TipoPercepcion", "001");
        Valor(n, "tipojornada", "01");
        Valor(n, "periocidad", "04");
        Valor(n, "regimen", "02");
        Valor(n, "riesgo", "1");
        C<ComboBox>(n, "cbosexo").SelectedItem = "Masculino";
        Texto(n, "tsal", salario.ToString());
        Texto(n, "diaspago", "15");
        Texto(n, "tdiavac", "12");
        Texto(n, "dob", "01/01/1990");
        Texto(n, "falta", "01/01/2025");
        Texto(n, "fbaja", "31/12/2099");
        Texto(n, "datereturn", "01/01/2025");
        Texto(n, "datedis", "01/01/2025");
        Boton(n, "button1");
        return rfc;
    }

    static DataTable Empleado(string rfc) => Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'");

    // ---------------- trabajos ----------------

    [Fact]
    public void AltaDeEmpleadoGrabaEnNomEmpleados()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "JUAN PEREZ ALTA", 500);
        var e = Empleado(rfc);
        Assert.True(e.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.Equal("JUAN PEREZ ALTA", e.Rows[0]["nombre"].ToString());
        Assert.Equal(500.0, Convert.ToDouble(e.Rows[0]["salariodiario"]));
        Assert.Equal("S", e.Rows[0]["activo"].ToString());
        n.Close();
    }

    // elige la nomina quincenal no calculada (botón Periodos): el primer periodo de nom_periodo con calculada='No'
    static void EligePeriodo(nomina n)
    {
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;   // pestaña Nomina
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        C<ComboBox>(n, "comboBox1").Text = "No";
        Boton(n, "button4");
    }

    [Fact]
    public void CalcularYGrabarElPeriodoEscribeLaHistoria()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "MARIA LOPEZ CALCULO", 800);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        var periodo = Programa.Sql("select inicial, final from nom_periodo where calculada='No' and nomina='Quincenal' and usuario='DEMO' order by consecutivo").Rows[0];
        EligePeriodo(n);
        string ini = C<TextBox>(n, "perinical").Text, fin = C<TextBox>(n, "perfin").Text;
        Assert.Equal(Convert.ToDateTime(periodo["inicial"]).ToString("dd/MM/yyyy"), ini);
        Assert.Equal(Convert.ToDateTime(periodo["final"]).ToString("dd/MM/yyyy"), fin);
        string fsql = Convert.ToDateTime(periodo["inicial"]).ToString("MM/dd/yyyy");
        Boton(n, "button6");                       // crear nomina: empleados del periodo a nom_empleados_calc
        Boton(n, "button7");                       // calcular
        Assert.Contains("Nomina Calculada", UltimoMensaje());
        Assert.True(C<Button>(n, "button12").Visible);
        var calc = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num);
        Assert.True(Convert.ToDouble(calc.Rows[0]["cisr"]) > 0);
        Boton(n, "button12");                      // grabar: cierra el periodo
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Equal(1, h.Rows.Count);
        Assert.Equal(Convert.ToDouble(calc.Rows[0]["sneto"]), Convert.ToDouble(h.Rows[0]["sneto"]));
        var p = Programa.Sql("select * from nom_percepciones where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Contains(p.Rows.Cast<DataRow>(), r => r["concepto"].ToString() == "SUELDO");
        var d = Programa.Sql("select * from nom_deducciones where num_empleado=" + num + " and fecha_ini='" + fsql + "'");
        Assert.Contains(d.Rows.Cast<DataRow>(), r => r["concepto"].ToString() == "ISR");
        Assert.Equal("Si", Programa.Sql("select calculada from nom_periodo where inicial='" + fsql + "' and usuario='DEMO'").Rows[0][0].ToString());
        System.Diagnostics.Process.Start("import", "-window root /tmp/m16/calculo.png").WaitForExit();
        n.Close();
    }

    // calcula y graba el periodo siguiente con un empleado nuevo; devuelve (num_empleado, fecha inicial dd/MM/yyyy)
    static Tuple<string, string> PeriodoGrabado(nomina n, string nombre, double salario)
    {
        C<TabControl>(n, "tabControl1").SelectedIndex = 0;
        string rfc = AltaEmpleado(n, nombre, salario);
        string num = Empleado(rfc).Rows[0]["num_empleado"].ToString();
        EligePeriodo(n);
        string ini = C<TextBox>(n, "perinical").Text;
        Boton(n, "button6");
        Boton(n, "button7");
        Boton(n, "button12");
        return Tuple.Create(num, ini);
    }

    // vuelve a un periodo ya calculado (Calculada = Si, Periodos, elige la fecha, Ver calculada)
    static void VerCalculada(nomina n, string ini)
    {
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        C<ComboBox>(n, "comboBox1").Text = "Si";
        Boton(n, "button4");
        var cb = C<ComboBox>(n, "comboBox2");
        cb.SelectedIndex = cb.FindStringExact(ini) >= 0 ? cb.FindStringExact(ini) : cb.Items.Count - 1;
        Boton(n, "button17");
    }

    // timbra el periodo grabado (Ver calculada, Timbrar nomina) con lo que la instalacion trae en su lugar
    static void Timbra(nomina n, string ini)
    {
        VerCalculada(n, ini);
        C<ComboBox>(n, "cbometodo").SelectedValue = "PUE";
        C<ComboBox>(n, "cboformapago").Text = "99";
        C<ComboBox>(n, "cbomoneda").Text = "MXN";
        // logos de la empresa y la hoja de la cadena original en c:\\galbelix\\SAT4
        Directory.CreateDirectory(C<string>(n, "directorio") + "DEMO");
        new System.Drawing.Bitmap(10, 10).Save(C<string>(n, "directorio") + "DEMO\\logo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        new System.Drawing.Bitmap(10, 10).Save(C<string>(n, "directorio") + "DEMO\\logo2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        File.Copy(Path.Combine(Programa.Raiz, "src", "SAT", "cadenaoriginal_4_0.xslt"), "c:\\galbelix\\SAT4\\cadenaoriginal_4_0.xslt", true);
        Programa.Respuestas.Enqueue(ini);                // fecha de pago
        Programa.Respuestas.Enqueue(DialogResult.Yes);   // ¿generar el CFDI?
        try { Boton(n, "button15"); }
        catch (System.ComponentModel.Win32Exception) { n.Enabled = true; }   // abrir el PDF del recibo: Mono no halla visor en esta máquina
    }

    [Fact]
    public void TimbrarLaNominaOrdinariaPorElPac()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");   // la prueba compra sus timbres
        var n = Abre();
        SoloNuevos();
        var p = PeriodoGrabado(n, "PEDRO RUIZ TIMBRE", 650);
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1);
        Assert.True(h.Rows[0]["uuid"].ToString().Length == 36, string.Join("|", Programa.Mensajes));
        Assert.Equal("S", h.Rows[0]["timbrado"].ToString());
        string recibo = "R2" + Convert.ToInt32(h.Rows[0]["consecutivo"]).ToString("000000");
        string xml = File.ReadAllText(C<string>(n, "directorio").Replace('\\', '/') + "DEMO/" + recibo + ".xml");
        Assert.Contains("tfd:TimbreFiscalDigital", xml);
        Assert.True(File.Exists(C<string>(n, "directorio") + "DEMO\\" + recibo + ".pdf"));
        Assert.Equal(9, Convert.ToInt32(Programa.Sql("select timbres from empresa where usuario='DEMO'").Rows[0][0]));
        n.Close();
    }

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
        Texto(n, "qnumero", h["consecutivo"].ToString());
        Boton(n, "button20");                                 // buscar el recibo
        Assert.True(uuid == C<Label>(n, "QUUID").Text, uuid + " " + h["consecutivo"] + " " + string.Join("|", Programa.Mensajes));
        Texto(n, "acceso", "CANCEL_PASSWORD");
        Programa.Respuestas.Enqueue(DialogResult.Yes);        // ¿cancelar este recibo?
        Boton(n, "button37");                                 // cancelar por SIFEI
        Assert.Contains("Envio de cancelacion exitoso", string.Join("|", Programa.Mensajes));
        var c = Programa.Sql("select * from nom_empleados_historia_cancelados where num_empleado=" + p.Item1);
        Assert.Equal(uuid, c.Rows[0]["uuid"].ToString());
        var h2 = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        Assert.Equal("C", h2["timbrado"].ToString());
        Assert.Equal("", h2["uuid"].ToString());
        n.Close();
    }

    [Fact]
    public void DesactivarEmpleado()
    {
        var n = Abre();
        string rfc = AltaEmpleado(n, "JOSE BAJA", 400);
        Texto(n, "tnum", Empleado(rfc).Rows[0]["num_empleado"].ToString());
        Programa.Respuestas.Enqueue("S");      // ¿desactivar al empleado?
        Boton(n, "button2");
        Assert.Equal("N", Empleado(rfc).Rows[0]["activo"].ToString());
        Assert.Equal("Informacion Actualizada ..", UltimoMensaje());
        n.Close();
    }

    [Fact]
    public void BorrarUnPeriodoConLaClaveLoDejaSinCalcular()
    {
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "ROSA BORRA PERIODO", 450);
        string fsql = DateTime.ParseExact(p.Item2, "dd/MM/yyyy", null).ToString("MM/dd/yyyy");
        Menu(n, "procesosToolStripMenuItem");                 // panel de procesos
        Texto(n, "delpwd", "otra");
        Boton(n, "button19");
        Assert.Equal("lo siento no es el password de acceso ", UltimoMensaje());
        Assert.Equal(1, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows.Count);
        Texto(n, "delpwd", "DELETE_PASSWORD_PLACEHOLDER");
        Boton(n, "button19");
        Assert.Equal(0, Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows.Count);
        Assert.Equal("No", Programa.Sql("select calculada from nom_periodo where inicial='" + fsql + "' and usuario='DEMO'").Rows[0][0].ToString());
        n.Close();
    }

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
        Programa.Campo<ComboBox>(a, "cbolabel1").SelectedValue = Convert.ToInt32(uno);
        Programa.Campo<ComboBox>(a, "cbolabel2").SelectedValue = Convert.ToInt32(dos);
        Programa.Campo<ComboBox>(a, "cbolabel3").SelectedValue = Convert.ToInt32(uno);
        Programa.Campo<Button>(a, "button1").PerformClick();
        Application.DoEvents();
        var r = Programa.Sql("select * from NivelesAutorizacion where num_empleado=" + emp);
        Assert.True(r.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.Equal(uno, r.Rows[0]["autoriza1"].ToString());
        Assert.Equal(dos, r.Rows[0]["autoriza2"].ToString());
        a.Close();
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
        Programa.Campo<Button>(f, "button1").PerformClick();
        Application.DoEvents();
        string r = Programa.Campo<Label>(f, "resultado").Text;
        // aguinaldo 500*15*181/365 = 3,719.18; vacaciones 500*12*181/365 = 2,975.34; prima 25% = 743.84
        Assert.Contains("TOTAL FINIQUITO: 7,438.36", r);
        f.Close();
        n.Close();
    }

    [Fact]
    public void CalcularYGrabarElAguinaldo()
    {
        SoloNuevos();
        var n = Abre();
        string num = Empleado(AltaEmpleado(n, "CARMEN AGUINALDO", 600)).Rows[0]["num_empleado"].ToString();
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Valor(n, "comboBox3", "04");
        Texto(n, "perinical", "01/12/2026");
        Texto(n, "perfin", "15/12/2026");
        Texto(n, "nodias", "15");
        Programa.Respuestas.Enqueue("Si");                         // ¿creas aguinaldo en el periodo?
        Menu(n, "leerEmpleadosToolStripMenuItem");                 // empleados a la tabla del aguinaldo
        Menu(n, "grabarCambiosGridToolStripMenuItem1");            // graba los dias y fechas del grid
        Programa.Respuestas.Enqueue("Si");                         // ¿crear la incidencia en base a los cambios de LEY?
        Menu(n, "calcularAguinaldoToolStripMenuItem");
        var c = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num);
        Assert.True(c.Rows.Count == 1, string.Join("|", Programa.Mensajes));
        Assert.True(Convert.ToDouble(c.Rows[0]["sdn"]) > 0, string.Join("|", Programa.Mensajes));
        C<TabControl>(n, "tabControl1").SelectedIndex = 4;     // pestaña Aguinaldo
        Application.DoEvents();
        Programa.Respuestas.Enqueue(DialogResult.Yes);          // ¿grabar? cierra el aguinaldo
        Boton(n, "button28");
        var h = Programa.Sql("select * from nom_historia_aguinaldo where num_empleado=" + num);
        Assert.Equal(1, h.Rows.Count);
        // 15 dias a 600 = 9,000; exento hasta 30 UMA (30 x 117.31 = 3,519.30), el resto gravado
        Assert.Equal(9000.0, Convert.ToDouble(h.Rows[0]["sdn"]));
        Assert.Equal(3519.30, Convert.ToDouble(h.Rows[0]["invalidez"]), 2);
        Assert.Equal(5480.70, Convert.ToDouble(h.Rows[0]["cesentia"]), 2);
        Assert.True(Convert.ToDouble(h.Rows[0]["cisr"]) > 0);
        n.Close();
    }

    [Fact]
    public void PolizaDelPeriodoTimbrado()
    {
        Programa.Sql("update empresa set timbres=10 where usuario='DEMO'");
        SoloNuevos();
        var n = Abre();
        var p = PeriodoGrabado(n, "MARTA POLIZA", 820);
        Timbra(n, p.Item2);
        var h = Programa.Sql("select * from nom_empleados_historia where num_empleado=" + p.Item1).Rows[0];
        Texto(n, "perinical", p.Item2);
        C<TabControl>(n, "tabControl1").SelectedIndex = 7;       // pestaña Poliza
        Texto(n, "referencia", "NOMINA " + p.Item2);
        Programa.Respuestas.Enqueue(DialogResult.Yes);            // ¿generar la poliza?
        Menu(n, "toolStripMenuItem1");
        var r = Programa.Sql("select * from poliza_item_temp where usuario='DEMO' order by id");
        DataRow Linea(string desc) => r.Rows.Cast<DataRow>().First(x => x["desccta"].ToString() == desc);
        Assert.Equal(Convert.ToDouble(h["cisr"]), Convert.ToDouble(Linea("ISR")["haber"]), 2);
        Assert.Equal(Convert.ToDouble(h["cimss"]), Convert.ToDouble(Linea("IMSS")["haber"]), 2);
        Assert.Equal("2160-0001-000", Linea("ISR")["cuenta"].ToString());
        var emp = r.Rows.Cast<DataRow>().First(x => x["uuid"].ToString() == h["uuid"].ToString());   // el sueldo del empleado con su UUID
        Assert.Equal(Convert.ToDouble(h["sdn"]), Convert.ToDouble(emp["debe"]), 2);
        n.Close();
    }

    [Fact]
    public void CopiarEmpleadosALaBaseDeNominaDeLaOtraEmpresa()
    {
        SoloNuevos();
        var n = Abre();
        string rfc = AltaEmpleado(n, "TOMAS TRANSFERIDO", 550);
        Programa.Sql("update nom_empleados set fecha_desactivado='12/31/2099' where fecha_desactivado is null");   // las altas de otras partes
        Programa.Sql("update nom_empleados set fecha_alta='01/01/2025' where fecha_alta is null");
        Programa.Respuestas.Enqueue("otra clave");
        Menu(n, "transferDataToolStripMenuItem");
        Assert.Equal(0, Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'", "payroll_db").Rows.Count);
        Programa.Respuestas.Enqueue("<data-transfer-password>");
        Menu(n, "transferDataToolStripMenuItem");      // base payroll_db del ajuste "payroll_db" de App.config
        var e = Programa.Sql("select * from nom_empleados where rfc='" + rfc + "'", "payroll_db");
        Assert.Equal(1, e.Rows.Count);
        Assert.Equal("TOMAS TRANSFERIDO", e.Rows[0]["nombre"].ToString());
        n.Close();
    }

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
        C<Label>(n, "noempleado").Text = num;
        Texto(n, "nombre", "PABLO INCIDENCIA");
        C<ComboBox>(n, "cboconcepto").Text = "Bono Productividad";
        Texto(n, "monto", "100");
        Texto(n, "nocant", "3");
        Programa.Llama(n, "nocant_LostFocus");                   // calcula el importe al salir de la cantidad
        Assert.Equal("300", C<Label>(n, "lgravado").Text);
        Texto(n, "fincidencia", C<TextBox>(n, "perinical").Text);
        Menu(n, "toolStripMenuItem3");                            // grabar la incidencia
        Assert.Equal("Excepcion almacenado ...", UltimoMensaje());
        var ex = Programa.Sql("select * from nom_excepciones where num_empleado=" + num);
        Assert.Equal("Bono Productividad", ex.Rows[0]["excep1nom"].ToString());
        C<TabControl>(n, "tabControl1").SelectedIndex = 2;
        Application.DoEvents();
        Boton(n, "button6");
        Boton(n, "button7");
        var c = Programa.Sql("select * from nom_empleados_calc where num_empleado=" + num).Rows[0];
        Assert.Equal("Bono Productividad", c["excep1nom"].ToString());
        Assert.Equal(300.0, Convert.ToDouble(c["excep1num"]), 2);
        n.Close();
    }
}
