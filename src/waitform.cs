// waitform: ventana "favor de esperar" que se muestra sin bloquear mientras corre un proceso largo.
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public class waitform : Form
    {
        private Label mensaje;
        private PictureBox ocupado;

        /// <summary>
        /// The spinner sits at the left and the bold label to its right, in a fixed 260x60 client
        /// area; the label's X of 60 clears the image's right edge at 12+37=49.
        /// </summary>
        public waitform()
        {
            mensaje = new Label();
            ocupado = new PictureBox();
            // Layout stays suspended while controls are configured and added, then resumes once.
            SuspendLayout();
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Location = new Point(12, 12);
            ocupado.Size = new Size(37, 33);
            ocupado.SizeMode = PictureBoxSizeMode.StretchImage;
            mensaje.AutoSize = true;
            mensaje.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            mensaje.Location = new Point(60, 20);
            mensaje.Text = "Favor de esperar...";
            ClientSize = new Size(260, 60);
            Controls.Add(ocupado);
            Controls.Add(mensaje);
            // With a fixed tool-window border, no control box and no taskbar entry, the user
            // cannot close or minimize it; TopMost keeps it above other windows.
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ControlBox = false;
            Text = "Procesando";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
