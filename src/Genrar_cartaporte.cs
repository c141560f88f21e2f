/*
 * Builds a CFDI 3.3 XML document of transfer type with a Carta Porte 2.0 complement, seals it with
 * a certificate and a key read from files named in Module1, and saves it to a path. CrearCFD
 * drives the whole process. It first replaces the shared static document, then calls the node
 * builders in a fixed order so the children of Comprobante appear in that order, and seals last.
 * Each builder creates its elements from that same static document and reads its data from
 * Module1's fields and parallel lists. Sealing fills the certificate attributes, derives the
 * original string through an XSLT file, signs it with RSA and SHA-256, and stores the base-64
 * signature.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using rutinamodule1;
using static rutinamodule1.Module1;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Holds no per-instance state: every method works on the static m_xmlDOM, so only one comprobante
/// can be under construction at a time.
/// </summary>
public class Genrar_cartaporte
{
    /// <summary>
    /// Namespace of the cfdi prefix; it is also written out as the xmlns:cfdi attribute, and every
    /// cfdi element is created in it.
    /// </summary>
    public const string URI_SAT = "http://www.sat.gob.mx/cfd/3";
    /// <summary>
    /// Namespace for the cartaporte20 prefix used by every element built in CrearNodoCartaPorte.
    /// </summary>
    const string URI_CartaPorte = "http://www.sat.gob.mx/CartaPorte20";
    /// <summary>
    /// Document being built. CrearCFD replaces it at the start of each run, and every element must
    /// be created from it, because XmlNode.AppendChild rejects a node that belongs to another
    /// document.
    /// </summary>
    private static XmlDocument m_xmlDOM = new XmlDocument();


    /// <summary>
    /// No setup is done here; callers use the static CrearCFD directly.
    /// </summary>
    public Genrar_cartaporte()
        : base()
    {


    }

    /// <summary>
    /// Creates, seals and saves one comprobante at RutaXML. Comprobante must be attached before its
    /// children are added. SellarCFD sets NoCertificado and Certificado before the seal is
    /// computed, so both are part of the signed original string. The file is saved only after
    /// sealing. Exceptions from the file, certificate or XML steps propagate to the caller.
    /// </summary>
    public static void CrearCFD(string RutaXML)
    {
        //Creacion del arbol DOM CFD
        m_xmlDOM = CrearDOM();

        //Los pasos deben concatenarse siguiendo el orden establecido en el comprobante
        //Comprobante
        var _with1 = CrearNodoComprobante();
        // Attaching the root right after the XML declaration makes it the document element, and
        // the later builders append to it.
        m_xmlDOM.AppendChild(_with1);
        // Each IndentarNodo call in this method adds a newline text node between sections, so the
        // saved file has line breaks.
        IndentarNodo(_with1);

        //Emisor
        CrearNodoEmisor(_with1);
        IndentarNodo(_with1);
        CrearNodoReceptor(_with1);
        IndentarNodo(_with1);
        //Conceptos
        CrearNodoConceptos(_with1);
        IndentarNodo(_with1);

        // The complement is appended after Conceptos, so it ends up as the last element child of
        // Comprobante.
        CrearNodoCartaPorte(_with1);
        IndentarNodo(_with1);

        //Sellar
        SellarCFD(_with1);
        // Serializes the whole document, prefixes every occurrence of the text schemaLocation with
        // xsi:, and reparses the result. This runs after SellarCFD, so the signature was computed
        // from the document as it stood before this rewrite.
        m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();

        //Aquí se debe guardar el CFD en una base de datos o en la ubicación deseada
        m_xmlDOM.Save(RutaXML);
    }

    // Se lee el contenido del archivo como binario y se regresa la secuencia de bytes
    public static byte[] ReadFile(string strArchivo)
    {
        int intLength = 0;
        byte[] bytBuffer;
        // Opens the file read-only; a missing file throws FileNotFoundException here.
        var objFileStream = new FileStream(strArchivo, FileMode.Open, FileAccess.Read);

        // The buffer is sized to the full file length; Convert.ToInt32 throws OverflowException
        // for a file of 2 GB or more.
        intLength = Convert.ToInt32(objFileStream.Length);
        bytBuffer = new byte[intLength];
        intLength = objFileStream.Read(bytBuffer, 0, intLength);
        objFileStream.Close();

        return bytBuffer;
    }

    //Se obtiene la cadena original del comprobante
    public static string GetCadenaOriginal(string xmlCFD)
    {
        // Transforms the given XML text with the XSLT file named by Module1.filedelsat and returns
        // the text output, which GenerarSello then signs.
        System.Xml.Xsl.XslCompiledTransform objXslt = new System.Xml.Xsl.XslCompiledTransform();
        var objXmlDoc = new XmlDocument();
        System.Xml.XPath.XPathNavigator objXpathNavigator = default(System.Xml.XPath.XPathNavigator);
        StringWriter objStringWriter = new StringWriter();
        // LoadXml throws XmlException if xmlCFD is not well-formed; this call is outside the try,
        // so that exception reaches the caller.
        objXmlDoc.LoadXml(xmlCFD);
        objXpathNavigator = objXmlDoc.CreateNavigator();
        try
        {
            // Load accepts a file path or URI. Any load failure shows a message box and returns an
            // empty string, because nothing has been written to objStringWriter yet.
            objXslt.Load(Module1.filedelsat);
        }
        catch (Exception)
        {
            MessageBox.Show("Ciudado existe error con el SAT, favor de intentarlo mas tarde..");
            return objStringWriter.ToString();
        }
        // With a null argument list the transform runs without parameters and writes its text
        // output into objStringWriter.
        objXslt.Transform(objXpathNavigator, null, objStringWriter);
        return objStringWriter.ToString();
    }

    /*Se genera el sello*/
    private static string GenerarSello()
    {
        // Signs the original string of the current m_xmlDOM. The PFX is opened with the password
        // from Module1 and flagged Exportable, so that ExportParameters(true) below can read the
        // private key.
        X509Certificate2 objCert = new X509Certificate2(Module1.filedelpfx, Module1.ContraseñaPfx, X509KeyStorageFlags.Exportable);
        // The cast requires the certificate's private key to be an RSACryptoServiceProvider; any
        // other key type throws InvalidCastException.
        RSACryptoServiceProvider objKeyCert = (RSACryptoServiceProvider)objCert.PrivateKey;
        // A fresh provider receives a copy of the key parameters, and this copy makes the
        // signature.
        RSACryptoServiceProvider key_strong = new RSACryptoServiceProvider();
        //Necesario para generar bien firmas de 512, 1024 y 2048 bits
        //http://support.microsoft.com/kb/948099/es
        key_strong.ImportParameters(objKeyCert.ExportParameters(true));

        //la cadena original debe estar en UTF8 debido a los acentos y caracteres especiales
        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(GetCadenaOriginal(m_xmlDOM.InnerXml));


        //Se aplica el algoritmo SHA256 para obtener el HASH
        byte[] firma = key_strong.SignData(buffer, "SHA256");

        //regresar la firma convertida en cadena base 64
        return Convert.ToBase64String(firma);
    }
    /*Se sella el comprobante*/
    private static XmlElement SellarCFD(XmlElement NodoComprobante)
    {
        // Fills the three seal attributes of Comprobante in place and returns the same element.
        // NoCertificado and Certificado are set before GenerarSello runs, so the signed original
        // string includes them while Sello still holds its empty placeholder.
        X509Certificate2 objCert = new X509Certificate2();

        string NumerodeCertificado = Module1.CertificadoSelloDigital;
        //Obtención del Certificado y número de certificado
        var intCER = ReadFile(Module1.filedelcer);
        // The certificate is built from the same .cer bytes that are written base-64 into
        // Certificado, so the serial number and the embedded certificate come from one source.
        objCert = new X509Certificate2(intCER);

        //Sellar el comprobante
        //AGREGAR EL SELLO, CERTIFICADOF Y NO. DE CERTIFICADO
        NodoComprobante.SetAttribute("NoCertificado", FormatearSerieCert(objCert.SerialNumber));
        NodoComprobante.SetAttribute("Certificado", Convert.ToBase64String(intCER));
        // Sello is set last. The attribute already exists from CrearAtributosComprobante, so
        // SetAttribute replaces its value and keeps its position among the attributes.
        NodoComprobante.SetAttribute("Sello", GenerarSello());

        return NodoComprobante;
    }

    /// <summary>
    /// Returns a new document whose only child is the XML declaration, so the root added later
    /// follows it.
    /// </summary>
    private static XmlDocument CrearDOM()
    {
        var objXmlDoc = new XmlDocument();
        XmlNode objXmlNode = objXmlDoc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
        objXmlDoc.AppendChild(objXmlNode);
        objXmlNode = null;

        return objXmlDoc;
    }

    //TODOS LOS NOMBRES DE LOS NODOS DEBEN IR CON E PRIMER CARACER EN MAYÚSCULAS PARA QUE
    //EL SISTEMA DEL SAT SEPA QUE SON ATRIBUTOS DE LA FACTURA
    private static XmlElement CrearNodoComprobante()
    {
        // The prefix overload keeps cfdi as the element prefix within URI_SAT; the attributes are
        // filled in before the element is attached to the document.
        XmlElement objXmlElement = (XmlElement)m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);

        CrearAtributosComprobante(objXmlElement);

        return objXmlElement;
    }

    /*crear atributo de comprobante*/
    private static XmlElement CrearAtributosComprobante(XmlElement Nodo)
    {
        // The namespace declarations are written as plain attributes. xmlns:cartaporte20 is
        // declared here on the root, ahead of the complement that is built later.
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);
        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        Nodo.SetAttribute("xmlns:cartaporte20", URI_CartaPorte);
        // The value lists each namespace URI followed by its schema location, as space-separated
        // pairs; CrearCFD later rewrites this attribute's name as text.
        Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/3 http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd http://www.sat.gob.mx/CartaPorte20 http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte20.xsd");

        //version
        Nodo.SetAttribute("Version", "3.3");
        //serie de la factura
            Nodo.SetAttribute("Serie", "T");

        //numero de la factura
        Nodo.SetAttribute("Folio", NumeroFactura.ToString());

        //fecha con formato: 2010-08-30T16:27:30
        Nodo.SetAttribute("Fecha", DateTime.Now.ToString("s"));

        //campo requerido
        Nodo.SetAttribute("Sello", "");

        //campo requerido
        Nodo.SetAttribute("NoCertificado", "");

        //campo requerido
        Nodo.SetAttribute("Certificado", "");

        // SubTotal and Total stay fixed at 0, with currency XXX and type T, whatever the Conceptos
        // built later contain. LugarExpedicion is a fixed postal code.
        var _with4 = Nodo;
        _with4.SetAttribute("SubTotal", "0");
        _with4.SetAttribute("Moneda", "XXX");
        _with4.SetAttribute("Total", "0");
        _with4.SetAttribute("TipoDeComprobante", "T");
        _with4.SetAttribute("LugarExpedicion", "06300");

        return Nodo;
    }


    //EMISOR
    /*Crear noso de emisor*/
    private static XmlNode CrearNodoEmisor(XmlNode Nodo)
    {
        // Adds the issuer element, filled from Module1 values, and returns the parent it was
        // given, not the new element. An empty Module1 string is still written, as an empty
        // attribute.
        XmlElement objXmlNode = m_xmlDOM.CreateElement("cfdi", "Emisor", URI_SAT);
            objXmlNode.SetAttribute("Nombre", Module1.EmisorNombre);
            objXmlNode.SetAttribute("Rfc", Module1.EmisorRfc);

            objXmlNode.SetAttribute("RegimenFiscal", Module1.RegimenFiscal);

        //agregar emisor
        Nodo.AppendChild(objXmlNode);

        return Nodo;
    }


    //RECEPTOR
    private static XmlNode CrearNodoReceptor(XmlNode Nodo)
    {
        // Follows the same pattern as the issuer: the receiver's name, RFC, fiscal regime, fiscal
        // domicile and UsoCFDI come from Module1, and the parent is returned.
        XmlElement objXmlNode = m_xmlDOM.CreateElement("cfdi", "Receptor", URI_SAT);

            objXmlNode.SetAttribute("Nombre", Module1.ReceptorNombre);
            objXmlNode.SetAttribute("Rfc", Module1.ReceptorRfc);

        objXmlNode.SetAttribute("RegimenFiscalReceptor", Module1.RegimenFiscalReceptor);

        objXmlNode.SetAttribute("DomicilioFiscalReceptor", Module1.DomicilioFiscalReceptor);

        objXmlNode.SetAttribute("UsoCFDI", Module1.usocfdi);

        //agregar receptor
        Nodo.AppendChild(objXmlNode);

        return Nodo;
    }


    /// <summary>
    /// Builds one Concepto per entry of Module1.Cantidad and reads the parallel lists at the same
    /// index, so every list used below needs at least Cantidad.Count entries or indexing throws.
    /// Each Concepto gets an Impuestos child holding one Traslado and, when retentions apply, a
    /// Retenciones group. The finished Conceptos is appended to the given parent, which is
    /// returned.
    /// </summary>
    private static XmlNode CrearNodoConceptos(XmlNode Nodo)
    {
        XmlElement objXmlElement = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);
        // This newline goes in before any Concepto, so the first Concepto follows a line break in
        // the output.
        IndentarNodo((XmlNode)objXmlElement);

        // The counter is Int16. Past 32767 items it wraps to a negative value and indexing throws.
        Int16 i = 0;
        // intAuxDecCantidad is fixed at 6, so strFormatCantidad always gives six decimals: 2.5
        // formats as 2.500000 and 1000 as 1000.000000.
        int intAuxDecCantidad = 6;
        string strFormatCantidad = "";
        if (intAuxDecCantidad == 6)
            strFormatCantidad = "{0:0.000000}";
        else
            strFormatCantidad = "{0:0.00}";

        double dblTotalConceptos = 0.0;
        double decSumaIva = 0.0;
        double decBaseIva = 0;
        for (i = 0; i <= Cantidad.Count - 1; i++)
        {
            XmlElement Concepto = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);
            Concepto.SetAttribute("Cantidad",
                string.Format(strFormatCantidad,
                Math.Round(Convert.ToDouble(Module1.Cantidad[i].ToString()), 6)));

            Concepto.SetAttribute("Descripcion", Module1.Descripcion[i].ToString());
            Concepto.SetAttribute("Unidad", Module1.FacUnidad[i].ToString());
            Concepto.SetAttribute("ValorUnitario",  string.Format(strFormatCantidad,
                Math.Round(Convert.ToDouble(Module1.ValorUnitario[i].ToString()), 6)));
            Concepto.SetAttribute("Importe",  string.Format(strFormatCantidad,
                Math.Round(Convert.ToDouble(Module1.Importe[i].ToString()), 6)));

            dblTotalConceptos = dblTotalConceptos + Math.Round(Convert.ToDouble(Module1.Importe[i].ToString()),6);
            Concepto.SetAttribute("ClaveUnidad", Module1.ClaveUnidad[i].ToString());

            // NoIdentificacion is written only when the item's code is non-empty; a null entry
            // throws at ToString.
            if (Module1.ClaveXM[i].ToString().Length > 0)
                Concepto.SetAttribute("NoIdentificacion", Module1.ClaveXM[i].ToString());//clave xmdel producto

            Concepto.SetAttribute("ClaveProdServ", Module1.ClaveProdServ[i].ToString());



            //IMPUESTOS

            XmlElement objXmlElementImpu = (XmlElement)m_xmlDOM.CreateElement("cfdi:Impuestos", URI_SAT);
            // Impuestos, Traslados and Traslado are built fresh for every item, and Traslados
            // always gets exactly one Traslado.
            XmlElement objXmlElementTrasla = (XmlElement)m_xmlDOM.CreateElement("cfdi:Traslados", URI_SAT);

            XmlElement objXmlElementTraslado = (XmlElement)m_xmlDOM.CreateElement("cfdi:Traslado", URI_SAT);
            objXmlElementTraslado.SetAttribute("Impuesto", Module1.ImpuestoXML[i].ToString());
            objXmlElementTraslado.SetAttribute("TipoFactor", Module1.TasaoFactorXML[i].ToString());

            // When the factor is Exento, or the item's rate equals -0.9999, the Traslado gets no
            // TasaOCuota, and the same test below also leaves out its Importe. For example, a rate
            // of 0.16 gives TasaOCuota 0.160000.
            if (Module1.TasaoFactorXML[i].ToString() != "Exento")
            {
                if (!(Convert.ToDouble(Module1.ivaXML[i].ToString()) == -0.9999))
                    objXmlElementTraslado.SetAttribute("TasaOCuota", string.Format("{0:0.000000}", Math.Round(Convert.ToDouble(Module1.ivaXML[i].ToString()),6)));
            }

            //////////SE CALCULA EL IVA PARA LA PRUEBA
            double dblIvaconceptoimporte = 0;

            // This per-item amount is PorcentajeIva, rounded to six places, times the item's
            // Importe, so 0.16 × 1000 gives 160. It feeds only Module1.sumaimporteiva, not the
            // Traslado's Importe, which comes from TotivaXML.
            dblIvaconceptoimporte = (Math.Round(Module1.PorcentajeIva,6) * Convert.ToDouble(Module1.Importe[i]));

            dblIvaconceptoimporte = Math.Round(dblIvaconceptoimporte,6);

            if (Module1.TasaoFactorXML[i].ToString() != "Exento")
            {
                if (!(Convert.ToDouble(Module1.ivaXML[i].ToString()) == -0.9999))
                {
                    // A zero rate writes Importe as 0.000000; any other rate copies the item's
                    // TotivaXML value, formatted to six decimals.
                    if (Convert.ToDouble(Module1.ivaXML[i].ToString()) == (0))
                        objXmlElementTraslado.SetAttribute("Importe", string.Format(strFormatCantidad, (0)));
                    else
                        objXmlElementTraslado.SetAttribute("Importe", string.Format(strFormatCantidad, Module1.TotivaXML[i]));

                    decSumaIva = decSumaIva + Convert.ToDouble(Module1.TotivaXML[i]);
                }
            }

            // Module1.sumaimporteiva is only added to here, item by item; nothing in this method
            // resets it first.
            Module1.sumaimporteiva = Module1.sumaimporteiva + dblIvaconceptoimporte;

            decBaseIva = decBaseIva + Convert.ToDouble(Module1.Importe[i].ToString());

            // Base is the item's Importe to six places, and it is written on every Traslado,
            // including Exento ones.
            objXmlElementTraslado.SetAttribute("Base", string.Format(strFormatCantidad,
                Math.Round(Convert.ToDouble(Module1.Importe[i].ToString()),6)));

            objXmlElementTrasla.AppendChild((XmlNode)objXmlElementTraslado);

            // Traslados goes into Impuestos before any Retenciones, so it comes first among
            // Impuestos' children.
            objXmlElementImpu.AppendChild((XmlNode)objXmlElementTrasla);

            //RETENCIONES

            if (Convert.ToDouble(Module1.RetencionIsr.ToString()) > 0 || Convert.ToDouble(Module1.RetencionIva) > 0)
            {

                // The outer test uses Module1's overall retention values, and the inner tests use
                // each item's own values. Both branches share one Retenciones element, so an item
                // with both retentions gets two Retencion children in it. An item with neither
                // retention gets no Retenciones, even though the element was created.
                XmlElement objXmlElementRetencion = (XmlElement)m_xmlDOM.CreateElement("cfdi", "Retenciones", URI_SAT);
                if (Convert.ToDouble(Module1.ISRRetenido[i].ToString()) > 0)
                {
                    IndentarNodo((XmlNode)objXmlElementRetencion);
                    objXmlElementImpu.AppendChild((XmlNode)objXmlElementRetencion);

                    XmlElement objXmlElementRetenc = (XmlElement)m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);

                    // The ISR branch writes Impuesto 001. ISRRetenido is taken as an amount and
                    // rounded to two decimals, while the rate comes from Module1.TasaRetencionIsr.
                    objXmlElementRetenc.SetAttribute("Impuesto", "001");
                    objXmlElementRetenc.SetAttribute("Importe", string.Format("{0:0.00}",
                   Math.Round(Convert.ToDouble(Module1.ISRRetenido[i].ToString()), 2)));
                    objXmlElementRetenc.SetAttribute("TasaOCuota", string.Format("{0:0.000000}", Module1.TasaRetencionIsr));

                    objXmlElementRetenc.SetAttribute("TipoFactor", "Tasa");

                    objXmlElementRetenc.SetAttribute("Base", string.Format("{0:0.00}",
                   Convert.ToDouble(Module1.Importe[i])));


                    objXmlElementRetencion.AppendChild((XmlNode)objXmlElementRetenc);
                    IndentarNodo((XmlNode)objXmlElementRetencion);
                    // A node has one parent, so AppendChild moves it. Appending to Nodo and then
                    // back to Impuestos leaves Retenciones as the last child of this item's
                    // Impuestos, not under Nodo.
                    Nodo.AppendChild((XmlNode)objXmlElementRetencion);
                    objXmlElementImpu.AppendChild(objXmlElementRetencion);

                }

                if (Convert.ToDouble(Module1.IVARetenido[i].ToString()) > 0)
                {
                    IndentarNodo((XmlNode)objXmlElementRetencion);
                    objXmlElementImpu.AppendChild((XmlNode)objXmlElementRetencion);

                    XmlElement objXmlElementRetencionNoExento = (XmlElement)m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);

                    objXmlElementRetencionNoExento = (XmlElement)m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);

                    objXmlElementRetencionNoExento.SetAttribute("Impuesto", "002");

                    // Unlike ISRRetenido, IVARetenido is read as a percentage. For Importe 1000
                    // and IVARetenido 4, dblP is 0.04, so TasaOCuota is 0.040000 and Importe is
                    // 40.000000.
                    double dblP = Convert.ToDouble(Module1.IVARetenido[i].ToString()) / 100;

                    double dblImpuesto = (Convert.ToDouble(Module1.Importe[i].ToString())) * (Convert.ToDouble(Module1.IVARetenido[i].ToString()) / 100);

                    objXmlElementRetencionNoExento.SetAttribute("Importe", string.Format("{0:0.000000}",
                        dblImpuesto));

                    objXmlElementRetencionNoExento.SetAttribute("TasaOCuota", string.Format("{0:0.000000}",
                        dblP));

                    objXmlElementRetencionNoExento.SetAttribute("TipoFactor", "Tasa");

                    objXmlElementRetencionNoExento.SetAttribute("Base", string.Format(strFormatCantidad,
                        Math.Round(Convert.ToDouble(Module1.Importe[i].ToString()), 6)));

                    objXmlElementRetencion.AppendChild((XmlNode)objXmlElementRetencionNoExento);
                    IndentarNodo((XmlNode)objXmlElementRetencion);
                    Nodo.AppendChild((XmlNode)objXmlElementRetencion);
                    objXmlElementImpu.AppendChild((XmlNode)objXmlElementRetencion);

                }
            }

            // Impuestos is attached to Concepto only once its children are complete; Concepto then
            // joins Conceptos, followed by a newline.
            Concepto.AppendChild((XmlNode)objXmlElementImpu);
            objXmlElement.AppendChild(Concepto);
            IndentarNodo((XmlNode)objXmlElement);
            Concepto = null;
        }


        // Conceptos is attached after the loop, so when Cantidad is empty, a Conceptos holding
        // only the newline is still added.
        Nodo.AppendChild((XmlNode)objXmlElement);

        return Nodo;
    }


    //CRAER NODO CARTAPORTE

    /*CrearNodo Complemento Factura electronica version 3.3*/
    private static XmlNode CrearNodoCartaPorte(XmlNode Nodo)
    {
        
        // Builds cfdi:Complemento holding one CartaPorte 2.0 element and appends it to the given
        // parent. Every value is a literal except the origin's RFCRemitenteDestinatario, which
        // comes from Module1.RFCEmisor, so changing the shipment means editing these constants.
        XmlElement objXmlElement = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        IndentarNodo(objXmlElement);

        // NODO CARTAPORTE
        XmlElement objXmlElementCartaPorte = m_xmlDOM.CreateElement("cartaporte20:CartaPorte", URI_CartaPorte);

        objXmlElementCartaPorte.SetAttribute("Version", "2.0");
        // TotalDistRec carries the same 67.7 written as DistanciaRecorrida on the destination; the
        // code keeps the two equal.
        objXmlElementCartaPorte.SetAttribute("TotalDistRec", "67.7");
        objXmlElementCartaPorte.SetAttribute("TranspInternac", "No");
        

        IndentarNodo(objXmlElementCartaPorte);

        //NODO UBICACIONES

        XmlElement objXmlElementUbicaciones = m_xmlDOM.CreateElement("cartaporte20:Ubicaciones", URI_CartaPorte);
        IndentarNodo(objXmlElementUbicaciones);

        //SUBNODO UBICACION ORIGEN

        XmlElement objXmlElementUbicacionOrigen = m_xmlDOM.CreateElement("cartaporte20:Ubicacion", URI_CartaPorte);
        IndentarNodo(objXmlElementUbicacionOrigen);

        objXmlElementUbicacionOrigen.SetAttribute("FechaHoraSalidaLlegada", "2021-12-06T00:00:00");
        // CantidadTransporta's IDOrigen below refers to this IDUbicacion value.
        objXmlElementUbicacionOrigen.SetAttribute("IDUbicacion", "OR101010");
        objXmlElementUbicacionOrigen.SetAttribute("TipoUbicacion", "Origen");
        objXmlElementUbicacionOrigen.SetAttribute("RFCRemitenteDestinatario", Module1.RFCEmisor);

        objXmlElementUbicaciones.AppendChild(objXmlElementUbicacionOrigen);

        XmlElement objXmlElementDomicilioOrigen = m_xmlDOM.CreateElement("cartaporte20:Domicilio", URI_CartaPorte);
        objXmlElementDomicilioOrigen.SetAttribute("CodigoPostal", "09860");
        objXmlElementDomicilioOrigen.SetAttribute("Pais", "MEX");
        objXmlElementDomicilioOrigen.SetAttribute("Estado", "DIF");
        objXmlElementDomicilioOrigen.SetAttribute("Municipio", "007");
        objXmlElementDomicilioOrigen.SetAttribute("Referencia", "JUNTO A LA BODEGA EJEMPLO");
        objXmlElementDomicilioOrigen.SetAttribute("Localidad", "09");
        objXmlElementDomicilioOrigen.SetAttribute("Colonia", "1600");
        objXmlElementDomicilioOrigen.SetAttribute("NumeroExterior", "100");
        objXmlElementDomicilioOrigen.SetAttribute("Calle", "CALLE EJEMPLO");
        objXmlElementUbicacionOrigen.AppendChild(objXmlElementDomicilioOrigen);
        IndentarNodo(objXmlElementUbicacionOrigen);


        // The origin is already the only child of Ubicaciones, so appending it again moves it to
        // the end, where it already is.
        objXmlElementUbicaciones.AppendChild(objXmlElementUbicacionOrigen);

        IndentarNodo(objXmlElementUbicaciones);

        //SUBNODO UBICACION DESTINO
        objXmlElementUbicacionOrigen = null;
        objXmlElementDomicilioOrigen = null;

        // The origin variables are reused for the destination. Setting them to null did not detach
        // the origin, which stays in Ubicaciones.
        objXmlElementUbicacionOrigen = m_xmlDOM.CreateElement("cartaporte20:Ubicacion", URI_CartaPorte);
        objXmlElementUbicacionOrigen.SetAttribute("DistanciaRecorrida", "67.7");

        IndentarNodo(objXmlElementUbicacionOrigen);

        objXmlElementUbicacionOrigen.SetAttribute("FechaHoraSalidaLlegada", "2021-12-05T00:00:00");
        objXmlElementUbicacionOrigen.SetAttribute("RFCRemitenteDestinatario", "AAA010101AAA");
        // CantidadTransporta's IDDestino below refers to this value.
        objXmlElementUbicacionOrigen.SetAttribute("IDUbicacion", "DE202020");
        objXmlElementUbicacionOrigen.SetAttribute("TipoUbicacion", "Destino");
        objXmlElementUbicacionOrigen.SetAttribute("DistanciaRecorrida", "67.7");
        objXmlElementUbicaciones.AppendChild(objXmlElementUbicacionOrigen);

        objXmlElementDomicilioOrigen = m_xmlDOM.CreateElement("cartaporte20:Domicilio", URI_CartaPorte);
        objXmlElementDomicilioOrigen.SetAttribute("CodigoPostal", "54948");
        objXmlElementDomicilioOrigen.SetAttribute("Pais", "MEX");
        objXmlElementDomicilioOrigen.SetAttribute("Estado", "MEX");
        objXmlElementDomicilioOrigen.SetAttribute("Municipio", "109");
        objXmlElementDomicilioOrigen.SetAttribute("Referencia", "FRENTE AL PARQUE EJEMPLO");
        objXmlElementDomicilioOrigen.SetAttribute("Localidad", "16");
        objXmlElementDomicilioOrigen.SetAttribute("Colonia", "3378");
        objXmlElementDomicilioOrigen.SetAttribute("NumeroExterior", "200");
        objXmlElementDomicilioOrigen.SetAttribute("Calle", "AVENIDA EJEMPLO");
        objXmlElementUbicacionOrigen.AppendChild(objXmlElementDomicilioOrigen);
        
        objXmlElementUbicaciones.AppendChild(objXmlElementUbicacionOrigen);

        //NODO MERCANCIAS
        objXmlElementUbicacionOrigen = null;
        objXmlElementDomicilioOrigen = null;



        // NumTotalMercancias is 1 and PesoBrutoTotal equals the single Mercancia's PesoEnKg; these
        // values must stay in step if the goods change.
        XmlElement objXmlElementMercancias = m_xmlDOM.CreateElement("cartaporte20:Mercancias", URI_CartaPorte);

        objXmlElementMercancias.SetAttribute("NumTotalMercancias", "1");
        objXmlElementMercancias.SetAttribute("PesoBrutoTotal", "3620.000");
        objXmlElementMercancias.SetAttribute("UnidadPeso", "X8A");


        IndentarNodo(objXmlElementMercancias);


        //NODO MERCANCIA
        XmlElement objXmlElementMercancia = m_xmlDOM.CreateElement("cartaporte20:Mercancia", URI_CartaPorte);

        objXmlElementMercancia.SetAttribute("Descripcion", "HOJAS DE PAPEL ALUMINIO LAMINADO");
        objXmlElementMercancia.SetAttribute("ClaveUnidad", "KGM");
        objXmlElementMercancia.SetAttribute("Cantidad", "7");
        objXmlElementMercancia.SetAttribute("PesoEnKg", "3620.000");
        objXmlElementMercancia.SetAttribute("BienesTransp", "14121703");

        // SUBNODO CANTIDAD TRANSPORTADA
        XmlElement objXmlElementCantTransp = m_xmlDOM.CreateElement("cartaporte20:CantidadTransporta", URI_CartaPorte);

        // The quantity of 7 matches the Mercancia's Cantidad, and the IDs tie it to the origin and
        // destination Ubicacion elements above.
        objXmlElementCantTransp.SetAttribute("Cantidad", "7");
        objXmlElementCantTransp.SetAttribute("IDOrigen", "OR101010");
        objXmlElementCantTransp.SetAttribute("IDDestino", "DE202020");
        objXmlElementMercancia.AppendChild(objXmlElementCantTransp);

        objXmlElementMercancias.AppendChild(objXmlElementMercancia);
        IndentarNodo(objXmlElementMercancia);

        // The second append moves the same Mercancia to the end of Mercancias, where it already
        // is, so one Mercancia remains; the extra IndentarNodo adds another newline inside it.
        objXmlElementMercancias.AppendChild(objXmlElementMercancia);
        IndentarNodo(objXmlElementMercancia);


        // NODO AUTOTRANSPORTE

        XmlElement objXmlElementAutotransporte = m_xmlDOM.CreateElement("cartaporte20:Autotransporte", URI_CartaPorte);
        objXmlElementAutotransporte.SetAttribute("PermSCT", "TPAF02");
        objXmlElementAutotransporte.SetAttribute("NumPermisoSCT", "1234567890");
        IndentarNodo(objXmlElementAutotransporte);

        //SUBNODO IDENTIFICACION VEHICULAR

        XmlElement objXmlElementIdentVehic = m_xmlDOM.CreateElement("cartaporte20:IdentificacionVehicular", URI_CartaPorte);
        objXmlElementIdentVehic.SetAttribute("AnioModeloVM", "2022");
        objXmlElementIdentVehic.SetAttribute("PlacaVM", "XYZ0000");
        objXmlElementIdentVehic.SetAttribute("ConfigVehicular", "C3");

        // SUBNODO SEGUROS

        XmlElement objXmlElementSeguros = m_xmlDOM.CreateElement("cartaporte20:Seguros", URI_CartaPorte);
        objXmlElementSeguros.SetAttribute("PolizaRespCivil", "0000000000");
        objXmlElementSeguros.SetAttribute("AseguraRespCivil", "QUALITAS");
        objXmlElementSeguros.SetAttribute("AseguraCarga", "QUALITAS");


        // Within Autotransporte, IdentificacionVehicular comes before Seguros, and Autotransporte
        // is then placed after the Mercancia.
        objXmlElementAutotransporte.AppendChild(objXmlElementIdentVehic);
        objXmlElementAutotransporte.AppendChild(objXmlElementSeguros);

        objXmlElementMercancias.AppendChild(objXmlElementAutotransporte);
        IndentarNodo(objXmlElementMercancias);

        //NODO FIGURATRANSPORTE

        XmlElement objXmlElementFigTransporte = m_xmlDOM.CreateElement("cartaporte20:FiguraTransporte", URI_CartaPorte);
        XmlElement objXmlElementtiposfigura = m_xmlDOM.CreateElement("cartaporte20:TiposFigura", URI_CartaPorte);
        objXmlElementtiposfigura.SetAttribute("NumLicencia", "000000000000");
        objXmlElementtiposfigura.SetAttribute("RFCFigura", "AAAA010101AAA");
        objXmlElementtiposfigura.SetAttribute("TipoFigura", "01");
        objXmlElementFigTransporte.AppendChild(objXmlElementtiposfigura);
        IndentarNodo(objXmlElementFigTransporte);


        //Añadir todo al root
        objXmlElementCartaPorte.AppendChild(objXmlElementUbicaciones);
        // After Ubicaciones come Mercancias and then FiguraTransporte, and this append order is
        // their order in the output.
        objXmlElementCartaPorte.AppendChild(objXmlElementMercancias);
        objXmlElementCartaPorte.AppendChild(objXmlElementFigTransporte);
        IndentarNodo(objXmlElementCartaPorte);


        objXmlElement.AppendChild(objXmlElementCartaPorte);
        IndentarNodo(objXmlElement);

        Nodo.AppendChild(objXmlElement);

        // The second append moves Complemento to the end of Nodo again, where it already is, so
        // Nodo keeps one Complemento.
        Nodo.AppendChild(objXmlElement);

        return Nodo;
    }


    /*funcion de sangria*/
    private static XmlNode IndentarNodo(XmlNode Nodo)
    {
        // Appends a newline text node as the last child of Nodo and returns the same node. Because
        // it appends rather than inserts, the break lands wherever the node's children end at the
        // time of the call: before later children, or after earlier ones. On Windows the newline
        // is CRLF.
        Nodo.AppendChild((XmlNode)m_xmlDOM.CreateTextNode(Environment.NewLine));


        return Nodo;
    }

    /// <summary>
    /// Builds the certificate number from the certificate's hexadecimal serial by keeping the
    /// characters at odd indexes 1, 3, 5 and so on. When each hex pair is the ASCII code of a
    /// digit, this keeps the digits, so 3230 becomes 20. An odd-length serial loses its last
    /// character, and an empty serial gives an empty string.
    /// </summary>
    private static string FormatearSerieCert(string Serie)
    {
        string result = "";
        for (int i =1; i < Serie.Length; i += 2)
        {
            result +=  Serie.Substring(i,1);
        }
        return result;
    }
}
