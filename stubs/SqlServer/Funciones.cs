// Stand-in for Microsoft SQL Server: the T-SQL functions the program calls, as SQLite functions
// (year, month, day, len, getdate, upper/lower, convert/cast) and the helpers of INFORMATION_SCHEMA.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>
    /// Registers SQLite functions that stand in for T-SQL built-ins and for column facts about
    /// declared types. Date arguments go through Fechas, which reads the ISO text this stub stores.
    /// LIKE patterns become case-insensitive regexes cached by pattern and escape.
    /// </summary>
    static class Funciones
    {
        static object Parte(object v, Func<DateTime, int> f)
        {
            object d = Fechas.Valor(v);
            if (d == null) return null;
            return (long)f((DateTime)d);
        }

        static readonly System.Collections.Generic.Dictionary<string, Regex> patrones = new System.Collections.Generic.Dictionary<string, Regex>();

        // T-SQL LIKE: % _ [abc] [^abc], case-insensitive
        static object Como(object patron, object valor, object escape)
        {
            if (patron == null || valor == null) return null;
            string p = Texto(patron), clave = p + "\u0001" + escape;
            Regex re;
            lock (patrones)
                if (!patrones.TryGetValue(clave, out re))
                {
                    string esc = escape == null ? null : Texto(escape);
                    var sb = new System.Text.StringBuilder("^");
                    for (int i = 0; i < p.Length; i++)
                    {
                        char c = p[i];
                        if (esc != null && esc.Length == 1 && c == esc[0] && i + 1 < p.Length) { sb.Append(Regex.Escape(p[++i].ToString())); continue; }
                        if (c == '%') sb.Append(".*");
                        else if (c == '_') sb.Append('.');
                        else if (c == '[')
                        {
                            int f = p.IndexOf(']', i + 1);
                            if (f < 0) { sb.Append(@"\["); continue; }
                            string dentro = p.Substring(i + 1, f - i - 1);
                            bool neg = dentro.StartsWith("^");
                            if (neg) dentro = dentro.Substring(1);
                            sb.Append(neg ? "[^" : "[").Append(dentro.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                            i = f;
                        }
                        else sb.Append(Regex.Escape(c.ToString()));
                    }
                    sb.Append(" *$");
                    re = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
                    if (patrones.Count > 2000) patrones.Clear();
                    patrones[clave] = re;
                }
            return re.IsMatch(Texto(valor)) ? 1L : 0L;
        }

        public static void Registrar(BaseSqlite db)
        {
            db.Funcion("like", 2, a => Como(a[0], a[1], null));
            db.Funcion("like", 3, a => Como(a[0], a[1], a[2]));
            db.Funcion("year", 1, a => Parte(a[0], d => d.Year));
            db.Funcion("month", 1, a => Parte(a[0], d => d.Month));
            db.Funcion("day", 1, a => Parte(a[0], d => d.Day));
            db.Funcion("getdate", 0, a => Fechas.Iso(DateTime.Now));
            db.Funcion("getutcdate", 0, a => Fechas.Iso(DateTime.UtcNow));
            db.Funcion("sysdatetime", 0, a => Fechas.Iso(DateTime.Now));
            db.Funcion("len", 1, a => a[0] == null ? null : (object)(long)Texto(a[0]).TrimEnd(' ').Length);
            // Counts characters; SQL Server's DATALENGTH counts bytes, so an nvarchar value gives
            // twice its length there.
            db.Funcion("datalength", 1, a => a[0] == null ? null : (object)(long)Texto(a[0]).Length);
            db.Funcion("upper", 1, a => a[0] == null ? null : Texto(a[0]).ToUpperInvariant());
            db.Funcion("lower", 1, a => a[0] == null ? null : Texto(a[0]).ToLowerInvariant());
            db.Funcion("newid", 0, a => Guid.NewGuid().ToString().ToUpperInvariant());
            db.Funcion("tds_convert", 2, a => Convertir(a[0] as string, a[1], null));
            db.Funcion("tds_convert", 3, a => Convertir(a[0] as string, a[1], a[2]));
            db.Funcion("tds_tipo", 3, a =>
            {
                string t = Traductor.TipoBase(a[2] as string);
                if (t == "integer")
                {
                    var r = db.Ejecutar("SELECT tipo FROM _tds_identidad WHERE tabla = " + Traductor.S((string)a[0]) + " AND columna = " + Traductor.S((string)a[1]));
                    return r.Filas.Count > 0 ? Traductor.TipoBase((string)r.Filas[0][0]) : "int";
                }
                return t;
            });
            db.Funcion("tds_largo", 1, a =>
            {
                string d = a[0] as string ?? "";
                string b = Traductor.TipoBase(d);
                if (!Traductor.EsTipoTexto(d) && b != "varbinary" && b != "binary") return null;
                if (b == "text" || b == "ntext") return 2147483647L;
                var m = Regex.Match(d, @"\(\s*(\d+)\s*\)");
                return m.Success ? (object)long.Parse(m.Groups[1].Value) : (b == "char" || b == "nchar" || b == "varchar" || b == "nvarchar" ? (object)(d.Contains("(") ? 1L : -1L) : null);
            });
            db.Funcion("tds_precision", 1, a =>
            {
                string d = a[0] as string ?? "";
                string b = Traductor.TipoBase(d);
                switch (b)
                {
                    case "int": case "integer": return 10L;
                    case "bigint": return 19L;
                    case "smallint": return 5L;
                    case "tinyint": return 3L;
                    case "float": return 53L;
                    case "real": return 24L;
                    case "money": return 19L;
                    case "decimal": case "numeric": { var m = Regex.Match(d, @"\(\s*(\d+)"); return m.Success ? long.Parse(m.Groups[1].Value) : 18L; }
                }
                return null;
            });
            db.Funcion("tds_escala", 1, a =>
            {
                string d = a[0] as string ?? "";
                string b = Traductor.TipoBase(d);
                switch (b)
                {
                    case "int": case "integer": case "bigint": case "smallint": case "tinyint": return 0L;
                    case "money": return 4L;
                    case "decimal": case "numeric": { var m = Regex.Match(d, @",\s*(\d+)"); return m.Success ? long.Parse(m.Groups[1].Value) : 0L; }
                }
                return null;
            });
        }

        static string Texto(object v)
        {
            if (v is double) return ((double)v).ToString("0.0###############", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        // CONVERT(tipo, valor [, estilo]) / CAST(valor AS tipo)
        static object Convertir(string tipo, object v, object estilo)
        {
            if (v == null) return null;
            string b = Traductor.TipoBase(tipo);
            int est = estilo == null ? -1 : Convert.ToInt32(estilo);
            switch (b)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit":
                    {
                        if (v is long) return v;
                        if (v is double) return (long)(double)v;
                        decimal d;
                        // A text such as '1.5' is truncated to 1 here, and a bit gets the number
                        // itself; SQL Server fails on '1.5' for int and turns any nonzero value
                        // into 1 for bit.
                        if (decimal.TryParse(Texto(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (long)d;
                        throw new Exception("Conversion failed when converting the varchar value '" + v + "' to data type " + b + ".");
                    }
                case "decimal": case "numeric": case "money": case "float": case "real":
                    {
                        if (v is long || v is double) return Convert.ToDouble(v);
                        double d;
                        if (double.TryParse(Texto(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                        throw new Exception("Error converting data type varchar to " + b + ".");
                    }
                case "datetime": case "date": case "smalldatetime": case "datetime2":
                    {
                        string s = Texto(v);
                        DateTime f;
                        if (est == 103 || est == 104 || est == 105)
                        {
                            var m = Regex.Match(s, @"^\s*(\d{1,2})[/\-.](\d{1,2})[/\-.](\d{4})");
                            if (m.Success) s = m.Groups[2].Value + "/" + m.Groups[1].Value + "/" + m.Groups[3].Value + s.Substring(m.Length);
                        }
                        // An unreadable date gives null here, where SQL Server raises a conversion
                        // error.
                        if (!Fechas.Leer(s, out f)) return null;
                        return Fechas.Iso(b == "date" ? f.Date : f);
                    }
                default:
                    {
                        string s;
                        DateTime f;
                        // Without a style, a date comes back as its stored ISO text, and styles 0
                        // and 100 also give ISO; SQL Server writes those as 'mon dd yyyy hh:miAM'.
                        if (est >= 0 && v is string && Fechas.Leer((string)v, out f))
                        {
                            switch (est)
                            {
                                case 101: s = f.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); break;
                                case 103: s = f.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); break;
                                case 104: s = f.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture); break;
                                case 105: s = f.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture); break;
                                case 108: s = f.ToString("HH:mm:ss", CultureInfo.InvariantCulture); break;
                                case 112: s = f.ToString("yyyyMMdd", CultureInfo.InvariantCulture); break;
                                case 23: s = f.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); break;
                                default: s = Fechas.Iso(f); break;
                            }
                        }
                        else s = Texto(v);
                        var m = Regex.Match(tipo ?? "", @"\(\s*(\d+)\s*\)");
                        if (m.Success) { int n = int.Parse(m.Groups[1].Value); if (s.Length > n) s = s.Substring(0, n); }
                        else if (b == "varchar" || b == "nvarchar" || b == "char" || b == "nchar") { if (s.Length > 30) s = s.Substring(0, 30); }
                        return s;
                    }
            }
        }
    }
}
