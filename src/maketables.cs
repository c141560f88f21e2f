/*
 * Brings a SQL Server database up to the table layout the rest of the program reads and writes. A
 * password-gated menu command walks through dozens of steps in a fixed order. Each step asks
 * INFORMATION_SCHEMA.TABLES about one table, then creates it, adds columns to it, widens a column,
 * or leaves it alone. Each step builds its SQL by string concatenation, runs it against
 * milibreria.strCadConexion, and mostly opens a fresh SqlConnection of its own. Everything runs on
 * the UI thread, with Application.DoEvents between most steps. A SqlException while a statement
 * executes is caught, either shown in a message box or silently dropped, so the run moves on to
 * the next step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace test2
{
	/// <summary>
	/// Form whose only job is to host the menu command that runs the schema steps below; it keeps
	/// no state between steps besides the designer fields.
	/// </summary>
	public class maketables : Form
	{
		/// <summary>
		/// Menu bar built in InitializeComponent and set as the form's MainMenuStrip; it holds the
		/// two items declared next.
		/// </summary>
		private System.Windows.Forms.MenuStrip menuStrip1;
		/// <summary>
		/// Menu items created in InitializeComponent; the Click of verificarTablasToolStripMenuItem
		/// is what starts the whole schema run.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem, verificarTablasToolStripMenuItem;
		/// <summary>
		/// Designer component container; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the menu and nothing else; no database work happens until the Verificar Tablas
		/// item is clicked.
		/// </summary>
		public maketables()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs every schema step in a fixed order, but only after the password prompt returns OK
		/// and the typed text matches the expected literal. A wrong password only shows a warning,
		/// and a prompt that does not return OK does nothing at all. Each call below handles its
		/// own table or group of tables and decides by itself whether to create, extend or skip.
		/// Most steps check only whether the table exists, so on a second run they find it and
		/// change nothing.
		/// </summary>
		private void verificarTablasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string myvalue = "";
			// milibreria.InputBox writes the typed text back through the ref variable; the run
			// goes ahead only when the dialog result is OK.
			if (milibreria.InputBox("Password ", "Favor de escribir el password", ref myvalue, true) == DialogResult.OK)
			{
				// The comparison uses the string != operator, so it is exact and case-sensitive:
				// any change in case or an extra space counts as a wrong password.
				if (myvalue != "checking")
				{
					MessageBox.Show("Cuidado el password no es correcto");
				}
				else
				{
					// DoEvents lets the form handle pending window messages between steps. Without
					// it the window could not repaint or respond until the last step returned.
					Application.DoEvents();
					// modifcararticul runs first and adds its columns to articul_captura, articul
					// and pedidos. Later steps such as modifica_pedidos and modifica_artcaptura
					// add more columns to the same tables.
					modifcararticul();

					Application.DoEvents();
					cambiaum();


					Application.DoEvents();
					proyectos();

					Application.DoEvents();

					// Several table names come from milibreria fields rather than literals, so
					// which table this step checks depends on what those fields hold when the
					// click happens.
					proyectos_comentarios(milibreria.proyectos_remark);

					Application.DoEvents();
					relaciontc("nom_tc");

					Application.DoEvents();
					// modifica_nom_conceptos adds the modo column as varchar(2). The next step
					// widens modo to varchar(15), so this call must stay ahead of it.
					modifica_nom_conceptos();


					Application.DoEvents();
					modifica_nom_conceptos2();

					Application.DoEvents();
					nom_historia_aguinaldo(milibreria.nom_historia_aguinaldo);


					Application.DoEvents();
					exepciones_aguinaldo(milibreria.exepciones_aguinaldo);


					Application.DoEvents();
					nom_empleados_aguinaldo(milibreria.nom_empleados_aguinaldo);

					string myvaluel = "";
					// The payroll column conversion is the one optional step. It runs only when
					// this second prompt returns OK and the answer, upper-cased, is exactly S. A
					// typed "s" passes; "si", an empty answer or a cancel skips modifinomina and
					// the run continues.
					if (milibreria.InputBox("CUIDADO", "Quieres Cambiar las tablas de nomina? S/N:", ref myvaluel) == DialogResult.OK && myvaluel.ToUpper() == "S")
					{
						Application.DoEvents();
						modifinomina();
					}

					// clientes_extention creates the table named by milibreria.clientes_ex.
					// modifcaclientesex, called further down, adds haysucursal to that same table,
					// so this call has to come first on a database that lacks the table.
					clientes_extention(milibreria.clientes_ex);
					crearclientes_2020(milibreria.tablaclientes);

					// Seeds the customer counter with a fixed starting row. The supplier, poliza
					// and invoice counters below prompt the user for their starting number
					// instead.
					paracontadorclientes(milibreria.tablacontadorclientes);

					crearpol_item2();
					Application.DoEvents();

					// The poliza header table name ends with milibreria.Usuario, so each distinct
					// user name gets its own header table and index.
					crearheadpoliza();
					Application.DoEvents();

					crearcartaporte(milibreria.filecartaporte);

					// crearproveedor creates the supplier table and contador_prov its counter.
					// Both names come from milibreria fields, and the two steps do not depend on
					// each other.
					crearproveedor(milibreria.tablaproveedores);
					contador_prov(milibreria.tablacontadorprov);

					contador_poliza(milibreria.contador_poliza);

					modifcaclientesex();
					Application.DoEvents();
					
					auxiliarcaja("auxiliar_tc");
					Application.DoEvents();

					// modifica_ada, modifica_ada3 and ada_CXP2 each add columns to filesxml, and
					// modifica_ada2 adds columns to filesxml_ingresos. Each one is guarded by its
					// own marker column, so their order among themselves does not change which
					// columns get added.
					modifica_ada("filesxml");
					Application.DoEvents();
					modifica_ada2("filesxml_ingresos");
					Application.DoEvents();
					modifica_ada3("filesxml");
					// ada_CXP is passed xmlcxc, the same name its CREATE statement spells out, so
					// the existence check and the created table agree.
					ada_CXP("xmlcxc");
					tipos();

					parafacturas(milibreria.tablafactura);


					// complemento_contador creates and seeds the counter table.
					// modifica_complemento_contador then adds four columns to that same table, so
					// the two calls must stay in this order.
					complemento_contador(milibreria.Complemento_cobranza_CFDI);
					Application.DoEvents();

					modifica_complemento_contador(milibreria.Complemento_cobranza_CFDI);

					modifica_catalogo("catalogo");
					Application.DoEvents();

					ada_CXP2("filesxml");
					Application.DoEvents();

					// Creates the purchase-order counter; the starting number is inserted only if
					// its prompt is confirmed.
					contador_orden_compra(milibreria.contadorOC);
					   
					Application.DoEvents();
					parcialidades("parcialidad");
					Application.DoEvents();
					gastos_x_ruta("gastosruta");

					Application.DoEvents();
					gestion_table();

					Application.DoEvents();
					driverlicense("driverlicense");
					Application.DoEvents();

					modifica_pedidos("pedidos");
					Application.DoEvents();
					modifica_artcaptura("articul_captura");
					Application.DoEvents();

					nom_empleados("nom_empleados");
					Application.DoEvents();
					// creartablas is a separate helper class with more table builders. Each call
					// passes the table name to check and create.
					creartablas.destinos_("destinos_");
					Application.DoEvents();
					creartablas.complementos("complementos");
					Application.DoEvents();
					creartablas.impuestos("impuestos");
					Application.DoEvents();
					creartablas.origen_destinos_("OyD_data");
					Application.DoEvents();
					creartablas.regimenes("regimenes");
					Application.DoEvents();
					creartablas.conta_requerimientos("requerimientos_contador");
					Application.DoEvents();
					creartablas.requerimientos("requerimientos");
					Application.DoEvents();
					creartablas.conta_requerimientos_mto("requerimientos_contador_mto");
					Application.DoEvents();
					creartablas.requerimientos_mto("requerimientos_mto");
					Application.DoEvents();
					creartablas.partes_x_mnto("partes_mto");
					Application.DoEvents();
					creartablas.gestion_seguimiento("gestion_seguimiento");
					Application.DoEvents();
					creartablas.table_uuidrelacionado("uuidrel");
					Application.DoEvents();

					// Both creartablas.vacaciones_pay and this form's own vacaciones_pay run in
					// this sequence, first the helper's, then the local one.
					creartablas.vacaciones_pay();
					Application.DoEvents();
					
					crea_verificacion_fisica();
					Application.DoEvents();
					crea_verificacion_contaminantes();
					Application.DoEvents();
					crea_poliza_seguro();
					Application.DoEvents();
					vacaciones_pay();
					Application.DoEvents();

					vacaciones_historia();
					Application.DoEvents();

					cartaporte();
					Application.DoEvents();

					chekcontaminantes();
					Application.DoEvents();

					marcas_unidades();
					Application.DoEvents();

					submarcas_unidades();
					Application.DoEvents();

					unidades_veificacion_fisica_back();
					Application.DoEvents();

					verificacion_contaminantes_back();
					Application.DoEvents();

					archivos();
					Application.DoEvents();

					planeacionrutas();
					Application.DoEvents();

					origen_dest();
					Application.DoEvents();

					partida_cartaporte();
					Application.DoEvents();

					contrato_personal();
					Application.DoEvents();

					// cursos is created before capacita, and objetivos before avances. The tables
					// are linked only by column values and declare no foreign keys, so this order
					// is not required by the database.
					cursos();
					Application.DoEvents();

					capacita();
					Application.DoEvents();

					objetivos();
					Application.DoEvents();


					avances();
					Application.DoEvents();


					creartablas.opcionesfe("opcionesfe");

					Application.DoEvents();
					diot("diot");

					Application.DoEvents();
					diot_desc("diot_descuentos");

					Application.DoEvents();
					diot_nc("diot_notacredito");


					Application.DoEvents();
					diot_nomina("diot_nomina");

					Application.DoEvents();
					imagen_articul("imagen_articul");

					Application.DoEvents();
					imagen_files("image_files");

					Application.DoEvents();
					// cambiamovart is the last step. The closing message appears once every step
					// has returned, whatever each step created or skipped.
					cambiamovart();
					MessageBox.Show("terminado...");
				}
			}
		}
		
		/// <summary>
		/// Widens movimiento_articul.usuario to varchar(60) whenever the table exists. It makes no
		/// column test, so the ALTER COLUMN is sent on every run, and any SqlException it raises is
		/// discarded.
		/// </summary>
		private void cambiamovart()
		{
			string namefile = "movimiento_articul";
			// The existence query filters on TABLE_NAME alone, so a table with this name in any
			// schema of the current database makes the step go ahead.
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flagexists = false;
				string sql = "ALTER TABLE movimiento_articul alter column usuario varchar(60)";
				// The connection is opened just before the command. The only handler around
				// ExecuteNonQuery catches SqlException, so a failure inside Open would leave the
				// click handler.
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}
			}
		}

		/// <summary>
		/// Creates the image_files table when no table of that name exists. An existing table is
		/// left untouched, even if its columns differ from the ones listed here.
		/// </summary>
		private void imagen_files(string namefile)
		{
			string tablename = namefile;
			// The connection object is built before the existence check but is opened only on the
			// create path.
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				// The table name is spliced straight into the DDL, so namefile must be a plain
				// identifier with no spaces, brackets or quotes, or CREATE TABLE fails and the
				// error is shown.
				string sql = "CREATE TABLE " + tablename + "(" +
					"id int  IDENTITY(1,1) ," +
					"ticket varchar(90), " +
					"namefile varchar(90), " +
					"descripcion varchar(90), " +
					"nick varchar(50))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				// Closed after the CREATE attempt whether or not it threw, because the catch
				// handles the SqlException and execution falls through to here.
				conn.Close();
			}
		}

		/// <summary>
		/// Same create-if-missing pattern as imagen_files, for a table holding an identity id, a
		/// noid integer and a figura column of type text.
		/// </summary>
		private void imagen_articul(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(" +
					"id int  IDENTITY(1,1) ," +
					"noid int ,figura text)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
			}
		}


		/// <summary>
		/// Creates the table named by namefile with an identity id plus uuid, nofactura, importe,
		/// fecha and rfc. importe is int here, so stored amounts carry no decimals, while diot
		/// keeps its amounts as decimal(18,2).
		/// </summary>
		private void diot_nomina(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(" +
					"id int  IDENTITY(1,1) ,uuid varchar  (40) ,nofactura varchar(80), importe int, fecha datetime, rfc varchar(14))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
			}
		}

		/// <summary>
		/// Creates a smaller table with an identity id, uuid, an int importe and fecha. There is no
		/// rfc or nofactura column, unlike diot_nomina and diot_desc.
		/// </summary>
		private void diot_nc(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(" +
					"id int  IDENTITY(1,1) ,uuid varchar  (40) , importe int, fecha datetime)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
			}
		}

		/// <summary>
		/// Creates the same column set as diot_nomina (uuid, nofactura, int importe, fecha, rfc)
		/// under the name passed in.
		/// </summary>
		private void diot_desc(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(" +
					"id int  IDENTITY(1,1) ," +
					"uuid varchar  (40) ,nofactura varchar(80), importe int, fecha datetime,rfc varchar(14))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
			}
		}

		/// <summary>
		/// Creates the main diot table when it is missing. monto, importe, base, pago and descuento
		/// are decimal(18,2), and the identity id is the third column rather than the first.
		/// </summary>
		private void diot(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists;
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(" +
					"monto decimal (18,2) ,fecha datetime,id int  IDENTITY(1,1) ," +
					"rfc varchar  (14) ," +
					"uuid varchar  (40) ," +
					"impuesto varchar  (4) ,tasaocuota varchar  (10) ,importe decimal (18,2) ,base decimal (18,2) ,regimen varchar  (4) ," +
					"numid varchar  (40) ," +
					"name varchar  (300) ," +
					"paisj varchar  (2) ," +
					"lugarj varchar  (300),pago decimal(18,2), fecha_pago datetime, tipo varchar(11),tipofactor varchar(10), descuento decimal(18,2),cp varchar(8), franja_fronteriza varchar(1))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
				// The closing message sits after the try/catch, so it appears after the CREATE
				// attempt on both of its outcomes.
				MessageBox.Show("Tabla creada...");
			}
		}

		/// <summary>
		/// Adds c_ObjetoImp varchar(2), rfc varchar(13) and sucursal varchar(30) to each of
		/// articul_captura, articul and pedidos, one column per block, nine blocks in all. Each
		/// block reruns the existence query and skips its table when missing. Otherwise it sends an
		/// ALTER TABLE ADD on a new connection, and a SqlException there is swallowed so the next
		/// block still runs; SQL Server raises one when the column is already present.
		/// </summary>
		private void modifcararticul()
		{
			string namefile = "articul_captura";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				// flag becomes true only when the DataTable returned by readdataset has a column
				// with this name. The loop body never reads the row itself, so one matching row or
				// several give the same result.
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("c_ObjetoImp"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul_captura ADD c_ObjetoImp varchar(2)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				//no existe
			}
			// Every block re-queries even when the table name has not changed, which keeps the
			// nine blocks independent: any one of them can be moved or removed without touching
			// the others.
			namefile = "articul_captura";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("rfc"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul_captura ADD rfc varchar(13)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}

			namefile = "articul_captura";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("sucursal"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul_captura ADD sucursal varchar(30)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}

			// articul receives the same three columns with the same types as articul_captura, in
			// the same order.
			namefile = "articul";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("c_ObjetoImp"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul ADD c_ObjetoImp varchar(2)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			namefile = "articul";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("rfc"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul ADD rfc varchar(13)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}

			namefile = "articul";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("sucursal"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE articul ADD sucursal varchar(30)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}


			// pedidos is handled the same way. modifica_pedidos, called later from the click
			// handler, adds fecha_upload and fecha_autorizada to the same table.
			namefile = "pedidos";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("c_ObjetoImp"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE pedidos ADD c_ObjetoImp varchar(2)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			namefile = "pedidos";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("rfc"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE pedidos ADD rfc varchar(13)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}

			namefile = "pedidos";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("sucursal"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE pedidos ADD sucursal varchar(30)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Widens unidadesmedida.unidad to varchar(30) whenever the table exists, with no column
		/// test. Any SqlException is discarded, so a change the server rejects, for example because
		/// stored values do not fit, passes without a message.
		/// </summary>
		private void cambiaum()
		{
			string namefile = "unidadesmedida";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flagexists = false;
				string sql = "ALTER TABLE unidadesmedida alter column unidad varchar(30)";
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}
			}
		}


		/// <summary>
		/// Creates proyectos when it is missing, with an identity id and columns for project,
		/// sub-project, client number, dates, duration, budget and contact data. The closing
		/// message follows the try/catch, so it appears after either outcome of the CREATE.
		/// </summary>
		private void proyectos()
		{
			string tablename = "proyectos";
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(id int IDENTITY(1,1) NOT NULL, proyecto varchar(50), " +
					"usuario varchar(60), cuenta varchar(18)," +
					"subproyecto varchar(50),cliente int, abierto varchar(2),noticket varchar(20),fecha datetime,fechaini datetime, duracion int, presupuesto decimal(20,2),comentario varchar(100),desarrolla varchar(60),grupo varchar(40),seriada varchar(2),telefono varchar(14))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
				MessageBox.Show("Tabla creada...");
			}
		}

		/// <summary>
		/// Creates the table named by milibreria.proyectos_remark. Each comment is tied to a
		/// project by the noproy value only, since no foreign key is declared.
		/// </summary>
		private void proyectos_comentarios(string namefile)
		{
			string tablename = namefile;
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(id int IDENTITY(1,1) NOT NULL, noproy int, fecha datetime, comentario varchar(100))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conn.Close();
				MessageBox.Show("Tabla creada...");
			}
		}

		/// <summary>
		/// Creates the table named by nametables (nom_tc from the handler) when it is missing.
		/// montoautoriza and minimo are decimal(18,2). An existing table is not checked for
		/// columns.
		/// </summary>
		private void relaciontc(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(usuario varchar(30), notc varchar(19),num_empleado int,montoautoriza decimal(18,2),minimo decimal(18,2),fv datetime, cuenta varchar(20))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Adds modo, regimenfiscal, impuesto and tasa to nom_conceptos in one ALTER TABLE
		/// statement. The four columns are added together or not at all: if any of them already
		/// exists, the whole statement fails and the exception is swallowed.
		/// </summary>
		private void modifica_nom_conceptos()
		{
			string namefile = "nom_conceptos";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("modo"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					// tasa is decimal(18,6), so it keeps six decimal places; a rate entered as
					// 0.16 is stored as 0.160000.
					string sql = "ALTER TABLE nom_conceptos ADD modo varchar(2),regimenfiscal varchar(3)" +
					",impuesto varchar  (3) ,tasa decimal (18,6)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				//no existe
			}
		}

		/// <summary>
		/// Widens nom_conceptos.modo to varchar(15), but only when the flag test finds no modo
		/// column in the DataTable returned by the existence query. It relies on
		/// modifica_nom_conceptos having added modo first. If modo is absent from the table, the
		/// ALTER COLUMN fails and the error is ignored.
		/// </summary>
		private void modifica_nom_conceptos2()
		{
			string namefile = "nom_conceptos";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("modo"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE nom_conceptos alter column modo varchar(15)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				//no existe
			}
		}

		/// <summary>
		/// Create-only step for the table named by milibreria.nom_historia_aguinaldo. When the
		/// table already exists, nothing is compared or added, so a column added to this literal
		/// later reaches only databases that lack the table.
		/// </summary>
		private void nom_historia_aguinaldo(string nametable)
		{
			string tablename = nametable;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				// excep1num to excep6num are decimal(14,2) in this table, and email is
				// varchar(100), wider than the 50 used in nom_empleados_aguinaldo.
				string sql = "CREATE TABLE " + nametable + "(num_empleado  int ,nombre varchar  (60) ,direccion varchar  (50) ,colonia varchar  (50) ,delegacion varchar  (50) ,ciudad varchar  (50) ,estado varchar  (50) ,cp varchar  (9) ,telefono varchar  (20) ,rfc varchar  (20) ,curp varchar  (50) ,imss varchar  (50) ,infonavit varchar  (50) ,sar varchar  (50) ,salariodiario decimal (14,2) ,pago decimal (14,2) ,departamento varchar  (30) ,seleccionado varchar  (10) ,fecha_desactivado datetime,fecha_alta datetime,activo varchar  (1) ,calculoimss varchar  (1) ,csubempleo decimal (14,2) ,cisr decimal (14,2) ,cimss decimal (14,2) ,sneto decimal (14,2) ,fecha_ini datetime,fecha_fin datetime,excep1num decimal (14,2) ,excep1nom varchar  (50) ,excep2num decimal (14,2) ,excep2nom varchar  (50) ,excep3num decimal (14,2) ,excep3nom varchar  (50) ,excep4num decimal (14,2) ,excep4nom varchar  (50) ,totalexcep_deducible decimal (14,2) ,excep5num decimal (14,2) ,excep5nom varchar  (50) ,excep6num decimal (14,2) ,excep6nom varchar  (50) ,comentario varchar  (50) ,prestamoinfonavit decimal (14,2) ,retiroinfonavitSN varchar  (1) ,retiroinfonavit decimal (14,2) ,saldoinfonavit decimal (14,2) ,prestaciondinero decimal (14,2) ,pensionados decimal (14,2) ,invalidez decimal (14,2) ,cesentia decimal (14,2) ,Puesto varchar  (30) ,regimencontratacion varchar  (255) ,banco varchar  (4) ,clabe varchar  (20) ,TipoContrato varchar  (20) ,TipoJornada varchar  (20) ,riesgo varchar  (3) ,FechaPago datetime,Periocidad varchar  (15) ,Timbrado varchar  (2) ,UUID varchar  (40) ,NoFacturaSHCP varchar  (20) ,NoFactura  int ,elPassword varchar  (8) ,sdn decimal (14,2) ,consecutivo  int ,usuario varchar  (30) ,email varchar  (100) ,datedes datetime,diasdes  int ,datereturn datetime,diasvac  int ,diasagui  int ,porvac decimal (10,2) ,sdi decimal (10,2) ,facint decimal (12,4) ,pais varchar  (3) ,tiponomina varchar  (2) ,sindicalizado varchar  (2) ,moneda varchar  (25) ,regpatron varchar  (15) ,forma_infonavit varchar  (11) ,qpago_infonavit decimal (12,2) ,isrcalculado decimal (12,3))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for the table named by milibreria.exepciones_aguinaldo. Its columns
		/// follow the employee layout, ending with imssexento and imssgrabado in decimal(14,2).
		/// </summary>
		private void exepciones_aguinaldo(string nametable)
		{
			string tablename = nametable;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + nametable + "(num_empleado  int ,nombre varchar  (60) ,direccion varchar  (50) ,colonia varchar  (50) ,delegacion varchar  (50) ,ciudad varchar  (50) ,estado varchar  (50) ,cp varchar  (9) ,telefono varchar  (20) ,rfc varchar  (20) ,curp varchar  (20) ,imss varchar  (50) ,infonavit varchar  (50) ,sar varchar  (50) ,salariodiario decimal (14,2) ,pago decimal (10,2) ,departamento varchar  (30) ,seleccionado varchar  (1) ,fecha_desactivado datetime,fecha_alta datetime,activo varchar  (1) ,calculoimss varchar  (1) ,csubempleo decimal (14,2) ,cisr decimal (14,2) ,cimss decimal (14,2) ,sneto decimal (14,2) ,fecha_ini datetime,fecha_fin datetime,excep1num decimal (14,2) ,excep1nom varchar  (50) ,excep2num decimal (14,2) ,excep2nom varchar  (50) ,excep3num decimal (14,2) ,excep3nom varchar  (50) ,excep4num decimal (14,2) ,excep4nom varchar  (50) ,totalexcep_deducible decimal (14,2) ,comentario varchar  (50) ,usuario varchar  (30) ,consecutivo  int ,excep5num decimal (14,2) ,excep5nom varchar  (50) ,excep6num decimal (14,2) ,excep6nom varchar  (50) ,imssexento decimal (14,2) ,imssgrabado decimal (14,2) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for the table named by milibreria.nom_empleados_aguinaldo. In this
		/// table excep1num to excep6num are int, and modifinomina does not alter this table, so
		/// they stay int.
		/// </summary>
		private void nom_empleados_aguinaldo(string nametable)
		{
			string tablename = nametable;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + nametable + "(num_empleado int ,nombre varchar  (60) ,direccion varchar  (50) ,colonia varchar  (50) ,delegacion varchar  (50) ,ciudad varchar  (50) ,estado varchar  (50) ,cp varchar  (9) ,telefono varchar  (20) ,rfc varchar  (20) ,curp varchar  (50) ,imss varchar  (50) ,infonavit varchar  (50) ,sar varchar  (50) ,salariodiario decimal (14,2),pago decimal (14,2),departamento varchar  (30) ,seleccionado varchar  (10) ,fecha_desactivado datetime,fecha_alta datetime,activo varchar  (1) ,calculoimss varchar  (1) ,csubempleo decimal (14,2),cisr decimal (14,2),cimss decimal (14,2),sneto decimal (14,2),fecha_ini datetime,fecha_fin datetime,excep1num  int ,excep1nom varchar  (50) ,excep2num  int ,excep2nom varchar  (50) ,excep3num  int ,excep3nom varchar  (50) ,excep4num  int ,excep4nom varchar  (50) ,totalexcep_deducible decimal (14,2),excep5num  int ,excep5nom varchar  (50) ,excep6num  int ,excep6nom varchar  (50) ,comentario varchar  (50) ,prestamoinfonavit decimal (14,2),retiroinfonavitSN varchar  (1) ,retiroinfonavit decimal (14,2),saldoinfonavit decimal (14,2),prestaciondinero decimal (14,2),pensionados decimal (14,2),invalidez decimal (14,2),cesentia decimal (14,2),Puesto varchar  (30) ,regimencontratacion varchar  (255) ,banco varchar  (4) ,clabe varchar  (20) ,TipoContrato varchar  (20) ,TipoJornada varchar  (20) ,riesgo varchar  (3) ,FechaPago datetime,Periocidad varchar  (15) ,Timbrado varchar  (2) ,UUID varchar  (40) ,NoFacturaSHCP varchar  (20) ,NoFactura  int ,elPassword varchar  (8) ,sdn decimal (14,2),consecutivo  int ,usuario varchar  (30) ,email varchar  (50) ,datedes datetime,diasdes  int ,datereturn datetime,diasvac  int ,diasagui  int ,porvac decimal (10,2) ,sdi decimal (10,2) ,facint decimal (12,4) ,pais varchar  (3) ,tiponomina varchar  (2) ,sindicalizado varchar  (2) ,moneda varchar  (25) ,regpatron varchar  (15) ,isrcalculado decimal (12,3),forma_infonavit varchar(11),qpago_infonavit decimal(18,2) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Converts excep1num to excep6num to decimal(18,2) in nom_empleados_calc, nom_empleados
		/// and nom_empleados_historia, one block and one connection per table. Within a block the
		/// six ALTERs share a single try. A SqlException on, say, excep3num therefore leaves
		/// excep4num to excep6num unchanged for that table, while the next table is still
		/// processed.
		/// </summary>
		private void modifinomina()
		{
			string namefile = "nom_empleados_calc";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				string sql = "";
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				try
				{
					// ALTER COLUMN converts the stored values in place: an int value of 7 becomes
					// 7.00, and values already in decimal(18,2) stay as they are.
					sql = "ALTER TABLE nom_empleados_calc alter column excep1num decimal(18,2)";
					SqlCommand insert1 = new SqlCommand(sql, conn);
					insert1.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_calc alter column excep2num decimal(18,2)";
					SqlCommand insert2 = new SqlCommand(sql, conn);
					insert2.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_calc alter column excep3num decimal(18,2)";
					SqlCommand insert3 = new SqlCommand(sql, conn);
					insert3.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_calc alter column excep4num decimal(18,2)";
					SqlCommand insert4 = new SqlCommand(sql, conn);
					insert4.ExecuteNonQuery();
					sql = "ALTER TABLE nom_empleados_calc alter column excep5num decimal(18,2)";
					SqlCommand insert5 = new SqlCommand(sql, conn);
					insert5.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_calc alter column excep6num decimal(18,2)";
					SqlCommand insert6 = new SqlCommand(sql, conn);
					insert6.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}
			}
			else
			{
				//no existe
			}
			// Same six conversions for nom_empleados. A missing table skips straight to the next
			// block.
			namefile = "nom_empleados";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				string sql = "";
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				try
				{
					sql = "ALTER TABLE nom_empleados alter column excep1num decimal(18,2)";
					SqlCommand insert1 = new SqlCommand(sql, conn);
					insert1.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados alter column excep2num decimal(18,2)";
					SqlCommand insert2 = new SqlCommand(sql, conn);
					insert2.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados alter column excep3num decimal(18,2)";
					SqlCommand insert3 = new SqlCommand(sql, conn);
					insert3.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados alter column excep4num decimal(18,2)";
					SqlCommand insert4 = new SqlCommand(sql, conn);
					insert4.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados alter column excep5num decimal(18,2)";
					SqlCommand insert5 = new SqlCommand(sql, conn);
					insert5.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados alter column excep6num decimal(18,2)";
					SqlCommand insert6 = new SqlCommand(sql, conn);
					insert6.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}
			}
			else
			{
				//no existe
			}
			// Same six conversions for nom_empleados_historia, the last of the three payroll
			// tables.
			namefile = "nom_empleados_historia";
			exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				string sql = "";
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				try
				{
					sql = "ALTER TABLE nom_empleados_historia alter column excep1num decimal(18,2)";
					SqlCommand insert1 = new SqlCommand(sql, conn);
					insert1.ExecuteNonQuery();
					sql = "ALTER TABLE nom_empleados_historia alter column excep2num decimal(18,2)";
					SqlCommand insert2 = new SqlCommand(sql, conn);
					insert2.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_historia alter column excep3num decimal(18,2)";
					SqlCommand insert3 = new SqlCommand(sql, conn);
					insert3.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_historia alter column excep4num decimal(18,2)";
					SqlCommand insert4 = new SqlCommand(sql, conn);
					insert4.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_historia alter column excep5num decimal(18,2)";
					SqlCommand insert5 = new SqlCommand(sql, conn);
					insert5.ExecuteNonQuery();

					sql = "ALTER TABLE nom_empleados_historia alter column excep6num decimal(18,2)";
					SqlCommand insert6 = new SqlCommand(sql, conn);
					insert6.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}


			}
			else
			{
				//no existe
			}
		}

		/// <summary>
		/// Creates the table named by milibreria.clientes_ex with an identity id, a nocli customer
		/// number and address and contact columns. An existing table is left as is;
		/// modifcaclientesex later adds haysucursal to it.
		/// </summary>
		private void clientes_extention(string tablaes)
		{
			System.Data.DataTable exist = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (exist.Rows.Count > 0)
			{
				//yaexiste
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablaes + "(id int  IDENTITY(1,1) ,nocli int,nombre varchar  (200) ,direccion varchar  (120) ,colonia varchar  (80) ,ciudad varchar  (80) ,estado varchar  (60) ,cp varchar  (7) ,rfc varchar  (15),sucursal varchar(15),email varchar(60),telefono varchar(60), contacto varchar(99))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Two paths. If the table exists and the flag test finds no RegFiscal column, it tries to
		/// add RegFiscal and then haysucursal. If the table is missing, it creates it with both
		/// columns already present and indexes rfc.
		/// </summary>
		private void crearclientes_2020(string tablaes)
		{

			System.Data.DataTable exist = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (exist.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow schipts in exist.Rows)
				{
					if (exist.Columns.Contains("RegFiscal"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + tablaes + " ADD RegFiscal varchar(3)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
					// haysucursal is tried only inside the same flag branch as RegFiscal, so on an
					// existing table both are attempted or neither. Each ALTER has its own try, so
					// a failure of the first does not stop the second.
					sql = "ALTER TABLE " + tablaes + " ADD haysucursal varchar(2)";
					conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				// A newly created table already has RegFiscal varchar(3) and haysucursal
				// varchar(2). The ALTER branch above matters only for an existing table that lacks
				// them.
				string sql = "CREATE TABLE " + tablaes + "([nocli][int] ,[tipo] [nvarchar] (7) NULL" +
				",[codigo] [nvarchar] (40) NULL" +
				",[nombre] [nvarchar] (200) NULL" +
				",[direccion] [nvarchar] (120) NULL" +
				",[colonia] [nvarchar] (80) NULL" +
				",[ciudad] [nvarchar] (80) NULL" +
				",[estado] [nvarchar] (60) NULL" +
				",[cp] [nvarchar] (7) NULL" +
				",[rfc] [nvarchar] (15) NULL" +
				",[curp] [nvarchar] (25) NULL" +
				",[dob] [datetime] NULL" +
				",[edad] [int] NULL" +
				",[edocivil] [nvarchar] (15) NULL" +
				",[telefono] [nvarchar] (20) NULL" +
				",[cel] [nvarchar] (14) NULL" +
				",[email] [varchar] (150) NULL" +
				",[falta] [datetime] NULL" +
				",[nacionalidad] [nvarchar] (50) NULL" +
				",[sexo] [nvarchar] (10) NULL" +
				",[nick] [nvarchar] (30) NULL" +
				",[tipoid] [nvarchar] (20) NULL" +
				",[numid] [nvarchar] (50) NULL" +
				",[banco] [nvarchar] (50) NULL" +
				",[numcuenta] [nvarchar] (20) NULL" +
				",[clabe] [nvarchar] (20) NULL" +
				",[aba] [nvarchar] (20) NULL" +
				",[routing] [nvarchar] (20) NULL" +
				",[tipocuenta] [nvarchar] (25) NULL" +
				",[paisorigen] [nvarchar] (50) NULL" +
				",[credito] [float] NULL" +
				",[diascred] [float] NULL" +
				",[usuario] [nvarchar] (30) NULL" +
				",[descp] [decimal](14, 2) NULL" +
				",[password] [varchar] (10) NULL" +
				",[codigocte] [varchar] (150) NULL" +
				",[cambiopwd] [varchar] (2) NULL" +
				",[creddisponible] [decimal](18, 2) NULL" +
				",[diascredito] [varchar] (2) NULL" +
				",nocli_ant int,consuc varchar(2),RegFiscal varchar(3),haysucursal varchar(2))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				// The index name has milibreria.Usuario appended; with Usuario equal to user1 it
				// becomes clientes_2020_indx2user1. The index covers rfc and is created on the
				// same open connection, only on the create path.
				string cadindx = "clientes_2020_indx2" + milibreria.Usuario;
				string sqlindx = "CREATE INDEX " + cadindx + "  ON " + tablaes + " (rfc)";
				insert = new SqlCommand(sqlindx, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Creates a two-column counter table (noid, nick) and seeds it with one row of noid 1 and
		/// nick 'inicial', with no prompt. An existing table is not reseeded.
		/// </summary>
		private void paracontadorclientes(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(noid int,nick varchar(30))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					// The seed row goes through milibreria.insertaregistro, not the open conn. It
					// runs only if CREATE TABLE did not throw, because it sits inside the same
					// try.
					milibreria.insertaregistro("insert into " + tablename + "(noid,nick) values (" + pinicial + ",'inicial')");
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Adds vercfdi varchar(4) to poliza_itemIII when that table exists and the flag test finds
		/// no such column. If the table is missing, nothing is created.
		/// </summary>
		private void crearpol_item2()
		{
			string namefile = "poliza_itemIII";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("vercfdi"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + namefile + " ADD vercfdi varchar  (4)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}

		}

		/// <summary>
		/// Creates the per-user header table polhd_ followed by milibreria.Usuario, with a bigint
		/// identity nopoliza, then an index on nopoliza. For Usuario user1 the table is polhd_user1
		/// and the index is polhd_indx_user1.
		/// </summary>
		private void crearheadpoliza()
		{
			string namefile = "polhd_" + milibreria.Usuario;
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + namefile + " (nopoliza bigint IDENTITY(1,1) NOT NULL, referencia varchar(100),fecha datetime,comentario varchar(200), debe decimal(18,2), haber decimal(18,2), tipo varchar(1), usuario varchar(30), noploperiodo int, remark varchar(200))";
				SqlCommand insert = new SqlCommand(sql, conn);

				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				// The index statement runs on the same connection right after the CREATE TABLE,
				// with its own try, so its error is reported separately from the table's.
				string mindx = "polhd_indx_" + milibreria.Usuario;
				sql = "CREATE INDEX " + mindx + "  ON " + namefile + " (nopoliza)";
				insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		private void crearcartaporte(string tables)
		{
			string tablename = tables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yaexiste
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
			}
		}

		/// <summary>
		/// Create-only step for the supplier table named by milibreria.tablaproveedores. Unlike
		/// most create steps, a SqlException from this CREATE is dropped without a message.
		/// </summary>
		private void crearproveedor(string tables)
		{
			string tablename = tables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yaexiste
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				// The \t sequences put tab characters into the SQL text, where they act only as
				// whitespace between column definitions.
				string sql = "CREATE TABLE " + tablename + "(noprov int ,nombre varchar(250) ,direccion varchar(60) ," +
					"\tcolonia varchar(50) ,ciudad varchar(50) ,estado varchar(50) ,cp varchar(10) ,telefonos varchar(50) ,contacto varchar(50) ,tel varchar(50) ,cuenta varchar(20) ,descuenta varchar(50) ,rfc varchar(50) ,diascred int " +
					",credito decimal(10, 2) ,retieneisr varchar(2) ,porisr decimal(10, 2) ,iva varchar(10) ,poriva decimal(10, 2) ,fechaalta datetime ,nick varchar(30) ,retencioncedular decimal(10, 2) ,tipoprov varchar(24) ,ivaretenido decimal(10, 2) ,periodo varchar(30) ,diottipo varchar(12) ,diottoper varchar(30) ," +
					"\tdiotidfiscal varchar(30) ,nombreext varchar(60) ,paisres varchar(60) ,nacionalidad varchar(60) ,provimporta varchar(1) ,imitecredito decimal(10, 2) ,email varchar(50) ,curp varchar(25) ,usuario varchar(30),provant int)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException)
				{
				}
			}
		}

		/// <summary>
		/// Creates the supplier counter (noprov, nick, nopolant) and seeds one row from a number
		/// the user types. An existing table is neither prompted for nor reseeded.
		/// </summary>
		private void contador_prov(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 0;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(noprov int, nick varchar(30),nopolant int)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					// The dialog result is not checked here, so the seed row is inserted once the
					// prompt closes, using whatever text myvalue then holds; it starts as "0".
					milibreria.InputBox("Favor de escribir el numero que inicia el contador de proveedores?", "Numero Inicial proveedor", ref myvalue);
					// The stored value is the typed number minus one when retornaentero64 gives a
					// positive result: a typed 100 stores 99. A result of zero or below is stored
					// unchanged, so 0 stores 0.
					if (milibreria.retornaentero64(myvalue) > 0) pinicial = milibreria.retornaentero64(myvalue) - 1;
					else pinicial = milibreria.retornaentero64(myvalue);

					milibreria.insertaregistro("insert into " + tablename + "(noprov,nick) values (" + pinicial + ",'inicial')");
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Same prompt-and-seed pattern as contador_prov, for the poliza counter. The seed row
		/// fills only nopoliza and nick, leaving referencia, fecha, comentario, debe, haber, tipo
		/// and nopolant null.
		/// </summary>
		private void contador_poliza(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 0;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(nopoliza int,referencia varchar(100),fecha datetime,comentario varchar(200),debe decimal(18,2),haber  decimal(18,2),tipo varchar(1), nick varchar(30),nopolant int)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					milibreria.InputBox("Favor de escribir el numero que inicia el contador de polizas?", "Numero Inicial poliza", ref myvalue);
					// A typed 1 stores 0 and a typed 250 stores 249. A value for which
					// retornaentero64 returns zero or less is stored as returned.
					if (milibreria.retornaentero64(myvalue) > 0) pinicial = milibreria.retornaentero64(myvalue) - 1;
					else pinicial = milibreria.retornaentero64(myvalue);

					milibreria.insertaregistro("insert into " + tablename + "(nopoliza,nick) values (" + pinicial + ",'inicial')");
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Adds haysucursal as varchar(3) to the table named by milibreria.clientes_ex when the
		/// flag test finds no such column. crearclientes_2020 gives its own table the same column
		/// as varchar(2).
		/// </summary>
		private void modifcaclientesex()
		{
			string namefile = milibreria.clientes_ex;
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in exists.Rows)
				{
					if (exists.Columns.Contains("haysucursal"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + namefile + " ADD haysucursal varchar(3)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				//no existe
			}
		}

		/// <summary>
		/// Create-only step for the table passed in (auxiliar_tc from the handler), with debe,
		/// haber and saldo as decimal(18,2) and a noticket column.
		/// </summary>
		private void auxiliarcaja(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(usuario varchar(30), notc varchar(19),num_empleado int,debe decimal(18,2),haber decimal(18,2),saldo decimal(18,2),fecha datetime, cuenta varchar(20),noticket varchar(20))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Unlike the readdataset steps, this one runs its existence query itself through a
		/// SqlDataReader on one connection, then sends its ALTERs on that same connection. There is
		/// no Rows.Count gate: with no matching table the loop never runs, flag stays false, and
		/// the ALTERs are tried against a missing table, ending in a SqlException that the inner
		/// handler swallows.
		/// </summary>
		private void modifica_ada(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				// Load reads the whole result set into schemaTable before any ALTER command is
				// created on the same connection.
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("pago"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					// The six ALTERs share one try, so they stop at the first failure. If pago is
					// already in the table, the first ADD fails and fechapago through
					// nocomplemento are not attempted on this run.
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add pago decimal(18,2)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add fechapago datetime";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add referencia varchar(50)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add foliocomplemento varchar(40)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add fechacomplemento datetime";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add nocomplemento varchar(20)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// Same reader-based pattern as modifica_ada, for the table passed in (filesxml_ingresos).
		/// FormaPago, MetodoPago and subtotal go in one ALTER statement, so they are added together
		/// or not at all.
		/// </summary>
		private void modifica_ada2(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("FormaPago"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add FormaPago varchar(4), MetodoPago varchar(4), subtotal decimal(20,2)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// Same reader-based pattern, adding only uuidnc varchar(50) to the table passed in. A
		/// failed ADD, for example when the column exists, is swallowed.
		/// </summary>
		private void modifica_ada3(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("uuidnc"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add uuidnc varchar(50)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// The existence check uses tablaes, but the CREATE statement spells out xmlcxc, so check
		/// and result agree only when xmlcxc is passed, as the click handler does.
		/// </summary>
		private void ada_CXP(string tablaes)
		{
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE xmlcxc(id int  IDENTITY(1,1) ,nombrefile varchar  (100) ,proveedor_cliente varchar  (200) ,cheque varchar  (20) ,usuario varchar  (30) ,leido varchar  (1) ,tipo varchar  (50) ,factura varchar  (50) ,ruta varchar  (200) ,uuid varchar  (50) ,fechafac datetime,fechaup datetime,monto decimal (12,2) ,readtype varchar  (2) ,cuentabanco varchar  (20) ,receptor varchar  (200) ,serie varchar  (40) ,moneda varchar  (20) ,tc decimal (12,4) ,nopoliza varchar  (20) ,depositos decimal (18,2) ,rfc varchar  (15) ,iva decimal (18,2) ,isrret decimal (18,2) ,ivaret decimal (18,2) ,pago decimal (18,2) ,fechapago datetime,referencia varchar  (50) ,foliocomplemento varchar  (18) ,fechacomplemento datetime)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for obrador_tipos, with an identity id, a tipo of up to 20 characters
		/// and usuario.
		/// </summary>
		private void tipos()
		{
			string namefile = "obrador_tipos";
			SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				conn.Open();
				string sql = "CREATE TABLE obrador_tipos(id int  IDENTITY(1,1) ,tipo varchar  (20) ,usuario varchar  (30) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Two paths. An existing table gets serie varchar(15) when the flag test finds no such
		/// column. A missing table is created with serie already in it and seeded with the starting
		/// invoice number. The seed row leaves serie null.
		/// </summary>
		private void parafacturas(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow schipts in existing.Rows)
				{
					if (existing.Columns.Contains("serie"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + tablename + " ADD serie varchar(15)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				long pinicial = 0;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(nofactura int,nick varchar(30),serie varchar(15))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					milibreria.InputBox("Favor de escribir el numero que inicia el contador de facturas?", "Numero Inicial Factura", ref myvalue);
					// A typed 1000 stores 999, and a typed 0 stores 0. As in the other counters,
					// the prompt's dialog result is not checked before the insert.
					if (milibreria.retornaentero64(myvalue) > 0) pinicial = milibreria.retornaentero64(myvalue) - 1;
					else pinicial = milibreria.retornaentero64(myvalue);
					milibreria.insertaregistro("insert into " + tablename + "(nofactura,nick) values (" + pinicial + ",'inicial')");

				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Creates the counter table named by milibreria.Complemento_cobranza_CFDI with mynumero
		/// and usuario, and seeds one row from the typed number minus one when that number is
		/// positive. A typed 1 stores 0.
		/// </summary>
		private void complemento_contador(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 0;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(mynumero int,usuario varchar(30))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					milibreria.InputBox("Favor de escribir el numero que inicia el complemento", "Numero Inicial Complemento", ref myvalue);
					if (milibreria.retornaentero64(myvalue) > 0) pinicial = milibreria.retornaentero64(myvalue) - 1;
					else pinicial = milibreria.retornaentero64(myvalue);
					milibreria.insertaregistro("insert into " + tablename + "(mynumero,usuario) values (" + pinicial + ",'inicial')");

				}
				catch (SqlException e)
				{
					MessageBox.Show("error " + e.ToString());
				}
			}
		}

		/// <summary>
		/// Adds nofactura, uuid, status and canceluuid to the complement counter table through four
		/// ALTERs in one try. If nofactura is already present, the first ADD fails and the other
		/// three are not tried on this run.
		/// </summary>
		private void modifica_complemento_contador(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("nofactura"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add nofactura varchar(25)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add uuid varchar(50)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add status varchar(2)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add canceluuid varchar(50)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// Adds remark varchar(200) to the table passed in when it exists and the flag test finds
		/// no such column. crearheadpoliza already creates polhd_ tables with remark.
		/// </summary>
		private void modifica_poliza_head(string tablaes)
		{
			System.Data.DataTable exist = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (exist.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow schipts in exist.Rows)
				{
					if (exist.Columns.Contains("remark"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + tablaes + " ADD remark varchar(200)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
			else
			{
				//no existe
			}
		}

		/// <summary>
		/// Same reader-based pattern, adding cuenta_anterior varchar(20) to the table passed in
		/// (catalogo from the handler).
		/// </summary>
		private void modifica_catalogo(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("cuenta_anterior"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add cuenta_anterior varchar(20)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// The flag is keyed on modo, but the first ALTER adds uuidcomplemento. If uuidcomplemento
		/// already exists, that first ADD fails, and modo, conciliado, blacklist and partida are
		/// skipped with it, since all five share one try.
		/// </summary>
		private void ada_CXP2(string tablaes)
		{
			string strCommandx = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'";
			SqlConnection Conn = new SqlConnection(milibreria.strCadConexion);

			SqlCommand cmdExists = new SqlCommand(strCommandx, Conn);
			Conn.Open();
			DataTable schemaTable = new DataTable();
			try
			{
				Application.DoEvents();
				SqlDataReader sqlReader = cmdExists.ExecuteReader();
				schemaTable.Load(sqlReader);
				bool flag = false;
				foreach (System.Data.DataRow script in schemaTable.Rows)
				{
					if (schemaTable.Columns.Contains("modo"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					try
					{
						string sql;
						sql = "alter TABLE " + tablaes + " add uuidcomplemento varchar  (50)";
						SqlCommand insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add modo varchar  (1) ";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add conciliado varchar  (1)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add blacklist varchar  (2)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
						sql = "alter TABLE " + tablaes + " add partida varchar  (500)";
						insert2 = new SqlCommand(sql, Conn);
						insert2.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
				sqlReader.Close();
			}
			catch (System.Exception x)
			{
				MessageBox.Show("error " + x.ToString());
			}
			Conn.Close();
		}

		/// <summary>
		/// Creates poliza_item_vtas when it is missing, then an index on nopoliza whose name ends
		/// with milibreria.Usuario. For Usuario user1 the index is politem_vtasuser1.
		/// </summary>
		private void crearpol_vtas()
		{
			string namefile = "poliza_item_vtas";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + namefile + " (nopoliza int,referencia varchar(250),cuenta varchar(20),debe decimal(18,2), haber decimal(18,2),fecha datetime, descripcion varchar(200), desccta varchar(200), agencia varchar(250), noprov int, proveedor varchar(250), nocheque varchar(20), usuario varchar(30), tc decimal(18,4), venta decimal(18,2), beneficiario varchar(80), bancoorigen varchar(4), bancodestino varchar(4), UUID varchar(50), id int, tipocta varchar(10), monto decimal(18,2), cadena varchar(50), metodopago varchar(40), reconcilia varchar(2), moneda varchar(20),cuentadestino varchar(20),nick varchar(30),nofactura bigint)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				string mindx = "politem_vtas" + milibreria.Usuario;
				sql = "CREATE INDEX " + mindx + "  ON " + namefile + " (nopoliza)";
				insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Creates the purchase-order counter and, only when the prompt returns OK, stores the
		/// typed number as is, with no minus one: a typed 500 stores 500. If the prompt is
		/// cancelled, the table stays empty, and later runs do not prompt again because they check
		/// only that the table exists.
		/// </summary>
		private void contador_orden_compra(string nametables)
		{
			string tablename = nametables;

			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(noid int,nick varchar(30))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
					string myvalue = "0";
					if (milibreria.InputBox("Cuidado", "dame el numero de orden de compra con el que inicias", ref myvalue) == DialogResult.OK)
					{
						milibreria.insertaregistro("insert into " + tablename + "(noid,nick) values (" + milibreria.retornaentero64(myvalue) + ",'inicial')");
					}
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for the table passed in (parcialidad from the handler). monto and pago
		/// are decimal(12,2), and cuantos and de are plain ints.
		/// </summary>
		private void parcialidades(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(nofactura int,usuario varchar(30),nick varchar(30),monto decimal(12,2),fecha datetime,cuantos int,de int,pago decimal(12,2))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for the table passed in (gastosruta from the handler), with an identity
		/// id and an id_OyD integer that links each expense to another row by value only.
		/// </summary>
		private void gastos_x_ruta(string nametables)
		{
			string tablename = nametables;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(id int  IDENTITY(1,1) ,id_OyD int,nombregasto varchar(200),monto decimal(18,2),cuenta varchar(15))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for the fixed table gestion, with an identity consecutivo, sender and
		/// target nick columns, dates and status text.
		/// </summary>
		private void gestion_table()
		{
			string tablename = "gestion";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE gestion(consecutivo int  IDENTITY(1,1) ,nick varchar  (50) ,objetivo varchar  (255) ,fecha datetime,atendido varchar  (3) ,nick_destino varchar  (50) ,nombre varchar  (200) ,modo varchar  (20) ,fecha_atencion datetime,tipo_dct varchar  (40) ,nodct varchar  (40) ,usuario varchar  (50) ,hora varchar  (10) ,fecha_termina datetime,titulo varchar  (100) ,key_info varchar  (90) ,telefono varchar  (11) ,sms varchar  (30),grupo varchar(40) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// The existence check uses tablaes, but the CREATE statement spells out driverlicense, so
		/// the two agree only when that name is passed, as the click handler does.
		/// </summary>
		private void driverlicense(string tablaes)
		{
			System.Data.DataTable exist = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (exist.Rows.Count > 0)
			{
				//yaexiste

			}
			else
			{
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE driverlicense(id int  IDENTITY(1,1) ,rfc varchar(13), license varchar(30), categoria varchar(10),fechaexp datetime, fechavence datetime, aviso int, telefono varchar(10), email varchar(40))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Adds fecha_upload and fecha_autorizada to the table passed in, in one ALTER statement
		/// keyed on fecha_upload. If either column is already present, the statement fails as a
		/// whole and the error is swallowed.
		/// </summary>
		private void modifica_pedidos(string tablas)
		{
			string tablename = tablas;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in existing.Rows)
				{
					if (existing.Columns.Contains("fecha_upload"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + tablename + " ADD fecha_upload datetime, fecha_autorizada datetime";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Same two columns and the same single-statement rule as modifica_pedidos, applied to the
		/// table passed in (articul_captura from the handler).
		/// </summary>
		private void modifica_artcaptura(string tablas)
		{
			string tablename = tablas;
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow script in existing.Rows)
				{
					if (existing.Columns.Contains("fecha_upload"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "ALTER TABLE " + tablename + " ADD fecha_upload datetime, fecha_autorizada datetime";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// The existence check uses tablaes, but the ALTER spells out nom_empleados. dob, edocivil,
		/// sexo, beneficiario and parentesco go in one statement keyed on dob, so they are added
		/// together or not at all.
		/// </summary>
		private void nom_empleados(string tablaes)
		{
			System.Data.DataTable exist = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
			if (exist.Rows.Count > 0)
			{
				bool flag = false;
				foreach (System.Data.DataRow schipts in exist.Rows)
				{
					if (exist.Columns.Contains("dob"))
					{
						flag = true;
					}
				}
				if (flag == false)
				{
					string sql = "alter table nom_empleados add dob datetime, edocivil varchar(12),sexo varchar(2),beneficiario varchar(50), parentesco varchar(50)";
					SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
					conn.Open();
					SqlCommand insert = new SqlCommand(sql, conn);
					try
					{
						insert.ExecuteNonQuery();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Creates unidades_veificacion_fisica, spelled as shown. Code that reads this table must
		/// use exactly the same name.
		/// </summary>
		private void crea_verificacion_fisica()
		{
			string tablename = "unidades_veificacion_fisica";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick varchar(50) ,vencimiento datetime ,nodoc varchar(80),proxima int)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Same layout as crea_verificacion_fisica, but with nick_destino and usuario where that
		/// table has nick.
		/// </summary>
		private void crea_verificacion_contaminantes()
		{
			string tablename = "unidades_veificacion_contaminantes";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick_destino varchar(50) ,vencimiento datetime ,usuario varchar(50) ,nodoc varchar(80),proxima int)";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for poliza_seguro, with an identity consecutivo, policy fields, start
		/// and due dates, and monto in decimal(18,2).
		/// </summary>
		private void crea_poliza_seguro()
		{
			string tablename = "poliza_seguro";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + tablename + "(consecutivo int  IDENTITY(1,1) ,noeconomico varchar(20) ,poliza varchar(20),aseguradora varchar(50),plan_contrato varchar(100), inciso varchar(4), inciso_inicio datetime, vence datetime, tel_aseguradora varchar(11) ,monto decimal(18,2), proxima int,nick varchar(50))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for vacaciones_pay. dias_vac, dias_pagados and resta are ints, and
		/// grabado and exento are decimal(20,2).
		/// </summary>
		private void vacaciones_pay()
		{
			string namefile = "vacaciones_pay";
			System.Data.DataTable exists = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + namefile + "'", namefile);
			if (exists.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE " + namefile + "(id int  IDENTITY(1,1) ,usuario varchar  (30) ,fechaini datetime,fechafin datetime,no_empleado  int ,comentario varchar  (100) ,dias_vac int,dias_pagados int,resta int,inivac datetime,finvac datetime ,grabado decimal (20,2) ,exento decimal(20,2))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		private void vacaciones_historia()
		{
			string tablename = "vacaciones_historia";
			// The existence test is inlined into the if, with the same TABLE_NAME query the other
			// steps use.
			if (milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename).Rows.Count > 0)
			{//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				// The columns follow the employee layout with excep*num as decimal(14,2), plus
				// tipopercepcion and the five columns that the nom_empleados step adds to
				// nom_empleados.
				string sql = "CREATE TABLE " + tablename + "(num_empleado  int ,nombre varchar  (60) ,direccion varchar  (50) ,colonia varchar  (50) ,delegacion varchar  (50) ,ciudad varchar  (50) ,estado varchar  (50) ,cp varchar  (9) ,telefono varchar  (20) ,rfc varchar  (20) ,curp varchar  (50) ,imss varchar  (50) ,infonavit varchar  (50) ,sar varchar  (50) ,salariodiario decimal (14,2),pago decimal (14,2),departamento varchar  (30) ,seleccionado varchar  (10) ,fecha_desactivado datetime,fecha_alta datetime,activo varchar  (1) ,calculoimss varchar  (1) ,csubempleo decimal (14,2),cisr decimal (14,2),cimss decimal (14,2),sneto decimal (14,2),fecha_ini datetime,fecha_fin datetime,excep1num decimal (14,2),excep1nom varchar  (50) ,excep2num decimal (14,2),excep2nom varchar  (50) ,excep3num decimal (14,2),excep3nom varchar  (50) ,excep4num decimal (14,2),excep4nom varchar  (50) ,totalexcep_deducible decimal (14,2),excep5num decimal (14,2),excep5nom varchar  (50) ,excep6num decimal (14,2),excep6nom varchar  (50) ,comentario varchar  (50) ,prestamoinfonavit decimal (14,2),retiroinfonavitSN varchar  (1) ,retiroinfonavit decimal (14,2),saldoinfonavit decimal (14,2),prestaciondinero decimal (14,2),pensionados decimal (14,2),invalidez decimal (14,2),cesentia decimal (14,2),Puesto varchar  (30) ,regimencontratacion varchar  (255) ,banco varchar  (4) ,clabe varchar  (20) ,TipoContrato varchar  (20) ,TipoJornada varchar  (20) ,riesgo varchar  (3) ,FechaPago datetime,Periocidad varchar  (15) ,Timbrado varchar  (2) ,UUID varchar  (40) ,NoFacturaSHCP varchar  (20) ,NoFactura  int ,elPassword varchar  (8) ,sdn decimal (14,2),consecutivo  int ,usuario varchar  (30) ,email varchar  (50) ,datedes datetime,diasdes  int ,datereturn datetime,diasvac  int ,diasagui  int ,porvac decimal (10,2) ,sdi decimal (10,2) ,facint decimal (12,4) ,pais varchar  (3) ,tiponomina varchar  (2) ,sindicalizado varchar  (2) ,moneda varchar  (25) ,regpatron varchar  (15) ,isrcalculado decimal (12,3) ,tipopercepcion varchar  (3) ,dob datetime,edocivil varchar  (12) ,sexo varchar  (2) ,beneficiario varchar  (50) ,parentesco varchar  (50) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for cartaporte, which holds two mirrored groups of address columns,
		/// prefixed o_ and d_, plus trip timing, cargo fields, shipment, noos and noruta.
		/// </summary>
		private void cartaporte()
		{
			string tablename = "cartaporte";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados

			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE cartaporte(id int  IDENTITY(1,1) ,rfc varchar  (14) ,o_name varchar  (100) ,o_dir varchar  (100) ,o_num varchar  (10) ,o_rfc varchar  (14) ,o_colonia varchar  (50) ,o_pais varchar  (3) ,o_cp varchar  (6) ,o_edo varchar  (40) ,o_ciudad varchar  (40) ,o_loc varchar  (6) ,o_muni varchar  (6) ,d_rfc varchar  (14) ,d_name varchar  (100) ,d_dir varchar  (100) ,d_num varchar  (10) ,d_colonia varchar  (50) ,d_pais varchar  (3) ,d_cp varchar  (6) ,d_edo varchar  (40) ,d_ciudad varchar  (40) ,d_loc varchar  (6) ,d_muni varchar  (6) ,nick varchar  (40) ,o_codecol varchar  (5) ,d_codecol varchar  (5) ,distrec varchar  (8) ,distrecret varchar  (8) ,salida datetime,horasalida varchar  (12) ,llegada datetime,horallegada varchar  (12) ,totalmercancia varchar  (4) ,unidadpeso varchar  (4) ,bienes varchar  (10) ,PesoBruto varchar  (15) ,cantidad varchar  (10) ,claveunidad varchar  (5) ,descripcion varchar  (100) ,pesokg varchar  (10) ,unidad varchar  (15) ,shipment varchar  (20) ,noos  int ,noruta  int )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for verificacion_contaminantes, with an identity consecutivo and the
		/// same columns as verificacion_contaminantes_back.
		/// </summary>
		private void chekcontaminantes()
		{
			string tablename = "verificacion_contaminantes";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE verificacion_contaminantes(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for submarcas_unidades: an identity consecutivo and a submarca name of
		/// up to 50 characters.
		/// </summary>
		private void submarcas_unidades()
		{
			string tablename = "submarcas_unidades";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE submarcas_unidades(consecutivo int  IDENTITY(1,1) ,submarca varchar  (50) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for marcas_unidades, the same shape as submarcas_unidades with a marca
		/// column.
		/// </summary>
		private void marcas_unidades()
		{
			string tablename = "marcas_unidades";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE marcas_unidades(consecutivo int  IDENTITY(1,1) ,marca varchar  (50) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for verificacion_contaminantes_back. Its layout is identical to
		/// verificacion_contaminantes, including the identity consecutivo.
		/// </summary>
		private void verificacion_contaminantes_back()
		{
			string tablename = "verificacion_contaminantes_back";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE verificacion_contaminantes_back(consecutivo int  IDENTITY(1,1) ,noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// In this table consecutivo is a plain int placed last rather than an identity, so values
		/// inserted into it are kept as given instead of being generated.
		/// </summary>
		private void unidades_veificacion_fisica_back()
		{
			string tablename = "unidades_veificacion_fisica_back";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE unidades_veificacion_fisica_back(noeconomico varchar  (20) ,fecha datetime,nick varchar  (50) ,vencimiento datetime,nodoc varchar  (80) ,proxima  int ,consecutivo  int )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}


		/// <summary>
		/// Create-only step for archivos. The table has no identity column; rows are told apart by
		/// the values in id_os, id_factura and id_serie.
		/// </summary>
		private void archivos()
		{
			string tablename = "archivos";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE archivos(vinnumber varchar  (60) ,tipo_doc varchar  (50) ,name_file varchar  (100) ,nick varchar  (60),id_os  int ,id_factura  int ,id_serie varchar  (5) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for planeacion_rutas, with an identity id, route and order numbers, and
		/// a long list of dates, text keys and decimal(18,2) amounts.
		/// </summary>
		private void planeacionrutas()
		{
			string tablename = "planeacion_rutas";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE planeacion_rutas(id int  IDENTITY(1,1) ,noruta  int ,tipounidad varchar  (100) ,servicio datetime,hora varchar  (15) ,solicitante varchar  (100) ,nick varchar  (100) ,noos  int ,captura datetime,pre_trip datetime,key_pre varchar  (40) ,post_trip datetime,key_post varchar  (40) ,open_close varchar  (2) ,input_output datetime,llave_IO varchar  (40) ,gasautoriza varchar  (5) ,shipment varchar  (40) ,f_programa datetime,status varchar  (15) ,casetas decimal (18,2) ,comision decimal (18,2) ,noeconomico varchar  (20) ,fechaautorizado datetime,email_operador varchar  (50) ,remolque varchar  (20) ,kmsalida  int ,horasalida varchar  (15) ,solicitudsalida datetime,fecha_fac datetime,nofactura varchar  (20) ,fecha_cxc datetime,acusecxc varchar  (20) ,terminoruta datetime,ret_servicio datetime,ret_hora varchar  (15) ,TipoFigura varchar  (20) ,monitoreo varchar  (2) ,kmtermino  int ,horatermino varchar  (15) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for dirc_origen_destino. It repeats the o_ and d_ address layout of
		/// cartaporte and adds pricing and client columns such as tarifa, casetas and comision.
		/// </summary>
		private void origen_dest()
		{
			string tablename = "dirc_origen_destino";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE dirc_origen_destino(id int  IDENTITY(1,1) ,rfc varchar  (14) ,o_name varchar  (100) ,o_dir varchar  (100) ,o_num varchar  (10) ,o_rfc varchar  (14) ,o_colonia varchar  (50) ,o_pais varchar  (3) ,o_cp varchar  (6) ,o_edo varchar  (40) ,o_ciudad varchar  (40) ,o_loc varchar  (6) ,o_muni varchar  (6) ,d_rfc varchar  (14) ,d_name varchar  (100) ,d_dir varchar  (100) ,d_num varchar  (10) ,d_colonia varchar  (50) ,d_pais varchar  (3) ,d_cp varchar  (6) ,d_edo varchar  (40) ,d_ciudad varchar  (40) ,d_loc varchar  (6) ,d_muni varchar  (6) ,nick varchar  (40) ,o_codecol varchar  (5) ,d_codecol varchar  (5) ,distrec varchar  (8) ,distrecret varchar  (8) ,salida datetime,horasalida varchar  (12) ,llegada datetime,horallegada varchar  (12) ,totalmercancia varchar  (4) ,unidadpeso varchar  (4) ,bienes varchar  (10) ,solicitante varchar  (100) ,custodio decimal (18,2) ,internacional varchar  (2) ,redondo varchar  (2) ,segmento varchar  (20) ,moneda varchar  (15) ,horas varchar  (15) ,ejecutivo varchar  (40) ,comision decimal (18,2) ,casetas decimal (18,2) ,tarifa decimal (18,2) ,fechatarifa datetime,cliente varchar  (100) ,o_numint varchar  (30) ,d_numint varchar  (30) ,concalculo varchar  (2) ,rel_regreso  int ,ejecutivo2 varchar  (4) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for cartaporte_item. Its id is a plain integer, not an identity, and
		/// renglon and shipment sit alongside it.
		/// </summary>
		private void partida_cartaporte()
		{
			string tablename = "cartaporte_item";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "create table cartaporte_item(id integer, Bienes varchar(10), Descripcion varchar(100), Clave varchar(5), Peso decimal(12,2), Cantidad decimal(12,2), Unidad varchar(15), renglon int,shipment varchar(20))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for contratos_personal: an identity id, rfc, a two-character tipo,
		/// start date, days, due date and a cerrado flag.
		/// </summary>
		private void contrato_personal()
		{
			string tablename = "contratos_personal";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE contratos_personal(id int  IDENTITY(1,1) ,rfc varchar  (14) ,tipo varchar  (2) ,fecha datetime,dias  int ,vence datetime,cerrado varchar  (2) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for capacita, linking an employee number to a course number by value.
		/// </summary>
		private void capacita()
		{
			string tablename = "capacita";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE capacita(ID int  IDENTITY(1,1) ,numempleado  int ,numcurso  int ,solicita varchar  (2) ,fecha datetime,usuario varchar  (30) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Create-only step for cursos, whose duracion and valor columns are stored as text.
		/// </summary>
		private void cursos()
		{
			string tablename = "cursos";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE cursos(ID int  IDENTITY(1,1) ,nombre varchar  (100) ,duracion varchar  (6) ,valor varchar  (100) ,usuario varchar  (30) )";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Creates avances, then an index on objetivo named avances_indx. The index statement runs
		/// only on the create path, on the same connection, with its own try.
		/// </summary>
		private void avances()
		{
			string tablename = "avances";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE avances(ID int  IDENTITY(1,1) , objetivo int, respuesta varchar(100), fecha datetime, avance decimal(8,2))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				// The index name is fixed rather than tied to a user, unlike the poliza indexes
				// above.
				string mindx = "avances_indx";
				sql = "CREATE INDEX " + mindx + "  ON " + tablename + " (objetivo)";
				insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Creates objetivos, then an index on nick named objetivo_indx, on the same connection and
		/// only when the table was missing.
		/// </summary>
		private void objetivos()
		{
			string tablename = "objetivos";
			System.Data.DataTable existing = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablename + "'", tablename);
			if (existing.Rows.Count > 0)
			{
				//yacreados
			}
			else
			{
				long pinicial = 1;
				SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
				conn.Open();
				string sql = "CREATE TABLE objetivos(ID int  IDENTITY(1,1) , nombre varchar(100), dias int, fechaini datetime, avance decimal(8,2),fechaevalua datetime, rfcempleado varchar(13), nick varchar(50),categoria varchar(2), peso varchar(3), solicita varchar(50))";
				SqlCommand insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				string mindx = "objetivo_indx";
				sql = "CREATE INDEX " + mindx + "  ON " + tablename + " (nick)";
				insert = new SqlCommand(sql, conn);
				try
				{
					insert.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose call; base.Dispose runs
			// in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menu with its two items, wires the Verificar Tablas click to
		/// verificarTablasToolStripMenuItem_Click, and sizes the form to 1380 by 647. SuspendLayout
		/// and ResumeLayout bracket the changes so layout runs once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verificarTablasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();

			this.menuStrip1.ImageScalingSize = new global::System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
			this.salirToolStripMenuItem,
			this.verificarTablasToolStripMenuItem});
			this.menuStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new global::System.Drawing.Size(1380, 28);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";

			this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
			this.salirToolStripMenuItem.Size = new global::System.Drawing.Size(50, 24);
			this.salirToolStripMenuItem.Text = "Salir";

			this.verificarTablasToolStripMenuItem.Name = "verificarTablasToolStripMenuItem";
			this.verificarTablasToolStripMenuItem.Size = new global::System.Drawing.Size(120, 24);
			this.verificarTablasToolStripMenuItem.Text = "Verificar Tablas";
			this.verificarTablasToolStripMenuItem.Click += new System.EventHandler(this.verificarTablasToolStripMenuItem_Click);

			this.AutoScaleDimensions = new global::System.Drawing.SizeF(8f, 16f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(1380, 647);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "maketables";
			this.Text = "maketables";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
