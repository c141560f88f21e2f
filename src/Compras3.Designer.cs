// Disenador de Compras3 (cuentas por pagar): el primer commit declara los controles (Compras3.cs) y llama a
// InitializeComponent sin definirlo. Crea cada control declarado, lo coloca y conecta cada manejador al control que su nombre indica.
// Cada etiqueta nombra el campo que tiene a su derecha; los controles que ningun codigo lee ni maneja quedan ocultos.
namespace test2
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    partial class Compras3
    {
        private void InitializeComponent()
        {
            this.ocupado = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.altaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.videoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.video2ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.insertarRenglonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarAyudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.seleccionados = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.filepdf = new System.Windows.Forms.Label();
            this.partidas = new System.Windows.Forms.DataGridView();
            this.Errores = new System.Windows.Forms.RichTextBox();
            this.chkaddctas = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.button13 = new System.Windows.Forms.Button();
            this.dif = new System.Windows.Forms.TextBox();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.thaber = new System.Windows.Forms.TextBox();
            this.tdebe = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.ventanaparidad = new System.Windows.Forms.GroupBox();
            this.ltc = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ltc2 = new System.Windows.Forms.TextBox();
            this.lmoneda = new System.Windows.Forms.ComboBox();
            this.lprov = new System.Windows.Forms.Label();
            this.luuid = new System.Windows.Forms.Label();
            this.lfac = new System.Windows.Forms.Label();
            this.loper = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lsumiva = new System.Windows.Forms.Label();
            this.copiarRenglonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.bcodestino = new System.Windows.Forms.ComboBox();
            this.ult4 = new System.Windows.Forms.TextBox();
            this.moneda = new System.Windows.Forms.ComboBox();
            this.textBox37 = new System.Windows.Forms.TextBox();
            this.tc = new System.Windows.Forms.TextBox();
            this.textBox36 = new System.Windows.Forms.TextBox();
            this.textBox31 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.textBox29 = new System.Windows.Forms.TextBox();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.cbobcoorigen = new System.Windows.Forms.ComboBox();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tipo = new System.Windows.Forms.ComboBox();
            this.fpoliza = new DateTimePickerTexto();
            this.comentario = new System.Windows.Forms.TextBox();
            this.referencia = new System.Windows.Forms.TextBox();
            this.newpoliza = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.XML = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Cuenta = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Descripcion = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.newbase = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.menuStrip3 = new System.Windows.Forms.MenuStrip();
            this.nuevaServiciosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grabarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linealToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelaPagoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.qtc = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.montos = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.pagoselect = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.lhaber = new System.Windows.Forms.Label();
            this.ldebe = new System.Windows.Forms.Label();
            this.textBox42 = new System.Windows.Forms.TextBox();
            this.cuantobanco = new System.Windows.Forms.TextBox();
            this.textBox41 = new System.Windows.Forms.TextBox();
            this.newbalance = new System.Windows.Forms.TextBox();
            this.textBox40 = new System.Windows.Forms.TextBox();
            this.mtobanco = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tcoriginal = new System.Windows.Forms.Label();
            this.pgousd = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.perogan = new System.Windows.Forms.Label();
            this.diftc = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.eltc = new System.Windows.Forms.TextBox();
            this.textBox38 = new System.Windows.Forms.TextBox();
            this.serie = new System.Windows.Forms.Label();
            this.textBox35 = new System.Windows.Forms.TextBox();
            this.noprov = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Gridanticipos = new System.Windows.Forms.DataGridView();
            this.qdesc = new System.Windows.Forms.Label();
            this.qcuenta = new System.Windows.Forms.Label();
            this.uuid = new System.Windows.Forms.Label();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gridpagos = new System.Windows.Forms.DataGridView();
            this.porpagar = new System.Windows.Forms.CheckBox();
            this.pagoecho = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new DateTimePickerTexto();
            this.dateTimePicker1 = new DateTimePickerTexto();
            this.gridfacturas = new System.Windows.Forms.DataGridView();
            this.Seleccionar = new System.Windows.Forms.DataGridViewImageColumn();
            this.button7 = new System.Windows.Forms.Button();
            this.cboprov = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ivapago = new System.Windows.Forms.Label();
            this.ivatot = new System.Windows.Forms.Label();
            this.lpago = new System.Windows.Forms.Label();
            this.lpagar = new System.Windows.Forms.Label();
            this.gridtodas = new System.Windows.Forms.DataGridView();
            this.Borrar = new System.Windows.Forms.DataGridViewImageColumn();
            this.button10 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tcpago = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.qnc = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.ctafin = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.godesc = new System.Windows.Forms.Label();
            this.gocta = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.ctadest = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cbomoneda = new System.Windows.Forms.ComboBox();
            this.bcodest = new System.Windows.Forms.ComboBox();
            this.ieps = new System.Windows.Forms.TextBox();
            this.textBox32 = new System.Windows.Forms.TextBox();
            this.cedul = new System.Windows.Forms.TextBox();
            this.textBox30 = new System.Windows.Forms.TextBox();
            this.isrret = new System.Windows.Forms.TextBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.ivaret = new System.Windows.Forms.TextBox();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.xpagar = new System.Windows.Forms.TextBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.ivaparcial = new System.Windows.Forms.TextBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.iva = new System.Windows.Forms.TextBox();
            this.parcial = new System.Windows.Forms.TextBox();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.Nocheque = new System.Windows.Forms.TextBox();
            this.son4 = new System.Windows.Forms.Label();
            this.bcoorig2 = new System.Windows.Forms.ComboBox();
            this.fechapago = new DateTimePickerTexto();
            this.cbometodo = new System.Windows.Forms.ComboBox();
            this.cbobanco = new System.Windows.Forms.ComboBox();
            this.monto = new System.Windows.Forms.TextBox();
            this.facxpagar = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.rfctv = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.nametv = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.beneficiario = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cancelarLecturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elrfc = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.taxs = new System.Windows.Forms.DataGridView();
            this.lecturaComplementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lwhois = new System.Windows.Forms.Label();
            this.lpoliza = new System.Windows.Forms.Label();
            this.ladescontar = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aceptarPagoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crearChequeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lecturaNotaCreditoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aplicacionAnticipoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.complementosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.lecturaCEPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.horaspei = new System.Windows.Forms.TextBox();
            this.clavespei = new System.Windows.Forms.TextBox();
            this.claverastreo = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.qpoliza = new System.Windows.Forms.Label();
            this.uuid2 = new System.Windows.Forms.Label();
            this.elfecha = new System.Windows.Forms.Label();
            this.elserie = new System.Windows.Forms.Label();
            this.elfactura = new System.Windows.Forms.Label();
            this.eltotal = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.rfc2 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.elnombre = new System.Windows.Forms.Label();
            this.elnoprov = new System.Windows.Forms.Label();
            this.gridcomplemento = new System.Windows.Forms.DataGridView();
            this.nocertispei = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.cadenacda = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.fechaop = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.mtopago = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cuentasrecep = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.bancosrecep = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.bcosemisor = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.ctasemisor = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picmonto = new System.Windows.Forms.PictureBox();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.menuStrip4 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirPolizaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aceptarDatosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label62 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.nameprov = new System.Windows.Forms.Label();
            this.porMovExistenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajustarCantidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button8 = new System.Windows.Forms.Button();
            this.agregarArticulosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noos = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.transferirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.lecturaWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // ocupado
            this.ocupado.Name = "ocupado";
            this.ocupado.Text = "ocupado";
            this.ocupado.Location = new Point(1500, 4);
            this.ocupado.Size = new Size(48, 48);
            this.ocupado.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.ocupado);
            // tabControl1
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Text = "tabControl1";
            this.tabControl1.Location = new Point(4, 108);
            this.tabControl1.Size = new Size(1570, 840);
            this.Controls.Add(this.tabControl1);
            // tabPage1
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Polizas";
            this.tabPage1.AutoScroll = true;
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage1);
            // menuStrip2
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Text = "menuStrip2";
            this.menuStrip2.Dock = DockStyle.Top;
            this.tabPage1.Controls.Add(this.menuStrip2);
            // altaToolStripMenuItem
            this.altaToolStripMenuItem.Name = "altaToolStripMenuItem";
            this.altaToolStripMenuItem.Text = "Alta";
            this.menuStrip2.Items.Add(this.altaToolStripMenuItem);
            // consultaToolStripMenuItem
            this.consultaToolStripMenuItem.Name = "consultaToolStripMenuItem";
            this.consultaToolStripMenuItem.Text = "Consulta";
            this.menuStrip2.Items.Add(this.consultaToolStripMenuItem);
            // toolStripMenuItem3
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Ayuda";
            this.menuStrip2.Items.Add(this.toolStripMenuItem3);
            // videoToolStripMenuItem1
            this.videoToolStripMenuItem1.Name = "videoToolStripMenuItem1";
            this.videoToolStripMenuItem1.Text = "Video";
            this.toolStripMenuItem3.DropDownItems.Add(this.videoToolStripMenuItem1);
            // video2ToolStripMenuItem1
            this.video2ToolStripMenuItem1.Name = "video2ToolStripMenuItem1";
            this.video2ToolStripMenuItem1.Text = "Video2";
            this.toolStripMenuItem3.DropDownItems.Add(this.video2ToolStripMenuItem1);
            // insertarRenglonToolStripMenuItem
            this.insertarRenglonToolStripMenuItem.Name = "insertarRenglonToolStripMenuItem";
            this.insertarRenglonToolStripMenuItem.Text = "Insertar Renglon";
            this.menuStrip2.Items.Add(this.insertarRenglonToolStripMenuItem);
            // comoToolStripMenuItem
            this.comoToolStripMenuItem.Name = "comoToolStripMenuItem";
            this.comoToolStripMenuItem.Text = "Como";
            this.toolStripMenuItem3.DropDownItems.Add(this.comoToolStripMenuItem);
            // buscarAyudaToolStripMenuItem
            this.buscarAyudaToolStripMenuItem.Name = "buscarAyudaToolStripMenuItem";
            this.buscarAyudaToolStripMenuItem.Text = "Buscar Ayuda";
            this.toolStripMenuItem3.DropDownItems.Add(this.buscarAyudaToolStripMenuItem);
            // toolStripMenuItem6
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Visible = false;
            this.toolStripMenuItem6.Text = "";
            this.toolStripMenuItem3.DropDownItems.Add(this.toolStripMenuItem6);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Poliza";
            this.groupBox1.Location = new Point(4, 4);
            this.groupBox1.Size = new Size(1390, 100);
            this.Controls.Add(this.groupBox1);
            // checkBox2
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "Cuenta Compras";
            this.checkBox2.Location = new Point(332, 18);
            this.checkBox2.Size = new Size(130, 22);
            this.groupBox1.Controls.Add(this.checkBox2);
            // checkBox1
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "Por Articulo";
            this.checkBox1.Location = new Point(216, 18);
            this.checkBox1.Size = new Size(110, 22);
            this.groupBox1.Controls.Add(this.checkBox1);
            // comboBox1
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Location = new Point(64, 18);
            this.comboBox1.Size = new Size(146, 22);
            this.comboBox1.Items.AddRange(new object[] { "Provision", "Flujo", "Asignacion" });
            this.groupBox1.Controls.Add(this.comboBox1);
            // label1
            this.label1.Name = "label1";
            this.label1.Text = "";
            this.label1.Location = new Point(604, 18);
            this.label1.Size = new Size(110, 22);
            this.groupBox1.Controls.Add(this.label1);
            // seleccionados
            this.seleccionados.Name = "seleccionados";
            this.seleccionados.Text = "";
            this.seleccionados.Location = new Point(720, 18);
            this.seleccionados.Size = new Size(150, 22);
            this.groupBox1.Controls.Add(this.seleccionados);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Text = "dataGridView1";
            this.dataGridView1.Location = new Point(4, 30);
            this.dataGridView1.Size = new Size(1550, 330);
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tabPage1.Controls.Add(this.dataGridView1);
            // filepdf
            this.filepdf.Name = "filepdf";
            this.filepdf.Text = "";
            this.filepdf.Location = new Point(876, 18);
            this.filepdf.Size = new Size(300, 22);
            this.groupBox1.Controls.Add(this.filepdf);
            // partidas
            this.partidas.Name = "partidas";
            this.partidas.Text = "partidas";
            this.partidas.Location = new Point(4, 396);
            this.partidas.Size = new Size(770, 200);
            this.partidas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tabPage1.Controls.Add(this.partidas);
            // Errores
            this.Errores.Name = "Errores";
            this.Errores.Location = new Point(4, 602);
            this.Errores.Size = new Size(1550, 200);
            this.tabPage1.Controls.Add(this.Errores);
            // chkaddctas
            this.chkaddctas.Name = "chkaddctas";
            this.chkaddctas.Text = "Subcuenta Prov.";
            this.chkaddctas.Location = new Point(468, 18);
            this.chkaddctas.Size = new Size(130, 22);
            this.groupBox1.Controls.Add(this.chkaddctas);
            // checkBox3
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Visible = false;
            this.checkBox3.Text = "";
            this.checkBox3.Location = new Point(878, 18);
            this.checkBox3.Size = new Size(116, 22);
            this.groupBox1.Controls.Add(this.checkBox3);
            // button13
            this.button13.Name = "button13";
            this.button13.Text = "Salir";
            this.button13.Location = new Point(1182, 18);
            this.button13.Size = new Size(80, 22);
            this.groupBox1.Controls.Add(this.button13);
            // dif
            this.dif.Name = "dif";
            this.dif.Location = new Point(374, 364);
            this.dif.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.dif);
            // textBox15
            this.textBox15.Name = "textBox15";
            this.textBox15.Visible = false;
            this.textBox15.Location = new Point(124, 364);
            this.textBox15.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.textBox15);
            // thaber
            this.thaber.Name = "thaber";
            this.thaber.Location = new Point(252, 364);
            this.thaber.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.thaber);
            // tdebe
            this.tdebe.Name = "tdebe";
            this.tdebe.Location = new Point(130, 364);
            this.tdebe.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.tdebe);
            // textBox13
            this.textBox13.Name = "textBox13";
            this.textBox13.Visible = false;
            this.textBox13.Location = new Point(484, 364);
            this.textBox13.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.textBox13);
            // textBox12
            this.textBox12.Name = "textBox12";
            this.textBox12.Visible = false;
            this.textBox12.Location = new Point(604, 364);
            this.textBox12.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.textBox12);
            // ventanaparidad
            this.ventanaparidad.Name = "ventanaparidad";
            this.ventanaparidad.Text = "Paridad";
            this.ventanaparidad.Location = new Point(500, 100);
            this.ventanaparidad.Size = new Size(560, 160);
            this.tabPage1.Controls.Add(this.ventanaparidad);
            // ltc
            this.ltc.Name = "ltc";
            this.ltc.Text = "Debe / Haber / Dif.";
            this.ltc.Location = new Point(4, 364);
            this.ltc.Size = new Size(120, 22);
            this.tabPage1.Controls.Add(this.ltc);
            // label6
            this.label6.Name = "label6";
            this.label6.Text = "";
            this.label6.Location = new Point(128, 18);
            this.label6.Size = new Size(116, 22);
            this.ventanaparidad.Controls.Add(this.label6);
            // label5
            this.label5.Name = "label5";
            this.label5.Text = "IVA / IVA Pago";
            this.label5.Location = new Point(294, 18);
            this.label5.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.label5);
            // label4
            this.label4.Name = "label4";
            this.label4.Text = "Saldo / Pago";
            this.label4.Location = new Point(6, 18);
            this.label4.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.label4);
            // label2
            this.label2.Name = "label2";
            this.label2.Text = "Seleccionado";
            this.label2.Location = new Point(6, 18);
            this.label2.Size = new Size(90, 22);
            this.groupBox3.Controls.Add(this.label2);
            // ltc2
            this.ltc2.Name = "ltc2";
            this.ltc2.Location = new Point(128, 44);
            this.ltc2.Size = new Size(116, 22);
            this.ventanaparidad.Controls.Add(this.ltc2);
            // lmoneda
            this.lmoneda.Name = "lmoneda";
            this.lmoneda.Location = new Point(248, 44);
            this.lmoneda.Size = new Size(146, 22);
            this.ventanaparidad.Controls.Add(this.lmoneda);
            // lprov
            this.lprov.Name = "lprov";
            this.lprov.Text = "Proveedor";
            this.lprov.Location = new Point(112, 18);
            this.lprov.Size = new Size(70, 22);
            this.groupBox5.Controls.Add(this.lprov);
            // luuid
            this.luuid.Name = "luuid";
            this.luuid.Text = "Diferencia";
            this.luuid.Location = new Point(422, 44);
            this.luuid.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.luuid);
            // lfac
            this.lfac.Name = "lfac";
            this.lfac.Text = "Cuenta";
            this.lfac.Location = new Point(6, 18);
            this.lfac.Size = new Size(60, 22);
            this.groupBox4.Controls.Add(this.lfac);
            // loper
            this.loper.Name = "loper";
            this.loper.Text = "";
            this.loper.Location = new Point(248, 70);
            this.loper.Size = new Size(116, 22);
            this.ventanaparidad.Controls.Add(this.loper);
            // button1
            this.button1.Name = "button1";
            this.button1.Visible = false;
            this.button1.Text = "";
            this.button1.Location = new Point(368, 70);
            this.button1.Size = new Size(96, 22);
            this.ventanaparidad.Controls.Add(this.button1);
            // lsumiva
            this.lsumiva.Name = "lsumiva";
            this.lsumiva.Text = "";
            this.lsumiva.Location = new Point(496, 364);
            this.lsumiva.Size = new Size(116, 22);
            this.tabPage1.Controls.Add(this.lsumiva);
            // copiarRenglonToolStripMenuItem
            this.copiarRenglonToolStripMenuItem.Name = "copiarRenglonToolStripMenuItem";
            this.copiarRenglonToolStripMenuItem.Text = "Copiar Renglon";
            this.menuStrip2.Items.Add(this.copiarRenglonToolStripMenuItem);
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Flujo";
            this.groupBox2.Location = new Point(291, 42);
            this.groupBox2.Size = new Size(1190, 298);
            this.tabPage1.Controls.Add(this.groupBox2);
            // button3
            this.button3.Name = "button3";
            this.button3.Visible = false;
            this.button3.Text = "";
            this.button3.Location = new Point(8, 18);
            this.button3.Size = new Size(96, 22);
            this.groupBox2.Controls.Add(this.button3);
            // button2
            this.button2.Name = "button2";
            this.button2.Text = "Aceptar";
            this.button2.Location = new Point(8, 96);
            this.button2.Size = new Size(96, 22);
            this.groupBox2.Controls.Add(this.button2);
            // bcodestino
            this.bcodestino.Name = "bcodestino";
            this.bcodestino.Location = new Point(610, 18);
            this.bcodestino.Size = new Size(146, 22);
            this.groupBox2.Controls.Add(this.bcodestino);
            // ult4
            this.ult4.Name = "ult4";
            this.ult4.Location = new Point(838, 18);
            this.ult4.Size = new Size(80, 22);
            this.groupBox2.Controls.Add(this.ult4);
            // moneda
            this.moneda.Name = "moneda";
            this.moneda.Location = new Point(114, 44);
            this.moneda.Size = new Size(146, 22);
            this.groupBox2.Controls.Add(this.moneda);
            // textBox37
            this.textBox37.Name = "textBox37";
            this.textBox37.Visible = false;
            this.textBox37.Location = new Point(628, 18);
            this.textBox37.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox37);
            // tc
            this.tc.Name = "tc";
            this.tc.Location = new Point(266, 44);
            this.tc.Size = new Size(80, 22);
            this.groupBox2.Controls.Add(this.tc);
            // textBox36
            this.textBox36.Name = "textBox36";
            this.textBox36.Visible = false;
            this.textBox36.Location = new Point(868, 18);
            this.textBox36.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox36);
            // textBox31
            this.textBox31.Name = "textBox31";
            this.textBox31.Visible = false;
            this.textBox31.Location = new Point(988, 18);
            this.textBox31.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox31);
            // comboBox2
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Location = new Point(114, 18);
            this.comboBox2.Size = new Size(146, 22);
            this.groupBox2.Controls.Add(this.comboBox2);
            // textBox29
            this.textBox29.Name = "textBox29";
            this.textBox29.Visible = false;
            this.textBox29.Location = new Point(158, 44);
            this.textBox29.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox29);
            // textBox28
            this.textBox28.Name = "textBox28";
            this.textBox28.Visible = false;
            this.textBox28.Location = new Point(278, 44);
            this.textBox28.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox28);
            // cbobcoorigen
            this.cbobcoorigen.Name = "cbobcoorigen";
            this.cbobcoorigen.Location = new Point(362, 18);
            this.cbobcoorigen.Size = new Size(146, 22);
            this.groupBox2.Controls.Add(this.cbobcoorigen);
            // textBox27
            this.textBox27.Name = "textBox27";
            this.textBox27.Visible = false;
            this.textBox27.Location = new Point(548, 44);
            this.textBox27.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.textBox27);
            // label3
            this.label3.Name = "label3";
            this.label3.Text = "Carga";
            this.label3.Location = new Point(8, 18);
            this.label3.Size = new Size(50, 22);
            this.groupBox1.Controls.Add(this.label3);
            // label7
            this.label7.Name = "label7";
            this.label7.Text = "Comentario";
            this.label7.Location = new Point(404, 44);
            this.label7.Size = new Size(80, 22);
            this.groupBox1.Controls.Add(this.label7);
            // label8
            this.label8.Name = "label8";
            this.label8.Text = "Tipo";
            this.label8.Location = new Point(8, 44);
            this.label8.Size = new Size(50, 22);
            this.groupBox1.Controls.Add(this.label8);
            // label9
            this.label9.Name = "label9";
            this.label9.Text = "Fecha";
            this.label9.Location = new Point(216, 44);
            this.label9.Size = new Size(50, 22);
            this.groupBox1.Controls.Add(this.label9);
            // tipo
            this.tipo.Name = "tipo";
            this.tipo.Location = new Point(64, 44);
            this.tipo.Size = new Size(146, 22);
            this.tipo.Items.AddRange(new object[] { "D iario", "E greso" });
            this.groupBox1.Controls.Add(this.tipo);
            // fpoliza
            this.fpoliza.Name = "fpoliza";
            this.fpoliza.Location = new Point(272, 44);
            this.fpoliza.Size = new Size(126, 22);
            this.fpoliza.Format = DateTimePickerFormat.Short;
            this.groupBox1.Controls.Add(this.fpoliza);
            // comentario
            this.comentario.Name = "comentario";
            this.comentario.Location = new Point(490, 44);
            this.comentario.Size = new Size(200, 22);
            this.groupBox1.Controls.Add(this.comentario);
            // referencia
            this.referencia.Name = "referencia";
            this.referencia.Location = new Point(782, 44);
            this.referencia.Size = new Size(150, 22);
            this.groupBox1.Controls.Add(this.referencia);
            // newpoliza
            this.newpoliza.Name = "newpoliza";
            this.newpoliza.Text = "";
            this.newpoliza.Location = new Point(994, 44);
            this.newpoliza.Size = new Size(80, 22);
            this.groupBox1.Controls.Add(this.newpoliza);
            // label12
            this.label12.Name = "label12";
            this.label12.Text = "Referencia";
            this.label12.Location = new Point(696, 44);
            this.label12.Size = new Size(80, 22);
            this.groupBox1.Controls.Add(this.label12);
            // XML
            this.XML.Name = "XML";
            this.XML.HeaderText = "XML";
            this.XML.Text = "XML";
            this.XML.UseColumnTextForButtonValue = true;
            this.dataGridView1.Columns.Add(this.XML);
            // Cuenta
            this.Cuenta.Name = "Cuenta";
            this.Cuenta.HeaderText = "Cuenta";
            this.dataGridView1.Columns.Add(this.Cuenta);
            // Descripcion
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.HeaderText = "Descripcion";
            this.dataGridView1.Columns.Add(this.Descripcion);
            // label10
            this.label10.Name = "label10";
            this.label10.Text = "";
            this.label10.Location = new Point(1080, 44);
            this.label10.Size = new Size(110, 22);
            this.groupBox1.Controls.Add(this.label10);
            // newbase
            this.newbase.Name = "newbase";
            this.newbase.Text = "";
            this.newbase.Location = new Point(1196, 44);
            this.newbase.Size = new Size(80, 22);
            this.groupBox1.Controls.Add(this.newbase);
            // label11
            this.label11.Name = "label11";
            this.label11.Text = "Poliza";
            this.label11.Location = new Point(938, 44);
            this.label11.Size = new Size(50, 22);
            this.groupBox1.Controls.Add(this.label11);
            // tabPage3
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Pagos";
            this.tabPage3.AutoScroll = true;
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage3);
            // menuStrip3
            this.menuStrip3.Name = "menuStrip3";
            this.menuStrip3.Text = "menuStrip3";
            this.menuStrip3.Dock = DockStyle.Top;
            this.tabPage3.Controls.Add(this.menuStrip3);
            // nuevaServiciosToolStripMenuItem
            this.nuevaServiciosToolStripMenuItem.Name = "nuevaServiciosToolStripMenuItem";
            this.nuevaServiciosToolStripMenuItem.Text = "Nueva Servicios";
            this.menuStrip3.Items.Add(this.nuevaServiciosToolStripMenuItem);
            // grabarToolStripMenuItem
            this.grabarToolStripMenuItem.Name = "grabarToolStripMenuItem";
            this.grabarToolStripMenuItem.Text = "Grabar";
            this.menuStrip3.Items.Add(this.grabarToolStripMenuItem);
            // porGroupToolStripMenuItem
            this.porGroupToolStripMenuItem.Name = "porGroupToolStripMenuItem";
            this.porGroupToolStripMenuItem.Text = "Por Group";
            this.reporteToolStripMenuItem.DropDownItems.Add(this.porGroupToolStripMenuItem);
            // linealToolStripMenuItem
            this.linealToolStripMenuItem.Name = "linealToolStripMenuItem";
            this.linealToolStripMenuItem.Text = "Lineal";
            this.reporteToolStripMenuItem.DropDownItems.Add(this.linealToolStripMenuItem);
            // cancelaPagoToolStripMenuItem
            this.cancelaPagoToolStripMenuItem.Name = "cancelaPagoToolStripMenuItem";
            this.cancelaPagoToolStripMenuItem.Text = "Cancela Pago";
            this.menuStrip3.Items.Add(this.cancelaPagoToolStripMenuItem);
            // reporteToolStripMenuItem
            this.reporteToolStripMenuItem.Name = "reporteToolStripMenuItem";
            this.reporteToolStripMenuItem.Text = "Reporte";
            this.menuStrip3.Items.Add(this.reporteToolStripMenuItem);
            // clientesToolStripMenuItem
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Text = "Clientes";
            this.menuStrip3.Items.Add(this.clientesToolStripMenuItem);
            // groupBox3
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "Seleccion";
            this.groupBox3.Location = new Point(4, 808);
            this.groupBox3.Size = new Size(1000, 80);
            this.tabPage3.Controls.Add(this.groupBox3);
            // qtc
            this.qtc.Name = "qtc";
            this.qtc.Text = "";
            this.qtc.Location = new Point(294, 18);
            this.qtc.Size = new Size(90, 22);
            this.groupBox3.Controls.Add(this.qtc);
            // label35
            this.label35.Name = "label35";
            this.label35.Text = "Banco Destino";
            this.label35.Location = new Point(8, 304);
            this.label35.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label35);
            // montos
            this.montos.Name = "montos";
            this.montos.Text = "";
            this.montos.Location = new Point(198, 18);
            this.montos.Size = new Size(90, 22);
            this.groupBox3.Controls.Add(this.montos);
            // label34
            this.label34.Name = "label34";
            this.label34.Text = "Cuenta Destino";
            this.label34.Location = new Point(270, 278);
            this.label34.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label34);
            // pagoselect
            this.pagoselect.Name = "pagoselect";
            this.pagoselect.Text = "";
            this.pagoselect.Location = new Point(102, 18);
            this.pagoselect.Size = new Size(90, 22);
            this.groupBox3.Controls.Add(this.pagoselect);
            // label33
            this.label33.Name = "label33";
            this.label33.Text = "Cedular / IEPS";
            this.label33.Location = new Point(8, 252);
            this.label33.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label33);
            // label32
            this.label32.Name = "label32";
            this.label32.Text = "ISR / IVA Ret.";
            this.label32.Location = new Point(8, 226);
            this.label32.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label32);
            // label31
            this.label31.Name = "label31";
            this.label31.Text = "IVA / IVA Pago";
            this.label31.Location = new Point(8, 200);
            this.label31.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label31);
            // label13
            this.label13.Name = "label13";
            this.label13.Text = "Banco Origen";
            this.label13.Location = new Point(270, 304);
            this.label13.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label13);
            // groupBox9
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Text = "Tipo de Cambio";
            this.groupBox9.Location = new Point(300, 150);
            this.groupBox9.Size = new Size(700, 200);
            this.tabPage3.Controls.Add(this.groupBox9);
            // button5
            this.button5.Name = "button5";
            this.button5.Text = "Nota";
            this.button5.Location = new Point(386, 70);
            this.button5.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.button5);
            // lhaber
            this.lhaber.Name = "lhaber";
            this.lhaber.Text = "Acumulado";
            this.lhaber.Location = new Point(6, 44);
            this.lhaber.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.lhaber);
            // ldebe
            this.ldebe.Name = "ldebe";
            this.ldebe.Text = "Monto";
            this.ldebe.Location = new Point(214, 44);
            this.ldebe.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.ldebe);
            // textBox42
            this.textBox42.Name = "textBox42";
            this.textBox42.Visible = false;
            this.textBox42.Location = new Point(346, 18);
            this.textBox42.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.textBox42);
            // cuantobanco
            this.cuantobanco.Name = "cuantobanco";
            this.cuantobanco.Location = new Point(92, 44);
            this.cuantobanco.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.cuantobanco);
            // textBox41
            this.textBox41.Name = "textBox41";
            this.textBox41.Visible = false;
            this.textBox41.Location = new Point(6, 44);
            this.textBox41.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.textBox41);
            // newbalance
            this.newbalance.Name = "newbalance";
            this.newbalance.Location = new Point(508, 44);
            this.newbalance.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.newbalance);
            // textBox40
            this.textBox40.Name = "textBox40";
            this.textBox40.Visible = false;
            this.textBox40.Location = new Point(246, 44);
            this.textBox40.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.textBox40);
            // mtobanco
            this.mtobanco.Name = "mtobanco";
            this.mtobanco.Location = new Point(300, 44);
            this.mtobanco.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.mtobanco);
            // label15
            this.label15.Name = "label15";
            this.label15.Text = "T.C. Factura";
            this.label15.Location = new Point(214, 18);
            this.label15.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.label15);
            // tcoriginal
            this.tcoriginal.Name = "tcoriginal";
            this.tcoriginal.Text = "";
            this.tcoriginal.Location = new Point(300, 18);
            this.tcoriginal.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.tcoriginal);
            // pgousd
            this.pgousd.Name = "pgousd";
            this.pgousd.Location = new Point(508, 18);
            this.pgousd.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.pgousd);
            // label14
            this.label14.Name = "label14";
            this.label14.Text = "Pago USD";
            this.label14.Location = new Point(422, 18);
            this.label14.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.label14);
            // perogan
            this.perogan.Name = "perogan";
            this.perogan.Text = "";
            this.perogan.Location = new Point(92, 70);
            this.perogan.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.perogan);
            // diftc
            this.diftc.Name = "diftc";
            this.diftc.Text = "";
            this.diftc.Location = new Point(6, 70);
            this.diftc.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.diftc);
            // label16
            this.label16.Name = "label16";
            this.label16.Text = "T.C. Pago";
            this.label16.Location = new Point(6, 18);
            this.label16.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.label16);
            // eltc
            this.eltc.Name = "eltc";
            this.eltc.Location = new Point(92, 18);
            this.eltc.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.eltc);
            // textBox38
            this.textBox38.Name = "textBox38";
            this.textBox38.Visible = false;
            this.textBox38.Location = new Point(246, 96);
            this.textBox38.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.textBox38);
            // serie
            this.serie.Name = "serie";
            this.serie.Text = "";
            this.serie.Location = new Point(214, 70);
            this.serie.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.serie);
            // textBox35
            this.textBox35.Name = "textBox35";
            this.textBox35.Visible = false;
            this.textBox35.Location = new Point(486, 96);
            this.textBox35.Size = new Size(116, 22);
            this.groupBox9.Controls.Add(this.textBox35);
            // noprov
            this.noprov.Name = "noprov";
            this.noprov.Text = "";
            this.noprov.Location = new Point(300, 70);
            this.noprov.Size = new Size(80, 22);
            this.groupBox9.Controls.Add(this.noprov);
            // button4
            this.button4.Name = "button4";
            this.button4.Visible = false;
            this.button4.Text = "";
            this.button4.Location = new Point(126, 122);
            this.button4.Size = new Size(96, 22);
            this.groupBox9.Controls.Add(this.button4);
            // groupBox4
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Anticipos";
            this.groupBox4.Location = new Point(4, 644);
            this.groupBox4.Size = new Size(1000, 160);
            this.tabPage3.Controls.Add(this.groupBox4);
            // Gridanticipos
            this.Gridanticipos.Name = "Gridanticipos";
            this.Gridanticipos.Text = "Gridanticipos";
            this.Gridanticipos.Location = new Point(6, 76);
            this.Gridanticipos.Size = new Size(988, 78);
            this.Gridanticipos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.groupBox4.Controls.Add(this.Gridanticipos);
            // qdesc
            this.qdesc.Name = "qdesc";
            this.qdesc.Text = "";
            this.qdesc.Location = new Point(194, 18);
            this.qdesc.Size = new Size(200, 22);
            this.groupBox4.Controls.Add(this.qdesc);
            // qcuenta
            this.qcuenta.Name = "qcuenta";
            this.qcuenta.Text = "";
            this.qcuenta.Location = new Point(72, 18);
            this.qcuenta.Size = new Size(116, 22);
            this.groupBox4.Controls.Add(this.qcuenta);
            // uuid
            this.uuid.Name = "uuid";
            this.uuid.Text = "";
            this.uuid.Location = new Point(400, 18);
            this.uuid.Size = new Size(260, 22);
            this.groupBox4.Controls.Add(this.uuid);
            // textBox24
            this.textBox24.Name = "textBox24";
            this.textBox24.Visible = false;
            this.textBox24.Location = new Point(366, 18);
            this.textBox24.Size = new Size(116, 22);
            this.groupBox4.Controls.Add(this.textBox24);
            // groupBox5
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Facturas del Proveedor";
            this.groupBox5.Location = new Point(4, 30);
            this.groupBox5.Size = new Size(1000, 390);
            this.tabPage3.Controls.Add(this.groupBox5);
            // gridpagos
            this.gridpagos.Name = "gridpagos";
            this.gridpagos.Text = "gridpagos";
            this.gridpagos.Location = new Point(6, 270);
            this.gridpagos.Size = new Size(988, 114);
            this.gridpagos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.groupBox5.Controls.Add(this.gridpagos);
            // porpagar
            this.porpagar.Name = "porpagar";
            this.porpagar.Text = "Por Pagar";
            this.porpagar.Location = new Point(6, 18);
            this.porpagar.Size = new Size(100, 22);
            this.groupBox5.Controls.Add(this.porpagar);
            // pagoecho
            this.pagoecho.Name = "pagoecho";
            this.pagoecho.Text = "";
            this.pagoecho.Location = new Point(790, 18);
            this.pagoecho.Size = new Size(90, 22);
            this.groupBox5.Controls.Add(this.pagoecho);
            // label17
            this.label17.Name = "label17";
            this.label17.Text = "";
            this.label17.Location = new Point(886, 18);
            this.label17.Size = new Size(90, 22);
            this.groupBox5.Controls.Add(this.label17);
            // button6
            this.button6.Name = "button6";
            this.button6.Visible = false;
            this.button6.Text = "";
            this.button6.Location = new Point(366, 18);
            this.button6.Size = new Size(96, 22);
            this.groupBox5.Controls.Add(this.button6);
            // label18
            this.label18.Name = "label18";
            this.label18.Text = "Desde";
            this.label18.Location = new Point(414, 18);
            this.label18.Size = new Size(50, 22);
            this.groupBox5.Controls.Add(this.label18);
            // label19
            this.label19.Name = "label19";
            this.label19.Text = "Hasta";
            this.label19.Location = new Point(602, 18);
            this.label19.Size = new Size(50, 22);
            this.groupBox5.Controls.Add(this.label19);
            // dateTimePicker2
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Location = new Point(658, 18);
            this.dateTimePicker2.Size = new Size(126, 22);
            this.dateTimePicker2.Format = DateTimePickerFormat.Short;
            this.groupBox5.Controls.Add(this.dateTimePicker2);
            // dateTimePicker1
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Location = new Point(470, 18);
            this.dateTimePicker1.Size = new Size(126, 22);
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.groupBox5.Controls.Add(this.dateTimePicker1);
            // gridfacturas
            this.gridfacturas.Name = "gridfacturas";
            this.gridfacturas.Text = "gridfacturas";
            this.gridfacturas.Location = new Point(6, 76);
            this.gridfacturas.Size = new Size(988, 190);
            this.gridfacturas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.groupBox5.Controls.Add(this.gridfacturas);
            // Seleccionar
            this.Seleccionar.Name = "Seleccionar";
            this.Seleccionar.HeaderText = "Seleccionar";
            this.gridfacturas.Columns.Add(this.Seleccionar);
            // button7
            this.button7.Name = "button7";
            this.button7.Visible = false;
            this.button7.Text = "";
            this.button7.Location = new Point(6, 44);
            this.button7.Size = new Size(96, 22);
            this.groupBox5.Controls.Add(this.button7);
            // cboprov
            this.cboprov.Name = "cboprov";
            this.cboprov.Location = new Point(188, 18);
            this.cboprov.Size = new Size(220, 22);
            this.groupBox5.Controls.Add(this.cboprov);
            // groupBox6
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "Facturas a Pagar";
            this.groupBox6.Location = new Point(4, 422);
            this.groupBox6.Size = new Size(1000, 220);
            this.tabPage3.Controls.Add(this.groupBox6);
            // ivapago
            this.ivapago.Name = "ivapago";
            this.ivapago.Text = "";
            this.ivapago.Location = new Point(486, 18);
            this.ivapago.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.ivapago);
            // ivatot
            this.ivatot.Name = "ivatot";
            this.ivatot.Text = "";
            this.ivatot.Location = new Point(390, 18);
            this.ivatot.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.ivatot);
            // lpago
            this.lpago.Name = "lpago";
            this.lpago.Text = "";
            this.lpago.Location = new Point(198, 18);
            this.lpago.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.lpago);
            // lpagar
            this.lpagar.Name = "lpagar";
            this.lpagar.Text = "";
            this.lpagar.Location = new Point(102, 18);
            this.lpagar.Size = new Size(90, 22);
            this.groupBox6.Controls.Add(this.lpagar);
            // gridtodas
            this.gridtodas.Name = "gridtodas";
            this.gridtodas.Text = "gridtodas";
            this.gridtodas.Location = new Point(6, 76);
            this.gridtodas.Size = new Size(988, 138);
            this.gridtodas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.groupBox6.Controls.Add(this.gridtodas);
            // Borrar
            this.Borrar.Name = "Borrar";
            this.Borrar.HeaderText = "Borrar";
            this.gridtodas.Columns.Add(this.Borrar);
            // button10
            this.button10.Name = "button10";
            this.button10.Visible = false;
            this.button10.Text = "";
            this.button10.Location = new Point(486, 18);
            this.button10.Size = new Size(96, 22);
            this.groupBox6.Controls.Add(this.button10);
            // groupBox7
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Text = "Pago";
            this.groupBox7.Location = new Point(1010, 30);
            this.groupBox7.Size = new Size(550, 770);
            this.tabPage3.Controls.Add(this.groupBox7);
            // tcpago
            this.tcpago.Name = "tcpago";
            this.tcpago.Location = new Point(270, 148);
            this.tcpago.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.tcpago);
            // label36
            this.label36.Name = "label36";
            this.label36.Text = "Monto";
            this.label36.Location = new Point(270, 122);
            this.label36.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label36);
            // label30
            this.label30.Name = "label30";
            this.label30.Text = "No. Cheque";
            this.label30.Location = new Point(8, 122);
            this.label30.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label30);
            // label29
            this.label29.Name = "label29";
            this.label29.Text = "Fecha Pago";
            this.label29.Location = new Point(270, 96);
            this.label29.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label29);
            // label28
            this.label28.Name = "label28";
            this.label28.Text = "Forma Pago";
            this.label28.Location = new Point(8, 96);
            this.label28.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label28);
            // label27
            this.label27.Name = "label27";
            this.label27.Text = "Cuenta Banco";
            this.label27.Location = new Point(8, 70);
            this.label27.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label27);
            // label26
            this.label26.Name = "label26";
            this.label26.Text = "Factura";
            this.label26.Location = new Point(8, 44);
            this.label26.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label26);
            // label25
            this.label25.Name = "label25";
            this.label25.Text = "Total / Subtotal";
            this.label25.Location = new Point(8, 174);
            this.label25.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label25);
            // label24
            this.label24.Name = "label24";
            this.label24.Text = "No. OS";
            this.label24.Location = new Point(352, 44);
            this.label24.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label24);
            // label23
            this.label23.Name = "label23";
            this.label23.Text = "Moneda / T.C.";
            this.label23.Location = new Point(8, 44);
            this.label23.Size = new Size(100, 22);
            this.groupBox2.Controls.Add(this.label23);
            // label22
            this.label22.Name = "label22";
            this.label22.Text = "Ultimos 4";
            this.label22.Location = new Point(762, 18);
            this.label22.Size = new Size(70, 22);
            this.groupBox2.Controls.Add(this.label22);
            // label21
            this.label21.Name = "label21";
            this.label21.Text = "Banco Destino";
            this.label21.Location = new Point(514, 18);
            this.label21.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label21);
            // label20
            this.label20.Name = "label20";
            this.label20.Text = "Banco Origen";
            this.label20.Location = new Point(266, 18);
            this.label20.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label20);
            // checkBox4
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Text = "Imprimir Facturas";
            this.checkBox4.Location = new Point(8, 330);
            this.checkBox4.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.checkBox4);
            // qnc
            this.qnc.Name = "qnc";
            this.qnc.Text = "";
            this.qnc.Location = new Point(164, 330);
            this.qnc.Size = new Size(110, 22);
            this.groupBox7.Controls.Add(this.qnc);
            // groupBox8
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Text = "Nota de Credito";
            this.groupBox8.Location = new Point(6, 560);
            this.groupBox8.Size = new Size(538, 100);
            this.groupBox7.Controls.Add(this.groupBox8);
            // ctafin
            this.ctafin.Name = "ctafin";
            this.ctafin.Text = "";
            this.ctafin.Location = new Point(6, 44);
            this.ctafin.Size = new Size(116, 22);
            this.groupBox8.Controls.Add(this.ctafin);
            // comboBox3
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Location = new Point(92, 18);
            this.comboBox3.Size = new Size(200, 22);
            this.groupBox8.Controls.Add(this.comboBox3);
            // godesc
            this.godesc.Name = "godesc";
            this.godesc.Text = "Descripcion";
            this.godesc.Location = new Point(128, 44);
            this.godesc.Size = new Size(200, 22);
            this.groupBox8.Controls.Add(this.godesc);
            // gocta
            this.gocta.Name = "gocta";
            this.gocta.Text = "";
            this.gocta.Location = new Point(334, 44);
            this.gocta.Size = new Size(80, 22);
            this.groupBox8.Controls.Add(this.gocta);
            // label37
            this.label37.Name = "label37";
            this.label37.Text = "Cuenta NC";
            this.label37.Location = new Point(6, 18);
            this.label37.Size = new Size(80, 22);
            this.groupBox8.Controls.Add(this.label37);
            // ctadest
            this.ctadest.Name = "ctadest";
            this.ctadest.Location = new Point(376, 278);
            this.ctadest.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.ctadest);
            // label38
            this.label38.Name = "label38";
            this.label38.Text = "Moneda / T.C.";
            this.label38.Location = new Point(8, 148);
            this.label38.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label38);
            // cbomoneda
            this.cbomoneda.Name = "cbomoneda";
            this.cbomoneda.Location = new Point(114, 148);
            this.cbomoneda.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.cbomoneda);
            // bcodest
            this.bcodest.Name = "bcodest";
            this.bcodest.Location = new Point(114, 304);
            this.bcodest.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.bcodest);
            // ieps
            this.ieps.Name = "ieps";
            this.ieps.Location = new Point(270, 252);
            this.ieps.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.ieps);
            // textBox32
            this.textBox32.Name = "textBox32";
            this.textBox32.Visible = false;
            this.textBox32.Location = new Point(126, 174);
            this.textBox32.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox32);
            // cedul
            this.cedul.Name = "cedul";
            this.cedul.Location = new Point(114, 252);
            this.cedul.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.cedul);
            // textBox30
            this.textBox30.Name = "textBox30";
            this.textBox30.Visible = false;
            this.textBox30.Location = new Point(366, 174);
            this.textBox30.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox30);
            // isrret
            this.isrret.Name = "isrret";
            this.isrret.Location = new Point(114, 226);
            this.isrret.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.isrret);
            // textBox18
            this.textBox18.Name = "textBox18";
            this.textBox18.Visible = false;
            this.textBox18.Location = new Point(126, 200);
            this.textBox18.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox18);
            // ivaret
            this.ivaret.Name = "ivaret";
            this.ivaret.Location = new Point(270, 226);
            this.ivaret.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.ivaret);
            // textBox9
            this.textBox9.Name = "textBox9";
            this.textBox9.Visible = false;
            this.textBox9.Location = new Point(366, 200);
            this.textBox9.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox9);
            // xpagar
            this.xpagar.Name = "xpagar";
            this.xpagar.Location = new Point(114, 174);
            this.xpagar.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.xpagar);
            // textBox10
            this.textBox10.Name = "textBox10";
            this.textBox10.Visible = false;
            this.textBox10.Location = new Point(126, 226);
            this.textBox10.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox10);
            // ivaparcial
            this.ivaparcial.Name = "ivaparcial";
            this.ivaparcial.Location = new Point(270, 200);
            this.ivaparcial.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.ivaparcial);
            // textBox8
            this.textBox8.Name = "textBox8";
            this.textBox8.Visible = false;
            this.textBox8.Location = new Point(366, 226);
            this.textBox8.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox8);
            // iva
            this.iva.Name = "iva";
            this.iva.Location = new Point(114, 200);
            this.iva.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.iva);
            // parcial
            this.parcial.Name = "parcial";
            this.parcial.Location = new Point(270, 174);
            this.parcial.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.parcial);
            // textBox7
            this.textBox7.Name = "textBox7";
            this.textBox7.Visible = false;
            this.textBox7.Location = new Point(246, 252);
            this.textBox7.Size = new Size(116, 22);
            this.groupBox7.Controls.Add(this.textBox7);
            // Nocheque
            this.Nocheque.Name = "Nocheque";
            this.Nocheque.Location = new Point(114, 122);
            this.Nocheque.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.Nocheque);
            // son4
            this.son4.Name = "son4";
            this.son4.Text = "";
            this.son4.Location = new Point(270, 70);
            this.son4.Size = new Size(80, 22);
            this.groupBox7.Controls.Add(this.son4);
            // bcoorig2
            this.bcoorig2.Name = "bcoorig2";
            this.bcoorig2.Location = new Point(376, 304);
            this.bcoorig2.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.bcoorig2);
            // fechapago
            this.fechapago.Name = "fechapago";
            this.fechapago.Location = new Point(376, 96);
            this.fechapago.Size = new Size(150, 22);
            this.fechapago.Format = DateTimePickerFormat.Short;
            this.groupBox7.Controls.Add(this.fechapago);
            // cbometodo
            this.cbometodo.Name = "cbometodo";
            this.cbometodo.Location = new Point(114, 96);
            this.cbometodo.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.cbometodo);
            // cbobanco
            this.cbobanco.Name = "cbobanco";
            this.cbobanco.Location = new Point(114, 70);
            this.cbobanco.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.cbobanco);
            // monto
            this.monto.Name = "monto";
            this.monto.Location = new Point(376, 122);
            this.monto.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.monto);
            // facxpagar
            this.facxpagar.Name = "facxpagar";
            this.facxpagar.Text = "";
            this.facxpagar.Location = new Point(114, 44);
            this.facxpagar.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.facxpagar);
            // button11
            this.button11.Name = "button11";
            this.button11.Visible = false;
            this.button11.Text = "";
            this.button11.Location = new Point(126, 330);
            this.button11.Size = new Size(96, 22);
            this.groupBox7.Controls.Add(this.button11);
            // label39
            this.label39.Name = "label39";
            this.label39.Text = "Referencia";
            this.label39.Location = new Point(570, 44);
            this.label39.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label39);
            // textBox1
            this.textBox1.Name = "textBox1";
            this.textBox1.Location = new Point(666, 44);
            this.textBox1.Size = new Size(250, 22);
            this.groupBox2.Controls.Add(this.textBox1);
            // label40
            this.label40.Name = "label40";
            this.label40.Text = "RFC";
            this.label40.Location = new Point(370, 70);
            this.label40.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label40);
            // rfctv
            this.rfctv.Name = "rfctv";
            this.rfctv.Location = new Point(466, 70);
            this.rfctv.Size = new Size(146, 22);
            this.groupBox2.Controls.Add(this.rfctv);
            // label41
            this.label41.Name = "label41";
            this.label41.Text = "Nombre";
            this.label41.Location = new Point(618, 70);
            this.label41.Size = new Size(90, 22);
            this.groupBox2.Controls.Add(this.label41);
            // nametv
            this.nametv.Name = "nametv";
            this.nametv.Location = new Point(714, 70);
            this.nametv.Size = new Size(250, 22);
            this.groupBox2.Controls.Add(this.nametv);
            // label42
            this.label42.Name = "label42";
            this.label42.Text = "Beneficiario";
            this.label42.Location = new Point(8, 70);
            this.label42.Size = new Size(100, 22);
            this.groupBox2.Controls.Add(this.label42);
            // beneficiario
            this.beneficiario.Name = "beneficiario";
            this.beneficiario.Location = new Point(114, 70);
            this.beneficiario.Size = new Size(250, 22);
            this.groupBox2.Controls.Add(this.beneficiario);
            // label43
            this.label43.Name = "label43";
            this.label43.Text = "RFC";
            this.label43.Location = new Point(270, 44);
            this.label43.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label43);
            // cancelarLecturaToolStripMenuItem
            this.cancelarLecturaToolStripMenuItem.Name = "cancelarLecturaToolStripMenuItem";
            this.cancelarLecturaToolStripMenuItem.Text = "Cancelar Lectura";
            this.menuStrip2.Items.Add(this.cancelarLecturaToolStripMenuItem);
            // elrfc
            this.elrfc.Name = "elrfc";
            this.elrfc.Text = "";
            this.elrfc.Location = new Point(376, 44);
            this.elrfc.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.elrfc);
            // label44
            this.label44.Name = "label44";
            this.label44.Text = "Banco Prov.";
            this.label44.Location = new Point(8, 278);
            this.label44.Size = new Size(100, 22);
            this.groupBox7.Controls.Add(this.label44);
            // comboBox4
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Location = new Point(114, 278);
            this.comboBox4.Size = new Size(150, 22);
            this.groupBox7.Controls.Add(this.comboBox4);
            // taxs
            this.taxs.Name = "taxs";
            this.taxs.Text = "taxs";
            this.taxs.Location = new Point(780, 396);
            this.taxs.Size = new Size(774, 200);
            this.taxs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tabPage1.Controls.Add(this.taxs);
            // lecturaComplementoToolStripMenuItem
            this.lecturaComplementoToolStripMenuItem.Name = "lecturaComplementoToolStripMenuItem";
            this.lecturaComplementoToolStripMenuItem.Text = "Lectura Complemento";
            this.menuStrip3.Items.Add(this.lecturaComplementoToolStripMenuItem);
            // lwhois
            this.lwhois.Name = "lwhois";
            this.lwhois.Text = "";
            this.lwhois.Location = new Point(280, 330);
            this.lwhois.Size = new Size(80, 22);
            this.groupBox7.Controls.Add(this.lwhois);
            // lpoliza
            this.lpoliza.Name = "lpoliza";
            this.lpoliza.Text = "";
            this.lpoliza.Location = new Point(366, 330);
            this.lpoliza.Size = new Size(80, 22);
            this.groupBox7.Controls.Add(this.lpoliza);
            // ladescontar
            this.ladescontar.Name = "ladescontar";
            this.ladescontar.Text = "";
            this.ladescontar.Location = new Point(452, 330);
            this.ladescontar.Size = new Size(80, 22);
            this.groupBox7.Controls.Add(this.ladescontar);
            // menuStrip1
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Dock = DockStyle.Top;
            this.groupBox7.Controls.Add(this.menuStrip1);
            // aceptarPagoToolStripMenuItem
            this.aceptarPagoToolStripMenuItem.Name = "aceptarPagoToolStripMenuItem";
            this.aceptarPagoToolStripMenuItem.Text = "Aceptar Pago";
            this.menuStrip1.Items.Add(this.aceptarPagoToolStripMenuItem);
            // crearChequeToolStripMenuItem
            this.crearChequeToolStripMenuItem.Name = "crearChequeToolStripMenuItem";
            this.crearChequeToolStripMenuItem.Text = "Crear Cheque";
            this.menuStrip1.Items.Add(this.crearChequeToolStripMenuItem);
            // lecturaNotaCreditoToolStripMenuItem
            this.lecturaNotaCreditoToolStripMenuItem.Name = "lecturaNotaCreditoToolStripMenuItem";
            this.lecturaNotaCreditoToolStripMenuItem.Text = "Lectura Nota Credito";
            this.menuStrip1.Items.Add(this.lecturaNotaCreditoToolStripMenuItem);
            // aplicacionAnticipoToolStripMenuItem
            this.aplicacionAnticipoToolStripMenuItem.Name = "aplicacionAnticipoToolStripMenuItem";
            this.aplicacionAnticipoToolStripMenuItem.Text = "Aplicacion Anticipo";
            this.menuStrip3.Items.Add(this.aplicacionAnticipoToolStripMenuItem);
            // groupBox10
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Text = "";
            this.groupBox10.Location = new Point(1010, 808);
            this.groupBox10.Size = new Size(300, 60);
            this.tabPage3.Controls.Add(this.groupBox10);
            // complementosToolStripMenuItem
            this.complementosToolStripMenuItem.Name = "complementosToolStripMenuItem";
            this.complementosToolStripMenuItem.Text = "Complementos";
            this.reporteToolStripMenuItem.DropDownItems.Add(this.complementosToolStripMenuItem);
            // groupBox11
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Text = "SPEI";
            this.groupBox11.Location = new Point(6, 664);
            this.groupBox11.Size = new Size(538, 100);
            this.groupBox7.Controls.Add(this.groupBox11);
            // label47
            this.label47.Name = "label47";
            this.label47.Text = "Hora";
            this.label47.Location = new Point(6, 18);
            this.label47.Size = new Size(90, 22);
            this.groupBox11.Controls.Add(this.label47);
            // lecturaCEPToolStripMenuItem
            this.lecturaCEPToolStripMenuItem.Name = "lecturaCEPToolStripMenuItem";
            this.lecturaCEPToolStripMenuItem.Text = "Lectura CEP";
            this.menuStrip1.Items.Add(this.lecturaCEPToolStripMenuItem);
            // toolStrip1
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Dock = DockStyle.Top;
            this.panel3.Controls.Add(this.toolStrip1);
            // toolStripButton1
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Cerrar";
            this.toolStrip1.Items.Add(this.toolStripButton1);
            // horaspei
            this.horaspei.Name = "horaspei";
            this.horaspei.Location = new Point(102, 18);
            this.horaspei.Size = new Size(116, 22);
            this.groupBox11.Controls.Add(this.horaspei);
            // clavespei
            this.clavespei.Name = "clavespei";
            this.clavespei.Location = new Point(320, 18);
            this.clavespei.Size = new Size(116, 22);
            this.groupBox11.Controls.Add(this.clavespei);
            // claverastreo
            this.claverastreo.Name = "claverastreo";
            this.claverastreo.Location = new Point(102, 44);
            this.claverastreo.Size = new Size(200, 22);
            this.groupBox11.Controls.Add(this.claverastreo);
            // label49
            this.label49.Name = "label49";
            this.label49.Text = "Clave Rastreo";
            this.label49.Location = new Point(6, 44);
            this.label49.Size = new Size(90, 22);
            this.groupBox11.Controls.Add(this.label49);
            // label48
            this.label48.Name = "label48";
            this.label48.Text = "Clave SPEI";
            this.label48.Location = new Point(224, 18);
            this.label48.Size = new Size(90, 22);
            this.groupBox11.Controls.Add(this.label48);
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Text = "panel1";
            this.panel1.Location = new Point(4, 30);
            this.panel1.Size = new Size(1550, 600);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.panel1);
            // panel2
            this.panel2.Name = "panel2";
            this.panel2.Text = "panel2";
            this.panel2.Location = new Point(1300, 6);
            this.panel2.Size = new Size(200, 30);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel2);
            // qpoliza
            this.qpoliza.Name = "qpoliza";
            this.qpoliza.Text = "";
            this.qpoliza.Location = new Point(72, 40);
            this.qpoliza.Size = new Size(80, 22);
            this.panel1.Controls.Add(this.qpoliza);
            // uuid2
            this.uuid2.Name = "uuid2";
            this.uuid2.Text = "";
            this.uuid2.Location = new Point(214, 40);
            this.uuid2.Size = new Size(280, 22);
            this.panel1.Controls.Add(this.uuid2);
            // elfecha
            this.elfecha.Name = "elfecha";
            this.elfecha.Text = "";
            this.elfecha.Location = new Point(556, 40);
            this.elfecha.Size = new Size(120, 22);
            this.panel1.Controls.Add(this.elfecha);
            // elserie
            this.elserie.Name = "elserie";
            this.elserie.Text = "";
            this.elserie.Location = new Point(778, 40);
            this.elserie.Size = new Size(60, 22);
            this.panel1.Controls.Add(this.elserie);
            // elfactura
            this.elfactura.Name = "elfactura";
            this.elfactura.Text = "";
            this.elfactura.Location = new Point(844, 40);
            this.elfactura.Size = new Size(80, 22);
            this.panel1.Controls.Add(this.elfactura);
            // eltotal
            this.eltotal.Name = "eltotal";
            this.eltotal.Text = "";
            this.eltotal.Location = new Point(986, 40);
            this.eltotal.Size = new Size(100, 22);
            this.panel1.Controls.Add(this.eltotal);
            // label46
            this.label46.Name = "label46";
            this.label46.Text = "Poliza";
            this.label46.Location = new Point(6, 40);
            this.label46.Size = new Size(60, 22);
            this.panel1.Controls.Add(this.label46);
            // rfc2
            this.rfc2.Name = "rfc2";
            this.rfc2.Text = "";
            this.rfc2.Location = new Point(464, 66);
            this.rfc2.Size = new Size(130, 22);
            this.panel1.Controls.Add(this.rfc2);
            // label45
            this.label45.Name = "label45";
            this.label45.Visible = false;
            this.label45.Text = "Complemento de Pago";
            this.label45.Location = new Point(906, 66);
            this.label45.Size = new Size(160, 22);
            this.panel1.Controls.Add(this.label45);
            // elnombre
            this.elnombre.Name = "elnombre";
            this.elnombre.Text = "";
            this.elnombre.Location = new Point(158, 66);
            this.elnombre.Size = new Size(300, 22);
            this.panel1.Controls.Add(this.elnombre);
            // elnoprov
            this.elnoprov.Name = "elnoprov";
            this.elnoprov.Text = "";
            this.elnoprov.Location = new Point(92, 66);
            this.elnoprov.Size = new Size(60, 22);
            this.panel1.Controls.Add(this.elnoprov);
            // gridcomplemento
            this.gridcomplemento.Name = "gridcomplemento";
            this.gridcomplemento.Text = "gridcomplemento";
            this.gridcomplemento.Location = new Point(6, 110);
            this.gridcomplemento.Size = new Size(1530, 480);
            this.gridcomplemento.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.panel1.Controls.Add(this.gridcomplemento);
            // nocertispei
            this.nocertispei.Name = "nocertispei";
            this.nocertispei.Location = new Point(112, 30);
            this.nocertispei.Size = new Size(160, 22);
            this.panel3.Controls.Add(this.nocertispei);
            // label51
            this.label51.Name = "label51";
            this.label51.Text = "No. Certificado";
            this.label51.Location = new Point(6, 30);
            this.label51.Size = new Size(100, 22);
            this.panel3.Controls.Add(this.label51);
            // cadenacda
            this.cadenacda.Name = "cadenacda";
            this.cadenacda.Location = new Point(384, 30);
            this.cadenacda.Size = new Size(400, 22);
            this.panel3.Controls.Add(this.cadenacda);
            // label52
            this.label52.Name = "label52";
            this.label52.Text = "Cadena CDA";
            this.label52.Location = new Point(278, 30);
            this.label52.Size = new Size(100, 22);
            this.panel3.Controls.Add(this.label52);
            // fechaop
            this.fechaop.Name = "fechaop";
            this.fechaop.Location = new Point(906, 30);
            this.fechaop.Size = new Size(116, 22);
            this.panel3.Controls.Add(this.fechaop);
            // label53
            this.label53.Name = "label53";
            this.label53.Text = "Fecha Operacion";
            this.label53.Location = new Point(790, 30);
            this.label53.Size = new Size(110, 22);
            this.panel3.Controls.Add(this.label53);
            // mtopago
            this.mtopago.Name = "mtopago";
            this.mtopago.Location = new Point(112, 56);
            this.mtopago.Size = new Size(116, 22);
            this.panel3.Controls.Add(this.mtopago);
            // label54
            this.label54.Name = "label54";
            this.label54.Text = "Monto";
            this.label54.Location = new Point(6, 56);
            this.label54.Size = new Size(100, 22);
            this.panel3.Controls.Add(this.label54);
            // cuentasrecep
            this.cuentasrecep.Name = "cuentasrecep";
            this.cuentasrecep.Location = new Point(350, 56);
            this.cuentasrecep.Size = new Size(160, 22);
            this.panel3.Controls.Add(this.cuentasrecep);
            // label55
            this.label55.Name = "label55";
            this.label55.Text = "Cuenta Receptor";
            this.label55.Location = new Point(234, 56);
            this.label55.Size = new Size(110, 22);
            this.panel3.Controls.Add(this.label55);
            // bancosrecep
            this.bancosrecep.Name = "bancosrecep";
            this.bancosrecep.Location = new Point(632, 56);
            this.bancosrecep.Size = new Size(160, 22);
            this.panel3.Controls.Add(this.bancosrecep);
            // label56
            this.label56.Name = "label56";
            this.label56.Text = "Banco Receptor";
            this.label56.Location = new Point(516, 56);
            this.label56.Size = new Size(110, 22);
            this.panel3.Controls.Add(this.label56);
            // bcosemisor
            this.bcosemisor.Name = "bcosemisor";
            this.bcosemisor.Location = new Point(112, 82);
            this.bcosemisor.Size = new Size(160, 22);
            this.panel3.Controls.Add(this.bcosemisor);
            // label57
            this.label57.Name = "label57";
            this.label57.Text = "Banco Emisor";
            this.label57.Location = new Point(6, 82);
            this.label57.Size = new Size(100, 22);
            this.panel3.Controls.Add(this.label57);
            // ctasemisor
            this.ctasemisor.Name = "ctasemisor";
            this.ctasemisor.Location = new Point(394, 82);
            this.ctasemisor.Size = new Size(160, 22);
            this.panel3.Controls.Add(this.ctasemisor);
            // label58
            this.label58.Name = "label58";
            this.label58.Text = "Cuenta Emisor";
            this.label58.Location = new Point(278, 82);
            this.label58.Size = new Size(110, 22);
            this.panel3.Controls.Add(this.label58);
            // panel3
            this.panel3.Name = "panel3";
            this.panel3.Text = "panel3";
            this.panel3.Location = new Point(58, 15);
            this.panel3.Size = new Size(1500, 331);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage3.Controls.Add(this.panel3);
            // picmonto
            this.picmonto.Name = "picmonto";
            this.picmonto.Text = "picmonto";
            this.picmonto.Location = new Point(1400, 40);
            this.picmonto.Size = new Size(64, 64);
            this.picmonto.SizeMode = PictureBoxSizeMode.Zoom;
            this.panel3.Controls.Add(this.picmonto);
            // dataGridViewImageColumn1
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.HeaderText = "dataGridViewImageColumn1";
            // dataGridViewImageColumn2
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.HeaderText = "dataGridViewImageColumn2";
            // panel4
            this.panel4.Name = "panel4";
            this.panel4.Text = "panel4";
            this.panel4.Location = new Point(6, 6);
            this.panel4.Size = new Size(600, 30);
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel4);
            // menuStrip4
            this.menuStrip4.Name = "menuStrip4";
            this.menuStrip4.Text = "menuStrip4";
            this.menuStrip4.Dock = DockStyle.Top;
            this.panel4.Controls.Add(this.menuStrip4);
            // toolStripMenuItem2
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Cerrar";
            this.menuStrip4.Items.Add(this.toolStripMenuItem2);
            // abrirPolizaToolStripMenuItem
            this.abrirPolizaToolStripMenuItem.Name = "abrirPolizaToolStripMenuItem";
            this.abrirPolizaToolStripMenuItem.Text = "Abrir Poliza";
            this.menuStrip4.Items.Add(this.abrirPolizaToolStripMenuItem);
            // aceptarDatosToolStripMenuItem
            this.aceptarDatosToolStripMenuItem.Name = "aceptarDatosToolStripMenuItem";
            this.aceptarDatosToolStripMenuItem.Text = "Aceptar Datos";
            this.menuStrip4.Items.Add(this.aceptarDatosToolStripMenuItem);
            // label62
            this.label62.Name = "label62";
            this.label62.Text = "Total";
            this.label62.Location = new Point(930, 40);
            this.label62.Size = new Size(50, 22);
            this.panel1.Controls.Add(this.label62);
            // label61
            this.label61.Name = "label61";
            this.label61.Text = "Serie / Folio";
            this.label61.Location = new Point(682, 40);
            this.label61.Size = new Size(90, 22);
            this.panel1.Controls.Add(this.label61);
            // label60
            this.label60.Name = "label60";
            this.label60.Text = "Fecha";
            this.label60.Location = new Point(500, 40);
            this.label60.Size = new Size(50, 22);
            this.panel1.Controls.Add(this.label60);
            // label59
            this.label59.Name = "label59";
            this.label59.Text = "UUID";
            this.label59.Location = new Point(158, 40);
            this.label59.Size = new Size(50, 22);
            this.panel1.Controls.Add(this.label59);
            // label63
            this.label63.Name = "label63";
            this.label63.Text = "Proveedor";
            this.label63.Location = new Point(6, 66);
            this.label63.Size = new Size(80, 22);
            this.panel1.Controls.Add(this.label63);
            // nameprov
            this.nameprov.Name = "nameprov";
            this.nameprov.Text = "";
            this.nameprov.Location = new Point(600, 66);
            this.nameprov.Size = new Size(300, 22);
            this.panel1.Controls.Add(this.nameprov);
            // porMovExistenteToolStripMenuItem
            this.porMovExistenteToolStripMenuItem.Name = "porMovExistenteToolStripMenuItem";
            this.porMovExistenteToolStripMenuItem.Text = "Por Mov Existente";
            this.cancelaPagoToolStripMenuItem.DropDownItems.Add(this.porMovExistenteToolStripMenuItem);
            // ajustarCantidadToolStripMenuItem
            this.ajustarCantidadToolStripMenuItem.Name = "ajustarCantidadToolStripMenuItem";
            this.ajustarCantidadToolStripMenuItem.Text = "Ajustar Cantidad";
            this.cancelaPagoToolStripMenuItem.DropDownItems.Add(this.ajustarCantidadToolStripMenuItem);
            // panel5
            this.panel5.Name = "panel5";
            this.panel5.Text = "panel5";
            this.panel5.Location = new Point(1400, 10);
            this.panel5.Size = new Size(90, 34);
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.panel5);
            // button8
            this.button8.Name = "button8";
            this.button8.Text = "Ayuda";
            this.button8.Location = new Point(5, 3);
            this.button8.Size = new Size(80, 26);
            this.panel5.Controls.Add(this.button8);
            // agregarArticulosToolStripMenuItem
            this.agregarArticulosToolStripMenuItem.Name = "agregarArticulosToolStripMenuItem";
            this.agregarArticulosToolStripMenuItem.Text = "Agregar Articulos";
            this.menuStrip2.Items.Add(this.agregarArticulosToolStripMenuItem);
            // noos
            this.noos.Name = "noos";
            this.noos.Location = new Point(448, 44);
            this.noos.Size = new Size(116, 22);
            this.groupBox2.Controls.Add(this.noos);
            // label50
            this.label50.Name = "label50";
            this.label50.Text = "Metodo de Pago";
            this.label50.Location = new Point(8, 18);
            this.label50.Size = new Size(100, 22);
            this.groupBox2.Controls.Add(this.label50);
            // transferirToolStripMenuItem1
            this.transferirToolStripMenuItem1.Name = "transferirToolStripMenuItem1";
            this.transferirToolStripMenuItem1.Text = "Transferir";
            this.menuStrip2.Items.Add(this.transferirToolStripMenuItem1);
            // lecturaWebToolStripMenuItem
            this.lecturaWebToolStripMenuItem.Name = "lecturaWebToolStripMenuItem";
            this.lecturaWebToolStripMenuItem.Text = "Lectura Web";
            this.menuStrip2.Items.Add(this.lecturaWebToolStripMenuItem);
            // manejadores
            this.abrirPolizaToolStripMenuItem.Click += new EventHandler(this.abrirPolizaToolStripMenuItem_Click);
            this.aceptarDatosToolStripMenuItem.Click += new EventHandler(this.aceptarDatosToolStripMenuItem_Click);
            this.aceptarPagoToolStripMenuItem.Click += new EventHandler(this.aceptarPagoToolStripMenuItem_Click);
            this.agregarArticulosToolStripMenuItem.Click += new EventHandler(this.agregarArticulosToolStripMenuItem_Click);
            this.ajustarCantidadToolStripMenuItem.Click += new EventHandler(this.ajustarCantidadToolStripMenuItem_Click);
            this.altaToolStripMenuItem.Click += new EventHandler(this.altaToolStripMenuItem_Click);
            this.aplicacionAnticipoToolStripMenuItem.Click += new EventHandler(this.aplicacionAnticipoToolStripMenuItem_Click);
            this.bcoorig2.Leave += new EventHandler(this.bcoorig2_Leave);
            this.button13.Click += new EventHandler(this.button13_Click);
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button5.Click += new EventHandler(this.button5_Click);
            this.button8.Click += new EventHandler(this.button8_Click_1);
            this.cancelaPagoToolStripMenuItem.Click += new EventHandler(this.cancelaPagoToolStripMenuItem_Click);
            this.cancelarLecturaToolStripMenuItem.Click += new EventHandler(this.cancelarLecturaToolStripMenuItem_Click);
            this.cbometodo.Leave += new EventHandler(this.cbometodo_Leave);
            this.cboprov.Leave += new EventHandler(this.cboprov_Leave);
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.clientesToolStripMenuItem.Click += new EventHandler(this.clientesToolStripMenuItem_Click);
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox2.Leave += new EventHandler(this.comboBox2_Leave);
            this.comboBox3.Leave += new EventHandler(this.comboBox3_Leave);
            this.comboBox4.Leave += new EventHandler(this.comboBox4_Leave);
            this.consultaToolStripMenuItem.Click += new EventHandler(this.consultaToolStripMenuItem_Click);
            this.complementosToolStripMenuItem.Click += new EventHandler(this.complementosToolStripMenuItem_Click);
            this.copiarRenglonToolStripMenuItem.Click += new EventHandler(this.copiarRenglonToolStripMenuItem_Click);
            this.crearChequeToolStripMenuItem.Click += new EventHandler(this.crearChequeToolStripMenuItem_Click);
            this.cuantobanco.Leave += new EventHandler(this.cuantobanco_Leave);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.grabarToolStripMenuItem.Click += new EventHandler(this.grabarToolStripMenuItem_Click);
            this.gridfacturas.CellContentClick += new DataGridViewCellEventHandler(this.gridfacturas_CellContentClick);
            this.gridpagos.CellClick += new DataGridViewCellEventHandler(this.gridpagos_CellClick);
            this.gridtodas.CellClick += new DataGridViewCellEventHandler(this.gridtodas_CellClick);
            this.gridtodas.CellValueChanged += new DataGridViewCellEventHandler(this.gridtodas_CellValueChanged);
            this.lecturaCEPToolStripMenuItem.Click += new EventHandler(this.lecturaCEPToolStripMenuItem_Click);
            this.lecturaComplementoToolStripMenuItem.Click += new EventHandler(this.lecturaComplementoToolStripMenuItem_Click);
            this.lecturaNotaCreditoToolStripMenuItem.Click += new EventHandler(this.lecturaNotaCreditoToolStripMenuItem_Click);
            this.lecturaWebToolStripMenuItem.Click += new EventHandler(this.lecturaWebToolStripMenuItem_Click);
            this.linealToolStripMenuItem.Click += new EventHandler(this.linealToolStripMenuItem_Click);
            this.ltc2.Leave += new EventHandler(this.ltc2_Leave);
            this.mtobanco.Leave += new EventHandler(this.mtobanco_Leave);
            this.newbalance.Leave += new EventHandler(this.newbalance_Leave);
            this.nuevaServiciosToolStripMenuItem.Click += new EventHandler(this.nuevaServiciosToolStripMenuItem_Click);
            this.porGroupToolStripMenuItem.Click += new EventHandler(this.porGroupToolStripMenuItem_Click);
            this.porMovExistenteToolStripMenuItem.Click += new EventHandler(this.porMovExistenteToolStripMenuItem_Click);
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripMenuItem2.Click += new EventHandler(this.toolStripMenuItem2_Click);
            this.transferirToolStripMenuItem1.Click += new EventHandler(this.transferirToolStripMenuItem1_Click);
            this.ventanaparidad.BringToFront();
            this.groupBox2.BringToFront();
            this.panel1.BringToFront();
            this.groupBox9.BringToFront();
            this.panel3.BringToFront();
            this.groupBox8.BringToFront();
            this.groupBox11.BringToFront();
            this.ClientSize = new Size(1580, 955);
            this.Name = "Compras3";
            this.Text = "Compras3";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
