namespace test2
{
    partial class Ordenes_Abiertas
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            modificarServiciosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ordenesAbiertasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ordenesAbiertasPorDiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            programacionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSAbiertasSinFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            notificacionInicioRutaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            notificacionTerminoRutaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reportesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSSinFacturasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSNoFinalizadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSNoCobradasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSSinProcesoCobroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSAbiertasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            oSAbiertasPorDIAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panel1 = new System.Windows.Forms.Panel();
            button1 = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            dataot = new System.Windows.Forms.DataGridView();
            ocupado = new System.Windows.Forms.PictureBox();
            label19 = new System.Windows.Forms.Label();
            noos = new System.Windows.Forms.TextBox();
            modo = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            noruta = new System.Windows.Forms.TextBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            telefono = new System.Windows.Forms.Label();
            gridrecursos = new System.Windows.Forms.DataGridView();
            label3 = new System.Windows.Forms.Label();
            gridcombus = new System.Windows.Forms.DataGridView();
            shipment = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            remolque2 = new System.Windows.Forms.Label();
            email_operador = new System.Windows.Forms.Label();
            SubTipoRem = new System.Windows.Forms.TextBox();
            label101 = new System.Windows.Forms.Label();
            label99 = new System.Windows.Forms.Label();
            distrecret = new System.Windows.Forms.TextBox();
            label98 = new System.Windows.Forms.Label();
            noeco = new System.Windows.Forms.TextBox();
            label97 = new System.Windows.Forms.Label();
            d_noext = new System.Windows.Forms.TextBox();
            label91 = new System.Windows.Forms.Label();
            d_dir = new System.Windows.Forms.TextBox();
            label90 = new System.Windows.Forms.Label();
            ciudadorigen = new System.Windows.Forms.TextBox();
            label85 = new System.Windows.Forms.Label();
            clientecartaporte = new System.Windows.Forms.ComboBox();
            label84 = new System.Windows.Forms.Label();
            rfc_operador = new System.Windows.Forms.TextBox();
            label58 = new System.Windows.Forms.Label();
            licencia = new System.Windows.Forms.TextBox();
            label57 = new System.Windows.Forms.Label();
            operador = new System.Windows.Forms.TextBox();
            label56 = new System.Windows.Forms.Label();
            prima = new System.Windows.Forms.TextBox();
            label55 = new System.Windows.Forms.Label();
            inciso = new System.Windows.Forms.TextBox();
            label54 = new System.Windows.Forms.Label();
            poliza = new System.Windows.Forms.TextBox();
            label53 = new System.Windows.Forms.Label();
            aseguradora = new System.Windows.Forms.TextBox();
            label52 = new System.Windows.Forms.Label();
            placa = new System.Windows.Forms.TextBox();
            label51 = new System.Windows.Forms.Label();
            ConfigVehicular = new System.Windows.Forms.TextBox();
            label50 = new System.Windows.Forms.Label();
            modelo = new System.Windows.Forms.TextBox();
            label49 = new System.Windows.Forms.Label();
            textBox13 = new System.Windows.Forms.TextBox();
            label48 = new System.Windows.Forms.Label();
            permisosct = new System.Windows.Forms.TextBox();
            label47 = new System.Windows.Forms.Label();
            d_rfc = new System.Windows.Forms.TextBox();
            label37 = new System.Windows.Forms.Label();
            d_name = new System.Windows.Forms.TextBox();
            label38 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            comboBox2 = new System.Windows.Forms.ComboBox();
            comboBox3 = new System.Windows.Forms.ComboBox();
            label40 = new System.Windows.Forms.Label();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            label41 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            trfc = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            tnombreremitente = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            lhrsalida = new System.Windows.Forms.Label();
            seg = new System.Windows.Forms.ComboBox();
            min = new System.Windows.Forms.ComboBox();
            hrs = new System.Windows.Forms.ComboBox();
            label24 = new System.Windows.Forms.Label();
            tsalida = new System.Windows.Forms.DateTimePicker();
            label23 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            tinternacional = new System.Windows.Forms.ComboBox();
            label21 = new System.Windows.Forms.Label();
            distrec = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            button2 = new System.Windows.Forms.Button();
            menuStrip1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ocupado).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridrecursos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridcombus).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { salirToolStripMenuItem, modificarServiciosToolStripMenuItem, notificacionInicioRutaToolStripMenuItem, notificacionTerminoRutaToolStripMenuItem, reportesToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            menuStrip1.Size = new System.Drawing.Size(1759, 28);
            menuStrip1.TabIndex = 13;
            menuStrip1.Text = "menuStrip1";
            // 
            // salirToolStripMenuItem
            // 
            salirToolStripMenuItem.Image = global::test2.Properties.Resources.EXIT;
            salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            salirToolStripMenuItem.Size = new System.Drawing.Size(70, 24);
            salirToolStripMenuItem.Text = "Salir";
            salirToolStripMenuItem.Click += new System.EventHandler(salirToolStripMenuItem_Click);
            // 
            // modificarServiciosToolStripMenuItem
            // 
            modificarServiciosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { ordenesAbiertasToolStripMenuItem, ordenesAbiertasPorDiaToolStripMenuItem, programacionToolStripMenuItem, oSAbiertasSinFacturaToolStripMenuItem });
            modificarServiciosToolStripMenuItem.Image = global::test2.Properties.Resources.CONSUL1;
            modificarServiciosToolStripMenuItem.Name = "modificarServiciosToolStripMenuItem";
            modificarServiciosToolStripMenuItem.Size = new System.Drawing.Size(98, 24);
            modificarServiciosToolStripMenuItem.Text = "Consulta";
            // 
            // ordenesAbiertasToolStripMenuItem
            // 
            ordenesAbiertasToolStripMenuItem.Name = "ordenesAbiertasToolStripMenuItem";
            ordenesAbiertasToolStripMenuItem.Size = new System.Drawing.Size(252, 26);
            ordenesAbiertasToolStripMenuItem.Text = "Ordenes Abiertas";
            ordenesAbiertasToolStripMenuItem.Click += new System.EventHandler(ordenesAbiertasToolStripMenuItem_Click);
            // 
            // ordenesAbiertasPorDiaToolStripMenuItem
            // 
            ordenesAbiertasPorDiaToolStripMenuItem.Name = "ordenesAbiertasPorDiaToolStripMenuItem";
            ordenesAbiertasPorDiaToolStripMenuItem.Size = new System.Drawing.Size(252, 26);
            ordenesAbiertasPorDiaToolStripMenuItem.Text = "Ordenes Abiertas por Dia";
            // 
            // programacionToolStripMenuItem
            // 
            programacionToolStripMenuItem.Name = "programacionToolStripMenuItem";
            programacionToolStripMenuItem.Size = new System.Drawing.Size(252, 26);
            programacionToolStripMenuItem.Text = "Ordenes Cerradas";
            // 
            // oSAbiertasSinFacturaToolStripMenuItem
            // 
            oSAbiertasSinFacturaToolStripMenuItem.Name = "oSAbiertasSinFacturaToolStripMenuItem";
            oSAbiertasSinFacturaToolStripMenuItem.Size = new System.Drawing.Size(252, 26);
            oSAbiertasSinFacturaToolStripMenuItem.Text = "OS Abiertas sin Factura";
            oSAbiertasSinFacturaToolStripMenuItem.Click += new System.EventHandler(oSAbiertasSinFacturaToolStripMenuItem_Click);
            // 
            // notificacionInicioRutaToolStripMenuItem
            // 
            notificacionInicioRutaToolStripMenuItem.Name = "notificacionInicioRutaToolStripMenuItem";
            notificacionInicioRutaToolStripMenuItem.Size = new System.Drawing.Size(176, 24);
            notificacionInicioRutaToolStripMenuItem.Text = "Notificacion Inicio Ruta";
            notificacionInicioRutaToolStripMenuItem.Click += new System.EventHandler(notificacionInicioRutaToolStripMenuItem_Click);
            // 
            // notificacionTerminoRutaToolStripMenuItem
            // 
            notificacionTerminoRutaToolStripMenuItem.Name = "notificacionTerminoRutaToolStripMenuItem";
            notificacionTerminoRutaToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            notificacionTerminoRutaToolStripMenuItem.Text = "Notificacion Termino Ruta";
            notificacionTerminoRutaToolStripMenuItem.Click += new System.EventHandler(notificacionTerminoRutaToolStripMenuItem_Click);
            // 
            // reportesToolStripMenuItem
            // 
            reportesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { oSSinFacturasToolStripMenuItem, oSNoFinalizadasToolStripMenuItem, oSNoCobradasToolStripMenuItem, oSSinProcesoCobroToolStripMenuItem, oSAbiertasToolStripMenuItem, oSAbiertasPorDIAToolStripMenuItem });
            reportesToolStripMenuItem.Name = "reportesToolStripMenuItem";
            reportesToolStripMenuItem.Size = new System.Drawing.Size(80, 24);
            reportesToolStripMenuItem.Text = "Reportes";
            // 
            // oSSinFacturasToolStripMenuItem
            // 
            oSSinFacturasToolStripMenuItem.Name = "oSSinFacturasToolStripMenuItem";
            oSSinFacturasToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSSinFacturasToolStripMenuItem.Text = "OS Sin Facturas";
            oSSinFacturasToolStripMenuItem.Click += new System.EventHandler(oSSinFacturasToolStripMenuItem_Click);
            // 
            // oSNoFinalizadasToolStripMenuItem
            // 
            oSNoFinalizadasToolStripMenuItem.Name = "oSNoFinalizadasToolStripMenuItem";
            oSNoFinalizadasToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSNoFinalizadasToolStripMenuItem.Text = "OS no Finalizadas";
            oSNoFinalizadasToolStripMenuItem.Click += new System.EventHandler(oSNoFinalizadasToolStripMenuItem_Click);
            // 
            // oSNoCobradasToolStripMenuItem
            // 
            oSNoCobradasToolStripMenuItem.Name = "oSNoCobradasToolStripMenuItem";
            oSNoCobradasToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSNoCobradasToolStripMenuItem.Text = "OS no reportadas  cobrar";
            oSNoCobradasToolStripMenuItem.Click += new System.EventHandler(oSNoCobradasToolStripMenuItem_Click);
            // 
            // oSSinProcesoCobroToolStripMenuItem
            // 
            oSSinProcesoCobroToolStripMenuItem.Name = "oSSinProcesoCobroToolStripMenuItem";
            oSSinProcesoCobroToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSSinProcesoCobroToolStripMenuItem.Text = "OS Sin Proceso Cobro";
            // 
            // oSAbiertasToolStripMenuItem
            // 
            oSAbiertasToolStripMenuItem.Name = "oSAbiertasToolStripMenuItem";
            oSAbiertasToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSAbiertasToolStripMenuItem.Text = "OS Abiertas Excel";
            oSAbiertasToolStripMenuItem.Click += new System.EventHandler(oSAbiertasToolStripMenuItem_Click);
            // 
            // oSAbiertasPorDIAToolStripMenuItem
            // 
            oSAbiertasPorDIAToolStripMenuItem.Name = "oSAbiertasPorDIAToolStripMenuItem";
            oSAbiertasPorDIAToolStripMenuItem.Size = new System.Drawing.Size(256, 26);
            oSAbiertasPorDIAToolStripMenuItem.Text = "OS Abiertas por DIA Excel";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(button1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(dataot);
            panel1.Location = new System.Drawing.Point(13, 727);
            panel1.Margin = new System.Windows.Forms.Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1734, 236);
            panel1.TabIndex = 29;
            // 
            // button1
            // 
            button1.Image = global::test2.Properties.Resources.excelFile1;
            button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            button1.Location = new System.Drawing.Point(872, 182);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(123, 47);
            button1.TabIndex = 2;
            button1.Text = "Excel";
            button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(10, 4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(315, 17);
            label2.TabIndex = 1;
            label2.Text = "Ordenes de Servicio Autorizadas no Procesadas";
            // 
            // dataot
            // 
            dataot.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataot.Location = new System.Drawing.Point(10, 25);
            dataot.Margin = new System.Windows.Forms.Padding(4);
            dataot.Name = "dataot";
            dataot.Size = new System.Drawing.Size(1716, 138);
            dataot.TabIndex = 0;
            dataot.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataot_CellClick);
            // 
            // ocupado
            // 
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Location = new System.Drawing.Point(13, 32);
            ocupado.Margin = new System.Windows.Forms.Padding(4);
            ocupado.Name = "ocupado";
            ocupado.Size = new System.Drawing.Size(40, 32);
            ocupado.TabIndex = 263;
            ocupado.TabStop = false;
            // 
            // label19
            // 
            label19.BackColor = System.Drawing.SystemColors.HotTrack;
            label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label19.ForeColor = System.Drawing.SystemColors.Window;
            label19.Location = new System.Drawing.Point(544, 42);
            label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(177, 22);
            label19.TabIndex = 262;
            label19.Text = "No. Orden Servicio";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // noos
            // 
            noos.BackColor = System.Drawing.Color.Red;
            noos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            noos.ForeColor = System.Drawing.SystemColors.Info;
            noos.Location = new System.Drawing.Point(729, 41);
            noos.Margin = new System.Windows.Forms.Padding(4);
            noos.Name = "noos";
            noos.ReadOnly = true;
            noos.Size = new System.Drawing.Size(132, 23);
            noos.TabIndex = 261;
            noos.Text = "0";
            noos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // modo
            // 
            modo.BackColor = System.Drawing.Color.Red;
            modo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            modo.Location = new System.Drawing.Point(927, 41);
            modo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            modo.Name = "modo";
            modo.Size = new System.Drawing.Size(96, 23);
            modo.TabIndex = 260;
            modo.Text = "Consulta";
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.SystemColors.HotTrack;
            label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.SystemColors.Window;
            label4.Location = new System.Drawing.Point(245, 42);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(124, 22);
            label4.TabIndex = 259;
            label4.Text = "No. Ruta";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // noruta
            // 
            noruta.BackColor = System.Drawing.Color.Red;
            noruta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            noruta.ForeColor = System.Drawing.SystemColors.Info;
            noruta.Location = new System.Drawing.Point(377, 41);
            noruta.Margin = new System.Windows.Forms.Padding(4);
            noruta.Name = "noruta";
            noruta.ReadOnly = true;
            noruta.Size = new System.Drawing.Size(132, 23);
            noruta.TabIndex = 258;
            noruta.Text = "0";
            noruta.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox5
            // 
            groupBox5.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            groupBox5.Controls.Add(button2);
            groupBox5.Controls.Add(telefono);
            groupBox5.Controls.Add(gridrecursos);
            groupBox5.Controls.Add(label3);
            groupBox5.Controls.Add(gridcombus);
            groupBox5.Controls.Add(shipment);
            groupBox5.Controls.Add(label1);
            groupBox5.Controls.Add(remolque2);
            groupBox5.Controls.Add(email_operador);
            groupBox5.Controls.Add(SubTipoRem);
            groupBox5.Controls.Add(label101);
            groupBox5.Controls.Add(label99);
            groupBox5.Controls.Add(distrecret);
            groupBox5.Controls.Add(label98);
            groupBox5.Controls.Add(noeco);
            groupBox5.Controls.Add(label97);
            groupBox5.Controls.Add(d_noext);
            groupBox5.Controls.Add(label91);
            groupBox5.Controls.Add(d_dir);
            groupBox5.Controls.Add(label90);
            groupBox5.Controls.Add(ciudadorigen);
            groupBox5.Controls.Add(label85);
            groupBox5.Controls.Add(clientecartaporte);
            groupBox5.Controls.Add(label84);
            groupBox5.Controls.Add(rfc_operador);
            groupBox5.Controls.Add(label58);
            groupBox5.Controls.Add(licencia);
            groupBox5.Controls.Add(label57);
            groupBox5.Controls.Add(operador);
            groupBox5.Controls.Add(label56);
            groupBox5.Controls.Add(prima);
            groupBox5.Controls.Add(label55);
            groupBox5.Controls.Add(inciso);
            groupBox5.Controls.Add(label54);
            groupBox5.Controls.Add(poliza);
            groupBox5.Controls.Add(label53);
            groupBox5.Controls.Add(aseguradora);
            groupBox5.Controls.Add(label52);
            groupBox5.Controls.Add(placa);
            groupBox5.Controls.Add(label51);
            groupBox5.Controls.Add(ConfigVehicular);
            groupBox5.Controls.Add(label50);
            groupBox5.Controls.Add(modelo);
            groupBox5.Controls.Add(label49);
            groupBox5.Controls.Add(textBox13);
            groupBox5.Controls.Add(label48);
            groupBox5.Controls.Add(permisosct);
            groupBox5.Controls.Add(label47);
            groupBox5.Controls.Add(d_rfc);
            groupBox5.Controls.Add(label37);
            groupBox5.Controls.Add(d_name);
            groupBox5.Controls.Add(label38);
            groupBox5.Controls.Add(label39);
            groupBox5.Controls.Add(comboBox1);
            groupBox5.Controls.Add(comboBox2);
            groupBox5.Controls.Add(comboBox3);
            groupBox5.Controls.Add(label40);
            groupBox5.Controls.Add(dateTimePicker1);
            groupBox5.Controls.Add(label41);
            groupBox5.Controls.Add(label42);
            groupBox5.Controls.Add(trfc);
            groupBox5.Controls.Add(label26);
            groupBox5.Controls.Add(tnombreremitente);
            groupBox5.Controls.Add(label25);
            groupBox5.Controls.Add(lhrsalida);
            groupBox5.Controls.Add(seg);
            groupBox5.Controls.Add(min);
            groupBox5.Controls.Add(hrs);
            groupBox5.Controls.Add(label24);
            groupBox5.Controls.Add(tsalida);
            groupBox5.Controls.Add(label23);
            groupBox5.Controls.Add(label22);
            groupBox5.Controls.Add(tinternacional);
            groupBox5.Controls.Add(label21);
            groupBox5.Controls.Add(distrec);
            groupBox5.Controls.Add(label20);
            groupBox5.Location = new System.Drawing.Point(12, 77);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(1785, 643);
            groupBox5.TabIndex = 264;
            groupBox5.TabStop = false;
            groupBox5.Text = "Informacion Carta Porte";
            // 
            // telefono
            // 
            telefono.BackColor = System.Drawing.SystemColors.HotTrack;
            telefono.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            telefono.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            telefono.ForeColor = System.Drawing.SystemColors.Window;
            telefono.Location = new System.Drawing.Point(1302, 274);
            telefono.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            telefono.Name = "telefono";
            telefono.Size = new System.Drawing.Size(212, 26);
            telefono.TabIndex = 336;
            telefono.Text = "Telefono";
            telefono.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridrecursos
            // 
            gridrecursos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridrecursos.Location = new System.Drawing.Point(908, 434);
            gridrecursos.Name = "gridrecursos";
            gridrecursos.RowTemplate.Height = 24;
            gridrecursos.Size = new System.Drawing.Size(827, 189);
            gridrecursos.TabIndex = 335;
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Gold;
            label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.SystemColors.MenuText;
            label3.Location = new System.Drawing.Point(908, 406);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(827, 25);
            label3.TabIndex = 334;
            label3.Text = "Recursos";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridcombus
            // 
            gridcombus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridcombus.Location = new System.Drawing.Point(13, 434);
            gridcombus.Name = "gridcombus";
            gridcombus.RowTemplate.Height = 24;
            gridcombus.Size = new System.Drawing.Size(878, 189);
            gridcombus.TabIndex = 333;
            // 
            // shipment
            // 
            shipment.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            shipment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            shipment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            shipment.ForeColor = System.Drawing.SystemColors.Window;
            shipment.Location = new System.Drawing.Point(488, 50);
            shipment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            shipment.Name = "shipment";
            shipment.Size = new System.Drawing.Size(204, 26);
            shipment.TabIndex = 332;
            shipment.Text = "Shipment";
            shipment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.SystemColors.HotTrack;
            label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.SystemColors.Window;
            label1.Location = new System.Drawing.Point(489, 19);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(204, 26);
            label1.TabIndex = 331;
            label1.Text = "Shipment";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // remolque2
            // 
            remolque2.BackColor = System.Drawing.SystemColors.HotTrack;
            remolque2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            remolque2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            remolque2.ForeColor = System.Drawing.SystemColors.Window;
            remolque2.Location = new System.Drawing.Point(1529, 274);
            remolque2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            remolque2.Name = "remolque2";
            remolque2.Size = new System.Drawing.Size(145, 26);
            remolque2.TabIndex = 330;
            remolque2.Text = "Remolque";
            remolque2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // email_operador
            // 
            email_operador.BackColor = System.Drawing.SystemColors.HotTrack;
            email_operador.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            email_operador.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            email_operador.ForeColor = System.Drawing.SystemColors.Window;
            email_operador.Location = new System.Drawing.Point(1013, 274);
            email_operador.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            email_operador.Name = "email_operador";
            email_operador.Size = new System.Drawing.Size(281, 26);
            email_operador.TabIndex = 328;
            email_operador.Text = "Email";
            email_operador.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SubTipoRem
            // 
            SubTipoRem.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            SubTipoRem.Location = new System.Drawing.Point(875, 311);
            SubTipoRem.Name = "SubTipoRem";
            SubTipoRem.Size = new System.Drawing.Size(125, 22);
            SubTipoRem.TabIndex = 319;
            // 
            // label101
            // 
            label101.BackColor = System.Drawing.SystemColors.HotTrack;
            label101.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label101.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label101.ForeColor = System.Drawing.SystemColors.Window;
            label101.Location = new System.Drawing.Point(874, 266);
            label101.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label101.Name = "label101";
            label101.Size = new System.Drawing.Size(124, 42);
            label101.TabIndex = 318;
            label101.Text = "SubTipoRem";
            label101.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label99
            // 
            label99.BackColor = System.Drawing.Color.Gold;
            label99.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label99.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label99.ForeColor = System.Drawing.SystemColors.MenuText;
            label99.Location = new System.Drawing.Point(16, 406);
            label99.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label99.Name = "label99";
            label99.Size = new System.Drawing.Size(878, 25);
            label99.TabIndex = 313;
            label99.Text = "Combustible";
            label99.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // distrecret
            // 
            distrecret.BackColor = System.Drawing.Color.Orange;
            distrecret.Location = new System.Drawing.Point(1520, 234);
            distrecret.Name = "distrecret";
            distrecret.Size = new System.Drawing.Size(125, 22);
            distrecret.TabIndex = 312;
            // 
            // label98
            // 
            label98.BackColor = System.Drawing.SystemColors.HotTrack;
            label98.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label98.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label98.ForeColor = System.Drawing.SystemColors.Window;
            label98.Location = new System.Drawing.Point(1522, 204);
            label98.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label98.Name = "label98";
            label98.Size = new System.Drawing.Size(124, 27);
            label98.TabIndex = 311;
            label98.Text = "Total Distancia";
            label98.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // noeco
            // 
            noeco.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            noeco.Location = new System.Drawing.Point(5, 311);
            noeco.Name = "noeco";
            noeco.Size = new System.Drawing.Size(124, 22);
            noeco.TabIndex = 310;
            // 
            // label97
            // 
            label97.BackColor = System.Drawing.SystemColors.HotTrack;
            label97.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label97.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label97.ForeColor = System.Drawing.SystemColors.Window;
            label97.Location = new System.Drawing.Point(4, 266);
            label97.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label97.Name = "label97";
            label97.Size = new System.Drawing.Size(123, 42);
            label97.TabIndex = 309;
            label97.Text = "Numero Economico";
            label97.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // d_noext
            // 
            d_noext.Location = new System.Drawing.Point(1410, 233);
            d_noext.MaxLength = 150;
            d_noext.Name = "d_noext";
            d_noext.Size = new System.Drawing.Size(104, 22);
            d_noext.TabIndex = 302;
            // 
            // label91
            // 
            label91.BackColor = System.Drawing.SystemColors.HotTrack;
            label91.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label91.ForeColor = System.Drawing.SystemColors.Window;
            label91.Location = new System.Drawing.Point(1411, 204);
            label91.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label91.Name = "label91";
            label91.Size = new System.Drawing.Size(103, 26);
            label91.TabIndex = 301;
            label91.Text = "No. Exterior";
            label91.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // d_dir
            // 
            d_dir.Location = new System.Drawing.Point(1094, 233);
            d_dir.MaxLength = 150;
            d_dir.Name = "d_dir";
            d_dir.Size = new System.Drawing.Size(313, 22);
            d_dir.TabIndex = 290;
            // 
            // label90
            // 
            label90.BackColor = System.Drawing.SystemColors.HotTrack;
            label90.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label90.ForeColor = System.Drawing.SystemColors.Window;
            label90.Location = new System.Drawing.Point(1095, 204);
            label90.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label90.Name = "label90";
            label90.Size = new System.Drawing.Size(312, 26);
            label90.TabIndex = 289;
            label90.Text = "Calle";
            label90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ciudadorigen
            // 
            ciudadorigen.Location = new System.Drawing.Point(1302, 147);
            ciudadorigen.MaxLength = 150;
            ciudadorigen.Name = "ciudadorigen";
            ciudadorigen.Size = new System.Drawing.Size(311, 22);
            ciudadorigen.TabIndex = 286;
            // 
            // label85
            // 
            label85.BackColor = System.Drawing.SystemColors.HotTrack;
            label85.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label85.ForeColor = System.Drawing.SystemColors.Window;
            label85.Location = new System.Drawing.Point(1302, 114);
            label85.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label85.Name = "label85";
            label85.Size = new System.Drawing.Size(311, 26);
            label85.TabIndex = 285;
            label85.Text = "Ciudad";
            label85.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // clientecartaporte
            // 
            clientecartaporte.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            clientecartaporte.Enabled = false;
            clientecartaporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            clientecartaporte.FormattingEnabled = true;
            clientecartaporte.Location = new System.Drawing.Point(4, 50);
            clientecartaporte.Margin = new System.Windows.Forms.Padding(4);
            clientecartaporte.Name = "clientecartaporte";
            clientecartaporte.Size = new System.Drawing.Size(450, 26);
            clientecartaporte.TabIndex = 284;
            // 
            // label84
            // 
            label84.BackColor = System.Drawing.SystemColors.HotTrack;
            label84.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label84.ForeColor = System.Drawing.SystemColors.Window;
            label84.Location = new System.Drawing.Point(7, 19);
            label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label84.Name = "label84";
            label84.Size = new System.Drawing.Size(396, 26);
            label84.TabIndex = 282;
            label84.Text = "Cliente";
            label84.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rfc_operador
            // 
            rfc_operador.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            rfc_operador.Location = new System.Drawing.Point(720, 381);
            rfc_operador.Name = "rfc_operador";
            rfc_operador.Size = new System.Drawing.Size(176, 22);
            rfc_operador.TabIndex = 280;
            // 
            // label58
            // 
            label58.BackColor = System.Drawing.SystemColors.HotTrack;
            label58.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label58.ForeColor = System.Drawing.SystemColors.Window;
            label58.Location = new System.Drawing.Point(719, 336);
            label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(175, 42);
            label58.TabIndex = 279;
            label58.Text = "RFC";
            label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // licencia
            // 
            licencia.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            licencia.Location = new System.Drawing.Point(373, 381);
            licencia.Name = "licencia";
            licencia.Size = new System.Drawing.Size(345, 22);
            licencia.TabIndex = 278;
            // 
            // label57
            // 
            label57.BackColor = System.Drawing.SystemColors.HotTrack;
            label57.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label57.ForeColor = System.Drawing.SystemColors.Window;
            label57.Location = new System.Drawing.Point(372, 336);
            label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label57.Name = "label57";
            label57.Size = new System.Drawing.Size(344, 42);
            label57.TabIndex = 277;
            label57.Text = "Numero Licencia";
            label57.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // operador
            // 
            operador.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            operador.Location = new System.Drawing.Point(4, 381);
            operador.Name = "operador";
            operador.Size = new System.Drawing.Size(362, 22);
            operador.TabIndex = 276;
            // 
            // label56
            // 
            label56.BackColor = System.Drawing.SystemColors.HotTrack;
            label56.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label56.ForeColor = System.Drawing.SystemColors.Window;
            label56.Location = new System.Drawing.Point(3, 336);
            label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(361, 42);
            label56.TabIndex = 275;
            label56.Text = "Operador";
            label56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prima
            // 
            prima.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            prima.Location = new System.Drawing.Point(1529, 381);
            prima.Name = "prima";
            prima.Size = new System.Drawing.Size(125, 22);
            prima.TabIndex = 274;
            // 
            // label55
            // 
            label55.BackColor = System.Drawing.SystemColors.HotTrack;
            label55.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label55.ForeColor = System.Drawing.SystemColors.Window;
            label55.Location = new System.Drawing.Point(1528, 336);
            label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label55.Name = "label55";
            label55.Size = new System.Drawing.Size(124, 42);
            label55.TabIndex = 273;
            label55.Text = "PrimaSeguro";
            label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // inciso
            // 
            inciso.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            inciso.Location = new System.Drawing.Point(1397, 381);
            inciso.Name = "inciso";
            inciso.Size = new System.Drawing.Size(125, 22);
            inciso.TabIndex = 272;
            // 
            // label54
            // 
            label54.BackColor = System.Drawing.SystemColors.HotTrack;
            label54.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label54.ForeColor = System.Drawing.SystemColors.Window;
            label54.Location = new System.Drawing.Point(1396, 336);
            label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label54.Name = "label54";
            label54.Size = new System.Drawing.Size(124, 42);
            label54.TabIndex = 271;
            label54.Text = "INCISO";
            label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // poliza
            // 
            poliza.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            poliza.Location = new System.Drawing.Point(1265, 381);
            poliza.Name = "poliza";
            poliza.Size = new System.Drawing.Size(125, 22);
            poliza.TabIndex = 270;
            // 
            // label53
            // 
            label53.BackColor = System.Drawing.SystemColors.HotTrack;
            label53.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label53.ForeColor = System.Drawing.SystemColors.Window;
            label53.Location = new System.Drawing.Point(1264, 336);
            label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label53.Name = "label53";
            label53.Size = new System.Drawing.Size(124, 42);
            label53.TabIndex = 269;
            label53.Text = "Poliza";
            label53.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aseguradora
            // 
            aseguradora.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            aseguradora.Location = new System.Drawing.Point(909, 381);
            aseguradora.Name = "aseguradora";
            aseguradora.Size = new System.Drawing.Size(351, 22);
            aseguradora.TabIndex = 268;
            // 
            // label52
            // 
            label52.BackColor = System.Drawing.SystemColors.HotTrack;
            label52.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label52.ForeColor = System.Drawing.SystemColors.Window;
            label52.Location = new System.Drawing.Point(908, 336);
            label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(350, 42);
            label52.TabIndex = 267;
            label52.Text = "Aseguradora";
            label52.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // placa
            // 
            placa.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            placa.Location = new System.Drawing.Point(743, 311);
            placa.Name = "placa";
            placa.Size = new System.Drawing.Size(125, 22);
            placa.TabIndex = 266;
            // 
            // label51
            // 
            label51.BackColor = System.Drawing.SystemColors.HotTrack;
            label51.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label51.ForeColor = System.Drawing.SystemColors.Window;
            label51.Location = new System.Drawing.Point(742, 266);
            label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label51.Name = "label51";
            label51.Size = new System.Drawing.Size(124, 42);
            label51.TabIndex = 265;
            label51.Text = "Placa";
            label51.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConfigVehicular
            // 
            ConfigVehicular.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            ConfigVehicular.Location = new System.Drawing.Point(611, 311);
            ConfigVehicular.Name = "ConfigVehicular";
            ConfigVehicular.Size = new System.Drawing.Size(125, 22);
            ConfigVehicular.TabIndex = 264;
            // 
            // label50
            // 
            label50.BackColor = System.Drawing.SystemColors.HotTrack;
            label50.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label50.ForeColor = System.Drawing.SystemColors.Window;
            label50.Location = new System.Drawing.Point(610, 266);
            label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label50.Name = "label50";
            label50.Size = new System.Drawing.Size(124, 42);
            label50.TabIndex = 263;
            label50.Text = "Configuracion vehicular";
            label50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // modelo
            // 
            modelo.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            modelo.Location = new System.Drawing.Point(479, 311);
            modelo.Name = "modelo";
            modelo.Size = new System.Drawing.Size(125, 22);
            modelo.TabIndex = 262;
            // 
            // label49
            // 
            label49.BackColor = System.Drawing.SystemColors.HotTrack;
            label49.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label49.ForeColor = System.Drawing.SystemColors.Window;
            label49.Location = new System.Drawing.Point(478, 266);
            label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label49.Name = "label49";
            label49.Size = new System.Drawing.Size(124, 42);
            label49.TabIndex = 261;
            label49.Text = "Modelo";
            label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox13
            // 
            textBox13.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            textBox13.Location = new System.Drawing.Point(348, 311);
            textBox13.Name = "textBox13";
            textBox13.Size = new System.Drawing.Size(125, 22);
            textBox13.TabIndex = 260;
            // 
            // label48
            // 
            label48.BackColor = System.Drawing.SystemColors.HotTrack;
            label48.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label48.ForeColor = System.Drawing.SystemColors.Window;
            label48.Location = new System.Drawing.Point(347, 266);
            label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(124, 42);
            label48.TabIndex = 259;
            label48.Text = "Permiso SCT";
            label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // permisosct
            // 
            permisosct.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            permisosct.Location = new System.Drawing.Point(136, 311);
            permisosct.Name = "permisosct";
            permisosct.Size = new System.Drawing.Size(205, 22);
            permisosct.TabIndex = 258;
            // 
            // label47
            // 
            label47.BackColor = System.Drawing.SystemColors.HotTrack;
            label47.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label47.ForeColor = System.Drawing.SystemColors.Window;
            label47.Location = new System.Drawing.Point(135, 266);
            label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(204, 42);
            label47.TabIndex = 257;
            label47.Text = "Numero Permiso SCT";
            label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // d_rfc
            // 
            d_rfc.Location = new System.Drawing.Point(778, 237);
            d_rfc.MaxLength = 150;
            d_rfc.Name = "d_rfc";
            d_rfc.Size = new System.Drawing.Size(313, 22);
            d_rfc.TabIndex = 247;
            // 
            // label37
            // 
            label37.BackColor = System.Drawing.SystemColors.HotTrack;
            label37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label37.ForeColor = System.Drawing.SystemColors.Window;
            label37.Location = new System.Drawing.Point(778, 204);
            label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(312, 26);
            label37.TabIndex = 246;
            label37.Text = "RFC Remitente Destinatario";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // d_name
            // 
            d_name.Location = new System.Drawing.Point(458, 239);
            d_name.MaxLength = 150;
            d_name.Name = "d_name";
            d_name.Size = new System.Drawing.Size(313, 22);
            d_name.TabIndex = 245;
            // 
            // label38
            // 
            label38.BackColor = System.Drawing.SystemColors.HotTrack;
            label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label38.ForeColor = System.Drawing.SystemColors.Window;
            label38.Location = new System.Drawing.Point(459, 204);
            label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(312, 26);
            label38.TabIndex = 244;
            label38.Text = "Nombre Remitente Destinatario";
            label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            label39.BackColor = System.Drawing.SystemColors.HotTrack;
            label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label39.ForeColor = System.Drawing.SystemColors.Window;
            label39.Location = new System.Drawing.Point(320, 239);
            label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(131, 26);
            label39.TabIndex = 243;
            label39.Text = "00:00:00";
            label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox1
            // 
            comboBox1.BackColor = System.Drawing.Color.Orange;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59" });
            comboBox1.Location = new System.Drawing.Point(257, 239);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(61, 24);
            comboBox1.TabIndex = 242;
            comboBox1.Text = "00";
            // 
            // comboBox2
            // 
            comboBox2.BackColor = System.Drawing.Color.Orange;
            comboBox2.FormattingEnabled = true;
            comboBox2.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59" });
            comboBox2.Location = new System.Drawing.Point(190, 239);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(61, 24);
            comboBox2.TabIndex = 241;
            comboBox2.Text = "00";
            // 
            // comboBox3
            // 
            comboBox3.BackColor = System.Drawing.Color.Orange;
            comboBox3.FormattingEnabled = true;
            comboBox3.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            comboBox3.Location = new System.Drawing.Point(123, 239);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new System.Drawing.Size(61, 24);
            comboBox3.TabIndex = 240;
            comboBox3.Text = "00";
            // 
            // label40
            // 
            label40.BackColor = System.Drawing.SystemColors.HotTrack;
            label40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label40.ForeColor = System.Drawing.SystemColors.Window;
            label40.Location = new System.Drawing.Point(123, 203);
            label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(328, 26);
            label40.TabIndex = 239;
            label40.Text = "Hora LLegada";
            label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker1.Location = new System.Drawing.Point(5, 237);
            dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(115, 22);
            dateTimePicker1.TabIndex = 238;
            // 
            // label41
            // 
            label41.BackColor = System.Drawing.SystemColors.HotTrack;
            label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label41.ForeColor = System.Drawing.SystemColors.Window;
            label41.Location = new System.Drawing.Point(5, 203);
            label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(115, 26);
            label41.TabIndex = 237;
            label41.Text = "Fecha LLegada";
            label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            label42.BackColor = System.Drawing.Color.Gold;
            label42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label42.ForeColor = System.Drawing.SystemColors.MenuText;
            label42.Location = new System.Drawing.Point(51, 176);
            label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(1281, 25);
            label42.TabIndex = 236;
            label42.Text = "Destino";
            label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trfc
            // 
            trfc.Location = new System.Drawing.Point(1088, 147);
            trfc.MaxLength = 150;
            trfc.Name = "trfc";
            trfc.Size = new System.Drawing.Size(206, 22);
            trfc.TabIndex = 216;
            // 
            // label26
            // 
            label26.BackColor = System.Drawing.SystemColors.HotTrack;
            label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label26.ForeColor = System.Drawing.SystemColors.Window;
            label26.Location = new System.Drawing.Point(1088, 114);
            label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(206, 26);
            label26.TabIndex = 215;
            label26.Text = "RFC Remitente Origen";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tnombreremitente
            // 
            tnombreremitente.Location = new System.Drawing.Point(768, 149);
            tnombreremitente.MaxLength = 150;
            tnombreremitente.Name = "tnombreremitente";
            tnombreremitente.Size = new System.Drawing.Size(313, 22);
            tnombreremitente.TabIndex = 214;
            // 
            // label25
            // 
            label25.BackColor = System.Drawing.SystemColors.HotTrack;
            label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label25.ForeColor = System.Drawing.SystemColors.Window;
            label25.Location = new System.Drawing.Point(769, 114);
            label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(312, 26);
            label25.TabIndex = 213;
            label25.Text = "Nombre Remitente Origen";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lhrsalida
            // 
            lhrsalida.BackColor = System.Drawing.SystemColors.HotTrack;
            lhrsalida.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lhrsalida.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lhrsalida.ForeColor = System.Drawing.SystemColors.Window;
            lhrsalida.Location = new System.Drawing.Point(646, 149);
            lhrsalida.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lhrsalida.Name = "lhrsalida";
            lhrsalida.Size = new System.Drawing.Size(115, 26);
            lhrsalida.TabIndex = 212;
            lhrsalida.Text = "00:00:00";
            lhrsalida.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // seg
            // 
            seg.BackColor = System.Drawing.Color.Orange;
            seg.FormattingEnabled = true;
            seg.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59" });
            seg.Location = new System.Drawing.Point(583, 149);
            seg.Name = "seg";
            seg.Size = new System.Drawing.Size(61, 24);
            seg.TabIndex = 211;
            seg.Text = "00";
            // 
            // min
            // 
            min.BackColor = System.Drawing.Color.Orange;
            min.FormattingEnabled = true;
            min.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59" });
            min.Location = new System.Drawing.Point(516, 149);
            min.Name = "min";
            min.Size = new System.Drawing.Size(61, 24);
            min.TabIndex = 210;
            min.Text = "00";
            // 
            // hrs
            // 
            hrs.BackColor = System.Drawing.Color.Orange;
            hrs.FormattingEnabled = true;
            hrs.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            hrs.Location = new System.Drawing.Point(449, 149);
            hrs.Name = "hrs";
            hrs.Size = new System.Drawing.Size(61, 24);
            hrs.TabIndex = 288;
            hrs.Text = "00";
            // 
            // label24
            // 
            label24.BackColor = System.Drawing.SystemColors.HotTrack;
            label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label24.ForeColor = System.Drawing.SystemColors.Window;
            label24.Location = new System.Drawing.Point(449, 113);
            label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(312, 26);
            label24.TabIndex = 208;
            label24.Text = "Hora Salida";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tsalida
            // 
            tsalida.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            tsalida.Location = new System.Drawing.Point(331, 147);
            tsalida.Margin = new System.Windows.Forms.Padding(4);
            tsalida.Name = "tsalida";
            tsalida.Size = new System.Drawing.Size(115, 22);
            tsalida.TabIndex = 287;
            // 
            // label23
            // 
            label23.BackColor = System.Drawing.SystemColors.HotTrack;
            label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label23.ForeColor = System.Drawing.SystemColors.Window;
            label23.Location = new System.Drawing.Point(331, 113);
            label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(115, 26);
            label23.TabIndex = 206;
            label23.Text = "Fecha Salida";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            label22.BackColor = System.Drawing.Color.Gold;
            label22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label22.ForeColor = System.Drawing.SystemColors.MenuText;
            label22.Location = new System.Drawing.Point(332, 88);
            label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(1281, 25);
            label22.TabIndex = 205;
            label22.Text = "Origen";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tinternacional
            // 
            tinternacional.BackColor = System.Drawing.Color.Orange;
            tinternacional.FormattingEnabled = true;
            tinternacional.Items.AddRange(new object[] { "No", "Si" });
            tinternacional.Location = new System.Drawing.Point(141, 149);
            tinternacional.Name = "tinternacional";
            tinternacional.Size = new System.Drawing.Size(183, 24);
            tinternacional.TabIndex = 286;
            // 
            // label21
            // 
            label21.BackColor = System.Drawing.SystemColors.HotTrack;
            label21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label21.ForeColor = System.Drawing.SystemColors.Window;
            label21.Location = new System.Drawing.Point(142, 88);
            label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(182, 42);
            label21.TabIndex = 203;
            label21.Text = "Transporte Internacional";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // distrec
            // 
            distrec.BackColor = System.Drawing.Color.Orange;
            distrec.Location = new System.Drawing.Point(10, 149);
            distrec.Name = "distrec";
            distrec.Size = new System.Drawing.Size(125, 22);
            distrec.TabIndex = 285;
            // 
            // label20
            // 
            label20.BackColor = System.Drawing.SystemColors.HotTrack;
            label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label20.ForeColor = System.Drawing.SystemColors.Window;
            label20.Location = new System.Drawing.Point(10, 88);
            label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(124, 42);
            label20.TabIndex = 201;
            label20.Text = "Total Distancia";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button2
            // 
            button2.Image = global::test2.Properties.Resources.printer;
            button2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            button2.Location = new System.Drawing.Point(773, 21);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(123, 55);
            button2.TabIndex = 337;
            button2.Text = "Impresion";
            button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            button2.UseVisualStyleBackColor = true;
            // 
            // Ordenes_Abiertas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1759, 1055);
            this.Controls.Add(groupBox5);
            this.Controls.Add(ocupado);
            this.Controls.Add(label19);
            this.Controls.Add(noos);
            this.Controls.Add(modo);
            this.Controls.Add(label4);
            this.Controls.Add(noruta);
            this.Controls.Add(panel1);
            this.Controls.Add(menuStrip1);
            this.Name = "Ordenes_Abiertas";
            this.Text = "Ordenes_Abiertas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataot).EndInit();
            ((System.ComponentModel.ISupportInitialize)ocupado).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridrecursos).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridcombus).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modificarServiciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programacionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordenesAbiertasToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataot;
        private System.Windows.Forms.PictureBox ocupado;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox noos;
        private System.Windows.Forms.Label modo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox noruta;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label remolque2;
        private System.Windows.Forms.Label email_operador;
        private System.Windows.Forms.TextBox SubTipoRem;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.TextBox distrecret;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.TextBox noeco;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.TextBox d_noext;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox d_dir;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox ciudadorigen;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.ComboBox clientecartaporte;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox rfc_operador;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox licencia;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox operador;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox prima;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox inciso;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox poliza;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox aseguradora;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox placa;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox ConfigVehicular;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox modelo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox permisosct;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox d_rfc;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox d_name;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox trfc;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tnombreremitente;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lhrsalida;
        private System.Windows.Forms.ComboBox seg;
        private System.Windows.Forms.ComboBox min;
        private System.Windows.Forms.ComboBox hrs;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker tsalida;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox tinternacional;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox distrec;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label shipment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridcombus;
        private System.Windows.Forms.DataGridView gridrecursos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem notificacionInicioRutaToolStripMenuItem;
        private System.Windows.Forms.Label telefono;
        private System.Windows.Forms.ToolStripMenuItem notificacionTerminoRutaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSSinFacturasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSNoCobradasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSSinProcesoCobroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSAbiertasSinFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSNoFinalizadasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordenesAbiertasPorDiaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSAbiertasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oSAbiertasPorDIAToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
