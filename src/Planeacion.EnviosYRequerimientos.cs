/*
 * Handles the planning screen's service orders: it alerts the planning lead over a WhatsApp link,
 * saves and lists carta porte records, exports open orders, builds departure and return times, and
 * offers a provider list with type-ahead search. Values move from form controls into SQL text
 * built by concatenation, with numbers passed through sqlnumero and text through sqltexto. Results
 * come back from milibreria as DataTables bound to grids. The email handler writes one gestion row
 * per member of the user's group, mails the group, then calls enviawhats, which needs noos to hold
 * an order number.
 */
namespace test2
{
    using Ionic.Zip;
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Mail;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using ThoughtWorks.QRCode.Codec;

    public partial class Planeacion : Form
    {
        /// <summary>
        /// Returns the trimmed text only when all of it is an optional minus sign, digits and an
        /// optional dot followed by digits; anything else becomes the unquoted SQL word NULL, so
        /// the statement stays well formed. Examples: " 42 " gives "42", "-3.25" stays "-3.25",
        /// while "1,5", ".5" or "" give "NULL".
        /// </summary>
        private static string sqlnumero(string valor)
        {
            // A null control value maps to NULL instead of throwing on Trim.
            if (valor == null)
                return "NULL";
            string limpio = valor.Trim();
            return Regex.IsMatch(limpio, @"^-?\d+(\.\d+)?$") ? limpio : "NULL";
        }

        /// <summary>
        /// Opens a WhatsApp send link addressed to the planning group's responsible person, with a
        /// message naming the order in noos.
        /// </summary>
        private void enviawhats()
        { 
            // A zero result from retornaentero64 on noos stops here, so no message is sent without
            // an order number.
            if (milibreria.retornaentero64(this.noos.Text) == 0L)
            {
                MessageBox.Show("Cudidado, selecciona primero la orden abierta!!!");
                return;
            }
            DataTable telefonos = new DataTable();
            Application.DoEvents();
            // Matches only rows of group PLANEACION flagged responsable = 'S'.
            telefonos = milibreria.readdataset("select * from gestion_empresa where grupo='PLANEACION' and responsable='S'", "");
            if (telefonos.Rows.Count > 0)
            {
                // Only the first matching row's phone is used, even when several people match.
                string cad = telefonos.Rows[0]["telefono"].ToString();
                string cadmensaje = "No. Orden " + this.noos.Text + " Creada, favor de programarla ...";
                Process Browser = new Process();
                // The phone and message are joined into the query string as they are, and starting
                // the process hands that URL to the system to open.
                Browser.StartInfo.FileName = "https://api.whatsapp.com/send?phone=" + cad + "&text=" + cadmensaje;
                Browser.Start();
                // Returning here skips the not-found warning below.
                return;
            }
            MessageBox.Show("Cuidado no se localizo el telefono del responsable de programacion!");
        }

        private void whatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.enviawhats();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Both dates are rewritten as MM/dd/yyyy strings; Convert.ToDateTime throws a
            // FormatException when the picker or tsalida text cannot be parsed.
            string md = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(this.dateTimePicker1.Text));
            string tsal = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(this.tsalida.Text));
            // The 18 columns and 18 values must stay in the same order. noos, noruta and pesob go
            // in unquoted through sqlnumero, and pesob fills both pesobruto and pesokg.
            string cad = "insert into cartaporte(rfc , nick,distrec, distrecret, llegada,horallegada,totalmercancia,unidadpeso,bienes,claveunidad,salida,horasalida,descripcion,shipment,noos,noruta,pesobruto,pesokg ) values ('" +
                        sqltexto(this.clientecartaporte.SelectedValue.ToString()) + "','"+ sqltexto(milibreria.NickUser) +"','" + sqltexto(this.distrec.Text) + "','" + sqltexto(this.distrecret.Text) + "','" + md + "','" + sqltexto(this.label39.Text) + "','" + sqltexto(this.totalmecancia.Text) + "','" + sqltexto(this.unidadpeso.Text) + "','" + sqltexto(this.bienestrans.Text) +
                        "','" + sqltexto(this.claveunidad.Text) + "','" + tsal + "','" + sqltexto(this.lhrsalida.Text) + "','" + sqltexto(this.descripcioncp.Text) + "','" + sqltexto(this.shipmentCP.Text) + "'," + sqlnumero(this.noos.Text) + "," + sqlnumero(this.noruta.Text) + "," + sqlnumero(this.pesob.Text) + "," + sqlnumero(this.pesob.Text) + ")";
            // Any result other than the string "OK" from insertaregistro counts as a failed save.
            if (milibreria.insertaregistro(cad) != "OK")
            {
                MessageBox.Show("Cuidado", "No se almaceno la informacion ", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show("Almacenado correcto...");
        }

        private void fecha_Leave(object sender, EventArgs e)
        {
            this.fecharetorno.Text = fecha.Text;
        }

        /// <summary>
        /// Loads orders whose open_close is 'Si', joined to their route through noruta =
        /// dirc_origen_destino.id, shows them in dataot with readable headers, and exports the grid
        /// to Excel.
        /// </summary>
        private void ordenesAabiertasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            string cad = "select planeacion_rutas.id,planeacion_rutas.noruta,planeacion_rutas.tipounidad,planeacion_rutas.servicio,planeacion_rutas.hora,planeacion_rutas.solicitante,planeacion_rutas.nick,planeacion_rutas.shipment,planeacion_rutas.noeconomico,planeacion_rutas.ret_servicio,planeacion_rutas.ret_hora,planeacion_rutas.nofactura,planeacion_rutas.fecha_cxc,planeacion_rutas.acusecxc,dirc_origen_destino.o_name,dirc_origen_destino.d_name,dirc_origen_destino.custodio,dirc_origen_destino.redondo from planeacion_rutas,dirc_origen_destino  where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.open_close = 'Si' order by planeacion_rutas.id";
            dt = milibreria.readdataset(cad, "");
            dataot.DataSource = dt;
            dt.Dispose();
            // Headers are renamed only when rows came back.
            if (dt.Rows.Count > 0)
            {
                dataot.Columns["id"].HeaderText = "Orden Servicio";
                dataot.Columns["noruta"].HeaderText = "No. Ruta";
                dataot.Columns["tipounidad"].HeaderText = "Tipo Unidad";
                dataot.Columns["servicio"].HeaderText = "Fecha Servicio";
                dataot.Columns["hora"].HeaderText = "Hora Carga";
                dataot.Columns["solicitante"].HeaderText = "Solicitante";
                dataot.Columns["nick"].HeaderText = "Ejecutivo";
                dataot.Columns["shipment"].HeaderText = "Shipment";
                dataot.Columns["noeconomico"].HeaderText = "No. Economico";
                dataot.Columns["ret_servicio"].HeaderText = "Fecha Retorno";

                dataot.Columns["ret_hora"].HeaderText = "Hora Retorno";
                dataot.Columns["nofactura"].HeaderText = "No Factura";
                dataot.Columns["fecha_cxc"].HeaderText = "Fecha CXC";
                dataot.Columns["acusecxc"].HeaderText = "Acuse CXC";
                dataot.Columns["o_name"].HeaderText = "Origen";
                dataot.Columns["d_name"].HeaderText = "Destino";
                dataot.Columns["custodio"].HeaderText = "Custodio";
                dataot.Columns["redondo"].HeaderText = "V. Redondo";
            }
            // The loop stops one short of Rows.Count, so the last grid row is left as is.
            for (int i = 0; i < dataot.Rows.Count - 1; i++)
            {
                // Keeps the first 10 characters of the shown service date, dropping the time part;
                // a value shorter than 10 characters makes Substring throw.
                dataot.Rows[i].Cells["servicio"].Value = dataot.Rows[i].Cells["servicio"].EditedFormattedValue.ToString().Substring(0, 10);
            }
            dt.Dispose();
            // These captions must follow the SELECT's column order and stay at 18 entries, the
            // count passed to the export below.
            ArrayList encabezado = new ArrayList();
            encabezado.Add("Orden Servicio");
            encabezado.Add("No. Ruta");
            encabezado.Add("Tipo Unidad");
            encabezado.Add("Fecha Servicio");
            encabezado.Add("Hora Carga");
            encabezado.Add("Solicitante");
            encabezado.Add("Ejecutivo");
            encabezado.Add("Shipment");
            encabezado.Add("No. Economico");
            encabezado.Add("Fecha Retorno");
            encabezado.Add("Hora Retorno");
            encabezado.Add("No Factura");
            encabezado.Add("Fecha CXC");
            encabezado.Add("Acuse CXC");
            encabezado.Add("Origen");
            encabezado.Add("Destino");
            encabezado.Add("Custodio");
            encabezado.Add("Redondo");

            milibreria.ExportarDataGridViewExcel(this.dataot, encabezado, 18);
        }

        /// <summary>
        /// Each of the three departure combos rebuilds the full hh:mm:ss text on leave, so the
        /// label stays current whichever part changed last; blank parts leave empty slots, such as
        /// "08::".
        /// </summary>
        private void cbohrS_Leave(object sender, EventArgs e)
        {
            this.lhorasalida.Text = cbohrS.Text + ":" + cbominS.Text + ":" + cbosegS.Text;
        }

        private void cbominS_Leave(object sender, EventArgs e)
        {
            this.lhorasalida.Text = cbohrS.Text + ":" + cbominS.Text + ":" + cbosegS.Text;
        }

        private void cbosegS_Leave(object sender, EventArgs e)
        {
            this.lhorasalida.Text = cbohrS.Text + ":" + cbominS.Text + ":" + cbosegS.Text;
        }

        /// <summary>
        /// Same rebuild for the return time from the three return combos.
        /// </summary>
        private void cbohraR_Leave(object sender, EventArgs e)
        {
            this.lhoraregreso.Text = cbohraR.Text + ":" + cbominR.Text + ":" + cbosegR.Text;
        }

        private void cbominR_Leave(object sender, EventArgs e)
        {
            this.lhoraregreso.Text = cbohraR.Text + ":" + cbominR.Text + ":" + cbosegR.Text;
        }

        private void cbosegR_Leave(object sender, EventArgs e)
        {
            this.lhoraregreso.Text = cbohraR.Text + ":" + cbominR.Text + ":" + cbosegR.Text;
        }

        /// <summary>
        /// Shows the busy image, loads the current user's providers with a non-empty name ordered
        /// by name, binds them to gridproveedores, then resets the search box for typing.
        /// </summary>
        private void push_grid_prov()
        {
            this.ocupado.Image = test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();
            DataTable pedidos = new DataTable();
            pedidos = milibreria.readdataset("select noprov,rfc,nombre from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and len(nombre)>0 order by nombre", "");
            // Returns before binding, so the grid and the busy image are not updated when the user
            // has no providers.
            if (pedidos.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no hay informacion de proveedores primero, registra al proveedor, o leer el xml de compras.");
                return;
            }
            this.gridproveedores.DataSource = pedidos;
            this.gridproveedores.Refresh();
            this.gridproveedores.Columns["nombre"].Width = 350;
            this.ocupado.Image = test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();
            this.textBox17.Text = "";
            this.textBox17.Focus();
        }

        /// <summary>
        /// Fills the provider grid, then shows the requirements panel at a fixed place and size and
        /// hides the other two group boxes.
        /// </summary>
        private void requerimientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            push_grid_prov();

            groupBox10.Visible = true;
            groupBox10.Location = new Point(63,71);
            groupBox10.Size = new Size(1596, 701);
            groupBox5.Visible = false;
            groupBox1.Visible = false;
        }

        /// <summary>
        /// Drives the type-ahead search by hand: each key is applied to textBox17 and mirrored into
        /// label2, and the grid jumps to the first provider whose name starts with the typed text.
        /// </summary>
        private void textBox17_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] delimiterChars = { ',' };
            // Backspace drops the last character from both controls; with an empty box it falls
            // through to the append branch below.
            if ((e.KeyChar == '\b') && (this.textBox17.Text.Length > 0))
            {
                this.textBox17.Text = this.textBox17.Text.Substring(0, this.textBox17.Text.Length - 1);
                if (this.label2.Text.Length > 0) this.label2.Text = this.label2.Text.Substring(0, this.label2.Text.Length - 1);
            }
            else
            {
                // Keys are stored upper-cased so they match the upper-cased name prefixes in the
                // search.
                this.textBox17.Text = this.textBox17.Text + Convert.ToString(e.KeyChar).ToUpper();
                this.label2.Text = this.label2.Text + Convert.ToString(e.KeyChar).ToUpper();
            }
            // Marking the key handled stops the TextBox from inserting the character a second
            // time.
            e.Handled = true;
            bool flag = false;
            int num2 = this.textBox17.Text.Length;
            // Rows are scanned in grid order, which is name order after push_grid_prov, and the
            // last row is skipped.
            for (int i = 0; i < (this.gridproveedores.Rows.Count - 1); i++)
            {
                // Names shorter than the typed text are skipped so Substring cannot run past the
                // end.
                if (this.gridproveedores.Rows[i].Cells["nombre"].Value.ToString().Length < num2)
                {
                    continue;
                }
                // Example: typed "ACE" matches a name starting "Aceros" because its first three
                // characters upper-case to "ACE"; that row becomes current and the search ends.
                if (this.gridproveedores.Rows[i].Cells["nombre"].Value.ToString().Substring(0, num2).ToUpper() == this.textBox17.Text)
                {
                    this.gridproveedores.CurrentCell = this.gridproveedores.Rows[i].Cells[0];
                    return;
                }
            }
        }

        private void salirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            groupBox10.Visible = false;
        }

        /// <summary>
        /// Requires a program number in noprog, finds the current user's group by email, and
        /// records a gestion notice for every member. It then emails the group, reloads the order
        /// and sends the WhatsApp alert.
        /// </summary>
        private void emailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.retornaentero(this.noprog.Text) == 0)
            {
                MessageBox.Show("Cuidado selecciona una orden!");
                return;
            }
            string qcaptura = string.Format("{0:MM/dd/yyyy HH:mm:ss }", DateTime.Now);
            // Convert.ToDateTime throws here when fecha does not parse, before anything is
            // written.
            string qserv = string.Format("{0:MM/dd/yyyy HH:mm:ss }", Convert.ToDateTime(this.fecha.Text));
            string qret = string.Format("{0:MM/dd/yyyy HH:mm:ss }", Convert.ToDateTime(this.fecharetorno.Text));
            DataTable usuarios = new DataTable();
            usuarios = milibreria.readdataset("select * from gestion_empresa where email='" + sqltexto(milibreria.Myemail) + "'", "gestion_empresa");
            // When the user's email has no gestion_empresa row, nothing is saved or sent and no
            // message appears.
            if (usuarios.Rows.Count > 0)
            {
                // The second query replaces usuarios with every member of the user's group, the
                // user included.
                usuarios = milibreria.readdataset("select * from gestion_empresa where grupo='" + sqltexto(usuarios.Rows[0]["grupo"].ToString()) + "'", "gestion_empresa");
                string cad = "";
                for (int i = 0; i < usuarios.Rows.Count; i++)
                {
                    cad = cad + usuarios.Rows[i]["email"].ToString();

                    // Commas go only between addresses, so three members give "a,b,c".
                    if (i != usuarios.Rows.Count - 1)
                        cad = cad + ",";

                    Application.DoEvents();
                    // One gestion row per member, keyed "PRG-" plus the program number and
                    // addressed through nick_destino to that member's email.
                    milibreria.insertaregistro("insert into gestion(nick,objetivo,nombre,telefono,fecha,atendido,nick_destino,titulo,key_info) values ('" + sqltexto(milibreria.Myemail) + "','orden de programacion No." + sqltexto(this.noprog.Text) +
                        " Cliente:" + sqltexto(this.cliente.Text) + " Origen:" + sqltexto(this.origen.Text) + " Destino:" + sqltexto(this.destino.Text) + " y Fecha captura:" + qcaptura + " fecha servicio MM/dd/YYYYY:" + qserv + " esta en proceso de Planeacion.','" + sqltexto(milibreria.NombreNick) + "','" +
                        sqltexto(usuarios.Rows[i]["telefono"].ToString()) + "','" + qcaptura + "','No','" + sqltexto(usuarios.Rows[i]["email"].ToString()) + "','Creacion Progranacion No." + sqltexto(this.noprog.Text) + "','PRG-" + sqltexto(this.noprog.Text) + "')");
                }

                // Mail goes out only when the joined address list is longer than three characters.
                if (cad.Length > 3)
                    otroemail(cad, this.noprog.Text);
                this.modo.Text = "Consulta";
                milibreria.llenargrid(this.dataot, "select * from planeacion_rutas where noos=" + sqlnumero(this.noprog.Text));
                MessageBox.Show("se almaceno sin problemas...");
                // enviawhats checks noos rather than noprog, so it can still warn even though the
                // gestion rows were saved.
                this.enviawhats();
            }

        }

        /// <summary>
        /// Lists carta porte records whose shipment equals a pedidos marca, with that order's
        /// invoice number, and switches the screen label and mode.
        /// </summary>
        private void cartaPorteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            string cad = "select cartaporte.*,pedidos.nofactura from cartaporte,pedidos where cartaporte.shipment=pedidos.marca";
            dt = milibreria.readdataset(cad, "");
            this.dataot.DataSource = dt;
            dt.Dispose();
            this.label2.Text = "Carta Porte Elaboradas";
            this.modo.Text = "Carta Porte";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // These values are copied into form fields before the item window is opened.
            rfccustomer = this.nocli.Text;
            namecustomer = this.tnombreremitente.Text;
            nooscustomer = this.noos.Text;
            noshipment = this.shipmentCP.Text;
            // An empty shipment stops here with an error; otherwise only users with
            // milibreria.planeacion set may open the window.
            if (noshipment.Length == 0)
                milibreria.mensajeerror("CUIDADO", "Escribe el shipment de la carta porte");
            else if (milibreria.planeacion)
            {
                // Show is non-modal, so this handler returns at once while the item window stays
                // open.
                Items_CP ventana2 = new Items_CP();
                ventana2.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Prepares the carta porte form for the order in noos, unless Snofactura shows the order
        /// has already been invoiced.
        /// </summary>
        private void crearCartaPorteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.retornaentero64(Snofactura) > 0)
            {
                MessageBox.Show("Cuidado esta os ya fue facturada....");
                return;
            }

            this.fillcarta(this.nocli.Text, ein.Text);
            this.panel1.Visible = false;
            // The save button is shown first and hidden again below when a carta porte already
            // exists for this order.
            this.button8.Visible = true;
            this.button8.Visible = true;
            DataTable cp = new DataTable();
            cp = milibreria.readdataset("select * from cartaporte,dirc_origen_destino where cartaporte.noruta=dirc_origen_destino.id and cartaporte.noos=" + sqlnumero(this.noos.Text) , "");
            // An existing record fills distance, departure date and time and RFC, and hides
            // button8 so the record is not inserted a second time.
            if (cp.Rows.Count > 0)
            {
                this.tinternacional.Text = "No";
                this.distrec.Text = cp.Rows[0]["distrec"].ToString();
                this.tsalida.Text = cp.Rows[0]["salida"].ToString();
                this.lhrsalida.Text = cp.Rows[0]["horasalida"].ToString();
                this.trfc.Text = cp.Rows[0]["rfc"].ToString();
                this.button8.Visible = false;
            }
        }

        /// <summary>
        /// Shows panel2 with the product and service catalog, and sets opciona to "serv" to mark
        /// which list the shared gridunidadpeso grid now holds.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            panel2.Visible = true;
            DataTable res = new DataTable();
            res = milibreria.readdataset2("select * from c_ClaveProdServCP order by clave", "c_ClaveUnidadPeso", 2);
            this.gridunidadpeso.DataSource = res;
            this.gridunidadpeso.Refresh();
            opciona = "serv";
        }

        /// <summary>
        /// Copies the clicked route into the order fields; the route id goes into both noruta and
        /// noprog.
        /// </summary>
        private void gridrutas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.noruta.Text = this.gridrutas.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
            this.noprog.Text = this.gridrutas.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
            this.origen.Text = this.gridrutas.CurrentRow.Cells["o_edo"].EditedFormattedValue.ToString();
            this.destino.Text = this.gridrutas.CurrentRow.Cells["d_edo"].EditedFormattedValue.ToString();
            this.solicitante.Text = this.gridrutas.CurrentRow.Cells["solicitante"].EditedFormattedValue.ToString();
            this.descripcion.Text = this.gridrutas.CurrentRow.Cells["o_name"].EditedFormattedValue.ToString();
            this.custodio.Text = this.gridrutas.CurrentRow.Cells["custodio"].EditedFormattedValue.ToString();
            this.cbotipo.Text = this.gridrutas.CurrentRow.Cells["segmento"].EditedFormattedValue.ToString();
            this.sencillo.Text = this.gridrutas.CurrentRow.Cells["redondo"].EditedFormattedValue.ToString();
            this.moneda.Text = this.gridrutas.CurrentRow.Cells["moneda"].EditedFormattedValue.ToString();
            // A round trip ("R") doubles the route distance: distrec 150 gives km 300; any other
            // value copies distrec unchanged.
            if (this.sencillo.Text == "R")
            {
                this.km.Text = (milibreria.retornanumero(this.gridrutas.CurrentRow.Cells["distrec"].EditedFormattedValue.ToString()) *2).ToString();
            }
            else
            {
                this.km.Text = this.gridrutas.CurrentRow.Cells["distrec"].EditedFormattedValue.ToString();
            }
            this.horas.Text = this.gridrutas.CurrentRow.Cells["horas"].EditedFormattedValue.ToString();
            this.cbotipo.Focus();
            // Focus moves to the unit type and the route picker is hidden, so one click both
            // selects and closes.
            this.groupBox3.Visible = false;
        }


        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base Form release its handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
