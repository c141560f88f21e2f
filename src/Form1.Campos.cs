/*
 * Holds static state shared by every Form1: folder paths under the startup directory, data tables,
 * XML documents and table names, all built once when the type initializes.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace test2
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private static System.Drawing.RectangleF ClientRectangle = new System.Drawing.RectangleF();
		private static string directorio = Application.StartupPath + @"" + @"\FACTURAS\";
		/// <summary>
		/// Equals directorio, whose empty-string piece adds nothing; both end in a backslash.
		/// </summary>
		private static string dirxml = Application.StartupPath + @"\FACTURAS\";
		private static string dirpki = Application.StartupPath + @"" + @"\PKI\";
		/// <summary>
		/// Has no trailing backslash, unlike the other folder paths.
		/// </summary>
		private static string dirsat = Application.StartupPath + @"\SAT";
		private static DataTable dtvence = new System.Data.DataTable();		
		private static DataTable dtrd = new System.Data.DataTable();		
		private static DataTable dtmemory = new System.Data.DataTable();
		private static System.Xml.XmlDocument xmlCfdi = new System.Xml.XmlDocument();
		private static string tablaaux = "auxiliar_";
		private static bool usefirst = false;
		/// <summary>
		/// Built once from milibreria.Usuario; later changes to that value do not change this name.
		/// </summary>
		private static string tablapoliza = "polhd_" + milibreria.Usuario;
		private static System.Xml.XmlDocument xmlCancelacion = new System.Xml.XmlDocument();
	}
}
