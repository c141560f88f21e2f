/*
 * The form reads the static Planeacion values both when it is built and in every query, so
 * Planeacion must set them before the form opens. After each insert or delete, velinea reloads the
 * grid from cartaporte_item. Each new partida gets the shipment's highest renglon plus one. A
 * deletion leaves a gap in the numbering, which is never renumbered.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace test2
{
    // Mercancias de la carta porte de un shipment (Planeacion, boton "Mercancias"): lee el cliente, la orden de servicio y el
    // shipment que Planeacion deja en rfccustomer, namecustomer, nooscustomer y noshipment; agrega y borra las partidas de
    // cartaporte_item (la tabla que crea "Verificar Tablas" y que leen la factura con carta porte y su PDF, por shipment y renglon).
    // Las claves de bienes transportados y de unidad salen de los catalogos del SAT de la base central (c_ClaveProdServCP, claveunidad).
    public class Items_CP : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// cliente and shipment are labels filled once in the constructor and are not refreshed
        /// afterwards.
        /// </summary>
        private Label cliente;
        private Label shipment;
        private ComboBox bienes;
        private TextBox descripcion;
        private ComboBox clave;
        private TextBox unidad;
        private TextBox cantidad;
        private TextBox peso;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// The grid is read-only with full-row selection, so CurrentRow is the whole partida that
        /// button2 deletes.
        /// </summary>
        private DataGridView griditems;

        public Items_CP()
        {
            // InitializeComponent must run first, because the labels, combos and grid used below
            // are null until it creates them.
            InitializeComponent();
            cliente.Text = Planeacion.rfccustomer + " " + Planeacion.namecustomer + "   OS: " + Planeacion.nooscustomer;
            shipment.Text = Planeacion.noshipment;
            milibreria.llenacombo2(bienes, "select clave,descripcion from c_ClaveProdServCP order by clave", "c_ClaveProdServCP", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(clave, "select clave,nombre from claveunidad order by clave", "claveunidad", "clave", "nombre", 2, 2);
            // Clearing the selection means nothing is preselected, so button1 sees a null
            // SelectedValue until the user picks a row.
            bienes.SelectedIndex = -1;
            clave.SelectedIndex = -1;
            velinea();
        }

        /// <summary>
        /// sqltexto doubles each single quote so the value stays inside its SQL string literal, for
        /// example A'B becomes A''B. A null value gives an empty string.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private void velinea()
        {
            milibreria.llenargrid(griditems, "select renglon,Bienes,Descripcion,Clave,Unidad,Cantidad,Peso from cartaporte_item where shipment='" + sqltexto(Planeacion.noshipment) + "' order by renglon");
        }

        // agrega la partida con el renglon siguiente del shipment
        private void button1_Click(object sender, EventArgs e)
        {
            // With no row chosen, the trimmed typed text is used as the key instead of the
            // selected value.
            string cvebienes = bienes.SelectedValue != null ? bienes.SelectedValue.ToString() : bienes.Text.Trim();
            string cveunidad = clave.SelectedValue != null ? clave.SelectedValue.ToString() : clave.Text.Trim();
            double qcant = milibreria.retornanumero(cantidad.Text);
            double qpeso = milibreria.retornanumero(peso.Text);
            if (cvebienes.Length == 0 || cveunidad.Length == 0 || descripcion.Text.Trim().Length == 0)
            {
                milibreria.mensajeerror("CUIDADO", "Escribe la clave de bienes transportados, la descripcion y la clave de unidad");
                return;
            }
            // The check rejects zero or negative amounts, so 0 for cantidad or peso stops the
            // insert.
            if (qcant <= 0 || qpeso <= 0)
            {
                milibreria.mensajeerror("CUIDADO", "La cantidad y el peso deben ser mayores a cero");
                return;
            }
            DataTable dt = milibreria.readdataset("select max(renglon) as ultimo from cartaporte_item where shipment='" + sqltexto(Planeacion.noshipment) + "'", "cartaporte_item");
            int renglon = 1;
            // For a shipment whose partidas are numbered 1 to 3, max returns 3, so the new renglon
            // is 4.
            if (dt.Rows.Count > 0) renglon = milibreria.retornaentero(dt.Rows[0]["ultimo"].ToString()) + 1;
            dt.Dispose();
            // The column list puts Peso before Cantidad, and the values follow that same order.
            // Both numbers are written with the invariant culture so the decimal separator is a
            // period whatever the machine's locale. The id column takes the OS number as an
            // integer.
            string cad = "insert into cartaporte_item(id,Bienes,Descripcion,Clave,Peso,Cantidad,Unidad,renglon,shipment) values (" +
                milibreria.retornaentero(Planeacion.nooscustomer) + ",'" + sqltexto(cvebienes) + "','" + sqltexto(descripcion.Text.Trim()) + "','" +
                sqltexto(cveunidad) + "'," + qpeso.ToString(CultureInfo.InvariantCulture) + "," + qcant.ToString(CultureInfo.InvariantCulture) + ",'" +
                sqltexto(unidad.Text.Trim()) + "'," + renglon + ",'" + sqltexto(Planeacion.noshipment) + "')";
            // When the insert fails, the fields keep their text so the user can try again.
            if (milibreria.insertaregistro(cad) != "OK")
            {
                MessageBox.Show("Cuidado no se almaceno la partida");
                return;
            }
            // Only descripcion, cantidad and peso are cleared. The bienes, clave and unidad values
            // stay for the next partida.
            descripcion.Text = "";
            cantidad.Text = "";
            peso.Text = "";
            velinea();
        }

        // borra la partida seleccionada
        private void button2_Click(object sender, EventArgs e)
        {
            // With no row selected, CurrentRow is null and there is nothing to delete.
            if (griditems.CurrentRow == null || griditems.CurrentRow.IsNewRow)
            {
                milibreria.mensajeerror("CUIDADO", "Selecciona la partida a borrar");
                return;
            }
            string renglon = griditems.CurrentRow.Cells["renglon"].Value.ToString();
            // The delete is keyed by shipment and renglon, so only that one partida of this
            // shipment is removed.
            milibreria.eliminaregistro("delete from cartaporte_item where shipment='" + sqltexto(Planeacion.noshipment) + "' and renglon=" + milibreria.retornaentero(renglon));
            velinea();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            cliente = new Label();
            shipment = new Label();
            bienes = new ComboBox();
            descripcion = new TextBox();
            clave = new ComboBox();
            unidad = new TextBox();
            cantidad = new TextBox();
            peso = new TextBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            griditems = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)griditems).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Text = "Cliente";
            cliente.AutoSize = true;
            cliente.Location = new Point(110, 12);
            cliente.Name = "cliente";
            label2.AutoSize = true;
            label2.Location = new Point(12, 36);
            label2.Text = "Shipment";
            shipment.AutoSize = true;
            shipment.Location = new Point(110, 36);
            shipment.Name = "shipment";
            label3.AutoSize = true;
            label3.Location = new Point(12, 66);
            label3.Text = "Bienes Transp.";
            bienes.Location = new Point(110, 63);
            bienes.Name = "bienes";
            bienes.Size = new Size(300, 21);
            label4.AutoSize = true;
            label4.Location = new Point(420, 66);
            label4.Text = "Descripcion";
            descripcion.Location = new Point(500, 63);
            descripcion.Name = "descripcion";
            descripcion.Size = new Size(300, 20);
            label5.AutoSize = true;
            label5.Location = new Point(12, 96);
            label5.Text = "Clave Unidad";
            clave.Location = new Point(110, 93);
            clave.Name = "clave";
            clave.Size = new Size(200, 21);
            label6.AutoSize = true;
            label6.Location = new Point(320, 96);
            label6.Text = "Unidad";
            unidad.Location = new Point(370, 93);
            unidad.Name = "unidad";
            unidad.Size = new Size(100, 20);
            label7.AutoSize = true;
            label7.Location = new Point(480, 96);
            label7.Text = "Cantidad";
            cantidad.Location = new Point(540, 93);
            cantidad.Name = "cantidad";
            cantidad.Size = new Size(80, 20);
            label8.AutoSize = true;
            label8.Location = new Point(630, 96);
            label8.Text = "Peso Kg";
            peso.Location = new Point(690, 93);
            peso.Name = "peso";
            peso.Size = new Size(80, 20);
            button1.Location = new Point(12, 125);
            button1.Name = "button1";
            button1.Size = new Size(100, 25);
            button1.Text = "Agregar";
            button1.Click += button1_Click;
            button2.Location = new Point(120, 125);
            button2.Name = "button2";
            button2.Size = new Size(100, 25);
            button2.Text = "Borrar";
            button2.Click += button2_Click;
            button3.Location = new Point(228, 125);
            button3.Name = "button3";
            button3.Size = new Size(100, 25);
            button3.Text = "Salir";
            button3.Click += button3_Click;
            griditems.AllowUserToAddRows = false;
            griditems.ReadOnly = true;
            griditems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            griditems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            griditems.Location = new Point(12, 160);
            griditems.Name = "griditems";
            griditems.Size = new Size(800, 280);
            ClientSize = new Size(830, 455);
            Controls.Add(label1);
            Controls.Add(cliente);
            Controls.Add(label2);
            Controls.Add(shipment);
            Controls.Add(label3);
            Controls.Add(bienes);
            Controls.Add(label4);
            Controls.Add(descripcion);
            Controls.Add(label5);
            Controls.Add(clave);
            Controls.Add(label6);
            Controls.Add(unidad);
            Controls.Add(label7);
            Controls.Add(cantidad);
            Controls.Add(label8);
            Controls.Add(peso);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(button3);
            Controls.Add(griditems);
            Name = "Items_CP";
            Text = "Mercancias Carta Porte";
            ((System.ComponentModel.ISupportInitialize)griditems).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
