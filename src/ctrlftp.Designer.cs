// Diseñador de ctrlftp (ADA, administrador de archivos CFDI): el primer commit declara los controles (ctrlftp.cs) y llama a
// InitializeComponent sin definirlo. Crea cada control declarado y el cuadro dlg que el código usa, los coloca y conecta cada
// manejador al control que su nombre indica. Los grids ligados a tablas que el código vacía y vuelve a llenar (a veces en una
// tarea de fondo) y vuelve a ligar son DataGridViewCaptura: en Mono muestran y leen los renglones nuevos.
namespace test2
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    partial class ctrlftp
    {
        private System.Windows.Forms.OpenFileDialog dlg;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.Gridxml = new test2.DataGridViewCaptura();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pwds = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.directo = new test2.DataGridViewCaptura();
            this.fechini = new test2.DateTimePickerTexto();
            this.label3 = new System.Windows.Forms.Label();
            this.fechfin = new test2.DateTimePickerTexto();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.modo = new System.Windows.Forms.Label();
            this.ocupado = new System.Windows.Forms.PictureBox();
            this.mensaje = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.gridfind = new System.Windows.Forms.DataGridView();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.bcodestino = new System.Windows.Forms.ComboBox();
            this.ult4 = new System.Windows.Forms.TextBox();
            this.moneda = new System.Windows.Forms.ComboBox();
            this.tc = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.cbobcoorigen = new System.Windows.Forms.ComboBox();
            this.beneficiario = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.rfctv = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.nametv = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.UUID = new System.Windows.Forms.Label();
            this.button16 = new System.Windows.Forms.Button();
            this.noren = new System.Windows.Forms.Label();
            this.lcomplemento = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button17 = new System.Windows.Forms.Button();
            this.larchivo = new System.Windows.Forms.Label();
            this.griderror = new test2.DataGridViewCaptura();
            this.label25 = new System.Windows.Forms.Label();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.button20 = new System.Windows.Forms.Button();
            this.contador = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button21 = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.button23 = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.scrapfin = new test2.DateTimePickerTexto();
            this.scrapini = new test2.DateTimePickerTexto();
            this.button24 = new System.Windows.Forms.Button();
            this.gridaudit = new System.Windows.Forms.DataGridView();
            this.button26 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.contaxml = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.noxml = new System.Windows.Forms.Label();
            this.noreg = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.totalsoft = new System.Windows.Forms.Label();
            this.totalloc = new System.Windows.Forms.Label();
            this.totalno = new System.Windows.Forms.Label();
            this.totalsat = new System.Windows.Forms.Label();
            this.global = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.totsucarcos = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.button27 = new System.Windows.Forms.Button();
            this.gridnofind = new System.Windows.Forms.DataGridView();
            this.totsucber = new System.Windows.Forms.Label();
            this.totsuccirc = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.berxml = new System.Windows.Forms.Label();
            this.circxml = new System.Windows.Forms.Label();
            this.arcosxml = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.gridonlyuuid = new System.Windows.Forms.DataGridView();
            this.rpertenece = new System.Windows.Forms.RichTextBox();
            this.satber = new System.Windows.Forms.Label();
            this.satcir = new System.Windows.Forms.Label();
            this.satarcos = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.xmlanticipos = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.xtimber = new System.Windows.Forms.Label();
            this.xtimcir = new System.Windows.Forms.Label();
            this.xtarcos = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.xtsatber = new System.Windows.Forms.Label();
            this.xtsatcirc = new System.Windows.Forms.Label();
            this.xtsatarcos = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button28 = new System.Windows.Forms.Button();
            this.pwd = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.btndown = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ldescarga = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lcantidad = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.Seleccion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PDF = new System.Windows.Forms.DataGridViewImageColumn();
            this.XML = new System.Windows.Forms.DataGridViewImageColumn();
            this.noos = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ocupadoA = new System.Windows.Forms.PictureBox();
            this.gridauditoria = new test2.DataGridViewCaptura();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.egresosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ingresosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarServidorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip3 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.verEgresosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.verToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leerExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.canceladosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.depositosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.impuestosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.lblacklist = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mcomplementos = new System.Windows.Forms.Label();
            this.lnomina = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cancelados = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cuantos = new System.Windows.Forms.Label();
            this.procesados = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.lingresos = new System.Windows.Forms.Label();
            this.legresos = new System.Windows.Forms.Label();
            this.cancelemi = new System.Windows.Forms.Label();
            this.porPeriodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porUUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porProveedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lfin = new System.Windows.Forms.Label();
            this.linicio = new System.Windows.Forms.Label();
            this.lfin2 = new System.Windows.Forms.Label();
            this.lini2 = new System.Windows.Forms.Label();
            this.porPeriodoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.calcmonth = new System.Windows.Forms.ComboBox();
            this.calcyear = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.gridimpuestos = new System.Windows.Forms.DataGridView();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.gridisr = new System.Windows.Forms.DataGridView();
            this.button8 = new System.Windows.Forms.Button();
            this.Ver = new System.Windows.Forms.DataGridViewImageColumn();
            this.button9 = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.button11 = new System.Windows.Forms.Button();
            this.cboanio = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.button22 = new System.Windows.Forms.Button();
            this.Editar = new System.Windows.Forms.DataGridViewImageColumn();
            this.button29 = new System.Windows.Forms.Button();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.cbomes = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.griddescuentos = new test2.DataGridViewCaptura();
            this.nominaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Ltipocomprobante = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.button30 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button31 = new System.Windows.Forms.Button();
            this.canceladosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tansferirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label60 = new System.Windows.Forms.Label();
            this.button32 = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.fcompl = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.errmet_form = new System.Windows.Forms.Label();
            this.button33 = new System.Windows.Forms.Button();
            this.button34 = new System.Windows.Forms.Button();
            this.pok = new System.Windows.Forms.PictureBox();
            this.pbad = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gridpolar = new System.Windows.Forms.DataGridView();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.button35 = new System.Windows.Forms.Button();
            this.Gridsat = new System.Windows.Forms.DataGridView();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.griddiot = new System.Windows.Forms.DataGridView();
            this.ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button36 = new System.Windows.Forms.Button();
            this.dlg = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gridxml)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.directo)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridfind)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridaudit)).BeginInit();
            this.contaxml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridnofind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridonlyuuid)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupadoA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridauditoria)).BeginInit();
            this.menuStrip2.SuspendLayout();
            this.menuStrip3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridimpuestos)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridisr)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griddescuentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbad)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridpolar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gridsat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griddiot)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // groupBox4
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Location = new System.Drawing.Point(13, 44);
            this.groupBox4.Size = new System.Drawing.Size(1144, 760);
            this.groupBox4.Text = "Impuestos";
            // groupBox5
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Location = new System.Drawing.Point(300, 100);
            this.groupBox5.Size = new System.Drawing.Size(500, 400);
            this.groupBox5.Text = "Ayuda";
            // panel4
            this.panel4.Name = "panel4";
            this.panel4.Location = new System.Drawing.Point(19, 39);
            this.panel4.Size = new System.Drawing.Size(1439, 540);
            // tabControl1
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Location = new System.Drawing.Point(0, 28);
            this.tabControl1.Size = new System.Drawing.Size(1480, 850);
            // menuStrip1
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            // menuStrip2
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Location = new System.Drawing.Point(0, 0);
            // Ltipocomprobante
            this.Ltipocomprobante.Name = "Ltipocomprobante";
            this.Ltipocomprobante.Location = new System.Drawing.Point(10, 30);
            this.Ltipocomprobante.Size = new System.Drawing.Size(150, 20);
            this.Ltipocomprobante.Text = "";
            // label59
            this.label59.Name = "label59";
            this.label59.Location = new System.Drawing.Point(170, 30);
            this.label59.Size = new System.Drawing.Size(100, 20);
            this.label59.Text = "Comprobante";
            // contador
            this.contador.Name = "contador";
            this.contador.Location = new System.Drawing.Point(280, 30);
            this.contador.Size = new System.Drawing.Size(80, 20);
            this.contador.Text = "";
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(370, 30);
            this.label27.Size = new System.Drawing.Size(80, 20);
            this.label27.Text = "";
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(460, 30);
            this.label26.Size = new System.Drawing.Size(50, 20);
            this.label26.Text = "Clave";
            // textBox4
            this.textBox4.Name = "textBox4";
            this.textBox4.Location = new System.Drawing.Point(515, 28);
            this.textBox4.Size = new System.Drawing.Size(150, 20);
            // button18
            this.button18.Name = "button18";
            this.button18.Location = new System.Drawing.Point(680, 26);
            this.button18.Size = new System.Drawing.Size(130, 25);
            this.button18.Text = "Revisar Nomina";
            // button20
            this.button20.Name = "button20";
            this.button20.Location = new System.Drawing.Point(820, 26);
            this.button20.Size = new System.Drawing.Size(130, 25);
            this.button20.Text = "Copiar del Servidor";
            // button22
            this.button22.Name = "button22";
            this.button22.Location = new System.Drawing.Point(960, 26);
            this.button22.Size = new System.Drawing.Size(130, 25);
            this.button22.Text = "DIOT a Access";
            // button19
            this.button19.Name = "button19";
            this.button19.Location = new System.Drawing.Point(1100, 26);
            this.button19.Size = new System.Drawing.Size(130, 25);
            this.button19.Text = "RFC desde Excel";
            // Gridxml
            this.Gridxml.Name = "Gridxml";
            this.Gridxml.Location = new System.Drawing.Point(10, 58);
            this.Gridxml.Size = new System.Drawing.Size(1440, 330);
            this.Gridxml.AllowUserToAddRows = true;
            this.Gridxml.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(10, 392);
            this.label25.Size = new System.Drawing.Size(200, 18);
            this.label25.Text = "Errores";
            // griderror
            this.griderror.Name = "griderror";
            this.griderror.Location = new System.Drawing.Point(10, 410);
            this.griderror.Size = new System.Drawing.Size(460, 380);
            this.griderror.AllowUserToAddRows = true;
            this.griderror.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // gridauditoria
            this.gridauditoria.Name = "gridauditoria";
            this.gridauditoria.Location = new System.Drawing.Point(480, 410);
            this.gridauditoria.Size = new System.Drawing.Size(620, 380);
            this.gridauditoria.AllowUserToAddRows = true;
            this.gridauditoria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridauditoria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Editar });
            // griddescuentos
            this.griddescuentos.Name = "griddescuentos";
            this.griddescuentos.Location = new System.Drawing.Point(1110, 410);
            this.griddescuentos.Size = new System.Drawing.Size(340, 380);
            this.griddescuentos.AllowUserToAddRows = true;
            this.griddescuentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // menuStrip3
            this.menuStrip3.Name = "menuStrip3";
            this.menuStrip3.Location = new System.Drawing.Point(0, 0);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(10, 32);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "Fecha Inicial";
            // fechini
            this.fechini.Name = "fechini";
            this.fechini.Location = new System.Drawing.Point(90, 30);
            this.fechini.Size = new System.Drawing.Size(110, 20);
            this.fechini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(205, 32);
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.Text = "al";
            // fechfin
            this.fechfin.Name = "fechfin";
            this.fechfin.Location = new System.Drawing.Point(225, 30);
            this.fechfin.Size = new System.Drawing.Size(110, 20);
            this.fechfin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // button6
            this.button6.Name = "button6";
            this.button6.Location = new System.Drawing.Point(345, 28);
            this.button6.Size = new System.Drawing.Size(90, 25);
            this.button6.Text = "Emitidas";
            // button10
            this.button10.Name = "button10";
            this.button10.Location = new System.Drawing.Point(440, 28);
            this.button10.Size = new System.Drawing.Size(130, 25);
            this.button10.Text = "Emitidas vs Nomina";
            // button13
            this.button13.Name = "button13";
            this.button13.Location = new System.Drawing.Point(575, 28);
            this.button13.Size = new System.Drawing.Size(90, 25);
            this.button13.Text = "Provision";
            // button14
            this.button14.Name = "button14";
            this.button14.Location = new System.Drawing.Point(670, 28);
            this.button14.Size = new System.Drawing.Size(90, 25);
            this.button14.Text = "Pago";
            // button17
            this.button17.Name = "button17";
            this.button17.Location = new System.Drawing.Point(765, 28);
            this.button17.Size = new System.Drawing.Size(100, 25);
            this.button17.Text = "Estado SAT";
            // button7
            this.button7.Name = "button7";
            this.button7.Location = new System.Drawing.Point(870, 28);
            this.button7.Size = new System.Drawing.Size(130, 25);
            this.button7.Text = "Borrar XML Periodo";
            // button16
            this.button16.Name = "button16";
            this.button16.Location = new System.Drawing.Point(1005, 28);
            this.button16.Size = new System.Drawing.Size(110, 25);
            this.button16.Text = "Borrar Renglon";
            // button21
            this.button21.Name = "button21";
            this.button21.Location = new System.Drawing.Point(1120, 28);
            this.button21.Size = new System.Drawing.Size(110, 25);
            this.button21.Text = "Provision Web";
            // checkBox1
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Location = new System.Drawing.Point(1235, 30);
            this.checkBox1.Size = new System.Drawing.Size(70, 20);
            this.checkBox1.Text = "Todos";
            // ocupado
            this.ocupado.Name = "ocupado";
            this.ocupado.Location = new System.Drawing.Point(1320, 28);
            this.ocupado.Size = new System.Drawing.Size(40, 40);
            this.ocupado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(10, 60);
            this.groupBox2.Size = new System.Drawing.Size(360, 50);
            this.groupBox2.Text = "Modificar";
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(380, 65);
            this.label13.Size = new System.Drawing.Size(50, 20);
            this.label13.Text = "Modo";
            // modo
            this.modo.Name = "modo";
            this.modo.Location = new System.Drawing.Point(430, 65);
            this.modo.Size = new System.Drawing.Size(80, 20);
            this.modo.Text = "";
            // mensaje
            this.mensaje.Name = "mensaje";
            this.mensaje.Location = new System.Drawing.Point(520, 65);
            this.mensaje.Size = new System.Drawing.Size(250, 20);
            this.mensaje.Text = "";
            // noren
            this.noren.Name = "noren";
            this.noren.Location = new System.Drawing.Point(780, 65);
            this.noren.Size = new System.Drawing.Size(60, 20);
            this.noren.Text = "";
            // larchivo
            this.larchivo.Name = "larchivo";
            this.larchivo.Location = new System.Drawing.Point(850, 65);
            this.larchivo.Size = new System.Drawing.Size(300, 20);
            this.larchivo.Text = "";
            // UUID
            this.UUID.Name = "UUID";
            this.UUID.Location = new System.Drawing.Point(1160, 65);
            this.UUID.Size = new System.Drawing.Size(290, 20);
            this.UUID.Text = "";
            // panel2
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(10, 112);
            this.panel2.Size = new System.Drawing.Size(360, 32);
            // btndown
            this.btndown.Name = "btndown";
            this.btndown.Location = new System.Drawing.Point(380, 114);
            this.btndown.Size = new System.Drawing.Size(100, 25);
            this.btndown.Text = "Bajar XML";
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(490, 118);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Password";
            // pwds
            this.pwds.Name = "pwds";
            this.pwds.Location = new System.Drawing.Point(560, 116);
            this.pwds.Size = new System.Drawing.Size(100, 20);
            // button3
            this.button3.Name = "button3";
            this.button3.Location = new System.Drawing.Point(670, 114);
            this.button3.Size = new System.Drawing.Size(160, 25);
            this.button3.Text = "Conciliar XML Proveedor";
            // comboBox1
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Location = new System.Drawing.Point(840, 116);
            this.comboBox1.Size = new System.Drawing.Size(150, 20);
            // textBox2
            this.textBox2.Name = "textBox2";
            this.textBox2.Location = new System.Drawing.Point(1000, 116);
            this.textBox2.Size = new System.Drawing.Size(150, 20);
            // button30
            this.button30.Name = "button30";
            this.button30.Location = new System.Drawing.Point(1160, 114);
            this.button30.Size = new System.Drawing.Size(80, 25);
            this.button30.Text = "Buscar";
            // button31
            this.button31.Name = "button31";
            this.button31.Location = new System.Drawing.Point(1250, 114);
            this.button31.Size = new System.Drawing.Size(80, 25);
            this.button31.Text = "Limpiar";
            // label60
            this.label60.Name = "label60";
            this.label60.Location = new System.Drawing.Point(1340, 118);
            this.label60.Size = new System.Drawing.Size(100, 20);
            this.label60.Text = "";
            // directo
            this.directo.Name = "directo";
            this.directo.Location = new System.Drawing.Point(10, 150);
            this.directo.Size = new System.Drawing.Size(1440, 520);
            this.directo.AllowUserToAddRows = true;
            this.directo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.directo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Seleccion, this.PDF, this.XML });
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(10, 675);
            this.panel1.Size = new System.Drawing.Size(1440, 150);
            // groupBox3
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Location = new System.Drawing.Point(400, 150);
            this.groupBox3.Size = new System.Drawing.Size(700, 260);
            this.groupBox3.Text = "Poliza de Pago";
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(300, 200);
            this.groupBox1.Size = new System.Drawing.Size(800, 300);
            this.groupBox1.Text = "Conciliacion";
            // panel3
            this.panel3.Name = "panel3";
            this.panel3.Location = new System.Drawing.Point(500, 300);
            this.panel3.Size = new System.Drawing.Size(400, 100);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(5, 5);
            this.label11.Size = new System.Drawing.Size(125, 18);
            this.label11.Text = "Ingresos";
            // lingresos
            this.lingresos.Name = "lingresos";
            this.lingresos.Location = new System.Drawing.Point(5, 25);
            this.lingresos.Size = new System.Drawing.Size(125, 18);
            this.lingresos.Text = "";
            // label55
            this.label55.Name = "label55";
            this.label55.Location = new System.Drawing.Point(135, 5);
            this.label55.Size = new System.Drawing.Size(125, 18);
            this.label55.Text = "Egresos";
            // legresos
            this.legresos.Name = "legresos";
            this.legresos.Location = new System.Drawing.Point(135, 25);
            this.legresos.Size = new System.Drawing.Size(125, 18);
            this.legresos.Text = "";
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(265, 5);
            this.label23.Size = new System.Drawing.Size(125, 18);
            this.label23.Text = "Procesados";
            // procesados
            this.procesados.Name = "procesados";
            this.procesados.Location = new System.Drawing.Point(265, 25);
            this.procesados.Size = new System.Drawing.Size(125, 18);
            this.procesados.Text = "";
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(395, 5);
            this.label8.Size = new System.Drawing.Size(125, 18);
            this.label8.Text = "Cancelados";
            // cancelados
            this.cancelados.Name = "cancelados";
            this.cancelados.Location = new System.Drawing.Point(395, 25);
            this.cancelados.Size = new System.Drawing.Size(125, 18);
            this.cancelados.Text = "";
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(525, 5);
            this.label10.Size = new System.Drawing.Size(125, 18);
            this.label10.Text = "Cancelados Emisor";
            // cancelemi
            this.cancelemi.Name = "cancelemi";
            this.cancelemi.Location = new System.Drawing.Point(525, 25);
            this.cancelemi.Size = new System.Drawing.Size(125, 18);
            this.cancelemi.Text = "";
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(655, 5);
            this.label12.Size = new System.Drawing.Size(125, 18);
            this.label12.Text = "Nomina";
            // lnomina
            this.lnomina.Name = "lnomina";
            this.lnomina.Location = new System.Drawing.Point(655, 25);
            this.lnomina.Size = new System.Drawing.Size(125, 18);
            this.lnomina.Text = "";
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(785, 5);
            this.label24.Size = new System.Drawing.Size(125, 18);
            this.label24.Text = "Complementos";
            // lcomplemento
            this.lcomplemento.Name = "lcomplemento";
            this.lcomplemento.Location = new System.Drawing.Point(785, 25);
            this.lcomplemento.Size = new System.Drawing.Size(125, 18);
            this.lcomplemento.Text = "";
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(915, 5);
            this.label5.Size = new System.Drawing.Size(125, 18);
            this.label5.Text = "Monto Complementos";
            // mcomplementos
            this.mcomplementos.Name = "mcomplementos";
            this.mcomplementos.Location = new System.Drawing.Point(915, 25);
            this.mcomplementos.Size = new System.Drawing.Size(125, 18);
            this.mcomplementos.Text = "";
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(1045, 5);
            this.label2.Size = new System.Drawing.Size(125, 18);
            this.label2.Text = "";
            // lblacklist
            this.lblacklist.Name = "lblacklist";
            this.lblacklist.Location = new System.Drawing.Point(1045, 25);
            this.lblacklist.Size = new System.Drawing.Size(125, 18);
            this.lblacklist.Text = "";
            // label61
            this.label61.Name = "label61";
            this.label61.Location = new System.Drawing.Point(1175, 5);
            this.label61.Size = new System.Drawing.Size(125, 18);
            this.label61.Text = "Falta Complemento";
            // fcompl
            this.fcompl.Name = "fcompl";
            this.fcompl.Location = new System.Drawing.Point(1175, 25);
            this.fcompl.Size = new System.Drawing.Size(125, 18);
            this.fcompl.Text = "";
            // label62
            this.label62.Name = "label62";
            this.label62.Location = new System.Drawing.Point(1305, 5);
            this.label62.Size = new System.Drawing.Size(125, 18);
            this.label62.Text = "Error Metodo/Forma";
            // errmet_form
            this.errmet_form.Name = "errmet_form";
            this.errmet_form.Location = new System.Drawing.Point(1305, 25);
            this.errmet_form.Size = new System.Drawing.Size(125, 18);
            this.errmet_form.Text = "";
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(5, 55);
            this.label9.Size = new System.Drawing.Size(100, 18);
            this.label9.Text = "Egresos";
            // cuantos
            this.cuantos.Name = "cuantos";
            this.cuantos.Location = new System.Drawing.Point(110, 55);
            this.cuantos.Size = new System.Drawing.Size(100, 18);
            this.cuantos.Text = "";
            // lini2
            this.lini2.Name = "lini2";
            this.lini2.Location = new System.Drawing.Point(220, 55);
            this.lini2.Size = new System.Drawing.Size(80, 18);
            this.lini2.Text = "";
            // lfin2
            this.lfin2.Name = "lfin2";
            this.lfin2.Location = new System.Drawing.Point(310, 55);
            this.lfin2.Size = new System.Drawing.Size(80, 18);
            this.lfin2.Text = "";
            // linicio
            this.linicio.Name = "linicio";
            this.linicio.Location = new System.Drawing.Point(400, 55);
            this.linicio.Size = new System.Drawing.Size(80, 18);
            this.linicio.Text = "";
            // lfin
            this.lfin.Name = "lfin";
            this.lfin.Location = new System.Drawing.Point(490, 55);
            this.lfin.Size = new System.Drawing.Size(80, 18);
            this.lfin.Text = "";
            // button4
            this.button4.Name = "button4";
            this.button4.Location = new System.Drawing.Point(10, 18);
            this.button4.Size = new System.Drawing.Size(100, 25);
            this.button4.Text = "Modificar";
            // button5
            this.button5.Name = "button5";
            this.button5.Location = new System.Drawing.Point(120, 18);
            this.button5.Size = new System.Drawing.Size(100, 25);
            this.button5.Text = "Guardar";
            // label50
            this.label50.Name = "label50";
            this.label50.Location = new System.Drawing.Point(5, 7);
            this.label50.Size = new System.Drawing.Size(70, 20);
            this.label50.Text = "Password";
            // pwd
            this.pwd.Name = "pwd";
            this.pwd.Location = new System.Drawing.Point(80, 5);
            this.pwd.Size = new System.Drawing.Size(120, 20);
            // button28
            this.button28.Name = "button28";
            this.button28.Location = new System.Drawing.Point(210, 3);
            this.button28.Size = new System.Drawing.Size(120, 25);
            this.button28.Text = "Subir XML";
            // label54
            this.label54.Name = "label54";
            this.label54.Location = new System.Drawing.Point(10, 10);
            this.label54.Size = new System.Drawing.Size(200, 20);
            this.label54.Text = "Descarga XML";
            // label51
            this.label51.Name = "label51";
            this.label51.Location = new System.Drawing.Point(10, 40);
            this.label51.Size = new System.Drawing.Size(90, 20);
            this.label51.Text = "Descargados";
            // ldescarga
            this.ldescarga.Name = "ldescarga";
            this.ldescarga.Location = new System.Drawing.Point(100, 40);
            this.ldescarga.Size = new System.Drawing.Size(60, 20);
            this.ldescarga.Text = "";
            // label52
            this.label52.Name = "label52";
            this.label52.Location = new System.Drawing.Point(170, 40);
            this.label52.Size = new System.Drawing.Size(30, 20);
            this.label52.Text = "de";
            // lcantidad
            this.lcantidad.Name = "lcantidad";
            this.lcantidad.Location = new System.Drawing.Point(200, 40);
            this.lcantidad.Size = new System.Drawing.Size(60, 20);
            this.lcantidad.Text = "";
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(10, 20);
            this.label14.Size = new System.Drawing.Size(110, 20);
            this.label14.Text = "Metodo de Pago";
            // comboBox2
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Location = new System.Drawing.Point(125, 20);
            this.comboBox2.Size = new System.Drawing.Size(200, 20);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(10, 48);
            this.label17.Size = new System.Drawing.Size(110, 20);
            this.label17.Text = "Banco Origen";
            // cbobcoorigen
            this.cbobcoorigen.Name = "cbobcoorigen";
            this.cbobcoorigen.Location = new System.Drawing.Point(125, 48);
            this.cbobcoorigen.Size = new System.Drawing.Size(200, 20);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(10, 76);
            this.label18.Size = new System.Drawing.Size(110, 20);
            this.label18.Text = "Banco Destino";
            // bcodestino
            this.bcodestino.Name = "bcodestino";
            this.bcodestino.Location = new System.Drawing.Point(125, 76);
            this.bcodestino.Size = new System.Drawing.Size(200, 20);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(10, 104);
            this.label19.Size = new System.Drawing.Size(110, 20);
            this.label19.Text = "Ultimos 4";
            // ult4
            this.ult4.Name = "ult4";
            this.ult4.Location = new System.Drawing.Point(125, 104);
            this.ult4.Size = new System.Drawing.Size(200, 20);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(10, 132);
            this.label20.Size = new System.Drawing.Size(110, 20);
            this.label20.Text = "Moneda";
            // moneda
            this.moneda.Name = "moneda";
            this.moneda.Location = new System.Drawing.Point(125, 132);
            this.moneda.Size = new System.Drawing.Size(200, 20);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(10, 160);
            this.label21.Size = new System.Drawing.Size(110, 20);
            this.label21.Text = "T.C.";
            // tc
            this.tc.Name = "tc";
            this.tc.Location = new System.Drawing.Point(125, 160);
            this.tc.Size = new System.Drawing.Size(200, 20);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(10, 188);
            this.label22.Size = new System.Drawing.Size(110, 20);
            this.label22.Text = "Beneficiario";
            // beneficiario
            this.beneficiario.Name = "beneficiario";
            this.beneficiario.Location = new System.Drawing.Point(125, 188);
            this.beneficiario.Size = new System.Drawing.Size(200, 20);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(345, 20);
            this.label16.Size = new System.Drawing.Size(90, 20);
            this.label16.Text = "RFC";
            // rfctv
            this.rfctv.Name = "rfctv";
            this.rfctv.Location = new System.Drawing.Point(440, 20);
            this.rfctv.Size = new System.Drawing.Size(240, 20);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(345, 48);
            this.label15.Size = new System.Drawing.Size(90, 20);
            this.label15.Text = "Nombre";
            // nametv
            this.nametv.Name = "nametv";
            this.nametv.Location = new System.Drawing.Point(440, 48);
            this.nametv.Size = new System.Drawing.Size(240, 20);
            // label40
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(345, 76);
            this.label40.Size = new System.Drawing.Size(90, 20);
            this.label40.Text = "Referencia";
            // textBox1
            this.textBox1.Name = "textBox1";
            this.textBox1.Location = new System.Drawing.Point(440, 76);
            this.textBox1.Size = new System.Drawing.Size(240, 20);
            // label53
            this.label53.Name = "label53";
            this.label53.Location = new System.Drawing.Point(345, 104);
            this.label53.Size = new System.Drawing.Size(90, 20);
            this.label53.Text = "No. OS";
            // noos
            this.noos.Name = "noos";
            this.noos.Location = new System.Drawing.Point(440, 104);
            this.noos.Size = new System.Drawing.Size(240, 20);
            // button15
            this.button15.Name = "button15";
            this.button15.Location = new System.Drawing.Point(345, 140);
            this.button15.Size = new System.Drawing.Size(150, 28);
            this.button15.Text = "Crear Poliza Pago";
            // button12
            this.button12.Name = "button12";
            this.button12.Location = new System.Drawing.Point(505, 140);
            this.button12.Size = new System.Drawing.Size(100, 28);
            this.button12.Text = "Cerrar";
            // richTextBox1
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Location = new System.Drawing.Point(10, 20);
            this.richTextBox1.Size = new System.Drawing.Size(780, 270);
            // gridfind
            this.gridfind.Name = "gridfind";
            this.gridfind.Location = new System.Drawing.Point(10, 10);
            this.gridfind.Size = new System.Drawing.Size(900, 500);
            this.gridfind.AllowUserToAddRows = true;
            this.gridfind.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridfind.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewImageColumn1, this.dataGridViewImageColumn2 });
            // listView1
            this.listView1.Name = "listView1";
            this.listView1.Location = new System.Drawing.Point(920, 10);
            this.listView1.Size = new System.Drawing.Size(520, 500);
            // label28
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(10, 12);
            this.label28.Size = new System.Drawing.Size(50, 20);
            this.label28.Text = "Desde";
            // scrapini
            this.scrapini.Name = "scrapini";
            this.scrapini.Location = new System.Drawing.Point(60, 10);
            this.scrapini.Size = new System.Drawing.Size(110, 20);
            this.scrapini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(180, 12);
            this.label29.Size = new System.Drawing.Size(50, 20);
            this.label29.Text = "Hasta";
            // scrapfin
            this.scrapfin.Name = "scrapfin";
            this.scrapfin.Location = new System.Drawing.Point(230, 10);
            this.scrapfin.Size = new System.Drawing.Size(110, 20);
            this.scrapfin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // button23
            this.button23.Name = "button23";
            this.button23.Location = new System.Drawing.Point(350, 8);
            this.button23.Size = new System.Drawing.Size(120, 25);
            this.button23.Text = "Scrap Recibidas";
            // button25
            this.button25.Name = "button25";
            this.button25.Location = new System.Drawing.Point(475, 8);
            this.button25.Size = new System.Drawing.Size(120, 25);
            this.button25.Text = "Scrap Emitidas";
            // button33
            this.button33.Name = "button33";
            this.button33.Location = new System.Drawing.Point(600, 8);
            this.button33.Size = new System.Drawing.Size(170, 25);
            this.button33.Text = "Scrap Recibidas Auditoria";
            // button26
            this.button26.Name = "button26";
            this.button26.Location = new System.Drawing.Point(775, 8);
            this.button26.Size = new System.Drawing.Size(120, 25);
            this.button26.Text = "Scrap Cancelados";
            // button24
            this.button24.Name = "button24";
            this.button24.Location = new System.Drawing.Point(900, 8);
            this.button24.Size = new System.Drawing.Size(120, 25);
            this.button24.Text = "Auditar Recibidas";
            // button27
            this.button27.Name = "button27";
            this.button27.Location = new System.Drawing.Point(1025, 8);
            this.button27.Size = new System.Drawing.Size(120, 25);
            this.button27.Text = "Auditar Emitidas";
            // button34
            this.button34.Name = "button34";
            this.button34.Location = new System.Drawing.Point(1150, 8);
            this.button34.Size = new System.Drawing.Size(150, 25);
            this.button34.Text = "Auditoria SAT vs ADA";
            // gridaudit
            this.gridaudit.Name = "gridaudit";
            this.gridaudit.Location = new System.Drawing.Point(10, 40);
            this.gridaudit.Size = new System.Drawing.Size(1000, 450);
            this.gridaudit.AllowUserToAddRows = true;
            this.gridaudit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // contaxml
            this.contaxml.Name = "contaxml";
            this.contaxml.Location = new System.Drawing.Point(1020, 40);
            this.contaxml.Size = new System.Drawing.Size(430, 450);
            // gridnofind
            this.gridnofind.Name = "gridnofind";
            this.gridnofind.Location = new System.Drawing.Point(10, 500);
            this.gridnofind.Size = new System.Drawing.Size(480, 300);
            this.gridnofind.AllowUserToAddRows = true;
            this.gridnofind.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // gridonlyuuid
            this.gridonlyuuid.Name = "gridonlyuuid";
            this.gridonlyuuid.Location = new System.Drawing.Point(500, 500);
            this.gridonlyuuid.Size = new System.Drawing.Size(480, 300);
            this.gridonlyuuid.AllowUserToAddRows = true;
            this.gridonlyuuid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // rpertenece
            this.rpertenece.Name = "rpertenece";
            this.rpertenece.Location = new System.Drawing.Point(990, 500);
            this.rpertenece.Size = new System.Drawing.Size(460, 300);
            // panel5
            this.panel5.Name = "panel5";
            this.panel5.Location = new System.Drawing.Point(10, 40);
            this.panel5.Size = new System.Drawing.Size(1440, 760);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(5, 5);
            this.label30.Size = new System.Drawing.Size(150, 18);
            this.label30.Text = "XML";
            // noxml
            this.noxml.Name = "noxml";
            this.noxml.Location = new System.Drawing.Point(160, 5);
            this.noxml.Size = new System.Drawing.Size(150, 18);
            this.noxml.Text = "";
            // label48
            this.label48.Name = "label48";
            this.label48.Location = new System.Drawing.Point(5, 27);
            this.label48.Size = new System.Drawing.Size(150, 18);
            this.label48.Text = "Solo UUID";
            // noreg
            this.noreg.Name = "noreg";
            this.noreg.Location = new System.Drawing.Point(160, 27);
            this.noreg.Size = new System.Drawing.Size(150, 18);
            this.noreg.Text = "";
            // label31
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(5, 49);
            this.label31.Size = new System.Drawing.Size(150, 18);
            this.label31.Text = "Total SAT";
            // totalsat
            this.totalsat.Name = "totalsat";
            this.totalsat.Location = new System.Drawing.Point(160, 49);
            this.totalsat.Size = new System.Drawing.Size(150, 18);
            this.totalsat.Text = "";
            // label33
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(5, 71);
            this.label33.Size = new System.Drawing.Size(150, 18);
            this.label33.Text = "No encontrados";
            // totalno
            this.totalno.Name = "totalno";
            this.totalno.Location = new System.Drawing.Point(160, 71);
            this.totalno.Size = new System.Drawing.Size(150, 18);
            this.totalno.Text = "";
            // label34
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(5, 93);
            this.label34.Size = new System.Drawing.Size(150, 18);
            this.label34.Text = "Total Sistema";
            // totalsoft
            this.totalsoft.Name = "totalsoft";
            this.totalsoft.Location = new System.Drawing.Point(160, 93);
            this.totalsoft.Size = new System.Drawing.Size(150, 18);
            this.totalsoft.Text = "";
            // label35
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(5, 115);
            this.label35.Size = new System.Drawing.Size(150, 18);
            this.label35.Text = "Local";
            // totalloc
            this.totalloc.Name = "totalloc";
            this.totalloc.Location = new System.Drawing.Point(160, 115);
            this.totalloc.Size = new System.Drawing.Size(150, 18);
            this.totalloc.Text = "";
            // label36
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(5, 137);
            this.label36.Size = new System.Drawing.Size(150, 18);
            this.label36.Text = "Global";
            // global
            this.global.Name = "global";
            this.global.Location = new System.Drawing.Point(160, 137);
            this.global.Size = new System.Drawing.Size(150, 18);
            this.global.Text = "";
            // label37
            this.label37.Name = "label37";
            this.label37.Location = new System.Drawing.Point(5, 159);
            this.label37.Size = new System.Drawing.Size(150, 18);
            this.label37.Text = "Sucursales";
            // totsucarcos
            this.totsucarcos.Name = "totsucarcos";
            this.totsucarcos.Location = new System.Drawing.Point(160, 159);
            this.totsucarcos.Size = new System.Drawing.Size(150, 18);
            this.totsucarcos.Text = "";
            // label38
            this.label38.Name = "label38";
            this.label38.Location = new System.Drawing.Point(5, 181);
            this.label38.Size = new System.Drawing.Size(150, 18);
            this.label38.Text = "Arcos";
            // arcosxml
            this.arcosxml.Name = "arcosxml";
            this.arcosxml.Location = new System.Drawing.Point(160, 181);
            this.arcosxml.Size = new System.Drawing.Size(150, 18);
            this.arcosxml.Text = "";
            // label39
            this.label39.Name = "label39";
            this.label39.Location = new System.Drawing.Point(5, 203);
            this.label39.Size = new System.Drawing.Size(150, 18);
            this.label39.Text = "Circuito";
            // circxml
            this.circxml.Name = "circxml";
            this.circxml.Location = new System.Drawing.Point(160, 203);
            this.circxml.Size = new System.Drawing.Size(150, 18);
            this.circxml.Text = "";
            // label41
            this.label41.Name = "label41";
            this.label41.Location = new System.Drawing.Point(5, 225);
            this.label41.Size = new System.Drawing.Size(150, 18);
            this.label41.Text = "Berriozabal";
            // berxml
            this.berxml.Name = "berxml";
            this.berxml.Location = new System.Drawing.Point(160, 225);
            this.berxml.Size = new System.Drawing.Size(150, 18);
            this.berxml.Text = "";
            // label42
            this.label42.Name = "label42";
            this.label42.Location = new System.Drawing.Point(5, 247);
            this.label42.Size = new System.Drawing.Size(150, 18);
            this.label42.Text = "SAT";
            // satarcos
            this.satarcos.Name = "satarcos";
            this.satarcos.Location = new System.Drawing.Point(160, 247);
            this.satarcos.Size = new System.Drawing.Size(150, 18);
            this.satarcos.Text = "";
            // label43
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(5, 269);
            this.label43.Size = new System.Drawing.Size(150, 18);
            this.label43.Text = "Anticipos";
            // xmlanticipos
            this.xmlanticipos.Name = "xmlanticipos";
            this.xmlanticipos.Location = new System.Drawing.Point(160, 269);
            this.xmlanticipos.Size = new System.Drawing.Size(150, 18);
            this.xmlanticipos.Text = "";
            // label44
            this.label44.Name = "label44";
            this.label44.Location = new System.Drawing.Point(5, 291);
            this.label44.Size = new System.Drawing.Size(150, 18);
            this.label44.Text = "Timbrado";
            // xtarcos
            this.xtarcos.Name = "xtarcos";
            this.xtarcos.Location = new System.Drawing.Point(160, 291);
            this.xtarcos.Size = new System.Drawing.Size(150, 18);
            this.xtarcos.Text = "";
            // label45
            this.label45.Name = "label45";
            this.label45.Location = new System.Drawing.Point(5, 313);
            this.label45.Size = new System.Drawing.Size(150, 18);
            this.label45.Text = "Arcos";
            // satcir
            this.satcir.Name = "satcir";
            this.satcir.Location = new System.Drawing.Point(160, 313);
            this.satcir.Size = new System.Drawing.Size(150, 18);
            this.satcir.Text = "";
            // label46
            this.label46.Name = "label46";
            this.label46.Location = new System.Drawing.Point(5, 335);
            this.label46.Size = new System.Drawing.Size(150, 18);
            this.label46.Text = "Circuito";
            // satber
            this.satber.Name = "satber";
            this.satber.Location = new System.Drawing.Point(160, 335);
            this.satber.Size = new System.Drawing.Size(150, 18);
            this.satber.Text = "";
            // label47
            this.label47.Name = "label47";
            this.label47.Location = new System.Drawing.Point(5, 357);
            this.label47.Size = new System.Drawing.Size(150, 18);
            this.label47.Text = "Berriozabal";
            // xtimcir
            this.xtimcir.Name = "xtimcir";
            this.xtimcir.Location = new System.Drawing.Point(160, 357);
            this.xtimcir.Size = new System.Drawing.Size(150, 18);
            this.xtimcir.Text = "";
            // label49
            this.label49.Name = "label49";
            this.label49.Location = new System.Drawing.Point(5, 379);
            this.label49.Size = new System.Drawing.Size(150, 18);
            this.label49.Text = "SAT Timbrado";
            // xtimber
            this.xtimber.Name = "xtimber";
            this.xtimber.Location = new System.Drawing.Point(160, 379);
            this.xtimber.Size = new System.Drawing.Size(150, 18);
            this.xtimber.Text = "";
            // label32
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(320, 5);
            this.label32.Size = new System.Drawing.Size(100, 18);
            this.label32.Text = "";
            // totsucber
            this.totsucber.Name = "totsucber";
            this.totsucber.Location = new System.Drawing.Point(320, 30);
            this.totsucber.Size = new System.Drawing.Size(100, 18);
            this.totsucber.Text = "";
            // totsuccirc
            this.totsuccirc.Name = "totsuccirc";
            this.totsuccirc.Location = new System.Drawing.Point(320, 55);
            this.totsuccirc.Size = new System.Drawing.Size(100, 18);
            this.totsuccirc.Text = "";
            // xtsatarcos
            this.xtsatarcos.Name = "xtsatarcos";
            this.xtsatarcos.Location = new System.Drawing.Point(320, 80);
            this.xtsatarcos.Size = new System.Drawing.Size(100, 18);
            this.xtsatarcos.Text = "";
            // xtsatcirc
            this.xtsatcirc.Name = "xtsatcirc";
            this.xtsatcirc.Location = new System.Drawing.Point(320, 105);
            this.xtsatcirc.Size = new System.Drawing.Size(100, 18);
            this.xtsatcirc.Text = "";
            // xtsatber
            this.xtsatber.Name = "xtsatber";
            this.xtsatber.Location = new System.Drawing.Point(320, 130);
            this.xtsatber.Size = new System.Drawing.Size(100, 18);
            this.xtsatber.Text = "";
            // label63
            this.label63.Name = "label63";
            this.label63.Location = new System.Drawing.Point(10, 5);
            this.label63.Size = new System.Drawing.Size(300, 18);
            this.label63.Text = "XML ADA";
            // gridpolar
            this.gridpolar.Name = "gridpolar";
            this.gridpolar.Location = new System.Drawing.Point(10, 25);
            this.gridpolar.Size = new System.Drawing.Size(700, 600);
            this.gridpolar.AllowUserToAddRows = true;
            this.gridpolar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // label64
            this.label64.Name = "label64";
            this.label64.Location = new System.Drawing.Point(720, 5);
            this.label64.Size = new System.Drawing.Size(300, 18);
            this.label64.Text = "XML SAT";
            // Gridsat
            this.Gridsat.Name = "Gridsat";
            this.Gridsat.Location = new System.Drawing.Point(720, 25);
            this.Gridsat.Size = new System.Drawing.Size(700, 600);
            this.Gridsat.AllowUserToAddRows = true;
            this.Gridsat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // label65
            this.label65.Name = "label65";
            this.label65.Location = new System.Drawing.Point(10, 630);
            this.label65.Size = new System.Drawing.Size(700, 40);
            this.label65.Text = "";
            // label66
            this.label66.Name = "label66";
            this.label66.Location = new System.Drawing.Point(720, 630);
            this.label66.Size = new System.Drawing.Size(700, 40);
            this.label66.Text = "";
            // button35
            this.button35.Name = "button35";
            this.button35.Location = new System.Drawing.Point(1300, 680);
            this.button35.Size = new System.Drawing.Size(100, 28);
            this.button35.Text = "Cerrar";
            // pok
            this.pok.Name = "pok";
            this.pok.Location = new System.Drawing.Point(10, 690);
            this.pok.Size = new System.Drawing.Size(20, 20);
            this.pok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // pbad
            this.pbad.Name = "pbad";
            this.pbad.Location = new System.Drawing.Point(40, 690);
            this.pbad.Size = new System.Drawing.Size(20, 20);
            this.pbad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // label56
            this.label56.Name = "label56";
            this.label56.Location = new System.Drawing.Point(10, 12);
            this.label56.Size = new System.Drawing.Size(40, 20);
            this.label56.Text = "Anio";
            // cboanio
            this.cboanio.Name = "cboanio";
            this.cboanio.Location = new System.Drawing.Point(55, 10);
            this.cboanio.Size = new System.Drawing.Size(80, 20);
            // label57
            this.label57.Name = "label57";
            this.label57.Location = new System.Drawing.Point(145, 12);
            this.label57.Size = new System.Drawing.Size(40, 20);
            this.label57.Text = "Mes";
            // cbomes
            this.cbomes.Name = "cbomes";
            this.cbomes.Location = new System.Drawing.Point(190, 10);
            this.cbomes.Size = new System.Drawing.Size(60, 20);
            // label58
            this.label58.Name = "label58";
            this.label58.Location = new System.Drawing.Point(260, 12);
            this.label58.Size = new System.Drawing.Size(40, 20);
            this.label58.Text = "Tipo";
            // comboBox5
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Location = new System.Drawing.Point(305, 10);
            this.comboBox5.Size = new System.Drawing.Size(120, 20);
            // button29
            this.button29.Name = "button29";
            this.button29.Location = new System.Drawing.Point(435, 8);
            this.button29.Size = new System.Drawing.Size(120, 25);
            this.button29.Text = "Consultar DIOT";
            // button11
            this.button11.Name = "button11";
            this.button11.Location = new System.Drawing.Point(560, 8);
            this.button11.Size = new System.Drawing.Size(100, 25);
            this.button11.Text = "Consultar";
            // button32
            this.button32.Name = "button32";
            this.button32.Location = new System.Drawing.Point(665, 8);
            this.button32.Size = new System.Drawing.Size(130, 25);
            this.button32.Text = "Insertar XML ADA";
            // griddiot
            this.griddiot.Name = "griddiot";
            this.griddiot.Location = new System.Drawing.Point(10, 40);
            this.griddiot.Size = new System.Drawing.Size(1440, 760);
            this.griddiot.AllowUserToAddRows = true;
            this.griddiot.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(10, 22);
            this.label6.Size = new System.Drawing.Size(40, 20);
            this.label6.Text = "Anio";
            // calcyear
            this.calcyear.Name = "calcyear";
            this.calcyear.Location = new System.Drawing.Point(55, 20);
            this.calcyear.Size = new System.Drawing.Size(80, 20);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(145, 22);
            this.label7.Size = new System.Drawing.Size(40, 20);
            this.label7.Text = "Mes";
            // calcmonth
            this.calcmonth.Name = "calcmonth";
            this.calcmonth.Location = new System.Drawing.Point(190, 20);
            this.calcmonth.Size = new System.Drawing.Size(60, 20);
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(260, 18);
            this.button1.Size = new System.Drawing.Size(100, 25);
            this.button1.Text = "Calcular";
            // button8
            this.button8.Name = "button8";
            this.button8.Location = new System.Drawing.Point(365, 18);
            this.button8.Size = new System.Drawing.Size(80, 25);
            this.button8.Text = "IVA";
            // button9
            this.button9.Name = "button9";
            this.button9.Location = new System.Drawing.Point(450, 18);
            this.button9.Size = new System.Drawing.Size(80, 25);
            this.button9.Text = "ISR";
            // button2
            this.button2.Name = "button2";
            this.button2.Location = new System.Drawing.Point(1030, 18);
            this.button2.Size = new System.Drawing.Size(100, 25);
            this.button2.Text = "Cerrar";
            // tabControl2
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Location = new System.Drawing.Point(10, 50);
            this.tabControl2.Size = new System.Drawing.Size(1120, 700);
            // gridimpuestos
            this.gridimpuestos.Name = "gridimpuestos";
            this.gridimpuestos.Location = new System.Drawing.Point(5, 5);
            this.gridimpuestos.Size = new System.Drawing.Size(1100, 660);
            this.gridimpuestos.AllowUserToAddRows = true;
            this.gridimpuestos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridimpuestos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Ver });
            // gridisr
            this.gridisr.Name = "gridisr";
            this.gridisr.Location = new System.Drawing.Point(5, 5);
            this.gridisr.Size = new System.Drawing.Size(1100, 660);
            this.gridisr.AllowUserToAddRows = true;
            this.gridisr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridisr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewImageColumn3 });
            // treeView1
            this.treeView1.Name = "treeView1";
            this.treeView1.Location = new System.Drawing.Point(10, 20);
            this.treeView1.Size = new System.Drawing.Size(480, 330);
            // button36
            this.button36.Name = "button36";
            this.button36.Location = new System.Drawing.Point(390, 360);
            this.button36.Size = new System.Drawing.Size(100, 28);
            this.button36.Text = "Cerrar";
            // ocupadoA
            this.ocupadoA.Name = "ocupadoA";
            this.ocupadoA.Location = new System.Drawing.Point(226, 74);
            this.ocupadoA.Size = new System.Drawing.Size(214, 277);
            this.ocupadoA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.tabPage1.Controls.Add(this.menuStrip2);
            this.tabPage1.Controls.Add(this.Ltipocomprobante);
            this.tabPage1.Controls.Add(this.label59);
            this.tabPage1.Controls.Add(this.contador);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.textBox4);
            this.tabPage1.Controls.Add(this.button18);
            this.tabPage1.Controls.Add(this.button20);
            this.tabPage1.Controls.Add(this.button22);
            this.tabPage1.Controls.Add(this.button19);
            this.tabPage1.Controls.Add(this.Gridxml);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.griderror);
            this.tabPage1.Controls.Add(this.gridauditoria);
            this.tabPage1.Controls.Add(this.griddescuentos);
            this.tabPage2.Controls.Add(this.menuStrip3);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.fechini);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.fechfin);
            this.tabPage2.Controls.Add(this.button6);
            this.tabPage2.Controls.Add(this.button10);
            this.tabPage2.Controls.Add(this.button13);
            this.tabPage2.Controls.Add(this.button14);
            this.tabPage2.Controls.Add(this.button17);
            this.tabPage2.Controls.Add(this.button7);
            this.tabPage2.Controls.Add(this.button16);
            this.tabPage2.Controls.Add(this.button21);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.ocupado);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.modo);
            this.tabPage2.Controls.Add(this.mensaje);
            this.tabPage2.Controls.Add(this.noren);
            this.tabPage2.Controls.Add(this.larchivo);
            this.tabPage2.Controls.Add(this.UUID);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.btndown);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.pwds);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.comboBox1);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Controls.Add(this.button30);
            this.tabPage2.Controls.Add(this.button31);
            this.tabPage2.Controls.Add(this.label60);
            this.tabPage2.Controls.Add(this.directo);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.lingresos);
            this.panel1.Controls.Add(this.label55);
            this.panel1.Controls.Add(this.legresos);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.procesados);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.cancelados);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.cancelemi);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.lnomina);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.lcomplemento);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.mcomplementos);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblacklist);
            this.panel1.Controls.Add(this.label61);
            this.panel1.Controls.Add(this.fcompl);
            this.panel1.Controls.Add(this.label62);
            this.panel1.Controls.Add(this.errmet_form);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.cuantos);
            this.panel1.Controls.Add(this.lini2);
            this.panel1.Controls.Add(this.lfin2);
            this.panel1.Controls.Add(this.linicio);
            this.panel1.Controls.Add(this.lfin);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.label50);
            this.panel2.Controls.Add(this.pwd);
            this.panel2.Controls.Add(this.button28);
            this.panel3.Controls.Add(this.label54);
            this.panel3.Controls.Add(this.label51);
            this.panel3.Controls.Add(this.ldescarga);
            this.panel3.Controls.Add(this.label52);
            this.panel3.Controls.Add(this.lcantidad);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.comboBox2);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.cbobcoorigen);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.bcodestino);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.ult4);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.moneda);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.tc);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.beneficiario);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.rfctv);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.nametv);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.Controls.Add(this.noos);
            this.groupBox3.Controls.Add(this.button15);
            this.groupBox3.Controls.Add(this.button12);
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.tabPage3.Controls.Add(this.gridfind);
            this.tabPage3.Controls.Add(this.listView1);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.scrapini);
            this.tabPage4.Controls.Add(this.label29);
            this.tabPage4.Controls.Add(this.scrapfin);
            this.tabPage4.Controls.Add(this.button23);
            this.tabPage4.Controls.Add(this.button25);
            this.tabPage4.Controls.Add(this.button33);
            this.tabPage4.Controls.Add(this.button26);
            this.tabPage4.Controls.Add(this.button24);
            this.tabPage4.Controls.Add(this.button27);
            this.tabPage4.Controls.Add(this.button34);
            this.tabPage4.Controls.Add(this.gridaudit);
            this.tabPage4.Controls.Add(this.contaxml);
            this.tabPage4.Controls.Add(this.gridnofind);
            this.tabPage4.Controls.Add(this.gridonlyuuid);
            this.tabPage4.Controls.Add(this.rpertenece);
            this.tabPage4.Controls.Add(this.panel5);
            this.contaxml.Controls.Add(this.label30);
            this.contaxml.Controls.Add(this.noxml);
            this.contaxml.Controls.Add(this.label48);
            this.contaxml.Controls.Add(this.noreg);
            this.contaxml.Controls.Add(this.label31);
            this.contaxml.Controls.Add(this.totalsat);
            this.contaxml.Controls.Add(this.label33);
            this.contaxml.Controls.Add(this.totalno);
            this.contaxml.Controls.Add(this.label34);
            this.contaxml.Controls.Add(this.totalsoft);
            this.contaxml.Controls.Add(this.label35);
            this.contaxml.Controls.Add(this.totalloc);
            this.contaxml.Controls.Add(this.label36);
            this.contaxml.Controls.Add(this.global);
            this.contaxml.Controls.Add(this.label37);
            this.contaxml.Controls.Add(this.totsucarcos);
            this.contaxml.Controls.Add(this.label38);
            this.contaxml.Controls.Add(this.arcosxml);
            this.contaxml.Controls.Add(this.label39);
            this.contaxml.Controls.Add(this.circxml);
            this.contaxml.Controls.Add(this.label41);
            this.contaxml.Controls.Add(this.berxml);
            this.contaxml.Controls.Add(this.label42);
            this.contaxml.Controls.Add(this.satarcos);
            this.contaxml.Controls.Add(this.label43);
            this.contaxml.Controls.Add(this.xmlanticipos);
            this.contaxml.Controls.Add(this.label44);
            this.contaxml.Controls.Add(this.xtarcos);
            this.contaxml.Controls.Add(this.label45);
            this.contaxml.Controls.Add(this.satcir);
            this.contaxml.Controls.Add(this.label46);
            this.contaxml.Controls.Add(this.satber);
            this.contaxml.Controls.Add(this.label47);
            this.contaxml.Controls.Add(this.xtimcir);
            this.contaxml.Controls.Add(this.label49);
            this.contaxml.Controls.Add(this.xtimber);
            this.contaxml.Controls.Add(this.label32);
            this.contaxml.Controls.Add(this.totsucber);
            this.contaxml.Controls.Add(this.totsuccirc);
            this.contaxml.Controls.Add(this.xtsatarcos);
            this.contaxml.Controls.Add(this.xtsatcirc);
            this.contaxml.Controls.Add(this.xtsatber);
            this.panel5.Controls.Add(this.label63);
            this.panel5.Controls.Add(this.gridpolar);
            this.panel5.Controls.Add(this.label64);
            this.panel5.Controls.Add(this.Gridsat);
            this.panel5.Controls.Add(this.label65);
            this.panel5.Controls.Add(this.label66);
            this.panel5.Controls.Add(this.button35);
            this.panel5.Controls.Add(this.pok);
            this.panel5.Controls.Add(this.pbad);
            this.tabPage7.Controls.Add(this.label56);
            this.tabPage7.Controls.Add(this.cboanio);
            this.tabPage7.Controls.Add(this.label57);
            this.tabPage7.Controls.Add(this.cbomes);
            this.tabPage7.Controls.Add(this.label58);
            this.tabPage7.Controls.Add(this.comboBox5);
            this.tabPage7.Controls.Add(this.button29);
            this.tabPage7.Controls.Add(this.button11);
            this.tabPage7.Controls.Add(this.button32);
            this.tabPage7.Controls.Add(this.griddiot);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.calcyear);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.calcmonth);
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.button8);
            this.groupBox4.Controls.Add(this.button9);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.tabControl2);
            this.tabPage5.Controls.Add(this.gridimpuestos);
            this.tabPage6.Controls.Add(this.gridisr);
            this.groupBox5.Controls.Add(this.treeView1);
            this.groupBox5.Controls.Add(this.button36);
            this.panel4.Controls.Add(this.ocupadoA);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Cargar XML";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Administracion";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Busqueda";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "SAT";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "DIOT";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "IVA";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "ISR";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.salirToolStripMenuItem, this.reporteToolStripMenuItem, this.leerExcelToolStripMenuItem, this.ayudaToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1 });
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem2, this.toolStripMenuItem3 });
            this.menuStrip3.Name = "menuStrip3";
            this.menuStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.reporteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.impuestosToolStripMenuItem });
            this.leerExcelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.canceladosToolStripMenuItem, this.canceladosToolStripMenuItem1, this.depositosToolStripMenuItem, this.tansferirToolStripMenuItem });
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.egresosToolStripMenuItem, this.ingresosToolStripMenuItem, this.nominaToolStripMenuItem, this.enviarServidorToolStripMenuItem });
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.verEgresosToolStripMenuItem, this.excelToolStripMenuItem, this.cVSToolStripMenuItem, this.verToolStripMenuItem });
            this.verEgresosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.porPeriodoToolStripMenuItem, this.porUUIDToolStripMenuItem, this.porProveedorToolStripMenuItem, this.porFacturaToolStripMenuItem });
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.verToolStripMenuItem1, this.excelToolStripMenuItem1, this.cSVToolStripMenuItem });
            this.verToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.porPeriodoToolStripMenuItem1 });
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Text = "Salir";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Cargar XML";
            this.egresosToolStripMenuItem.Name = "egresosToolStripMenuItem";
            this.egresosToolStripMenuItem.Text = "Egresos";
            this.ingresosToolStripMenuItem.Name = "ingresosToolStripMenuItem";
            this.ingresosToolStripMenuItem.Text = "Ingresos";
            this.enviarServidorToolStripMenuItem.Name = "enviarServidorToolStripMenuItem";
            this.enviarServidorToolStripMenuItem.Text = "Enviar Servidor";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Egresos";
            this.verEgresosToolStripMenuItem.Name = "verEgresosToolStripMenuItem";
            this.verEgresosToolStripMenuItem.Text = "Ver";
            this.verToolStripMenuItem.Name = "verToolStripMenuItem";
            this.verToolStripMenuItem.Text = "Ver";
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Text = "Excel";
            this.cVSToolStripMenuItem.Name = "cVSToolStripMenuItem";
            this.cVSToolStripMenuItem.Text = "CVS";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Ingresos";
            this.verToolStripMenuItem1.Name = "verToolStripMenuItem1";
            this.verToolStripMenuItem1.Text = "Ver";
            this.excelToolStripMenuItem1.Name = "excelToolStripMenuItem1";
            this.excelToolStripMenuItem1.Text = "Excel";
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Text = "CSV";
            this.leerExcelToolStripMenuItem.Name = "leerExcelToolStripMenuItem";
            this.leerExcelToolStripMenuItem.Text = "Leer Excel";
            this.canceladosToolStripMenuItem.Name = "canceladosToolStripMenuItem";
            this.canceladosToolStripMenuItem.Text = "Cancelados";
            this.depositosToolStripMenuItem.Name = "depositosToolStripMenuItem";
            this.depositosToolStripMenuItem.Text = "Depositos";
            this.reporteToolStripMenuItem.Name = "reporteToolStripMenuItem";
            this.reporteToolStripMenuItem.Text = "Reporte";
            this.impuestosToolStripMenuItem.Name = "impuestosToolStripMenuItem";
            this.impuestosToolStripMenuItem.Text = "Impuestos";
            this.porPeriodoToolStripMenuItem.Name = "porPeriodoToolStripMenuItem";
            this.porPeriodoToolStripMenuItem.Text = "Por Periodo";
            this.porUUIDToolStripMenuItem.Name = "porUUIDToolStripMenuItem";
            this.porUUIDToolStripMenuItem.Text = "Por UUID";
            this.porProveedorToolStripMenuItem.Name = "porProveedorToolStripMenuItem";
            this.porProveedorToolStripMenuItem.Text = "Por Proveedor";
            this.porFacturaToolStripMenuItem.Name = "porFacturaToolStripMenuItem";
            this.porFacturaToolStripMenuItem.Text = "Por Cheque";
            this.porPeriodoToolStripMenuItem1.Name = "porPeriodoToolStripMenuItem1";
            this.porPeriodoToolStripMenuItem1.Text = "Por Periodo";
            this.nominaToolStripMenuItem.Name = "nominaToolStripMenuItem";
            this.nominaToolStripMenuItem.Text = "Nomina";
            this.canceladosToolStripMenuItem1.Name = "canceladosToolStripMenuItem1";
            this.canceladosToolStripMenuItem1.Text = "Cancelados Emitidos";
            this.tansferirToolStripMenuItem.Name = "tansferirToolStripMenuItem";
            this.tansferirToolStripMenuItem.Text = "Transferir";
            this.ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            this.ayudaToolStripMenuItem.Text = "Ayuda";
            this.Seleccion.Name = "Seleccion";
            this.Seleccion.HeaderText = "Sel";
            this.PDF.Name = "PDF";
            this.PDF.HeaderText = "PDF";
            this.PDF.Width = 40;
            this.XML.Name = "XML";
            this.XML.HeaderText = "XML";
            this.XML.Width = 40;
            this.Editar.Name = "Editar";
            this.Editar.HeaderText = "Pago";
            this.Editar.Width = 40;
            this.Ver.Name = "Ver";
            this.Ver.HeaderText = "Ver";
            this.Ver.Width = 40;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.HeaderText = "PDF";
            this.dataGridViewImageColumn1.Width = 40;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.HeaderText = "XML";
            this.dataGridViewImageColumn2.Width = 40;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.HeaderText = "Ver";
            this.dataGridViewImageColumn3.Width = 40;
            this.cbomes.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.calcmonth.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            for (int anio = System.DateTime.Now.Year - 5; anio <= System.DateTime.Now.Year; anio++) { this.cboanio.Items.Add(anio.ToString()); this.calcyear.Items.Add(anio.ToString()); }
            this.treeView1.Nodes.Add("Diot");
            this.treeView1.Nodes.Add("Cargar XML");
            this.treeView1.Nodes.Add("Polizas");
            this.pok.Image = global::test2.Properties.Resources.accept;
            this.pbad.Image = global::test2.Properties.Resources.cancel;
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupadoA.Image = global::test2.Properties.Resources.clock;
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox1.Name = "richTextBox1";
            this.dlg.FileName = "";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            this.button19.Click += new System.EventHandler(this.button19_Click);
            this.button20.Click += new System.EventHandler(this.button20_Click);
            this.button18.Click += new System.EventHandler(this.button18_Click);
            this.button16.Click += new System.EventHandler(this.button16_Click_1);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.porPeriodoToolStripMenuItem.Click += new System.EventHandler(this.porPeriodoToolStripMenuItem_Click);
            this.enviarServidorToolStripMenuItem.Click += new System.EventHandler(this.enviarServidorToolStripMenuItem_Click);
            this.directo.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.directo_ColumnHeaderMouseClick);
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.button15.Click += new System.EventHandler(this.button15_Click);
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.comboBox2.Leave += new System.EventHandler(this.comboBox2_Leave);
            this.button23.Click += new System.EventHandler(this.button23_Click);
            this.button24.Click += new System.EventHandler(this.button24_Click);
            this.button27.Click += new System.EventHandler(this.button27_Click);
            this.porProveedorToolStripMenuItem.Click += new System.EventHandler(this.porProveedorToolStripMenuItem_Click);
            this.canceladosToolStripMenuItem.Click += new System.EventHandler(this.canceladosToolStripMenuItem_Click);
            this.porUUIDToolStripMenuItem.Click += new System.EventHandler(this.porUUIDToolStripMenuItem_Click);
            this.impuestosToolStripMenuItem.Click += new System.EventHandler(this.impuestosToolStripMenuItem_Click);
            this.cVSToolStripMenuItem.Click += new System.EventHandler(this.cVSToolStripMenuItem_Click);
            this.ingresosToolStripMenuItem.Click += new System.EventHandler(this.ingresosToolStripMenuItem_Click);
            this.verToolStripMenuItem1.Click += new System.EventHandler(this.verToolStripMenuItem1_Click);
            this.porPeriodoToolStripMenuItem1.Click += new System.EventHandler(this.porPeriodoToolStripMenuItem1_Click);
            this.excelToolStripMenuItem1.Click += new System.EventHandler(this.excelToolStripMenuItem1_Click);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            this.btndown.Click += new System.EventHandler(this.btndown_Click_1);
            this.button28.Click += new System.EventHandler(this.button28_Click);
            this.button25.Click += new System.EventHandler(this.button25_Click);
            this.button26.Click += new System.EventHandler(this.button26_Click);
            this.button16.Click += new System.EventHandler(this.button16_Click);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.gridfind.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridfind_CellContentClick);
            this.directo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.directo_CellClick);
            this.button13.Click += new System.EventHandler(this.button13_Click);
            this.button14.Click += new System.EventHandler(this.button14_Click);
            this.directo.DoubleClick += new System.EventHandler(this.directo_DoubleClick);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.egresosToolStripMenuItem.Click += new System.EventHandler(this.egresosToolStripMenuItem_Click);
            this.button22.Click += new System.EventHandler(this.button22_Click);
            this.button32.Click += new System.EventHandler(this.button32_Click);
            this.button33.Click += new System.EventHandler(this.button33_Click);
            this.button34.Click += new System.EventHandler(this.button34_Click);
            this.button35.Click += new System.EventHandler(this.button35_Click);
            this.button29.Click += new System.EventHandler(this.button29_Click);
            this.ayudaToolStripMenuItem.Click += new System.EventHandler(this.ayudaToolStripMenuItem_Click);
            this.button36.Click += new System.EventHandler(this.button36_Click);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.nominaToolStripMenuItem.Click += new System.EventHandler(this.nominaToolStripMenuItem_Click);
            this.gridauditoria.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridauditoria_CellClick);
            this.gridimpuestos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridimpuestos_CellClick);
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            this.porFacturaToolStripMenuItem.Click += new System.EventHandler(this.porFacturaToolStripMenuItem_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1480, 880);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ctrlftp";
            this.Text = "ADA Administrador de Archivos";
            this.panel4.BringToFront();
            this.groupBox4.BringToFront();
            this.groupBox5.BringToFront();
            this.groupBox3.BringToFront();
            this.groupBox1.BringToFront();
            this.panel3.BringToFront();
            this.panel5.BringToFront();
            ((System.ComponentModel.ISupportInitialize)(this.Gridxml)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridfind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridaudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridnofind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridonlyuuid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ocupadoA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridauditoria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridimpuestos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridisr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griddescuentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridpolar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gridsat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griddiot)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.contaxml.ResumeLayout(false);
            this.contaxml.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.menuStrip3.ResumeLayout(false);
            this.menuStrip3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabControl2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
