// milibreria: rutinas comunes del sistema (conexion a SQL Server, lectura y grabado de datos, numeros y fechas,
// llenado de grids y combos, celdas de PDF, datos de la sesion, nombres de tablas y permisos).
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public static partial class milibreria
    {
        #region conexiones
        // servidor SQL de la base central C333417_consolida (App.config, appSettings "vserver")
        public static string vserver = ConfigurationManager.AppSettings["vserver"];
        // passwords de las opciones de mantenimiento, de las bases Access y cuentas FTP de respaldo y soporte (App.config)
        public static string pwdtransferir = ConfigurationManager.AppSettings["pwdtransferir"];
        /// <summary>
        /// Each key is read from appSettings when the class is first used. A key missing from the
        /// configuration leaves its field null, not empty, so string calls on these fields throw
        /// unless the key exists.
        /// </summary>
        public static string pwdcancelaoc = ConfigurationManager.AppSettings["pwdcancelaoc"];
        public static string pwdinventario = ConfigurationManager.AppSettings["pwdinventario"];
        public static string pwdajuste = ConfigurationManager.AppSettings["pwdajuste"];
        public static string pwdcodigos = ConfigurationManager.AppSettings["pwdcodigos"];
        public static string pwdcatalogogeneral = ConfigurationManager.AppSettings["pwdcatalogogeneral"];
        public static string pwdinsertaarticulos = ConfigurationManager.AppSettings["pwdinsertaarticulos"];
        public static string pwdduplicaalmacen = ConfigurationManager.AppSettings["pwdduplicaalmacen"];
        public static string pwdsetup = ConfigurationManager.AppSettings["pwdsetup"];
        public static string pwdaccesos = ConfigurationManager.AppSettings["pwdaccesos"];
        public static string pwdconexion = ConfigurationManager.AppSettings["pwdconexion"];
        public static string pwdautorizaoc = ConfigurationManager.AppSettings["pwdautorizaoc"];
        public static string pwdinventarioxid = ConfigurationManager.AppSettings["pwdinventarioxid"];
        public static string pwdtransferenciadatos = ConfigurationManager.AppSettings["pwdtransferenciadatos"];
        public static string pwdcancelatimbre = ConfigurationManager.AppSettings["pwdcancelatimbre"];
        public static string pwdcancelafactura = ConfigurationManager.AppSettings["pwdcancelafactura"];
        public static string pwdborrafactura = ConfigurationManager.AppSettings["pwdborrafactura"];
        public static string pwdcancelapago = ConfigurationManager.AppSettings["pwdcancelapago"];
        public static string pwdpolizascxp = ConfigurationManager.AppSettings["pwdpolizascxp"];
        public static string pwdmdb = ConfigurationManager.AppSettings["pwdmdb"];
        public static string ftprespaldousuario = ConfigurationManager.AppSettings["ftprespaldousuario"];
        public static string ftprespaldopwd = ConfigurationManager.AppSettings["ftprespaldopwd"];
        public static string ftpsoporteusuario = ConfigurationManager.AppSettings["ftpsoporteusuario"];
        public static string ftpsoportepwd = ConfigurationManager.AppSettings["ftpsoportepwd"];
        public static string ftpcxpusuario = ConfigurationManager.AppSettings["ftpcxpusuario"];
        public static string ftpcxppwd = ConfigurationManager.AppSettings["ftpcxppwd"];
        // base de la empresa (accesos.dominio), se llena al entrar
        public static string strCadConexion = "";
        // base central: accesos, blacklist, catalogos del SAT (la misma cadena que arma empresa.cs)
        public static string strCadConexion_mocha = "Server=" + vserver + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + "C333417_consolida" + ";Connect Timeout=300;";
        // base de tickets (user_gestion, gestion, gestion_seguimiento); vacia = la base central
        public static string strCadConexionGestion = "";
        // base local del usuario de gestion (user_gestion.domain_local)
        public static string strCadConexionLocal = "";
        #endregion

        #region datos de la sesion
        /// <summary>
        /// Usuario goes straight into table names (contador_poliza, polizas_item, the auxiliar_
        /// tables) and into the usuario filters of the accounting SQL below. It has to be set
        /// before any of those run. Its quotes are doubled only inside the filters, not in the
        /// table names.
        /// </summary>
        public static string Usuario = "";
        public static string DirDatos = "";
        public static string EmpresaEnUso = "";
        public static string MiRFC = "";
        public static string NickUser = "";
        public static string Myemail = "";
        public static string NombreNick = "";
        public static string NickAlmacen = "";
        public static string SerieEmpresa = "";
        public static string SerieXML = "";
        /// <summary>
        /// Shared output of checafechamex, which leaves the last valid date here as MM/dd/yyyy. A
        /// call that fails does not touch it, so the previous value stays. leefechasql reads it
        /// back right after a successful check.
        /// </summary>
        public static string fechamex = "";
        public static string qpedidoes = "";
        /// <summary>
        /// traepedido replaces this DataSet on every call. After that call it holds one table named
        /// "pedidos".
        /// </summary>
        public static DataSet oDataset = new DataSet();
        #endregion

        #region nombres de tablas
        /// <summary>
        /// Plain table names used by the modules. Unlike the two polizas properties below, they do
        /// not depend on the user.
        /// </summary>
        public static string tablaclientes = "clientes_admin";
        public static string tablaproveedores = "proveedores";
        public static string tablafactura = "contador_facturas";
        public static string tablacontadorclientes = "contador_clientes";
        public static string tablacontadorprov = "contador_proveedores";
        // tablas de polizas de cada empresa (polizas.Periodo.cs lee poliza_Contador_midavan y poliza_item_midavan)
        public static string contador_poliza { get { return "poliza_Contador_" + Usuario; } }
        /// <summary>
        /// Like contador_poliza, this name is rebuilt on every read, so it follows Usuario whenever
        /// Usuario changes.
        /// </summary>
        public static string polizas_item { get { return "poliza_item_" + Usuario; } }
        public static string contadorOC = "contador_oc";
        public static string Complemento_cobranza_CFDI = "complemento_cobranza_cfdi";
        public static string clientes_ex = "clientes_ex";
        public static string filecartaporte = "cartaporte_proveedores";
        public static string nom_historia_aguinaldo = "nom_historia_aguinaldo";
        public static string nom_empleados_aguinaldo = "nom_empleados_aguinaldo";
        public static string exepciones_aguinaldo = "exepciones_aguinaldo";
        public static string proyectos_remark = "proyectos_comentarios";
        public static string tablaNomina = "contador_nomina";
        public static string tablaNominaLabel = "nomina_label";
        #endregion

        #region PAC, correo y opciones de la empresa
        /// <summary>
        /// These start empty. In the code shown, only otroemail reads the SMTP fields (Myhost,
        /// puertoSMTP, emailsmtp, pwdsmtp, EnableSsl), EmpresaEnUso and Myemail.
        /// </summary>
        public static string PAC = "";
        public static string userpacs = "";
        public static string clavepacs = "";
        public static string servicepacs = "";
        public static string sistemaprueba = "";
        public static string QCVO = "";
        public static string accesoacontabilidad = "No";
        public static string Complemento_Construccion = "";
        public static string Complemento_Venta = "";
        public static string ZonaMG = "";
        public static string fromemail = "";
        public static string encabezado2 = "";
        public static string emailsmtp = "";
        public static string pwdsmtp = "";
        public static string Myhost = "";
        /// <summary>
        /// otroemail parses this with Convert.ToInt16, so it must be plain digits within the Int16
        /// range.
        /// </summary>
        public static string puertoSMTP = "25";
        /// <summary>
        /// otroemail turns on SSL only for the exact text "SI". Any other casing or value sends
        /// without SSL.
        /// </summary>
        public static string EnableSsl = "";
        public static string emailcliente = "";
        public static string emailgerente = "";
        public static string actividad = "";
        public static string cambioprecio_gral = "";
        public static string impresionptovta = "";
        public static string UsoBascula = "";
        public static string upxml = "";
        public static string noalta_despuesgrabar = "";
        public static string vver_vacaciones = "";
        public static string fcompras = "";
        public static string modada_cxp = "";
        public static string remarkAda_cxp = "";
        public static string remarkAda_pol = "";
        public static double descuentoptoventa = 0;
        public static int leynomina = 0;
        public static int seguro = 0;
        #endregion

        #region permisos
        /// <summary>
        /// Every permission starts as false.
        /// </summary>
        public static bool botonptovta = false;
        public static bool caja = false;
        public static bool centrocostos = false;
        public static bool controller1 = false;
        public static bool ejecutivo = false;
        public static bool factivo = false;
        public static bool fada = false;
        public static bool farticulo = false;
        public static bool fbank = false;
        public static bool fcxc = false;
        public static bool fcxp = false;
        public static bool fempresa = false;
        public static bool fexis = false;
        public static bool fgestion = false;
        public static bool fmto = false;
        public static bool fnomina = false;
        public static bool fobrador = false;
        public static bool fprov = false;
        public static bool fproyxper = false;
        public static bool fptovta = false;
        public static bool fpubli = false;
        public static bool ftransporte = false;
        public static bool funidades = false;
        public static bool imprimelogo = false;
        public static bool modada_pol = false;
        public static bool ossin = false;
        public static bool pagare = false;
        public static bool patrimonial = false;
        public static bool planeacion = false;
        public static bool prec_net_bruto = false;
        public static bool protcivil = false;
        public static bool userfgestion = false;
        public static bool userventas = false;
        public static bool vwhats = false;
        #endregion

        #region lectura y grabado
        // 1 = base de la empresa, 0 y 2 = base central, 3 = tickets, 4 = base local
        private static string cadenaconexion(int conn)
        {
            // Examples: conn 3 with no tickets string set falls back to the central base. conn 4
            // with no local string falls back to the company base. Any value without its own case
            // (0, 2, negative or unknown) also goes to the central base.
            switch (conn)
            {
                case 1:
                    return strCadConexion;
                case 3:
                    if (string.IsNullOrEmpty(strCadConexionGestion))
                        return strCadConexion_mocha;
                    return strCadConexionGestion;
                case 4:
                    if (string.IsNullOrEmpty(strCadConexionLocal))
                        return strCadConexion;
                    return strCadConexionLocal;
                default:
                    return strCadConexion_mocha;
            }
        }

        /// <summary>
        /// Shared reader behind the read, grid and combo helpers. It never throws. Any failure (bad
        /// SQL, timeout, unreachable server) sets existe to false and returns the table, which is
        /// empty when the query could not run. A null name becomes "", the same as an unnamed
        /// table.
        /// </summary>
        private static DataTable leetabla(string strCadSQL, string tabla, string cadconex, ref bool existe, params SqlParameter[] parametros)
        {
            DataTable dt = new DataTable(tabla ?? "");
            SqlConnection cnn = new SqlConnection(cadconex);
            try
            {
                // Fill opens and closes the connection by itself. The Close in finally only covers
                // the case where the connection was left open.
                SqlDataAdapter da = new SqlDataAdapter(strCadSQL, cnn);
                da.SelectCommand.CommandTimeout = 300;
                // AddRange adds the caller's SqlParameter objects themselves. Passing the same
                // objects to a second command makes ADO.NET throw because they already belong to
                // another collection. Here that error is caught and shows up only as existe =
                // false.
                da.SelectCommand.Parameters.AddRange(parametros);
                da.Fill(dt);
                existe = true;
            }
            catch (Exception)
            {
                existe = false;
            }
            finally
            {
                cnn.Close();
            }
            return dt;
        }

        /// <summary>
        /// Runs a statement that returns no rows. The result is "OK" on success or the exception
        /// message on failure, so callers compare with "OK" instead of catching exceptions.
        /// </summary>
        private static string ejecuta(string strCadSQL, string cadconex, params SqlParameter[] parametros)
        {
            SqlConnection cnn = new SqlConnection(cadconex);
            string resultado = "";
            try
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strCadSQL, cnn);
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddRange(parametros);
                cmd.ExecuteNonQuery();
                resultado = "OK";
            }
            catch (Exception ex)
            {
                resultado = ex.Message;
            }
            finally
            {
                cnn.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Runs the statement and then SELECT SCOPE_IDENTITY() in the same batch. The identity made
        /// in that scope comes back as text: an insert that gets id 42 returns "42". "0" stands for
        /// both outcomes: a failure, or a statement that created no identity (NULL arrives as
        /// DBNull).
        /// </summary>
        private static string ejecutaconsecutivo(string strCadSQL, string cadconex, params SqlParameter[] parametros)
        {
            SqlConnection cnn = new SqlConnection(cadconex);
            string resultado = "0";
            try
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strCadSQL + "; SELECT SCOPE_IDENTITY()", cnn);
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddRange(parametros);
                // ExecuteScalar reads the first column of the first result set. strCadSQL must
                // therefore not return rows of its own, or their first value is taken instead of
                // the identity.
                object id = cmd.ExecuteScalar();
                if (id != null && id != DBNull.Value)
                    resultado = retornaentero64(Convert.ToString(id, CultureInfo.InvariantCulture)).ToString();
            }
            catch (Exception)
            {
                resultado = "0";
            }
            finally
            {
                cnn.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Reads from the company base with optional parameters. Failure cannot be told apart from
        /// an empty result here; use readtable or llenargrid when that difference matters.
        /// </summary>
        public static DataTable readdataset(string strCadSQL, string tabla = "", params SqlParameter[] parametros)
        {
            bool existe = false;
            return leetabla(strCadSQL, tabla, strCadConexion, ref existe, parametros);
        }

        /// <summary>
        /// Same as readdataset, without parameters, on the base chosen by cadenaconexion.
        /// </summary>
        public static DataTable readdataset2(string strCadSQL, string tabla, int conn)
        {
            bool existe = false;
            return leetabla(strCadSQL, tabla, cadenaconexion(conn), ref existe);
        }

        /// <summary>
        /// Company base; existe tells the caller whether the query ran at all.
        /// </summary>
        public static DataTable readtable(string strCadSQL, ref bool existe)
        {
            return leetabla(strCadSQL, "", strCadConexion, ref existe);
        }

        /// <summary>
        /// The named table is added before Fill, so the DataSet returned always contains it. It is
        /// empty when the query fails, because errors are swallowed.
        /// </summary>
        public static DataSet traedataset(string strCadSQL, string tabla)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DataTable(tabla));
            SqlConnection cnn = new SqlConnection(strCadConexion);
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(strCadSQL, cnn);
                da.SelectCommand.CommandTimeout = 300;
                da.Fill(ds, tabla);
            }
            catch (Exception)
            {
            }
            finally
            {
                cnn.Close();
            }
            return ds;
        }

        public static bool traepedido(string strCadSQL)
        {
            // Because traedataset always creates the "pedidos" table, this lookup works even after
            // a failed query. A failure and an order with no rows both give false.
            oDataset = traedataset(strCadSQL, "pedidos");
            return oDataset.Tables["pedidos"].Rows.Count > 0;
        }

        /// <summary>
        /// Fills the "series" table of the DataSet passed in, creating the DataSet or the table
        /// when missing. Fill adds rows, so rows already in "series" stay unless the table has a
        /// primary key that matches. There is no CommandTimeout here, so the SqlCommand default
        /// applies, not the 300 seconds used elsewhere.
        /// </summary>
        public static DataSet traeseries(DataSet ds, string strCadSQL)
        {
            if (ds == null) ds = new DataSet();
            if (!ds.Tables.Contains("series")) ds.Tables.Add(new DataTable("series"));
            SqlConnection cnn = new SqlConnection(strCadConexion);
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(strCadSQL, cnn);
                da.Fill(ds, "series");
            }
            catch (Exception)
            {
            }
            finally
            {
                cnn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Company base. Returns "OK" or the error text.
        /// </summary>
        public static string insertaregistro(string strCadSQL, params SqlParameter[] parametros)
        {
            return ejecuta(strCadSQL, strCadConexion, parametros);
        }

        public static string insertaregistro3(string strCadSQL)
        {
            return ejecuta(strCadSQL, strCadConexion);
        }

        /// <summary>
        /// Company base. Returns the new identity as text, or "0".
        /// </summary>
        public static string insertaregistroconsecutivo(string strCadSQL, params SqlParameter[] parametros)
        {
            return ejecutaconsecutivo(strCadSQL, strCadConexion, parametros);
        }

        /// <summary>
        /// Same identity result as insertaregistroconsecutivo, but on the base chosen by conn and
        /// without parameters.
        /// </summary>
        public static string insertaregistroMultiple(string strCadSQL, int conn)
        {
            return ejecutaconsecutivo(strCadSQL, cadenaconexion(conn));
        }

        /// <summary>
        /// True only when ejecuta reports "OK" on the company base.
        /// </summary>
        public static bool actualiza(string strCadSQL, string tabla = "", params SqlParameter[] parametros)
        {
            return ejecuta(strCadSQL, strCadConexion, parametros) == "OK";
        }

        /// <summary>
        /// True only when ejecuta reports "OK" on the base chosen by conn.
        /// </summary>
        public static bool actualiza2(string strCadSQL, string tabla, int conn)
        {
            return ejecuta(strCadSQL, cadenaconexion(conn)) == "OK";
        }

        public static void eliminadatos(string strCadSQL)
        {
            // The result text of ejecuta is dropped, so the caller gets no sign of a failed
            // delete.
            ejecuta(strCadSQL, strCadConexion);
        }

        public static void eliminaregistro(string strCadSQL)
        {
            ejecuta(strCadSQL, strCadConexion);
        }
        #endregion

        #region grids y combos
        /// <summary>
        /// Binds the grid only when the query ran. Otherwise the grid keeps its previous data and
        /// the method returns false.
        /// </summary>
        public static bool llenargrid(DataGridView grid, string strCadSQL, params SqlParameter[] parametros)
        {
            bool existe = false;
            DataTable dt = leetabla(strCadSQL, "", strCadConexion, ref existe, parametros);
            if (!existe)
                return false;
            grid.DataSource = dt;
            return true;
        }

        /// <summary>
        /// Same as llenargrid on the base chosen by conn, without a result: after a failure the
        /// grid simply stays as it was.
        /// </summary>
        public static void llenargrid2(DataGridView grid, string strCadSQL, int conn)
        {
            bool existe = false;
            DataTable dt = leetabla(strCadSQL, "", cadenaconexion(conn), ref existe);
            if (existe)
                grid.DataSource = dt;
        }

        /// <summary>
        /// Binds a combo to the query result. valor is the column given back as SelectedValue, and
        /// despliega is the column shown.
        /// </summary>
        private static void llenacomboconexion(ComboBox combo, string strCadSQL, string tabla, string valor, string despliega, int columnas, string cadconex)
        {
            bool existe = false;
            DataTable dt = leetabla(strCadSQL, tabla, cadconex, ref existe);
            // con una columna se muestra el mismo campo que se regresa
            if (columnas == 1)
                despliega = valor;
            // DataSource is cleared first so that the new DisplayMember and ValueMember are not
            // checked against the previous table. The combo then binds once, to the new table.
            combo.DataSource = null;
            combo.DisplayMember = despliega;
            combo.ValueMember = valor;
            combo.DataSource = dt;
        }

        public static void llenacombo(ComboBox combo, string strCadSQL, string tabla, string valor, string despliega, int columnas)
        {
            llenacomboconexion(combo, strCadSQL, tabla, valor, despliega, columnas, strCadConexion);
        }

        public static void llenacombo2(ComboBox combo, string strCadSQL, string tabla, string valor, string despliega, int columnas, int conn)
        {
            llenacomboconexion(combo, strCadSQL, tabla, valor, despliega, columnas, cadenaconexion(conn));
        }

        // muestra "valor|descripcion" (nomina.Consulta.cs y nomina.Polizas.cs separan el texto en el '|')
        public static void llenacombo_Join(ComboBox combo, string strCadSQL, string tabla, string valor, string despliega, int columnas)
        {
            // Example: with valor "clave" = "001" and despliega "nombre" = "Sueldo", the combo
            // shows "001|Sueldo" while SelectedValue stays "001".
            bool existe = false;
            DataTable dt = leetabla(strCadSQL, tabla, strCadConexion, ref existe);
            // The query must not already return a column named "juntos", because
            // DataColumnCollection.Add rejects a duplicate name.
            dt.Columns.Add("juntos", typeof(string));
            foreach (DataRow rw in dt.Rows)
            {
                // With one column, or when despliega is not a column of the result, only the valor
                // text is shown, with no '|'.
                if (columnas == 1 || !dt.Columns.Contains(despliega))
                    rw["juntos"] = rw[valor].ToString();
                else
                    rw["juntos"] = rw[valor].ToString() + "|" + rw[despliega].ToString();
            }
            combo.DataSource = null;
            combo.DisplayMember = "juntos";
            combo.ValueMember = valor;
            combo.DataSource = dt;
        }
        #endregion

        #region numeros
        /// <summary>
        /// Returns 0 for null, empty or non-numeric text, so a real 0 cannot be told from invalid
        /// input. Use retornanumero2 when that difference matters.
        /// </summary>
        public static double retornanumero(string texto)
        {
            bool esnumero = false;
            return retornanumero2(texto, ref esnumero);
        }

        /// <summary>
        /// Removes every comma and space and then parses with invariant culture (period as decimal
        /// point). Examples: "1,234.50" becomes 1234.5. "1.234,50" turns into "1.23450" and becomes
        /// 1.2345. Null or empty text gives 0 with esnumero false.
        /// </summary>
        public static double retornanumero2(string texto, ref bool esnumero)
        {
            esnumero = false;
            if (texto is null)
                return 0;
            texto = texto.Replace(",", "").Replace(" ", "");
            try
            {
                double k = Convert.ToDouble(texto, CultureInfo.InvariantCulture);
                esnumero = true;
                return k;
            }
            catch
            {
                return 0;
            }
        }

        public static double retornanumero_decimas(string texto, int decimales)
        {
            // Math.Round without a mode rounds halves to even. For example, "0.125" with 2
            // decimals gives 0.12, not 0.13.
            return Math.Round(retornanumero(texto), decimales);
        }

        /// <summary>
        /// Values outside the Int32 range give 0 instead of being cut down. For example,
        /// "3000000000" returns 0.
        /// </summary>
        public static int retornaentero(string texto)
        {
            long valor = retornaentero64(texto);
            if (valor > int.MaxValue || valor < int.MinValue)
                return 0;
            return (int)valor;
        }

        public static int retornaentero32(string texto)
        {
            return retornaentero(texto);
        }

        /// <summary>
        /// Removes commas and spaces, then tries an exact Int64 parse. If that fails, it parses a
        /// double and truncates toward zero: "12.0000" gives 12 and "-7.9" gives -7. Null and
        /// unparseable text give 0.
        /// </summary>
        public static long retornaentero64(string texto)
        {
            if (texto is null)
                return 0;
            texto = texto.Replace(",", "").Replace(" ", "");
            try
            {
                return Convert.ToInt64(texto, CultureInfo.InvariantCulture);
            }
            catch
            {
                // "12.0000" de una columna decimal
                try
                {
                    return (long)Math.Truncate(Convert.ToDouble(texto, CultureInfo.InvariantCulture));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Applies the same rule as retornanumero2, so "1,2,3" counts as numeric (it becomes 123)
        /// while "" does not.
        /// </summary>
        public static bool validar_texto(TextBox texto)
        {
            bool esnumero = false;
            retornanumero2(texto.Text, ref esnumero);
            return esnumero;
        }
        #endregion

        #region fechas
        /// <summary>
        /// TryParseExact tries these formats in order with invariant culture. Day-first forms come
        /// before year-first ones.
        /// </summary>
        private static readonly string[] formatosfecha = { "dd/MM/yyyy", "d/M/yyyy", "dd-MM-yyyy", "d-M-yyyy", "yyyy-MM-dd", "yyyy/MM/dd" };

        // valida una fecha dd/MM/yyyy (puede traer la hora despues) y deja en fechamex la forma de SQL MM/dd/yyyy
        public static bool checafechamex(string fecha)
        {
            // Example: "05/03/2024 10:30" is cut at the space to "05/03/2024", read day-first as 5
            // March, and fechamex becomes "03/05/2024". "2024-03-05T10:00:00" is cut at the 'T'
            // and gives the same fechamex.
            if (fecha is null)
                return false;
            string texto = fecha.Trim();
            // An ISO timestamp has its 'T' at position 10 and no space, so it is cut here before
            // the space check.
            if (texto.Length > 10 && texto[10] == 'T')
                texto = texto.Substring(0, 10);
            int espacio = texto.IndexOf(' ');
            if (espacio > 0)
                texto = texto.Substring(0, espacio);
            DateTime dia;
            if (!DateTime.TryParseExact(texto, formatosfecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out dia))
            {
                // The fallback parses the whole trimmed original, time included, with Mexican
                // Spanish rules.
                if (!DateTime.TryParse(fecha.Trim(), new CultureInfo("es-MX"), DateTimeStyles.None, out dia))
                    return false;
            }
            fechamex = dia.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// DateTime values pass directly. Any other object is judged by its ToString text, first
        /// with the current culture and then with es-MX. Unlike checafechamex, this leaves fechamex
        /// untouched.
        /// </summary>
        public static bool IsDate(object inValue)
        {
            DateTime dia;
            if (inValue is null)
                return false;
            if (inValue is DateTime)
                return true;
            string fecha = inValue.ToString();
            if (DateTime.TryParse(fecha, out dia))
                return true;
            return DateTime.TryParse(fecha, new CultureInfo("es-MX"), DateTimeStyles.None, out dia);
        }

        // lee la fecha en forma de SQL (MM/dd/yyyy, la que deja checafechamex) o ISO
        private static DateTime leefechasql(string fecha)
        {
            DateTime dia;
            string texto = (fecha ?? "").Trim();
            // Cuts ISO timestamps ("2024-03-05T...") and SQL-style "MM/dd/yyyy hh:mm" text down to
            // the date.
            if (texto.Length > 10 && (texto[10] == 'T' || texto[10] == ' '))
                texto = texto.Substring(0, 10);
            // Month-first is tried first. So an ambiguous "03/05/2024" reads as 5 March here,
            // while checafechamex would read it as 3 May.
            if (DateTime.TryParseExact(texto, new string[] { "MM/dd/yyyy", "M/d/yyyy", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dia))
                return dia;
            // Day-first text such as "25/03/2024" fails the month-first formats and is read here
            // as 25 March. As a side effect, this also overwrites fechamex.
            if (checafechamex(fecha))
                return DateTime.ParseExact(fechamex, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            // Unreadable or null text falls back to the current moment. busca_auxiliar and
            // makebalanzamonto then book into the current month.
            return DateTime.Now;
        }
        #endregion

        #region textos
        /// <summary>
        /// Keeps only ASCII digits: "RFC-12 3" gives "123", and null gives "".
        /// </summary>
        public static string quitaalfas(string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto ?? "")
            {
                if (c >= '0' && c <= '9')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static string quitaespacios(TextBox texto)
        {
            // Trims and collapses each run of two or more spaces into one: "  a   b " gives "a b".
            // Tabs and other whitespace are left as they are.
            return Regex.Replace(texto.Text.Trim(), " {2,}", " ");
        }

        public static string quitaespeciales(string texto)
        {
            if (texto is null)
                return "";
            // Accented vowels, ü and ñ are first mapped to their plain letters, so that the filter
            // below keeps the letter instead of dropping it.
            string sinacentos = texto.Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ó", "o").Replace("ú", "u").Replace("ü", "u")
                .Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U")
                .Replace("ñ", "n").Replace("Ñ", "N");
            // Removes every character other than letters, digits, space, period, comma, '&' and
            // '-'. Example: "Peña & Cía. #2" gives "Pena & Cia. 2".
            return Regex.Replace(sinacentos, "[^A-Za-z0-9 .,&-]", "");
        }

        public static string quitaguion(string texto)
        {
            return (texto ?? "").Replace("-", "");
        }

        public static string quitarnulos(string texto)
        {
            // Treats the text "null" in any letter case the same as a null reference.
            if (texto is null || texto.ToUpper() == "NULL")
                return "";
            return texto;
        }

        public static bool ValidarEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static string Base64_Decode(string texto)
        {
            // Convert.FromBase64String throws FormatException on invalid input, and nothing here
            // catches it.
            return Encoding.UTF8.GetString(Convert.FromBase64String(texto));
        }

        public static bool existearchivo(string archivo)
        {
            return File.Exists(archivo);
        }

        // Comprimir/Descomprimir de nomina y cobranza (timbrado SIFEI): el XML del comprobante va en un zip (DotNetZip)
        // y la respuesta del PAC es un zip con el XML timbrado, que se escribe sobre el XML del comprobante.
        public static byte[] ComprimirXml(string numero, string serie, string archivoxml)
        {
            // The zip holds one entry named serie + numero + ".xml". For example, serie "A" and
            // numero "15" give "A15.xml". It is built in memory and returned as bytes.
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            using (MemoryStream salida = new MemoryStream())
            {
                zip.AddEntry(serie + numero + ".xml", File.ReadAllBytes(archivoxml));
                zip.Save(salida);
                return salida.ToArray();
            }
        }

        /// <summary>
        /// Writes only the first file entry of the zip over archivoxml (File.Create truncates an
        /// existing file) and stops there. A zip that holds only folders, or nothing, leaves the
        /// file untouched.
        /// </summary>
        public static void DescomprimirXml(byte[] zipdatos, string archivoxml)
        {
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(new MemoryStream(zipdatos)))
            {
                foreach (Ionic.Zip.ZipEntry entrada in zip)
                {
                    if (entrada.IsDirectory) continue;
                    using (FileStream destino = File.Create(archivoxml))
                        entrada.Extract(destino);
                    return;
                }
            }
        }

        public static void mensajeerror(string titulo, string mensaje)
        {
            MessageBox.Show(mensaje, titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion

        #region ventanas
        /// <summary>
        /// value goes in as the starting text and always comes back with the box content, even when
        /// the user cancels. Callers must check the DialogResult before using it.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value, bool password = false)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            if (password)
                textBox.PasswordChar = '*';
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after the controls are added, so the auto-sized label has its real width. The
            // form is at least 300 wide; a label ending at 450 makes it 460.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter presses OK and Esc presses Cancel, and each button's DialogResult closes the
            // form.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }
        #endregion

        #region contabilidad
        // crea la tabla de auxiliares del periodo (MMYYYY, o 13YYYY para el cierre): auxiliar_<Usuario><periodo>
        public static void creatabla(string periodo)
        {
            string tablaes = "auxiliar_" + Usuario + periodo;
            DataTable existe = readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (existe.Rows.Count > 0)
                return;
            // consec is the identity column that busca_auxiliar orders by to find the latest
            // running balance of a cuenta.
            insertaregistro("CREATE TABLE " + tablaes + "(consec int IDENTITY(1,1) NOT NULL, nopoliza int, cuenta varchar(30), desccta varchar(100), debe decimal(18,2), haber decimal(18,2), fecha datetime, descripcion varchar(200), usuario varchar(30), tipo varchar(20), balance decimal(18,2), haberant decimal(18,2))");
        }

        // asienta un movimiento en el auxiliar del mes de la fecha, con el saldo corrido de la cuenta
        // (naturaleza Deudora: saldo + debe - haber; Acreedora: saldo + haber - debe); haberant guarda el saldo anterior.
        // condescripcion: la descripcion y fecha2 que se pasan van al renglon; si no, la referencia y la fecha.
        public static void busca_auxiliar(string cuenta, string desccta, string referencia, string naturaleza, bool condescripcion, string fecha, string debe, string haber, string nopoliza, string fecha2, string descripcion)
        {
            DateTime dia = leefechasql(fecha);
            string periodo = dia.ToString("MM") + dia.ToString("yyyy");
            string tablaes = "auxiliar_" + Usuario + periodo;
            creatabla(periodo);
            double vdebe = retornanumero(debe);
            double vhaber = retornanumero(haber);
            double saldoanterior = 0;
            // Only the table for this month is searched. The first movement of a cuenta in a new
            // month therefore starts from a previous balance of 0.
            DataTable ultimo = readdataset("select top 1 balance from " + tablaes + " where cuenta='" + (cuenta ?? "").Replace("'", "''") + "' and usuario='" + Usuario.Replace("'", "''") + "' order by consec desc", tablaes);
            if (ultimo.Rows.Count > 0)
                saldoanterior = retornanumero(ultimo.Rows[0]["balance"].ToString());
            double saldo;
            // Any naturaleza that starts with "ACRE" in any letter case counts as credit nature.
            // Everything else, including null or empty, counts as debit nature.
            if ((naturaleza ?? "").ToUpper().StartsWith("ACRE"))
                saldo = saldoanterior + vhaber - vdebe;
            else
                saldo = saldoanterior + vdebe - vhaber;
            // With condescripcion, the description is added after the reference with a space: "FAC
            // 15" and "pago" give "FAC 15 pago".
            string ladescripcion = referencia ?? "";
            string lafecha = dia.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            if (condescripcion)
            {
                if (!string.IsNullOrEmpty(descripcion))
                    ladescripcion = ladescripcion + " " + descripcion;
                if (!string.IsNullOrEmpty(fecha2))
                    lafecha = leefechasql(fecha2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            // Amounts are written with invariant culture so the decimal point suits SQL. A
            // non-numeric nopoliza goes in as 0, and naturaleza is stored in tipo.
            insertaregistro("insert into " + tablaes + "(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,tipo,balance,haberant) values (" +
                retornaentero64(nopoliza).ToString() + ",'" + (cuenta ?? "").Replace("'", "''") + "','" + (desccta ?? "").Replace("'", "''") + "'," +
                vdebe.ToString(CultureInfo.InvariantCulture) + "," + vhaber.ToString(CultureInfo.InvariantCulture) + ",'" + lafecha + "','" +
                ladescripcion.Replace("'", "''") + "','" + Usuario.Replace("'", "''") + "','" + (naturaleza ?? "").Replace("'", "''") + "'," +
                saldo.ToString(CultureInfo.InvariantCulture) + "," + saldoanterior.ToString(CultureInfo.InvariantCulture) + ")");
        }

        // suma cargos y abonos del mes a la balanza de comprobacion de la cuenta (tabla balanza)
        public static void getbalanza(string cuenta, int mes, double debe, double haber, string anio)
        {
            // One balanza row per usuario, cuenta, anio and mes. The same filter text serves both
            // the existence check and the update.
            string filtro = " where usuario='" + Usuario.Replace("'", "''") + "' and cuenta='" + (cuenta ?? "").Replace("'", "''") + "' and anio='" + (anio ?? "").Replace("'", "''") + "' and mes=" + mes.ToString();
            DataTable existe = readdataset("select * from balanza" + filtro, "balanza");
            // An existing row adds to its totals. For example, debe 100 plus a call with debe 50
            // gives 150. Otherwise a new row starts with these amounts.
            if (existe.Rows.Count > 0)
                actualiza("update balanza set debe=debe+" + debe.ToString(CultureInfo.InvariantCulture) + ",haber=haber+" + haber.ToString(CultureInfo.InvariantCulture) + filtro, "balanza");
            else
                insertaregistro("insert into balanza(usuario,cuenta,anio,mes,debe,haber) values ('" + Usuario.Replace("'", "''") + "','" + (cuenta ?? "").Replace("'", "''") + "','" +
                    (anio ?? "").Replace("'", "''") + "'," + mes.ToString() + "," + debe.ToString(CultureInfo.InvariantCulture) + "," + haber.ToString(CultureInfo.InvariantCulture) + ")");
        }

        // lo mismo para el mes de la fecha (forma MM/dd/yyyy)
        public static void makebalanzamonto(string fecha, string cuenta, double debe, double haber)
        {
            // "03/05/2024" is read month-first, so it gives mes 3 and anio "2024".
            DateTime dia = leefechasql(fecha);
            getbalanza(cuenta, dia.Month, debe, haber, dia.ToString("yyyy"));
        }

        // siguiente numero de un contador (mynumero,usuario): el mayor mas uno, que queda apartado;
        // conreferencia: el renglon guarda tambien la factura (nofactura) a la que pertenece
        public static long mynumbernomina(string tablaContador, string referencia, bool conreferencia)
        {
            // The highest mynumero is taken across the whole table, not per usuario. A highest
            // value of 41 gives 42, and an empty table or a failed read gives 1. The new number is
            // inserted right away to reserve it.
            long siguiente = 1;
            DataTable dt = readdataset("select top 1 mynumero from " + tablaContador + " order by mynumero desc", tablaContador);
            if (dt.Rows.Count > 0)
                siguiente = retornaentero64(dt.Rows[0]["mynumero"].ToString()) + 1;
            if (conreferencia)
                insertaregistro("insert into " + tablaContador + "(mynumero,usuario,nofactura) values (" + siguiente.ToString() + ",'" + Usuario.Replace("'", "''") + "','" + (referencia ?? "").Replace("'", "''") + "')");
            else
                insertaregistro("insert into " + tablaContador + "(mynumero,usuario) values (" + siguiente.ToString() + ",'" + Usuario.Replace("'", "''") + "')");
            return siguiente;
        }

        // true si todos los conceptos del modulo (nom_conceptos.tipo) tienen su cuenta en el catalogo de la empresa
        public static bool allaccount_ventas(string modulo)
        {
            string u = Usuario.Replace("'", "''");
            string m = (modulo ?? "").Replace("'", "''");
            DataTable conceptos = readdataset("select * from nom_conceptos where tipo='" + m + "' and usuario='" + u + "'", "nom_conceptos");
            if (conceptos.Rows.Count == 0)
                return false;
            DataTable concuenta = readdataset("select nom_conceptos.clave from nom_conceptos,catalogo where nom_conceptos.cuenta=catalogo.cuenta and catalogo.usuario='" + u + "' and nom_conceptos.tipo='" + m + "' and nom_conceptos.usuario='" + u + "'", "nom_conceptos");
            // Compares the number of concepts of the type with the number of join rows whose
            // cuenta is in the user's catalogo. For example, 5 concepts with 4 matched give false.
            // No concepts at all also give false.
            return concuenta.Rows.Count >= conceptos.Rows.Count;
        }
        #endregion

        #region correo
        public static bool otroemail(long contador, string toemail, string directorio, string depto, string enviadoa, bool attached)
        {
            // Example: directorio "tickets\", Usuario "abc", depto "SIS", contador 7 give
            // "c:\tickets\abc\SIS-7.pdf". directorio is joined directly to Usuario, so it needs
            // its own trailing separator.
            string archivo = "c:\\" + directorio + Usuario + "\\" + depto + "-" + contador.ToString() + ".pdf";

            MailMessage correo = new MailMessage();

            correo.From = new MailAddress("tickets@mail.example");
            // MailAddressCollection.Add throws FormatException for a malformed toemail, and
            // nothing here catches it.
            correo.To.Add(toemail);

            string adjunto = "";

            correo.Subject = "Ticket No: " + contador.ToString();
            if (attached)
            {
                if (!File.Exists(archivo))
                {
                    MessageBox.Show("No existen datos para enviar email...");
                    return false;
                }

                correo.Attachments.Add(new Attachment(archivo));
                adjunto = " Anexo a este email encontrara 1 archivos, la  solicitud en pdf \n\n";
            }
            // The timestamp is written in UTC, as the body says (GMT).
            correo.Body = "Ticket No: " + contador.ToString() + "\n\nFecha y hora GMT: " + System.DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") + " \n\nfue enviada un ticket de solicitud \n\n Solicitado por " +
                enviadoa +
                " con email:" +
                Myemail +
                "\n\n" +
                adjunto +
                "AVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " +
                EmpresaEnUso +
                " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " +
                EmpresaEnUso +
                " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.";

            correo.IsBodyHtml = false;
            correo.Priority = MailPriority.Normal;

            SmtpClient smtp = new SmtpClient();

            // Returns false only here or when the attachment file is missing. A send error is
            // shown in a message box, and the method still returns true after it.
            if (Myhost.Length == 0)
            {
                MessageBox.Show("Cuidado configura el email!");
                return false;
            }
            // Convert.ToInt16 throws on an empty or non-numeric puertoSMTP, before any send is
            // tried.
            smtp.Port = Convert.ToInt16(puertoSMTP);
            smtp.Host = Myhost;
            smtp.Credentials = new NetworkCredential(emailsmtp, pwdsmtp);

            if (EnableSsl == "SI")
                smtp.EnableSsl = true;
            else
                smtp.EnableSsl = false;

            try
            {
                smtp.Send(correo);
            }
            catch (System.Exception err)
            {
                MessageBox.Show("ERROR: " + err.Message + " " + EmpresaEnUso + " " + archivo);
            }

            return true;
        }
        #endregion

        #region excel
        // pasa el grid a un libro de Excel: titulos en el renglon 1 y los datos desde el 2 (misma rutina que cobranza.cs)
        public static void ExportarDataGridViewExcel(DataGridView grd, ArrayList titulo, int cantidad)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application application = new Excel.Application();
                Excel.Workbook workbook = application.Workbooks.Add(Missing.Value);
                Excel.Worksheet worksheet = workbook.Worksheets[1];
                // The loop stops one row short, so the last grid row is not written. Grid row i
                // goes to sheet row i + 2. The titles are written only while handling row 0, so a
                // grid with one row or none gets no titles.
                for (int i = 0; i < grd.Rows.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        for (int j = 0; j < cantidad; j++)
                        {
                            // cantidad must not be larger than titulo.Count, because ArrayList
                            // throws on an index past its end.
                            worksheet.Cells[1, j + 1] = titulo[j];
                        }
                        for (int k = 0; k < grd.Columns.Count; k++)
                        {
                            // Every cell written must hold a value, because calling ToString on a
                            // null Value throws.
                            worksheet.Cells[2, k + 1] = grd.Rows[i].Cells[k].Value.ToString();
                        }
                    }
                    else
                    {
                        for (int l = 0; l < grd.Columns.Count; l++)
                        {
                            worksheet.Cells[i + 2, l + 1] = grd.Rows[i].Cells[l].Value.ToString();
                        }
                    }
                }
                // xlWorkbookNormal writes the classic workbook format that matches the .xls filter
                // of the dialog.
                workbook.SaveAs(saveFileDialog.FileName, Excel.XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                workbook.Close(true, Missing.Value, Missing.Value);
                application.Quit();
            }
        }

        // guarda el resultado de la consulta en un libro de Excel: titulo en el renglon 1, nombres de columna en el 2
        // y los datos desde el 3 (hoja: nombre de la tabla leida; modo: sin uso, el unico llamado pasa "1")
        public static void guardaexcel(string strCadSQL, string archivo, string hoja, string modo, string titulo)
        {
            DataTable dt = readdataset(strCadSQL, hoja);
            Excel.Application application = new Excel.Application();
            Excel.Workbook workbook = application.Workbooks.Add(Missing.Value);
            Excel.Worksheet worksheet = workbook.Worksheets[1];
            worksheet.Cells[1, 1] = titulo;
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                worksheet.Cells[2, k + 1] = dt.Columns[k].ColumnName;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int l = 0; l < dt.Columns.Count; l++)
                {
                    // Data row i of the query goes to sheet row i + 3, below the title and the
                    // column names. DBNull becomes an empty string.
                    worksheet.Cells[i + 3, l + 1] = dt.Rows[i][l].ToString();
                }
            }
            workbook.SaveAs(archivo, Excel.XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            workbook.Close(true, Missing.Value, Missing.Value);
            application.Quit();
        }
        #endregion

        #region celdas pdf
        //  color 0 negro, 1 rojo, 2 azul, 3 fondo gris
        //  conborde 0 sin borde, 1 caja, 2 lados, 3 lados y abajo
        public static PdfPCell addCell2(string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            // The font is created on every call: bold Times Roman with CP1252 encoding, not
            // embedded.
            BaseFont myfont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
            iTextSharp.text.Font fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            if (color == 0) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Black);
            if (color == 1) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Red);
            if (color == 2) fontnegro = new iTextSharp.text.Font(myfont, tamano, iTextSharp.text.Font.BOLD, BaseColor.Blue);
            PdfPCell cell;
            cell = new PdfPCell(new Phrase(text, fontnegro));
            // Color 3 keeps the black font set above and adds a gray background. Any color value
            // not listed also gets black text.
            if (color == 3) cell.BackgroundColor = BaseColor.Gray;
            cell.Rowspan = rowspan;
            // The text is compared exactly. Any value other than "Centro", "Izquierda" or
            // "Derecha" leaves the cell's default horizontal alignment.
            if (centrado == "Centro") cell.HorizontalAlignment = Element.ALIGN_CENTER;
            if (centrado == "Izquierda") cell.HorizontalAlignment = Element.ALIGN_LEFT;
            if (centrado == "Derecha") cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            if (conborde == 1)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthTop = 0.5F;
                cell.BorderWidthBottom = 0.5F;
            }
            if (conborde == 2)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthTop = 0;
                cell.BorderWidthBottom = 0;
            }
            if (conborde == 3)
            {
                cell.Border = conborde;
                cell.BorderColor = BaseColor.Blue;
                cell.BorderWidthLeft = 0.5F;
                cell.BorderWidthRight = 0.5F;
                cell.BorderWidthBottom = 0.5F;
                cell.BorderWidthTop = 0;
            }
            // Border 0 means no side is drawn. A conborde value outside 0 to 3 leaves the cell's
            // default border.
            if (conborde == 0)
            {
                cell.Border = conborde;
            }
            return cell;
        }

        public static void addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            // Builds the cell with addCell2 and appends it to the table in one step.
            table.AddCell(addCell2(text, rowspan, color, tamano, centrado, conborde));
        }

        public static PdfPCell pushcell(string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            // Gives the cell back without adding it, so the caller can adjust it before placing
            // it.
            return addCell2(text, rowspan, color, tamano, centrado, conborde);
        }
        #endregion
    }
}
