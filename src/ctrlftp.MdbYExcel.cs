// Miembros de ctrlftp (ADA, administrador de archivos CFDI) que sus otros archivos usan y que ninguno declara:
// tablas en memoria (columnas en makedataingrid), listas de impuestos del xml leido, valores de trabajo,
// insertarmdb (renglones de la DIOT en la base de Access c:\galbelix\data.mdb) y POPExcel (c:\evsarel\ada.xls).
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace test2
{
    public partial class ctrlftp : Form
    {
        // tablas en memoria: makedataingrid les pone sus columnas la primera vez (usefirst)
        private DataTable dtada = new DataTable();
        private DataTable dtadaerror = new DataTable();
        private DataTable dtanalisis = new DataTable();
        private DataTable dtaudit = new DataTable();
        private DataTable dtauditADA = new DataTable();
        private DataTable dtimpuestos = new DataTable();
        private DataTable dtInvoice = new DataTable();
        private DataTable dtjoin = new DataTable();
        private DataTable dtnomina = new DataTable();
        private DataTable dtsat = new DataTable();
        private DataTable dtsatISR = new DataTable();
        private DataTable dt_descuentos = new DataTable();
        private DataTable tasaocuota_traslado = new DataTable();
        private DataTable tasaocuota_retenido = new DataTable();
        private bool usefirst = false;

        // impuestos del xml que se lee (descomponexml, popxml, LeerDatosdelxml)
        private ArrayList arraybase = new ArrayList();
        private ArrayList arraybase_retenido = new ArrayList();
        private ArrayList importe_retenido = new ArrayList();
        private ArrayList importe_traslado = new ArrayList();
        private ArrayList impuesto_retenido = new ArrayList();
        private ArrayList impuesto_traslado = new ArrayList();
        private ArrayList ivaFactura = new ArrayList();
        private ArrayList ivaretFactura = new ArrayList();
        private ArrayList isrFactura = new ArrayList();
        private ArrayList iepsFactura = new ArrayList();
        private ArrayList ivaFacturaRet = new ArrayList();
        private ArrayList ivaFacturaTraslado = new ArrayList();
        private ArrayList tasaocuotaretenido = new ArrayList();
        private ArrayList tasaocuotaTraslado = new ArrayList();
        private double DescuentoFacturaGRID = 0;
        private string Fechacompleta = "";
        private string fechacomplemento = "";
        private string impcomplemento = "";
        private string ObjetoImpDR = "";

        // cuadro de pago de la DIOT (gridauditoria_CellClick -> InputBox2date)
        private ArrayList lasopciones = new ArrayList();
        private ArrayList valores = new ArrayList();
        /// <summary>
        /// These are static, so the last payment and date typed in are remembered across instances
        /// of the form.
        /// </summary>
        private static string memoria_pago = "";
        private static string memoria_fecha = "";

        // FTP y carpetas de trabajo
        private string directorio = "";
        private string elpwdftp = "";
        private string elservidor = "";
        private string num_upload = "";

        // tabla de los UUID cancelados que trae el xlsx del SAT
        private string auditoria_cancelados = "auditoria_cancelados";

        // totales de las consultas por periodo
        private double vdepositos = 0;
        private double vmonto = 0;
        private double vmonto_complementos = 0;
        private int vprocesados = 0;

        // corre el INSERT en la base de Access de la DIOT
        private void insertarmdb(string sentencia)
        {
            // Every call opens and closes its own connection, and sentencia runs exactly as given,
            // so the caller must pass a complete INSERT.
            OleDbConnection cnn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=c:\\galbelix\\data.mdb;" + "Jet OLEDB:Database Password=DB_PASSWORD;");
            cnn.Open();
            OleDbCommand command = new OleDbCommand(sentencia, cnn);
            command.ExecuteNonQuery();
            cnn.Close();
        }

        // pasa a c:\evsarel\ada.xls la consulta que muestra el grid directo: nombres de columna en el renglon 1, datos desde el 2
        private void POPExcel()
        {
            DataTable datos = directo.DataSource as DataTable;
            // When the directo grid is not bound to a DataTable, dtjoin is what gets exported.
            if (datos == null) datos = dtjoin;
            Excel.Application application = new Excel.Application();
            Excel.Workbook workbook = application.Workbooks.Add(Missing.Value);
            Excel.Worksheet worksheet = workbook.Worksheets[1];
            for (int k = 0; k < datos.Columns.Count; k++)
            {
                worksheet.Cells[1, k + 1] = datos.Columns[k].ColumnName;
            }
            for (int i = 0; i < datos.Rows.Count; i++)
            {
                for (int k = 0; k < datos.Columns.Count; k++)
                {
                    // Excel cells are 1-based and row 1 holds the headers, so Rows[i][k] goes to
                    // row i+2, column k+1. For example, Rows[0][0] lands in A2.
                    worksheet.Cells[i + 2, k + 1] = datos.Rows[i][k].ToString();
                }
            }
            // xlWorkbookNormal writes the older workbook format that matches the .xls extension.
            workbook.SaveAs("c:\\evsarel\\ada.xls", Excel.XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            workbook.Close(true, Missing.Value, Missing.Value);
            // Quit closes the Excel instance created at the start of this method.
            application.Quit();
        }
    }
}
