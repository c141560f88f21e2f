/*
 * Static fields of the Planeacion form, shared by every instance: a folder path, two data tables,
 * a flag and text values.
 */
using System.Data;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

namespace test2
{
    public partial class Planeacion : Form
    {
        /// <summary>
        /// Points to an OS subfolder beside the executable, with a trailing backslash so file names
        /// can be appended directly.
        /// </summary>
        private static string directorio = Application.StartupPath + "\\OS\\";
        private static DataTable dt_rutacliente = new DataTable();
        private static DataTable inf_rutacliente = new DataTable();
        private static bool first_into = false;
        private static string oud = "";
        private static string opciona = "";
        private static string Snofactura = "";
        public static double pesokilogramos = 0;
    }
}
