// Stand-in for Microsoft SQL Server: turns the T-SQL the program sends into SQLite statements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Turns T-SQL text into Accion objects, each holding one SQLite statement plus a TDS command
    /// code and flags. Lexico.Tokens turns text into tokens, and Lexico.Sentencias splits them into
    /// statements. Traductor.Traducir picks a path by the first keyword: DDL goes to its own
    /// helpers, and DML goes through Expresiones, which rewrites names, functions, TOP and date
    /// literals. Lexico.Unir then joins the tokens back into text. Traductor asks the Motor for
    /// identity columns, column lists and types, and collects date parameters in ParamsFecha, which
    /// Traducir clears before each statement.
    /// </summary>
    enum K { Palabra, Nombre, Cadena, Numero, Param, Variable, Simbolo }

    class Tok
    {
        public K Tipo;
        public string T;          // text (for Cadena/Nombre: the value)
        public string Fecha;      // for a date literal: its ISO form when it must become one
        public Tok(K k, string t) { Tipo = k; T = t; }
        public bool Es(string palabra) { return (Tipo == K.Palabra) && string.Equals(T, palabra, StringComparison.OrdinalIgnoreCase); }
        public bool Sim(string s) { return Tipo == K.Simbolo && T == s; }
        public bool EsNombre { get { return Tipo == K.Palabra || Tipo == K.Nombre; } }
        public override string ToString() { return Texto(); }
        public string Texto()
        {
            switch (Tipo)
            {
                case K.Nombre: return "\"" + T.Replace("\"", "\"\"") + "\"";
                case K.Cadena: return "'" + (Fecha ?? T).Replace("'", "''") + "'";
                default: return T;
            }
        }
    }

    // one SQLite statement to run, with how to report it
    class Accion
    {
        public string Sql;
        public int Comando;       // TDS curcmd: 0xC3 insert, 0xC4 delete, 0xC5 update, 0xC1 select, 0 other
        public bool Oculta;       // runs, but gives no result of its own
        public List<Tok> Tokens;  // the translated statement, for typing its select list
        public string CambiaTabla, CambiaColumna, CambiaTipo;   // ALTER COLUMN
        public string CreaTabla;  // SELECT ... INTO CreaTabla
        public Accion(string sql, int cmd = 0) { Sql = sql; Comando = cmd; }
    }

    static class Lexico
    {
        public static List<Tok> Tokens(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int f = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = f < 0 ? n : f + 2; continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'' && (i == 0 || !EsLetra(s[i - 1]))))
                {
                    if (c != '\'') i++;
                    i++;
                    var sb = new StringBuilder();
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(K.Cadena, sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char cierre = c == '[' ? ']' : '"';
                    i++;
                    var sb = new StringBuilder();
                    while (i < n)
                    {
                        if (s[i] == cierre) { if (i + 1 < n && s[i + 1] == cierre) { sb.Append(cierre); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(K.Nombre, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int ini = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        r.Add(new Tok(K.Numero, "X'" + s.Substring(ini + 2, i - ini - 2) + "'")); continue;
                    }
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(K.Numero, s.Substring(ini, i - ini)));
                    continue;
                }
                if (c == '@')
                {
                    int ini = i;
                    bool doble = i + 1 < n && s[i + 1] == '@';
                    i += doble ? 2 : 1;
                    while (i < n && (EsLetra(s[i]) || char.IsDigit(s[i]))) i++;
                    r.Add(new Tok(doble ? K.Variable : K.Param, s.Substring(ini, i - ini)));
                    continue;
                }
                if (EsLetra(c) || c == '#')
                {
                    int ini = i;
                    while (i < n && (EsLetra(s[i]) || char.IsDigit(s[i]) || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(K.Palabra, s.Substring(ini, i - ini)));
                    continue;
                }
                if (i + 1 < n)
                {
                    string dos = s.Substring(i, 2);
                    if (dos == "<=" || dos == ">=" || dos == "<>" || dos == "!=" || dos == "!<" || dos == "!>" || dos == "||")
                    {
                        r.Add(new Tok(K.Simbolo, dos == "!<" ? ">=" : dos == "!>" ? "<=" : dos)); i += 2; continue;
                    }
                }
                r.Add(new Tok(K.Simbolo, c.ToString()));
                i++;
            }
            return r;
        }

        static bool EsLetra(char c) { return char.IsLetter(c) || c == '_'; }

        public static string Unir(IList<Tok> ts)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in ts)
            {
                if (prev != null)
                {
                    bool pegado = t.Sim(".") || prev.Sim(".") || t.Sim(",") || t.Sim(")") || prev.Sim("(") || (t.Sim("(") && prev.Tipo == K.Palabra);
                    if (!pegado) sb.Append(' ');
                }
                sb.Append(t.Texto());
                prev = t;
            }
            return sb.ToString();
        }

        static readonly string[] inicios = { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "DBCC", "TRUNCATE", "DECLARE", "SET", "EXEC", "EXECUTE", "BEGIN", "COMMIT", "ROLLBACK", "USE", "IF", "PRINT" };

        // splits a batch into statements (on ';' and where a new statement begins)
        public static List<List<Tok>> Sentencias(List<Tok> ts)
        {
            var r = new List<List<Tok>>();
            var cur = new List<Tok>();
            int nivel = 0;
            for (int i = 0; i < ts.Count; i++)
            {
                var t = ts[i];
                if (t.Sim("(")) nivel++;
                else if (t.Sim(")")) nivel--;
                if (nivel == 0 && t.Sim(";")) { if (cur.Count > 0) r.Add(cur); cur = new List<Tok>(); continue; }
                if (nivel == 0 && t.Es("GO") && (i + 1 == ts.Count || inicios.Any(x => ts[i + 1].Es(x))))
                { if (cur.Count > 0) r.Add(cur); cur = new List<Tok>(); continue; }
                if (nivel == 0 && cur.Count > 0 && t.Tipo == K.Palabra && inicios.Any(x => t.Es(x)) && !Continua(cur, t, i + 1 < ts.Count ? ts[i + 1] : null))
                {
                    r.Add(cur); cur = new List<Tok>();
                }
                cur.Add(t);
            }
            if (cur.Count > 0) r.Add(cur);
            return r;
        }

        static bool Continua(List<Tok> cur, Tok t, Tok sig)
        {
            Tok prev = cur[cur.Count - 1];
            Tok primero = cur[0];
            // ALTER TABLE t ALTER COLUMN / DROP COLUMN / DROP CONSTRAINT
            if (primero.Es("ALTER") && (t.Es("ALTER") || t.Es("DROP")) && sig != null && (sig.Es("COLUMN") || sig.Es("CONSTRAINT") || (t.Es("DROP") && sig.EsNombre && !sig.Es("TABLE") && !sig.Es("INDEX") && !sig.Es("VIEW")))) return true;
            if (prev.Es("ON") || prev.Es("UNION") || prev.Es("ALL") || prev.Es("EXCEPT") || prev.Es("INTERSECT")) return true;
            if (t.Es("SELECT") && primero.Es("INSERT") && !cur.Any(x => x.Es("VALUES") || x.Es("SELECT"))) return true;
            if (t.Es("SET") && primero.Es("UPDATE")) return true;
            if (t.Es("SELECT") && (primero.Es("CREATE") && cur.Any(x => x.Es("VIEW")))) return true;
            if ((t.Es("TRANSACTION") || t.Es("TRAN"))) return true;
            if (primero.Es("BEGIN") && cur.Count == 1 && (t.Es("TRANSACTION") || t.Es("TRAN"))) return true;
            return false;
        }
    }

    class Traductor
    {
        Motor motor;
        public Traductor(Motor m) { motor = m; }

        static readonly HashSet<string> tiposFecha = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datetime", "date", "smalldatetime", "datetime2", "datetimeoffset" };
        static readonly HashSet<string> tiposTexto = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "xml", "sysname", "uniqueidentifier" };

        // parameters compared with or put into date columns: their date texts go in as ISO
        public HashSet<string> ParamsFecha = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public List<Accion> Traducir(List<Tok> ts)
        {
            ParamsFecha.Clear();
            Tok a = ts[0];
            string p0 = a.Tipo == K.Palabra ? a.T.ToUpperInvariant() : "";
            string p1 = ts.Count > 1 && ts[1].Tipo == K.Palabra ? ts[1].T.ToUpperInvariant() : "";
            var r = new List<Accion>();
            switch (p0)
            {
                case "CREATE":
                    if (p1 == "TABLE") return CrearTabla(ts);
                    if (p1 == "INDEX" || p1 == "UNIQUE" || p1 == "CLUSTERED" || p1 == "NONCLUSTERED") return CrearIndice(ts);
                    break;
                case "ALTER":
                    if (p1 == "TABLE") return AlterarTabla(ts);
                    break;
                case "DROP":
                    if (p1 == "TABLE")
                    {
                        int i = 2; bool siExiste = false;
                        if (ts.Count > 3 && ts[2].Es("IF") && ts[3].Es("EXISTS")) { i = 4; siExiste = true; }
                        foreach (var nom in Nombres(ts, i))
                        {
                            r.Add(new Accion("DROP TABLE " + (siExiste ? "IF EXISTS " : "") + Q(nom)));
                            r.Add(new Accion("DELETE FROM _tds_identidad WHERE tabla = " + S(nom)) { Oculta = true });
                        }
                        return r;
                    }
                    if (p1 == "INDEX")
                    {
                        // DROP INDEX tabla.indice / indice ON tabla
                        var resto = Limpiar(ts.Skip(2).ToList());
                        string tabla = null, indice;
                        if (resto.Count >= 3 && resto[1].Sim(".")) { tabla = resto[0].T; indice = resto[2].T; }
                        else { indice = resto[0].T; if (resto.Count >= 3 && resto[1].Es("ON")) tabla = resto[2].T; }
                        r.Add(new Accion("DROP INDEX IF EXISTS " + Q(tabla == null ? indice : tabla + "_" + indice)));
                        return r;
                    }
                    break;
                case "TRUNCATE":
                    {
                        var nom = Nombres(ts, 2).First();
                        r.Add(new Accion("DELETE FROM " + Q(nom)));
                        // Removing the sequence row makes the identity restart at 1 even when
                        // CREATE TABLE declared another seed; SQL Server restarts TRUNCATE at the
                        // declared seed.
                        r.Add(new Accion("DELETE FROM sqlite_sequence WHERE name = " + S(nom) + " COLLATE NOCASE") { Oculta = true });
                        return r;
                    }
                case "DBCC":
                    return Dbcc(ts);
                case "BEGIN":
                    if (p1 == "TRAN" || p1 == "TRANSACTION" || ts.Count == 1) { r.Add(new Accion("BEGIN")); return r; }
                    break;
                case "COMMIT":
                    r.Add(new Accion("COMMIT")); return r;
                case "ROLLBACK":
                    r.Add(new Accion("ROLLBACK")); return r;
                // SET, USE and PRINT translate to nothing here, so session options, a change of
                // database and printed messages have no effect; in SQL Server each of them acts.
                case "SET":
                case "USE":
                case "PRINT":
                    return r;
                case "DELETE":
                    {
                        var t2 = Expresiones(ts);
                        // delete <tabla> where ... (without FROM)
                        if (t2.Count > 1 && !t2[1].Es("FROM")) t2.Insert(1, new Tok(K.Palabra, "FROM"));
                        r.Add(new Accion(Lexico.Unir(t2), 0xC4));
                        return r;
                    }
                case "INSERT":
                    {
                        var t2 = Expresiones(ts);
                        if (t2.Count > 1 && !t2[1].Es("INTO")) t2.Insert(1, new Tok(K.Palabra, "INTO"));
                        // INSERT INTO t VALUES (...) leaves out the IDENTITY column, as SQL Server does
                        if (t2.Count > 3 && t2[3].Es("VALUES"))
                        {
                            string ident = motor.Identidad(t2[2].T);
                            if (ident != null)
                            {
                                var lista = new List<Tok> { new Tok(K.Simbolo, "(") };
                                foreach (var c in motor.Columnas(t2[2].T))
                                {
                                    if (string.Equals(c, ident, StringComparison.OrdinalIgnoreCase)) continue;
                                    if (lista.Count > 1) lista.Add(new Tok(K.Simbolo, ","));
                                    lista.Add(new Tok(K.Nombre, c));
                                }
                                lista.Add(new Tok(K.Simbolo, ")"));
                                t2.InsertRange(3, lista);
                            }
                        }
                        FechasInsert(t2);
                        r.Add(new Accion(Lexico.Unir(t2), 0xC3));
                        return r;
                    }
                case "UPDATE":
                    r.Add(new Accion(Lexico.Unir(Expresiones(ts)), 0xC5)); return r;
                case "SELECT":
                case "WITH":
                    {
                        var t2 = Expresiones(ts);
                        // SELECT ... INTO nueva FROM ...: a new table with the columns (and declared types) of the query
                        int nivelI = 0;
                        for (int k = 1; k + 1 < t2.Count; k++)
                        {
                            if (t2[k].Sim("(")) nivelI++;
                            else if (t2[k].Sim(")")) nivelI--;
                            else if (nivelI == 0 && t2[k].Es("FROM")) break;
                            else if (nivelI == 0 && t2[k].Es("INTO") && t2[k + 1].EsNombre)
                            {
                                string nueva = t2[k + 1].T;
                                var consulta = new List<Tok>(t2);
                                consulta.RemoveRange(k, 2);
                                r.Add(new Accion(Lexico.Unir(consulta), 0xC3) { CreaTabla = nueva });
                                return r;
                            }
                        }
                        r.Add(new Accion(Lexico.Unir(t2), 0xC1) { Tokens = t2 });
                        return r;
                    }
            }
            r.Add(new Accion(Lexico.Unir(Expresiones(ts))));
            return r;
        }

        public static string Q(string nombre) { return "\"" + nombre.Replace("\"", "\"\"") + "\""; }
        public static string S(string v) { return "'" + v.Replace("'", "''") + "'"; }

        // names of tables listed from position i: a, [b], dbo.c
        List<string> Nombres(List<Tok> ts, int i)
        {
            var l = Limpiar(ts.Skip(i).ToList());
            var r = new List<string>();
            foreach (var t in l) if (t.EsNombre) r.Add(t.T);
            return r;
        }

        // drops dbo. / db.dbo. / db.. prefixes
        static List<Tok> Limpiar(List<Tok> ts)
        {
            var r = new List<Tok>();
            for (int i = 0; i < ts.Count; i++)
            {
                var t = ts[i];
                if (t.EsNombre && i + 1 < ts.Count && ts[i + 1].Sim("."))
                {
                    if (string.Equals(t.T, "dbo", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
                    if (i + 2 < ts.Count && ts[i + 2].Sim(".")) { i += 2; continue; }                          // db..tabla
                    if (i + 3 < ts.Count && ts[i + 2].EsNombre && string.Equals(ts[i + 2].T, "dbo", StringComparison.OrdinalIgnoreCase) && ts[i + 3].Sim("."))
                    { i += 3; continue; }                                                                        // db.dbo.tabla
                    if (i > 0 && (ts[i - 1].Es("FROM") || ts[i - 1].Es("JOIN") || ts[i - 1].Es("INTO") || ts[i - 1].Es("UPDATE")) && i + 2 < ts.Count && ts[i + 2].EsNombre && !string.Equals(t.T, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                    { i++; continue; }                                          // esquema.tabla: one schema per database here, as dbo
                }
                r.Add(t);
            }
            return r;
        }

        // rewrites inside any DML statement: names, functions, TOP, date literals
        public List<Tok> Expresiones(List<Tok> entrada)
        {
            var ts = Limpiar(entrada);
            var r = new List<Tok>();
            // TOP: the LIMIT goes where the (sub)query that holds it ends
            var limites = new Dictionary<int, string>();
            int nivel = 0;
            for (int i = 0; i < ts.Count; i++)
            {
                var t = ts[i];
                if (t.Sim("(")) { nivel++; r.Add(t); continue; }
                if (t.Sim(")"))
                {
                    string lim;
                    if (limites.TryGetValue(nivel, out lim)) { r.Add(new Tok(K.Palabra, "LIMIT " + lim)); limites.Remove(nivel); }
                    nivel--; r.Add(t); continue;
                }
                if (t.Es("TOP") && i > 0 && (ts[i - 1].Es("SELECT") || ts[i - 1].Es("DISTINCT") || ts[i - 1].Es("ALL")))
                {
                    string n;
                    if (i + 1 < ts.Count && ts[i + 1].Sim("(")) { n = ts[i + 2].T; i += 3; }
                    else { n = ts[i + 1].T; i += 1; }
                    // TOP n PERCENT gives n rows here, unlike SQL Server, which returns that
                    // percentage of the rows.
                    if (i + 1 < ts.Count && ts[i + 1].Es("PERCENT")) i++;
                    limites[nivel] = n;
                    continue;
                }
                if (t.Es("WITH") && i + 1 < ts.Count && ts[i + 1].Sim("(") && i + 2 < ts.Count && (ts[i + 2].Es("NOLOCK") || ts[i + 2].Es("ROWLOCK") || ts[i + 2].Es("UPDLOCK") || ts[i + 2].Es("READUNCOMMITTED")))
                {
                    while (i < ts.Count && !ts[i].Sim(")")) i++;
                    continue;
                }
                if (t.Tipo == K.Palabra && i + 1 < ts.Count && ts[i + 1].Sim(".") && i + 2 < ts.Count && string.Equals(t.T, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                {
                    r.Add(new Tok(K.Palabra, "INFORMATION_SCHEMA_" + ts[i + 2].T.ToUpperInvariant())); i += 2; continue;
                }
                if (t.Tipo == K.Variable)
                {
                    string v = t.T.ToUpperInvariant();
                    if (v == "@@IDENTITY") { r.Add(new Tok(K.Palabra, "last_insert_rowid()")); continue; }
                    // SQLite changes() counts only the rows of the last INSERT, UPDATE or DELETE,
                    // so after a SELECT this differs from SQL Server, where @@ROWCOUNT gives the
                    // rows the SELECT returned.
                    if (v == "@@ROWCOUNT") { r.Add(new Tok(K.Palabra, "changes()")); continue; }
                    // @@ERROR is always 0 here; SQL Server gives the error number of the previous
                    // statement, and 0 only when it succeeded.
                    if (v == "@@ERROR") { r.Add(new Tok(K.Numero, "0")); continue; }
                    // @@VERSION is a fixed text here rather than the server's real version and
                    // build.
                    if (v == "@@VERSION") { r.Add(new Tok(K.Cadena, "Microsoft SQL Server 2019 (stand-in over SQLite)")); continue; }
                }
                if (t.Tipo == K.Palabra && i + 1 < ts.Count && ts[i + 1].Sim("("))
                {
                    string f = t.T.ToUpperInvariant();
                    if (f == "SCOPE_IDENTITY") { r.Add(new Tok(K.Palabra, "last_insert_rowid()")); i += 2; continue; }
                    if (f == "IDENT_CURRENT" && i + 3 < ts.Count && ts[i + 2].Tipo == K.Cadena && ts[i + 3].Sim(")"))
                    {
                        r.Add(new Tok(K.Palabra, "(SELECT seq FROM sqlite_sequence WHERE name = " + S(ts[i + 2].T) + " COLLATE NOCASE)"));
                        i += 3; continue;
                    }
                    if (f == "ISNULL") { r.Add(new Tok(K.Palabra, "ifnull")); continue; }
                    if (f == "CONVERT") { i = Convertir(ts, i, r); continue; }
                    if (f == "CAST") { i = Cast(ts, i, r); continue; }
                }
                if (t.Sim("+") && ((i > 0 && ts[i - 1].Tipo == K.Cadena) || (i + 1 < ts.Count && ts[i + 1].Tipo == K.Cadena)))
                { r.Add(new Tok(K.Simbolo, "||")); continue; }
                r.Add(t);
            }
            string ultimo;
            if (limites.TryGetValue(0, out ultimo)) r.Add(new Tok(K.Palabra, "LIMIT " + ultimo));
            FechasComparadas(r);
            TextoContraNumero(r);
            return r;
        }

        // CONVERT(tipo, expr [, estilo]) -> tds_convert('tipo', expr, estilo)
        int Convertir(List<Tok> ts, int i, List<Tok> r)
        {
            int j = i + 2;
            var tipo = new StringBuilder();
            int nivel = 0;
            while (j < ts.Count && !(nivel == 0 && ts[j].Sim(",")))
            {
                if (ts[j].Sim("(")) nivel++; if (ts[j].Sim(")")) nivel--;
                tipo.Append(ts[j].T); j++;
            }
            r.Add(new Tok(K.Palabra, "tds_convert")); r.Add(new Tok(K.Simbolo, "("));
            r.Add(new Tok(K.Cadena, tipo.ToString())); r.Add(new Tok(K.Simbolo, ","));
            return j; // the comma: the rest (expr, style, ')') goes on through the loop
        }

        // CAST(expr AS tipo) -> tds_convert('tipo', expr)
        int Cast(List<Tok> ts, int i, List<Tok> r)
        {
            int j = i + 2, nivel = 0, comoPos = -1;
            while (j < ts.Count)
            {
                if (ts[j].Sim("(")) nivel++;
                else if (ts[j].Sim(")")) { if (nivel == 0) break; nivel--; }
                else if (nivel == 0 && ts[j].Es("AS")) comoPos = j;
                j++;
            }
            if (comoPos < 0) { r.Add(ts[i]); return i; }
            var tipo = new StringBuilder();
            for (int k = comoPos + 1; k < j; k++) tipo.Append(ts[k].T);
            var interior = Expresiones(ts.GetRange(i + 2, comoPos - i - 2));
            r.Add(new Tok(K.Palabra, "tds_convert")); r.Add(new Tok(K.Simbolo, "("));
            r.Add(new Tok(K.Cadena, tipo.ToString())); r.Add(new Tok(K.Simbolo, ","));
            r.AddRange(interior);
            r.Add(new Tok(K.Simbolo, ")"));
            return j;
        }

        static readonly HashSet<string> funcionesTexto = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "substring", "substr", "left", "right", "ltrim", "rtrim", "replace" };

        // substring(cuenta,1,1) between 1 and 3: SQL Server compares the text as a number
        static void TextoContraNumero(List<Tok> r)
        {
            for (int i = 0; i + 2 < r.Count; i++)
            {
                if (!(r[i].Tipo == K.Palabra && funcionesTexto.Contains(r[i].T) && r[i + 1].Sim("("))) continue;
                int nivel = 0, j = i + 1;
                for (; j < r.Count; j++)
                {
                    if (r[j].Sim("(")) nivel++;
                    else if (r[j].Sim(")")) { nivel--; if (nivel == 0) break; }
                }
                if (j + 2 >= r.Count) continue;
                if (!((EsComparacion(r[j + 1]) || r[j + 1].Es("BETWEEN")) && (r[j + 2].Tipo == K.Numero || (r[j + 2].Sim("-") && j + 3 < r.Count && r[j + 3].Tipo == K.Numero)))) continue;
                r.Insert(j + 1, new Tok(K.Palabra, "AS NUMERIC)"));
                r.Insert(i, new Tok(K.Simbolo, "("));
                r.Insert(i, new Tok(K.Palabra, "CAST"));
                i = j + 3;
            }
        }

        static bool EsComparacion(Tok t)
        {
            return t.Tipo == K.Simbolo && (t.T == "=" || t.T == "<" || t.T == ">" || t.T == "<=" || t.T == ">=" || t.T == "<>" || t.T == "!=");
        }

        // the column a literal at position i is compared with (col op 'x', 'x' op col, col between 'x' and 'y')
        static string Pareja(List<Tok> r, int i)
        {
            if (i >= 2 && EsComparacion(r[i - 1]) && r[i - 2].EsNombre) return r[i - 2].T;
            if (i + 2 < r.Count && EsComparacion(r[i + 1]) && r[i + 2].EsNombre)
            {
                // 'x' = t.col
                if (i + 4 < r.Count && r[i + 3].Sim(".") && r[i + 4].EsNombre) return r[i + 4].T;
                return r[i + 2].T;
            }
            if (i >= 2 && r[i - 1].Es("BETWEEN") && r[i - 2].EsNombre) return r[i - 2].T;
            if (i >= 4 && r[i - 1].Es("AND") && (r[i - 2].Tipo == K.Cadena || r[i - 2].Tipo == K.Param || r[i - 2].Tipo == K.Numero) && r[i - 3].Es("BETWEEN") && r[i - 4].EsNombre) return r[i - 4].T;
            if (i >= 2 && r[i - 1].Es("LIKE")) return "";
            return null;
        }

        void FechasComparadas(List<Tok> r)
        {
            for (int i = 0; i < r.Count; i++)
            {
                var t = r[i];
                if (t.Tipo == K.Param)
                {
                    string pc = Pareja(r, i);
                    if (!string.IsNullOrEmpty(pc) && motor.EsColumnaFecha(pc, r)) ParamsFecha.Add(t.T);
                    continue;
                }
                if (t.Tipo != K.Cadena || t.Fecha != null || !Fechas.PareceFecha(t.T)) continue;
                // CONVERT(datetime, 'dd/MM/yyyy', 103): the style says how to read it
                if (i >= 4 && r[i - 1].Sim(",") && r[i - 2].Tipo == K.Cadena && r[i - 3].Sim("(") && r[i - 4].Es("tds_convert")) continue;
                string col = Pareja(r, i);
                if (col == "") continue;
                if (col != null && !motor.EsColumnaFecha(col, r)) continue;
                t.Fecha = Fechas.Normalizar(t.T);
            }
        }

        // INSERT INTO t (a, b) VALUES ('x', 'y'), ...: literals take the type of their column
        void FechasInsert(List<Tok> r)
        {
            if (r.Count < 3) return;
            string tabla = r[2].T;
            int i = 3;
            List<string> cols;
            if (i < r.Count && r[i].Sim("("))
            {
                cols = new List<string>();
                i++;
                while (i < r.Count && !r[i].Sim(")")) { if (r[i].EsNombre) cols.Add(r[i].T); i++; }
                i++;
            }
            else cols = motor.Columnas(tabla);
            if (i >= r.Count || !r[i].Es("VALUES")) return;
            i++;
            while (i < r.Count && r[i].Sim("("))
            {
                int k = 0, nivel = 0;
                i++;
                while (i < r.Count)
                {
                    var t = r[i];
                    if (t.Sim("(")) nivel++;
                    else if (t.Sim(")")) { if (nivel == 0) break; nivel--; }
                    else if (nivel == 0 && t.Sim(",")) k++;
                    else if (nivel == 0 && t.Tipo == K.Param)
                    {
                        string tipo = k < cols.Count ? motor.TipoColumna(tabla, cols[k]) : null;
                        if (tipo != null && tiposFecha.Contains(TipoBase(tipo))) ParamsFecha.Add(t.T); else ParamsFecha.Remove(t.T);
                    }
                    else if (nivel == 0 && t.Tipo == K.Cadena && Fechas.PareceFecha(t.T))
                    {
                        string tipo = k < cols.Count ? motor.TipoColumna(tabla, cols[k]) : null;
                        // a date literal goes in as ISO text into a date column; a text column keeps it as written
                        if (tipo == null || tiposFecha.Contains(TipoBase(tipo))) t.Fecha = Fechas.Normalizar(t.T);
                        else t.Fecha = null;
                    }
                    i++;
                }
                i++;
                if (i < r.Count && r[i].Sim(",")) i++;
            }
        }

        public static string TipoBase(string decl)
        {
            if (decl == null) return "";
            string s = decl.Trim();
            int p = s.IndexOf('(');
            if (p >= 0) s = s.Substring(0, p);
            return s.Trim().ToLowerInvariant();
        }

        public static bool EsTipoFecha(string decl) { return tiposFecha.Contains(TipoBase(decl)); }
        public static bool EsTipoTexto(string decl) { return tiposTexto.Contains(TipoBase(decl)); }

        // CREATE TABLE t (col tipo IDENTITY(1,1) ..., ...)
        List<Accion> CrearTabla(List<Tok> entrada)
        {
            var ts = Limpiar(entrada);
            var r = new List<Accion>();
            string tabla = ts[2].T;
            int i = 3;
            if (i >= ts.Count || !ts[i].Sim("(")) throw new ErrorSql("Incorrect syntax near '" + tabla + "'.", 102);
            i++;
            // columns and constraints, split on commas at level 0
            var partes = new List<List<Tok>>();
            var cur = new List<Tok>();
            int nivel = 0;
            for (; i < ts.Count; i++)
            {
                var t = ts[i];
                if (t.Sim("(")) nivel++;
                if (t.Sim(")")) { if (nivel == 0) break; nivel--; }
                if (nivel == 0 && t.Sim(",")) { partes.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t);
            }
            if (cur.Count > 0) partes.Add(cur);
            string identidad = null, tipoIdentidad = null; long semilla = 1;
            var defs = new List<string>();
            var pkTabla = new List<string>();
            foreach (var p in partes)
            {
                if (p.Count == 0) continue;
                // CHECK and FOREIGN KEY table constraints, inline INDEX clauses and named
                // constraints other than PRIMARY KEY and UNIQUE are dropped here, so their rules
                // are not enforced as SQL Server would enforce them.
                if (p[0].Es("CONSTRAINT") || p[0].Es("PRIMARY") || p[0].Es("UNIQUE") || p[0].Es("FOREIGN") || p[0].Es("CHECK") || p[0].Es("INDEX"))
                {
                    int k = 0;
                    if (p[0].Es("CONSTRAINT")) k = 2;
                    if (k < p.Count && p[k].Es("PRIMARY"))
                    {
                        int a = p.FindIndex(x => x.Sim("("));
                        for (int z = a + 1; a >= 0 && z < p.Count && !p[z].Sim(")"); z++) if (p[z].EsNombre && !p[z].Es("ASC") && !p[z].Es("DESC")) pkTabla.Add(p[z].T);
                    }
                    else if (k < p.Count && p[k].Es("UNIQUE"))
                    {
                        int a = p.FindIndex(x => x.Sim("("));
                        var cols = new List<string>();
                        for (int z = a + 1; a >= 0 && z < p.Count && !p[z].Sim(")"); z++) if (p[z].EsNombre && !p[z].Es("ASC") && !p[z].Es("DESC")) cols.Add(Q(p[z].T));
                        if (cols.Count > 0) defs.Add("UNIQUE (" + string.Join(", ", cols) + ")");
                    }
                    continue;
                }
                string tipoCol;
                bool ident;
                long sem;
                string def = Columna(p, out tipoCol, out ident, out sem);
                if (ident) { identidad = p[0].T; tipoIdentidad = tipoCol; semilla = sem; }
                defs.Add(def);
            }
            for (int d = 0; d < defs.Count; d++)
                if (identidad != null && defs[d].StartsWith(Q(identidad) + " ")) defs[d] = Q(identidad) + " INTEGER PRIMARY KEY AUTOINCREMENT";
                else if (identidad != null) defs[d] = defs[d].Replace(" PRIMARY KEY", " UNIQUE");
            if (pkTabla.Count > 0 && !(identidad != null && pkTabla.Count == 1 && string.Equals(pkTabla[0], identidad, StringComparison.OrdinalIgnoreCase)))
                defs.Add((identidad != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(", ", pkTabla.Select(Q)) + ")");
            r.Add(new Accion("CREATE TABLE " + Q(tabla) + " (" + string.Join(", ", defs) + ")"));
            if (identidad != null)
            {
                r.Add(new Accion("DELETE FROM _tds_identidad WHERE tabla = " + S(tabla)) { Oculta = true });
                r.Add(new Accion("INSERT INTO _tds_identidad (tabla, columna, tipo) VALUES (" + S(tabla) + ", " + S(identidad) + ", " + S(tipoIdentidad) + ")") { Oculta = true });
                if (semilla != 1)
                    r.Add(new Accion("INSERT INTO sqlite_sequence (name, seq) VALUES (" + S(tabla) + ", " + (semilla - 1) + ")") { Oculta = true });
            }
            return r;
        }

        // one column definition: name, type, then IDENTITY, NULL/NOT NULL, DEFAULT, PRIMARY KEY, COLLATE...
        string Columna(List<Tok> p, out string tipo, out bool identidad, out long semilla)
        {
            identidad = false; semilla = 1;
            var sb = new StringBuilder(Q(p[0].T));
            int i = 1;
            tipo = "";
            if (i < p.Count && p[i].EsNombre && !p[i].Es("IDENTITY") && !p[i].Es("NOT") && !p[i].Es("NULL") && !p[i].Es("DEFAULT") && !p[i].Es("PRIMARY"))
            {
                tipo = p[i].T.ToLowerInvariant(); i++;
                if (i < p.Count && p[i].Sim("("))
                {
                    var arg = new StringBuilder();
                    i++;
                    while (i < p.Count && !p[i].Sim(")")) { arg.Append(p[i].T); i++; }
                    i++;
                    if (!string.Equals(arg.ToString(), "max", StringComparison.OrdinalIgnoreCase)) tipo += "(" + arg.ToString().Replace(",", ", ") + ")";
                }
                sb.Append(' ').Append(tipo);
            }
            bool texto = EsTipoTexto(tipo);
            bool colacion = false;
            for (; i < p.Count; i++)
            {
                var t = p[i];
                if (t.Es("IDENTITY"))
                {
                    identidad = true;
                    if (i + 1 < p.Count && p[i + 1].Sim("("))
                    {
                        // Only the seed of IDENTITY(seed, increment) is read; the increment is
                        // ignored, so identity values step by 1 here, unlike SQL Server, which
                        // steps by the declared increment.
                        if (i + 2 < p.Count && p[i + 2].Tipo == K.Numero) long.TryParse(p[i + 2].T, out semilla);
                        while (i < p.Count && !p[i].Sim(")")) i++;
                    }
                    continue;
                }
                if (t.Es("NOT") && i + 1 < p.Count && p[i + 1].Es("NULL")) { sb.Append(" NOT NULL"); i++; continue; }
                if (t.Es("NULL")) continue;
                if (t.Es("CONSTRAINT")) { i++; continue; }
                if (t.Es("PRIMARY")) { sb.Append(" PRIMARY KEY"); i++; if (i + 1 < p.Count && (p[i + 1].Es("CLUSTERED") || p[i + 1].Es("NONCLUSTERED"))) i++; continue; }
                if (t.Es("UNIQUE")) { sb.Append(" UNIQUE"); continue; }
                if (t.Es("COLLATE"))
                {
                    i++;
                    string col = p[i].T;
                    sb.Append(col.IndexOf("_CS_", StringComparison.OrdinalIgnoreCase) >= 0 || col.EndsWith("_BIN", StringComparison.OrdinalIgnoreCase) || col.EndsWith("_BIN2", StringComparison.OrdinalIgnoreCase) ? " COLLATE BINARY" : " COLLATE NOCASE");
                    colacion = true; continue;
                }
                if (t.Es("DEFAULT"))
                {
                    i++;
                    var expr = new List<Tok>();
                    int nivel = 0;
                    while (i < p.Count)
                    {
                        if (p[i].Sim("(")) nivel++;
                        if (p[i].Sim(")")) nivel--;
                        expr.Add(p[i]);
                        if (nivel == 0 && !(i + 1 < p.Count && p[i + 1].Sim("(")) && !(p[i].Sim("-") || p[i].Sim("+"))) break;
                        i++;
                    }
                    sb.Append(" DEFAULT (").Append(Defecto(expr)).Append(')');
                    continue;
                }
                if (t.Es("REFERENCES"))
                {
                    // foreign keys are not enforced here: skip the reference
                    i++;
                    if (i + 1 < p.Count && p[i + 1].Sim("(")) { while (i < p.Count && !p[i].Sim(")")) i++; }
                    continue;
                }
                // ROWGUIDCOL, SPARSE, CLUSTERED... are ignored
            }
            if (texto && !colacion) sb.Append(" COLLATE NOCASE");
            return sb.ToString();
        }

        string Defecto(List<Tok> expr)
        {
            var ts = expr.Where(t => !t.Sim("(") && !t.Sim(")")).ToList();
            if (ts.Count == 1 && (ts[0].Es("getdate") || ts[0].Es("getutcdate") || ts[0].Es("sysdatetime") || ts[0].Es("current_timestamp")))
                return "strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime')";
            if (ts.Count == 1 && ts[0].Es("newid")) return "lower(hex(randomblob(16)))";
            if (ts.Count == 2 && ts[0].Sim("-") && ts[1].Tipo == K.Numero) return "-" + ts[1].T;
            if (ts.Count == 1) return ts[0].Texto();
            return Lexico.Unir(Expresiones(expr));
        }

        // CREATE [UNIQUE] [CLUSTERED] INDEX nombre ON tabla (cols): SQLite index names are per database, SQL Server's per table
        List<Accion> CrearIndice(List<Tok> entrada)
        {
            var ts = Limpiar(entrada);
            bool unico = ts.Any(t => t.Es("UNIQUE"));
            int i = ts.FindIndex(t => t.Es("INDEX"));
            string nombre = ts[i + 1].T;
            int on = ts.FindIndex(t => t.Es("ON"));
            string tabla = ts[on + 1].T;
            var cols = new List<string>();
            int a = on + 2;
            if (a < ts.Count && ts[a].Sim("("))
                for (int z = a + 1; z < ts.Count && !ts[z].Sim(")"); z++)
                {
                    if (ts[z].EsNombre && !ts[z].Es("ASC") && !ts[z].Es("DESC")) cols.Add(Q(ts[z].T));
                    else if (ts[z].Es("DESC")) cols[cols.Count - 1] += " DESC";
                }
            return new List<Accion> { new Accion("CREATE " + (unico ? "UNIQUE " : "") + "INDEX " + Q(tabla + "_" + nombre) + " ON " + Q(tabla) + " (" + string.Join(", ", cols) + ")") };
        }

        // ALTER TABLE t ADD a tipo, b tipo | ALTER COLUMN c tipo | DROP COLUMN c
        List<Accion> AlterarTabla(List<Tok> entrada)
        {
            var ts = Limpiar(entrada);
            string tabla = ts[2].T;
            var r = new List<Accion>();
            int i = 3;
            if (i >= ts.Count) return r;
            if (ts[i].Es("ADD"))
            {
                i++;
                // ADD CONSTRAINT, ADD PRIMARY KEY, ADD FOREIGN KEY, ADD UNIQUE, ADD CHECK and ADD
                // DEFAULT do nothing here; SQL Server adds the constraint or default.
                if (i < ts.Count && (ts[i].Es("CONSTRAINT") || ts[i].Es("PRIMARY") || ts[i].Es("FOREIGN") || ts[i].Es("UNIQUE") || ts[i].Es("CHECK") || ts[i].Es("DEFAULT"))) return r;
                if (i < ts.Count && ts[i].Es("COLUMN")) i++;
                var cur = new List<Tok>();
                int nivel = 0;
                var partes = new List<List<Tok>>();
                for (; i < ts.Count; i++)
                {
                    if (ts[i].Sim("(")) nivel++;
                    if (ts[i].Sim(")")) nivel--;
                    if (nivel == 0 && ts[i].Sim(",")) { partes.Add(cur); cur = new List<Tok>(); continue; }
                    cur.Add(ts[i]);
                }
                if (cur.Count > 0) partes.Add(cur);
                foreach (var p in partes)
                {
                    string tipo; bool ident; long sem;
                    string def = Columna(p, out tipo, out ident, out sem);
                    // SQLite adds columns only with constant defaults, and NOT NULL only with a default
                    def = def.Replace(" PRIMARY KEY", "").Replace(" UNIQUE", "");
                    // A current-time default is removed from an added column, so later inserts
                    // that leave the column out get NULL, where SQL Server would fill in the
                    // current time.
                    if (def.Contains("DEFAULT (strftime")) def = def.Substring(0, def.IndexOf(" DEFAULT (strftime")) + (texto(def) ? " COLLATE NOCASE" : "");
                    // NOT NULL is dropped when no default remains, so the added column accepts
                    // NULL; SQL Server keeps it NOT NULL and rejects such an ADD on a table that
                    // already has rows.
                    if (def.Contains(" NOT NULL") && !def.Contains(" DEFAULT ")) def = def.Replace(" NOT NULL", "");
                    r.Add(new Accion("ALTER TABLE " + Q(tabla) + " ADD COLUMN " + def));
                }
                return r;
            }
            if (ts[i].Es("ALTER") && i + 1 < ts.Count && ts[i + 1].Es("COLUMN"))
            {
                // ALTER COLUMN c tipo: the declared type changes (SQLite keeps the values as they are)
                string tipo; bool ident; long sem;
                var p = ts.Skip(i + 2).ToList();
                if (p.Count < 2) return r;
                Columna(p, out tipo, out ident, out sem);
                r.Add(new Accion(null) { CambiaTabla = tabla, CambiaColumna = p[0].T, CambiaTipo = tipo });
                return r;
            }
            if (ts[i].Es("DROP"))
            {
                i++;
                // DROP CONSTRAINT does nothing here; SQL Server removes the constraint.
                if (i < ts.Count && ts[i].Es("CONSTRAINT")) return r;
                if (i < ts.Count && ts[i].Es("COLUMN")) i++;
                for (; i < ts.Count; i++) if (ts[i].EsNombre) r.Add(new Accion("ALTER TABLE " + Q(tabla) + " DROP COLUMN " + Q(ts[i].T)));
                return r;
            }
            return r;
        }

        static bool texto(string def) { return def.Contains("COLLATE NOCASE"); }

        // DBCC CHECKIDENT (tabla, RESEED, n)
        List<Accion> Dbcc(List<Tok> ts)
        {
            var r = new List<Accion>();
            // Any DBCC command other than CHECKIDENT translates to nothing here, where SQL Server
            // would run it.
            if (ts.Count < 2 || !ts[1].Es("CHECKIDENT")) return r;
            var args = new List<string>();
            foreach (var t in ts.Skip(2)) if (t.Tipo == K.Cadena || t.EsNombre || t.Tipo == K.Numero) args.Add(t.T);
            args = args.Where(a => !string.Equals(a, "dbo", StringComparison.OrdinalIgnoreCase)).ToList();
            if (args.Count == 0) return r;
            string tabla = args[0];
            if (tabla.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) tabla = tabla.Substring(4);
            tabla = tabla.Trim('[', ']');
            if (!motor.ExisteTabla(tabla)) throw new ErrorSql("Cannot find a table or object with the name \"" + tabla + "\". Check the system catalog.", 2501);
            if (args.Count >= 2 && string.Equals(args[1], "RESEED", StringComparison.OrdinalIgnoreCase))
            {
                string n = args.Count >= 3 ? args[2] : "0";
                r.Add(new Accion("DELETE FROM sqlite_sequence WHERE name = " + S(tabla) + " COLLATE NOCASE") { Oculta = true });
                r.Add(new Accion("INSERT INTO sqlite_sequence (name, seq) SELECT name, " + long.Parse(n, CultureInfo.InvariantCulture) + " FROM sqlite_master WHERE type = 'table' AND name = " + S(tabla) + " COLLATE NOCASE") { Oculta = true });
            }
            return r;
        }
    }
}
