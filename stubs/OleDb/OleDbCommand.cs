// Sustituto de System.Data.OleDb.OleDbCommand, OleDbParameter, OleDbParameterCollection, OleDbDataAdapter y
// OleDbCommandBuilder (System.Data.OleDb no está hecho en Mono): solo lo que llama el programa.
// En una base de Access (SQLite) corre el SQL que manda el programa; de las formas de Access que SQLite no entiende,
// solo la que manda el programa: "DELETE * FROM tabla". Los parámetros van por posición, como en OLE DB ("?" o "@nombre").
// En un libro de Excel lee la hoja de "SELECT * FROM [Hoja$]" (HojaExcel.cs).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection conexion;
        private readonly OleDbParameterCollection parametros = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            conexion = connection;
        }

        public override string CommandText { get; set; }

        /// <summary>
        /// Starts at 0 and is never used here; the real OleDbCommand starts at 30 seconds and
        /// applies it.
        /// </summary>
        public override int CommandTimeout { get; set; }

        /// <summary>
        /// Starts at 0, which is no CommandType member, where the real class starts at Text; the
        /// value is ignored, so StoredProcedure and TableDirect are not handled.
        /// </summary>
        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return conexion; }
            set { conexion = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return conexion; }
            set { conexion = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters { get { return parametros; } }

        protected override DbParameterCollection DbParameterCollection { get { return parametros; } }

        /// <summary>
        /// Stored but never handed to the SQLite command, so a transaction set here does not govern
        /// what runs, unlike the real class.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }

        public override void Prepare() { }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        public override int ExecuteNonQuery()
        {
            return ComandoSqlite().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader lector = ExecuteDbDataReader(CommandBehavior.Default))
                return lector.Read() ? lector.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (conexion.libroExcel != null)
                return HojaExcel.Leer(conexion.libroExcel, conexion.encabezados, CommandText).CreateDataReader();
            return ComandoSqlite().ExecuteReader(behavior);
        }

        private SqliteCommand ComandoSqlite()
        {
            if (conexion == null || conexion.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteNonQuery requiere una conexión abierta.");
            if (conexion.sqlite == null)
                throw new InvalidOperationException("El libro de Excel solo se lee con SELECT * FROM [Hoja$].");
            string sql = Regex.Replace(CommandText, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            SqliteCommand comando = new SqliteCommand(sql, conexion.sqlite);
            foreach (OleDbParameter p in parametros.lista)
            {
                // "@nombre" escrito en el SQL va por nombre; "?" va por posición
                bool conNombre = !string.IsNullOrEmpty(p.ParameterName) && p.ParameterName != "?"
                    && Regex.IsMatch(sql, Regex.Escape(p.ParameterName) + @"\b");
                SqliteParameter sp = new SqliteParameter();
                // OLE DB binds every parameter by position and ignores its name. Here a name found
                // in the SQL text is bound by name, so order stops mattering for it.
                if (conNombre)
                    sp.ParameterName = p.ParameterName;
                sp.Value = p.Value ?? DBNull.Value;
                comando.Parameters.Add(sp);
            }
            return comando;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        internal readonly List<OleDbParameter> lista = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter p = new OleDbParameter();
            p.ParameterName = parameterName;
            p.Value = value;
            lista.Add(p);
            return p;
        }

        public override int Count { get { return lista.Count; } }
        public override object SyncRoot { get { return lista; } }
        public override int Add(object value) { lista.Add((OleDbParameter)value); return lista.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { lista.Clear(); }
        public override bool Contains(object value) { return lista.Contains((OleDbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)lista).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        public override int IndexOf(object value) { return lista.IndexOf((OleDbParameter)value); }
        public override int IndexOf(string parameterName) { return lista.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { lista.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { lista.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { lista.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { lista.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return lista[index]; }
        protected override DbParameter GetParameter(string parameterName) { return lista[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { lista[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { lista[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    // El programa solo lo construye sobre su adaptador (nunca llama a Update).
    public sealed class OleDbCommandBuilder
    {
        /// <summary>
        /// The adapter is only kept; unlike the real builder, no INSERT, UPDATE or DELETE commands
        /// are generated for it.
        /// </summary>
        private readonly OleDbDataAdapter adaptador;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            adaptador = adapter;
        }
    }
}
