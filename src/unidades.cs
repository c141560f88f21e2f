/*
 * A Windows Forms screen for keeping vehicle records in an unidades table. The constructor loads
 * the unit list and the lookup combo boxes. Clicking a row in gridunidad copies it into the edit
 * controls and fills the related document, inspection, policy and mileage grids. The save menu
 * item checks the form and then inserts or updates the row. Every database call goes through
 * static members of milibreria with SQL built by string concatenation, so form text is passed
 * through sqltexto or a numeric converter. The label modo ("Alta", "Modifica" or "Consulta")
 * carries the current mode between handlers and picks the save branch, while milibreria.funidades
 * gates adding and changing units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace test2
{
    public partial class unidades : Form
    {
        /// <summary>
        /// Semi-transparent white (alpha 222 of 255) stored as a packed ARGB integer rather than a
        /// Color.
        /// </summary>
        int qrBackColor = Color.FromArgb(222, Color.White).ToArgb();
        /// <summary>
        /// Fully opaque black, also stored as a packed ARGB integer.
        /// </summary>
        int qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();
        private Image CBidimensional;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripMenuItem nuevaRelacionToolStripMenuItem;
        private ToolStripMenuItem consultaRelacionToolStripMenuItem;
        private GroupBox groupBox1;
        private TextBox noeconomico;
        private TextBox placas;
        private TextBox unidad;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label modo;
        private GroupBox groupBox2;
        private DataGridView gridunidad;
        private Label label3;
        private TextBox vin;
        private Label label7;
        private ComboBox operador1;
        private TextBox textBox4;
        private ComboBox tipo;
        private Label label9;
        private ComboBox marca;
        private ComboBox submarca;
        private Label label10;
        private Label label11;
        private Label label1;
        private TextBox modelo;
        private Label label12;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DateTimePicker Verifica_vence;
        private Label label13;
        private DateTimePicker Verifica_fecha;
        private TabPage tabPage3;
        private TextBox nopoliza;
        private Label label15;
        private TextBox aseguradora;
        private Label label14;
        private TextBox inciso;
        private Label label16;
        private DateTimePicker inciso_vence;
        private Label label17;
        private DateTimePicker inciso_inicio;
        private Label label18;
        private TextBox plan;
        private Label label19;
        private TextBox suma;
        private Label label21;
        private TextBox cobertura;
        private Label label20;
        private TextBox permisosct;
        private Label label22;
        private TextBox tc;
        private Label label23;
        private DateTimePicker fechatc;
        private Label label24;
        private TextBox iave;
        private Label label25;
        private TextBox adaptaciones;
        private Label label26;
        private TextBox deducible_rt;
        private Label label27;
        private TextBox deducible_dm;
        private Label label28;
        private TextBox rc;
        private Label label29;
        private TextBox pagofrac;
        private Label label31;
        private TextBox derechopoliza;
        private Label label32;
        private TextBox iva;
        private Label label33;
        private TextBox prima_total;
        private Label label34;
        private TextBox fisiomecanica;
        private Label label35;
        private DateTimePicker verificacion_vence;
        private Label label37;
        private DateTimePicker verificacion_inicia;
        private Label label38;
        private TextBox contaminantes;
        private Label label36;
        private TextBox alto;
        private Label label41;
        private TextBox ancho;
        private Label label40;
        private TextBox largo;
        private Label label39;
        private TextBox rendimientocargado;
        private Label label42;
        private TextBox captanque;
        private Label label43;
        private TextBox numllantas;
        private Label label44;
        private TextBox numejes;
        private Label label45;
        private TextBox capacidad;
        private Label label46;
        private TextBox rendimientovacio;
        private Label label6;
        private TextBox tel_aseguradora;
        private Label label47;
        private ToolStripMenuItem grabarToolStripMenuItem;
        private ToolStripMenuItem borrarToolStripMenuItem;
        private ToolStripMenuItem qRToolStripMenuItem;
        private ToolStripMenuItem uploadCSVToolStripMenuItem;
        private ToolStripMenuItem downloadCSVToolStripMenuItem;
        private ToolStripMenuItem verLayOUTToolStripMenuItem;
        private ToolStripMenuItem uploadToolStripMenuItem;
        private PictureBox ocupado;
        private TabPage tabPage4;
        private TextBox km;
        private Label label48;
        private TextBox motor;
        private Label label49;
        private TextBox cil;
        private Label label50;
        private ComboBox transmision;
        private Label label51;
        private ComboBox combustible;
        private Label label52;
        private Button button1;
        private DataGridView gridverifica;
        private DataGridViewButtonColumn Download;
        private Button button2;
        private DataGridView gridseguros;
        private DataGridView gridsct;
        private Button button3;
        private Button button4;
        private DataGridView gridunidades;
        private DataGridViewButtonColumn descargaSCT;
        private PictureBox picqr;
        private ToolStripMenuItem vencimientosToolStripMenuItem;
        private Button button5;
        private Button button6;
        private DataGridView gridcontaminantes;
        private DataGridView gridfisiomecanica;
        private DataGridView dataGridView1;
        private Button button7;
        private TextBox textBox2;
        private Label label53;
        private TextBox tproxfisio;
        private Label label8;
        private Button button8;
        private DataGridView gridpolizas;
        private ToolStripMenuItem tansferOtherTableToolStripMenuItem;
        private ToolStripMenuItem marcasToolStripMenuItem;
        private ToolStripMenuItem submarcasToolStripMenuItem;
        private ToolStripMenuItem archivosToolStripMenuItem;
        private TextBox textBox1;
        private Label label30;
        private ComboBox Finduni;
        private Button button9;
        private GroupBox groupBox3;
        private ToolStripMenuItem busquedaToolStripMenuItem;
        private TabPage tabPage5;
        private DataGridView gridkm;
        private Label label54;
        private DateTimePicker fechakm;
        private Label label55;
        private Button button10;
        private ComboBox cbocambio;
        private ComboBox activo;
        private Label label56;
        private Label label58;
        private Label lsegmento;
        private DateTimePicker fechacambio;
        private Label label59;
        private TextBox nosiniestro;
        private Label label57;
        private GroupBox groupBox4;
        private DataGridView gridvence;
        private Button button11;
        private Label label60;
        private DataGridViewButtonColumn Borrar;
        private ToolStripMenuItem reportesToolStripMenuItem;
        private ToolStripMenuItem modoToolStripMenuItem;
        private DataGridViewButtonColumn Descarga2;
        private DataGridViewButtonColumn Elimina;
        private TextBox permisosct2;
        private Label label61;
        private ComboBox configtran;
        private Label label62;
        private ComboBox SubTipoRem;
        private Label label63;
        private DataGridViewButtonColumn BorraC;
        private DataGridViewButtonColumn BorraF;
        private DataGridViewButtonColumn BorrarS;
        private DataGridViewButtonColumn descarga_seguro;
        private DataGridViewButtonColumn BorrarSI;
        private DataGridViewButtonColumn descarga_unidad;
        private DataGridViewButtonColumn Deleted;
        private Button button12;
        private Button button13;
        /// <summary>
        /// Designer-managed container for components that need disposal along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public unidades()
        {
            InitializeComponent();
            // Loads the unit list with an explicit column list. gridunidad_CellContentClick later
            // reads cells by these names (serie, segmento, factivo, subtiporem, configvehicular
            // and others), so a column dropped here must also be dropped there.
            milibreria.llenargrid(gridunidad, "select consecutivo,"+
                "unidad,"+
                "tipo,"+
                "placas,"+
                "noeconomico,"+
                "km,"+
                "usuario,"+
                "vin,"+
                "num_empleado1,"+
                "nombre1,"+
                "marca,"+
                "submarca,"+
                "modelo,"+
                "serie,"+
                "motor,"+
                "permisosct,"+
                "cil,"+
                "transmision,"+
                "combustible,"+
                "tcfolio,"+
                "fechatc,"+
                "iave,"+
                "segmento,"+
                "largo,"+
                "ancho,"+
                "alto,"+
                "capacidad,"+
                "numejes,"+
                "numllantas,"+
                "captanque,"+
                "rend_cargado,"+
                "rend_vacio,"+
                "aseguradora,"+
                "tel_aseguradora,"+
                "num_seguro,"+
                "activo,"+
                "configvehicular,"+
                "subtiporem,"+
                "servtime,"+
                "nosiniestro,"+
                "permisosct2,"+
                "factivo "+
                "from unidades order by noeconomico");
            // The operator list is limited to employees of the current milibreria.Usuario whose
            // puesto is OPERADOR. The combo's value is num_empleado and its display text is
            // nombre, which the save handler relies on through SelectedValue and Text.
            milibreria.llenacombo(operador1, "select num_empleado,nombre from nom_empleados where usuario='" + milibreria.Usuario + "' and puesto='OPERADOR' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(marca, "select consecutivo,marca from marcas_unidades ", "marcas_unidades", "consecutivo", "marca", 2);
            // Transport configuration uses clave as its value. The save handler requires a
            // non-null SelectedValue here before it writes anything.
            milibreria.llenacombo2(configtran, "select clave,descripcion from config_transporte ", "config_transporte", "clave", "descripcion", 2, 4);
            DataTable rdata = new DataTable();
            // Trailer subtypes are read into a DataTable and bound by hand, not through
            // llenacombo, so that an extra "NE" entry can be placed first.
            rdata = milibreria.readdataset2("select clave,descripcion from SubTipoRem", "SubTipoRem", 2);
                // When the SubTipoRem table returns no rows the combo is never bound and keeps
                // whatever items the designer gave it.
                if (rdata.Rows.Count > 0)
                {
                    List<renglon_remolque> target = new List<renglon_remolque>();
                    renglon_remolque data = new renglon_remolque();
                    // "NE" is both the value and the text of the first entry, so it is always item
                    // 0 ahead of the table rows. Three database rows give a list of four.
                    data.clave = "NE";
                    data.descripcion = "NE";
                    target.Add(data);
                    for (int i = 0; i < rdata.Rows.Count; i++)
                    {
                        data = new renglon_remolque();
                        data.clave = rdata.Rows[i]["clave"].ToString();
                        data.descripcion = rdata.Rows[i]["descripcion"].ToString();
                        target.Add(data);
                    }
                    // DisplayMember and ValueMember are set before DataSource so the binding picks
                    // up descripcion as text and clave as SelectedValue as soon as the list is
                    // attached.
                    SubTipoRem.DisplayMember = "descripcion";
                    SubTipoRem.ValueMember = "clave";
                    SubTipoRem.DataSource = target;
                    SubTipoRem.Refresh();
                }
            milibreria.llenacombo(submarca, "select consecutivo,submarca from submarcas_unidades ", "submarcas_unidades", "consecutivo", "submarca", 2);
            // Starts in list view: the edit panel is hidden and save/delete stay off until a row
            // is picked or a new unit is started.
            groupBox1.Visible = false;
            grabarToolStripMenuItem.Enabled = false;
            borrarToolStripMenuItem.Enabled = false;
            // Only users with milibreria.funidades may upload CSV data; other users still see the
            // list.
            if (milibreria.funidades)
            {
                uploadCSVToolStripMenuItem.Enabled = true;
            }
            else
                uploadCSVToolStripMenuItem.Enabled = false;
                // These layout lines run whatever funidades holds, because the else above governs
                // only the single statement after it.
                groupBox2.Visible=true;
                groupBox2.Location = new Point(6, 245);
                groupBox2.Size = new Size(1310, 227);
                groupBox3.Visible = false;
            groupBox4.Visible = false;
            // Prepares the dtvence table once the form is built.
            makedataingrid();
        }
        /// <summary>
        /// Blanks the main identification, technical and insurance fields before an insert.
        /// Dimensions, fuel tank, performance, activo and the SCT permit 2 field are not touched
        /// here and keep their current values.
        /// </summary>
        private void limpiascreen()
        {
            unidad.Text = "";
            tipo.Text = "";
            placas.Text = "";
            noeconomico.Text = "";
            km.Text = "";
            Verifica_fecha.Text = "";
            vin.Text = "";
            marca.Text = "";
            submarca.Text = "";
            modelo.Text = "";
            iave.Text = "";
            motor.Text = "";
            permisosct.Text = "";            
            tc.Text = "";
            fechatc.Text = "";
            cil.Text = "";
            transmision.Text = "";
            combustible.Text = "";
            aseguradora.Text = "";
            inciso.Text = "";
            inciso_inicio.Text = "";                
            inciso_vence.Text = "";                
            plan.Text = "";
            cobertura.Text = "";
            suma.Text = "";           
            capacidad.Text = "";
            numejes.Text = "";
            numllantas.Text = "";
        }   
        /// <summary>
        /// Switches the form into insert mode. The other menu actions are disabled so a new record
        /// cannot be mixed with a consult, delete, QR or CSV action until it is saved.
        /// </summary>
        private void nuevaRelacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without the funidades permission the form stays as it is and only a warning is
            // shown.
            if (milibreria.funidades)
            {
                groupBox1.Text = "Alta de Relacion de Unidades";
                groupBox1.Visible = true;
                groupBox2.Visible = false;
                // modo is what grabarToolStripMenuItem_Click checks to choose the insert branch.
                modo.Text = "Alta";
                consultaRelacionToolStripMenuItem.Enabled = false;
                nuevaRelacionToolStripMenuItem.Enabled = false;
                borrarToolStripMenuItem.Enabled = false;
                qRToolStripMenuItem.Enabled = false;
                grabarToolStripMenuItem.Enabled = true;
                uploadCSVToolStripMenuItem.Enabled = false;
                downloadCSVToolStripMenuItem.Enabled = false;
                limpiascreen();
            }
            else
                MessageBox.Show("Cuidado no tienes permisos para dar de alta unidades...");
        }
        /// <summary>
        /// Ensures dtvence has its four string columns and no rows. The usefirst flag makes the
        /// columns get added only on the first call, since adding a column name that already exists
        /// in a DataTable raises an exception; later calls only empty the rows.
        /// </summary>
        private void makedataingrid()
        {
            dtvence.Clear();
            if (!usefirst)
            {
                dtvence.Columns.Add(new DataColumn("noeconomico", typeof(string)));
                dtvence.Columns.Add(new DataColumn("expedicion", typeof(string)));
                dtvence.Columns.Add(new DataColumn("dia", typeof(string)));
                dtvence.Columns.Add(new DataColumn("tipo", typeof(string)));
                usefirst = true;
            }
            // Clear removes rows only, so the schema built above stays in place for later calls.
            dtvence.Clear();
        }
        /// <summary>
        /// Reloads every column of every unit regardless of user. A false result from llenargrid is
        /// reported to the user as no data available.
        /// </summary>
        private void consultaRelacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox1.Text = "Consulta de Relacion de Unidades";
            if (!milibreria.llenargrid(gridunidad, "select * from unidades order by noeconomico"))
                MessageBox.Show("No hay informacion disponible");
            groupBox2.Visible = true;
        }
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            this.Close();
        }
        /// <summary>
        /// Fills the detail grids for the unit now shown in the form. Document lists from archivos
        /// are keyed by vin.Text and split by tipo_doc, while inspection, policy and mileage
        /// records are keyed by noeconomico.Text. Both text boxes must already hold the selected
        /// unit's values before this is called.
        /// </summary>
        void completafill()
        {            
            milibreria.llenargrid(gridverifica, "select * from archivos where vinnumber='" + sqltexto(vin.Text) + "' and tipo_doc='verificacion'");
            milibreria.llenargrid(dataGridView1, "select * from archivos where vinnumber='" + sqltexto(vin.Text) + "' and tipo_doc='contaminantes'");
            milibreria.llenargrid(gridseguros, "select * from archivos where vinnumber='" + sqltexto(vin.Text) + "' and tipo_doc='seguros'");
            milibreria.llenargrid(gridunidades, "select * from archivos where vinnumber='" + sqltexto(vin.Text) + "' and tipo_doc='unidad'");
            // Contaminant inspections come from their own table and not from archivos, with a
            // fixed column list.
            milibreria.llenargrid(gridcontaminantes, "select consecutivo,noeconomico,fecha,vencimiento,nick,nodoc,proxima from verificacion_contaminantes where noeconomico='" + sqltexto(noeconomico.Text) + "'");            
            milibreria.llenargrid(gridsct, "select * from archivos where vinnumber='" + sqltexto(vin.Text) + "' and tipo_doc='sct'");
            milibreria.llenargrid(gridfisiomecanica, "select consecutivo,noeconomico,fecha,vencimiento,nick,nodoc,proxima from unidades_veificacion_fisica where noeconomico='" + sqltexto(noeconomico.Text) + "'");
            milibreria.llenargrid(gridpolizas, "select * from poliza_seguro where noeconomico='" + sqltexto(noeconomico.Text) + "'");
            // Mileage history is capped at the 1000 newest rows by fecha, so older entries never
            // reach the grid.
            milibreria.llenargrid(gridkm, "select top 1000 * from control_unidades where noeconomico='" + sqltexto(noeconomico.Text) + "' order by fecha desc");
        }
        /// <summary>
        /// Opens the clicked unit for viewing or editing. It shows a busy image and disables the
        /// form while the row is copied into the controls and the related grids are loaded. Any
        /// click on cell content loads the current row.
        /// </summary>
        private void gridunidad_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Refresh forces the loader image to paint now, since the form is busy and will not
            // repaint on its own until the handler returns.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            groupBox1.Visible = true;
            // EditedFormattedValue gives the cell's displayed text, so dates and numbers arrive in
            // the grid's display format, not as raw typed values.
            unidad.Text = gridunidad.CurrentRow.Cells["unidad"].EditedFormattedValue.ToString();
            tipo.Text = gridunidad.CurrentRow.Cells["tipo"].EditedFormattedValue.ToString();
            placas.Text = gridunidad.CurrentRow.Cells["placas"].EditedFormattedValue.ToString();
            noeconomico.Text = gridunidad.CurrentRow.Cells["noeconomico"].EditedFormattedValue.ToString();
            km.Text = gridunidad.CurrentRow.Cells["km"].EditedFormattedValue.ToString();

            // Verifica_fecha shows the servtime column.
            Verifica_fecha.Text = gridunidad.CurrentRow.Cells["servtime"].EditedFormattedValue.ToString();
            // An empty cell clears the combo text. Otherwise the code code is matched against
            // ValueMember (clave), which selects the entry whose clave equals the stored value.
            if (gridunidad.CurrentRow.Cells["SubTipoRem"].EditedFormattedValue.ToString().Length == 0)
                SubTipoRem.Text = "";
            else
                SubTipoRem.SelectedValue = gridunidad.CurrentRow.Cells["SubTipoRem"].EditedFormattedValue.ToString();
            if (gridunidad.CurrentRow.Cells["ConfigVehicular"].EditedFormattedValue.ToString().Length == 0)
                configtran.Text = "";
            else
                configtran.SelectedValue = gridunidad.CurrentRow.Cells["ConfigVehicular"].EditedFormattedValue.ToString();
            nosiniestro.Text=gridunidad.CurrentRow.Cells["nosiniestro"].EditedFormattedValue.ToString();
            largo.Text = gridunidad.CurrentRow.Cells["largo"].EditedFormattedValue.ToString();
            ancho.Text = gridunidad.CurrentRow.Cells["ancho"].EditedFormattedValue.ToString();
            alto.Text = gridunidad.CurrentRow.Cells["alto"].EditedFormattedValue.ToString();
            capacidad.Text = gridunidad.CurrentRow.Cells["capacidad"].EditedFormattedValue.ToString();
            captanque.Text = gridunidad.CurrentRow.Cells["captanque"].EditedFormattedValue.ToString();
            rendimientocargado.Text = gridunidad.CurrentRow.Cells["rend_cargado"].EditedFormattedValue.ToString();
            rendimientovacio.Text= gridunidad.CurrentRow.Cells["rend_vacio"].EditedFormattedValue.ToString();
            // The VIN box is filled from the serie column, and serie is also what the insert
            // writes from vin.Text, so the two stay paired.
            vin.Text = gridunidad.CurrentRow.Cells["serie"].EditedFormattedValue.ToString();
            fechatc.Text = gridunidad.CurrentRow.Cells["fechatc"].EditedFormattedValue.ToString();

            marca.Text = gridunidad.CurrentRow.Cells["marca"].EditedFormattedValue.ToString();
            submarca.Text = gridunidad.CurrentRow.Cells["submarca"].EditedFormattedValue.ToString();
            modelo.Text = gridunidad.CurrentRow.Cells["modelo"].EditedFormattedValue.ToString();
            iave.Text = gridunidad.CurrentRow.Cells["iave"].EditedFormattedValue.ToString();

            vin.Text = gridunidad.CurrentRow.Cells["serie"].EditedFormattedValue.ToString();
            motor.Text = gridunidad.CurrentRow.Cells["motor"].EditedFormattedValue.ToString();
            permisosct.Text = gridunidad.CurrentRow.Cells["permisosct"].EditedFormattedValue.ToString();            
            tc.Text = gridunidad.CurrentRow.Cells["tcfolio"].EditedFormattedValue.ToString();
            cil.Text = gridunidad.CurrentRow.Cells["cil"].EditedFormattedValue.ToString();
            transmision.Text = gridunidad.CurrentRow.Cells["transmision"].EditedFormattedValue.ToString();
            combustible.Text = gridunidad.CurrentRow.Cells["combustible"].EditedFormattedValue.ToString();
            // activo is filled from text and is checked by text in the save handler (for example
            // "Siniestro").
            activo.Text = gridunidad.CurrentRow.Cells["activo"].EditedFormattedValue.ToString();
            activo.ValueMember= gridunidad.CurrentRow.Cells["activo"].EditedFormattedValue.ToString();
            permisosct2.Text = gridunidad.CurrentRow.Cells["permisosct2"].EditedFormattedValue.ToString();
            fechacambio.Text = gridunidad.CurrentRow.Cells["factivo"].EditedFormattedValue.ToString();
            lsegmento.Text = gridunidad.CurrentRow.Cells["segmento"].EditedFormattedValue.ToString();
            // These two lines select again only when the combo's item list holds that exact
            // string. With data-bound items the earlier SelectedValue assignment is the one that
            // matches by key.
            if (configtran.Items.Contains(gridunidad.CurrentRow.Cells["configvehicular"].EditedFormattedValue.ToString())) configtran.SelectedItem= gridunidad.CurrentRow.Cells["configvehicular"].EditedFormattedValue.ToString();
            if (SubTipoRem.Items.Contains(gridunidad.CurrentRow.Cells["subtiporem"].EditedFormattedValue.ToString())) SubTipoRem.SelectedItem = gridunidad.CurrentRow.Cells["subtiporem"].EditedFormattedValue.ToString();
            // The operator is picked by display name. The save handler then reads num_empleado
            // back from SelectedValue.
            operador1.Text = gridunidad.CurrentRow.Cells["nombre1"].EditedFormattedValue.ToString();
            numejes.Text = gridunidad.CurrentRow.Cells["numejes"].EditedFormattedValue.ToString();
            numllantas.Text = gridunidad.CurrentRow.Cells["numllantas"].EditedFormattedValue.ToString();
            // Called after vin and noeconomico are set, since its queries are keyed on those two
            // boxes.
            completafill();
            // Users with funidades get "Modifica" and the save, delete and QR actions. Others get
            // "Consulta", which matches neither save branch, so saving writes nothing.
            if (milibreria.funidades)
            {
                modo.Text = "Modifica";
                grabarToolStripMenuItem.Enabled = true;
                borrarToolStripMenuItem.Enabled = true;
                nuevaRelacionToolStripMenuItem.Enabled = false;
                qRToolStripMenuItem.Enabled = true;
            }
            else
                modo.Text = "Consulta";
            groupBox2.Visible = false;
            // Index 1 selects the second tab, as SelectTab with an int is zero-based.
            tabControl1.SelectTab(1);
            // Swaps the loader for the idle image and re-enables the form once loading is done.
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
        }
        private void diasserv_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Doubles each single quote so text can sit inside a '...' SQL literal. For example O'Hara
        /// becomes O''Hara, and null becomes an empty string, so callers never pass null on.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Validates the form and then inserts or updates according to modo.Text. The checks run in
        /// order and the first failure shows a message and stops: plates of at least 6 characters,
        /// economic number of at least 2, a nonzero tire count, a siniestro number when activo is
        /// "Siniestro", a transport configuration, a trailer subtype for "CAJA SECA", and a fechatc
        /// date.
        /// </summary>
        private void grabarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A plate such as "ABC12" (5 characters) is rejected here before any database call.
            if (placas.Text.Length < 6)
            {
                MessageBox.Show("cuidado favor de capturar el numero de placas minimo 6 carcteres, requisito");
                return;
            }
            else if (noeconomico.Text.Length < 2)
            {
                MessageBox.Show("cuidado favor de capturar el numero economico minimo 4 caracteres, requisito");
                return;
            }
            else if(milibreria.retornaentero(numllantas.Text)==0)
            {
                // retornaentero returning 0 covers both blank and zero entries. Nothing is saved
                // because the remaining steps sit in the final else.
                MessageBox.Show("cuidado favor de capturar el numero llantas, requisito");
            }
            else
            {
                // A unit marked "Siniestro" must carry a claim number. Focus is moved to that box
                // so the user can type it straight away.
                if (activo.Text == "Siniestro")
                {
                    if (nosiniestro.Text.Length == 0)
                    {
                        MessageBox.Show("Cuidado seleccionaste SINIESTRO y no tienes el numero de siniestro!");
                        nosiniestro.Focus();
                        return;
                    }
                }
                // A null SelectedValue means no configuration entry is selected. The insert and
                // update both call ToString on this value, so this check must stay ahead of them.
                if (configtran.SelectedValue == null)
                {
                    MessageBox.Show("cuidado favor de seleccionar la configuracion de transporte!");
                    configtran.Focus();
                }
                else if (SubTipoRem.SelectedValue == null&&tipo.Text== "CAJA SECA")
                {
                    // The trailer subtype is only required when tipo is "CAJA SECA". For other
                    // types a null SelectedValue is allowed and is written as an empty string
                    // through sqltexto.
                    MessageBox.Show("cuidado favor de seleccionar tipo de remolque!");
                    SubTipoRem.Focus();
                }
                else
                {
                    // For any type other than "CAJA SECA", the subtype text is blanked before
                    // saving.
                    if (tipo.Text != "CAJA SECA")
                        SubTipoRem.Text = "";
                    // checafechamex leaves its result in milibreria.fechamex, so each value must
                    // be read straight after its own call, before the next call overwrites it.
                    string mi11 = Verifica_fecha.Text;
                    milibreria.checafechamex(mi11);
                    mi11 = milibreria.fechamex;
                    // mi22, the normalized fechacambio text, is what both insert and update store
                    // in factivo.
                    string mi22 = fechacambio.Text;
                    milibreria.checafechamex(mi22);
                    mi22 = milibreria.fechamex;
                    // Operator number and name default to "0" and "" when no operator is selected,
                    // which the insert accepts. The update branch requires a selection.
                    string numoperador = ""; string noperador = "";
                    // Both the insert and the update need fechatc, so an empty date stops the save
                    // here.
                    if(fechatc.Text.Length==0)
                    {
                        MessageBox.Show("Cuidado escribe la fecha del permiso de la SCT!");
                    }
                    else
                    {
                        // fechatc is parsed with the current culture by Convert.ToDateTime and
                        // written back as month/day/year. For example 5 March 2024 becomes
                        // "03/05/2024".
                        string mi33 = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(fechatc.Text));
                        if (operador1.SelectedValue!=null)
                        {
                            numoperador = operador1.SelectedValue.ToString();
                            noperador = operador1.Text;
                        }
                        else
                        {
                            numoperador = "0";
                            noperador = "";
                        }
                        // The insert branch runs first. modo.Text is not changed by it, so a
                        // successful insert does not also enter the "Modifica" branch below.
                        if(modo.Text=="Alta")
                        {
                            DataTable rdata = new DataTable();
                            // The duplicate check is by plates within the current user. The same
                            // plates under another usuario pass.
                            rdata = milibreria.readdataset("select * from unidades where usuario='" + milibreria.Usuario + "' and placas='" + sqltexto(placas.Text) + "'", "unidades");
                            if (rdata.Rows.Count > 0)
                            {
                                MessageBox.Show("cuidado ya existen esas placas...");
                                return;
                            }
                            // Disposed only on the path that continues. The early return above
                            // leaves the table for the garbage collector.
                            rdata.Dispose();
                            // Every value, numeric columns included, goes in as a quoted string
                            // literal. Column and value order must match one to one, 36 of each,
                            // so a new column needs an entry in both lists at the same position.
                            string querystring = "insert into unidades (" +
                                "unidad " +
                ",placas " +
                ",tipo" +
                ",usuario " +
                ",noeconomico" +
                ",marca " +
                ",submarca" +
                ",modelo " +
                ",serie " +
                ",largo" +
                ",ancho" +
                ",alto" +
                ",capacidad" +
                ",numejes" +
                ",numllantas" +
                ",combustible " +
                ",captanque" +
                ",rend_cargado" +
                ",rend_vacio" +
                ",iave " +
                ",km" +
                ",motor" +
                ",cil" +
                ",transmision" +
                ",segmento" +
                ",activo" +
                ",factivo" +
                ",nosiniestro" +
                ",tcfolio" +
                ",fechatc" +
                ",configvehicular" +
                ",SubTipoRem" +
                ",num_empleado1,nombre1,permisosct,permisosct2" +
                ") " +
                "values(" +
                "'" + sqltexto(unidad.Text) + "'," +
                "'" + sqltexto(placas.Text) + "'," +
                "'" + sqltexto(tipo.Text) + "'," +
                "'" + milibreria.Usuario + "'," +
                "'" + sqltexto(noeconomico.Text) + "'," +
                "'" + sqltexto(marca.Text) + "'," +
                "'" + sqltexto(submarca.Text) + "'," +
                "'" + sqltexto(modelo.Text) + "'," +
                "'" + sqltexto(vin.Text) + "'," +
                "'" + sqltexto(largo.Text) + "'," +
                "'" + sqltexto(ancho.Text) + "'," +
                "'" + sqltexto(alto.Text) + "'," +
                "'" + sqltexto(capacidad.Text) + "'," +
                "'" + sqltexto(numejes.Text) + "'," +
                "'" + sqltexto(numllantas.Text) + "'," +
                "'" + sqltexto(combustible.Text) + "'," +
                "'" + sqltexto(captanque.Text) + "'," +
                "'" + sqltexto(rendimientocargado.Text) + "'," +
                "'" + sqltexto(rendimientovacio.Text) + "'," +
                "'" + sqltexto(iave.Text) + "'," +
                "'" + sqltexto(km.Text) + "'," +
                "'" + sqltexto(motor.Text) + "'," +
                "'" + sqltexto(cil.Text) + "'," +
                "'" + sqltexto(transmision.Text) + "'," +
                "'" + sqltexto(lsegmento.Text) + "'," +
                "'" + sqltexto(activo.Text) + "'," +
                "'" + mi22 + "'," +
                "'" + sqltexto(nosiniestro.Text) + "'," +
                "'" + sqltexto(tc.Text) + "'," +
                "'" + mi33 + "'," +
                "'" + sqltexto(configtran.SelectedValue.ToString()) + "'," +
                "'" + sqltexto(SubTipoRem.SelectedValue?.ToString()) + "'" +
                ",'" + sqltexto(numoperador) + "','" + sqltexto(noperador) + "','" + sqltexto(permisosct.Text) + "','" + sqltexto(permisosct2.Text) + "'" +
                ")";                            

                                // insertaregistro reports success as the string "OK". Any other
                                // result is treated as failure and ends the handler before the
                                // grid reload.
                                if (milibreria.insertaregistro(querystring) != "OK")
                                {
                                    MessageBox.Show("Cuidado no se almaceno la informacion");
                                    return;
                                }
                            
                            // After a successful insert the list is reloaded with every column but
                            // only for the current user, and the form returns to its browse-menu
                            // state.
                            MessageBox.Show("informacion almacenada");
                            milibreria.llenargrid(gridunidad, "select * from unidades where usuario='" + milibreria.Usuario + "'");
                            grabarToolStripMenuItem.Enabled = false;
                            borrarToolStripMenuItem.Enabled = false;
                            nuevaRelacionToolStripMenuItem.Enabled = true;
                            qRToolStripMenuItem.Enabled = true;
                            uploadCSVToolStripMenuItem.Enabled = true;
                            downloadCSVToolStripMenuItem.Enabled = true;
                    }
                        // This branch updates the row whose noeconomico matches the text box. The
                        // economic number itself is not in the SET list, so it cannot be changed
                        // here.
                        if (modo.Text=="Modifica")
                        {
                            // Unlike the insert, an update needs an operator, because
                            // num_empleado1 is read from SelectedValue.ToString().
                            if (operador1.SelectedValue==null)
                            {
                                MessageBox.Show("Cuidado selecciona un operado asignado a la unidad!");
                                operador1.Focus();
                            }
                            else
                            {
                                // Numeric columns are written unquoted through retornanumero, and
                                // numllantas through retornaentero. vin.Text is stored in both vin
                                // and serie, and the subtype falls back to an empty string when
                                // nothing is selected. The second argument names the unidades
                                // table for milibreria.actualiza, whose bool result picks the
                                // message.
                                if (milibreria.actualiza("update unidades set tipo='" + sqltexto(tipo.Text) + "',unidad='" + sqltexto(unidad.Text) + "',vin='" + sqltexto(vin.Text) + "',serie='" + sqltexto(vin.Text) + "',marca='" + sqltexto(marca.Text) + "',submarca='" + sqltexto(submarca.Text) + "',nombre1='" + sqltexto(operador1.Text) + "',num_empleado1='" + sqltexto(operador1.SelectedValue.ToString()) +
                                     "',modelo='" + sqltexto(modelo.Text) + "',motor='" + sqltexto(motor.Text) + "',iave='" + sqltexto(iave.Text) +
                                     "',largo=" + milibreria.retornanumero(largo.Text) +",ancho=" + milibreria.retornanumero(ancho.Text) +",alto=" + milibreria.retornanumero(alto.Text) +",capacidad=" + milibreria.retornanumero(capacidad.Text) +",numejes=" + milibreria.retornanumero(numejes.Text) +",numllantas=" + milibreria.retornaentero(numllantas.Text) +",captanque=" + milibreria.retornanumero(captanque.Text) +",rend_cargado=" + milibreria.retornanumero(rendimientocargado.Text) +",rend_vacio=" + milibreria.retornanumero(rendimientovacio.Text) +",km=" + milibreria.retornanumero(km.Text) +",cil=" + milibreria.retornanumero(cil.Text) +",transmision='" + sqltexto(transmision.Text) + "',combustible='" + sqltexto(combustible.Text) +"',segmento='" +sqltexto(lsegmento.Text) +"',activo='" + sqltexto(activo.Text) +"',factivo='" +mi22+"',nosiniestro='"+sqltexto(nosiniestro.Text)+"',tcfolio='" +sqltexto(tc.Text)+"',fechatc='"+mi33+"',permisosct='"+sqltexto(permisosct.Text)+"',placas='"+sqltexto(placas.Text)+ "',permisosct2='" + sqltexto(permisosct2.Text) + "',configvehicular='" + sqltexto(configtran.SelectedValue.ToString()) + "',SubTipoRem='"+ sqltexto(SubTipoRem.SelectedValue?.ToString()) + "' where noeconomico='" + sqltexto(noeconomico.Text) + "'"
                                    , "unidades"))
                                    MessageBox.Show("informacion almacenada");
                                else MessageBox.Show("cuidado no se almaceno existio un error");
                                // The log entry is written whether or not the update succeeded,
                                // stamped month/day/year with 24-hour time from the local clock.
                                string logtoday = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
                                // Lets the UI process pending messages, such as closing the
                                // message box, before the log insert runs.
                                Application.DoEvents();
                                // Records who changed which unit, using milibreria.Usuario and
                                // milibreria.NickUser together with the economic number.
                                milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + logtoday + "','Cambio Unidades " + sqltexto(noeconomico.Text) + "')");
                                // Reloads all units, not only the current user's, and turns off
                                // save/delete so the next edit starts from a new row selection.
                                milibreria.llenargrid(gridunidad, "select * from unidades order by noeconomico");
                                grabarToolStripMenuItem.Enabled = false;
                                borrarToolStripMenuItem.Enabled = false;
                                nuevaRelacionToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
