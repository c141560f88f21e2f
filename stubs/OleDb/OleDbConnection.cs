// Sustituto de System.Data.OleDb.OleDbConnection (en Mono, System.Data.OleDb no está hecho: "OleDb is not implemented").
// Se compila con el programa y toma el lugar del de System.Data (aviso CS0436). Solo los miembros que llama el programa.
// Proveedores: Jet 4.0 / ACE 12.0 sobre una base de Access (.mdb) abre el archivo SQLite de la misma ruta (la base de Access
// se sustituye por una base SQLite) con Mono.Data.Sqlite; ACE "Excel 12.0" (Extended Properties Excel..., HDR=YES/NO) lee
// las hojas de un .xlsx real con ClosedXML (HojaExcel.cs).
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string cadena = "";
        private ConnectionState estado = ConnectionState.Closed;
        internal SqliteConnection sqlite;
        internal string libroExcel;
        internal bool encabezados = true;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            cadena = connectionString;
        }

        public override string ConnectionString
        {
            get { return cadena; }
            set { cadena = value ?? ""; }
        }

        public override string Database { get { return ""; } }

        public override string DataSource { get { return Valor(Partes(cadena), "data source"); } }

        public override string ServerVersion { get { return ""; } }

        public override ConnectionState State { get { return estado; } }

        public override void Open()
        {
            Dictionary<string, string> partes = Partes(cadena);
            string origen = Valor(partes, "data source");
            string extendidas = Valor(partes, "extended properties");
            if (extendidas.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // ACE sobre un libro de Excel: el archivo debe existir
                if (!IO.File.Exists(origen))
                    throw new InvalidOperationException("No se encuentra el archivo '" + origen + "'.");
                libroExcel = origen;
                encabezados = extendidas.Replace(" ", "").IndexOf("HDR=NO", StringComparison.OrdinalIgnoreCase) < 0;
            }
            else
            {
                // Jet/ACE sobre una base de Access: la base SQLite de la misma ruta; como Jet, falla si no existe
                sqlite = new SqliteConnection("Data Source=" + origen + ";FailIfMissing=True");
                sqlite.Open();
            }
            estado = ConnectionState.Open;
        }

        public override void Close()
        {
            if (sqlite != null)
                sqlite.Close();
            sqlite = null;
            libroExcel = null;
            estado = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(null, this);
        }

        // "Provider=...;Data Source=...;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"" -> pares clave/valor
        private static Dictionary<string, string> Partes(string cadena)
        {
            Dictionary<string, string> partes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            while (i < cadena.Length)
            {
                int igual = cadena.IndexOf('=', i);
                if (igual < 0)
                    break;
                string clave = cadena.Substring(i, igual - i).Trim();
                int j = igual + 1;
                while (j < cadena.Length && cadena[j] == ' ')
                    j++;
                string valor;
                if (j < cadena.Length && (cadena[j] == '"' || cadena[j] == '\''))
                {
                    int cierre = cadena.IndexOf(cadena[j], j + 1);
                    if (cierre < 0) cierre = cadena.Length;
                    valor = cadena.Substring(j + 1, cierre - j - 1);
                    i = cadena.IndexOf(';', Math.Min(cierre, cadena.Length - 1));
                    i = i < 0 ? cadena.Length : i + 1;
                }
                else
                {
                    int fin = cadena.IndexOf(';', j);
                    if (fin < 0) fin = cadena.Length;
                    valor = cadena.Substring(j, fin - j).Trim();
                    i = fin + 1;
                }
                partes[clave] = valor;
            }
            return partes;
        }

        private static string Valor(Dictionary<string, string> partes, string clave)
        {
            string valor;
            return partes.TryGetValue(clave, out valor) ? valor : "";
        }
    }
}
