// Stand-in for Microsoft SQL Server: date texts. Dates are kept in SQLite as ISO text 'yyyy-MM-dd HH:mm:ss';
// literals in the forms the program writes (MM/dd/yyyy from milibreria.checafechamex and DateTime.ToString(),
// yyyy-MM-dd) are read as SQL Server reads them with its us_english default (month first).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer
{
    static class Fechas
    {
        static readonly Regex mdy = new Regex(@"^\s*(\d{1,2})[/\-.](\d{1,2})[/\-.](\d{4})(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([aApP])?\.?\s*[mM]?\.?)?\s*$", RegexOptions.Compiled);
        static readonly Regex ymd = new Regex(@"^\s*(\d{4})[/\-.](\d{1,2})[/\-.](\d{1,2})(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([aApP])?\.?\s*[mM]?\.?)?\s*$", RegexOptions.Compiled);
        static readonly Regex compacta = new Regex(@"^\s*(\d{4})(\d{2})(\d{2})\s*$", RegexOptions.Compiled);

        public static string Iso(DateTime f)
        {
            string s = f.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (f.Millisecond != 0) s += "." + f.ToString("fff", CultureInfo.InvariantCulture);
            return s;
        }

        // true when the text has the shape of a date literal
        public static bool PareceFecha(string s)
        {
            return s != null && s.Length <= 40 && (mdy.IsMatch(s) || ymd.IsMatch(s));
        }

        public static bool Leer(string s, out DateTime f)
        {
            f = DateTime.MinValue;
            if (s == null) return false;
            Match m = ymd.Match(s);
            int a, me, d;
            if (m.Success) { a = int.Parse(m.Groups[1].Value); me = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); }
            else
            {
                m = mdy.Match(s);
                if (m.Success) { me = int.Parse(m.Groups[1].Value); d = int.Parse(m.Groups[2].Value); a = int.Parse(m.Groups[3].Value); }
                else
                {
                    m = compacta.Match(s);
                    if (!m.Success) return false;
                    a = int.Parse(m.Groups[1].Value); me = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value);
                    if (me < 1 || me > 12 || d < 1 || d > DateTime.DaysInMonth(a, me)) return false;
                    f = new DateTime(a, me, d);
                    return true;
                }
            }
            if (a < 1 || me < 1 || me > 12 || d < 1 || d > DateTime.DaysInMonth(a, me)) return false;
            int h = 0, mi = 0, se = 0; double frac = 0;
            if (m.Groups[4].Success)
            {
                h = int.Parse(m.Groups[4].Value); mi = int.Parse(m.Groups[5].Value);
                if (m.Groups[6].Success) se = int.Parse(m.Groups[6].Value);
                if (m.Groups[7].Success) frac = double.Parse("0." + m.Groups[7].Value, CultureInfo.InvariantCulture);
                if (m.Groups[8].Success)
                {
                    bool pm = char.ToLower(m.Groups[8].Value[0]) == 'p';
                    if (h == 12) h = 0;
                    if (pm) h += 12;
                }
                if (h > 23 || mi > 59 || se > 59) return false;
            }
            f = new DateTime(a, me, d, h, mi, se).AddTicks((long)(frac * TimeSpan.TicksPerSecond));
            return true;
        }

        // the ISO form of a date text, or null when it is not a date
        public static string Normalizar(string s)
        {
            DateTime f;
            return Leer(s, out f) ? Iso(f) : null;
        }

        // reads what SQLite holds in a date column
        public static object Valor(object v)
        {
            if (v == null) return null;
            if (v is string)
            {
                DateTime f;
                if (((string)v).Trim() == "") return new DateTime(1900, 1, 1);   // '' in a datetime column is 1900-01-01 in SQL Server
                if (Leer((string)v, out f)) return f;
                if (DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out f)) return f;
                return null;
            }
            if (v is long || v is double)
            {
                // a number in a datetime column: days since 1900-01-01, as SQL Server converts it
                double dias = Convert.ToDouble(v);
                try { return new DateTime(1900, 1, 1).AddDays(dias); } catch { return null; }
            }
            return null;
        }
    }
}
