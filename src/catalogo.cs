// catalogo: el catalogo de cuentas de la empresa (tabla catalogo de milibreria.Usuario) para escoger una cuenta.
// Form1 (catalogoToolStripMenuItem) la abre y polizas (irCatalogoCuentasToolStripMenuItem) la abre
// como dialogo y lee la cuenta escogida en varf2.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public class catalogo : Form
    {
        public string varf2 = "";
        private Label label1;
        private TextBox buscar;
        private DataGridView gridcatalogo;
        private Button aceptar;
        private Button salir;

        public catalogo()
        {
            InitializeComponent();
            llenacatalogo();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            buscar = new TextBox();
            gridcatalogo = new DataGridView();
            aceptar = new Button();
            salir = new Button();
            ((System.ComponentModel.ISupportInitialize)gridcatalogo).BeginInit();
            SuspendLayout();
            label1.Location = new Point(12, 15);
            label1.Size = new Size(60, 20);
            label1.Text = "Buscar";
            buscar.Location = new Point(75, 12);
            buscar.Size = new Size(300, 20);
            buscar.Name = "buscar";
            buscar.TextChanged += new EventHandler(buscar_TextChanged);
            gridcatalogo.Location = new Point(12, 42);
            gridcatalogo.Size = new Size(660, 370);
            gridcatalogo.Name = "gridcatalogo";
            gridcatalogo.ReadOnly = true;
            gridcatalogo.AllowUserToAddRows = false;
            gridcatalogo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridcatalogo.MultiSelect = false;
            gridcatalogo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridcatalogo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridcatalogo.CellDoubleClick += new DataGridViewCellEventHandler(gridcatalogo_CellDoubleClick);
            aceptar.Location = new Point(500, 420);
            aceptar.Size = new Size(80, 26);
            aceptar.Name = "aceptar";
            aceptar.Text = "Aceptar";
            aceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            aceptar.Click += new EventHandler(aceptar_Click);
            salir.Location = new Point(592, 420);
            salir.Size = new Size(80, 26);
            salir.Name = "salir";
            salir.Text = "Salir";
            salir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            salir.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(684, 456);
            Controls.Add(label1);
            Controls.Add(buscar);
            Controls.Add(gridcatalogo);
            Controls.Add(aceptar);
            Controls.Add(salir);
            CancelButton = salir;
            Name = "catalogo";
            Text = "Catalogo de Cuentas";
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)gridcatalogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Refilled on every keystroke in buscar, so the grid always matches the current text
        /// against either the account or the description. Quotes in the text are doubled.
        /// </summary>
        private void llenacatalogo()
        {
            string filtro = (buscar.Text ?? "").Replace("'", "''");
            milibreria.llenargrid(gridcatalogo, "select cuenta,descripcion,tipo,capturable from catalogo where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") +
                "' and (cuenta like '%" + filtro + "%' or descripcion like '%" + filtro + "%') order by cuenta");
        }

        private void buscar_TextChanged(object sender, EventArgs e)
        {
            llenacatalogo();
        }

        // la cuenta del renglon escogido queda en varf2
        private void aceptar_Click(object sender, EventArgs e)
        {
            if (gridcatalogo.CurrentRow == null)
            {
                MessageBox.Show("Selecciona una cuenta");
                return;
            }
            // The value is read from the grid column named cuenta, which comes from the select
            // above.
            varf2 = gridcatalogo.CurrentRow.Cells["cuenta"].Value.ToString();
            DialogResult = DialogResult.OK;
            // A form opened with Show does not close when DialogResult is set, so it is closed
            // explicitly.
            if (!Modal) Close();
        }

        private void gridcatalogo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the header is double-clicked, and that case is ignored.
            if (e.RowIndex >= 0)
                aceptar_Click(sender, e);
        }
    }
}
