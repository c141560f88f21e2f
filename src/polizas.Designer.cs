// polizas: InitializeComponent (el primer commit declara los controles en polizas.cs pero no trae el diseñador).
// Cada manejador va al control que su nombre dice; los textos siguen los nombres.
// Los campos sin manejador que ningun codigo usa (Numero Poliza, Factura, Cambio Cuenta, Ajustar Fecha, Backup, Restore, Transfer,
// toolStripMenuItem7, Cerrar Pantalla, button2, button4) no se crean: no hacen nada. Los manejadores vacios sin control declarado
// (actualizar..., aperturaAnualToolStripMenuItem, button7, button8, cambioNoFactura...) y los reemplazados por su _1 quedan sueltos.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public partial class polizas
    {
        private static T Pon<T>(Control padre, T c, string nombre, int x, int y, int w, int h, string texto) where T : Control
        {
            c.Name = nombre;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            if (texto != null) c.Text = texto;
            padre.Controls.Add(c);
            return c;
        }

        private static ToolStripMenuItem Item(ToolStripMenuItem item, string nombre, string texto, EventHandler clic)
        {
            item.Name = nombre;
            item.Text = texto;
            if (clic != null) item.Click += clic;
            return item;
        }

        private static DataGridView Rejilla(DataGridView g)
        {
            g.AllowUserToDeleteRows = false;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            g.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            return g;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip(); menuStrip2 = new MenuStrip(); menuStrip3 = new MenuStrip(); menuStrip4 = new MenuStrip(); menuStrip5 = new MenuStrip();
            salirToolStripMenuItem = new ToolStripMenuItem(); crearXMLToolStripMenuItem = new ToolStripMenuItem(); altaToolStripMenuItem = new ToolStripMenuItem();
            consultaToolStripMenuItem = new ToolStripMenuItem(); masRenglonesToolStripMenuItem = new ToolStripMenuItem(); grabaToolStripMenuItem = new ToolStripMenuItem();
            buscarPolizaToolStripMenuItem = new ToolStripMenuItem(); toolStripMenuItem1 = new ToolStripMenuItem(); toolStripMenuItem5 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem(); irCatalogoCuentasToolStripMenuItem = new ToolStripMenuItem(); buscarNumPolizaToolStripMenuItem = new ToolStripMenuItem();
            cierreAnualToolStripMenuItem = new ToolStripMenuItem(); importarToolStripMenuItem = new ToolStripMenuItem(); excelToolStripMenuItem = new ToolStripMenuItem();
            newVerToolStripMenuItem = new ToolStripMenuItem(); toolStripMenuItem6 = new ToolStripMenuItem();
            aperturaAnualToolStripMenuItem1 = new ToolStripMenuItem(); newVerToolStripMenuItem1 = new ToolStripMenuItem(); importFromOtherDatabaseToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem(); toolStripMenuItem4 = new ToolStripMenuItem(); toolStripMenuItem8 = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripMenuItem(); toolStripMenuItem10 = new ToolStripMenuItem(); uUIDToolStripMenuItem = new ToolStripMenuItem();
            copiarRenglonPolizaToolStripMenuItem = new ToolStripMenuItem(); individualToolStripMenuItem = new ToolStripMenuItem(); porPeriodoToolStripMenuItem = new ToolStripMenuItem();
            camboNoFacturaToolStripMenuItem = new ToolStripMenuItem(); newToolStripMenuItem = new ToolStripMenuItem(); transferirToolStripMenuItem = new ToolStripMenuItem();
            ver5ToVer4ToolStripMenuItem = new ToolStripMenuItem(); utileriaToolStripMenuItem = new ToolStripMenuItem(); recorrerPolizasToolStripMenuItem = new ToolStripMenuItem();
            porOSToolStripMenuItem = new ToolStripMenuItem();
            tabControl1 = new TabControl(); tabPage1 = new TabPage(); tabPage2 = new TabPage(); tabPage3 = new TabPage();
            groupBox1 = new GroupBox(); groupBox2 = new GroupBox(); groupBox3 = new GroupBox(); groupBox4 = new GroupBox(); groupBox5 = new GroupBox(); groupBox6 = new GroupBox();
            gridpoliza = new DataGridView(); gridbody = new DataGridViewCaptura(); dataGridView1 = new DataGridViewCaptura(); gridpol = new DataGridView();
            Borrar = new DataGridViewImageColumn(); Cuenta = new DataGridViewComboBoxColumn(); DescCuenta = new DataGridViewComboBoxColumn();
            CuentaS = new DataGridViewTextBoxColumn(); Descripcion = new DataGridViewTextBoxColumn(); Debe = new DataGridViewTextBoxColumn();
            Haber = new DataGridViewTextBoxColumn(); Comentario = new DataGridViewTextBoxColumn(); Grupo = new DataGridViewImageColumn(); dataGridViewImageColumn1 = new DataGridViewImageColumn();
            ocupado = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)gridpoliza).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridbody).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridpol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ocupado).BeginInit();
            SuspendLayout();

            // menu principal
            Item(salirToolStripMenuItem, "salirToolStripMenuItem", "Salir", salirToolStripMenuItem_Click);
            Item(crearXMLToolStripMenuItem, "crearXMLToolStripMenuItem", "Crear XML", crearXMLToolStripMenuItem_Click);
            Item(excelToolStripMenuItem, "excelToolStripMenuItem", "Excel", null);
            excelToolStripMenuItem.DropDownItems.Add(Item(porPeriodoToolStripMenuItem, "porPeriodoToolStripMenuItem", "Por Periodo", porPeriodoToolStripMenuItem_Click));
            Item(buscarNumPolizaToolStripMenuItem, "buscarNumPolizaToolStripMenuItem", "Buscar Num Poliza", buscarNumPolizaToolStripMenuItem_Click);
            buscarNumPolizaToolStripMenuItem.DropDownItems.Add(Item(uUIDToolStripMenuItem, "uUIDToolStripMenuItem", "UUID", uUIDToolStripMenuItem_Click));
            Item(cierreAnualToolStripMenuItem, "cierreAnualToolStripMenuItem", "Cierre Anual", cierreAnualToolStripMenuItem_Click);
            Item(aperturaAnualToolStripMenuItem1, "aperturaAnualToolStripMenuItem1", "Apertura Anual", aperturaAnualToolStripMenuItem1_Click);
            Item(utileriaToolStripMenuItem, "utileriaToolStripMenuItem", "Utileria", null);
            Item(importarToolStripMenuItem, "importarToolStripMenuItem", "Importar", null);
            importarToolStripMenuItem.DropDownItems.Add(Item(importFromOtherDatabaseToolStripMenuItem, "importFromOtherDatabaseToolStripMenuItem", "Import From Other Database", importFromOtherDatabaseToolStripMenuItem_Click));
            Item(newVerToolStripMenuItem, "newVerToolStripMenuItem", "New Ver", null);
            newVerToolStripMenuItem.DropDownItems.Add(Item(newVerToolStripMenuItem1, "newVerToolStripMenuItem1", "New Ver", newVerToolStripMenuItem1_Click));
            utileriaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                importarToolStripMenuItem, newVerToolStripMenuItem,
                Item(transferirToolStripMenuItem, "transferirToolStripMenuItem", "Transferir", transferirToolStripMenuItem_Click),
                Item(ver5ToVer4ToolStripMenuItem, "ver5ToVer4ToolStripMenuItem", "Ver5 To Ver4", ver5ToVer4ToolStripMenuItem_Click),
                Item(recorrerPolizasToolStripMenuItem, "recorrerPolizasToolStripMenuItem", "Recorrer Polizas", recorrerPolizasToolStripMenuItem_Click),
                Item(newToolStripMenuItem, "newToolStripMenuItem", "New", newToolStripMenuItem_Click),
                Item(porOSToolStripMenuItem, "porOSToolStripMenuItem", "Por OS", porOSToolStripMenuItem_Click) });
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Items.AddRange(new ToolStripItem[] { salirToolStripMenuItem, crearXMLToolStripMenuItem, excelToolStripMenuItem, buscarNumPolizaToolStripMenuItem,
                cierreAnualToolStripMenuItem, aperturaAnualToolStripMenuItem1, utileriaToolStripMenuItem });

            // captura de poliza nueva
            menuStrip3.Name = "menuStrip3";
            menuStrip3.Items.AddRange(new ToolStripItem[] {
                Item(toolStripMenuItem1, "toolStripMenuItem1", "Nueva Poliza", toolStripMenuItem1_Click),
                Item(toolStripMenuItem5, "toolStripMenuItem5", "Grabar Poliza", toolStripMenuItem5_Click),
                Item(toolStripMenuItem2, "toolStripMenuItem2", "Imprimir Poliza", toolStripMenuItem2_Click),
                Item(irCatalogoCuentasToolStripMenuItem, "irCatalogoCuentasToolStripMenuItem", "Ir Catalogo Cuentas", irCatalogoCuentasToolStripMenuItem_Click) });
            tabPage1.Name = "tabPage1"; tabPage1.Text = "Captura";
            tabPage1.Controls.Add(menuStrip3);
            label7 = Pon(tabPage1, new Label(), "label7", 10, 35, 75, 20, "No. Poliza");
            textBox1 = Pon(tabPage1, new TextBox(), "textBox1", 90, 32, 80, 20, "");
            label3 = Pon(tabPage1, new Label(), "label3", 180, 35, 45, 20, "Fecha");
            lfecha3 = Pon(tabPage1, new DateTimePickerTexto(), "lfecha3", 228, 32, 115, 20, null);
            lfecha3.Format = DateTimePickerFormat.Short;
            label4 = Pon(tabPage1, new Label(), "label4", 350, 35, 40, 20, "Tipo");
            comboBox1 = Pon(tabPage1, new ComboBox(), "comboBox1", 392, 32, 110, 21, null);
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.AddRange(new object[] { "I ngreso", "E greso", "D iario" });
            label5 = Pon(tabPage1, new Label(), "label5", 10, 62, 75, 20, "Referencia");
            textBox2 = Pon(tabPage1, new TextBox(), "textBox2", 90, 59, 300, 20, "");
            label6 = Pon(tabPage1, new Label(), "label6", 400, 62, 75, 20, "Comentario");
            textBox3 = Pon(tabPage1, new TextBox(), "textBox3", 480, 59, 420, 20, "");
            consectmp = Pon(tabPage1, new Label(), "consectmp", 910, 35, 60, 20, "");
            textBox6 = Pon(tabPage1, new TextBox(), "textBox6", 980, 32, 80, 20, "");
            textBox6.Visible = false;

            groupBox2.Name = "groupBox2"; groupBox2.Text = "Datos Bancarios"; groupBox2.Location = new Point(10, 85); groupBox2.Size = new Size(1060, 80);
            tabPage1.Controls.Add(groupBox2);
            label18 = Pon(groupBox2, new Label(), "label18", 8, 22, 55, 18, "Metodo");
            metodo = Pon(groupBox2, new ComboBox(), "metodo", 65, 19, 130, 21, null);
            metodo.Items.AddRange(new object[] { "Efectivo", "Cheque", "Transferencia" });
            label15 = Pon(groupBox2, new Label(), "label15", 205, 22, 55, 18, "Cheque");
            cheque = Pon(groupBox2, new TextBox(), "cheque", 262, 19, 90, 20, "");
            label16 = Pon(groupBox2, new Label(), "label16", 362, 22, 50, 18, "Banco");
            cbobanco = Pon(groupBox2, new ComboBox(), "cbobanco", 414, 19, 150, 21, null);
            label17 = Pon(groupBox2, new Label(), "label17", 574, 22, 95, 18, "Banco Destino");
            bancosdest = Pon(groupBox2, new ComboBox(), "bancosdest", 672, 19, 140, 21, null);
            label20 = Pon(groupBox2, new Label(), "label20", 822, 22, 80, 18, "Cta Destino");
            ctadestino = Pon(groupBox2, new TextBox(), "ctadestino", 905, 19, 145, 20, "");
            label14 = Pon(groupBox2, new Label(), "label14", 8, 50, 55, 18, "Moneda");
            cbomoneda = Pon(groupBox2, new ComboBox(), "cbomoneda", 65, 47, 130, 21, null);
            moneda = Pon(groupBox2, new ComboBox(), "moneda", 0, 0, 10, 21, null);
            moneda.Visible = false;
            label22 = Pon(groupBox2, new Label(), "label22", 205, 50, 40, 18, "T.C.");
            tc = Pon(groupBox2, new TextBox(), "tc", 262, 47, 90, 20, "1");
            label23 = Pon(groupBox2, new Label(), "label23", 362, 50, 45, 18, "UUID");
            tuuid = Pon(groupBox2, new TextBox(), "tuuid", 414, 47, 300, 20, "");
            label10 = Pon(groupBox2, new Label(), "label10", 722, 50, 50, 18, "label10");
            textBox4 = Pon(groupBox2, new TextBox(), "textBox4", 775, 47, 80, 20, "");
            label11 = Pon(groupBox2, new Label(), "label11", 860, 50, 50, 18, "label11");
            textBox5 = Pon(groupBox2, new TextBox(), "textBox5", 912, 47, 60, 20, "");
            label12 = Pon(groupBox2, new Label(), "label12", 975, 50, 10, 18, "");
            textBox7 = Pon(groupBox2, new TextBox(), "textBox7", 988, 47, 62, 20, "");
            label13 = Pon(groupBox2, new Label(), "label13", 0, 0, 0, 0, "");
            label10.Visible = label11.Visible = label12.Visible = label13.Visible = false;
            textBox4.Visible = textBox5.Visible = textBox7.Visible = false;

            Borrar.Name = "Borrar"; Borrar.HeaderText = "Borrar"; Borrar.Width = 50; Borrar.Image = global::test2.Properties.Resources.HAPPY;
            Borrar.ImageLayout = DataGridViewImageCellLayout.Zoom;
            Cuenta.Name = "Cuenta"; Cuenta.HeaderText = "Cuenta"; Cuenta.Visible = false;
            DescCuenta.Name = "DescCuenta"; DescCuenta.HeaderText = "Desc Cuenta"; DescCuenta.Width = 330;
            CuentaS.Name = "CuentaS"; CuentaS.HeaderText = "Cuenta"; CuentaS.ReadOnly = true; CuentaS.Width = 120;
            Descripcion.Name = "Descripcion"; Descripcion.HeaderText = "Descripcion"; Descripcion.Width = 200;
            Debe.Name = "Debe"; Debe.HeaderText = "Debe"; Debe.Width = 100;
            Haber.Name = "Haber"; Haber.HeaderText = "Haber"; Haber.Width = 100;
            Comentario.Name = "Comentario"; Comentario.HeaderText = "Comentario"; Comentario.Width = 200;
            CuentaS.CellTemplate = new DataGridViewCeldaTexto(); Descripcion.CellTemplate = new DataGridViewCeldaTexto();
            Debe.CellTemplate = new DataGridViewCeldaTexto(); Haber.CellTemplate = new DataGridViewCeldaTexto(); Comentario.CellTemplate = new DataGridViewCeldaTexto();
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Borrar, Cuenta, DescCuenta, CuentaS, Descripcion, Debe, Haber, Comentario });
            Pon(tabPage1, Rejilla(dataGridView1), "dataGridView1", 10, 172, 1060, 330, null);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
            label8 = Pon(tabPage1, new Label(), "label8", 560, 512, 45, 20, "Debe");
            tdebe = Pon(tabPage1, new TextBox(), "tdebe", 605, 509, 110, 20, "0");
            label19 = Pon(tabPage1, new Label(), "label19", 722, 512, 45, 20, "Haber");
            thaber = Pon(tabPage1, new TextBox(), "thaber", 770, 509, 110, 20, "0");
            label21 = Pon(tabPage1, new Label(), "label21", 888, 512, 70, 20, "Diferencia");
            dif = Pon(tabPage1, new TextBox(), "dif", 960, 509, 110, 20, "0");
            tdebe.ReadOnly = thaber.ReadOnly = dif.ReadOnly = true;

            groupBox3.Name = "groupBox3"; groupBox3.Text = "Cambio Cuenta"; groupBox3.Location = new Point(10, 505); groupBox3.Size = new Size(540, 75);
            tabPage1.Controls.Add(groupBox3);
            cbonewcta = Pon(groupBox3, new ComboBox(), "cbonewcta", 8, 20, 300, 21, null);
            textBox8 = Pon(groupBox3, new TextBox(), "textBox8", 315, 20, 120, 20, "");
            button1 = Pon(groupBox3, new Button(), "button1", 442, 18, 90, 24, "Cambiar");
            button1.Click += new EventHandler(button1_Click);
            textBox9 = Pon(groupBox3, new TextBox(), "textBox9", 8, 47, 120, 20, "");
            pwd = Pon(groupBox3, new TextBox(), "pwd", 135, 47, 100, 20, "");
            pwd.PasswordChar = '*';
            tabPage1.Controls.SetChildIndex(groupBox3, 0);

            // consulta de polizas
            menuStrip2.Name = "menuStrip2";
            menuStrip2.Items.AddRange(new ToolStripItem[] {
                Item(buscarPolizaToolStripMenuItem, "buscarPolizaToolStripMenuItem", "Buscar Poliza", buscarPolizaToolStripMenuItem_Click),
                Item(consultaToolStripMenuItem, "consultaToolStripMenuItem", "Consulta", consultaToolStripMenuItem_Click),
                Item(grabaToolStripMenuItem, "grabaToolStripMenuItem", "Graba", grabaToolStripMenuItem_Click),
                Item(altaToolStripMenuItem, "altaToolStripMenuItem", "Alta", altaToolStripMenuItem_Click),
                Item(masRenglonesToolStripMenuItem, "masRenglonesToolStripMenuItem", "Mas Renglones (Borrar Poliza)", masRenglonesToolStripMenuItem_Click),
                Item(camboNoFacturaToolStripMenuItem, "camboNoFacturaToolStripMenuItem", "Cambio No Factura", camboNoFacturaToolStripMenuItem_Click),
                Item(copiarRenglonPolizaToolStripMenuItem, "copiarRenglonPolizaToolStripMenuItem", "Copiar Renglon Poliza", copiarRenglonPolizaToolStripMenuItem_Click),
                Item(individualToolStripMenuItem, "individualToolStripMenuItem", "Individual", individualToolStripMenuItem_Click) });
            grabaToolStripMenuItem.Visible = false;
            tabPage2.Name = "tabPage2"; tabPage2.Text = "Consulta";
            tabPage2.Controls.Add(menuStrip2);
            groupBox1.Name = "groupBox1"; groupBox1.Text = "Periodo"; groupBox1.Location = new Point(10, 28); groupBox1.Size = new Size(330, 50);
            tabPage2.Controls.Add(groupBox1);
            label1 = Pon(groupBox1, new Label(), "label1", 8, 22, 30, 18, "Del");
            lFecha = Pon(groupBox1, new DateTimePickerTexto(), "lFecha", 40, 19, 115, 20, null);
            label2 = Pon(groupBox1, new Label(), "label2", 165, 22, 25, 18, "Al");
            lFecha2 = Pon(groupBox1, new DateTimePickerTexto(), "lFecha2", 195, 19, 115, 20, null);
            lFecha.Format = lFecha2.Format = DateTimePickerFormat.Short;
            label32 = Pon(tabPage2, new Label(), "label32", 350, 40, 70, 18, "No. Poliza");
            numpol = Pon(tabPage2, new TextBox(), "numpol", 422, 37, 90, 20, "");
            numpol.KeyPress += new KeyPressEventHandler(numpol_KeyPress);
            nopol2 = Pon(tabPage2, new Label(), "nopol2", 520, 40, 70, 18, "");
            modo = Pon(tabPage2, new Label(), "modo", 595, 40, 70, 18, "Consulta");
            modopoliza = Pon(tabPage2, new Label(), "modopoliza", 670, 40, 30, 18, "");
            qfechaoper = Pon(tabPage2, new Label(), "qfechaoper", 705, 40, 140, 18, "");
            label41 = Pon(tabPage2, new Label(), "label41", 350, 64, 45, 18, "UUID");
            uuidfind = Pon(tabPage2, new TextBox(), "uuidfind", 422, 61, 300, 20, "");
            label39 = Pon(tabPage2, new Label(), "label39", 730, 64, 40, 18, "Tipo");
            comboBox2 = Pon(tabPage2, new ComboBox(), "comboBox2", 772, 61, 100, 21, null);
            comboBox2.Items.AddRange(new object[] { "I ngreso", "E greso", "D iario" });
            label40 = Pon(tabPage2, new Label(), "label40", 878, 64, 45, 18, "Fecha");
            fechanueva = Pon(tabPage2, new DateTimePickerTexto(), "fechanueva", 925, 61, 115, 20, null);
            fechanueva.Format = DateTimePickerFormat.Short;
            label36 = Pon(tabPage2, new Label(), "label36", 850, 40, 50, 18, "Remark");
            tremark = Pon(tabPage2, new TextBox(), "tremark", 902, 37, 138, 20, "");
            label38 = Pon(tabPage2, new Label(), "label38", 1045, 40, 20, 18, "");
            thepawd = Pon(tabPage2, new TextBox(), "thepawd", 1045, 61, 20, 20, "");
            thepawd.Visible = false;

            Grupo.Name = "Grupo"; Grupo.HeaderText = ""; Grupo.Width = 30; Grupo.Image = global::test2.Properties.Resources.HAPPY;
            Grupo.ImageLayout = DataGridViewImageCellLayout.Zoom;
            gridpoliza.Columns.Add(Grupo);
            Pon(tabPage2, Rejilla(gridpoliza), "gridpoliza", 10, 88, 1060, 190, null);
            gridpoliza.CellContentClick += new DataGridViewCellEventHandler(gridpoliza_CellContentClick);
            gridpoliza.ColumnAdded += new DataGridViewColumnEventHandler(gridpoliza_ColumnAdded);
            Pon(tabPage2, Rejilla(gridbody), "gridbody", 10, 283, 1060, 210, null);
            gridbody.CellValueChanged += new DataGridViewCellEventHandler(gridbody_CellValueChanged);
            gridbody.CellClick += new DataGridViewCellEventHandler(gridbody_CellClick);
            label42 = Pon(tabPage2, new Label(), "label42", 10, 500, 110, 18, "Total Polizas");
            stdebe = Pon(tabPage2, new Label(), "stdebe", 120, 500, 100, 18, "");
            sthaber = Pon(tabPage2, new Label(), "sthaber", 225, 500, 100, 18, "");
            label43 = Pon(tabPage2, new Label(), "label43", 335, 500, 110, 18, "Total Partidas");
            mdebe = Pon(tabPage2, new Label(), "mdebe", 445, 500, 100, 18, "");
            mhaber = Pon(tabPage2, new Label(), "mhaber", 550, 500, 100, 18, "");
            reg = Pon(tabPage2, new Label(), "reg", 660, 500, 100, 18, "");
            button3 = Pon(tabPage2, new Button(), "button3", 10, 530, 110, 26, "Agregar Renglon");
            button3.Click += new EventHandler(button3_Click_1);
            groupBox6.Name = "groupBox6"; groupBox6.Text = "Cuenta a tomar"; groupBox6.Location = new Point(130, 520); groupBox6.Size = new Size(520, 50);
            tabPage2.Controls.Add(groupBox6);
            ctaatomar = Pon(groupBox6, new ComboBox(), "ctaatomar", 8, 19, 330, 21, null);
            button5 = Pon(groupBox6, new Button(), "button5", 345, 17, 80, 25, "Agregar");
            button5.Click += new EventHandler(button5_Click);
            button6 = Pon(tabPage2, new Button(), "button6", 660, 530, 110, 26, "Grabar Renglon");
            button6.Click += new EventHandler(button6_Click);

            // cierre anual (se muestra con Cierre Anual)
            menuStrip4.Name = "menuStrip4";
            menuStrip4.Items.Add(Item(toolStripMenuItem6, "toolStripMenuItem6", "Cierre", toolStripMenuItem6_Click));
            groupBox5.Name = "groupBox5"; groupBox5.Text = "Cierre Anual"; groupBox5.Location = new Point(350, 88); groupBox5.Size = new Size(600, 190);
            tabPage2.Controls.Add(groupBox5);
            groupBox5.Controls.Add(menuStrip4);
            label27 = Pon(groupBox5, new Label(), "label27", 10, 50, 100, 18, "Fecha Cierre");
            lfecha4 = Pon(groupBox5, new DateTimePickerTexto(), "lfecha4", 115, 47, 115, 20, null);
            lfecha4.Format = DateTimePickerFormat.Short;
            lfecha4.ValueChanged += new EventHandler(lfecha4_ValueChanged);
            label30 = Pon(groupBox5, new Label(), "label30", 240, 50, 60, 18, "");
            label31 = Pon(groupBox5, new Label(), "label31", 10, 78, 100, 18, "Cuenta Resultados");
            comboBox6 = Pon(groupBox5, new ComboBox(), "comboBox6", 115, 75, 330, 21, null);
            label28 = Pon(groupBox5, new Label(), "label28", 10, 106, 100, 18, "Descripcion");
            textBox10 = Pon(groupBox5, new TextBox(), "textBox10", 115, 103, 330, 20, "Cierre Anual");
            label29 = Pon(groupBox5, new Label(), "label29", 10, 134, 100, 18, "label29");
            textBox11 = Pon(groupBox5, new TextBox(), "textBox11", 115, 131, 100, 20, "");
            label29.Visible = textBox11.Visible = false;
            label33 = Pon(groupBox5, new Label(), "label33", 10, 160, 50, 18, "Cargo");
            elcargo = Pon(groupBox5, new Label(), "elcargo", 60, 160, 110, 18, "0");
            label34 = Pon(groupBox5, new Label(), "label34", 180, 160, 50, 18, "Abono");
            elhabono = Pon(groupBox5, new Label(), "elhabono", 230, 160, 110, 18, "0");
            polcierre = Pon(groupBox5, new Label(), "polcierre", 350, 160, 80, 18, "");
            definitiva = Pon(groupBox5, new Label(), "definitiva", 440, 160, 70, 18, "");
            qtipofue = Pon(groupBox5, new Label(), "qtipofue", 515, 160, 70, 18, "");
            tabPage2.Controls.SetChildIndex(groupBox5, 0);

            // poliza de ventas
            menuStrip5.Name = "menuStrip5";
            menuStrip5.Items.AddRange(new ToolStripItem[] {
                Item(toolStripMenuItem3, "toolStripMenuItem3", "Calcular Poliza Ventas", toolStripMenuItem3_Click_1),
                Item(toolStripMenuItem4, "toolStripMenuItem4", "Grabar Poliza Ventas", toolStripMenuItem4_Click),
                Item(toolStripMenuItem8, "toolStripMenuItem8", "toolStripMenuItem8", null),
                Item(toolStripMenuItem9, "toolStripMenuItem9", "toolStripMenuItem9", null),
                Item(toolStripMenuItem10, "toolStripMenuItem10", "toolStripMenuItem10", null) });
            toolStripMenuItem8.Visible = toolStripMenuItem9.Visible = toolStripMenuItem10.Visible = false;
            tabPage3.Name = "tabPage3"; tabPage3.Text = "Poliza Ventas";
            tabPage3.Controls.Add(menuStrip5);
            groupBox4.Name = "groupBox4"; groupBox4.Text = "Facturas"; groupBox4.Location = new Point(10, 28); groupBox4.Size = new Size(700, 50);
            tabPage3.Controls.Add(groupBox4);
            label24 = Pon(groupBox4, new Label(), "label24", 8, 22, 30, 18, "Del");
            fechaini = Pon(groupBox4, new DateTimePickerTexto(), "fechaini", 40, 19, 115, 20, null);
            label25 = Pon(groupBox4, new Label(), "label25", 165, 22, 25, 18, "Al");
            fechafin = Pon(groupBox4, new DateTimePickerTexto(), "fechafin", 195, 19, 115, 20, null);
            label26 = Pon(groupBox4, new Label(), "label26", 320, 22, 85, 18, "Fecha Poliza");
            fechapol = Pon(groupBox4, new DateTimePickerTexto(), "fechapol", 408, 19, 115, 20, null);
            fechaini.Format = fechafin.Format = fechapol.Format = DateTimePickerFormat.Short;
            label9 = Pon(groupBox4, new Label(), "label9", 530, 22, 75, 18, "Una Factura");
            unafactura = Pon(groupBox4, new TextBox(), "unafactura", 610, 19, 80, 20, "");
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1"; dataGridViewImageColumn1.Visible = false;
            gridpol.Columns.Add(dataGridViewImageColumn1);
            Pon(tabPage3, Rejilla(gridpol), "gridpol", 10, 85, 1060, 400, null);
            gridpol.AllowUserToAddRows = false;
            label35 = Pon(tabPage3, new Label(), "label35", 600, 492, 45, 18, "Debe");
            qdebe = Pon(tabPage3, new Label(), "qdebe", 650, 492, 120, 18, "");
            label37 = Pon(tabPage3, new Label(), "label37", 780, 492, 45, 18, "Haber");
            qhaber = Pon(tabPage3, new Label(), "qhaber", 830, 492, 120, 18, "");
            Rmensajes = Pon(tabPage3, new RichTextBox(), "Rmensajes", 10, 515, 1060, 60, "");

            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            Pon(this, tabControl1, "tabControl1", 5, 60, 1090, 610, null);
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

            ocupado = Pon(this, ocupado, "ocupado", 1050, 26, 32, 32, null);
            ocupado.SizeMode = PictureBoxSizeMode.Zoom;
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            sumdebe = Pon(this, new Label(), "sumdebe", 780, 38, 120, 18, "");
            sumhaber = Pon(this, new Label(), "sumhaber", 910, 38, 120, 18, "");
            sumdebe.Visible = sumhaber.Visible = false;
            tipocambio = Pon(this, new Label(), "tipocambio", 10, 38, 100, 18, "");
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1100, 680);
            Name = "polizas";
            Text = "Polizas";
            ((System.ComponentModel.ISupportInitialize)gridpoliza).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridbody).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridpol).EndInit();
            ((System.ComponentModel.ISupportInitialize)ocupado).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
