/*
 * Windows Forms payroll screen that, when built, makes sure its working SQL tables exist, fills
 * its combo boxes from catalogue tables and from rows filtered by the current user, and copies the
 * company's rates and settings from the first matching empresa row into fields and text boxes.
 * Text is spliced into SQL strings through textosql, which doubles single quotes. After loading
 * active employees into the grid it can compare each stored vacation-day count with one computed
 * from whole years of service and, if any is lower, offer to rewrite them. makedataingrid builds
 * the in-memory tables for XML import, check-ins and a vacation scale just once, guarded by
 * usefirst. The remaining methods show or hide groups of controls for the prima fields and for a
 * new employee entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using ThoughtWorks.QRCode;
using System.Web.Services;
using System.Xml;
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace test2
{
    public partial class nomina : System.Windows.Forms.Form
    {
        public string qmenu = "nomina";
        /// <summary>
        /// Sized for a single UUID.
        /// </summary>
        string[] uuidcancelar = new string[1];
        /// <summary>
        /// Filled from the empresa column ctaventas; the value "No" hides the cost-center label and
        /// combo at the end of the constructor.
        /// </summary>
        string manejoCC = "";
        private string modocalculo = "";
        private FacturaInteligente.ArrayOfString listaCFDI = new FacturaInteligente.ArrayOfString();
        XmlDocument XmlRespuesta = new XmlDocument();
        private bool yalink = false;
        string tiponomina = "O";

        object vk_update_links = 0;//xlUpdateLinksUserSetting
        /// <summary>
        /// These boxed values are built from vk_true, vk_false and vk_missing, so they take
        /// whatever those members hold when the form is created.
        /// </summary>
        object vk_read_only = vk_true;
        object vk_format = 1;
        object vk_password = vk_missing;
        object vk_write_res_password = vk_missing;
        object vk_ignore_read_only_recommend = vk_true;
        object vk_origin = vk_missing;
        object vk_delimiter = vk_missing;
        object vk_editable = vk_false;
        object vk_notify = vk_false;
        object vk_converter = vk_missing;
        object vk_add_to_mru = vk_false;
        object vk_local = vk_false;
        object vk_corrupt_load = vk_false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Doubles every single quote so that a value can sit inside a quoted SQL literal, for
        /// example O'Hara becomes O''Hara, and turns null into an empty string. It escapes only
        /// quotes, so it fits values placed between quotes and not table names or numbers.
        /// </summary>
        private static string textosql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        #region nomina
        public nomina()
        {
            // Must run first, because every later step reads or sets designer controls.
            InitializeComponent();
            // The three table checks run before any query, so the nomina, label and counter tables
            // exist before the rest of the form uses them.
            creartablanom(milibreria.tablaNomina);
            creartablanomlabel(milibreria.tablaNominaLabel);
            creatablacontador();
            groupBox5.Visible = false;
            groupBox8.Visible = false;
            // Each per-user query passes the user name through textosql, which keeps a quote in
            // the name from ending the literal early.
            milibreria.llenacombo(this.dpuesto, "SELECT consecutivo,puesto FROM nom_puestos where usuario='" + textosql(milibreria.Usuario) + "'", "nom_puestos", "consecutivo", "puesto", 2);
            milibreria.llenacombo2(this.banco, "SELECT clave,nombrecorto FROM catalogo_de_bancos ", "catalogo_de_bancos", "clave", "nombrecorto", 2, 2);
            milibreria.llenacombo(this.banco2, "select id,cuenta from banco where usuario='" + textosql(milibreria.Usuario) + "'", "banco", "id", "cuenta", 2);
            milibreria.llenacombo2(this.regimen, "SELECT clave,descripcion FROM regimen_de_contratacion", "regimen_de_contratacion", "clave", "descripcion", 2, 2);
        //**** SAT 2024********
            milibreria.llenacombo2(this.C_TipoPercepcion, "SELECT clave,descripcion FROM C_TipoPercepcion", "C_TipoPercepcion", "clave", "descripcion", 2, 2);
            milibreria.llenacombo(this.tdepto, "SELECT departamento FROM nom_departamento where usuario='" + textosql(milibreria.Usuario) + "'", "nom_departamento", "departamento", "", 1);
            milibreria.llenacombo2(this.riesgo, "SELECT clave,descripcion FROM riesgo_puesto", "riesgo_puesto", "clave", "descripcion", 2, 2);
            milibreria.llenacombo(this.cbopersonal, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(this.cbofornivel, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(this.cbolabel1, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(this.cbolabel2, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
            milibreria.llenacombo(this.cbolabel3, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);

            milibreria.llenacombo_Join(this.cbocta, "SELECT cuenta,descripcion FROM catalogo where usuario='" + textosql(milibreria.Usuario) + "' order by cuenta", "catalogo", "cuenta", "descripcion", 2);
            milibreria.llenacombo(this.cc, "select id,centro from centrocostos where usuario='" + textosql(milibreria.Usuario) + "'", "centrocostos", "id", "centro", 2);

            // With no cost centers defined, the combo still shows "NA" rather than staying blank.
            if (cc.Items.Count == 0) {
                cc.Text = "NA"; 

            }
            System.Data.DataTable dtemp = milibreria.readdataset("select * from empresa where  usuario='" + textosql(milibreria.Usuario) + "'", "empresa");
            // Only the first empresa row is read. If there is none, a warning is shown and the
            // rates keep their default values, so later calculations run on those defaults.
            if (dtemp.Rows.Count > 0)
            {
                zona.Text = dtemp.Rows[0]["ZonaSMG"].ToString();
                // FI and FS both show the same factorsalario column.
                FI.Text = dtemp.Rows[0]["factorsalario"].ToString();//ingfijointegrado
                FS.Text = dtemp.Rows[0]["factorsalario"].ToString();//ariablIntegrado
                vprestaciondinero = milibreria.retornanumero(dtemp.Rows[0]["prestaciondinero"].ToString());
                vfactordelsalario = milibreria.retornanumero(dtemp.Rows[0]["factorsalario"].ToString());
                vgastosmedicos = milibreria.retornanumero(dtemp.Rows[0]["gastosmedicos"].ToString());
                manejoCC = dtemp.Rows[0]["ctaventas"].ToString();
                vinvalidez = milibreria.retornanumero(dtemp.Rows[0]["invalidez"].ToString());
                votrofactor = milibreria.retornanumero(dtemp.Rows[0]["otrofac"].ToString());
                patron_dinero = milibreria.retornanumero(dtemp.Rows[0]["patron_dinero"].ToString());
                patron_inghasta = milibreria.retornanumero(dtemp.Rows[0]["patron_hasta"].ToString());
                patron_ingmas = milibreria.retornanumero(dtemp.Rows[0]["patron_mas"].ToString());
                patron_prestacion = milibreria.retornanumero(dtemp.Rows[0]["patron_prestacion"].ToString());
                patron_invalidez = milibreria.retornanumero(dtemp.Rows[0]["patron_invalidez"].ToString());
                patron_guarderia = milibreria.retornanumero(dtemp.Rows[0]["patron_guarderia"].ToString());
                patron_gastosmedicos = milibreria.retornanumero(dtemp.Rows[0]["patron_gastosmedicos"].ToString());
                patron_seguroretiro = milibreria.retornanumero(dtemp.Rows[0]["patron_seguroretiro"].ToString());
                patron_cesantia = milibreria.retornanumero(dtemp.Rows[0]["patron_cesantia"].ToString());
                patron_infonavit = milibreria.retornanumero(dtemp.Rows[0]["patron_infonavit"].ToString());
                modalidad.Text = dtemp.Rows[0]["ctaivapp"].ToString();
                haytimbres.Text = dtemp.Rows[0]["timbres"].ToString();

            }
            else
            {
                MessageBox.Show("Cuidado el campo de usuario de empresa no esta correcto o no esta conformada la empresa...");

            }

            // The empresa row has already been copied into fields, so the table is no longer
            // needed.
            dtemp.Dispose();
            lFechausa = lFecha;
            perinical.Text = lFecha;
            perfin.Text = lFecha;
            comboBox2.Visible = false;
            button17.Visible = false;
            button12.Visible = false;
            // The result of this check is ignored; lFechausa is replaced by milibreria.fechamex on
            // the next line either way.
            if (!milibreria.checafechamex(lFechausa))
            {
            }
            lFechausa = milibreria.fechamex;
            this.Text = "Sistema de Nomina " + milibreria.Usuario;
            creartablas.crearnomcuenta();
            // A second label table is ensured under the fixed name nomlabel; if tablaNominaLabel
            // is also nomlabel, this call finds it and returns early.
            creartablanomlabel("nomlabel");

            //****SAT 2024********
            desactivaprima();
            creartablas.vacaciones();
            //********

            milibreria.llenacombo2(cbometodo, "select clave,descripcion from metodopago", "metodopago", "clave", "descripcion", 2, 2);
            // Both SelectedItem and Text are set so the combo shows "NA" even when no item
            // matches.
            cbometodo.SelectedItem = "NA";
            cbometodo.Text = "NA";
            //periodocidad
            milibreria.llenacombo2(periocidad, "select codigo,descripcion from c_PeriodicidadPago", "c_PeriodicidadPago", "codigo", "descripcion", 2, 2);
            milibreria.llenacombo2(comboBox3, "select codigo,descripcion from c_PeriodicidadPago", "c_PeriodicidadPago", "codigo", "descripcion", 2, 2);
            milibreria.llenacombo2(tipocontrato, "select clave,descripcion from c_TipoContrato", "c_TipoContrato", "clave", "descripcion", 2, 2);
            milibreria.llenacombo2(tipojornada, "select clave,descripcion from c_TipoJornada", "c_TipoJornada", "clave", "descripcion", 2, 2);
            // The highlight depends on leynomina as it is now: 1 makes diasvac yellow and tdiavac
            // white, 0 does the reverse, and any other value leaves both white.
            if (milibreria.leynomina == 1)
                diasvac.BackColor = Color.Yellow;
            else
                diasvac.BackColor = Color.White;
            if (milibreria.leynomina == 0)
                tdiavac.BackColor = Color.Yellow;
            else
                tdiavac.BackColor = Color.White;

            panel1.Visible = false;
            panel2.Visible = false;
            button28.Visible = false;
            button13.Visible = false;
            System.Data.DataTable tem = new System.Data.DataTable();
            // Only active employees (activo='S') for this user are loaded, sorted by name, and the
            // same table feeds both the grid and the vacation check.
            tem = milibreria.readdataset("SELECT * FROM nom_empleados where usuario='" + textosql(milibreria.Usuario) + "'  and activo='S' order by nombre", "nom_empleados");
            gridempleado.DataSource = tem;
            numempl2.Text = (gridempleado.Rows.Count - 1).ToString();
            // The vacation comparison runs unless the vver_vacaciones setting is exactly "No", and
            // only when at least one active employee was loaded.
            if (milibreria.vver_vacaciones != "No") {
                if (tem.Rows.Count > 0) {

                    // Handles pending window messages so the form can repaint before the
                    // comparison and its prompts.
                    Application.DoEvents();
                    comparadias(tem);
                    string vmes = "";
                    if (milibreria.InputBox("ATENCION", "Deseas que al entrar nuevamente pregunte por la tabla de Vacaciones? Si/No:", ref vmes, false) == DialogResult.OK)
                    {
                        // Only the exact reply "No", with that case, is saved to
                        // empresa.ctachassale; any other reply or Cancel leaves the setting
                        // unchanged.
                        if (vmes == "No")
                        {
                            milibreria.actualiza("update empresa set ctachassale='" + vmes + "' where usuario='" + textosql(milibreria.Usuario) + "'", "empresa");

                        }

                    }


                }
            }
            tem.Dispose();
            wherused = "Empleado";
            if (manejoCC == "No")
            {
                label68.Visible = false;
                cc.Visible = false;
            }

            groupBox14.Visible = false;
            makedataingrid();
            ldiaspagados.Visible = false;
            label107.Visible = false;
            panel4.Visible = false;
            // leynomina is set to 1 only after the colors above were chosen, so the colors reflect
            // the value it had when the form opened.
            milibreria.leynomina = 1;
            panel5.Visible = false;
        }
        #endregion nomina
        /// <summary>
        /// dt_xml loses its rows on every call, but columns and the vacation scale are added only
        /// on the first call. Without the usefirst guard a second call would add columns whose
        /// names already exist, and DataTable rejects that.
        /// </summary>
        private void makedataingrid()
        {
            dt_xml.Clear();
            if (!usefirst)
            {//para importar los XMLs

                dt_xml.Columns.Add(new DataColumn("rfc", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("nombre", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("cp", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("regimen", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("curp", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("imss", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("fechainicio", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("tipocontrato", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("sindicalizado", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("tipojornada", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("tiporegimen", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("departamento", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("puesto", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("riesgo", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("periocidad", typeof(string)));
                dt_xml.Columns.Add(new DataColumn("salario", typeof(string)));
                usefirst = true;
                //---------------------------
                //check
                check_in.Columns.Add(new DataColumn("nombre", typeof(string)));
                check_in.Columns.Add(new DataColumn("fecha", typeof(string)));
                check_in.Columns.Add(new DataColumn("condicion", typeof(string)));
                check_in.Columns.Add(new DataColumn("entrada", typeof(string)));
                check_in.Columns.Add(new DataColumn("salida", typeof(string)));
                check_in.Columns.Add(new DataColumn("horas", typeof(string)));

                // Each scale row covers years of service from serv through diasfin and gives vac
                // vacation days. For example, 7 years falls in the row 6 to 10 and gets 22 days,
                // and 0 or 1 year gets 12. consec is 1 in every row.
                memory_leyvacas.Columns.Add(new DataColumn("consec", typeof(int)));//consec
                memory_leyvacas.Columns.Add(new DataColumn("serv", typeof(int)));//algo
                memory_leyvacas.Columns.Add(new DataColumn("diasfin", typeof(int)));//diasfin
                memory_leyvacas.Columns.Add(new DataColumn("vac", typeof(int)));//vacaciones
                // Empties the table just before the fixed rows are added, so it holds only these
                // fourteen.
                memory_leyvacas.Clear();
                memory_leyvacas.Rows.Add(new object[] { 1, 0, 1, 12 });    // uno es el numero de up 
                memory_leyvacas.Rows.Add(new object[] { 1, 2, 2, 14 });
                memory_leyvacas.Rows.Add(new object[] { 1, 3, 3, 16 });
                memory_leyvacas.Rows.Add(new object[] { 1, 4, 4, 18 });
                memory_leyvacas.Rows.Add(new object[] { 1, 5, 5, 20 });
                memory_leyvacas.Rows.Add(new object[] { 1, 6, 10, 22 });
                memory_leyvacas.Rows.Add(new object[] { 1, 11, 15, 24 });
                memory_leyvacas.Rows.Add(new object[] { 1, 16, 20, 26 });
                memory_leyvacas.Rows.Add(new object[] { 1, 21, 25, 28 });
                memory_leyvacas.Rows.Add(new object[] { 1, 26, 30, 30 });
                memory_leyvacas.Rows.Add(new object[] { 1, 31, 35, 32 });
                memory_leyvacas.Rows.Add(new object[] { 1, 36, 40, 34 });
                memory_leyvacas.Rows.Add(new object[] { 1, 41, 45, 36 });
                memory_leyvacas.Rows.Add(new object[] { 1, 46, 50, 38 });

            }

        }

        /// <summary>
        /// Works in two passes over the same table. The first pass only checks whether any active
        /// employee has fewer stored days than the computed figure. The second pass runs after the
        /// user confirms and writes the computed figure for every active employee whose hire date
        /// passes the checks, not only for the ones that fell short.
        /// </summary>
        private void comparadias(System.Data.DataTable dtempleado)
        {
            //actualiza los dias de vacaciones de acuerdo a ley....
            bool encontrocambio = false;
            int vdiasvac = 0;
            int vdiasvac2 = 0;

            for (int i = 0; i < dtempleado.Rows.Count; i++)
            {
                if (dtempleado.Rows[i]["activo"].ToString() == "S")
                {
                    vdiasvac = milibreria.retornaentero32(dtempleado.Rows[i]["diasvac"].ToString());
                    // A stored 0 (or a value that retornaentero32 reads as 0) is treated as 1 day
                    // for this comparison.
                    if (vdiasvac == 0)
                        vdiasvac = 1;
                    string vfechaingreso;
                    // Converting today's short date string back to a DateTime drops the time of
                    // day, so the difference counts from midnight.
                    vfechaingreso = System.DateTime.Now.ToShortDateString();
                    DateTime date1;
                    date1 = Convert.ToDateTime(vfechaingreso);

                    DateTime date2;
                    // A hire date that cannot be parsed skips that employee in the first pass.
                    if (!DateTime.TryParse(dtempleado.Rows[i]["fecha_alta"].ToString(), out date2))
                        continue;

                    double ts3;

                    ts3 = date1.Subtract(date2).TotalDays;

                    // The cast applies before the division, so the days are truncated and then
                    // divided as integers: 800 days gives 800 / 365 = 2 full years.
                    vdiasvac2 = milibreria.retornaentero32(cuantosdiasvacaciones((int)ts3 / 365));

                    if (vdiasvac < vdiasvac2)
                        encontrocambio = true;
                }

            }
            if (encontrocambio) {
                //Se actualizaran los dias de vacaciones....
                string vn = "";
                // Proceeds only on OK with a reply that, once trimmed and upper-cased, starts with
                // S, so "si", " S" and "Sí" all count.
                if (milibreria.InputBox("CUIDADO, Tabla de vacaciones", "Quieres Actualizar las tablas de vacaciones? S/N:", ref vn, false) == DialogResult.OK && (vn ?? "").Trim().ToUpper().StartsWith("S"))
                {
                    for (int i = 0; i < dtempleado.Rows.Count; i++)
                    {
                        if (dtempleado.Rows[i]["activo"].ToString() == "S")
                        {
                            // The second pass adds two more filters: a hire date at least 10
                            // characters long and one that passes checafechamex.
                            if (dtempleado.Rows[i]["fecha_alta"].ToString().Length >= 10)
                            {
                                if (milibreria.checafechamex(dtempleado.Rows[i]["fecha_alta"].ToString()))
                                {
                                    vdiasvac = milibreria.retornaentero32(dtempleado.Rows[i]["diasvac"].ToString());
                                    vdiasvac2 = milibreria.retornaentero32(cuantosdiasvacaciones(vdiasvac));
                                    string vfechaingreso = System.DateTime.Now.ToShortDateString();
                                    DateTime date1 = Convert.ToDateTime(vfechaingreso);

                                    DateTime date2 = Convert.ToDateTime(dtempleado.Rows[i]["fecha_alta"].ToString());

                                    double ts3;

                                    ts3 = date1.Subtract(date2).TotalDays;

                                    // This value replaces the one computed two steps earlier and
                                    // is what gets written.
                                    vdiasvac2 = milibreria.retornaentero32(cuantosdiasvacaciones((int)ts3 / 365));

                                    // The update targets the row by num_empleado alone, with the
                                    // number placed into the SQL unquoted.
                                    milibreria.actualiza("update nom_empleados set diasvac=" + vdiasvac2.ToString() + " where num_empleado=" + dtempleado.Rows[i]["num_empleado"].ToString(), "nom_empleados");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the name in INFORMATION_SCHEMA.TABLES and returns if it is found. Otherwise it
        /// creates the table with an identity column nofactura that starts at 1 and a nick column.
        /// </summary>
        private void creartablanom(string tablaes)
        {
            //bill
            System.Data.DataTable dtemp = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE  TABLE_NAME ='" + textosql(tablaes) + "'", tablaes);

            if (dtemp.Rows.Count > 0)
            {
                return;
            }
            else
            {
                SqlConnection miConex = new SqlConnection(milibreria.strCadConexion);
                miConex.Open();

                // The table name goes into the SQL as an identifier without escaping; textosql
                // above applies only to the lookup literal.
                string mSQL = "CREATE TABLE " + tablaes + " (nofactura int IDENTITY(1,1) NOT NULL,nick varchar(30))";
                SqlCommand myCommand = new SqlCommand(mSQL, miConex);
                try
                {
                    myCommand.ExecuteNonQuery();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("error " + ex);

                }
            }
        }
        /// <summary>
        /// Follows the same check-then-create steps as creartablanom, with an identity id plus
        /// nick, nomempleado, autoriza and nivel columns.
        /// </summary>
        private void creartablanomlabel(string tablaes)
        {
            //bill
            System.Data.DataTable dtemp = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE  TABLE_NAME ='" + textosql(tablaes) + "'", tablaes);

            if (dtemp.Rows.Count > 0)
            {
                return;
            }
            else
            {
                SqlConnection miConex = new SqlConnection(milibreria.strCadConexion);
                miConex.Open();

                string mSQL = "CREATE TABLE " + tablaes + " (id int IDENTITY(1,1) NOT NULL,nick varchar(30),nomempleado int, autoriza int,nivel int)";
                SqlCommand myCommand = new SqlCommand(mSQL, miConex);
                try
                {
                    myCommand.ExecuteNonQuery();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("error " + ex);

                }
            }
        }
        /// <summary>
        /// Creates mycount_nomina with mynumero and usuario columns only when INFORMATION_SCHEMA
        /// shows no table of that name. The name is fixed, so the lookup does not need escaping.
        /// </summary>
        private void creatablacontador()
        {
            //Este contador se usa para saltar los rangos con el programa de las polizas.

            string tablaes = "mycount_nomina";
            System.Data.DataTable dtemp = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE  TABLE_NAME ='" + tablaes + "'", tablaes);

            if (dtemp.Rows.Count > 0)
            {
                return;
            }
            else
            {
                SqlConnection miConex = new SqlConnection(milibreria.strCadConexion);
                miConex.Open();

                string mSQL = "CREATE TABLE " + tablaes + " (mynumero int,usuario varchar(30))";
                SqlCommand myCommand = new SqlCommand(mSQL, miConex);
                try
                {
                    myCommand.ExecuteNonQuery();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("error " + ex);

                }
            }

        }

        /// <summary>
        /// Hides the prima-vacacional labels and boxes; label41, label85 and textBox29, which
        /// activaprima shows, are not hidden here.
        /// </summary>
        private void desactivaprima()
        {
            label42.Visible = false;
            label46.Visible = false;
            label47.Visible = false;
            tdiasvaca.Visible = false;

            porcvaca.Visible = false;

            exprima.Visible = false;
            grabprima.Visible = false;
        }
        /// <summary>
        /// Makes the prima fields visible and gives their labels fixed captions, so captions are
        /// restored even if they were changed.
        /// </summary>
        private void activaprima()
        {
            label41.Visible = true;
            label41.Text = "Dias de Vacaciones a Pagar";
            label42.Visible = true;
            label42.Text = "% Prima Vacaciones";
            label46.Visible = true;
            label46.Text = "Grabado";
            label47.Visible = true;
            label47.Text = "Exento";
            label85.Visible = true;
            textBox29.Visible = true;
            tdiasvaca.Visible = true;

            porcvaca.Visible = true;

            exprima.Visible = true;
            grabprima.Visible = true;
        }

        /// <summary>
        /// Application.Run starts a message loop on the calling thread for a new waitform and
        /// returns only when that form closes, so it blocks whichever thread calls it.
        /// </summary>
        public void screenwait()
        {
            Application.Run(new waitform());
        }

        /// <summary>
        /// Sets the form up for a new employee in "Alta" mode: it shows the first group box, hides
        /// the second, sets infonaya to "No" and puts today's date in falta.
        /// </summary>
        private void altaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox1.Visible = true;
            groupBox2.Visible = false;
            infonaya.Text = "No";
            modo.Text = "Alta";
            // The "{0:d}" format gives the short date pattern of the current culture, the same
            // style that comparadias parses back.
            falta.Text = string.Format("{0:d}", DateTime.Now);
            button14.Enabled = false;
            button1.Enabled = true;
        }
    }
}
