namespace test2
{
    partial class Licencias
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label rfc;
        private System.Windows.Forms.Label empleadosel;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vencimientosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reporteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contratoDeterminadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem altaYBajaEmpleadoToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboname;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.DataGridView gridlicencias;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView gridlic;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox rango;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker datevence;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DateTimePicker dateexp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox categoria;
        private System.Windows.Forms.TextBox nolic;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MenuStrip menuStrip7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.Label modo;
        private System.Windows.Forms.PictureBox ocupado;
        private System.Windows.Forms.ToolStripMenuItem modificaToolStripMenuItem;
        private System.Windows.Forms.TextBox telefono;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewButtonColumn Seleccionar;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar;


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.rfc = new System.Windows.Forms.Label();
            this.empleadosel = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vencimientosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contratoDeterminadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.altaYBajaEmpleadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.cboname = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.gridlicencias = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.email = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.telefono = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gridlic = new System.Windows.Forms.DataGridView();
            this.button4 = new System.Windows.Forms.Button();
            this.rango = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.datevence = new DateTimePickerTexto();
            this.label19 = new System.Windows.Forms.Label();
            this.dateexp = new DateTimePickerTexto();
            this.label18 = new System.Windows.Forms.Label();
            this.categoria = new System.Windows.Forms.TextBox();
            this.nolic = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.menuStrip7 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modo = new System.Windows.Forms.Label();
            this.ocupado = new System.Windows.Forms.PictureBox();
            this.Seleccionar = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Eliminar = new System.Windows.Forms.DataGridViewImageColumn();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridlicencias)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridlic)).BeginInit();
            this.menuStrip7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).BeginInit();
            this.SuspendLayout();
            // 
            // rfc
            // 
            this.rfc.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rfc.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rfc.Location = new System.Drawing.Point(1026, 109);
            this.rfc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.rfc.Name = "rfc";
            this.rfc.Size = new System.Drawing.Size(168, 28);
            this.rfc.TabIndex = 123;
            // 
            // empleadosel
            // 
            this.empleadosel.BackColor = System.Drawing.SystemColors.HotTrack;
            this.empleadosel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.empleadosel.Location = new System.Drawing.Point(597, 109);
            this.empleadosel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.empleadosel.Name = "empleadosel";
            this.empleadosel.Size = new System.Drawing.Size(421, 28);
            this.empleadosel.TabIndex = 122;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Silver;
            this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem,
            this.vencimientosToolStripMenuItem,
            this.reporteToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1671, 33);
            this.menuStrip1.TabIndex = 118;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Image = global::test2.Properties.Resources.EXIT;
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(81, 29);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // vencimientosToolStripMenuItem
            // 
            this.vencimientosToolStripMenuItem.Name = "vencimientosToolStripMenuItem";
            this.vencimientosToolStripMenuItem.Size = new System.Drawing.Size(137, 29);
            this.vencimientosToolStripMenuItem.Text = "Vencimientos";
            this.vencimientosToolStripMenuItem.Click += new System.EventHandler(this.vencimientosToolStripMenuItem_Click);
            // 
            // reporteToolStripMenuItem
            // 
            this.reporteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contratoDeterminadoToolStripMenuItem,
            this.altaYBajaEmpleadoToolStripMenuItem});
            this.reporteToolStripMenuItem.Name = "reporteToolStripMenuItem";
            this.reporteToolStripMenuItem.Size = new System.Drawing.Size(89, 29);
            this.reporteToolStripMenuItem.Text = "Reporte";
            // 
            // contratoDeterminadoToolStripMenuItem
            // 
            this.contratoDeterminadoToolStripMenuItem.Name = "contratoDeterminadoToolStripMenuItem";
            this.contratoDeterminadoToolStripMenuItem.Size = new System.Drawing.Size(279, 30);
            this.contratoDeterminadoToolStripMenuItem.Text = "Contrato Determinado";
            // 
            // altaYBajaEmpleadoToolStripMenuItem
            // 
            this.altaYBajaEmpleadoToolStripMenuItem.Name = "altaYBajaEmpleadoToolStripMenuItem";
            this.altaYBajaEmpleadoToolStripMenuItem.Size = new System.Drawing.Size(279, 30);
            this.altaYBajaEmpleadoToolStripMenuItem.Text = "Alta y Baja Empleado";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label2.Location = new System.Drawing.Point(18, 81);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(421, 28);
            this.label2.TabIndex = 119;
            this.label2.Text = "Empleado";
            // 
            // cboname
            // 
            this.cboname.AllowDrop = true;
            this.cboname.FormattingEnabled = true;
            this.cboname.Location = new System.Drawing.Point(22, 113);
            this.cboname.Margin = new System.Windows.Forms.Padding(4);
            this.cboname.Name = "cboname";
            this.cboname.Size = new System.Drawing.Size(415, 24);
            this.cboname.TabIndex = 120;
            this.cboname.Leave += new System.EventHandler(this.cboname_Leave);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new System.Drawing.Point(17, 142);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1621, 638);
            this.tabControl1.TabIndex = 124;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.gridlicencias);
            this.tabPage7.Controls.Add(this.panel3);
            this.tabPage7.Controls.Add(this.menuStrip7);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(1613, 609);
            this.tabPage7.TabIndex = 7;
            this.tabPage7.Text = "Licencias Conducir";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // gridlicencias
            // 
            this.gridlicencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridlicencias.Location = new System.Drawing.Point(9, 440);
            this.gridlicencias.Name = "gridlicencias";
            this.gridlicencias.RowTemplate.Height = 24;
            this.gridlicencias.Size = new System.Drawing.Size(963, 150);
            this.gridlicencias.TabIndex = 120;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel3.Controls.Add(this.email);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.telefono);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.gridlic);
            this.panel3.Controls.Add(this.button4);
            this.panel3.Controls.Add(this.rango);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.datevence);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Controls.Add(this.dateexp);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.categoria);
            this.panel3.Controls.Add(this.nolic);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Location = new System.Drawing.Point(9, 37);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1189, 306);
            this.panel3.TabIndex = 119;
            // 
            // email
            // 
            this.email.Location = new System.Drawing.Point(206, 107);
            this.email.MaxLength = 40;
            this.email.Name = "email";
            this.email.Size = new System.Drawing.Size(509, 22);
            this.email.TabIndex = 102;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label3.Location = new System.Drawing.Point(206, 76);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(509, 28);
            this.label3.TabIndex = 101;
            this.label3.Text = "Email Corporativo";
            // 
            // telefono
            // 
            this.telefono.Location = new System.Drawing.Point(20, 106);
            this.telefono.MaxLength = 10;
            this.telefono.Name = "telefono";
            this.telefono.Size = new System.Drawing.Size(162, 22);
            this.telefono.TabIndex = 100;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(17, 75);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 28);
            this.label1.TabIndex = 99;
            this.label1.Text = "Telefono Corporativo";
            // 
            // gridlic
            // 
            this.gridlic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridlic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Seleccionar,
            this.Eliminar});
            this.gridlic.Location = new System.Drawing.Point(20, 153);
            this.gridlic.Name = "gridlic";
            this.gridlic.RowTemplate.Height = 24;
            this.gridlic.Size = new System.Drawing.Size(1112, 150);
            this.gridlic.TabIndex = 98;
            this.gridlic.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridlic_CellClick);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(981, 49);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(160, 26);
            this.button4.TabIndex = 97;
            this.button4.Text = "Upload Documentos";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // rango
            // 
            this.rango.Location = new System.Drawing.Point(757, 53);
            this.rango.MaxLength = 10;
            this.rango.Name = "rango";
            this.rango.Size = new System.Drawing.Size(162, 22);
            this.rango.TabIndex = 96;
            this.rango.Text = "20";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label17.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label17.Location = new System.Drawing.Point(754, 17);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(165, 28);
            this.label17.TabIndex = 95;
            this.label17.Text = "Rango Aviso Dias";
            // 
            // datevence
            // 
            this.datevence.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datevence.Location = new System.Drawing.Point(570, 51);
            this.datevence.Margin = new System.Windows.Forms.Padding(4);
            this.datevence.Name = "datevence";
            this.datevence.Size = new System.Drawing.Size(162, 22);
            this.datevence.TabIndex = 94;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label19.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label19.Location = new System.Drawing.Point(567, 17);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(165, 28);
            this.label19.TabIndex = 93;
            this.label19.Text = "Fecha vencimiento";
            // 
            // dateexp
            // 
            this.dateexp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateexp.Location = new System.Drawing.Point(397, 51);
            this.dateexp.Margin = new System.Windows.Forms.Padding(4);
            this.dateexp.Name = "dateexp";
            this.dateexp.Size = new System.Drawing.Size(162, 22);
            this.dateexp.TabIndex = 92;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label18.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label18.Location = new System.Drawing.Point(394, 17);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(165, 28);
            this.label18.TabIndex = 89;
            this.label18.Text = "Fecha expedicion";
            // 
            // categoria
            // 
            this.categoria.Location = new System.Drawing.Point(206, 51);
            this.categoria.MaxLength = 10;
            this.categoria.Name = "categoria";
            this.categoria.Size = new System.Drawing.Size(162, 22);
            this.categoria.TabIndex = 88;
            // 
            // nolic
            // 
            this.nolic.Location = new System.Drawing.Point(20, 50);
            this.nolic.MaxLength = 30;
            this.nolic.Name = "nolic";
            this.nolic.Size = new System.Drawing.Size(162, 22);
            this.nolic.TabIndex = 87;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label15.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label15.Location = new System.Drawing.Point(17, 17);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(165, 28);
            this.label15.TabIndex = 79;
            this.label15.Text = "No. Licencia";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label16.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label16.Location = new System.Drawing.Point(206, 17);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(162, 28);
            this.label16.TabIndex = 81;
            this.label16.Text = "Categoria";
            // 
            // menuStrip7
            // 
            this.menuStrip7.BackColor = System.Drawing.Color.DarkGray;
            this.menuStrip7.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.menuStrip7.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.modificaToolStripMenuItem});
            this.menuStrip7.Location = new System.Drawing.Point(0, 0);
            this.menuStrip7.Name = "menuStrip7";
            this.menuStrip7.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip7.Size = new System.Drawing.Size(1613, 33);
            this.menuStrip7.TabIndex = 115;
            this.menuStrip7.Text = "menuStrip7";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = global::test2.Properties.Resources.CONSUL1;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(123, 29);
            this.toolStripMenuItem8.Text = "Alta Docs";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Image = global::test2.Properties.Resources._new;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(102, 29);
            this.toolStripMenuItem9.Text = "Grabar";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // modificaToolStripMenuItem
            // 
            this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            this.modificaToolStripMenuItem.Size = new System.Drawing.Size(98, 29);
            this.modificaToolStripMenuItem.Text = "Modifica";
            this.modificaToolStripMenuItem.Click += new System.EventHandler(this.modificaToolStripMenuItem_Click);
            // 
            // modo
            // 
            this.modo.AutoSize = true;
            this.modo.Location = new System.Drawing.Point(602, 81);
            this.modo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.modo.Name = "modo";
            this.modo.Size = new System.Drawing.Size(43, 17);
            this.modo.TabIndex = 121;
            this.modo.Text = "Modo";
            // 
            // ocupado
            // 
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Location = new System.Drawing.Point(22, 45);
            this.ocupado.Margin = new System.Windows.Forms.Padding(4);
            this.ocupado.Name = "ocupado";
            this.ocupado.Size = new System.Drawing.Size(40, 32);
            this.ocupado.TabIndex = 180;
            this.ocupado.TabStop = false;
            // 
            // Seleccionar
            // 
            this.Seleccionar.HeaderText = "Descarga";
            this.Seleccionar.Name = "Seleccionar";
            // 
            // Eliminar
            // 
            this.Eliminar.HeaderText = "Eliminar";
            this.Eliminar.Image = global::test2.Properties.Resources.accept;
            this.Eliminar.Name = "Eliminar";
            //
            // Licencias
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1671, 808);
            this.Controls.Add(this.ocupado);
            this.Controls.Add(this.modo);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.rfc);
            this.Controls.Add(this.empleadosel);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboname);
            this.Name = "Licencias";
            this.Text = "Licencias";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridlicencias)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridlic)).EndInit();
            this.menuStrip7.ResumeLayout(false);
            this.menuStrip7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
