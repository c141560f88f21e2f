using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    // Campos que el código de nomina usa y ningún archivo declara (datos del CFDI leído, factores patronales de empresa,
    // periodo en uso); sdglobal, umaglobal y noempleado_autoriza los leen las formas finiquito y autorizanivel.
    public partial class nomina : Form
    {
        /// <summary>
        /// All of these start as empty strings, not null, so code can compare or concatenate them
        /// before any XML has been read.
        /// </summary>
        string CausadoSubsidio = "", ConceptoSubsidio = "", CURP = "", Empleadodiaspagados = "", EmpleadoTipoContratoes = "";
        string FechaCertificacion = "", FechaEmision2 = "", FechaFinal = "", FechaInicial = "", ImporteSubsidio = "";
        string NoCertificado = "", NoCertificado2 = "", NoCertificadoSAT = "", NumSeguridadSocial = "";
        string ReceptorDesc = "", Receptordescripcion = "", ReceptorDomicilioCalle = "", ReceptorDomicilioCp = "", ReceptorDomicilioEstado = "", ReceptorDomicilioMunicipio = "";
        string ReceptorImporte = "", ReceptorNombre = "", ReceptorTotal = "", RFCEmisorCancelacion = "", RFCReceptor = "";
        string SelloDigital2 = "", SelloDigitalSAT = "", Total = "", UUIDCancelacion = "", VersionTimbre = "", CodigoDeRespuesta = "";
        string SelloDigitalSAT2 { get { return SelloDigitalSAT; } }   // el que imprime el recibo: el SelloSAT que lee LeerDatosdelxml
        string lFechausa = "", vfechaini = "", vfechafin = "", gnomemp = "", gnumemp = "";
        public static string noempleado_autoriza = "";
        double patron_dinero, patron_inghasta, patron_ingmas, patron_prestacion, patron_invalidez, patron_guarderia, patron_gastosmedicos, patron_seguroretiro, patron_cesantia, patron_infonavit;
        double vprestaciondinero, vgastosmedicos, vinvalidez, votrofactor, vsmg;
        /// <summary>
        /// Static, so every open nomina form shares one value, and the last value written remains
        /// after the form closes.
        /// </summary>
        public static double sdglobal = 0;
        public static double umaglobal = 0;
        static Image CBidimensional;
        // base de nomina de la otra empresa (transferData, transferExcepciones)
        static readonly string payroll_db = System.Configuration.ConfigurationManager.AppSettings["payroll_db"];
        byte[] data;
    }
}
