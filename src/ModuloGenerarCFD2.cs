/*
 * Builds a CFDI 4.0 payroll document with a nomina12 complement, seals it with an RSA key and
 * writes it to disk. Every value comes from static members of rutinamodule2.Module2 and its
 * percepciones and deducciones tables. CrearCFD2 drives the flow: CrearDOM stores a fresh
 * XmlDocument in the shared static m_xmlDOM, and the Comprobante root receives its attributes and
 * its Emisor, Receptor and Conceptos children. On the "ver2" path, one of two complement builders
 * runs, followed by the seal. Every builder creates its nodes from m_xmlDOM, so CrearDOM must run
 * first. SellarCFD must run last, because GenerarSello signs the cadena original that an XSLT
 * transform derives from the document's current InnerXml.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml;


/// <summary>
/// Every method is static and works on the single m_xmlDOM document, so starting a new document
/// discards the previous one.
/// </summary>
public class ModuloGenerarCFD2
{
    /// <summary>
    /// Namespace of the cfdi-prefixed elements; each CreateElement with the cfdi prefix passes it,
    /// so those elements serialize under the xmlns:cfdi declaration set on the root.
    /// </summary>
    public const string URI_SAT = "http://www.sat.gob.mx/cfd/4";
    /// <summary>
    /// Pairs the cfdi namespace with its schema file in the space-separated form that
    /// schemaLocation uses; the root's schemaLocation is written from its own longer literal, which
    /// also lists nomina12.
    /// </summary>
    private const string xsi = "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd";
    /// <summary>
    /// The document under construction, shared by all builders; CrearCFD2 replaces the instance
    /// created here with a new one from CrearDOM before any node is built.
    /// </summary>
    private static XmlDocument m_xmlDOM = new XmlDocument();
    private int c;

    /// <summary>
    /// Entry point that builds the whole document and saves it to RutaXML. Any versiones value
    /// other than "ver2" skips both the complement and the seal, so the saved file then has only
    /// the Comprobante with Emisor, Receptor and Conceptos, and no Sello, Certificado or
    /// NoCertificado. Exceptions from the builders, the certificate files or Save propagate to the
    /// caller.
    /// </summary>
    public static void CrearCFD2(string RutaXML, string versiones)
    {
        // Must come before CrearNodoComprobante, which creates its element from m_xmlDOM;
        // AppendChild rejects nodes that belong to a different document.
        m_xmlDOM = CrearDOM();

        //Crear nodo Comprobante
        XmlElement Comprobante = CrearNodoComprobante();
        // Attached right after the processing instruction, so the root becomes the single document
        // element.
        m_xmlDOM.AppendChild(Comprobante);
        // Each IndentarNodo(Comprobante) call appends a newline after the child added just before
        // it, so every child of Comprobante is followed by a line break in the output.
        IndentarNodo(Comprobante);
        //Crear Nodo Emisor
        CrearNodoEmisor(Comprobante);
        //Indentar nodo
        IndentarNodo(Comprobante);
        //Crear Nodo Receptor
        CrearNodoReceptor(Comprobante);
        //Indentar
        IndentarNodo(Comprobante);
        //Crear Nodo Conceptos
        CrearNodoConceptos(Comprobante);
        IndentarNodo(Comprobante);

        // Only this path seals the document; its two branches run the same steps and differ only
        // in which complement builder runs.
        if (versiones == "ver2")
        {
            // esnomina chooses between the aguinaldo complement, built only from Module2 scalar
            // members, and the general complement, built from the data_percep and data_deduc
            // tables.
            if (rutinamodule2.Module2.esnomina == true)
            {
                CrearNodoComplemento_aguinaldo(Comprobante);
                IndentarNodo(Comprobante);
                // Sealing comes after the complement and its newline so the transform input for
                // the Sello contains them; SellarCFD also writes NoCertificado and Certificado on
                // the root before signing.
                SellarCFD(Comprobante);
                // A plain text replace over the serialized document adds the "xsi:" prefix to
                // every occurrence of "schemaLocation", and the InnerXml setter then reparses the
                // whole document. It runs after SellarCFD, so the Sello was computed from the text
                // as it stood before this rewrite. After this line the Comprobante variable is no
                // longer part of the tree.
                m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();
            }
            else
            {
                CrearNodoComplemento(Comprobante);
                IndentarNodo(Comprobante);
                SellarCFD(Comprobante);
                m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();
            }
        }

        //Guardar XML
        m_xmlDOM.Save(RutaXML);


    }

    /// <summary>
    /// Builds the nomina12 complement for the aguinaldo case without reading the percepciones or
    /// deducciones tables. One Percepcion carries the employee's exento and gravado totals. A
    /// positive DescuentoFactura adds one ISR Deduccion. Outside regime "09", an OtrosPagos block
    /// with zero amounts is added. Appends the finished Complemento to Nodo and returns Nodo.
    /// </summary>
    private static XmlNode CrearNodoComplemento_aguinaldo(XmlNode Nodo)
    {
        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi", "Complemento", URI_SAT);

        // The nomina12 URI is repeated literally on every element, and it matches the
        // xmlns:nomina12 declaration on the root.
        XmlElement Nomina = m_xmlDOM.CreateElement("nomina12", "Nomina", "http://www.sat.gob.mx/nomina12");
        // Called before any child is added, so the newline becomes Nomina's first child and the
        // nomina12 Emisor appended later starts on its own line.
        IndentarNodo(Nomina);
        Complemento.AppendChild(Nomina);
        //Establece los atributos del complemento Nomina
        Nomina.SetAttribute("Version", "1.2");
        Nomina.SetAttribute("TipoNomina", rutinamodule2.Module2.tiponomina);
        Nomina.SetAttribute("FechaPago", rutinamodule2.Module2.EmpleadoFechaPago);
        Nomina.SetAttribute("FechaInicialPago", rutinamodule2.Module2.EmpleadoFechaInicialPago);
        Nomina.SetAttribute("FechaFinalPago", rutinamodule2.Module2.EmpleadoFechaFinalPago);
        Nomina.SetAttribute("NumDiasPagados", rutinamodule2.Module2.EmpleadoNumDiasPagado);
        // TotalOtrosPagos is first written as subsidiopagado minus Visrcalculado, each rounded to
        // two places before subtracting. For example, 250.004 and 180.551 give 250.00 - 180.55 =
        // 69.45, printed "69.45" with the current culture's decimal separator. Later SetAttribute
        // calls overwrite the same attribute, so the last applicable assignment wins.
        if (rutinamodule2.Module2.subsidiopagado - rutinamodule2.Module2.Visrcalculado > 0)
        {
            Nomina.SetAttribute("TotalOtrosPagos", string.Format("{0:0.00}", Math.Round(rutinamodule2.Module2.subsidiopagado, 2) - Math.Round(rutinamodule2.Module2.Visrcalculado, 2)));
        }
        Nomina.SetAttribute("TotalPercepciones", string.Format("{0:0.00}", Math.Round(Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalPercepciones), 2)));

        double importegravado = 0;
        double importeexento = 0;


        double subsidiocalculado = 0;
        // importegravado is still 0 here, so subsidiocalculado is 0, the branch below is not
        // taken, and the else branch computes visretenido.
        subsidiocalculado = importegravado;
        double totalisrpagar = subsidiocalculado + Convert.ToDouble(rutinamodule2.Module2.EmpleadoSubsidioCausado);
        double visretenido = 0;

        if (subsidiocalculado > 0)
        {
            visretenido = 0;
            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            {
                Nomina.SetAttribute("TotalOtrosPagos", "0");
            }


        }
        else
        {
            visretenido = totalisrpagar - rutinamodule2.Module2.Visrcalculado - importegravado;
        }

        // Outside regime "09", a zero subsidiopagado sets TotalOtrosPagos to "0"; if the first
        // assignment was skipped, this creates the attribute.
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
        {
            if (rutinamodule2.Module2.subsidiopagado == 0)
            {
                Nomina.SetAttribute("TotalOtrosPagos", "0");
            }

        }

        // Written with double.ToString after rounding rather than the "0.00" pattern, so 812.3
        // becomes "812.3" and 812 becomes "812".
        if (Convert.ToDouble(rutinamodule2.Module2.DescuentoFactura) > 0)
        {
            Nomina.SetAttribute("TotalDeducciones", Math.Round(rutinamodule2.Module2.DescuentoFactura, 2).ToString());
        }


        // The nomina12 Emisor is appended in every case, but for regime "09" it has no attributes.
        XmlElement _Emisor = m_xmlDOM.CreateElement("nomina12", "Emisor", "http://www.sat.gob.mx/nomina12");
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
        {
            if (rutinamodule2.Module2.EmpleadoNumSeguridadSocial != "")
            {
                _Emisor.SetAttribute("RegistroPatronal", rutinamodule2.Module2.EmpleadoRegistroPatronal);
            }
            // Curp is written only when the issuer RFC has exactly 13 characters and the stored
            // Curp is not the literal "NA"; RegistroPatronal depends on the employee's social
            // security number being non-empty.
            if (rutinamodule2.Module2.EmisorRfc.Length == 13)
            {
                if (rutinamodule2.Module2.EmisorCurp != "NA")
                {
                    _Emisor.SetAttribute("Curp", rutinamodule2.Module2.EmisorCurp);
                }
            }
        }

        Nomina.AppendChild(_Emisor);
        XmlElement Receptor = m_xmlDOM.CreateElement("nomina12", "Receptor", "http://www.sat.gob.mx/nomina12");

        Receptor.SetAttribute("Curp", rutinamodule2.Module2.EmpleadoCurp);
        // An empty EmpleadoNumSeguridadSocial skips NumSeguridadSocial, FechaInicioRelLaboral and
        // the seniority calculation altogether, so Antigüedad is then absent for every regime.
        if (rutinamodule2.Module2.EmpleadoNumSeguridadSocial != "")
        {
            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            {
                Receptor.SetAttribute("NumSeguridadSocial", rutinamodule2.Module2.EmpleadoNumSeguridadSocial);
                Receptor.SetAttribute("FechaInicioRelLaboral", rutinamodule2.Module2.EmpleadoFechaInicioLaboral);
            }

            //calculo antiguedad del empleado
            double aniosanti = 0;
            double mesanti = 0;
            double diasanti = 0;
            // Both dates are parsed by Convert.ToDateTime with the current culture; text it cannot
            // parse throws FormatException.
            DateTime fechafinaux = Convert.ToDateTime(rutinamodule2.Module2.EmpleadoFechaFinalPago);
            DateTime fechainiaux = Convert.ToDateTime(rutinamodule2.Module2.EmpleadoFechaInicioLaboral);
            double dias = (fechafinaux - fechainiaux).TotalDays;
            string numerosemstr = "";
            // Converts the day count into whole weeks rounded down. Math.Round goes to the nearest
            // whole number (ties to even), and if that rounded up, one week is taken off: 369 days
            // give 52.71, rounded to 53, so "P52W". If rounding went down or the value was exact,
            // it is kept: 367 days give 52.43, so "P52W".
            double semanasaux = Math.Round(dias / 7, 0);
            double semanasaux2 = (dias / 7);
            if (semanasaux - semanasaux2 > 0)
            { numerosemstr = "P" + (semanasaux - 1).ToString() + "W"; }

            else
            {
                // When rounding did not go up, any count under 7 days yields "P0W" here; counts
                // from 4 to 6 days round up and reach "P0W" through the first branch instead.
                if (dias < 7)
                {

                    numerosemstr = "P0W";
                }
                else
                {
                    numerosemstr = "P" + Math.Round(dias / 7, 0).ToString() + "W";
                }

            }


            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
                Receptor.SetAttribute("Antigüedad", numerosemstr);
        }
        Receptor.SetAttribute("TipoContrato", rutinamodule2.Module2.EmpleadoTipoContrato);
        Receptor.SetAttribute("Sindicalizado", rutinamodule2.Module2.EmpleadoSindicalizado);
        Receptor.SetAttribute("TipoJornada", rutinamodule2.Module2.EmpleadoTipoJornada);

        Receptor.SetAttribute("TipoRegimen", rutinamodule2.Module2.EmpleadoTipoRegimen);
        Receptor.SetAttribute("NumEmpleado", rutinamodule2.Module2.EmpleadoNum);
        Receptor.SetAttribute("Departamento", rutinamodule2.Module2.EmpleadoDepartamento);
        Receptor.SetAttribute("Puesto", rutinamodule2.Module2.EmpleadoPuesto);
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("RiesgoPuesto", rutinamodule2.Module2.EmpleadoRiesgoPuesto);
        Receptor.SetAttribute("PeriodicidadPago", rutinamodule2.Module2.EmpleadoPeriocidadPago);
        // SalarioBaseCotApor is omitted for regimes "05" through "09"; RiesgoPuesto and
        // SalarioDiarioIntegrado are omitted only for "09".
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "05" && rutinamodule2.Module2.EmpleadoTipoRegimen != "06" && rutinamodule2.Module2.EmpleadoTipoRegimen != "07" && rutinamodule2.Module2.EmpleadoTipoRegimen != "08" && rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("SalarioBaseCotApor", rutinamodule2.Module2.EmpleadoSalarioBaseCotApor);
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("SalarioDiarioIntegrado", rutinamodule2.Module2.SalarioIntegrado.ToString());
        Receptor.SetAttribute("ClaveEntFed", rutinamodule2.Module2.EmpleadoClaveEntFed);
        Nomina.AppendChild(Receptor);
        string tiposhoras = "";
        bool hayhoriazextras = false;
        XmlElement Percepciones = m_xmlDOM.CreateElement("nomina12", "Percepciones", "http://www.sat.gob.mx/nomina12");

        // TotalSueldos is the gravado and exento totals added and then rounded once, printed with
        // ToString, so 4500.50 + 499.50 is written "5000".
        Percepciones.SetAttribute("TotalSueldos", Math.Round(rutinamodule2.Module2.EmpleadoPersTotGrabado + rutinamodule2.Module2.EmpleadoPersTotExento, 2).ToString());
        Percepciones.SetAttribute("TotalGravado", Math.Round(rutinamodule2.Module2.EmpleadoPersTotGrabado, 2).ToString());
        Percepciones.SetAttribute("TotalExento", Math.Round(rutinamodule2.Module2.EmpleadoPersTotExento, 2).ToString());
        // Sets TotalOtrosPagos again from the same inputs; because SetAttribute overwrites, a
        // positive difference here is the value that ends up in the document.
        if (rutinamodule2.Module2.subsidiopagado - rutinamodule2.Module2.Visrcalculado > 0)
        {
            Nomina.SetAttribute("TotalOtrosPagos", string.Format("{0:0.00}", Math.Round(rutinamodule2.Module2.subsidiopagado, 2) - Math.Round(rutinamodule2.Module2.Visrcalculado, 2)));
        }
        Nomina.AppendChild(Percepciones);

        //nuevo norma
        importegravado = 0;
        importeexento = 0;
        // The single Percepcion uses the same rounded exento and gravado figures as TotalExento
        // and TotalGravado on Percepciones, so the element and the totals agree.
        XmlElement _percepcion = m_xmlDOM.CreateElement("nomina12", "Percepcion", "http://www.sat.gob.mx/nomina12");
        _percepcion.SetAttribute("ImporteExento", Math.Round(rutinamodule2.Module2.EmpleadoPersTotExento, 2).ToString());
        _percepcion.SetAttribute("ImporteGravado", Math.Round(rutinamodule2.Module2.EmpleadoPersTotGrabado, 2).ToString());
        _percepcion.SetAttribute("Concepto", "AGUINALDO");
        _percepcion.SetAttribute("Clave", "002");
        _percepcion.SetAttribute("TipoPercepcion", "002");
        Percepciones.AppendChild(_percepcion);


        // A positive DescuentoFactura becomes one ISR Deduccion, and TotalImpuestosRetenidos
        // equals its Importe; both carry the same value as TotalDeducciones on Nomina and
        // Descuento on the Comprobante.
        if (rutinamodule2.Module2.DescuentoFactura > 0)
        {
            XmlElement _deducciones = m_xmlDOM.CreateElement("nomina12", "Deducciones", "http://www.sat.gob.mx/nomina12");
            _deducciones.SetAttribute("TotalImpuestosRetenidos", Math.Round(rutinamodule2.Module2.DescuentoFactura, 2).ToString());
            Nomina.AppendChild(_deducciones);

            XmlElement _deduccion = m_xmlDOM.CreateElement("nomina12", "Deduccion", "http://www.sat.gob.mx/nomina12");
            _deduccion.SetAttribute("Importe", Math.Round(rutinamodule2.Module2.DescuentoFactura, 2).ToString());
            _deduccion.SetAttribute("Concepto", "ISR");
            _deduccion.SetAttribute("Clave", "ISR");
            _deduccion.SetAttribute("TipoDeduccion", "002");
            _deducciones.AppendChild(_deduccion);

        }
        //fin cambio

        importegravado = 0;
        importeexento = 0;
        // Outside regime "09", an OtrosPagos block is added in every case, with Importe and
        // SubsidioCausado fixed at "0" whatever TotalOtrosPagos holds.
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
        {
            XmlElement OtrosPagos = m_xmlDOM.CreateElement("nomina12", "OtrosPagos", "http://www.sat.gob.mx/nomina12");
            XmlElement OtroPago = m_xmlDOM.CreateElement("nomina12", "OtroPago", "http://www.sat.gob.mx/nomina12");


            IndentarNodo(OtrosPagos);
            Nomina.AppendChild(OtrosPagos);
            OtroPago.SetAttribute("TipoOtroPago", "002");
            OtroPago.SetAttribute("Clave", "039");
            OtroPago.SetAttribute("Concepto", "SUBSIDIO AL EMPLEO");

            OtroPago.SetAttribute("Importe", "0");
            OtrosPagos.AppendChild(OtroPago);

            XmlElement SubsidioAlEmpleo = m_xmlDOM.CreateElement("nomina12", "SubsidioAlEmpleo", "http://www.sat.gob.mx/nomina12");

            SubsidioAlEmpleo.SetAttribute("SubsidioCausado", "0");
            OtroPago.AppendChild(SubsidioAlEmpleo);
        }
        // The closing newline goes after Nomina inside Complemento, and then the complement is
        // attached as the last child of Nodo.
        IndentarNodo(Complemento);
        Nodo.AppendChild(Complemento);
        return Nodo;
    }

    /// <summary>
    /// Returns a fresh document holding only the processing instruction with version and encoding;
    /// the root is added later by CrearCFD2.
    /// </summary>
    private static XmlDocument CrearDOM() {
        XmlDocument DOMCFD = new XmlDocument();

        //Establece la version y encoding
        XmlNode XMLProcedingInstruction = DOMCFD.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
        DOMCFD.AppendChild(XMLProcedingInstruction);
        XMLProcedingInstruction = null;

        return DOMCFD;
    }

    /// <summary>
    /// Creates the cfdi:Comprobante root from m_xmlDOM and fills in its attributes; CrearCFD2
    /// attaches it to the document.
    /// </summary>
    private static XmlElement CrearNodoComprobante()
    {
        XmlElement NodoComprobante = m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);
        //Establece varios atributos del nodo comprobante
        CrearAtributosComprobante(NodoComprobante);
        return NodoComprobante;
    }

    /// <summary>
    /// Writes the namespace declarations, schema locations and header values of the Comprobante.
    /// SubTotal is SubtotalFactura minus SubsidioPagado and Descuento is DescuentoFactura, both
    /// rounded to two places, and Total is their difference. For example, 5000 with subsidy 0 and
    /// discount 812.34 gives SubTotal "5000.00", Descuento "812.34" and Total "4187.66".
    /// </summary>
    private static XmlElement CrearAtributosComprobante(XmlElement Nodo)
        {
        //establece el nameespaces xmlnos
        Nodo.SetAttribute("xmlns:nomina12", "http://www.sat.gob.mx/nomina12");
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);
        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        // Both schemas are listed as namespace and location pairs separated by whitespace.
        Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd  http://www.sat.gob.mx/nomina12 http://www.sat.gob.mx/sitio_internet/cfd/nomina/nomina12.xsd");

        //Establece la version
        Nodo.SetAttribute("Version", "4.0");
        //folio factura
        Nodo.SetAttribute("Folio", rutinamodule2.Module2.NumeroFactura.ToString());
        //fecha y hora
        Nodo.SetAttribute("Fecha", DateTime.Now.ToString("s"));
        //Establece el total de los descuentos
        double val2 = Math.Round(rutinamodule2.Module2.DescuentoFactura, 2);
        // Reads the member SubsidioPagado, a different name from the subsidiopagado read by the
        // complement builders.
        double val3 = Math.Round(rutinamodule2.Module2.SubtotalFactura - rutinamodule2.Module2.SubsidioPagado, 2);
        Nodo.SetAttribute("SubTotal", string.Format("{0:0.00}", val3));
        //Establece el tipo de cambio
        Nodo.SetAttribute("Moneda", rutinamodule2.Module2.MonedaPago.ToString());
        Nodo.SetAttribute("Descuento", string.Format("{0:0.00}", val2));
        // Total subtracts the already rounded values, and the "0.00" pattern hides any
        // floating-point residue, so 4187.6600000000003 prints as "4187.66".
        Nodo.SetAttribute("Total", string.Format("{0:0.00}", val3 - val2));
        //Establece el tipo de comprobante
        Nodo.SetAttribute("TipoDeComprobante", "N");
        Nodo.SetAttribute("Exportacion", "01");
        Nodo.SetAttribute("MetodoPago", "PUE");
        // Trim(' ') removes only spaces at both ends, not tabs or line breaks.
        Nodo.SetAttribute("LugarExpedicion", rutinamodule2.Module2.LugarDeExpedicion.ToString().Trim(' '));

        return Nodo;
    }

    /// <summary>
    /// Appends the cfdi:Emisor with the issuer's name, RFC and fiscal regime taken straight from
    /// Module2, with no formatting or checks.
    /// </summary>
    private static XmlNode CrearNodoEmisor(XmlNode Nodo) {
     
        XmlElement _Emisor = m_xmlDOM.CreateElement("cfdi", "Emisor", URI_SAT);
             _Emisor.SetAttribute("Nombre", rutinamodule2.Module2.EmisorNombre);

            _Emisor.SetAttribute("Rfc", rutinamodule2.Module2.EmisorRfc);
            _Emisor.SetAttribute("RegimenFiscal", rutinamodule2.Module2.RegimenFiscal);
        Nodo.AppendChild(_Emisor);
        return Nodo;
    }

    /// <summary>
    /// Appends the cfdi:Receptor for the employee; the name, RFC and postal code come from Module2,
    /// while RegimenFiscalReceptor and UsoCFDI are fixed literals.
    /// </summary>
    private static XmlNode CrearNodoReceptor(XmlNode Nodo) {
     
        XmlElement _Receptor = m_xmlDOM.CreateElement("cfdi", "Receptor", URI_SAT);
            _Receptor.SetAttribute("Nombre", rutinamodule2.Module2.EmpleadoNombre);
            _Receptor.SetAttribute("Rfc", rutinamodule2.Module2.EmpleadoRFC);
    


           
            _Receptor.SetAttribute("DomicilioFiscalReceptor", rutinamodule2.Module2.ReceptorDomicilioCp);
            _Receptor.SetAttribute("RegimenFiscalReceptor", "605");
            _Receptor.SetAttribute("UsoCFDI", "CN01");
        
        Nodo.AppendChild(_Receptor);
        return Nodo;
    }

    /// <summary>
    /// Builds a single cfdi:Concepto with Cantidad 1, so ValorUnitario and Importe are both
    /// SubtotalFactura minus SubsidioPagado and equal the Comprobante SubTotal computed the same
    /// way.
    /// </summary>
    private static XmlNode CrearNodoConceptos(XmlNode Nodo)  {
     
        XmlElement _Conceptos = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);
        // This newline comes before the Concepto and the one added after AppendChild follows it,
        // placing the Concepto on its own line inside Conceptos.
        IndentarNodo(_Conceptos);
        XmlElement _Concepto = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);
            _Concepto.SetAttribute("Cantidad", "1");
            _Concepto.SetAttribute("Descripcion", "Pago de nómina");

        // Descuento uses ToString rather than the "0.00" pattern, so 812.3 is written "812.3" here
        // while the root's Descuento reads "812.30".
        _Concepto.SetAttribute("Descuento", Math.Round(rutinamodule2.Module2.DescuentoFactura, 2).ToString());
        double subtotalconcepto = rutinamodule2.Module2.SubtotalFactura - rutinamodule2.Module2.SubsidioPagado;
        _Concepto.SetAttribute("ValorUnitario", string.Format("{0:0.00}", Math.Round(subtotalconcepto, 2)));
            _Concepto.SetAttribute("Importe", string.Format("{0:0.00}", Math.Round(subtotalconcepto, 2)));
        
            _Concepto.SetAttribute("ObjetoImp", "01");
            _Concepto.SetAttribute("ClaveUnidad", "ACT");
            _Concepto.SetAttribute("ClaveProdServ", "84111505");

            _Conceptos.AppendChild(_Concepto);
            IndentarNodo(_Conceptos);
            _Concepto = null;
       
        Nodo.AppendChild(_Conceptos);
        return Nodo;
    }

    /// <summary>
    /// Appends an empty cfdi:Impuestos element to Nodo and returns Nodo.
    /// </summary>
    private static XmlNode CrearNodoImpuestos(XmlNode Nodo) {
     
        XmlElement _Impuestos = m_xmlDOM.CreateElement("cfdi", "Impuestos", URI_SAT);
        Nodo.AppendChild(_Impuestos);
        return Nodo;
    }

    /// <summary>
    /// Turns a code read from a table cell into an int so callers can compare it against 2, 17, 19
    /// and 20. Commas and a trailing ".0000" are removed first, so "1,019.0000" becomes 1019.
    /// </summary>
    private static int retornaenterol(string texto)
    {
        if (texto.Contains(","))
        {
            texto = texto.Replace(",", "");
        }

        // Only the exact substring ".0000" is removed; text such as "19.00" or "19.5" still
        // contains a decimal point, fails to parse and yields 0.
        if (texto.Contains(".0000"))
        {
            texto = texto.Replace(".0000", "");
        }

        try
        {
            // Convert.ToInt16 limits results to -32768..32767; a larger code throws
            // OverflowException, which the catch turns into 0, the same result as empty text.
            int valor = Convert.ToInt16(texto);
            return valor;
        }
        catch
        {
            // Every parse failure maps to 0, so empty or unreadable codes fall into the general
            // branches of the callers instead of stopping the run.
            return 0;
        }
    }

    /// <summary>
    /// Builds the general nomina12 complement from Module2 scalar members and the rows of the
    /// "nom_percepciones" and "nom_deducciones" tables, classifying each row by retornaenterol on
    /// its "codigo" column. Deducciones with code 20 are skipped, code 2 feeds
    /// TotalImpuestosRetenidos, and every other code feeds TotalOtrasDeducciones. Percepciones with
    /// code 19 are grouped under one horas-extra Percepcion, code 17 feeds OtrosPagos, and the rest
    /// become individual Percepcion elements.
    /// </summary>
    private static XmlNode CrearNodoComplemento(XmlNode Nodo) {
        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi", "Complemento", URI_SAT);
        
        XmlElement Nomina = m_xmlDOM.CreateElement("nomina12", "Nomina", "http://www.sat.gob.mx/nomina12");
        IndentarNodo(Nomina);
        Complemento.AppendChild(Nomina);
        //Establece los atributos del complemento Nomina
        Nomina.SetAttribute("Version", "1.2");
        Nomina.SetAttribute("TipoNomina", rutinamodule2.Module2.tiponomina);
        Nomina.SetAttribute("FechaPago", rutinamodule2.Module2.EmpleadoFechaPago);
        Nomina.SetAttribute("FechaInicialPago", rutinamodule2.Module2.EmpleadoFechaInicialPago);
        Nomina.SetAttribute("FechaFinalPago", rutinamodule2.Module2.EmpleadoFechaFinalPago);
           Nomina.SetAttribute("NumDiasPagados", rutinamodule2.Module2.EmpleadoNumDiasPagado);
        // Same first assignment as in the aguinaldo builder; the checks further down may overwrite
        // it.
        if (rutinamodule2.Module2.subsidiopagado - rutinamodule2.Module2.Visrcalculado > 0)
        {
            Nomina.SetAttribute("TotalOtrosPagos", string.Format("{0:0.00}", Math.Round(rutinamodule2.Module2.subsidiopagado, 2) - Math.Round(rutinamodule2.Module2.Visrcalculado, 2)));
        }
        Nomina.SetAttribute("TotalPercepciones", string.Format("{0:0.00}", Math.Round(Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalPercepciones), 2)));

        double importegravado = 0;
        double importeexento = 0;

        int cantdeducciones = 0;
        // Pre-scan of the deducciones that sums absolute values. For codes other than 20, both
        // grabado and exento go into importegravado when the code is 2, and into importeexento
        // otherwise. For example, a code 2 row with grabado -350 plus a code 1 row with exento 120
        // give importegravado 350 and importeexento 120.
        cantdeducciones = rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows.Count;
        for (int id1 = 0; id1 < cantdeducciones; id1++)
        {
            // A missing table or column makes these lookups throw rather than count as empty.
            if (retornaenterol(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["codigo"].ToString()) == 20)
            {

            }
            else
            {
                if (retornaenterol(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["codigo"].ToString()) == 2)
                {
                    if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString()) < 0)
                        importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString()) * -1; else
                        importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString());
                    if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString()) < 0)
                        importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString()) * -1; else
                        importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString());


                }
                else
                {
                    if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString()) < 0)
                        importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString()) * -1; else
                        importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["exento"].ToString());
                    if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString()) < 0)
                        importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString()) * -1; else
                        importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[id1]["grabado"].ToString());


                }
            }
        }
        double subsidiocalculado = 0;
        // A positive code 2 total makes the branch below set TotalOtrosPagos to "0" outside regime
        // "09", overriding the subsidy difference written above.
        subsidiocalculado = importegravado;
        double totalisrpagar = subsidiocalculado + Convert.ToDouble(rutinamodule2.Module2.EmpleadoSubsidioCausado);
        double visretenido = 0;
        
        if (subsidiocalculado > 0)
        {
            visretenido = 0;
            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            {
                Nomina.SetAttribute("TotalOtrosPagos", "0");
            }

           
        }
        else
        {
            visretenido = totalisrpagar - rutinamodule2.Module2.Visrcalculado - importegravado;
        }

        // Separately from the tax total, a zero subsidiopagado also forces "0" outside regime
        // "09".
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
        {
            if (rutinamodule2.Module2.subsidiopagado == 0)
            {
                Nomina.SetAttribute("TotalOtrosPagos", "0");
            }

        }

        // The condition reads EmpleadoTotalDeducciones, while the written value comes from
        // DescuentoFactura, rounded and printed with ToString.
        if (Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalDeducciones) > 0)
        {
            Nomina.SetAttribute("TotalDeducciones", Math.Round(rutinamodule2.Module2.DescuentoFactura, 2).ToString());
        }


        // Same nomina12 Emisor rules as the aguinaldo builder, with no attributes for regime "09".
        XmlElement _Emisor = m_xmlDOM.CreateElement("nomina12", "Emisor", "http://www.sat.gob.mx/nomina12");
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
        {
            if (rutinamodule2.Module2.EmpleadoNumSeguridadSocial != "")
            {
                _Emisor.SetAttribute("RegistroPatronal", rutinamodule2.Module2.EmpleadoRegistroPatronal);
            }
            if (rutinamodule2.Module2.EmisorRfc.Length == 13)
            {
                if (rutinamodule2.Module2.EmisorCurp != "NA")
                {
                    _Emisor.SetAttribute("Curp", rutinamodule2.Module2.EmisorCurp);
                }
            }
        }

        Nomina.AppendChild(_Emisor);
        XmlElement Receptor = m_xmlDOM.CreateElement("nomina12", "Receptor", "http://www.sat.gob.mx/nomina12");

            Receptor.SetAttribute("Curp", rutinamodule2.Module2.EmpleadoCurp);
        // Curp is written for every regime; the social security fields and Antigüedad need a
        // non-empty number and a regime other than "09".
        if (rutinamodule2.Module2.EmpleadoNumSeguridadSocial != "")
        {
            if (rutinamodule2.Module2.EmpleadoTipoRegimen!="09"){ 
            Receptor.SetAttribute("NumSeguridadSocial", rutinamodule2.Module2.EmpleadoNumSeguridadSocial);
            Receptor.SetAttribute("FechaInicioRelLaboral", rutinamodule2.Module2.EmpleadoFechaInicioLaboral);
            }

            //calculo antiguedad del empleado
            double aniosanti = 0;
            double mesanti = 0;
            double diasanti = 0;
            DateTime fechafinaux = Convert.ToDateTime(rutinamodule2.Module2.EmpleadoFechaFinalPago);
            DateTime fechainiaux = Convert.ToDateTime(rutinamodule2.Module2.EmpleadoFechaInicioLaboral);
            // TotalDays of the span from FechaInicioRelLaboral to FechaFinalPago; the weeks
            // derived below are whole weeks rounded down, so 700 days give exactly 100 and
            // "P100W".
            double dias=(fechafinaux - fechainiaux).TotalDays;
            string numerosemstr = "";
            double semanasaux = Math.Round(dias / 7, 0);
            double semanasaux2 = (dias/7);
            if (semanasaux-semanasaux2>0)
            { numerosemstr="P"+(semanasaux-1).ToString()+"W"; }

            else
            {
                if (dias<7)
                {

                    numerosemstr = "P0W";
                }
                else
                {
                    numerosemstr = "P" + Math.Round(dias / 7, 0).ToString() + "W";
                }

            }


            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
                Receptor.SetAttribute("Antigüedad", numerosemstr);
        }
            Receptor.SetAttribute("TipoContrato", rutinamodule2.Module2.EmpleadoTipoContrato);
            Receptor.SetAttribute("Sindicalizado", rutinamodule2.Module2.EmpleadoSindicalizado);
        Receptor.SetAttribute("TipoJornada", rutinamodule2.Module2.EmpleadoTipoJornada);
        
        Receptor.SetAttribute("TipoRegimen", rutinamodule2.Module2.EmpleadoTipoRegimen);
        Receptor.SetAttribute("NumEmpleado", rutinamodule2.Module2.EmpleadoNum);
        Receptor.SetAttribute("Departamento", rutinamodule2.Module2.EmpleadoDepartamento);
        Receptor.SetAttribute("Puesto", rutinamodule2.Module2.EmpleadoPuesto);
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("RiesgoPuesto", rutinamodule2.Module2.EmpleadoRiesgoPuesto);
        Receptor.SetAttribute("PeriodicidadPago", rutinamodule2.Module2.EmpleadoPeriocidadPago);
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "05" && rutinamodule2.Module2.EmpleadoTipoRegimen != "06" && rutinamodule2.Module2.EmpleadoTipoRegimen != "07" && rutinamodule2.Module2.EmpleadoTipoRegimen != "08" && rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("SalarioBaseCotApor", rutinamodule2.Module2.EmpleadoSalarioBaseCotApor);
        if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            Receptor.SetAttribute("SalarioDiarioIntegrado", rutinamodule2.Module2.SalarioIntegrado.ToString());
            Receptor.SetAttribute("ClaveEntFed", rutinamodule2.Module2.EmpleadoClaveEntFed);
        Nomina.AppendChild(Receptor);
        string tiposhoras = "";
        bool hayhoriazextras = false;
        XmlElement Percepciones = m_xmlDOM.CreateElement("nomina12", "Percepciones", "http://www.sat.gob.mx/nomina12");

        Percepciones.SetAttribute("TotalSueldos", Math.Round(rutinamodule2.Module2.EmpleadoPersTotGrabado + rutinamodule2.Module2.EmpleadoPersTotExento, 2).ToString());
        Percepciones.SetAttribute("TotalGravado", Math.Round(rutinamodule2.Module2.EmpleadoPersTotGrabado, 2).ToString());
        Percepciones.SetAttribute("TotalExento", Math.Round(rutinamodule2.Module2.EmpleadoPersTotExento, 2).ToString());
        // Appended before any Percepcion child, so this newline comes right after the opening tag.
        IndentarNodo(Percepciones);
        Nomina.AppendChild(Percepciones);

        int cantidadpercepcion = 0;
        //nuevo norma
        importegravado = 0;
        importeexento = 0;
        // With an empty percepciones table, Percepciones keeps only its totals and gets no
        // Percepcion children.
        if (rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows.Count > 0)
        {
            // This element becomes the horas-extra Percepcion if any code 19 row exists; the
            // variable is later reassigned for each ordinary row.
            XmlElement _percepcion = m_xmlDOM.CreateElement("nomina12", "Percepcion", "http://www.sat.gob.mx/nomina12");
            cantidadpercepcion = rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows.Count;
            importegravado = 0;
            importeexento = 0;

            for (int i = 0; i < cantidadpercepcion; i++)
            {
                // Sums each code 19 row's grabado and exento, each rounded to two places before
                // adding, and records that at least one such row exists.
                if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) == 19)
                {
                    hayhoriazextras = true;
                    importegravado += Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()), 2);
                    importeexento += Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString()), 2);

                }
            }
            // All code 19 rows collapse into one Percepcion with clave and type "019"; its amounts
            // are the sums above, and its HorasExtra children list each row separately.
            if (hayhoriazextras == true)
            {
                _percepcion.SetAttribute("ImporteExento", importeexento.ToString());
                _percepcion.SetAttribute("ImporteGravado", importegravado.ToString());
                _percepcion.SetAttribute("Concepto", "HORASEXTRAS");
               
                _percepcion.SetAttribute("Clave", "019");
                _percepcion.SetAttribute("TipoPercepcion", "019");
                Percepciones.AppendChild(_percepcion);
                string cuantastoras = "";
                double cuantasHoras1 = 0;
                for (int i = 0; i < cantidadpercepcion; i++)
                {
                    // ImportePagado for each HorasExtra is that row's rounded grabado plus exento;
                    // the sum is computed for every row but written only for code 19 rows.
                    importegravado = Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()), 2) + Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString()), 2);
                    if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) == 19)
                    {
                        XmlElement subpercepcion = m_xmlDOM.CreateElement("nomina12", "HorasExtra", "http://www.sat.gob.mx/nomina12");
                        // Hours are rounded to a whole number with ties to even, and zero becomes
                        // 1, so 0.4 hours gives 1 and 2.5 gives 2; the same figure is written to
                        // both HorasExtra and Dias.
                        cuantastoras = Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["horas"].ToString()), 0).ToString();
                        if (Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["horas"].ToString()), 0) == 0)
                            cuantastoras = "1";
                        subpercepcion.SetAttribute("ImportePagado", importegravado.ToString());
                        cuantasHoras1 = Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["horas"].ToString()), 0);
                        if (cuantasHoras1 == 0) cuantasHoras1 = 1;
                        subpercepcion.SetAttribute("HorasExtra", cuantasHoras1.ToString());
                        // The "topohoras" column maps "19" to TipoHoras "01" and "20" to "02"; any
                        // other value keeps tiposhoras as an earlier row left it, or empty for the
                        // first such row.
                        if (rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["topohoras"].ToString() == "19") tiposhoras = "01";
                        if (rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["topohoras"].ToString() == "20") tiposhoras = "02";
                        subpercepcion.SetAttribute("TipoHoras", tiposhoras);
                        subpercepcion.SetAttribute("Dias", cuantastoras);
                        _percepcion.AppendChild(subpercepcion);
                        subpercepcion = null;
                    }
                }
            }
            // Every row whose code is neither 19 nor 17 becomes its own Percepcion; code 17 rows
            // are handled under OtrosPagos.
            for (int i = 0; i < cantidadpercepcion; i++)
            {
                if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) != 19 && retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) != 17)
                {
                    _percepcion = m_xmlDOM.CreateElement("nomina12", "Percepcion", "http://www.sat.gob.mx/nomina12");
                    string clavestr = rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString();
                    // Pads the raw codigo text to three characters, so "1" becomes "001" and "19"
                    // becomes "019"; longer text is used as it stands.
                    if (clavestr.Length == 1) clavestr = "00" + clavestr;
                    if (clavestr.Length == 2) clavestr = "0" + clavestr;

                    _percepcion.SetAttribute("TipoPercepcion", clavestr);
                    _percepcion.SetAttribute("Clave", clavestr);
                    _percepcion.SetAttribute("Concepto", rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["concepto"].ToString());
                    // Amounts are rounded per row and printed with ToString, so 1200.5 is written
                    // "1200.5".
                    _percepcion.SetAttribute("ImporteGravado", Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()), 2).ToString());
                    _percepcion.SetAttribute("ImporteExento", Math.Round(Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString()), 2).ToString());
               
                    Percepciones.AppendChild(_percepcion);
                }
            }
            // AppendChild on a node already inside Percepciones moves it to the end, so the
            // element _percepcion last refers to ends up last. When neither loop attached it, the
            // element created before the loops, which has no attributes, is appended here.
            Percepciones.AppendChild(_percepcion);
            // The trailing newline closes the list of Percepcion children.
            IndentarNodo(Percepciones);
        }

        //fin cambio
        importegravado = 0;
        importeexento = 0;
        // The Deducciones block exists only when EmpleadoTotalDeducciones parses to a positive
        // number; its totals are recomputed with the same classification as the pre-scan.
        if (Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalDeducciones) > 0)
        {
            XmlElement Deducciones = m_xmlDOM.CreateElement("nomina12", "Deducciones", "http://www.sat.gob.mx/nomina12");

            cantdeducciones = rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows.Count;
            importegravado = 0;
            importeexento = 0;
            for (int i = 0; i < cantdeducciones; i++)
            {
                if (retornaenterol(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["codigo"].ToString()) == 20)
                {

                }
                else
                {
                    if (retornaenterol(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["codigo"].ToString()) == 2)
                    {
                        if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString()) < 0)
                            importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString()) * -1; else
                            importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString());
                        if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) < 0)
                            importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) * -1; else
                            importegravado = importegravado + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString());
                

                    }
                    else
                    {
                        if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) < 0)
                            importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) * -1; else
                            importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString());
                        if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString()) < 0)
                            importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString()) * -1; else
                            importeexento = importeexento + Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString());
                        

                    }
                }
            }
            // Totals are rounded to two places after summing, and each attribute is written only
            // when its total is positive, so a payslip with no code 2 rows has no
            // TotalImpuestosRetenidos.
            importeexento = Math.Round(importeexento, 2);
            importegravado = Math.Round(importegravado, 2);
            if (importeexento > 0) Deducciones.SetAttribute("TotalOtrasDeducciones", importeexento.ToString());
            if (importegravado > 0) Deducciones.SetAttribute("TotalImpuestosRetenidos", importegravado.ToString());
            IndentarNodo(Deducciones);
            Nomina.AppendChild(Deducciones);
            cantdeducciones = rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows.Count;
            // Creates one Deduccion per row except code 20, but only when the row's absolute
            // exento plus absolute grabado is positive; for example, exento -45.5 with grabado 0
            // gives Importe 45.5.
            for (int i = 0; i < cantdeducciones; i++)
            {
                if (retornaenterol(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["codigo"].ToString()) == 20)
                {

                }
                else
                {
                    double totaldeduccion = 0;
                    if (Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) < 0) totaldeduccion = Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString()) * -1; else totaldeduccion = Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["exento"].ToString());
                    totaldeduccion += Math.Abs(Convert.ToDouble(rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["grabado"].ToString()));
                    if (totaldeduccion > 0)
                    {
                        XmlElement _deduccion = m_xmlDOM.CreateElement("nomina12", "Deduccion", "http://www.sat.gob.mx/nomina12");
                        // TipoDeduccion takes the raw codigo text without the padding applied to
                        // Percepcion; Clave comes from a separate "clave" column.
                        _deduccion.SetAttribute("TipoDeduccion", rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["codigo"].ToString());
                        _deduccion.SetAttribute("Clave", rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["clave"].ToString());
                        _deduccion.SetAttribute("Concepto", rutinamodule2.Module2.data_deduc.Tables["nom_deducciones"].Rows[i]["concepto"].ToString());
                        _deduccion.SetAttribute("Importe", Math.Round(totaldeduccion, 2).ToString());
                        Deducciones.AppendChild(_deduccion);
                    }
                }
            }
        }
        importeexento = 0;
        importegravado = 0;
        // Counts the code 17 rows; importeexento is overwritten on each match and ends with the
        // last such row's grabado plus exento.
        cantidadpercepcion = rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows.Count;
        int cantidadsubsidio = 0;
        for (int i = 0; i < cantidadpercepcion; i++)
        {
            if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) == 17)
            {
                importeexento = Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()) + Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString());
                 cantidadsubsidio++;
            }
        }
        // OtrosPagos is built only when at least one code 17 row exists and the regime is not
        // "09".
        if (cantidadsubsidio > 0)
        {
            if (rutinamodule2.Module2.EmpleadoTipoRegimen != "09")
            {
                XmlElement OtrosPagos = m_xmlDOM.CreateElement("nomina12", "OtrosPagos", "http://www.sat.gob.mx/nomina12");
                // A single OtroPago element is created. Each code 17 row below rewrites its
                // attributes and appends it again, so with several such rows the document holds
                // one OtroPago carrying the last row's Concepto.
                XmlElement OtroPago = m_xmlDOM.CreateElement("nomina12", "OtroPago", "http://www.sat.gob.mx/nomina12");


                IndentarNodo(OtrosPagos);
                Nomina.AppendChild(OtrosPagos);
                for (int i = 0; i < cantidadpercepcion; i++)
                {
                    if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) == 17)
                    {
                        importeexento = Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()) + Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString());

                        OtroPago.SetAttribute("TipoOtroPago", "002");
                        OtroPago.SetAttribute("Clave", "039");
                        OtroPago.SetAttribute("Concepto",  rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["concepto"].ToString());
                        // Importe is the rounded subsidiopagado minus the rounded Visrcalculado,
                        // so 250.00 - 180.55 gives 69.45; a zero or negative difference is written
                        // as "0.00".
                        double resta = Math.Round(rutinamodule2.Module2.subsidiopagado,2) - Math.Round(rutinamodule2.Module2.Visrcalculado,2);
                        resta=Math.Round(resta, 2);
                        if (resta > 0)
                        {
                            OtroPago.SetAttribute("Importe", resta.ToString());
                        }
                        else
                        {
                            OtroPago.SetAttribute("Importe", "0.00");
                        }
                        OtrosPagos.AppendChild(OtroPago);
                    }
                }
                // Likewise, one SubsidioAlEmpleo is placed under the single OtroPago, with
                // SubsidioCausado taken from EmpleadoSubsidioCausado without formatting.
                XmlElement SubsidioAlEmpleo = m_xmlDOM.CreateElement("nomina12", "SubsidioAlEmpleo", "http://www.sat.gob.mx/nomina12");
                for (int i = 0; i < cantidadpercepcion; i++)
                {
                    
                    if (retornaenterol(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["codigo"].ToString()) == 17)
                    {
                        importeexento = Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["grabado"].ToString()) + Convert.ToDouble(rutinamodule2.Module2.data_percep.Tables["nom_percepciones"].Rows[i]["exento"].ToString());
                        SubsidioAlEmpleo.SetAttribute("SubsidioCausado", rutinamodule2.Module2.EmpleadoSubsidioCausado);
                        OtroPago.AppendChild(SubsidioAlEmpleo);
                    }
          
                  
                }


        
               }

        }
        // Closing newlines go at the end of Nomina, after its last block, and at the end of
        // Complemento, before the complement is attached to the Comprobante.
        IndentarNodo(Nomina);
        IndentarNodo(Complemento);
        Nodo.AppendChild(Complemento);
        return Nodo;
    }

    /// <summary>
    /// Builds a reduced nomina12 complement that holds only the Nomina attributes. TipoNomina is
    /// fixed to "O", the totals come from Module2 rounded and printed with ToString, and
    /// TotalOtrosPagos appears only when subsidiopagado is positive. It adds no Emisor, Receptor,
    /// Percepciones or Deducciones children.
    /// </summary>
    private static XmlNode CrearNodoComplemento2(XmlNode Nodo)  {
        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi", "Complemento", URI_SAT);
        XmlElement Nomina = m_xmlDOM.CreateElement("nomina12", "Nomina", "http://www.sat.gob.mx/nomina12");
        IndentarNodo(Nomina);
        Complemento.AppendChild(Nomina);
        //Establece los atributos del complemento Nomina
        Nomina.SetAttribute("Version", "1.2");
        Nomina.SetAttribute("TipoNomina", "O");
        Nomina.SetAttribute("FechaPago", rutinamodule2.Module2.EmpleadoFechaPago);
        Nomina.SetAttribute("FechaInicialPago", rutinamodule2.Module2.EmpleadoFechaInicialPago);
        Nomina.SetAttribute("FechaFinalPago", rutinamodule2.Module2.EmpleadoFechaFinalPago);
        Nomina.SetAttribute("NumDiasPagados", rutinamodule2.Module2.EmpleadoNumDiasPagado);
        Nomina.SetAttribute("TotalPercepciones", Math.Round(Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalPercepciones), 2).ToString());
        Nomina.SetAttribute("TotalDeducciones", Math.Round(Convert.ToDouble(rutinamodule2.Module2.EmpleadoTotalDeducciones), 2).ToString());
        if (rutinamodule2.Module2.subsidiopagado > 0)
            Nomina.SetAttribute("TotalOtrosPagos", Math.Round(rutinamodule2.Module2.subsidiopagado, 2).ToString());

        IndentarNodo(Complemento);

        Nodo.AppendChild(Complemento);
        return Nodo;
    }


    /// <summary>
    /// Appends a newline text node as the last child of Nodo and returns Nodo. Called right after
    /// an AppendChild, it separates that child from the next one. These text nodes are part of the
    /// InnerXml that is transformed and signed.
    /// </summary>
    private static XmlNode IndentarNodo(XmlNode Nodo)
    {
        Nodo.AppendChild(m_xmlDOM.CreateTextNode(Environment.NewLine));
        return Nodo;
    }
    
    /// <summary>
    /// Computes the Sello by loading the PFX at filedelpfx with ContraseñaPfx and copying its RSA
    /// key into a new provider. It signs the UTF-8 bytes of the cadena original with SHA-256 and
    /// returns the signature as Base64. The cadena original is taken from m_xmlDOM.InnerXml at call
    /// time, which already holds NoCertificado and Certificado but not yet Sello.
    /// </summary>
    private static string GenerarSello()
    {
        // X509KeyStorageFlags.Exportable lets ExportParameters(true) below read the private key.
        X509Certificate2 oCertificado = new X509Certificate2(rutinamodule2.Module2.filedelpfx, rutinamodule2.Module2.ContraseñaPfx, X509KeyStorageFlags.Exportable);
        RSACryptoServiceProvider rsaProv = (RSACryptoServiceProvider)oCertificado.PrivateKey;

        RSACryptoServiceProvider rsaProv2 = new RSACryptoServiceProvider();
        // The key parameters, private part included, are imported into a separate
        // RSACryptoServiceProvider, which performs the signing.
        rsaProv2.ImportParameters(rsaProv.ExportParameters(true));

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(GetCadenaOriginal(m_xmlDOM.InnerXml));
        // SignData with "SHA256" hashes the bytes and produces a PKCS#1 v1.5 signature as long as
        // the key size in bytes.
        byte[] firmaBytes = rsaProv2.SignData(bytes, "SHA256");
        return Convert.ToBase64String(firmaBytes);
    }

    /// <summary>
    /// Adds the three sealing attributes to the Comprobante. NoCertificado and Certificado are set
    /// before GenerarSello runs because GenerarSello transforms the document as it stands, so the
    /// transform's input already holds them; changing the order changes the signed input.
    /// </summary>
    private static XmlElement SellarCFD(XmlElement NodoComprobante)
    {


        X509Certificate2 oCertificado = new X509Certificate2();
        string Certificado = rutinamodule2.Module2.CertificadoSelloDigital;
    
  
        // The .cer file is read as raw bytes; Certificado is the Base64 of exactly these bytes,
        // and the certificate parsed from them supplies only the serial number.
        byte[] certByte = ReadFile(rutinamodule2.Module2.filedelcer);
        oCertificado = new X509Certificate2(certByte);


        // X509Certificate2.SerialNumber is a hex string, and FormatearSerieCert keeps every second
        // character of it.
        NodoComprobante.SetAttribute("NoCertificado", FormatearSerieCert(oCertificado.SerialNumber));
        NodoComprobante.SetAttribute("Certificado", Convert.ToBase64String(certByte));
        NodoComprobante.SetAttribute("Sello", GenerarSello());
        return NodoComprobante;
    }



    /// <summary>
    /// Reads a whole file into a byte array sized from the stream length. Files larger than
    /// int.MaxValue bytes make Convert.ToInt32 throw, and a missing file throws from the FileStream
    /// constructor.
    /// </summary>
    public static byte[] ReadFile(string strArchivo)
    {
        FileStream fStream = new FileStream(strArchivo, FileMode.Open, FileAccess.Read);
        int iSize = System.Convert.ToInt32(fStream.Length);
        byte[] byFileRead = new byte[iSize];
        // A single Read call fills the buffer; its return value replaces iSize, but the
        // full-length array is returned in every case.
        iSize = fStream.Read(byFileRead, 0, iSize);
        fStream.Close();
        return byFileRead;
    }

    /// <summary>
    /// Keeps the characters at indexes 1, 3, 5 and so on. For a serial whose hex form pairs each
    /// digit with a leading 3, this yields the digits, so "3132" gives "12"; an empty serial
    /// returns an empty string.
    /// </summary>
    private static string FormatearSerieCert(string Serie)
    {
        string NuevaSerie = "";
        for (int i = 1; i < Serie.Length; i += 2)
        {
            NuevaSerie += Serie.Substring(i, 1);
        }
        return NuevaSerie;
    }

    /// <summary>
    /// Produces the cadena original by loading the XSLT at filedelsat and applying it to a reparsed
    /// copy of xmlCFD, collecting the output text in a StringWriter.
    /// </summary>
    public static string GetCadenaOriginal(string xmlCFD) {
        XslCompiledTransform oXslTransform = new XslCompiledTransform();
        XmlDocument document = new XmlDocument();
        document.LoadXml(xmlCFD);
        XPathNavigator navigator = document.CreateNavigator();
        StringWriter writer = new StringWriter();
        try
        {
            // A load failure only shows a message box naming the path; execution still continues
            // to Transform.
            oXslTransform.Load(rutinamodule2.Module2.filedelsat);
        }catch (System.Exception) { System.Windows.Forms.MessageBox.Show("Cuidado el archivo no se localizo para poder timbrar:" + rutinamodule2.Module2.filedelsat); }

        // Transform runs with no argument list, so the stylesheet sees only the document, and its
        // text output is returned unchanged.
        oXslTransform.Transform(navigator, null, writer);
        return writer.ToString();

    }



}
