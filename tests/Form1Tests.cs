// Pruebas de la ventana principal (Form1): entrada al sistema, tablero, precios de combustible, ayuda BlackList y salida.
using System;
using System.Linq;
using System.Windows.Forms;
using test2;
using Xunit;

/// <summary>
/// Tests the main window through Programa. Entrar logs in, with defaults or a given nick and
/// password, and returns Form1. Each test then checks visible panels, the session values held in
/// milibreria or rows written to the company and central databases. Tests that insert rows first
/// call Programa.Iniciar, and those that change shared rows restore them in finally. Cierra closes
/// the form unless a test has already disposed it.
/// </summary>
public class Form1Tests
{
    /// <summary>
    /// Same central database as in the company tests; accesos and blacklist are read from it.
    /// </summary>
    const string Central = "C333417_consolida";

    static void Cierra(Form1 f)
    {
        // Skips Close when the exit test has already disposed the form, then drains pending
        // messages.
        if (!f.IsDisposed) f.Close();
        Application.DoEvents();
    }

    static string UltimoMensaje()
    {
        // Newest shown message, or an empty string when there is none.
        lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? "";
    }

    [Fact]
    public void Entrar_con_el_usuario_sembrado_muestra_el_menu_y_llena_la_sesion()
    {
        var f = Programa.Entrar("admin", "admin");
        try
        {
            Assert.True(Programa.Campo<MenuStrip>(f, "menuStrip1").Visible);
            // After a good login the menu strip shows and the login box groupBox2 hides.
            Assert.False(Programa.Campo<GroupBox>(f, "groupBox2").Visible);
            // The session gets dirdata DEMO, almacen MATRIZ, a company connection to the demo
            // database and a central connection that names the central base.
            Assert.Equal("DEMO", milibreria.Usuario);
            Assert.Equal("admin", milibreria.NickUser);
            Assert.Equal("MATRIZ", milibreria.NickAlmacen);
            Assert.Contains("Database=demo", milibreria.strCadConexion);
            Assert.Contains(Central, milibreria.strCadConexion_mocha);
            Assert.Equal("EMPRESA DEMO SA DE CV", Programa.Campo<Label>(f, "lempresa").Text);
            Assert.Equal("0", Programa.Campo<Label>(f, "timbres").Text);
            Assert.Equal("1.0", Programa.Campo<Label>(f, "versionbl").Text);
            Assert.True(milibreria.fcxc && milibreria.fempresa && milibreria.protcivil);
            // fcompras is held as the string "1", while the other flags are booleans.
            Assert.Equal("1", milibreria.fcompras);
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void Una_contrasena_equivocada_se_rechaza_y_se_queda_en_el_cuadro_de_acceso()
    {
        var f = Programa.Entrar("admin", "equivocada");
        try
        {
            Assert.Contains("incorrecto", UltimoMensaje());
            Assert.False(Programa.Campo<MenuStrip>(f, "menuStrip1").Visible);
            // A wrong password keeps the login box visible and the menu hidden.
            Assert.True(Programa.Campo<GroupBox>(f, "groupBox2").Visible);
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void Un_usuario_dado_de_baja_no_entra()
    {
        Programa.Iniciar();
        // The user has status Baja and otherwise valid fields, so the rejection comes from the
        // status alone, with the same message as a wrong password.
        Programa.Sql("insert into accesos (nick,pwd,status,dirdata,dominio,permisos,serie) values ('baja','baja','Baja','DEMO','Server=127.0.0.1;Database=demo;User ID=sa;Password=sa;','1111111111111111111111111','A')", Central);
        var f = Programa.Entrar("baja", "baja");
        try
        {
            Assert.Contains("incorrecto", UltimoMensaje());
            Assert.False(Programa.Campo<MenuStrip>(f, "menuStrip1").Visible);
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void Los_permisos_se_leen_en_las_posiciones_que_escribe_empresa()
    {
        Programa.Iniciar();
        // solo las posiciones 8 (compras, checkBox21) y 14 (unidades, checkBox30) en '1'
        Programa.Sql("insert into accesos (nick,pwd,status,dirdata,dominio,permisos,serie) values ('limitado','limitado','Activo','DEMO','Server=127.0.0.1;Database=demo;User ID=sa;Password=sa;','2222222212222212222222222','A')", Central);
        var f = Programa.Entrar("limitado", "limitado");
        try
        {
            // Position 0 is '2', so fcxc is off; position 8 turns on fcompras and position 14
            // turns on funidades.
            Assert.False(milibreria.fcxc);
            Assert.False(milibreria.fempresa);
            Assert.Equal("1", milibreria.fcompras);
            Assert.True(milibreria.funidades);
            Assert.False(milibreria.fmto);
            // A menu item whose permission is off shows this message instead of opening its form.
            Programa.Menu(f, "pedidosToolStripMenuItem");
            Assert.Equal("Sin permisos de Acceso", UltimoMensaje());
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void El_tablero_muestra_la_facturacion_del_mes_y_del_anio()
    {
        Programa.Iniciar();
        var hoy = DateTime.Now;
        // Clears pedidos first. F invoices of 1160 (500 paid, today) and 2320 (fully paid, 1
        // January) are added, plus a P row of 999 today.
        Programa.Sql("delete from pedidos");
        Programa.Sql("insert into pedidos (nofactura,precio2,pago,fechaalta,tipo,usuario) values (1,1160,500,'" + hoy.ToString("MM/dd/yyyy") + "','F','DEMO')");
        Programa.Sql("insert into pedidos (nofactura,precio2,pago,fechaalta,tipo,usuario) values (2,2320,2320,'" + new DateTime(hoy.Year, 1, 1).ToString("MM/dd/yyyy") + "','F','DEMO')");
        Programa.Sql("insert into pedidos (nofactura,precio2,pago,fechaalta,tipo,usuario) values (3,999,0,'" + hoy.ToString("MM/dd/yyyy") + "','P','DEMO')");
        var f = Programa.Entrar();
        try
        {
            Programa.Campo<Button>(f, "button3").PerformClick();
            Application.DoEvents();
            Programa.Campo<Button>(f, "button3").PerformClick();   // otra vez: la grafica no repite las columnas
            Application.DoEvents();
            Assert.True(Programa.Campo<GroupBox>(f, "groupBox1").Visible);
            decimal anual = decimal.Parse(Programa.Campo<Label>(f, "alanio").Text);
            decimal mes = decimal.Parse(Programa.Campo<Label>(f, "lalmes").Text);
            decimal cobro = decimal.Parse(Programa.Campo<Label>(f, "cobro").Text);
            // The year total is 1160 + 2320 = 3480, with the P row excluded. The month shows 1160,
            // or 3480 in January when both dates fall in it. Cobro is the amount paid, 500 + 2320
            // = 2820.
            Assert.Equal(3480m, anual);
            Assert.Equal(hoy.Month == 1 ? 3480m : 1160m, mes);
            Assert.Equal(2820m, cobro);
            // chart1: la grafica de stubs/Charting (se lee por reflexion: el tipo tambien existe en la biblioteca de .NET)
            object chart1 = Programa.Campo<object>(f, "chart1");
            // After two clicks the first series still has three points, and the first point's Y
            // value is the year total.
            object serie = ((System.Collections.IList)chart1.GetType().GetProperty("Series").GetValue(chart1))[0];
            var puntos = (System.Collections.IList)serie.GetType().GetProperty("Points").GetValue(serie);
            Assert.Equal(3, puntos.Count);
            Assert.Equal((double)anual, ((double[])puntos[0].GetType().GetProperty("YValues").GetValue(puntos[0]))[0]);
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void Los_precios_de_combustible_se_guardan_en_la_empresa_del_usuario()
    {
        Programa.Iniciar();
        // A second empresa row shows that only the logged-in user's DEMO row gets updated.
        Programa.Sql("insert into empresa (dirdata,razonsocial,ctaventas) values ('OTRA','OTRA EMPRESA','1')");
        var f = Programa.Entrar();
        try
        {
            // The fuel price panel is visible right after login.
            Assert.True(Programa.Campo<GroupBox>(f, "groupBox8").Visible);
            Programa.Campo<TextBox>(f, "diesel").Text = "23.50";
            Programa.Campo<TextBox>(f, "magna").Text = "22.10";
            Programa.Campo<TextBox>(f, "premium").Text = "24.90";
            Programa.Campo<Button>(f, "button4").PerformClick();
            Application.DoEvents();
            // Diesel, magna and premium are stored in ctaventas, ctaivapp and ctaisr of the DEMO
            // row.
            var demo = Programa.Sql("select ctaventas,ctaivapp,ctaisr from empresa where dirdata='DEMO'");
            Assert.Equal("23.50", demo.Rows[0]["ctaventas"].ToString());
            Assert.Equal("22.10", demo.Rows[0]["ctaivapp"].ToString());
            Assert.Equal("24.90", demo.Rows[0]["ctaisr"].ToString());
            Assert.Equal("1", Programa.Sql("select ctaventas from empresa where dirdata='OTRA'").Rows[0][0].ToString());
            // The panel hides once the prices are saved.
            Assert.False(Programa.Campo<GroupBox>(f, "groupBox8").Visible);
        }
        finally
        {
            // Puts DEMO's three columns back to '', 'No' and 'Si' and removes the extra company,
            // even when an assert failed.
            Programa.Sql("update empresa set ctaventas='',ctaivapp='No',ctaisr='Si' where dirdata='DEMO'");
            Programa.Sql("delete from empresa where dirdata='OTRA'");
            Cierra(f);
        }
    }

    [Fact]
    public void Sin_precio_de_diesel_no_se_guarda_nada()
    {
        var f = Programa.Entrar();
        try
        {
            Programa.Campo<TextBox>(f, "diesel").Text = "";
            Programa.Campo<TextBox>(f, "magna").Text = "22.10";
            Programa.Campo<TextBox>(f, "premium").Text = "24.90";
            Programa.Campo<Button>(f, "button4").PerformClick();
            Application.DoEvents();
            // With diesel empty, the message names diesel.
            Assert.Contains("diesel", UltimoMensaje());
            // ctaisr still reads Si, so the premium price was not written.
            Assert.Equal("Si", Programa.Sql("select ctaisr from empresa where dirdata='DEMO'").Rows[0][0].ToString());
            Assert.True(Programa.Campo<GroupBox>(f, "groupBox8").Visible);
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void La_ayuda_busca_un_rfc_en_la_blacklist()
    {
        Programa.Iniciar();
        Programa.Sql("insert into blacklist (rfc,nombre,situacion) values ('XAXX010101000','EMPRESA FANTASMA SA','Definitivo')", Central);
        var f = Programa.Entrar();
        try
        {
            Programa.Menu(f, "irPaginaWebToolStripMenuItem");
            var arbol = Programa.Campo<TreeView>(f, "treeView1");
            Assert.True(arbol.Visible);
            // The node is found by its text among the children of the top-level nodes.
            var nodo = arbol.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Buscar RFC en BlackList");

            // The queued RFC answers the prompt raised by the node click; a match reports the name
            // stored in blacklist.
            Programa.Respuestas.Enqueue("XAXX010101000");
            Programa.Llama(f, "treeView1_NodeMouseClick", arbol, new TreeNodeMouseClickEventArgs(nodo, MouseButtons.Left, 1, 0, 0));
            Assert.Contains("SI fue localizado", UltimoMensaje());
            Assert.Contains("EMPRESA FANTASMA SA", UltimoMensaje());

            // An RFC not in blacklist gives the not-found message.
            Programa.Respuestas.Enqueue("BBB010101BB1");
            Programa.Llama(f, "treeView1_NodeMouseClick", arbol, new TreeNodeMouseClickEventArgs(nodo, MouseButtons.Left, 1, 0, 0));
            Assert.Contains("no fue localizado", UltimoMensaje());
        }
        finally { Cierra(f); }
    }

    [Fact]
    public void Salir_registra_la_salida_en_accesos_y_cierra()
    {
        var f = Programa.Entrar();
        // logout is cleared first so the checks below see only this exit.
        Programa.Sql("update accesos set logout=null where nick='admin'", Central);
        // Answering No keeps the form open and leaves logout null.
        Programa.Respuestas.Enqueue(DialogResult.No);
        Programa.Menu(f, "salirToolStripMenuItem1");
        Assert.False(f.IsDisposed);
        Assert.True(Programa.Sql("select logout from accesos where nick='admin'", Central).Rows[0][0] is DBNull);

        // Answering Yes disposes the form and writes a logout value.
        Programa.Respuestas.Enqueue(DialogResult.Yes);
        Programa.Menu(f, "salirToolStripMenuItem1");
        Assert.True(f.IsDisposed);
        Assert.False(Programa.Sql("select logout from accesos where nick='admin'", Central).Rows[0][0] is DBNull);
    }
}
