/*
 * Declares static fields for the ordencompra form, so every open instance of the form shares one
 * set of these values.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using test2.Properties;

namespace test2
{
    public partial class ordencompra : System.Windows.Forms.Form
    {
        static System.Data.DataTable dtoc = new System.Data.DataTable();
        static bool usefirst = false;
        public static int contador = 0;
        /// <summary>
        /// The path sits under the application's startup folder.
        /// </summary>
        static String directorio = Application.StartupPath + "/COMPRAS/";
        static string whathapen = "";
        /// <summary>
        /// Built once, when the type is first initialized, from the value of milibreria.Usuario at
        /// that moment.
        /// </summary>
        static string tablapoliza = "polhd_" + milibreria.Usuario;
        static string tipobusca = "";
        static string AutorizaOC = "N";
        static DataTable dtpedimientos = new DataTable();

        static int nopedimiento = 1;
    }
}
