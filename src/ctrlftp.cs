/*
 * Declares the fields and controls of a Windows Forms window, its constructor, and the method that
 * defines the columns of its in-memory DataTables. The constructor runs InitializeComponent, hides
 * several group boxes and panels, and fills three combo boxes through milibreria from SQL queries.
 * It then calls makedataingrid, so each DataTable has its columns before the form is first shown.
 * makedataingrid adds column schemas only on its first run, guarded by the usefirst flag, and on
 * every run empties the rows of a fixed subset of the tables. Most working values are instance
 * fields, but a group of them is static and so is shared by every open instance of the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using ThoughtWorks.QRCode.Codec;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Drawing.Drawing2D;
using Ionic.Zip;
using System.Data;

using System.Web.Services;

using System.Security.Principal;

using System.Xml.Serialization;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Windows.Forms.DataVisualization.Charting;
using Chilkat;

namespace test2
{
    public partial class ctrlftp : Form
    {

        #region "Declaracion de variables"

        /// <summary>
        /// Instance string fields like these start as null until some handler assigns them, so any
        /// code that reads one first has to allow for null.
        /// </summary>
        private string RFCEmisor;
        private string RFCReceptor;
        private string Total;
        /// <summary>
        /// Opaque white packed as an ARGB int: FromArgb(255, 255, 255, 255).ToArgb() gives
        /// 0xFFFFFFFF, which is -1 as a signed int.
        /// </summary>
        private int qrBackColor = Color.FromArgb(255, 255, 255, 255).ToArgb();
        /// <summary>
        /// Opaque black packed as an ARGB int: alpha 255 with zero RGB gives 0xFF000000, which is
        /// -16777216 as a signed int.
        /// </summary>
        private int qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();
        /// <summary>
        /// Two fields in one declaration; both start as null.
        /// </summary>
        private string syear, vdescripcion;
        /// <summary>
        /// Static, so a single value exists for the whole process and is shared by all ctrlftp
        /// instances; a second open form overwrites what the first one stored here.
        /// </summary>
        private static string EmisorNombre;
        private string EmisorRfc;
        /// <summary>
        /// Static like EmisorNombre, whereas EmisorRfc just above is per instance, so these two RFC
        /// values have different lifetimes and sharing.
        /// </summary>
        private static string ReceptorRfc;
        private static string LugarExpedicion;
        private string NumeroFactura;
        private string EmisorUUID;
        private static string xmldescripcion;
        private string FechaEmision;
        private string NombreEmisor;
        private static string NombreReceptor;
        private static string Referencia;
        /// <summary>
        /// Holds a System.Drawing.Image; an Image owns GDI+ resources until it is disposed.
        /// </summary>
        private System.Drawing.Image CBidimensional;
        private string NoCertificado;
        private string AnoAprobacion;
        private string FormaPago;
        private string MetodoPago;
        private string SelloDigital;
        private string REGIMENFISCAL;
        private string FechaCertificacion;
        /// <summary>
        /// Starts as an empty string rather than null, so string methods can be called on it before
        /// any assignment.
        /// </summary>
        private string monedaxml = "";
        private string FolioFiscal;
        private string NoCertificadoSAT;
        private string SelloDigitalSAT;
        private string TipodeComprobante;
        private string FECHAINICIALPAGO;
        private string VersionTimbre;
        private string foliofacturarelacionada, idrelacionado;
        private string DoctoRelacionado;
        /// <summary>
        /// Double fields such as these default to 0.0 until assigned.
        /// </summary>
        private double TotalFactura;
        private double TotalImpuestosTrasladados;
        /// <summary>
        /// Static, so one retained-tax total is shared across all instances of the form, while the
        /// transferred-tax total above is per instance.
        /// </summary>
        private static double TotalImpuestosRetenidos;
        private double SubtotalFactura;
        private double DescuentoFactura;
        /// <summary>
        /// Public instance field, so other code that holds a reference to this form can read or
        /// overwrite it directly.
        /// </summary>
        public double tipocambio;
        /// <summary>
        /// Public static: reachable as ctrlftp.MontoIvaFactura without an instance, and it keeps
        /// its value after a form closes, for the life of the application domain.
        /// </summary>
        public static double MontoIvaFactura;
        public static double qvalor;
        public static double RetencionIVA;
        public static double RetencionISR;
        /// <summary>
        /// Two counters in one declaration, both starting at 0; with no modifier they are private.
        /// </summary>
        int errores = 0, nocomplementos = 0;
        private string CodigoDeRespuesta;
        private string EstadoCfdiSAT;
        private string EsCancelableCfdiSAT;
        private string ImporteTraslado;
        private string TipoImpuesto;
        private string ImporteRetenido;
        private string Tiporetenido;
        private string TasaCuota;
        /// <summary>
        /// These four flags start as empty strings rather than null, so they can be compared or
        /// concatenated before any handler sets them.
        /// </summary>
        private string tipobusca = "";
        private string tipoxml = "";
        private string IngresoEgreso = "";
        private string esnotacredito = "";
        /// <summary>
        /// Each instance gets its own empty XmlDocument; its DocumentElement stays null until
        /// something is loaded into it.
        /// </summary>
        private XmlDocument XmlRespuesta = new XmlDocument();

        /// <summary>
        /// Starts empty rather than null, like the other string flags above.
        /// </summary>
        private string vfileexcel = "";
        #endregion

        #region "Controles"

        /// <summary>
        /// Container for designer-created components; it stays null unless InitializeComponent
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView Gridxml;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox pwds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView directo;
        private System.Windows.Forms.DateTimePicker fechini;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker fechfin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label modo;
        private System.Windows.Forms.PictureBox ocupado;
        private System.Windows.Forms.Label mensaje;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.DataGridView gridfind;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.ComboBox bcodestino;
        private System.Windows.Forms.TextBox ult4;
        private System.Windows.Forms.ComboBox moneda;
        private System.Windows.Forms.TextBox tc;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox cbobcoorigen;
        private System.Windows.Forms.TextBox beneficiario;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox rfctv;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox nametv;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label UUID;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Label noren;
        private System.Windows.Forms.Label lcomplemento;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Label larchivo;
        private System.Windows.Forms.DataGridView griderror;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Label contador;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker scrapfin;
        private System.Windows.Forms.DateTimePicker scrapini;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.DataGridView gridaudit;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Panel contaxml;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label noxml;
        private System.Windows.Forms.Label noreg;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label totalsoft;
        private System.Windows.Forms.Label totalloc;
        private System.Windows.Forms.Label totalno;
        private System.Windows.Forms.Label totalsat;
        /// <summary>
        /// The @ prefix lets the C# keyword global be used as an ordinary field name.
        /// </summary>
        private System.Windows.Forms.Label @global;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label totsucarcos;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.DataGridView gridnofind;
        private System.Windows.Forms.Label totsucber;
        private System.Windows.Forms.Label totsuccirc;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label berxml;
        private System.Windows.Forms.Label circxml;
        private System.Windows.Forms.Label arcosxml;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.DataGridView gridonlyuuid;
        private System.Windows.Forms.RichTextBox rpertenece;
        private System.Windows.Forms.Label satber;
        private System.Windows.Forms.Label satcir;
        private System.Windows.Forms.Label satarcos;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label xmlanticipos;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label xtimber;
        private System.Windows.Forms.Label xtimcir;
        private System.Windows.Forms.Label xtarcos;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label xtsatber;
        private System.Windows.Forms.Label xtsatcirc;
        private System.Windows.Forms.Label xtsatarcos;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.TextBox pwd;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Button btndown;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label ldescarga;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label lcantidad;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// Grid column fields that InitializeComponent creates and attaches to a DataGridView:
        /// Seleccion is a text column, and PDF and XML are image columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Seleccion;
        private System.Windows.Forms.DataGridViewImageColumn PDF;
        private System.Windows.Forms.DataGridViewImageColumn XML;
        private System.Windows.Forms.TextBox noos;
        private System.Windows.Forms.Label label53;
        /// <summary>
        /// Further image columns for a grid; their cell values are expected to be images.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox ocupadoA;
        private System.Windows.Forms.DataGridView gridauditoria;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem egresosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ingresosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enviarServidorToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem verEgresosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cVSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem verToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leerExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem canceladosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem depositosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reporteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem impuestosToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblacklist;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label mcomplementos;
        private System.Windows.Forms.Label lnomina;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label cancelados;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label cuantos;
        private System.Windows.Forms.Label procesados;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label lingresos;
        private System.Windows.Forms.Label legresos;
        private System.Windows.Forms.Label cancelemi;
        private System.Windows.Forms.ToolStripMenuItem porPeriodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porUUIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porProveedorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porFacturaToolStripMenuItem;
        private System.Windows.Forms.Label lfin;
        private System.Windows.Forms.Label linicio;
        private System.Windows.Forms.Label lfin2;
        private System.Windows.Forms.Label lini2;
        private System.Windows.Forms.ToolStripMenuItem porPeriodoToolStripMenuItem1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox calcmonth;
        private System.Windows.Forms.ComboBox calcyear;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView gridimpuestos;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.DataGridView gridisr;
        private System.Windows.Forms.Button button8;
        /// <summary>
        /// Image column named Ver, attached to a grid by InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Ver;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.ComboBox cboanio;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.Button button22;
        /// <summary>
        /// Image column named Editar, attached to a grid by InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Editar;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.ComboBox cbomes;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.DataGridView griddescuentos;
        private System.Windows.Forms.ToolStripMenuItem nominaToolStripMenuItem;
        private System.Windows.Forms.Label Ltipocomprobante;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.ToolStripMenuItem canceladosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tansferirToolStripMenuItem;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button button32;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label fcompl;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label errmet_form;
        private System.Windows.Forms.Button button33;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.PictureBox pok;
        private System.Windows.Forms.PictureBox pbad;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView gridpolar;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.DataGridView Gridsat;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.DataGridView griddiot;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button button36;

        #endregion

        /// <summary>
        /// Builds the window: it creates the controls, sets the starting visibility of panels and
        /// buttons, loads three combo boxes from the database, and prepares the DataTable schemas
        /// through makedataingrid.
        /// </summary>
        public ctrlftp()
        {
            // Must run first, because it creates every control that the following lines touch;
            // setting Visible on a control before this would throw NullReferenceException.
            InitializeComponent();
            // The three group boxes start hidden; other handlers of the form decide when to show
            // them.
            groupBox1.Visible = false;
            groupBox3.Visible = false;
            groupBox4.Visible = false;

            // Fills comboBox2 through milibreria.llenacombo2, passing the query, the table name
            // metodopago_cxp, the id and descripcion column names, and two trailing numeric
            // arguments as given.
            milibreria.llenacombo2(comboBox2, "select id,descripcion from metodopago_cxp", "metodopago_cxp", "id", "descripcion", 2, 2);
            // Fills bcodestino through milibreria.llenacombo from catalogo_de_bancos, passing the
            // clave and nombrecorto columns and a trailing numeric argument.
            milibreria.llenacombo(bcodestino, "SELECT clave,nombrecorto FROM catalogo_de_bancos", "catalogo_de_bancos", "clave", "nombrecorto", 2);
            // The user name is placed inside a quoted SQL literal with each single quote doubled,
            // so ab'c becomes ab''c and the literal stays closed. If Usuario is null, ?. yields
            // null, the concatenation inserts nothing, and the query compares usuario with ''.
            milibreria.llenacombo(cbobcoorigen, "select cuenta from banco where usuario='" + milibreria.Usuario?.Replace("'", "''") + "'", "banco", "cuenta", "cuenta", 1);

            // Defines the DataTable columns once, at construction, so the schemas exist before any
            // later handler adds rows to these tables.
            makedataingrid();
            contaxml.Visible = false;
            // The comparison is an exact, case-sensitive string match: only "SI" shows btndown,
            // while "si", "Si" or a null upxml all hide it.
            if (milibreria.upxml == "SI")
            {
                btndown.Visible = true;
            }
            else btndown.Visible = false;
            // Panels 3 and 4 start hidden, as does contaxml above.
            panel3.Visible = false;
            panel4.Visible = false;
            // The send-to-server menu item starts disabled; it stays unusable until other code
            // enables it.
            enviarServidorToolStripMenuItem.Enabled = false;

            // Both buttons start hidden.
            button13.Visible = false;
            button14.Visible = false;

            // panel5 and groupBox5 start hidden, like the other optional areas.
            panel5.Visible = false;
            groupBox5.Visible = false;
        }

        /// <summary>
        /// Resets the form's DataTables. On the first call, while usefirst is false, it adds every
        /// column schema and then sets usefirst to true, so later calls skip the schema block;
        /// adding a column name that already exists in a DataColumnCollection throws
        /// DuplicateNameException, and this guard prevents that. Rows are cleared before the block
        /// for six tables and after it for five more. dt_descuentos, dtada and dtadaerror are never
        /// cleared here, and dtimpuestos is cleared only during the first call.
        /// </summary>
        private void makedataingrid()
        {
            // On the first call these tables have no columns and no rows, so the clears change
            // nothing; on later calls they empty the rows and keep the schemas.
            dtInvoice.Clear();
            dtnomina.Clear();
            dtsat.Clear();
            dtsatISR.Clear();
            tasaocuota_traslado.Clear();
            tasaocuota_retenido.Clear();

            // The block runs only while usefirst is false. If some other code resets the flag
            // while the tables keep their columns, the first Add below throws
            // DuplicateNameException.
            if (usefirst == false)
            {

                    // The transferred and retained rate tables get the same two string columns, so
                    // code can read either table with the same column names.
                    tasaocuota_traslado.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                    tasaocuota_traslado.Columns.Add(new DataColumn("tipofactor", typeof(string)));

                    tasaocuota_retenido.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                    tasaocuota_retenido.Columns.Add(new DataColumn("tipofactor", typeof(string)));
                    //tabla de descuentos
                    dt_descuentos.Columns.Add(new DataColumn("UUID", typeof(string)));
                    // Descuento is typed long, so every value stored in it must convert to a whole
                    // Int64, unlike the amount columns typed double in the other tables.
                    dt_descuentos.Columns.Add(new DataColumn("nofactura", typeof(string)));
                    dt_descuentos.Columns.Add(new DataColumn("descuento", typeof(long)));
                    dt_descuentos.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
                    dt_descuentos.Columns.Add(new DataColumn("rfc", typeof(string)));

                // dtsat has an int ID plus period, concept and amount; dtsatISR just below has the
                // same three columns without the ID.
                dtsat.Columns.Add(new DataColumn("ID", typeof(int)));
                    dtsat.Columns.Add(new DataColumn("periodo", typeof(string)));
                    dtsat.Columns.Add(new DataColumn("concepto", typeof(string)));
                    dtsat.Columns.Add(new DataColumn("monto", typeof(double)));

                    dtsatISR.Columns.Add(new DataColumn("periodo", typeof(string)));
                    dtsatISR.Columns.Add(new DataColumn("concepto", typeof(string)));
                    dtsatISR.Columns.Add(new DataColumn("monto", typeof(double)));

                // dtjoin gets 31 columns. Amounts such as monto, depositos, montoimp, iva, isrret,
                // ivaret and subtotal are double, but montocomp, fechacomp and tc are strings, so
                // any arithmetic on those three needs parsing first.
                dtjoin.Columns.Add (new DataColumn ("id",typeof (int)));
                dtjoin.Columns.Add (new DataColumn ("nombrefile",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("proveedor_cliente",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("factura",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("monto",typeof (double)));
                dtjoin.Columns.Add (new DataColumn ("cheque",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("uuid",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("tipo",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("ruta",typeof (string)));
                // fechafac and fechaup are typed DateTime, so rows must supply a DateTime or
                // DBNull.Value; an unparseable string here makes the row assignment throw.
                dtjoin.Columns.Add (new DataColumn ("fechafac",typeof (DateTime)));
                dtjoin.Columns.Add (new DataColumn ("fechaup",typeof (DateTime)));
                dtjoin.Columns.Add (new DataColumn ("serie",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("moneda",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("tc",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("rfc",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("modo",typeof (string)));
                dtjoin.Columns.Add(new DataColumn("depositos", typeof(double)));
                dtjoin.Columns.Add(new DataColumn("blacklist", typeof(string)));
                dtjoin.Columns.Add(new DataColumn("ObjetoImpDR", typeof(string)));
                dtjoin.Columns.Add(new DataColumn("fechacomp", typeof(string)));
                dtjoin.Columns.Add(new DataColumn("uuidcomp", typeof(string)));
                dtjoin.Columns.Add(new DataColumn("montocomp", typeof(string)));
                dtjoin.Columns.Add (new DataColumn ("impuesto",typeof (string)));
                dtjoin.Columns.Add (new DataColumn ("montoimp",typeof (double)));
            // The last columns of dtjoin carry the tax rate, a policy number, the split tax
            // amounts, the payment fields and an error text.
            dtjoin.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
            dtjoin.Columns.Add(new DataColumn("nopoliza", typeof(string)));
            dtjoin.Columns.Add(new DataColumn("iva", typeof(double)));
            dtjoin.Columns.Add(new DataColumn("isrret", typeof(double)));
            dtjoin.Columns.Add(new DataColumn("ivaret", typeof(double)));
            dtjoin.Columns.Add(new DataColumn("subtotal", typeof(double)));
            dtjoin.Columns.Add(new DataColumn("formapago", typeof(string)));
            dtjoin.Columns.Add(new DataColumn("metodopago", typeof(string)));
            dtjoin.Columns.Add(new DataColumn("error", typeof(string)));

            // Line-item table: cantidad and valorunitario are strings while importe is double, so
            // a value that has to be recomputed from quantity times unit price requires both to be
            // parsed.
            dtInvoice.Columns.Add (new DataColumn ("codigo",typeof (string)));
                    dtInvoice.Columns.Add(new DataColumn("cantidad", typeof(string)));
                    dtInvoice.Columns.Add(new DataColumn("descripcion", typeof(string)));
                    dtInvoice.Columns.Add(new DataColumn("valorunitario", typeof(string)));
            dtInvoice.Columns.Add(new DataColumn("unidad", typeof(string)));
            dtInvoice.Columns.Add(new DataColumn("importe", typeof(double)));


                    // Two date columns stored as plain strings, so they keep whatever text format
                    // they are given.
                    dtnomina.Columns.Add (new DataColumn ("fechainicial",typeof (string)));
                    dtnomina.Columns.Add (new DataColumn ("fechafinal",typeof (string)));

            // dtada is the widest table, with 32 columns, and holds separate id, uuid, monto and
            // date fields alongside parallel fields such as monto_polar and UUID_polar.
            dtada.Columns.Add (new DataColumn ("id",typeof (int)));
                    dtada.Columns.Add(new DataColumn("nombrefile", typeof(string)));
                    dtada.Columns.Add(new DataColumn("proveedor_cliente", typeof(string)));
                    dtada.Columns.Add(new DataColumn("cheque", typeof(string)));
                    dtada.Columns.Add(new DataColumn("factura", typeof(string)));
                    dtada.Columns.Add(new DataColumn("fact_evsarel", typeof(string)));
                    dtada.Columns.Add(new DataColumn("monto_polar", typeof(double)));
                    dtada.Columns.Add(new DataColumn("UUID_polar", typeof(string)));
                    dtada.Columns.Add(new DataColumn("usuario", typeof(string)));
                    dtada.Columns.Add(new DataColumn("leido", typeof(string)));
                    dtada.Columns.Add(new DataColumn("tipo", typeof(string)));
                    dtada.Columns.Add(new DataColumn("ruta", typeof(string)));
                    dtada.Columns.Add(new DataColumn("uuid", typeof(string)));
                    // DateTime columns, with the same typing rule as in dtjoin.
                    dtada.Columns.Add(new DataColumn("fechafac", typeof(DateTime)));
                    dtada.Columns.Add(new DataColumn("fechaup", typeof(DateTime)));
                    dtada.Columns.Add(new DataColumn("monto", typeof(double)));
                    dtada.Columns.Add(new DataColumn("serie", typeof(string)));
                    dtada.Columns.Add(new DataColumn("moneda", typeof(string)));
                    dtada.Columns.Add(new DataColumn("receptor", typeof(string)));
                    dtada.Columns.Add(new DataColumn("tc", typeof(string)));
                    dtada.Columns.Add(new DataColumn("rfc", typeof(string)));
                    dtada.Columns.Add(new DataColumn("iva", typeof(double)));
                    dtada.Columns.Add(new DataColumn("ivaret", typeof(double)));
                    dtada.Columns.Add(new DataColumn("isrret", typeof(double)));
                    dtada.Columns.Add(new DataColumn("ObjetoImpDR", typeof(string)));
                    // montocomplemento is double here but the related montocomp column in dtjoin
                    // is a string, so moving values between the two needs a conversion.
                    dtada.Columns.Add(new DataColumn("montocomplemento", typeof(double)));
                    dtada.Columns.Add(new DataColumn("DoctoRelacionado", typeof(string)));
                    dtada.Columns.Add(new DataColumn("partida", typeof(string)));
                    dtada.Columns.Add(new DataColumn("FormaPago", typeof(string)));
                    dtada.Columns.Add(new DataColumn("MetodoPago", typeof(string)));
                    dtada.Columns.Add(new DataColumn("Subtotal", typeof(double)));
                    dtada.Columns.Add(new DataColumn("uuidnc", typeof(string)));
                
                // dtimpuestos has 14 columns: per-UUID tax name, rate, amount and base, plus date,
                // rfc, payment, mode, factor type and CP fields.
                dtimpuestos.Columns.Add(new DataColumn("UUID", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("impuesto", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("importe", typeof(double)));
                    dtimpuestos.Columns.Add(new DataColumn("base", typeof(double)));
                    dtimpuestos.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
                    dtimpuestos.Columns.Add(new DataColumn("rfc", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("regimenf", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("pago", typeof(double)));
                    dtimpuestos.Columns.Add(new DataColumn("fechapago", typeof(DateTime)));
                    dtimpuestos.Columns.Add(new DataColumn("modo", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("tipofactor", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("CP", typeof(string)));
                    dtimpuestos.Columns.Add(new DataColumn("franja_fronteriza", typeof(string)));

                    // This clear runs only on the first call, right after the schema is built; on
                    // later calls makedataingrid leaves dtimpuestos rows in place.
                    dtimpuestos.Clear();
                    // dtadaerror has 18 columns whose names and types match the corresponding
                    // dtada columns, so a row's values can be copied between the two tables field
                    // by field by column name.
                    dtadaerror.Columns.Add(new DataColumn("id", typeof(int)));
                    dtadaerror.Columns.Add(new DataColumn("nombrefile", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("proveedor_cliente", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("cheque", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("factura", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("usuario", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("leido", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("tipo", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("ruta", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("uuid", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("fechafac", typeof(DateTime)));
                    dtadaerror.Columns.Add(new DataColumn("fechaup", typeof(DateTime)));
                    dtadaerror.Columns.Add(new DataColumn("monto", typeof(double)));
                    dtadaerror.Columns.Add(new DataColumn("serie", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("moneda", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("receptor", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("tc", typeof(string)));
                    dtadaerror.Columns.Add(new DataColumn("rfc", typeof(string)));

                    // dtanalisis has 9 columns; monto and montocomplemento are double, while
                    // fechacomplemento is kept as a string.
                    dtanalisis.Columns.Add (new DataColumn ("id",typeof (int)));
                    dtanalisis.Columns.Add (new DataColumn ("nombrefile",typeof (string)));
                    dtanalisis.Columns.Add (new DataColumn ("UUID",typeof (string)));
                    dtanalisis.Columns.Add (new DataColumn ("monto",typeof (double)));
                    dtanalisis.Columns.Add(new DataColumn("uuidcomplemento", typeof(string)));
                    dtanalisis.Columns.Add(new DataColumn("fechacomplemento", typeof(string)));
                    dtanalisis.Columns.Add(new DataColumn("facturacomplemento", typeof(string)));
                    dtanalisis.Columns.Add(new DataColumn("objetocomplemento", typeof(string)));
                    dtanalisis.Columns.Add(new DataColumn("montocomplemento", typeof(double)));
                   
                    // dtauditADA and dtaudit below have identical 8-column schemas.
                    dtauditADA.Columns.Add (new DataColumn ("id",typeof (int)));
                    dtauditADA.Columns.Add (new DataColumn ("nombrefile",typeof (string)));
                    dtauditADA.Columns.Add (new DataColumn ("UUID",typeof (string)));
                    dtauditADA.Columns.Add (new DataColumn ("monto",typeof (double)));
                    dtauditADA.Columns.Add (new DataColumn ("tipo",typeof (string)));
                    dtauditADA.Columns.Add (new DataColumn ("fecha",typeof (DateTime)));
                    // A column typed System.Drawing.Image is shown as an image column when a
                    // DataGridView generates its columns automatically from this table.
                    dtauditADA.Columns.Add (new DataColumn ("status",typeof (System.Drawing.Image)));
                    dtauditADA.Columns.Add (new DataColumn ("pago",typeof (double)));

                    dtaudit.Columns.Add (new DataColumn ("id",typeof (int)));
                    dtaudit.Columns.Add (new DataColumn ("nombrefile",typeof (string)));
                    dtaudit.Columns.Add (new DataColumn ("UUID",typeof (string)));
                    dtaudit.Columns.Add (new DataColumn ("monto",typeof (double)));
                    dtaudit.Columns.Add (new DataColumn ("tipo",typeof (string)));
                    dtaudit.Columns.Add (new DataColumn ("fecha",typeof (DateTime)));
                    dtaudit.Columns.Add (new DataColumn ("status",typeof (System.Drawing.Image)));
                    dtaudit.Columns.Add (new DataColumn ("pago",typeof (double)));

                    // The flag is set only after every column has been added; if any Add above
                    // throws, usefirst stays false and the next call tries to add the columns that
                    // already exist again.
                    usefirst = true;
            }

            // These clears run on every call after the schema exists. dtjoin, dtanalisis,
            // dtauditADA and dtaudit are emptied only here, while dtInvoice is emptied both here
            // and at the top.
            dtInvoice.Clear();
            dtjoin.Clear();
            dtanalisis.Clear();
            dtauditADA.Clear();
            dtaudit.Clear();
        }


    }


}
