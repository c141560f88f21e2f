// Stand-in de System.Windows.Forms.DataVisualization.Charting (la grafica de Windows Forms de .NET Framework).
// El Mono de Debian trae esa biblioteca sin terminar: ChartAreas.Add y Series.Add lanzan NotImplementedException,
// asi que Form1 (chart1, chart2 del tablero) no podria ni crearse. Este archivo se compila dentro de test2 y da solo
// lo que el programa usa: Chart (un control que dibuja de verdad las columnas de su primera serie), ChartArea,
// Series y sus puntos (Points.AddXY con valores Y numericos o textos con separador de miles).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        private readonly ChartAreaCollection chartAreas = new ChartAreaCollection();
        private readonly SeriesCollection series;

        public Chart()
        {
            series = new SeriesCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get { return chartAreas; } }
        public SeriesCollection Series { get { return series; } }

        /// <summary>
        /// Only the first series is drawn, always as columns scaled to its largest Y value with
        /// zero at the axis. ChartArea, other series and chart type are ignored; the real Chart
        /// draws every series in its chart area according to its chart type.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = new Rectangle(40, 10, Math.Max(Width - 50, 10), Math.Max(Height - 40, 10));
            using (Pen eje = new Pen(Color.Black))
            {
                g.DrawLine(eje, area.Left, area.Top, area.Left, area.Bottom);
                g.DrawLine(eje, area.Left, area.Bottom, area.Right, area.Bottom);
            }
            if (series.Count == 0 || series[0].Points.Count == 0)
                return;
            DataPointCollection puntos = series[0].Points;
            double maximo = 0;
            foreach (DataPoint p in puntos)
                if (p.YValues.Length > 0 && p.YValues[0] > maximo) maximo = p.YValues[0];
            if (maximo <= 0) maximo = 1;
            int ancho = area.Width / puntos.Count;
            using (Brush barra = new SolidBrush(Color.SteelBlue))
            using (Brush texto = new SolidBrush(Color.Black))
            {
                for (int i = 0; i < puntos.Count; i++)
                {
                    double y = puntos[i].YValues.Length > 0 ? puntos[i].YValues[0] : 0;
                    int alto = (int)(area.Height * Math.Max(y, 0) / maximo);
                    Rectangle r = new Rectangle(area.Left + i * ancho + ancho / 6, area.Bottom - alto, ancho * 2 / 3, alto);
                    g.FillRectangle(barra, r);
                    g.DrawString(puntos[i].AxisLabel, Font, texto, area.Left + i * ancho + ancho / 6, area.Bottom + 4);
                    g.DrawString(y.ToString("n", CultureInfo.CurrentCulture), Font, texto, r.Left, Math.Max(r.Top - 16, area.Top));
                }
            }
        }
    }

    public class ChartArea
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        public ChartArea this[string name]
        {
            get { foreach (ChartArea a in this) if (a.Name == name) return a; return null; }
        }
    }

    public class Series
    {
        private readonly DataPointCollection points;

        public Series() { points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public DataPointCollection Points { get { return points; } }
        internal Chart Owner { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner) { this.owner = owner; }

        public Series this[string name]
        {
            get { foreach (Series s in this) if (s.Name == name) return s; return null; }
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[0]; AxisLabel = ""; }
        public double XValue { get; set; }
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) { this.series = series; }

        // Como la grafica de .NET: X puede ser texto (queda como etiqueta del eje) o numero; cada Y se convierte a double.
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint();
            if (xValue is string)
                p.AxisLabel = (string)xValue;
            else if (xValue != null)
            {
                p.XValue = Convert.ToDouble(xValue, CultureInfo.CurrentCulture);
                p.AxisLabel = Convert.ToString(xValue, CultureInfo.CurrentCulture);
            }
            double[] ys = new double[yValue == null ? 0 : yValue.Length];
            for (int i = 0; i < ys.Length; i++)
                ys[i] = Convert.ToDouble(yValue[i], CultureInfo.CurrentCulture);
            p.YValues = ys;
            Add(p);
            if (series.Owner != null) series.Owner.Invalidate();
            return Count - 1;
        }
    }
}
