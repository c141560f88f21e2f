/*
 * Holds the static state shared by every instance of the nomina form: working folders under the
 * program's startup path, per-user table names, a serial port default, CFDI and report tables, and
 * boxed values for Excel interop calls. All of these fields are set once, when the class is first
 * used, and live for the whole process.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;
using System.Drawing;
//excel
using Excel = Microsoft.Office.Interop.Excel;


namespace test2
{
    public partial class nomina : Form
    {
        class Report_Entry
        {
            public string Concepto { get; set; }
            public double Monto { get; set; }
            public string Empleado { get; set; }
        }


        static double vvacaciones = 0;
        /// <summary>
        /// Computed once at type initialization, so it keeps that day's short date in the current
        /// culture even if the program runs past midnight.
        /// </summary>
        public static string lFecha = $"{DateTime.Now:d}";

        /// <summary>
        /// Opaque white and opaque black, stored as ARGB integers.
        /// </summary>
        static int qrBackColor = System.Drawing.Color.FromArgb(255, 255, 255, 255).ToArgb();
        static int qrForeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0).ToArgb();

        public static string faltaempGlobal = "";
        public static string fbajaglobal = "";
        public static string CboSeries = "5";

        /// <summary>
        /// These paths end in a separator so a file name can be appended directly; dirsat and
        /// dirsat2 do not.
        /// </summary>
        static string directorio = Application.StartupPath + "\\RECIBOS\\";
        static string dirxml = Application.StartupPath + "\\RECIBOS\\";
        static string dirpki = Application.StartupPath + "\\PKI\\";
        static string dirsat = Application.StartupPath + "\\SATNOMINA";
        static string dirsat2 = Application.StartupPath + "\\SATNOMINA2";
        /// <summary>
        /// Derived from milibreria.Usuario only at type initialization; for user "u1" this gives
        /// "auxiliar_u1", and a later change of user does not update it.
        /// </summary>
        static string tablaaux = "auxiliar_" + milibreria.Usuario;
        static string tablapoliza = "polhd_" + milibreria.Usuario;
        static string qpuerto = "COM12";
        static bool usoptos = false;
        static string wherused = "";
        static DataTable check_in = new DataTable();
        static DataTable memory_leyvacas = new DataTable();

        static string elpwdftp = "";
        static string elservidor = "";

        //Varibles para CFDI
        static DataTable dt_xml = new DataTable();
        static bool usefirst = false;

        //Datos para Excel
        static object vk_missing = System.Reflection.Missing.Value;
        static object vk_visible = true;
        static object vk_false = false;
        static object vk_true = true;
    }
}
