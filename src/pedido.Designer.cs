// Diseñador de pedido: el primer commit trae sólo los métodos (pedido.cs, pedido.ReporteCartaPorte.cs); aquí van el constructor,
// los controles que el código usa y los manejadores unidos a su control.
// button3_Click, button10_Click, button15_Click y button17_Click (vacíos; button10 usa su _1) no tienen botón: nada los usa.
using System.Windows.Forms;

namespace test2
{
    partial class pedido
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem nuevaFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grabarFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cFDI40ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timbrarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cartaPorteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem reportePedidoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generarPolizasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelarFacturaToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label labelcomboBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labellabel24;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labelfindnofac;
        private System.Windows.Forms.TextBox findnofac;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label labelcbocliente;
        private System.Windows.Forms.ComboBox cbocliente;
        private System.Windows.Forms.Label labelcliente;
        private System.Windows.Forms.TextBox cliente;
        private System.Windows.Forms.Label labelnocliente;
        private System.Windows.Forms.TextBox nocliente;
        private System.Windows.Forms.Label labelidprov;
        private System.Windows.Forms.TextBox idprov;
        private System.Windows.Forms.Label labelidart;
        private System.Windows.Forms.TextBox idart;
        private System.Windows.Forms.Label labelfactura;
        private System.Windows.Forms.TextBox factura;
        private System.Windows.Forms.Label labeltprevio;
        private System.Windows.Forms.TextBox tprevio;
        private System.Windows.Forms.Label labelmodo;
        private System.Windows.Forms.TextBox modo;
        private System.Windows.Forms.Label labelDtpFecha;
        private test2.DateTimePickerTexto DtpFecha;
        private System.Windows.Forms.Label labelfechaentrega;
        private System.Windows.Forms.TextBox fechaentrega;
        private System.Windows.Forms.Label labelmetodo;
        private System.Windows.Forms.ComboBox metodo;
        private System.Windows.Forms.Label labelformapago;
        private System.Windows.Forms.ComboBox formapago;
        private System.Windows.Forms.Label labelmoneda;
        private System.Windows.Forms.ComboBox moneda;
        private System.Windows.Forms.Label labeltc;
        private System.Windows.Forms.TextBox tc;
        private System.Windows.Forms.Label labelusocfdi;
        private System.Windows.Forms.ComboBox usocfdi;
        private System.Windows.Forms.Label labelregimen;
        private System.Windows.Forms.TextBox regimen;
        private System.Windows.Forms.Label labeldiascred;
        private System.Windows.Forms.TextBox diascred;
        private System.Windows.Forms.Label labeltdiascred;
        private System.Windows.Forms.TextBox tdiascred;
        private System.Windows.Forms.Label labelmontocredito;
        private System.Windows.Forms.TextBox montocredito;
        private System.Windows.Forms.Label labelUUID;
        private System.Windows.Forms.TextBox UUID;
        private System.Windows.Forms.Label labeltoemail;
        private System.Windows.Forms.TextBox toemail;
        private System.Windows.Forms.Label labelcomentario;
        private System.Windows.Forms.TextBox comentario;
        private System.Windows.Forms.Label labelocompra;
        private System.Windows.Forms.TextBox ocompra;
        private System.Windows.Forms.Label labellastfour;
        private System.Windows.Forms.TextBox lastfour;
        private System.Windows.Forms.Label labeldirector;
        private System.Windows.Forms.TextBox director;
        private System.Windows.Forms.Label labeltcartaporte;
        private System.Windows.Forms.TextBox tcartaporte;
        private System.Windows.Forms.Label labelmodofac;
        private System.Windows.Forms.TextBox modofac;
        private System.Windows.Forms.Label labelseriefac;
        private System.Windows.Forms.TextBox seriefac;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox qmodo;
        private System.Windows.Forms.Label labelDescripcion;
        private System.Windows.Forms.ComboBox Descripcion;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.Label labelcodigo;
        private System.Windows.Forms.TextBox codigo;
        private System.Windows.Forms.Label labelunidad;
        private System.Windows.Forms.TextBox unidad;
        private System.Windows.Forms.Label labellinea;
        private System.Windows.Forms.TextBox linea;
        private System.Windows.Forms.Label labelmarca;
        private System.Windows.Forms.TextBox marca;
        private System.Windows.Forms.Label labelmodelo;
        private System.Windows.Forms.TextBox modelo;
        private System.Windows.Forms.Label labelsatprod;
        private System.Windows.Forms.TextBox satprod;
        private System.Windows.Forms.Label labelcantidad;
        private System.Windows.Forms.TextBox cantidad;
        private System.Windows.Forms.Label labelprecio;
        private System.Windows.Forms.TextBox precio;
        private System.Windows.Forms.Label labeldescp;
        private System.Windows.Forms.TextBox descp;
        private System.Windows.Forms.Label labeliva;
        private System.Windows.Forms.TextBox iva;
        private System.Windows.Forms.Label labelsubtots;
        private System.Windows.Forms.TextBox subtots;
        private System.Windows.Forms.Label labelsubtot;
        private System.Windows.Forms.TextBox subtot;
        private System.Windows.Forms.Label labellsub;
        private System.Windows.Forms.TextBox lsub;
        private System.Windows.Forms.Label labelsatum;
        private System.Windows.Forms.TextBox satum;
        private System.Windows.Forms.Label labelnopartida;
        private System.Windows.Forms.TextBox nopartida;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.DataGridView gridpedido;
        private System.Windows.Forms.Label labelparcial;
        private System.Windows.Forms.TextBox parcial;
        private System.Windows.Forms.Label labeldescuento;
        private System.Windows.Forms.TextBox descuento;
        private System.Windows.Forms.Label labelliva;
        private System.Windows.Forms.TextBox liva;
        private System.Windows.Forms.Label labelgtot;
        private System.Windows.Forms.TextBox gtot;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox iva100;
        private System.Windows.Forms.TextBox ivaret;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox isrnew;
        private System.Windows.Forms.TextBox isrret;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.TextBox iva4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox acontabilidad;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelsucursal;
        private System.Windows.Forms.TextBox sucursal;
        private System.Windows.Forms.Label labeldirsuc;
        private System.Windows.Forms.TextBox dirsuc;
        private System.Windows.Forms.Label labelcolsuc;
        private System.Windows.Forms.TextBox colsuc;
        private System.Windows.Forms.Label labelciusuc;
        private System.Windows.Forms.TextBox ciusuc;
        private System.Windows.Forms.Label labeledo;
        private System.Windows.Forms.TextBox edo;
        private System.Windows.Forms.Label labelcpsuc;
        private System.Windows.Forms.TextBox cpsuc;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label labeluuidrel;
        private System.Windows.Forms.TextBox uuidrel;
        private System.Windows.Forms.Label labelcbotiporel;
        private System.Windows.Forms.ComboBox cbotiporel;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox imploc1;
        private System.Windows.Forms.TextBox desc1;
        private System.Windows.Forms.TextBox mto1;
        private System.Windows.Forms.TextBox imploc2;
        private System.Windows.Forms.TextBox desc2;
        private System.Windows.Forms.TextBox mto2;
        private System.Windows.Forms.TextBox imploc3;
        private System.Windows.Forms.TextBox desc3;
        private System.Windows.Forms.TextBox mto3;
        private System.Windows.Forms.TextBox imploc4;
        private System.Windows.Forms.TextBox desc4;
        private System.Windows.Forms.TextBox mto4;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.TextBox extension;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelcomboseries;
        private System.Windows.Forms.ComboBox comboseries;
        private System.Windows.Forms.Label labelqseriees;
        private System.Windows.Forms.TextBox qseriees;
        private System.Windows.Forms.Label labelcbofacglobal;
        private System.Windows.Forms.ComboBox cbofacglobal;
        private System.Windows.Forms.Panel panelpredio;
        private System.Windows.Forms.Label labelpanelpredio;
        private System.Windows.Forms.Button localizado;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView gridclientes;
        private System.Windows.Forms.DataGridView gridarticulos;

        public pedido()
        {
            InitializeComponent();
            llenacombos();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.nuevaFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grabarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cFDI40ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timbrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cartaPorteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reportePedidoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generarPolizasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.labelcomboBox1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button10 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labellabel24 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.labelfindnofac = new System.Windows.Forms.Label();
            this.findnofac = new System.Windows.Forms.TextBox();
            this.button12 = new System.Windows.Forms.Button();
            this.labelcbocliente = new System.Windows.Forms.Label();
            this.cbocliente = new System.Windows.Forms.ComboBox();
            this.labelcliente = new System.Windows.Forms.Label();
            this.cliente = new System.Windows.Forms.TextBox();
            this.labelnocliente = new System.Windows.Forms.Label();
            this.nocliente = new System.Windows.Forms.TextBox();
            this.labelidprov = new System.Windows.Forms.Label();
            this.idprov = new System.Windows.Forms.TextBox();
            this.labelidart = new System.Windows.Forms.Label();
            this.idart = new System.Windows.Forms.TextBox();
            this.labelfactura = new System.Windows.Forms.Label();
            this.factura = new System.Windows.Forms.TextBox();
            this.labeltprevio = new System.Windows.Forms.Label();
            this.tprevio = new System.Windows.Forms.TextBox();
            this.labelmodo = new System.Windows.Forms.Label();
            this.modo = new System.Windows.Forms.TextBox();
            this.labelDtpFecha = new System.Windows.Forms.Label();
            this.DtpFecha = new test2.DateTimePickerTexto();
            this.labelfechaentrega = new System.Windows.Forms.Label();
            this.fechaentrega = new System.Windows.Forms.TextBox();
            this.labelmetodo = new System.Windows.Forms.Label();
            this.metodo = new System.Windows.Forms.ComboBox();
            this.labelformapago = new System.Windows.Forms.Label();
            this.formapago = new System.Windows.Forms.ComboBox();
            this.labelmoneda = new System.Windows.Forms.Label();
            this.moneda = new System.Windows.Forms.ComboBox();
            this.labeltc = new System.Windows.Forms.Label();
            this.tc = new System.Windows.Forms.TextBox();
            this.labelusocfdi = new System.Windows.Forms.Label();
            this.usocfdi = new System.Windows.Forms.ComboBox();
            this.labelregimen = new System.Windows.Forms.Label();
            this.regimen = new System.Windows.Forms.TextBox();
            this.labeldiascred = new System.Windows.Forms.Label();
            this.diascred = new System.Windows.Forms.TextBox();
            this.labeltdiascred = new System.Windows.Forms.Label();
            this.tdiascred = new System.Windows.Forms.TextBox();
            this.labelmontocredito = new System.Windows.Forms.Label();
            this.montocredito = new System.Windows.Forms.TextBox();
            this.labelUUID = new System.Windows.Forms.Label();
            this.UUID = new System.Windows.Forms.TextBox();
            this.labeltoemail = new System.Windows.Forms.Label();
            this.toemail = new System.Windows.Forms.TextBox();
            this.labelcomentario = new System.Windows.Forms.Label();
            this.comentario = new System.Windows.Forms.TextBox();
            this.labelocompra = new System.Windows.Forms.Label();
            this.ocompra = new System.Windows.Forms.TextBox();
            this.labellastfour = new System.Windows.Forms.Label();
            this.lastfour = new System.Windows.Forms.TextBox();
            this.labeldirector = new System.Windows.Forms.Label();
            this.director = new System.Windows.Forms.TextBox();
            this.labeltcartaporte = new System.Windows.Forms.Label();
            this.tcartaporte = new System.Windows.Forms.TextBox();
            this.labelmodofac = new System.Windows.Forms.Label();
            this.modofac = new System.Windows.Forms.TextBox();
            this.labelseriefac = new System.Windows.Forms.Label();
            this.seriefac = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.qmodo = new System.Windows.Forms.TextBox();
            this.labelDescripcion = new System.Windows.Forms.Label();
            this.Descripcion = new System.Windows.Forms.ComboBox();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.labelcodigo = new System.Windows.Forms.Label();
            this.codigo = new System.Windows.Forms.TextBox();
            this.labelunidad = new System.Windows.Forms.Label();
            this.unidad = new System.Windows.Forms.TextBox();
            this.labellinea = new System.Windows.Forms.Label();
            this.linea = new System.Windows.Forms.TextBox();
            this.labelmarca = new System.Windows.Forms.Label();
            this.marca = new System.Windows.Forms.TextBox();
            this.labelmodelo = new System.Windows.Forms.Label();
            this.modelo = new System.Windows.Forms.TextBox();
            this.labelsatprod = new System.Windows.Forms.Label();
            this.satprod = new System.Windows.Forms.TextBox();
            this.labelcantidad = new System.Windows.Forms.Label();
            this.cantidad = new System.Windows.Forms.TextBox();
            this.labelprecio = new System.Windows.Forms.Label();
            this.precio = new System.Windows.Forms.TextBox();
            this.labeldescp = new System.Windows.Forms.Label();
            this.descp = new System.Windows.Forms.TextBox();
            this.labeliva = new System.Windows.Forms.Label();
            this.iva = new System.Windows.Forms.TextBox();
            this.labelsubtots = new System.Windows.Forms.Label();
            this.subtots = new System.Windows.Forms.TextBox();
            this.labelsubtot = new System.Windows.Forms.Label();
            this.subtot = new System.Windows.Forms.TextBox();
            this.labellsub = new System.Windows.Forms.Label();
            this.lsub = new System.Windows.Forms.TextBox();
            this.labelsatum = new System.Windows.Forms.Label();
            this.satum = new System.Windows.Forms.TextBox();
            this.labelnopartida = new System.Windows.Forms.Label();
            this.nopartida = new System.Windows.Forms.TextBox();
            this.button11 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.gridpedido = new System.Windows.Forms.DataGridView();
            this.labelparcial = new System.Windows.Forms.Label();
            this.parcial = new System.Windows.Forms.TextBox();
            this.labeldescuento = new System.Windows.Forms.Label();
            this.descuento = new System.Windows.Forms.TextBox();
            this.labelliva = new System.Windows.Forms.Label();
            this.liva = new System.Windows.Forms.TextBox();
            this.labelgtot = new System.Windows.Forms.Label();
            this.gtot = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.iva100 = new System.Windows.Forms.TextBox();
            this.ivaret = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.isrnew = new System.Windows.Forms.TextBox();
            this.isrret = new System.Windows.Forms.TextBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.iva4 = new System.Windows.Forms.TextBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.acontabilidad = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelsucursal = new System.Windows.Forms.Label();
            this.sucursal = new System.Windows.Forms.TextBox();
            this.labeldirsuc = new System.Windows.Forms.Label();
            this.dirsuc = new System.Windows.Forms.TextBox();
            this.labelcolsuc = new System.Windows.Forms.Label();
            this.colsuc = new System.Windows.Forms.TextBox();
            this.labelciusuc = new System.Windows.Forms.Label();
            this.ciusuc = new System.Windows.Forms.TextBox();
            this.labeledo = new System.Windows.Forms.Label();
            this.edo = new System.Windows.Forms.TextBox();
            this.labelcpsuc = new System.Windows.Forms.Label();
            this.cpsuc = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.labeluuidrel = new System.Windows.Forms.Label();
            this.uuidrel = new System.Windows.Forms.TextBox();
            this.labelcbotiporel = new System.Windows.Forms.Label();
            this.cbotiporel = new System.Windows.Forms.ComboBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.imploc1 = new System.Windows.Forms.TextBox();
            this.desc1 = new System.Windows.Forms.TextBox();
            this.mto1 = new System.Windows.Forms.TextBox();
            this.imploc2 = new System.Windows.Forms.TextBox();
            this.desc2 = new System.Windows.Forms.TextBox();
            this.mto2 = new System.Windows.Forms.TextBox();
            this.imploc3 = new System.Windows.Forms.TextBox();
            this.desc3 = new System.Windows.Forms.TextBox();
            this.mto3 = new System.Windows.Forms.TextBox();
            this.imploc4 = new System.Windows.Forms.TextBox();
            this.desc4 = new System.Windows.Forms.TextBox();
            this.mto4 = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.extension = new System.Windows.Forms.TextBox();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelcomboseries = new System.Windows.Forms.Label();
            this.comboseries = new System.Windows.Forms.ComboBox();
            this.labelqseriees = new System.Windows.Forms.Label();
            this.qseriees = new System.Windows.Forms.TextBox();
            this.labelcbofacglobal = new System.Windows.Forms.Label();
            this.cbofacglobal = new System.Windows.Forms.ComboBox();
            this.panelpredio = new System.Windows.Forms.Panel();
            this.labelpanelpredio = new System.Windows.Forms.Label();
            this.localizado = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridclientes = new System.Windows.Forms.DataGridView();
            this.gridarticulos = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevaFacturaToolStripMenuItem,
            this.grabarFacturaToolStripMenuItem,
            this.cFDI40ToolStripMenuItem,
            this.timbrarToolStripMenuItem,
            this.cartaPorteToolStripMenuItem1,
            this.reportePedidoToolStripMenuItem,
            this.generarPolizasToolStripMenuItem,
            this.cancelarFacturaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1330, 24);
            //
            // nuevaFacturaToolStripMenuItem
            //
            this.nuevaFacturaToolStripMenuItem.Name = "nuevaFacturaToolStripMenuItem";
            this.nuevaFacturaToolStripMenuItem.Text = "Nueva Factura";
            this.nuevaFacturaToolStripMenuItem.Click += new System.EventHandler(this.nuevaFacturaToolStripMenuItem_Click);
            //
            // grabarFacturaToolStripMenuItem
            //
            this.grabarFacturaToolStripMenuItem.Name = "grabarFacturaToolStripMenuItem";
            this.grabarFacturaToolStripMenuItem.Text = "Grabar Factura";
            this.grabarFacturaToolStripMenuItem.Click += new System.EventHandler(this.grabarFacturaToolStripMenuItem_Click);
            //
            // cFDI40ToolStripMenuItem
            //
            this.cFDI40ToolStripMenuItem.Name = "cFDI40ToolStripMenuItem";
            this.cFDI40ToolStripMenuItem.Text = "CFDI 4.0";
            this.cFDI40ToolStripMenuItem.Click += new System.EventHandler(this.cFDI40ToolStripMenuItem_Click);
            //
            // timbrarToolStripMenuItem
            //
            this.timbrarToolStripMenuItem.Name = "timbrarToolStripMenuItem";
            this.timbrarToolStripMenuItem.Text = "Timbrar";
            this.timbrarToolStripMenuItem.Click += new System.EventHandler(this.timbrarToolStripMenuItem_Click);
            //
            // cartaPorteToolStripMenuItem1
            //
            this.cartaPorteToolStripMenuItem1.Name = "cartaPorteToolStripMenuItem1";
            this.cartaPorteToolStripMenuItem1.Text = "Carta Porte";
            this.cartaPorteToolStripMenuItem1.Click += new System.EventHandler(this.cartaPorteToolStripMenuItem1_Click);
            //
            // reportePedidoToolStripMenuItem
            //
            this.reportePedidoToolStripMenuItem.Name = "reportePedidoToolStripMenuItem";
            this.reportePedidoToolStripMenuItem.Text = "Reporte Pedido";
            this.reportePedidoToolStripMenuItem.Click += new System.EventHandler(this.reportePedidoToolStripMenuItem_Click);
            //
            // generarPolizasToolStripMenuItem
            //
            this.generarPolizasToolStripMenuItem.Name = "generarPolizasToolStripMenuItem";
            this.generarPolizasToolStripMenuItem.Text = "Generar Polizas";
            this.generarPolizasToolStripMenuItem.Click += new System.EventHandler(this.generarPolizasToolStripMenuItem_Click);
            //
            // cancelarFacturaToolStripMenuItem
            //
            this.cancelarFacturaToolStripMenuItem.Name = "cancelarFacturaToolStripMenuItem";
            this.cancelarFacturaToolStripMenuItem.Text = "Cancelar Factura";
            this.cancelarFacturaToolStripMenuItem.Click += new System.EventHandler(this.cancelarFacturaToolStripMenuItem_Click);
            //
            // groupBox8
            //
            this.groupBox8.Location = new System.Drawing.Point(5, 27);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(560, 190);
            this.groupBox8.Text = "Buscar pedidos";
            //
            // labelcomboBox1
            //
            this.labelcomboBox1.Location = new System.Drawing.Point(8, 20);
            this.labelcomboBox1.Name = "labelcomboBox1";
            this.labelcomboBox1.Size = new System.Drawing.Size(60, 20);
            this.labelcomboBox1.Text = "Cliente";
            //
            // comboBox1
            //
            this.comboBox1.Location = new System.Drawing.Point(70, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(330, 21);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // button10
            //
            this.button10.Location = new System.Drawing.Point(410, 16);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(70, 24);
            this.button10.Text = "Buscar";
            this.button10.Click += new System.EventHandler(this.button10_Click_1);
            //
            // dataGridView1
            //
            this.dataGridView1.Location = new System.Drawing.Point(8, 45);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(545, 110);
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            //
            // labellabel24
            //
            this.labellabel24.Location = new System.Drawing.Point(8, 163);
            this.labellabel24.Name = "labellabel24";
            this.labellabel24.Size = new System.Drawing.Size(50, 20);
            this.labellabel24.Text = "Pedido";
            //
            // label24
            //
            this.label24.Location = new System.Drawing.Point(60, 163);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 20);
            this.label24.Text = "";
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            //
            // labelfindnofac
            //
            this.labelfindnofac.Location = new System.Drawing.Point(125, 163);
            this.labelfindnofac.Name = "labelfindnofac";
            this.labelfindnofac.Size = new System.Drawing.Size(50, 20);
            this.labelfindnofac.Text = "Factura";
            //
            // findnofac
            //
            this.findnofac.Location = new System.Drawing.Point(180, 160);
            this.findnofac.Name = "findnofac";
            this.findnofac.Size = new System.Drawing.Size(80, 20);
            //
            // button12
            //
            this.button12.Location = new System.Drawing.Point(410, 158);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(70, 24);
            this.button12.Text = "Cargar";
            this.button12.Click += new System.EventHandler(this.button12_Click_1);
            //
            // labelcbocliente
            //
            this.labelcbocliente.Location = new System.Drawing.Point(575, 30);
            this.labelcbocliente.Name = "labelcbocliente";
            this.labelcbocliente.Size = new System.Drawing.Size(80, 18);
            this.labelcbocliente.Text = "Cliente";
            //
            // cbocliente
            //
            this.cbocliente.Location = new System.Drawing.Point(655, 27);
            this.cbocliente.Name = "cbocliente";
            this.cbocliente.Size = new System.Drawing.Size(300, 20);
            this.cbocliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labelcliente
            //
            this.labelcliente.Location = new System.Drawing.Point(575, 53);
            this.labelcliente.Name = "labelcliente";
            this.labelcliente.Size = new System.Drawing.Size(80, 18);
            this.labelcliente.Text = "Nombre";
            //
            // cliente
            //
            this.cliente.Location = new System.Drawing.Point(655, 50);
            this.cliente.Name = "cliente";
            this.cliente.Size = new System.Drawing.Size(300, 20);
            //
            // labelnocliente
            //
            this.labelnocliente.Location = new System.Drawing.Point(960, 30);
            this.labelnocliente.Name = "labelnocliente";
            this.labelnocliente.Size = new System.Drawing.Size(80, 18);
            this.labelnocliente.Text = "No. cliente";
            //
            // nocliente
            //
            this.nocliente.Location = new System.Drawing.Point(1040, 27);
            this.nocliente.Name = "nocliente";
            this.nocliente.Size = new System.Drawing.Size(60, 20);
            //
            // labelidprov
            //
            this.labelidprov.Location = new System.Drawing.Point(960, 53);
            this.labelidprov.Name = "labelidprov";
            this.labelidprov.Size = new System.Drawing.Size(80, 18);
            this.labelidprov.Text = "Id";
            //
            // idprov
            //
            this.idprov.Location = new System.Drawing.Point(1040, 50);
            this.idprov.Name = "idprov";
            this.idprov.Size = new System.Drawing.Size(60, 20);
            //
            // labelidart
            //
            this.labelidart.Location = new System.Drawing.Point(1100, 30);
            this.labelidart.Name = "labelidart";
            this.labelidart.Size = new System.Drawing.Size(80, 18);
            this.labelidart.Text = "Pedido";
            //
            // idart
            //
            this.idart.Location = new System.Drawing.Point(1180, 27);
            this.idart.Name = "idart";
            this.idart.Size = new System.Drawing.Size(70, 20);
            //
            // labelfactura
            //
            this.labelfactura.Location = new System.Drawing.Point(1100, 53);
            this.labelfactura.Name = "labelfactura";
            this.labelfactura.Size = new System.Drawing.Size(80, 18);
            this.labelfactura.Text = "Factura";
            //
            // factura
            //
            this.factura.Location = new System.Drawing.Point(1180, 50);
            this.factura.Name = "factura";
            this.factura.Size = new System.Drawing.Size(70, 20);
            //
            // labeltprevio
            //
            this.labeltprevio.Location = new System.Drawing.Point(1100, 76);
            this.labeltprevio.Name = "labeltprevio";
            this.labeltprevio.Size = new System.Drawing.Size(80, 18);
            this.labeltprevio.Text = "Ultima fact.";
            //
            // tprevio
            //
            this.tprevio.Location = new System.Drawing.Point(1180, 73);
            this.tprevio.Name = "tprevio";
            this.tprevio.Size = new System.Drawing.Size(70, 20);
            //
            // labelmodo
            //
            this.labelmodo.Location = new System.Drawing.Point(575, 76);
            this.labelmodo.Name = "labelmodo";
            this.labelmodo.Size = new System.Drawing.Size(80, 18);
            this.labelmodo.Text = "Modo";
            //
            // modo
            //
            this.modo.Location = new System.Drawing.Point(655, 73);
            this.modo.Name = "modo";
            this.modo.Size = new System.Drawing.Size(100, 20);
            //
            // labelDtpFecha
            //
            this.labelDtpFecha.Location = new System.Drawing.Point(760, 76);
            this.labelDtpFecha.Name = "labelDtpFecha";
            this.labelDtpFecha.Size = new System.Drawing.Size(70, 18);
            this.labelDtpFecha.Text = "Fecha";
            //
            // DtpFecha
            //
            this.DtpFecha.Location = new System.Drawing.Point(830, 73);
            this.DtpFecha.Name = "DtpFecha";
            this.DtpFecha.Size = new System.Drawing.Size(110, 20);
            //
            // labelfechaentrega
            //
            this.labelfechaentrega.Location = new System.Drawing.Point(960, 76);
            this.labelfechaentrega.Name = "labelfechaentrega";
            this.labelfechaentrega.Size = new System.Drawing.Size(80, 18);
            this.labelfechaentrega.Text = "Entrega";
            //
            // fechaentrega
            //
            this.fechaentrega.Location = new System.Drawing.Point(1040, 73);
            this.fechaentrega.Name = "fechaentrega";
            this.fechaentrega.Size = new System.Drawing.Size(80, 20);
            //
            // labelmetodo
            //
            this.labelmetodo.Location = new System.Drawing.Point(575, 99);
            this.labelmetodo.Name = "labelmetodo";
            this.labelmetodo.Size = new System.Drawing.Size(80, 18);
            this.labelmetodo.Text = "Metodo pago";
            //
            // metodo
            //
            this.metodo.Location = new System.Drawing.Point(655, 96);
            this.metodo.Name = "metodo";
            this.metodo.Size = new System.Drawing.Size(120, 20);
            this.metodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labelformapago
            //
            this.labelformapago.Location = new System.Drawing.Point(780, 99);
            this.labelformapago.Name = "labelformapago";
            this.labelformapago.Size = new System.Drawing.Size(80, 18);
            this.labelformapago.Text = "Forma pago";
            //
            // formapago
            //
            this.formapago.Location = new System.Drawing.Point(860, 96);
            this.formapago.Name = "formapago";
            this.formapago.Size = new System.Drawing.Size(120, 20);
            this.formapago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labelmoneda
            //
            this.labelmoneda.Location = new System.Drawing.Point(990, 99);
            this.labelmoneda.Name = "labelmoneda";
            this.labelmoneda.Size = new System.Drawing.Size(60, 18);
            this.labelmoneda.Text = "Moneda";
            //
            // moneda
            //
            this.moneda.Location = new System.Drawing.Point(1050, 96);
            this.moneda.Name = "moneda";
            this.moneda.Size = new System.Drawing.Size(100, 20);
            this.moneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labeltc
            //
            this.labeltc.Location = new System.Drawing.Point(1160, 99);
            this.labeltc.Name = "labeltc";
            this.labeltc.Size = new System.Drawing.Size(40, 18);
            this.labeltc.Text = "T.C.";
            //
            // tc
            //
            this.tc.Location = new System.Drawing.Point(1200, 96);
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(60, 20);
            //
            // labelusocfdi
            //
            this.labelusocfdi.Location = new System.Drawing.Point(575, 122);
            this.labelusocfdi.Name = "labelusocfdi";
            this.labelusocfdi.Size = new System.Drawing.Size(80, 18);
            this.labelusocfdi.Text = "Uso CFDI";
            //
            // usocfdi
            //
            this.usocfdi.Location = new System.Drawing.Point(655, 119);
            this.usocfdi.Name = "usocfdi";
            this.usocfdi.Size = new System.Drawing.Size(200, 20);
            this.usocfdi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labelregimen
            //
            this.labelregimen.Location = new System.Drawing.Point(860, 122);
            this.labelregimen.Name = "labelregimen";
            this.labelregimen.Size = new System.Drawing.Size(70, 18);
            this.labelregimen.Text = "Regimen";
            //
            // regimen
            //
            this.regimen.Location = new System.Drawing.Point(930, 119);
            this.regimen.Name = "regimen";
            this.regimen.Size = new System.Drawing.Size(50, 20);
            //
            // labeldiascred
            //
            this.labeldiascred.Location = new System.Drawing.Point(990, 122);
            this.labeldiascred.Name = "labeldiascred";
            this.labeldiascred.Size = new System.Drawing.Size(70, 18);
            this.labeldiascred.Text = "Dias cred.";
            //
            // diascred
            //
            this.diascred.Location = new System.Drawing.Point(1060, 119);
            this.diascred.Name = "diascred";
            this.diascred.Size = new System.Drawing.Size(40, 20);
            //
            // labeltdiascred
            //
            this.labeltdiascred.Location = new System.Drawing.Point(1110, 122);
            this.labeltdiascred.Name = "labeltdiascred";
            this.labeltdiascred.Size = new System.Drawing.Size(60, 18);
            this.labeltdiascred.Text = "Dias cli.";
            //
            // tdiascred
            //
            this.tdiascred.Location = new System.Drawing.Point(1170, 119);
            this.tdiascred.Name = "tdiascred";
            this.tdiascred.Size = new System.Drawing.Size(40, 20);
            //
            // labelmontocredito
            //
            this.labelmontocredito.Location = new System.Drawing.Point(575, 145);
            this.labelmontocredito.Name = "labelmontocredito";
            this.labelmontocredito.Size = new System.Drawing.Size(80, 18);
            this.labelmontocredito.Text = "Credito";
            //
            // montocredito
            //
            this.montocredito.Location = new System.Drawing.Point(655, 142);
            this.montocredito.Name = "montocredito";
            this.montocredito.Size = new System.Drawing.Size(90, 20);
            //
            // labelUUID
            //
            this.labelUUID.Location = new System.Drawing.Point(760, 145);
            this.labelUUID.Name = "labelUUID";
            this.labelUUID.Size = new System.Drawing.Size(50, 18);
            this.labelUUID.Text = "UUID";
            //
            // UUID
            //
            this.UUID.Location = new System.Drawing.Point(810, 142);
            this.UUID.Name = "UUID";
            this.UUID.Size = new System.Drawing.Size(260, 20);
            //
            // labeltoemail
            //
            this.labeltoemail.Location = new System.Drawing.Point(1100, 145);
            this.labeltoemail.Name = "labeltoemail";
            this.labeltoemail.Size = new System.Drawing.Size(50, 18);
            this.labeltoemail.Text = "Email";
            //
            // toemail
            //
            this.toemail.Location = new System.Drawing.Point(1150, 142);
            this.toemail.Name = "toemail";
            this.toemail.Size = new System.Drawing.Size(140, 20);
            //
            // labelcomentario
            //
            this.labelcomentario.Location = new System.Drawing.Point(575, 168);
            this.labelcomentario.Name = "labelcomentario";
            this.labelcomentario.Size = new System.Drawing.Size(80, 18);
            this.labelcomentario.Text = "Comentario";
            //
            // comentario
            //
            this.comentario.Location = new System.Drawing.Point(655, 165);
            this.comentario.Name = "comentario";
            this.comentario.Size = new System.Drawing.Size(300, 20);
            //
            // labelocompra
            //
            this.labelocompra.Location = new System.Drawing.Point(960, 168);
            this.labelocompra.Name = "labelocompra";
            this.labelocompra.Size = new System.Drawing.Size(70, 18);
            this.labelocompra.Text = "O. compra";
            //
            // ocompra
            //
            this.ocompra.Location = new System.Drawing.Point(1030, 165);
            this.ocompra.Name = "ocompra";
            this.ocompra.Size = new System.Drawing.Size(90, 20);
            //
            // labellastfour
            //
            this.labellastfour.Location = new System.Drawing.Point(1130, 168);
            this.labellastfour.Name = "labellastfour";
            this.labellastfour.Size = new System.Drawing.Size(60, 18);
            this.labellastfour.Text = "Tarjeta";
            //
            // lastfour
            //
            this.lastfour.Location = new System.Drawing.Point(1190, 165);
            this.lastfour.Name = "lastfour";
            this.lastfour.Size = new System.Drawing.Size(50, 20);
            //
            // labeldirector
            //
            this.labeldirector.Location = new System.Drawing.Point(575, 191);
            this.labeldirector.Name = "labeldirector";
            this.labeldirector.Size = new System.Drawing.Size(80, 18);
            this.labeldirector.Text = "Usuario";
            //
            // director
            //
            this.director.Location = new System.Drawing.Point(655, 188);
            this.director.Name = "director";
            this.director.Size = new System.Drawing.Size(100, 20);
            //
            // labeltcartaporte
            //
            this.labeltcartaporte.Location = new System.Drawing.Point(760, 191);
            this.labeltcartaporte.Name = "labeltcartaporte";
            this.labeltcartaporte.Size = new System.Drawing.Size(60, 18);
            this.labeltcartaporte.Text = "C. Porte";
            //
            // tcartaporte
            //
            this.tcartaporte.Location = new System.Drawing.Point(820, 188);
            this.tcartaporte.Name = "tcartaporte";
            this.tcartaporte.Size = new System.Drawing.Size(40, 20);
            //
            // labelmodofac
            //
            this.labelmodofac.Location = new System.Drawing.Point(860, 191);
            this.labelmodofac.Name = "labelmodofac";
            this.labelmodofac.Size = new System.Drawing.Size(40, 18);
            this.labelmodofac.Text = "Tipo";
            //
            // modofac
            //
            this.modofac.Location = new System.Drawing.Point(900, 188);
            this.modofac.Name = "modofac";
            this.modofac.Size = new System.Drawing.Size(40, 20);
            //
            // labelseriefac
            //
            this.labelseriefac.Location = new System.Drawing.Point(960, 191);
            this.labelseriefac.Name = "labelseriefac";
            this.labelseriefac.Size = new System.Drawing.Size(60, 18);
            this.labelseriefac.Text = "Serie fac.";
            //
            // seriefac
            //
            this.seriefac.Location = new System.Drawing.Point(1020, 188);
            this.seriefac.Name = "seriefac";
            this.seriefac.Size = new System.Drawing.Size(50, 20);
            //
            // groupBox14
            //
            this.groupBox14.Location = new System.Drawing.Point(1190, 180);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(130, 40);
            this.groupBox14.Text = "Timbrado";
            //
            // qmodo
            //
            this.qmodo.Location = new System.Drawing.Point(8, 15);
            this.qmodo.Name = "qmodo";
            this.qmodo.Size = new System.Drawing.Size(110, 20);
            //
            // labelDescripcion
            //
            this.labelDescripcion.Location = new System.Drawing.Point(5, 225);
            this.labelDescripcion.Name = "labelDescripcion";
            this.labelDescripcion.Size = new System.Drawing.Size(60, 18);
            this.labelDescripcion.Text = "Articulo";
            //
            // Descripcion
            //
            this.Descripcion.Location = new System.Drawing.Point(65, 222);
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.Size = new System.Drawing.Size(300, 20);
            this.Descripcion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // textBox21
            //
            this.textBox21.Location = new System.Drawing.Point(370, 222);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(200, 20);
            //
            // labelcodigo
            //
            this.labelcodigo.Location = new System.Drawing.Point(575, 225);
            this.labelcodigo.Name = "labelcodigo";
            this.labelcodigo.Size = new System.Drawing.Size(50, 18);
            this.labelcodigo.Text = "Codigo";
            //
            // codigo
            //
            this.codigo.Location = new System.Drawing.Point(625, 222);
            this.codigo.Name = "codigo";
            this.codigo.Size = new System.Drawing.Size(80, 20);
            //
            // labelunidad
            //
            this.labelunidad.Location = new System.Drawing.Point(710, 225);
            this.labelunidad.Name = "labelunidad";
            this.labelunidad.Size = new System.Drawing.Size(40, 18);
            this.labelunidad.Text = "U.M.";
            //
            // unidad
            //
            this.unidad.Location = new System.Drawing.Point(750, 222);
            this.unidad.Name = "unidad";
            this.unidad.Size = new System.Drawing.Size(60, 20);
            //
            // labellinea
            //
            this.labellinea.Location = new System.Drawing.Point(815, 225);
            this.labellinea.Name = "labellinea";
            this.labellinea.Size = new System.Drawing.Size(40, 18);
            this.labellinea.Text = "Linea";
            //
            // linea
            //
            this.linea.Location = new System.Drawing.Point(855, 222);
            this.linea.Name = "linea";
            this.linea.Size = new System.Drawing.Size(50, 20);
            //
            // labelmarca
            //
            this.labelmarca.Location = new System.Drawing.Point(910, 225);
            this.labelmarca.Name = "labelmarca";
            this.labelmarca.Size = new System.Drawing.Size(45, 18);
            this.labelmarca.Text = "Marca";
            //
            // marca
            //
            this.marca.Location = new System.Drawing.Point(955, 222);
            this.marca.Name = "marca";
            this.marca.Size = new System.Drawing.Size(80, 20);
            //
            // labelmodelo
            //
            this.labelmodelo.Location = new System.Drawing.Point(1040, 225);
            this.labelmodelo.Name = "labelmodelo";
            this.labelmodelo.Size = new System.Drawing.Size(50, 18);
            this.labelmodelo.Text = "Modelo";
            //
            // modelo
            //
            this.modelo.Location = new System.Drawing.Point(1090, 222);
            this.modelo.Name = "modelo";
            this.modelo.Size = new System.Drawing.Size(80, 20);
            //
            // labelsatprod
            //
            this.labelsatprod.Location = new System.Drawing.Point(1170, 225);
            this.labelsatprod.Name = "labelsatprod";
            this.labelsatprod.Size = new System.Drawing.Size(30, 18);
            this.labelsatprod.Text = "SAT";
            //
            // satprod
            //
            this.satprod.Location = new System.Drawing.Point(1200, 222);
            this.satprod.Name = "satprod";
            this.satprod.Size = new System.Drawing.Size(70, 20);
            //
            // labelcantidad
            //
            this.labelcantidad.Location = new System.Drawing.Point(5, 248);
            this.labelcantidad.Name = "labelcantidad";
            this.labelcantidad.Size = new System.Drawing.Size(60, 18);
            this.labelcantidad.Text = "Cantidad";
            //
            // cantidad
            //
            this.cantidad.Location = new System.Drawing.Point(65, 245);
            this.cantidad.Name = "cantidad";
            this.cantidad.Size = new System.Drawing.Size(70, 20);
            this.cantidad.TextChanged += new System.EventHandler(this.cantidad_TextChanged);
            this.cantidad.Leave += new System.EventHandler(this.cantidad_Leave);
            //
            // labelprecio
            //
            this.labelprecio.Location = new System.Drawing.Point(140, 248);
            this.labelprecio.Name = "labelprecio";
            this.labelprecio.Size = new System.Drawing.Size(50, 18);
            this.labelprecio.Text = "Precio";
            //
            // precio
            //
            this.precio.Location = new System.Drawing.Point(190, 245);
            this.precio.Name = "precio";
            this.precio.Size = new System.Drawing.Size(80, 20);
            this.precio.TextChanged += new System.EventHandler(this.precio_TextChanged);
            this.precio.Leave += new System.EventHandler(this.precio_Leave);
            //
            // labeldescp
            //
            this.labeldescp.Location = new System.Drawing.Point(275, 248);
            this.labeldescp.Name = "labeldescp";
            this.labeldescp.Size = new System.Drawing.Size(40, 18);
            this.labeldescp.Text = "Desc.";
            //
            // descp
            //
            this.descp.Location = new System.Drawing.Point(315, 245);
            this.descp.Name = "descp";
            this.descp.Size = new System.Drawing.Size(60, 20);
            //
            // labeliva
            //
            this.labeliva.Location = new System.Drawing.Point(380, 248);
            this.labeliva.Name = "labeliva";
            this.labeliva.Size = new System.Drawing.Size(35, 18);
            this.labeliva.Text = "IVA";
            //
            // iva
            //
            this.iva.Location = new System.Drawing.Point(415, 245);
            this.iva.Name = "iva";
            this.iva.Size = new System.Drawing.Size(50, 20);
            this.iva.TextChanged += new System.EventHandler(this.iva_TextChanged);
            //
            // labelsubtots
            //
            this.labelsubtots.Location = new System.Drawing.Point(480, 248);
            this.labelsubtots.Name = "labelsubtots";
            this.labelsubtots.Size = new System.Drawing.Size(55, 18);
            this.labelsubtots.Text = "Subtotal";
            //
            // subtots
            //
            this.subtots.Location = new System.Drawing.Point(535, 245);
            this.subtots.Name = "subtots";
            this.subtots.Size = new System.Drawing.Size(80, 20);
            //
            // labelsubtot
            //
            this.labelsubtot.Location = new System.Drawing.Point(615, 248);
            this.labelsubtot.Name = "labelsubtot";
            this.labelsubtot.Size = new System.Drawing.Size(55, 18);
            this.labelsubtot.Text = "Con IVA";
            //
            // subtot
            //
            this.subtot.Location = new System.Drawing.Point(670, 245);
            this.subtot.Name = "subtot";
            this.subtot.Size = new System.Drawing.Size(80, 20);
            //
            // labellsub
            //
            this.labellsub.Location = new System.Drawing.Point(750, 248);
            this.labellsub.Name = "labellsub";
            this.labellsub.Size = new System.Drawing.Size(55, 18);
            this.labellsub.Text = "Importe";
            //
            // lsub
            //
            this.lsub.Location = new System.Drawing.Point(805, 245);
            this.lsub.Name = "lsub";
            this.lsub.Size = new System.Drawing.Size(80, 20);
            //
            // labelsatum
            //
            this.labelsatum.Location = new System.Drawing.Point(880, 248);
            this.labelsatum.Name = "labelsatum";
            this.labelsatum.Size = new System.Drawing.Size(60, 18);
            this.labelsatum.Text = "Clave UM";
            //
            // satum
            //
            this.satum.Location = new System.Drawing.Point(940, 245);
            this.satum.Name = "satum";
            this.satum.Size = new System.Drawing.Size(50, 20);
            //
            // labelnopartida
            //
            this.labelnopartida.Location = new System.Drawing.Point(995, 248);
            this.labelnopartida.Name = "labelnopartida";
            this.labelnopartida.Size = new System.Drawing.Size(50, 18);
            this.labelnopartida.Text = "Partida";
            //
            // nopartida
            //
            this.nopartida.Location = new System.Drawing.Point(1045, 245);
            this.nopartida.Name = "nopartida";
            this.nopartida.Size = new System.Drawing.Size(40, 20);
            //
            // button11
            //
            this.button11.Location = new System.Drawing.Point(1090, 243);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(80, 24);
            this.button11.Text = "Agregar";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            //
            // button16
            //
            this.button16.Location = new System.Drawing.Point(1175, 243);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(80, 24);
            this.button16.Text = "Borrar";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            //
            // gridpedido
            //
            this.gridpedido.Location = new System.Drawing.Point(5, 270);
            this.gridpedido.Name = "gridpedido";
            this.gridpedido.Size = new System.Drawing.Size(900, 230);
            this.gridpedido.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridpedido.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridpedido_CellContentClick);
            //
            // labelparcial
            //
            this.labelparcial.Location = new System.Drawing.Point(915, 273);
            this.labelparcial.Name = "labelparcial";
            this.labelparcial.Size = new System.Drawing.Size(70, 18);
            this.labelparcial.Text = "Subtotal";
            //
            // parcial
            //
            this.parcial.Location = new System.Drawing.Point(985, 270);
            this.parcial.Name = "parcial";
            this.parcial.Size = new System.Drawing.Size(90, 20);
            //
            // labeldescuento
            //
            this.labeldescuento.Location = new System.Drawing.Point(915, 296);
            this.labeldescuento.Name = "labeldescuento";
            this.labeldescuento.Size = new System.Drawing.Size(70, 18);
            this.labeldescuento.Text = "Descuento";
            //
            // descuento
            //
            this.descuento.Location = new System.Drawing.Point(985, 293);
            this.descuento.Name = "descuento";
            this.descuento.Size = new System.Drawing.Size(90, 20);
            this.descuento.TextChanged += new System.EventHandler(this.descuento_TextChanged);
            //
            // labelliva
            //
            this.labelliva.Location = new System.Drawing.Point(915, 319);
            this.labelliva.Name = "labelliva";
            this.labelliva.Size = new System.Drawing.Size(70, 18);
            this.labelliva.Text = "IVA";
            //
            // liva
            //
            this.liva.Location = new System.Drawing.Point(985, 316);
            this.liva.Name = "liva";
            this.liva.Size = new System.Drawing.Size(90, 20);
            this.liva.Leave += new System.EventHandler(this.liva_Leave);
            this.liva.TextChanged += new System.EventHandler(this.liva_TextChanged);
            //
            // labelgtot
            //
            this.labelgtot.Location = new System.Drawing.Point(915, 342);
            this.labelgtot.Name = "labelgtot";
            this.labelgtot.Size = new System.Drawing.Size(70, 18);
            this.labelgtot.Text = "Total";
            //
            // gtot
            //
            this.gtot.Location = new System.Drawing.Point(985, 339);
            this.gtot.Name = "gtot";
            this.gtot.Size = new System.Drawing.Size(90, 20);
            //
            // checkBox1
            //
            this.checkBox1.Location = new System.Drawing.Point(915, 364);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 20);
            this.checkBox1.Text = "IVA ret.";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            //
            // iva100
            //
            this.iva100.Location = new System.Drawing.Point(995, 362);
            this.iva100.Name = "iva100";
            this.iva100.Size = new System.Drawing.Size(50, 20);
            //
            // ivaret
            //
            this.ivaret.Location = new System.Drawing.Point(1050, 362);
            this.ivaret.Name = "ivaret";
            this.ivaret.Size = new System.Drawing.Size(70, 20);
            this.ivaret.TextChanged += new System.EventHandler(this.ivaret_TextChanged);
            //
            // checkBox2
            //
            this.checkBox2.Location = new System.Drawing.Point(915, 387);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 20);
            this.checkBox2.Text = "ISR ret.";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            //
            // isrnew
            //
            this.isrnew.Location = new System.Drawing.Point(995, 385);
            this.isrnew.Name = "isrnew";
            this.isrnew.Size = new System.Drawing.Size(50, 20);
            //
            // isrret
            //
            this.isrret.Location = new System.Drawing.Point(1050, 385);
            this.isrret.Name = "isrret";
            this.isrret.Size = new System.Drawing.Size(70, 20);
            //
            // checkBox4
            //
            this.checkBox4.Location = new System.Drawing.Point(915, 410);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(80, 20);
            this.checkBox4.Text = "Ret. 4%";
            //
            // iva4
            //
            this.iva4.Location = new System.Drawing.Point(995, 408);
            this.iva4.Name = "iva4";
            this.iva4.Size = new System.Drawing.Size(50, 20);
            //
            // checkBox3
            //
            this.checkBox3.Location = new System.Drawing.Point(915, 433);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(90, 20);
            this.checkBox3.Text = "Sucursal";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            //
            // checkBox5
            //
            this.checkBox5.Location = new System.Drawing.Point(1010, 433);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(90, 20);
            this.checkBox5.Text = "Extension";
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            //
            // acontabilidad
            //
            this.acontabilidad.Location = new System.Drawing.Point(915, 456);
            this.acontabilidad.Name = "acontabilidad";
            this.acontabilidad.Size = new System.Drawing.Size(120, 20);
            this.acontabilidad.Text = "A contabilidad";
            this.acontabilidad.CheckedChanged += new System.EventHandler(this.acontabilidad_CheckedChanged);
            //
            // groupBox3
            //
            this.groupBox3.Location = new System.Drawing.Point(5, 505);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 95);
            this.groupBox3.Text = "Sucursal";
            this.groupBox3.Visible = false;
            //
            // labelsucursal
            //
            this.labelsucursal.Location = new System.Drawing.Point(8, 21);
            this.labelsucursal.Name = "labelsucursal";
            this.labelsucursal.Size = new System.Drawing.Size(60, 18);
            this.labelsucursal.Text = "Sucursal";
            //
            // sucursal
            //
            this.sucursal.Location = new System.Drawing.Point(68, 18);
            this.sucursal.Name = "sucursal";
            this.sucursal.Size = new System.Drawing.Size(150, 20);
            //
            // labeldirsuc
            //
            this.labeldirsuc.Location = new System.Drawing.Point(228, 21);
            this.labeldirsuc.Name = "labeldirsuc";
            this.labeldirsuc.Size = new System.Drawing.Size(60, 18);
            this.labeldirsuc.Text = "Direccion";
            //
            // dirsuc
            //
            this.dirsuc.Location = new System.Drawing.Point(288, 18);
            this.dirsuc.Name = "dirsuc";
            this.dirsuc.Size = new System.Drawing.Size(150, 20);
            //
            // labelcolsuc
            //
            this.labelcolsuc.Location = new System.Drawing.Point(8, 45);
            this.labelcolsuc.Name = "labelcolsuc";
            this.labelcolsuc.Size = new System.Drawing.Size(60, 18);
            this.labelcolsuc.Text = "Colonia";
            //
            // colsuc
            //
            this.colsuc.Location = new System.Drawing.Point(68, 42);
            this.colsuc.Name = "colsuc";
            this.colsuc.Size = new System.Drawing.Size(150, 20);
            //
            // labelciusuc
            //
            this.labelciusuc.Location = new System.Drawing.Point(228, 45);
            this.labelciusuc.Name = "labelciusuc";
            this.labelciusuc.Size = new System.Drawing.Size(60, 18);
            this.labelciusuc.Text = "Ciudad";
            //
            // ciusuc
            //
            this.ciusuc.Location = new System.Drawing.Point(288, 42);
            this.ciusuc.Name = "ciusuc";
            this.ciusuc.Size = new System.Drawing.Size(150, 20);
            //
            // labeledo
            //
            this.labeledo.Location = new System.Drawing.Point(8, 69);
            this.labeledo.Name = "labeledo";
            this.labeledo.Size = new System.Drawing.Size(60, 18);
            this.labeledo.Text = "Estado";
            //
            // edo
            //
            this.edo.Location = new System.Drawing.Point(68, 66);
            this.edo.Name = "edo";
            this.edo.Size = new System.Drawing.Size(150, 20);
            //
            // labelcpsuc
            //
            this.labelcpsuc.Location = new System.Drawing.Point(228, 69);
            this.labelcpsuc.Name = "labelcpsuc";
            this.labelcpsuc.Size = new System.Drawing.Size(60, 18);
            this.labelcpsuc.Text = "C.P.";
            //
            // cpsuc
            //
            this.cpsuc.Location = new System.Drawing.Point(288, 66);
            this.cpsuc.Name = "cpsuc";
            this.cpsuc.Size = new System.Drawing.Size(150, 20);
            //
            // groupBox10
            //
            this.groupBox10.Location = new System.Drawing.Point(460, 505);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(440, 70);
            this.groupBox10.Text = "CFDI relacionado";
            this.groupBox10.Visible = false;
            //
            // labeluuidrel
            //
            this.labeluuidrel.Location = new System.Drawing.Point(8, 21);
            this.labeluuidrel.Name = "labeluuidrel";
            this.labeluuidrel.Size = new System.Drawing.Size(60, 18);
            this.labeluuidrel.Text = "UUID";
            //
            // uuidrel
            //
            this.uuidrel.Location = new System.Drawing.Point(70, 18);
            this.uuidrel.Name = "uuidrel";
            this.uuidrel.Size = new System.Drawing.Size(280, 20);
            //
            // labelcbotiporel
            //
            this.labelcbotiporel.Location = new System.Drawing.Point(8, 45);
            this.labelcbotiporel.Name = "labelcbotiporel";
            this.labelcbotiporel.Size = new System.Drawing.Size(60, 18);
            this.labelcbotiporel.Text = "Relacion";
            //
            // cbotiporel
            //
            this.cbotiporel.Location = new System.Drawing.Point(70, 42);
            this.cbotiporel.Name = "cbotiporel";
            this.cbotiporel.Size = new System.Drawing.Size(80, 21);
            this.cbotiporel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // groupBox12
            //
            this.groupBox12.Location = new System.Drawing.Point(905, 480);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(420, 125);
            this.groupBox12.Text = "Impuestos locales";
            //
            // imploc1
            //
            this.imploc1.Location = new System.Drawing.Point(8, 16);
            this.imploc1.Name = "imploc1";
            this.imploc1.Size = new System.Drawing.Size(60, 20);
            //
            // desc1
            //
            this.desc1.Location = new System.Drawing.Point(75, 16);
            this.desc1.Name = "desc1";
            this.desc1.Size = new System.Drawing.Size(240, 20);
            //
            // mto1
            //
            this.mto1.Location = new System.Drawing.Point(320, 16);
            this.mto1.Name = "mto1";
            this.mto1.Size = new System.Drawing.Size(90, 20);
            //
            // imploc2
            //
            this.imploc2.Location = new System.Drawing.Point(8, 41);
            this.imploc2.Name = "imploc2";
            this.imploc2.Size = new System.Drawing.Size(60, 20);
            //
            // desc2
            //
            this.desc2.Location = new System.Drawing.Point(75, 41);
            this.desc2.Name = "desc2";
            this.desc2.Size = new System.Drawing.Size(240, 20);
            //
            // mto2
            //
            this.mto2.Location = new System.Drawing.Point(320, 41);
            this.mto2.Name = "mto2";
            this.mto2.Size = new System.Drawing.Size(90, 20);
            //
            // imploc3
            //
            this.imploc3.Location = new System.Drawing.Point(8, 66);
            this.imploc3.Name = "imploc3";
            this.imploc3.Size = new System.Drawing.Size(60, 20);
            //
            // desc3
            //
            this.desc3.Location = new System.Drawing.Point(75, 66);
            this.desc3.Name = "desc3";
            this.desc3.Size = new System.Drawing.Size(240, 20);
            //
            // mto3
            //
            this.mto3.Location = new System.Drawing.Point(320, 66);
            this.mto3.Name = "mto3";
            this.mto3.Size = new System.Drawing.Size(90, 20);
            //
            // imploc4
            //
            this.imploc4.Location = new System.Drawing.Point(8, 91);
            this.imploc4.Name = "imploc4";
            this.imploc4.Size = new System.Drawing.Size(60, 20);
            //
            // desc4
            //
            this.desc4.Location = new System.Drawing.Point(75, 91);
            this.desc4.Name = "desc4";
            this.desc4.Size = new System.Drawing.Size(240, 20);
            //
            // mto4
            //
            this.mto4.Location = new System.Drawing.Point(320, 91);
            this.mto4.Name = "mto4";
            this.mto4.Size = new System.Drawing.Size(90, 20);
            //
            // groupBox15
            //
            this.groupBox15.Location = new System.Drawing.Point(1190, 270);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(130, 60);
            this.groupBox15.Text = "Extension";
            this.groupBox15.Visible = false;
            //
            // extension
            //
            this.extension.Location = new System.Drawing.Point(8, 20);
            this.extension.Name = "extension";
            this.extension.Size = new System.Drawing.Size(110, 20);
            this.extension.Visible = false;
            //
            // textBox28
            //
            this.textBox28.Location = new System.Drawing.Point(1190, 335);
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new System.Drawing.Size(130, 20);
            //
            // panel1
            //
            this.panel1.Location = new System.Drawing.Point(3, 192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1300, 424);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Visible = false;
            //
            // labelcomboseries
            //
            this.labelcomboseries.Location = new System.Drawing.Point(10, 13);
            this.labelcomboseries.Name = "labelcomboseries";
            this.labelcomboseries.Size = new System.Drawing.Size(60, 18);
            this.labelcomboseries.Text = "Serie";
            //
            // comboseries
            //
            this.comboseries.Location = new System.Drawing.Point(75, 10);
            this.comboseries.Name = "comboseries";
            this.comboseries.Size = new System.Drawing.Size(200, 21);
            this.comboseries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // labelqseriees
            //
            this.labelqseriees.Location = new System.Drawing.Point(290, 13);
            this.labelqseriees.Name = "labelqseriees";
            this.labelqseriees.Size = new System.Drawing.Size(60, 18);
            this.labelqseriees.Text = "No. serie";
            //
            // qseriees
            //
            this.qseriees.Location = new System.Drawing.Point(355, 10);
            this.qseriees.Name = "qseriees";
            this.qseriees.Size = new System.Drawing.Size(60, 20);
            //
            // labelcbofacglobal
            //
            this.labelcbofacglobal.Location = new System.Drawing.Point(430, 13);
            this.labelcbofacglobal.Name = "labelcbofacglobal";
            this.labelcbofacglobal.Size = new System.Drawing.Size(90, 18);
            this.labelcbofacglobal.Text = "Factura global";
            //
            // cbofacglobal
            //
            this.cbofacglobal.Location = new System.Drawing.Point(525, 10);
            this.cbofacglobal.Name = "cbofacglobal";
            this.cbofacglobal.Size = new System.Drawing.Size(80, 21);
            this.cbofacglobal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            //
            // panelpredio
            //
            this.panelpredio.Location = new System.Drawing.Point(10, 40);
            this.panelpredio.Name = "panelpredio";
            this.panelpredio.Size = new System.Drawing.Size(400, 60);
            this.panelpredio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            //
            // labelpanelpredio
            //
            this.labelpanelpredio.Location = new System.Drawing.Point(5, 5);
            this.labelpanelpredio.Name = "labelpanelpredio";
            this.labelpanelpredio.Size = new System.Drawing.Size(120, 18);
            this.labelpanelpredio.Text = "Cuenta predial";
            //
            // localizado
            //
            this.localizado.Location = new System.Drawing.Point(1245, 27);
            this.localizado.Name = "localizado";
            this.localizado.Size = new System.Drawing.Size(75, 24);
            this.localizado.Text = "Localizado";
            this.localizado.Click += new System.EventHandler(this.localizado_Click);
            //
            // groupBox2
            //
            this.groupBox2.Location = new System.Drawing.Point(1190, 360);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(130, 110);
            this.groupBox2.Text = "Clientes y articulos";
            this.groupBox2.Enter += new System.EventHandler(this.GroupBox2_Enter);
            //
            // gridclientes
            //
            this.gridclientes.Location = new System.Drawing.Point(5, 15);
            this.gridclientes.Name = "gridclientes";
            this.gridclientes.Size = new System.Drawing.Size(120, 42);
            this.gridclientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridclientes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridclientes_CellContentClick);
            //
            // gridarticulos
            //
            this.gridarticulos.Location = new System.Drawing.Point(5, 60);
            this.gridarticulos.Name = "gridarticulos";
            this.gridarticulos.Size = new System.Drawing.Size(120, 42);
            this.gridarticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridarticulos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridarticulos_CellContentClick);
            this.groupBox8.Controls.Add(this.labelcomboBox1);
            this.groupBox8.Controls.Add(this.comboBox1);
            this.groupBox8.Controls.Add(this.button10);
            this.groupBox8.Controls.Add(this.dataGridView1);
            this.groupBox8.Controls.Add(this.labellabel24);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Controls.Add(this.labelfindnofac);
            this.groupBox8.Controls.Add(this.findnofac);
            this.groupBox8.Controls.Add(this.button12);
            this.groupBox14.Controls.Add(this.qmodo);
            this.groupBox3.Controls.Add(this.labelsucursal);
            this.groupBox3.Controls.Add(this.sucursal);
            this.groupBox3.Controls.Add(this.labeldirsuc);
            this.groupBox3.Controls.Add(this.dirsuc);
            this.groupBox3.Controls.Add(this.labelcolsuc);
            this.groupBox3.Controls.Add(this.colsuc);
            this.groupBox3.Controls.Add(this.labelciusuc);
            this.groupBox3.Controls.Add(this.ciusuc);
            this.groupBox3.Controls.Add(this.labeledo);
            this.groupBox3.Controls.Add(this.edo);
            this.groupBox3.Controls.Add(this.labelcpsuc);
            this.groupBox3.Controls.Add(this.cpsuc);
            this.groupBox10.Controls.Add(this.labeluuidrel);
            this.groupBox10.Controls.Add(this.uuidrel);
            this.groupBox10.Controls.Add(this.labelcbotiporel);
            this.groupBox10.Controls.Add(this.cbotiporel);
            this.groupBox12.Controls.Add(this.imploc1);
            this.groupBox12.Controls.Add(this.desc1);
            this.groupBox12.Controls.Add(this.mto1);
            this.groupBox12.Controls.Add(this.imploc2);
            this.groupBox12.Controls.Add(this.desc2);
            this.groupBox12.Controls.Add(this.mto2);
            this.groupBox12.Controls.Add(this.imploc3);
            this.groupBox12.Controls.Add(this.desc3);
            this.groupBox12.Controls.Add(this.mto3);
            this.groupBox12.Controls.Add(this.imploc4);
            this.groupBox12.Controls.Add(this.desc4);
            this.groupBox12.Controls.Add(this.mto4);
            this.groupBox15.Controls.Add(this.extension);
            this.panel1.Controls.Add(this.labelcomboseries);
            this.panel1.Controls.Add(this.comboseries);
            this.panel1.Controls.Add(this.labelqseriees);
            this.panel1.Controls.Add(this.qseriees);
            this.panel1.Controls.Add(this.labelcbofacglobal);
            this.panel1.Controls.Add(this.cbofacglobal);
            this.panel1.Controls.Add(this.panelpredio);
            this.panelpredio.Controls.Add(this.labelpanelpredio);
            this.groupBox2.Controls.Add(this.gridclientes);
            this.groupBox2.Controls.Add(this.gridarticulos);
            //
            // pedido
            //
            this.ClientSize = new System.Drawing.Size(1330, 620);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.labelcbocliente);
            this.Controls.Add(this.cbocliente);
            this.Controls.Add(this.labelcliente);
            this.Controls.Add(this.cliente);
            this.Controls.Add(this.labelnocliente);
            this.Controls.Add(this.nocliente);
            this.Controls.Add(this.labelidprov);
            this.Controls.Add(this.idprov);
            this.Controls.Add(this.labelidart);
            this.Controls.Add(this.idart);
            this.Controls.Add(this.labelfactura);
            this.Controls.Add(this.factura);
            this.Controls.Add(this.labeltprevio);
            this.Controls.Add(this.tprevio);
            this.Controls.Add(this.labelmodo);
            this.Controls.Add(this.modo);
            this.Controls.Add(this.labelDtpFecha);
            this.Controls.Add(this.DtpFecha);
            this.Controls.Add(this.labelfechaentrega);
            this.Controls.Add(this.fechaentrega);
            this.Controls.Add(this.labelmetodo);
            this.Controls.Add(this.metodo);
            this.Controls.Add(this.labelformapago);
            this.Controls.Add(this.formapago);
            this.Controls.Add(this.labelmoneda);
            this.Controls.Add(this.moneda);
            this.Controls.Add(this.labeltc);
            this.Controls.Add(this.tc);
            this.Controls.Add(this.labelusocfdi);
            this.Controls.Add(this.usocfdi);
            this.Controls.Add(this.labelregimen);
            this.Controls.Add(this.regimen);
            this.Controls.Add(this.labeldiascred);
            this.Controls.Add(this.diascred);
            this.Controls.Add(this.labeltdiascred);
            this.Controls.Add(this.tdiascred);
            this.Controls.Add(this.labelmontocredito);
            this.Controls.Add(this.montocredito);
            this.Controls.Add(this.labelUUID);
            this.Controls.Add(this.UUID);
            this.Controls.Add(this.labeltoemail);
            this.Controls.Add(this.toemail);
            this.Controls.Add(this.labelcomentario);
            this.Controls.Add(this.comentario);
            this.Controls.Add(this.labelocompra);
            this.Controls.Add(this.ocompra);
            this.Controls.Add(this.labellastfour);
            this.Controls.Add(this.lastfour);
            this.Controls.Add(this.labeldirector);
            this.Controls.Add(this.director);
            this.Controls.Add(this.labeltcartaporte);
            this.Controls.Add(this.tcartaporte);
            this.Controls.Add(this.labelmodofac);
            this.Controls.Add(this.modofac);
            this.Controls.Add(this.labelseriefac);
            this.Controls.Add(this.seriefac);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.labelDescripcion);
            this.Controls.Add(this.Descripcion);
            this.Controls.Add(this.textBox21);
            this.Controls.Add(this.labelcodigo);
            this.Controls.Add(this.codigo);
            this.Controls.Add(this.labelunidad);
            this.Controls.Add(this.unidad);
            this.Controls.Add(this.labellinea);
            this.Controls.Add(this.linea);
            this.Controls.Add(this.labelmarca);
            this.Controls.Add(this.marca);
            this.Controls.Add(this.labelmodelo);
            this.Controls.Add(this.modelo);
            this.Controls.Add(this.labelsatprod);
            this.Controls.Add(this.satprod);
            this.Controls.Add(this.labelcantidad);
            this.Controls.Add(this.cantidad);
            this.Controls.Add(this.labelprecio);
            this.Controls.Add(this.precio);
            this.Controls.Add(this.labeldescp);
            this.Controls.Add(this.descp);
            this.Controls.Add(this.labeliva);
            this.Controls.Add(this.iva);
            this.Controls.Add(this.labelsubtots);
            this.Controls.Add(this.subtots);
            this.Controls.Add(this.labelsubtot);
            this.Controls.Add(this.subtot);
            this.Controls.Add(this.labellsub);
            this.Controls.Add(this.lsub);
            this.Controls.Add(this.labelsatum);
            this.Controls.Add(this.satum);
            this.Controls.Add(this.labelnopartida);
            this.Controls.Add(this.nopartida);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.gridpedido);
            this.Controls.Add(this.labelparcial);
            this.Controls.Add(this.parcial);
            this.Controls.Add(this.labeldescuento);
            this.Controls.Add(this.descuento);
            this.Controls.Add(this.labelliva);
            this.Controls.Add(this.liva);
            this.Controls.Add(this.labelgtot);
            this.Controls.Add(this.gtot);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.iva100);
            this.Controls.Add(this.ivaret);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.isrnew);
            this.Controls.Add(this.isrret);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.iva4);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox5);
            this.Controls.Add(this.acontabilidad);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.textBox28);
            this.Controls.Add(this.localizado);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "pedido";
            this.Text = "Pedidos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
