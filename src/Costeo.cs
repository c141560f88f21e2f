/*
 * Declares an empty Costeo window. The constructor only runs InitializeComponent, which sets the
 * title and a 1480 by 866 client size, and Dispose releases the designer container when one
 * exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Resources;
namespace test2
{    	public class Costeo : System.Windows.Forms.Form
	{
 		public Costeo()
		{ InitializeComponent(); }
        private void InitializeComponent()
        {this.SuspendLayout(); this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F); this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1480, 866);this.Name = "Costeo"; this.Text = "Costeo";
            this.ResumeLayout(false);}private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }
	}
}
