/*
 * Product catalog form for an inventory screen backed by SQL Server. On construction it makes sure
 * the lookup tables for brands, colors, sizes and price lists exist, creating each table and an
 * index when it is missing. It then fills the line, color, size, brand, type, unit, tax and
 * tax-object combo boxes from queries, most of them filtered by the current user. The form starts
 * read-only: desactiva disables the entry fields, the save menu item is turned off, and several
 * group boxes are hidden. Each create helper runs before its matching fill helper, because the
 * fill query reads the table the helper may have just created. User names spliced into SQL text go
 * through literalSql, and per-user index names go through nombreSql.
 */
using System;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.Data;
using System.Drawing;
using System.Data.SqlTypes;
using test2.Properties;
using System.Drawing.Imaging;

namespace test2
{
    public partial class produc : System.Windows.Forms.Form
    {

        System.Drawing.Image CBidimensional;
        /// <summary>
        /// Background color kept as a packed ARGB integer rather than a Color. Opaque white
        /// (255,255,255,255) packs to 0xFFFFFFFF, which is -1 as a signed Int32.
        /// </summary>
        System.Int32 qrBackColor = Color.FromArgb(255, 255, 255, 255).ToArgb();
        /// <summary>
        /// Foreground color packed the same way. Opaque black (255,0,0,0) packs to 0xFF000000,
        /// which is -16777216 as a signed Int32.
        /// </summary>
        System.Int32 qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();
        internal System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.ComboBox unidad;
        private System.Windows.Forms.ComboBox TxtTipo;
        private System.Windows.Forms.TextBox precio;
        private System.Windows.Forms.TextBox costo;
        private System.Windows.Forms.TextBox maximo;
        private System.Windows.Forms.TextBox existencia;
        private System.Windows.Forms.TextBox minimo;
        private System.Windows.Forms.TextBox Descripcion;
        private System.Windows.Forms.TextBox codigo;
        private System.Windows.Forms.TextBox modelo;
        internal System.Windows.Forms.DateTimePicker DtpFecha;
        internal System.Windows.Forms.TextBox idart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView gridclientes;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.Label director;
        private System.Windows.Forms.Label laempresa;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView gridalmacen;
        private System.Windows.Forms.TextBox kms;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nuevaServiciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grabarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modificarServiciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.PictureBox foto;
        private System.Windows.Forms.Label modo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Label modoexis;
        private System.Windows.Forms.DataGridView gridinvent;
        internal System.Windows.Forms.DateTimePicker fechainventario;
        private System.Windows.Forms.TextBox peso;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox almacenentrada;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem bORRARToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbosub;
        private System.Windows.Forms.ComboBox cbolinea;
        private System.Windows.Forms.TextBox premen;
        private System.Windows.Forms.TextBox costoprov;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogGeneralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem articulosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem existenciaToolStripMenuItem;
        private System.Windows.Forms.ComboBox finder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolStripMenuItem reporteMovimientoToolStripMenuItem;
        private System.Windows.Forms.ComboBox findsub;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox findline;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox ocupado;
        private System.Windows.Forms.Label contador;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolStripMenuItem inventarioFisicoToolStripMenuItem;
        private System.Windows.Forms.ComboBox tcolor;
        private System.Windows.Forms.ToolStripMenuItem busquedasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descripcionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem codigoToolStripMenuItem;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox p10;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox p9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox p8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox p7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox p6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox p5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox p4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox p3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox p2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox p1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox clave;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox marca;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox marca2;
        private System.Windows.Forms.ToolStripMenuItem codigoBarrasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem grabarInventairoToolStripMenuItem;
        private System.Windows.Forms.TextBox ubica;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox tsize;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem invFisicoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem claveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizarArticulosCatalogoGeneralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invFisicoXAlmacenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porCodigoClaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem matrizDeCapturaToolStripMenuItem;
        private System.Windows.Forms.Label modomatriz;
        private System.Windows.Forms.ToolStripMenuItem preciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcaToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cbobuscamarca;
        private System.Windows.Forms.ToolStripMenuItem descuentosPorAlmacenProcuctosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventarioPorFechaToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItem;
        private System.Windows.Forms.Label noexiste;
        private System.Windows.Forms.ToolStripMenuItem kardexToolStripMenuItem;
        internal System.Windows.Forms.DateTimePicker fechafinal;
        private System.Windows.Forms.ToolStripMenuItem buscarXCodigoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kardexUnCodigoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pdfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eXCELToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem articulosToolStripMenuItem1;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ToolStripMenuItem emailToolStripMenuItem;
        private System.Windows.Forms.TextBox usosmtp;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ToolStripMenuItem transferenciaPersonalToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox combopersonal;
        private System.Windows.Forms.ToolStripMenuItem kardexPersonalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem transferenciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelacionTransferenciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizacionMinimoMaximoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limitesMinimosToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkalmacen;
        private System.Windows.Forms.ToolStripMenuItem kardexDepartamentoToolStripMenuItem;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox unprov;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox pbruto;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrendamientoToolStripMenuItem;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox predio;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label contador2;
            private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.RichTextBox procesados;
        private System.Windows.Forms.ToolStripMenuItem reporteDeProcesadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adicionarArticulosPorClaveSheet2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatoGralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizaMyBussinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventarioMyBussinesToolStripMenuItem;
        private System.Windows.Forms.RichTextBox nolocalizados;
        private System.Windows.Forms.ToolStripMenuItem preciosMyBussinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogoAlmacenesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porClaveToolStripMenuItem;
        private System.Windows.Forms.Label final;
        private System.Windows.Forms.Label inicio;
        private System.Windows.Forms.ToolStripMenuItem soloDescripcionMyBussinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transferenciaEntreArticulosToolStripMenuItem;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ToolStripMenuItem readAccessAndInsertToolStripMenuItem;
        private System.Windows.Forms.Label metodoprecio;
        private System.Windows.Forms.Label qsub;
            private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ToolStripMenuItem inventarioXIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventarioFisicoMatrizTodosArticulosAlmacenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Salida;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimoCosto;
        private System.Windows.Forms.TextBox pwdinv;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ToolStripMenuItem ajusteInventarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajustePorCodigoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem claveServSATToolStripMenuItem;
        private System.Windows.Forms.ComboBox obsoleto;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox codeserv_SAT;
        private System.Windows.Forms.ToolStripMenuItem claveUnidadToolStripMenuItem;
        private System.Windows.Forms.TextBox claveunidad;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cboimpuesto;
        private System.Windows.Forms.Label label54;
            private System.Windows.Forms.ComboBox cbotipofactor;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox iva;
        private System.Windows.Forms.ToolStripMenuItem existFromINventarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem todosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notariaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idDesccodigoprecioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventarioXCodigoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cierreInventarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xLSXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem articuloEnVideoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem todosLosArticulosToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ToolStripMenuItem matrizXLSXToolStripMenuItem;
        private System.Windows.Forms.ComboBox objeto;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem catalogoGeneralXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kardexAlmacenMarcaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem porIDCSVSubiraWelrarenproductcsvToolStripMenuItem;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.ToolStripMenuItem datosCartaPorteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utileriaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generarCodigoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem actualizarPrecioAlmacenesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem duplicarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem todoLosAlmacenesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soloUnArticuloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kardexFechaAlmacenMarcaYLineaToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox2;

        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it need no null
        /// guard.
        /// </summary>
        string cadenaabuscar = "";
        private System.ComponentModel.IContainer components = null;





        /// <summary>
        /// Setup order matters here. Controls are created first, then the lookup tables are ensured
        /// and their combos filled, and only then are the fields locked and the extra panels
        /// hidden.
        /// </summary>
        public produc()
        {
            // Must run first, since every later line reads or writes controls that this call
            // creates.
            InitializeComponent();


            // Shows the company currently in use, taken from the shared library state.
            laempresa.Text = milibreria.EmpresaEnUso;
            // The warehouse, inventory, price and transfer panels start hidden, so only the main
            // catalog fields show when the form opens.
            groupBox5.Visible = false;
            groupBox3.Visible = false;
            groupBox4.Visible = false;
            groupBox8.Visible = false;
            // Saving starts disabled, so nothing can be written while the entry fields are locked
            // by desactiva further down.
            grabarToolStripMenuItem.Enabled = false;
            // The line combo has no create step before it, so this query relies on the line table
            // already existing.
            velinea();
            // The color table must exist before vecolor queries it; on a first run crearcolor
            // creates it.
            crearcolor("catalogo_colores");
            vecolor();

            // Same ordering for sizes: the table is created if missing, then read by vetamano.
            creartamano("catalogo_tamano");
            vetamano();

            // The price-list table is only ensured here; no combo is filled from it at this point.
            crearprecios("lista_precios");

            // Brand table ensured before vemarca reads it. This is the only create helper that
            // shows a confirmation message when it builds the table.
            crearmarca("catalogo_marcas");
            vemarca();
            // Locks the entry fields after the combos are loaded, so the loads themselves are
            // unaffected by the Enabled state.
            desactiva();
            // Runs before the unit-of-measure combo is filled from unidadesmedida on the next
            // lines.
            creartablas.um();
            groupBox6.Visible = false;
            groupBox7.Visible = false;
            groupBox9.Visible = false;
            // Loads the type combo from obrador_tipos for the current user.
            lecturaclientes();
            // Units are keyed and displayed by the same unidad column, so the selected value is
            // the unit text itself. The user name has its quotes doubled before it is spliced into
            // the query.
            milibreria.llenacombo(unidad, "select unidad from unidadesmedida where usuario='" + literalSql(milibreria.Usuario) + "'", "unidadesmedida", "unidad", "unidad", 1);
            // Tax and tax-object catalogs are read without a usuario filter, so every user sees
            // the same rows; clave and codigo are the values, and descripcion is shown.
            milibreria.llenacombo2(cboimpuesto, "select clave,descripcion from impuesto33", "impuesto33", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(objeto, "select codigo,descripcion from c_ObjetoImp", "c_ObjetoImp", "codigo", "descripcion", 2, 2);
            // The shared price-direction flag only selects the caption here. True shows
            // net-to-gross pricing and false shows gross-to-net.
            if (milibreria.prec_net_bruto == true)
                metodoprecio.Text = "Definicion de Precios Netos a Brutos";
            else
                metodoprecio.Text = "Definicion de Precios Bruto a Neto";

            // Hidden after all the fills, so the combos are already populated whenever this panel
            // is shown later.
            groupBox1.Visible = false;


        }








        /// <summary>
        /// Turns a value into text that can sit inside a single-quoted SQL literal by doubling
        /// every single quote. For example, a'b becomes a''b, so the quote no longer ends the
        /// literal early. A null value is returned unchanged.
        /// </summary>
        private static string literalSql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in square brackets for use as a SQL identifier, doubling any closing
        /// bracket inside it so the name cannot end the bracket early. For example, ixmarca plus
        /// a]b becomes [ixmarcaa]]b]. A null name would throw on Replace, but the callers here
        /// always pass a concatenated string, which is never null.
        /// </summary>
        private static string nombreSql(string nombre)
        {
            return "[" + nombre.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Fills the brand combo with this user's brands sorted by name, using id as the value and
        /// marca as the displayed text.
        /// </summary>
        private void vemarca()
        {
            milibreria.llenacombo(this.marca, "select id,marca from catalogo_marcas where usuario='" + literalSql(milibreria.Usuario) + "'  order by marca", "catalogo_marcas", "id", "marca", 2);
        }

        /// <summary>
        /// Creates the brand table and its index only when INFORMATION_SCHEMA reports no table with
        /// that name; otherwise it does nothing. Each DDL statement is run on its own, and a
        /// SqlException is reported in a message box and then execution moves on.
        /// </summary>
        private void crearmarca(string tablaaux)
        {

            // The connection is built here but opened only in the branch that creates the table,
            // so the common path where the table already exists never opens it.
            SqlConnection conne = new SqlConnection(milibreria.strCadConexion);
            // The table name is spliced in as given. Callers pass a fixed constant, so its value
            // never comes from user input here.
            DataTable tables = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaaux + "'", tablaaux);


            // Any row means a table with this name already exists in the current database, so the
            // existing schema and data are kept.
            if (tables.Rows.Count > 0)
            {
            }

            else
            {
                conne.Open();
                // id is an identity column starting at 1 and stepping by 1; brand names hold up to
                // 50 characters and user names up to 30.
                string sql = "CREATE TABLE " + tablaaux + "(id int IDENTITY(1,1) NOT NULL, marca varchar(50), usuario varchar(30))";
                SqlCommand comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    // Shows the error and keeps going, so the index creation below is still
                    // attempted even if the table could not be created.
                    MessageBox.Show("error " + ex);
                }

                // Because this branch runs only when the table was missing, the index is built
                // once and named after the user whose session created the table.
                string nombreIndice = "ixmarca" + milibreria.Usuario;
                // Index columns match the usuario filter and marca sort used by vemarca.
                sql = "CREATE INDEX " + nombreSql(nombreIndice) + "  ON " + tablaaux + " (usuario,marca)";
                comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }


                // Closed only after both statements have run, so they share one open connection.
                conne.Close();

                // Shown even when a statement failed, because both catch blocks swallow the
                // exception after reporting it.
                MessageBox.Show("Tabla creada...");
            }

        }
        /// <summary>
        /// Same check-then-create pattern as crearmarca, for colors. It adds a subline column and
        /// shows no confirmation when the table is built.
        /// </summary>
        private void crearcolor(string tablacolor)
        {

            SqlConnection conne = new SqlConnection(milibreria.strCadConexion);
            DataTable tables = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablacolor + "'", tablacolor);


            if (tables.Rows.Count > 0)
            {
            }

            else
            {
                conne.Open();
                // subline is an int column stored with each color; nothing here fills or reads it.
                string sql = "CREATE TABLE " + tablacolor + "(id int IDENTITY(1,1) NOT NULL, color varchar(50), usuario varchar(30), subline int)";
                SqlCommand comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }

                // Per-user index name, escaped by nombreSql so the user name cannot break the
                // statement; like the brand index, it is created only once, when the table itself
                // is created.
                string nombreIndice = "ixcolor" + milibreria.Usuario;
                // Index columns match the usuario filter and color sort used by vecolor.
                sql = "CREATE INDEX " + nombreSql(nombreIndice) + "  ON " + tablacolor + " (usuario,color)";
                comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }


                conne.Close();


            }

        }
        /// <summary>
        /// Same check-then-create pattern for the size table, with no confirmation message.
        /// </summary>
        private void creartamano(string tablacolor)
        {
            SqlConnection conne = new SqlConnection(milibreria.strCadConexion);
            DataTable tables = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablacolor + "'", tablacolor);


            if (tables.Rows.Count > 0)
            {
            }

            else
            {
                conne.Open();
                string sql = "CREATE TABLE " + tablacolor + "(id int IDENTITY(1,1) NOT NULL, tamano varchar(50), usuario varchar(30))";
                SqlCommand comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }

                string nombreIndice = "ixtamano" + milibreria.Usuario;
                // Indexed by usuario and id, unlike the brand and color tables, which index their
                // name column.
                sql = "CREATE INDEX " + nombreSql(nombreIndice) + "  ON " + tablacolor + " (usuario,id)";
                comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }


                conne.Close();



            }

        }

        /// <summary>
        /// Same check-then-create pattern for the price-list table, which holds one row of ten
        /// prices for each product code.
        /// </summary>
        private void crearprecios(string tablacolor)
        {
            SqlConnection conne = new SqlConnection(milibreria.strCadConexion);
            DataTable tables = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablacolor + "'", tablacolor);


            if (tables.Rows.Count > 0)
            {
            }

            else
            {
                conne.Open();
                // codigo holds up to 15 characters; each price is decimal(12,2), so it ranges up
                // to 9,999,999,999.99 with two decimal places.
                string sql = "CREATE TABLE " + tablacolor + "(id int IDENTITY(1,1) NOT NULL, codigo varchar(15), precio1 decimal(12,2), precio2 decimal(12,2), precio3 decimal(12,2), precio4 decimal(12,2), precio5 decimal(12,2), precio6 decimal(12,2), precio7 decimal(12,2), precio8 decimal(12,2), precio9 decimal(12,2), precio10 decimal(12,2), usuario varchar(30))";
                SqlCommand comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }

                // A fixed index name with no user part; being a literal with no special
                // characters, it is used without brackets.
                string nombreIndice = "ixprecio";
                sql = "CREATE INDEX " + nombreIndice + "  ON " + tablacolor + " (usuario,codigo)";
                comm = new SqlCommand(sql, conne);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }


                conne.Close();

            }

        }
        /// <summary>
        /// Fills the color combo with this user's colors sorted by name, using id as the value.
        /// </summary>
        private void vecolor()
        {
            milibreria.llenacombo(tcolor, "select id,color from catalogo_colores where usuario='" + literalSql(milibreria.Usuario) + "'  order by color", "catalogo_colores", "id", "color", 2);
        }
        /// <summary>
        /// Fills the size combo with this user's sizes sorted by tamano, using id as the value.
        /// </summary>
        private void vetamano()
        {
            milibreria.llenacombo(tsize, "select id,tamano from catalogo_tamano where usuario='" + literalSql(milibreria.Usuario) + "'  order by tamano", "catalogo_tamano", "id", "tamano", 2);
        }
        private void veprecio()
        {

        }


        /// <summary>
        /// Fills the line combo from the line table, using id as the value and description as the
        /// shown text, sorted by description.
        /// </summary>
        private void velinea()
        {
            milibreria.llenacombo(cbolinea, "select id,description from line where usuario='" + literalSql(milibreria.Usuario) + "'  order by description", "line", "id", "description", 2);

        }

        private void refresca()
        {



            traeart("", "No");




        }
        /// <summary>
        /// Binds the type combo to the distinct (id, tipo) pairs of the current user. When the
        /// query returns no rows, the combo keeps whatever it had before.
        /// </summary>
        void lecturaclientes()
        {
            DataSet ds = new DataSet();
            ds = milibreria.traedataset("SELECT DISTINCT id,tipo FROM obrador_tipos where usuario='" + literalSql(milibreria.Usuario) + "'", "obrador_tipos");
            // Skips binding on an empty result, so an empty table leaves the combo's earlier state
            // in place instead of binding an empty view.
            if (ds.Tables["obrador_tipos"].Rows.Count > 0)
            {
                // DataSource is set before ValueMember and DisplayMember, so both names are
                // resolved against the columns of the bound view.
                TxtTipo.DataSource = ds.Tables[0].DefaultView;
                TxtTipo.ValueMember = "id";
                TxtTipo.DisplayMember = "tipo";
            }

            // Disposed right after binding; the combo keeps a reference to the table's default
            // view.
            ds.Dispose();
        }

        /// <summary>
        /// Puts the main entry fields into read-only mode. tsize, peso, clave and the p1 to p10
        /// price boxes are not touched here.
        /// </summary>
        private void desactiva()
        {
            // idart is disabled here and activa never enables it again, so the article id stays
            // read-only through both modes.
            idart.Enabled = false;
            Descripcion.Enabled = false;
            TxtTipo.Enabled = false;
            modelo.Enabled = false;
            codigo.Enabled = false;

            minimo.Enabled = false;
            existencia.Enabled = false;
            iva.Enabled = false;
            maximo.Enabled = false;
            costo.Enabled = false;
            precio.Enabled = false;
            kms.Enabled = false;

            unidad.Enabled = false;
            marca.Enabled = false;
            cbolinea.Enabled = false;
            cbosub.Enabled = false;
            tcolor.Enabled = false;
        }
        /// <summary>
        /// Unlocks the fields that desactiva disabled, except idart, so the id cannot be edited by
        /// hand.
        /// </summary>
        private void activa()
        {
            Descripcion.Enabled = true;

            unidad.Enabled = true;
            marca.Enabled = true;
            TxtTipo.Enabled = true;
            modelo.Enabled = true;
            codigo.Enabled = true;

            minimo.Enabled = true;
            existencia.Enabled = true;
            iva.Enabled = true;
            maximo.Enabled = true;
            costo.Enabled = true;
            precio.Enabled = true;
            kms.Enabled = true;

            marca.Enabled = true;
            cbolinea.Enabled = true;
            cbosub.Enabled = true;
            tcolor.Enabled = true;

        }

        private void New_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {


        }

        private void BtnImprimirFE_Click(object sender, EventArgs e)
        {

        }
 
        private void button3_Click(object sender, EventArgs e)
        {

        }
    }
}
