/*
 * Captures a new customer and inserts it into milibreria.tablaclientes. InitializeComponent pairs
 * each label with its field by array index, placing them in rows 28 px apart. Saving requires a
 * name and an RFC, takes the next customer number from contadores.generaconsecutivocliente, and
 * builds an insert whose text values all pass through textosql. Only when insertaregistro answers
 * "OK" does the form report DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    // Alta de clientes (menu de Form1 y "Nuevo Cliente" del punto de venta): graba el cliente en milibreria.tablaclientes
    // (clientes_admin) con el numero siguiente de milibreria.tablacontadorclientes y regresa DialogResult.OK.
    public class clientes : Form
    {
        private Label label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11;
        private TextBox nombre, rfc, direccion, colonia, ciudad, estado, cp, email, telefono;
        private ComboBox tipo, regfiscal;
        private Button button1, button2;

        public clientes()
        {
            InitializeComponent();
            // The fiscal regime list is a DropDownList, so the only way to set SelectedValue is to
            // pick a row from regimen_fiscal.
            milibreria.llenacombo2(regfiscal, "select c_regimenfiscal,descripcion from regimen_fiscal", "regimen_fiscal", "c_regimenfiscal", "descripcion", 2, 2);
            tipo.Text = "Moral";
        }

        private void InitializeComponent()
        {
            label1 = new Label(); label2 = new Label(); label3 = new Label(); label4 = new Label(); label5 = new Label(); label6 = new Label();
            label7 = new Label(); label8 = new Label(); label9 = new Label(); label10 = new Label(); label11 = new Label();
            nombre = new TextBox(); rfc = new TextBox(); direccion = new TextBox(); colonia = new TextBox(); ciudad = new TextBox();
            estado = new TextBox(); cp = new TextBox(); email = new TextBox(); telefono = new TextBox();
            tipo = new ComboBox(); regfiscal = new ComboBox();
            button1 = new Button(); button2 = new Button();
            SuspendLayout();
            Label[] etiquetas = { label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11 };
            string[] textos = { "Tipo", "Nombre", "RFC", "Regimen fiscal", "Direccion", "Colonia", "Ciudad", "Estado", "CP", "Email", "Telefono" };
            Control[] campos = { tipo, nombre, rfc, regfiscal, direccion, colonia, ciudad, estado, cp, email, telefono };
            string[] nombres = { "tipo", "nombre", "rfc", "regfiscal", "direccion", "colonia", "ciudad", "estado", "cp", "email", "telefono" };
            for (int i = 0; i < etiquetas.Length; i++)
            {
                etiquetas[i].Name = "label" + (i + 1);
                etiquetas[i].Text = textos[i];
                etiquetas[i].Location = new Point(12, 15 + i * 28);
                etiquetas[i].Size = new Size(100, 20);
                campos[i].Name = nombres[i];
                campos[i].Location = new Point(120, 12 + i * 28);
                campos[i].Size = new Size(360, 20);
                Controls.Add(etiquetas[i]);
                Controls.Add(campos[i]);
            }
            tipo.Items.AddRange(new object[] { "Moral", "Fisica" });
            regfiscal.DropDownStyle = ComboBoxStyle.DropDownList;
            button1.Name = "button1";
            button1.Text = "Grabar";
            button1.Location = new Point(290, 330);
            button1.Size = new Size(90, 26);
            button1.Click += button1_Click;
            button2.Name = "button2";
            button2.Text = "Salir";
            button2.Location = new Point(390, 330);
            button2.Size = new Size(90, 26);
            button2.DialogResult = DialogResult.Cancel;
            button2.Click += button2_Click;
            Controls.Add(button1);
            Controls.Add(button2);
            CancelButton = button2;
            ClientSize = new Size(500, 370);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "clientes";
            StartPosition = FormStartPosition.CenterParent;
            Text = "clientes";
            ResumeLayout(false);
        }

        /// <summary>
        /// Doubles apostrophes so the value fits inside a quoted SQL literal; null becomes an empty
        /// string.
        /// </summary>
        private static string textosql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (nombre.Text.Trim() == "" || rfc.Text.Trim() == "")
            {
                MessageBox.Show("Cuidado captura el nombre y el RFC del cliente");
                return;
            }
            // The number is requested only after validation passes, so an incomplete form does not
            // reach the counter.
            long nocli = contadores.generaconsecutivocliente(milibreria.tablacontadorclientes);
            // The name is trimmed, and the RFC is trimmed and upper-cased. If no regime is picked,
            // the regime is stored as empty. The country is fixed to MEX, and the row is tagged
            // with the current user.
            string resultado = milibreria.insertaregistro("insert into " + milibreria.tablaclientes + "(nocli,tipo,nombre,direccion,colonia,ciudad,estado,cp,rfc,email,telefono,regfiscal,paisorigen,usuario) values (" +
                nocli.ToString() + ",'" + textosql(tipo.Text) + "','" + textosql(nombre.Text.Trim()) + "','" + textosql(direccion.Text) + "','" + textosql(colonia.Text) + "','" +
                textosql(ciudad.Text) + "','" + textosql(estado.Text) + "','" + textosql(cp.Text) + "','" + textosql(rfc.Text.Trim().ToUpper()) + "','" + textosql(email.Text) + "','" +
                textosql(telefono.Text) + "','" + textosql(regfiscal.SelectedValue == null ? "" : regfiscal.SelectedValue.ToString()) + "','MEX','" + textosql(milibreria.Usuario) + "')");
            if (resultado != "OK")
            {
                MessageBox.Show("Cuidado no se almaceno el cliente " + resultado);
                return;
            }
            MessageBox.Show("Cliente " + nocli.ToString() + " almacenado");
            DialogResult = DialogResult.OK;
            if (!Modal) Close();
        }

        /// <summary>
        /// The DialogResult.Cancel set on button2 already closes a modal dialog; Close also covers
        /// the form when it is shown modelessly.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
