// Diseñador de Form1 (no estaba en el primer commit): crea los controles declarados en Form1.cs, el menu,
// los nodos de ayuda de treeView1 y conecta cada manejador de Form1*.cs con el control que su nombre indica.
// Sublinea y Management (Users Management, Management Schedule) no se crean: no tienen manejador y nada los usa. Los manejadores
// sin control declarado en Form1.cs (vacios, salvo button12_Click, que repite catalogoDeAplicacionContable) quedan sueltos.
namespace test2
{
    partial class Form1
    {
        /// <summary>
        /// Libera los recursos que se esten usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lempresa = new System.Windows.Forms.Label();
            this.lusuario = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tester = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.timbres = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.configuracionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empresaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.publicidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aDAAdminsitradorDeArchivosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.catalogoDividendoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mensajesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cuentasXCobrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.catalogosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nominaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.departamentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.puestosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empleadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.periodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tablaDeImpuestosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cuentasPorCobrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cajaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.politicaDescuentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ventaMostradorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.articulosServiciosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipoArticuloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.articulosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.procesosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obradorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produccionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.unidadMedidaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coloresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tamanosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centroCostosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contabilidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polizasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.catalogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auxiliarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.balanzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.balanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diarioDeMovimientosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dIOTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mantenimientoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unidadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviciosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.origenesYDestinosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordenTrabajoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produccionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bancosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reconciliacionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.irPaginaWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paginaVersionProgramaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.presupuestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relacionVentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cXP32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.catalogoDeAplicacionContableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cotizacionesMacrosExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cajaTarjetasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conceptosGastosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proyectosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relPersonaProyectoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.correlacionDeCuentasControlDeGastoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accesosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkTablaPedidosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlGestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descargaUltimaVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.usuariosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proyectosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lvence = new System.Windows.Forms.Label();
            this.button19 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.setupTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alanio = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cobro = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lporc = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lalmes = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.preTripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postTripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stikynote = new System.Windows.Forms.Button();
            this.origenesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destinosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordenServicioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenciasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planeacionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seguridadPatrimonialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reg7PuntosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.premium = new System.Windows.Forms.TextBox();
            this.magna = new System.Windows.Forms.TextBox();
            this.diesel = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dolar = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.gridvence = new System.Windows.Forms.DataGridView();
            this.catalogoOrigenesYDestinoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aptitudPsicofisicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consumoGasFueraInstalacionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordenesAbiertasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.permisosFaltasOtrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sinProgramarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button5 = new System.Windows.Forms.Button();
            this.direccionOperacionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autorizacionProgramaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proteccionCivilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button6 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.versionbl = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.eluuid = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pagosmes = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.pagoanual = new System.Windows.Forms.Label();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.mal = new System.Windows.Forms.PictureBox();
            this.bien = new System.Windows.Forms.PictureBox();
            this.nada = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gridmanagement = new System.Windows.Forms.DataGridView();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridvence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridmanagement)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuracionToolStripMenuItem,
            this.toolStripMenuItem2,
            this.catalogosToolStripMenuItem,
            this.cuentasPorCobrarToolStripMenuItem,
            this.articulosServiciosToolStripMenuItem,
            this.produccionToolStripMenuItem,
            this.nominaToolStripMenuItem,
            this.contabilidadToolStripMenuItem,
            this.mantenimientoToolStripMenuItem,
            this.direccionOperacionToolStripMenuItem,
            this.seguridadPatrimonialToolStripMenuItem,
            this.controlGestionToolStripMenuItem,
            this.ayudaToolStripMenuItem});
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1400, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // configuracionToolStripMenuItem
            // 
            this.configuracionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.empresaToolStripMenuItem,
            this.publicidadToolStripMenuItem,
            this.aDAAdminsitradorDeArchivosToolStripMenuItem,
            this.catalogoDividendoToolStripMenuItem,
            this.mensajesToolStripMenuItem,
            this.logFileToolStripMenuItem,
            this.accesosToolStripMenuItem,
            this.checkTablaPedidosToolStripMenuItem,
            this.salirToolStripMenuItem1});
            this.configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
            this.configuracionToolStripMenuItem.Text = "Configuracion";
            // 
            // empresaToolStripMenuItem
            // 
            this.empresaToolStripMenuItem.Name = "empresaToolStripMenuItem";
            this.empresaToolStripMenuItem.Text = "Empresa";
            this.empresaToolStripMenuItem.Click += new System.EventHandler(this.empresaToolStripMenuItem_Click);
            // 
            // publicidadToolStripMenuItem
            // 
            this.publicidadToolStripMenuItem.Name = "publicidadToolStripMenuItem";
            this.publicidadToolStripMenuItem.Text = "Publicidad";
            this.publicidadToolStripMenuItem.Click += new System.EventHandler(this.publicidadToolStripMenuItem_Click);
            // 
            // aDAAdminsitradorDeArchivosToolStripMenuItem
            // 
            this.aDAAdminsitradorDeArchivosToolStripMenuItem.Name = "aDAAdminsitradorDeArchivosToolStripMenuItem";
            this.aDAAdminsitradorDeArchivosToolStripMenuItem.Text = "ADA Adminsitrador De Archivos";
            this.aDAAdminsitradorDeArchivosToolStripMenuItem.Click += new System.EventHandler(this.aDAAdminsitradorDeArchivosToolStripMenuItem_Click);
            // 
            // catalogoDividendoToolStripMenuItem
            // 
            this.catalogoDividendoToolStripMenuItem.Name = "catalogoDividendoToolStripMenuItem";
            this.catalogoDividendoToolStripMenuItem.Text = "Catalogo Dividendo";
            this.catalogoDividendoToolStripMenuItem.Click += new System.EventHandler(this.catalogoDividendoToolStripMenuItem_Click);
            // 
            // mensajesToolStripMenuItem
            // 
            this.mensajesToolStripMenuItem.Name = "mensajesToolStripMenuItem";
            this.mensajesToolStripMenuItem.Text = "Mensajes";
            this.mensajesToolStripMenuItem.Click += new System.EventHandler(this.mensajesToolStripMenuItem_Click);
            // 
            // logFileToolStripMenuItem
            // 
            this.logFileToolStripMenuItem.Name = "logFileToolStripMenuItem";
            this.logFileToolStripMenuItem.Text = "Log File";
            this.logFileToolStripMenuItem.Click += new System.EventHandler(this.logFileToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem1
            // 
            this.salirToolStripMenuItem1.Name = "salirToolStripMenuItem1";
            this.salirToolStripMenuItem1.Text = "Salir";
            this.salirToolStripMenuItem1.Click += new System.EventHandler(this.salirToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "|";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // cuentasXCobrarToolStripMenuItem
            // 
            this.cuentasXCobrarToolStripMenuItem.Name = "cuentasXCobrarToolStripMenuItem";
            this.cuentasXCobrarToolStripMenuItem.Text = "Cuentas X Cobrar";
            this.cuentasXCobrarToolStripMenuItem.Click += new System.EventHandler(this.cuentasXCobrarToolStripMenuItem_Click);
            // 
            // catalogosToolStripMenuItem
            // 
            this.catalogosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clientesToolStripMenuItem,
            this.conceptosGastosToolStripMenuItem});
            this.catalogosToolStripMenuItem.Name = "catalogosToolStripMenuItem";
            this.catalogosToolStripMenuItem.Text = "Catalogos";
            this.catalogosToolStripMenuItem.Click += new System.EventHandler(this.catalogosToolStripMenuItem_Click);
            // 
            // clientesToolStripMenuItem
            // 
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Text = "Clientes";
            this.clientesToolStripMenuItem.Click += new System.EventHandler(this.clientesToolStripMenuItem_Click);
            // 
            // nominaToolStripMenuItem
            // 
            this.nominaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.departamentosToolStripMenuItem,
            this.puestosToolStripMenuItem,
            this.empleadosToolStripMenuItem,
            this.periodosToolStripMenuItem,
            this.tablaDeImpuestosToolStripMenuItem,
            this.licenciasToolStripMenuItem,
            this.aptitudPsicofisicaToolStripMenuItem,
            this.permisosFaltasOtrosToolStripMenuItem});
            this.nominaToolStripMenuItem.Name = "nominaToolStripMenuItem";
            this.nominaToolStripMenuItem.Text = "Nomina";
            this.nominaToolStripMenuItem.Click += new System.EventHandler(this.nominaToolStripMenuItem_Click);
            // 
            // departamentosToolStripMenuItem
            // 
            this.departamentosToolStripMenuItem.Name = "departamentosToolStripMenuItem";
            this.departamentosToolStripMenuItem.Text = "Departamentos";
            this.departamentosToolStripMenuItem.Click += new System.EventHandler(this.departamentosToolStripMenuItem_Click);
            // 
            // puestosToolStripMenuItem
            // 
            this.puestosToolStripMenuItem.Name = "puestosToolStripMenuItem";
            this.puestosToolStripMenuItem.Text = "Puestos";
            this.puestosToolStripMenuItem.Click += new System.EventHandler(this.puestosToolStripMenuItem_Click);
            // 
            // empleadosToolStripMenuItem
            // 
            this.empleadosToolStripMenuItem.Name = "empleadosToolStripMenuItem";
            this.empleadosToolStripMenuItem.Text = "Empleados";
            this.empleadosToolStripMenuItem.Click += new System.EventHandler(this.empleadosToolStripMenuItem_Click);
            // 
            // periodosToolStripMenuItem
            // 
            this.periodosToolStripMenuItem.Name = "periodosToolStripMenuItem";
            this.periodosToolStripMenuItem.Text = "Periodos";
            this.periodosToolStripMenuItem.Click += new System.EventHandler(this.periodosToolStripMenuItem_Click);
            // 
            // tablaDeImpuestosToolStripMenuItem
            // 
            this.tablaDeImpuestosToolStripMenuItem.Name = "tablaDeImpuestosToolStripMenuItem";
            this.tablaDeImpuestosToolStripMenuItem.Text = "Tabla De Impuestos";
            this.tablaDeImpuestosToolStripMenuItem.Click += new System.EventHandler(this.tablaDeImpuestosToolStripMenuItem_Click);
            // 
            // cuentasPorCobrarToolStripMenuItem
            // 
            this.cuentasPorCobrarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clientesToolStripMenuItem1,
            this.pedidosToolStripMenuItem,
            this.cuentasXCobrarToolStripMenuItem,
            this.cajaToolStripMenuItem,
            this.cajaTarjetasToolStripMenuItem,
            this.politicaDescuentosToolStripMenuItem,
            this.ventaMostradorToolStripMenuItem});
            this.cuentasPorCobrarToolStripMenuItem.Name = "cuentasPorCobrarToolStripMenuItem";
            this.cuentasPorCobrarToolStripMenuItem.Text = "Cuentas Por Cobrar";
            this.cuentasPorCobrarToolStripMenuItem.Click += new System.EventHandler(this.cuentasPorCobrarToolStripMenuItem_Click);
            // 
            // clientesToolStripMenuItem1
            // 
            this.clientesToolStripMenuItem1.Name = "clientesToolStripMenuItem1";
            this.clientesToolStripMenuItem1.Text = "Clientes";
            this.clientesToolStripMenuItem1.Click += new System.EventHandler(this.clientesToolStripMenuItem1_Click);
            // 
            // pedidosToolStripMenuItem
            // 
            this.pedidosToolStripMenuItem.Name = "pedidosToolStripMenuItem";
            this.pedidosToolStripMenuItem.Text = "Pedidos";
            this.pedidosToolStripMenuItem.Click += new System.EventHandler(this.pedidosToolStripMenuItem_Click);
            // 
            // cajaToolStripMenuItem
            // 
            this.cajaToolStripMenuItem.Name = "cajaToolStripMenuItem";
            this.cajaToolStripMenuItem.Text = "Caja";
            this.cajaToolStripMenuItem.Click += new System.EventHandler(this.cajaToolStripMenuItem_Click);
            // 
            // politicaDescuentosToolStripMenuItem
            // 
            this.politicaDescuentosToolStripMenuItem.Name = "politicaDescuentosToolStripMenuItem";
            this.politicaDescuentosToolStripMenuItem.Text = "Politica Descuentos";
            this.politicaDescuentosToolStripMenuItem.Click += new System.EventHandler(this.politicaDescuentosToolStripMenuItem_Click);
            // 
            // ventaMostradorToolStripMenuItem
            // 
            this.ventaMostradorToolStripMenuItem.Name = "ventaMostradorToolStripMenuItem";
            this.ventaMostradorToolStripMenuItem.Text = "Venta Mostrador";
            this.ventaMostradorToolStripMenuItem.Click += new System.EventHandler(this.ventaMostradorToolStripMenuItem_Click);
            // 
            // articulosServiciosToolStripMenuItem
            // 
            this.articulosServiciosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tipoArticuloToolStripMenuItem,
            this.articulosToolStripMenuItem,
            this.procesosToolStripMenuItem,
            this.boomToolStripMenuItem,
            this.obradorToolStripMenuItem,
            this.unidadMedidaToolStripMenuItem,
            this.lineasToolStripMenuItem,
            this.coloresToolStripMenuItem,
            this.marcasToolStripMenuItem,
            this.tamanosToolStripMenuItem,
            this.centroCostosToolStripMenuItem,
            this.presupuestoToolStripMenuItem,
            this.relacionVentasToolStripMenuItem,
            this.correlacionDeCuentasControlDeGastoToolStripMenuItem});
            this.articulosServiciosToolStripMenuItem.Name = "articulosServiciosToolStripMenuItem";
            this.articulosServiciosToolStripMenuItem.Text = "Articulos Servicios";
            this.articulosServiciosToolStripMenuItem.Click += new System.EventHandler(this.articulosServiciosToolStripMenuItem_Click);
            // 
            // tipoArticuloToolStripMenuItem
            // 
            this.tipoArticuloToolStripMenuItem.Name = "tipoArticuloToolStripMenuItem";
            this.tipoArticuloToolStripMenuItem.Text = "Tipo Articulo";
            this.tipoArticuloToolStripMenuItem.Click += new System.EventHandler(this.tipoArticuloToolStripMenuItem_Click);
            // 
            // articulosToolStripMenuItem
            // 
            this.articulosToolStripMenuItem.Name = "articulosToolStripMenuItem";
            this.articulosToolStripMenuItem.Text = "Articulos";
            this.articulosToolStripMenuItem.Click += new System.EventHandler(this.articulosToolStripMenuItem_Click);
            // 
            // procesosToolStripMenuItem
            // 
            this.procesosToolStripMenuItem.Name = "procesosToolStripMenuItem";
            this.procesosToolStripMenuItem.Text = "Procesos";
            this.procesosToolStripMenuItem.Click += new System.EventHandler(this.procesosToolStripMenuItem_Click);
            // 
            // boomToolStripMenuItem
            // 
            this.boomToolStripMenuItem.Name = "boomToolStripMenuItem";
            this.boomToolStripMenuItem.Text = "Boom";
            this.boomToolStripMenuItem.Click += new System.EventHandler(this.boomToolStripMenuItem_Click);
            // 
            // obradorToolStripMenuItem
            // 
            this.obradorToolStripMenuItem.Name = "obradorToolStripMenuItem";
            this.obradorToolStripMenuItem.Text = "Obrador";
            this.obradorToolStripMenuItem.Click += new System.EventHandler(this.obradorToolStripMenuItem_Click);
            // 
            // produccionToolStripMenuItem1
            // 
            this.produccionToolStripMenuItem1.Name = "produccionToolStripMenuItem1";
            this.produccionToolStripMenuItem1.Text = "Produccion";
            this.produccionToolStripMenuItem1.Click += new System.EventHandler(this.produccionToolStripMenuItem1_Click);
            // 
            // unidadMedidaToolStripMenuItem
            // 
            this.unidadMedidaToolStripMenuItem.Name = "unidadMedidaToolStripMenuItem";
            this.unidadMedidaToolStripMenuItem.Text = "Unidad Medida";
            this.unidadMedidaToolStripMenuItem.Click += new System.EventHandler(this.unidadMedidaToolStripMenuItem_Click);
            // 
            // lineasToolStripMenuItem
            // 
            this.lineasToolStripMenuItem.Name = "lineasToolStripMenuItem";
            this.lineasToolStripMenuItem.Text = "Lineas";
            this.lineasToolStripMenuItem.Click += new System.EventHandler(this.lineasToolStripMenuItem_Click);
            // 
            // coloresToolStripMenuItem
            // 
            this.coloresToolStripMenuItem.Name = "coloresToolStripMenuItem";
            this.coloresToolStripMenuItem.Text = "Colores";
            this.coloresToolStripMenuItem.Click += new System.EventHandler(this.coloresToolStripMenuItem_Click);
            // 
            // marcasToolStripMenuItem
            // 
            this.marcasToolStripMenuItem.Name = "marcasToolStripMenuItem";
            this.marcasToolStripMenuItem.Text = "Marcas";
            this.marcasToolStripMenuItem.Click += new System.EventHandler(this.marcasToolStripMenuItem_Click);
            // 
            // tamanosToolStripMenuItem
            // 
            this.tamanosToolStripMenuItem.Name = "tamanosToolStripMenuItem";
            this.tamanosToolStripMenuItem.Text = "Tamanos";
            this.tamanosToolStripMenuItem.Click += new System.EventHandler(this.tamanosToolStripMenuItem_Click);
            // 
            // centroCostosToolStripMenuItem
            // 
            this.centroCostosToolStripMenuItem.Name = "centroCostosToolStripMenuItem";
            this.centroCostosToolStripMenuItem.Text = "Centro Costos";
            this.centroCostosToolStripMenuItem.Click += new System.EventHandler(this.centroCostosToolStripMenuItem_Click);
            // 
            // contabilidadToolStripMenuItem
            // 
            this.contabilidadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.polizasToolStripMenuItem,
            this.catalogoToolStripMenuItem,
            this.auxiliarToolStripMenuItem,
            this.balanzaToolStripMenuItem,
            this.balanceToolStripMenuItem,
            this.diarioDeMovimientosToolStripMenuItem,
            this.activoToolStripMenuItem,
            this.dIOTToolStripMenuItem,
            this.catalogoDeAplicacionContableToolStripMenuItem,
            this.bancosToolStripMenuItem,
            this.reconciliacionToolStripMenuItem1});
            this.contabilidadToolStripMenuItem.Name = "contabilidadToolStripMenuItem";
            this.contabilidadToolStripMenuItem.Text = "Contabilidad";
            this.contabilidadToolStripMenuItem.Click += new System.EventHandler(this.contabilidadToolStripMenuItem_Click);
            // 
            // polizasToolStripMenuItem
            // 
            this.polizasToolStripMenuItem.Name = "polizasToolStripMenuItem";
            this.polizasToolStripMenuItem.Text = "Polizas";
            this.polizasToolStripMenuItem.Click += new System.EventHandler(this.polizasToolStripMenuItem_Click);
            // 
            // catalogoToolStripMenuItem
            // 
            this.catalogoToolStripMenuItem.Name = "catalogoToolStripMenuItem";
            this.catalogoToolStripMenuItem.Text = "Catalogo";
            this.catalogoToolStripMenuItem.Click += new System.EventHandler(this.catalogoToolStripMenuItem_Click);
            // 
            // auxiliarToolStripMenuItem
            // 
            this.auxiliarToolStripMenuItem.Name = "auxiliarToolStripMenuItem";
            this.auxiliarToolStripMenuItem.Text = "Auxiliar";
            this.auxiliarToolStripMenuItem.Click += new System.EventHandler(this.auxiliarToolStripMenuItem_Click);
            // 
            // balanzaToolStripMenuItem
            // 
            this.balanzaToolStripMenuItem.Name = "balanzaToolStripMenuItem";
            this.balanzaToolStripMenuItem.Text = "Balanza";
            this.balanzaToolStripMenuItem.Click += new System.EventHandler(this.balanzaToolStripMenuItem_Click);
            // 
            // balanceToolStripMenuItem
            // 
            this.balanceToolStripMenuItem.Name = "balanceToolStripMenuItem";
            this.balanceToolStripMenuItem.Text = "Balance";
            this.balanceToolStripMenuItem.Click += new System.EventHandler(this.balanceToolStripMenuItem_Click);
            // 
            // diarioDeMovimientosToolStripMenuItem
            // 
            this.diarioDeMovimientosToolStripMenuItem.Name = "diarioDeMovimientosToolStripMenuItem";
            this.diarioDeMovimientosToolStripMenuItem.Text = "Diario De Movimientos";
            this.diarioDeMovimientosToolStripMenuItem.Click += new System.EventHandler(this.diarioDeMovimientosToolStripMenuItem_Click);
            // 
            // activoToolStripMenuItem
            // 
            this.activoToolStripMenuItem.Name = "activoToolStripMenuItem";
            this.activoToolStripMenuItem.Text = "Activo";
            this.activoToolStripMenuItem.Click += new System.EventHandler(this.activoToolStripMenuItem_Click);
            // 
            // dIOTToolStripMenuItem
            // 
            this.dIOTToolStripMenuItem.Name = "dIOTToolStripMenuItem";
            this.dIOTToolStripMenuItem.Text = "DIOT";
            this.dIOTToolStripMenuItem.Click += new System.EventHandler(this.dIOTToolStripMenuItem_Click);
            // 
            // mantenimientoToolStripMenuItem
            // 
            this.mantenimientoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unidadesToolStripMenuItem,
            this.serviciosToolStripMenuItem,
            this.partesToolStripMenuItem,
            this.origenesYDestinosToolStripMenuItem,
            this.origenesToolStripMenuItem,
            this.destinosToolStripMenuItem,
            this.ordenTrabajoToolStripMenuItem});
            this.mantenimientoToolStripMenuItem.Name = "mantenimientoToolStripMenuItem";
            this.mantenimientoToolStripMenuItem.Text = "Mantenimiento";
            this.mantenimientoToolStripMenuItem.Click += new System.EventHandler(this.mantenimientoToolStripMenuItem_Click);
            // 
            // unidadesToolStripMenuItem
            // 
            this.unidadesToolStripMenuItem.Name = "unidadesToolStripMenuItem";
            this.unidadesToolStripMenuItem.Text = "Unidades";
            this.unidadesToolStripMenuItem.Click += new System.EventHandler(this.unidadesToolStripMenuItem_Click_1);
            // 
            // serviciosToolStripMenuItem
            // 
            this.serviciosToolStripMenuItem.Name = "serviciosToolStripMenuItem";
            this.serviciosToolStripMenuItem.Text = "Servicios";
            this.serviciosToolStripMenuItem.Click += new System.EventHandler(this.serviciosToolStripMenuItem_Click_1);
            // 
            // partesToolStripMenuItem
            // 
            this.partesToolStripMenuItem.Name = "partesToolStripMenuItem";
            this.partesToolStripMenuItem.Text = "Partes";
            this.partesToolStripMenuItem.Click += new System.EventHandler(this.partesToolStripMenuItem_Click);
            // 
            // origenesYDestinosToolStripMenuItem
            // 
            this.origenesYDestinosToolStripMenuItem.Name = "origenesYDestinosToolStripMenuItem";
            this.origenesYDestinosToolStripMenuItem.Text = "Origenes Y Destinos";
            this.origenesYDestinosToolStripMenuItem.Click += new System.EventHandler(this.origenesYDestinosToolStripMenuItem_Click);
            // 
            // ordenTrabajoToolStripMenuItem
            // 
            this.ordenTrabajoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ordenServicioToolStripMenuItem,
            this.preTripToolStripMenuItem,
            this.postTripToolStripMenuItem,
            this.consumoGasFueraInstalacionToolStripMenuItem});
            this.ordenTrabajoToolStripMenuItem.Name = "ordenTrabajoToolStripMenuItem";
            this.ordenTrabajoToolStripMenuItem.Text = "Orden Trabajo";
            this.ordenTrabajoToolStripMenuItem.Click += new System.EventHandler(this.ordenTrabajoToolStripMenuItem_Click);
            // 
            // produccionToolStripMenuItem
            // 
            this.produccionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.produccionToolStripMenuItem1,
            this.cXP32ToolStripMenuItem,
            this.cotizacionesMacrosExcelToolStripMenuItem});
            this.produccionToolStripMenuItem.Name = "produccionToolStripMenuItem";
            this.produccionToolStripMenuItem.Text = "Produccion";
            this.produccionToolStripMenuItem.Click += new System.EventHandler(this.produccionToolStripMenuItem_Click);
            // 
            // bancosToolStripMenuItem
            // 
            this.bancosToolStripMenuItem.Name = "bancosToolStripMenuItem";
            this.bancosToolStripMenuItem.Text = "Bancos";
            this.bancosToolStripMenuItem.Click += new System.EventHandler(this.bancosToolStripMenuItem_Click_1);
            // 
            // reconciliacionToolStripMenuItem1
            // 
            this.reconciliacionToolStripMenuItem1.Name = "reconciliacionToolStripMenuItem1";
            this.reconciliacionToolStripMenuItem1.Text = "Reconciliacion";
            this.reconciliacionToolStripMenuItem1.Click += new System.EventHandler(this.reconciliacionToolStripMenuItem1_Click);
            // 
            // ayudaToolStripMenuItem
            // 
            this.ayudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.irPaginaWebToolStripMenuItem,
            this.paginaVersionProgramaToolStripMenuItem,
            this.descargaUltimaVersionToolStripMenuItem});
            this.ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            this.ayudaToolStripMenuItem.Text = "Ayuda";
            this.ayudaToolStripMenuItem.Click += new System.EventHandler(this.ayudaToolStripMenuItem_Click);
            // 
            // irPaginaWebToolStripMenuItem
            // 
            this.irPaginaWebToolStripMenuItem.Name = "irPaginaWebToolStripMenuItem";
            this.irPaginaWebToolStripMenuItem.Text = "Ir Pagina Web";
            this.irPaginaWebToolStripMenuItem.Click += new System.EventHandler(this.irPaginaWebToolStripMenuItem_Click);
            // 
            // paginaVersionProgramaToolStripMenuItem
            // 
            this.paginaVersionProgramaToolStripMenuItem.Name = "paginaVersionProgramaToolStripMenuItem";
            this.paginaVersionProgramaToolStripMenuItem.Text = "Pagina Version Programa";
            this.paginaVersionProgramaToolStripMenuItem.Click += new System.EventHandler(this.paginaVersionProgramaToolStripMenuItem_Click);
            // 
            // presupuestoToolStripMenuItem
            // 
            this.presupuestoToolStripMenuItem.Name = "presupuestoToolStripMenuItem";
            this.presupuestoToolStripMenuItem.Text = "Presupuesto";
            this.presupuestoToolStripMenuItem.Click += new System.EventHandler(this.presupuestoToolStripMenuItem_Click);
            // 
            // relacionVentasToolStripMenuItem
            // 
            this.relacionVentasToolStripMenuItem.Name = "relacionVentasToolStripMenuItem";
            this.relacionVentasToolStripMenuItem.Text = "Relacion Ventas";
            this.relacionVentasToolStripMenuItem.Click += new System.EventHandler(this.relacionVentasToolStripMenuItem_Click);
            // 
            // cXP32ToolStripMenuItem
            // 
            this.cXP32ToolStripMenuItem.Name = "cXP32ToolStripMenuItem";
            this.cXP32ToolStripMenuItem.Text = "CXP 32";
            this.cXP32ToolStripMenuItem.Click += new System.EventHandler(this.cXP32ToolStripMenuItem_Click);
            // 
            // catalogoDeAplicacionContableToolStripMenuItem
            // 
            this.catalogoDeAplicacionContableToolStripMenuItem.Name = "catalogoDeAplicacionContableToolStripMenuItem";
            this.catalogoDeAplicacionContableToolStripMenuItem.Text = "Catalogo De Aplicacion Contable";
            this.catalogoDeAplicacionContableToolStripMenuItem.Click += new System.EventHandler(this.catalogoDeAplicacionContableToolStripMenuItem_Click);
            // 
            // cotizacionesMacrosExcelToolStripMenuItem
            // 
            this.cotizacionesMacrosExcelToolStripMenuItem.Name = "cotizacionesMacrosExcelToolStripMenuItem";
            this.cotizacionesMacrosExcelToolStripMenuItem.Text = "Cotizaciones Macros Excel";
            this.cotizacionesMacrosExcelToolStripMenuItem.Click += new System.EventHandler(this.cotizacionesMacrosExcelToolStripMenuItem_Click);
            // 
            // cajaTarjetasToolStripMenuItem
            // 
            this.cajaTarjetasToolStripMenuItem.Name = "cajaTarjetasToolStripMenuItem";
            this.cajaTarjetasToolStripMenuItem.Text = "Caja Tarjetas";
            this.cajaTarjetasToolStripMenuItem.Click += new System.EventHandler(this.cajaTarjetasToolStripMenuItem_Click);
            // 
            // conceptosGastosToolStripMenuItem
            // 
            this.conceptosGastosToolStripMenuItem.Name = "conceptosGastosToolStripMenuItem";
            this.conceptosGastosToolStripMenuItem.Text = "Conceptos Gastos";
            this.conceptosGastosToolStripMenuItem.Click += new System.EventHandler(this.conceptosGastosToolStripMenuItem_Click);
            // 
            // proyectosToolStripMenuItem
            // 
            this.proyectosToolStripMenuItem.Name = "proyectosToolStripMenuItem";
            this.proyectosToolStripMenuItem.Text = "Proyectos";
            this.proyectosToolStripMenuItem.Click += new System.EventHandler(this.proyectosToolStripMenuItem_Click);
            // 
            // relPersonaProyectoToolStripMenuItem
            // 
            this.relPersonaProyectoToolStripMenuItem.Name = "relPersonaProyectoToolStripMenuItem";
            this.relPersonaProyectoToolStripMenuItem.Text = "Rel Persona Proyecto";
            this.relPersonaProyectoToolStripMenuItem.Click += new System.EventHandler(this.relPersonaProyectoToolStripMenuItem_Click);
            // 
            // correlacionDeCuentasControlDeGastoToolStripMenuItem
            // 
            this.correlacionDeCuentasControlDeGastoToolStripMenuItem.Name = "correlacionDeCuentasControlDeGastoToolStripMenuItem";
            this.correlacionDeCuentasControlDeGastoToolStripMenuItem.Text = "Correlacion De Cuentas Control De Gasto";
            this.correlacionDeCuentasControlDeGastoToolStripMenuItem.Click += new System.EventHandler(this.correlacionDeCuentasControlDeGastoToolStripMenuItem_Click);
            // 
            // accesosToolStripMenuItem
            // 
            this.accesosToolStripMenuItem.Name = "accesosToolStripMenuItem";
            this.accesosToolStripMenuItem.Text = "Accesos";
            this.accesosToolStripMenuItem.Click += new System.EventHandler(this.accesosToolStripMenuItem_Click);
            // 
            // checkTablaPedidosToolStripMenuItem
            // 
            this.checkTablaPedidosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkTableToolStripMenuItem,
            this.setupTableToolStripMenuItem});
            this.checkTablaPedidosToolStripMenuItem.Name = "checkTablaPedidosToolStripMenuItem";
            this.checkTablaPedidosToolStripMenuItem.Text = "Check Tabla Pedidos";
            this.checkTablaPedidosToolStripMenuItem.Click += new System.EventHandler(this.checkTablaPedidosToolStripMenuItem_Click);
            // 
            // controlGestionToolStripMenuItem
            // 
            this.controlGestionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.proyectosToolStripMenuItem,
            this.relPersonaProyectoToolStripMenuItem,
            this.usuariosToolStripMenuItem,
            this.proyectosToolStripMenuItem1});
            this.controlGestionToolStripMenuItem.Name = "controlGestionToolStripMenuItem";
            this.controlGestionToolStripMenuItem.Text = "Control Gestion";
            this.controlGestionToolStripMenuItem.Click += new System.EventHandler(this.controlGestionToolStripMenuItem_Click);
            // 
            // descargaUltimaVersionToolStripMenuItem
            // 
            this.descargaUltimaVersionToolStripMenuItem.Name = "descargaUltimaVersionToolStripMenuItem";
            this.descargaUltimaVersionToolStripMenuItem.Text = "Descarga Ultima Version";
            this.descargaUltimaVersionToolStripMenuItem.Click += new System.EventHandler(this.descargaUltimaVersionToolStripMenuItem_Click);
            // 
            // usuariosToolStripMenuItem
            // 
            this.usuariosToolStripMenuItem.Name = "usuariosToolStripMenuItem";
            this.usuariosToolStripMenuItem.Text = "Usuarios";
            this.usuariosToolStripMenuItem.Click += new System.EventHandler(this.usuariosToolStripMenuItem_Click);
            // 
            // proyectosToolStripMenuItem1
            // 
            this.proyectosToolStripMenuItem1.Name = "proyectosToolStripMenuItem1";
            this.proyectosToolStripMenuItem1.Text = "Proyectos";
            this.proyectosToolStripMenuItem1.Click += new System.EventHandler(this.proyectosToolStripMenuItem1_Click);
            // 
            // setupTableToolStripMenuItem
            // 
            this.setupTableToolStripMenuItem.Name = "setupTableToolStripMenuItem";
            this.setupTableToolStripMenuItem.Text = "Setup Table";
            this.setupTableToolStripMenuItem.Click += new System.EventHandler(this.setupTableToolStripMenuItem_Click);
            // 
            // checkTableToolStripMenuItem
            // 
            this.checkTableToolStripMenuItem.Name = "checkTableToolStripMenuItem";
            this.checkTableToolStripMenuItem.Text = "Check Table";
            this.checkTableToolStripMenuItem.Click += new System.EventHandler(this.checkTableToolStripMenuItem_Click);
            // 
            // preTripToolStripMenuItem
            // 
            this.preTripToolStripMenuItem.Name = "preTripToolStripMenuItem";
            this.preTripToolStripMenuItem.Text = "Pre Trip";
            this.preTripToolStripMenuItem.Click += new System.EventHandler(this.preTripToolStripMenuItem_Click);
            // 
            // postTripToolStripMenuItem
            // 
            this.postTripToolStripMenuItem.Name = "postTripToolStripMenuItem";
            this.postTripToolStripMenuItem.Text = "Post Trip";
            this.postTripToolStripMenuItem.Click += new System.EventHandler(this.postTripToolStripMenuItem_Click);
            // 
            // origenesToolStripMenuItem
            // 
            this.origenesToolStripMenuItem.Name = "origenesToolStripMenuItem";
            this.origenesToolStripMenuItem.Text = "Origenes";
            this.origenesToolStripMenuItem.Click += new System.EventHandler(this.origenesToolStripMenuItem_Click);
            // 
            // destinosToolStripMenuItem
            // 
            this.destinosToolStripMenuItem.Name = "destinosToolStripMenuItem";
            this.destinosToolStripMenuItem.Text = "Destinos";
            this.destinosToolStripMenuItem.Click += new System.EventHandler(this.destinosToolStripMenuItem_Click);
            // 
            // ordenServicioToolStripMenuItem
            // 
            this.ordenServicioToolStripMenuItem.Name = "ordenServicioToolStripMenuItem";
            this.ordenServicioToolStripMenuItem.Text = "Orden Servicio";
            this.ordenServicioToolStripMenuItem.Click += new System.EventHandler(this.ordenServicioToolStripMenuItem_Click);
            // 
            // licenciasToolStripMenuItem
            // 
            this.licenciasToolStripMenuItem.Name = "licenciasToolStripMenuItem";
            this.licenciasToolStripMenuItem.Text = "Licencias";
            this.licenciasToolStripMenuItem.Click += new System.EventHandler(this.licenciasToolStripMenuItem_Click);
            // 
            // planeacionToolStripMenuItem
            // 
            this.planeacionToolStripMenuItem.Name = "planeacionToolStripMenuItem";
            this.planeacionToolStripMenuItem.Text = "Planeacion";
            this.planeacionToolStripMenuItem.Click += new System.EventHandler(this.planeacionToolStripMenuItem_Click);
            // 
            // seguridadPatrimonialToolStripMenuItem
            // 
            this.seguridadPatrimonialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reg7PuntosToolStripMenuItem,
            this.ordenesAbiertasToolStripMenuItem,
            this.proteccionCivilToolStripMenuItem});
            this.seguridadPatrimonialToolStripMenuItem.Name = "seguridadPatrimonialToolStripMenuItem";
            this.seguridadPatrimonialToolStripMenuItem.Text = "Seguridad Patrimonial";
            // 
            // reg7PuntosToolStripMenuItem
            // 
            this.reg7PuntosToolStripMenuItem.Name = "reg7PuntosToolStripMenuItem";
            this.reg7PuntosToolStripMenuItem.Text = "Reg 7 Puntos";
            this.reg7PuntosToolStripMenuItem.Click += new System.EventHandler(this.reg7PuntosToolStripMenuItem_Click);
            // 
            // catalogoOrigenesYDestinoToolStripMenuItem
            // 
            this.catalogoOrigenesYDestinoToolStripMenuItem.Name = "catalogoOrigenesYDestinoToolStripMenuItem";
            this.catalogoOrigenesYDestinoToolStripMenuItem.Text = "Catalogo Origenes Y Destino";
            this.catalogoOrigenesYDestinoToolStripMenuItem.Click += new System.EventHandler(this.catalogoOrigenesYDestinoToolStripMenuItem_Click);
            // 
            // aptitudPsicofisicaToolStripMenuItem
            // 
            this.aptitudPsicofisicaToolStripMenuItem.Name = "aptitudPsicofisicaToolStripMenuItem";
            this.aptitudPsicofisicaToolStripMenuItem.Text = "Aptitud Psicofisica";
            this.aptitudPsicofisicaToolStripMenuItem.Click += new System.EventHandler(this.aptitudPsicofisicaToolStripMenuItem_Click);
            // 
            // consumoGasFueraInstalacionToolStripMenuItem
            // 
            this.consumoGasFueraInstalacionToolStripMenuItem.Name = "consumoGasFueraInstalacionToolStripMenuItem";
            this.consumoGasFueraInstalacionToolStripMenuItem.Text = "Consumo Gas Fuera Instalacion";
            this.consumoGasFueraInstalacionToolStripMenuItem.Click += new System.EventHandler(this.consumoGasFueraInstalacionToolStripMenuItem_Click);
            // 
            // ordenesAbiertasToolStripMenuItem
            // 
            this.ordenesAbiertasToolStripMenuItem.Name = "ordenesAbiertasToolStripMenuItem";
            this.ordenesAbiertasToolStripMenuItem.Text = "Ordenes Abiertas";
            this.ordenesAbiertasToolStripMenuItem.Click += new System.EventHandler(this.ordenesAbiertasToolStripMenuItem_Click);
            // 
            // permisosFaltasOtrosToolStripMenuItem
            // 
            this.permisosFaltasOtrosToolStripMenuItem.Name = "permisosFaltasOtrosToolStripMenuItem";
            this.permisosFaltasOtrosToolStripMenuItem.Text = "Permisos Faltas Otros";
            this.permisosFaltasOtrosToolStripMenuItem.Click += new System.EventHandler(this.permisosFaltasOtrosToolStripMenuItem_Click);
            // 
            // programadoToolStripMenuItem
            // 
            this.programadoToolStripMenuItem.Name = "programadoToolStripMenuItem";
            this.programadoToolStripMenuItem.Text = "Programado";
            this.programadoToolStripMenuItem.Click += new System.EventHandler(this.programadoToolStripMenuItem_Click);
            // 
            // sinProgramarToolStripMenuItem
            // 
            this.sinProgramarToolStripMenuItem.Name = "sinProgramarToolStripMenuItem";
            this.sinProgramarToolStripMenuItem.Text = "Sin Programar";
            this.sinProgramarToolStripMenuItem.Click += new System.EventHandler(this.sinProgramarToolStripMenuItem_Click);
            // 
            // direccionOperacionToolStripMenuItem
            // 
            this.direccionOperacionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planeacionToolStripMenuItem,
            this.programadoToolStripMenuItem,
            this.sinProgramarToolStripMenuItem,
            this.autorizacionProgramaToolStripMenuItem,
            this.catalogoOrigenesYDestinoToolStripMenuItem});
            this.direccionOperacionToolStripMenuItem.Name = "direccionOperacionToolStripMenuItem";
            this.direccionOperacionToolStripMenuItem.Text = "Direccion Operacion";
            // 
            // autorizacionProgramaToolStripMenuItem
            // 
            this.autorizacionProgramaToolStripMenuItem.Name = "autorizacionProgramaToolStripMenuItem";
            this.autorizacionProgramaToolStripMenuItem.Text = "Autorizacion Programa";
            this.autorizacionProgramaToolStripMenuItem.Click += new System.EventHandler(this.autorizacionProgramaToolStripMenuItem_Click);
            // 
            // proteccionCivilToolStripMenuItem
            // 
            this.proteccionCivilToolStripMenuItem.Name = "proteccionCivilToolStripMenuItem";
            this.proteccionCivilToolStripMenuItem.Text = "Proteccion Civil";
            this.proteccionCivilToolStripMenuItem.Click += new System.EventHandler(this.proteccionCivilToolStripMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Location = new System.Drawing.Point(431, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(662, 467);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.Text = "Acceso al Sistema";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(350, 160);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 32);
            this.button2.TabIndex = 4;
            this.button2.Text = "Entrar";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(240, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Usuario";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(350, 117);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(260, 22);
            this.textBox2.TabIndex = 3;
            this.textBox2.PasswordChar = '*';
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(350, 77);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(260, 22);
            this.textBox1.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(240, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "Password";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(24, 40);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(180, 180);
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lempresa);
            this.groupBox3.Controls.Add(this.lusuario);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.tester);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.timbres);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.lvence);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.versionbl);
            this.groupBox3.Location = new System.Drawing.Point(12, 35);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 170);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.Text = "Sesion";
            // 
            // lempresa
            // 
            this.lempresa.Location = new System.Drawing.Point(90, 22);
            this.lempresa.Name = "lempresa";
            this.lempresa.Size = new System.Drawing.Size(310, 18);
            this.lempresa.TabIndex = 7;
            this.lempresa.Text = "";
            // 
            // lusuario
            // 
            this.lusuario.Location = new System.Drawing.Point(90, 44);
            this.lusuario.Name = "lusuario";
            this.lusuario.Size = new System.Drawing.Size(310, 18);
            this.lusuario.TabIndex = 8;
            this.lusuario.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 18);
            this.label7.TabIndex = 9;
            this.label7.Text = "Empresa:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 18);
            this.label9.TabIndex = 10;
            this.label9.Text = "Usuario:";
            // 
            // tester
            // 
            this.tester.Location = new System.Drawing.Point(10, 134);
            this.tester.Name = "tester";
            this.tester.Size = new System.Drawing.Size(390, 18);
            this.tester.TabIndex = 11;
            this.tester.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 66);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 18);
            this.label10.TabIndex = 12;
            this.label10.Text = "Timbres:";
            // 
            // timbres
            // 
            this.timbres.Location = new System.Drawing.Point(90, 66);
            this.timbres.Name = "timbres";
            this.timbres.Size = new System.Drawing.Size(310, 18);
            this.timbres.TabIndex = 13;
            this.timbres.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 18);
            this.label8.TabIndex = 14;
            this.label8.Text = "Vence:";
            // 
            // lvence
            // 
            this.lvence.Location = new System.Drawing.Point(90, 88);
            this.lvence.Name = "lvence";
            this.lvence.Size = new System.Drawing.Size(310, 18);
            this.lvence.TabIndex = 15;
            this.lvence.Text = "";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 110);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(75, 18);
            this.label23.TabIndex = 16;
            this.label23.Text = "Version:";
            // 
            // versionbl
            // 
            this.versionbl.Location = new System.Drawing.Point(90, 110);
            this.versionbl.Name = "versionbl";
            this.versionbl.Size = new System.Drawing.Size(310, 18);
            this.versionbl.TabIndex = 17;
            this.versionbl.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label18);
            this.panel1.Location = new System.Drawing.Point(12, 300);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(410, 100);
            this.panel1.TabIndex = 18;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(390, 18);
            this.label18.TabIndex = 19;
            this.label18.Text = "Avisos";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 255);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 32);
            this.button1.TabIndex = 20;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(12, 300);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 100);
            this.panel2.TabIndex = 21;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(12, 300);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(410, 100);
            this.panel3.TabIndex = 22;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(292, 215);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(130, 32);
            this.button19.TabIndex = 23;
            this.button19.Text = "Captcha";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Visible = false;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(699, 35);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(468, 484);
            this.treeView1.TabIndex = 24;
            System.Windows.Forms.TreeNode treeNode0 = new System.Windows.Forms.TreeNode("Configuracion Email");
            treeNode0.Name = "Nodo0";
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Catalogo Origenes y Destinos");
            treeNode1.Name = "Nodo1";
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Conceptos");
            treeNode2.Name = "Nodo2";
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("ADA");
            treeNode3.Name = "Nodo3";
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Carga Combustible");
            treeNode4.Name = "Nodo4";
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Aguinaldo independiente Sueldo");
            treeNode5.Name = "Nodo5";
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Validar RFC");
            treeNode6.Name = "Nodo6";
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Lista Negra SAT");
            treeNode7.Name = "Nodo7";
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Buscar RFC en BlackList");
            treeNode8.Name = "Nodo8";
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Obtencion de datos fiscales");
            treeNode9.Name = "Nodo9";
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Solicitud global de informacion fiscal de trabajadores");
            treeNode10.Name = "Nodo10";
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Seleccion Periodo");
            treeNode11.Name = "Nodo11";
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Ada");
            treeNode12.Name = "Nodo12";
            System.Windows.Forms.TreeNode treeNodeG0 = new System.Windows.Forms.TreeNode("Manuales", new System.Windows.Forms.TreeNode[] { treeNode0, treeNode1, treeNode2, treeNode3, treeNode4, treeNode5 });
            treeNodeG0.Name = "Grupo0";
            System.Windows.Forms.TreeNode treeNodeG1 = new System.Windows.Forms.TreeNode("SAT", new System.Windows.Forms.TreeNode[] { treeNode6, treeNode7, treeNode8, treeNode9, treeNode10 });
            treeNodeG1.Name = "Grupo1";
            System.Windows.Forms.TreeNode treeNodeG2 = new System.Windows.Forms.TreeNode("Nomina", new System.Windows.Forms.TreeNode[] { treeNode11, treeNode12 });
            treeNodeG2.Name = "Grupo2";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNodeG0, treeNodeG1, treeNodeG2 });
            this.treeView1.ExpandAll();
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chart1);
            this.groupBox1.Controls.Add(this.groupBox9);
            this.groupBox1.Controls.Add(this.groupBox10);
            this.groupBox1.Controls.Add(this.chart2);
            this.groupBox1.Controls.Add(this.groupBox11);
            this.groupBox1.Location = new System.Drawing.Point(440, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(740, 560);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.Text = "Dashboard";
            this.groupBox1.Visible = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cobro);
            this.groupBox7.Location = new System.Drawing.Point(380, 20);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(175, 55);
            this.groupBox7.TabIndex = 26;
            this.groupBox7.Text = "Cobranza";
            // 
            // cobro
            // 
            this.cobro.Location = new System.Drawing.Point(8, 25);
            this.cobro.Name = "cobro";
            this.cobro.Size = new System.Drawing.Size(160, 20);
            this.cobro.TabIndex = 27;
            this.cobro.Text = "0";
            this.cobro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lporc);
            this.groupBox6.Location = new System.Drawing.Point(565, 20);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(165, 55);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.Text = "Porcentaje";
            // 
            // lporc
            // 
            this.lporc.Location = new System.Drawing.Point(8, 25);
            this.lporc.Name = "lporc";
            this.lporc.Size = new System.Drawing.Size(150, 20);
            this.lporc.TabIndex = 29;
            this.lporc.Text = "0";
            this.lporc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lalmes);
            this.groupBox5.Location = new System.Drawing.Point(195, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(175, 55);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.Text = "Facturado Mes";
            // 
            // lalmes
            // 
            this.lalmes.Location = new System.Drawing.Point(8, 25);
            this.lalmes.Name = "lalmes";
            this.lalmes.Size = new System.Drawing.Size(160, 20);
            this.lalmes.TabIndex = 31;
            this.lalmes.Text = "0";
            this.lalmes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.alanio);
            this.groupBox4.Location = new System.Drawing.Point(10, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(175, 55);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.Text = "Facturado Anual";
            // 
            // alanio
            // 
            this.alanio.Location = new System.Drawing.Point(8, 25);
            this.alanio.Name = "alanio";
            this.alanio.Size = new System.Drawing.Size(160, 20);
            this.alanio.TabIndex = 33;
            this.alanio.Text = "0";
            this.alanio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(355, 18);
            this.label1.TabIndex = 34;
            this.label1.Text = "Facturacion y Cobranza";
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Location = new System.Drawing.Point(10, 105);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(355, 300);
            this.chart1.TabIndex = 35;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pagosmes);
            this.groupBox9.Location = new System.Drawing.Point(10, 415);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(175, 55);
            this.groupBox9.TabIndex = 36;
            this.groupBox9.Text = "Pagos Mes";
            // 
            // pagosmes
            // 
            this.pagosmes.Location = new System.Drawing.Point(8, 25);
            this.pagosmes.Name = "pagosmes";
            this.pagosmes.Size = new System.Drawing.Size(160, 20);
            this.pagosmes.TabIndex = 37;
            this.pagosmes.Text = "0";
            this.pagosmes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pagoanual);
            this.groupBox10.Location = new System.Drawing.Point(195, 415);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(175, 55);
            this.groupBox10.TabIndex = 38;
            this.groupBox10.Text = "Pagos Anual";
            // 
            // pagoanual
            // 
            this.pagoanual.Location = new System.Drawing.Point(8, 25);
            this.pagoanual.Name = "pagoanual";
            this.pagoanual.Size = new System.Drawing.Size(160, 20);
            this.pagoanual.TabIndex = 39;
            this.pagoanual.Text = "0";
            this.pagoanual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chart2
            // 
            chartArea2.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea2);
            series2.ChartArea = "ChartArea1";
            series2.Name = "Series1";
            this.chart2.Series.Add(series2);
            this.chart2.Location = new System.Drawing.Point(375, 105);
            this.chart2.Name = "chart2";
            this.chart2.Size = new System.Drawing.Size(355, 300);
            this.chart2.TabIndex = 40;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label24);
            this.groupBox11.Location = new System.Drawing.Point(380, 415);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(175, 55);
            this.groupBox11.TabIndex = 41;
            this.groupBox11.Text = "Pagos sin UUID";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 20);
            this.label24.TabIndex = 42;
            this.label24.Text = "0";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(12, 215);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(130, 32);
            this.button3.TabIndex = 43;
            this.button3.Text = "Dashboard";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // stikynote
            // 
            this.stikynote.Location = new System.Drawing.Point(152, 215);
            this.stikynote.Name = "stikynote";
            this.stikynote.Size = new System.Drawing.Size(130, 32);
            this.stikynote.TabIndex = 44;
            this.stikynote.Text = "Sticky Note";
            this.stikynote.UseVisualStyleBackColor = true;
            this.stikynote.Visible = false;
            this.stikynote.Click += new System.EventHandler(this.stikynote_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.premium);
            this.groupBox8.Controls.Add(this.magna);
            this.groupBox8.Controls.Add(this.diesel);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.dolar);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.button4);
            this.groupBox8.Controls.Add(this.gridvence);
            this.groupBox8.Controls.Add(this.button5);
            this.groupBox8.Location = new System.Drawing.Point(126, 147);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(680, 338);
            this.groupBox8.TabIndex = 45;
            this.groupBox8.Text = "Vencimientos";
            // 
            // premium
            // 
            this.premium.Location = new System.Drawing.Point(540, 137);
            this.premium.Name = "premium";
            this.premium.Size = new System.Drawing.Size(125, 22);
            this.premium.TabIndex = 46;
            // 
            // magna
            // 
            this.magna.Location = new System.Drawing.Point(540, 107);
            this.magna.Name = "magna";
            this.magna.Size = new System.Drawing.Size(125, 22);
            this.magna.TabIndex = 47;
            // 
            // diesel
            // 
            this.diesel.Location = new System.Drawing.Point(540, 77);
            this.diesel.Name = "diesel";
            this.diesel.Size = new System.Drawing.Size(125, 22);
            this.diesel.TabIndex = 48;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(455, 140);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(75, 18);
            this.label21.TabIndex = 49;
            this.label21.Text = "Premium";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(455, 110);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 18);
            this.label20.TabIndex = 50;
            this.label20.Text = "Magna";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(455, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 18);
            this.label6.TabIndex = 51;
            this.label6.Text = "Diesel";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(455, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(210, 18);
            this.label5.TabIndex = 52;
            this.label5.Text = "Precios de Combustible";
            // 
            // dolar
            // 
            this.dolar.Location = new System.Drawing.Point(540, 47);
            this.dolar.Name = "dolar";
            this.dolar.Size = new System.Drawing.Size(125, 22);
            this.dolar.TabIndex = 53;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(455, 50);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(75, 18);
            this.label22.TabIndex = 54;
            this.label22.Text = "Dolar";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(540, 180);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(125, 30);
            this.button4.TabIndex = 55;
            this.button4.Text = "Grabar";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // gridvence
            // 
            this.gridvence.Location = new System.Drawing.Point(10, 20);
            this.gridvence.Name = "gridvence";
            this.gridvence.Size = new System.Drawing.Size(430, 305);
            this.gridvence.TabIndex = 56;
            this.gridvence.AllowUserToAddRows = false;
            this.gridvence.ReadOnly = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(540, 220);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(125, 30);
            this.button5.TabIndex = 57;
            this.button5.Text = "Cerrar";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(152, 255);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(130, 32);
            this.button6.TabIndex = 58;
            this.button6.Text = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.eluuid);
            this.panel6.Controls.Add(this.button7);
            this.panel6.Controls.Add(this.button8);
            this.panel6.Controls.Add(this.label26);
            this.panel6.Location = new System.Drawing.Point(12, 300);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(410, 100);
            this.panel6.TabIndex = 59;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // eluuid
            // 
            this.eluuid.Location = new System.Drawing.Point(75, 10);
            this.eluuid.Name = "eluuid";
            this.eluuid.Size = new System.Drawing.Size(320, 22);
            this.eluuid.TabIndex = 60;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(75, 45);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(120, 30);
            this.button7.TabIndex = 61;
            this.button7.Text = "Cancelar UUID";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(205, 45);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(120, 30);
            this.button8.TabIndex = 62;
            this.button8.Text = "Cerrar";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(10, 12);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(60, 18);
            this.label26.TabIndex = 63;
            this.label26.Text = "UUID";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.mal);
            this.panel4.Controls.Add(this.bien);
            this.panel4.Controls.Add(this.nada);
            this.panel4.Controls.Add(this.gridmanagement);
            this.panel4.Location = new System.Drawing.Point(12, 410);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(410, 250);
            this.panel4.TabIndex = 64;
            this.panel4.Visible = false;
            // 
            // mal
            // 
            this.mal.Location = new System.Drawing.Point(10, 5);
            this.mal.Name = "mal";
            this.mal.Size = new System.Drawing.Size(30, 30);
            this.mal.BackColor = System.Drawing.Color.Red;
            this.mal.TabStop = false;
            // 
            // bien
            // 
            this.bien.Location = new System.Drawing.Point(50, 5);
            this.bien.Name = "bien";
            this.bien.Size = new System.Drawing.Size(30, 30);
            this.bien.BackColor = System.Drawing.Color.Green;
            this.bien.TabStop = false;
            // 
            // nada
            // 
            this.nada.Location = new System.Drawing.Point(90, 5);
            this.nada.Name = "nada";
            this.nada.Size = new System.Drawing.Size(30, 30);
            this.nada.BackColor = System.Drawing.Color.Gray;
            this.nada.TabStop = false;
            // 
            // gridmanagement
            // 
            this.gridmanagement.Location = new System.Drawing.Point(0, 40);
            this.gridmanagement.Name = "gridmanagement";
            this.gridmanagement.Size = new System.Drawing.Size(410, 210);
            this.gridmanagement.TabIndex = 65;
            this.gridmanagement.AllowUserToAddRows = false;
            this.gridmanagement.ReadOnly = true;
            this.gridmanagement.Columns.Add(this.dataGridViewImageColumn1);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "fileimg";
            this.dataGridViewImageColumn1.HeaderText = "Imagen";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            // 
            // Form1
            // 
            this.AcceptButton = this.button2;
            this.ClientSize = new System.Drawing.Size(1400, 760);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.stikynote);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EvsaRel.net";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.gridvence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridmanagement)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
