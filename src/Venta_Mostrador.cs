/*
 * Drives a point-of-sale screen. On construction it fills its lookup combos from database queries
 * scoped to the current user and warehouse, loads the sales staff and the company settings into
 * shared milibreria and Module1 state, and resets the screen to a new sale for the default counter
 * customer. The order-line grid is bound to dtgrid, a DataTable whose columns are created once and
 * which is refilled with blank placeholder rows. calculamatriz adds up the grid rows that have a
 * description into subtotal, tax and grand total, using the net-to-gross or gross-to-net price
 * rule chosen by milibreria.prec_net_bruto. Starting a new sale from the menu runs the same reset
 * steps and then empties the grid rows and the shared line-item lists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using test2.FacturaInteligente;
using rutinamodule1;

namespace test2
{
    public partial class Venta_Mostrador : Form
    {

        //image 
        private Image CBidimensional;

        /// <summary>
        /// Per-sale stamping and document values kept as instance strings; they start as null until
        /// some code assigns them.
        /// </summary>
        private string NoCertificado, AnoAprobacion, FormaPago, marcaprod, SelloDigital, FechaCertificacion, FolioFiscal, NoCertificadoSAT, SelloDigitalSAT;
        private string VersionTimbre, FechaEmision;
        /// <summary>
        /// vemailfrom and impresionlogo are set by traeempresa from the company row; the rest start
        /// as null.
        /// </summary>
        private string vemailto, vemailfrom, impresionlogo, activootimbrado, monedapedido, REGIMENFISCAL, serietimbre, RFCEmisor, RFCReceptor, Total, EmisorUUID;

        /// <summary>
        /// Static, so one value is shared by every open instance of this form rather than held per
        /// window.
        /// </summary>
        static string RFCEmisorCancelacion;
        static string UUIDCancelacion;
        /// <summary>
        /// Static access flags, shared across all instances of the form like the cancellation
        /// fields above.
        /// </summary>
        static string AccesoNomina, AccesoFactura, AccesoBancos, AccesoCXP, AccesoArticulos;
        /// <summary>
        /// Holds exactly one element; the slot starts as null.
        /// </summary>
        private string[] uuidcancelar = new string[1];


        /// <summary>
        /// Static stock figure shared by every instance of the form.
        /// </summary>
        static double ExistenciaAlmacen;

        /// <summary>
        /// Designer-created controls; the constructor and the reset methods below set their
        /// visibility, enabled state and text.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripMenuItem nuevaFacturaToolStripMenuItem;
        private ToolStripMenuItem cancelarToolStripMenuItem;
        private ToolStripMenuItem timbrarToolStripMenuItem;
        private ToolStripMenuItem emailToolStripMenuItem;
        private ToolStripMenuItem timbreToolStripMenuItem;
        private ToolStripMenuItem remisionToolStripMenuItem;
        private ToolStripMenuItem cotizacionToolStripMenuItem;
        private ToolStripMenuItem cancelarFacturaToolStripMenuItem;
        private ToolStripMenuItem cancelarFacturaToolStripMenuItem1;
        private ToolStripMenuItem cancelarTimbreToolStripMenuItem;
        private ToolStripMenuItem nvoClienteToolStripMenuItem;
        private ToolStripMenuItem activarPrecioToolStripMenuItem;
        private ToolStripMenuItem notaCreditoToolStripMenuItem;
        private ToolStripMenuItem pushSalesToolStripMenuItem;
        private ToolStripMenuItem copiarFacturaToolStripMenuItem;
        private ToolStripMenuItem basculaToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label46;
        private Label label38;
        private Label label37;
        private Label label35;
        private Label lblcodigo;
        private Label label31;
        private Label descptovta;
        private Label label26;
        private Label noart;
        private Label precactivo;
        private Label label23;
        private ComboBox Descripcion;
        private TextBox precant;
        private ComboBox cbocodigo;
        internal GroupBox groupBox7;
        private Label rfc;
        private Label edo;
        private Label ciu;
        private Label col;
        private Label direc;
        private TextBox netoabruto;
        private TextBox factura;
        private TextBox textBox5;
        private Label modo;
        private CheckBox checkBox5;
        private ComboBox cbocliente;
        private Label label17;
        private Label codigo;
        private Label unidad;
        private TextBox precio;
        private Label numart;
        private TextBox extension;
        private PictureBox ocupado;
        private CheckBox cotizacion;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private Label label12;
        private Label label14;
        private TextBox efectivo;
        private Label label13;
        private TextBox liva;
        private Label nopartida;
        private Label label25;
        private Label consecutivo;
        private TextBox descuento;
        private Label label6;
        private Label label4;
        private DataGridView gridpedido;
        private DataGridViewImageColumn Selecciona;
        private GroupBox groupBox2;
        private Label metodoprecio;
        private Label label42;
        private TextBox cantidad;
        private Label label1;
        private TextBox textBox1;
        private Label label45;
        private Label label44;
        private TextBox subtots;
        private TextBox subtot;
        private TextBox cambio;
        private TextBox gtot;
        private TextBox parcial;
        private Label label2;
        private ComboBox metodo;
        private Label label41;
        private Label label40;
        private Label label39;
        private TextBox tdesc3;
        private TextBox tdesc2;
        private TextBox tdesc;
        private Label label36;
        private ComboBox priceavailable;
        private Label label3;
        private Label label43;
        private TextBox iva;
        private Label lsub;
        private Label linea;
        private Label qid;
        private Label director;
        private Label cliente;
        private Label label32;
        private Label label22;
        private TextBox tarjeta;
        private Label label21;
        private TextBox codeorclave;
        private Label label20;
        private Label qmodo;
        private Label nocliente;
        private TextBox comentario;
        private ComboBox cboterminal;
        private Label label34;
        private TextBox lastfour;
        private Label label47;
        private Label label48;
        private ComboBox comboseries;
        private GroupBox groupBox4;
        private Label label50;
        private Label label49;
        private ComboBox moneda;
        private ComboBox formapago;
        private Button button2;
        internal DateTimePicker fechaentrega;
        private Label label51;
        private Label label52;
        private TextBox diascred;
        private Label label53;
        private TextBox ocompra;
        private DateTimePicker fechapedido;
        private Label label33;
        private ComboBox cbovendedor;
        private Label label29;
        private GroupBox groupBox8;
        private Button button4;
        private DateTimePicker date2;
        private DateTimePicker date1;
        private Button button5;
        private DataGridView gridpedidos;
        private Button button12;
        private Label label56;
        private DataGridView dataGridView1;
        private Button button10;
        private ComboBox comboBox1;
        private MenuStrip menuStrip3;
        private Label label58;
        private Label label57;
        private ToolStripMenuItem buscaWildCardToolStripMenuItem;
        private ToolStripMenuItem claveToolStripMenuItem1;
        private ToolStripMenuItem codigoToolStripMenuItem1;
        private Button button6;
        private Label label54;
        private TextBox montocredito;
        private GroupBox groupBox3;
        private TextBox fromemail;
        private Label tipo;
        internal DateTimePicker DtpFecha;
        private TextBox usosmtp;
        private Label label5;
        private Label tester;
        private Label UUID;
        private Label label8;
        private Label lempresa;
        private Label label7;
        private Label label19;
        private TextBox copiaemail;
        private Label modelo;
        private TextBox toemail;
        private Label marca;
        private Label label9;
        private Label label10;
        private Label label15;
        private Label label24;
        private Label label27;
        private Label label28;
        private Label estadouuid;
        private Label label30;
        private Label timbrado;
        private Label timbres;
        private Label label55;
        private Panel panel1;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem grabarToolStripMenuItem;
        private ToolStripMenuItem modificarServiciosToolStripMenuItem;
        private ToolStripMenuItem formaPagoYMonedaToolStripMenuItem;
        private ToolStripMenuItem agregarRenglonesToolStripMenuItem;
        private TextBox pago2;
        private Label label59;
        private TextBox lastfour2;
        private Label label11;
        private ComboBox metodo2;
        private Label label60;
        private GroupBox groupBox1;
        private Button button3;
        private Button button1;
        private TextBox acceso;
        private Label label18;
        private Label remarkexis;
        private ToolStripMenuItem recepcionAcuseToolStripMenuItem;
        private SerialPort PuertoSerie;
        private Button button7;
        private Button button8;
        private Label label61;
        private ToolStripMenuItem reportesToolStripMenuItem1;
        private ToolStripMenuItem facturaToolStripMenuItem1;
        private ToolStripMenuItem remisionToolStripMenuItem2;
        private ToolStripMenuItem cotizacionToolStripMenuItem1;
        private ToolStripMenuItem relacionVentaToolStripMenuItem1;
        private ToolStripMenuItem sucursalToolStripMenuItem1;
        private ToolStripMenuItem productoToolStripMenuItem1;
        private ToolStripMenuItem generalToolStripMenuItem;
        private ToolStripMenuItem localToolStripMenuItem;
        private ToolStripMenuItem ticketToolStripMenuItem;
        private Label myexist;
        private CheckBox changeprice;
        private Label label62;
        private Button button9;
        private TabPage tabPage3;
        private Label label63;
        private Label label65;
        private Label costoprom;
        private CheckBox sibold;
        private ComboBox introgrid;
        private Label label64;
        private ComboBox ctrlconta;
        private ComboBox descalm;
        private GroupBox groupBox9;
        private Panel panel2;
        private Label label66;
        private Label label67;
        private Button button11;
        private Label label68;
        private TextBox textBox2;
        private TextBox textBox3;
        private Label label69;
        private Panel panel3;
        private TextBox tempresa;
        private Label label71;
        private Label label70;
        private TextBox tsubt;
        private Label label72;
        private Label label73;
        private ComboBox changep;
        private Button button13;
        private TextBox tc;
        private Label label74;
        private ComboBox noalta;
        private Label label75;
        private Button button14;
        private Label quuid;
        private Label qseries;
        private Label qfaces;
        private Label label76;
        private ComboBox usocfdi;
        internal DateTimePicker dateTimePicker1;
        private Label label79;
        private TextBox textBox4;
        private Label label78;
        private Label label77;
        private ComboBox comboBox2;
        private Panel panel4;
        private Button button15;
        private Label impuesto;
        private Label factor;
        private TextBox pwdsmtp;
        private Label label16;
        private Label label80;
        private Label label81;
        private TextBox emailsmtp;
        private Label label83;
        private Label label82;
        private Label label85;
        internal DateTimePicker fdeposito;
        private Label label84;
        private TextBox tctaorigen;
        private ComboBox cbobcoorigen;
        private ComboBox ctadestino;
        private Label tipoart;
        private ToolStripMenuItem articulosToolStripMenuItem;
        private ToolStripMenuItem articulosToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem refrescarToolStripMenuItem;
        private ToolStripMenuItem corteDiaToolStripMenuItem1;
        private GroupBox groupBox10;
        private ToolStripMenuItem buscadorPreciosToolStripMenuItem;
        private TextBox qcode;
        private Label label86;
        private Label label88;
        private Label label87;
        private Button button16;
        private Label label89;
        private Button button17;
        private TextBox newprice;
        private Label label90;

        /// <summary>
        /// Backing table for gridpedido. The same instance is reused for the whole life of the
        /// form: makedataingrid adds its columns only once and refills its rows, and paraalta
        /// empties it.
        /// </summary>
        DataTable dtgrid = new DataTable();
        

        /// <summary>
        /// Guards makedataingrid so that the twelve columns are added only on the first call;
        /// adding a column name that already exists makes DataTable throw.
        /// </summary>
        bool usefisrt = false;
        bool activoprecio = false;
        bool preciocambiado = false;
        bool activopreciotemporal = false;
        /// <summary>
        /// Opaque white as a packed ARGB integer; 255,255,255,255 packs to 0xFFFFFFFF, which is -1
        /// as an int.
        /// </summary>
        int qrBackColor = Color.FromArgb(255, 255, 255, 255).ToArgb();
        /// <summary>
        /// Opaque black as a packed ARGB integer; alpha 255 with zero colour channels packs to
        /// 0xFF000000, which is -16777216 as an int.
        /// </summary>
        int qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();


        ArrayOfString listaCFDI = new ArrayOfString();
        SerialPort port = new SerialPort();

        private IContainer components = null;


        /// <summary>
        /// Runs the designer setup first, because every later step writes to controls that
        /// InitializeComponent creates.
        /// </summary>
        public Venta_Mostrador()
        {
            InitializeComponent();
            // Payment-detail groups start hidden; groupBox2 is also shown or hidden later by
            // checkBox5.
            groupBox1.Visible = false;
            groupBox2.Visible = false;
            groupBox4.Visible = false;
     
            milibreria.llenacombo2(metodo, "select clave,descripcion from formapago33", "formapago33", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(formapago, "select clave,descripcion from metodopago33", "metodopago33", "clave", "descripcion", 2, 2);
            milibreria.llenacombo(comboseries,"select noserie,descripcion FROM series where noserie<>5 order by noserie","series","noserie","descripcion",2);
            // The user name is passed through textosql so that a quote inside it is doubled before
            // it is put into the SQL literal; customers are limited to the current user.
            milibreria.llenacombo(cbocliente, "select nocli,nombre from clientes_admin where  usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "clientes_admin", "nocli", "nombre", 2);
            // Product codes are limited to the current user and warehouse and leave out rows
            // marked obsoleto 'Si'; the description combo below uses the same filter, sorted by
            // description.
            milibreria.llenacombo(cbocodigo, "select codigo from articul_almacen where usuario='" + textosql(milibreria.Usuario) + "' and almacen='" + textosql(milibreria.NickAlmacen) + "' and obsoleto<>'Si' order by codigo", "articul_almacen", "codigo", "codigo", 1);

            milibreria.llenacombo(Descripcion, "select idarticul,descripcion from articul_almacen where usuario='" + textosql(milibreria.Usuario) + "' and almacen='" + textosql(milibreria.NickAlmacen) + "' and obsoleto<>'Si' order by descripcion", "articul", "idarticul", "descripcion", 2);
            // Terminal accounts come only from banco rows of type 'P.V.' for this user.
            milibreria.llenacombo(cboterminal, "select cuenta,ctacontable from banco where usuario='" + textosql(milibreria.Usuario) + "' and tipo='P.V.'", "banco", "ctacontable", "cuenta", 2);
            milibreria.llenacombo2(moneda, "select codigo,descripcion from moneda33 order by descripcion", "moneda33", "codigo", "descripcion", 2, 2);
            milibreria.llenacombo2(usocfdi, "select clave,descripcion from usocfdi", "usocfdi", "clave", "descripcion", 2, 2);
            milibreria.llenacombo(cbobcoorigen, "SELECT clave,nombrecorto FROM catalogo_de_bancos", "catalogo_de_bancos", "clave", "nombrecorto", 2);
            // The label shows which price rule calculamatriz will apply: prices that already
            // include tax (net to gross) or prices that have tax added on top.
            if (milibreria.prec_net_bruto)
                metodoprecio.Text = "Definicion de Precios Netos a Brutos";
            else
                metodoprecio.Text = "Definicion de Precios Bruto a Neto";
            director.Text = milibreria.DirDatos;
            // readix fills the salesperson list before laalta resets the sale, and traeempresa
            // runs after it.
            readix();
            laalta();

            //ocacionalmente informacion de empresa se toma del director data por lo que lo tomo aqui

            groupBox3.Visible = false;
            label82.Visible = false;
            label83.Visible = false;
            label84.Visible = false;
            label85.Visible = false;
            cbobcoorigen.Visible = false;
            tctaorigen.Visible = false;
            fdeposito.Visible = false;
            ctadestino.Visible = false;
            // Must run before the ctrlconta check further down, since traeempresa sets
            // milibreria.accesoacontabilidad from the company row and that check reads it.
            traeempresa();

            if (milibreria.cambioprecio_gral.ToUpper() == "SI")
            {
                // This setting is overridden further down, where precio is disabled
                // unconditionally; after construction precio always ends disabled and only
                // changeprice follows the general price-change setting.
                precio.Enabled = true;
            }
            else
            {
                precio.Enabled = false;
            }


            metodo.Text = "";
            lastfour.Text = "";
            lastfour2.Text = "";
            cbocliente.Text = "A VENTA DE MOSTRADOR";
            // findcustomer is called right after the default walk-in customer text is set so that
            // the customer fields match it.
            findcustomer();
            // The screen starts in code-search mode: the description combo is locked and the code
            // combo is enabled and highlighted.
            Descripcion.Enabled = false;
            cbocodigo.Enabled = true;
            cbocodigo.BackColor = Color.PaleTurquoise;
            lblcodigo.Text = "Busqueda Codigo";

            // The combos on the settings tab only reflect the current global flags as "Si"/"No" or
            // "SI"/"NO" text.
            if (milibreria.fexis)
                descalm.Text = "Si";
            else
                descalm.Text = "No";

            if(milibreria.accesoacontabilidad.ToUpper()=="SI")
                ctrlconta.Text = "Si";
            else
                ctrlconta.Text = "No";


            // The grid-entry combo shows the opposite of milibreria.botonptovta: a true flag shows
            // "NO".
            if (milibreria.botonptovta)
                introgrid.Text = "NO";
            else
                introgrid.Text = "SI";

            if (milibreria.cambioprecio_gral.ToUpper() == "SI")
                changep.Text = "SI";
            else
                changep.Text = "NO";

            panel4.Visible = false;

            // Left disabled here and not enabled anywhere in this constructor.
            panel3.Enabled = false;
            moneda.Text = "Peso Mexicano";
            precio.Enabled = false;
            if (milibreria.cambioprecio_gral.ToUpper() == "SI")
                changeprice.Enabled = true;
            else
                changeprice.Enabled = false;
            groupBox10.Visible = false;
            
        }

        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted SQL string literal;
        /// null becomes an empty string, so a missing user yields '' in the query rather than an
        /// exception. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string textosql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }


        /// <summary>
        /// Reads the company row whose dirdata matches the current user and copies its settings
        /// into the shared milibreria fields, Module1.codigousuario and the labels on this form.
        /// When no row matches, nothing is changed, so the shared fields keep their earlier values
        /// and vemailfrom stays null.
        /// </summary>
        private void traeempresa()
        {

            DataTable dt = new DataTable();
            dt = milibreria.readdataset("SELECT * FROM empresa where dirdata='" + textosql(milibreria.Usuario) + "'", "empresa");
            if (dt.Rows.Count > 0)
            {

                // Only the first row is used when several companies share the same dirdata value.
                milibreria.DirDatos = dt.Rows[0]["dirdata"].ToString();
                rutinamodule1.Module1.codigousuario = dt.Rows[0]["dirdata"].ToString();
                milibreria.QCVO = dt.Rows[0]["ligafe"].ToString(); ;
                milibreria.EmpresaEnUso = dt.Rows[0]["razonsocial"].ToString();
                impresionlogo = dt.Rows[0]["imprimirlogo"].ToString();
                vemailfrom = dt.Rows[0]["email"].ToString();
                timbres.Text=dt.Rows[0]["timbres"].ToString();
                fromemail.Text = vemailfrom;
                lempresa.Text = milibreria.EmpresaEnUso;

                // The contabilidad access flag is set only by an exact "Si" match; any other
                // value, including a different letter case, turns it off.
                if (dt.Rows[0]["ctaisr"].ToString() == "Si")
                { milibreria.accesoacontabilidad = "Si"; }
                else
                { milibreria.accesoacontabilidad = "No"; }
                milibreria.fromemail = dt.Rows[0]["email"].ToString();
                milibreria.sistemaprueba = dt.Rows[0]["ctaivapp"].ToString();
                tester.Text = dt.Rows[0]["ctaivapp"].ToString();
                milibreria.ZonaMG = dt.Rows[0]["zonasmg"].ToString();
                milibreria.tablafactura = dt.Rows[0]["tablafactura"].ToString();
                // When compraivafavor is empty or parses to 0 according to retornanumero, the
                // field falls back to "25"; any other value is copied as it stands.
                if(milibreria.retornanumero(dt.Rows[0]["compraivafavor"].ToString())==0) usosmtp.Text = "25"; else usosmtp.Text = dt.Rows[0]["compraivafavor"].ToString();
            }

   
        }

        /// <summary>
        /// Reset used by the constructor: rebuilds the grid, clears the fields through procalta,
        /// then reapplies the default customer and the Alta mode label. Unlike paraalta it leaves
        /// the grid rows and the Module1 lists in place.
        /// </summary>
        private void laalta()
        {
            makedataingrid();
            procalta();
            cbocliente.Text = "A VENTA DE MOSTRADOR";
            findcustomer();
            checkBox5.Text = "Cambio Texto";
            modo.Text = "Alta";
        }
        //readinterior
        private void readix()
        {
            #region descuentos y ts

            string query = "SELECT nick FROM accesos where dirdata='" + textosql(milibreria.Usuario) + "' and departamento='Ventas'";
            DataTable dt = new DataTable();
            dt = milibreria.readdataset2(query, "consolida", 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cbovendedor.Items.Add(dt.Rows[i]["nick"].ToString());
            }
            cbovendedor.Refresh();
            dt.Dispose();
            // Setting Text after the list is filled selects the current user when that nick is in
            // the list; otherwise the combo just shows the typed text.
            cbovendedor.Text = milibreria.NickUser;
            #endregion
        }

        /// <summary>
        /// A checked box hides the payment-detail group and an unchecked box shows it; the
        /// constructor starts with the group hidden.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Checked == true)
                groupBox2.Visible = false;
            else
                groupBox2.Visible = true;

        }

        /// <summary>
        /// Adds up every grid row with a non-empty description into subtotal, tax and total
        /// payable, then writes them rounded to 2 decimals. The iva cell is a fractional rate that
        /// is multiplied directly, so 0.16 means 16 percent. When tipoentrada is "modifica" the
        /// grand total box is left as it was and only the subtotal and tax boxes change.
        /// </summary>
        private void calculamatriz(string tipoentrada)
        {


            int n;
            double tcant = 0, tprec = 0, tiva = 0;
            double subtotal = 0, ivat = 0;
            double temporalsubtotal = 0;
            // Stays 0 in this method, so each row's tsub is just quantity times price.
            double totaldescuento = 0;
            double totalapagar = 0;

            #region descuentoyts

            n = gridpedido.Rows.Count;

            for (int x = 0; x < n; x++)
            {
                // The blank placeholder rows from makedataingrid have an empty description and are
                // skipped here.
                if (gridpedido.Rows[x].Cells["descripcion"].FormattedValue.ToString() != "")
                {

                    // Cell values are read through FormattedValue and converted by retornanumero,
                    // so the displayed text is what gets summed.
                    tcant = milibreria.retornanumero(gridpedido.Rows[x].Cells["cantidad"].FormattedValue.ToString());
                    tprec = milibreria.retornanumero(gridpedido.Rows[x].Cells["precio"].FormattedValue.ToString());
                    tiva = milibreria.retornanumero(gridpedido.Rows[x].Cells["iva"].FormattedValue.ToString());

                    double tsub = (tcant * tprec) - totaldescuento;
                    temporalsubtotal = tsub;
                    // Net to gross: the price already includes tax. Example: quantity 2, price
                    // 116, iva 0.16 gives tsub 232, base 232/1.16 = 200, tax 32 and 232 to pay.
                    if (milibreria.prec_net_bruto == true)                          // from net to bruto
                    {
                        temporalsubtotal = tsub / (1 + tiva);
                        ivat = ivat + (temporalsubtotal * tiva);
                    }
                    else
                    {
                        // Gross to net: tax is added on top. With the same row, base 232, tax
                        // 37.12 and 232 + 37.12 = 269.12 to pay, since the tax is added to
                        // totalapagar here and the line amount below.
                        temporalsubtotal = tsub;
                        ivat = ivat + (temporalsubtotal * tiva);
                        totalapagar += temporalsubtotal * tiva;

                    }
                    // Runs for both rules; in net-to-gross mode it is the only addition, because
                    // the tax is already inside tsub.
                    totalapagar += tsub;
                    subtotal += temporalsubtotal;
                }
                
            }

            #endregion

            // Rounding happens once on the totals, not per row, so small per-row fractions are
            // carried into the sum.
            parcial.Text = Math.Round(subtotal, 2).ToString();
            liva.Text = Math.Round(ivat, 2).ToString();

            if (tipoentrada != "modifica")
                gtot.Text = Math.Round(totalapagar, 2).ToString();

        }


        /// <summary>
        /// Prepares the order grid's DataTable. The twelve columns and the grid binding are created
        /// on the first call only. Every call then empties the table and adds 61 blank rows
        /// numbered 1 to 61, because the loop runs from 0 to 60 inclusive.
        /// </summary>
        private void makedataingrid()
        {
            dtgrid.Clear();

            // Binding is done once together with the columns; later calls reuse the bound table,
            // so the grid updates through the same dtgrid instance.
            if (usefisrt == false)
            {
                dtgrid.Columns.Add(new DataColumn("Id", typeof(System.Int32)));                 //0
                dtgrid.Columns.Add(new DataColumn("Descripcion", typeof(System.String)));       //1
                dtgrid.Columns.Add(new DataColumn("Precio", typeof(System.Double)));            //2
                dtgrid.Columns.Add(new DataColumn("Cantidad", typeof(System.Double)));          //3
                dtgrid.Columns.Add(new DataColumn("Codigo", typeof(System.String)));            //4
                dtgrid.Columns.Add(new DataColumn("Iva", typeof(System.Double)));               //5
                dtgrid.Columns.Add(new DataColumn("SubTotal", typeof(System.Double)));          //6
                dtgrid.Columns.Add(new DataColumn("Marca", typeof(System.String)));             //7
                dtgrid.Columns.Add(new DataColumn("IdArticul", typeof(System.Int32)));          //8
                dtgrid.Columns.Add(new DataColumn("Unidad", typeof(System.String)));            //9
                dtgrid.Columns.Add(new DataColumn("tipofactor", typeof(System.String)));        //10
                dtgrid.Columns.Add(new DataColumn("impuesto", typeof(System.String)));          //11
                
                gridpedido.DataSource = dtgrid;
                usefisrt = true;
            }
            // The first Clear only removes rows; this one runs after the columns are sure to exist
            // and drops any rows before the placeholders are added.
            dtgrid.Clear();
            int contador;
            for (int a = 0; a <= 60; a++)
            {
                contador = a + 1;
                // Ten values fill Id through Unidad; the string Id is converted to the Int32
                // column, and tipofactor and impuesto get no value. The empty description marks
                // these rows as blanks for calculamatriz.
                dtgrid.Rows.Add(contador.ToString(), "", 0, 0, "", 0, 0, "", 0, "");
            }

            gridpedido.Refresh();
        }


        /// <summary>
        /// Resets the sale fields to zero or empty for a new entry. While it works it shows the
        /// loader image and disables the main menu, and it restores the menu and the idle image on
        /// both exit paths. When no product description is selected it returns early, before the
        /// series, quantity and discount defaults are applied.
        /// </summary>
        private void procalta()
        {
            ocupado.Image = (Image)Properties.Resources.loader_white;
            ocupado.Refresh();
            menuStrip1.Enabled = false;
            extension.Visible = false;
            cbocliente.Visible = true;
            extension.Visible = true;
            modo.Text = "Alta";
            nuevaFacturaToolStripMenuItem.Enabled = false;
            extension.Visible = false;
            timbrarToolStripMenuItem.Enabled = false;
            cbocliente.Enabled = true;
            nuevaFacturaToolStripMenuItem.Enabled = false;
            cliente.Text = "";
            marca.Text = "";
            modelo.Text = "";
            UUID.Text = "";
            parcial.Text = "0";
            // The discount starts from the shared point-of-sale default rather than zero.
            descuento.Text = milibreria.descuentoptoventa.ToString();
            liva.Text = "0";
            gtot.Text = "0";
            efectivo.Text = "0";
            tarjeta.Text = "0";
            cambio.Text = "0";
            lastfour.Text = "";
            cantidad.Text = "0";
            cantidad.Enabled = true;

            // The customer text is cleared here; the callers then set it back to the walk-in
            // customer and call findcustomer.
            cbocliente.Text = "";
            cliente.Text = cbocliente.Text;
            extension.Text = Descripcion.Text;
            direc.Text = "";
            col.Text = "";
            rfc.Text = "";
            ciu.Text = "";
            edo.Text = "";
            cbocliente.Focus();
            UUID.Text = "";

            priceavailable.Items.Clear();
            priceavailable.Text = "0";
            precio.Text = "0";
            subtots.Text = "0";
            subtot.Text = "0";
            cbocodigo.Text = "";
            factura.Text = "0";
            // Every new sale starts with cash payment, with the terminal selector and the second
            // payment hidden and cleared.
            metodo.Text = "Efectivo";
            cboterminal.Visible = false;
            cboterminal.Text = "";
            pago2.Text = "0";
            metodo2.Text = "";
            label11.Visible = false;
            lastfour2.Visible = false;
            lastfour2.Text = "";

            // Reading SelectedValue without this check would throw when the customer combo has
            // nothing selected.
            if (cbocliente.SelectedValue == null)
                nocliente.Text = "";
            else
                nocliente.Text = cbocliente.SelectedValue.ToString();

            // With no selected description there is no product code to show, so only the menu and
            // the idle image are restored.
            if (Descripcion.SelectedValue == null)
            {
                menuStrip1.Enabled = true;
                ocupado.Image = (Image)Properties.Resources.HAPPY;
                ocupado.Refresh();
                return;
            }
            else
            {
                codigo.Text = Descripcion.SelectedValue.ToString();
                comboseries.Text = "Factura";
                menuStrip1.Enabled = true;
                Descripcion.Enabled = true;
                // A selected product defaults to quantity 1 with zero price and zero discounts,
                // and the series is set to Factura.
                cantidad.Text = "1";
                precio.Text = "0";
                netoabruto.Text = "0";
                tdesc.Text = "0";
                tdesc2.Text = "0";
                tdesc3.Text = "0";
                ocupado.Image = (Image)Properties.Resources.HAPPY;
                ocupado.Refresh();
                netoabruto.Visible = true;
            }
        }

        /// <summary>
        /// Fuller reset used when a new sale is started: does the same steps as laalta, hides the
        /// payment groups, returns to code-search mode, and then clears the shared Module1
        /// line-item lists and every row of dtgrid. After this the grid has its columns but no
        /// rows, including none of the 61 placeholders that makedataingrid just added.
        /// </summary>
        private void paraalta()
        {
            makedataingrid();
            procalta();
            cbocliente.Text = "A VENTA DE MOSTRADOR";
            findcustomer();
            checkBox5.Text = "Cambio Texto";
            modo.Text = "Alta";

            groupBox3.Visible = false;
            metodo2.Text = "";
            // Clearing ValueMember detaches the second payment method combo from any value column
            // before its text is blanked again.
            metodo2.ValueMember = "";
            metodo2.Refresh();
            lastfour.Text = "";
            lastfour2.Text = "";
            metodo2.Text = "";
            Descripcion.Enabled = false;
            cbocodigo.Enabled = true;
            lblcodigo.Text = "Busqueda Codigo";
            groupBox5.Enabled = true;

            // The shared Module1 lists are emptied here so that lines from the previous sale are
            // not carried into the next one.
            rutinamodule1.Module1.Descripcion.Clear();
            rutinamodule1.Module1.ClaveXM.Clear();
            rutinamodule1.Module1.Cantidad.Clear();
            rutinamodule1.Module1.ValorUnitario.Clear();
            rutinamodule1.Module1.Importe.Clear();
            dtgrid.Clear();
            dtgrid.Rows.Clear();

        }

        /// <summary>
        /// The menu handler repeats the reset steps and then calls paraalta, which runs them again
        /// and empties the grid rows and Module1 lists, so the end state is that of paraalta.
        /// </summary>
        private void nuevaFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the menu item enabled, but procalta, called next, disables it again.
            nuevaFacturaToolStripMenuItem.Enabled = true;
            makedataingrid();
            procalta();
            cbocliente.Text = "A VENTA DE MOSTRADOR";
            findcustomer();
             checkBox5.Text = "Cambio Texto";
            modo.Text = "Alta";
            Descripcion.Enabled = false;
            cbocodigo.Enabled = true;
            lblcodigo.Text = "Busqueda Codigo";
            paraalta();
        }
    }
}
