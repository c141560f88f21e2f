/*
 * Sets up the application's main window and its start-up state, along with helpers that read local
 * Access files and stamped CFDI XML. The constructor runs the designer setup, checks that a host
 * name resolves, hides most panels and menus, prepares the in-memory DataTables and shows a single
 * group box. Other members read the first row of Jet databases over OLE DB, copy attributes from
 * CFDI XML into string fields, and create SQL Server tables when INFORMATION_SCHEMA does not list
 * them. makedataingrid clears dtrd, so any rows that readmdb appends to dtrd survive only if they
 * are added after that call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml;
using System.Data;

namespace test2
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the form, stops it if there is no connectivity, hides the secondary UI and leaves
        /// only groupBox2 visible at a fixed size and position.
        /// </summary>
        public Form1()
        {
            // Must come first, because every control used below is created by InitializeComponent
            // and is null until it runs.
            InitializeComponent();
            // AccesoInternet only tests DNS name resolution, so a false result means the host name
            // could not be resolved.
            if (!AccesoInternet())
            {
                MessageBox.Show("Cuidado no hay internet!!!");
                // The close is deferred to the Load event rather than called here, so the rest of
                // the constructor still runs and the window closes as soon as it starts to load.
                this.Load += (s, e) => this.Close();

            }
            // These run after InitializeComponent, so the visibility set here overrides the
            // designer's initial values.
            groupBox3.Visible = false;
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = false;
            panel6.Visible = false;
            menuStrip1.Visible = false;
            treeView1.Visible = false;
            groupBox8.Visible = false;
            // Prepares the column layouts before anything adds rows to dtvence, dtrd or dtmemory.
            makedataingrid();
            groupBox2.Visible = true;
            // Size 662 x 467 at point (431, 32) replaces the designer's bounds for groupBox2,
            // which stays the only visible group.
            groupBox2.Size = new System.Drawing.Size(662, 467);
            groupBox2.Location = new System.Drawing.Point(431, 32);
        }

        /// <summary>
        /// Image field of the form; no code in this class assigns or reads it.
        /// </summary>
        System.Drawing.Image CBidimensional;
        /// <summary>
        /// NoCertificado through VersionTimbre are filled by LeerDatosdelxml from the Comprobante
        /// and TimbreFiscalDigital attributes. A field keeps its previous value when the attribute
        /// is missing.
        /// </summary>
        string NoCertificado;
        string AnoAprobacion;
        string FormaPago;
        string SelloDigital;
        string FechaCertificacion;
        string FolioFiscal;
        string NoCertificadoSAT;
        string SelloDigitalSAT;
        string VersionTimbre;
        string FechaEmision;
        string vemailto;
        string vemailfrom;
        string impresionlogo;
        string activootimbrado;
        string monedapedido;
        /// <summary>
        /// Set from the Regimen attribute of cfdi:RegimenFiscal in LeerDatosdelxml.
        /// </summary>
        string REGIMENFISCAL;
        string RFCEmisor;
        string RFCReceptor;
        string Total;
        string EmisorUUID;
        /// <summary>
        /// Static, so the value is shared by every Form1 instance rather than held per window.
        /// </summary>
        static string RFCEmisorCancelacion;
        static string UUIDCancelacion;
        /// <summary>
        /// Array with room for exactly one element, at index 0.
        /// </summary>
        string[] uuidcancelar = new string[1];
        /// <summary>
        /// Colours are stored as ARGB integers from Color.ToArgb; white is the background and black
        /// the foreground.
        /// </summary>
        private int qrBackColor = Color.White.ToArgb();
        private int qrForeColor = Color.Black.ToArgb();
        /// <summary>
        /// These static strings are shared by all instances of the form.
        /// </summary>
        static string AccesoNomina;
        static string AccesoFactura;
        static string AccesoBancos;
        static string AccesoCXP;
        static string AccesoArticulos;


        /// <summary>
        /// Created when the form is constructed, so it exists before any method runs.
        /// </summary>
        FacturaInteligente.ArrayOfString listaCFDI = new FacturaInteligente.ArrayOfString();

        /// <summary>
        /// Defines the table schemas once and empties the rows on every call. Columns.Add throws if
        /// a column name already exists, so the usefirst flag keeps repeat calls from adding the
        /// same columns again.
        /// </summary>
        private void makedataingrid()
        {
            dtvence.Clear();
            if (!usefirst)
            {
                // dtvence gets four string columns. Rows are cleared but the schema stays the same
                // for the life of the form.
                dtvence.Columns.Add(new DataColumn("noeconomico"  , typeof(string)));
                dtvence.Columns.Add(new DataColumn("expedicion"   , typeof(string)));
                dtvence.Columns.Add(new DataColumn("dia"          , typeof(string)));
                dtvence.Columns.Add(new DataColumn("tipo"         , typeof(string)));
                // The flag is set before the other two tables get their columns, so all three
                // schemas are covered by this single guard.
                usefirst = true;

                // dtrd's three string columns match, in order, the uuid, strings and acc values
                // that readmdb appends from the setting table.
                dtrd.Columns.Add(new DataColumn("cadena" , typeof(string)));
                dtrd.Columns.Add(new DataColumn("cadena2", typeof(string)));
                dtrd.Columns.Add(new DataColumn("cadena3", typeof(string)));

                // dtmemory has a user column, an Image column, and then twelve string columns, one
                // for each month abbreviation.
                dtmemory.Columns.Add(new DataColumn("Usuario" , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("fileimg" , typeof(System.Drawing.Image)));
                dtmemory.Columns.Add(new DataColumn("Ene"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Feb"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Mar"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Abr"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("May"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Jun"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Jul"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Ago"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Sep"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Oct"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Nov"     , typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Dic"     , typeof(string)));
                

            }
            // DataTable.Clear removes rows and keeps columns. dtmemory is not cleared here, so its
            // rows persist across calls.
            dtvence.Clear();
            dtrd.Clear();
        }

        /// <summary>
        /// Returns the fuente column of the first row in the log table of admin.mdb. With quecampo
        /// true, that is the first row of the whole table; with false, it is the first row whose
        /// rfc equals textBox1.Text. An empty result or any error inside the try block yields an
        /// empty string.
        /// </summary>
        private string readtable(bool quecampo)
        {
            string dbname;
            dbname = @"c:\galbelix\admin.mdb";
            OleDbDataAdapter da;
            OleDbConnection con;
            string sql = "";

            OleDbCommand mycommand = new OleDbCommand();
            OleDbCommand mycommand2 = new OleDbCommand();

            string connetionString;
            // The Jet 4.0 OLE DB provider is available only to 32-bit processes. The database
            // password comes from milibreria.pwdmdb.
            connetionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname + @";Jet OLEDB:Database Password=" + milibreria.pwdmdb + ";";
            con = new OleDbConnection(connetionString);
            // The connection opens outside the try block, so a missing file or a bad password
            // raises here and goes straight to the caller.
            con.Open();
            mycommand.Connection = con;
            string resultado="";
            try
            {
                if (quecampo) 
                   { sql = "select * from log" ; }
                else 
                   { sql = "select * from log where rfc=?"; }
                // OLE DB binds parameters by position, not by name, so the single ? placeholder
                // takes the one value added below.
                mycommand2 = new OleDbCommand(sql, con);
                if (!quecampo)
                   { mycommand2.Parameters.AddWithValue("@rfc", textBox1.Text); }
                System.Data.DataTable dt = new System.Data.DataTable();
                using (System.Data.OleDb.OleDbDataAdapter da2 = new System.Data.OleDb.OleDbDataAdapter(mycommand2))
                {
                    // The adapter uses the connection that is already open and leaves it open;
                    // con.Close further down releases it.
                    da2.Fill(dt);
                    // Both branches read the fuente column of row 0. If no rows matched, Rows[0]
                    // throws, the catch shows the message, and resultado stays empty.
                    if (quecampo)
                        { resultado = dt.Rows[0]["fuente"].ToString(); }
                    else
                        { resultado = dt.Rows[0]["fuente"].ToString(); }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR:" + ex.Message);
            }
            con.Close();
            return resultado;
        }

        /// <summary>
        /// Streams through a CFDI XML file and copies selected attributes of three elements into
        /// the form's fields. If the file is missing, it shows a message and changes nothing.
        /// </summary>
        private void LeerDatosdelxml(string elxml )
        {
            if (!File.Exists(elxml))
          {
            MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI"); return;
          }
            XmlTextReader xmlreader = null;
            
            xmlreader = new XmlTextReader(elxml);
            // With no resolver, the reader does not fetch external resources such as DTDs
            // referenced by the document.
            xmlreader.XmlResolver = null;
            xmlreader.WhitespaceHandling = WhitespaceHandling.None;
            while (xmlreader.Read())
            {
                switch (xmlreader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Name includes the namespace prefix, so these checks match only elements
                        // written with exactly the prefixes cfdi and tfd.
                        if (xmlreader.Name == "cfdi:Comprobante")
                        {
                            // Walks the attributes by index from 0 to AttributeCount - 1. After
                            // MoveToAttribute, Name and Value describe the current attribute.
                            for (int i = 0; i <= (xmlreader.AttributeCount - 1); i++)
                            {
                                xmlreader.MoveToAttribute(i);
                                if (xmlreader.Name == "noCertificado")
                                {
                                    NoCertificado = xmlreader.Value;
                                }
                                if (xmlreader.Name == "fecha")
                                {
                                    FechaEmision = xmlreader.Value;
                                }
                                if (xmlreader.Name == "anoAprobacion")
                                {
                                    AnoAprobacion = xmlreader.Value;
                                }
                                if (xmlreader.Name == "formaDePago")
                                {
                                    FormaPago = xmlreader.Value;
                                }
                                if (xmlreader.Name == "sello")
                                {
                                    SelloDigital = xmlreader.Value;
                                }
                            }
                        }
                        // Once the earlier loop has moved onto an attribute, Name holds that
                        // attribute's name, so at most one of these element checks matches per
                        // node. The next Read goes back to the normal node-by-node walk.
                        if (xmlreader.Name == "cfdi:RegimenFiscal")
                        {
                            for (int i = 0; i <= xmlreader.AttributeCount - 1; i++)
                            {
                                xmlreader.MoveToAttribute(i);
                                if (xmlreader.Name == "Regimen") { REGIMENFISCAL = xmlreader.Value; }
                            }
                        }
                        // The attributes of the digital stamp element supply the stamping date,
                        // the UUID, the certificate number, the seal and the version.
                        if (xmlreader.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (int i = 0; i <= (xmlreader.AttributeCount - 1); i++)
                            {
                                xmlreader.MoveToAttribute(i);
                                if (xmlreader.Name == "FechaTimbrado")
                                {
                                    FechaCertificacion = xmlreader.Value;
                                }
                                if (xmlreader.Name == "UUID")
                                {
                                    FolioFiscal = xmlreader.Value;
                                }
                                if (xmlreader.Name == "noCertificadoSAT")
                                {
                                    NoCertificadoSAT = xmlreader.Value;
                                }
                                if (xmlreader.Name == "selloSAT")
                                {
                                    SelloDigitalSAT = xmlreader.Value;
                                }
                                if (xmlreader.Name == "version")
                                {
                                    VersionTimbre = xmlreader.Value;
                                }
                            }
                        }
                        break;  
                }
            }
        }

        /// <summary>
        /// Shows a new waitform without blocking and returns at once. No reference is kept, so this
        /// method never closes the form.
        /// </summary>
        private static void traepantalla()
        {
            waitform daw = new waitform();
            daw.Show();
        }
        
        /// <summary>
        /// Creates the SQL Server table line with an identity key when INFORMATION_SCHEMA.TABLES
        /// has no row for it. If the table already exists, nothing happens.
        /// </summary>
        private void creatablalinea()
        {
            SqlConnection con      = new SqlConnection(milibreria.strCadConexion);
            // A row count above zero means the table already exists, and the empty branch leaves
            // it alone.
            System.Data.DataTable dtk2 = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='line'", "line");
            string      cadena     = "";
            if (dtk2.Rows.Count > 0)
            {
            }
            else
            {
                con.Open();
                // IDENTITY(1,1) numbers the rows 1, 2, 3 and so on. Only description and usuario
                // are supplied by callers.
                cadena = "CREATE TABLE line (ID int IDENTITY(1,1) NOT NULL, description varchar(50), usuario varchar(30))";
                SqlCommand  alta   = new SqlCommand(cadena, con);
                try
                {
                    alta.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    // A failed CREATE shows the full exception text. The confirmation further down
                    // is outside the try, so it is shown in both cases.
                    MessageBox.Show("error " + ex);
                }
                con.Close();
                MessageBox.Show("Tabla creada...Line");
            }
        }
        /// <summary>
        /// Same check-then-create pattern, here for the complementoxml table.
        /// </summary>
        private void creatablacomplemento()
        {
            SqlConnection con = new SqlConnection(milibreria.strCadConexion);
            System.Data.DataTable dtk2 = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='complementoxml'", "complementoxml");
            string cadena = "";
            if (dtk2.Rows.Count > 0)
            {
            }
            else
            {
                con.Open();
                // monedadr holds three characters, which fits three-letter currency codes. uuidrel
                // and uuidcomplemento hold up to 50 characters each.
                cadena = "CREATE TABLE complementoxml (ID int IDENTITY(1,1) NOT NULL,nocomplemento int,rfc varchar(13), usuario varchar(30),uuidrel varchar(50),uuidcomplemento varchar(50),fecha datetime,factura varchar(20),monedadr varchar(3) )";
                SqlCommand alta = new SqlCommand(cadena, con);
                try
                {
                    alta.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }
                con.Close();
                MessageBox.Show("Tabla creada...Line");
            }
        }

        /// <summary>
        /// Same pattern for Sline, whose Idlinea column holds an integer line identifier.
        /// </summary>
        private void creatablaslinea()
        {
            SqlConnection con = new SqlConnection(milibreria.strCadConexion);
            System.Data.DataTable dtk2 = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='Sline'", "Sline");
            string cadena = "";
            if (dtk2.Rows.Count > 0)
            {
            }
            else
            {
                con.Open();
                cadena = "CREATE TABLE Sline (ID int IDENTITY(1,1) NOT NULL, Idlinea int, description varchar(50), usuario varchar(30))";
                SqlCommand alta = new SqlCommand(cadena, con);
                try
                {
                    alta.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("error " + ex);
                }
                con.Close();
                MessageBox.Show("Tabla creada...SLine");
            }
        }

        /// <summary>
        /// Returns true if the host name resolves through DNS and false on any exception. A
        /// resolver cache can answer even when the network is otherwise unreachable.
        /// </summary>
        private bool AccesoInternet()
        {
            try
            {
                // Only the success of the lookup matters; the returned entry is not used.
                System.Net.IPHostEntry i = System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes sure the local evsarel.mdb exists, downloading it over FTP when missing. It then
        /// appends the first row of its setting table to dtrd.
        /// </summary>
        private void readmdb()
        {
            System.Data.DataTable dtt = new System.Data.DataTable();
            string dbname;
            dbname = "c:\\evsarel\\evsarel.mdb";
            if (!File.Exists(dbname))
            {
                string dircarga = "c:\\evsarel\\";
                string path = string.Format("ftp://{0}",  "ftp.downloads.example/setup/");
                string filename = "evsarel.mdb";
                // The directory is created first so the download has a folder to write into.
                if (!System.IO.Directory.Exists(dircarga))
                {
                    System.IO.Directory.CreateDirectory(dircarga);
                }
                // The download result is not acted on. The method opens the file next either way,
                // and if the file still does not exist, con.Open throws outside the try block.
                if (DisplayFileFromServer(path, milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, dircarga, "", filename))
                {
                }
            }
            OleDbDataAdapter da;
            OleDbConnection con;
            string sql = "";

            OleDbCommand mycommand = new OleDbCommand();
            OleDbCommand mycommand2 = new OleDbCommand();

            string connetionString;
            connetionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname + @";Jet OLEDB:Database Password=" + milibreria.pwdmdb + ";";
            con = new OleDbConnection(connetionString);
            con.Open();
            mycommand.Connection = con;
            try
            {
                sql = "select * from setting";
                mycommand2 = new OleDbCommand(sql, con);
                
                System.Data.DataTable dt = new System.Data.DataTable();
                using (System.Data.OleDb.OleDbDataAdapter da2 = new System.Data.OleDb.OleDbDataAdapter(sql, con))
                {
                    da2.Fill(dt);
                    // An empty setting table adds nothing to dtrd. Only row 0 is used, even when
                    // there are more rows.
                    if (dt.Rows.Count != 0)
                    {
                        // The three values go into cadena, cadena2 and cadena3 in that order.
                        // Calling makedataingrid afterwards would clear this row.
                        dtrd.Rows.Add(new object[] { dt.Rows[0]["uuid"].ToString(), dt.Rows[0]["strings"].ToString(), dt.Rows[0]["acc"].ToString() });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR:" + ex.Message);
            }
            con.Close();
        }

        /// <summary>
        /// Shown by the constructor as the only visible group box, with bounds it sets explicitly.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox2;
        /// <summary>
        /// Its text is the rfc parameter value that readtable uses when quecampo is false.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lempresa;
        private System.Windows.Forms.Label lusuario;
        /// <summary>
        /// Hidden by the constructor; this code never makes it visible again.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label tester;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label timbres;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolStripMenuItem configuracionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem empresaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem publicidadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aDAAdminsitradorDeArchivosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogoDividendoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mensajesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem cuentasXCobrarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nominaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem departamentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem puestosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem empleadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem periodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tablaDeImpuestosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cuentasPorCobrarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pedidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cajaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem politicaDescuentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ventaMostradorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem articulosServiciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tipoArticuloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem articulosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem procesosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem boomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obradorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produccionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem unidadMedidaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sublineaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coloresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tamanosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centroCostosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contabilidadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polizasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auxiliarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem balanzaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem balanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diarioDeMovimientosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dIOTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mantenimientoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unidadesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serviciosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem origenesYDestinosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordenTrabajoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produccionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bancosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reconciliacionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem irPaginaWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paginaVersionProgramaToolStripMenuItem;
        /// <summary>
        /// The whole menu bar starts hidden, so none of its items can be reached until something
        /// sets Visible to true.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem presupuestoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relacionVentasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cXP32ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogoDeAplicacionContableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cotizacionesMacrosExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cajaTarjetasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conceptosGastosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proyectosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relPersonaProyectoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem correlacionDeCuentasControlDeGastoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accesosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkTablaPedidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlGestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descargaUltimaVersionToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem usuariosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proyectosToolStripMenuItem1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lvence;
        private System.Windows.Forms.Button button19;
        /// <summary>
        /// Hidden at start-up together with panels 1, 2, 3 and 6 and groupBox8.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripMenuItem setupTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkTableToolStripMenuItem;
        private System.Windows.Forms.Label alanio;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label cobro;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lporc;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lalmes;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.ToolStripMenuItem preTripToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postTripToolStripMenuItem;
        private System.Windows.Forms.Button stikynote;
        private System.Windows.Forms.ToolStripMenuItem origenesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destinosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordenServicioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenciasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planeacionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seguridadPatrimonialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reg7PuntosToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox premium;
        private System.Windows.Forms.TextBox magna;
        private System.Windows.Forms.TextBox diesel;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox dolar;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button4;
        /// <summary>
        /// Grid control on the form; dtvence, prepared in makedataingrid, has the four columns
        /// noeconomico, expedicion, dia and tipo.
        /// </summary>
        private System.Windows.Forms.DataGridView gridvence;
        private System.Windows.Forms.ToolStripMenuItem catalogoOrigenesYDestinoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aptitudPsicofisicaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consumoGasFueraInstalacionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordenesAbiertasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem permisosFaltasOtrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sinProgramarToolStripMenuItem;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ToolStripMenuItem direccionOperacionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autorizacionProgramaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proteccionCivilToolStripMenuItem;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label versionbl;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Text box control of the form, of type TextBox.
        /// </summary>
        private System.Windows.Forms.TextBox eluuid;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ToolStripMenuItem managementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersManagementToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label pagosmes;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label pagoanual;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolStripMenuItem managementScheduleToolStripMenuItem;
        private System.Windows.Forms.PictureBox mal;
        private System.Windows.Forms.PictureBox bien;
        private System.Windows.Forms.PictureBox nada;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView gridmanagement;
        /// <summary>
        /// Container for components that need disposing, null until something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
