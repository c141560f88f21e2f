/*
 * Draws a month chart of project rows into the picture box when the button is clicked.
 * button1_Click loads up to four rows and takes the month of the first row's start date.
 * creatitulo then puts a fresh bitmap behind the box and draws the title and one column per day.
 * creabarra paints each row's bar onto that same bitmap, so creatitulo must run first. Both
 * drawing methods use a 31.94-pixel day width and keep their last rectangle in the ClientRectangle
 * field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace test2 {
    public partial class Graphic : Form {
        private RectangleF ClientRectangle = new RectangleF();
        public Graphic() {
            InitializeComponent();
        }
        private void creatitulo(string mes, string periodo) {
            mes = mes.ToUpper();
            // A new bitmap on each call wipes earlier bars; Math.Max keeps each side at least 1
            // pixel when the box has no client area.
            Pic_panel.BackgroundImage = new Bitmap(Math.Max(1, Pic_panel.ClientSize.Width), Math.Max(1, Pic_panel.ClientSize.Height));
            Graphics g = Graphics.FromImage(Pic_panel.BackgroundImage);
            string chartString, espacio;
            int DiaMax, EXinicio;
            using (Font B = new Font("Arial", 10)) {
                g.DrawString("PROCESOS " + mes, B, Brushes.Blue, new Point(2, 2));
            }
            chartString = "";
            espacio = " ";
            DiaMax = 0;
            // Any month text not matched below leaves DiaMax at 0, so no day columns are drawn, as
            // when button1_Click passes "" for an empty result.
            if (periodo == "mes") {
                if (mes == "ENE") { DiaMax = 31; }
                if (mes == "FEB") { DiaMax = 29; }
                if (mes == "MAR") { DiaMax = 31; }
                if (mes == "ABR") { DiaMax = 30; }
                if (mes == "MAY") { DiaMax = 31; }
                if (mes == "JUN") { DiaMax = 30; }
                if (mes == "JUL") { DiaMax = 31; }
                if (mes == "AGO") { DiaMax = 31; }
                if (mes == "SEP") { DiaMax = 30; }
                if (mes == "OCT") { DiaMax = 31; }
                if (mes == "NOV") { DiaMax = 30; }
                if (mes == "DIC") { DiaMax = 31; }
            }
            EXinicio = 110;
            for (int i = 1; i <= DiaMax; i++) {
                // Day i gets a 1-pixel line at its right edge: i = 1 puts the line at 141.94 and
                // its number at 110, the column's left edge.
                ClientRectangle = new RectangleF(EXinicio + 31.94f * i, 1, 1, 200);
                SolidBrush bl = new SolidBrush(Color.Black);
                g.FillRectangle(bl, ClientRectangle);
                using (Font B = new Font("Arial", 10)) {
                    g.DrawString(i.ToString(), B, Brushes.Blue, new Point(EXinicio - 32 + 32 * i, 2));
                }
            }
        }
        private void creabarra(string name, int x, int y, float x1, int y1, string proceso, string tiempo, int inicial) {
            Graphics g = Graphics.FromImage(Pic_panel.BackgroundImage);
            Pen myPen = new Pen(Color.Red);
            SolidBrush br = new SolidBrush(Color.Red);
            // Red is kept for any tiempo value other than "AT" or "PT".
            if (tiempo == "AT") br = new SolidBrush(Color.Green);
            if (tiempo == "OT") br = new SolidBrush(Color.Red);
            if (tiempo == "PT") br = new SolidBrush(Color.Yellow);
            string chartString;
            chartString = name;
            using (Font B = new Font("Arial", 6)) {
                g.DrawString(chartString, B, Brushes.Black, new Point(x, y));
            }
            int Exinicio;
            float inicial1;
            Exinicio = x + 100;
            // Moves the bar to the left edge of the start day's column: x = 10 and inicial = 5
            // give 110 + 4 × 31.94 = 237.76, rounded to 238 below.
            inicial1 = Exinicio + (inicial * 31.94f) - 31.94f;
            inicial = System.Convert.ToInt16(inicial1);
            ClientRectangle = new RectangleF(inicial, y, x1, y1);
            g.FillRectangle(br, ClientRectangle);
            using (Font B = new Font("Arial", 7)) {
                g.DrawString(proceso, B, Brushes.Black, new Point(inicial, y + 3));
            }
        }
        private void button1_Click(object sender, EventArgs e) {
            float cuadrito = 31.94f;
            int duracion = 3;
            int posicion = 30;
            int inicial = 10;
            string mes = "";
            DateTime x;
            DataTable dt1 = new DataTable();
            dt1 = milibreria.readdataset("select top 4 * from proyectos", "proyectos");
            if (dt1.Rows.Count > 0) {
                // Only the first row's start month sets the title; the three-letter names match
                // those creatitulo checks after uppercasing.
                x = System.Convert.ToDateTime(dt1.Rows[0]["fechaini"].ToString());
                if (x.Month == 1) { mes = "Ene"; }
                if (x.Month == 2) { mes = "Feb"; }
                if (x.Month == 3) { mes = "Mar"; }
                if (x.Month == 4) { mes = "Abr"; }
                if (x.Month == 5) { mes = "May"; }
                if (x.Month == 6) { mes = "Jun"; }
                if (x.Month == 7) { mes = "Jul"; }
                if (x.Month == 8) { mes = "Ago"; }
                if (x.Month == 9) { mes = "Sep"; }
                if (x.Month == 10) { mes = "Oct"; }
                if (x.Month == 11) { mes = "Nov"; }
                if (x.Month == 12) { mes = "Dic"; }
            }
            creatitulo(mes, "mes");
            for (int i = 0; i < dt1.Rows.Count; i++) {
                x = System.Convert.ToDateTime(dt1.Rows[i]["fechaini"].ToString());
                // A bar starts on the day of month of fechaini and is duration × 31.94 wide, so 3
                // days spans 95.82 pixels.
                inicial = x.Day;
                duracion = milibreria.retornaentero(dt1.Rows[i]["duracion"].ToString());
                // Rows stack 30 pixels apart from y = 30 with 20-pixel-high bars.
                creabarra(dt1.Rows[i]["desarrolla"].ToString() + "-" + dt1.Rows[i]["id"].ToString(), 10, posicion, 31.94f * duracion, 20, dt1.Rows[i]["proyecto"].ToString(), "AT", inicial);
                posicion += 30;
            }
            // Repaints the box so the newly drawn background bitmap shows.
            Pic_panel.Refresh();
        }
    }
}
