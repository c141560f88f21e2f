// Sustituto de Microsoft.Office.Interop.Excel.Range (con Font e Interior): solo los miembros que llama el programa,
// sobre las celdas de una hoja de ClosedXML. Las filas y columnas cuentan desde 1, relativas al rango, como en Excel.
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal readonly _Worksheet hoja;
        internal readonly int fila1, columna1, fila2, columna2;
        private readonly int modo; // 0 celdas, 1 filas, 2 columnas

        internal Range(_Worksheet hoja, int fila1, int columna1, int fila2, int columna2, int modo)
        {
            this.hoja = hoja;
            this.fila1 = fila1;
            this.columna1 = columna1;
            this.fila2 = fila2;
            this.columna2 = columna2;
            this.modo = modo;
        }

        // Cells[fila, columna]: la celda, relativa a la esquina del rango; asignarle un valor lo escribe como Excel
        [System.Runtime.CompilerServices.IndexerName("Elemento")]
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return Celda(RowIndex, ColumnIndex); }
            set { Celda(RowIndex, ColumnIndex).Value2 = value; }
        }

        private Range Celda(object fila, object columna)
        {
            int f = fila1 + Convert.ToInt32(fila) - 1;
            int c = columna1 + Convert.ToInt32(columna) - 1;
            if (f < 1 || c < 1)
                throw new ArgumentOutOfRangeException("RowIndex", "Excel: referencia fuera de la hoja");
            return new Range(hoja, f, c, f, c, 0);
        }

        public Range Cells { get { return new Range(hoja, fila1, columna1, fila2, columna2, 0); } }

        public Range Rows { get { return new Range(hoja, fila1, columna1, fila2, columna2, 1); } }

        public Range Columns { get { return new Range(hoja, fila1, columna1, fila2, columna2, 2); } }

        public int Count
        {
            get
            {
                int filas = fila2 - fila1 + 1, columnas = columna2 - columna1 + 1;
                if (modo == 1) return filas;
                if (modo == 2) return columnas;
                return checked(filas * columnas);
            }
        }

        private IXLRange Rango()
        {
            return hoja.hoja.Range(fila1, columna1, fila2, columna2);
        }

        // Value2: fechas como número de serie; Value: fechas como DateTime. Una celda da su valor; varias, un arreglo [1.., 1..].
        public dynamic Value2
        {
            get { return Leer(true); }
            set { Escribir(value); }
        }

        public dynamic Value
        {
            get { return Leer(false); }
            set { Escribir(value); }
        }

        private object Leer(bool serie)
        {
            if (fila1 == fila2 && columna1 == columna2)
                return ValorDe(hoja.hoja.Cell(fila1, columna1).Value, serie);
            Array valores = Array.CreateInstance(typeof(object), new[] { fila2 - fila1 + 1, columna2 - columna1 + 1 }, new[] { 1, 1 });
            for (int f = fila1; f <= fila2; f++)
                for (int c = columna1; c <= columna2; c++)
                    valores.SetValue(ValorDe(hoja.hoja.Cell(f, c).Value, serie), f - fila1 + 1, c - columna1 + 1);
            return valores;
        }

        private static object ValorDe(XLCellValue valor, bool serie)
        {
            switch (valor.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return valor.GetBoolean();
                case XLDataType.Number: return valor.GetNumber();
                case XLDataType.Text: return valor.GetText();
                case XLDataType.DateTime: return serie ? (object)valor.GetDateTime().ToOADate() : valor.GetDateTime();
                case XLDataType.TimeSpan: return valor.GetTimeSpan().TotalDays;
                default: return valor.ToString();
            }
        }

        private void Escribir(object valor)
        {
            hoja.Cambio(delegate
            {
                Array arreglo = valor as Array;
                for (int f = fila1; f <= fila2; f++)
                    for (int c = columna1; c <= columna2; c++)
                    {
                        IXLCell celda = hoja.hoja.Cell(f, c);
                        object v = valor;
                        // A one-dimensional array is not spread along the row as Excel does. It
                        // reaches every cell whole and is stored as its ToString text. An array
                        // smaller than the range throws IndexOutOfRangeException, where Excel
                        // fills the extra cells with #N/A.
                        if (arreglo != null && arreglo.Rank == 2)
                            v = arreglo.GetValue(arreglo.GetLowerBound(0) + f - fila1, arreglo.GetLowerBound(1) + c - columna1);
                        celda.Value = Convertir(v, celda.Style.NumberFormat.Format == "@");
                    }
            });
        }

        // Como Excel al recibir un valor: un texto que se lee como número queda como número, salvo en celdas con formato "@".
        private static XLCellValue Convertir(object v, bool texto)
        {
            if (v == null)
                return Blank.Value;
            string s = v as string;
            if (s != null)
            {
                double numero;
                // Only numbers are recognised here; Excel also turns date-like text into dates,
                // which this stub keeps as text.
                if (!texto && s.Trim() != "" && double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out numero))
                    return numero;
                return s;
            }
            if (v is bool) return (bool)v;
            if (v is DateTime) return (DateTime)v;
            if (v is TimeSpan) return (TimeSpan)v;
            if (v is double || v is float || v is decimal || v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte)
                return Convert.ToDouble(v);
            return v.ToString();
        }

        public dynamic ColumnWidth
        {
            // Reads only the first column; Excel gives null when the columns in the range differ
            // in width.
            get { return hoja.hoja.Column(columna1).Width; }
            set
            {
                double ancho = Convert.ToDouble(value);
                hoja.Cambio(delegate
                {
                    for (int c = columna1; c <= columna2; c++)
                        hoja.hoja.Column(c).Width = ancho;
                });
            }
        }

        public dynamic NumberFormat
        {
            // Only the top-left cell's format is returned; Excel gives null for a range with mixed
            // formats.
            get { return hoja.hoja.Cell(fila1, columna1).Style.NumberFormat.Format; }
            set
            {
                string formato = value.ToString();
                hoja.Cambio(delegate { Rango().Style.NumberFormat.Format = formato; });
            }
        }

        public Font Font { get { return new Font(this); } }

        public Interior Interior { get { return new Interior(this); } }

        internal IXLStyle Estilo() { return Rango().Style; }
    }

    public class Font
    {
        private readonly Range rango;

        internal Font(Range rango)
        {
            this.rango = rango;
        }

        public dynamic Bold
        {
            // Only the first cell is read; Excel gives null for a range mixing bold and non-bold
            // cells.
            get { return rango.hoja.hoja.Cell(rango.fila1, rango.columna1).Style.Font.Bold; }
            set
            {
                bool negrita = Convert.ToBoolean(value);
                rango.hoja.Cambio(delegate { rango.Estilo().Font.Bold = negrita; });
            }
        }
    }

    public class Interior
    {
        private readonly Range rango;

        internal Interior(Range rango)
        {
            this.rango = rango;
        }

        // Excel guarda el color como número OLE (rojo + verde * 256 + azul * 65536); el programa también le da System.Drawing.Color.
        public dynamic Color
        {
            get
            {
                System.Drawing.Color c = rango.hoja.hoja.Cell(rango.fila1, rango.columna1).Style.Fill.BackgroundColor.Color;
                return (double)(c.R + c.G * 256 + c.B * 65536);
            }
            set
            {
                System.Drawing.Color color;
                if (value is System.Drawing.Color)
                    color = (System.Drawing.Color)value;
                else
                {
                    int ole = Convert.ToInt32(value);
                    color = System.Drawing.Color.FromArgb(ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF);
                }
                rango.hoja.Cambio(delegate { rango.Estilo().Fill.BackgroundColor = XLColor.FromColor(color); });
            }
        }
    }
}
