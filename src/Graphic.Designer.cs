namespace test2 {
    partial class Graphic {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.Pic_panel = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_panel)).BeginInit();
            this.SuspendLayout();
            // 
            // Pic_panel
            // 
            this.Pic_panel.Location = new System.Drawing.Point(12, 69);
            this.Pic_panel.Name = "Pic_panel";
            this.Pic_panel.Size = new System.Drawing.Size(1473, 193);
            this.Pic_panel.TabIndex = 0;
            this.Pic_panel.TabStop = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(150, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Make";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Graphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1586, 662);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Pic_panel);
            this.Name = "Graphic";
            this.Text = "Graphic";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.Pic_panel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox Pic_panel;
        private System.Windows.Forms.Button button1;
    }
}
