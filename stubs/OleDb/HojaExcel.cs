// Parte del sustituto de System.Data.OleDb: lo que hace el proveedor ACE "Excel 12.0" al leer una hoja de un .xlsx
// ("SELECT * FROM [Sheet1$]", o un rango: [Sheet1$A1:D20]), con ClosedXML. Con HDR=YES la primera fila da los nombres
// de las columnas (F1, F2, ... si una está vacía); con HDR=NO todas las filas son datos y las columnas se llaman F1, F2, ...
// Cada columna es double, DateTime o bool si todos sus valores lo son, y texto si no (como con IMEX=1 en columnas mezcladas).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace System.Data.OleDb
{
    internal static class HojaExcel
    {
        internal static DataTable Leer(string archivo, bool encabezados, string sql)
        {
            Match m = Regex.Match(sql ?? "", @"^\s*select\s+\*\s+from\s+\[([^\]]+?)\$([A-Za-z]+[0-9]+:[A-Za-z]+[0-9]+)?\]\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new InvalidOperationException("Consulta no admitida sobre un libro de Excel: " + sql);
            string nombre = m.Groups[1].Value;
            // desde una copia en memoria: el archivo puede estar abierto por otro programa
            using (XLWorkbook libro = new XLWorkbook(new MemoryStream(File.ReadAllBytes(archivo))))
            {
                IXLWorksheet hoja;
                if (!libro.TryGetWorksheet(nombre, out hoja))
                    throw new InvalidOperationException("'" + nombre + "$' no es un nombre válido. Asegúrese de que no incluye caracteres o signos de puntuación no válidos y que no es demasiado largo.");
                IXLRange rango = m.Groups[2].Success ? hoja.Range(m.Groups[2].Value) : hoja.RangeUsed();
                DataTable tabla = new DataTable(nombre + "$");
                if (rango == null)
                    return tabla;
                int filas = rango.RowCount(), columnas = rango.ColumnCount();
                int primera = encabezados ? 2 : 1;
                List<string> nombres = new List<string>();
                for (int c = 1; c <= columnas; c++)
                {
                    string titulo = encabezados ? rango.Cell(1, c).GetFormattedString().Trim() : "";
                    if (titulo == "" || nombres.Contains(titulo))
                        titulo = "F" + c;
                    nombres.Add(titulo);
                    tabla.Columns.Add(titulo, TipoDeColumna(rango, c, primera, filas));
                }
                for (int f = primera; f <= filas; f++)
                {
                    DataRow renglon = tabla.NewRow();
                    for (int c = 1; c <= columnas; c++)
                        renglon[c - 1] = Valor(rango.Cell(f, c).Value, tabla.Columns[c - 1].DataType);
                    tabla.Rows.Add(renglon);
                }
                return tabla;
            }
        }

        private static Type TipoDeColumna(IXLRange rango, int c, int primera, int filas)
        {
            Type tipo = null;
            for (int f = primera; f <= filas; f++)
            {
                XLCellValue v = rango.Cell(f, c).Value;
                Type este = v.IsBlank ? null : v.IsNumber ? typeof(double) : v.IsDateTime ? typeof(DateTime) : v.IsBoolean ? typeof(bool) : typeof(string);
                if (este == null)
                    continue;
                if (tipo == null)
                    tipo = este;
                else if (tipo != este)
                    return typeof(string);
            }
            return tipo ?? typeof(string);
        }

        private static object Valor(XLCellValue v, Type tipo)
        {
            if (v.IsBlank)
                return DBNull.Value;
            if (tipo == typeof(double)) return v.GetNumber();
            if (tipo == typeof(DateTime)) return v.GetDateTime();
            if (tipo == typeof(bool)) return v.GetBoolean();
            if (v.IsNumber) return v.GetNumber().ToString(CultureInfo.CurrentCulture);
            if (v.IsDateTime) return v.GetDateTime().ToString(CultureInfo.CurrentCulture);
            return v.ToString(CultureInfo.CurrentCulture);
        }
    }
}
