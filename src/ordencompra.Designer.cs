using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public partial class ordencompra : Form
    {
        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            salirToolStripMenuItem = new ToolStripMenuItem();
            nuevaServiciosToolStripMenuItem = new ToolStripMenuItem();
            grabarToolStripMenuItem = new ToolStripMenuItem();
            cancelarToolStripMenuItem = new ToolStripMenuItem();
            verOrdenesCompraToolStripMenuItem = new ToolStripMenuItem();
            imprimirToolStripMenuItem = new ToolStripMenuItem();
            formatoClienteToolStripMenuItem = new ToolStripMenuItem();
            formato1ToolStripMenuItem = new ToolStripMenuItem();
            formato2ToolStripMenuItem = new ToolStripMenuItem();
            formatoSegundaDescripcionToolStripMenuItem = new ToolStripMenuItem();
            formatoProveedorToolStripMenuItem = new ToolStripMenuItem();
            testToolStripMenuItem = new ToolStripMenuItem();
            consumosCentroCostosToolStripMenuItem = new ToolStripMenuItem();
            oCPorProveedorToolStripMenuItem = new ToolStripMenuItem();
            oCPorProductoToolStripMenuItem = new ToolStripMenuItem();
            buscarToolStripMenuItem = new ToolStripMenuItem();
            porMarcaToolStripMenuItem = new ToolStripMenuItem();
            porClaveToolStripMenuItem = new ToolStripMenuItem();
            porCodigoToolStripMenuItem = new ToolStripMenuItem();
            busquedaToolStripMenuItem = new ToolStripMenuItem();
            descripcionToolStripMenuItem = new ToolStripMenuItem();
            codigoToolStripMenuItem = new ToolStripMenuItem();
            modificaToolStripMenuItem = new ToolStripMenuItem();
            modificaToolStripMenuItem1 = new ToolStripMenuItem();
            verToolStripMenuItem = new ToolStripMenuItem();
            proveedorSeleccionadoToolStripMenuItem = new ToolStripMenuItem();
            todasToolStripMenuItem = new ToolStripMenuItem();
            pendientesToolStripMenuItem = new ToolStripMenuItem();
            proveedorToolStripMenuItem = new ToolStripMenuItem();
            todasToolStripMenuItem2 = new ToolStripMenuItem();
            autorizadasToolStripMenuItem = new ToolStripMenuItem();
            proveedorToolStripMenuItem1 = new ToolStripMenuItem();
            todasToolStripMenuItem3 = new ToolStripMenuItem();
            entradasToolStripMenuItem = new ToolStripMenuItem();
            caceladasToolStripMenuItem = new ToolStripMenuItem();
            todasToolStripMenuItem1 = new ToolStripMenuItem();
            matchToolStripMenuItem = new ToolStripMenuItem();
            enviarEmailToolStripMenuItem = new ToolStripMenuItem();
            leerXMLToolStripMenuItem = new ToolStripMenuItem();
            enviarEmailFacturaXCobrarToolStripMenuItem = new ToolStripMenuItem();
            buscaUUIDToolStripMenuItem = new ToolStripMenuItem();
            entradaAlmacenToolStripMenuItem = new ToolStripMenuItem();
            uploadBackupToolStripMenuItem = new ToolStripMenuItem();
            grabarEntradaToolStripMenuItem = new ToolStripMenuItem();
            eNTRADAToolStripMenuItem = new ToolStripMenuItem();
            sEGUNDOTEXTOToolStripMenuItem = new ToolStripMenuItem();
            undoOCToolStripMenuItem = new ToolStripMenuItem();
            autorizaOCToolStripMenuItem = new ToolStripMenuItem();
            whatsappToolStripMenuItem = new ToolStripMenuItem();
            abrirWEBToolStripMenuItem = new ToolStripMenuItem();
            enviarMensajeToolStripMenuItem = new ToolStripMenuItem();
            GroupBox2 = new GroupBox();
            panelAlta = new Panel();
            button14 = new Button();
            button8 = new Button();
            label50 = new Label();
            textBox7 = new TextBox();
            idart = new TextBox();
            DtpFecha = new DateTimePickerTexto();
            numart = new Label();
            cantidad = new TextBox();
            retisr = new TextBox();
            label44 = new Label();
            subtot = new TextBox();
            iva = new TextBox();
            elivaret = new TextBox();
            button3 = new Button();
            precio = new TextBox();
            segdesc = new TextBox();
            lctaprov = new Label();
            Descripcion = new ComboBox();
            ldescprov = new Label();
            label37 = new Label();
            desiva = new Label();
            ctaiva = new Label();
            checkBox3 = new CheckBox();
            ocompra = new TextBox();
            checkBox2 = new CheckBox();
            textBox4 = new TextBox();
            checkBox1 = new CheckBox();
            netoabruto = new TextBox();
            lsub = new Label();
            cbocuenta = new ComboBox();
            cuenta = new Label();
            code = new Label();
            noart = new Label();
            label36 = new Label();
            textBox15 = new TextBox();
            cc = new ComboBox();
            textBox21 = new TextBox();
            ultcosto = new TextBox();
            lnumpoliza = new Label();
            gtot1 = new TextBox();
            label35 = new Label();
            label3 = new Label();
            nofactura = new TextBox();
            label5 = new Label();
            costprov = new TextBox();
            cbomarca = new ComboBox();
            label34 = new Label();
            label7 = new Label();
            totum = new TextBox();
            CB = new TextBox();
            umprov = new TextBox();
            label8 = new Label();
            label33 = new Label();
            finder = new ComboBox();
            TC = new TextBox();
            descripcion2 = new TextBox();
            label32 = new Label();
            cboclave = new ComboBox();
            moneda = new ComboBox();
            label23 = new Label();
            label31 = new Label();
            label24 = new Label();
            label30 = new Label();
            label26 = new Label();
            label29 = new Label();
            label27 = new Label();
            label28 = new Label();
            textBox8 = new TextBox();
            rfc = new TextBox();
            cbocliente = new TextBox();
            groupBox1 = new GroupBox();
            button1 = new Button();
            Gridoc = new DataGridView();
            Selecciona = new DataGridViewImageColumn();
            comboBox1 = new ComboBox();
            groupBox3 = new GroupBox();
            tipocta = new Label();
            ctacont = new Label();
            series = new TextBox();
            label18 = new Label();
            label17 = new Label();
            label16 = new Label();
            label15 = new Label();
            label14 = new Label();
            label13 = new Label();
            label10 = new Label();
            paridad = new TextBox();
            label9 = new Label();
            button4 = new Button();
            qfac = new TextBox();
            label1 = new Label();
            stot = new TextBox();
            siva = new TextBox();
            button2 = new Button();
            qmonto = new TextBox();
            prov = new Label();
            panel1 = new Panel();
            button7 = new Button();
            newpass = new TextBox();
            label40 = new Label();
            button6 = new Button();
            button5 = new Button();
            consecutivo = new Label();
            claveoc = new TextBox();
            textBox5 = new TextBox();
            modooc = new Label();
            groupBox4 = new GroupBox();
            grid_facturas = new DataGridView();
            panel2 = new Panel();
            label43 = new Label();
            menuStrip3 = new MenuStrip();
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripMenuItem();
            fecfin = new DateTimePickerTexto();
            fecini = new DateTimePickerTexto();
            label41 = new Label();
            label42 = new Label();
            ocupado = new PictureBox();
            status = new Label();
            textBox16 = new TextBox();
            textBox11 = new TextBox();
            textBox2 = new TextBox();
            textBox1 = new TextBox();
            groupBox7 = new GroupBox();
            usosmtp = new TextBox();
            label20 = new Label();
            label22 = new Label();
            toemail2 = new TextBox();
            toemail = new TextBox();
            FromEmail = new Label();
            label21 = new Label();
            fechapedido = new DateTimePicker();
            fechaentrega = new DateTimePickerTexto();
            linea = new Label();
            codigo = new Label();
            groupBox6 = new GroupBox();
            lfechaentrega = new Label();
            label4 = new Label();
            label6 = new Label();
            label11 = new Label();
            label12 = new Label();
            isrr = new Label();
            label19 = new Label();
            ivar = new Label();
            label39 = new Label();
            menuStrip2 = new MenuStrip();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            nvoRenglonToolStripMenuItem = new ToolStripMenuItem();
            liva = new TextBox();
            label38 = new Label();
            nopartida = new Label();
            label25 = new Label();
            gtot = new Label();
            descuento = new TextBox();
            parcial = new Label();
            gridpedido = new DataGridView();
            Column3 = new DataGridViewImageColumn();
            qid = new Label();
            textBox12 = new TextBox();
            diasentrega = new TextBox();
            textBox14 = new TextBox();
            montocred = new TextBox();
            diascred = new TextBox();
            textBox13 = new TextBox();
            modo = new Label();
            cliente = new Label();
            nocliente = new Label();
            unidad = new Label();
            groupBox5 = new GroupBox();
            label48 = new Label();
            groupBox8 = new GroupBox();
            button10 = new Button();
            pedidobusca = new TextBox();
            label49 = new Label();
            chkalma = new CheckBox();
            chkall = new CheckBox();
            button9 = new Button();
            chkpend = new CheckBox();
            chkauto = new CheckBox();
            datefin = new DateTimePickerTexto();
            dateini = new DateTimePickerTexto();
            label47 = new Label();
            label46 = new Label();
            label45 = new Label();
            label2 = new Label();
            textBox6 = new TextBox();
            gridproveedores = new DataGridView();
            Seleccion = new DataGridViewImageColumn();
            menuStrip4 = new MenuStrip();
            salirToolStripMenuItem1 = new ToolStripMenuItem();
            pendientesToolStripMenuItem2 = new ToolStripMenuItem();
            autorizadasToolStripMenuItem2 = new ToolStripMenuItem();
            oCConEntradaAlmacenToolStripMenuItem = new ToolStripMenuItem();
            porFechaToolStripMenuItem = new ToolStripMenuItem();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dataGridViewImageColumn2 = new DataGridViewImageColumn();
            metodoprecio = new Label();
            groupBox9 = new GroupBox();
            button13 = new Button();
            label55 = new Label();
            gridpedi = new DataGridView();
            button12 = new Button();
            nopedi = new TextBox();
            label54 = new Label();
            lshipment = new Label();
            label51 = new Label();
            label53 = new Label();
            button11 = new Button();
            label52 = new Label();
            gridos = new DataGridView();
            Select = new DataGridViewImageColumn();
            menuStrip1.SuspendLayout();
            GroupBox2.SuspendLayout();
            panelAlta.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Gridoc).BeginInit();
            groupBox3.SuspendLayout();
            panel1.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid_facturas).BeginInit();
            panel2.SuspendLayout();
            menuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ocupado).BeginInit();
            groupBox7.SuspendLayout();
            groupBox6.SuspendLayout();
            menuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridpedido).BeginInit();
            groupBox5.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridproveedores).BeginInit();
            menuStrip4.SuspendLayout();
            groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridpedi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridos).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new Size(20, 20);
            menuStrip1.Items.AddRange(new ToolStripItem[] {
            salirToolStripMenuItem,
            nuevaServiciosToolStripMenuItem,
            grabarToolStripMenuItem,
            cancelarToolStripMenuItem,
            verOrdenesCompraToolStripMenuItem,
            imprimirToolStripMenuItem,
            buscarToolStripMenuItem,
            busquedaToolStripMenuItem,
            modificaToolStripMenuItem,
            grabarEntradaToolStripMenuItem,
            undoOCToolStripMenuItem,
            autorizaOCToolStripMenuItem,
            whatsappToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1083, 28);
            menuStrip1.TabIndex = 12;
            menuStrip1.Text = "menuStrip1";
            // 
            // salirToolStripMenuItem
            // 
            salirToolStripMenuItem.Image = Properties.Resources.EXIT;
            salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            salirToolStripMenuItem.Size = new Size(61, 24);
            salirToolStripMenuItem.Text = "Salir";
            salirToolStripMenuItem.Click += salirToolStripMenuItem_Click;
            // 
            // nuevaServiciosToolStripMenuItem
            // 
            nuevaServiciosToolStripMenuItem.Image = Properties.Resources._new;
            nuevaServiciosToolStripMenuItem.Name = "nuevaServiciosToolStripMenuItem";
            nuevaServiciosToolStripMenuItem.Size = new Size(73, 24);
            nuevaServiciosToolStripMenuItem.Text = "Nueva";
            nuevaServiciosToolStripMenuItem.Click += nuevaServiciosToolStripMenuItem_Click;
            // 
            // grabarToolStripMenuItem
            // 
            grabarToolStripMenuItem.Image = Properties.Resources.save;
            grabarToolStripMenuItem.Name = "grabarToolStripMenuItem";
            grabarToolStripMenuItem.Size = new Size(74, 24);
            grabarToolStripMenuItem.Text = "Grabar";
            grabarToolStripMenuItem.Click += grabarToolStripMenuItem_Click;
            // 
            // cancelarToolStripMenuItem
            // 
            cancelarToolStripMenuItem.Name = "cancelarToolStripMenuItem";
            cancelarToolStripMenuItem.Size = new Size(65, 24);
            cancelarToolStripMenuItem.Text = "Cancelar";
            cancelarToolStripMenuItem.Click += cancelarToolStripMenuItem_Click;
            // 
            // verOrdenesCompraToolStripMenuItem
            // 
            verOrdenesCompraToolStripMenuItem.Name = "verOrdenesCompraToolStripMenuItem";
            verOrdenesCompraToolStripMenuItem.Size = new Size(128, 24);
            verOrdenesCompraToolStripMenuItem.Text = "Ver Ordenes Compra";
            verOrdenesCompraToolStripMenuItem.Click += verOrdenesCompraToolStripMenuItem_Click;
            // 
            // imprimirToolStripMenuItem
            // 
            imprimirToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            formatoClienteToolStripMenuItem,
            formatoProveedorToolStripMenuItem,
            testToolStripMenuItem,
            consumosCentroCostosToolStripMenuItem,
            oCPorProveedorToolStripMenuItem,
            oCPorProductoToolStripMenuItem});
            imprimirToolStripMenuItem.Image = Properties.Resources.printer;
            imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            imprimirToolStripMenuItem.Size = new Size(85, 24);
            imprimirToolStripMenuItem.Text = "Imprimir";
            // 
            // formatoClienteToolStripMenuItem
            // 
            formatoClienteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            formato1ToolStripMenuItem,
            formato2ToolStripMenuItem,
            formatoSegundaDescripcionToolStripMenuItem});
            formatoClienteToolStripMenuItem.Name = "formatoClienteToolStripMenuItem";
            formatoClienteToolStripMenuItem.Size = new Size(209, 22);
            formatoClienteToolStripMenuItem.Text = "Orden Compra";
            formatoClienteToolStripMenuItem.Click += formatoClienteToolStripMenuItem_Click;
            // 
            // formato1ToolStripMenuItem
            // 
            formato1ToolStripMenuItem.Name = "formato1ToolStripMenuItem";
            formato1ToolStripMenuItem.Size = new Size(231, 22);
            formato1ToolStripMenuItem.Text = "Formato1";
            formato1ToolStripMenuItem.Visible = false;
            formato1ToolStripMenuItem.Click += formato1ToolStripMenuItem_Click;
            // 
            // formato2ToolStripMenuItem
            // 
            formato2ToolStripMenuItem.Name = "formato2ToolStripMenuItem";
            formato2ToolStripMenuItem.Size = new Size(231, 22);
            formato2ToolStripMenuItem.Text = "Formato";
            formato2ToolStripMenuItem.Click += formato2ToolStripMenuItem_Click;
            // 
            // formatoSegundaDescripcionToolStripMenuItem
            // 
            formatoSegundaDescripcionToolStripMenuItem.Name = "formatoSegundaDescripcionToolStripMenuItem";
            formatoSegundaDescripcionToolStripMenuItem.Size = new Size(231, 22);
            formatoSegundaDescripcionToolStripMenuItem.Text = "Formato segunda descripcion";
            formatoSegundaDescripcionToolStripMenuItem.Click += formatoSegundaDescripcionToolStripMenuItem_Click;
            // 
            // formatoProveedorToolStripMenuItem
            // 
            formatoProveedorToolStripMenuItem.Name = "formatoProveedorToolStripMenuItem";
            formatoProveedorToolStripMenuItem.Size = new Size(209, 22);
            formatoProveedorToolStripMenuItem.Text = "Formato Proveedor";
            formatoProveedorToolStripMenuItem.Click += formatoProveedorToolStripMenuItem_Click;
            // 
            // testToolStripMenuItem
            // 
            testToolStripMenuItem.Name = "testToolStripMenuItem";
            testToolStripMenuItem.Size = new Size(209, 22);
            testToolStripMenuItem.Text = "test";
            testToolStripMenuItem.Visible = false;
            testToolStripMenuItem.Click += testToolStripMenuItem_Click;
            // 
            // consumosCentroCostosToolStripMenuItem
            // 
            consumosCentroCostosToolStripMenuItem.Name = "consumosCentroCostosToolStripMenuItem";
            consumosCentroCostosToolStripMenuItem.Size = new Size(209, 22);
            consumosCentroCostosToolStripMenuItem.Text = "Consumos Centro Costos";
            consumosCentroCostosToolStripMenuItem.Click += consumosCentroCostosToolStripMenuItem_Click;
            // 
            // oCPorProveedorToolStripMenuItem
            // 
            oCPorProveedorToolStripMenuItem.Name = "oCPorProveedorToolStripMenuItem";
            oCPorProveedorToolStripMenuItem.Size = new Size(209, 22);
            oCPorProveedorToolStripMenuItem.Text = "OC por Proveedor";
            oCPorProveedorToolStripMenuItem.Click += oCPorProveedorToolStripMenuItem_Click;
            // 
            // oCPorProductoToolStripMenuItem
            // 
            oCPorProductoToolStripMenuItem.Name = "oCPorProductoToolStripMenuItem";
            oCPorProductoToolStripMenuItem.Size = new Size(209, 22);
            oCPorProductoToolStripMenuItem.Text = "OC por Producto";
            oCPorProductoToolStripMenuItem.Click += oCPorProductoToolStripMenuItem_Click;
            // 
            // buscarToolStripMenuItem
            // 
            buscarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            porMarcaToolStripMenuItem,
            porClaveToolStripMenuItem,
            porCodigoToolStripMenuItem});
            buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
            buscarToolStripMenuItem.Size = new Size(107, 24);
            buscarToolStripMenuItem.Text = "Busqueda Lector";
            // 
            // porMarcaToolStripMenuItem
            // 
            porMarcaToolStripMenuItem.Name = "porMarcaToolStripMenuItem";
            porMarcaToolStripMenuItem.Size = new Size(142, 22);
            porMarcaToolStripMenuItem.Text = "Por Marca";
            porMarcaToolStripMenuItem.Click += porMarcaToolStripMenuItem_Click;
            // 
            // porClaveToolStripMenuItem
            // 
            porClaveToolStripMenuItem.Name = "porClaveToolStripMenuItem";
            porClaveToolStripMenuItem.Size = new Size(142, 22);
            porClaveToolStripMenuItem.Text = "Por Codigo";
            porClaveToolStripMenuItem.Click += porClaveToolStripMenuItem_Click;
            // 
            // porCodigoToolStripMenuItem
            // 
            porCodigoToolStripMenuItem.Name = "porCodigoToolStripMenuItem";
            porCodigoToolStripMenuItem.Size = new Size(142, 22);
            porCodigoToolStripMenuItem.Text = "Por Clave CB";
            porCodigoToolStripMenuItem.Click += porCodigoToolStripMenuItem_Click;
            // 
            // busquedaToolStripMenuItem
            // 
            busquedaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            descripcionToolStripMenuItem,
            codigoToolStripMenuItem});
            busquedaToolStripMenuItem.Name = "busquedaToolStripMenuItem";
            busquedaToolStripMenuItem.Size = new Size(121, 24);
            busquedaToolStripMenuItem.Text = "Busqueda Articulos";
            busquedaToolStripMenuItem.Click += busquedaToolStripMenuItem_Click;
            // 
            // descripcionToolStripMenuItem
            // 
            descripcionToolStripMenuItem.Name = "descripcionToolStripMenuItem";
            descripcionToolStripMenuItem.Size = new Size(136, 22);
            descripcionToolStripMenuItem.Text = "Descripcion";
            descripcionToolStripMenuItem.Click += descripcionToolStripMenuItem_Click;
            // 
            // codigoToolStripMenuItem
            // 
            codigoToolStripMenuItem.Name = "codigoToolStripMenuItem";
            codigoToolStripMenuItem.Size = new Size(136, 22);
            codigoToolStripMenuItem.Text = "Codigo";
            codigoToolStripMenuItem.Click += codigoToolStripMenuItem_Click;
            // 
            // modificaToolStripMenuItem
            // 
            modificaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            modificaToolStripMenuItem1,
            verToolStripMenuItem,
            matchToolStripMenuItem,
            enviarEmailToolStripMenuItem,
            leerXMLToolStripMenuItem,
            enviarEmailFacturaXCobrarToolStripMenuItem,
            buscaUUIDToolStripMenuItem,
            entradaAlmacenToolStripMenuItem,
            uploadBackupToolStripMenuItem});
            modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            modificaToolStripMenuItem.Size = new Size(100, 24);
            modificaToolStripMenuItem.Text = "Administracion";
            modificaToolStripMenuItem.Click += modificaToolStripMenuItem_Click;
            // 
            // modificaToolStripMenuItem1
            // 
            modificaToolStripMenuItem1.Name = "modificaToolStripMenuItem1";
            modificaToolStripMenuItem1.Size = new Size(227, 22);
            modificaToolStripMenuItem1.Text = "Modifica";
            modificaToolStripMenuItem1.Click += modificaToolStripMenuItem1_Click;
            // 
            // verToolStripMenuItem
            // 
            verToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            proveedorSeleccionadoToolStripMenuItem,
            todasToolStripMenuItem,
            pendientesToolStripMenuItem,
            autorizadasToolStripMenuItem,
            entradasToolStripMenuItem,
            caceladasToolStripMenuItem,
            todasToolStripMenuItem1});
            verToolStripMenuItem.Name = "verToolStripMenuItem";
            verToolStripMenuItem.Size = new Size(227, 22);
            verToolStripMenuItem.Text = "Ver";
            verToolStripMenuItem.Visible = false;
            verToolStripMenuItem.Click += verToolStripMenuItem_Click;
            // 
            // proveedorSeleccionadoToolStripMenuItem
            // 
            proveedorSeleccionadoToolStripMenuItem.Name = "proveedorSeleccionadoToolStripMenuItem";
            proveedorSeleccionadoToolStripMenuItem.Size = new Size(201, 22);
            proveedorSeleccionadoToolStripMenuItem.Text = "Proveedor Seleccionado";
            proveedorSeleccionadoToolStripMenuItem.Visible = false;
            proveedorSeleccionadoToolStripMenuItem.Click += proveedorSeleccionadoToolStripMenuItem_Click;
            // 
            // todasToolStripMenuItem
            // 
            todasToolStripMenuItem.Name = "todasToolStripMenuItem";
            todasToolStripMenuItem.Size = new Size(201, 22);
            todasToolStripMenuItem.Text = "Todas";
            todasToolStripMenuItem.Visible = false;
            todasToolStripMenuItem.Click += todasToolStripMenuItem_Click;
            // 
            // pendientesToolStripMenuItem
            // 
            pendientesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            proveedorToolStripMenuItem,
            todasToolStripMenuItem2});
            pendientesToolStripMenuItem.Name = "pendientesToolStripMenuItem";
            pendientesToolStripMenuItem.Size = new Size(201, 22);
            pendientesToolStripMenuItem.Text = "Pendientes";
            pendientesToolStripMenuItem.Visible = false;
            // 
            // proveedorToolStripMenuItem
            // 
            proveedorToolStripMenuItem.Name = "proveedorToolStripMenuItem";
            proveedorToolStripMenuItem.Size = new Size(128, 22);
            proveedorToolStripMenuItem.Text = "Proveedor";
            proveedorToolStripMenuItem.Click += proveedorToolStripMenuItem_Click;
            // 
            // todasToolStripMenuItem2
            // 
            todasToolStripMenuItem2.Name = "todasToolStripMenuItem2";
            todasToolStripMenuItem2.Size = new Size(128, 22);
            todasToolStripMenuItem2.Text = "Todas";
            todasToolStripMenuItem2.Click += todasToolStripMenuItem2_Click;
            // 
            // autorizadasToolStripMenuItem
            // 
            autorizadasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            proveedorToolStripMenuItem1,
            todasToolStripMenuItem3});
            autorizadasToolStripMenuItem.Name = "autorizadasToolStripMenuItem";
            autorizadasToolStripMenuItem.Size = new Size(201, 22);
            autorizadasToolStripMenuItem.Text = "Autorizadas";
            autorizadasToolStripMenuItem.Visible = false;
            // 
            // proveedorToolStripMenuItem1
            // 
            proveedorToolStripMenuItem1.Name = "proveedorToolStripMenuItem1";
            proveedorToolStripMenuItem1.Size = new Size(128, 22);
            proveedorToolStripMenuItem1.Text = "Proveedor";
            proveedorToolStripMenuItem1.Click += proveedorToolStripMenuItem1_Click;
            // 
            // todasToolStripMenuItem3
            // 
            todasToolStripMenuItem3.Name = "todasToolStripMenuItem3";
            todasToolStripMenuItem3.Size = new Size(128, 22);
            todasToolStripMenuItem3.Text = "Todas";
            todasToolStripMenuItem3.Click += todasToolStripMenuItem3_Click;
            // 
            // entradasToolStripMenuItem
            // 
            entradasToolStripMenuItem.Name = "entradasToolStripMenuItem";
            entradasToolStripMenuItem.Size = new Size(201, 22);
            entradasToolStripMenuItem.Text = "Entradas";
            entradasToolStripMenuItem.Click += entradasToolStripMenuItem_Click;
            // 
            // caceladasToolStripMenuItem
            // 
            caceladasToolStripMenuItem.Name = "caceladasToolStripMenuItem";
            caceladasToolStripMenuItem.Size = new Size(201, 22);
            caceladasToolStripMenuItem.Text = "Caceladas";
            // 
            // todasToolStripMenuItem1
            // 
            todasToolStripMenuItem1.Name = "todasToolStripMenuItem1";
            todasToolStripMenuItem1.Size = new Size(201, 22);
            todasToolStripMenuItem1.Text = "Todas";
            // 
            // matchToolStripMenuItem
            // 
            matchToolStripMenuItem.Name = "matchToolStripMenuItem";
            matchToolStripMenuItem.Size = new Size(227, 22);
            matchToolStripMenuItem.Text = "Match Code";
            matchToolStripMenuItem.Click += matchToolStripMenuItem_Click;
            // 
            // enviarEmailToolStripMenuItem
            // 
            enviarEmailToolStripMenuItem.Name = "enviarEmailToolStripMenuItem";
            enviarEmailToolStripMenuItem.Size = new Size(227, 22);
            enviarEmailToolStripMenuItem.Text = "Enviar Email";
            enviarEmailToolStripMenuItem.Click += enviarEmailToolStripMenuItem_Click;
            // 
            // leerXMLToolStripMenuItem
            // 
            leerXMLToolStripMenuItem.Name = "leerXMLToolStripMenuItem";
            leerXMLToolStripMenuItem.Size = new Size(227, 22);
            leerXMLToolStripMenuItem.Text = "Leer XML";
            leerXMLToolStripMenuItem.Click += leerXMLToolStripMenuItem_Click;
            // 
            // enviarEmailFacturaXCobrarToolStripMenuItem
            // 
            enviarEmailFacturaXCobrarToolStripMenuItem.Name = "enviarEmailFacturaXCobrarToolStripMenuItem";
            enviarEmailFacturaXCobrarToolStripMenuItem.Size = new Size(227, 22);
            enviarEmailFacturaXCobrarToolStripMenuItem.Text = "Enviar email Factura X cobrar";
            enviarEmailFacturaXCobrarToolStripMenuItem.Click += enviarEmailFacturaXCobrarToolStripMenuItem_Click;
            // 
            // buscaUUIDToolStripMenuItem
            // 
            buscaUUIDToolStripMenuItem.Name = "buscaUUIDToolStripMenuItem";
            buscaUUIDToolStripMenuItem.Size = new Size(227, 22);
            buscaUUIDToolStripMenuItem.Text = "Busca UUID";
            buscaUUIDToolStripMenuItem.Click += buscaUUIDToolStripMenuItem_Click;
            // 
            // entradaAlmacenToolStripMenuItem
            // 
            entradaAlmacenToolStripMenuItem.Name = "entradaAlmacenToolStripMenuItem";
            entradaAlmacenToolStripMenuItem.Size = new Size(227, 22);
            entradaAlmacenToolStripMenuItem.Text = "Entrada Almacen";
            entradaAlmacenToolStripMenuItem.Click += entradaAlmacenToolStripMenuItem_Click;
            // 
            // uploadBackupToolStripMenuItem
            // 
            uploadBackupToolStripMenuItem.Name = "uploadBackupToolStripMenuItem";
            uploadBackupToolStripMenuItem.Size = new Size(227, 22);
            uploadBackupToolStripMenuItem.Text = "upload backup";
            uploadBackupToolStripMenuItem.Click += uploadBackupToolStripMenuItem_Click;
            // 
            // grabarEntradaToolStripMenuItem
            // 
            grabarEntradaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            eNTRADAToolStripMenuItem,
            sEGUNDOTEXTOToolStripMenuItem});
            grabarEntradaToolStripMenuItem.Name = "grabarEntradaToolStripMenuItem";
            grabarEntradaToolStripMenuItem.Size = new Size(64, 24);
            grabarEntradaToolStripMenuItem.Text = "Entradas";
            grabarEntradaToolStripMenuItem.Click += grabarEntradaToolStripMenuItem_Click;
            // 
            // eNTRADAToolStripMenuItem
            // 
            eNTRADAToolStripMenuItem.Name = "eNTRADAToolStripMenuItem";
            eNTRADAToolStripMenuItem.Size = new Size(204, 22);
            eNTRADAToolStripMenuItem.Text = "Grabar Entrada";
            eNTRADAToolStripMenuItem.Click += eNTRADAToolStripMenuItem_Click;
            // 
            // sEGUNDOTEXTOToolStripMenuItem
            // 
            sEGUNDOTEXTOToolStripMenuItem.Name = "sEGUNDOTEXTOToolStripMenuItem";
            sEGUNDOTEXTOToolStripMenuItem.Size = new Size(204, 22);
            sEGUNDOTEXTOToolStripMenuItem.Text = "Grabar SEGUNDO TEXTO";
            sEGUNDOTEXTOToolStripMenuItem.Click += sEGUNDOTEXTOToolStripMenuItem_Click;
            // 
            // undoOCToolStripMenuItem
            // 
            undoOCToolStripMenuItem.Name = "undoOCToolStripMenuItem";
            undoOCToolStripMenuItem.Size = new Size(68, 24);
            undoOCToolStripMenuItem.Text = "Undo OC";
            undoOCToolStripMenuItem.Click += undoOCToolStripMenuItem_Click;
            // 
            // autorizaOCToolStripMenuItem
            // 
            autorizaOCToolStripMenuItem.Name = "autorizaOCToolStripMenuItem";
            autorizaOCToolStripMenuItem.Size = new Size(83, 24);
            autorizaOCToolStripMenuItem.Text = "Autoriza OC";
            autorizaOCToolStripMenuItem.Click += autorizaOCToolStripMenuItem_Click;
            // 
            // whatsappToolStripMenuItem
            // 
            whatsappToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            abrirWEBToolStripMenuItem,
            enviarMensajeToolStripMenuItem});
            whatsappToolStripMenuItem.Image = Properties.Resources.whatssapp;
            whatsappToolStripMenuItem.Name = "whatsappToolStripMenuItem";
            whatsappToolStripMenuItem.Size = new Size(92, 24);
            whatsappToolStripMenuItem.Text = "Whatsapp";
            // 
            // abrirWEBToolStripMenuItem
            // 
            abrirWEBToolStripMenuItem.Name = "abrirWEBToolStripMenuItem";
            abrirWEBToolStripMenuItem.Size = new Size(153, 22);
            abrirWEBToolStripMenuItem.Text = "Abrir WEB";
            abrirWEBToolStripMenuItem.Click += abrirWEBToolStripMenuItem_Click;
            // 
            // enviarMensajeToolStripMenuItem
            // 
            enviarMensajeToolStripMenuItem.Name = "enviarMensajeToolStripMenuItem";
            enviarMensajeToolStripMenuItem.Size = new Size(153, 22);
            enviarMensajeToolStripMenuItem.Text = "Enviar Mensaje";
            enviarMensajeToolStripMenuItem.Click += enviarMensajeToolStripMenuItem_Click;
            // 
            // GroupBox2
            // 
            GroupBox2.BackColor = SystemColors.Control;
            GroupBox2.Controls.Add(panelAlta);
            GroupBox2.Controls.Add(textBox8);
            GroupBox2.Controls.Add(rfc);
            GroupBox2.Controls.Add(cbocliente);
            GroupBox2.Controls.Add(groupBox1);
            GroupBox2.Controls.Add(groupBox3);
            GroupBox2.Controls.Add(panel1);
            GroupBox2.Controls.Add(consecutivo);
            GroupBox2.Controls.Add(claveoc);
            GroupBox2.Controls.Add(textBox5);
            GroupBox2.Controls.Add(modooc);
            GroupBox2.Controls.Add(groupBox4);
            GroupBox2.Controls.Add(ocupado);
            GroupBox2.Controls.Add(status);
            GroupBox2.Controls.Add(textBox16);
            GroupBox2.Controls.Add(textBox11);
            GroupBox2.Controls.Add(textBox2);
            GroupBox2.Controls.Add(textBox1);
            GroupBox2.Controls.Add(groupBox7);
            GroupBox2.Controls.Add(fechapedido);
            GroupBox2.Controls.Add(fechaentrega);
            GroupBox2.Controls.Add(linea);
            GroupBox2.Controls.Add(codigo);
            GroupBox2.Controls.Add(groupBox6);
            GroupBox2.Controls.Add(modo);
            GroupBox2.Controls.Add(cliente);
            GroupBox2.Controls.Add(nocliente);
            GroupBox2.Controls.Add(unidad);
            GroupBox2.Location = new Point(12, 34);
            GroupBox2.Margin = new Padding(3, 25, 3, 3);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new Size(1236, 641);
            GroupBox2.TabIndex = 37;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "Informacion de la Orden Compra";
            GroupBox2.Enter += GroupBox2_Enter;
            // 
            // panelAlta
            // 
            panelAlta.BackColor = SystemColors.ActiveBorder;
            panelAlta.Controls.Add(button14);
            panelAlta.Controls.Add(button8);
            panelAlta.Controls.Add(label50);
            panelAlta.Controls.Add(textBox7);
            panelAlta.Controls.Add(idart);
            panelAlta.Controls.Add(DtpFecha);
            panelAlta.Controls.Add(numart);
            panelAlta.Controls.Add(cantidad);
            panelAlta.Controls.Add(retisr);
            panelAlta.Controls.Add(label44);
            panelAlta.Controls.Add(subtot);
            panelAlta.Controls.Add(iva);
            panelAlta.Controls.Add(elivaret);
            panelAlta.Controls.Add(button3);
            panelAlta.Controls.Add(precio);
            panelAlta.Controls.Add(segdesc);
            panelAlta.Controls.Add(lctaprov);
            panelAlta.Controls.Add(Descripcion);
            panelAlta.Controls.Add(ldescprov);
            panelAlta.Controls.Add(label37);
            panelAlta.Controls.Add(desiva);
            panelAlta.Controls.Add(ctaiva);
            panelAlta.Controls.Add(checkBox3);
            panelAlta.Controls.Add(ocompra);
            panelAlta.Controls.Add(checkBox2);
            panelAlta.Controls.Add(textBox4);
            panelAlta.Controls.Add(checkBox1);
            panelAlta.Controls.Add(netoabruto);
            panelAlta.Controls.Add(lsub);
            panelAlta.Controls.Add(cbocuenta);
            panelAlta.Controls.Add(cuenta);
            panelAlta.Controls.Add(code);
            panelAlta.Controls.Add(noart);
            panelAlta.Controls.Add(label36);
            panelAlta.Controls.Add(textBox15);
            panelAlta.Controls.Add(cc);
            panelAlta.Controls.Add(textBox21);
            panelAlta.Controls.Add(ultcosto);
            panelAlta.Controls.Add(lnumpoliza);
            panelAlta.Controls.Add(gtot1);
            panelAlta.Controls.Add(label35);
            panelAlta.Controls.Add(label3);
            panelAlta.Controls.Add(nofactura);
            panelAlta.Controls.Add(label5);
            panelAlta.Controls.Add(costprov);
            panelAlta.Controls.Add(cbomarca);
            panelAlta.Controls.Add(label34);
            panelAlta.Controls.Add(label7);
            panelAlta.Controls.Add(totum);
            panelAlta.Controls.Add(CB);
            panelAlta.Controls.Add(umprov);
            panelAlta.Controls.Add(label8);
            panelAlta.Controls.Add(label33);
            panelAlta.Controls.Add(finder);
            panelAlta.Controls.Add(TC);
            panelAlta.Controls.Add(descripcion2);
            panelAlta.Controls.Add(label32);
            panelAlta.Controls.Add(cboclave);
            panelAlta.Controls.Add(moneda);
            panelAlta.Controls.Add(label23);
            panelAlta.Controls.Add(label31);
            panelAlta.Controls.Add(label24);
            panelAlta.Controls.Add(label30);
            panelAlta.Controls.Add(label26);
            panelAlta.Controls.Add(label29);
            panelAlta.Controls.Add(label27);
            panelAlta.Controls.Add(label28);
            panelAlta.Location = new Point(6, 51);
            panelAlta.Margin = new Padding(2);
            panelAlta.Name = "panelAlta";
            panelAlta.Size = new Size(1195, 191);
            panelAlta.TabIndex = 299;
            // 
            // button14
            // 
            button14.Image = Properties.Resources.CONSUL1;
            button14.ImageAlign = ContentAlignment.TopCenter;
            button14.Location = new Point(629, 147);
            button14.Margin = new Padding(2);
            button14.Name = "button14";
            button14.Size = new Size(85, 42);
            button14.TabIndex = 210;
            button14.Text = "Requsicion";
            button14.TextAlign = ContentAlignment.BottomCenter;
            button14.UseVisualStyleBackColor = true;
            button14.Click += button14_Click;
            // 
            // button8
            // 
            button8.Image = Properties.Resources.CONSUL1;
            button8.ImageAlign = ContentAlignment.TopCenter;
            button8.Location = new Point(628, 94);
            button8.Margin = new Padding(2);
            button8.Name = "button8";
            button8.Size = new Size(85, 42);
            button8.TabIndex = 209;
            button8.Text = "Buscar OS";
            button8.TextAlign = ContentAlignment.BottomCenter;
            button8.UseVisualStyleBackColor = true;
            button8.Click += button8_Click_1;
            // 
            // label50
            // 
            label50.BackColor = Color.RoyalBlue;
            label50.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label50.ForeColor = SystemColors.Window;
            label50.Location = new Point(516, 95);
            label50.Name = "label50";
            label50.Size = new Size(101, 18);
            label50.TabIndex = 182;
            label50.Text = "OC / OS";
            label50.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBox7
            // 
            textBox7.BackColor = SystemColors.HotTrack;
            textBox7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox7.ForeColor = SystemColors.Info;
            textBox7.Location = new Point(3, 3);
            textBox7.Name = "textBox7";
            textBox7.ReadOnly = true;
            textBox7.Size = new Size(82, 20);
            textBox7.TabIndex = 97;
            textBox7.Text = "F. Entrega";
            textBox7.TextAlign = HorizontalAlignment.Center;
            // 
            // idart
            // 
            idart.Enabled = false;
            idart.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            idart.Location = new Point(3, 63);
            idart.Name = "idart";
            idart.ReadOnly = true;
            idart.Size = new Size(49, 20);
            idart.TabIndex = 2;
            idart.Text = "21";
            // 
            // DtpFecha
            // 
            DtpFecha.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DtpFecha.Format = DateTimePickerFormat.Short;
            DtpFecha.Location = new Point(3, 24);
            DtpFecha.Name = "DtpFecha";
            DtpFecha.Size = new Size(82, 20);
            DtpFecha.TabIndex = 28;
            // 
            // numart
            // 
            numart.AutoSize = true;
            numart.Location = new Point(730, 11);
            numart.Name = "numart";
            numart.Size = new Size(0, 13);
            numart.TabIndex = 42;
            // 
            // cantidad
            // 
            cantidad.Location = new Point(610, 24);
            cantidad.MaxLength = 7;
            cantidad.Name = "cantidad";
            cantidad.Size = new Size(70, 20);
            cantidad.TabIndex = 6;
            cantidad.Text = "0";
            cantidad.Leave += cantidad_Leave;
            // 
            // retisr
            // 
            retisr.Location = new Point(157, 166);
            retisr.Name = "retisr";
            retisr.Size = new Size(72, 20);
            retisr.TabIndex = 180;
            retisr.Text = "10";
            // 
            // label44
            // 
            label44.BackColor = Color.RoyalBlue;
            label44.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label44.ForeColor = SystemColors.Window;
            label44.Location = new Point(408, 95);
            label44.Name = "label44";
            label44.Size = new Size(101, 18);
            label44.TabIndex = 181;
            label44.Text = "No Factua";
            label44.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // subtot
            // 
            subtot.Enabled = false;
            subtot.Location = new Point(798, 24);
            subtot.MaxLength = 15;
            subtot.Name = "subtot";
            subtot.Size = new Size(71, 20);
            subtot.TabIndex = 5;
            subtot.Text = "0";
            // 
            // iva
            // 
            iva.Location = new Point(683, 24);
            iva.MaxLength = 25;
            iva.Name = "iva";
            iva.Size = new Size(48, 20);
            iva.TabIndex = 7;
            iva.Text = "0.16";
            // 
            // elivaret
            // 
            elivaret.Location = new Point(12, 166);
            elivaret.Name = "elivaret";
            elivaret.Size = new Size(72, 20);
            elivaret.TabIndex = 179;
            elivaret.Text = "10.6666";
            // 
            // button3
            // 
            button3.Location = new Point(1070, 159);
            button3.Name = "button3";
            button3.Size = new Size(120, 23);
            button3.TabIndex = 125;
            button3.Text = "Autoriza Manual";
            button3.UseVisualStyleBackColor = true;
            button3.Visible = false;
            button3.Click += button3_Click;
            // 
            // precio
            // 
            precio.Enabled = false;
            precio.Location = new Point(536, 24);
            precio.Name = "precio";
            precio.Size = new Size(71, 20);
            precio.TabIndex = 5;
            precio.Text = "0";
            precio.Leave += precio_Leave;
            // 
            // segdesc
            // 
            segdesc.Location = new Point(718, 115);
            segdesc.MaxLength = 199;
            segdesc.Name = "segdesc";
            segdesc.Size = new Size(277, 20);
            segdesc.TabIndex = 178;
            segdesc.Leave += segdesc_Leave;
            // 
            // lctaprov
            // 
            lctaprov.AutoSize = true;
            lctaprov.Location = new Point(993, 191);
            lctaprov.Name = "lctaprov";
            lctaprov.Size = new Size(35, 13);
            lctaprov.TabIndex = 117;
            lctaprov.Text = "label1";
            lctaprov.Visible = false;
            // 
            // Descripcion
            // 
            Descripcion.FormattingEnabled = true;
            Descripcion.Location = new Point(91, 25);
            Descripcion.Name = "Descripcion";
            Descripcion.Size = new Size(348, 21);
            Descripcion.TabIndex = 3;
            Descripcion.Leave += Descripcion_Leave;
            // 
            // ldescprov
            // 
            ldescprov.AutoSize = true;
            ldescprov.Location = new Point(980, 191);
            ldescprov.Name = "ldescprov";
            ldescprov.Size = new Size(35, 13);
            ldescprov.TabIndex = 118;
            ldescprov.Text = "label1";
            ldescprov.Visible = false;
            // 
            // label37
            // 
            label37.BackColor = Color.RoyalBlue;
            label37.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label37.ForeColor = SystemColors.Window;
            label37.Location = new Point(718, 95);
            label37.Name = "label37";
            label37.Size = new Size(275, 18);
            label37.TabIndex = 177;
            label37.Text = "Segunda Descripcion";
            label37.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // desiva
            // 
            desiva.AutoSize = true;
            desiva.Location = new Point(961, 188);
            desiva.Name = "desiva";
            desiva.Size = new Size(35, 13);
            desiva.TabIndex = 116;
            desiva.Text = "label1";
            desiva.Visible = false;
            // 
            // ctaiva
            // 
            ctaiva.AutoSize = true;
            ctaiva.Location = new Point(939, 188);
            ctaiva.Name = "ctaiva";
            ctaiva.Size = new Size(35, 13);
            ctaiva.TabIndex = 115;
            ctaiva.Text = "label1";
            ctaiva.Visible = false;
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Location = new Point(259, 143);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(88, 17);
            checkBox3.TabIndex = 176;
            checkBox3.Text = "Llena Codigo";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // ocompra
            // 
            ocompra.Location = new Point(515, 115);
            ocompra.MaxLength = 20;
            ocompra.Name = "ocompra";
            ocompra.Size = new Size(109, 20);
            ocompra.TabIndex = 2;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(157, 143);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(96, 17);
            checkBox2.TabIndex = 175;
            checkBox2.Text = "Retencion ISR";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            textBox4.BackColor = SystemColors.HotTrack;
            textBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox4.ForeColor = SystemColors.Info;
            textBox4.Location = new Point(3, 46);
            textBox4.Name = "textBox4";
            textBox4.ReadOnly = true;
            textBox4.Size = new Size(49, 20);
            textBox4.TabIndex = 101;
            textBox4.Text = "No. ";
            textBox4.TextAlign = HorizontalAlignment.Center;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(16, 143);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(95, 17);
            checkBox1.TabIndex = 174;
            checkBox1.Text = "Retencion IVA";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // netoabruto
            // 
            netoabruto.Location = new Point(926, 67);
            netoabruto.Name = "netoabruto";
            netoabruto.Size = new Size(89, 20);
            netoabruto.TabIndex = 120;
            netoabruto.Text = "0";
            netoabruto.Leave += netoabruto_Leave;
            // 
            // lsub
            // 
            lsub.AutoSize = true;
            lsub.Location = new Point(1101, 142);
            lsub.Name = "lsub";
            lsub.Size = new Size(13, 13);
            lsub.TabIndex = 94;
            lsub.Text = "0";
            lsub.Visible = false;
            // 
            // cbocuenta
            // 
            cbocuenta.FormattingEnabled = true;
            cbocuenta.Location = new Point(214, 114);
            cbocuenta.Name = "cbocuenta";
            cbocuenta.Size = new Size(190, 21);
            cbocuenta.TabIndex = 173;
            // 
            // cuenta
            // 
            cuenta.BackColor = Color.RoyalBlue;
            cuenta.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cuenta.ForeColor = SystemColors.Window;
            cuenta.Location = new Point(213, 95);
            cuenta.Name = "cuenta";
            cuenta.Size = new Size(190, 18);
            cuenta.TabIndex = 172;
            cuenta.Text = "Cuenta por partida";
            cuenta.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // code
            // 
            code.AutoSize = true;
            code.Location = new Point(316, 168);
            code.Name = "code";
            code.Size = new Size(40, 13);
            code.TabIndex = 134;
            code.Text = "Codigo";
            // 
            // noart
            // 
            noart.AutoSize = true;
            noart.Location = new Point(58, 67);
            noart.Name = "noart";
            noart.Size = new Size(13, 13);
            noart.TabIndex = 122;
            noart.Text = "0";
            // 
            // label36
            // 
            label36.BackColor = Color.RoyalBlue;
            label36.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label36.ForeColor = SystemColors.Window;
            label36.Location = new Point(3, 95);
            label36.Name = "label36";
            label36.Size = new Size(204, 18);
            label36.TabIndex = 168;
            label36.Text = "Centro de Costos";
            label36.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBox15
            // 
            textBox15.BackColor = SystemColors.HotTrack;
            textBox15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox15.ForeColor = SystemColors.Info;
            textBox15.Location = new Point(58, 46);
            textBox15.Name = "textBox15";
            textBox15.ReadOnly = true;
            textBox15.Size = new Size(93, 20);
            textBox15.TabIndex = 123;
            textBox15.Text = "No.  Articulo";
            textBox15.TextAlign = HorizontalAlignment.Center;
            // 
            // cc
            // 
            cc.FormattingEnabled = true;
            cc.Location = new Point(2, 111);
            cc.Name = "cc";
            cc.Size = new Size(209, 21);
            cc.TabIndex = 167;
            // 
            // textBox21
            // 
            textBox21.BackColor = SystemColors.HotTrack;
            textBox21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox21.ForeColor = SystemColors.Info;
            textBox21.Location = new Point(1096, 94);
            textBox21.Name = "textBox21";
            textBox21.ReadOnly = true;
            textBox21.Size = new Size(87, 20);
            textBox21.TabIndex = 128;
            textBox21.Text = "Poliza";
            textBox21.TextAlign = HorizontalAlignment.Center;
            // 
            // ultcosto
            // 
            ultcosto.Enabled = false;
            ultcosto.Location = new Point(1020, 64);
            ultcosto.Name = "ultcosto";
            ultcosto.Size = new Size(89, 20);
            ultcosto.TabIndex = 165;
            ultcosto.Text = "0";
            // 
            // lnumpoliza
            // 
            lnumpoliza.AutoSize = true;
            lnumpoliza.Location = new Point(1118, 117);
            lnumpoliza.Name = "lnumpoliza";
            lnumpoliza.Size = new Size(13, 13);
            lnumpoliza.TabIndex = 129;
            lnumpoliza.Text = "0";
            // 
            // gtot1
            // 
            gtot1.Enabled = false;
            gtot1.Location = new Point(733, 24);
            gtot1.MaxLength = 15;
            gtot1.Name = "gtot1";
            gtot1.Size = new Size(63, 20);
            gtot1.TabIndex = 131;
            gtot1.Text = "0";
            // 
            // label35
            // 
            label35.BackColor = Color.RoyalBlue;
            label35.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label35.ForeColor = SystemColors.Window;
            label35.Location = new Point(1021, 48);
            label35.Name = "label35";
            label35.Size = new Size(89, 18);
            label35.TabIndex = 164;
            label35.Text = "Costo P Prov";
            label35.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.BackColor = Color.RoyalBlue;
            label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.ForeColor = SystemColors.Window;
            label3.Location = new Point(157, 47);
            label3.Name = "label3";
            label3.Size = new Size(175, 18);
            label3.TabIndex = 136;
            label3.Text = "CODIGO";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nofactura
            // 
            nofactura.Location = new Point(410, 116);
            nofactura.MaxLength = 12;
            nofactura.Name = "nofactura";
            nofactura.Size = new Size(100, 20);
            nofactura.TabIndex = 133;
            nofactura.Text = "0";
            // 
            // label5
            // 
            label5.BackColor = Color.RoyalBlue;
            label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.ForeColor = SystemColors.Window;
            label5.Location = new Point(338, 47);
            label5.Name = "label5";
            label5.Size = new Size(175, 18);
            label5.TabIndex = 137;
            label5.Text = "MARCA";
            label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // costprov
            // 
            costprov.BackColor = Color.FromArgb(255, 255, 128);
            costprov.Location = new Point(454, 24);
            costprov.Name = "costprov";
            costprov.Size = new Size(71, 20);
            costprov.TabIndex = 4;
            costprov.Text = "0";
            costprov.Leave += costprov_Leave;
            // 
            // cbomarca
            // 
            cbomarca.FormattingEnabled = true;
            cbomarca.Location = new Point(338, 69);
            cbomarca.Name = "cbomarca";
            cbomarca.Size = new Size(172, 21);
            cbomarca.TabIndex = 138;
            cbomarca.Leave += cbomarca_Leave;
            // 
            // label34
            // 
            label34.BackColor = Color.RoyalBlue;
            label34.BorderStyle = BorderStyle.FixedSingle;
            label34.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label34.ForeColor = SystemColors.Window;
            label34.Location = new Point(445, 5);
            label34.Name = "label34";
            label34.Size = new Size(90, 18);
            label34.TabIndex = 162;
            label34.Text = "Costo Prov";
            label34.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            label7.BackColor = Color.RoyalBlue;
            label7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.ForeColor = SystemColors.Window;
            label7.Location = new Point(519, 47);
            label7.Name = "label7";
            label7.Size = new Size(175, 18);
            label7.TabIndex = 141;
            label7.Text = "CLAVE CB";
            label7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // totum
            // 
            totum.Enabled = false;
            totum.Location = new Point(1110, 24);
            totum.MaxLength = 15;
            totum.Name = "totum";
            totum.Size = new Size(82, 20);
            totum.TabIndex = 161;
            totum.Text = "1";
            // 
            // CB
            // 
            CB.Location = new Point(515, 70);
            CB.Name = "CB";
            CB.Size = new Size(179, 20);
            CB.TabIndex = 142;
            CB.Leave += CB_Leave;
            // 
            // umprov
            // 
            umprov.Enabled = false;
            umprov.Location = new Point(1056, 24);
            umprov.MaxLength = 15;
            umprov.Name = "umprov";
            umprov.Size = new Size(48, 20);
            umprov.TabIndex = 160;
            umprov.Text = "1";
            // 
            // label8
            // 
            label8.BackColor = Color.RoyalBlue;
            label8.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.ForeColor = SystemColors.Window;
            label8.Location = new Point(700, 47);
            label8.Name = "label8";
            label8.Size = new Size(215, 18);
            label8.TabIndex = 143;
            label8.Text = "ENTREGAR EN ALMACEN";
            label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            label33.BackColor = Color.RoyalBlue;
            label33.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label33.ForeColor = SystemColors.Window;
            label33.Location = new Point(1066, 3);
            label33.Name = "label33";
            label33.Size = new Size(108, 18);
            label33.TabIndex = 159;
            label33.Text = "UM Proveedor";
            label33.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // finder
            // 
            finder.FormattingEnabled = true;
            finder.Location = new Point(700, 70);
            finder.Name = "finder";
            finder.Size = new Size(215, 21);
            finder.TabIndex = 144;
            // 
            // TC
            // 
            TC.Enabled = false;
            TC.Location = new Point(981, 24);
            TC.MaxLength = 15;
            TC.Name = "TC";
            TC.Size = new Size(71, 20);
            TC.TabIndex = 158;
            TC.Text = "1";
            // 
            // descripcion2
            // 
            descripcion2.Location = new Point(888, 162);
            descripcion2.Name = "descripcion2";
            descripcion2.Size = new Size(115, 20);
            descripcion2.TabIndex = 145;
            descripcion2.Visible = false;
            // 
            // label32
            // 
            label32.BackColor = Color.RoyalBlue;
            label32.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label32.ForeColor = SystemColors.Window;
            label32.Location = new Point(981, 5);
            label32.Name = "label32";
            label32.Size = new Size(71, 18);
            label32.TabIndex = 157;
            label32.Text = "TC";
            label32.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cboclave
            // 
            cboclave.FormattingEnabled = true;
            cboclave.Location = new Point(157, 68);
            cboclave.Name = "cboclave";
            cboclave.Size = new Size(175, 21);
            cboclave.TabIndex = 1;
            cboclave.Leave += cboclave_Leave_2;
            // 
            // moneda
            // 
            moneda.FormattingEnabled = true;
            moneda.Items.AddRange(new object[] {
            "PESOS",
            "USD",
            "EUROS",
            "USC"});
            moneda.Location = new Point(875, 24);
            moneda.Name = "moneda";
            moneda.Size = new Size(100, 21);
            moneda.TabIndex = 156;
            moneda.Text = "PESOS";
            // 
            // label23
            // 
            label23.BackColor = Color.RoyalBlue;
            label23.BorderStyle = BorderStyle.FixedSingle;
            label23.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label23.ForeColor = SystemColors.Window;
            label23.Location = new Point(91, 5);
            label23.Name = "label23";
            label23.Size = new Size(348, 18);
            label23.TabIndex = 148;
            label23.Text = "Articulo / Producto";
            label23.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label31
            // 
            label31.BackColor = Color.RoyalBlue;
            label31.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label31.ForeColor = SystemColors.Window;
            label31.Location = new Point(875, 5);
            label31.Name = "label31";
            label31.Size = new Size(100, 18);
            label31.TabIndex = 155;
            label31.Text = "Moneda";
            label31.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            label24.BackColor = Color.RoyalBlue;
            label24.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label24.ForeColor = SystemColors.Window;
            label24.Location = new Point(926, 48);
            label24.Name = "label24";
            label24.Size = new Size(89, 18);
            label24.TabIndex = 149;
            label24.Text = "Neto a Bruto";
            label24.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label30
            // 
            label30.BackColor = Color.RoyalBlue;
            label30.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label30.ForeColor = SystemColors.Window;
            label30.Location = new Point(798, 5);
            label30.Name = "label30";
            label30.Size = new Size(71, 18);
            label30.TabIndex = 154;
            label30.Text = "Total";
            label30.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label26
            // 
            label26.BackColor = Color.RoyalBlue;
            label26.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label26.ForeColor = SystemColors.Window;
            label26.Location = new Point(536, 5);
            label26.Name = "label26";
            label26.Size = new Size(71, 18);
            label26.TabIndex = 150;
            label26.Text = "Ult. Costo";
            label26.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label29
            // 
            label29.BackColor = Color.RoyalBlue;
            label29.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label29.ForeColor = SystemColors.Window;
            label29.Location = new Point(736, 5);
            label29.Name = "label29";
            label29.Size = new Size(60, 18);
            label29.TabIndex = 153;
            label29.Text = "Subtotal";
            label29.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            label27.BackColor = Color.RoyalBlue;
            label27.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label27.ForeColor = SystemColors.Window;
            label27.Location = new Point(610, 5);
            label27.Name = "label27";
            label27.Size = new Size(70, 18);
            label27.TabIndex = 151;
            label27.Text = "Cantidad";
            label27.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label28
            // 
            label28.BackColor = Color.RoyalBlue;
            label28.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label28.ForeColor = SystemColors.Window;
            label28.Location = new Point(683, 5);
            label28.Name = "label28";
            label28.Size = new Size(48, 18);
            label28.TabIndex = 152;
            label28.Text = "IVA";
            label28.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBox8
            // 
            textBox8.BackColor = SystemColors.HotTrack;
            textBox8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox8.ForeColor = SystemColors.Info;
            textBox8.Location = new Point(596, 15);
            textBox8.Name = "textBox8";
            textBox8.ReadOnly = true;
            textBox8.Size = new Size(109, 20);
            textBox8.TabIndex = 186;
            textBox8.Text = "Orden Compra";
            textBox8.TextAlign = HorizontalAlignment.Center;
            // 
            // rfc
            // 
            rfc.BackColor = SystemColors.MenuHighlight;
            rfc.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rfc.ForeColor = SystemColors.Info;
            rfc.Location = new Point(477, 14);
            rfc.Name = "rfc";
            rfc.ReadOnly = true;
            rfc.Size = new Size(105, 18);
            rfc.TabIndex = 185;
            rfc.Text = "RFC";
            rfc.TextAlign = HorizontalAlignment.Center;
            // 
            // cbocliente
            // 
            cbocliente.BackColor = SystemColors.MenuHighlight;
            cbocliente.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbocliente.ForeColor = SystemColors.Info;
            cbocliente.Location = new Point(147, 33);
            cbocliente.Name = "cbocliente";
            cbocliente.ReadOnly = true;
            cbocliente.Size = new Size(325, 20);
            cbocliente.TabIndex = 184;
            cbocliente.Text = "Proveedor";
            cbocliente.TextAlign = HorizontalAlignment.Center;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.SteelBlue;
            groupBox1.Controls.Add(button1);
            groupBox1.Controls.Add(Gridoc);
            groupBox1.Controls.Add(comboBox1);
            groupBox1.Location = new Point(0, 466);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1000, 169);
            groupBox1.TabIndex = 126;
            groupBox1.TabStop = false;
            groupBox1.Text = "Ordenes Existentes";
            // 
            // button1
            // 
            button1.Location = new Point(4, 36);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "Cerrar";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // Gridoc
            // 
            Gridoc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Gridoc.Columns.AddRange(new DataGridViewColumn[] {
            Selecciona});
            Gridoc.Location = new Point(80, 19);
            Gridoc.Name = "Gridoc";
            Gridoc.Size = new Size(906, 150);
            Gridoc.TabIndex = 1;
            Gridoc.CellClick += Gridoc_CellClick_1;
            Gridoc.CellContentClick += Gridoc_CellContentClick;
            // 
            // Selecciona
            // 
            Selecciona.HeaderText = "Selecciona";
            Selecciona.Image = Properties.Resources.accept;
            Selecciona.Name = "Selecciona";
            Selecciona.Width = 80;
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] {
            "Pendientes",
            "Canceladas",
            "Autorizadas Entradas",
            "Facturada",
            "Compra Autorizada"});
            comboBox1.Location = new Point(5, 11);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(121, 21);
            comboBox1.TabIndex = 0;
            comboBox1.Visible = false;
            comboBox1.Leave += comboBox1_Leave;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = Color.SteelBlue;
            groupBox3.Controls.Add(tipocta);
            groupBox3.Controls.Add(ctacont);
            groupBox3.Controls.Add(series);
            groupBox3.Controls.Add(label18);
            groupBox3.Controls.Add(label17);
            groupBox3.Controls.Add(label16);
            groupBox3.Controls.Add(label15);
            groupBox3.Controls.Add(label14);
            groupBox3.Controls.Add(label13);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(paridad);
            groupBox3.Controls.Add(label9);
            groupBox3.Controls.Add(button4);
            groupBox3.Controls.Add(qfac);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(stot);
            groupBox3.Controls.Add(siva);
            groupBox3.Controls.Add(button2);
            groupBox3.Controls.Add(qmonto);
            groupBox3.Controls.Add(prov);
            groupBox3.Location = new Point(651, 463);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(611, 96);
            groupBox3.TabIndex = 127;
            groupBox3.TabStop = false;
            groupBox3.Text = "Informacion del XML";
            // 
            // tipocta
            // 
            tipocta.AutoSize = true;
            tipocta.Location = new Point(525, 29);
            tipocta.Name = "tipocta";
            tipocta.Size = new Size(13, 13);
            tipocta.TabIndex = 149;
            tipocta.Text = "0";
            // 
            // ctacont
            // 
            ctacont.AutoSize = true;
            ctacont.Location = new Point(411, 29);
            ctacont.Name = "ctacont";
            ctacont.Size = new Size(13, 13);
            ctacont.TabIndex = 148;
            ctacont.Text = "0";
            // 
            // series
            // 
            series.Location = new Point(92, 68);
            series.Name = "series";
            series.Size = new Size(72, 20);
            series.TabIndex = 147;
            series.Text = "0";
            // 
            // label18
            // 
            label18.BackColor = Color.DodgerBlue;
            label18.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label18.ForeColor = SystemColors.Window;
            label18.Location = new Point(92, 47);
            label18.Name = "label18";
            label18.Size = new Size(72, 18);
            label18.TabIndex = 146;
            label18.Text = "Serie";
            label18.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            label17.BackColor = Color.DodgerBlue;
            label17.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label17.ForeColor = SystemColors.Window;
            label17.Location = new Point(503, 48);
            label17.Name = "label17";
            label17.Size = new Size(81, 18);
            label17.TabIndex = 145;
            label17.Text = "No. Poliza";
            label17.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            label16.BackColor = Color.DodgerBlue;
            label16.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label16.ForeColor = SystemColors.Window;
            label16.Location = new Point(330, 48);
            label16.Name = "label16";
            label16.Size = new Size(81, 18);
            label16.TabIndex = 144;
            label16.Text = "Monto";
            label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            label15.BackColor = Color.DodgerBlue;
            label15.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label15.ForeColor = SystemColors.Window;
            label15.Location = new Point(243, 48);
            label15.Name = "label15";
            label15.Size = new Size(81, 18);
            label15.TabIndex = 143;
            label15.Text = "IVA";
            label15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            label14.BackColor = Color.DodgerBlue;
            label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label14.ForeColor = SystemColors.Window;
            label14.Location = new Point(170, 48);
            label14.Name = "label14";
            label14.Size = new Size(68, 18);
            label14.TabIndex = 142;
            label14.Text = "Subtotal";
            label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            label13.BackColor = Color.DodgerBlue;
            label13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.ForeColor = SystemColors.Window;
            label13.Location = new Point(17, 47);
            label13.Name = "label13";
            label13.Size = new Size(68, 18);
            label13.TabIndex = 141;
            label13.Text = "Factura";
            label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            label10.BackColor = Color.DodgerBlue;
            label10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label10.ForeColor = SystemColors.Window;
            label10.Location = new Point(10, 13);
            label10.Name = "label10";
            label10.Size = new Size(81, 18);
            label10.TabIndex = 140;
            label10.Text = "Proveedor";
            label10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // paridad
            // 
            paridad.Location = new Point(416, 68);
            paridad.Name = "paridad";
            paridad.Size = new Size(83, 20);
            paridad.TabIndex = 139;
            paridad.Text = "1";
            // 
            // label9
            // 
            label9.BackColor = Color.DodgerBlue;
            label9.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.ForeColor = SystemColors.Window;
            label9.Location = new Point(417, 48);
            label9.Name = "label9";
            label9.Size = new Size(81, 18);
            label9.TabIndex = 138;
            label9.Text = "Paridad";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button4
            // 
            button4.Location = new Point(309, 12);
            button4.Name = "button4";
            button4.Size = new Size(75, 23);
            button4.TabIndex = 127;
            button4.Text = "Cerrar";
            button4.UseVisualStyleBackColor = true;
            button4.Click += button4_Click;
            // 
            // qfac
            // 
            qfac.Location = new Point(20, 68);
            qfac.Name = "qfac";
            qfac.Size = new Size(66, 20);
            qfac.TabIndex = 126;
            qfac.Text = "0";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(536, 75);
            label1.Name = "label1";
            label1.Size = new Size(13, 13);
            label1.TabIndex = 124;
            label1.Text = "0";
            // 
            // stot
            // 
            stot.Location = new Point(172, 69);
            stot.Name = "stot";
            stot.Size = new Size(65, 20);
            stot.TabIndex = 114;
            // 
            // siva
            // 
            siva.Location = new Point(243, 69);
            siva.Name = "siva";
            siva.Size = new Size(81, 20);
            siva.TabIndex = 113;
            // 
            // button2
            // 
            button2.Location = new Point(134, 12);
            button2.Name = "button2";
            button2.Size = new Size(168, 22);
            button2.TabIndex = 110;
            button2.Text = "Autoriza y Genera Poliza";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // qmonto
            // 
            qmonto.Location = new Point(330, 69);
            qmonto.Name = "qmonto";
            qmonto.Size = new Size(81, 20);
            qmonto.TabIndex = 109;
            // 
            // prov
            // 
            prov.AutoSize = true;
            prov.Location = new Point(411, 12);
            prov.Name = "prov";
            prov.Size = new Size(35, 13);
            prov.TabIndex = 107;
            prov.Text = "label1";
            // 
            // panel1
            // 
            panel1.AccessibleRole = AccessibleRole.Window;
            panel1.AllowDrop = true;
            panel1.AutoScroll = true;
            panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel1.BackColor = Color.SteelBlue;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(button7);
            panel1.Controls.Add(newpass);
            panel1.Controls.Add(label40);
            panel1.Controls.Add(button6);
            panel1.Controls.Add(button5);
            panel1.Location = new Point(4, 633);
            panel1.Name = "panel1";
            panel1.Size = new Size(445, 65);
            panel1.TabIndex = 171;
            // 
            // button7
            // 
            button7.Location = new Point(354, 10);
            button7.Margin = new Padding(2);
            button7.Name = "button7";
            button7.Size = new Size(56, 19);
            button7.TabIndex = 6;
            button7.Text = "Transfer";
            button7.UseVisualStyleBackColor = true;
            button7.Visible = false;
            button7.Click += button7_Click;
            // 
            // newpass
            // 
            newpass.Location = new Point(45, 34);
            newpass.Name = "newpass";
            newpass.PasswordChar = '*';
            newpass.Size = new Size(100, 20);
            newpass.TabIndex = 5;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new Point(44, 10);
            label40.Name = "label40";
            label40.Size = new Size(132, 13);
            label40.TabIndex = 4;
            label40.Text = "Password Autorizacion OC";
            // 
            // button6
            // 
            button6.Location = new Point(235, 32);
            button6.Name = "button6";
            button6.Size = new Size(75, 23);
            button6.TabIndex = 3;
            button6.Text = "Cierra";
            button6.UseVisualStyleBackColor = true;
            button6.Click += button6_Click;
            // 
            // button5
            // 
            button5.Location = new Point(150, 32);
            button5.Name = "button5";
            button5.Size = new Size(75, 23);
            button5.TabIndex = 2;
            button5.Text = "Autoriza";
            button5.UseVisualStyleBackColor = true;
            button5.Click += button5_Click;
            // 
            // consecutivo
            // 
            consecutivo.AutoSize = true;
            consecutivo.Location = new Point(632, 37);
            consecutivo.Name = "consecutivo";
            consecutivo.Size = new Size(13, 13);
            consecutivo.TabIndex = 74;
            consecutivo.Text = "0";
            // 
            // claveoc
            // 
            claveoc.Enabled = false;
            claveoc.Location = new Point(740, 31);
            claveoc.Name = "claveoc";
            claveoc.Size = new Size(109, 20);
            claveoc.TabIndex = 170;
            // 
            // textBox5
            // 
            textBox5.BackColor = SystemColors.HotTrack;
            textBox5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox5.ForeColor = SystemColors.Info;
            textBox5.Location = new Point(740, 9);
            textBox5.Name = "textBox5";
            textBox5.ReadOnly = true;
            textBox5.Size = new Size(109, 20);
            textBox5.TabIndex = 169;
            textBox5.Text = "Clave OC";
            textBox5.TextAlign = HorizontalAlignment.Center;
            // 
            // modooc
            // 
            modooc.AutoSize = true;
            modooc.Location = new Point(1078, 32);
            modooc.Name = "modooc";
            modooc.Size = new Size(48, 13);
            modooc.TabIndex = 147;
            modooc.Text = "Consulta";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(grid_facturas);
            groupBox4.Controls.Add(panel2);
            groupBox4.Location = new Point(192, 466);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(646, 160);
            groupBox4.TabIndex = 146;
            groupBox4.TabStop = false;
            groupBox4.Text = "Facturas Relacionadas";
            // 
            // grid_facturas
            // 
            grid_facturas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid_facturas.Location = new Point(10, 23);
            grid_facturas.Name = "grid_facturas";
            grid_facturas.Size = new Size(616, 150);
            grid_facturas.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = Color.SteelBlue;
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(label43);
            panel2.Controls.Add(menuStrip3);
            panel2.Controls.Add(fecfin);
            panel2.Controls.Add(fecini);
            panel2.Controls.Add(label41);
            panel2.Controls.Add(label42);
            panel2.Location = new Point(131, 7);
            panel2.Name = "panel2";
            panel2.Size = new Size(450, 97);
            panel2.TabIndex = 180;
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Location = new Point(81, 26);
            label43.Name = "label43";
            label43.Size = new Size(239, 13);
            label43.TabIndex = 184;
            label43.Text = "Generacion Excel Productos de Ordenes Compra";
            // 
            // menuStrip3
            // 
            menuStrip3.ImageScalingSize = new Size(20, 20);
            menuStrip3.Items.AddRange(new ToolStripItem[] {
            toolStripMenuItem3,
            toolStripMenuItem7});
            menuStrip3.Location = new Point(0, 0);
            menuStrip3.Name = "menuStrip3";
            menuStrip3.Size = new Size(446, 28);
            menuStrip3.TabIndex = 183;
            menuStrip3.Text = "menuStrip3";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Image = Properties.Resources.EXIT;
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(71, 24);
            toolStripMenuItem3.Text = "Cerrar";
            toolStripMenuItem3.Click += toolStripMenuItem3_Click;
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Image = Properties.Resources.excelFile1;
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(65, 24);
            toolStripMenuItem7.Text = "Excel";
            toolStripMenuItem7.Click += toolStripMenuItem7_Click;
            // 
            // fecfin
            // 
            fecfin.Enabled = false;
            fecfin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fecfin.Format = DateTimePickerFormat.Short;
            fecfin.Location = new Point(216, 72);
            fecfin.Name = "fecfin";
            fecfin.Size = new Size(111, 20);
            fecfin.TabIndex = 182;
            // 
            // fecini
            // 
            fecini.Enabled = false;
            fecini.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fecini.Format = DateTimePickerFormat.Short;
            fecini.Location = new Point(84, 72);
            fecini.Name = "fecini";
            fecini.Size = new Size(105, 20);
            fecini.TabIndex = 181;
            // 
            // label41
            // 
            label41.BackColor = Color.RoyalBlue;
            label41.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label41.ForeColor = SystemColors.Window;
            label41.Location = new Point(217, 47);
            label41.Name = "label41";
            label41.Size = new Size(110, 18);
            label41.TabIndex = 148;
            label41.Text = "Fecha Final";
            label41.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            label42.BackColor = Color.RoyalBlue;
            label42.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label42.ForeColor = SystemColors.Window;
            label42.Location = new Point(88, 47);
            label42.Name = "label42";
            label42.Size = new Size(101, 18);
            label42.TabIndex = 147;
            label42.Text = "Fecha Inicial";
            label42.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ocupado
            // 
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Location = new Point(6, 14);
            ocupado.Name = "ocupado";
            ocupado.Size = new Size(30, 26);
            ocupado.TabIndex = 139;
            ocupado.TabStop = false;
            // 
            // status
            // 
            status.AutoSize = true;
            status.Location = new Point(885, 34);
            status.Name = "status";
            status.Size = new Size(14, 13);
            status.TabIndex = 125;
            status.Text = "P";
            // 
            // textBox16
            // 
            textBox16.BackColor = SystemColors.HotTrack;
            textBox16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox16.ForeColor = SystemColors.Info;
            textBox16.Location = new Point(855, 9);
            textBox16.Name = "textBox16";
            textBox16.ReadOnly = true;
            textBox16.Size = new Size(75, 20);
            textBox16.TabIndex = 124;
            textBox16.Text = "Status";
            textBox16.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox11
            // 
            textBox11.BackColor = SystemColors.HotTrack;
            textBox11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox11.ForeColor = SystemColors.Info;
            textBox11.Location = new Point(929, 10);
            textBox11.Name = "textBox11";
            textBox11.ReadOnly = true;
            textBox11.Size = new Size(57, 20);
            textBox11.TabIndex = 108;
            textBox11.Text = "Unidad";
            textBox11.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox2
            // 
            textBox2.BackColor = SystemColors.HotTrack;
            textBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox2.ForeColor = SystemColors.Info;
            textBox2.Location = new Point(147, 13);
            textBox2.Name = "textBox2";
            textBox2.ReadOnly = true;
            textBox2.Size = new Size(325, 20);
            textBox2.TabIndex = 99;
            textBox2.Text = "Proveedor";
            textBox2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.HotTrack;
            textBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox1.ForeColor = SystemColors.Info;
            textBox1.Location = new Point(42, 13);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new Size(85, 20);
            textBox1.TabIndex = 98;
            textBox1.Text = "F. Pedido";
            textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(usosmtp);
            groupBox7.Controls.Add(label20);
            groupBox7.Controls.Add(label22);
            groupBox7.Controls.Add(toemail2);
            groupBox7.Controls.Add(toemail);
            groupBox7.Controls.Add(FromEmail);
            groupBox7.Controls.Add(label21);
            groupBox7.Location = new Point(1023, 463);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(165, 172);
            groupBox7.TabIndex = 38;
            groupBox7.TabStop = false;
            groupBox7.Text = "Email";
            // 
            // usosmtp
            // 
            usosmtp.Location = new Point(9, 138);
            usosmtp.Name = "usosmtp";
            usosmtp.Size = new Size(144, 20);
            usosmtp.TabIndex = 6;
            usosmtp.Text = "587";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(6, 112);
            label20.Name = "label20";
            label20.Size = new Size(71, 13);
            label20.TabIndex = 5;
            label20.Text = "Puerto SMTP";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(6, 59);
            label22.Name = "label22";
            label22.Size = new Size(20, 13);
            label22.TabIndex = 4;
            label22.Text = "To";
            // 
            // toemail2
            // 
            toemail2.Location = new Point(9, 80);
            toemail2.Name = "toemail2";
            toemail2.Size = new Size(144, 20);
            toemail2.TabIndex = 3;
            // 
            // toemail
            // 
            toemail.Location = new Point(9, 34);
            toemail.Name = "toemail";
            toemail.Size = new Size(144, 20);
            toemail.TabIndex = 2;
            // 
            // FromEmail
            // 
            FromEmail.AutoSize = true;
            FromEmail.Location = new Point(36, 16);
            FromEmail.Name = "FromEmail";
            FromEmail.Size = new Size(30, 13);
            FromEmail.TabIndex = 1;
            FromEmail.Text = "From";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(6, 16);
            label21.Name = "label21";
            label21.Size = new Size(24, 13);
            label21.TabIndex = 0;
            label21.Text = "De:";
            // 
            // fechapedido
            // 
            fechapedido.Enabled = false;
            fechapedido.Location = new Point(996, 0);
            fechapedido.Name = "fechapedido";
            fechapedido.Size = new Size(193, 20);
            fechapedido.TabIndex = 41;
            // 
            // fechaentrega
            // 
            fechaentrega.Enabled = false;
            fechaentrega.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fechaentrega.Format = DateTimePickerFormat.Short;
            fechaentrega.Location = new Point(42, 32);
            fechaentrega.Name = "fechaentrega";
            fechaentrega.Size = new Size(85, 20);
            fechaentrega.TabIndex = 74;
            // 
            // linea
            // 
            linea.AutoSize = true;
            linea.Location = new Point(69, 38);
            linea.Name = "linea";
            linea.Size = new Size(0, 13);
            linea.TabIndex = 71;
            // 
            // codigo
            // 
            codigo.AutoSize = true;
            codigo.Location = new Point(328, 42);
            codigo.Name = "codigo";
            codigo.Size = new Size(0, 13);
            codigo.TabIndex = 70;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(lfechaentrega);
            groupBox6.Controls.Add(label4);
            groupBox6.Controls.Add(label6);
            groupBox6.Controls.Add(label11);
            groupBox6.Controls.Add(label12);
            groupBox6.Controls.Add(isrr);
            groupBox6.Controls.Add(label19);
            groupBox6.Controls.Add(ivar);
            groupBox6.Controls.Add(label39);
            groupBox6.Controls.Add(menuStrip2);
            groupBox6.Controls.Add(liva);
            groupBox6.Controls.Add(label38);
            groupBox6.Controls.Add(nopartida);
            groupBox6.Controls.Add(label25);
            groupBox6.Controls.Add(gtot);
            groupBox6.Controls.Add(descuento);
            groupBox6.Controls.Add(parcial);
            groupBox6.Controls.Add(gridpedido);
            groupBox6.Controls.Add(qid);
            groupBox6.Controls.Add(textBox12);
            groupBox6.Controls.Add(diasentrega);
            groupBox6.Controls.Add(textBox14);
            groupBox6.Controls.Add(montocred);
            groupBox6.Controls.Add(diascred);
            groupBox6.Controls.Add(textBox13);
            groupBox6.Location = new Point(6, 248);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(1169, 210);
            groupBox6.TabIndex = 68;
            groupBox6.TabStop = false;
            groupBox6.Text = "Partidas de la Orden";
            // 
            // lfechaentrega
            // 
            lfechaentrega.AutoSize = true;
            lfechaentrega.Location = new Point(24, 185);
            lfechaentrega.Margin = new Padding(2, 0, 2, 0);
            lfechaentrega.Name = "lfechaentrega";
            lfechaentrega.Size = new Size(16, 13);
            lfechaentrega.TabIndex = 184;
            lfechaentrega.Text = "---";
            lfechaentrega.Visible = false;
            // 
            // label4
            // 
            label4.BackColor = Color.DodgerBlue;
            label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.ForeColor = SystemColors.Window;
            label4.Location = new Point(208, 173);
            label4.Name = "label4";
            label4.Size = new Size(101, 18);
            label4.TabIndex = 183;
            label4.Text = "Parcial";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            label6.BackColor = Color.DodgerBlue;
            label6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.ForeColor = SystemColors.Window;
            label6.Location = new Point(315, 173);
            label6.Name = "label6";
            label6.Size = new Size(101, 18);
            label6.TabIndex = 182;
            label6.Text = "Descuento";
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            label11.BackColor = Color.DodgerBlue;
            label11.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.ForeColor = SystemColors.Window;
            label11.Location = new Point(436, 173);
            label11.Name = "label11";
            label11.Size = new Size(101, 18);
            label11.TabIndex = 181;
            label11.Text = "IVA";
            label11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            label12.BackColor = Color.DodgerBlue;
            label12.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label12.ForeColor = SystemColors.Window;
            label12.Location = new Point(755, 175);
            label12.Name = "label12";
            label12.Size = new Size(101, 18);
            label12.TabIndex = 180;
            label12.Text = "TOTAL";
            label12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // isrr
            // 
            isrr.AutoSize = true;
            isrr.Location = new Point(686, 193);
            isrr.Name = "isrr";
            isrr.Size = new Size(13, 13);
            isrr.TabIndex = 179;
            isrr.Text = "0";
            // 
            // label19
            // 
            label19.Anchor = AnchorStyles.Top;
            label19.AutoSize = true;
            label19.BackColor = Color.Red;
            label19.ForeColor = Color.White;
            label19.Location = new Point(258, 17);
            label19.Name = "label19";
            label19.Size = new Size(306, 13);
            label19.TabIndex = 107;
            label19.Text = "El Descuento B es Numerico todos los demas son porcentuales";
            label19.Visible = false;
            // 
            // ivar
            // 
            ivar.AutoSize = true;
            ivar.Location = new Point(587, 193);
            ivar.Name = "ivar";
            ivar.Size = new Size(13, 13);
            ivar.TabIndex = 178;
            ivar.Text = "0";
            // 
            // label39
            // 
            label39.BackColor = Color.DodgerBlue;
            label39.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label39.ForeColor = SystemColors.Window;
            label39.Location = new Point(648, 175);
            label39.Name = "label39";
            label39.Size = new Size(101, 18);
            label39.TabIndex = 177;
            label39.Text = "ISR Retenido";
            label39.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // menuStrip2
            // 
            menuStrip2.ImageScalingSize = new Size(20, 20);
            menuStrip2.Items.AddRange(new ToolStripItem[] {
            toolStripMenuItem1,
            toolStripMenuItem2,
            nvoRenglonToolStripMenuItem});
            menuStrip2.Location = new Point(3, 16);
            menuStrip2.Name = "menuStrip2";
            menuStrip2.Size = new Size(1163, 28);
            menuStrip2.TabIndex = 106;
            menuStrip2.Text = "menuStrip2";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Image = Properties.Resources.save;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(81, 24);
            toolStripMenuItem1.Text = "Agregar";
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Image = Properties.Resources.CONSUL1;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(71, 24);
            toolStripMenuItem2.Text = "Borrar";
            toolStripMenuItem2.Click += toolStripMenuItem2_Click;
            // 
            // nvoRenglonToolStripMenuItem
            // 
            nvoRenglonToolStripMenuItem.Name = "nvoRenglonToolStripMenuItem";
            nvoRenglonToolStripMenuItem.Size = new Size(88, 24);
            nvoRenglonToolStripMenuItem.Text = "Nvo Renglon";
            nvoRenglonToolStripMenuItem.Click += nvoRenglonToolStripMenuItem_Click;
            // 
            // liva
            // 
            liva.Enabled = false;
            liva.Location = new Point(461, 190);
            liva.Name = "liva";
            liva.Size = new Size(68, 20);
            liva.TabIndex = 91;
            liva.Text = "0";
            // 
            // label38
            // 
            label38.BackColor = Color.DodgerBlue;
            label38.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label38.ForeColor = SystemColors.Window;
            label38.Location = new Point(543, 175);
            label38.Name = "label38";
            label38.Size = new Size(95, 18);
            label38.TabIndex = 176;
            label38.Text = "IVA Retenido";
            label38.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nopartida
            // 
            nopartida.AutoSize = true;
            nopartida.Location = new Point(22, 83);
            nopartida.Name = "nopartida";
            nopartida.Size = new Size(13, 13);
            nopartida.TabIndex = 90;
            nopartida.Text = "0";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(7, 67);
            label25.Name = "label25";
            label25.Size = new Size(60, 13);
            label25.TabIndex = 89;
            label25.Text = "No. Partida";
            // 
            // gtot
            // 
            gtot.AutoSize = true;
            gtot.Location = new Point(793, 193);
            gtot.Name = "gtot";
            gtot.Size = new Size(13, 13);
            gtot.TabIndex = 73;
            gtot.Text = "0";
            // 
            // descuento
            // 
            descuento.Location = new Point(318, 190);
            descuento.Name = "descuento";
            descuento.Size = new Size(100, 20);
            descuento.TabIndex = 70;
            descuento.Text = "0";
            // 
            // parcial
            // 
            parcial.AutoSize = true;
            parcial.Location = new Point(258, 194);
            parcial.Name = "parcial";
            parcial.Size = new Size(13, 13);
            parcial.TabIndex = 43;
            parcial.Text = "0";
            // 
            // gridpedido
            // 
            gridpedido.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridpedido.Columns.AddRange(new DataGridViewColumn[] {
            Column3});
            gridpedido.Location = new Point(93, 45);
            gridpedido.Name = "gridpedido";
            gridpedido.Size = new Size(1054, 127);
            gridpedido.TabIndex = 0;
            gridpedido.CellClick += gridpedido_CellClick;
            gridpedido.CellLeave += gridpedido_CellLeave;
            // 
            // Column3
            // 
            Column3.HeaderText = "Selecciona";
            Column3.Image = Properties.Resources.accept;
            Column3.Name = "Column3";
            // 
            // qid
            // 
            qid.AutoSize = true;
            qid.Location = new Point(959, 185);
            qid.Name = "qid";
            qid.Size = new Size(35, 13);
            qid.TabIndex = 107;
            qid.Text = "label8";
            qid.Visible = false;
            // 
            // textBox12
            // 
            textBox12.BackColor = SystemColors.HotTrack;
            textBox12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox12.ForeColor = SystemColors.Info;
            textBox12.Location = new Point(657, 0);
            textBox12.Name = "textBox12";
            textBox12.ReadOnly = true;
            textBox12.Size = new Size(87, 20);
            textBox12.TabIndex = 116;
            textBox12.Text = "Dias Credito";
            textBox12.TextAlign = HorizontalAlignment.Center;
            textBox12.Visible = false;
            // 
            // diasentrega
            // 
            diasentrega.Location = new Point(940, 20);
            diasentrega.Name = "diasentrega";
            diasentrega.Size = new Size(110, 20);
            diasentrega.TabIndex = 121;
            diasentrega.Text = "1";
            diasentrega.Visible = false;
            // 
            // textBox14
            // 
            textBox14.BackColor = SystemColors.HotTrack;
            textBox14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox14.ForeColor = SystemColors.Info;
            textBox14.Location = new Point(940, 0);
            textBox14.Name = "textBox14";
            textBox14.ReadOnly = true;
            textBox14.Size = new Size(110, 20);
            textBox14.TabIndex = 120;
            textBox14.Text = "Dias p/Entrega";
            textBox14.TextAlign = HorizontalAlignment.Center;
            textBox14.Visible = false;
            // 
            // montocred
            // 
            montocred.Location = new Point(754, 20);
            montocred.Name = "montocred";
            montocred.Size = new Size(87, 20);
            montocred.TabIndex = 119;
            montocred.Text = "1";
            montocred.Visible = false;
            montocred.Leave += montocred_Leave;
            // 
            // diascred
            // 
            diascred.Location = new Point(658, 20);
            diascred.Name = "diascred";
            diascred.Size = new Size(82, 20);
            diascred.TabIndex = 118;
            diascred.Text = "1";
            diascred.Visible = false;
            diascred.Leave += diascred_Leave;
            // 
            // textBox13
            // 
            textBox13.BackColor = SystemColors.HotTrack;
            textBox13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox13.ForeColor = SystemColors.Info;
            textBox13.Location = new Point(754, 0);
            textBox13.Name = "textBox13";
            textBox13.ReadOnly = true;
            textBox13.Size = new Size(87, 20);
            textBox13.TabIndex = 117;
            textBox13.Text = "Monto Credito";
            textBox13.TextAlign = HorizontalAlignment.Center;
            textBox13.Visible = false;
            // 
            // modo
            // 
            modo.AutoSize = true;
            modo.ForeColor = Color.Red;
            modo.Location = new Point(1143, 32);
            modo.Name = "modo";
            modo.Size = new Size(34, 13);
            modo.TabIndex = 31;
            modo.Text = "Modo";
            // 
            // cliente
            // 
            cliente.AutoSize = true;
            cliente.Location = new Point(607, 14);
            cliente.Name = "cliente";
            cliente.Size = new Size(39, 13);
            cliente.TabIndex = 61;
            cliente.Text = "Cliente";
            cliente.Visible = false;
            // 
            // nocliente
            // 
            nocliente.BackColor = SystemColors.MenuHighlight;
            nocliente.ForeColor = SystemColors.ButtonHighlight;
            nocliente.Location = new Point(477, 33);
            nocliente.Name = "nocliente";
            nocliente.Size = new Size(104, 19);
            nocliente.TabIndex = 60;
            nocliente.Text = "0";
            // 
            // unidad
            // 
            unidad.AutoSize = true;
            unidad.Location = new Point(929, 32);
            unidad.Name = "unidad";
            unidad.Size = new Size(41, 13);
            unidad.TabIndex = 57;
            unidad.Text = "Unidad";
            // 
            // groupBox5
            // 
            groupBox5.BackColor = Color.Gray;
            groupBox5.Controls.Add(label48);
            groupBox5.Controls.Add(groupBox8);
            groupBox5.Controls.Add(label45);
            groupBox5.Controls.Add(label2);
            groupBox5.Controls.Add(textBox6);
            groupBox5.Controls.Add(gridproveedores);
            groupBox5.Controls.Add(menuStrip4);
            groupBox5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox5.Location = new Point(42, 24);
            groupBox5.Margin = new Padding(2);
            groupBox5.Name = "groupBox5";
            groupBox5.Padding = new Padding(2);
            groupBox5.Size = new Size(1197, 45);
            groupBox5.TabIndex = 183;
            groupBox5.TabStop = false;
            groupBox5.Text = "Busqueda de Proveedores";
            // 
            // label48
            // 
            label48.BackColor = Color.SeaGreen;
            label48.BorderStyle = BorderStyle.Fixed3D;
            label48.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label48.ForeColor = SystemColors.Window;
            label48.Location = new Point(20, 572);
            label48.Name = "label48";
            label48.Size = new Size(704, 21);
            label48.TabIndex = 298;
            label48.Text = "Tipo B=Autorizada, A=Ya en Almacen P=Pendiente";
            label48.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox8
            // 
            groupBox8.BackColor = Color.SteelBlue;
            groupBox8.Controls.Add(button10);
            groupBox8.Controls.Add(pedidobusca);
            groupBox8.Controls.Add(label49);
            groupBox8.Controls.Add(chkalma);
            groupBox8.Controls.Add(chkall);
            groupBox8.Controls.Add(button9);
            groupBox8.Controls.Add(chkpend);
            groupBox8.Controls.Add(chkauto);
            groupBox8.Controls.Add(datefin);
            groupBox8.Controls.Add(dateini);
            groupBox8.Controls.Add(label47);
            groupBox8.Controls.Add(label46);
            groupBox8.Location = new Point(27, 46);
            groupBox8.Margin = new Padding(2);
            groupBox8.Name = "groupBox8";
            groupBox8.Padding = new Padding(2);
            groupBox8.Size = new Size(875, 98);
            groupBox8.TabIndex = 297;
            groupBox8.TabStop = false;
            groupBox8.Text = "Busqueda por Fecha todas las ordenes sin importar proveedor";
            // 
            // button10
            // 
            button10.Image = Properties.Resources.CONSUL1;
            button10.ImageAlign = ContentAlignment.TopCenter;
            button10.Location = new Point(700, 15);
            button10.Margin = new Padding(2);
            button10.Name = "button10";
            button10.Size = new Size(80, 62);
            button10.TabIndex = 213;
            button10.Text = "Buscar Pedido";
            button10.TextAlign = ContentAlignment.BottomCenter;
            button10.UseVisualStyleBackColor = true;
            button10.Click += button10_Click;
            // 
            // pedidobusca
            // 
            pedidobusca.Location = new Point(592, 38);
            pedidobusca.Margin = new Padding(2);
            pedidobusca.Name = "pedidobusca";
            pedidobusca.Size = new Size(94, 23);
            pedidobusca.TabIndex = 212;
            // 
            // label49
            // 
            label49.BackColor = SystemColors.HotTrack;
            label49.BorderStyle = BorderStyle.Fixed3D;
            label49.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label49.ForeColor = SystemColors.Window;
            label49.Location = new Point(592, 15);
            label49.Name = "label49";
            label49.Size = new Size(93, 21);
            label49.TabIndex = 211;
            label49.Text = "No. Pedido";
            label49.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chkalma
            // 
            chkalma.AutoSize = true;
            chkalma.Location = new Point(335, 19);
            chkalma.Margin = new Padding(2);
            chkalma.Name = "chkalma";
            chkalma.Size = new Size(102, 21);
            chkalma.TabIndex = 210;
            chkalma.Text = "En Almacen";
            chkalma.UseVisualStyleBackColor = true;
            chkalma.Click += chkalma_Click;
            // 
            // chkall
            // 
            chkall.AutoSize = true;
            chkall.Location = new Point(223, 67);
            chkall.Margin = new Padding(2);
            chkall.Name = "chkall";
            chkall.Size = new Size(257, 21);
            chkall.TabIndex = 209;
            chkall.Text = "Pendientes y Autorizadas y Almacen";
            chkall.UseVisualStyleBackColor = true;
            chkall.Click += chkall_Click;
            // 
            // button9
            // 
            button9.Image = Properties.Resources.CONSUL1;
            button9.ImageAlign = ContentAlignment.TopCenter;
            button9.Location = new Point(493, 18);
            button9.Margin = new Padding(2);
            button9.Name = "button9";
            button9.Size = new Size(74, 62);
            button9.TabIndex = 208;
            button9.Text = "Buscar";
            button9.TextAlign = ContentAlignment.BottomCenter;
            button9.UseVisualStyleBackColor = true;
            button9.Click += button9_Click;
            // 
            // chkpend
            // 
            chkpend.AutoSize = true;
            chkpend.Location = new Point(223, 43);
            chkpend.Margin = new Padding(2);
            chkpend.Name = "chkpend";
            chkpend.Size = new Size(98, 21);
            chkpend.TabIndex = 207;
            chkpend.Text = "Pendientes";
            chkpend.UseVisualStyleBackColor = true;
            chkpend.Click += chkpend_Click;
            // 
            // chkauto
            // 
            chkauto.AutoSize = true;
            chkauto.Location = new Point(223, 19);
            chkauto.Margin = new Padding(2);
            chkauto.Name = "chkauto";
            chkauto.Size = new Size(102, 21);
            chkauto.TabIndex = 206;
            chkauto.Text = "Autorizadas";
            chkauto.UseVisualStyleBackColor = true;
            chkauto.Click += chkauto_Click;
            // 
            // datefin
            // 
            datefin.Format = DateTimePickerFormat.Short;
            datefin.Location = new Point(114, 39);
            datefin.Margin = new Padding(2);
            datefin.Name = "datefin";
            datefin.Size = new Size(94, 23);
            datefin.TabIndex = 205;
            // 
            // dateini
            // 
            dateini.Format = DateTimePickerFormat.Short;
            dateini.Location = new Point(5, 39);
            dateini.Margin = new Padding(2);
            dateini.Name = "dateini";
            dateini.Size = new Size(94, 23);
            dateini.TabIndex = 204;
            // 
            // label47
            // 
            label47.BackColor = SystemColors.HotTrack;
            label47.BorderStyle = BorderStyle.Fixed3D;
            label47.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label47.ForeColor = SystemColors.Window;
            label47.Location = new Point(114, 15);
            label47.Name = "label47";
            label47.Size = new Size(93, 21);
            label47.TabIndex = 203;
            label47.Text = "Fecha Final";
            label47.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            label46.BackColor = SystemColors.HotTrack;
            label46.BorderStyle = BorderStyle.Fixed3D;
            label46.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label46.ForeColor = SystemColors.Window;
            label46.Location = new Point(5, 15);
            label46.Name = "label46";
            label46.Size = new Size(93, 21);
            label46.TabIndex = 202;
            label46.Text = "Fecha Inicial";
            label46.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            label45.BackColor = SystemColors.HotTrack;
            label45.BorderStyle = BorderStyle.Fixed3D;
            label45.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label45.ForeColor = SystemColors.Window;
            label45.Location = new Point(21, 160);
            label45.Name = "label45";
            label45.Size = new Size(231, 21);
            label45.TabIndex = 294;
            label45.Text = "BUSQUEDA POR NOMBRE";
            label45.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(791, 53);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(0, 17);
            label2.TabIndex = 187;
            // 
            // textBox6
            // 
            textBox6.BackColor = SystemColors.HotTrack;
            textBox6.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox6.ForeColor = SystemColors.Info;
            textBox6.Location = new Point(254, 160);
            textBox6.Name = "textBox6";
            textBox6.ReadOnly = true;
            textBox6.Size = new Size(703, 24);
            textBox6.TabIndex = 186;
            textBox6.Text = "Proveedor";
            textBox6.TextAlign = HorizontalAlignment.Center;
            textBox6.KeyPress += textBox6_KeyPress;
            // 
            // gridproveedores
            // 
            gridproveedores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridproveedores.Columns.AddRange(new DataGridViewColumn[] {
            Seleccion});
            gridproveedores.Location = new Point(20, 195);
            gridproveedores.Margin = new Padding(2);
            gridproveedores.Name = "gridproveedores";
            gridproveedores.RowTemplate.Height = 24;
            gridproveedores.Size = new Size(1012, 351);
            gridproveedores.TabIndex = 0;
            gridproveedores.CellClick += gridproveedores_CellClick;
            // 
            // Seleccion
            // 
            Seleccion.HeaderText = "Seleccion";
            Seleccion.Image = Properties.Resources.accept;
            Seleccion.Name = "Seleccion";
            // 
            // menuStrip4
            // 
            menuStrip4.ImageScalingSize = new Size(20, 20);
            menuStrip4.Items.AddRange(new ToolStripItem[] {
            salirToolStripMenuItem1,
            pendientesToolStripMenuItem2,
            autorizadasToolStripMenuItem2,
            oCConEntradaAlmacenToolStripMenuItem,
            porFechaToolStripMenuItem});
            menuStrip4.Location = new Point(2, 18);
            menuStrip4.Name = "menuStrip4";
            menuStrip4.Padding = new Padding(4, 2, 0, 2);
            menuStrip4.Size = new Size(1193, 24);
            menuStrip4.TabIndex = 296;
            menuStrip4.Text = "menuStrip4";
            // 
            // salirToolStripMenuItem1
            // 
            salirToolStripMenuItem1.Name = "salirToolStripMenuItem1";
            salirToolStripMenuItem1.Size = new Size(41, 20);
            salirToolStripMenuItem1.Text = "Salir";
            salirToolStripMenuItem1.Click += salirToolStripMenuItem1_Click;
            // 
            // pendientesToolStripMenuItem2
            // 
            pendientesToolStripMenuItem2.Name = "pendientesToolStripMenuItem2";
            pendientesToolStripMenuItem2.Size = new Size(142, 20);
            pendientesToolStripMenuItem2.Text = "Pendientes x proveedor";
            pendientesToolStripMenuItem2.Click += pendientesToolStripMenuItem2_Click;
            // 
            // autorizadasToolStripMenuItem2
            // 
            autorizadasToolStripMenuItem2.Name = "autorizadasToolStripMenuItem2";
            autorizadasToolStripMenuItem2.Size = new Size(146, 20);
            autorizadasToolStripMenuItem2.Text = "Autorizadas x Proveedor";
            autorizadasToolStripMenuItem2.Click += autorizadasToolStripMenuItem2_Click;
            // 
            // oCConEntradaAlmacenToolStripMenuItem
            // 
            oCConEntradaAlmacenToolStripMenuItem.Name = "oCConEntradaAlmacenToolStripMenuItem";
            oCConEntradaAlmacenToolStripMenuItem.Size = new Size(150, 20);
            oCConEntradaAlmacenToolStripMenuItem.Text = "OC con entrada almacen";
            oCConEntradaAlmacenToolStripMenuItem.Click += oCConEntradaAlmacenToolStripMenuItem_Click;
            // 
            // porFechaToolStripMenuItem
            // 
            porFechaToolStripMenuItem.Name = "porFechaToolStripMenuItem";
            porFechaToolStripMenuItem.Size = new Size(146, 20);
            porFechaToolStripMenuItem.Text = "Por fecha todas ordenes";
            porFechaToolStripMenuItem.Click += porFechaToolStripMenuItem_Click;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.HeaderText = "Selecciona";
            dataGridViewImageColumn1.Image = Properties.Resources.accept;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Width = 80;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewImageColumn2.HeaderText = "Selecciona";
            dataGridViewImageColumn2.Image = Properties.Resources.accept;
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // metodoprecio
            // 
            metodoprecio.AutoSize = true;
            metodoprecio.Location = new Point(668, 24);
            metodoprecio.Name = "metodoprecio";
            metodoprecio.Size = new Size(41, 13);
            metodoprecio.TabIndex = 38;
            metodoprecio.Text = "label36";
            // 
            // groupBox9
            // 
            groupBox9.BackColor = SystemColors.InactiveCaption;
            groupBox9.Controls.Add(button13);
            groupBox9.Controls.Add(label55);
            groupBox9.Controls.Add(gridpedi);
            groupBox9.Controls.Add(button12);
            groupBox9.Controls.Add(nopedi);
            groupBox9.Controls.Add(label54);
            groupBox9.Controls.Add(lshipment);
            groupBox9.Controls.Add(label51);
            groupBox9.Controls.Add(label53);
            groupBox9.Controls.Add(button11);
            groupBox9.Controls.Add(label52);
            groupBox9.Controls.Add(gridos);
            groupBox9.Location = new Point(281, 24);
            groupBox9.Margin = new Padding(2);
            groupBox9.Name = "groupBox9";
            groupBox9.Padding = new Padding(2);
            groupBox9.Size = new Size(930, 63);
            groupBox9.TabIndex = 185;
            groupBox9.TabStop = false;
            groupBox9.Text = "Selecciona la OS para esta Compra, para que una os este aqui es que ya fue autorizada por el responsable del area";
            // 
            // button13
            // 
            button13.Image = Properties.Resources.BAJA;
            button13.ImageAlign = ContentAlignment.TopCenter;
            button13.Location = new Point(204, 360);
            button13.Margin = new Padding(2);
            button13.Name = "button13";
            button13.Size = new Size(70, 59);
            button13.TabIndex = 317;
            button13.Text = "Borrar Pedimientos";
            button13.TextAlign = ContentAlignment.BottomCenter;
            button13.UseVisualStyleBackColor = true;
            button13.Click += button13_Click;
            // 
            // label55
            // 
            label55.BackColor = Color.RoyalBlue;
            label55.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label55.ForeColor = SystemColors.Window;
            label55.Location = new Point(344, 304);
            label55.Name = "label55";
            label55.Size = new Size(175, 18);
            label55.TabIndex = 316;
            label55.Text = "Pedimientos";
            label55.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gridpedi
            // 
            gridpedi.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridpedi.Location = new Point(282, 324);
            gridpedi.Margin = new Padding(2);
            gridpedi.Name = "gridpedi";
            gridpedi.RowTemplate.Height = 24;
            gridpedi.Size = new Size(298, 122);
            gridpedi.TabIndex = 315;
            // 
            // button12
            // 
            button12.Image = Properties.Resources._new;
            button12.ImageAlign = ContentAlignment.TopCenter;
            button12.Location = new Point(204, 275);
            button12.Margin = new Padding(2);
            button12.Name = "button12";
            button12.Size = new Size(56, 52);
            button12.TabIndex = 314;
            button12.Text = "Adicionar";
            button12.TextAlign = ContentAlignment.BottomCenter;
            button12.UseVisualStyleBackColor = true;
            button12.Click += button12_Click;
            // 
            // nopedi
            // 
            nopedi.BackColor = Color.FromArgb(0, 192, 0);
            nopedi.Location = new Point(10, 309);
            nopedi.Margin = new Padding(2);
            nopedi.Name = "nopedi";
            nopedi.Size = new Size(175, 20);
            nopedi.TabIndex = 313;
            // 
            // label54
            // 
            label54.BackColor = Color.RoyalBlue;
            label54.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label54.ForeColor = SystemColors.Window;
            label54.Location = new Point(10, 288);
            label54.Name = "label54";
            label54.Size = new Size(175, 18);
            label54.TabIndex = 147;
            label54.Text = "No. Pedimiento";
            label54.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lshipment
            // 
            lshipment.BackColor = Color.RoyalBlue;
            lshipment.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lshipment.ForeColor = SystemColors.Window;
            lshipment.Location = new Point(194, 244);
            lshipment.Name = "lshipment";
            lshipment.Size = new Size(175, 18);
            lshipment.TabIndex = 146;
            lshipment.Text = "0";
            lshipment.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label51
            // 
            label51.BackColor = Color.RoyalBlue;
            label51.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label51.ForeColor = SystemColors.Window;
            label51.Location = new Point(10, 245);
            label51.Name = "label51";
            label51.Size = new Size(175, 18);
            label51.TabIndex = 145;
            label51.Text = "0";
            label51.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label53
            // 
            label53.BackColor = Color.RoyalBlue;
            label53.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label53.ForeColor = SystemColors.Window;
            label53.Location = new Point(194, 217);
            label53.Name = "label53";
            label53.Size = new Size(175, 18);
            label53.TabIndex = 144;
            label53.Text = "Shipment";
            label53.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button11
            // 
            button11.Image = Properties.Resources.modifica;
            button11.ImageAlign = ContentAlignment.TopCenter;
            button11.Location = new Point(386, 216);
            button11.Margin = new Padding(2);
            button11.Name = "button11";
            button11.Size = new Size(56, 60);
            button11.TabIndex = 143;
            button11.Text = "Aceptar";
            button11.TextAlign = ContentAlignment.BottomCenter;
            button11.UseVisualStyleBackColor = true;
            button11.Click += button11_Click;
            // 
            // label52
            // 
            label52.BackColor = Color.RoyalBlue;
            label52.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label52.ForeColor = SystemColors.Window;
            label52.Location = new Point(10, 217);
            label52.Name = "label52";
            label52.Size = new Size(175, 18);
            label52.TabIndex = 142;
            label52.Text = "OS Seleccionado";
            label52.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gridos
            // 
            gridos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridos.Columns.AddRange(new DataGridViewColumn[] {
            Select});
            gridos.Location = new Point(12, 20);
            gridos.Margin = new Padding(2);
            gridos.Name = "gridos";
            gridos.RowTemplate.Height = 24;
            gridos.Size = new Size(902, 195);
            gridos.TabIndex = 0;
            gridos.CellClick += gridos_CellClick;
            // 
            // Select
            // 
            Select.HeaderText = "Selecciona";
            Select.Image = Properties.Resources.accept;
            Select.Name = "Select";
            // 
            // ordencompra
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1083, 681);
            Controls.Add(groupBox9);
            Controls.Add(groupBox5);
            Controls.Add(metodoprecio);
            Controls.Add(GroupBox2);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip4;
            Name = "ordencompra";
            Text = "Orden Compra";
            WindowState = FormWindowState.Maximized;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            panelAlta.ResumeLayout(false);
            panelAlta.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Gridoc).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid_facturas).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            menuStrip3.ResumeLayout(false);
            menuStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ocupado).EndInit();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            menuStrip2.ResumeLayout(false);
            menuStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridpedido).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridproveedores).EndInit();
            menuStrip4.ResumeLayout(false);
            menuStrip4.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridpedi).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridos).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
