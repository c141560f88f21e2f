/*
 * Signs a user in from the access box. button2_Click looks up an active row in accesos that
 * matches the typed nick and password, copies that row's columns into the shared milibreria
 * fields, and has permisosusuario turn the permisos string into one flag per module. It then calls
 * traeempresa, which loads the user's empresa row, and reads the program version. Only after all
 * of that does it hide the access box and show the menu. traeempresa finds the company through
 * milibreria.Usuario, so it must run after the login row has set that field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace test2
{
    public partial class Form1 : Form
    {
        //******************************************************
        // Entrada al sistema (boton Entrar del cuadro de acceso groupBox2)
        // accesos.permisos: un caracter '1'/'2' por modulo, en las posiciones en que empresa.verificacheck lo escribe:
        //  0 checkBox1  fcxc          7 checkBox20 fprov         14 checkBox30 funidades     21 -  ejecutivo
        //  1 checkBox2  fnomina       8 checkBox21 fcompras      15 checkBox35 fmto          22 -  userventas
        //  2 checkBox15 fbank         9 checkBox22 factivo       16 -  controller1           23 -  ossin
        //  3 -  fempresa             10 checkBox23 fptovta       17 checkBox29 caja          24 -  protcivil
        //  4 checkBox17 fcxp         11 -  fada                  18 checkBox28 centrocostos
        //  5 -  fpubli               12 -  userfgestion          19 checkBox27 fgestion
        //  6 checkBox19 farticulo    13 -  patrimonial           20 checkBox16 planeacion
        // ("-" = posicion que verificacheck siempre escribe '2')
        //******************************************************
        private void button2_Click(object sender, EventArgs e)
        {
            string server = milibreria.vserver;
            string db = "C333417_consolida";
            // The connection goes to a fixed database on the server held in milibreria.vserver,
            // with a 300 second connect timeout. The same string is stored later as
            // strCadConexion_mocha.
            string strCad = "Server=" + server + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + db + ";Connect Timeout=300;";
            SqlConnection cnn = new SqlConnection(strCad);
            // The typed nick and password are passed as parameters and never joined into the SQL
            // text. A row counts only when its status is exactly 'Activo'.
            SqlCommand cmd = new SqlCommand("SELECT * FROM accesos where nick=@nick and pwd=@pwd and status='Activo'", cnn);
            cmd.Parameters.AddWithValue("@nick", textBox1.Text);
            cmd.Parameters.AddWithValue("@pwd", textBox2.Text);

            DataTable dt;
            // If the connection can't be opened, the message names the server and the method
            // stops. Nothing is open yet, so there is nothing to close.
            try
            {
                cnn.Open();
            }
            catch (Exception error)
            {
                MessageBox.Show("existe un problema con la comunicacion del servidor " + server);
                return;
            }

            dt = new DataTable();
            // A failed query shows the full exception text and closes the connection before
            // returning, so the form stays on the access box.
            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                dt.Load(dr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Convert.ToString(ex));
                cnn.Close();
                return;
            }
            cnn.Close();

            // An empty result can mean a wrong nick, a wrong password or a user who is not active.
            // In each case the password box is cleared and focused for another try.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Usuario o password incorrecto, no tienes acceso al sistema", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox2.Text = "";
                textBox2.Focus();
                return;
            }

            // Only the first row is used if more than one matches. Usuario and DirDatos both take
            // dirdata, and traeempresa later looks up empresa by that value.
            milibreria.strCadConexion_mocha = strCad;
            milibreria.Usuario = dt.Rows[0]["dirdata"].ToString();
            milibreria.DirDatos = dt.Rows[0]["dirdata"].ToString();
            milibreria.strCadConexion = dt.Rows[0]["dominio"].ToString();
            milibreria.NickUser = dt.Rows[0]["nick"].ToString();
            milibreria.SerieEmpresa = dt.Rows[0]["serie"].ToString();
            milibreria.NickAlmacen = dt.Rows[0]["almacen"].ToString();
            milibreria.Myemail = dt.Rows[0]["emailuser"].ToString();
            milibreria.NombreNick = dt.Rows[0]["nombre"].ToString();
            permisosusuario(dt.Rows[0]["permisos"].ToString());
            // opciones del punto de venta del usuario, como las graban su configuracion (Venta_Mostrador button13) y sus datos en empresa ("Descuento Almacen")
            milibreria.cambioprecio_gral = dt.Rows[0]["cambioprecios"].ToString();
            // botonptovta is true only when the column reads NO, and fexis only when it reads SI,
            // in any letter case. Any other text gives false.
            milibreria.botonptovta = dt.Rows[0]["botonptovta"].ToString().ToUpper() == "NO";
            milibreria.noalta_despuesgrabar = dt.Rows[0]["despuesventa_altaauto"].ToString();
            milibreria.fexis = dt.Rows[0]["descxptovta"].ToString().ToUpper() == "SI";
            // equipo de esta caja, que ninguna tabla del programa guarda: bascula en puerto serie e impresora de tickets (App.config)
            milibreria.UsoBascula = System.Configuration.ConfigurationManager.AppSettings["UsoBascula"] ?? "";
            // A missing App.config key leaves an empty string instead of null, so later string
            // comparisons don't fail on null.
            milibreria.impresionptovta = System.Configuration.ConfigurationManager.AppSettings["impresionptovta"] ?? "";
            milibreria.upxml = System.Configuration.ConfigurationManager.AppSettings["upxml"] ?? "";   // ¿las facturas y evidencias van al servidor FTP?
            dt.Dispose();

            // This call must follow the assignment of milibreria.Usuario, because traeempresa
            // filters empresa by it.
            traeempresa();
            lusuario.Text = milibreria.NickUser;
            dt = milibreria.readdataset("select * from versiones", "versiones");
            // If versiones is empty, versionbl keeps whatever text it already had.
            if (dt.Rows.Count > 0)
                versionbl.Text = dt.Rows[0]["version"].ToString();

            // The access box is hidden and the menu and the working controls are shown only after
            // every field above has been set.
            groupBox2.Visible = false;
            menuStrip1.Visible = true;
            groupBox3.Visible = true;
            button3.Visible = true;
            stikynote.Visible = true;
            button19.Visible = true;
            refrescaoperacion();
        }

        /// <summary>
        /// Returns true only when the position exists and holds '1'. A '2', any other character or
        /// a string that is too short gives false. For example, with "12", position 0 is true,
        /// position 1 is false and position 5 is false.
        /// </summary>
        private static bool tienepermiso(string permisos, int posicion)
        {
            return permisos.Length > posicion && permisos[posicion] == '1';
        }

        private void permisosusuario(string permisos)
        {
            milibreria.fcxc = tienepermiso(permisos, 0);
            milibreria.fnomina = tienepermiso(permisos, 1);
            milibreria.fbank = tienepermiso(permisos, 2);
            milibreria.fempresa = tienepermiso(permisos, 3);
            milibreria.fcxp = tienepermiso(permisos, 4);
            milibreria.fpubli = tienepermiso(permisos, 5);
            milibreria.farticulo = tienepermiso(permisos, 6);
            milibreria.fprov = tienepermiso(permisos, 7);
            // fcompras stays a one-character string, not a bool. So callers see '1', '2' or any
            // other stored character, and a string shorter than 9 characters gives "2".
            milibreria.fcompras = permisos.Length > 8 ? permisos[8].ToString() : "2";
            milibreria.factivo = tienepermiso(permisos, 9);
            milibreria.fptovta = tienepermiso(permisos, 10);
            milibreria.fada = tienepermiso(permisos, 11);
            milibreria.userfgestion = tienepermiso(permisos, 12);
            milibreria.patrimonial = tienepermiso(permisos, 13);
            milibreria.funidades = tienepermiso(permisos, 14);
            milibreria.fmto = tienepermiso(permisos, 15);
            milibreria.controller1 = tienepermiso(permisos, 16);
            milibreria.caja = tienepermiso(permisos, 17);
            milibreria.centrocostos = tienepermiso(permisos, 18);
            milibreria.fgestion = tienepermiso(permisos, 19);
            milibreria.planeacion = tienepermiso(permisos, 20);
            milibreria.ejecutivo = tienepermiso(permisos, 21);
            milibreria.userventas = tienepermiso(permisos, 22);
            milibreria.ossin = tienepermiso(permisos, 23);
            milibreria.protcivil = tienepermiso(permisos, 24);
        }

        // datos de la empresa del usuario, como los lee Venta_Mostrador.traeempresa
        private void traeempresa()
        {
            // Single quotes in the user value are doubled so it stays inside the SQL literal. A
            // null Usuario becomes an empty string.
            DataTable dt = milibreria.readdataset("SELECT * FROM empresa where dirdata='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "empresa");
            // With no empresa row, none of these fields change, and they keep any values they
            // already had.
            if (dt.Rows.Count > 0)
            {
                milibreria.DirDatos = dt.Rows[0]["dirdata"].ToString();
                rutinamodule1.Module1.codigousuario = dt.Rows[0]["dirdata"].ToString();
                milibreria.QCVO = dt.Rows[0]["ligafe"].ToString();
                milibreria.EmpresaEnUso = dt.Rows[0]["razonsocial"].ToString();
                milibreria.MiRFC = dt.Rows[0]["rfc"].ToString();
                impresionlogo = dt.Rows[0]["imprimirlogo"].ToString();
                vemailfrom = dt.Rows[0]["email"].ToString();
                timbres.Text = dt.Rows[0]["timbres"].ToString();
                lempresa.Text = milibreria.EmpresaEnUso;

                // The comparison is exact and case-sensitive, so "si" or "SI" turns access off.
                if (dt.Rows[0]["ctaisr"].ToString() == "Si")
                { milibreria.accesoacontabilidad = "Si"; }
                else
                { milibreria.accesoacontabilidad = "No"; }
                milibreria.fromemail = dt.Rows[0]["email"].ToString();
                milibreria.emailcliente = dt.Rows[0]["email"].ToString();   // remitente de los avisos de Budgets
                milibreria.sistemaprueba = dt.Rows[0]["ctaivapp"].ToString();
                tester.Text = dt.Rows[0]["ctaivapp"].ToString();
                milibreria.ZonaMG = dt.Rows[0]["zonasmg"].ToString();
                milibreria.vver_vacaciones = dt.Rows[0]["ctachassale"].ToString();   // nomina: ¿preguntar por la tabla de vacaciones al abrir?
                milibreria.tablafactura = dt.Rows[0]["tablafactura"].ToString();
                // When milibreria.retornanumero gives 0 for the column text, the SMTP port falls
                // back to "25". Otherwise the column text is kept as it is, so "587" stays "587".
                if (milibreria.retornanumero(dt.Rows[0]["compraivafavor"].ToString()) == 0) milibreria.puertoSMTP = "25"; else milibreria.puertoSMTP = dt.Rows[0]["compraivafavor"].ToString();
                // cuenta de correo y usuario del PAC de la empresa (el programa los lee y ninguna parte los asigna)
                milibreria.Myhost = dt.Rows[0]["Myhost"].ToString();
                milibreria.emailsmtp = dt.Rows[0]["emailsmtp"].ToString();
                milibreria.pwdsmtp = dt.Rows[0]["pwdsmtp"].ToString();
                milibreria.EnableSsl = dt.Rows[0]["EnableSsl"].ToString();
                milibreria.userpacs = dt.Rows[0]["userpacs"].ToString();
                milibreria.clavepacs = dt.Rows[0]["clavepacs"].ToString();
                milibreria.servicepacs = dt.Rows[0]["servicepacs"].ToString();
            }
            dt.Dispose();
        }
    }
}
