// Diseñador de empresa: el primer commit trae sólo los métodos (empresa.cs); aquí van el constructor, los campos y los controles.
using System.Data;
using System.Windows.Forms;

namespace test2
{
    partial class empresa
    {
        private System.ComponentModel.IContainer components = null;
        DataTable dtregimen = new DataTable();
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem grabarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cuentasCOntablesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelarFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verDireccionToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridusuarios;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox rfc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox qpwd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox directorio;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox grupo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tipopoliza;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox addressserver;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tablafac;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox version;
        private System.Windows.Forms.Button buttonversion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox regimen;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.DataGridView gridregimen;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox24;
        private System.Windows.Forms.CheckBox checkBox26;
        private System.Windows.Forms.CheckBox checkBox32;
        private System.Windows.Forms.CheckBox checkBox33;
        private System.Windows.Forms.CheckBox checkBox34;
        private System.Windows.Forms.CheckBox checkBox36;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridView gridlosuser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox nicklocal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox pwdlocal;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox nombre;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label modouser;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox serie;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox sucursal;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox deptos;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox emailuser;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboedo2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cboctabanco;
        private System.Windows.Forms.Label qctaes;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cbodesalm2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox permiso2;
        private System.Windows.Forms.CheckBox checkBox25;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.CheckBox checkBox27;
        private System.Windows.Forms.CheckBox checkBox28;
        private System.Windows.Forms.CheckBox checkBox29;
        private System.Windows.Forms.CheckBox checkBox30;
        private System.Windows.Forms.CheckBox checkBox35;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox thost;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox emailsmtp;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox pwdsmtp;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button button20;

        public empresa()
        {
            InitializeComponent();
            dtregimen.Columns.Add("regimen", typeof(string));
            dtregimen.Columns.Add("coderegimen", typeof(string));
            milibreria.llenacombo2(regimen, "select c_regimenfiscal,descripcion from regimen_fiscal", "regimen_fiscal", "c_regimenfiscal", "descripcion", 2, 2);
            whouser();
        }

        // las casillas 13, 14, 24, 26, 32, 33, 34, 36 llevan el nombre de los modulos cuyo digito de permisos (11, 12, 13, 16, 21-24)
        // verificacheck deja siempre en 2: no se guardan en ninguna cadena ni tabla del primer commit
        void fillcheck()
        {
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.grabarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cuentasCOntablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verDireccionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.gridusuarios = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.rfc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.qpwd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.directorio = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.grupo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tipopoliza = new System.Windows.Forms.TextBox();
            this.button11 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.addressserver = new System.Windows.Forms.TextBox();
            this.button17 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tablafac = new System.Windows.Forms.TextBox();
            this.button16 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.version = new System.Windows.Forms.TextBox();
            this.buttonversion = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.regimen = new System.Windows.Forms.ComboBox();
            this.button22 = new System.Windows.Forms.Button();
            this.gridregimen = new System.Windows.Forms.DataGridView();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox24 = new System.Windows.Forms.CheckBox();
            this.checkBox26 = new System.Windows.Forms.CheckBox();
            this.checkBox32 = new System.Windows.Forms.CheckBox();
            this.checkBox33 = new System.Windows.Forms.CheckBox();
            this.checkBox34 = new System.Windows.Forms.CheckBox();
            this.checkBox36 = new System.Windows.Forms.CheckBox();
            this.button21 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.gridlosuser = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.nicklocal = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pwdlocal = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.nombre = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.modouser = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.serie = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.sucursal = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.deptos = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.emailuser = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboedo2 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboctabanco = new System.Windows.Forms.ComboBox();
            this.qctaes = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.cbodesalm2 = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.permiso2 = new System.Windows.Forms.TextBox();
            this.checkBox25 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.checkBox27 = new System.Windows.Forms.CheckBox();
            this.checkBox28 = new System.Windows.Forms.CheckBox();
            this.checkBox29 = new System.Windows.Forms.CheckBox();
            this.checkBox30 = new System.Windows.Forms.CheckBox();
            this.checkBox35 = new System.Windows.Forms.CheckBox();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.thost = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.emailsmtp = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.pwdsmtp = new System.Windows.Forms.TextBox();
            this.button18 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button20 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grabarToolStripMenuItem,
            this.cuentasCOntablesToolStripMenuItem,
            this.cancelarFacturaToolStripMenuItem,
            this.verDireccionToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            // grabarToolStripMenuItem
            this.grabarToolStripMenuItem.Name = "grabarToolStripMenuItem";
            this.grabarToolStripMenuItem.Size = new System.Drawing.Size(150, 20);
            this.grabarToolStripMenuItem.Text = "Grabar";
            this.grabarToolStripMenuItem.Click += new System.EventHandler(this.grabarToolStripMenuItem_Click);
            // cuentasCOntablesToolStripMenuItem
            this.cuentasCOntablesToolStripMenuItem.Name = "cuentasCOntablesToolStripMenuItem";
            this.cuentasCOntablesToolStripMenuItem.Size = new System.Drawing.Size(150, 20);
            this.cuentasCOntablesToolStripMenuItem.Text = "Cuentas Contables";
            this.cuentasCOntablesToolStripMenuItem.Click += new System.EventHandler(this.cuentasCOntablesToolStripMenuItem_Click);
            // cancelarFacturaToolStripMenuItem
            this.cancelarFacturaToolStripMenuItem.Name = "cancelarFacturaToolStripMenuItem";
            this.cancelarFacturaToolStripMenuItem.Size = new System.Drawing.Size(150, 20);
            this.cancelarFacturaToolStripMenuItem.Text = "Cancelar Factura";
            this.cancelarFacturaToolStripMenuItem.Click += new System.EventHandler(this.cancelarFacturaToolStripMenuItem_Click);
            // verDireccionToolStripMenuItem
            this.verDireccionToolStripMenuItem.Name = "verDireccionToolStripMenuItem";
            this.verDireccionToolStripMenuItem.Size = new System.Drawing.Size(150, 20);
            this.verDireccionToolStripMenuItem.Text = "Ver Direccion";
            this.verDireccionToolStripMenuItem.Click += new System.EventHandler(this.verDireccionToolStripMenuItem_Click);
            // label1
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 15);
            this.label1.Text = "Usuarios";
            // gridusuarios
            this.gridusuarios.Location = new System.Drawing.Point(12, 48);
            this.gridusuarios.Name = "gridusuarios";
            this.gridusuarios.Size = new System.Drawing.Size(600, 230);
            this.gridusuarios.AllowUserToAddRows = false;
            this.gridusuarios.AllowUserToDeleteRows = false;
            this.gridusuarios.ReadOnly = true;
            this.gridusuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridusuarios.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridusuarios_CellContentClick);
            // label2
            this.label2.Location = new System.Drawing.Point(630, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 15);
            this.label2.Text = "RFC";
            // rfc
            this.rfc.Location = new System.Drawing.Point(630, 46);
            this.rfc.Name = "rfc";
            this.rfc.Size = new System.Drawing.Size(170, 20);
            // label3
            this.label3.Location = new System.Drawing.Point(810, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 15);
            this.label3.Text = "Password";
            // qpwd
            this.qpwd.Location = new System.Drawing.Point(810, 46);
            this.qpwd.Name = "qpwd";
            this.qpwd.Size = new System.Drawing.Size(170, 20);
            this.qpwd.PasswordChar = '*';
            // label4
            this.label4.Location = new System.Drawing.Point(630, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(170, 15);
            this.label4.Text = "Directorio";
            // directorio
            this.directorio.Location = new System.Drawing.Point(630, 86);
            this.directorio.Name = "directorio";
            this.directorio.Size = new System.Drawing.Size(170, 20);
            // label5
            this.label5.Location = new System.Drawing.Point(810, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 15);
            this.label5.Text = "Grupo";
            // grupo
            this.grupo.Location = new System.Drawing.Point(810, 86);
            this.grupo.Name = "grupo";
            this.grupo.Size = new System.Drawing.Size(170, 20);
            // label6
            this.label6.Location = new System.Drawing.Point(630, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(170, 15);
            this.label6.Text = "Tipo Poliza";
            // tipopoliza
            this.tipopoliza.Location = new System.Drawing.Point(630, 126);
            this.tipopoliza.Name = "tipopoliza";
            this.tipopoliza.Size = new System.Drawing.Size(170, 20);
            // button11
            this.button11.Location = new System.Drawing.Point(810, 124);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(170, 25);
            this.button11.Text = "Alta Empresa";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // label7
            this.label7.Location = new System.Drawing.Point(630, 150);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(350, 15);
            this.label7.Text = "Direccion Servidor";
            // addressserver
            this.addressserver.Location = new System.Drawing.Point(630, 166);
            this.addressserver.Name = "addressserver";
            this.addressserver.Size = new System.Drawing.Size(350, 20);
            this.addressserver.Visible = false;
            // button17
            this.button17.Location = new System.Drawing.Point(630, 196);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(170, 25);
            this.button17.Text = "Ver Conexion";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // button2
            this.button2.Location = new System.Drawing.Point(810, 196);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(170, 25);
            this.button2.Text = "Transferir Datos";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // button12
            this.button12.Location = new System.Drawing.Point(630, 226);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(170, 25);
            this.button12.Text = "Calcular Timbres";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // button14
            this.button14.Location = new System.Drawing.Point(810, 226);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(170, 25);
            this.button14.Text = "Configurar Email";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // button19
            this.button19.Location = new System.Drawing.Point(630, 256);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(170, 25);
            this.button19.Text = "Ayuda";
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // label8
            this.label8.Location = new System.Drawing.Point(12, 290);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(170, 15);
            this.label8.Text = "Tabla Facturas";
            // tablafac
            this.tablafac.Location = new System.Drawing.Point(12, 306);
            this.tablafac.Name = "tablafac";
            this.tablafac.Size = new System.Drawing.Size(170, 20);
            // button16
            this.button16.Location = new System.Drawing.Point(190, 305);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(130, 23);
            this.button16.Text = "Reiniciar Folio";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // label9
            this.label9.Location = new System.Drawing.Point(12, 335);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(170, 15);
            this.label9.Text = "Version";
            // version
            this.version.Location = new System.Drawing.Point(12, 351);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(170, 20);
            // buttonversion
            this.buttonversion.Location = new System.Drawing.Point(190, 350);
            this.buttonversion.Name = "buttonversion";
            this.buttonversion.Size = new System.Drawing.Size(130, 23);
            this.buttonversion.Text = "Actualizar Version";
            this.buttonversion.Click += new System.EventHandler(this.buttonversion_Click);
            // label10
            this.label10.Location = new System.Drawing.Point(12, 380);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(170, 15);
            this.label10.Text = "Regimen";
            // regimen
            this.regimen.Location = new System.Drawing.Point(12, 396);
            this.regimen.Name = "regimen";
            this.regimen.Size = new System.Drawing.Size(300, 21);
            // button22
            this.button22.Location = new System.Drawing.Point(320, 395);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(130, 23);
            this.button22.Text = "Agregar Regimen";
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // gridregimen
            this.gridregimen.Location = new System.Drawing.Point(12, 425);
            this.gridregimen.Name = "gridregimen";
            this.gridregimen.Size = new System.Drawing.Size(440, 120);
            this.gridregimen.AllowUserToAddRows = false;
            this.gridregimen.ReadOnly = true;
            this.gridregimen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // checkBox13
            this.checkBox13.Location = new System.Drawing.Point(470, 290);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(150, 20);
            this.checkBox13.Text = "ADA";
            this.checkBox13.CheckedChanged += new System.EventHandler(this.checkBox13_CheckedChanged);
            // checkBox14
            this.checkBox14.Location = new System.Drawing.Point(470, 314);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(150, 20);
            this.checkBox14.Text = "Notas";
            this.checkBox14.CheckedChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // checkBox24
            this.checkBox24.Location = new System.Drawing.Point(470, 338);
            this.checkBox24.Name = "checkBox24";
            this.checkBox24.Size = new System.Drawing.Size(150, 20);
            this.checkBox24.Text = "Patrimonial";
            this.checkBox24.CheckedChanged += new System.EventHandler(this.checkBox24_CheckedChanged);
            // checkBox26
            this.checkBox26.Location = new System.Drawing.Point(470, 362);
            this.checkBox26.Name = "checkBox26";
            this.checkBox26.Size = new System.Drawing.Size(150, 20);
            this.checkBox26.Text = "Controller";
            this.checkBox26.CheckedChanged += new System.EventHandler(this.checkBox26_CheckedChanged);
            // checkBox32
            this.checkBox32.Location = new System.Drawing.Point(470, 386);
            this.checkBox32.Name = "checkBox32";
            this.checkBox32.Size = new System.Drawing.Size(150, 20);
            this.checkBox32.Text = "Ejecutivo";
            this.checkBox32.CheckedChanged += new System.EventHandler(this.checkBox32_CheckedChanged);
            // checkBox33
            this.checkBox33.Location = new System.Drawing.Point(470, 410);
            this.checkBox33.Name = "checkBox33";
            this.checkBox33.Size = new System.Drawing.Size(150, 20);
            this.checkBox33.Text = "Ventas";
            this.checkBox33.CheckedChanged += new System.EventHandler(this.checkBox33_CheckedChanged);
            // checkBox34
            this.checkBox34.Location = new System.Drawing.Point(470, 434);
            this.checkBox34.Name = "checkBox34";
            this.checkBox34.Size = new System.Drawing.Size(150, 20);
            this.checkBox34.Text = "OS Sin Programa";
            this.checkBox34.CheckedChanged += new System.EventHandler(this.checkBox34_CheckedChanged);
            // checkBox36
            this.checkBox36.Location = new System.Drawing.Point(470, 458);
            this.checkBox36.Name = "checkBox36";
            this.checkBox36.Size = new System.Drawing.Size(150, 20);
            this.checkBox36.Text = "Proteccion Civil";
            this.checkBox36.CheckedChanged += new System.EventHandler(this.checkBox36_CheckedChanged);
            // button21
            this.button21.Location = new System.Drawing.Point(625, 288);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(25, 23);
            this.button21.Text = "?";
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // label11
            this.label11.Location = new System.Drawing.Point(660, 290);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(200, 15);
            this.label11.Text = "Usuarios";
            // gridlosuser
            this.gridlosuser.Location = new System.Drawing.Point(660, 308);
            this.gridlosuser.Name = "gridlosuser";
            this.gridlosuser.Size = new System.Drawing.Size(330, 237);
            this.gridlosuser.AllowUserToAddRows = false;
            this.gridlosuser.ReadOnly = true;
            this.gridlosuser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridlosuser.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridlosuser_CellContentClick);
            // groupBox1
            this.groupBox1.Location = new System.Drawing.Point(12, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(976, 520);
            this.groupBox1.Text = "Usuario";
            this.groupBox1.Visible = false;
            // label12
            this.label12.Location = new System.Drawing.Point(10, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 15);
            this.label12.Text = "Nick";
            // nicklocal
            this.nicklocal.Location = new System.Drawing.Point(10, 36);
            this.nicklocal.Name = "nicklocal";
            this.nicklocal.Size = new System.Drawing.Size(150, 20);
            // label13
            this.label13.Location = new System.Drawing.Point(170, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(150, 15);
            this.label13.Text = "Password";
            // pwdlocal
            this.pwdlocal.Location = new System.Drawing.Point(170, 36);
            this.pwdlocal.Name = "pwdlocal";
            this.pwdlocal.Size = new System.Drawing.Size(150, 20);
            // label14
            this.label14.Location = new System.Drawing.Point(330, 20);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(310, 15);
            this.label14.Text = "Nombre";
            // nombre
            this.nombre.Location = new System.Drawing.Point(330, 36);
            this.nombre.Name = "nombre";
            this.nombre.Size = new System.Drawing.Size(310, 20);
            // label15
            this.label15.Location = new System.Drawing.Point(660, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(90, 15);
            this.label15.Text = "Modo";
            // modouser
            this.modouser.Location = new System.Drawing.Point(660, 38);
            this.modouser.Name = "modouser";
            this.modouser.Size = new System.Drawing.Size(150, 20);
            this.modouser.Text = "";
            // label16
            this.label16.Location = new System.Drawing.Point(10, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(150, 15);
            this.label16.Text = "Serie";
            // serie
            this.serie.Location = new System.Drawing.Point(10, 78);
            this.serie.Name = "serie";
            this.serie.Size = new System.Drawing.Size(150, 20);
            // label17
            this.label17.Location = new System.Drawing.Point(170, 62);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(150, 15);
            this.label17.Text = "Sucursal";
            // sucursal
            this.sucursal.Location = new System.Drawing.Point(170, 78);
            this.sucursal.Name = "sucursal";
            this.sucursal.Size = new System.Drawing.Size(150, 20);
            // label18
            this.label18.Location = new System.Drawing.Point(330, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(150, 15);
            this.label18.Text = "Departamento";
            // deptos
            this.deptos.Location = new System.Drawing.Point(330, 78);
            this.deptos.Name = "deptos";
            this.deptos.Size = new System.Drawing.Size(150, 20);
            // label19
            this.label19.Location = new System.Drawing.Point(490, 62);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 15);
            this.label19.Text = "Email";
            // emailuser
            this.emailuser.Location = new System.Drawing.Point(490, 78);
            this.emailuser.Name = "emailuser";
            this.emailuser.Size = new System.Drawing.Size(150, 20);
            // label20
            this.label20.Location = new System.Drawing.Point(10, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(310, 15);
            this.label20.Text = "Direccion";
            // textBox2
            this.textBox2.Location = new System.Drawing.Point(10, 120);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(310, 20);
            // label21
            this.label21.Location = new System.Drawing.Point(330, 104);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(150, 15);
            this.label21.Text = "Colonia";
            // textBox3
            this.textBox3.Location = new System.Drawing.Point(330, 120);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(150, 20);
            // label22
            this.label22.Location = new System.Drawing.Point(490, 104);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(150, 15);
            this.label22.Text = "Ciudad";
            // textBox4
            this.textBox4.Location = new System.Drawing.Point(490, 120);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(150, 20);
            // label23
            this.label23.Location = new System.Drawing.Point(650, 104);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(150, 15);
            this.label23.Text = "Estado";
            // cboedo2
            this.cboedo2.Location = new System.Drawing.Point(650, 120);
            this.cboedo2.Name = "cboedo2";
            this.cboedo2.Size = new System.Drawing.Size(150, 20);
            // label24
            this.label24.Location = new System.Drawing.Point(10, 146);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(150, 15);
            this.label24.Text = "CP";
            // textBox5
            this.textBox5.Location = new System.Drawing.Point(10, 162);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(150, 20);
            // label25
            this.label25.Location = new System.Drawing.Point(170, 146);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(150, 15);
            this.label25.Text = "Telefonos";
            // textBox6
            this.textBox6.Location = new System.Drawing.Point(170, 162);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(150, 20);
            // label26
            this.label26.Location = new System.Drawing.Point(330, 146);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(150, 15);
            this.label26.Text = "Cuenta";
            // cboctabanco
            this.cboctabanco.Location = new System.Drawing.Point(330, 162);
            this.cboctabanco.Name = "cboctabanco";
            this.cboctabanco.Size = new System.Drawing.Size(150, 20);
            this.cboctabanco.Leave += new System.EventHandler(this.cboctabanco_Leave);
            // qctaes
            this.qctaes.Location = new System.Drawing.Point(490, 165);
            this.qctaes.Name = "qctaes";
            this.qctaes.Size = new System.Drawing.Size(150, 20);
            this.qctaes.Text = "";
            // label27
            this.label27.Location = new System.Drawing.Point(650, 146);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(150, 15);
            this.label27.Text = "Descuento Almacen";
            // cbodesalm2
            this.cbodesalm2.Location = new System.Drawing.Point(650, 162);
            this.cbodesalm2.Name = "cbodesalm2";
            this.cbodesalm2.Size = new System.Drawing.Size(150, 20);
            // label28
            this.label28.Location = new System.Drawing.Point(10, 188);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(310, 15);
            this.label28.Text = "Permisos";
            // permiso2
            this.permiso2.Location = new System.Drawing.Point(10, 204);
            this.permiso2.Name = "permiso2";
            this.permiso2.Size = new System.Drawing.Size(310, 20);
            this.permiso2.ReadOnly = true;
            // checkBox25
            this.checkBox25.Location = new System.Drawing.Point(330, 205);
            this.checkBox25.Name = "checkBox25";
            this.checkBox25.Size = new System.Drawing.Size(150, 20);
            this.checkBox25.Text = "Baja";
            // checkBox1
            this.checkBox1.Location = new System.Drawing.Point(10, 240);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(190, 20);
            this.checkBox1.Text = "Cuentas por Cobrar";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // checkBox2
            this.checkBox2.Location = new System.Drawing.Point(210, 240);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(190, 20);
            this.checkBox2.Text = "Nomina";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // checkBox15
            this.checkBox15.Location = new System.Drawing.Point(410, 240);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(190, 20);
            this.checkBox15.Text = "Bancos";
            this.checkBox15.CheckedChanged += new System.EventHandler(this.checkBox15_CheckedChanged);
            // checkBox16
            this.checkBox16.Location = new System.Drawing.Point(610, 240);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(190, 20);
            this.checkBox16.Text = "Planeacion";
            this.checkBox16.CheckedChanged += new System.EventHandler(this.checkBox16_CheckedChanged);
            // checkBox17
            this.checkBox17.Location = new System.Drawing.Point(10, 266);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(190, 20);
            this.checkBox17.Text = "Cuentas por Pagar";
            this.checkBox17.CheckedChanged += new System.EventHandler(this.checkBox17_CheckedChanged);
            // checkBox18
            this.checkBox18.Location = new System.Drawing.Point(210, 266);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(190, 20);
            this.checkBox18.Text = "Publicidad";
            this.checkBox18.CheckedChanged += new System.EventHandler(this.checkBox18_CheckedChanged);
            this.checkBox18.CheckedChanged += new System.EventHandler(this.checkBox18_CheckedChanged_1);
            // checkBox19
            this.checkBox19.Location = new System.Drawing.Point(410, 266);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(190, 20);
            this.checkBox19.Text = "Articulos";
            this.checkBox19.CheckedChanged += new System.EventHandler(this.checkBox19_CheckedChanged);
            // checkBox20
            this.checkBox20.Location = new System.Drawing.Point(610, 266);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(190, 20);
            this.checkBox20.Text = "Proveedores";
            this.checkBox20.CheckedChanged += new System.EventHandler(this.checkBox20_CheckedChanged);
            // checkBox21
            this.checkBox21.Location = new System.Drawing.Point(10, 292);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(190, 20);
            this.checkBox21.Text = "Compras";
            this.checkBox21.CheckedChanged += new System.EventHandler(this.checkBox21_CheckedChanged);
            this.checkBox21.CheckedChanged += new System.EventHandler(this.checkBox21_CheckedChanged_1);
            // checkBox22
            this.checkBox22.Location = new System.Drawing.Point(210, 292);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(190, 20);
            this.checkBox22.Text = "Activo Fijo";
            this.checkBox22.CheckedChanged += new System.EventHandler(this.checkBox22_CheckedChanged);
            // checkBox23
            this.checkBox23.Location = new System.Drawing.Point(410, 292);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(190, 20);
            this.checkBox23.Text = "Punto de Venta";
            this.checkBox23.CheckedChanged += new System.EventHandler(this.checkBox23_CheckedChanged);
            // checkBox27
            this.checkBox27.Location = new System.Drawing.Point(610, 292);
            this.checkBox27.Name = "checkBox27";
            this.checkBox27.Size = new System.Drawing.Size(190, 20);
            this.checkBox27.Text = "Gestion";
            this.checkBox27.CheckedChanged += new System.EventHandler(this.checkBox27_CheckedChanged);
            // checkBox28
            this.checkBox28.Location = new System.Drawing.Point(10, 318);
            this.checkBox28.Name = "checkBox28";
            this.checkBox28.Size = new System.Drawing.Size(190, 20);
            this.checkBox28.Text = "Centro de Costos";
            this.checkBox28.CheckedChanged += new System.EventHandler(this.checkBox28_CheckedChanged);
            // checkBox29
            this.checkBox29.Location = new System.Drawing.Point(210, 318);
            this.checkBox29.Name = "checkBox29";
            this.checkBox29.Size = new System.Drawing.Size(190, 20);
            this.checkBox29.Text = "Caja";
            this.checkBox29.CheckedChanged += new System.EventHandler(this.checkBox29_CheckedChanged);
            // checkBox30
            this.checkBox30.Location = new System.Drawing.Point(410, 318);
            this.checkBox30.Name = "checkBox30";
            this.checkBox30.Size = new System.Drawing.Size(190, 20);
            this.checkBox30.Text = "Unidades";
            this.checkBox30.CheckedChanged += new System.EventHandler(this.checkBox30_CheckedChanged);
            // checkBox35
            this.checkBox35.Location = new System.Drawing.Point(610, 318);
            this.checkBox35.Name = "checkBox35";
            this.checkBox35.Size = new System.Drawing.Size(190, 20);
            this.checkBox35.Text = "Mantenimiento";
            this.checkBox35.CheckedChanged += new System.EventHandler(this.checkBox35_CheckedChanged);
            // button4
            this.button4.Location = new System.Drawing.Point(10, 360);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(130, 25);
            this.button4.Text = "Cerrar";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // groupBox8
            this.groupBox8.Location = new System.Drawing.Point(300, 120);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(320, 140);
            this.groupBox8.Text = "Precio Timbres";
            this.groupBox8.Visible = false;
            // label29
            this.label29.Location = new System.Drawing.Point(10, 20);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(150, 15);
            this.label29.Text = "Timbres";
            // textBox8
            this.textBox8.Location = new System.Drawing.Point(10, 36);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(150, 20);
            this.textBox8.Leave += new System.EventHandler(this.textBox8_Leave);
            // label30
            this.label30.Location = new System.Drawing.Point(170, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(140, 15);
            this.label30.Text = "Importe";
            // textBox9
            this.textBox9.Location = new System.Drawing.Point(170, 36);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(140, 20);
            // button13
            this.button13.Location = new System.Drawing.Point(10, 100);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(130, 25);
            this.button13.Text = "Cerrar";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // groupBox9
            this.groupBox9.Location = new System.Drawing.Point(300, 120);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(340, 190);
            this.groupBox9.Text = "Email";
            this.groupBox9.Visible = false;
            // label31
            this.label31.Location = new System.Drawing.Point(10, 20);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(310, 15);
            this.label31.Text = "Host SMTP";
            // thost
            this.thost.Location = new System.Drawing.Point(10, 36);
            this.thost.Name = "thost";
            this.thost.Size = new System.Drawing.Size(310, 20);
            // label32
            this.label32.Location = new System.Drawing.Point(10, 62);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(150, 15);
            this.label32.Text = "Email";
            // emailsmtp
            this.emailsmtp.Location = new System.Drawing.Point(10, 78);
            this.emailsmtp.Name = "emailsmtp";
            this.emailsmtp.Size = new System.Drawing.Size(150, 20);
            // label33
            this.label33.Location = new System.Drawing.Point(170, 62);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(150, 15);
            this.label33.Text = "Password";
            // pwdsmtp
            this.pwdsmtp.Location = new System.Drawing.Point(170, 78);
            this.pwdsmtp.Name = "pwdsmtp";
            this.pwdsmtp.Size = new System.Drawing.Size(150, 20);
            this.pwdsmtp.PasswordChar = '*';
            // button18
            this.button18.Location = new System.Drawing.Point(10, 150);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(150, 25);
            this.button18.Text = "Enviar Prueba";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // button15
            this.button15.Location = new System.Drawing.Point(170, 150);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(150, 25);
            this.button15.Text = "Cerrar";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // panel2
            this.panel2.Location = new System.Drawing.Point(100, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 300);
            this.panel2.Visible = false;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // treeView1
            this.treeView1.Location = new System.Drawing.Point(10, 10);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(370, 240);
            this.treeView1.Nodes.Add("Configurar Email");
            this.treeView1.Nodes.Add("Configurar Usuario");
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // button20
            this.button20.Location = new System.Drawing.Point(10, 260);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(130, 25);
            this.button20.Text = "Cerrar";
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // columnas que lee gridlosuser_CellContentClick
            this.gridlosuser.Columns.Add("nick", "nick");
            this.gridlosuser.Columns.Add("pwd", "pwd");
            this.gridlosuser.Columns.Add("serie", "serie");
            this.gridlosuser.Columns.Add("nombre", "nombre");
            this.gridlosuser.Columns.Add("sucursal", "sucursal");
            this.gridlosuser.Columns.Add("departamento", "departamento");
            this.gridlosuser.Columns.Add("direccion", "direccion");
            this.gridlosuser.Columns.Add("colonia", "colonia");
            this.gridlosuser.Columns.Add("ciudad", "ciudad");
            this.gridlosuser.Columns.Add("estado", "estado");
            this.gridlosuser.Columns.Add("cp", "cp");
            this.gridlosuser.Columns.Add("telefonos", "telefonos");
            this.gridlosuser.Columns.Add("cuenta", "cuenta");
            this.gridlosuser.Columns.Add("descxptovta", "descxptovta");
            this.gridlosuser.Columns.Add("emailuser", "emailuser");
            // groupBox1
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.nicklocal);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.pwdlocal);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.nombre);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.modouser);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.serie);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.sucursal);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.deptos);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.emailuser);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.cboedo2);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.textBox5);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.textBox6);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.cboctabanco);
            this.groupBox1.Controls.Add(this.qctaes);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.cbodesalm2);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.permiso2);
            this.groupBox1.Controls.Add(this.checkBox25);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox15);
            this.groupBox1.Controls.Add(this.checkBox16);
            this.groupBox1.Controls.Add(this.checkBox17);
            this.groupBox1.Controls.Add(this.checkBox18);
            this.groupBox1.Controls.Add(this.checkBox19);
            this.groupBox1.Controls.Add(this.checkBox20);
            this.groupBox1.Controls.Add(this.checkBox21);
            this.groupBox1.Controls.Add(this.checkBox22);
            this.groupBox1.Controls.Add(this.checkBox23);
            this.groupBox1.Controls.Add(this.checkBox27);
            this.groupBox1.Controls.Add(this.checkBox28);
            this.groupBox1.Controls.Add(this.checkBox29);
            this.groupBox1.Controls.Add(this.checkBox30);
            this.groupBox1.Controls.Add(this.checkBox35);
            this.groupBox1.Controls.Add(this.button4);
            // groupBox8
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.textBox8);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.textBox9);
            this.groupBox8.Controls.Add(this.button13);
            // groupBox9
            this.groupBox9.Controls.Add(this.label31);
            this.groupBox9.Controls.Add(this.thost);
            this.groupBox9.Controls.Add(this.label32);
            this.groupBox9.Controls.Add(this.emailsmtp);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.pwdsmtp);
            this.groupBox9.Controls.Add(this.button18);
            this.groupBox9.Controls.Add(this.button15);
            // panel2
            this.panel2.Controls.Add(this.treeView1);
            this.panel2.Controls.Add(this.button20);
            // empresa
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridusuarios);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rfc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qpwd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.directorio);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.grupo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tipopoliza);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.addressserver);
            this.Controls.Add(this.button17);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tablafac);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.version);
            this.Controls.Add(this.buttonversion);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.regimen);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.gridregimen);
            this.Controls.Add(this.checkBox13);
            this.Controls.Add(this.checkBox14);
            this.Controls.Add(this.checkBox24);
            this.Controls.Add(this.checkBox26);
            this.Controls.Add(this.checkBox32);
            this.Controls.Add(this.checkBox33);
            this.Controls.Add(this.checkBox34);
            this.Controls.Add(this.checkBox36);
            this.Controls.Add(this.button21);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.gridlosuser);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "empresa";
            this.Text = "Empresa";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
