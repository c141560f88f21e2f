// Stand-in for Microsoft SQL Server: runs T-SQL batches on one SQLite database file and types the results
// the way SQL Server types them (the declared type of the table column decides; expressions by their value).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>
    /// Each batch is split into statements under one process-wide lock, each statement is
    /// translated into SQLite actions, and a statement that yields several actions runs inside a
    /// savepoint. The engine also maps SQLite error messages onto SQL Server numbers and converts
    /// raw values into the typed rows and column metadata that Tipar builds. Table and column types
    /// are read once per database file into a cache shared by every Motor on that file, and the
    /// cache is dropped after any DDL.
    /// </summary>
    enum Tipo { Int, BigInt, SmallInt, TinyInt, Bit, Float, Real, Decimal, DateTime, NVarChar, VarBinary }

    class Columna
    {
        public string Nombre;
        public Tipo Tipo;
        public int Precision = 18, Escala = 0;
        public bool Largo;
    }

    class Resultado
    {
        public List<Columna> Columnas;        // null when the statement gives no rows
        public List<object[]> Filas;
        public long Afectadas;
        public int Comando;
        public string Error;
        public int NumeroError;
    }

    class Motor : IDisposable
    {
        public static readonly object Candado = new object();
        BaseSqlite db;
        Traductor traductor;
        public string Nombre;
        string archivo;
        // what each database file holds (tables, columns and declared types), shared by its sessions; dropped on DDL
        class Esquema { public Dictionary<string, Dictionary<string, string>> Tipos; public Dictionary<string, List<string>> Orden; }
        static readonly Dictionary<string, Esquema> esquemas = new Dictionary<string, Esquema>();
        Dictionary<string, Dictionary<string, string>> esquemaCache;
        Dictionary<string, List<string>> ordenCache;

        public Motor(string carpeta, string baseDatos, string esquema)
        {
            Nombre = baseDatos;
            traductor = new Traductor(this);
            lock (Candado)
            {
                Directory.CreateDirectory(carpeta);
                archivo = Path.GetFullPath(Path.Combine(carpeta, baseDatos + ".db"));
                foreach (var f in Directory.GetFiles(carpeta, "*.db"))
                    if (string.Equals(Path.GetFileName(f), baseDatos + ".db", StringComparison.OrdinalIgnoreCase)) archivo = Path.GetFullPath(f);
                db = new BaseSqlite(archivo);
                Funciones.Registrar(db);
                db.Ejecutar("CREATE TABLE IF NOT EXISTS _tds_identidad (tabla TEXT COLLATE NOCASE, columna TEXT COLLATE NOCASE, tipo TEXT)");
                Vistas();
                // new: no table of its own yet (only the stand-in's _tds_ ones), also a file left by an open whose schema did not
                // get in; the schema goes in whole or not at all, so a later open tries again
                bool nueva = Convert.ToInt64(db.Ejecutar("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '!_tds!_%' ESCAPE '!'").Filas[0][0]) == 0;
                if (nueva && esquema != null && File.Exists(esquema))
                {
                    string texto = File.ReadAllText(esquema);
                    texto = Regex.Replace(texto, @"^\s*GO\s*$", ";", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    db.Ejecutar("BEGIN");
                    bool error = false;
                    foreach (var r in EjecutarLote(texto, null))
                        if (r.Error != null) { error = true; Console.Error.WriteLine("schema (" + baseDatos + "): " + r.Error); }
                    db.Ejecutar(error ? "ROLLBACK" : "COMMIT");
                    esquemas.Remove(archivo);
                }
            }
        }

        void Vistas()
        {
            // TABLE_SCHEMA is the fixed text 'dbo' for every table and column in these views,
            // whereas SQL Server reports each object's real schema.
            db.Ejecutar("CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT " + Traductor.S(Nombre) + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name NOT LIKE '!_tds!_%' ESCAPE '!'");
            db.Ejecutar("CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT " + Traductor.S(Nombre) + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p.\"notnull\" OR (p.pk = 1 AND p.type = 'INTEGER') THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, tds_tipo(m.name, p.name, p.type) AS DATA_TYPE, tds_largo(p.type) AS CHARACTER_MAXIMUM_LENGTH, tds_precision(p.type) AS NUMERIC_PRECISION, tds_escala(p.type) AS NUMERIC_SCALE FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_tds!_%' ESCAPE '!'");
        }

        public void Dispose() { lock (Candado) db.Dispose(); }

        // ---- schema knowledge (for date literals and types) ----
        void CargarEsquema()
        {
            Esquema e;
            if (esquemas.TryGetValue(archivo, out e)) { esquemaCache = e.Tipos; ordenCache = e.Orden; return; }
            esquemaCache = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            ordenCache = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            var tablas = db.Ejecutar("SELECT name FROM sqlite_master WHERE type = 'table'");
            foreach (var f in tablas.Filas)
            {
                string t = (string)f[0];
                var cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var orden = new List<string>();
                foreach (var c in db.Ejecutar("SELECT name, type FROM pragma_table_info(" + Traductor.S(t) + ")").Filas)
                {
                    cols[(string)c[0]] = (string)c[1];
                    orden.Add((string)c[0]);
                }
                esquemaCache[t] = cols;
                ordenCache[t] = orden;
            }
            foreach (var f in db.Ejecutar("SELECT tabla, columna, tipo FROM _tds_identidad").Filas)
            {
                Dictionary<string, string> cols;
                if (esquemaCache.TryGetValue((string)f[0], out cols)) cols[(string)f[1]] = (string)f[2] + " identity";
            }
            esquemas[archivo] = new Esquema { Tipos = esquemaCache, Orden = ordenCache };
        }

        // the IDENTITY column of a table, or null
        public string Identidad(string tabla)
        {
            CargarEsquema();
            Dictionary<string, string> cols;
            if (!esquemaCache.TryGetValue(tabla, out cols)) return null;
            foreach (var c in cols) if (c.Value != null && c.Value.EndsWith(" identity")) return c.Key;
            return null;
        }

        public bool ExisteTabla(string t) { CargarEsquema(); return esquemaCache.ContainsKey(t); }

        public List<string> Columnas(string tabla)
        {
            CargarEsquema();
            List<string> r;
            return ordenCache.TryGetValue(tabla, out r) ? r : new List<string>();
        }

        public string TipoColumna(string tabla, string col)
        {
            CargarEsquema();
            Dictionary<string, string> cols; string t;
            if (tabla != null && esquemaCache.TryGetValue(tabla, out cols) && cols.TryGetValue(col, out t)) return t;
            return null;
        }

        // is this column (by name) a date column in the tables the statement names (or any table)?
        public bool EsColumnaFecha(string col, List<Tok> sentencia)
        {
            CargarEsquema();
            var tablas = sentencia.Where(t => t.EsNombre && esquemaCache.ContainsKey(t.T)).Select(t => t.T).Distinct().ToList();
            bool hallada = false;
            foreach (var t in tablas)
            {
                string tipo;
                if (esquemaCache[t].TryGetValue(col, out tipo)) { hallada = true; if (Traductor.EsTipoFecha(tipo)) return true; }
            }
            if (hallada) return false;
            return true;
        }

        // ALTER TABLE t ALTER COLUMN c tipo: rewrites the declared type in the table's definition
        void CambiarTipo(string tabla, string columna, string tipo)
        {
            var def = db.Ejecutar("SELECT name, sql FROM sqlite_master WHERE type = 'table' AND name = " + Traductor.S(tabla) + " COLLATE NOCASE");
            if (def.Filas.Count == 0) throw new ErrorSql("Cannot find the object \"" + tabla + "\" because it does not exist or you do not have permissions.", 4902);
            string nombre = (string)def.Filas[0][0], sql = (string)def.Filas[0][1];
            var re = new Regex("(\"" + Regex.Escape(columna) + "\"\\s+)([A-Za-z_][A-Za-z0-9_ ]*?(?:\\s*\\([^)]*\\))?)(?=\\s*(?:,|\\)|COLLATE|NOT|DEFAULT|UNIQUE|PRIMARY|$))", RegexOptions.IgnoreCase);
            var m = re.Match(sql);
            if (!m.Success) throw new ErrorSql("Invalid column name '" + columna + "'.", 207);
            if (m.Groups[2].Value.Trim().Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && sql.IndexOf("AUTOINCREMENT", m.Index, StringComparison.OrdinalIgnoreCase) >= 0) return;
            string nuevo = sql.Substring(0, m.Groups[2].Index) + tipo + sql.Substring(m.Groups[2].Index + m.Groups[2].Length);
            long version = (long)db.Ejecutar("PRAGMA schema_version").Filas[0][0];
            db.Ejecutar("PRAGMA writable_schema = ON");
            try { db.Ejecutar("UPDATE sqlite_master SET sql = " + Traductor.S(nuevo) + " WHERE type = 'table' AND name = " + Traductor.S(nombre)); }
            finally { db.Ejecutar("PRAGMA writable_schema = OFF"); }
            db.Ejecutar("PRAGMA schema_version = " + (version + 1));
        }

        // SELECT ... INTO nueva FROM ...: creates the table with the declared types of the query's columns, then fills it
        Resultado SeleccionarEn(string nueva, string consulta, Dictionary<string, object> pars)
        {
            CargarEsquema();
            if (esquemaCache.ContainsKey(nueva)) throw new ErrorSql("There is already an object named '" + nueva + "' in the database.", 2714);
            var defs = new List<string>();
            foreach (var c in db.Columnas(consulta))
            {
                string tipo = c.TipoDeclarado;
                if (tipo != null && c.Tabla != null && c.Origen != null)
                {
                    string t = TipoColumna(c.Tabla, c.Origen);
                    // The IDENTITY property is stripped, so the new table gets a plain column. In
                    // SQL Server, SELECT INTO normally carries an identity column over as
                    // identity.
                    if (t != null && t.EndsWith(" identity")) tipo = t.Substring(0, t.Length - 9);
                }
                defs.Add(Traductor.Q(c.Nombre) + (string.IsNullOrEmpty(tipo) ? "" : " " + tipo) + (Traductor.EsTipoTexto(tipo) ? " COLLATE NOCASE" : ""));
            }
            db.Ejecutar("SAVEPOINT tds_into");
            try
            {
                db.Ejecutar("CREATE TABLE " + Traductor.Q(nueva) + " (" + string.Join(", ", defs) + ")");
                var r = db.Ejecutar("INSERT INTO " + Traductor.Q(nueva) + " " + consulta, pars);
                db.Ejecutar("RELEASE tds_into");
                return new Resultado { Comando = 0xC3, Afectadas = r.Cambios };
            }
            catch
            {
                db.Ejecutar("ROLLBACK TO tds_into"); db.Ejecutar("RELEASE tds_into");
                throw;
            }
        }

        // ---- execution ----
        public List<Resultado> EjecutarLote(string sql, Dictionary<string, object> parametros)
        {
            var res = new List<Resultado>();
            lock (Candado)
            {
                List<List<Tok>> sentencias;
                try { sentencias = Lexico.Sentencias(Lexico.Tokens(sql)); }
                catch (Exception ex) { res.Add(new Resultado { Error = "Incorrect syntax: " + ex.Message, NumeroError = 102 }); return res; }
                foreach (var s in sentencias)
                {
                    try
                    {
                        var acciones = traductor.Traducir(s);
                        var pars = parametros;
                        if (parametros != null && traductor.ParamsFecha.Count > 0)
                        {
                            pars = new Dictionary<string, object>(parametros, StringComparer.OrdinalIgnoreCase);
                            foreach (var pf in traductor.ParamsFecha)
                            {
                                object v;
                                if (pars.TryGetValue(pf, out v) && v is string && Fechas.PareceFecha((string)v)) pars[pf] = Fechas.Normalizar((string)v);
                            }
                        }
                        bool ddl = s[0].Es("CREATE") || s[0].Es("ALTER") || s[0].Es("DROP") || acciones.Any(a => a.CreaTabla != null);
                        if (Program.Traza) foreach (var a in acciones) Console.Error.WriteLine("  -> " + a.Sql);
                        Resultado ultimo = null;
                        // a statement that becomes several SQLite statements is applied whole or not at all
                        bool junto = acciones.Count(a => !a.Oculta || a.Sql != null) > 1;
                        if (junto) db.Ejecutar("SAVEPOINT tds_sentencia");
                        try
                        {
                            foreach (var a in acciones)
                            {
                                if (a.CambiaTabla != null) { CambiarTipo(a.CambiaTabla, a.CambiaColumna, a.CambiaTipo); ultimo = new Resultado(); continue; }
                                if (a.CreaTabla != null) { ultimo = SeleccionarEn(a.CreaTabla, a.Sql, pars); continue; }
                                var crudo = db.Ejecutar(a.Sql, pars);
                                if (a.Oculta) continue;
                                if (crudo.EsConsulta) ultimo = Tipar(crudo, a);
                                else if (a.Comando == 0xC3 || a.Comando == 0xC4 || a.Comando == 0xC5)
                                    ultimo = new Resultado { Comando = a.Comando, Afectadas = crudo.Cambios };
                                else ultimo = new Resultado();
                            }
                        }
                        catch
                        {
                            if (junto) { db.Ejecutar("ROLLBACK TO tds_sentencia"); db.Ejecutar("RELEASE tds_sentencia"); }
                            throw;
                        }
                        finally { if (ddl) esquemas.Remove(archivo); }
                        if (junto) db.Ejecutar("RELEASE tds_sentencia");
                        if (ultimo != null) res.Add(ultimo);
                    }
                    catch (ErrorSql ex)
                    {
                        res.Add(Error(ex));
                        Console.Error.WriteLine("error (" + Nombre + "): " + ex.Message + " | " + Lexico.Unir(s));
                        // Any error stops the rest of the batch here. In SQL Server, a
                        // statement-level error such as a duplicate key ends only that statement
                        // unless XACT_ABORT is on.
                        break;
                    }
                    catch (Exception ex)
                    {
                        res.Add(new Resultado { Error = ex.Message, NumeroError = 50000 });
                        Console.Error.WriteLine("error (" + Nombre + "): " + ex + " | " + Lexico.Unir(s));
                        break;
                    }
                }
            }
            return res;
        }

        // SQLite's messages, told the way SQL Server tells them
        Resultado Error(ErrorSql ex)
        {
            string m = ex.Message ?? "";
            Match x;
            if ((x = Regex.Match(m, @"^no such table: (?:main\.)?(.+)$")).Success) return new Resultado { Error = "Invalid object name '" + x.Groups[1].Value + "'.", NumeroError = 208 };
            if ((x = Regex.Match(m, @"^no such column: (.+)$")).Success) return new Resultado { Error = "Invalid column name '" + x.Groups[1].Value + "'.", NumeroError = 207 };
            if ((x = Regex.Match(m, @"^table ""?([^""]+)""? already exists$")).Success) return new Resultado { Error = "There is already an object named '" + x.Groups[1].Value + "' in the database.", NumeroError = 2714 };
            if ((x = Regex.Match(m, @"^duplicate column name: (.+)$")).Success) return new Resultado { Error = "Column names in each table must be unique. Column name '" + x.Groups[1].Value + "' is specified more than once.", NumeroError = 2705 };
            // Every SQLite UNIQUE failure is reported as 2627. SQL Server gives 2601 for a
            // duplicate in a unique index that is not a constraint, and its message names the
            // constraint and the key value.
            if (m.StartsWith("UNIQUE constraint failed")) return new Resultado { Error = "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. (" + m + ")", NumeroError = 2627 };
            if (m.StartsWith("NOT NULL constraint failed")) return new Resultado { Error = "Cannot insert the value NULL into column. (" + m + ")", NumeroError = 515 };
            if (m.Contains("syntax error")) return new Resultado { Error = "Incorrect syntax. (" + m + ")", NumeroError = 102 };
            return new Resultado { Error = m, NumeroError = ex.Numero };
        }

        // ---- typing ----
        Resultado Tipar(ResultadoCrudo c, Accion a)
        {
            CargarEsquema();
            var r = new Resultado { Columnas = new List<Columna>(), Filas = new List<object[]>(), Comando = 0xC1 };
            int n = c.Columnas.Count;
            List<List<Tok>> items = a.Tokens != null ? ListaSelect(a.Tokens) : null;
            for (int i = 0; i < n; i++)
            {
                var cc = c.Columnas[i];
                string decl = cc.TipoDeclarado;
                if (decl != null && cc.Tabla != null && cc.Origen != null)
                {
                    string t = TipoColumna(cc.Tabla, cc.Origen);
                    if (t != null && t.EndsWith(" identity")) decl = t.Substring(0, t.Length - 9);
                }
                Columna col = DeTipo(decl);
                if (col == null) col = DeValores(c.Filas, i, items != null && items.Count == n ? items[i] : null);
                col.Nombre = cc.Nombre;
                if (cc.Origen == null && items != null && items.Count == n && SinAlias(items[i]).Count == items[i].Count && !EsNombreSimple(items[i])) col.Nombre = "";
                r.Columnas.Add(col);
            }
            foreach (var f in c.Filas)
            {
                var v = new object[n];
                for (int i = 0; i < n; i++) v[i] = Convertir(f[i], r.Columnas[i]);
                r.Filas.Add(v);
            }
            // int columns that hold bigger numbers, and long texts
            for (int i = 0; i < n; i++)
            {
                var col = r.Columnas[i];
                if (col.Tipo == Tipo.BigInt) foreach (var f in r.Filas) if (f[i] is int) f[i] = (long)(int)f[i];
                // Long text is told by the values actually returned (over 4000 characters), not by
                // the declared type, while SQL Server decides nvarchar(max) from the column's
                // declaration alone.
                if (col.Tipo == Tipo.NVarChar) col.Largo = r.Filas.Any(f => f[i] != null && ((string)f[i]).Length > 4000);
                if (col.Tipo == Tipo.VarBinary) col.Largo = r.Filas.Any(f => f[i] != null && ((byte[])f[i]).Length > 8000);
            }
            return r;
        }

        // the select list of a query, item by item (when it has no '*')
        static List<List<Tok>> ListaSelect(List<Tok> ts)
        {
            if (ts.Count == 0 || !ts[0].Es("SELECT")) return null;
            var items = new List<List<Tok>>();
            var cur = new List<Tok>();
            int nivel = 0;
            for (int i = 1; i < ts.Count; i++)
            {
                var t = ts[i];
                if (i == 1 && (t.Es("DISTINCT") || t.Es("ALL"))) continue;
                if (t.Sim("(")) nivel++;
                if (t.Sim(")")) nivel--;
                if (nivel == 0 && (t.Es("FROM") || t.Es("WHERE") || t.Es("ORDER") || t.Es("GROUP") || t.Es("UNION") || t.T.StartsWith("LIMIT "))) break;
                if (nivel == 0 && t.Sim(",")) { items.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t);
            }
            items.Add(cur);
            if (items.Any(it => it.Any(t => t.Sim("*") && (it.Count == 1 || it.Count == 3)))) return null;
            return items;
        }

        // col, t.col, [col]: a column, whose name SQLite reports as SQL Server does
        static bool EsNombreSimple(List<Tok> it)
        {
            if (it.Count == 1) return it[0].EsNombre;
            return it.Count == 3 && it[0].EsNombre && it[1].Sim(".") && it[2].EsNombre;
        }

        // an item of the select list without its alias
        static List<Tok> SinAlias(List<Tok> expr)
        {
            int n = expr.Count;
            if (n >= 3 && expr[n - 2].Es("AS")) return expr.GetRange(0, n - 2);
            if (n >= 2 && (expr[n - 1].EsNombre || expr[n - 1].Tipo == K.Cadena) && (expr[n - 2].Sim(")") || expr[n - 2].EsNombre || expr[n - 2].Tipo == K.Cadena || expr[n - 2].Tipo == K.Numero || expr[n - 2].Tipo == K.Variable))
                return expr.GetRange(0, n - 1);
            return expr;
        }

        static readonly Regex decimalRe = new Regex(@"^\s*(decimal|numeric)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);

        static Columna DeTipo(string decl)
        {
            if (string.IsNullOrWhiteSpace(decl)) return null;
            string b = Traductor.TipoBase(decl);
            switch (b)
            {
                case "int": case "integer": return new Columna { Tipo = Tipo.Int };
                case "bigint": return new Columna { Tipo = Tipo.BigInt };
                case "smallint": return new Columna { Tipo = Tipo.SmallInt };
                case "tinyint": return new Columna { Tipo = Tipo.TinyInt };
                case "bit": return new Columna { Tipo = Tipo.Bit };
                // A declared real comes back as a double here, while SQL Server returns real as a
                // 4-byte float.
                case "float": case "double": case "real": return new Columna { Tipo = Tipo.Float };
                case "money": return new Columna { Tipo = Tipo.Decimal, Precision = 19, Escala = 4 };
                case "smallmoney": return new Columna { Tipo = Tipo.Decimal, Precision = 10, Escala = 4 };
                case "decimal": case "numeric":
                    {
                        var m = decimalRe.Match(decl);
                        int p = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 18;
                        int s = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                        return new Columna { Tipo = Tipo.Decimal, Precision = Math.Min(38, Math.Max(1, p)), Escala = Math.Min(Math.Min(s, p), 28) };
                    }
                // The date and datetimeoffset declarations are typed as DateTime here. SQL Server
                // sends datetimeoffset as its own type carrying an offset.
                case "datetime": case "date": case "smalldatetime": case "datetime2": case "datetimeoffset": return new Columna { Tipo = Tipo.DateTime };
                case "image": case "varbinary": case "binary": case "blob": case "timestamp": case "rowversion": return new Columna { Tipo = Tipo.VarBinary };
                // The time and uniqueidentifier declarations come back as text here. SQL Server
                // returns them as a time of day and a GUID.
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "xml": case "sysname": case "uniqueidentifier": case "time":
                    return new Columna { Tipo = Tipo.NVarChar };
            }
            return null;
        }

        // a column with no declared type (an expression): by the expression and by its values
        Columna DeValores(List<object[]> filas, int i, List<Tok> expr)
        {
            bool texto = false, blob = false, real = false, entero = false, grande = false;
            foreach (var f in filas)
            {
                var v = f[i];
                if (v == null) continue;
                if (v is string) texto = true;
                else if (v is byte[]) blob = true;
                else if (v is double) real = true;
                else { entero = true; long l = (long)v; if (l > int.MaxValue || l < int.MinValue) grande = true; }
            }
            // aggregates of a column: the type of that column (SUM of decimal -> decimal, MAX of datetime -> datetime)
            if (expr != null && expr.Count > 0)
            {
                var cuerpo = SinAlias(expr);
                var f0 = cuerpo.Count > 0 ? cuerpo[0] : expr[0];
                if (f0.Es("getdate") || f0.Es("getutcdate") || f0.Es("sysdatetime")) return new Columna { Tipo = Tipo.DateTime };
                if (f0.Es("tds_convert") && cuerpo.Count > 2 && cuerpo[2].Tipo == K.Cadena)
                {
                    var ct = DeTipo(cuerpo[2].T);
                    // A CONVERT to decimal(p,s) is reported with precision 38, whereas SQL Server
                    // keeps the p named in the CONVERT.
                    if (ct != null) { if (ct.Tipo == Tipo.Decimal) ct.Precision = 38; return ct; }
                }
                if (f0.T == "last_insert_rowid()" && cuerpo.Count == 1) return new Columna { Tipo = Tipo.Decimal, Precision = 38, Escala = 0 };
                // A decimal literal is given precision 38, with its scale capped at 20. SQL Server
                // instead sizes a literal by its digits, so 1.50 is decimal(3,2).
                if (cuerpo.Count == 1 && cuerpo[0].Tipo == K.Numero && cuerpo[0].T.Contains("."))
                    return new Columna { Tipo = Tipo.Decimal, Precision = 38, Escala = Math.Min(20, cuerpo[0].T.Length - cuerpo[0].T.IndexOf('.') - 1) };
                if (cuerpo.Count == 2 && cuerpo[0].Sim("-") && cuerpo[1].Tipo == K.Numero && cuerpo[1].T.Contains("."))
                    return new Columna { Tipo = Tipo.Decimal, Precision = 38, Escala = Math.Min(20, cuerpo[1].T.Length - cuerpo[1].T.IndexOf('.') - 1) };
                var tipos = new List<string>();
                bool cuenta = f0.Es("COUNT") || f0.Es("count_big") || f0.Es("len") || f0.Es("year") || f0.Es("month") || f0.Es("day");
                foreach (var nm in cuerpo.Where(t => t.EsNombre).Select(t => t.T))
                    foreach (var tabla in esquemaCache)
                    {
                        string tp;
                        if (tabla.Value.TryGetValue(nm, out tp)) tipos.Add(tp);
                    }
                if (!cuenta && tipos.Count > 0)
                {
                    if (tipos.All(Traductor.EsTipoFecha) && !blob && !real && !entero && filas.All(f => f[i] == null || (f[i] is string && (((string)f[i]).Trim() == "" || Fechas.PareceFecha((string)f[i])))))
                        return new Columna { Tipo = Tipo.DateTime };
                    var dec = tipos.Select(DeTipo).Where(x => x != null && x.Tipo == Tipo.Decimal).ToList();
                    if (dec.Count > 0 && !texto && !blob)
                        return new Columna { Tipo = Tipo.Decimal, Precision = 38, Escala = dec.Max(x => x.Escala) };
                }
            }
            if (texto) return new Columna { Tipo = Tipo.NVarChar };
            if (blob) return new Columna { Tipo = Tipo.VarBinary };
            if (real) return new Columna { Tipo = Tipo.Float };
            if (grande) return new Columna { Tipo = Tipo.BigInt };
            return new Columna { Tipo = Tipo.Int };
        }

        static object Convertir(object v, Columna c)
        {
            if (v == null) return null;
            try
            {
                switch (c.Tipo)
                {
                    case Tipo.Int:
                    case Tipo.BigInt:
                    case Tipo.SmallInt:
                    case Tipo.TinyInt:
                        {
                            // A string that does not parse as a number yields NULL here, where SQL
                            // Server raises a conversion error.
                            long l;
                            if (v is long) l = (long)v;
                            else if (v is double) l = (long)(double)v;
                            else if (v is string) { decimal d; string s = ((string)v).Trim(); if (s == "") d = 0; else if (!decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return null; l = (long)d; }
                            else return null;
                            if (c.Tipo == Tipo.Int)
                            {
                                // An out-of-range value retypes the whole column to bigint, and
                                // the loop after the rows widens the earlier int values to match.
                                // SQL Server keeps the int type of an int column.
                                if (l > int.MaxValue || l < int.MinValue) { c.Tipo = Tipo.BigInt; return l; }
                                return (int)l;
                            }
                            if (c.Tipo == Tipo.SmallInt) return (short)l;
                            if (c.Tipo == Tipo.TinyInt) return (byte)l;
                            return l;
                        }
                    case Tipo.Bit:
                        if (v is long) return (long)v != 0;
                        if (v is double) return (double)v != 0;
                        if (v is string) { string s = ((string)v).Trim(); return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }
                        return null;
                    case Tipo.Float:
                    case Tipo.Real:
                        if (v is string) { double d; string s = ((string)v).Trim(); if (s == "") return 0.0; return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : null; }
                        if (v is byte[]) return null;
                        return Convert.ToDouble(v);
                    case Tipo.Decimal:
                        {
                            decimal d;
                            if (v is long) d = (long)v;
                            else if (v is double) d = (decimal)(double)v;
                            else if (v is string) { string s = ((string)v).Trim(); if (s == "") d = 0; else if (!decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return null; }
                            else return null;
                            return d;
                        }
                    case Tipo.DateTime:
                        return Fechas.Valor(v);
                    case Tipo.NVarChar:
                        if (v is string) return v;
                        if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                        if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                        return Convert.ToString(v, CultureInfo.InvariantCulture);
                    case Tipo.VarBinary:
                        if (v is byte[]) return v;
                        return System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                }
            }
            catch { }
            return null;
        }
    }
}
