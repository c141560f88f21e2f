/*
 * Shows a daily cash count window (corte) in which the user enters how many bills of 1000, 500,
 * 200, 100, 50 and 20 they hold, plus a loose coin amount, sees the running total, and saves one
 * row to the corte table. On opening it fills the branch, user, date and time labels from
 * milibreria and makes sure the corte table and its index exist. Each amount box recomputes the
 * total when it loses focus, and Alta resets every box. Grabar inserts the counts with the date
 * picked in fechini, storing OK in varf2 and closing with DialogResult.OK on success.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Data.SqlClient;
namespace test2
{    	public class Corte : System.Windows.Forms.Form
	{
 		public Corte()
		{
            // InitializeComponent has to run first, since the label fields set below are null
            // until it creates them.
            InitializeComponent();
            lsucursal.Text = milibreria.NickAlmacen;
            lusuario.Text = milibreria.NickUser;
            lfecha.Text = DateTime.Now.ToShortDateString();
            lhora.Text = DateTime.Now.ToShortTimeString();
            // Runs on every opening, so the table exists before Grabar inserts into it; when the
            // table is already there nothing happens.
            crearcorte("corte");
            // Stays NO until a save succeeds.
            varf2 = "NO";
		}

        /// <summary>
        /// Looks the name up in INFORMATION_SCHEMA.TABLES and, only when no row comes back, creates
        /// the table and then an index on usuario, nick and fecha. The table has an identity id,
        /// one int column per bill value and a decimal(8,2) column for coins.
        /// </summary>
        private void crearcorte(string tablaaux)
        {
            SqlConnection sqlConn = new SqlConnection(milibreria.strCadConexion);
            DataTable dt1;
            dt1 = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaaux + "'", tablaaux);
            if (dt1.Rows.Count > 0)
            {
            }
            else
            {
                sqlConn.Open();
                string sqlSent;
                sqlSent = "CREATE TABLE " + tablaaux + "(id int IDENTITY(1,1) NOT NULL, usuario varchar(30), sucursal varchar(50), nick varchar(30), fecha datetime,mil int,quin int,dos int,cien int,cincu int,veinte int,monedas decimal(8,2))";
                SqlCommand sqlComm = new SqlCommand(sqlSent, sqlConn);
                // A failure here is shown but does not stop the method, so the index statement is
                // still tried and the closing message still appears.
                try {
                    sqlComm.ExecuteNonQuery();
                    } catch(SqlException Ex) {
                    MessageBox.Show("error " + Ex);
                }
                string nomind;
                // The index name carries the current user name; any ] in it is doubled so the
                // whole name stays inside one bracketed identifier.
                nomind = "ixcorte"+milibreria.Usuario;
                sqlSent = "CREATE INDEX [" + nomind.Replace("]", "]]") + "]  ON " + tablaaux + " (usuario,nick,fecha)";
                sqlComm = new SqlCommand(sqlSent, sqlConn);
                try
                {
                    sqlComm.ExecuteNonQuery();
                }
                catch (SqlException Ex)
                {
                    MessageBox.Show("error " + Ex);
                }
               sqlConn.Close();
               MessageBox.Show("Tabla creada...");
            }
        }
        /// <summary>
        /// Locks the 1000 to 50 boxes; veinte and moneda are left editable.
        /// </summary>
        private void desactiva()
        {
            mil.Enabled = false;
            quin.Enabled = false;
            dos.Enabled = false;
            cien.Enabled = false;
            cincu.Enabled = false;
        }
        /// <summary>
        /// Alta puts every amount box back to 0 and recomputes the total, so gtot shows 0.
        /// </summary>
        private void nuevaFacturaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            mil.Text = "0";
            quin.Text = "0";
            dos.Text = "0";
            cien.Text = "0";
            cincu.Text = "0";
            veinte.Text = "0";
            moneda.Text = "0";
            sumas();
        }

        private void grabarFacturaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult varopc;
            // Nothing is saved unless the user answers Yes.
            varopc = MessageBox.Show("Estas seguro de hacer el corte del dia?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (varopc == DialogResult.Yes)
            {
                string formate;
                formate = fechini.Text;
                // checafechamex leaves its result in milibreria.fechamex, so it must be called
                // before that field is read.
                milibreria.checafechamex(formate);
                formate = milibreria.fechamex;
                // Text values pass through sqltexto and sit inside quotes. Each count goes in
                // unquoted as the number milibreria.retornanumero gives for its box, in the same
                // order as the column list.
                string varcom = "insert into corte(usuario,sucursal,nick,fecha,mil,quin,dos,cien,cincu,veinte,monedas) values ('" + sqltexto(milibreria.Usuario) + "','" + sqltexto(milibreria.NickAlmacen) + "','" + sqltexto(milibreria.NickUser) + "','" + sqltexto(formate) + "'," + milibreria.retornanumero(mil.Text).ToString() + "," + milibreria.retornanumero(quin.Text).ToString() + "," + milibreria.retornanumero(dos.Text).ToString() + "," + milibreria.retornanumero(cien.Text).ToString() + "," + milibreria.retornanumero(cincu.Text).ToString() + "," + milibreria.retornanumero(veinte.Text).ToString() + "," + milibreria.retornanumero(moneda.Text).ToString() + ")";
                // Any reply other than OK from insertaregistro counts as a failure and leaves the
                // form open.
                if (milibreria.insertaregistro(varcom) != "OK")
                {
                    MessageBox.Show("cuidado el corte no fue almacenado");
                    varf2 = "NO";
                }
                else
                {
                    MessageBox.Show("informacion almacenada correctamente....");
                    varf2 = "OK";
                    // Setting DialogResult closes a form shown with ShowDialog and hands OK back
                    // to the caller.
                    DialogResult = DialogResult.OK;
                }
            }
         }

        /// <summary>
        /// Doubles every single quote so the value can be placed between quotes in a SQL literal,
        /// e.g. it's becomes it''s; null stays null.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        private void salirToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Close();
        }

 	private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nuevaFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grabarFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reporteFacturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem corteToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lsucursal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lusuario;
        private System.Windows.Forms.Label lfecha;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox mil;
        private System.Windows.Forms.TextBox quin;
        private System.Windows.Forms.TextBox dos;
        private System.Windows.Forms.TextBox cien;
        private System.Windows.Forms.TextBox cincu;
        private System.Windows.Forms.Label lhora;
        private System.Windows.Forms.Label mode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox veinte;
        private System.Windows.Forms.Label lmon;
        private System.Windows.Forms.TextBox moneda;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label gtot;
        /// <summary>
        /// Supplies the date that Grabar stores; lfecha and lhora only display the moment the form
        /// opened.
        /// </summary>
        private System.Windows.Forms.DateTimePicker fechini;
        /// 
        /// Required designer variable.
        /// 
        private System.ComponentModel.IContainer components = null;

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
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nuevaFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grabarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reporteFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.corteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.lsucursal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lusuario = new System.Windows.Forms.Label();
            this.lfecha = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.mil = new System.Windows.Forms.TextBox();
            this.quin = new System.Windows.Forms.TextBox();
            this.dos = new System.Windows.Forms.TextBox();
            this.cien = new System.Windows.Forms.TextBox();
            this.cincu = new System.Windows.Forms.TextBox();
            this.lhora = new System.Windows.Forms.Label();
            this.mode = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.veinte = new System.Windows.Forms.TextBox();
            this.lmon = new System.Windows.Forms.Label();
            this.moneda = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gtot = new System.Windows.Forms.Label();
            this.fechini = new System.Windows.Forms.DateTimePicker();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem,
            this.nuevaFacturaToolStripMenuItem,
            this.grabarFacturaToolStripMenuItem,
            this.reporteFacturaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(769, 33);
            this.menuStrip1.TabIndex = 41;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Image = global::test2.Properties.Resources.EXIT;
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(66, 29);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // nuevaFacturaToolStripMenuItem
            // 
            this.nuevaFacturaToolStripMenuItem.Image = global::test2.Properties.Resources._new;
            this.nuevaFacturaToolStripMenuItem.Name = "nuevaFacturaToolStripMenuItem";
            this.nuevaFacturaToolStripMenuItem.Size = new System.Drawing.Size(65, 29);
            this.nuevaFacturaToolStripMenuItem.Text = "Alta";
            this.nuevaFacturaToolStripMenuItem.Click += new System.EventHandler(this.nuevaFacturaToolStripMenuItem_Click);
            // 
            // grabarFacturaToolStripMenuItem
            // 
            this.grabarFacturaToolStripMenuItem.Image = global::test2.Properties.Resources.save;
            this.grabarFacturaToolStripMenuItem.Name = "grabarFacturaToolStripMenuItem";
            this.grabarFacturaToolStripMenuItem.Size = new System.Drawing.Size(79, 29);
            this.grabarFacturaToolStripMenuItem.Text = "Grabar";
            this.grabarFacturaToolStripMenuItem.Click += new System.EventHandler(this.grabarFacturaToolStripMenuItem_Click);
            // 
            // reporteFacturaToolStripMenuItem
            // 
            this.reporteFacturaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.corteToolStripMenuItem});
            this.reporteFacturaToolStripMenuItem.Image = global::test2.Properties.Resources.printer;
            this.reporteFacturaToolStripMenuItem.Name = "reporteFacturaToolStripMenuItem";
            this.reporteFacturaToolStripMenuItem.Size = new System.Drawing.Size(90, 29);
            this.reporteFacturaToolStripMenuItem.Text = "Reportes";
            // 
            // corteToolStripMenuItem
            // 
            this.corteToolStripMenuItem.Name = "corteToolStripMenuItem";
            this.corteToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.corteToolStripMenuItem.Text = "Corte";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Sucursal";
            // 
            // lsucursal
            // 
            this.lsucursal.AutoSize = true;
            this.lsucursal.Location = new System.Drawing.Point(85, 55);
            this.lsucursal.Name = "lsucursal";
            this.lsucursal.Size = new System.Drawing.Size(35, 13);
            this.lsucursal.TabIndex = 43;
            this.lsucursal.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Usuario";
            // 
            // lusuario
            // 
            this.lusuario.AutoSize = true;
            this.lusuario.Location = new System.Drawing.Point(88, 82);
            this.lusuario.Name = "lusuario";
            this.lusuario.Size = new System.Drawing.Size(35, 13);
            this.lusuario.TabIndex = 45;
            this.lusuario.Text = "label4";
            // 
            // lfecha
            // 
            this.lfecha.AutoSize = true;
            this.lfecha.Location = new System.Drawing.Point(342, 55);
            this.lfecha.Name = "lfecha";
            this.lfecha.Size = new System.Drawing.Size(35, 13);
            this.lfecha.TabIndex = 46;
            this.lfecha.Text = "label2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(88, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "1000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(91, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "500";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(91, 199);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "200";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(91, 234);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "100";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(96, 268);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 13);
            this.label7.TabIndex = 51;
            this.label7.Text = "50";
            // 
            // mil
            // 
            this.mil.Location = new System.Drawing.Point(180, 133);
            this.mil.Name = "mil";
            this.mil.Size = new System.Drawing.Size(100, 20);
            this.mil.TabIndex = 52;
            this.mil.Leave += new System.EventHandler(this.mil_Leave);
            // 
            // quin
            // 
            this.quin.Location = new System.Drawing.Point(180, 164);
            this.quin.Name = "quin";
            this.quin.Size = new System.Drawing.Size(100, 20);
            this.quin.TabIndex = 53;
            this.quin.Leave += new System.EventHandler(this.quin_Leave);
            // 
            // dos
            // 
            this.dos.Location = new System.Drawing.Point(180, 196);
            this.dos.Name = "dos";
            this.dos.Size = new System.Drawing.Size(100, 20);
            this.dos.TabIndex = 54;
            this.dos.Leave += new System.EventHandler(this.dos_Leave);
            // 
            // cien
            // 
            this.cien.Location = new System.Drawing.Point(180, 231);
            this.cien.Name = "cien";
            this.cien.Size = new System.Drawing.Size(100, 20);
            this.cien.TabIndex = 55;
            this.cien.Leave += new System.EventHandler(this.cien_Leave);
            // 
            // cincu
            // 
            this.cincu.Location = new System.Drawing.Point(180, 265);
            this.cincu.Name = "cincu";
            this.cincu.Size = new System.Drawing.Size(100, 20);
            this.cincu.TabIndex = 56;
            this.cincu.Leave += new System.EventHandler(this.cincu_Leave);
            // 
            // lhora
            // 
            this.lhora.AutoSize = true;
            this.lhora.Location = new System.Drawing.Point(342, 82);
            this.lhora.Name = "lhora";
            this.lhora.Size = new System.Drawing.Size(35, 13);
            this.lhora.TabIndex = 57;
            this.lhora.Text = "label2";
            // 
            // mode
            // 
            this.mode.AutoSize = true;
            this.mode.Location = new System.Drawing.Point(12, 429);
            this.mode.Name = "mode";
            this.mode.Size = new System.Drawing.Size(34, 13);
            this.mode.TabIndex = 58;
            this.mode.Text = "Mode";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(97, 298);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 59;
            this.label8.Text = "20";
            // 
            // veinte
            // 
            this.veinte.Location = new System.Drawing.Point(180, 295);
            this.veinte.Name = "veinte";
            this.veinte.Size = new System.Drawing.Size(100, 20);
            this.veinte.TabIndex = 60;
            this.veinte.Leave += new System.EventHandler(this.veinte_Leave);
            // 
            // lmon
            // 
            this.lmon.AutoSize = true;
            this.lmon.Location = new System.Drawing.Point(96, 329);
            this.lmon.Name = "lmon";
            this.lmon.Size = new System.Drawing.Size(51, 13);
            this.lmon.TabIndex = 61;
            this.lmon.Text = "Monedas";
            // 
            // moneda
            // 
            this.moneda.Location = new System.Drawing.Point(180, 326);
            this.moneda.Name = "moneda";
            this.moneda.Size = new System.Drawing.Size(100, 20);
            this.moneda.TabIndex = 62;
            this.moneda.Leave += new System.EventHandler(this.moneda_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(96, 369);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 63;
            this.label9.Text = "Total";
            // 
            // gtot
            // 
            this.gtot.AutoSize = true;
            this.gtot.Location = new System.Drawing.Point(238, 369);
            this.gtot.Name = "gtot";
            this.gtot.Size = new System.Drawing.Size(13, 13);
            this.gtot.TabIndex = 64;
            this.gtot.Text = "0";
            // 
            // fechini
            // 
            this.fechini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fechini.Location = new System.Drawing.Point(523, 49);
            this.fechini.Name = "fechini";
            this.fechini.Size = new System.Drawing.Size(121, 20);
            this.fechini.TabIndex = 65;
            // 
            // Corte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 486);
            this.Controls.Add(this.fechini);
            this.Controls.Add(this.gtot);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.moneda);
            this.Controls.Add(this.lmon);
            this.Controls.Add(this.veinte);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.mode);
            this.Controls.Add(this.lhora);
            this.Controls.Add(this.cincu);
            this.Controls.Add(this.cien);
            this.Controls.Add(this.dos);
            this.Controls.Add(this.quin);
            this.Controls.Add(this.mil);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lfecha);
            this.Controls.Add(this.lusuario);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lsucursal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "Corte";
            this.Text = "Corte Final";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
 
         /// <summary>
         /// Holds OK after Grabar stored a row, and NO before that or after a failed insert. It is
         /// public, so it can be read from outside the form after it closes.
         /// </summary>
         public string varf2;
        /// <summary>
        /// Each Leave handler only recomputes the total, so gtot updates as focus moves between
        /// boxes, not on every keystroke.
        /// </summary>
        private void veinte_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }

        private void moneda_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }
        /// <summary>
        /// Multiplies each bill count by its face value and adds the coin amount as is. For
        /// example, 2 of 1000, 1 of 500, 3 of 50 and 12.5 in coins give 2000 + 500 + 150 + 12.5 =
        /// 2662.5. The result is shown with the n format, which uses the current culture's group
        /// separator and default decimals.
        /// </summary>
        private void sumas()
        {
            double gtotal;
            gtotal = 0;
            gtotal = gtotal + milibreria.retornanumero(mil.Text) * 1000 + milibreria.retornanumero(quin.Text) * 500 + milibreria.retornanumero(dos.Text) * 200 + milibreria.retornanumero(cien.Text) * 100 + milibreria.retornanumero(cincu.Text) * 50 + milibreria.retornanumero(veinte.Text) * 20 + milibreria.retornanumero(moneda.Text);
            gtot.Text = string.Format("{0:n}", gtotal);
        }

        private void mil_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }

        private void quin_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }

        private void dos_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }

        private void cien_Leave(object sender, System.EventArgs e)
        {
            sumas();

        }

        private void cincu_Leave(object sender, System.EventArgs e)
        {
            sumas();
        }
	}
}
