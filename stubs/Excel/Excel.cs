// Sustituto de Microsoft.Office.Interop.Excel (Excel de Office por COM, que no existe fuera de Windows): solo los miembros
// que llama el programa. El libro se guarda en memoria y se escribe y se lee como un .xlsx real con el paquete ClosedXML.
// Como en el ensamblado de interop incrustado, lo que Excel devuelve como object aquí es dynamic (Sheets[1], Cells[r, c], ...).
// Cuando el programa deja Excel abierto para el usuario (Visible = true) sin guardar con SaveAs, el libro se guarda en la
// carpeta del programa como LibroN.xlsx, al quedar el programa desocupado, un segundo después del último cambio y al salir.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value)
                    foreach (Workbook libro in Workbooks.libros)
                        libro.Modificado();
            }
        }

        public void Quit()
        {
            foreach (Workbook libro in Workbooks.libros.ToArray())
                libro.GuardarVisible();
            Workbooks.libros.Clear();
        }
    }

    public class Workbooks
    {
        internal readonly Application aplicacion;
        internal readonly List<Workbook> libros = new List<Workbook>();

        internal Workbooks(Application aplicacion)
        {
            this.aplicacion = aplicacion;
        }

        public Workbook Add(object Template = null)
        {
            Workbook libro = new Workbook(aplicacion, new XLWorkbook(), null);
            libro.hojas.Add(new Worksheet(libro, libro.libro.Worksheets.Add(libro.NombreNuevo())));
            libros.Add(libro);
            return libro;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // por flujo en memoria: ClosedXML no abre por nombre un archivo cuya extensión no sea .xlsx (el programa pide *.xls),
            // y vuelve a ese flujo al guardar
            XLWorkbook xl = new XLWorkbook(new MemoryStream(File.ReadAllBytes(Filename)));
            Workbook libro = new Workbook(aplicacion, xl, Path.GetFullPath(Filename));
            foreach (IXLWorksheet hoja in xl.Worksheets)
                libro.hojas.Add(new Worksheet(libro, hoja));
            libros.Add(libro);
            return libro;
        }
    }

    public class _Workbook
    {
        internal readonly Application aplicacion;
        internal readonly XLWorkbook libro;
        internal readonly List<Worksheet> hojas = new List<Worksheet>();
        internal Worksheet activa;
        internal string ruta;
        private string rutaVisible;
        private int numeroHojas;
        private bool sucio;
        private Timer temporizador;

        internal _Workbook(Application aplicacion, XLWorkbook libro, string ruta)
        {
            this.aplicacion = aplicacion;
            this.libro = libro;
            this.ruta = ruta;
        }

        public Sheets Sheets { get { return new Sheets(this); } }

        public Sheets Worksheets { get { return new Sheets(this); } }

        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            lock (libro)
            {
                ruta = Path.GetFullPath(Filename.ToString());
                Escribir(ruta);
                sucio = false;
            }
        }

        // Close(true): guarda en su archivo (un libro nuevo sin nombre, en la carpeta del programa); Close(false) descarta los cambios.
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (!Falta(Filename))
                    SaveAs(Filename);
                else
                    lock (libro)
                    {
                        if (ruta == null && rutaVisible == null)
                            rutaVisible = Guardado.RutaNueva();
                        Escribir(ruta ?? rutaVisible);
                    }
            }
            sucio = false;
            aplicacion.Workbooks.libros.Remove((Workbook)this);
        }

        internal static bool Falta(object valor)
        {
            return valor == null || valor is System.Reflection.Missing;
        }

        internal string NombreNuevo()
        {
            numeroHojas++;
            return "Hoja" + numeroHojas;
        }

        // Todo cambio a una celda pasa por aquí: si Excel está visible y el libro no se guardó con SaveAs, se guardará solo.
        internal void Modificado()
        {
            sucio = true;
            if (!aplicacion.Visible || ruta != null)
                return;
            Guardado.Pendiente((Workbook)this);
            if (temporizador == null)
                temporizador = new Timer(delegate { GuardarVisible(); });
            temporizador.Change(1000, Timeout.Infinite);
        }

        internal void GuardarVisible()
        {
            lock (libro)
            {
                if (!sucio || !aplicacion.Visible || ruta != null)
                    return;
                if (rutaVisible == null)
                    rutaVisible = Guardado.RutaNueva();
                Escribir(rutaVisible);
                sucio = false;
            }
        }

        private void Escribir(string archivo)
        {
            // se escribe aparte y luego se pone en su lugar, para que nadie lea un archivo a medias
            // (ClosedXML guarda encima del flujo de la vez anterior: el flujo en memoria no se cierra)
            string temporal = archivo + ".tmp";
            MemoryStream flujo = new MemoryStream();
            libro.SaveAs(flujo);
            File.WriteAllBytes(temporal, flujo.ToArray());
            if (File.Exists(archivo))
                File.Delete(archivo);
            File.Move(temporal, archivo);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Application aplicacion, XLWorkbook libro, string ruta) : base(aplicacion, libro, ruta) { }
    }

    // Libros visibles que esperan guardarse en la carpeta del programa.
    internal static class Guardado
    {
        private static readonly List<Workbook> pendientes = new List<Workbook>();
        private static readonly List<string> usadas = new List<string>();
        private static bool enganchado;

        internal static void Pendiente(Workbook libro)
        {
            lock (pendientes)
            {
                if (!pendientes.Contains(libro))
                    pendientes.Add(libro);
                if (enganchado)
                    return;
                enganchado = true;
            }
            System.Windows.Forms.Application.Idle += delegate { GuardarTodos(); };
            AppDomain.CurrentDomain.ProcessExit += delegate { GuardarTodos(); };
        }

        private static void GuardarTodos()
        {
            Workbook[] libros;
            lock (pendientes)
                libros = pendientes.ToArray();
            foreach (Workbook libro in libros)
                libro.GuardarVisible();
        }

        internal static string RutaNueva()
        {
            lock (pendientes)
            {
                string carpeta = AppDomain.CurrentDomain.BaseDirectory;
                int n = 1;
                while (File.Exists(Path.Combine(carpeta, "Libro" + n + ".xlsx")) || usadas.Contains(Path.Combine(carpeta, "Libro" + n + ".xlsx")))
                    n++;
                string ruta = Path.Combine(carpeta, "Libro" + n + ".xlsx");
                usadas.Add(ruta);
                return ruta;
            }
        }
    }

    public class Sheets
    {
        private readonly _Workbook libro;

        internal Sheets(_Workbook libro)
        {
            this.libro = libro;
        }

        [System.Runtime.CompilerServices.IndexerName("Elemento")]
        public dynamic this[object Index]
        {
            get { return get_Item(Index); }
        }

        public dynamic get_Item(object Index)
        {
            string nombre = Index as string;
            if (nombre != null)
                return libro.hojas.Find(h => h.hoja.Name == nombre);
            return libro.hojas[Convert.ToInt32(Index) - 1];
        }

        // Como Excel: la hoja nueva va antes de la hoja activa y queda activa.
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            lock (libro.libro)
            {
                Worksheet activa = libro.activa ?? libro.hojas[0];
                int posicion = libro.hojas.IndexOf(activa) + 1;
                IXLWorksheet xl = libro.libro.Worksheets.Add(libro.NombreNuevo(), posicion);
                Worksheet hoja = new Worksheet(libro, xl);
                libro.hojas.Insert(posicion - 1, hoja);
                libro.activa = hoja;
                libro.Modificado();
                return hoja;
            }
        }
    }

    public class _Worksheet
    {
        internal readonly _Workbook libro;
        internal readonly IXLWorksheet hoja;

        // new Worksheet(): una hoja suelta, fuera de todo libro
        public _Worksheet()
        {
            hoja = new XLWorkbook().Worksheets.Add("Hoja1");
        }

        internal _Worksheet(_Workbook libro, IXLWorksheet hoja)
        {
            this.libro = libro;
            this.hoja = hoja;
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, 0); }
        }

        // Como Excel: desde la primera hasta la última celda con datos; A1 si la hoja está vacía.
        public Range UsedRange
        {
            get
            {
                IXLRange usado = hoja.RangeUsed();
                if (usado == null)
                    return new Range(this, 1, 1, 1, 1, 0);
                return new Range(this, usado.FirstRow().RowNumber(), usado.FirstColumn().ColumnNumber(),
                    usado.LastRow().RowNumber(), usado.LastColumn().ColumnNumber(), 0);
            }
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            IXLRange rango = _Workbook.Falta(Cell2) ? hoja.Range(Cell1.ToString()) : hoja.Range(Cell1.ToString(), Cell2.ToString());
            return new Range(this, rango.FirstRow().RowNumber(), rango.FirstColumn().ColumnNumber(),
                rango.LastRow().RowNumber(), rango.LastColumn().ColumnNumber(), 0);
        }

        // hoja.Range["A1", "B5"]
        public RangoDeHoja Range
        {
            get { return new RangoDeHoja(this); }
        }

        internal void Cambio(Action cambio)
        {
            lock (libro != null ? (object)libro.libro : hoja)
            {
                cambio();
                if (libro != null)
                    libro.Modificado();
            }
        }
    }

    public class Worksheet : _Worksheet
    {
        public Worksheet() { }

        internal Worksheet(_Workbook libro, IXLWorksheet hoja) : base(libro, hoja) { }
    }

    public class RangoDeHoja
    {
        private readonly _Worksheet hoja;

        internal RangoDeHoja(_Worksheet hoja)
        {
            this.hoja = hoja;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get { return hoja.get_Range(Cell1, Cell2); }
        }
    }
}
