/*
 * Ensures that the SQL Server tables this program needs exist, and adds columns to some existing
 * tables. Most static methods in creartablas work the same way. They check
 * INFORMATION_SCHEMA.TABLES for a table name, and if no row comes back they open their own
 * connection from milibreria.strCadConexion and run a CREATE TABLE built as literal SQL text. A
 * few methods run an ALTER TABLE ADD on a table that already exists, and quietly swallow
 * SqlException from it. The methods share no state beyond milibreria's connection string and
 * Usuario, so they can be called in any order; within a method, any index is created only after
 * its CREATE TABLE has run.
 */
namespace test2 {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Holds only static methods, one per table or table change; nothing here keeps instance state.
    /// </summary>
    internal class creartablas
    {
        /// <summary>
        /// Adds the ffirma and fcsd datetime columns to table tablaes when its check decides they
        /// are missing. It is the only method here that looks up the table name through a bound
        /// parameter instead of splicing it into the query text.
        /// </summary>
        public static void opcionesfe(string tablaes)
        {
            // @tabla is bound below, so quotes inside the name can't break this lookup; the ALTER
            // further down still splices the raw name into SQL text.
            string cadena = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tabla";
            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            SqlCommand cs = new SqlCommand(cadena, cnn);
            // A null tablaes is sent as DBNull, and TABLE_NAME = NULL matches no rows. The loop
            // then never sets agregacampo, and the ALTER text gets an empty table name, which
            // fails with a SqlException that is swallowed below.
            cs.Parameters.AddWithValue("@tabla", (object)tablaes ?? DBNull.Value);
            // Open sits outside the try, so a failure to connect escapes this method instead of
            // reaching the MessageBox in the catch.
            cnn.Open();

            DataTable dt = new DataTable();
            try
            {
                // Pumps pending Windows messages so the UI can repaint before the query runs on
                // this thread.
                Application.DoEvents();
                SqlDataReader dr = cs.ExecuteReader();
                dt.Load(dr);
                bool agregacampo = false;

                // The test never uses rw, so agregacampo ends up true only when at least one row
                // came back and the loaded DataTable has a column named ffirma. With zero rows it
                // stays false and the ALTER is attempted.
                foreach (DataRow rw in dt.Rows)
                {
                    if (dt.Columns.Contains("ffirma")) { agregacampo = true; }
                }


                if (!agregacampo)
                {
                    try
                    {
                        // Both columns are added in one statement. If either already exists, SQL
                        // Server rejects the whole statement and the empty catch hides that, so
                        // calling this again on an altered table has no effect.
                        string cadena9 = "alter TABLE " + tablaes + " add ffirma datetime,fcsd datetime";
                        SqlCommand cssaux = new SqlCommand(cadena9, cnn);
                        cssaux.ExecuteNonQuery();
                    }
                    catch (SqlException) { }
                }
                // Reached only when nothing before it threw; on an exception the outer catch runs
                // and the reader is not closed here.
                dr.Close();
            }
            catch (Exception er)
            {
                // Any non-SQL failure inside the try, as well as a SqlException from the reader,
                // ends up in this dialog. The ALTER's own SqlException never gets here because the
                // inner catch has already absorbed it.
                MessageBox.Show("error " + er);
            }
            // Runs after either the try or the catch completes, so the connection is released on
            // both paths, unless the Open call above had already thrown.
            cnn.Close();

        }

        /// <summary>
        /// The existence check looks up tablaes, but the CREATE always makes a table named
        /// destinos_. A caller passing any other name therefore gets destinos_ created on each
        /// call, and every call after the first shows a SQL error dialog.
        /// </summary>
        public static void destinos_(string tablaes)
        {
            // tablaes is pasted between single quotes, so it must be a plain name with no quote in
            // it. A Rows.Count above zero is taken to mean the table exists.
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // id is an IDENTITY(1,1) column, so rows get 1, 2, 3 and so on from the server.
                // There is no key, so the same destino may appear more than once.
                string cadena9 = "CREATE TABLE destinos_(id int  IDENTITY(1,1) , destino varchar(100), estado varchar(4), numedo varchar(3))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    // A failed CREATE only shows the exception text; the method then returns
                    // normally, leaving the connection open.
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// Creates the fixed table complementos when tablaes is not found, then adds a non-unique
        /// index on uuid. The index is placed on tablaes, so both steps agree only when the caller
        /// passes "complementos".
        /// </summary>
        public static void complementos(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // monto decimal(18,2) keeps two fraction digits; a value such as 10.005 is rounded
                // to 10.01 on insert.
                string cadena9 = "CREATE TABLE complementos(id int  IDENTITY(1,1) ,uuid varchar  (50) ,fecha datetime,factura varchar  (30) ,ObjetoImpDR varchar  (3) ,monto decimal (18,2) ,uuidIngreso varchar  (50) ,fechaup datetime)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
                //integridad
                cadena9 = "complementos_indx" + milibreria.Usuario;
                // The index name is the literal prefix followed by milibreria.Usuario, e.g.
                // Usuario "ab" gives complementos_indxab. This keeps index names apart between
                // users, but an index with the same name on the same table is rejected with a
                // SqlException. The index runs in its own try, so it is still attempted after a
                // failed CREATE.
                cadena9 = "CREATE INDEX " + cadena9 + "  ON " + tablaes + " (uuid)";
                SqlCommand css = new SqlCommand(cadena9, cnn);
                try
                {
                    css.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table impuestos when tablaes is missing, then indexes it for lookups
        /// by date, tax and type. Like complementos, the index targets tablaes while the CREATE
        /// always names impuestos.
        /// </summary>
        public static void impuestos(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // There is no identity or key column, so uuid alone does not make a row unique;
                // rfc varchar(13) holds at most 13 characters, and longer values raise an error on
                // insert.
                string cadena9 = "CREATE TABLE impuestos(uuid varchar  (50) ,impuesto varchar(3) ,toc varchar(10) ,importe decimal(18, 2) ,fecha datetime,base decimal(18, 2) ,rfc varchar(13) )";

                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
                //integridad
                cadena9 = "impuestos_indx" + milibreria.Usuario;
                // The index columns are ordered fecha, impuesto, toc, so it helps queries that
                // filter or sort by fecha first. The name comes from impuestos_indx plus
                // milibreria.Usuario, e.g. impuestos_indxab for Usuario "ab".
                cadena9 = "CREATE INDEX " + cadena9 + "  ON " + tablaes + " (fecha,impuesto,toc)";
                SqlCommand css = new SqlCommand(cadena9, cnn);
                try
                {
                    css.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Checks for tablaes but always creates OyD_data, so the check and the CREATE agree only
        /// when the caller passes "OyD_data".
        /// </summary>
        public static void origen_destinos_(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // origen and destino are int columns with no foreign key declared; km
                // decimal(12,2) allows up to 10 integer digits.
                string cadena9 = "CREATE TABLE OyD_data(id int  IDENTITY(1,1) ,origen int, destino int, km decimal(12,2),horas datetime, unidad varchar(20), casetas decimal(18,2),gas decimal(18,2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// The parameter holds the name that is checked, while the CREATE always uses regimenes;
        /// passing any other string makes each call try the CREATE again.
        /// </summary>
        public static void regimenes(string regimenes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + regimenes + "'", regimenes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // coderegimen varchar(3) limits codes to three characters; id is filled in by the
                // server through IDENTITY.
                string cadena9 = "CREATE TABLE regimenes(id int  IDENTITY(1,1) ,regimen varchar(200), coderegimen varchar(3))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// Looks up the name passed in but always creates requerimientos_contador.
        /// </summary>
        public static void conta_requerimientos(string regimenes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + regimenes + "'", regimenes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // id here is a plain int with no IDENTITY, so the code that inserts rows must
                // supply it. Nothing stops two rows from sharing the same id.
                string cadena9 = "CREATE TABLE requerimientos_contador(id int ,nick varchar(100),atendido varchar(2),destino varchar(100))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// Same as conta_requerimientos but for the table requerimientos_contador_mto, which has
        /// identical columns; the lookup still uses the argument.
        /// </summary>
        public static void conta_requerimientos_mto(string regimenes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + regimenes + "'", regimenes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // Column list matches requerimientos_contador exactly, so rows can be copied
                // between the two tables column for column.
                string cadena9 = "CREATE TABLE requerimientos_contador_mto(id int ,nick varchar(100),atendido varchar(2),destino varchar(100))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// Checks the given name and creates the fixed table requerimientos.
        /// </summary>
        public static void requerimientos(string regimenes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + regimenes + "'", regimenes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // id_requerimiento has no IDENTITY, so callers assign it; rfc_empleado varchar(13)
                // caps the stored RFC at 13 characters.
                string cadena9 = "CREATE TABLE requerimientos(id_requerimiento int ,id_prod int, cantidad decimal(18,2),rfc_empleado varchar(13),fecha datetime,nick varchar(30))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }
        
        /// <summary>
        /// Creates requerimientos_mto, checking the argument name first.
        /// </summary>
        public static void requerimientos_mto(string regimenes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + regimenes + "'", regimenes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // Has the requerimientos columns plus precio decimal(18,2), placed after cantidad.
                string cadena9 = "CREATE TABLE requerimientos_mto(id_requerimiento int ,id_prod int, cantidad decimal(18,2), precio decimal(18,2), rfc_empleado varchar(13),fecha datetime,nick varchar(30))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }
        /// <summary>
        /// Takes no argument; the table name is fixed, so the existence check and the CREATE always
        /// refer to the same table.
        /// </summary>
        public static void imagepayroll()
        {
            string tablaes = "nomina_picture";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // imagen uses SQL Server's image type, which stores arbitrary binary data;
                // noempleado is a plain int with no key, so one employee may have several rows.
                string cadena9 = "CREATE TABLE nomina_picture(id int  IDENTITY(1,1) ,imagen image,noempleado int)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }






        /// <summary>
        /// Creates a table named by the caller, and the same name is used both for the check and in
        /// the CREATE text.
        /// </summary>
        public static void partes_x_mnto(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The name is spliced in unquoted, so it must be a valid SQL identifier, e.g.
                // mnto_1 works but a name with a space fails with a SqlException that is shown in
                // a dialog.
                string cadena9 = "CREATE TABLE " + tablaes + "(consecutivo int  IDENTITY(1,1) , id_art int, cantidad decimal(18,2), costo decimal(18,2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }

        /// <summary>
        /// Creates a caller-named table when no table of that name exists; the same name is used
        /// for the check and the CREATE.
        /// </summary>
        public static void gestion_seguimiento(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The verbatim string here has no escapes, so the column list is passed exactly as
                // written; seguimiento varchar(255) truncates nothing silently, because longer
                // inserts are rejected by the server.
                string cadena9 = "CREATE TABLE " + tablaes + @"(consecutivo int  IDENTITY(1,1) ,nick_origen varchar  (50) ,seguimiento varchar  (255) ,fecha datetime,nick_destino varchar(50) ,nombre varchar(200) ,usuario varchar(50) ,key_info varchar(90))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
            }
        }





        /// <summary>
        /// The fixed table name means the check and the CREATE always agree.
        /// </summary>
        public static void payrollchangesalary()
        {
            string tablaes = "nom_salarychange";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // fechacambio is a datetime with no default, so inserters must supply the date of
                // the change themselves.
                string cadena9 = "CREATE TABLE nom_salarychange(id int  IDENTITY(1,1) ,noempleado int,newsalary decimal (18,2),fechacambio datetime)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Adds the clave varchar(30) column to pedidos when the table exists and the check finds
        /// no such column; when pedidos is missing, nothing is done.
        /// </summary>
        public static void modifcapedidos()
        {
            string tablaes = "pedidos";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            {
                bool agrega = false;
                // The test ignores rw, so the flag ends up true only if the DataTable from
                // readdataset has a column named clave; since this branch already has rows, the
                // row loop does not change the result.
                foreach (DataRow rw in dtexiste.Rows)
                {
                    if (dtexiste.Columns.Contains("clave")) { agrega = true; }
                }

                if (!agrega)
                {
                    // A SqlException from this ALTER, such as a duplicate column name, is
                    // swallowed by the empty catch below, so repeated calls change nothing after
                    // the first success.
                    string cadena = "ALTER TABLE pedidos ADD clave varchar(30)";
                    SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                    cnn.Open();
                    SqlCommand cs = new SqlCommand(cadena, cnn);
                    try
                    {
                        // The connection opened for this command is never closed here.
                        cs.ExecuteNonQuery();
                    }
                    catch (SqlException) { }
                }
            }
            else
            {
                //tabla inexistente
            }
        }

        /// <summary>
        /// Creates the fixed table membresia if it is missing.
        /// </summary>
        public static void membresia()
        {
            string tablaes = "membresia";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The email columns are varchar(20), so an address longer than 20 characters is
                // rejected on insert; edocivil allows 11 characters.
                string cadena9 = "CREATE TABLE membresia(id int  IDENTITY(1,1) ,dob datetime,lugarnacimiento varchar(50),profesion varchar(50),sexo varchar(10), edocivil varchar(11),nacionalidad varchar(50),telcasa varchar(50),telcel varchar(50),teljob varchar(50),extension varchar(10),email1 varchar(20),email2 varchar(20),email3 varchar(20), tag varchar(20))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table; the name is used both in the existence lookup and in the
        /// CREATE.
        /// </summary>
        public static void grupogasto(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The id IDENTITY column is declared second, after usuario; column order matters
                // for any INSERT that omits a column list.
                string cadena9 = "CREATE TABLE " + tablaes + @"(usuario varchar(30),id int  IDENTITY(1,1),grupo varchar(60))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }
        /// <summary>
        /// Creates a caller-named table with the same name for the check and the CREATE.
        /// </summary>
        public static void subgrupogasto(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // nogrupo is an int with no declared link; nothing in this table ensures that it
                // matches an id of the table built by grupogasto.
                string cadena9 = "CREATE TABLE " + tablaes + @"(id int  IDENTITY(1,1),usuario varchar(30),nogrupo int,subgrupo varchar(60),cuenta varchar(20))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table whose only content is a per-user counter row.
        /// </summary>
        public static void noreportes(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // no is IDENTITY(1,1), so each inserted row gets the next number, e.g. three
                // inserts give 1, 2 and 3. Numbers consumed by failed inserts are not reused by
                // the server.
                string cadena9 = "CREATE TABLE " + tablaes + @"(usuario varchar(30),no int  IDENTITY(1,1) )";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }

        }

        /// <summary>
        /// Creates a caller-named table with the same name for the check and the CREATE.
        /// </summary>
        public static void proy_people(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // no is filled in by the server; noproy, noempl and noticket are plain ints that
                // callers must supply.
                string cadena9 = "CREATE TABLE " + tablaes + @"(no int  IDENTITY(1,1),usuario varchar(30), noproy int,noempl int,remark varchar(200),fecha datetime,noticket int)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }


        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void nocomplemento(string nametables)
        {
            string tablaes = nametables;
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // status varchar(2) holds at most two characters; nodoc is text, not a number, so
                // sorting it is alphabetical, e.g. "10" comes before "9".
                string cadena9 = "CREATE TABLE " + tablaes + @"(no int  IDENTITY(1,1),usuario varchar(30), nodoc varchar(10),nofactura varchar(25),uuid varchar(50),status varchar(2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Fixed table name boomproduccion, so the check and the CREATE always agree.
        /// </summary>
        public static void boomproduccion()
        {
            string tablaes = "boomproduccion";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // cantidad decimal(14,4) keeps four fraction digits and up to ten integer digits.
                string cadena9 = "CREATE TABLE " + tablaes + @"(usuario varchar(30),noboom int, fecha datetime,modo varchar(2),cantidad decimal(14,4),ccorigen varchar(20),ccdestino varchar(20))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// The check uses orden_compra, matching the table created below.
        /// </summary>
        public static void articul_compras()
        {
            string tablaes = "orden_compra";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // Uses bracketed names and a dbo schema, and the \t escapes insert tab characters
                // between columns, which SQL Server accepts as whitespace. COSTO is decimal(8,4),
                // so values must be below 10000, e.g. 9999.9999 fits but 10000 overflows.
                string cadena9 = "CREATE TABLE [dbo].[orden_compra]([id][int],[LINEA] [int] ,\t[SLINEA] [int] ,\t[FECHAALTA] [datetime] ,\t[CODIGO] [varchar] (30) ,\t[COSTO] [decimal](8, 4) ,\t[DESCRIPCION] [varchar] (1000) ,\t[PRECIO1] [decimal](18, 6) ,\t[PRECIO2] [decimal](18, 4) ,\t[PRECIO3] [decimal](18, 4) ,\t[OBSOLETO] [varchar] (2) ,\t[IVA] [decimal](12, 2) ,\t[MARGEN] [decimal](8, 4) ,\t[FECHAULTMOV] [datetime] ,\t[TIPO] [varchar] (50) ,\t[MAXIMO] [decimal](8, 4) ,\t[MINIMO] [decimal](8, 4) ,\t[NOSERIE] [varchar] (50) ,\t[existencia] [decimal](15, 4) ,\t[serie] [varchar] (50) ,\t[marca] [varchar] (50) ,\t[modelo] [varchar] (50) ,\t[concatena] [varchar] (160) ,\t[nick] [varchar] (50) ,\t[cantidad] [decimal](12, 2) ,\t[nopedido] [int] ,\t[nocliente] [int] ,\t[nombrecliente] [varchar] (244) ,\t[nofactura] [int] ,\t[fechafactura] [datetime] ,\t[backorder] [decimal](18, 4) ,\t[fechaentrega] [datetime] ,\t[diascred] [int] ,\t[UNIDAD] [varchar] (50) ,\t[metodopago] [varchar] (50) ,\t[formapago] [varchar] (50) ,\t[qserie] [varchar] (50) ,\t[CREDITO] [decimal](8, 4) ,\t[timbrado] [varchar] (50) ,\t[factshcp] [varchar] (50) ,\t[almacen] [varchar] (50) ,\t[UUID] [varchar] (50) ,\t[entregada] [decimal](8, 4) ,\t[Moneda] [varchar] (50) ,\t[ivaretenido] [decimal](18, 2) ,\t[isr] [decimal](12, 2) ,\t[isrretenido] [decimal](18, 2) ,\t[cedular] [decimal](8, 4) ,\t[solicitado] [decimal](8, 4) ,\t[usuario] [varchar] (50) ,\t[pago] [decimal](8, 4) ,\t[paridad] [decimal](8, 4) ,\t[totparidad] [decimal](8, 4) ,\t[descripus] [varchar] (255) ,\t[descp] [decimal](12, 2) ,\t[desct] [decimal](12, 2) ,\t[desc2] [decimal](12, 2) ,\t[desc3] [decimal](12, 2) ,\t[umprov] [decimal](15, 4) ,\t[costoprov] [decimal](15, 4) ,\t[cantcliente] [decimal](18, 2) ,\t[centrocosto] [int] ,\t[claveoc] [varchar] (12) ,\t[cuenta] [varchar] (20) ,\t[segcoment] [varchar] (200))";



                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table auxrep.
        /// </summary>
        public static void auxrep()
        {
            string tablaes = "auxrep";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The column list is identical to boomproduccion's, so rows can move between the
                // two tables column for column.
                string cadena9 = "CREATE TABLE " + tablaes + @"(usuario varchar(30),noboom int, fecha datetime,modo varchar(2),cantidad decimal(14,4),ccorigen varchar(20),ccdestino varchar(20))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table bodycotizacion.
        /// </summary>
        public static void bodycotizacion()
        {
            string tablaes = "bodycotizacion";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // no is a plain int with no IDENTITY, so callers number the lines; importe is
                // stored as given and is not computed from cantidad and precio.
                string cadena9 = "CREATE TABLE " + tablaes + @"(usuario varchar(30),no int,noparte varchar(30),descripcion varchar(1000),entrega varchar(30),cantidad decimal(18,2),unidad varchar(30),precio decimal(18,2),importe decimal(18,2) )";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table headcotizacion.
        /// </summary>
        public static void headcotizacion()
        {
            string tablaes = "headcotizacion";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // no has no IDENTITY or key, so the header number is assigned by the caller and
                // can repeat.
                string cadena9 = "CREATE TABLE " + tablaes + @"(no int ,usuario varchar(30),proyecto varchar(30),cotizacion varchar(30),requisicion varchar(30),fecha datetime,cliente int)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table nocotizacion.
        /// </summary>
        public static void nocotizacion()
        {
            string tablaes = "nocotizacion";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // This is the only CREATE in this class that declares a primary key, so no is both
                // server-generated and unique; filebin stores raw bytes in an image column.
                string cadena9 = "CREATE TABLE " + tablaes + @"(no int  IDENTITY(1,1)  primary key,usuario varchar(30), nofactura varchar(10),filebin image)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void norequisition(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // Inserting a row with only nick lets the server issue the next noorden value
                // through IDENTITY.
                string cadena9 = "CREATE TABLE " + tablaes + @"(noorden int  IDENTITY(1,1) ,nick varchar  (30) )";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void Timplocales(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // porcentaje decimal(12,5) keeps five fraction digits, e.g. 0.03 is stored as
                // 0.03000; nofactura is bigint here.
                string cadena9 = "CREATE TABLE " + tablaes + @"(noorden int  IDENTITY(1,1) ,usuario varchar  (30),nofactura bigint, porcentaje decimal(12,5),descripcion varchar(200),monto decimal(18,2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void requisition(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The column set matches orden_compra apart from a few differences: noreq in place
                // of nopedido, different precisions, no cuenta or segcoment, and extra cc and creq
                // columns. Code that copies rows between them must map columns by name.
                string cadena9 = "CREATE TABLE " + tablaes + @"(id  int ,LINEA  int ,SLINEA  int ,FECHAALTA  datetime,CODIGO varchar  (50) ,COSTO decimal (14,2),DESCRIPCION varchar  (1000) ,PRECIO1 decimal (18,6) ,PRECIO2 decimal (12,2) ,PRECIO3 decimal (12,2) ,OBSOLETO varchar  (2) ,IVA decimal (12,2) ,MARGEN decimal (14,2),FECHAULTMOV  datetime,TIPO varchar  (15) ,MAXIMO decimal (14,2),MINIMO decimal (14,2),NOSERIE varchar  (50) ,existencia decimal (14,2),serie varchar  (50) ,marca varchar  (50) ,modelo varchar  (50) ,concatena varchar  (160) ,nick varchar  (30) ,cantidad decimal (12,2) ,noreq  int ,nocliente  int ,nombrecliente varchar  (244) ,nofactura  int ,fechafactura  datetime,backorder decimal (14,2),fechaentrega  datetime,diascred  int ,UNIDAD varchar  (15) ,metodopago varchar  (40) ,formapago varchar  (40) ,qserie varchar  (40) ,CREDITO decimal (14,2),timbrado varchar  (1) ,factshcp varchar  (20) ,almacen varchar  (20) ,UUID varchar  (40) ,entregada decimal (14,2),Moneda varchar  (20) ,ivaretenido decimal (14,2),isr decimal (14,2),isrretenido decimal (14,2),cedular decimal (14,2),solicitado decimal (14,2),usuario varchar  (30) ,pago decimal (14,2),paridad decimal (14,2),totparidad decimal (14,2),descripus varchar  (255) ,descp decimal (15,4) ,desct decimal (15,4) ,desc2 decimal (15,4) ,desc3 decimal (15,4) ,umprov decimal (15,4) ,costoprov decimal (15,4) ,cantcliente decimal (18,2) ,centrocosto  int ,claveoc varchar  (12),cc int, creq decimal(18,2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void table_uuidrelacionado(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // There is no key, so the same nofactura and UUID pair can be stored more than
                // once; tiporelacion holds two characters.
                string cadena9 = "CREATE TABLE " + tablaes + @"(nofactura  int ,UUID varchar  (40),usuario varchar(30),tiporelacion varchar(2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }


        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void requisition_newdesc(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // CODIGO and DESCRIPCION use the same sizes as in the table built by requisition,
                // so values copied from there fit.
                string cadena9 = "CREATE TABLE " + tablaes + @"(CODIGO varchar  (50) ,DESCRIPCION varchar  (1000) ,noreq  int,usuario varchar(30),nick varchar(30))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }


        }

        /// <summary>
        /// Creates a caller-named table if absent.
        /// </summary>
        public static void mov_requisition(string qtabla)
        {
            string tablaes = qtabla;

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // precoc decimal(18,4) keeps four fraction digits, while precio keeps two, e.g.
                // 1.2345 is stored as 1.2345 in precoc but as 1.23 in precio.
                string cadena9 = "CREATE TABLE " + tablaes + @"(id int  IDENTITY(1,1) ,nick varchar  (30),cc int,cant decimal(18,2),fecha datetime,usuario varchar(30),noreq int,precio decimal(18,2),almacen varchar  (20),codigo varchar(50),oc int,cantoc decimal(18,2),precoc decimal(18,4),DESCRIPCION varchar  (1000) )";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table budget.
        /// </summary>
        public static void budget()
        {
            string tablaes = "budget";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // presupuesto and real are decimal(12,4), so their integer part is limited to
                // eight digits; consecutivo is NOT NULL and server-generated.
                string cadena9 = "CREATE TABLE " + tablaes + @" (consecutivo int IDENTITY(1,1) NOT NULL,idart int,descripcion varchar(1000),usuario varchar(30),cc int,presupuesto decimal(12,4), real decimal(12,4), fecha_solicitud datetime, fecha_entrega datetime,subcapitulo varchar(100),codigo varchar(50), cantidad decimal(12,2),requis varchar(2), oc int,nick varchar(30),iva decimal(8,2),noitem int,fechacaptura datetime)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }


        /// <summary>
        /// Creates a table named by the caller if no table of that name exists.
        /// </summary>
        public static void crearactivo(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The depreciation-related columns mix scales: amounts use two fraction digits,
                // while inp_ma, indcmedio and factoract keep four. Nothing is computed in SQL, so
                // callers store every value themselves.
                string cadena9 = "CREATE TABLE " + tablaes + @" (id int IDENTITY(1,1) NOT NULL,cuenta varchar(20), desccta varchar(50),fecha datetime,moi decimal(18,2),pad decimal(18,2),inp_ma decimal(18,4),indcmedio decimal(18,4),depmen decimal(18,2),factoract decimal(18,4),depanualact decimal(18,2),acumdep decimal(18,2),saldodep decimal(18,2), usuario varchar(30), numeroinv varchar(30), nombrebien varchar(200), caracteristicas varchar(250),marca varchar(50), modelo varchar(50), nummotor varchar(50),serie varchar(50), estadouso varchar(11), numfac varchar(20), fecfac datetime, noprovfac int, provfac varchar(200),  fechaalta datetime, fechabaja datetime, coordinacion varchar(20), localizacion varchar(30), observacion varchar(250),asignacion varchar(50))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table articulo_cuentacont.
        /// </summary>
        public static void art_cuentas()
        {
            string tablaes = "articulo_cuentacont";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // diot varchar(2) and serie varchar(20) are the only limits on those flags; idart
                // is an int with no declared link.
                string cadena9 = "CREATE TABLE " + tablaes + @" (consecutivo int IDENTITY(1,1) NOT NULL,idart int,descripcion varchar(1000),usuario varchar(30),cuenta varchar(20),desccuenta varchar(50),serie varchar(20),diot varchar(2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table unidadesmedida.
        /// </summary>
        public static void um()
        {
            string tablaes = "unidadesmedida";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // unidad varchar(15) matches the UNIDAD length used by requisition, so values fit
                // in both.
                string cadena9 = "CREATE TABLE " + tablaes + @" (consecutivo int IDENTITY(1,1) NOT NULL,unidad varchar(15),usuario varchar(30))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table centrocostos and then shows a confirmation dialog.
        /// </summary>
        public static void centrocostos()
        {
            string tablaes = "centrocostos";
            // The connection is created before the check but opened only in the else branch, so
            // nothing is opened when the table already exists.
            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);

            if (dtexiste.Rows.Count > 0)
            {

            }
            else
            {

                cnn.Open();
                string cadena9 = "CREATE TABLE " + tablaes + "(id int IDENTITY(1,1) NOT NULL, " +
                    "centro varchar(50), usuario varchar(30), cuenta varchar(18))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);

                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {

                    MessageBox.Show("error " + e8);
                }
                // Unlike most methods here, this one closes its connection after the CREATE.
                cnn.Close();
                // This message is shown even after the CREATE failed, because the catch only shows
                // the error and then falls through to here.
                MessageBox.Show("Tabla creada...");
            }
        }

        /// <summary>
        /// Adds dias_pagados, resta and ftomavac to vacaciones_pay when the table exists and its
        /// check does not report dias_pagados; a missing table is left alone.
        /// </summary>
        public static void vacaciones_pay()
        {
            string tablaes = "vacaciones_pay";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            {
                bool agrega = false;
                // The condition ignores rw, so only the DataTable's column set matters; only
                // dias_pagados is tested, yet all three columns are added together.
                foreach (DataRow rw in dtexiste.Rows)
                {
                    if (dtexiste.Columns.Contains("dias_pagados")) { agrega = true; }
                }

                if (!agrega)
                {
                    // A SqlException here, e.g. one column already existing, is swallowed, and in
                    // that case none of the three columns are added.
                    string cadena = "ALTER TABLE " + tablaes + " ADD dias_pagados int, resta int, ftomavac datetime";
                    SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                    cnn.Open();
                    SqlCommand cs = new SqlCommand(cadena, cnn);
                    try
                    {
                        cs.ExecuteNonQuery();
                    }
                    catch (SqlException) { }
                }
            }
        }
        /// <summary>
        /// Creates the fixed table ieps_table.
        /// </summary>
        public static void ieps()
        {
            string tablaes = "ieps_table";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // periodo varchar(6) fits a six-character period string; indice decimal(12,4)
                // keeps four fraction digits.
                string cadena9 = "CREATE TABLE " + tablaes + @" (consecutivo int IDENTITY(1,1) NOT NULL,periodo varchar(6),articulo varchar(1000),indice decimal(12,4), usuario varchar(30))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table mov_cobros.
        /// </summary>
        public static void mov_cobros()
        {

            string tablaes = "mov_cobros";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // nopoliza is bigint while nofactura and pedido are int; cobro keeps two fraction
                // digits.
                string cadena9 = "CREATE TABLE " + tablaes + @" (id int IDENTITY(1,1) NOT NULL,nofactura int, fecha datetime,cobro decimal(18,2),nopoliza bigint,formapago varchar(40),referencia varchar(80),pedido int)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates the fixed table acumnom.
        /// </summary>
        public static void acumnom()
        {
            string tablaes = "acumnom";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // mesini and mesfin are plain ints with no range check, so any integer is
                // accepted.
                string cadena9 = "CREATE TABLE " + tablaes + @" (id int IDENTITY(1,1) NOT NULL,num_empleado int, concepto varchar(50), monto decimal(18,2), usuario varchar(30),mesini int,mesfin int,remark varchar(1200))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates metodopago_cxp and fills it with a fixed list of payment methods; nothing is
        /// inserted when the table already exists.
        /// </summary>
        public static void make_cp()
        {
            string tablaes = "metodopago_cxp";

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {

                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                string cadena9 = "CREATE TABLE " + tablaes + @" (id int ,descripcion varchar(40), clave varchar(2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    // The inserts sit in the same try as the CREATE, so a SqlException from the
                    // CREATE skips every insert.
                    cs.ExecuteNonQuery();
                    // Each row's clave is id written as two digits, e.g. id 3 gives '03' and id 17
                    // gives '17'.
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(1,'Efectivo','01')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(2,'Cheque','02')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(3,'Transferencia','03')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(4,'Tarjetas de Credito','04')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(5,'Monederos Electronicos','05')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(6,'Dinero Electronico','06')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(7,'Tarjetas Digitales','07')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(8,'Vales de despensa','08')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(9,'Bienes','09')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(10,'Servicio','10')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(11,'Por cuenta de tercero','11')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(12,'Dacion en pago','12')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(13,'Pago por Suberogacion','13')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(14,'Pago por consignacion','14')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(15,'Condonacion','15')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(16,'Cancelacion','16')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(17,'Compensacion','17')");
                    // The list jumps from 17 to 98 and 99, making 19 rows in all; id is a plain
                    // int, so these values are set here, not by the server.
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(98,'NA','98')");
                    milibreria.insertaregistro("insert into metodopago_cxp(id,descripcion,clave) values(99,'Otros','99')");
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }
        }

        /// <summary>
        /// Creates a caller-named table and shows a confirmation; it returns early when the table
        /// exists.
        /// </summary>
        public static void crearpolitica(string tablaaux)
        {

            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaaux + "'", tablaaux);

            if (dtexiste.Rows.Count > 0)
            {
                // Returning here leaves the connection object unopened.
                return;
            }
            else
            {

                cnn.Open();
                string cadena9 = "CREATE TABLE " + tablaaux + "(id int IDENTITY(1,1) NOT NULL," +
                    "numart int, minimo decimal(14,4), maximo decimal(14,4), porcentaje decimal(14,4),usuario varchar(30),fechaini datetime, fechafin datetime, almacen varchar(20))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);

                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {

                    MessageBox.Show("error " + e8);
                }
                cnn.Close();
                // Shown even when the CREATE failed, since the catch falls through to this line.
                MessageBox.Show("Tabla creada...");
            }

        }




        /// <summary>
        /// Creates the fixed table LogFile, then closes the connection and confirms.
        /// </summary>
        public static void crearlogfile()
        {


            string tablaes = "LogFile";
            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);

            if (dtexiste.Rows.Count > 0)
            {
                return;
            }
            else
            {

                cnn.Open();
                // operacion varchar(300) limits each logged entry to 300 characters; longer
                // inserts are rejected.
                string cadena9 = "CREATE TABLE " + tablaes + "(id int IDENTITY(1,1) NOT NULL," +
                    "usuario varchar(30),nick varchar(30), fecha datetime, operacion varchar(300))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);

                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {

                    MessageBox.Show("error " + e8);
                }
                cnn.Close();
                MessageBox.Show("Tabla creada...");
            }

        }

        /// <summary>
        /// Creates the fixed table vacaciones and confirms with a dialog.
        /// </summary>
        public static void vacaciones()
        {
            string tablaes = "vacaciones";
            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);

            if (dtexiste.Rows.Count > 0)
            {

            }
            else
            {

                cnn.Open();
                // periodo varchar(4) holds a four-character period, e.g. a year; li and diasvac
                // are plain ints.
                string cadena9 = "CREATE TABLE " + tablaes + "(id int IDENTITY(1,1) NOT NULL," +
                    "usuario varchar(30),periodo varchar(4), li int, diasvac int)";
                SqlCommand cs = new SqlCommand(cadena9, cnn);

                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {

                    MessageBox.Show("error " + e8);
                }
                cnn.Close();
                MessageBox.Show("Tabla creada...");
            }
        }

        /// <summary>
        /// Creates the fixed table nom_empleado_cuenta and confirms with a dialog.
        /// </summary>
        public static void crearnomcuenta()
        {
            string tablaes = "nom_empleado_cuenta";
            SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);

            if (dtexiste.Rows.Count > 0)
            {

            }
            else
            {

                cnn.Open();
                // There is no key on num_empleado, so an employee can be linked to several cuenta
                // values.
                string cadena9 = "CREATE TABLE " + tablaes + "(num_empleado int ,cuenta varchar(20), usuario varchar(30), descripcion varchar(50))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);

                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {

                    MessageBox.Show("error " + e8);
                }
                cnn.Close();
                MessageBox.Show("Tabla creada...");
            }
        }

        /// <summary>
        /// Creates a caller-named table and then an index on it for per-user lookups by proveedor,
        /// factura and serie.
        /// </summary>
        public static void creardiotcxc(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                string cadena9 = "CREATE TABLE " + tablaes + " (proveedor bigint, factura bigint,tipoiva varchar(10),monto decimal(18,2),fecha datetime, usuario varchar(30), serie varchar(40),nombrecliente nvarchar(244),activo varchar(2),nopoliza bigint)";

                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

                //integridad
                cadena9 = "diotcxc_indx" + milibreria.Usuario;
                // The name is diotcxc_indx plus milibreria.Usuario, e.g. diotcxc_indxab for
                // Usuario "ab"; the index is still attempted when the CREATE failed, and it
                // reports its own error.
                cadena9 = "CREATE INDEX " + cadena9 + "  ON " + tablaes + " (usuario,proveedor,factura,serie)";
                SqlCommand css = new SqlCommand(cadena9, cnn);
                try
                {
                    css.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }

        }

        /// <summary>
        /// Same as creardiotcxc, with extra iva and rfc columns and an index named with the
        /// diotcxp_indx prefix.
        /// </summary>
        public static void creardiotcxp(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // The first ten columns match the table built by creardiotcxc, so rows can be
                // copied between them by position for those columns.
                string cadena9 = "CREATE TABLE " + tablaes + " (proveedor bigint, factura bigint,tipoiva varchar(10),monto decimal(18,2),fecha datetime, usuario varchar(30), serie varchar(40),nombrecliente nvarchar(244),activo varchar(2),nopoliza bigint, iva decimal(18,2),rfc varchar(15))";

                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }
                //integridad
                cadena9 = "diotcxp_indx" + milibreria.Usuario;
                // Index columns start with usuario, so it helps queries that filter by user first;
                // the name comes from diotcxp_indx plus milibreria.Usuario.
                cadena9 = "CREATE INDEX " + cadena9 + "  ON " + tablaes + " (usuario,proveedor,factura,serie)";
                SqlCommand css = new SqlCommand(cadena9, cnn);
                try
                {
                    css.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }

        }

        /// <summary>
        /// Creates a caller-named table with no index.
        /// </summary>
        public static void creardiottmp(string tablaes)
        {
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // Has the creardiotcxc columns minus nopoliza, in the same order.
                string cadena9 = "CREATE TABLE " + tablaes + " (proveedor bigint, factura bigint,tipoiva varchar(10),monto decimal(18,2),fecha datetime, usuario varchar(30), serie varchar(40),nombrecliente nvarchar(244),activo varchar(2))";
                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }

        }

        /// <summary>
        /// Creates the fixed table poliza_item_temp.
        /// </summary>
        public static void crearpol_itemtemp()
        {
            string tablaes = "poliza_item_temp";
            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            { }
            else
            {
                SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                cnn.Open();
                // debe and haber are separate decimal(18,2) columns, and no check keeps them
                // balanced. tc keeps four fraction digits, and id is a plain int supplied by
                // callers.
                string cadena9 = "CREATE TABLE " + tablaes + @" (nopoliza int,referencia varchar(250),cuenta varchar(20),debe decimal(18,2), haber decimal(18,2),fecha datetime, descripcion varchar(200), desccta varchar(200), agencia varchar(250), noprov int, proveedor varchar(250), nocheque varchar(20), usuario varchar(30), tc decimal(18,4), venta decimal(18,2), beneficiario varchar(80), bancoorigen varchar(4), bancodestino varchar(4), UUID varchar(50), id int, tipocta varchar(10), monto decimal(18,2), cadena varchar(50), metodopago varchar(40), reconcilia varchar(2), moneda varchar(20),cuentadestino varchar(20),nick varchar(30),nofactura bigint)";

                SqlCommand cs = new SqlCommand(cadena9, cnn);
                try
                {
                    cs.ExecuteNonQuery();
                }
                catch (SqlException e8)
                {
                    MessageBox.Show("error " + e8);
                }

            }

        }


        /// <summary>
        /// Adds fecha_autorizada and fecha_upload to an existing caller-named table when the check
        /// does not report fecha_autorizada; a missing table is left alone.
        /// </summary>
        public static void modifica_pedidos(string tablaes)
        {

            DataTable dtexiste = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME ='" + tablaes + "'", tablaes);
            if (dtexiste.Rows.Count > 0)
            {
                bool addfecha = false;
                // Because rw is unused, the flag depends only on whether the readdataset DataTable
                // has a column named fecha_autorizada.
                foreach (DataRow rw in dtexiste.Rows)
                {
                    if (dtexiste.Columns.Contains("fecha_autorizada")) { addfecha = true; }
                }
                if (!addfecha)
                {
                    // Both columns are added in one statement, so if either already exists, the
                    // swallowed SqlException leaves the table unchanged.
                    string cadena = "ALTER TABLE " + tablaes + @" ADD fecha_autorizada datetime, fecha_upload datetime";
                    SqlConnection cnn = new SqlConnection(milibreria.strCadConexion);
                    cnn.Open();
                    SqlCommand cs = new SqlCommand(cadena, cnn);
                    try
                    {
                        cs.ExecuteNonQuery();
                    }
                    catch (SqlException) { }
                }
            }
            else
            {
                //tabla inexistente
            }
        }
    }


}
