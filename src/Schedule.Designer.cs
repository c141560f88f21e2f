namespace test2
{
    partial class Schedule
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.horas = new System.Windows.Forms.Label();
            this.namemi = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.consulta = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.anio = new System.Windows.Forms.ComboBox();
            this.lconsecutivo = new System.Windows.Forms.Label();
            this.mes = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.lDia = new System.Windows.Forms.Label();
            this.opciones = new System.Windows.Forms.ComboBox();
            this.picwho = new System.Windows.Forms.PictureBox();
            this.imgstd = new System.Windows.Forms.PictureBox();
            this.modo = new System.Windows.Forms.Label();
            this.p36 = new System.Windows.Forms.Panel();
            this.flag36 = new System.Windows.Forms.Label();
            this.Ib36 = new System.Windows.Forms.PictureBox();
            this.LT36 = new System.Windows.Forms.Label();
            this.LD36 = new System.Windows.Forms.Label();
            this.p35 = new System.Windows.Forms.Panel();
            this.flag35 = new System.Windows.Forms.Label();
            this.Ib35 = new System.Windows.Forms.PictureBox();
            this.LT35 = new System.Windows.Forms.Label();
            this.LD35 = new System.Windows.Forms.Label();
            this.p34 = new System.Windows.Forms.Panel();
            this.flag34 = new System.Windows.Forms.Label();
            this.Ib34 = new System.Windows.Forms.PictureBox();
            this.LT34 = new System.Windows.Forms.Label();
            this.LD34 = new System.Windows.Forms.Label();
            this.p33 = new System.Windows.Forms.Panel();
            this.flag33 = new System.Windows.Forms.Label();
            this.Ib33 = new System.Windows.Forms.PictureBox();
            this.LT33 = new System.Windows.Forms.Label();
            this.LD33 = new System.Windows.Forms.Label();
            this.p32 = new System.Windows.Forms.Panel();
            this.flag32 = new System.Windows.Forms.Label();
            this.Ib32 = new System.Windows.Forms.PictureBox();
            this.LT32 = new System.Windows.Forms.Label();
            this.LD32 = new System.Windows.Forms.Label();
            this.p31 = new System.Windows.Forms.Panel();
            this.flag31 = new System.Windows.Forms.Label();
            this.Ib31 = new System.Windows.Forms.PictureBox();
            this.LT31 = new System.Windows.Forms.Label();
            this.LD31 = new System.Windows.Forms.Label();
            this.p30 = new System.Windows.Forms.Panel();
            this.flag30 = new System.Windows.Forms.Label();
            this.Ib30 = new System.Windows.Forms.PictureBox();
            this.LT30 = new System.Windows.Forms.Label();
            this.LD30 = new System.Windows.Forms.Label();
            this.p29 = new System.Windows.Forms.Panel();
            this.flag29 = new System.Windows.Forms.Label();
            this.Ib29 = new System.Windows.Forms.PictureBox();
            this.LT29 = new System.Windows.Forms.Label();
            this.LD29 = new System.Windows.Forms.Label();
            this.p28 = new System.Windows.Forms.Panel();
            this.flag28 = new System.Windows.Forms.Label();
            this.Ib28 = new System.Windows.Forms.PictureBox();
            this.LT28 = new System.Windows.Forms.Label();
            this.LD28 = new System.Windows.Forms.Label();
            this.p27 = new System.Windows.Forms.Panel();
            this.flag27 = new System.Windows.Forms.Label();
            this.Ib27 = new System.Windows.Forms.PictureBox();
            this.LT27 = new System.Windows.Forms.Label();
            this.LD27 = new System.Windows.Forms.Label();
            this.p26 = new System.Windows.Forms.Panel();
            this.flag26 = new System.Windows.Forms.Label();
            this.Ib26 = new System.Windows.Forms.PictureBox();
            this.LT26 = new System.Windows.Forms.Label();
            this.LD26 = new System.Windows.Forms.Label();
            this.p25 = new System.Windows.Forms.Panel();
            this.flag25 = new System.Windows.Forms.Label();
            this.Ib25 = new System.Windows.Forms.PictureBox();
            this.LT25 = new System.Windows.Forms.Label();
            this.LD25 = new System.Windows.Forms.Label();
            this.p24 = new System.Windows.Forms.Panel();
            this.flag24 = new System.Windows.Forms.Label();
            this.Ib24 = new System.Windows.Forms.PictureBox();
            this.LT24 = new System.Windows.Forms.Label();
            this.LD24 = new System.Windows.Forms.Label();
            this.p23 = new System.Windows.Forms.Panel();
            this.flag23 = new System.Windows.Forms.Label();
            this.Ib23 = new System.Windows.Forms.PictureBox();
            this.LT23 = new System.Windows.Forms.Label();
            this.LD23 = new System.Windows.Forms.Label();
            this.p22 = new System.Windows.Forms.Panel();
            this.flag22 = new System.Windows.Forms.Label();
            this.Ib22 = new System.Windows.Forms.PictureBox();
            this.LT22 = new System.Windows.Forms.Label();
            this.LD22 = new System.Windows.Forms.Label();
            this.p21 = new System.Windows.Forms.Panel();
            this.flag21 = new System.Windows.Forms.Label();
            this.Ib21 = new System.Windows.Forms.PictureBox();
            this.LT21 = new System.Windows.Forms.Label();
            this.LD21 = new System.Windows.Forms.Label();
            this.p20 = new System.Windows.Forms.Panel();
            this.flag20 = new System.Windows.Forms.Label();
            this.Ib20 = new System.Windows.Forms.PictureBox();
            this.LT20 = new System.Windows.Forms.Label();
            this.LD20 = new System.Windows.Forms.Label();
            this.p19 = new System.Windows.Forms.Panel();
            this.flag19 = new System.Windows.Forms.Label();
            this.Ib19 = new System.Windows.Forms.PictureBox();
            this.LT19 = new System.Windows.Forms.Label();
            this.LD19 = new System.Windows.Forms.Label();
            this.p18 = new System.Windows.Forms.Panel();
            this.flag18 = new System.Windows.Forms.Label();
            this.Ib18 = new System.Windows.Forms.PictureBox();
            this.LT18 = new System.Windows.Forms.Label();
            this.LD18 = new System.Windows.Forms.Label();
            this.p17 = new System.Windows.Forms.Panel();
            this.flag17 = new System.Windows.Forms.Label();
            this.Ib17 = new System.Windows.Forms.PictureBox();
            this.LT17 = new System.Windows.Forms.Label();
            this.LD17 = new System.Windows.Forms.Label();
            this.p16 = new System.Windows.Forms.Panel();
            this.flag16 = new System.Windows.Forms.Label();
            this.Ib16 = new System.Windows.Forms.PictureBox();
            this.LT16 = new System.Windows.Forms.Label();
            this.LD16 = new System.Windows.Forms.Label();
            this.p15 = new System.Windows.Forms.Panel();
            this.flag15 = new System.Windows.Forms.Label();
            this.Ib15 = new System.Windows.Forms.PictureBox();
            this.LT15 = new System.Windows.Forms.Label();
            this.LD15 = new System.Windows.Forms.Label();
            this.p14 = new System.Windows.Forms.Panel();
            this.flag14 = new System.Windows.Forms.Label();
            this.Ib14 = new System.Windows.Forms.PictureBox();
            this.LT14 = new System.Windows.Forms.Label();
            this.LD14 = new System.Windows.Forms.Label();
            this.p7 = new System.Windows.Forms.Panel();
            this.flag7 = new System.Windows.Forms.Label();
            this.Ib7 = new System.Windows.Forms.PictureBox();
            this.LT7 = new System.Windows.Forms.Label();
            this.LD7 = new System.Windows.Forms.Label();
            this.p13 = new System.Windows.Forms.Panel();
            this.flag13 = new System.Windows.Forms.Label();
            this.Ib13 = new System.Windows.Forms.PictureBox();
            this.LT13 = new System.Windows.Forms.Label();
            this.LD13 = new System.Windows.Forms.Label();
            this.p6 = new System.Windows.Forms.Panel();
            this.flag6 = new System.Windows.Forms.Label();
            this.Ib6 = new System.Windows.Forms.PictureBox();
            this.LT6 = new System.Windows.Forms.Label();
            this.LD6 = new System.Windows.Forms.Label();
            this.p12 = new System.Windows.Forms.Panel();
            this.flag12 = new System.Windows.Forms.Label();
            this.Ib12 = new System.Windows.Forms.PictureBox();
            this.LT12 = new System.Windows.Forms.Label();
            this.LD12 = new System.Windows.Forms.Label();
            this.p5 = new System.Windows.Forms.Panel();
            this.flag5 = new System.Windows.Forms.Label();
            this.Ib5 = new System.Windows.Forms.PictureBox();
            this.LT5 = new System.Windows.Forms.Label();
            this.LD5 = new System.Windows.Forms.Label();
            this.p11 = new System.Windows.Forms.Panel();
            this.flag11 = new System.Windows.Forms.Label();
            this.Ib11 = new System.Windows.Forms.PictureBox();
            this.LT11 = new System.Windows.Forms.Label();
            this.LD11 = new System.Windows.Forms.Label();
            this.p4 = new System.Windows.Forms.Panel();
            this.flag4 = new System.Windows.Forms.Label();
            this.Ib4 = new System.Windows.Forms.PictureBox();
            this.LT4 = new System.Windows.Forms.Label();
            this.LD4 = new System.Windows.Forms.Label();
            this.p10 = new System.Windows.Forms.Panel();
            this.flag10 = new System.Windows.Forms.Label();
            this.Ib10 = new System.Windows.Forms.PictureBox();
            this.LT10 = new System.Windows.Forms.Label();
            this.LD10 = new System.Windows.Forms.Label();
            this.p3 = new System.Windows.Forms.Panel();
            this.flag3 = new System.Windows.Forms.Label();
            this.Ib3 = new System.Windows.Forms.PictureBox();
            this.LT3 = new System.Windows.Forms.Label();
            this.LD3 = new System.Windows.Forms.Label();
            this.p9 = new System.Windows.Forms.Panel();
            this.flag9 = new System.Windows.Forms.Label();
            this.Ib9 = new System.Windows.Forms.PictureBox();
            this.LT9 = new System.Windows.Forms.Label();
            this.LD9 = new System.Windows.Forms.Label();
            this.p2 = new System.Windows.Forms.Panel();
            this.flag2 = new System.Windows.Forms.Label();
            this.Ib2 = new System.Windows.Forms.PictureBox();
            this.LT2 = new System.Windows.Forms.Label();
            this.LD2 = new System.Windows.Forms.Label();
            this.p8 = new System.Windows.Forms.Panel();
            this.flag8 = new System.Windows.Forms.Label();
            this.Ib8 = new System.Windows.Forms.PictureBox();
            this.LT8 = new System.Windows.Forms.Label();
            this.LD8 = new System.Windows.Forms.Label();
            this.p1 = new System.Windows.Forms.Panel();
            this.flag1 = new System.Windows.Forms.Label();
            this.Ib1 = new System.Windows.Forms.PictureBox();
            this.LT1 = new System.Windows.Forms.Label();
            this.LD1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelusuarios = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.gridusuarios = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewImageColumn();
            this.label14 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.frespuesta = new System.Windows.Forms.DateTimePicker();
            this.button4 = new System.Windows.Forms.Button();
            this.descripcion = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.gridattachedimage = new System.Windows.Forms.DataGridView();
            this.button2 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.GridSeguimiento = new System.Windows.Forms.DataGridView();
            this.label10 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.Gridfiles = new System.Windows.Forms.DataGridView();
            this.elmensaje = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ticket = new System.Windows.Forms.Label();
            this.hrasol = new System.Windows.Forms.Label();
            this.solicita = new System.Windows.Forms.Label();
            this.gridhrs = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewImageColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.button6 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picwho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgstd)).BeginInit();
            this.p36.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib36)).BeginInit();
            this.p35.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib35)).BeginInit();
            this.p34.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib34)).BeginInit();
            this.p33.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib33)).BeginInit();
            this.p32.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib32)).BeginInit();
            this.p31.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib31)).BeginInit();
            this.p30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib30)).BeginInit();
            this.p29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib29)).BeginInit();
            this.p28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib28)).BeginInit();
            this.p27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib27)).BeginInit();
            this.p26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib26)).BeginInit();
            this.p25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib25)).BeginInit();
            this.p24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib24)).BeginInit();
            this.p23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib23)).BeginInit();
            this.p22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib22)).BeginInit();
            this.p21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib21)).BeginInit();
            this.p20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib20)).BeginInit();
            this.p19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib19)).BeginInit();
            this.p18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib18)).BeginInit();
            this.p17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib17)).BeginInit();
            this.p16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib16)).BeginInit();
            this.p15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib15)).BeginInit();
            this.p14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib14)).BeginInit();
            this.p7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib7)).BeginInit();
            this.p13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib13)).BeginInit();
            this.p6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib6)).BeginInit();
            this.p12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib12)).BeginInit();
            this.p5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib5)).BeginInit();
            this.p11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib11)).BeginInit();
            this.p4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib4)).BeginInit();
            this.p10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib10)).BeginInit();
            this.p3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib3)).BeginInit();
            this.p9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib9)).BeginInit();
            this.p2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib2)).BeginInit();
            this.p8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib8)).BeginInit();
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ib1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelusuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridusuarios)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridattachedimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridSeguimiento)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gridfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridhrs)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.horas);
            this.panel1.Controls.Add(this.namemi);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.consulta);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Location = new System.Drawing.Point(5, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(833, 52);
            this.panel1.TabIndex = 129;
            // 
            // horas
            // 
            this.horas.AutoSize = true;
            this.horas.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horas.ForeColor = System.Drawing.SystemColors.Window;
            this.horas.Location = new System.Drawing.Point(737, 4);
            this.horas.Name = "horas";
            this.horas.Size = new System.Drawing.Size(52, 17);
            this.horas.TabIndex = 277;
            this.horas.Text = "label1";
            // 
            // namemi
            // 
            this.namemi.AutoSize = true;
            this.namemi.Location = new System.Drawing.Point(508, 6);
            this.namemi.Name = "namemi";
            this.namemi.Size = new System.Drawing.Size(43, 13);
            this.namemi.TabIndex = 130;
            this.namemi.Text = "Usuario";
            // 
            // button5
            // 
            this.button5.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button5.Image = global::test2.Properties.Resources.SALIR;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button5.Location = new System.Drawing.Point(0, 0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(61, 49);
            this.button5.TabIndex = 56;
            this.button5.Text = "Salir";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // consulta
            // 
            this.consulta.AutoSize = true;
            this.consulta.Location = new System.Drawing.Point(606, 12);
            this.consulta.Name = "consulta";
            this.consulta.Size = new System.Drawing.Size(34, 13);
            this.consulta.TabIndex = 3;
            this.consulta.Text = "Modo";
            // 
            // button9
            // 
            this.button9.Image = global::test2.Properties.Resources.new1;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button9.Location = new System.Drawing.Point(67, 1);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(61, 48);
            this.button9.TabIndex = 57;
            this.button9.Text = "Alta";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button9.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.picwho);
            this.panel2.Controls.Add(this.imgstd);
            this.panel2.Controls.Add(this.modo);
            this.panel2.Controls.Add(this.p36);
            this.panel2.Controls.Add(this.p35);
            this.panel2.Controls.Add(this.p34);
            this.panel2.Controls.Add(this.p33);
            this.panel2.Controls.Add(this.p32);
            this.panel2.Controls.Add(this.p31);
            this.panel2.Controls.Add(this.p30);
            this.panel2.Controls.Add(this.p29);
            this.panel2.Controls.Add(this.p28);
            this.panel2.Controls.Add(this.p27);
            this.panel2.Controls.Add(this.p26);
            this.panel2.Controls.Add(this.p25);
            this.panel2.Controls.Add(this.p24);
            this.panel2.Controls.Add(this.p23);
            this.panel2.Controls.Add(this.p22);
            this.panel2.Controls.Add(this.p21);
            this.panel2.Controls.Add(this.p20);
            this.panel2.Controls.Add(this.p19);
            this.panel2.Controls.Add(this.p18);
            this.panel2.Controls.Add(this.p17);
            this.panel2.Controls.Add(this.p16);
            this.panel2.Controls.Add(this.p15);
            this.panel2.Controls.Add(this.p14);
            this.panel2.Controls.Add(this.p7);
            this.panel2.Controls.Add(this.p13);
            this.panel2.Controls.Add(this.p6);
            this.panel2.Controls.Add(this.p12);
            this.panel2.Controls.Add(this.p5);
            this.panel2.Controls.Add(this.p11);
            this.panel2.Controls.Add(this.p4);
            this.panel2.Controls.Add(this.p10);
            this.panel2.Controls.Add(this.p3);
            this.panel2.Controls.Add(this.p9);
            this.panel2.Controls.Add(this.p2);
            this.panel2.Controls.Add(this.p8);
            this.panel2.Controls.Add(this.p1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(2, 88);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1099, 682);
            this.panel2.TabIndex = 130;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel6.Controls.Add(this.anio);
            this.panel6.Controls.Add(this.lconsecutivo);
            this.panel6.Controls.Add(this.mes);
            this.panel6.Controls.Add(this.button3);
            this.panel6.Controls.Add(this.lDia);
            this.panel6.Controls.Add(this.opciones);
            this.panel6.Location = new System.Drawing.Point(3, 41);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(125, 452);
            this.panel6.TabIndex = 278;
            // 
            // anio
            // 
            this.anio.FormattingEnabled = true;
            this.anio.Items.AddRange(new object[] {
            "2025",
            "2026",
            "2027"});
            this.anio.Location = new System.Drawing.Point(1, 9);
            this.anio.Name = "anio";
            this.anio.Size = new System.Drawing.Size(121, 21);
            this.anio.TabIndex = 272;
            this.anio.Text = "2025";
            // 
            // lconsecutivo
            // 
            this.lconsecutivo.AutoSize = true;
            this.lconsecutivo.Location = new System.Drawing.Point(7, 304);
            this.lconsecutivo.Name = "lconsecutivo";
            this.lconsecutivo.Size = new System.Drawing.Size(13, 13);
            this.lconsecutivo.TabIndex = 277;
            this.lconsecutivo.Text = "0";
            // 
            // mes
            // 
            this.mes.FormattingEnabled = true;
            this.mes.Location = new System.Drawing.Point(0, 36);
            this.mes.Name = "mes";
            this.mes.Size = new System.Drawing.Size(121, 21);
            this.mes.TabIndex = 273;
            // 
            // button3
            // 
            this.button3.Image = global::test2.Properties.Resources.browse;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.Location = new System.Drawing.Point(1, 157);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(69, 48);
            this.button3.TabIndex = 136;
            this.button3.Text = "Buscar";
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lDia
            // 
            this.lDia.AutoSize = true;
            this.lDia.Location = new System.Drawing.Point(1, 96);
            this.lDia.Name = "lDia";
            this.lDia.Size = new System.Drawing.Size(13, 13);
            this.lDia.TabIndex = 275;
            this.lDia.Text = "0";
            // 
            // opciones
            // 
            this.opciones.FormattingEnabled = true;
            this.opciones.Items.AddRange(new object[] {
            "TO-Todas",
            "RP-Recibidas Pendientes",
            "RF-Recibidas Finalizadas",
            "EP-Enviadas Pendientes",
            "EF-Enviadas Finalizadas"});
            this.opciones.Location = new System.Drawing.Point(1, 63);
            this.opciones.Name = "opciones";
            this.opciones.Size = new System.Drawing.Size(121, 21);
            this.opciones.TabIndex = 274;
            // 
            // picwho
            // 
            this.picwho.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.picwho.Image = global::test2.Properties.Resources.who;
            this.picwho.Location = new System.Drawing.Point(850, 619);
            this.picwho.Name = "picwho";
            this.picwho.Size = new System.Drawing.Size(119, 60);
            this.picwho.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picwho.TabIndex = 276;
            this.picwho.TabStop = false;
            this.picwho.Visible = false;
            // 
            // imgstd
            // 
            this.imgstd.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.imgstd.Location = new System.Drawing.Point(977, 619);
            this.imgstd.Name = "imgstd";
            this.imgstd.Size = new System.Drawing.Size(119, 60);
            this.imgstd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgstd.TabIndex = 239;
            this.imgstd.TabStop = false;
            this.imgstd.Visible = false;
            // 
            // modo
            // 
            this.modo.AutoSize = true;
            this.modo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modo.ForeColor = System.Drawing.Color.DarkRed;
            this.modo.Location = new System.Drawing.Point(10, 510);
            this.modo.Name = "modo";
            this.modo.Size = new System.Drawing.Size(37, 20);
            this.modo.TabIndex = 4;
            this.modo.Text = "Ver";
            // 
            // p36
            // 
            this.p36.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p36.Controls.Add(this.flag36);
            this.p36.Controls.Add(this.Ib36);
            this.p36.Controls.Add(this.LT36);
            this.p36.Controls.Add(this.LD36);
            this.p36.Location = new System.Drawing.Point(125, 581);
            this.p36.Name = "p36";
            this.p36.Size = new System.Drawing.Size(125, 104);
            this.p36.TabIndex = 271;
            // 
            // flag36
            // 
            this.flag36.BackColor = System.Drawing.Color.Red;
            this.flag36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag36.ForeColor = System.Drawing.Color.LightYellow;
            this.flag36.Location = new System.Drawing.Point(79, 0);
            this.flag36.Name = "flag36";
            this.flag36.Size = new System.Drawing.Size(29, 19);
            this.flag36.TabIndex = 238;
            this.flag36.Text = "1";
            this.flag36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib36
            // 
            this.Ib36.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib36.Location = new System.Drawing.Point(3, 41);
            this.Ib36.Name = "Ib36";
            this.Ib36.Size = new System.Drawing.Size(119, 60);
            this.Ib36.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib36.TabIndex = 237;
            this.Ib36.TabStop = false;
            this.Ib36.Click += new System.EventHandler(this.Ib36_Click);
            // 
            // LT36
            // 
            this.LT36.BackColor = System.Drawing.Color.Blue;
            this.LT36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT36.ForeColor = System.Drawing.Color.LightYellow;
            this.LT36.Location = new System.Drawing.Point(0, 19);
            this.LT36.Name = "LT36";
            this.LT36.Size = new System.Drawing.Size(122, 19);
            this.LT36.TabIndex = 236;
            this.LT36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD36
            // 
            this.LD36.BackColor = System.Drawing.Color.Red;
            this.LD36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD36.ForeColor = System.Drawing.Color.LightYellow;
            this.LD36.Location = new System.Drawing.Point(14, 0);
            this.LD36.Name = "LD36";
            this.LD36.Size = new System.Drawing.Size(29, 19);
            this.LD36.TabIndex = 235;
            this.LD36.Text = "1";
            this.LD36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p35
            // 
            this.p35.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p35.Controls.Add(this.flag35);
            this.p35.Controls.Add(this.Ib35);
            this.p35.Controls.Add(this.LT35);
            this.p35.Controls.Add(this.LD35);
            this.p35.Location = new System.Drawing.Point(896, 474);
            this.p35.Name = "p35";
            this.p35.Size = new System.Drawing.Size(125, 104);
            this.p35.TabIndex = 270;
            // 
            // flag35
            // 
            this.flag35.BackColor = System.Drawing.Color.Red;
            this.flag35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag35.ForeColor = System.Drawing.Color.LightYellow;
            this.flag35.Location = new System.Drawing.Point(79, 0);
            this.flag35.Name = "flag35";
            this.flag35.Size = new System.Drawing.Size(29, 19);
            this.flag35.TabIndex = 238;
            this.flag35.Text = "1";
            this.flag35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib35
            // 
            this.Ib35.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib35.Location = new System.Drawing.Point(3, 41);
            this.Ib35.Name = "Ib35";
            this.Ib35.Size = new System.Drawing.Size(119, 60);
            this.Ib35.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib35.TabIndex = 237;
            this.Ib35.TabStop = false;
            this.Ib35.Click += new System.EventHandler(this.Ib35_Click);
            // 
            // LT35
            // 
            this.LT35.BackColor = System.Drawing.Color.Blue;
            this.LT35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT35.ForeColor = System.Drawing.Color.LightYellow;
            this.LT35.Location = new System.Drawing.Point(0, 19);
            this.LT35.Name = "LT35";
            this.LT35.Size = new System.Drawing.Size(122, 19);
            this.LT35.TabIndex = 236;
            this.LT35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD35
            // 
            this.LD35.BackColor = System.Drawing.Color.Red;
            this.LD35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD35.ForeColor = System.Drawing.Color.LightYellow;
            this.LD35.Location = new System.Drawing.Point(14, 0);
            this.LD35.Name = "LD35";
            this.LD35.Size = new System.Drawing.Size(29, 19);
            this.LD35.TabIndex = 235;
            this.LD35.Text = "1";
            this.LD35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p34
            // 
            this.p34.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p34.Controls.Add(this.flag34);
            this.p34.Controls.Add(this.Ib34);
            this.p34.Controls.Add(this.LT34);
            this.p34.Controls.Add(this.LD34);
            this.p34.Location = new System.Drawing.Point(768, 474);
            this.p34.Name = "p34";
            this.p34.Size = new System.Drawing.Size(125, 104);
            this.p34.TabIndex = 265;
            // 
            // flag34
            // 
            this.flag34.BackColor = System.Drawing.Color.Red;
            this.flag34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag34.ForeColor = System.Drawing.Color.LightYellow;
            this.flag34.Location = new System.Drawing.Point(79, 0);
            this.flag34.Name = "flag34";
            this.flag34.Size = new System.Drawing.Size(29, 19);
            this.flag34.TabIndex = 238;
            this.flag34.Text = "1";
            this.flag34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib34
            // 
            this.Ib34.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib34.Location = new System.Drawing.Point(3, 41);
            this.Ib34.Name = "Ib34";
            this.Ib34.Size = new System.Drawing.Size(119, 60);
            this.Ib34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib34.TabIndex = 237;
            this.Ib34.TabStop = false;
            this.Ib34.Click += new System.EventHandler(this.Ib34_Click);
            // 
            // LT34
            // 
            this.LT34.BackColor = System.Drawing.Color.Blue;
            this.LT34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT34.ForeColor = System.Drawing.Color.LightYellow;
            this.LT34.Location = new System.Drawing.Point(0, 19);
            this.LT34.Name = "LT34";
            this.LT34.Size = new System.Drawing.Size(122, 19);
            this.LT34.TabIndex = 236;
            this.LT34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD34
            // 
            this.LD34.BackColor = System.Drawing.Color.Red;
            this.LD34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD34.ForeColor = System.Drawing.Color.LightYellow;
            this.LD34.Location = new System.Drawing.Point(14, 0);
            this.LD34.Name = "LD34";
            this.LD34.Size = new System.Drawing.Size(29, 19);
            this.LD34.TabIndex = 235;
            this.LD34.Text = "1";
            this.LD34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p33
            // 
            this.p33.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p33.Controls.Add(this.flag33);
            this.p33.Controls.Add(this.Ib33);
            this.p33.Controls.Add(this.LT33);
            this.p33.Controls.Add(this.LD33);
            this.p33.Location = new System.Drawing.Point(640, 474);
            this.p33.Name = "p33";
            this.p33.Size = new System.Drawing.Size(125, 104);
            this.p33.TabIndex = 269;
            // 
            // flag33
            // 
            this.flag33.BackColor = System.Drawing.Color.Red;
            this.flag33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag33.ForeColor = System.Drawing.Color.LightYellow;
            this.flag33.Location = new System.Drawing.Point(79, 0);
            this.flag33.Name = "flag33";
            this.flag33.Size = new System.Drawing.Size(29, 19);
            this.flag33.TabIndex = 238;
            this.flag33.Text = "1";
            this.flag33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib33
            // 
            this.Ib33.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib33.Location = new System.Drawing.Point(3, 41);
            this.Ib33.Name = "Ib33";
            this.Ib33.Size = new System.Drawing.Size(119, 60);
            this.Ib33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib33.TabIndex = 237;
            this.Ib33.TabStop = false;
            this.Ib33.Click += new System.EventHandler(this.Ib33_Click);
            // 
            // LT33
            // 
            this.LT33.BackColor = System.Drawing.Color.Blue;
            this.LT33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT33.ForeColor = System.Drawing.Color.LightYellow;
            this.LT33.Location = new System.Drawing.Point(0, 19);
            this.LT33.Name = "LT33";
            this.LT33.Size = new System.Drawing.Size(122, 19);
            this.LT33.TabIndex = 236;
            this.LT33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD33
            // 
            this.LD33.BackColor = System.Drawing.Color.Red;
            this.LD33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD33.ForeColor = System.Drawing.Color.LightYellow;
            this.LD33.Location = new System.Drawing.Point(14, 0);
            this.LD33.Name = "LD33";
            this.LD33.Size = new System.Drawing.Size(29, 19);
            this.LD33.TabIndex = 235;
            this.LD33.Text = "1";
            this.LD33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p32
            // 
            this.p32.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p32.Controls.Add(this.flag32);
            this.p32.Controls.Add(this.Ib32);
            this.p32.Controls.Add(this.LT32);
            this.p32.Controls.Add(this.LD32);
            this.p32.Location = new System.Drawing.Point(512, 474);
            this.p32.Name = "p32";
            this.p32.Size = new System.Drawing.Size(125, 104);
            this.p32.TabIndex = 268;
            // 
            // flag32
            // 
            this.flag32.BackColor = System.Drawing.Color.Red;
            this.flag32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag32.ForeColor = System.Drawing.Color.LightYellow;
            this.flag32.Location = new System.Drawing.Point(79, 0);
            this.flag32.Name = "flag32";
            this.flag32.Size = new System.Drawing.Size(29, 19);
            this.flag32.TabIndex = 238;
            this.flag32.Text = "1";
            this.flag32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib32
            // 
            this.Ib32.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib32.Location = new System.Drawing.Point(3, 41);
            this.Ib32.Name = "Ib32";
            this.Ib32.Size = new System.Drawing.Size(119, 60);
            this.Ib32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib32.TabIndex = 237;
            this.Ib32.TabStop = false;
            this.Ib32.Click += new System.EventHandler(this.Ib32_Click);
            // 
            // LT32
            // 
            this.LT32.BackColor = System.Drawing.Color.Blue;
            this.LT32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT32.ForeColor = System.Drawing.Color.LightYellow;
            this.LT32.Location = new System.Drawing.Point(0, 19);
            this.LT32.Name = "LT32";
            this.LT32.Size = new System.Drawing.Size(122, 19);
            this.LT32.TabIndex = 236;
            this.LT32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD32
            // 
            this.LD32.BackColor = System.Drawing.Color.Red;
            this.LD32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD32.ForeColor = System.Drawing.Color.LightYellow;
            this.LD32.Location = new System.Drawing.Point(14, 0);
            this.LD32.Name = "LD32";
            this.LD32.Size = new System.Drawing.Size(29, 19);
            this.LD32.TabIndex = 235;
            this.LD32.Text = "1";
            this.LD32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p31
            // 
            this.p31.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p31.Controls.Add(this.flag31);
            this.p31.Controls.Add(this.Ib31);
            this.p31.Controls.Add(this.LT31);
            this.p31.Controls.Add(this.LD31);
            this.p31.Location = new System.Drawing.Point(384, 474);
            this.p31.Name = "p31";
            this.p31.Size = new System.Drawing.Size(125, 104);
            this.p31.TabIndex = 266;
            // 
            // flag31
            // 
            this.flag31.BackColor = System.Drawing.Color.Red;
            this.flag31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag31.ForeColor = System.Drawing.Color.LightYellow;
            this.flag31.Location = new System.Drawing.Point(79, 0);
            this.flag31.Name = "flag31";
            this.flag31.Size = new System.Drawing.Size(29, 19);
            this.flag31.TabIndex = 238;
            this.flag31.Text = "1";
            this.flag31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib31
            // 
            this.Ib31.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib31.Location = new System.Drawing.Point(3, 41);
            this.Ib31.Name = "Ib31";
            this.Ib31.Size = new System.Drawing.Size(119, 60);
            this.Ib31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib31.TabIndex = 237;
            this.Ib31.TabStop = false;
            this.Ib31.Click += new System.EventHandler(this.Ib31_Click);
            // 
            // LT31
            // 
            this.LT31.BackColor = System.Drawing.Color.Blue;
            this.LT31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT31.ForeColor = System.Drawing.Color.LightYellow;
            this.LT31.Location = new System.Drawing.Point(0, 19);
            this.LT31.Name = "LT31";
            this.LT31.Size = new System.Drawing.Size(122, 19);
            this.LT31.TabIndex = 236;
            this.LT31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD31
            // 
            this.LD31.BackColor = System.Drawing.Color.Red;
            this.LD31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD31.ForeColor = System.Drawing.Color.LightYellow;
            this.LD31.Location = new System.Drawing.Point(14, 0);
            this.LD31.Name = "LD31";
            this.LD31.Size = new System.Drawing.Size(29, 19);
            this.LD31.TabIndex = 235;
            this.LD31.Text = "1";
            this.LD31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p30
            // 
            this.p30.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p30.Controls.Add(this.flag30);
            this.p30.Controls.Add(this.Ib30);
            this.p30.Controls.Add(this.LT30);
            this.p30.Controls.Add(this.LD30);
            this.p30.Location = new System.Drawing.Point(253, 474);
            this.p30.Name = "p30";
            this.p30.Size = new System.Drawing.Size(125, 104);
            this.p30.TabIndex = 267;
            // 
            // flag30
            // 
            this.flag30.BackColor = System.Drawing.Color.Red;
            this.flag30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag30.ForeColor = System.Drawing.Color.LightYellow;
            this.flag30.Location = new System.Drawing.Point(79, 0);
            this.flag30.Name = "flag30";
            this.flag30.Size = new System.Drawing.Size(29, 19);
            this.flag30.TabIndex = 238;
            this.flag30.Text = "1";
            this.flag30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib30
            // 
            this.Ib30.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib30.Location = new System.Drawing.Point(3, 41);
            this.Ib30.Name = "Ib30";
            this.Ib30.Size = new System.Drawing.Size(119, 60);
            this.Ib30.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib30.TabIndex = 237;
            this.Ib30.TabStop = false;
            this.Ib30.Click += new System.EventHandler(this.Ib30_Click);
            // 
            // LT30
            // 
            this.LT30.BackColor = System.Drawing.Color.Blue;
            this.LT30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT30.ForeColor = System.Drawing.Color.LightYellow;
            this.LT30.Location = new System.Drawing.Point(0, 19);
            this.LT30.Name = "LT30";
            this.LT30.Size = new System.Drawing.Size(122, 19);
            this.LT30.TabIndex = 236;
            this.LT30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD30
            // 
            this.LD30.BackColor = System.Drawing.Color.Red;
            this.LD30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD30.ForeColor = System.Drawing.Color.LightYellow;
            this.LD30.Location = new System.Drawing.Point(14, 0);
            this.LD30.Name = "LD30";
            this.LD30.Size = new System.Drawing.Size(29, 19);
            this.LD30.TabIndex = 235;
            this.LD30.Text = "1";
            this.LD30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p29
            // 
            this.p29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p29.Controls.Add(this.flag29);
            this.p29.Controls.Add(this.Ib29);
            this.p29.Controls.Add(this.LT29);
            this.p29.Controls.Add(this.LD29);
            this.p29.Location = new System.Drawing.Point(125, 474);
            this.p29.Name = "p29";
            this.p29.Size = new System.Drawing.Size(125, 104);
            this.p29.TabIndex = 264;
            // 
            // flag29
            // 
            this.flag29.BackColor = System.Drawing.Color.Red;
            this.flag29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag29.ForeColor = System.Drawing.Color.LightYellow;
            this.flag29.Location = new System.Drawing.Point(79, 0);
            this.flag29.Name = "flag29";
            this.flag29.Size = new System.Drawing.Size(29, 19);
            this.flag29.TabIndex = 238;
            this.flag29.Text = "1";
            this.flag29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib29
            // 
            this.Ib29.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib29.Location = new System.Drawing.Point(3, 41);
            this.Ib29.Name = "Ib29";
            this.Ib29.Size = new System.Drawing.Size(119, 60);
            this.Ib29.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib29.TabIndex = 237;
            this.Ib29.TabStop = false;
            this.Ib29.Click += new System.EventHandler(this.Ib29_Click);
            // 
            // LT29
            // 
            this.LT29.BackColor = System.Drawing.Color.DodgerBlue;
            this.LT29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT29.ForeColor = System.Drawing.Color.LightYellow;
            this.LT29.Location = new System.Drawing.Point(0, 19);
            this.LT29.Name = "LT29";
            this.LT29.Size = new System.Drawing.Size(122, 19);
            this.LT29.TabIndex = 236;
            this.LT29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD29
            // 
            this.LD29.BackColor = System.Drawing.Color.Red;
            this.LD29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD29.ForeColor = System.Drawing.Color.LightYellow;
            this.LD29.Location = new System.Drawing.Point(14, 0);
            this.LD29.Name = "LD29";
            this.LD29.Size = new System.Drawing.Size(29, 19);
            this.LD29.TabIndex = 235;
            this.LD29.Text = "1";
            this.LD29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p28
            // 
            this.p28.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p28.Controls.Add(this.flag28);
            this.p28.Controls.Add(this.Ib28);
            this.p28.Controls.Add(this.LT28);
            this.p28.Controls.Add(this.LD28);
            this.p28.Location = new System.Drawing.Point(899, 367);
            this.p28.Name = "p28";
            this.p28.Size = new System.Drawing.Size(125, 104);
            this.p28.TabIndex = 263;
            // 
            // flag28
            // 
            this.flag28.BackColor = System.Drawing.Color.Red;
            this.flag28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag28.ForeColor = System.Drawing.Color.LightYellow;
            this.flag28.Location = new System.Drawing.Point(79, 0);
            this.flag28.Name = "flag28";
            this.flag28.Size = new System.Drawing.Size(29, 19);
            this.flag28.TabIndex = 238;
            this.flag28.Text = "1";
            this.flag28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib28
            // 
            this.Ib28.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib28.Location = new System.Drawing.Point(3, 41);
            this.Ib28.Name = "Ib28";
            this.Ib28.Size = new System.Drawing.Size(119, 60);
            this.Ib28.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib28.TabIndex = 237;
            this.Ib28.TabStop = false;
            this.Ib28.Click += new System.EventHandler(this.Ib28_Click);
            // 
            // LT28
            // 
            this.LT28.BackColor = System.Drawing.Color.Blue;
            this.LT28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT28.ForeColor = System.Drawing.Color.LightYellow;
            this.LT28.Location = new System.Drawing.Point(0, 19);
            this.LT28.Name = "LT28";
            this.LT28.Size = new System.Drawing.Size(122, 19);
            this.LT28.TabIndex = 236;
            this.LT28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD28
            // 
            this.LD28.BackColor = System.Drawing.Color.Red;
            this.LD28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD28.ForeColor = System.Drawing.Color.LightYellow;
            this.LD28.Location = new System.Drawing.Point(14, 0);
            this.LD28.Name = "LD28";
            this.LD28.Size = new System.Drawing.Size(29, 19);
            this.LD28.TabIndex = 235;
            this.LD28.Text = "1";
            this.LD28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p27
            // 
            this.p27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p27.Controls.Add(this.flag27);
            this.p27.Controls.Add(this.Ib27);
            this.p27.Controls.Add(this.LT27);
            this.p27.Controls.Add(this.LD27);
            this.p27.Location = new System.Drawing.Point(771, 367);
            this.p27.Name = "p27";
            this.p27.Size = new System.Drawing.Size(125, 104);
            this.p27.TabIndex = 258;
            // 
            // flag27
            // 
            this.flag27.BackColor = System.Drawing.Color.Red;
            this.flag27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag27.ForeColor = System.Drawing.Color.LightYellow;
            this.flag27.Location = new System.Drawing.Point(79, 0);
            this.flag27.Name = "flag27";
            this.flag27.Size = new System.Drawing.Size(29, 19);
            this.flag27.TabIndex = 238;
            this.flag27.Text = "1";
            this.flag27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib27
            // 
            this.Ib27.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib27.Location = new System.Drawing.Point(3, 41);
            this.Ib27.Name = "Ib27";
            this.Ib27.Size = new System.Drawing.Size(119, 60);
            this.Ib27.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib27.TabIndex = 237;
            this.Ib27.TabStop = false;
            this.Ib27.Click += new System.EventHandler(this.Ib27_Click);
            // 
            // LT27
            // 
            this.LT27.BackColor = System.Drawing.Color.Blue;
            this.LT27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT27.ForeColor = System.Drawing.Color.LightYellow;
            this.LT27.Location = new System.Drawing.Point(0, 19);
            this.LT27.Name = "LT27";
            this.LT27.Size = new System.Drawing.Size(122, 19);
            this.LT27.TabIndex = 236;
            this.LT27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD27
            // 
            this.LD27.BackColor = System.Drawing.Color.Red;
            this.LD27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD27.ForeColor = System.Drawing.Color.LightYellow;
            this.LD27.Location = new System.Drawing.Point(14, 0);
            this.LD27.Name = "LD27";
            this.LD27.Size = new System.Drawing.Size(29, 19);
            this.LD27.TabIndex = 235;
            this.LD27.Text = "1";
            this.LD27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p26
            // 
            this.p26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p26.Controls.Add(this.flag26);
            this.p26.Controls.Add(this.Ib26);
            this.p26.Controls.Add(this.LT26);
            this.p26.Controls.Add(this.LD26);
            this.p26.Location = new System.Drawing.Point(643, 367);
            this.p26.Name = "p26";
            this.p26.Size = new System.Drawing.Size(125, 104);
            this.p26.TabIndex = 262;
            // 
            // flag26
            // 
            this.flag26.BackColor = System.Drawing.Color.Red;
            this.flag26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag26.ForeColor = System.Drawing.Color.LightYellow;
            this.flag26.Location = new System.Drawing.Point(79, 0);
            this.flag26.Name = "flag26";
            this.flag26.Size = new System.Drawing.Size(29, 19);
            this.flag26.TabIndex = 238;
            this.flag26.Text = "1";
            this.flag26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib26
            // 
            this.Ib26.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib26.Location = new System.Drawing.Point(3, 41);
            this.Ib26.Name = "Ib26";
            this.Ib26.Size = new System.Drawing.Size(119, 60);
            this.Ib26.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib26.TabIndex = 237;
            this.Ib26.TabStop = false;
            this.Ib26.Click += new System.EventHandler(this.Ib26_Click);
            // 
            // LT26
            // 
            this.LT26.BackColor = System.Drawing.Color.Blue;
            this.LT26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT26.ForeColor = System.Drawing.Color.LightYellow;
            this.LT26.Location = new System.Drawing.Point(0, 19);
            this.LT26.Name = "LT26";
            this.LT26.Size = new System.Drawing.Size(122, 19);
            this.LT26.TabIndex = 236;
            this.LT26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD26
            // 
            this.LD26.BackColor = System.Drawing.Color.Red;
            this.LD26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD26.ForeColor = System.Drawing.Color.LightYellow;
            this.LD26.Location = new System.Drawing.Point(14, 0);
            this.LD26.Name = "LD26";
            this.LD26.Size = new System.Drawing.Size(29, 19);
            this.LD26.TabIndex = 235;
            this.LD26.Text = "1";
            this.LD26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p25
            // 
            this.p25.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p25.Controls.Add(this.flag25);
            this.p25.Controls.Add(this.Ib25);
            this.p25.Controls.Add(this.LT25);
            this.p25.Controls.Add(this.LD25);
            this.p25.Location = new System.Drawing.Point(515, 367);
            this.p25.Name = "p25";
            this.p25.Size = new System.Drawing.Size(125, 104);
            this.p25.TabIndex = 261;
            // 
            // flag25
            // 
            this.flag25.BackColor = System.Drawing.Color.Red;
            this.flag25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag25.ForeColor = System.Drawing.Color.LightYellow;
            this.flag25.Location = new System.Drawing.Point(79, 0);
            this.flag25.Name = "flag25";
            this.flag25.Size = new System.Drawing.Size(29, 19);
            this.flag25.TabIndex = 238;
            this.flag25.Text = "1";
            this.flag25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib25
            // 
            this.Ib25.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib25.Location = new System.Drawing.Point(3, 41);
            this.Ib25.Name = "Ib25";
            this.Ib25.Size = new System.Drawing.Size(119, 60);
            this.Ib25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib25.TabIndex = 237;
            this.Ib25.TabStop = false;
            this.Ib25.Click += new System.EventHandler(this.Ib25_Click);
            // 
            // LT25
            // 
            this.LT25.BackColor = System.Drawing.Color.Blue;
            this.LT25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT25.ForeColor = System.Drawing.Color.LightYellow;
            this.LT25.Location = new System.Drawing.Point(0, 19);
            this.LT25.Name = "LT25";
            this.LT25.Size = new System.Drawing.Size(122, 19);
            this.LT25.TabIndex = 236;
            this.LT25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD25
            // 
            this.LD25.BackColor = System.Drawing.Color.Red;
            this.LD25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD25.ForeColor = System.Drawing.Color.LightYellow;
            this.LD25.Location = new System.Drawing.Point(14, 0);
            this.LD25.Name = "LD25";
            this.LD25.Size = new System.Drawing.Size(29, 19);
            this.LD25.TabIndex = 235;
            this.LD25.Text = "1";
            this.LD25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p24
            // 
            this.p24.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p24.Controls.Add(this.flag24);
            this.p24.Controls.Add(this.Ib24);
            this.p24.Controls.Add(this.LT24);
            this.p24.Controls.Add(this.LD24);
            this.p24.Location = new System.Drawing.Point(387, 367);
            this.p24.Name = "p24";
            this.p24.Size = new System.Drawing.Size(125, 104);
            this.p24.TabIndex = 259;
            // 
            // flag24
            // 
            this.flag24.BackColor = System.Drawing.Color.Red;
            this.flag24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag24.ForeColor = System.Drawing.Color.LightYellow;
            this.flag24.Location = new System.Drawing.Point(79, 0);
            this.flag24.Name = "flag24";
            this.flag24.Size = new System.Drawing.Size(29, 19);
            this.flag24.TabIndex = 238;
            this.flag24.Text = "1";
            this.flag24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib24
            // 
            this.Ib24.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib24.Location = new System.Drawing.Point(3, 41);
            this.Ib24.Name = "Ib24";
            this.Ib24.Size = new System.Drawing.Size(119, 60);
            this.Ib24.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib24.TabIndex = 237;
            this.Ib24.TabStop = false;
            this.Ib24.Click += new System.EventHandler(this.Ib24_Click);
            // 
            // LT24
            // 
            this.LT24.BackColor = System.Drawing.Color.Blue;
            this.LT24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT24.ForeColor = System.Drawing.Color.LightYellow;
            this.LT24.Location = new System.Drawing.Point(0, 19);
            this.LT24.Name = "LT24";
            this.LT24.Size = new System.Drawing.Size(122, 19);
            this.LT24.TabIndex = 236;
            this.LT24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD24
            // 
            this.LD24.BackColor = System.Drawing.Color.Red;
            this.LD24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD24.ForeColor = System.Drawing.Color.LightYellow;
            this.LD24.Location = new System.Drawing.Point(14, 0);
            this.LD24.Name = "LD24";
            this.LD24.Size = new System.Drawing.Size(29, 19);
            this.LD24.TabIndex = 235;
            this.LD24.Text = "1";
            this.LD24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p23
            // 
            this.p23.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p23.Controls.Add(this.flag23);
            this.p23.Controls.Add(this.Ib23);
            this.p23.Controls.Add(this.LT23);
            this.p23.Controls.Add(this.LD23);
            this.p23.Location = new System.Drawing.Point(256, 367);
            this.p23.Name = "p23";
            this.p23.Size = new System.Drawing.Size(125, 104);
            this.p23.TabIndex = 260;
            // 
            // flag23
            // 
            this.flag23.BackColor = System.Drawing.Color.Red;
            this.flag23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag23.ForeColor = System.Drawing.Color.LightYellow;
            this.flag23.Location = new System.Drawing.Point(79, 0);
            this.flag23.Name = "flag23";
            this.flag23.Size = new System.Drawing.Size(29, 19);
            this.flag23.TabIndex = 238;
            this.flag23.Text = "1";
            this.flag23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib23
            // 
            this.Ib23.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib23.Location = new System.Drawing.Point(3, 41);
            this.Ib23.Name = "Ib23";
            this.Ib23.Size = new System.Drawing.Size(119, 60);
            this.Ib23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib23.TabIndex = 237;
            this.Ib23.TabStop = false;
            this.Ib23.Click += new System.EventHandler(this.Ib23_Click);
            // 
            // LT23
            // 
            this.LT23.BackColor = System.Drawing.Color.Blue;
            this.LT23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT23.ForeColor = System.Drawing.Color.LightYellow;
            this.LT23.Location = new System.Drawing.Point(0, 19);
            this.LT23.Name = "LT23";
            this.LT23.Size = new System.Drawing.Size(122, 19);
            this.LT23.TabIndex = 236;
            this.LT23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD23
            // 
            this.LD23.BackColor = System.Drawing.Color.Red;
            this.LD23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD23.ForeColor = System.Drawing.Color.LightYellow;
            this.LD23.Location = new System.Drawing.Point(14, 0);
            this.LD23.Name = "LD23";
            this.LD23.Size = new System.Drawing.Size(29, 19);
            this.LD23.TabIndex = 235;
            this.LD23.Text = "1";
            this.LD23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p22
            // 
            this.p22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p22.Controls.Add(this.flag22);
            this.p22.Controls.Add(this.Ib22);
            this.p22.Controls.Add(this.LT22);
            this.p22.Controls.Add(this.LD22);
            this.p22.Location = new System.Drawing.Point(128, 367);
            this.p22.Name = "p22";
            this.p22.Size = new System.Drawing.Size(125, 104);
            this.p22.TabIndex = 257;
            // 
            // flag22
            // 
            this.flag22.BackColor = System.Drawing.Color.Red;
            this.flag22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag22.ForeColor = System.Drawing.Color.LightYellow;
            this.flag22.Location = new System.Drawing.Point(79, 0);
            this.flag22.Name = "flag22";
            this.flag22.Size = new System.Drawing.Size(29, 19);
            this.flag22.TabIndex = 238;
            this.flag22.Text = "1";
            this.flag22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib22
            // 
            this.Ib22.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib22.Location = new System.Drawing.Point(3, 41);
            this.Ib22.Name = "Ib22";
            this.Ib22.Size = new System.Drawing.Size(119, 60);
            this.Ib22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib22.TabIndex = 237;
            this.Ib22.TabStop = false;
            this.Ib22.Click += new System.EventHandler(this.Ib22_Click);
            // 
            // LT22
            // 
            this.LT22.BackColor = System.Drawing.Color.Blue;
            this.LT22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT22.ForeColor = System.Drawing.Color.LightYellow;
            this.LT22.Location = new System.Drawing.Point(0, 19);
            this.LT22.Name = "LT22";
            this.LT22.Size = new System.Drawing.Size(122, 19);
            this.LT22.TabIndex = 236;
            this.LT22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD22
            // 
            this.LD22.BackColor = System.Drawing.Color.Red;
            this.LD22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD22.ForeColor = System.Drawing.Color.LightYellow;
            this.LD22.Location = new System.Drawing.Point(14, 0);
            this.LD22.Name = "LD22";
            this.LD22.Size = new System.Drawing.Size(29, 19);
            this.LD22.TabIndex = 235;
            this.LD22.Text = "1";
            this.LD22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p21
            // 
            this.p21.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p21.Controls.Add(this.flag21);
            this.p21.Controls.Add(this.Ib21);
            this.p21.Controls.Add(this.LT21);
            this.p21.Controls.Add(this.LD21);
            this.p21.Location = new System.Drawing.Point(902, 257);
            this.p21.Name = "p21";
            this.p21.Size = new System.Drawing.Size(125, 104);
            this.p21.TabIndex = 256;
            // 
            // flag21
            // 
            this.flag21.BackColor = System.Drawing.Color.Red;
            this.flag21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag21.ForeColor = System.Drawing.Color.LightYellow;
            this.flag21.Location = new System.Drawing.Point(79, 0);
            this.flag21.Name = "flag21";
            this.flag21.Size = new System.Drawing.Size(29, 19);
            this.flag21.TabIndex = 238;
            this.flag21.Text = "1";
            this.flag21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib21
            // 
            this.Ib21.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib21.Location = new System.Drawing.Point(3, 41);
            this.Ib21.Name = "Ib21";
            this.Ib21.Size = new System.Drawing.Size(119, 60);
            this.Ib21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib21.TabIndex = 237;
            this.Ib21.TabStop = false;
            this.Ib21.Click += new System.EventHandler(this.Ib21_Click);
            // 
            // LT21
            // 
            this.LT21.BackColor = System.Drawing.Color.Blue;
            this.LT21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT21.ForeColor = System.Drawing.Color.LightYellow;
            this.LT21.Location = new System.Drawing.Point(0, 19);
            this.LT21.Name = "LT21";
            this.LT21.Size = new System.Drawing.Size(122, 19);
            this.LT21.TabIndex = 236;
            this.LT21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD21
            // 
            this.LD21.BackColor = System.Drawing.Color.Red;
            this.LD21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD21.ForeColor = System.Drawing.Color.LightYellow;
            this.LD21.Location = new System.Drawing.Point(14, 0);
            this.LD21.Name = "LD21";
            this.LD21.Size = new System.Drawing.Size(29, 19);
            this.LD21.TabIndex = 235;
            this.LD21.Text = "1";
            this.LD21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p20
            // 
            this.p20.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p20.Controls.Add(this.flag20);
            this.p20.Controls.Add(this.Ib20);
            this.p20.Controls.Add(this.LT20);
            this.p20.Controls.Add(this.LD20);
            this.p20.Location = new System.Drawing.Point(774, 257);
            this.p20.Name = "p20";
            this.p20.Size = new System.Drawing.Size(125, 104);
            this.p20.TabIndex = 251;
            // 
            // flag20
            // 
            this.flag20.BackColor = System.Drawing.Color.Red;
            this.flag20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag20.ForeColor = System.Drawing.Color.LightYellow;
            this.flag20.Location = new System.Drawing.Point(79, 0);
            this.flag20.Name = "flag20";
            this.flag20.Size = new System.Drawing.Size(29, 19);
            this.flag20.TabIndex = 238;
            this.flag20.Text = "1";
            this.flag20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib20
            // 
            this.Ib20.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib20.Location = new System.Drawing.Point(3, 41);
            this.Ib20.Name = "Ib20";
            this.Ib20.Size = new System.Drawing.Size(119, 60);
            this.Ib20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib20.TabIndex = 237;
            this.Ib20.TabStop = false;
            this.Ib20.Click += new System.EventHandler(this.Ib20_Click);
            // 
            // LT20
            // 
            this.LT20.BackColor = System.Drawing.Color.Blue;
            this.LT20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT20.ForeColor = System.Drawing.Color.LightYellow;
            this.LT20.Location = new System.Drawing.Point(0, 19);
            this.LT20.Name = "LT20";
            this.LT20.Size = new System.Drawing.Size(122, 19);
            this.LT20.TabIndex = 236;
            this.LT20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD20
            // 
            this.LD20.BackColor = System.Drawing.Color.Red;
            this.LD20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD20.ForeColor = System.Drawing.Color.LightYellow;
            this.LD20.Location = new System.Drawing.Point(14, 0);
            this.LD20.Name = "LD20";
            this.LD20.Size = new System.Drawing.Size(29, 19);
            this.LD20.TabIndex = 235;
            this.LD20.Text = "1";
            this.LD20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p19
            // 
            this.p19.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p19.Controls.Add(this.flag19);
            this.p19.Controls.Add(this.Ib19);
            this.p19.Controls.Add(this.LT19);
            this.p19.Controls.Add(this.LD19);
            this.p19.Location = new System.Drawing.Point(646, 257);
            this.p19.Name = "p19";
            this.p19.Size = new System.Drawing.Size(125, 104);
            this.p19.TabIndex = 255;
            // 
            // flag19
            // 
            this.flag19.BackColor = System.Drawing.Color.Red;
            this.flag19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag19.ForeColor = System.Drawing.Color.LightYellow;
            this.flag19.Location = new System.Drawing.Point(79, 0);
            this.flag19.Name = "flag19";
            this.flag19.Size = new System.Drawing.Size(29, 19);
            this.flag19.TabIndex = 238;
            this.flag19.Text = "1";
            this.flag19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib19
            // 
            this.Ib19.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib19.Location = new System.Drawing.Point(3, 41);
            this.Ib19.Name = "Ib19";
            this.Ib19.Size = new System.Drawing.Size(119, 60);
            this.Ib19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib19.TabIndex = 237;
            this.Ib19.TabStop = false;
            this.Ib19.Click += new System.EventHandler(this.Ib19_Click);
            // 
            // LT19
            // 
            this.LT19.BackColor = System.Drawing.Color.Blue;
            this.LT19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT19.ForeColor = System.Drawing.Color.LightYellow;
            this.LT19.Location = new System.Drawing.Point(0, 19);
            this.LT19.Name = "LT19";
            this.LT19.Size = new System.Drawing.Size(122, 19);
            this.LT19.TabIndex = 236;
            this.LT19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD19
            // 
            this.LD19.BackColor = System.Drawing.Color.Red;
            this.LD19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD19.ForeColor = System.Drawing.Color.LightYellow;
            this.LD19.Location = new System.Drawing.Point(14, 0);
            this.LD19.Name = "LD19";
            this.LD19.Size = new System.Drawing.Size(29, 19);
            this.LD19.TabIndex = 235;
            this.LD19.Text = "1";
            this.LD19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p18
            // 
            this.p18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p18.Controls.Add(this.flag18);
            this.p18.Controls.Add(this.Ib18);
            this.p18.Controls.Add(this.LT18);
            this.p18.Controls.Add(this.LD18);
            this.p18.Location = new System.Drawing.Point(518, 257);
            this.p18.Name = "p18";
            this.p18.Size = new System.Drawing.Size(125, 104);
            this.p18.TabIndex = 254;
            // 
            // flag18
            // 
            this.flag18.BackColor = System.Drawing.Color.Red;
            this.flag18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag18.ForeColor = System.Drawing.Color.LightYellow;
            this.flag18.Location = new System.Drawing.Point(79, 0);
            this.flag18.Name = "flag18";
            this.flag18.Size = new System.Drawing.Size(29, 19);
            this.flag18.TabIndex = 238;
            this.flag18.Text = "1";
            this.flag18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib18
            // 
            this.Ib18.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib18.Location = new System.Drawing.Point(3, 41);
            this.Ib18.Name = "Ib18";
            this.Ib18.Size = new System.Drawing.Size(119, 60);
            this.Ib18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib18.TabIndex = 237;
            this.Ib18.TabStop = false;
            this.Ib18.Click += new System.EventHandler(this.Ib18_Click);
            // 
            // LT18
            // 
            this.LT18.BackColor = System.Drawing.Color.Blue;
            this.LT18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT18.ForeColor = System.Drawing.Color.LightYellow;
            this.LT18.Location = new System.Drawing.Point(0, 19);
            this.LT18.Name = "LT18";
            this.LT18.Size = new System.Drawing.Size(122, 19);
            this.LT18.TabIndex = 236;
            this.LT18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD18
            // 
            this.LD18.BackColor = System.Drawing.Color.Red;
            this.LD18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD18.ForeColor = System.Drawing.Color.LightYellow;
            this.LD18.Location = new System.Drawing.Point(14, 0);
            this.LD18.Name = "LD18";
            this.LD18.Size = new System.Drawing.Size(29, 19);
            this.LD18.TabIndex = 235;
            this.LD18.Text = "1";
            this.LD18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p17
            // 
            this.p17.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p17.Controls.Add(this.flag17);
            this.p17.Controls.Add(this.Ib17);
            this.p17.Controls.Add(this.LT17);
            this.p17.Controls.Add(this.LD17);
            this.p17.Location = new System.Drawing.Point(390, 257);
            this.p17.Name = "p17";
            this.p17.Size = new System.Drawing.Size(125, 104);
            this.p17.TabIndex = 252;
            // 
            // flag17
            // 
            this.flag17.BackColor = System.Drawing.Color.Red;
            this.flag17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag17.ForeColor = System.Drawing.Color.LightYellow;
            this.flag17.Location = new System.Drawing.Point(79, 0);
            this.flag17.Name = "flag17";
            this.flag17.Size = new System.Drawing.Size(29, 19);
            this.flag17.TabIndex = 238;
            this.flag17.Text = "1";
            this.flag17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib17
            // 
            this.Ib17.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib17.Location = new System.Drawing.Point(3, 41);
            this.Ib17.Name = "Ib17";
            this.Ib17.Size = new System.Drawing.Size(119, 60);
            this.Ib17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib17.TabIndex = 237;
            this.Ib17.TabStop = false;
            this.Ib17.Click += new System.EventHandler(this.Ib17_Click);
            // 
            // LT17
            // 
            this.LT17.BackColor = System.Drawing.Color.Blue;
            this.LT17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT17.ForeColor = System.Drawing.Color.LightYellow;
            this.LT17.Location = new System.Drawing.Point(0, 19);
            this.LT17.Name = "LT17";
            this.LT17.Size = new System.Drawing.Size(122, 19);
            this.LT17.TabIndex = 236;
            this.LT17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD17
            // 
            this.LD17.BackColor = System.Drawing.Color.Red;
            this.LD17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD17.ForeColor = System.Drawing.Color.LightYellow;
            this.LD17.Location = new System.Drawing.Point(14, 0);
            this.LD17.Name = "LD17";
            this.LD17.Size = new System.Drawing.Size(29, 19);
            this.LD17.TabIndex = 235;
            this.LD17.Text = "1";
            this.LD17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p16
            // 
            this.p16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p16.Controls.Add(this.flag16);
            this.p16.Controls.Add(this.Ib16);
            this.p16.Controls.Add(this.LT16);
            this.p16.Controls.Add(this.LD16);
            this.p16.Location = new System.Drawing.Point(259, 257);
            this.p16.Name = "p16";
            this.p16.Size = new System.Drawing.Size(125, 104);
            this.p16.TabIndex = 253;
            // 
            // flag16
            // 
            this.flag16.BackColor = System.Drawing.Color.Red;
            this.flag16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag16.ForeColor = System.Drawing.Color.LightYellow;
            this.flag16.Location = new System.Drawing.Point(79, 0);
            this.flag16.Name = "flag16";
            this.flag16.Size = new System.Drawing.Size(29, 19);
            this.flag16.TabIndex = 238;
            this.flag16.Text = "1";
            this.flag16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib16
            // 
            this.Ib16.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib16.Location = new System.Drawing.Point(3, 41);
            this.Ib16.Name = "Ib16";
            this.Ib16.Size = new System.Drawing.Size(119, 60);
            this.Ib16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib16.TabIndex = 237;
            this.Ib16.TabStop = false;
            this.Ib16.Click += new System.EventHandler(this.Ib16_Click);
            // 
            // LT16
            // 
            this.LT16.BackColor = System.Drawing.Color.Blue;
            this.LT16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT16.ForeColor = System.Drawing.Color.LightYellow;
            this.LT16.Location = new System.Drawing.Point(0, 19);
            this.LT16.Name = "LT16";
            this.LT16.Size = new System.Drawing.Size(122, 19);
            this.LT16.TabIndex = 236;
            this.LT16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD16
            // 
            this.LD16.BackColor = System.Drawing.Color.Red;
            this.LD16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD16.ForeColor = System.Drawing.Color.LightYellow;
            this.LD16.Location = new System.Drawing.Point(14, 0);
            this.LD16.Name = "LD16";
            this.LD16.Size = new System.Drawing.Size(29, 19);
            this.LD16.TabIndex = 235;
            this.LD16.Text = "1";
            this.LD16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p15
            // 
            this.p15.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p15.Controls.Add(this.flag15);
            this.p15.Controls.Add(this.Ib15);
            this.p15.Controls.Add(this.LT15);
            this.p15.Controls.Add(this.LD15);
            this.p15.Location = new System.Drawing.Point(131, 257);
            this.p15.Name = "p15";
            this.p15.Size = new System.Drawing.Size(125, 104);
            this.p15.TabIndex = 250;
            // 
            // flag15
            // 
            this.flag15.BackColor = System.Drawing.Color.Red;
            this.flag15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag15.ForeColor = System.Drawing.Color.LightYellow;
            this.flag15.Location = new System.Drawing.Point(79, 0);
            this.flag15.Name = "flag15";
            this.flag15.Size = new System.Drawing.Size(29, 19);
            this.flag15.TabIndex = 238;
            this.flag15.Text = "1";
            this.flag15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib15
            // 
            this.Ib15.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib15.Location = new System.Drawing.Point(3, 41);
            this.Ib15.Name = "Ib15";
            this.Ib15.Size = new System.Drawing.Size(119, 60);
            this.Ib15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib15.TabIndex = 237;
            this.Ib15.TabStop = false;
            this.Ib15.Click += new System.EventHandler(this.Ib15_Click);
            // 
            // LT15
            // 
            this.LT15.BackColor = System.Drawing.Color.Blue;
            this.LT15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT15.ForeColor = System.Drawing.Color.LightYellow;
            this.LT15.Location = new System.Drawing.Point(0, 19);
            this.LT15.Name = "LT15";
            this.LT15.Size = new System.Drawing.Size(122, 19);
            this.LT15.TabIndex = 236;
            this.LT15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD15
            // 
            this.LD15.BackColor = System.Drawing.Color.Red;
            this.LD15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD15.ForeColor = System.Drawing.Color.LightYellow;
            this.LD15.Location = new System.Drawing.Point(14, 0);
            this.LD15.Name = "LD15";
            this.LD15.Size = new System.Drawing.Size(29, 19);
            this.LD15.TabIndex = 235;
            this.LD15.Text = "1";
            this.LD15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p14
            // 
            this.p14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p14.Controls.Add(this.flag14);
            this.p14.Controls.Add(this.Ib14);
            this.p14.Controls.Add(this.LT14);
            this.p14.Controls.Add(this.LD14);
            this.p14.Location = new System.Drawing.Point(902, 147);
            this.p14.Name = "p14";
            this.p14.Size = new System.Drawing.Size(125, 104);
            this.p14.TabIndex = 249;
            // 
            // flag14
            // 
            this.flag14.BackColor = System.Drawing.Color.Red;
            this.flag14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag14.ForeColor = System.Drawing.Color.LightYellow;
            this.flag14.Location = new System.Drawing.Point(79, 0);
            this.flag14.Name = "flag14";
            this.flag14.Size = new System.Drawing.Size(29, 19);
            this.flag14.TabIndex = 238;
            this.flag14.Text = "1";
            this.flag14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib14
            // 
            this.Ib14.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib14.Location = new System.Drawing.Point(3, 41);
            this.Ib14.Name = "Ib14";
            this.Ib14.Size = new System.Drawing.Size(119, 60);
            this.Ib14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib14.TabIndex = 237;
            this.Ib14.TabStop = false;
            this.Ib14.Click += new System.EventHandler(this.Ib14_Click);
            // 
            // LT14
            // 
            this.LT14.BackColor = System.Drawing.Color.Blue;
            this.LT14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT14.ForeColor = System.Drawing.Color.LightYellow;
            this.LT14.Location = new System.Drawing.Point(0, 19);
            this.LT14.Name = "LT14";
            this.LT14.Size = new System.Drawing.Size(122, 19);
            this.LT14.TabIndex = 236;
            this.LT14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD14
            // 
            this.LD14.BackColor = System.Drawing.Color.Red;
            this.LD14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD14.ForeColor = System.Drawing.Color.LightYellow;
            this.LD14.Location = new System.Drawing.Point(14, 0);
            this.LD14.Name = "LD14";
            this.LD14.Size = new System.Drawing.Size(29, 19);
            this.LD14.TabIndex = 235;
            this.LD14.Text = "1";
            this.LD14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p7
            // 
            this.p7.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p7.Controls.Add(this.flag7);
            this.p7.Controls.Add(this.Ib7);
            this.p7.Controls.Add(this.LT7);
            this.p7.Controls.Add(this.LD7);
            this.p7.Location = new System.Drawing.Point(902, 37);
            this.p7.Name = "p7";
            this.p7.Size = new System.Drawing.Size(125, 104);
            this.p7.TabIndex = 242;
            // 
            // flag7
            // 
            this.flag7.BackColor = System.Drawing.Color.Red;
            this.flag7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag7.ForeColor = System.Drawing.Color.LightYellow;
            this.flag7.Location = new System.Drawing.Point(79, 0);
            this.flag7.Name = "flag7";
            this.flag7.Size = new System.Drawing.Size(29, 19);
            this.flag7.TabIndex = 238;
            this.flag7.Text = "1";
            this.flag7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib7
            // 
            this.Ib7.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib7.Location = new System.Drawing.Point(3, 41);
            this.Ib7.Name = "Ib7";
            this.Ib7.Size = new System.Drawing.Size(119, 60);
            this.Ib7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib7.TabIndex = 237;
            this.Ib7.TabStop = false;
            this.Ib7.Click += new System.EventHandler(this.Ib7_Click);
            // 
            // LT7
            // 
            this.LT7.BackColor = System.Drawing.Color.Blue;
            this.LT7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT7.ForeColor = System.Drawing.Color.LightYellow;
            this.LT7.Location = new System.Drawing.Point(0, 19);
            this.LT7.Name = "LT7";
            this.LT7.Size = new System.Drawing.Size(122, 19);
            this.LT7.TabIndex = 236;
            this.LT7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD7
            // 
            this.LD7.BackColor = System.Drawing.Color.Red;
            this.LD7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD7.ForeColor = System.Drawing.Color.LightYellow;
            this.LD7.Location = new System.Drawing.Point(14, 0);
            this.LD7.Name = "LD7";
            this.LD7.Size = new System.Drawing.Size(29, 19);
            this.LD7.TabIndex = 235;
            this.LD7.Text = "1";
            this.LD7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p13
            // 
            this.p13.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p13.Controls.Add(this.flag13);
            this.p13.Controls.Add(this.Ib13);
            this.p13.Controls.Add(this.LT13);
            this.p13.Controls.Add(this.LD13);
            this.p13.Location = new System.Drawing.Point(774, 147);
            this.p13.Name = "p13";
            this.p13.Size = new System.Drawing.Size(125, 104);
            this.p13.TabIndex = 244;
            // 
            // flag13
            // 
            this.flag13.BackColor = System.Drawing.Color.Red;
            this.flag13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag13.ForeColor = System.Drawing.Color.LightYellow;
            this.flag13.Location = new System.Drawing.Point(79, 0);
            this.flag13.Name = "flag13";
            this.flag13.Size = new System.Drawing.Size(29, 19);
            this.flag13.TabIndex = 238;
            this.flag13.Text = "1";
            this.flag13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib13
            // 
            this.Ib13.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib13.Location = new System.Drawing.Point(3, 41);
            this.Ib13.Name = "Ib13";
            this.Ib13.Size = new System.Drawing.Size(119, 60);
            this.Ib13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib13.TabIndex = 237;
            this.Ib13.TabStop = false;
            this.Ib13.Click += new System.EventHandler(this.Ib13_Click);
            // 
            // LT13
            // 
            this.LT13.BackColor = System.Drawing.Color.Blue;
            this.LT13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT13.ForeColor = System.Drawing.Color.LightYellow;
            this.LT13.Location = new System.Drawing.Point(0, 19);
            this.LT13.Name = "LT13";
            this.LT13.Size = new System.Drawing.Size(122, 19);
            this.LT13.TabIndex = 236;
            this.LT13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD13
            // 
            this.LD13.BackColor = System.Drawing.Color.Red;
            this.LD13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD13.ForeColor = System.Drawing.Color.LightYellow;
            this.LD13.Location = new System.Drawing.Point(14, 0);
            this.LD13.Name = "LD13";
            this.LD13.Size = new System.Drawing.Size(29, 19);
            this.LD13.TabIndex = 235;
            this.LD13.Text = "1";
            this.LD13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p6
            // 
            this.p6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p6.Controls.Add(this.flag6);
            this.p6.Controls.Add(this.Ib6);
            this.p6.Controls.Add(this.LT6);
            this.p6.Controls.Add(this.LD6);
            this.p6.Location = new System.Drawing.Point(774, 37);
            this.p6.Name = "p6";
            this.p6.Size = new System.Drawing.Size(125, 104);
            this.p6.TabIndex = 239;
            // 
            // flag6
            // 
            this.flag6.BackColor = System.Drawing.Color.Red;
            this.flag6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag6.ForeColor = System.Drawing.Color.LightYellow;
            this.flag6.Location = new System.Drawing.Point(79, 0);
            this.flag6.Name = "flag6";
            this.flag6.Size = new System.Drawing.Size(29, 19);
            this.flag6.TabIndex = 238;
            this.flag6.Text = "1";
            this.flag6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib6
            // 
            this.Ib6.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib6.Location = new System.Drawing.Point(3, 41);
            this.Ib6.Name = "Ib6";
            this.Ib6.Size = new System.Drawing.Size(119, 60);
            this.Ib6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib6.TabIndex = 237;
            this.Ib6.TabStop = false;
            this.Ib6.Click += new System.EventHandler(this.Ib6_Click);
            // 
            // LT6
            // 
            this.LT6.BackColor = System.Drawing.Color.Blue;
            this.LT6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT6.ForeColor = System.Drawing.Color.LightYellow;
            this.LT6.Location = new System.Drawing.Point(0, 19);
            this.LT6.Name = "LT6";
            this.LT6.Size = new System.Drawing.Size(122, 19);
            this.LT6.TabIndex = 236;
            this.LT6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD6
            // 
            this.LD6.BackColor = System.Drawing.Color.Red;
            this.LD6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD6.ForeColor = System.Drawing.Color.LightYellow;
            this.LD6.Location = new System.Drawing.Point(14, 0);
            this.LD6.Name = "LD6";
            this.LD6.Size = new System.Drawing.Size(29, 19);
            this.LD6.TabIndex = 235;
            this.LD6.Text = "1";
            this.LD6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p12
            // 
            this.p12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p12.Controls.Add(this.flag12);
            this.p12.Controls.Add(this.Ib12);
            this.p12.Controls.Add(this.LT12);
            this.p12.Controls.Add(this.LD12);
            this.p12.Location = new System.Drawing.Point(646, 147);
            this.p12.Name = "p12";
            this.p12.Size = new System.Drawing.Size(125, 104);
            this.p12.TabIndex = 248;
            // 
            // flag12
            // 
            this.flag12.BackColor = System.Drawing.Color.Red;
            this.flag12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag12.ForeColor = System.Drawing.Color.LightYellow;
            this.flag12.Location = new System.Drawing.Point(79, 0);
            this.flag12.Name = "flag12";
            this.flag12.Size = new System.Drawing.Size(29, 19);
            this.flag12.TabIndex = 238;
            this.flag12.Text = "1";
            this.flag12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib12
            // 
            this.Ib12.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib12.Location = new System.Drawing.Point(3, 41);
            this.Ib12.Name = "Ib12";
            this.Ib12.Size = new System.Drawing.Size(119, 60);
            this.Ib12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib12.TabIndex = 237;
            this.Ib12.TabStop = false;
            this.Ib12.Click += new System.EventHandler(this.Ib12_Click);
            // 
            // LT12
            // 
            this.LT12.BackColor = System.Drawing.Color.Blue;
            this.LT12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT12.ForeColor = System.Drawing.Color.LightYellow;
            this.LT12.Location = new System.Drawing.Point(0, 19);
            this.LT12.Name = "LT12";
            this.LT12.Size = new System.Drawing.Size(122, 19);
            this.LT12.TabIndex = 236;
            this.LT12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD12
            // 
            this.LD12.BackColor = System.Drawing.Color.Red;
            this.LD12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD12.ForeColor = System.Drawing.Color.LightYellow;
            this.LD12.Location = new System.Drawing.Point(14, 0);
            this.LD12.Name = "LD12";
            this.LD12.Size = new System.Drawing.Size(29, 19);
            this.LD12.TabIndex = 235;
            this.LD12.Text = "1";
            this.LD12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p5
            // 
            this.p5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p5.Controls.Add(this.flag5);
            this.p5.Controls.Add(this.Ib5);
            this.p5.Controls.Add(this.LT5);
            this.p5.Controls.Add(this.LD5);
            this.p5.Location = new System.Drawing.Point(646, 37);
            this.p5.Name = "p5";
            this.p5.Size = new System.Drawing.Size(125, 104);
            this.p5.TabIndex = 241;
            // 
            // flag5
            // 
            this.flag5.BackColor = System.Drawing.Color.Red;
            this.flag5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag5.ForeColor = System.Drawing.Color.LightYellow;
            this.flag5.Location = new System.Drawing.Point(79, 0);
            this.flag5.Name = "flag5";
            this.flag5.Size = new System.Drawing.Size(29, 19);
            this.flag5.TabIndex = 238;
            this.flag5.Text = "1";
            this.flag5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib5
            // 
            this.Ib5.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib5.Location = new System.Drawing.Point(3, 41);
            this.Ib5.Name = "Ib5";
            this.Ib5.Size = new System.Drawing.Size(119, 60);
            this.Ib5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib5.TabIndex = 237;
            this.Ib5.TabStop = false;
            this.Ib5.Click += new System.EventHandler(this.Ib5_Click);
            // 
            // LT5
            // 
            this.LT5.BackColor = System.Drawing.Color.Blue;
            this.LT5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT5.ForeColor = System.Drawing.Color.LightYellow;
            this.LT5.Location = new System.Drawing.Point(0, 19);
            this.LT5.Name = "LT5";
            this.LT5.Size = new System.Drawing.Size(122, 19);
            this.LT5.TabIndex = 236;
            this.LT5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD5
            // 
            this.LD5.BackColor = System.Drawing.Color.Red;
            this.LD5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD5.ForeColor = System.Drawing.Color.LightYellow;
            this.LD5.Location = new System.Drawing.Point(14, 0);
            this.LD5.Name = "LD5";
            this.LD5.Size = new System.Drawing.Size(29, 19);
            this.LD5.TabIndex = 235;
            this.LD5.Text = "1";
            this.LD5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p11
            // 
            this.p11.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p11.Controls.Add(this.flag11);
            this.p11.Controls.Add(this.Ib11);
            this.p11.Controls.Add(this.LT11);
            this.p11.Controls.Add(this.LD11);
            this.p11.Location = new System.Drawing.Point(518, 147);
            this.p11.Name = "p11";
            this.p11.Size = new System.Drawing.Size(125, 104);
            this.p11.TabIndex = 247;
            // 
            // flag11
            // 
            this.flag11.BackColor = System.Drawing.Color.Red;
            this.flag11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag11.ForeColor = System.Drawing.Color.LightYellow;
            this.flag11.Location = new System.Drawing.Point(79, 0);
            this.flag11.Name = "flag11";
            this.flag11.Size = new System.Drawing.Size(29, 19);
            this.flag11.TabIndex = 238;
            this.flag11.Text = "1";
            this.flag11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib11
            // 
            this.Ib11.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib11.Location = new System.Drawing.Point(3, 41);
            this.Ib11.Name = "Ib11";
            this.Ib11.Size = new System.Drawing.Size(119, 60);
            this.Ib11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib11.TabIndex = 237;
            this.Ib11.TabStop = false;
            this.Ib11.Click += new System.EventHandler(this.Ib11_Click);
            // 
            // LT11
            // 
            this.LT11.BackColor = System.Drawing.Color.Blue;
            this.LT11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT11.ForeColor = System.Drawing.Color.LightYellow;
            this.LT11.Location = new System.Drawing.Point(0, 19);
            this.LT11.Name = "LT11";
            this.LT11.Size = new System.Drawing.Size(122, 19);
            this.LT11.TabIndex = 236;
            this.LT11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD11
            // 
            this.LD11.BackColor = System.Drawing.Color.Red;
            this.LD11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD11.ForeColor = System.Drawing.Color.LightYellow;
            this.LD11.Location = new System.Drawing.Point(14, 0);
            this.LD11.Name = "LD11";
            this.LD11.Size = new System.Drawing.Size(29, 19);
            this.LD11.TabIndex = 235;
            this.LD11.Text = "1";
            this.LD11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p4
            // 
            this.p4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p4.Controls.Add(this.flag4);
            this.p4.Controls.Add(this.Ib4);
            this.p4.Controls.Add(this.LT4);
            this.p4.Controls.Add(this.LD4);
            this.p4.Location = new System.Drawing.Point(518, 37);
            this.p4.Name = "p4";
            this.p4.Size = new System.Drawing.Size(125, 104);
            this.p4.TabIndex = 240;
            // 
            // flag4
            // 
            this.flag4.BackColor = System.Drawing.Color.Red;
            this.flag4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag4.ForeColor = System.Drawing.Color.LightYellow;
            this.flag4.Location = new System.Drawing.Point(79, 0);
            this.flag4.Name = "flag4";
            this.flag4.Size = new System.Drawing.Size(29, 19);
            this.flag4.TabIndex = 238;
            this.flag4.Text = "1";
            this.flag4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib4
            // 
            this.Ib4.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib4.Location = new System.Drawing.Point(3, 41);
            this.Ib4.Name = "Ib4";
            this.Ib4.Size = new System.Drawing.Size(119, 60);
            this.Ib4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib4.TabIndex = 237;
            this.Ib4.TabStop = false;
            this.Ib4.Click += new System.EventHandler(this.Ib4_Click);
            // 
            // LT4
            // 
            this.LT4.BackColor = System.Drawing.Color.Blue;
            this.LT4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT4.ForeColor = System.Drawing.Color.LightYellow;
            this.LT4.Location = new System.Drawing.Point(0, 19);
            this.LT4.Name = "LT4";
            this.LT4.Size = new System.Drawing.Size(122, 19);
            this.LT4.TabIndex = 236;
            this.LT4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD4
            // 
            this.LD4.BackColor = System.Drawing.Color.Red;
            this.LD4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD4.ForeColor = System.Drawing.Color.LightYellow;
            this.LD4.Location = new System.Drawing.Point(14, 0);
            this.LD4.Name = "LD4";
            this.LD4.Size = new System.Drawing.Size(29, 19);
            this.LD4.TabIndex = 235;
            this.LD4.Text = "1";
            this.LD4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p10
            // 
            this.p10.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p10.Controls.Add(this.flag10);
            this.p10.Controls.Add(this.Ib10);
            this.p10.Controls.Add(this.LT10);
            this.p10.Controls.Add(this.LD10);
            this.p10.Location = new System.Drawing.Point(390, 147);
            this.p10.Name = "p10";
            this.p10.Size = new System.Drawing.Size(125, 104);
            this.p10.TabIndex = 245;
            // 
            // flag10
            // 
            this.flag10.BackColor = System.Drawing.Color.Red;
            this.flag10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag10.ForeColor = System.Drawing.Color.LightYellow;
            this.flag10.Location = new System.Drawing.Point(79, 0);
            this.flag10.Name = "flag10";
            this.flag10.Size = new System.Drawing.Size(29, 19);
            this.flag10.TabIndex = 238;
            this.flag10.Text = "1";
            this.flag10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib10
            // 
            this.Ib10.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib10.Location = new System.Drawing.Point(3, 41);
            this.Ib10.Name = "Ib10";
            this.Ib10.Size = new System.Drawing.Size(119, 60);
            this.Ib10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib10.TabIndex = 237;
            this.Ib10.TabStop = false;
            this.Ib10.Click += new System.EventHandler(this.Ib10_Click);
            // 
            // LT10
            // 
            this.LT10.BackColor = System.Drawing.Color.Blue;
            this.LT10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT10.ForeColor = System.Drawing.Color.LightYellow;
            this.LT10.Location = new System.Drawing.Point(0, 19);
            this.LT10.Name = "LT10";
            this.LT10.Size = new System.Drawing.Size(122, 19);
            this.LT10.TabIndex = 236;
            this.LT10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD10
            // 
            this.LD10.BackColor = System.Drawing.Color.Red;
            this.LD10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD10.ForeColor = System.Drawing.Color.LightYellow;
            this.LD10.Location = new System.Drawing.Point(14, 0);
            this.LD10.Name = "LD10";
            this.LD10.Size = new System.Drawing.Size(29, 19);
            this.LD10.TabIndex = 235;
            this.LD10.Text = "1";
            this.LD10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p3
            // 
            this.p3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p3.Controls.Add(this.flag3);
            this.p3.Controls.Add(this.Ib3);
            this.p3.Controls.Add(this.LT3);
            this.p3.Controls.Add(this.LD3);
            this.p3.Location = new System.Drawing.Point(390, 37);
            this.p3.Name = "p3";
            this.p3.Size = new System.Drawing.Size(125, 104);
            this.p3.TabIndex = 239;
            // 
            // flag3
            // 
            this.flag3.BackColor = System.Drawing.Color.Red;
            this.flag3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag3.ForeColor = System.Drawing.Color.LightYellow;
            this.flag3.Location = new System.Drawing.Point(79, 0);
            this.flag3.Name = "flag3";
            this.flag3.Size = new System.Drawing.Size(29, 19);
            this.flag3.TabIndex = 238;
            this.flag3.Text = "1";
            this.flag3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib3
            // 
            this.Ib3.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib3.Location = new System.Drawing.Point(3, 41);
            this.Ib3.Name = "Ib3";
            this.Ib3.Size = new System.Drawing.Size(119, 60);
            this.Ib3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib3.TabIndex = 237;
            this.Ib3.TabStop = false;
            this.Ib3.Click += new System.EventHandler(this.Ib3_Click);
            // 
            // LT3
            // 
            this.LT3.BackColor = System.Drawing.Color.Blue;
            this.LT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT3.ForeColor = System.Drawing.Color.LightYellow;
            this.LT3.Location = new System.Drawing.Point(0, 19);
            this.LT3.Name = "LT3";
            this.LT3.Size = new System.Drawing.Size(122, 19);
            this.LT3.TabIndex = 236;
            this.LT3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD3
            // 
            this.LD3.BackColor = System.Drawing.Color.Red;
            this.LD3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD3.ForeColor = System.Drawing.Color.LightYellow;
            this.LD3.Location = new System.Drawing.Point(14, 0);
            this.LD3.Name = "LD3";
            this.LD3.Size = new System.Drawing.Size(29, 19);
            this.LD3.TabIndex = 235;
            this.LD3.Text = "1";
            this.LD3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p9
            // 
            this.p9.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p9.Controls.Add(this.flag9);
            this.p9.Controls.Add(this.Ib9);
            this.p9.Controls.Add(this.LT9);
            this.p9.Controls.Add(this.LD9);
            this.p9.Location = new System.Drawing.Point(259, 147);
            this.p9.Name = "p9";
            this.p9.Size = new System.Drawing.Size(125, 104);
            this.p9.TabIndex = 246;
            // 
            // flag9
            // 
            this.flag9.BackColor = System.Drawing.Color.Red;
            this.flag9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag9.ForeColor = System.Drawing.Color.LightYellow;
            this.flag9.Location = new System.Drawing.Point(79, 0);
            this.flag9.Name = "flag9";
            this.flag9.Size = new System.Drawing.Size(29, 19);
            this.flag9.TabIndex = 238;
            this.flag9.Text = "1";
            this.flag9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib9
            // 
            this.Ib9.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib9.Location = new System.Drawing.Point(3, 41);
            this.Ib9.Name = "Ib9";
            this.Ib9.Size = new System.Drawing.Size(119, 60);
            this.Ib9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib9.TabIndex = 237;
            this.Ib9.TabStop = false;
            this.Ib9.Click += new System.EventHandler(this.Ib9_Click);
            // 
            // LT9
            // 
            this.LT9.BackColor = System.Drawing.Color.Blue;
            this.LT9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT9.ForeColor = System.Drawing.Color.LightYellow;
            this.LT9.Location = new System.Drawing.Point(0, 19);
            this.LT9.Name = "LT9";
            this.LT9.Size = new System.Drawing.Size(122, 19);
            this.LT9.TabIndex = 236;
            this.LT9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD9
            // 
            this.LD9.BackColor = System.Drawing.Color.Red;
            this.LD9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD9.ForeColor = System.Drawing.Color.LightYellow;
            this.LD9.Location = new System.Drawing.Point(14, 0);
            this.LD9.Name = "LD9";
            this.LD9.Size = new System.Drawing.Size(29, 19);
            this.LD9.TabIndex = 235;
            this.LD9.Text = "1";
            this.LD9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p2
            // 
            this.p2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p2.Controls.Add(this.flag2);
            this.p2.Controls.Add(this.Ib2);
            this.p2.Controls.Add(this.LT2);
            this.p2.Controls.Add(this.LD2);
            this.p2.Location = new System.Drawing.Point(259, 37);
            this.p2.Name = "p2";
            this.p2.Size = new System.Drawing.Size(125, 104);
            this.p2.TabIndex = 239;
            // 
            // flag2
            // 
            this.flag2.BackColor = System.Drawing.Color.Red;
            this.flag2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag2.ForeColor = System.Drawing.Color.LightYellow;
            this.flag2.Location = new System.Drawing.Point(79, 0);
            this.flag2.Name = "flag2";
            this.flag2.Size = new System.Drawing.Size(29, 19);
            this.flag2.TabIndex = 238;
            this.flag2.Text = "1";
            this.flag2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib2
            // 
            this.Ib2.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib2.Location = new System.Drawing.Point(3, 41);
            this.Ib2.Name = "Ib2";
            this.Ib2.Size = new System.Drawing.Size(119, 60);
            this.Ib2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib2.TabIndex = 237;
            this.Ib2.TabStop = false;
            this.Ib2.Click += new System.EventHandler(this.Ib2_Click);
            // 
            // LT2
            // 
            this.LT2.BackColor = System.Drawing.Color.Blue;
            this.LT2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT2.ForeColor = System.Drawing.Color.LightYellow;
            this.LT2.Location = new System.Drawing.Point(0, 19);
            this.LT2.Name = "LT2";
            this.LT2.Size = new System.Drawing.Size(122, 19);
            this.LT2.TabIndex = 236;
            this.LT2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD2
            // 
            this.LD2.BackColor = System.Drawing.Color.Red;
            this.LD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD2.ForeColor = System.Drawing.Color.LightYellow;
            this.LD2.Location = new System.Drawing.Point(14, 0);
            this.LD2.Name = "LD2";
            this.LD2.Size = new System.Drawing.Size(29, 19);
            this.LD2.TabIndex = 235;
            this.LD2.Text = "1";
            this.LD2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p8
            // 
            this.p8.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.p8.Controls.Add(this.flag8);
            this.p8.Controls.Add(this.Ib8);
            this.p8.Controls.Add(this.LT8);
            this.p8.Controls.Add(this.LD8);
            this.p8.Location = new System.Drawing.Point(131, 147);
            this.p8.Name = "p8";
            this.p8.Size = new System.Drawing.Size(125, 104);
            this.p8.TabIndex = 243;
            // 
            // flag8
            // 
            this.flag8.BackColor = System.Drawing.Color.Red;
            this.flag8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag8.ForeColor = System.Drawing.Color.LightYellow;
            this.flag8.Location = new System.Drawing.Point(79, 0);
            this.flag8.Name = "flag8";
            this.flag8.Size = new System.Drawing.Size(29, 19);
            this.flag8.TabIndex = 238;
            this.flag8.Text = "1";
            this.flag8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib8
            // 
            this.Ib8.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib8.Location = new System.Drawing.Point(3, 41);
            this.Ib8.Name = "Ib8";
            this.Ib8.Size = new System.Drawing.Size(119, 60);
            this.Ib8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib8.TabIndex = 237;
            this.Ib8.TabStop = false;
            this.Ib8.Click += new System.EventHandler(this.Ib8_Click);
            // 
            // LT8
            // 
            this.LT8.BackColor = System.Drawing.Color.Blue;
            this.LT8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT8.ForeColor = System.Drawing.Color.LightYellow;
            this.LT8.Location = new System.Drawing.Point(0, 19);
            this.LT8.Name = "LT8";
            this.LT8.Size = new System.Drawing.Size(122, 19);
            this.LT8.TabIndex = 236;
            this.LT8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD8
            // 
            this.LD8.BackColor = System.Drawing.Color.Red;
            this.LD8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD8.ForeColor = System.Drawing.Color.LightYellow;
            this.LD8.Location = new System.Drawing.Point(14, 0);
            this.LD8.Name = "LD8";
            this.LD8.Size = new System.Drawing.Size(29, 19);
            this.LD8.TabIndex = 235;
            this.LD8.Text = "1";
            this.LD8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p1
            // 
            this.p1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.p1.Controls.Add(this.flag1);
            this.p1.Controls.Add(this.Ib1);
            this.p1.Controls.Add(this.LT1);
            this.p1.Controls.Add(this.LD1);
            this.p1.Location = new System.Drawing.Point(131, 37);
            this.p1.Name = "p1";
            this.p1.Size = new System.Drawing.Size(125, 104);
            this.p1.TabIndex = 1;
            // 
            // flag1
            // 
            this.flag1.BackColor = System.Drawing.Color.Red;
            this.flag1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flag1.ForeColor = System.Drawing.Color.LightYellow;
            this.flag1.Location = new System.Drawing.Point(79, 0);
            this.flag1.Name = "flag1";
            this.flag1.Size = new System.Drawing.Size(29, 19);
            this.flag1.TabIndex = 238;
            this.flag1.Text = "1";
            this.flag1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ib1
            // 
            this.Ib1.Image = global::test2.Properties.Resources.stikynotes;
            this.Ib1.Location = new System.Drawing.Point(3, 41);
            this.Ib1.Name = "Ib1";
            this.Ib1.Size = new System.Drawing.Size(119, 60);
            this.Ib1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Ib1.TabIndex = 237;
            this.Ib1.TabStop = false;
            this.Ib1.Click += new System.EventHandler(this.Ib1_Click);
            // 
            // LT1
            // 
            this.LT1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.LT1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LT1.ForeColor = System.Drawing.Color.LightYellow;
            this.LT1.Location = new System.Drawing.Point(0, 19);
            this.LT1.Name = "LT1";
            this.LT1.Size = new System.Drawing.Size(122, 19);
            this.LT1.TabIndex = 236;
            this.LT1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LD1
            // 
            this.LD1.BackColor = System.Drawing.Color.Red;
            this.LD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LD1.ForeColor = System.Drawing.Color.LightYellow;
            this.LD1.Location = new System.Drawing.Point(14, 0);
            this.LD1.Name = "LD1";
            this.LD1.Size = new System.Drawing.Size(29, 19);
            this.LD1.TabIndex = 235;
            this.LD1.Text = "1";
            this.LD1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1084, 31);
            this.panel3.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.RoyalBlue;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.LightYellow;
            this.label6.Location = new System.Drawing.Point(899, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 31);
            this.label6.TabIndex = 253;
            this.label6.Text = "Sab";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.RoyalBlue;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.LightYellow;
            this.label5.Location = new System.Drawing.Point(771, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 31);
            this.label5.TabIndex = 252;
            this.label5.Text = "Vie";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.RoyalBlue;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.LightYellow;
            this.label4.Location = new System.Drawing.Point(643, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 31);
            this.label4.TabIndex = 251;
            this.label4.Text = "Jue";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.RoyalBlue;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.LightYellow;
            this.label3.Location = new System.Drawing.Point(515, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 31);
            this.label3.TabIndex = 250;
            this.label3.Text = "Mie";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.RoyalBlue;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.LightYellow;
            this.label2.Location = new System.Drawing.Point(387, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 31);
            this.label2.TabIndex = 249;
            this.label2.Text = "Mar";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.LightYellow;
            this.label1.Location = new System.Drawing.Point(259, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 31);
            this.label1.TabIndex = 248;
            this.label1.Text = "Lun";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.RoyalBlue;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.LightYellow;
            this.label7.Location = new System.Drawing.Point(131, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 31);
            this.label7.TabIndex = 247;
            this.label7.Text = "Dom";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel4.Controls.Add(this.panelusuarios);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Location = new System.Drawing.Point(9, 61);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1421, 676);
            this.panel4.TabIndex = 276;
            // 
            // panelusuarios
            // 
            this.panelusuarios.BackColor = System.Drawing.Color.Tan;
            this.panelusuarios.Controls.Add(this.label15);
            this.panelusuarios.Controls.Add(this.button1);
            this.panelusuarios.Controls.Add(this.gridusuarios);
            this.panelusuarios.Controls.Add(this.label14);
            this.panelusuarios.Location = new System.Drawing.Point(830, 3);
            this.panelusuarios.Name = "panelusuarios";
            this.panelusuarios.Size = new System.Drawing.Size(580, 186);
            this.panelusuarios.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label15.Location = new System.Drawing.Point(6, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(329, 13);
            this.label15.TabIndex = 13;
            this.label15.Text = "Selecciona a uno o varios usuarios que desas que llegue el mensaje";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(408, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "Continuar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // gridusuarios
            // 
            this.gridusuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridusuarios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected});
            this.gridusuarios.Location = new System.Drawing.Point(3, 39);
            this.gridusuarios.Name = "gridusuarios";
            this.gridusuarios.Size = new System.Drawing.Size(574, 120);
            this.gridusuarios.TabIndex = 11;
            this.gridusuarios.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridusuarios_CellClick);
            // 
            // Selected
            // 
            this.Selected.HeaderText = "Selected";
            this.Selected.Image = global::test2.Properties.Resources.accept;
            this.Selected.Name = "Selected";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label14.Location = new System.Drawing.Point(264, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Usuarios";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel5.Controls.Add(this.panel9);
            this.panel5.Controls.Add(this.panel8);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.elmensaje);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Controls.Add(this.ticket);
            this.panel5.Controls.Add(this.hrasol);
            this.panel5.Controls.Add(this.solicita);
            this.panel5.Controls.Add(this.gridhrs);
            this.panel5.Location = new System.Drawing.Point(11, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(821, 667);
            this.panel5.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Tan;
            this.panel9.Controls.Add(this.button6);
            this.panel9.Controls.Add(this.label13);
            this.panel9.Controls.Add(this.frespuesta);
            this.panel9.Controls.Add(this.button4);
            this.panel9.Controls.Add(this.descripcion);
            this.panel9.Controls.Add(this.label17);
            this.panel9.Controls.Add(this.gridattachedimage);
            this.panel9.Controls.Add(this.button2);
            this.panel9.Controls.Add(this.label16);
            this.panel9.Controls.Add(this.textBox1);
            this.panel9.Controls.Add(this.pictureBox1);
            this.panel9.Controls.Add(this.label12);
            this.panel9.Controls.Add(this.label11);
            this.panel9.Location = new System.Drawing.Point(7, 343);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(806, 195);
            this.panel9.TabIndex = 10;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label13.Location = new System.Drawing.Point(9, 83);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 20);
            this.label13.TabIndex = 130;
            this.label13.Text = "Respuesta";
            // 
            // frespuesta
            // 
            this.frespuesta.Checked = false;
            this.frespuesta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.frespuesta.Location = new System.Drawing.Point(9, 102);
            this.frespuesta.Name = "frespuesta";
            this.frespuesta.Size = new System.Drawing.Size(101, 20);
            this.frespuesta.TabIndex = 129;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(9, 123);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(97, 23);
            this.button4.TabIndex = 18;
            this.button4.Text = "Grabar";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // descripcion
            // 
            this.descripcion.Location = new System.Drawing.Point(179, 59);
            this.descripcion.Name = "descripcion";
            this.descripcion.Size = new System.Drawing.Size(376, 20);
            this.descripcion.TabIndex = 17;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label17.Location = new System.Drawing.Point(3, 62);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(169, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "descripcion para que es el archivo";
            // 
            // gridattachedimage
            // 
            this.gridattachedimage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridattachedimage.Location = new System.Drawing.Point(228, 99);
            this.gridattachedimage.Name = "gridattachedimage";
            this.gridattachedimage.Size = new System.Drawing.Size(564, 93);
            this.gridattachedimage.TabIndex = 15;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(9, 156);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(97, 23);
            this.button2.TabIndex = 14;
            this.button2.Text = "Añadir Imagen";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label16.Location = new System.Drawing.Point(615, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Modo";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(3, 39);
            this.textBox1.MaxLength = 255;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(781, 20);
            this.textBox1.TabIndex = 12;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::test2.Properties.Resources.who;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label12.Location = new System.Drawing.Point(86, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(213, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Describe una pregunta o respuesta al ticket";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label11.Location = new System.Drawing.Point(414, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(124, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Comunicacion del Ticket";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panel8.Controls.Add(this.GridSeguimiento);
            this.panel8.Controls.Add(this.label10);
            this.panel8.Location = new System.Drawing.Point(6, 218);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(807, 122);
            this.panel8.TabIndex = 9;
            // 
            // GridSeguimiento
            // 
            this.GridSeguimiento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSeguimiento.Location = new System.Drawing.Point(3, 16);
            this.GridSeguimiento.Name = "GridSeguimiento";
            this.GridSeguimiento.Size = new System.Drawing.Size(782, 90);
            this.GridSeguimiento.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label10.Location = new System.Drawing.Point(417, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(124, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Comunicacion del Ticket";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panel7.Controls.Add(this.label9);
            this.panel7.Controls.Add(this.Gridfiles);
            this.panel7.Location = new System.Drawing.Point(7, 546);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(806, 118);
            this.panel7.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label9.Location = new System.Drawing.Point(416, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Archivos Anexos";
            // 
            // Gridfiles
            // 
            this.Gridfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Gridfiles.Location = new System.Drawing.Point(20, 16);
            this.Gridfiles.Name = "Gridfiles";
            this.Gridfiles.Size = new System.Drawing.Size(745, 90);
            this.Gridfiles.TabIndex = 6;
            // 
            // elmensaje
            // 
            this.elmensaje.AutoSize = true;
            this.elmensaje.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.elmensaje.Location = new System.Drawing.Point(87, 188);
            this.elmensaje.Name = "elmensaje";
            this.elmensaje.Size = new System.Drawing.Size(35, 13);
            this.elmensaje.TabIndex = 5;
            this.elmensaje.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.label8.Location = new System.Drawing.Point(4, 188);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Mensaje";
            // 
            // ticket
            // 
            this.ticket.AutoSize = true;
            this.ticket.Location = new System.Drawing.Point(87, 175);
            this.ticket.Name = "ticket";
            this.ticket.Size = new System.Drawing.Size(35, 13);
            this.ticket.TabIndex = 3;
            this.ticket.Text = "";
            // 
            // hrasol
            // 
            this.hrasol.AutoSize = true;
            this.hrasol.Location = new System.Drawing.Point(4, 173);
            this.hrasol.Name = "hrasol";
            this.hrasol.Size = new System.Drawing.Size(35, 13);
            this.hrasol.TabIndex = 2;
            this.hrasol.Text = "";
            // 
            // solicita
            // 
            this.solicita.AutoSize = true;
            this.solicita.Location = new System.Drawing.Point(4, 158);
            this.solicita.Name = "solicita";
            this.solicita.Size = new System.Drawing.Size(35, 13);
            this.solicita.TabIndex = 1;
            this.solicita.Text = "";
            // 
            // gridhrs
            // 
            this.gridhrs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridhrs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select});
            this.gridhrs.Location = new System.Drawing.Point(6, 3);
            this.gridhrs.Name = "gridhrs";
            this.gridhrs.Size = new System.Drawing.Size(807, 150);
            this.gridhrs.TabIndex = 0;
            this.gridhrs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridhrs_CellClick);
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.Image = global::test2.Properties.Resources.accept;
            this.Select.Name = "Select";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(120, 156);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(97, 23);
            this.button6.TabIndex = 131;
            this.button6.Text = "Regresar";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1444, 746);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Schedule";
            this.Text = "Schedule";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picwho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgstd)).EndInit();
            this.p36.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib36)).EndInit();
            this.p35.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib35)).EndInit();
            this.p34.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib34)).EndInit();
            this.p33.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib33)).EndInit();
            this.p32.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib32)).EndInit();
            this.p31.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib31)).EndInit();
            this.p30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib30)).EndInit();
            this.p29.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib29)).EndInit();
            this.p28.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib28)).EndInit();
            this.p27.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib27)).EndInit();
            this.p26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib26)).EndInit();
            this.p25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib25)).EndInit();
            this.p24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib24)).EndInit();
            this.p23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib23)).EndInit();
            this.p22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib22)).EndInit();
            this.p21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib21)).EndInit();
            this.p20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib20)).EndInit();
            this.p19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib19)).EndInit();
            this.p18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib18)).EndInit();
            this.p17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib17)).EndInit();
            this.p16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib16)).EndInit();
            this.p15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib15)).EndInit();
            this.p14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib14)).EndInit();
            this.p7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib7)).EndInit();
            this.p13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib13)).EndInit();
            this.p6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib6)).EndInit();
            this.p12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib12)).EndInit();
            this.p5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib5)).EndInit();
            this.p11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib11)).EndInit();
            this.p4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib4)).EndInit();
            this.p10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib10)).EndInit();
            this.p3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib3)).EndInit();
            this.p9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib9)).EndInit();
            this.p2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib2)).EndInit();
            this.p8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib8)).EndInit();
            this.p1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ib1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelusuarios.ResumeLayout(false);
            this.panelusuarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridusuarios)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridattachedimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridSeguimiento)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gridfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridhrs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
