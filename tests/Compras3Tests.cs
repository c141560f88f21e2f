// Pruebas de Compras3 (cuentas por pagar desde los CFDI de los proveedores), abierto desde el menu cXP32 de Form1
// (permiso fcxp) y, en los modos LP y LM, como lo abre ctrlftp (milibreria.modada_cxp).
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using test2;
using Xunit;

public class Compras3Tests
{
    // ---------------- preparacion ----------------

    static bool preparado;

    // Las tablas que "Verificar Tablas" (maketables) y creartablas.make_cp crean, por su propio codigo; un proveedor,
    // las cuentas de compras, un banco con su cuenta contable y los conceptos de compras de la empresa.
    static void Prepara()
    {
        if (preparado) return;
        preparado = true;
        var mk = new maketables();
        Programa.Llama(mk, "crearproveedor", milibreria.tablaproveedores);
        Programa.Llama(mk, "contador_prov", milibreria.tablacontadorprov);
        Programa.Respuestas.Enqueue("1000");
        Programa.Llama(mk, "contador_poliza", milibreria.contador_poliza);
        Programa.Llama(mk, "modifica_nom_conceptos");
        mk.Dispose();
        typeof(Form1).Assembly.GetType("test2.creartablas").GetMethod("make_cp").Invoke(null, null);
        Sql("insert into proveedores(noprov,nombre,rfc,cuenta,descuenta,diascred,usuario) values (7,'ACEROS DEL NORTE SA','ANO010101AA1','2100-0001-000','ACEROS DEL NORTE SA',30,'DEMO')");
        Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('5100-0001-000','COMPRAS GENERALES','S','DEMO','','Deudora')");
        Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('1180-0001-000','IVA POR ACREDITAR','S','DEMO','','Deudora')");
        Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('2100-0001-000','ACEROS DEL NORTE SA','S','DEMO','','Acreedora')");
        Sql("insert into catalogo(cuenta,descripcion,capturable,usuario,escompras,tipo) values ('1120-0001-000','BANCO DEMO 1234','S','DEMO','','Deudora')");
        Sql("insert into banco(banco,cuenta,usuario,ctacontable,desccontable,moneda) values ('BANORTE','1234','DEMO','1120-0001-000','BANCO DEMO 1234','MXN')");
    }

    static DataTable Sql(string sql) => Programa.Sql(sql);

    static Compras3 Abre(string modo = null)
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX");
        Programa.Iniciar();
        var f = Programa.Entrar();
        Prepara();
        if (modo == null)
        {
            Programa.Menu(f, "cXP32ToolStripMenuItem");
            return Programa.Abierto<Compras3>();
        }
        // como ctrlftp: el modo en milibreria.modada_cxp y la forma nueva
        milibreria.modada_cxp = modo;
        var c = new Compras3();
        c.Show();
        Application.DoEvents();
        return c;
    }

    static T C<T>(Compras3 o, string nombre) => Programa.Campo<T>(o, nombre);

    static string UltimoMensaje() { lock (Programa.Mensajes) return Programa.Mensajes.LastOrDefault() ?? ""; }

    // ---------------- trabajos ----------------

    [Fact]
    public void AbreDesdeElMenu()
    {
        var c = Abre();
        Assert.True(c.Visible);
        Assert.True(C<ComboBox>(c, "cbometodo").Items.Count > 0);
        c.Close();
    }
}
