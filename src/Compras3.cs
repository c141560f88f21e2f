/*
 * Builds the Compras3 form: on construction it loads its combo boxes and lookup tables from the
 * database, then may pre-fill itself from static fields, depending on the mode in
 * milibreria.modada_cxp. The constructor runs in a fixed order: designer setup, deleting the
 * fileptos file, makedataingrid, combo filling, the LP or LM pre-fill, an account completeness
 * check, copying concept keys into dt_claves, then continuacarga, creacombocuentas and pushcombo.
 * Many public static fields act as state shared by every instance, which any caller can set before
 * opening the form; the LM branch copies several of them into controls and blanks them. Queries
 * filtered by user pass milibreria.Usuario through textosql. A separate static helper downloads
 * one file over FTP into a local folder.
 */
namespace test2
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Net;
    using System.Text;
    using System.Xml;
    using Ionic.Zip;
    using System.Net.Mail;
    using Chilkat;
    using System.Net.Security;

    public partial class Compras3 : System.Windows.Forms.Form
    {
        /// <summary>
        /// These five start as empty strings rather than null, so they can be concatenated or
        /// compared before anything assigns them.
        /// </summary>
        private string nuevafactura = "", vctaprov = "", vdesprov = "", vtipoprov = "", Gnoprov = "";
        private string NoCertificado, AnoAprobacion, SelloDigital, FechaCertificacion;
        /// <summary>
        /// Static, so a value set here by any caller persists across every Compras3 instance; in LM
        /// mode the constructor copies FormaPago into comboBox2 and numServicio into noos.
        /// </summary>
        public static string FormaPago, metodopago, numServicio;
        private System.Xml.XmlDocument XmlRespuesta = new System.Xml.XmlDocument();
        private string FolioFiscal, SerieFiscal, CodigoDeRespuesta,NoCertificadoSAT,SelloDigitalSAT,VersionTimbre,TipoComprobante,EstadoCfdiSAT,EsCancelableCfdiSAT;
        private string FolioFiscalRelacionado, SerieFiscalRelacionado, IDDocuemento, MonedaDR, MetodoDePagoDR, NumParcialidad, ImpSaldoAnt, ImpPagado, ImpSaldoInsoluto;
        /// <summary>
        /// In LM mode the constructor reads several of these as inputs: ReceptorNombre goes to
        /// bcodestino, EmisorDomicilioCalle to ult4, EmisorDomicilioColonia to moneda,
        /// EmisorDomicilioMunicipio to cbobcoorigen and EmisorDomicilioEstado to tc. Each is then
        /// blanked.
        /// </summary>
        public static string EmisorNombre, ReceptorNombre, EmisorDomicilioCalle, EmisorDomicilioColonia, EmisorDomicilioMunicipio, EmisorDomicilioEstado, EmisorDomicilioCp, 
        numeroprov, EmisorRfc,EmisorUUID;
        /// <summary>
        /// Likewise in LM mode cuentaIEPS fills beneficiario, descIEPS fills nametv and
        /// cuentacompra fills rfctv, and each is cleared afterwards.
        /// </summary>
        public static string cuentaIEPS, descIEPS, cuentacompra, cuentacompra_orig, desccompra, desccompra_orig;
        public static long NumeroFactura;
        private static string condicionespago;
        public static double SubtotalFactura, sumaARRAY;
        public static double IvaFactura, IsrReten, IvaReten, DescuentoFactura;
        /// <summary>
        /// Static initializers run once per process, not once per form, so these zeros hold only
        /// until some code assigns them; constructing a new Compras3 does not reset them.
        /// </summary>
        public static double RetencionIva=0,RetencionIEPS=0;
        public static string TasaRetencionIva;
        private static string TasaTrasladoIva;
        public static double RetencionIsr, TasaRetencionIsr;
        public static double TotalFactura,PorcentajeIva;

        //parametros para usar con addenda
        private static long facADA;
        private static string rfcADA;
        private static string modoADA;
        private static string nombreADA;
        public string varcxp;
        public static string NoIdentificacion;

        private static int lfx, lfy, lbx, lby, lmx, lmy, ltx, lty;
        private static string cadenanum;
        private static string noidADA, tipoADA;
        /// <summary>
        /// Instance writer; DisplayFileFromServer is static and declares its own local writer of
        /// the same name, so it never touches this field.
        /// </summary>
        private StreamWriter sw;

        private System.Windows.Forms.PictureBox ocupado;
        private static string StUnidad;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem altaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem videoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem video2ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem insertarRenglonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarAyudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label seleccionados;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label filepdf;
        private System.Windows.Forms.DataGridView partidas;
        private System.Windows.Forms.RichTextBox Errores;
        private System.Windows.Forms.CheckBox chkaddctas;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.TextBox dif;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox thaber;
        private System.Windows.Forms.TextBox tdebe;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.GroupBox ventanaparidad;
        private System.Windows.Forms.Label ltc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ltc2;
        private System.Windows.Forms.ComboBox lmoneda;
        private System.Windows.Forms.Label lprov;
        private System.Windows.Forms.Label luuid;
        private System.Windows.Forms.Label lfac;
        private System.Windows.Forms.Label loper;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lsumiva;
        private System.Windows.Forms.ToolStripMenuItem copiarRenglonToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox bcodestino;
        private System.Windows.Forms.TextBox ult4;
        private System.Windows.Forms.ComboBox moneda;
        private System.Windows.Forms.TextBox textBox37;
        private System.Windows.Forms.TextBox tc;
        private System.Windows.Forms.TextBox textBox36;
        private System.Windows.Forms.TextBox textBox31;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.TextBox textBox29;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.ComboBox cbobcoorigen;
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox tipo;
        private System.Windows.Forms.DateTimePicker fpoliza;
        private System.Windows.Forms.TextBox comentario;
        private System.Windows.Forms.TextBox referencia;
        private System.Windows.Forms.Label newpoliza;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewButtonColumn XML;
        private System.Windows.Forms.DataGridViewComboBoxColumn Cuenta;
        private System.Windows.Forms.DataGridViewComboBoxColumn Descripcion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label newbase;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.MenuStrip menuStrip3;
        private System.Windows.Forms.ToolStripMenuItem nuevaServiciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grabarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linealToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelaPagoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reporteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label qtc;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label montos;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label pagoselect;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label lhaber;
        private System.Windows.Forms.Label ldebe;
        private System.Windows.Forms.TextBox textBox42;
        private System.Windows.Forms.TextBox cuantobanco;
        private System.Windows.Forms.TextBox textBox41;
        private System.Windows.Forms.TextBox newbalance;
        private System.Windows.Forms.TextBox textBox40;
        private System.Windows.Forms.TextBox mtobanco;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label tcoriginal;
        private System.Windows.Forms.TextBox pgousd;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label perogan;
        private System.Windows.Forms.Label diftc;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox eltc;
        private System.Windows.Forms.TextBox textBox38;
        private System.Windows.Forms.Label serie;
        private System.Windows.Forms.TextBox textBox35;
        private System.Windows.Forms.Label noprov;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView Gridanticipos;
        private System.Windows.Forms.Label qdesc;
        private System.Windows.Forms.Label qcuenta;
        private System.Windows.Forms.Label uuid;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView gridpagos;
        private System.Windows.Forms.CheckBox porpagar;
        private System.Windows.Forms.Label pagoecho;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DataGridView gridfacturas;
        private System.Windows.Forms.DataGridViewImageColumn Seleccionar;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox cboprov;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label ivapago;
        private System.Windows.Forms.Label ivatot;
        private System.Windows.Forms.Label lpago;
        private System.Windows.Forms.Label lpagar;
        private System.Windows.Forms.DataGridView gridtodas;
        private System.Windows.Forms.DataGridViewImageColumn Borrar;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox tcpago;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Label qnc;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label ctafin;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label godesc;
        private System.Windows.Forms.Label gocta;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox ctadest;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cbomoneda;
        private System.Windows.Forms.ComboBox bcodest;
        private System.Windows.Forms.TextBox ieps;
        private System.Windows.Forms.TextBox textBox32;
        private System.Windows.Forms.TextBox cedul;
        private System.Windows.Forms.TextBox textBox30;
        private System.Windows.Forms.TextBox isrret;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox ivaret;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.TextBox xpagar;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.TextBox ivaparcial;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox iva;
        private System.Windows.Forms.TextBox parcial;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.TextBox Nocheque;
        private System.Windows.Forms.Label son4;
        private System.Windows.Forms.ComboBox bcoorig2;
        private System.Windows.Forms.DateTimePicker fechapago;
        private System.Windows.Forms.ComboBox cbometodo;
        private System.Windows.Forms.ComboBox cbobanco;
        private System.Windows.Forms.TextBox monto;
        private System.Windows.Forms.Label facxpagar;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox rfctv;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox nametv;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox beneficiario;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ToolStripMenuItem cancelarLecturaToolStripMenuItem;
        private System.Windows.Forms.Label elrfc;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.DataGridView taxs;
        private System.Windows.Forms.ToolStripMenuItem lecturaComplementoToolStripMenuItem;
        private System.Windows.Forms.Label lwhois;
        private System.Windows.Forms.Label lpoliza;
        private System.Windows.Forms.Label ladescontar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aceptarPagoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crearChequeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lecturaNotaCreditoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aplicacionAnticipoToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ToolStripMenuItem complementosToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ToolStripMenuItem lecturaCEPToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.TextBox horaspei;
        private System.Windows.Forms.TextBox clavespei;
        private System.Windows.Forms.TextBox claverastreo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label qpoliza;
        private System.Windows.Forms.Label uuid2;
        private System.Windows.Forms.Label elfecha;
        private System.Windows.Forms.Label elserie;
        private System.Windows.Forms.Label elfactura;
        private System.Windows.Forms.Label eltotal;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label rfc2;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label elnombre;
        private System.Windows.Forms.Label elnoprov;
        private System.Windows.Forms.DataGridView gridcomplemento;
        private System.Windows.Forms.TextBox nocertispei;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox cadenacda;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox fechaop;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox mtopago;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox cuentasrecep;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox bancosrecep;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox bcosemisor;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox ctasemisor;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox picmonto;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.MenuStrip menuStrip4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem abrirPolizaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aceptarDatosToolStripMenuItem;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label nameprov;
        private System.Windows.Forms.ToolStripMenuItem porMovExistenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajustarCantidadToolStripMenuItem;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ToolStripMenuItem agregarArticulosToolStripMenuItem;
        private System.Windows.Forms.TextBox noos;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ToolStripMenuItem transferirToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lecturaWebToolStripMenuItem;
        /// <summary>
        /// Per-instance totals that start at zero for every new form, unlike the static totals
        /// above, which keep their values between forms.
        /// </summary>
        private double TotalFacturaMoneda = 0, ivafactura32 = 0, ivafactura16 = 0;
        private double ivafactura32Moneda = 0;
        /// <summary>
        /// The constructor deletes this file at the start of every construction, so each form
        /// begins without a file left by an earlier run.
        /// </summary>
        private string fileptos = "c:\\galbelix\\poliza_trans.txt";
        private System.ComponentModel.IContainer components = null;

        public Compras3()
        {
            // Must run first: every control used below is created here, and touching one earlier
            // would throw a NullReferenceException.
            this.InitializeComponent();
            if (File.Exists(fileptos))
            {
                File.Delete(fileptos);
            }


            makedataingrid();

            // Reads whatever text comboBox1 holds straight after designer setup and
            // makedataingrid, before it is cleared further down; chkaddctas is shown only for
            // Provision.
            if (comboBox1.Text == "Provision")
                chkaddctas.Visible = true;
            else
                chkaddctas.Visible = false;

            // groupBox2 is hidden here and again in the LM branch and in continuacarga, so it ends
            // up hidden whichever mode runs.
            ventanaparidad.Visible= false;
            groupBox2.Visible = false;
            // The milibreria fill helpers take a query, a table name, two column names and numeric
            // options. comboBox2 and cbometodo both list metodopago_cxp; bcodestino and bcodest
            // both list catalogo_de_bancos.
            milibreria.llenacombo2(comboBox2, "select id,descripcion from metodopago_cxp", "metodopago_cxp", "id", "descripcion", 2, 2);
            milibreria.llenacombo(bcodestino, "SELECT clave,nombrecorto FROM catalogo_de_bancos", "catalogo_de_bancos", "clave", "nombrecorto", 2);
            milibreria.llenacombo2(bcodest, "SELECT clave,nombrecorto FROM catalogo_de_bancos", "catalogo_de_bancos", "clave", "nombrecorto", 2, 2);
            // Of these fill queries, only this bank query is limited to the current user;
            // ctacontable is selected, but cuenta is passed for both column arguments.
            milibreria.llenacombo(cbobcoorigen, "select ctacontable,cuenta from banco where usuario='" + textosql(milibreria.Usuario) + "'", "banco", "cuenta", "cuenta", 1);
            milibreria.llenacombo2(cbometodo, "select id,descripcion from metodopago_cxp", "metodopago_cxp", "id", "descripcion", 2, 2);
            creabcoprov("bancos_proveedores");
            // Cleared after the fills, so the LP or LM branch below decides the final value; when
            // neither mode applies it stays empty.
            comboBox1.Text = "";
            // The constructor runs on the UI thread, so Refresh is needed to paint the busy image
            // now; otherwise it would not appear until the whole load had finished.
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            // LP mode sets Provision, takes referencia from milibreria.remarkAda_cxp, sets fpoliza
            // to today's short date, checks checkBox1, unchecks checkBox2, and only then calls
            // calladaLP("ADA") with those controls already filled.
            if (milibreria.modada_cxp == "LP")
            {
                comboBox1.Text = "Provision";
                referencia.Text = milibreria.remarkAda_cxp;
                fpoliza.Text = DateTime.Now.ToShortDateString();
                checkBox1.Checked = true;
                checkBox2.Checked = false;
                calladaLP("ADA");
            }
            // LM mode copies the remark into textBox1 and referencia and then clears it in
            // milibreria, so a later form does not pick it up again. Each static hand-off field
            // below is copied into its control and blanked the same way; EmisorNombre is blanked
            // without being read.
            if (milibreria.modada_cxp == "LM")
            {
                comboBox1.Text = "Flujo";
                referencia.Text = milibreria.remarkAda_cxp;
                fpoliza.Text = DateTime.Now.ToShortDateString();
                textBox1.Text = milibreria.remarkAda_cxp;
                referencia.Text = textBox1.Text;
                milibreria.remarkAda_cxp = "";
                comboBox2.Text = FormaPago;
                noos.Text = numServicio;
                EmisorNombre = "";
                bcodestino.Text = ReceptorNombre;
                bcodestino.Refresh();
                ReceptorNombre = "";
                ult4.Text = EmisorDomicilioCalle;
                EmisorDomicilioCalle = "";
                moneda.Text = EmisorDomicilioColonia;
                EmisorDomicilioColonia = "";
                cbobcoorigen.Text = EmisorDomicilioMunicipio;
                EmisorDomicilioMunicipio = "";
                tc.Text = EmisorDomicilioEstado;
                EmisorDomicilioEstado = "";
                beneficiario.Text = cuentaIEPS;
                cuentaIEPS = "";
                nametv.Text = descIEPS;
                descIEPS = "";
                rfctv.Text = cuentacompra;
                cuentacompra = "";
                groupBox2.Visible = false;
                // tipo gets its literal text, and comboBox1 is set to Flujo a second time just
                // before calladaLM, so both hold these values when that call runs.
                tipo.Text = "E greso";
                comboBox1.Text = "Flujo";
                calladaLM("ADA");
            }
            // Switches back to the idle image once the mode work is done; continuacarga later
            // repeats the same busy and idle swap for its own loading.
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            // These four containers start hidden on every construction, whatever mode ran.
            groupBox10.Visible = false;
            panel1.Visible = false;
            panel3.Visible = false;
            groupBox11.Visible = false;
            // Checked only when the user has accounting access. If
            // milibreria.allaccount_ventas("COMPRAS") returns false, a warning is shown and
            // tabControl1 and groupBox1 are hidden, but loading still continues below.
            if (milibreria.accesoacontabilidad == "Si")
            {
                if (!milibreria.allaccount_ventas("COMPRAS"))
                {
                    MessageBox.Show("Cuidado las cuentas contables para polizas de Compras no estan completas, favor de corregir");
                    tabControl1.Visible = false;
                    groupBox1.Visible = false;
                }
            }
            DataTable dt_aux = new DataTable();
            // Joins nom_conceptos to catalogo on the account number and keeps only COMPRAS
            // concepts of the current user; a concept whose account is absent from catalogo is
            // dropped by the join.
            dt_aux = milibreria.readdataset("select nom_conceptos.clave,nom_conceptos.concepto,catalogo.cuenta,catalogo.descripcion,catalogo.tipo,nom_conceptos.modo,nom_conceptos.impuesto,nom_conceptos.tasa,nom_conceptos.regimenfiscal from nom_conceptos,catalogo  where nom_conceptos.cuenta=catalogo.cuenta and nom_conceptos.tipo='COMPRAS' and nom_conceptos.usuario='" + textosql(milibreria.Usuario) + "'", "");
            // Copies each row into dt_claves as nine strings in a fixed order: clave, concepto,
            // cuenta, descripcion, tipo, modo, impuesto, tasa, regimenfiscal. Rows.Add fills by
            // position, so this order must match the columns of dt_claves. ToString turns a DBNull
            // value into an empty string.
            for (int i = 0; i < dt_aux.Rows.Count; i++)
            {
                dt_claves.Rows.Add(new object[]{ dt_aux.Rows[i]["clave"].ToString(),
                                                 dt_aux.Rows[i]["concepto"].ToString(),
                                                 dt_aux.Rows[i]["cuenta"].ToString(),
                                                 dt_aux.Rows[i]["descripcion"].ToString(),
                                                 dt_aux.Rows[i]["tipo"].ToString(),
                                                 dt_aux.Rows[i]["modo"].ToString(),
                                                 dt_aux.Rows[i]["impuesto"].ToString(),
                                                 dt_aux.Rows[i]["tasa"].ToString(),
                                                 dt_aux.Rows[i]["regimenfiscal"].ToString()
                });
            }

            // Order matters: continuacarga binds the provider and bank combos first,
            // creacombocuentas then loads dt_catalogo, and pushcombo runs last, after that table
            // exists.
            continuacarga();

            creacombocuentas();
            pushcombo();
        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal; for
        /// example it's becomes it''s. A null input is returned as null, which concatenates into
        /// the query as an empty string.
        /// </summary>
        private static string textosql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Loads only the current user's accounts marked capturable='S', ordered by description,
        /// into dt_catalogo, replacing whatever table it held before.
        /// </summary>
        private void creacombocuentas()
        {
            dt_catalogo = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + textosql(milibreria.Usuario) + "' and capturable='S' order by descripcion", "catalogo");
        }



        /// <summary>
        /// Rebinds the provider and bank combos, removes the user's rows from
        /// compras_autorizadas_prn and places groupBox2, showing the busy image while it works.
        /// </summary>
        private void continuacarga()
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            groupBox9.Visible = false;
            DataTable dt_prov = new DataTable();


            // The table name is read from milibreria.tablaproveedores at run time, and
            // len(nombre)>0 leaves out providers with an empty name.
            dt_prov = milibreria.readdataset2("SELECT RFC,nombre FROM " + milibreria.tablaproveedores + " where usuario='" + textosql(milibreria.Usuario) + "' and len(nombre)>0 order by nombre", milibreria.tablaproveedores, 1);
            // With no providers the combo keeps its earlier binding; elrfc is filled further down
            // only if an item is selected.
            if (dt_prov.Rows.Count > 0)
            {
                cboprov.DataSource = dt_prov.DefaultView;
                cboprov.ValueMember = "rfc";
                cboprov.DisplayMember = "nombre";
            }
            dt_prov.Dispose();

            DataTable dt_bancos = milibreria.readdataset("SELECT banco,cuenta FROM banco where usuario='" + textosql(milibreria.Usuario) + "'", "banco");
            // The bank combo displays cuenta and returns banco as its value; when the user has no
            // bank rows, a message is shown and the combo is left as it was.
            if (dt_bancos.Rows.Count > 0)
            {
                cbobanco.DataSource = dt_bancos.DefaultView;
                cbobanco.ValueMember = "banco";
                cbobanco.DisplayMember = "cuenta";

            }
            else
            {
                MessageBox.Show("No hay cuentas asignadas a el banco seleccionado");
            }

            // Runs on every load, so no row stored for this user in compras_autorizadas_prn by an
            // earlier form remains.
            milibreria.eliminaregistro("delete compras_autorizadas_prn where usuario='" + textosql(milibreria.Usuario) + "'");
            groupBox2.Visible = false;
            // groupBox2 gets its position and size here but stays hidden until something sets
            // Visible.
            groupBox2.Location = new Point(291, 42);
            groupBox2.Size = new System.Drawing.Size(1190, 298);
            ocupado.Image = (System.Drawing.Image)test2.Properties.Resources.HAPPY;
            ocupado.Refresh();


            // SelectedValue is null when the combo is empty or unbound, so elrfc is set only when
            // a provider is selected; otherwise it keeps its previous text.
            if (cboprov.SelectedValue != null)
                elrfc.Text = cboprov.SelectedValue.ToString();
            diftc.Visible = false;
            perogan.Visible = false;
        }

        /// <summary>
        /// Downloads server + rutadestino + nombredestino over FTP with the given credentials and
        /// saves it as origen\nombredestino, creating origen if needed and overwriting any existing
        /// file. The three parts are joined with no separator, so "S/", "dir/" and "a.xml" give
        /// "S/dir/a.xml". It returns false with a message only when the request fails; errors while
        /// saving reach the caller.
        /// </summary>
        public static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + rutadestino + nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = WebRequestMethods.Ftp.DownloadFile;

            // Declared outside the first try so the finally of the second try can close it.
            Stream responseStream = null;

            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
            }
            catch (Exception)
            {
                // Any failure of the request, such as connection, login or a missing remote file,
                // gets this same message, and the caller only receives false.
                MessageBox.Show("Cuidado el proceso de respaldo no funciona..");

                return false;                
            }

            StreamReader reader = null;
            StreamWriter sw = null;
            string path=origen;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            try
            {
                // The whole response is read into memory as text using Encoding.Default and
                // written back with the same encoding, so memory use grows with the file size.
                reader = new StreamReader(responseStream, Encoding.Default);

                path = path + "\\" + nombredestino;
                sw = new StreamWriter(path, false, Encoding.Default);

                sw.Write(reader.ReadToEnd());
                return true;
            }

            finally
            {
                // Runs whether writing succeeds or throws, so true reaches the caller only after
                // the network stream, the reader and the writer are closed.
                responseStream.Close();
                reader.Close();
                sw.Close();
            }
        }
    }
}
