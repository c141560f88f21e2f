/*
 * Lists, shows and prints accounting entries (polizas) of the current user, and prepares the
 * pickers used to capture and re-assign their accounts. The constructor builds the form, binds the
 * bank and currency combos and fills the account pickers from the capturable accounts in catalogo.
 * If milibreria.modada_pol is set, it also opens the second tab already listing the poliza whose
 * number is in milibreria.remarkAda_pol. Clicking a row in gridpoliza copies that poliza's items
 * into the in-memory dtpolizas table, binds it to gridbody and totals debits and credits, while
 * reporte2 writes a poliza's header and items to a PDF and opens it. State shared between methods
 * includes dtpolizas and dtmemory, whose columns are defined once under the usefirst flag, and
 * milibreria statics such as Usuario and encabezado2.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Ionic.Zip;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using Microsoft.Win32;
using System.IO;
using Chilkat;
using System.Drawing;
using System.Data.OleDb;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Data;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.ServiceModel;



namespace test2
{
    public partial class polizas : Form
    {

        public const string URI_SAT = "http://www.sat.gob.mx/cfd/3";
        static string qmes, qanio;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private GroupBox groupBox1;
        private DateTimePicker lFecha2;
        private DateTimePicker lFecha;
        private Label label2;
        private Label label1;
        private DataGridView gridpoliza;
        private DataGridView gridbody;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBox3;
        private TextBox textBox2;
        private ComboBox comboBox1;
        private DateTimePicker lfecha3;
        private TextBox textBox1;
        private Label consectmp;
        private Label nopol2;
        private TextBox textBox6;
        private DataGridView dataGridView1;
        private TextBox thaber;
        private TextBox tdebe;
        private TextBox dif;
        private ToolStripMenuItem crearXMLToolStripMenuItem;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem altaToolStripMenuItem;
        private ToolStripMenuItem consultaToolStripMenuItem;
        private ToolStripMenuItem masRenglonesToolStripMenuItem;
        private Label modo;
        private Label label7;
        private ToolStripMenuItem grabaToolStripMenuItem;
        private ToolStripMenuItem buscarPolizaToolStripMenuItem;
        private MenuStrip menuStrip3;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem irCatalogoCuentasToolStripMenuItem;
        private DataGridViewImageColumn Borrar;
        private DataGridViewComboBoxColumn Cuenta;
        private DataGridViewComboBoxColumn DescCuenta;
        private DataGridViewTextBoxColumn CuentaS;
        private DataGridViewTextBoxColumn Descripcion;
        private DataGridViewTextBoxColumn Debe;
        private DataGridViewTextBoxColumn Haber;
        private DataGridViewTextBoxColumn Comentario;
        private TextBox numpol;
        private Label label8;
        private ToolStripMenuItem buscarNumPolizaToolStripMenuItem;
        private ToolStripMenuItem cierreAnualToolStripMenuItem;
        private ToolStripMenuItem importarToolStripMenuItem;
        private Label sumdebe;
        private Label sumhaber;
        private DataGridViewImageColumn Grupo;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private Label sthaber;
        private Label stdebe;
        private Label mhaber;
        private Label mdebe;
        private Label modopoliza;
        private ToolStripMenuItem excelToolStripMenuItem;
        private ToolStripMenuItem ajustarFechaToolStripMenuItem;
        private TextBox pwd;
        private Label label9;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem restoreToolStripMenuItem;
        private ToolStripMenuItem transferToolStripMenuItem;
        private GroupBox groupBox2;
        private TextBox textBox7;
        private TextBox textBox5;
        private TextBox textBox4;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private ComboBox moneda;
        private Label label14;
        private TextBox cheque;
        private Label label15;
        private ComboBox cbobanco;
        private Label label16;
        private ComboBox metodo;
        private Label label18;
        private PictureBox ocupado;
        private Label qfechaoper;
        private ToolStripMenuItem numeroPolizaToolStripMenuItem;
        private ToolStripMenuItem facturaToolStripMenuItem;
        private Label label4;
        private Label label20;
        private Label label19;
        private Label label3;
        private ComboBox bancosdest;
        private ComboBox cbomoneda;
        private Label label5;
        private TextBox ctadestino;
        private Label label17;
        private ToolStripMenuItem cambioCuentaToolStripMenuItem;
        private GroupBox groupBox3;
        private ComboBox cbonewcta;
        private TextBox textBox8;
        private Label label21;
        private Button button1;
        private ToolStripMenuItem cambioCuentaTodosLosPeriodosToolStripMenuItem;
        private ToolStripMenuItem cambioCuentaSoloEnPolizaDeVideoToolStripMenuItem;
        private Label tipocambio;
        private Button button2;
        private TextBox textBox9;
        private Label reg;
        private TextBox tc;
        private Label label22;
        private TextBox tuuid;
        private Label label23;
        private ToolStripMenuItem newVerToolStripMenuItem;
        private GroupBox groupBox4;
        private Label label25;
        private Label label24;
        private DateTimePicker fechaini;
        private Label label26;
        private DateTimePicker fechafin;
        private GroupBox groupBox5;
        private DateTimePicker lfecha4;
        private Label label27;
        private MenuStrip menuStrip4;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private TextBox textBox10;
        private Label label28;
        private TextBox textBox11;
        private Label label29;
        private Label label30;
        private ToolStripMenuItem cerrarPantallaToolStripMenuItem;
        private ToolStripMenuItem aperturaAnualToolStripMenuItem1;
        private ToolStripMenuItem newVerToolStripMenuItem1;
        private ToolStripMenuItem importFromOtherDatabaseToolStripMenuItem;
        private Label label31;
        private ComboBox comboBox6;
        private Label elcargo;
        private Label polcierre;
        private Label label33;
        private Label definitiva;
        private Label qtipofue;
        private Label label34;
        private DateTimePicker fechapol;
        private TabPage tabPage3;
        private DataGridView gridpol;
        private Label qhaber;
        private Label label37;
        private Label qdebe;
        private Label label35;
        private MenuStrip menuStrip5;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private TextBox unafactura;
        private Label label36;
        private Label label38;
        private ComboBox comboBox2;
        private DateTimePicker fechanueva;
        private Label label39;
        private TextBox thepawd;
        private Label label40;
        private ToolStripMenuItem uUIDToolStripMenuItem;
        private TextBox uuidfind;
        private Label label41;
        private ToolStripMenuItem copiarRenglonPolizaToolStripMenuItem;
        private ToolStripMenuItem individualToolStripMenuItem;
        private ToolStripMenuItem porPeriodoToolStripMenuItem;
        private Label label43;
        private Label label42;
        private Label elhabono;
        private RichTextBox Rmensajes;
        private ToolStripMenuItem camboNoFacturaToolStripMenuItem;
        private Label label6;
        private TextBox tremark;
        private Label label32;
        private Button button3;
        private GroupBox groupBox6;
        private Button button4;
        private Button button5;
        private ComboBox ctaatomar;
        private Button button6;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem transferirToolStripMenuItem;
        private ToolStripMenuItem ver5ToVer4ToolStripMenuItem;
        private ToolStripMenuItem utileriaToolStripMenuItem;
        private ToolStripMenuItem recorrerPolizasToolStripMenuItem;
        private ToolStripMenuItem porOSToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;


        public polizas()
        {
            // InitializeComponent has to run first because every later step touches the
            // designer-created controls; desactiva then locks the five capture controls until
            // activa unlocks the same set.
            InitializeComponent();
            desactiva();
            toolStripMenuItem5.Enabled = false;
            toolStripMenuItem1.Enabled = true;
            // fillbank and coins bind the bank and currency combos; cbomoneda.Text is set only
            // afterwards so the text can match an entry of the freshly bound display list.
            fillbank();
            coins();
            cbomoneda.Text = "Peso mexicano";
            groupBox3.Visible = false;
            groupBox5.Visible = false;
            creartablas.crearlogfile();

            
            // In this mode the form opens on the second tab with gridpoliza already listing the
            // rows of the poliza number taken from milibreria.remarkAda_pol.
            if (milibreria.modada_pol)
            {
                numpol.Text = milibreria.remarkAda_pol;
                tabControl1.SelectTab(1);
                milibreria.llenargrid(gridpoliza, "SELECT * FROM " + tablapoliza + " WHERE nopoliza=" + milibreria.retornanumero(numpol.Text).ToString());
                // More than one row is required because the last grid row is treated as the empty
                // new-row placeholder, the same rule the total loop in gridpoliza_CellContentClick
                // follows with Count - 1.
                if (gridpoliza.Rows.Count > 1)
                {
                    gridpoliza.Columns["Debe"].DefaultCellStyle.Format = "N2";
                    gridpoliza.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    gridpoliza.Columns["Haber"].DefaultCellStyle.Format = "N2";
                    gridpoliza.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                }
            }

            DataTable dt = new DataTable();
           
            // Only accounts of the current user flagged capturable ('S') are offered, sorted by
            // description; single quotes in the user name are doubled, so O'Hara becomes O''Hara
            // inside the SQL literal.
            dt = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and capturable='S' order by descripcion", "catalogo");
            if (dt.Rows.Count > 0)
            {
                string leyenda;
                for(int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each entry reads "descripcion | cuenta", for example "Bancos | 102-0001", so
                    // the account code can be recovered from the text after the separator.
                    leyenda = dt.Rows[i]["descripcion"].ToString() + " | " + dt.Rows[i]["cuenta"].ToString();
                    // Items are added as plain strings, so both combos show each string itself and
                    // the member properties end up holding only the last row's values.
                    cbonewcta.DisplayMember = leyenda;
                    cbonewcta.ValueMember = dt.Rows[i]["cuenta"].ToString();
                    cbonewcta.Items.Add(leyenda);
                    //ctaatomar
                    ctaatomar.DisplayMember = leyenda;
                    ctaatomar.ValueMember = dt.Rows[i]["cuenta"].ToString();
                    ctaatomar.Items.Add(leyenda);
                }
               
            }
            dt.Dispose();
            // The in-memory tables must exist before any poliza is opened, because the grid click
            // handler clears and refills dtpolizas.
            makedataingrid();
            // These controls stay hidden until a poliza is loaded; gridpoliza_CellContentClick
            // makes button3 visible again.
            button3.Visible = false;
            button6.Visible = false;
            groupBox6.Visible = false;

            

        }


        /// <summary>
        /// Empties both in-memory tables and, only on the first call, defines their columns;
        /// usefirst prevents a second definition, which would throw DuplicateNameException because
        /// a DataTable rejects repeated column names.
        /// </summary>
        private void makedataingrid()
        {
           
            
            dtmemory.Clear();
            dtpolizas.Clear();
            if (!usefirst)
            {
                dtmemory.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("desccta", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("tipo", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("sini", typeof(double)));
                dtmemory.Columns.Add(new DataColumn("debe", typeof(double)));
                dtmemory.Columns.Add(new DataColumn("haber", typeof(double)));
                dtmemory.Columns.Add(new DataColumn("sfin", typeof(double)));
                dtmemory.Columns.Add(new DataColumn("id", typeof(short)));
                // dtmemory's default view is kept sorted by account code, so any control bound to
                // that view lists accounts in ascending order.
                dtmemory.DefaultView.Sort = "cuenta ASC";
                usefirst = true;

                // dtpolizas gets 19 columns; Rows.Add in gridpoliza_CellContentClick fills them by
                // position, so that object array must keep the same order and count.
                dtpolizas.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("Desccta", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("Debe", typeof(double)));
                dtpolizas.Columns.Add(new DataColumn("Haber", typeof(double)));
                dtpolizas.Columns.Add(new DataColumn("Referencia", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("uuid2", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("BancoOrigen", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("BancoDestino", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("agencia", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("beneficiario", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("noprov", typeof(long)));
                dtpolizas.Columns.Add(new DataColumn("proveedor", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("numid", typeof(long)));
                dtpolizas.Columns.Add(new DataColumn("cxp", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("serie", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("nofactura", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("facturacomp", typeof(string)));
                dtpolizas.Columns.Add(new DataColumn("noos", typeof(string)));




            }
            dtmemory.Clear();


        }

        /// <summary>
        /// Binds bancosdest to the bank catalog, storing clave as the value and showing
        /// nombrecorto; when the query returns no rows the combo is left without a data source.
        /// </summary>
        private void fillbank()
        {
            DataTable bl = new DataTable();
            bl = milibreria.readdataset2("SELECT clave,nombrecorto FROM catalogo_de_bancos", "catalogo_de_bancos", 2);
            if (bl.Rows.Count > 0)
            {
                bancosdest.DataSource = bl.DefaultView;
                bancosdest.ValueMember = "clave";
                bancosdest.DisplayMember = "nombrecorto";
            }
            bl.Dispose();
        }


        /// <summary>
        /// Binds cbomoneda to the monedas table, with nom as the value and nommoneda as the visible
        /// text that the constructor then matches with "Peso mexicano".
        /// </summary>
        private void coins()
        {
            DataTable bl = new DataTable();
            bl = milibreria.readdataset2("SELECT nom,nommoneda FROM monedas", "monedas", 2);
            if (bl.Rows.Count > 0)
            {
                cbomoneda.DataSource = bl.DefaultView;
                cbomoneda.ValueMember = "nom";
                cbomoneda.DisplayMember = "nommoneda";
            }
            bl.Dispose();
        }

        private void desactiva()
        {
            lfecha3.Enabled = false;
            comboBox1.Enabled = false;
            textBox2.Enabled = false;
            textBox3.Enabled = false;
            dataGridView1.Enabled = false;
        }

        private void activa()
        {
            lfecha3.Enabled = true;
            comboBox1.Enabled = true;
            textBox2.Enabled = true;
            textBox3.Enabled = true;
            dataGridView1.Enabled = true;
        }


        private void button1_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Application.Run starts a message loop for waitform on the calling thread and returns
        /// only when that form closes, so a caller that must keep working needs its own thread for
        /// this call.
        /// </summary>
        public void screenwait()
        {
            System.Windows.Forms.Application.Run(new waitform());
        }


        /// <summary>
        /// Opens the clicked poliza from gridpoliza: it reads the current row, not e.RowIndex,
        /// loads that poliza's items into dtpolizas and shows debit and credit totals under
        /// gridbody.
        /// </summary>
        private void gridpoliza_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The loader image is painted with Refresh right away because the queries below run on
            // the UI thread and would otherwise block the repaint.
            ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            // poli is the poliza number rebuilt from the cell text by retornaentero32; it is the
            // value used in the item query and shown in nopol2.
            string poli = milibreria.retornaentero32(gridpoliza.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString()).ToString();
            modopoliza.Text = gridpoliza.CurrentRow.Cells["tipo"].EditedFormattedValue.ToString();
            // The type letter selects the matching comboBox2 text; any letter other than I, E or D
            // leaves comboBox2 as it was.
            switch (gridpoliza.CurrentRow.Cells["tipo"].EditedFormattedValue.ToString())
            {
                case "I" : comboBox2.Text = "I ngreso";
                   break;
                case "E" : comboBox2.Text = "E greso";
                    break;
                    case "D" : comboBox2.Text = "D iario";
                        break;


            }
            fechanueva.Text = gridpoliza.CurrentRow.Cells["fecha"].EditedFormattedValue.ToString();
            // milibreria.encabezado2 carries the poliza type letter to other code that reads the
            // shared library state.
            milibreria.encabezado2 = modopoliza.Text;
            numpol.Text = gridpoliza.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();
            qfechaoper.Text = gridpoliza.CurrentRow.Cells["fecha"].EditedFormattedValue.ToString();
            nopol2.Text = poli;
            // Clearing first keeps items of a previously opened poliza from piling up under the
            // new one.
            dtpolizas.Clear();
            DataTable dt = new DataTable();
            
            // Items come from poliza_itemIII filtered by poliza number and current user, with the
            // user name quoted the same way as in the constructor.
            dt = milibreria.readdataset("SELECT Cuenta,Desccta, Debe, Haber, Referencia, UUID,uuid2, BancoOrigen,BancoDestino,agencia,beneficiario,noprov,proveedor,numid,cxp,serie,nofactura,facturacomp,namebenef FROM poliza_itemIII WHERE nopoliza =" + poli + "  and usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", milibreria.polizas_item);
         
            // Each result row is copied by position into dtpolizas; noprov goes through
            // retornaentero64 to suit the long column, and the other values are passed as strings
            // for the DataTable to convert to each column's type.
            for (int x = 0; x <dt.Rows.Count; x++)
            {
                dtpolizas.Rows.Add(new object[] { dt.Rows[x]["cuenta"].ToString(),dt.Rows[x]["desccta"].ToString(),
                    dt.Rows[x]["debe"].ToString(),dt.Rows[x]["haber"].ToString(),dt.Rows[x]["referencia"].ToString(),
                    dt.Rows[x]["uuid"].ToString(),dt.Rows[x]["uuid2"].ToString(),
                    dt.Rows[x]["bancoorigen"].ToString(),dt.Rows[x]["bancodestino"].ToString(),dt.Rows[x]["agencia"].ToString(),
                    dt.Rows[x]["beneficiario"].ToString(),milibreria.retornaentero64(dt.Rows[x]["noprov"].ToString()),
                    dt.Rows[x]["proveedor"].ToString(),dt.Rows[x]["numid"].ToString(),dt.Rows[x]["cxp"].ToString(),
                    dt.Rows[x]["serie"].ToString(),dt.Rows[x]["nofactura"].ToString(),dt.Rows[x]["facturacomp"].ToString(),
                    dt.Rows[x]["namebenef"].ToString()});
           
             }

            // gridbody builds its columns from dtpolizas, which is why the code below can reach
            // columns such as agencia and uuid2 by name.
            gridbody.DataSource = dtpolizas;
           
            
            // Headers, widths and totals are set only when at least one real item row exists
            // besides the placeholder row.
            if (gridbody.Rows.Count > 1)
            {
                gridbody.Columns["Desccta"].Width = 250;
                gridbody.Columns["Debe"].DefaultCellStyle.Format = "N2";
                gridbody.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                gridbody.Columns["Haber"].DefaultCellStyle.Format = "N2";
                gridbody.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                gridbody.Columns["agencia"].HeaderText = "XML o PDF";
                gridbody.Columns["agencia"].Width = 600;
                gridbody.Columns["beneficiario"].HeaderText = "Factura";
                gridbody.Columns["noprov"].HeaderText = "No Prov";
                gridbody.Columns["uuid2"].HeaderText = "Complemento";

                // Each Debe and Haber cell is read back from its N2-formatted text and rounded to
                // two decimals before adding, so the totals come from the same values the grid
                // shows; for example, items of 100.50 and 49.50 give 150.00.
                double subdebe = 0;
                double subhaber = 0;
                // The loop stops at Count - 1 to leave out the trailing new-row placeholder.
                for (int x = 0; x < gridbody.Rows.Count - 1; x++)
                {
                    subdebe = subdebe + System.Math.Round(milibreria.retornanumero(gridbody.Rows[x].Cells["Debe"].FormattedValue.ToString()), 2);
                    subhaber = subhaber + System.Math.Round(milibreria.retornanumero(gridbody.Rows[x].Cells["haber"].FormattedValue.ToString()), 2);
                }
                // The {0:n} format uses the current culture's grouping and two decimals for the
                // totals.
                sumdebe.Text = string.Format("{0:n}", subdebe); ;
                sumhaber.Text = string.Format("{0:n}", subhaber); ;
            }
            else
                MessageBox.Show("No hay datos de partidas de esa poliza");

            button3.Visible = true;

            // The HAPPY image replaces the loader to signal that loading has finished.
            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        /// <summary>
        /// Fills the DescCuenta combo column of the capture grid with "descripcion | cuenta"
        /// entries for the user's capturable accounts, skipping any whose first 12 characters are
        /// 000-0000-000.
        /// </summary>
        private void pushcombo()
        {
            DataTable dt = new DataTable();
            // Both menus are disabled while the list loads so no menu command can start until the
            // fill ends, and they are enabled again at the end.
            ocupado.Image = global::test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            menuStrip1.Enabled = false;
            menuStrip3.Enabled = false;


            dt = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and capturable='S' and substring(cuenta,1,12)<>'000-0000-000' order by descripcion", "catalogo");
            if (dt.Rows.Count > 0)
            {

                DataGridViewComboBoxColumn cbColumn = dataGridView1.Columns["DescCuenta"] as DataGridViewComboBoxColumn;


                string leyenda;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    leyenda = dt.Rows[i]["descripcion"].ToString() + " | " + dt.Rows[i]["cuenta"].ToString();
                    cbColumn.DisplayMember = leyenda;
                    cbColumn.ValueMember = dt.Rows[i]["cuenta"].ToString();
                    cbColumn.Items.Add(leyenda);
                    // Refreshing on every row keeps the loader image painted during a long account
                    // list.
                    ocupado.Refresh();
                }
               
            }

            dataGridView1.Refresh();

            ocupado.Image = global::test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            menuStrip1.Enabled = true;
            menuStrip3.Enabled = true;
        }



        private void button3_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Writes poliza numeropoliza to poliza.pdf in the current user's folder under directorio
        /// and opens it: a two-column header from the counter table and a four-column list of items
        /// from poliza_itemIII with a totals row.
        /// </summary>
        private void reporte2(string numeropoliza)
        {
            DataTable dtconfig = milibreria.readdataset("select  * from " + milibreria.contador_poliza + " where nopoliza=" + milibreria.retornanumero(numeropoliza).ToString(), milibreria.contador_poliza);
            // With no header row for that number no PDF is written and only a warning is shown.
            if (dtconfig.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos ..");

            }
            else
            {

                int cuantex = dtconfig.Rows.Count;
                // The item query adds the current user to the filter, while the header query above
                // filters only by poliza number.
                DataTable dtwork3 = milibreria.readdataset("select  * from poliza_itemIII where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and nopoliza=" + milibreria.retornanumero(numeropoliza).ToString(), "poliza_itemIII");
                int renglones3 = dtwork3.Rows.Count;

                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 0, 0, 0, 0);
                string pdfFile = directorio + milibreria.Usuario + "\\poliza.pdf";
                string imageLogo = directorio + milibreria.Usuario + "\\logo.jpg";

                // The user's folder is created first because FileMode.Create makes the file but
                // not missing directories; an existing poliza.pdf is overwritten on each run.
                if (!Directory.Exists(directorio + milibreria.Usuario))
                {
                    Directory.CreateDirectory(directorio + milibreria.Usuario);
                }

                // The writer has to be attached to the document before document.Open, since
                // iTextSharp sends content to the writer from the moment the document opens.
                PdfWriter.GetInstance(document, new FileStream(pdfFile, FileMode.Create));
                PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));
                iTextSharp.text.pdf.PdfPTable tc;
                float[] ancho;
             
                string tdebe;
                string thaber;
                document.Open();

              
                tc = new iTextSharp.text.pdf.PdfPTable(1);
                tc.HorizontalAlignment = 0;
                tc.TotalWidth = 650f;
                tc.LockedWidth = true;

                // The header table has two columns with relative widths 150:150, so each takes
                // half of the row.
                tc = new iTextSharp.text.pdf.PdfPTable(2);
                ancho = new float[] { 150f, 150f };
                tc.SetWidths((float[])ancho);

                // Three header rows of two cells: poliza number and company in use, comment and
                // date with type, and print date beside an empty cell.
                milibreria.addCell(tc, "POLIZA No." + numeropoliza, 2, 0, 9, "Izquierda", 1);
                milibreria.addCell(tc, milibreria.EmpresaEnUso, 2, 0, 9, "Derecha", 1);
                
                milibreria.addCell(tc, dtconfig.Rows[0]["comentario"].ToString(), 2, 0, 9, "Izquierda", 1);
                milibreria.addCell(tc, dtconfig.Rows[0]["fecha"].ToString() + " Tipo=" + dtconfig.Rows[0]["tipo"].ToString(), 2, 0, 9, "Derecha", 1);
                milibreria.addCell(tc, "Fecha Impresion: " + string.Format("{0:dd-MM-yyyy}", System.DateTime.Now), 2, 0, 9, "Izquierda", 2);
                milibreria.addCell(tc, "", 2, 0, 9, "Derecha", 2);
                document.Add(tc);
                // The items table uses relative widths 40:100:40:40, so out of a total of 220 the
                // description gets about 45 percent and each other column about 18 percent.
                tc = new iTextSharp.text.pdf.PdfPTable(4);
                ancho = new float[] { 40f, 100f, 40f,40f };
                tc.SetWidths((float[])ancho);

                milibreria.addCell(tc, "Cuenta", 2, 0, 7, "Izquierda", 0);
                milibreria.addCell(tc, "Descripcion", 2, 0, 7, "Izquierda", 0);
                milibreria.addCell(tc, "Debe", 2, 0, 7, "Izquierda", 0);
                milibreria.addCell(tc, "Haber", 2, 0, 7, "Izquierda", 0);
                double subdebe = 0;
                double subhaber = 0;

                // Each item adds its account, description, debit and credit as one table row, and
                // the unrounded amounts are added to the running totals.
                for (int s = 0; s < renglones3; s++)
                {
                    double douTest1 = milibreria.retornanumero(dtwork3.Rows[s]["debe"].ToString());
                    double douTest2 = milibreria.retornanumero(dtwork3.Rows[s]["haber"].ToString());
                    tdebe = string.Format("{0:n}", douTest1);
                    thaber = string.Format("{0:n}", douTest2);

                    milibreria.addCell(tc, dtwork3.Rows[s]["cuenta"].ToString(), 2, 0, 7, "Izquierda", 1);
                    milibreria.addCell(tc, dtwork3.Rows[s]["desccta"].ToString(), 2, 0, 7, "Izquierda", 1);
                    milibreria.addCell(tc, tdebe, 2, 0, 7, "Derecha", 1);
                    milibreria.addCell(tc, thaber, 2, 0, 7, "Derecha", 1);
                    subdebe = subdebe + milibreria.retornanumero(dtwork3.Rows[s]["debe"].ToString());
                    subhaber = subhaber + milibreria.retornanumero(dtwork3.Rows[s]["haber"].ToString());

                }

                // Two empty cells move the totals under the Debe and Haber columns.
                milibreria.addCell(tc, "", 2, 0, 7, "Izquierda", 1);
                milibreria.addCell(tc, "", 2, 0, 7, "Izquierda", 1);
                tdebe = string.Format("{0:n}", subdebe);
                thaber = string.Format("{0:n}", subhaber);
                milibreria.addCell(tc, tdebe, 2, 0, 7, "Derecha", 1);
                milibreria.addCell(tc, thaber.ToString() , 2, 0, 7, "Derecha", 1);
                document.Add(tc);
                // Closing the document finishes and flushes the PDF, which must happen before the
                // file is handed to a viewer.
                document.Close();

                // Starting a process with the PDF path lets the shell open it in the default PDF
                // program; Close only releases this handle and leaves the viewer running.
                Process process = new Process();
                process.StartInfo.FileName = pdfFile;
                process.Start();
                process.Close();
            }
        }
    }
}
