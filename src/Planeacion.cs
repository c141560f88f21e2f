/*
 * Runs a Windows Forms screen for planning transport routes. The constructor loads the customers
 * tied to the signed-in user's email into the cliente combo. Leaving that combo loads the
 * customer's routes into gridrutas. "Alta" followed by "Grabar" inserts a row into
 * planeacion_rutas, emails the user's group and refreshes dataot. The menu items fill dataot with
 * planned, programmed or open records, and clicking a dataot row copies its fields into the
 * controls and enables the follow-up actions. The text fields modo and nocli carry state between
 * these handlers: grabar acts only when modo is "Alta", and cliente_Leave reads its customer key
 * back from nocli.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace test2
{
    public partial class Planeacion : Form
    {
        private Image CBidimensional;
        /// <summary>
        /// These customer fields are static, so every instance of the form reads and writes the
        /// same values.
        /// </summary>
        public static string rfccustomer;
        public static string nooscustomer;
        public static string namecustomer;
        public static string noshipment;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripMenuItem modificarServiciosToolStripMenuItem;
        private ToolStripMenuItem generarFacturaToolStripMenuItem;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private ToolStripMenuItem emailToolStripMenuItem;
        private GroupBox groupBox1;
        private ComboBox remolque;
        private TextBox textBox33;
        private DateTimePicker fecha;
        private TextBox textBox3;
        private TextBox textBox2;
        private Label nocli;
        private Panel panel1;
        private Label label2;
        private DataGridView dataot;
        private TextBox destino;
        private TextBox origen;
        private GroupBox groupBox2;
        private TextBox textBox9;
        private TextBox textBox10;
        private Label label1;
        private Label label5;
        private ComboBox cliente;
        private Label label3;
        private GroupBox groupBox3;
        private Button button3;
        private DataGridView gridrutas;
        private DataGridViewButtonColumn Selecciona;
        private TextBox noruta;
        private Label label4;
        private Label label6;
        private TextBox descripcion;
        private Label label9;
        private ComboBox cbotipo;
        private Label label7;
        private TextBox noprog;
        private Label label8;
        private DateTimePicker horasalida;
        private Label label11;
        private TextBox solicitante;
        private Label label12;
        private TextBox textBox1;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label horas;
        private Label km;
        private Label sencillo;
        private Label custodio;
        private Label moneda;
        private Label lmo;
        private ToolStripMenuItem altaToolStripMenuItem;
        private ToolStripMenuItem grabarToolStripMenuItem;
        private Label modo;
        private ToolStripMenuItem planeacionToolStripMenuItem;
        private ToolStripMenuItem programacionToolStripMenuItem;
        private ToolStripMenuItem ordenesAbiertasToolStripMenuItem;
        private GroupBox groupBox4;
        private Label label17;
        private DataGridView gridgasolina;
        private Label label18;
        private DataGridView gridtransfer;
        private Label label19;
        private TextBox noos;
        private GroupBox groupBox5;
        private TextBox distrec;
        private Label label20;
        private Label label23;
        private Label label22;
        private ComboBox tinternacional;
        private Label label21;
        private Label label24;
        private DateTimePicker tsalida;
        private Label lhrsalida;
        private TextBox tnombreremitente;
        private TextBox trfc;
        private Label label26;
        private TextBox claveunidad;
        private Label label35;
        private TextBox d_rfc;
        private Label label37;
        private TextBox d_name;
        private Label label39;
        private Label label40;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private Label label41;
        private Label label42;
        private TextBox totalmecancia;
        private Label label43;
        private TextBox textBox13;
        private Label label48;
        private TextBox permisosct;
        private Label label47;
        private TextBox bienestrans;
        private Label label46;
        private TextBox unidadpeso;
        private Label label45;
        private TextBox pesob;
        private Label label44;
        private TextBox modelo;
        private Label label49;
        private TextBox ConfigVehicular;
        private Label label50;
        private TextBox placa;
        private Label label51;
        private TextBox prima;
        private Label label55;
        private TextBox inciso;
        private Label label54;
        private TextBox poliza;
        private Label label53;
        private TextBox aseguradora;
        private Label label52;
        private TextBox rfc_operador;
        private Label label58;
        private TextBox licencia;
        private Label label57;
        private TextBox operador;
        private Label label56;
        private ToolStripMenuItem origenDestinosToolStripMenuItem;
        private GroupBox groupBox6;
        private Label label59;
        private ComboBox cbocliente;
        private Label label74;
        private TextBox noextorigen;
        private Label label60;
        private Label label61;
        private TextBox munorigen;
        private Label label62;
        private TextBox locorigen;
        private TextBox rfcorigen;
        private Label label63;
        private TextBox nameorigen;
        private Label label66;
        private Label label68;
        private Label label69;
        private Label label70;
        private ComboBox edoorigen;
        private TextBox ciuorigen;
        private Label label71;
        private Label label72;
        private Label label73;
        private TextBox colorigen;
        private TextBox tdirorigen;
        private Label label64;
        private TextBox extdestino;
        private Label label65;
        private Label label67;
        private TextBox mundestino;
        private Label label75;
        private TextBox locdestino;
        private TextBox rfcdestino;
        private Label label76;
        private TextBox nombredestino;
        private Label label77;
        private TextBox dcp;
        private Label label78;
        private Label label79;
        private Label label80;
        private ComboBox edodestino;
        private TextBox ciudestino;
        private Label label81;
        private Label label82;
        private TextBox coldestino;
        private TextBox dirdestino;
        private Button button1;
        private ComboBox ocbopais;
        private PictureBox ocupado;
        private TextBox ocp;
        private GroupBox groupBox7;
        private DataGridView gridcolonia;
        private Label codeciuorigen;
        private ComboBox dcbopais;
        private Label label83;
        private TextBox codigocoldestino;
        private TextBox codigocolorigen;
        private Button button4;
        private GroupBox groupBox8;
        private DataGridView gridorigenesydestinos;
        private ComboBox clientecartaporte;
        private Label label84;
        private TextBox noeco;
        private Label label97;
        private TextBox distrecret;
        private Label label98;
        private Label label99;
        private Button button5;
        private Panel panel2;
        private Label label100;
        private DataGridView gridunidadpeso;
        private Button button6;
        private Button button7;
        private TextBox SubTipoRem;
        private Label label101;
        private TextBox shipment;
        private ToolStripMenuItem facturaExternaToolStripMenuItem;
        private ToolStripMenuItem whatsToolStripMenuItem;
        private TextBox shipmentCP;
        private Label label102;
        private TextBox pesokg;
        private Label label103;
        private TextBox descripcioncp;
        private Label label104;
        private TextBox cantidad;
        private Label label105;
        private Label email_operador;
        private Label noeconomico;
        private Label remolque2;
        private Button button8;
        private DateTimePicker dateTimePicker2;
        private Label label36;
        private DateTimePicker fecharetorno;
        private Label lhorasalida;
        private ComboBox cbosegS;
        private ComboBox cbominS;
        private ComboBox cbohrS;
        private Label label106;
        private Label lhoraregreso;
        private ComboBox cbosegR;
        private ComboBox cbominR;
        private ComboBox cbohraR;
        private Label label25;
        private ToolStripMenuItem ordenesAabiertasToolStripMenuItem;
        private TextBox tunidad;
        private Label label10;
        private ToolStripMenuItem cartaPorteToolStripMenuItem1;
        private ToolStripMenuItem crearCartaPorteToolStripMenuItem;
        private Button button2;
        private ToolStripMenuItem requerimientoToolStripMenuItem;
        private GroupBox groupBox10;
        private Label label87;
        private Label label91;
        private Label label92;
        private TextBox textBox17;
        private DataGridView gridproveedores;
        private DataGridViewImageColumn Seleccion;
        private MenuStrip menuStrip4;
        private ToolStripMenuItem salirToolStripMenuItem1;
        private Label label88;
        private TextBox textBox19;
        private Label label90;
        private TextBox textBox18;
        private Label label89;
        private ToolStripMenuItem crearToolStripMenuItem;
        private Label ein;
        private Label label27;


        /// <summary>
        /// ARGB integers: white with alpha 222 (partly transparent) for the background, and fully
        /// opaque black for the foreground.
        /// </summary>
        private int qrBackColor = Color.FromArgb(222, Color.White).ToArgb();
        private int qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();
        private IContainer components = null;

        /// <summary>
        /// The steps run in order: build the DataTable columns, load the customers into the cliente
        /// combo, fill the tipo and remolque combos, then hide every panel until a menu or event
        /// shows it.
        /// </summary>
        public Planeacion()
        {
            InitializeComponent();
            Application.DoEvents();
            // This must run before any row is added, because it creates the rfc and cliente
            // columns that dt_rutacliente.Rows.Add fills by position.
            makedataingrid_compras();
            DataTable t = new DataTable();
            dt_rutacliente.Clear();
            
            DataTable c = new DataTable();
            // Loads the distinct rfc/customer pairs from routes where the current user's email is
            // in either ejecutivo or ejecutivo2. sqltexto doubles any quotes in the email before
            // it goes into the literal.
            c = milibreria.readdataset(
                "select DISTINCT rfc,cliente from dirc_origen_destino where ejecutivo='" 
                + sqltexto(milibreria.Myemail) + "' or ejecutivo2='" + sqltexto(milibreria.Myemail) + "'",
                "dirc_origen_destino");
            for (int k = 0; k < c.Rows.Count; k++)
            {
                // Each pair is checked against the customer table by both rfc and nombre. A pair
                // whose name differs in the customer table is treated as not found.
                t = milibreria.readdataset(
                    "select * from " 
                    + milibreria.tablaclientes + " where rfc='" 
                    + sqltexto(c.Rows[k]["rfc"].ToString()) + "' and nombre='"
                    + sqltexto(c.Rows[k]["cliente"].ToString()) + "'",
                    milibreria.tablaclientes);
                for (int j = 0; j < t.Rows.Count; j++)
                {
                    dt_rutacliente.Rows.Add(
                        t.Rows[0]["rfc"].ToString(),
                        t.Rows[0]["nombre"].ToString()
                    );
                }
                // A pair with no match adds no rows and only shows a warning, so that customer is
                // missing from the cliente combo.
                if (t.Rows.Count == 0)
                {
                    milibreria.mensajeerror("CUIDADO", "el cliente con rfc " + c.Rows[k]["rfc"].ToString() + " no se localiza en tabla clientes");
                }
            }
            Application.DoEvents();
            // The combo shows the cliente column but keeps rfc as the value. cliente_Leave relies
            // on that when it reads SelectedValue into nocli.
            cliente.DataSource = dt_rutacliente.DefaultView;
            cliente.DisplayMember = "cliente";
            cliente.ValueMember = "rfc";
            cliente.Refresh();
            Application.DoEvents();
            // The segments come from routes where the user is the ejecutivo. The trailing numbers
            // passed to llenacombo differ between the two calls and are kept as they are.
            milibreria.llenacombo(cbotipo, "select DISTINCT segmento from dirc_origen_destino where ejecutivo='" + sqltexto(milibreria.Myemail) + "'", "dirc_origen_destino", "segmento", "segmento", 1);
            // Only units whose segmento is REMOLQUE are offered as trailers. noeconomico is
            // displayed and unidad is the value.
            milibreria.llenacombo(remolque, "select noeconomico,unidad from unidades Where segmento='REMOLQUE'","unidades","noeconomico","unidad", 2);

            groupBox3.Visible = false;
            groupBox5.Visible = false;
            groupBox6.Visible = false;
            groupBox7.Visible = false;
            groupBox8.Visible = false;
            groupBox1.Enabled = false;
            groupBox2.Visible = false;
            groupBox8.Visible = false;
            groupBox10.Visible = false;
            panel2.Visible = false;
            // Stays disabled until dataot_CellClick has selected a record.
            requerimientoToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each apostrophe: a'b becomes
        /// a''b. A null input yields an empty string, so callers never concatenate null.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// The first_into guard adds the columns only once. Adding a column name that already
        /// exists to a DataTable throws DuplicateNameException, so calling this again must stay a
        /// no-op.
        /// </summary>
        private void makedataingrid_compras()
        {
            // at moment of class constructor, only make columns structure, at moment of initialize active since are used frecuently
            if (!first_into)
            {
                first_into = true;

                dt_rutacliente.Columns.Add(new DataColumn("rfc", typeof(String)));
                dt_rutacliente.Columns.Add(new DataColumn("cliente", typeof(String)));
                dt_rutacliente.Clear();
            }
        }

        /// <summary>
        /// Copies the selected record's values into the form by column name. The grid's current
        /// data source must have every named column (id, noruta, shipment, ein, tipofigura and so
        /// on), or the Cells indexer throws. EditedFormattedValue gives the displayed text,
        /// including any edit still in progress.
        /// </summary>
        private void dataot_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            String cella = dataot.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
            noos.Text = cella;
            // The record id fills both noos and noprog.
            noprog.Text = dataot.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
            noruta.Text = dataot.CurrentRow.Cells["noruta"].EditedFormattedValue.ToString();
            
            email_operador.Text = dataot.CurrentRow.Cells["email_operador"].EditedFormattedValue.ToString();
            distrec.Text = dataot.CurrentRow.Cells["distrec"].EditedFormattedValue.ToString();
            shipment.Text = dataot.CurrentRow.Cells["shipment"].EditedFormattedValue.ToString();
            // The servicio date and the hora value each feed two controls: a display control and
            // the picker that grabar and the email read.
            tsalida.Text = dataot.CurrentRow.Cells["servicio"].EditedFormattedValue.ToString();
            lhrsalida.Text = dataot.CurrentRow.Cells["hora"].EditedFormattedValue.ToString();
            fecha.Text = dataot.CurrentRow.Cells["servicio"].EditedFormattedValue.ToString();
            horasalida.Text = dataot.CurrentRow.Cells["hora"].EditedFormattedValue.ToString();
            tnombreremitente.Text = dataot.CurrentRow.Cells["o_name"].EditedFormattedValue.ToString();
            d_name.Text = dataot.CurrentRow.Cells["d_name"].EditedFormattedValue.ToString();
            // The same shipment value also fills the carta porte shipment box.
            shipmentCP.Text= dataot.CurrentRow.Cells["shipment"].EditedFormattedValue.ToString();
            nocli.Text = dataot.CurrentRow.Cells["rfc"].EditedFormattedValue.ToString();
            noeconomico.Text = dataot.CurrentRow.Cells["noeconomico"].EditedFormattedValue.ToString();
            remolque2.Text = dataot.CurrentRow.Cells["remolque"].EditedFormattedValue.ToString();
            label39.Text = dataot.CurrentRow.Cells["reT_hora"].EditedFormattedValue.ToString();

            // The invoice number is kept in a field rather than a control, for use by other
            // handlers.
            Snofactura = dataot.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();
            ein.Text= dataot.CurrentRow.Cells["ein"].EditedFormattedValue.ToString();
            ConfigVehicular.Text = dataot.CurrentRow.Cells["tipofigura"].EditedFormattedValue.ToString();
            // A row must be selected before button8 and the requerimiento menu become available.
            button8.Visible = true;
            requerimientoToolStripMenuItem.Enabled = true;
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs when focus leaves the customer combo. It does nothing if no item is selected, for
        /// example when the typed text matches no entry.
        /// </summary>
        private void cliente_Leave(object sender, EventArgs e)
        {
            if (cliente.SelectedValue!=null)
            {
                nocli.Text = cliente.SelectedValue.ToString();
                // nocli now holds the customer rfc. All routes with that rfc are loaded, and the
                // result is kept in inf_rutacliente.
                inf_rutacliente = milibreria.readdataset("select id,o_name,rfc,o_edo,d_edo,solicitante,custodio,segmento,redondo,moneda,distrec,horas from dirc_origen_destino where rfc='" + sqltexto(nocli.Text) + "'", "");
                if (inf_rutacliente.Rows.Count > 0)
                {
                    // The routes panel is shown and resized only when the customer has at least
                    // one route. With none, the panel keeps its previous state.
                    groupBox3.Visible = true;
                    gridrutas.DataSource = inf_rutacliente;
                    gridrutas.Refresh();
                    // Column index 2 is rfc in the select list (id, o_name, rfc, ...), so it is
                    // the column widened.
                    gridrutas.Columns[2].Width = 600;
                    groupBox3.Location= new System.Drawing.Point(349, 21);
                    groupBox3.Size = new System.Drawing.Size(1113, 322);

                    DataTable c = new DataTable();
                    Application.DoEvents();
                    // Looks up the customer by rfc and displayed name to get numid into ein. ein
                    // is cleared when there is no match, so an older value is not saved with the
                    // new record.
                    c = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + sqltexto(nocli.Text) + "' and nombre='" + sqltexto(cliente.Text) + "'", milibreria.tablaclientes);
                    if (c.Rows.Count > 0) ein.Text = c.Rows[0]["numid"].ToString(); else ein.Text = "";
                    c.Dispose();
                }
            }
        }

        /// <summary>
        /// Switches the form into insert mode. grabarToolStripMenuItem_Click acts only while
        /// modo.Text is "Alta", and the menu items that work on an existing record are disabled
        /// meanwhile.
        /// </summary>
        private void altaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox1.Enabled = true;
            modo.Text = "Alta";
            altaToolStripMenuItem.Enabled = false;
            grabarToolStripMenuItem.Enabled = true;
            modificarServiciosToolStripMenuItem.Enabled = false;
            imprimirToolStripMenuItem.Enabled = false;
            emailToolStripMenuItem.Enabled = false;
            cbotipo.Text = "Selecciona";
            cliente.Focus();
        }

        /// <summary>
        /// Reports whether the value parses as a date/time under the current culture. Any parse
        /// failure returns false, and so does a null argument, because its ToString call throws
        /// inside the try.
        /// </summary>
        private Boolean Ishora(object inValue)
        {           
            bool ret;
            try
            {
                DateTime dt_test = DateTime.Parse(inValue.ToString());
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Only warns; focus is not kept in the control, and the value is not corrected.
        /// </summary>
        private void horasalida_Leave(object sender, EventArgs e)
        {
            if (Ishora(horasalida.Text) == false)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado la hora no es correcta!");
            }
        }

        /// <summary>
        /// Sends the new-schedule notice. losemails may hold several addresses separated by commas,
        /// which MailAddressCollection.Add accepts in one call. noos is used only in the subject.
        /// </summary>
        private void otroemail(string losemails,string noos)
        {
            System.Net.Mail.MailMessage varcorreo = new System.Net.Mail.MailMessage(milibreria.emailsmtp, "planeacion@correo.example");
            varcorreo.From = new System.Net.Mail.MailAddress(milibreria.emailsmtp);
            varcorreo.To.Add(losemails);
            varcorreo.Subject = "Programa de Servicios No:" + noos;
            String urlimagen = "";
            urlimagen = "";
            // The body is built from the current control values, so it must be composed before
            // anything clears them. The timestamp is DateTime.Now formatted day-first.
            varcorreo.Body = "Se genero la programacion de servicios para que se elabore por parte del encargado de planeacion " + 
                "\n\nCliente:" + cliente.Text + "\nOrigen:" + origen.Text + "\nDestino:" + destino.Text + "\nUnidad:" + cbotipo.Text + 
                "\nDescripcion:" + descripcion.Text + "\nFecha Servicio:" + fecha.Text + 
                "\nHora Servicio:" + horasalida.Text + "\nSolicitante:" + solicitante.Text + 
                "\n\n\nFecha y hora GMT: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " \n\n" + urlimagen +
                "\n\nAVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + 
                milibreria.EmpresaEnUso + " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " + 
                milibreria.EmpresaEnUso + " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.";
            varcorreo.IsBodyHtml = true;
            varcorreo.Priority = System.Net.Mail.MailPriority.Normal;
            System.Net.Mail.SmtpClient smtpcliente = new System.Net.Mail.SmtpClient();
            // With no SMTP host configured, a message box is shown and nothing is sent.
            if (milibreria.Myhost.Length == 0)
            {
                MessageBox.Show("Cuidado configura el email!");

            }
            else
            {
                
                // puertoSMTP must be numeric text within Int16 range, such as 587. This conversion
                // sits outside the try block.
                smtpcliente.Port = (int)Convert.ToInt16(milibreria.puertoSMTP);
                smtpcliente.Host = milibreria.Myhost;
                smtpcliente.Credentials = new System.Net.NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
                // SSL is switched on only when the setting is exactly the uppercase text "SI".
                if (milibreria.EnableSsl=="SI")
                    smtpcliente.EnableSsl = true;
                else
                    smtpcliente.EnableSsl = false;
                // A failed send is reported in a message box and not rethrown, so the caller
                // carries on the same either way.
                try
                {
                    smtpcliente.Send(varcorreo);
                    System.Windows.Forms.MessageBox.Show("Mensaje enviado satisfactoriamente");
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso + " ");
                }
            }
        }

        /// <summary>
        /// Saves a new planning record; in any mode other than "Alta" it does nothing. The flow is:
        /// reject a duplicate shipment plus route, insert the record, notify the user's group by
        /// email, then show the saved row in dataot.
        /// </summary>
        private void grabarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string myfecha;
            string myfeha1;
            string myfecharet;
            if (modo.Text == "Alta")
            {
                // A record is a duplicate when both the shipment text and the route number match.
                // For example, shipment X on route 5 blocks a second save of X on route 5, but not
                // X on route 6.
                DataTable c = milibreria.readdataset("select * from planeacion_rutas where shipment='" + sqltexto(shipment.Text) + "' and noruta="+milibreria.retornaentero64(noruta.Text), "");
                if (c.Rows.Count > 0)
                {
                    c.Dispose();
                    System.Windows.Forms.MessageBox.Show("Cuidado ese shipment ya existe!!! favor de verificarlo");
                }
                else
                {
                    // All three timestamps are month-first with a trailing space. fecha and
                    // fecharetorno are parsed from their displayed text with Convert.ToDateTime,
                    // which follows the current culture.
                    myfecha = String.Format("{0:MM/dd/yyyy HH:mm:ss }", DateTime.Now);
                    myfeha1 = String.Format("{0:MM/dd/yyyy HH:mm:ss }", Convert.ToDateTime(fecha.Text));
                    myfecharet = String.Format("{0:MM/dd/yyyy HH:mm:ss }", Convert.ToDateTime(fecharetorno.Text));
                    
                    // noos is stored as 0 and open_close as 'Si'. That is why the new record shows
                    // up under both the "planeacion" menu (noos=0) and the open-orders menu. The
                    // returned id goes into noprog.
                    noprog.Text = milibreria.insertaregistroconsecutivo("insert into planeacion_rutas( noruta , tipounidad , servicio , hora , solicitante , nick , noos,captura,open_close,shipment,ret_servicio,ret_hora,ein) values ("
                    + milibreria.retornaentero64(noruta.Text) + ",'" + sqltexto(cbotipo.Text) + "','" + myfeha1 + "','" + sqltexto(lhorasalida.Text)
                    + "','" + sqltexto(solicitante.Text) + "','" + sqltexto(milibreria.NickUser) + "',0,'"
                    + myfecha + "','Si','" + sqltexto(shipment.Text) + "','"+ myfecharet+ "','" + sqltexto(lhoraregreso.Text) + "','"+sqltexto(ein.Text)+"')");
                    // A returned value of 0, or text that is not a number, is treated as a failed
                    // insert, and nothing else happens.
                    if (milibreria.retornaentero64(noprog.Text) == 0)
                        System.Windows.Forms.MessageBox.Show("Cuidado no se almaceno la informacion!!!");
                    else
                    {
                        noos.Text = noprog.Text;
                        // Recipients are everyone in the same gestion_empresa grupo as the current
                        // user. If the user's email is not in that table, no email is sent and the
                        // form stays in "Alta" mode.
                        c = milibreria.readdataset("select * from gestion_empresa where email='" + sqltexto(milibreria.Myemail) + "'", "gestion_empresa");
                        if (c.Rows.Count > 0)
                        {
                            c = milibreria.readdataset("select * from gestion_empresa where grupo='" + sqltexto(c.Rows[0]["grupo"].ToString()) + "'", "gestion_empresa");
                            string emailsG = "";
                            // Joins the group's emails with commas and no trailing comma: three
                            // rows a, b and c give "a,b,c".
                            for (int n = 0; n < c.Rows.Count; n++)
                            {
                                emailsG += c.Rows[n]["email"].ToString();
                                if (n != c.Rows.Count - 1) emailsG += ",";
                            }
                            // A joined string of three characters or fewer is treated as having no
                            // usable address, and no email is sent.
                            if (emailsG.Length>3) otroemail(emailsG,noprog.Text);
                            // Leaving "Alta" mode makes another Grabar click do nothing, so the
                            // same record is not inserted twice.
                            modo.Text = "Consulta";
                            // noprog holds the numeric id just returned, so it can be concatenated
                            // into the query directly.
                            milibreria.llenargrid(dataot, "select * from planeacion_rutas where id=" + noprog.Text);
                            System.Windows.Forms.MessageBox.Show("se almaceno sin problemas...");
                            enviawhats();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records with noos 0 are those saved by grabar that do not yet have a service order.
        /// </summary>
        private void planeacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
                milibreria.llenargrid(dataot, "select * from planeacion_rutas where noos=0");
                label2.Text = "registros planeados aun no creados sus OS";
        }

        
        private void programacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lists records that already have a service order. Rows whose pre_trip text is
            // non-empty are then painted green.
            milibreria.llenargrid(dataot, "select * from planeacion_rutas where noos<>0");
            // The loop stops one row short of Count, which excludes the grid's last row. When the
            // grid allows adding rows, that row is the blank new-row entry.
            for (int j = 0; j < dataot.Rows.Count - 1; j++)
            {
                if (dataot.Rows[j].Cells["pre_trip"].FormattedValue.ToString().Length > 0)
                {
                    dataot.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                }
            }
            label2.Text = "registros planeados ya creados sus OS";
        }

        /// <summary>
        /// Joins each planning record to its route definition (noruta = route id) and keeps only
        /// those still open ('Si'), ordered by route id.
        /// </summary>
        private void ordenesAbiertasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable t = new DataTable();
            string Myquery = "select * from planeacion_rutas,dirc_origen_destino "
                + "where planeacion_rutas.noruta = dirc_origen_destino.id "
                + "and planeacion_rutas.open_close ='Si' order by dirc_origen_destino.id";
            t = milibreria.readdataset(Myquery, "");
            dataot.DataSource = t;
            t.Dispose();
            label2.Text = "registros planeados aun Abiertos";
            // Setting modo to "Abiertos" also means Grabar does nothing until "Alta" is chosen
            // again.
            modo.Text = "Abiertos";
        }
    }
}
