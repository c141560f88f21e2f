using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    // Busqueda con comodin del punto de venta (Venta_Mostrador, menu "Busca Wild Card"): lista los articulos del almacen
    // del usuario (articul_almacen) cuya descripcion o codigo contiene el texto escrito.
    // Al aceptar deja el codigo del articulo en varf2 y regresa DialogResult.OK.
    public class Search : Form
    {
        public string varf2 = "";

        private Label label1;
        private TextBox textBox1;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;

        public Search()
        {
            InitializeComponent();
            buscar();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            dataGridView1 = new DataGridView();
            button1 = new Button();
            button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Buscar";
            textBox1.Location = new Point(80, 12);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(400, 20);
            textBox1.TextChanged += textBox1_TextChanged;
            textBox1.KeyDown += textBox1_KeyDown;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.Location = new Point(12, 42);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(680, 360);
            dataGridView1.CellDoubleClick += dataGridView1_CellDoubleClick;
            button1.Location = new Point(500, 412);
            button1.Name = "button1";
            button1.Size = new Size(90, 26);
            button1.Text = "Aceptar";
            button1.Click += button1_Click;
            button2.Location = new Point(602, 412);
            button2.Name = "button2";
            button2.Size = new Size(90, 26);
            button2.Text = "Cancelar";
            button2.DialogResult = DialogResult.Cancel;
            CancelButton = button2;
            ClientSize = new Size(704, 450);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(dataGridView1);
            Controls.Add(button1);
            Controls.Add(button2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Search";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Search";
            FormClosing += Search_FormClosing;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void buscar()
        {
            string texto = textBox1.Text.Replace("'", "''");
            dataGridView1.DataSource = milibreria.readdataset("select codigo,descripcion,precio1,existencia from articul_almacen where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") +
                "' and almacen='" + (milibreria.NickAlmacen ?? "").Replace("'", "''") + "' and (descripcion like '%" + texto + "%' or codigo like '%" + texto + "%') order by descripcion", "articul_almacen");
        }

        private void acepta()
        {
            DialogResult = DialogResult.OK;
        }

        // al aceptar toma el codigo del renglon seleccionado de la lista
        private void Search_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            if (dataGridView1.CurrentRow == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            varf2 = dataGridView1.CurrentRow.Cells["codigo"].Value.ToString();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            buscar();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                acepta();
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                acepta();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            acepta();
        }
    }
}
