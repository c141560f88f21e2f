/*
 * Drives a purchase-order entry form. The constructor sets up the controls, fills the account,
 * cost-center, article and warehouse lists with per-user queries through milibreria, and prepares
 * the in-memory line tables. A new order starts from the supplier grid. Leaving the article combo
 * runs enbuscaart, which loads the article's cost, IVA rate, unit and supplier price and works out
 * the first totals. netoabruto_Leave and precio_Leave then recompute the unit price and the line
 * totals from what the user types. Every query filters on milibreria.Usuario, with quotes escaped
 * by sqltexto, and a supplier (nocliente) must be set before an article is looked up.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Net.Mail;
using test2;
using System.Security;




namespace test2
{
    public partial class ordencompra : Form
    {
        #region Variables declaration
        private string NoCertificado;
        /// <summary>
        /// Declared static, so this value is shared by every ordencompra instance in the process
        /// instead of being kept per form.
        /// </summary>
        private static string FechaEmision;
        private string AnoAprobacion;
        private string FormaPago;
        private string SelloDigital;
        private string FechaCertificacion;
        private string FolioFiscal;
        private string NoCertificadoSAT;
        private string SelloDigitalSAT;
        private string VersionTimbre;
        private static string EmisorNombre;
        private static string EmisorDomicilioCalle;
        private static string EmisorDomicilioColonia;
        private static string EmisorDomicilioMunicipio;
        private static string EmisorDomicilioEstado;
        private static string EmisorDomicilioCp;
        private string SerieFiscal;

        /// <summary>
        /// Public static, so other classes can read or set these values without a reference to an
        /// open form.
        /// </summary>
        public static string numeroprov;
        public static string EmisorRfc;
        public static string EmisorUUID;

        /// <summary>
        /// Each account and description comes with an _orig twin, which gives room to keep a
        /// starting value beside the current one; the code here assigns none of them.
        /// </summary>
        public static string cuentacompra;
        public static string cuentacompra_orig;
        public static string desccompra;
        public static string desccompra_orig;
        /// <summary>
        /// Invoice figures held process-wide as double; the methods in this class neither read nor
        /// write them.
        /// </summary>
        public static int NumeroFactura;
        public static double SubtotalFactura;
        public static double IvaFactura;
        public static double IsrReten;
        public static double IvaReten;
        public static double DescuentoFactura;
        public static double RetencionIva;
        public static double TasaRetencionIva;
        public static double RetencionIsr;
        public static double TasaRetencionIsr;
        public static double TotalFactura;
        public static double PorcentajeIva;

        #endregion
        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripMenuItem nuevaServiciosToolStripMenuItem;
        private ToolStripMenuItem grabarToolStripMenuItem;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        internal GroupBox GroupBox2;
        private TextBox netoabruto;
        private TextBox textBox11;
        private TextBox textBox4;
        private TextBox textBox2;
        private TextBox textBox1;
        private TextBox textBox7;
        private TextBox ocompra;
        private Label lsub;
        private ComboBox Descripcion;
        internal GroupBox groupBox7;
        private Label label22;
        private TextBox toemail2;
        private TextBox toemail;
        private Label FromEmail;
        private Label label21;
        private DateTimePicker fechapedido;
        internal DateTimePicker fechaentrega;
        private Label linea;
        private Label codigo;
        private GroupBox groupBox6;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private TextBox liva;
        private Label nopartida;
        private Label label25;
        private Label consecutivo;
        private Label gtot;
        private TextBox descuento;
        private Label parcial;
        private DataGridView gridpedido;
        private Label modo;
        private Label cliente;
        private Label nocliente;
        private Label unidad;
        private TextBox precio;
        private TextBox iva;
        private TextBox subtot;
        private TextBox cantidad;
        private Label numart;
        internal DateTimePicker DtpFecha;
        internal TextBox idart;
        private Label qid;
        private TextBox textBox13;
        private TextBox textBox12;
        private TextBox montocred;
        private TextBox diascred;
        private TextBox diasentrega;
        private TextBox textBox14;
        private TextBox textBox15;
        private Label noart;
        private TextBox textBox16;
        private Label status;
        private GroupBox groupBox1;
        private DataGridView Gridoc;
        private ComboBox comboBox1;
        private DataGridViewImageColumn Selecciona;
        private GroupBox groupBox3;
        private Label prov;
        private Label lnumpoliza;
        private TextBox textBox21;
        private Button button1;
        private TextBox qmonto;
        private Button button2;
        private TextBox stot;
        private TextBox siva;
        private Label ctaiva;
        private Label desiva;
        private Label ldescprov;
        private Label lctaprov;
        private TextBox gtot1;
        private Label label1;
        private Button button3;
        private TextBox qfac;
        private TextBox nofactura;
        private Label code;
        private Label label3;
        private ToolStripMenuItem buscarToolStripMenuItem;
        private ToolStripMenuItem porMarcaToolStripMenuItem;
        private ComboBox cbomarca;
        private Label label5;
        private ToolStripMenuItem porClaveToolStripMenuItem;
        private PictureBox ocupado;
        private ToolStripMenuItem porCodigoToolStripMenuItem;
        private TextBox CB;
        private Label label7;
        private Label label8;
        private ComboBox finder;
        /// <summary>
        /// Empty until a new order is started, when nuevaServiciosToolStripMenuItem_Click sets it
        /// to "Alta".
        /// </summary>
        private string modobusqueda = "";
        private ToolStripMenuItem busquedaToolStripMenuItem;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private ToolStripMenuItem descripcionToolStripMenuItem;
        private TextBox descripcion2;
        private Button button4;
        private ToolStripMenuItem cancelarToolStripMenuItem;
        private TextBox paridad;
        private Label label9;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label10;
        private Label label17;
        private TextBox series;
        private Label label18;
        private Label ctacont;
        private Label tipocta;
        private ToolStripMenuItem codigoToolStripMenuItem;
        private GroupBox groupBox4;
        private DataGridView grid_facturas;
        private ComboBox cboclave;
        private ToolStripMenuItem modificaToolStripMenuItem;
        private Label modooc;
        private ToolStripMenuItem grabarEntradaToolStripMenuItem;
        private ToolStripMenuItem nvoRenglonToolStripMenuItem;
        private Label label19;
        private ToolStripMenuItem undoOCToolStripMenuItem;
        private TextBox usosmtp;
        private Label label20;
        private Label label28;
        private Label label27;
        private Label label26;
        private Label label24;
        private Label label23;
        private Label label29;
        private Label label30;
        private Label label31;
        private ComboBox moneda;
        private TextBox TC;
        private Label label32;
        private TextBox umprov;
        private Label label33;
        private TextBox totum;
        private TextBox costprov;
        private Label label34;
        private TextBox ultcosto;
        private Label label35;
        private Label metodoprecio;
        private ToolStripMenuItem formatoClienteToolStripMenuItem;
        private ToolStripMenuItem formatoProveedorToolStripMenuItem;
        private Label label36;
        private ComboBox cc;
        private ToolStripMenuItem formato1ToolStripMenuItem;
        private ToolStripMenuItem formato2ToolStripMenuItem;
        private TextBox claveoc;
        private TextBox textBox5;
        private Panel panel1;
        private Button button6;
        private Button button5;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem consumosCentroCostosToolStripMenuItem;
        private Label cuenta;
        private ComboBox cbocuenta;
        private Label label39;
        private Label label38;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label isrr;
        private Label ivar;
        private Label label4;
        private Label label6;
        private Label label11;
        private Label label12;
        private ToolStripMenuItem autorizaOCToolStripMenuItem;
        private TextBox newpass;
        private Label label40;
        private ToolStripMenuItem modificaToolStripMenuItem1;
        private ToolStripMenuItem verToolStripMenuItem;
        private ToolStripMenuItem matchToolStripMenuItem;
        private CheckBox checkBox3;
        private Label label37;
        private TextBox segdesc;
        private ToolStripMenuItem formatoSegundaDescripcionToolStripMenuItem;
        private ToolStripMenuItem enviarEmailToolStripMenuItem;
        private ToolStripMenuItem leerXMLToolStripMenuItem;
        private ToolStripMenuItem oCPorProveedorToolStripMenuItem;
        private ToolStripMenuItem oCPorProductoToolStripMenuItem;
        private TextBox elivaret;
        private ToolStripMenuItem enviarEmailFacturaXCobrarToolStripMenuItem;
        private DataGridViewImageColumn Column3;
        private Panel panel2;
        private Label label43;
        private MenuStrip menuStrip3;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem7;
        internal DateTimePicker fecfin;
        internal DateTimePicker fecini;
        private Label label41;
        private Label label42;
        private ToolStripMenuItem eNTRADAToolStripMenuItem;
        private ToolStripMenuItem sEGUNDOTEXTOToolStripMenuItem;
        private ToolStripMenuItem buscaUUIDToolStripMenuItem;
        private ToolStripMenuItem entradaAlmacenToolStripMenuItem;
        private Button button7;
        private ToolStripMenuItem proveedorSeleccionadoToolStripMenuItem;
        private ToolStripMenuItem todasToolStripMenuItem;
        private TextBox retisr;
        private Label label44;
        private ToolStripMenuItem whatsappToolStripMenuItem;
        private ToolStripMenuItem abrirWEBToolStripMenuItem;
        private ToolStripMenuItem enviarMensajeToolStripMenuItem;
        private GroupBox groupBox5;
        private DataGridView gridproveedores;
        private TextBox cbocliente;
        private TextBox rfc;
        private TextBox textBox6;
        private Label label2;
        private ToolStripMenuItem pendientesToolStripMenuItem;
        private ToolStripMenuItem autorizadasToolStripMenuItem;
        private ToolStripMenuItem caceladasToolStripMenuItem;
        private ToolStripMenuItem todasToolStripMenuItem1;
        private ToolStripMenuItem todasToolStripMenuItem2;
        private ToolStripMenuItem proveedorToolStripMenuItem;
        private ToolStripMenuItem proveedorToolStripMenuItem1;
        private ToolStripMenuItem todasToolStripMenuItem3;
        private ToolStripMenuItem entradasToolStripMenuItem;
        private Label label45;
        private TextBox textBox8;
        private MenuStrip menuStrip4;
        private ToolStripMenuItem salirToolStripMenuItem1;
        private ToolStripMenuItem autorizadasToolStripMenuItem2;
        private ToolStripMenuItem pendientesToolStripMenuItem2;
        private ToolStripMenuItem porFechaToolStripMenuItem;
        private GroupBox groupBox8;
        private Label label46;
        private CheckBox chkpend;
        private CheckBox chkauto;
        private DateTimePicker datefin;
        private DateTimePicker dateini;
        private Label label47;
        private Button button9;
        private ToolStripMenuItem verOrdenesCompraToolStripMenuItem;
        private ToolStripMenuItem uploadBackupToolStripMenuItem;
        private CheckBox chkall;
        private Label label48;
        private CheckBox chkalma;
        private Button button10;
        private TextBox pedidobusca;
        private Label label49;
        private ToolStripMenuItem oCConEntradaAlmacenToolStripMenuItem;
        private DataGridViewImageColumn Seleccion;
        private Panel panelAlta;
        private Label lfechaentrega;
        private Button button8;
        private Label label50;
        private GroupBox groupBox9;
        private DataGridView gridos;
        private DataGridViewImageColumn Select;
        private Label label52;
        private Button button11;
        private Label label53;
        private Label lshipment;
        private Label label51;
        private Label label54;
        private Button button12;
        private TextBox nopedi;
        private Label label55;
        private DataGridView gridpedi;
        private Button button13;
        private Button button14;
        /// <summary>
        /// Designer container for components; it stays null until InitializeComponent creates what
        /// it needs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ordencompra()
        {
            //
            // Required for Windows Form Designer support.
            // Don't put any code before invocation .
            InitializeComponent();
            // Saving starts disabled, and desactiva locks the quantity, price and credit inputs.
            // enbuscaart later turns quantity and price back on once an article has loaded.
            grabarToolStripMenuItem.Enabled = false;
            this.desactiva();
            // The "{0:d}" format gives the current date as a short date in the current culture.
            DtpFecha.Text = String.Format("{0:d}", System.DateTime.Now);
            // Lists only capturable accounts whose code starts with '5' for this user, ordered by
            // description. The user name goes through sqltexto so that a quote in it cannot break
            // the literal.
            milibreria.llenacombo(cbocuenta, "SELECT cuenta,descripcion FROM catalogo where substring(cuenta,1,1)='5' and capturable='S' and usuario='" + sqltexto(milibreria.Usuario) + "' order by descripcion", "catalogo", "cuenta", "descripcion", 2);
            cbocliente.Enabled = false;
            Descripcion.Enabled = false;
            groupBox3.Visible = false;
            groupBox1.Visible = false;
            groupBox4.Visible = false;
            label5.Visible = false;
            cbomarca.Visible = false;
            label3.Visible = false;
            cboclave.Visible = false;
            label7.Visible = false;
            CB.Visible = false;
            // readix adds the user's branch names to finder and fills toemail from the accesos
            // rows.
            this.readix();
            cancelarToolStripMenuItem.Enabled = false;
            grabarEntradaToolStripMenuItem.Enabled = false;
            undoOCToolStripMenuItem.Enabled = false;
            // The new DataTable is replaced straight away by the result of readdataset, so the
            // table disposed below is the returned one.
            DataTable t = new DataTable();
            t = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen WHERE usuario='" + sqltexto(milibreria.Usuario) + "'", "articul_almacen");
            // finder is bound to the warehouse list only when at least one warehouse exists for
            // the user; the display member that ends up in force is "almacen".
            if (t.Rows.Count > 0)
            {
                finder.DisplayMember = "Todos";
                finder.DataSource = t.DefaultView;
                finder.DisplayMember = "almacen";
            }
            t.Dispose();
            // The label only reports which pricing direction milibreria.prec_net_bruto selects;
            // nothing else on the form reads it.
            if (milibreria.prec_net_bruto)
                metodoprecio.Text = "Definicion de Precios Netos a Brutos";
            else
                metodoprecio.Text = "Definicion de Precios Bruto a Neto";
            // creartablas.centrocostos runs before the cost-center query that follows it.
            creartablas.centrocostos();
            milibreria.llenacombo(cc, "select id,centro from centrocostos where usuario='" + sqltexto(milibreria.Usuario) + "'", "centrocostos", "id", "centro", 2);
            panel1.Visible = false;
            milibreria.llenacombo(Descripcion, "select id,descripcion from articul where usuario='" + sqltexto(milibreria.Usuario) + "' order by descripcion", "articul", "id", "descripcion", 2);
            // Looks up the 'Compras' concept for this user. With no row the user gets a warning
            // and the constructor goes on with no account preselected; otherwise the first row's
            // cuenta becomes the selected purchase account.
            t = milibreria.readdataset("select * from nom_conceptos where clave='Compras' and usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_conceptos");
            if (t.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado deberas de ir conceptos y definir la cuenta de compras antes de hacer una compra!");
            }
            else
                cbocuenta.SelectedValue = t.Rows[0]["cuenta"].ToString();
            t.Dispose();
            // cbocliente was disabled near the top and is turned back on here, after the lookups
            // have run.
            cbocliente.Enabled = true;
            panel2.Visible = false;
            // Defines the columns of the order-line and pedimento tables; makedataingrid adds them
            // only on its first call.
            this.makedataingrid();
            usosmtp.Text = milibreria.puertoSMTP;
            groupBox5.Visible = false;
            groupBox9.Visible = false;
            // The supplier, search and new-order panels start hidden; menu actions such as
            // nuevaServiciosToolStripMenuItem_Click show them.
            panelAlta.Visible = false;
        }
        /// <summary>
        /// Fills the supplier grid with every supplier that has a non-empty name, using the table
        /// named by milibreria.tablaproveedores, which is concatenated into the query as it is.
        /// While the query runs, the loader image shows. If no suppliers come back, a warning is
        /// shown and the grid is left as it was.
        /// </summary>
        private void push_grid_prov()
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            DataTable t = new DataTable();
            t = milibreria.readdataset("select noprov,rfc,nombre from "
                + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and len(nombre)>0 order by nombre", "");
            if (t.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no hay informacion de proveedores primero, registra al proveedor, o leer el xml de compras.");
            }
            else
            {
                gridproveedores.DataSource = t;
                gridproveedores.Refresh();
                // The column lookup by name depends on the query returning a "nombre" column.
                gridproveedores.Columns["nombre"].Width = 350;

                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                // Clears textBox6 and gives it focus so the user can start typing right after the
                // grid loads.
                textBox6.Text = "";
                textBox6.Focus();
            }
        }

        /// <summary>
        /// Empties both tables on every call but adds columns only once, guarded by usefirst.
        /// Adding a column whose name already exists in a DataTable throws, so repeat calls must
        /// not reach the Add block.
        /// </summary>
        private void makedataingrid()
        {
            dtoc.Clear();
            dtpedimientos.Clear();
            if (usefirst == false)
            {
                dtoc.Columns.Add(new DataColumn("Moneda", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("codigo", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("descripcion", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("precio1", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("iva", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("cantidad", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("unidad", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("id", typeof(System.Int32)));
                dtoc.Columns.Add(new DataColumn("nick", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("descp", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("desct", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("desc2", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("desc3", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("isr", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("cantcliente", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("costo", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("segdesc", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("usuario", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("ivaretenido", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("isrretenido", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("ocompra", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("almacen", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("moneda", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("cc", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("cuenta", typeof(System.String)));
                dtoc.Columns.Add(new DataColumn("subtotal", typeof(System.Double)));
                dtoc.Columns.Add(new DataColumn("fechaultmov", typeof(System.DateTime)));
                dtoc.Columns.Add(new DataColumn("totparidad", typeof(System.Double)));
                // dtpedimientos pairs an integer id with a pedimento number stored as text.
                dtpedimientos.Columns.Add(new DataColumn("id", typeof(System.Int32)));
                dtpedimientos.Columns.Add(new DataColumn("noped", typeof(System.String)));
                usefirst = true;
            }
        }
        /// <summary>
        /// Reads the 'Ventas' access rows for this user and adds each row's sucursal to finder.
        /// toemail is overwritten on each pass, so the last row's emailuser is the one that stays;
        /// with no rows toemail keeps its value.
        /// </summary>
        private void readix()
        {
            DataTable t = new DataTable();
            t = milibreria.readdataset2("SELECT * FROM accesos where dirdata='" + sqltexto(milibreria.Usuario) + "' and departamento='Ventas'", "accesos", 2);
            for (int i = 0; i < t.Rows.Count; i++)
            {
                finder.Items.Add(t.Rows[i]["sucursal"].ToString());
                toemail.Text = t.Rows[i]["emailuser"].ToString();
            }
            finder.Refresh();
            t.Dispose();
        }
        private void salirToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets the user's capture table: it deletes every row for the user, then inserts rows
        /// with ids 1 to cuantosren, each carrying the user and NickUser. With cuantosren 3 the ids
        /// are 1, 2 and 3; with zero or less, no row is inserted and the user's table is left
        /// empty. Each insert is a separate call.
        /// </summary>
        private void encerosarticulos(int cuantosren)
        {
            milibreria.eliminadatos("delete articul_captura_compras where usuario='" + sqltexto(milibreria.Usuario) + "'");
            string insertar;
            for (int i = 1; i <= cuantosren; i++)
            {
                insertar = "Insert into articul_captura_compras(usuario,id,nick) Values ('" + sqltexto(milibreria.Usuario) + "'," + i.ToString() + ",'" + sqltexto(milibreria.NickUser) + "')";
                milibreria.insertaregistro(insertar);
            }
        }


        /// <summary>
        /// Locks the line and credit inputs. DtpFecha is not touched here, although activa enables
        /// it.
        /// </summary>
        private void desactiva()
        {
            cantidad.Enabled = false;
            precio.Enabled = false;
            iva.Enabled = false;
            ocompra.Enabled = false;
            netoabruto.Enabled = false;
            diascred.Enabled = false;
            montocred.Enabled = false;
            diasentrega.Enabled = false;
        }
        /// <summary>
        /// Reverses desactiva and also enables DtpFecha.
        /// </summary>
        private void activa()
        {
            cantidad.Enabled = true;
            precio.Enabled = true;
            DtpFecha.Enabled = true;
            iva.Enabled = true;
            ocompra.Enabled = true;
            netoabruto.Enabled = true;
            diascred.Enabled = true;
            montocred.Enabled = true;
            diasentrega.Enabled = true;
        }
        /// <summary>
        /// Starts a new order. It sets the search mode to "Alta", shows the supplier group at a
        /// fixed position and size, hides the filter menu entries, and disables modify, authorized
        /// and view-orders. Then it loads the supplier grid and shows the new-order panel.
        /// </summary>
        private void nuevaServiciosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.modobusqueda = "Alta";
            groupBox5.Visible = true;
            groupBox5.Location = new Point(28, 0);
            groupBox5.Size = new Size(1596, 799);
            this.groupBox8.Visible = false;
            this.pendientesToolStripMenuItem2.Visible = false;
            this.autorizadasToolStripMenuItem2.Visible = false;
            this.oCConEntradaAlmacenToolStripMenuItem.Visible = false;
            this.porFechaToolStripMenuItem.Visible = false;
            this.modificaToolStripMenuItem.Enabled = false;
            this.autorizadasToolStripMenuItem.Enabled = false;
            this.verOrdenesCompraToolStripMenuItem.Enabled = false;
            this.push_grid_prov();
            this.panelAlta.Visible = true;
        }


        private void cbocliente_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so a'b becomes a''b and
        /// stays inside a SQL string literal.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the supplier's price for an article as text. The query runs only when idarticulo
        /// parses as an int, and it matches on the supplier rfc taken from nocliente.Text. If the
        /// id does not parse or no row matches, t is an empty table and "0" comes back. Only the
        /// first matching row is used, and its precio goes through retornanumero before it is
        /// turned back into a string.
        /// </summary>
        private string traecosto_proveedor(string idarticulo)
        {
            DataTable t = new DataTable();
            string val = "0";
            int idnum;
            if (int.TryParse(idarticulo, out idnum))
                t = milibreria.readdataset2("select * from articulo_proveedor where usuario='"
                                           + sqltexto(milibreria.Usuario) + "' and idart=" + idnum.ToString() + " and rfc='" + sqltexto(nocliente.Text) + "'", "articulo_proveedor", 1);
            if (t.Rows.Count > 0)
                val = milibreria.retornanumero(t.Rows[0]["precio"].ToString()).ToString();
            else
                val = "0";
            t.Dispose();
            return val;
        }

        /// <summary>
        /// Loads the article chosen in Descripcion into the line fields. It passes on only if a
        /// value is selected, that value is nonzero, and it parses as an int id. The article must
        /// exist for this user and have a non-empty codigo. It then fills the costs, IVA, unit and
        /// codes, and works out the first totals.
        /// </summary>
        private void enbuscaart()
        {
            if (Descripcion.Text == null)
            {
                MessageBox.Show("Cuidado selecciona el arcticulo antes de seleccionar ");
                noart.Text = "";
            }
            else
            {
                if (Descripcion.SelectedValue == null)
                {
                    MessageBox.Show("Cuidado selecciona el arcticulo antes de seleccionar ");
                    noart.Text = "";
                    return;
                }
                else
                {
                    if (milibreria.retornanumero(Descripcion.SelectedValue.ToString()) == 0)
                    {
                        MessageBox.Show("Cuidado selecciona el arcticulo antes de seleccionar ");
                        noart.Text = "";
                        return;
                    }

                    // The selected article id is kept in the codigo label; the checks and the
                    // query below read it from there.
                    codigo.Text = Descripcion.SelectedValue.ToString();
                }
                if (milibreria.retornanumero(codigo.Text) == 0)
                {
                    return;
                }
                int idcodigo;
                if (!int.TryParse(codigo.Text, out idcodigo))
                {
                    return;
                }
                DataTable t = milibreria.readdataset("SELECT * FROM articul where id=" + idcodigo.ToString() + " and usuario='" + sqltexto(milibreria.Usuario) + "'", "articul");
                if (t.Rows.Count > 0)
                {
                    if (t.Rows[0]["codigo"].ToString().Length == 0)
                    {
                        MessageBox.Show("Cuidado el articulo que seleccionaste no tiene codigo, por tanto no sera seleccionado!");
                        return;
                    }
                    noart.Text = t.Rows[0]["id"].ToString();
                    // precio gets the article's own costo, while the subtotals below use costprov,
                    // which holds the supplier price from traecosto_proveedor.
                    precio.Text = t.Rows[0]["costo"].ToString();
                    costprov.Text = traecosto_proveedor(noart.Text);
                    iva.Text = t.Rows[0]["iva"].ToString();
                    // The linea label is set to the fixed value "9999".
                    linea.Text = "9999";
                    cantidad.Enabled = true;
                    precio.Enabled = true;
                    // The IVA rate is taken as a fraction. With cantidad 2, costprov 100 and iva
                    // 0.16, subtot is 2 × 100 × 1.16 = 232 and lsub is 200.
                    subtot.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(costprov.Text) * (1 + (milibreria.retornanumero(iva.Text)))).ToString();
                    lsub.Text = (milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(costprov.Text)).ToString();
                    diasentrega.Text = "1";
                    unidad.Text = t.Rows[0]["unidad"].ToString();
                    code.Text = t.Rows[0]["codigo"].ToString();
                    // A zero umprov is treated as 1 and leaves precio unchanged. Any other value
                    // scales precio by it, rounded to 2 places: costo 10.5 with umprov 12 gives
                    // 126.
                    if (milibreria.retornanumero(t.Rows[0]["umprov"].ToString()) == 0)
                        umprov.Text = "1";
                    else
                    {
                        umprov.Text = milibreria.retornanumero(t.Rows[0]["umprov"].ToString()).ToString();
                        precio.Text =
                          Math.Round((milibreria.retornanumero(precio.Text) * milibreria.retornanumero(umprov.Text)), 2).ToString();
                    }
                    // Total in supplier units, cantidad × umprov rounded to 4 places; cantidad 3
                    // with umprov 12 gives 36.
                    totum.Text = Math.Round((milibreria.retornanumero(umprov.Text) * milibreria.retornanumero(cantidad.Text)), 4).ToString();
                    // The second description starts as a copy of the chosen article's text.
                    segdesc.Text = Descripcion.Text;
                }
                else
                {
                    MessageBox.Show("Cuidado ese articulo o servicio no existe ");
                    return;
                }
                t.Dispose();
                DateTime dt1 = System.DateTime.Now;
                DateTime dt2 = System.DateTime.Now;
                // The capture date is reset to the current date and time each time an article
                // loads.
                DtpFecha.Text = dt1.ToString();
            }
        }

        /// <summary>
        /// Runs the article lookup when focus leaves the article combo, but only once a supplier
        /// has been set in nocliente. Without one, the user is warned and focus goes back to the
        /// supplier box. Otherwise the loader image shows during the lookup and focus moves to the
        /// supplier cost field.
        /// </summary>
        private void Descripcion_Leave(object sender, System.EventArgs e)
        {
            
            if (nocliente.Text.ToString().Length == 0)
            {
                MessageBox.Show("favor de seleccionar un proveedor antes de seleccionar un articulo...");
                cbocliente.Focus();
                return;
            }
            else
            {
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                enbuscaart();
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                costprov.Focus();
            }
        }

        /// <summary>
        /// Turns a gross price, IVA included, into a net unit price: precio = gross / (1 + iva),
        /// rounded to 4 places. For example, 116 with iva 0.16 gives 100. Input that fails
        /// validar_texto is reset to "0". A zero value leaves precio as it was.
        /// </summary>
        private void netoabruto_Leave(object sender, System.EventArgs e)
        {
            
            if (!milibreria.validar_texto(netoabruto))
            {
                MessageBox.Show("Cuidado el valor a escribir debe ser numerico para el calculo de neto a bruto.");
                netoabruto.Text = "0";
                netoabruto.Focus();
                return;
            }
            if (milibreria.retornanumero(netoabruto.Text) == 0)
                return;
            double preciocal;
            double ivab = milibreria.retornanumero(iva.Text);
            preciocal =
                     milibreria.retornanumero(netoabruto.Text) / (1 + ivab);
            preciocal = Math.Round(preciocal, 4);
            precio.Text = preciocal.ToString();
            precio.Focus();
        }
        /// <summary>
        /// Recomputes the line totals when the price field loses focus. gtot1 gets cantidad ×
        /// precio, subtot gets that amount times (1 + iva) rounded to 4 places, and lsub gets the
        /// amount before IVA. With cantidad 3, precio 10 and iva 0.16, the results are 30, 34.8 and
        /// 30. A zero price only shows a warning and leaves the totals unchanged.
        /// </summary>
        private void precio_Leave(object sender, System.EventArgs e)
        {
            double precio2 = milibreria.retornanumero(precio.Text);
            if (precio2 == 0)
            {
                MessageBox.Show("cuidado llena el dato de precio ..");
                return;
            }
            // This local parcial hides the Label field of the same name inside this method.
            double parcial = milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text);
            gtot1.Text = parcial.ToString();
            double iva3 = 1 + milibreria.retornanumero(iva.Text);
            double subtottal = Math.Round(parcial * iva3, 4);
            subtot.Text = Math.Round(subtottal, 4).ToString();
            lsub.Text = Math.Round(milibreria.retornanumero(cantidad.Text) * milibreria.retornanumero(precio.Text), 4).ToString();
        }
    }
}
