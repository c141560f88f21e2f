/*
 * Holds the shared state of the cobranza form: growable lists, data tables, running totals, file
 * paths and table names, plus two nested classes for bank account pairs and per-invoice amounts.
 * Every cobranza field here is static, so its value is shared by all instances of the form and
 * lasts while the process runs. Any code that reads one of these fields sees whatever earlier code
 * left in it. Names built from milibreria.Usuario and Application.StartupPath are computed once,
 * when the type first initializes.
 */
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ionic.Zip;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Web.Services.Description;
using System.Drawing.Imaging;

namespace test2
{
    public partial class cobranza : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pairs a Cuenta with its CtaContable as two string auto-properties, both null until set.
        /// </summary>
        private class BancoEntity
        {
            public string Cuenta 
            {
                get;
                set;
            }   

            public string CtaContable
            {
                get;
                set;
            }   
        }

        /// <summary>
        /// ArrayList stores items as object, so numbers read back from it need a cast or
        /// conversion. Each list ending in 2 is a separate instance from the list without the
        /// suffix.
        /// </summary>
        public static ArrayList FCantidad = new ArrayList();
        public static ArrayList FCantidad2 = new ArrayList();

        public static ArrayList Funidad = new ArrayList();
        public static ArrayList Funidad2 = new ArrayList();

        public static ArrayList Fdescripcion = new ArrayList();
        public static ArrayList Fdescripcion2 = new ArrayList();

        public static ArrayList FvalorUnidario = new ArrayList();
        public static ArrayList FvalorUnidario2 = new ArrayList();

        public static ArrayList Fimporte = new ArrayList();
        public static ArrayList Fimporte2 = new ArrayList();

        public static ArrayList FnoIdentificacion = new ArrayList();
        public static ArrayList FnoIdentificacion2 = new ArrayList();

        public static ArrayList ImpuestosLocalesMto = new ArrayList();
        public static ArrayList ImpuestosLocalesDesc = new ArrayList();

        public static ArrayList cuantosmodopago = new ArrayList();
        public static ArrayList cantidadmetodopago = new ArrayList();

        /// <summary>
        /// Private lists, reachable only from code inside cobranza, unlike the public lists above.
        /// </summary>
        private static ArrayList ctacontable_acr = new ArrayList();
        private static ArrayList ctadesc_acr = new ArrayList();
        private static ArrayList ctatipo_acr = new ArrayList();
        private static ArrayList montoingreso = new ArrayList();

        private static ArrayList TasaRetencionIva = new ArrayList();

        private static ArrayList Array_ctacontable = new ArrayList();
        private static ArrayList Array_ctadesc = new ArrayList();
        private static ArrayList Array_ctatipo = new ArrayList();

        /// <summary>
        /// Public and static, so any code in the program can read or change this counter.
        /// </summary>
        public static int contador = 0;
        
        /// <summary>
        /// Built once at type initialization, so a later change to milibreria.Usuario does not
        /// change this table name.
        /// </summary>
        private static string tablapoliza = "polhd_" + milibreria.Usuario;
        private static string tipo_NC = "";
        private static string uuid_NC = "";

        public static string faclamoneda = "";
        public static double factcone = 0;
        /// <summary>
        /// Start at 0 and, being static, keep their last value until code resets them.
        /// </summary>
        private static double _Pivar = 0;
        private static double _Pisrr = 0;
        private static double _Pivat = 0;

        public static ArrayList IvaFactura2 = new ArrayList();
        
        /// <summary>
        /// Ends with a backslash so a file name can be appended directly, giving the FACTURAS
        /// folder under the application's startup folder.
        /// </summary>
        static string directorio = System.Windows.Forms.Application.StartupPath + "\\FACTURAS\\";
        static string tablaaux = "auxiliar_";

        private static double calculoieps = 0;
        private static double litros = 0;
        private static double vimporte = 0;
        private static double viva = 0;
        private static double vsubt =0;
        private static double importe = 0;

        /// <summary>
        /// Each table starts empty with no columns, so columns must be defined before rows can be
        /// added.
        /// </summary>
        private static DataTable dtInvoice = new DataTable();
        private static DataTable dtcancela = new DataTable();
        private static DataTable dtitems = new DataTable();
        private static DataTable MyDiot = new DataTable();
        private static DataTable dtpolizaarray = new DataTable();
        private static DataTable dtcxp = new DataTable();
        private static DataTable dtcp = new DataTable();
        private static DataTable dtcobros = new DataTable();

        /// <summary>
        /// Both flags start false.
        /// </summary>
        private static bool usefirst = false;
        private static bool origen = false;

        public static DataTable dataregistro = new DataTable();
        /// <summary>
        /// Like tablapoliza, this name is fixed from milibreria.Usuario when the type initializes.
        /// </summary>
        static string tablacomplemento = "COMPLEMENTO_" + milibreria.Usuario;



        //cedula pki
        static string dirpki = System.Windows.Forms.Application.StartupPath + "\\PKI\\";
        /// <summary>
        /// Start as empty strings, not null.
        /// </summary>
        static string svin = "";
        static string sname = "";

        static string elpwdftp = "";
        static string elservidor = "";

        
#region Auxiliar class
        /// <summary>
        /// Holds one invoice's values. Each property reads and writes its own private field, so
        /// doubles start at 0 and strings at null.
        /// </summary>
        private class mixml
        {
            private string factura;
            private string serie;
            private string modo;
            private double venta;
            private double iva;
            private double cliente;
            private double descuento;
            
            public string Factura
            {
                get { return this.factura; }
                set { this.factura = value; }
            }
            public string Serie
            {
                get { return this.serie; }
                set { this.serie = value; }
            }
            public string Modo
            {
                get { return this.modo; }
                set { this.modo = value; }
            }

            public double Venta
            {
                get { return this.venta; }
                set { this.venta = value; }
            }
            public double Iva
            {
                get { return this.iva; }
                set { this.iva = value; }
            }
            public double Cliente
            {
                get { return this.cliente; }
                set { this.cliente = value; }
            }

            public double Descuento
            {
                get { return this.descuento; }
                set { this.descuento = value; }
            }

            // CFDI 4.0
            private double ivaret;
            public double IvaRet
            {
                get { return this.ivaret; }
                set { this.ivaret = value; }
            }

            private double isrret;
            public double IsrRet
            {
                get { return this.isrret; }
                set { this.isrret = value; }
            }
        }
        /// <summary>
        /// An array of 500 references that all start null, so each slot needs a new mixml before
        /// its properties are set. Index 500 or above throws IndexOutOfRangeException.
        /// </summary>
        private static mixml[] ReadXML = new mixml[500];
#endregion
    }
}
