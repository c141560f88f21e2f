/*
 * Builds CFDI 3.3 invoice and payment-receipt XML, seals it, saves it, and can also read values
 * back from a file that has already been stamped. CrearCFD (invoices) and CrearComplemento
 * (payment receipts) each replace the shared static m_xmlDOM with a new document. Each then builds
 * the cfdi:Comprobante root from static fields of rutinamodule1.Module1 and test2.milibreria, and
 * appends the child sections in a fixed order. SellarCFD runs last: it writes the certificate
 * number and the certificate, then signs the text produced by applying an XSLT to the whole
 * document. LeerDatosdelxml works in the other direction, copying attributes of a saved file into
 * Module1 fields. Every builder creates its nodes through m_xmlDOM, so CrearDOM's result must be
 * stored there before any builder runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data;


/// <summary>
/// Every member is static and shares m_xmlDOM, so the empty instance constructor plays no part in
/// generating or reading documents.
/// </summary>
public class ModuloGenerarCFD
{

    #region constantes

    /// <summary>
    /// Namespace of the cfdi prefix. Every cfdi element below is created in it, and both root
    /// builders declare it as xmlns:cfdi.
    /// </summary>
    public const string URI_SAT = "http://www.sat.gob.mx/cfd/3";

    /// <summary>
    /// Namespace and schema pair that forms the base of the invoice root's schemaLocation.
    /// CrearAtributosComprobante appends the construction or local-tax pair after it when those
    /// complements are active.
    /// </summary>
    private const string xsi = "http://www.sat.gob.mx/cfd/3 " +
        "http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd";



    #endregion

    #region variables

    /// <summary>
    /// Document under construction. Nodes created by one XmlDocument cannot be inserted into
    /// another, so each Crear entry point replaces this field first, and every helper must use this
    /// same instance until Save.
    /// </summary>
    private static System.Xml.XmlDocument m_xmlDOM = new System.Xml.XmlDocument();
    /// <summary>
    /// Only the value 6 selects six-decimal formatting in CrearNodoConceptos; any other value gives
    /// two decimals.
    /// </summary>
    public static int nodecimas = 6;
    #endregion


    //funciones
    public ModuloGenerarCFD()
    {

    }

    /// <summary>
    /// Builds a full invoice. The order of the calls below is the order of the root's children in
    /// the output: optional related CFDI, Emisor, Receptor, Conceptos, Impuestos, then optional
    /// complements and the addenda.
    /// </summary>
    public static void CrearCFD(string RutaXML)
    {
        // Must run before anything else, because the root and every later node are created from
        // m_xmlDOM.
        m_xmlDOM = CrearDOM();
        XmlElement xelComprobante = CrearNodoComprobante();
        m_xmlDOM.AppendChild(xelComprobante);

        // IndentarNodo appends a newline text node after each section, so the saved file puts
        // sections on separate lines. These text nodes are also part of the InnerXml that
        // GenerarSello transforms.
        IndentarNodo(xelComprobante);
        //3.3

        if (rutinamodule1.Module1.hayuuidrel)
        {
            // Added only when Module1.hayuuidrel is set. It is appended straight after the root is
            // created so that it comes before Emisor.
            CrearNodoUUIDrel(xelComprobante);
            IndentarNodo(xelComprobante);
        }

        //3.3

        CrearNodoEmisor(xelComprobante);
        IndentarNodo(xelComprobante);

        CrearNodoReceptor(xelComprobante);
        IndentarNodo(xelComprobante);

        CrearNodoConceptos(xelComprobante);
        IndentarNodo(xelComprobante);

        CrearNodoImpuestos(xelComprobante);
        IndentarNodo(xelComprobante);

        //codigo de impuestos locales

        if (rutinamodule1.Module1.implocalarray.Count > 0)
        {
            // Each complement builder below creates its own cfdi:Complemento wrapper, so when
            // several flags are on, the root receives one Complemento element per active builder,
            // in this order.
            CrearNodoComplementoImpuesotslocales(xelComprobante);
        }

        //si hay complemento de construccion
        if (test2.milibreria.Complemento_Construccion == "Si")
        {
            // The comparison is exact and case-sensitive, so only the text Si turns the complement
            // on; the same flag also decides the namespaces written in CrearAtributosComprobante.
            CrearNodoComplementoConstruccion(xelComprobante);
        }

        if (test2.milibreria.Complemento_Venta == "Si")
        {
            CrearNodoComplementoVenta(xelComprobante);
        }

        if (rutinamodule1.Module1.varaddenda)
        {
            // The addenda comes after the complements and before sealing, so it is part of the
            // document that the XSLT receives.
            CrearNodoAddenda(xelComprobante);
            IndentarNodo(xelComprobante);
        }

        // Sealing comes after all content is in place because the seal is computed from the
        // transformed text of the whole document. A node added after this call would not be
        // reflected in the Sello.
        SellarCFD(xelComprobante);

        // Rewrites every occurrence of the text schemaLocation in the serialized document, whether
        // in attribute names or in values, and reparses the result. This step runs after the seal
        // has been computed.
        m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();

        // The processing instruction added by CrearDOM stays first in the document, so the saved
        // file declares UTF-8.
        m_xmlDOM.Save(RutaXML);
    }

    /// <summary>
    /// Adds the local-taxes complement, which lists withholdings only. It reads three Module1 lists
    /// by the same index: implocalarray (rate), implocalarraymonto (amount) and implocalarraydesc
    /// (name). The amount and name lists must therefore hold at least as many entries as
    /// implocalarray.
    /// </summary>
    private static XmlNode CrearNodoComplementoImpuesotslocales(XmlNode Nodo)
    {
        string suma = "";
        // Running total of the withholding amounts. For amounts 10.5 and 4.25 it ends at 14.75 and
        // is written as "14.75".
        double sumatotal = 0;

        for (int i = 0; i < rutinamodule1.Module1.implocalarray.Count; i++)
        {
            sumatotal = sumatotal + (Convert.ToDouble(rutinamodule1.Module1.implocalarraymonto[i].ToString()));
        }

        XmlElement xelcomplementop = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement xelcomplemento = m_xmlDOM.CreateElement("implocal:ImpuestosLocales", "http://www.sat.gob.mx/implocal");

        xelcomplemento.SetAttribute("version", "1.0");
        // Transfers are fixed at zero; only the retentions are totalled and itemised.
        xelcomplemento.SetAttribute("TotaldeTraslados", "0.00");
        xelcomplemento.SetAttribute("TotaldeRetenciones", string.Format("{0:0.00}", sumatotal));
        xelcomplementop.AppendChild(xelcomplemento);
        // The newline goes in before the RetencionesLocales children, so each child starts on a
        // new line in the saved file.
        IndentarNodo(xelcomplemento);

        for (int i = 0; i < rutinamodule1.Module1.implocalarray.Count; i++)
        {
            XmlElement xelinterno = m_xmlDOM.CreateElement("implocal:RetencionesLocales", "http://www.sat.gob.mx/implocal");

            suma = rutinamodule1.Module1.implocalarraymonto[i].ToString();
            // Each amount is rounded only by the two-decimal format, so 3.456 is written as 3.46.
            xelinterno.SetAttribute("Importe", string.Format("{0:0.00}", Convert.ToDouble(suma)));
            xelinterno.SetAttribute("TasadeRetencion", string.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.implocalarray[i].ToString())));
            xelinterno.SetAttribute("ImpLocRetenido", rutinamodule1.Module1.implocalarraydesc[i].ToString());
            xelcomplemento.AppendChild(xelinterno);
        }

        Nodo.AppendChild(xelcomplementop);
        return Nodo;
    }

    /// <summary>
    /// Adds a single cfdi:CfdiRelacionados element holding exactly one CfdiRelacionado. The
    /// relation type comes from Module1.XMLtiporelacion and the UUID from Module1.UUIDRELACIONADO.
    /// The three-argument CreateElement gives the same prefix and namespace as the "cfdi:X" form
    /// used elsewhere.
    /// </summary>
    private static XmlNode CrearNodoUUIDrel(XmlNode Nodo)
    {
        System.Xml.XmlElement xelcomplemento = m_xmlDOM.CreateElement("cfdi", "CfdiRelacionados", URI_SAT);
        System.Xml.XmlElement xelconcepto = m_xmlDOM.CreateElement("cfdi", "CfdiRelacionado", URI_SAT);
        xelcomplemento.SetAttribute("TipoRelacion", rutinamodule1.Module1.XMLtiporelacion);
        xelconcepto.SetAttribute("UUID", rutinamodule1.Module1.UUIDRELACIONADO);
        xelcomplemento.AppendChild(xelconcepto);
        Nodo.AppendChild(xelcomplemento);
        return Nodo;
    }

    /// <summary>
    /// Adds the construction complement: a parcialesconstruccion element carrying the licence
    /// number, with one Inmueble child whose address attributes are copied unchanged from Module1
    /// fields.
    /// </summary>
    private static XmlNode CrearNodoComplementoConstruccion(XmlNode Nodo)
    {

        XmlElement xelcomplementop = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        System.Xml.XmlElement xelcomplemento = m_xmlDOM.CreateElement("servicioparcial:parcialesconstruccion", "http://www.sat.gob.mx/servicioparcialconstruccion");
        System.Xml.XmlElement xelconcepto = m_xmlDOM.CreateElement("servicioparcial:Inmueble", "http://www.sat.gob.mx/servicioparcialconstruccion");

        xelcomplemento.SetAttribute("Version", "1.0");
        xelcomplemento.SetAttribute("NumPerLicoAut", rutinamodule1.Module1.nopermiso);
        
        xelcomplementop.AppendChild(xelcomplemento);
        // This newline text node goes into the complement before Inmueble is appended, so Inmueble
        // starts on its own line.
        IndentarNodo(xelcomplemento);

        xelconcepto.SetAttribute("CodigoPostal", rutinamodule1.Module1.compcp);
        xelconcepto.SetAttribute("Estado", rutinamodule1.Module1.compestado);
        xelconcepto.SetAttribute("Municipio", rutinamodule1.Module1.compmuni);
        xelconcepto.SetAttribute("Localidad", rutinamodule1.Module1.complocal);
        xelconcepto.SetAttribute("Colonia", rutinamodule1.Module1.compcol);
        xelconcepto.SetAttribute("NoExterior", rutinamodule1.Module1.compnoext);
        xelconcepto.SetAttribute("Calle", rutinamodule1.Module1.compcalle);
        xelcomplemento.AppendChild(xelconcepto);

        Nodo.AppendChild(xelcomplementop);
        return Nodo;

    }

    /// <summary>
    /// Adds a Divisas complement. Its version and the operation type venta are fixed values, and it
    /// has no children.
    /// </summary>
    private static XmlNode CrearNodoComplementoVenta(XmlNode Nodo)
    {
        XmlElement xelcomplementop = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        System.Xml.XmlElement xelcomplemento = m_xmlDOM.CreateElement("divisas:Divisas", "http://www.sat.gob.mx/divisas");
       

        xelcomplemento.SetAttribute("Version", "1.0");
        xelcomplemento.SetAttribute("tipoOperacion", "venta");
        
       
        xelcomplementop.AppendChild(xelcomplemento);
        IndentarNodo(xelcomplemento);

        Nodo.AppendChild(xelcomplementop);
        return Nodo;
    }

    /// <summary>
    /// Streams a saved CFDI file and copies selected attributes into Module1 fields. It shows a
    /// message and returns false when the file is missing, and returns true after reading to the
    /// end. Element names are matched exactly with their prefixes, so a file that uses different
    /// prefixes leaves the fields unchanged.
    /// </summary>
    public static bool LeerDatosdelxml(string elxml)
    {
        if (!File.Exists(elxml))
        {
            MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
            return false;
        }
        else
        {
            System.Xml.XmlTextReader reader = null;
            // The whole file is read into memory as text, and the reader works on that string.
            reader = new XmlTextReader(new StringReader(File.ReadAllText(elxml)));
            // With no resolver, the reader does not fetch external resources referenced by the
            // document.
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            // Every element is visited once in document order. When an element name appears more
            // than once, the values from the last occurrence remain in the fields.
            while (reader.Read())
            {
                System.Xml.XmlNodeType tiponodo = reader.NodeType;
                switch (tiponodo)
                {
                    case XmlNodeType.Element:

                        // Most attribute names below are compared in upper case, so their spelling
                        // case in the file does not matter; the few compared in their mixed-case
                        // form must match exactly.
                        if (reader.Name == "cfdi:Comprobante")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "NOCERTIFICADO")
                                {
                                    rutinamodule1.Module1.NoCertificado = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "TIPODECOMPROBANTE")
                                {
                                    rutinamodule1.Module1.TipoDeComprobante = reader.Value;
                                }
                                // The same Fecha value goes into both FechaEmision and
                                // FechaEmision2.
                                if (reader.Name.ToUpper() == "FECHA")
                                {
                                    rutinamodule1.Module1.FechaEmision = reader.Value;
                                    rutinamodule1.Module1.FechaEmision2 = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "ANOAPROBACION")
                                {
                                    rutinamodule1.Module1.AnoAprobacion = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "FORMAPAGO")
                                {
                                    rutinamodule1.Module1.FormaPago = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "SELLO")
                                {
                                    rutinamodule1.Module1.SelloDigital = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "VERSION")
                                {
                                    rutinamodule1.Module1.VersionTimbre = reader.Value;
                                }
                            }

                        }

                        // Both cfdi:RegimenFiscal and cfdi:Emisor write REGIMENFISCAL, so
                        // whichever appears later in the file decides the value.
                        if (reader.Name == "cfdi:RegimenFiscal")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "REGIMEN")
                                {
                                    rutinamodule1.Module1.REGIMENFISCAL = reader.Value;
                                }

                            }
                        }

                        if (reader.Name == "cfdi:Emisor")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "REGIMENFISCAL")
                                {
                                    rutinamodule1.Module1.REGIMENFISCAL = reader.Value;
                                }

                            }
                        }

                        if (reader.Name == "cfdi:Receptor")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "USOCFDI")
                                {
                                    rutinamodule1.Module1.usocfdi = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "REGIMENFISCALRECEPTOR")
                                {
                                    rutinamodule1.Module1.RegimenFiscalReceptor = reader.Value;
                                }
                            }
                        }

                        // Values from the stamp element: certification date, UUID, SAT certificate
                        // number and SAT seal.
                        if (reader.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "FECHATIMBRADO")
                                {
                                    rutinamodule1.Module1.FechaCertificacion = reader.Value;
                                }
                                // UUID is matched in its exact case, unlike its neighbours.
                                if (reader.Name == "UUID")
                                {
                                    rutinamodule1.Module1.FolioFiscal = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "NOCERTIFICADOSAT")
                                {
                                    rutinamodule1.Module1.NoCertificadoSAT = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "SELLOSAT")
                                {
                                    rutinamodule1.Module1.SelloDigitalSAT = reader.Value;
                                }
                            }
                        }

                        // Payment complement values. Monto is parsed into TotalFactura as a double
                        // using the current culture.
                        if (reader.Name == "pago10:Pago")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "FECHAPAGO")
                                {
                                    rutinamodule1.Module1.FechaPago = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "RFCEMISORCTABEN")
                                {
                                    rutinamodule1.Module1.rfcemisorctaben = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "CTABENEFICIARIO")
                                {
                                    rutinamodule1.Module1.ctabeneficiario = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "CTAORDENANTE")
                                {
                                    rutinamodule1.Module1.ctaordenante = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "RFCEMISORCTAORD")
                                {
                                    rutinamodule1.Module1.rfcemisorctaord = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "MONTO")
                                {
                                    rutinamodule1.Module1.TotalFactura = Convert.ToDouble(reader.Value);
                                }
                                if (reader.Name.ToUpper() == "NUMPARCIALIDAD")
                                {
                                    rutinamodule1.Module1.NumParcialidad = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "IMPSALDOANT")
                                {
                                    rutinamodule1.Module1.ImpSaldoAnt = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "IMPPAGADO")
                                {
                                    rutinamodule1.Module1.ImpPagado = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "IMPSALDOINSOLUTO")
                                {
                                    rutinamodule1.Module1.ImpSaldoInsoluto = reader.Value;
                                }
                                if (reader.Name.ToUpper() == "FORMADEPAGOP")
                                {
                                    rutinamodule1.Module1.FormaDePago = reader.Value;
                                }
                            }
                        }

                        // Attributes of the related document. ImpSaldoAnt and ImpSaldoInsoluto
                        // also appear on pago10:Pago; because DoctoRelacionado follows Pago, its
                        // values replace the ones read earlier.
                        if (reader.Name == "pago10:DoctoRelacionado")
                        {
                            for (int i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name.ToUpper() == "MetodoDePagoDR")
                                {
                                    rutinamodule1.Module1.FormaDePago = reader.Value;
                                }

                                if (reader.Name == "IdDocumento")
                                {
                                    rutinamodule1.Module1.UUIDRELACIONADO = reader.Value;
                                }
                                if (reader.Name == "MonedaDR")
                                {
                                    rutinamodule1.Module1.MonedaDR = reader.Value;
                                }
                                if (reader.Name == "MetodoDePagoDR")
                                {
                                    rutinamodule1.Module1.MetodoDePagoDR = reader.Value;
                                }
                                if (reader.Name == "RfcEmisorCtaOrd")
                                {
                                    rutinamodule1.Module1.NumeroFactura = Convert.ToInt16(reader.Value);
                                }
                                if (reader.Name == "ImpSaldoAnt")
                                {
                                    rutinamodule1.Module1.ImpSaldoAnt = reader.Value;
                                }
                                if (reader.Name == "ImpSaldoInsoluto")
                                {
                                    rutinamodule1.Module1.ImpSaldoInsoluto = reader.Value;
                                }
                            }
                        }
                        // Only element nodes are examined; every other node type falls through the
                        // switch unchanged.
                        break;
                }
            }
            return true;
        }
    }

    ////3.3
    private static XmlNode CrearNodocomplemnentocancelado(XmlNode Nodo)
    {
        // Adds a CfdiRelacionados element with a fixed relation type and the UUID taken from
        // Module1.UUIDCancelado.
        System.Xml.XmlElement xelcomplemento = m_xmlDOM.CreateElement("cfdi:CfdiRelacionados", URI_SAT);
        System.Xml.XmlElement xelconcepto = m_xmlDOM.CreateElement("cfdi:CfdiRelacionado", URI_SAT);
        xelcomplemento.SetAttribute("TipoRelacion", "04");
        // The newline is appended before the child element, so it sits between the opening tag and
        // CfdiRelacionado.
        IndentarNodo(xelcomplemento);
        xelconcepto.SetAttribute("UUID", rutinamodule1.Module1.UUIDCancelado);
        xelcomplemento.AppendChild(xelconcepto);
        Nodo.AppendChild(xelcomplemento);
        return Nodo;
    }

    /// <summary>
    /// Builds a payment receipt (type P). The root is built from fixed values, followed by an
    /// optional related CFDI, Emisor, Receptor, a single fixed concept and the payments complement
    /// built from myregistro. The result is then sealed and saved like an invoice.
    /// </summary>
    public static void CrearComplemento(string RutaXML, DataTable myregistro, string parametros)
    {

        m_xmlDOM = CrearDOM();
        XmlElement xelComprobante = CrearNodoComplemento();
        m_xmlDOM.AppendChild(xelComprobante);

        IndentarNodo(xelComprobante);
        //3.3
        if (rutinamodule1.Module1.UUIDCancelado.Length > 15)
        {
            // Added only when UUIDCancelado is longer than 15 characters, so an empty or short
            // value skips it; a null value would throw NullReferenceException.
            CrearNodocomplemnentocancelado(xelComprobante);
            IndentarNodo(xelComprobante);
        }
        //3.3

        CrearNodoEmisor(xelComprobante);
        IndentarNodo(xelComprobante);

        CrearNodoReceptor(xelComprobante);
        IndentarNodo(xelComprobante);

        CrearNodoConceptosComplemento(xelComprobante);
        IndentarNodo(xelComprobante);

        // myregistro supplies one DoctoRelacionado per row, and parametros supplies the flags that
        // decide which bank account attributes are written.
        CrearNodoComplementoPago(xelComprobante, myregistro, parametros);
        IndentarNodo(xelComprobante);

        SellarCFD(xelComprobante);

        m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();

        m_xmlDOM.Save(RutaXML);
    }

    /// <summary>
    /// Builds cfdi:Complemento holding pago10:Pagos with a single pago10:Pago element. Each row of
    /// dataregistro becomes one DoctoRelacionado child.
    /// </summary>
    private static XmlNode CrearNodoComplementoPago(XmlNode Nodo, DataTable dataregistro, string elparametro)
    {
        XmlElement xelcomplemento = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement xelPagos = m_xmlDOM.CreateElement("pago10:Pagos", "http://www.sat.gob.mx/Pagos");
        XmlElement xelpago = m_xmlDOM.CreateElement("pago10:Pago", "http://www.sat.gob.mx/Pagos");
        string canidad = "";

        xelPagos.SetAttribute("Version", "1.0");

        xelcomplemento.AppendChild(xelPagos);

        IndentarNodo(xelPagos);

        // Reorders FechaEmision from the dd/MM/yyyy HH:mm:ss layout into yyyy-MM-ddTHH:mm:ss by
        // character position. A string shorter than 19 characters throws
        // ArgumentOutOfRangeException. The result is also stored back in Module1.FechaPago.
        string checafechadepago = rutinamodule1.Module1.FechaEmision.Substring(6, 4) + '-' +
            rutinamodule1.Module1.FechaEmision.Substring(3, 2) + '-' +
            rutinamodule1.Module1.FechaEmision.Substring(0, 2) + 'T' +
            rutinamodule1.Module1.FechaEmision.Substring(11, 8);
        rutinamodule1.Module1.FechaPago = checafechadepago;

        xelpago.SetAttribute("FechaPago", checafechadepago);
        xelpago.SetAttribute("FormaDePagoP", rutinamodule1.Module1.FormaDePago);
        xelpago.SetAttribute("MonedaP", rutinamodule1.Module1.MonedaPago);
        // The N format gives two decimals with group separators, which are then removed. Under a
        // culture that groups with commas, 1234.5 becomes "1,234.50" and then "1234.50".
        canidad = string.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFactura, 2));
        canidad = canidad.Replace(",", "");
        // Payments in MXN use TotalFactura. Any other currency also writes TipoCambioP and takes
        // the amount from TotalFacturacomplemento instead.
        if (rutinamodule1.Module1.MonedaPago == "MXN")
            xelpago.SetAttribute("Monto", canidad);
        else
        {
            xelpago.SetAttribute("TipoCambioP", rutinamodule1.Module1.TipoCambioP);
            canidad = string.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFacturacomplemento, 2));
            canidad = canidad.Replace(",", "");
            xelpago.SetAttribute("Monto", canidad);
        }
            
        xelpago.SetAttribute("NumOperacion", rutinamodule1.Module1.NumOperacion.ToString());
       
        // Characters at positions 1, 2, 4 and 5 of elparametro act as on/off flags; positions 0
        // and 3 are never read. The string must be at least 6 characters long. With "010110",
        // CtaBeneficiario and CtaOrdenante are written but the two RFC attributes are not.
        if (elparametro.Substring(1, 1) == "1")
            xelpago.SetAttribute("CtaBeneficiario", rutinamodule1.Module1.ctabeneficiario);
        if (elparametro.Substring(2, 1) == "1")
            xelpago.SetAttribute("RfcEmisorCtaBen", rutinamodule1.Module1.rfcemisorctaben);
        if (elparametro.Substring(4, 1) == "1")
            xelpago.SetAttribute("CtaOrdenante", rutinamodule1.Module1.ctaordenante);
        if (elparametro.Substring(5, 1) == "1")
            xelpago.SetAttribute("RfcEmisorCtaOrd", rutinamodule1.Module1.rfcemisorctaord);
        // NomBancoOrdExt is written whenever it is non-empty, regardless of elparametro.
        if (rutinamodule1.Module1.NomBancoOrdExt.Length > 0)
            xelpago.SetAttribute("NomBancoOrdExt", rutinamodule1.Module1.NomBancoOrdExt);
        xelPagos.AppendChild(xelpago);
        int i = 0;
        double anteriorymas = 0;
        // Each row must provide the columns Folio, Serie, impsaldoinsoluto, imppagado,
        // impsaldoant, numparcialidad, metododepagodr, monedadr and iddocumento. Serie is written
        // only when it is non-empty.
        for (i = 0; i < dataregistro.Rows.Count; i++)
        {
            XmlElement xeldoctorelacionado = m_xmlDOM.CreateElement("pago10:DoctoRelacionado", "http://www.sat.gob.mx/Pagos");
            xeldoctorelacionado.SetAttribute("Folio", dataregistro.Rows[i]["Folio"].ToString());
            if (dataregistro.Rows[i]["Serie"].ToString().Length > 0)
                xeldoctorelacionado.SetAttribute("Serie", dataregistro.Rows[i]["Serie"].ToString());
            // All three amounts are parsed with the current culture, rounded to 2 decimals and
            // stripped of commas, in the same way as Monto.
            anteriorymas = Convert.ToDouble(dataregistro.Rows[i]["impsaldoinsoluto"].ToString());
            canidad = string.Format("{0:N}", Math.Round(anteriorymas, 2));
            canidad = canidad.Replace(",", "");
            xeldoctorelacionado.SetAttribute("ImpSaldoInsoluto", canidad);
            canidad = string.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["imppagado"].ToString()), 2));
            canidad = canidad.Replace(",", "");
            xeldoctorelacionado.SetAttribute("ImpPagado", canidad);
            
            canidad = string.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["impsaldoant"].ToString()), 2));
            canidad = canidad.Replace(",", "");
            xeldoctorelacionado.SetAttribute("ImpSaldoAnt", canidad);

            // These four values are copied as text with no validation.
            xeldoctorelacionado.SetAttribute("NumParcialidad", dataregistro.Rows[i]["numparcialidad"].ToString());
            xeldoctorelacionado.SetAttribute("MetodoDePagoDR", dataregistro.Rows[i]["metododepagodr"].ToString());
            xeldoctorelacionado.SetAttribute("MonedaDR", dataregistro.Rows[i]["monedadr"].ToString());
            xeldoctorelacionado.SetAttribute("IdDocumento", dataregistro.Rows[i]["iddocumento"].ToString());
            xelpago.AppendChild(xeldoctorelacionado);
        }
        Nodo.AppendChild(xelcomplemento);

        return Nodo;

    }

    /// <summary>
    /// Adds the single fixed concept used by payment receipts. Its quantity is 1, its value and
    /// amount are 0, and its unit and product codes are constant catalog values.
    /// </summary>
    private static XmlNode CrearNodoConceptosComplemento(XmlNode Nodo)
    {
        System.Xml.XmlElement xelconceptos = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);
        IndentarNodo(xelconceptos);
        System.Xml.XmlElement xelconcepto = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);
        xelconcepto.SetAttribute("Cantidad", "1");
        xelconcepto.SetAttribute("Descripcion", "Pago");
        xelconcepto.SetAttribute("ValorUnitario", "0");
        xelconcepto.SetAttribute("Importe", "0");
        xelconcepto.SetAttribute("ClaveUnidad", "ACT");
        xelconcepto.SetAttribute("ClaveProdServ", "84111506");

        xelconceptos.AppendChild(xelconcepto);
        IndentarNodo(xelconceptos);
        xelconcepto = null;

        Nodo.AppendChild(xelconceptos);
        return Nodo;
    }

    /// <summary>
    /// Creates the payment-receipt root in m_xmlDOM; CrearAtributosComplemento sets all of its
    /// attributes.
    /// </summary>
    public static System.Xml.XmlElement CrearNodoComplemento()
    {
        System.Xml.XmlElement xelcomprobante = m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);
        ////3.3
        CrearAtributosComplemento(xelcomprobante);
        ////3.3
        return xelcomprobante;
    }

    ////3.3
    private static System.Xml.XmlElement CrearAtributosComplemento(System.Xml.XmlElement Nodo)
    {
        // The root declares the cfdi, xsi and pago10 prefixes so that the children created with
        // those prefixes serialize without repeating the namespace declarations.
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);
        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        Nodo.SetAttribute("xmlns:pago10", "http://www.sat.gob.mx/Pagos");
        Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/3 http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd http://www.sat.gob.mx/Pagos http://www.sat.gob.mx/sitio_internet/cfd/Pagos/Pagos10.xsd");
        // Module1.VersionFE is set here as a side effect, so code that reads it later sees 3.3.
        rutinamodule1.Module1.VersionFE = "3.3";
        Nodo.SetAttribute("Version", rutinamodule1.Module1.VersionFE.ToString());
        // The series is fixed at A for payment receipts, while invoices take it from
        // test2.milibreria.SerieEmpresa.
        Nodo.SetAttribute("Serie", "A");
        Nodo.SetAttribute("Folio", rutinamodule1.Module1.NumeroFactura.ToString());
        // The "s" format writes local time as yyyy-MM-ddTHH:mm:ss with no offset, taken at the
        // moment the root is built.
        Nodo.SetAttribute("Fecha", DateTime.Now.ToString("s"));
        Nodo.SetAttribute("SubTotal", "0");
        Nodo.SetAttribute("Total", "0");

        Nodo.SetAttribute("TipoDeComprobante", "P");
        // Totals are zero and the currency is XXX because the amounts of a payment receipt are
        // carried in the complement instead.
        Nodo.SetAttribute("Moneda", "XXX");
        Nodo.SetAttribute("LugarExpedicion", rutinamodule1.Module1.LugarDeExpedicion.ToString());
        // Empty placeholders fix the attribute positions. SellarCFD overwrites all three before
        // the document is saved.
        Nodo.SetAttribute("NoCertificado", "");
        Nodo.SetAttribute("Certificado", "");
        Nodo.SetAttribute("Sello", "");
        return Nodo;
    }

    /// <summary>
    /// Returns a new document whose first child is the processing instruction declaring version 1.0
    /// and UTF-8. The caller must store it in m_xmlDOM before building any nodes.
    /// </summary>
    public static System.Xml.XmlDocument CrearDOM()
    {
        System.Xml.XmlDocument NuevoCFD = new System.Xml.XmlDocument();
        System.Xml.XmlNode xnode = NuevoCFD.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
        NuevoCFD.AppendChild(xnode);
        xnode = null;
        return NuevoCFD;
    }

    /// <summary>
    /// Creates the invoice root in m_xmlDOM; CrearAtributosComprobante fills in its attributes.
    /// </summary>
    public static System.Xml.XmlElement CrearNodoComprobante()
    {
        System.Xml.XmlElement xelcomprobante = m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);
        ////3.3
        CrearAtributosComprobante(xelcomprobante);
        ////3.3
        return xelcomprobante;
    }

    ////3.3
    private static System.Xml.XmlElement CrearAtributosComprobante(System.Xml.XmlElement Nodo)
    {
        // Namespace declarations are written as plain attributes so the root carries the prefixes
        // used by its descendants.
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);
        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        // The implocal prefix is declared from Module1.boollocal, while CrearCFD decides whether
        // to add the complement from implocalarray.Count; the two are checked separately.
        if (rutinamodule1.Module1.boollocal)
            Nodo.SetAttribute("xmlns:implocal", "http://www.sat.gob.mx/implocal");

        bool hayconstruccion = false;
        // When the construction complement is on, its schema pair is appended to the base value.
        // In that case the implocal pair is not added to schemaLocation, even when boollocal is
        // set.
        if (test2.milibreria.Complemento_Construccion == "Si")
        {
            hayconstruccion = true;
            Nodo.SetAttribute("xmlns:servicioparcial", "http://www.sat.gob.mx/servicioparcialconstruccion");
            Nodo.SetAttribute("xsi:schemaLocation", xsi + " http://www.sat.gob.mx/servicioparcialconstruccion http://www.sat.gob.mx/sitio_internet/cfd/servicioparcialconstruccion/servicioparcialconstruccion.xsd");
        }

        if (!hayconstruccion)
        {
            if (rutinamodule1.Module1.boollocal)
                Nodo.SetAttribute("xsi:schemaLocation", xsi + " http://www.sat.gob.mx/implocal http://www.sat.gob.mx/sitio_internet/cfd/implocal/implocal.xsd");
            else
                Nodo.SetAttribute("xsi:schemaLocation", xsi);
        }

        ////3.3
        rutinamodule1.Module1.VersionFE = "3.3";
        Nodo.SetAttribute("Version", rutinamodule1.Module1.VersionFE.ToString());
        // Series comes from test2.milibreria, and the folio is Module1.NumeroFactura converted to
        // text.
        Nodo.SetAttribute("Serie", test2.milibreria.SerieEmpresa);
        Nodo.SetAttribute("Folio", rutinamodule1.Module1.NumeroFactura.ToString());
        Nodo.SetAttribute("Fecha", DateTime.Now.ToString("s"));
        Nodo.SetAttribute("FormaPago", rutinamodule1.Module1.FormaDePago.ToString());
        // SubTotal is written with two decimals after a round trip through text, which uses the
        // current culture.
        Nodo.SetAttribute("SubTotal", string.Format("{0:0.00}",Convert.ToDouble(rutinamodule1.Module1.SubtotalFactura.ToString())));    //Total de la factura solo precio unitario sin iva, ieps, ivaretenido ni isrretenido 
        // Descuento appears only when it is positive, and it is written with default ToString
        // formatting rather than a fixed number of decimals.
        if (rutinamodule1.Module1.DescuentoFactura > 0)
            Nodo.SetAttribute("Descuento", rutinamodule1.Module1.DescuentoFactura.ToString());

        double totaldepruebade = 0;
        totaldepruebade = rutinamodule1.Module1.SubtotalFactura + Math.Round(rutinamodule1.Module1.IvaFactura, 2) - rutinamodule1.Module1.RetencionIsr - rutinamodule1.Module1.RetencionIva - rutinamodule1.Module1.DescuentoFactura - rutinamodule1.Module1.implocalglobal;
        // Total is taken directly from Module1.TotalFactura, formatted to two decimals.
        Nodo.SetAttribute("Total", string.Format("{0:0.00}", rutinamodule1.Module1.TotalFactura));

        string ingreso = "";
        // Maps the stored type to a letter. "1", "I" and INGRESO (case-insensitive) give I; "2",
        // "E" and EGRESO give E; any other value leaves the attribute empty.
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "1")
            ingreso = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "2")
            ingreso = "E";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString().ToUpper() == "INGRESO")
            ingreso = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString().ToUpper() == "EGRESO")
            ingreso = "E";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "I")
            ingreso = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "E")
            ingreso = "E";
        Nodo.SetAttribute("TipoDeComprobante", ingreso);
        Nodo.SetAttribute("MetodoPago", rutinamodule1.Module1.MetodoDePago);
        Nodo.SetAttribute("Moneda", rutinamodule1.Module1.MonedaPago);

        // MXN always gets an exchange rate of 1. Other currencies get TipoCambio rounded by the
        // format to two decimals, so 20.1234 is written as 20.12.
        if (rutinamodule1.Module1.MonedaPago == "MXN")
        {
            Nodo.SetAttribute("TipoCambio", "1");
        }
        else
            Nodo.SetAttribute("TipoCambio", string.Format("{0:0.00}",Convert.ToDouble(rutinamodule1.Module1.TipoCambio)));    ////3.3

        rutinamodule1.Module1.TC4DIG = "";
        Nodo.SetAttribute("LugarExpedicion", rutinamodule1.Module1.LugarDeExpedicion.ToString());
        // Empty placeholders that SellarCFD fills in; setting them here keeps their position among
        // the root's attributes.
        Nodo.SetAttribute("NoCertificado", "");
        Nodo.SetAttribute("Certificado", "");
        Nodo.SetAttribute("Sello", "");
        return Nodo;
    }

    /// <summary>
    /// Appends cfdi:Emisor with name, RFC and tax regime copied from Module1, without
    /// transformation.
    /// </summary>
    private static XmlNode CrearNodoEmisor(XmlNode Nodo)
    {
        System.Xml.XmlElement xelemisor = m_xmlDOM.CreateElement("cfdi", "Emisor", URI_SAT);
        xelemisor.SetAttribute("Nombre", rutinamodule1.Module1.EmisorNombre);
        xelemisor.SetAttribute("Rfc", rutinamodule1.Module1.EmisorRfc);
        ////3.3
        xelemisor.SetAttribute("RegimenFiscal", rutinamodule1.Module1.RegimenFiscal);
        ////3.3
        Nodo.AppendChild(xelemisor);
        return Nodo;
    }

    /// <summary>
    /// Appends cfdi:Receptor with name, RFC and UsoCFDI from Module1. The usocfdi value may have
    /// been set earlier by LeerDatosdelxml.
    /// </summary>
    private static XmlNode CrearNodoReceptor(XmlNode Nodo)
    {
        System.Xml.XmlElement xelreceptor = m_xmlDOM.CreateElement("cfdi", "Receptor", URI_SAT);
        xelreceptor.SetAttribute("Nombre", rutinamodule1.Module1.ReceptorNombre);
        xelreceptor.SetAttribute("Rfc", rutinamodule1.Module1.ReceptorRfc);
        ////3.3
        xelreceptor.SetAttribute("UsoCFDI", rutinamodule1.Module1.usocfdi);
        Nodo.AppendChild(xelreceptor);
        return Nodo;
    }

  

    /// <summary>
    /// Builds cfdi:Conceptos with one Concepto per entry of Module1.Cantidad. Each concept gets its
    /// own Impuestos element with one Traslado and, when withholdings apply, Retenciones. Every
    /// parallel Module1 list indexed by i must have at least as many entries as Cantidad.
    /// </summary>
    private static XmlNode CrearNodoConceptos(XmlNode Nodo)
    {
        System.Xml.XmlElement xelconceptos = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);
        IndentarNodo(xelconceptos);
        int i = 0;
        string xdecimal = "";
        // With nodecimas equal to 6, a value of 2.5 is written as 2.500000; otherwise it is
        // written as 2.50.
        if (nodecimas == 6)
        {
            xdecimal = "{0:0.000000}";
        }
        else
            xdecimal = "{0:0.00}";
        ////3.3
        double sumadeconceptos = 0;
        double impuestostraslados = 0;
        double sumaparabase = 0;
        for (i = 0; i < rutinamodule1.Module1.Cantidad.Count; i++)
        {
            System.Xml.XmlElement xelconcepto = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);
            // Values are rounded to 6 decimals before formatting. In two-decimal mode the format
            // then rounds again to 2.
            xelconcepto.SetAttribute("Cantidad", string.Format(xdecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Cantidad[i].ToString()), 6)));
            xelconcepto.SetAttribute("Descripcion", rutinamodule1.Module1.Descripcion[i].ToString());
            xelconcepto.SetAttribute("Unidad", rutinamodule1.Module1.FacUnidad[i].ToString());
            xelconcepto.SetAttribute("ValorUnitario", string.Format(xdecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.ValorUnitario[i].ToString()), 6)));
            xelconcepto.SetAttribute("Importe", string.Format(xdecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6)));
            sumadeconceptos = sumadeconceptos + Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6);
            xelconcepto.SetAttribute("ClaveUnidad", rutinamodule1.Module1.ClaveUnidad[i].ToString());
            // NoIdentificacion is written only when ClaveXM has text for that line.
            if (rutinamodule1.Module1.ClaveXM[i].ToString().Length > 0)
                xelconcepto.SetAttribute("NoIdentificacion", rutinamodule1.Module1.ClaveXM[i].ToString());
            xelconcepto.SetAttribute("ClaveProdServ", rutinamodule1.Module1.ClaveProdServ[i].ToString());
            System.Xml.XmlElement xelimpuestos = m_xmlDOM.CreateElement("cfdi:Impuestos", URI_SAT);
            System.Xml.XmlElement traslados = m_xmlDOM.CreateElement("cfdi:Traslados", URI_SAT);
            System.Xml.XmlElement itemImpuestos = m_xmlDOM.CreateElement("cfdi:Traslado", URI_SAT);

            itemImpuestos.SetAttribute("Impuesto", rutinamodule1.Module1.ImpuestoXML[i].ToString());
            itemImpuestos.SetAttribute("TipoFactor", rutinamodule1.Module1.TasaoFactorXML[i].ToString());
            // When ivaXML equals -0.9999, the Traslado gets neither TasaOCuota nor Importe,
            // leaving only Impuesto, TipoFactor and Base.
            if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) != -.9999)
                itemImpuestos.SetAttribute("TasaOCuota", string.Format("{0:0.000000}", Math.Round(Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()), 6)));    //PORCENTAJE DE IVA
            // Uses the document-wide PorcentajeIva instead of the line rate. With 0.16 and an
            // Importe of 100, this gives 16.000000.
            double importeiva = Math.Round(rutinamodule1.Module1.PorcentajeIva, 6) * Convert.ToDouble(rutinamodule1.Module1.Importe[i]);
            importeiva = Math.Round(importeiva, 6);
            if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) != -.9999)
            {
                // A zero rate writes an Importe of zero. Otherwise the precomputed line tax
                // TotivaXML[i] is written in the chosen decimal format.
                if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) == 0)
                    itemImpuestos.SetAttribute("Importe", string.Format(xdecimal, 0.00));    //IVA DE LA FACTURA
                else
                    itemImpuestos.SetAttribute("Importe", string.Format(xdecimal, rutinamodule1.Module1.TotivaXML[i]));    //IVA DE LA FACTURA
                impuestostraslados = impuestostraslados + Convert.ToDouble(rutinamodule1.Module1.TotivaXML[i]);
            }

            // Module1.sumaimporteiva is only added to here and is never reset in this method, so
            // repeated builds keep adding to the same total.
            rutinamodule1.Module1.sumaimporteiva += importeiva;
            sumaparabase += Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString());
            // Base is always the line Importe rounded to 6 decimals.
            itemImpuestos.SetAttribute("Base", string.Format(xdecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6)));
            ////
            traslados.AppendChild(itemImpuestos);
            xelimpuestos.AppendChild(traslados);

            // Line withholdings are considered only when the document-wide RetencionIsr or
            // RetencionIva is positive. Each line then checks its own ISRRetenido and IVARetenido
            // values.
            if (Convert.ToDouble(rutinamodule1.Module1.RetencionIsr.ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIva) > 0)
            {

                System.Xml.XmlElement retenciones = m_xmlDOM.CreateElement("cfdi", "Retenciones", URI_SAT);
                // ISRRetenido[i] is read as an amount already computed, written with two decimals,
                // alongside the document-wide ISR rate.
                if (Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i].ToString()) > 0)
                {
                    IndentarNodo(retenciones);
                    xelimpuestos.AppendChild(retenciones);
                    System.Xml.XmlElement itemImpuestos2 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                    itemImpuestos2.SetAttribute("Impuesto", "001");
                    itemImpuestos2.SetAttribute("Importe", string.Format("{0:0.00}", Math.Round(Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i].ToString()), 2)));
                    itemImpuestos2.SetAttribute("TasaOCuota", string.Format("{0:0.000000}", rutinamodule1.Module1.TasaRetencionIsr));
                    itemImpuestos2.SetAttribute("TipoFactor", "Tasa");
                    itemImpuestos2.SetAttribute("Base", string.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.Importe[i])));
                    retenciones.AppendChild(itemImpuestos2);
                    IndentarNodo(retenciones);
                    // Appending a node that is already in the tree moves it. After the final
                    // AppendChild, retenciones ends up as the last child of xelimpuestos, after
                    // Traslados.
                    Nodo.AppendChild(retenciones);
                    xelimpuestos.AppendChild(retenciones);
                }
                // The same retenciones element receives both the ISR and the IVA Retencion, so a
                // line with both has one Retenciones holding two children.
                if (Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString()) > 0)
                {
                    IndentarNodo(retenciones);
                    xelimpuestos.AppendChild(retenciones);
                    System.Xml.XmlElement itemImpuestos3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                    itemImpuestos3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                    itemImpuestos3.SetAttribute("Impuesto", "002");
                    // IVARetenido[i] is read as a percentage. For 4 with an Importe of 250,
                    // TasaOCuota is 0.040000 and Importe is 10.000000.
                    double ivaport = Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString()) / 100;
                    double ivaporimporte = Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()) * (Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString()) / 100);
                    itemImpuestos3.SetAttribute("Importe", string.Format("{0:0.000000}", ivaporimporte));    //IVA RETENIDO DE LA FACTURA
                    itemImpuestos3.SetAttribute("TasaOCuota", string.Format("{0:0.000000}", ivaport));
                    itemImpuestos3.SetAttribute("TipoFactor", "Tasa");
                    itemImpuestos3.SetAttribute("Base", string.Format(xdecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6)));
                    retenciones.AppendChild(itemImpuestos3);
                    IndentarNodo(retenciones);
                    Nodo.AppendChild(retenciones);
                    xelimpuestos.AppendChild(retenciones);
                }
            }

            // Each concept's taxes are attached before the concept is added to the list, so the
            // line order follows the order of the Module1 lists.
            xelconcepto.AppendChild(xelimpuestos);
            xelconceptos.AppendChild(xelconcepto);
            IndentarNodo(xelconceptos);
            xelconcepto = null;

        }

        Nodo.AppendChild(xelconceptos);
        return Nodo;
    }

    ////3.3

    ////3.3
    private static XmlNode CrearNodoImpuestos(XmlNode Nodo)
    {
        // Builds the document-level cfdi:Impuestos. Retained ISR is the sum of every ISRRetenido
        // entry, and retained IVA comes from RetencionIva and IVA4. The transferred tax is
        // Module1.IvaFactura.
        double anterior = rutinamodule1.Module1.IvaFactura;
        double anterior2 = 0;
        double anterior3 = 0;
        // Every entry is parsed as a double, so an ISRRetenido list containing text that is not
        // numeric throws FormatException.
        for (int i = 0; i < rutinamodule1.Module1.ISRRetenido.Count; i++)
        {
            anterior3 += Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i]);
        }
        System.Xml.XmlElement xelimpuestos = m_xmlDOM.CreateElement("cfdi", "Impuestos", URI_SAT);
        // Written only when there is something withheld. With 10 ISR and 10.666 IVA, Math.Round
        // gives 20.67, written as "20.67".
        if ((anterior3 + rutinamodule1.Module1.RetencionIva) > 0)
            xelimpuestos.SetAttribute("TotalImpuestosRetenidos", string.Format("{0:0.00}", Math.Round(anterior3 + rutinamodule1.Module1.RetencionIva, 2)));
        // Always written, even when IvaFactura is zero, in which case the value is "0.00".
        xelimpuestos.SetAttribute("TotalImpuestosTrasladados", string.Format("{0:0.00}", Math.Round(rutinamodule1.Module1.IvaFactura, 2)));    //IVA DE LA FACTURA

        System.Xml.XmlElement retenciones = m_xmlDOM.CreateElement("cfdi", "Retenciones", URI_SAT);
        // Itemised withholdings are written only for queserie 1, 3 or 4, or when IVA4 is positive;
        // in all other cases only the total attribute reflects them.
        if (rutinamodule1.Module1.queserie == "3" || rutinamodule1.Module1.queserie == "4" || rutinamodule1.Module1.queserie == "1" || rutinamodule1.Module1.IVA4 > 0)
        {
            if (anterior3 > 0)
            {
                IndentarNodo(retenciones);
                xelimpuestos.AppendChild(retenciones);
                System.Xml.XmlElement itemImpuestos2 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                itemImpuestos2.SetAttribute("Impuesto", "001");
                itemImpuestos2.SetAttribute("Importe", string.Format("{0:0.00}", Math.Round(anterior3, 2)));
                retenciones.AppendChild(itemImpuestos2);
                IndentarNodo(retenciones);
                Nodo.AppendChild(retenciones);
                xelimpuestos.AppendChild(retenciones);
            }
            if (rutinamodule1.Module1.RetencionIva > 0)
            {
                IndentarNodo(retenciones);
                xelimpuestos.AppendChild(retenciones);
                System.Xml.XmlElement itemImpuestos3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                itemImpuestos3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                itemImpuestos3.SetAttribute("Impuesto", "002");
                // The amount is rounded to 2 decimals but formatted with ToString, so 10.5 is
                // written as "10.5", using the current culture's decimal separator.
                itemImpuestos3.SetAttribute("Importe", Math.Round(rutinamodule1.Module1.RetencionIva, 2).ToString());    //IVA RETENIDO DE LA FACTURA 
                retenciones.AppendChild(itemImpuestos3);
                IndentarNodo(retenciones);
                Nodo.AppendChild(retenciones);
                xelimpuestos.AppendChild(retenciones);
            }
            // IVA4 adds a second IVA Retencion and is written without rounding.
            if (rutinamodule1.Module1.IVA4 > 0)
            {
                IndentarNodo(retenciones);
                xelimpuestos.AppendChild(retenciones);
                System.Xml.XmlElement itemImpuestos4 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                itemImpuestos4 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                itemImpuestos4.SetAttribute("Impuesto", "002");
                itemImpuestos4.SetAttribute("Importe", rutinamodule1.Module1.IVA4.ToString());    //IVA RETENIDO DE LA FACTURA 
                retenciones.AppendChild(itemImpuestos4);
                IndentarNodo(retenciones);
                Nodo.AppendChild(retenciones);
                xelimpuestos.AppendChild(retenciones);
            }
        }

        // xelimpuestos is attached to the comprobante only inside this block. When both
        // cantidadiva16 and cantidadiva0 are zero, no Impuestos element reaches the output,
        // including any Retenciones built above.
        if (rutinamodule1.Module1.cantidadiva16 > 0 || rutinamodule1.Module1.cantidadiva0 > 0)
        {
            System.Xml.XmlElement traslados = m_xmlDOM.CreateElement("cfdi", "Traslados", URI_SAT);
            IndentarNodo(traslados);
            xelimpuestos.AppendChild(traslados);
            System.Xml.XmlElement itemImpuestos = m_xmlDOM.CreateElement("cfdi", "Traslado", URI_SAT);
            // The 16% Traslado is written only when IvaFactura is positive, with a fixed rate and
            // the tax rounded to two decimals.
            if (rutinamodule1.Module1.IvaFactura > 0)
            {
                itemImpuestos.SetAttribute("Impuesto", "002");
                itemImpuestos.SetAttribute("TipoFactor", "Tasa");
                itemImpuestos.SetAttribute("TasaOCuota", "0.160000");    //PORCENTAJE DE IVA
                itemImpuestos.SetAttribute("Importe", string.Format("{0:0.00}", Math.Round(rutinamodule1.Module1.IvaFactura, 2)));    //IVA DE LA FACTURA
                traslados.AppendChild(itemImpuestos);
                IndentarNodo(traslados);
            }

            // The 0% Traslado always carries fixed zero values, whatever the base amounts are.
            if (rutinamodule1.Module1.cantidadiva0 > 0)
            {
                itemImpuestos = m_xmlDOM.CreateElement("cfdi", "Traslado", URI_SAT);
                itemImpuestos.SetAttribute("Impuesto", "002");
                itemImpuestos.SetAttribute("TipoFactor", "Tasa");
                itemImpuestos.SetAttribute("TasaOCuota", "0.000000");    //PORCENTAJE DE IVA
                itemImpuestos.SetAttribute("Importe", "0.00");    //IVA DE LA FACTURA
                traslados.AppendChild(itemImpuestos);
                IndentarNodo(traslados);
            }
            xelimpuestos.AppendChild(traslados);
            IndentarNodo(xelimpuestos);
            // Impuestos is attached last, so in the output it follows Conceptos.
            Nodo.AppendChild(xelimpuestos);
        }

        return Nodo;
    }

    ////3.3

    

    public static System.Xml.XmlNode CrearNodoAddenda(System.Xml.XmlNode Nodo)
    {
        // Adds cfdi:Addenda holding one unprefixed child in the cfdi namespace. Its five
        // attributes are copied directly from the Module1 addenda fields.
        System.Xml.XmlElement xeladd = m_xmlDOM.CreateElement("cfdi", "Addenda", URI_SAT);
        System.Xml.XmlElement nodocliente = m_xmlDOM.CreateElement("", "Brisalta", URI_SAT);
        nodocliente.SetAttribute("Proveedor", rutinamodule1.Module1.NoprovAddenda);
        nodocliente.SetAttribute("Proceso", rutinamodule1.Module1.ProcAddenda);
        nodocliente.SetAttribute("PartidaPedido", rutinamodule1.Module1.PedidoAddenda);
        nodocliente.SetAttribute("Posicion", rutinamodule1.Module1.PosicionAddenda);
        nodocliente.SetAttribute("Referencia", rutinamodule1.Module1.RefAddenda);
        xeladd.AppendChild(nodocliente);
        IndentarNodo(xeladd);
        Nodo.AppendChild(xeladd);
        return Nodo;
    }

    /// <summary>
    /// Appends a newline text node as the node's last child and returns the same node. Its
    /// placement between appends decides where line breaks appear in the saved file.
    /// </summary>
    private static XmlNode IndentarNodo(XmlNode Nodo)
    {
        Nodo.AppendChild(m_xmlDOM.CreateTextNode(Environment.NewLine));
        return Nodo;
    }

    private static string GenerarSello()
    {
        // Loads the certificate and private key from the PFX file at Module1.filedelpfx using
        // Module1.ContraseñaPfx. The Exportable flag lets the private key parameters be exported
        // on the next lines.
        X509Certificate2 x509 = new X509Certificate2(rutinamodule1.Module1.filedelpfx, rutinamodule1.Module1.ContraseñaPfx, X509KeyStorageFlags.Exportable);
        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)x509.PrivateKey;
        RSACryptoServiceProvider rsa2 = new RSACryptoServiceProvider();
        // Copies the full key, including its private parts, into a new provider, and the signing
        // runs on that copy.
        rsa2.ImportParameters(rsa.ExportParameters(true));
        // The signed bytes are the UTF-8 encoding of the cadena original, produced by transforming
        // the document as it stands, with NoCertificado and Certificado already set and Sello
        // still empty.
        byte[] bytesFirmado = System.Text.Encoding.UTF8.GetBytes(GetCadenaOriginal(m_xmlDOM.InnerXml));
        // RSACryptoServiceProvider.SignData hashes with SHA-256 and produces a PKCS#1 v1.5
        // signature, which is returned as Base64.
        byte[] bytesSignature = rsa2.SignData(bytesFirmado, "SHA256");
        return Convert.ToBase64String(bytesSignature);
    }

    private static System.Xml.XmlElement SellarCFD(System.Xml.XmlElement NodoComprobante)
    {
        // Sets the three seal attributes on the root in a fixed order. NoCertificado and
        // Certificado must be written before GenerarSello because they are part of the signed
        // text.
        X509Certificate2 cert = new X509Certificate2();
        string strCertificado = rutinamodule1.Module1.CertificadoSelloDigital;
        // The .cer file at Module1.filedelcer is read as raw bytes. Those bytes feed both the
        // certificate object and the Base64 Certificado attribute.
        byte[] cerbinario = ReadFile(rutinamodule1.Module1.filedelcer);
        cert = new X509Certificate2(cerbinario);
        // The serial number is reduced by FormatearSerieCert before it is written.
        NodoComprobante.SetAttribute("NoCertificado", FormatearSerieCert(cert.SerialNumber));    //NumeroDeSerie
        NodoComprobante.SetAttribute("Certificado", Convert.ToBase64String(cerbinario));
        NodoComprobante.SetAttribute("Sello", GenerarSello());
        return NodoComprobante;
    }

    /// <summary>
    /// Reads the entire file into a byte array sized from the stream length, opening it read-only.
    /// A missing file throws FileNotFoundException.
    /// </summary>
    public static byte[] ReadFile(string strArchivo)
    {
        // Abre un flujo de archivo.
        FileStream fs = new FileStream(strArchivo, FileMode.Open, System.IO.FileAccess.Read);
        // Obtiene el archivo de byte de longitud.
        int intLen = Convert.ToInt32(fs.Length);
        // Crea un archivo de longitud de bytes.
        byte[] btArchivo = new byte[intLen];
        // Lee el flujo de archivos en la matriz de bytes.
        intLen = fs.Read(btArchivo, 0, intLen);
        fs.Close();
        //Devolver a la matriz de bytes
        return btArchivo;
    }

    /// <summary>
    /// Keeps only the characters at odd positions 1, 3, 5 and so on. For example "A1B2C3" becomes
    /// "123", and a string of length 0 or 1 gives an empty result.
    /// </summary>
    private static string FormatearSerieCert(string Serie)
    {
        string SerieTemp = "";
        for (int i = 1; i < Serie.Length; i += 2)
        {
            SerieTemp = SerieTemp + Serie.Substring(i, 1);
        }
        return SerieTemp;
    }

    /// <summary>
    /// Produces the cadena original by applying the XSLT at Module1.filedelsat to the given XML
    /// text, which is parsed into a new document first.
    /// </summary>
    public static string GetCadenaOriginal(string xmlCFD)
    {
        XslCompiledTransform transform = new XslCompiledTransform();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlCFD);
        StringWriter stringWriter = new StringWriter();
        XPathNavigator navigator = xmlDoc.CreateNavigator();
        try
        {
            // Load is the only call inside the try. If the stylesheet cannot be loaded, a message
            // is shown and an empty string is returned, and the seal is then computed over that
            // empty text.
            transform.Load(rutinamodule1.Module1.filedelsat);
        }
        catch (Exception)
        {
            MessageBox.Show("Ciudado existe error con el SAT, favor de intentarlo mas tarde..");
            return stringWriter.ToString();
        }
        // A failure during the transform itself is not caught here and propagates to the caller of
        // SellarCFD.
        transform.Transform(navigator, null, stringWriter);
        return stringWriter.ToString();
    }
}
