// Stand-in for Microsoft SQL Server: calls into SQLite (Debian's libsqlite3, the library Mono.Data.Sqlite wraps) directly,
// reading each value with its storage class and the declared type of its column. Mono.Data.Sqlite itself is not used:
// it converts values by the declared type on its own (a date text it cannot parse throws, a text in an int column reads 0)
// and does not tell the storage class.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SqlServer
{
    static class Nativo
    {
        const string L = "sqlite3";
        [DllImport(L)] public static extern int sqlite3_open_v2(byte[] archivo, out IntPtr db, int flags, IntPtr vfs);
        [DllImport(L)] public static extern int sqlite3_close_v2(IntPtr db);
        [DllImport(L)] public static extern int sqlite3_busy_timeout(IntPtr db, int ms);
        [DllImport(L, CharSet = CharSet.Unicode)] public static extern int sqlite3_prepare16_v2(IntPtr db, string sql, int bytes, out IntPtr stmt, out IntPtr resto);
        [DllImport(L)] public static extern int sqlite3_step(IntPtr stmt);
        [DllImport(L)] public static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(L)] public static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(L)] public static extern IntPtr sqlite3_column_name16(IntPtr stmt, int i);
        [DllImport(L)] public static extern IntPtr sqlite3_column_decltype16(IntPtr stmt, int i);
        [DllImport(L)] public static extern IntPtr sqlite3_column_table_name16(IntPtr stmt, int i);
        [DllImport(L)] public static extern IntPtr sqlite3_column_origin_name16(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_column_type(IntPtr stmt, int i);
        [DllImport(L)] public static extern long sqlite3_column_int64(IntPtr stmt, int i);
        [DllImport(L)] public static extern double sqlite3_column_double(IntPtr stmt, int i);
        [DllImport(L)] public static extern IntPtr sqlite3_column_text16(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_column_bytes16(IntPtr stmt, int i);
        [DllImport(L)] public static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_column_bytes(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(L)] public static extern IntPtr sqlite3_bind_parameter_name(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_bind_int64(IntPtr stmt, int i, long v);
        [DllImport(L)] public static extern int sqlite3_bind_double(IntPtr stmt, int i, double v);
        [DllImport(L, CharSet = CharSet.Unicode)] public static extern int sqlite3_bind_text16(IntPtr stmt, int i, string v, int bytes, IntPtr destructor);
        [DllImport(L)] public static extern int sqlite3_bind_blob(IntPtr stmt, int i, byte[] v, int bytes, IntPtr destructor);
        [DllImport(L)] public static extern int sqlite3_bind_null(IntPtr stmt, int i);
        [DllImport(L)] public static extern int sqlite3_changes(IntPtr db);
        [DllImport(L)] public static extern long sqlite3_last_insert_rowid(IntPtr db);
        [DllImport(L)] public static extern IntPtr sqlite3_errmsg16(IntPtr db);
        [DllImport(L)] public static extern int sqlite3_stmt_readonly(IntPtr stmt);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate void FuncionSql(IntPtr ctx, int n, IntPtr argv);
        [DllImport(L)] public static extern int sqlite3_create_function_v2(IntPtr db, byte[] nombre, int nargs, int textrep, IntPtr app, FuncionSql f, IntPtr paso, IntPtr fin, IntPtr destruye);
        [DllImport(L)] public static extern int sqlite3_value_type(IntPtr v);
        [DllImport(L)] public static extern long sqlite3_value_int64(IntPtr v);
        [DllImport(L)] public static extern double sqlite3_value_double(IntPtr v);
        [DllImport(L)] public static extern IntPtr sqlite3_value_text16(IntPtr v);
        [DllImport(L)] public static extern int sqlite3_value_bytes16(IntPtr v);
        [DllImport(L)] public static extern void sqlite3_result_int64(IntPtr ctx, long v);
        [DllImport(L)] public static extern void sqlite3_result_double(IntPtr ctx, double v);
        [DllImport(L, CharSet = CharSet.Unicode)] public static extern void sqlite3_result_text16(IntPtr ctx, string v, int bytes, IntPtr destructor);
        [DllImport(L)] public static extern void sqlite3_result_null(IntPtr ctx);

        public static readonly IntPtr TRANSITORIO = new IntPtr(-1);
        public const int ROW = 100, DONE = 101;
        public const int INTEGER = 1, FLOAT = 2, TEXT = 3, BLOB = 4, NULL = 5;

        public static string Texto(IntPtr p) { return p == IntPtr.Zero ? null : Marshal.PtrToStringUni(p); }
        public static byte[] Utf8(string s) { return System.Text.Encoding.UTF8.GetBytes(s + "\0"); }
    }

    class ErrorSql : Exception
    {
        public int Numero;
        public ErrorSql(string mensaje, int numero = 50000) : base(mensaje) { Numero = numero; }
    }

    // a result column as SQLite gives it
    class ColumnaCruda
    {
        public string Nombre, TipoDeclarado, Tabla, Origen;
    }

    // result of one SQLite statement
    class ResultadoCrudo
    {
        public List<ColumnaCruda> Columnas = new List<ColumnaCruda>();
        public List<object[]> Filas = new List<object[]>();
        public int Cambios;
        public bool EsConsulta;
    }

    class BaseSqlite : IDisposable
    {
        public IntPtr Db;
        List<Nativo.FuncionSql> vivas = new List<Nativo.FuncionSql>();

        public BaseSqlite(string archivo)
        {
            int rc = Nativo.sqlite3_open_v2(Nativo.Utf8(archivo), out Db, 0x2 | 0x4, IntPtr.Zero);
            if (rc != 0) throw new ErrorSql("Cannot open database file " + archivo, 4060);
            // SQL Server waits on a lock without limit unless LOCK_TIMEOUT is set; here a
            // statement blocked by another connection waits at most 20 seconds, then fails with
            // SQLite's busy error.
            Nativo.sqlite3_busy_timeout(Db, 20000);
            Ejecutar("PRAGMA synchronous = OFF");   // a killed stand-in loses nothing that was committed; only power loss would
        }

        public void Funcion(string nombre, int nargs, Func<object[], object> f)
        {
            Nativo.FuncionSql d = (ctx, n, argv) =>
            {
                var args = new object[n];
                for (int i = 0; i < n; i++)
                {
                    IntPtr v = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                    switch (Nativo.sqlite3_value_type(v))
                    {
                        case Nativo.INTEGER: args[i] = Nativo.sqlite3_value_int64(v); break;
                        case Nativo.FLOAT: args[i] = Nativo.sqlite3_value_double(v); break;
                        case Nativo.NULL: args[i] = null; break;
                        default:
                            IntPtr t = Nativo.sqlite3_value_text16(v);
                            args[i] = Marshal.PtrToStringUni(t, Nativo.sqlite3_value_bytes16(v) / 2); break;
                    }
                }
                object r;
                // An exception in the function is swallowed and the call gives NULL, so a failing
                // conversion or bad argument yields NULL here instead of the error SQL Server
                // raises.
                try { r = f(args); } catch { r = null; }
                if (r == null) Nativo.sqlite3_result_null(ctx);
                else if (r is long || r is int) Nativo.sqlite3_result_int64(ctx, Convert.ToInt64(r));
                else if (r is double) Nativo.sqlite3_result_double(ctx, (double)r);
                else { string s = r.ToString(); Nativo.sqlite3_result_text16(ctx, s, s.Length * 2, Nativo.TRANSITORIO); }
            };
            vivas.Add(d);
            Nativo.sqlite3_create_function_v2(Db, Nativo.Utf8(nombre), nargs, 1 /*SQLITE_UTF8*/, IntPtr.Zero, d, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        string Mensaje() { return Nativo.Texto(Nativo.sqlite3_errmsg16(Db)); }

        public long UltimoId { get { return Nativo.sqlite3_last_insert_rowid(Db); } }

        // runs one SQLite statement
        public ResultadoCrudo Ejecutar(string sql, IDictionary<string, object> parametros = null)
        {
            IntPtr stmt, cola;
            int rc = Nativo.sqlite3_prepare16_v2(Db, sql, sql.Length * 2, out stmt, out cola);
            // SQLite's own message text is passed on with error number 50000, not the number SQL
            // Server gives for the same fault.
            if (rc != 0) throw new ErrorSql(Mensaje());
            if (stmt == IntPtr.Zero) return new ResultadoCrudo();
            try { return Paso(stmt, parametros); }
            finally { Nativo.sqlite3_finalize(stmt); }
        }

        // the columns a query gives (names and declared types), without running it
        public List<ColumnaCruda> Columnas(string sql)
        {
            IntPtr stmt, cola;
            int rc = Nativo.sqlite3_prepare16_v2(Db, sql, sql.Length * 2, out stmt, out cola);
            if (rc != 0) throw new ErrorSql(Mensaje());
            var r = new List<ColumnaCruda>();
            try
            {
                int n = Nativo.sqlite3_column_count(stmt);
                for (int i = 0; i < n; i++)
                    r.Add(new ColumnaCruda
                    {
                        Nombre = Nativo.Texto(Nativo.sqlite3_column_name16(stmt, i)),
                        TipoDeclarado = Nativo.Texto(Nativo.sqlite3_column_decltype16(stmt, i)),
                        Tabla = Nativo.Texto(Nativo.sqlite3_column_table_name16(stmt, i)),
                        Origen = Nativo.Texto(Nativo.sqlite3_column_origin_name16(stmt, i)),
                    });
            }
            finally { Nativo.sqlite3_finalize(stmt); }
            return r;
        }

        ResultadoCrudo Paso(IntPtr stmt, IDictionary<string, object> parametros)
        {
            // parameters by name, without regard to case (as SQL Server with its case-insensitive collation)
            int np = Nativo.sqlite3_bind_parameter_count(stmt);
            if (parametros == null) parametros = new Dictionary<string, object>();
            for (int i = 1; i <= np; i++)
            {
                IntPtr pn = Nativo.sqlite3_bind_parameter_name(stmt, i);
                if (pn == IntPtr.Zero) continue;
                string nombre = Marshal.PtrToStringAnsi(pn);
                object v;
                if (!parametros.TryGetValue(nombre, out v))
                {
                    bool hallado = false;
                    foreach (var kv in parametros) if (string.Equals(kv.Key, nombre, StringComparison.OrdinalIgnoreCase)) { v = kv.Value; hallado = true; break; }
                    if (!hallado) throw new ErrorSql("Must declare the scalar variable \"" + nombre + "\".", 137);
                }
                if (v == null || v is DBNull) Nativo.sqlite3_bind_null(stmt, i);
                else if (v is byte[]) { var b = (byte[])v; Nativo.sqlite3_bind_blob(stmt, i, b, b.Length, Nativo.TRANSITORIO); }
                else if (v is bool) Nativo.sqlite3_bind_int64(stmt, i, (bool)v ? 1 : 0);
                else if (v is long || v is int || v is short || v is byte) Nativo.sqlite3_bind_int64(stmt, i, Convert.ToInt64(v));
                else if (v is double || v is float) Nativo.sqlite3_bind_double(stmt, i, Convert.ToDouble(v));
                else if (v is decimal) { decimal d = (decimal)v; if (d == decimal.Truncate(d) && Math.Abs(d) < long.MaxValue) Nativo.sqlite3_bind_int64(stmt, i, (long)d); else Nativo.sqlite3_bind_double(stmt, i, (double)d); }
                else if (v is DateTime) { string t = Fechas.Iso((DateTime)v); Nativo.sqlite3_bind_text16(stmt, i, t, t.Length * 2, Nativo.TRANSITORIO); }
                else { string t = v.ToString(); Nativo.sqlite3_bind_text16(stmt, i, t, t.Length * 2, Nativo.TRANSITORIO); }
            }
            int n = Nativo.sqlite3_column_count(stmt);
            var res = new ResultadoCrudo();
            res.EsConsulta = n > 0;
            for (int i = 0; i < n; i++)
                res.Columnas.Add(new ColumnaCruda
                {
                    Nombre = Nativo.Texto(Nativo.sqlite3_column_name16(stmt, i)),
                    TipoDeclarado = Nativo.Texto(Nativo.sqlite3_column_decltype16(stmt, i)),
                    Tabla = Nativo.Texto(Nativo.sqlite3_column_table_name16(stmt, i)),
                    Origen = Nativo.Texto(Nativo.sqlite3_column_origin_name16(stmt, i)),
                });
            while (true)
            {
                int rc = Nativo.sqlite3_step(stmt);
                if (rc == Nativo.DONE) break;
                if (rc != Nativo.ROW) throw new ErrorSql(Mensaje());
                var fila = new object[n];
                for (int i = 0; i < n; i++)
                {
                    switch (Nativo.sqlite3_column_type(stmt, i))
                    {
                        case Nativo.INTEGER: fila[i] = Nativo.sqlite3_column_int64(stmt, i); break;
                        case Nativo.FLOAT: fila[i] = Nativo.sqlite3_column_double(stmt, i); break;
                        case Nativo.NULL: fila[i] = null; break;
                        case Nativo.BLOB:
                            int lb = Nativo.sqlite3_column_bytes(stmt, i);
                            var b = new byte[lb];
                            if (lb > 0) Marshal.Copy(Nativo.sqlite3_column_blob(stmt, i), b, 0, lb);
                            fila[i] = b; break;
                        default:
                            IntPtr t = Nativo.sqlite3_column_text16(stmt, i);
                            fila[i] = Marshal.PtrToStringUni(t, Nativo.sqlite3_column_bytes16(stmt, i) / 2); break;
                    }
                }
                res.Filas.Add(fila);
            }
            res.Cambios = n > 0 ? 0 : Nativo.sqlite3_changes(Db);
            return res;
        }

        public void Dispose()
        {
            if (Db != IntPtr.Zero) Nativo.sqlite3_close_v2(Db);
            Db = IntPtr.Zero;
        }
    }
}
