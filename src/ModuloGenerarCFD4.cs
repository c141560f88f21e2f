using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.IO;
using Microsoft.SqlServer.Server;

public class ModuloGenerarCFD4
{

    public const string URI_SAT = "http://www.sat.gob.mx/cfd/4";
    private const string xsi = "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv40.xsd http://www.sat.gob.mx/CartaPorte31 http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte31.xsd";
    /// <summary>
    /// Single document shared by all the builders below; every node they create comes from it.
    /// </summary>
    private static XmlDocument m_xmlDOM = new XmlDocument();
    /// <summary>
    /// Shared setting. 6 selects six-decimal amounts in the concepts and is also the number of
    /// digits the traslado Importe is rounded to.
    /// </summary>
    public static int nodecimas = 6;
    private int c;

    public ModuloGenerarCFD4()
    {
    }

    /// <summary>
    /// Builds a full CFDI 4.0 comprobante in the shared static document and saves it to RutaXML.
    /// Children are appended in call order, so the sequence below is the element order in the
    /// output. m_xmlDOM is replaced at the start and used by every helper, so two generations must
    /// never overlap.
    /// </summary>
    public static void CrearCFD(string RutaXML)
    {
        // Every helper creates its nodes through m_xmlDOM, and a node created by one document
        // cannot be appended into another. The document therefore has to be replaced before
        // anything else is built.
        m_xmlDOM = CrearDOM();
        XmlElement nodoComprobante = CrearNodoComprobante();
        m_xmlDOM.AppendChild(nodoComprobante);
        // IndentarNodo appends a newline text node, so a call placed after a child puts a line
        // break between that child and the next one.
        IndentarNodo(nodoComprobante);

        // CFDI RELACIONADOS
        if (rutinamodule1.Module1.hayuuidrel) { CrearNodoUUIDrel(nodoComprobante); IndentarNodo(nodoComprobante); }
        // NODO DE INFO GLOBAL
        if (rutinamodule1.Module1.Vglobal == "Si")
        {
            CrearNodoGlobal(nodoComprobante);
            IndentarNodo(nodoComprobante);
        }

        //NODO EMISOR
        CrearNodoEmisor(nodoComprobante);
        IndentarNodo(nodoComprobante);
        // NODO RECEPTOR
        CrearNodoReceptor(nodoComprobante);
        IndentarNodo(nodoComprobante);
        // NODO CONCEPTOS
        CrearNodoConceptos(nodoComprobante);
        IndentarNodo(nodoComprobante);
        // NODO IMPUESTOS
        if (rutinamodule1.Module1.ObjetoImp.Cast<object>().Any(o => o.ToString() != "01"))
        {
            CrearNodoImpuestos(nodoComprobante);
            IndentarNodo(nodoComprobante);
        }
        if (rutinamodule1.Module1.implocalarray.Count > 0)
        {
            CrearNodoComplementoImpuesotslocales(nodoComprobante);
        }
        if (test2.milibreria.Complemento_Construccion == "Si")
        {
            CrearNodoComplementoConstruccion(nodoComprobante);
        }
        if (test2.milibreria.Complemento_Venta == "Si")
        {
            CrearNodoComplementoVenta(nodoComprobante);
        }
        // A non-empty RefAddenda triggers the carta porte complement. CrearAtributosComprobante
        // uses the same test to declare xmlns:cartaporte31 on the root, and the text edits inside
        // the carta porte method rely on that declaration.
        if (rutinamodule1.Module1.RefAddenda.Length > 0)
        {
            CrearNodoComplementoCartaPorte(nodoComprobante);
        }
        // The addenda is the last thing added before sealing. Anything appended after SellarCFD
        // would not be part of the text the Sello was computed from.
        if (rutinamodule1.Module1.varaddenda)
        {
            CrearNodoAddenda(nodoComprobante);
            IndentarNodo(nodoComprobante);
        }


        // NODO TIMBRE
        SellarCFD(nodoComprobante);
        //Rectificamos el nombre del schema. Si no se hace esto, el timbrado no funciona.
        m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();
        // Guardar el xml
        if (test2.milibreria.Complemento_Construccion == "Si")
        {
        }
        // Before this point the document is rebuilt from text by the schemaLocation replace. That
        // replace touches every occurrence of "schemaLocation" in the serialized document, not
        // only the attribute name, and it runs after the Sello was computed. Save writes with the
        // utf-8 encoding declared in CrearDOM.
        m_xmlDOM.Save(RutaXML);
    }

    /// <summary>
    /// Writes the implocal complement with one RetencionesLocales per entry. implocalarray,
    /// implocalarraymonto and implocalarraydesc are read by the same index, so the other two lists
    /// must hold at least implocalarray.Count items. TotaldeTraslados is always "0.00"; only
    /// retentions are reported.
    /// </summary>
    private static XmlNode CrearNodoComplementoImpuesotslocales(XmlNode Nodo)
    {
        // crear complemento
        string lastimporte;
        double totaliva = 0;

        // TotaldeRetenciones is the sum of all montos, parsed with the current culture. For montos
        // "10.50" and "4.25" it is 14.75, written "14.75".
        for (int t = 0; t < rutinamodule1.Module1.implocalarray.Count; t++)
        {
            totaliva = totaliva + Convert.ToDouble(rutinamodule1.Module1.implocalarraymonto[t].ToString());
        }


        XmlElement com_complemento = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        // The element is created in the implocal namespace. The root declares xmlns:implocal only
        // when boollocal is set; otherwise the serializer adds the declaration on this element.
        XmlElement com_implocal = m_xmlDOM.CreateElement("implocal:ImpuestosLocales", "http://www.sat.gob.mx/implocal");
        com_implocal.SetAttribute("version", "1.0");
        com_implocal.SetAttribute("TotaldeTraslados", "0.00");
        com_implocal.SetAttribute("TotaldeRetenciones", String.Format("{0:0.00}", totaliva));
        com_complemento.AppendChild(com_implocal);
        IndentarNodo(com_implocal);

        // ir metiendo cada reglas de impuestos
        for (int jj = 0; jj < rutinamodule1.Module1.implocalarray.Count; jj++)
        {
            XmlElement nipreten = m_xmlDOM.CreateElement("implocal:RetencionesLocales", "http://www.sat.gob.mx/implocal");
            // lastimporte is a string, so the {0:0.00} format on the next line has no effect.
            // Importe is written exactly as stored, while the total above is reformatted to two
            // decimals.
            lastimporte = rutinamodule1.Module1.implocalarraymonto[jj].ToString();
            nipreten.SetAttribute("Importe",String.Format("{0:0.00}", lastimporte));
            // A stored rate "3" is written as "3.00".
            nipreten.SetAttribute("TasadeRetencion",String.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.implocalarray[jj].ToString())));
            nipreten.SetAttribute("ImpLocRetenido", rutinamodule1.Module1.implocalarraydesc[jj].ToString());
            com_implocal.AppendChild(nipreten);
        }
        // termina de meter las reglas
        Nodo.AppendChild(com_complemento);
        return Nodo;
    }

    /// <summary>
    /// Writes InformacionGlobal from the text values in Vperiocidad, Vmes and Vanio. A value not
    /// listed in the switches leaves its attribute as an empty string instead of failing.
    /// </summary>
    private static XmlNode CrearNodoGlobal(XmlNode Nodo)
    {
        // NODO INFORMACION GLOBAL
        XmlElement Global = m_xmlDOM.CreateElement("cfdi", "InformacionGlobal", URI_SAT);


        string vperiocidad = "", vmeses = "";

        switch (rutinamodule1.Module1.Vperiocidad)
        {
            case "Diario":
                vperiocidad = "01";
                break;
            case "Semanal":
                vperiocidad = "02";
                break;
            case "Quincenal":
                vperiocidad = "03";
                break;
            case "Mensual":
                vperiocidad = "04";
                break;
            case "Bimestral":
                vperiocidad = "05";
                break;
        }
        // Single months map to "01" through "12", and the two-month pairs continue from "13"; for
        // example "Marzo-Abril" gives "14".
        switch (rutinamodule1.Module1.Vmes)
        {
            case "Enero":
                vmeses = "01";
                break;
            case "Febrero":
                vmeses = "02";
                break;
            case "Marzo":
                vmeses = "03";
                break;
            case "Abril":
                vmeses = "04";
                break;
            case "Mayo":
                vmeses = "05";
                break;
            case "Junio":
                vmeses = "06";
                break;
            case "Julio":
                vmeses = "07";
                break;
            case "Agosto":
                vmeses = "08";
                break;
            case "Septiembre":
                vmeses = "09";
                break;
            case "Octubre":
                vmeses = "10";
                break;
            case "Noviembre":
                vmeses = "11";
                break;
            case "Diciembre":
                vmeses = "12";
                break;
            case "Enero-Febrero":
                vmeses = "13";
                break;
            case "Marzo-Abril":
                vmeses = "14";
                break;
            case "Mayo-Junio":
                vmeses = "15";
                break;
            case "Julio-Agosto":
                vmeses = "16";
                break;
            case "Septiembre-Octubre":
                vmeses = "17";
                break;
            case "Noviembre-Diciembre":
                vmeses = "18";
                break;
        }

        Global.SetAttribute("Periodicidad", vperiocidad);
        Global.SetAttribute("Meses", vmeses);
        // The attribute name contains "ñ" and relies on the utf-8 encoding declared in CrearDOM.
        Global.SetAttribute("Año", rutinamodule1.Module1.Vanio);

        Nodo.AppendChild(Global);
        return Nodo;
    }

    /// <summary>
    /// Writes one CfdiRelacionados with exactly one CfdiRelacionado, so only the single
    /// UUIDRELACIONADO value is carried.
    /// </summary>
    private static XmlNode CrearNodoUUIDrel(XmlNode Nodo)
    {
        // NODO CFDI RELACIONADOS
        XmlElement CfdiRelacionados = m_xmlDOM.CreateElement("cfdi", "CfdiRelacionados", URI_SAT);
        XmlElement CfdiRelacionado = m_xmlDOM.CreateElement("cfdi", "CfdiRelacionado", URI_SAT);

        CfdiRelacionados.SetAttribute("TipoRelacion", rutinamodule1.Module1.XMLtiporelacion);
        CfdiRelacionado.SetAttribute("UUID", rutinamodule1.Module1.UUIDRELACIONADO);

        CfdiRelacionados.AppendChild(CfdiRelacionado);
        Nodo.AppendChild(CfdiRelacionados);
        return Nodo;
    }


    /// <summary>
    /// Returns the input with one span cut out. It keeps the text before the first "xml" found
    /// after the parcialesconstruccion tag, minus one character, and joins it to the text from a
    /// fixed offset past that point. The tag must be present in the input, because IndexOf returns
    /// -1 otherwise. If no "xml" follows the tag, the result is an empty string.
    /// </summary>
    static string trata(string inne)
    {
        char[] miarray = new char[1000];
        int primero, segundo;
        bool encontro = false;
        string ca = "";

        primero = inne.IndexOf("servicioparcial:parcialesconstruccion");
        for (int t = primero; t < inne.Length; t++)
        {
            if (inne[t] == 'x' && inne[t + 1] == 'm' && inne[t + 2] == 'l')
            {
                if (!encontro)
                {
                    segundo = t;
                    ca = inne.Substring(0, segundo - 1);
                    encontro = true;
                    t = t + 74;
                    ca = ca + inne.Substring(t - 1, inne.Length - t + 1);
                    // Moving t past any expected length ends the loop after the first match;
                    // encontro keeps the splice from running twice on longer input.
                    t = 10000;
                }
            }
        }
        return ca;


    }


    /// <summary>
    /// Builds the servicioparcialconstruccion complement. NumPerLicoAut and every Inmueble
    /// attribute are written even when empty.
    /// </summary>
    private static XmlNode CrearNodoComplementoConstruccion(XmlNode Nodo)
    {
        // COMPLEMENTO CONSTRUCCION
        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement Parcial = m_xmlDOM.CreateElement("servicioparcial:parcialesconstruccion", "http://www.sat.gob.mx/servicioparcialconstruccion");
        XmlElement Datos = m_xmlDOM.CreateElement("servicioparcial:Inmueble", "http://www.sat.gob.mx/servicioparcialconstruccion");


        Parcial.SetAttribute("Version", "1.0");
        Parcial.SetAttribute("NumPerLicoAut", rutinamodule1.Module1.nopermiso);
        Complemento.AppendChild(Parcial);
        // This runs before Inmueble is appended, so the newline sits ahead of Inmueble inside
        // parcialesconstruccion.
        IndentarNodo(Parcial);
        Datos.SetAttribute("CodigoPostal", rutinamodule1.Module1.compcp);
        Datos.SetAttribute("Estado", rutinamodule1.Module1.compestado);
        Datos.SetAttribute("Municipio", rutinamodule1.Module1.compmuni);
        Datos.SetAttribute("Localidad", rutinamodule1.Module1.complocal);
        Datos.SetAttribute("Colonia", rutinamodule1.Module1.compcol);
        Datos.SetAttribute("NoExterior", rutinamodule1.Module1.compnoext);
        Datos.SetAttribute("Calle", rutinamodule1.Module1.compcalle);
        Parcial.AppendChild(Datos);
        Nodo.AppendChild(Complemento);

        return Nodo;
    }



    /// <summary>
    /// Builds the CartaPorte 3.1 complement. It holds one origin and one destination Ubicacion, one
    /// Mercancia per cartaporte_item row for the shipment in RefAddenda, Autotransporte under
    /// Mercancias, and one TiposFigura.
    /// </summary>
    private static XmlNode CrearNodoComplementoCartaPorte(XmlNode Nodo)
    {

        // COMPLEMENTO CARTA PORTE

        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement CCParte = m_xmlDOM.CreateElement("cartaporte31:CartaPorte", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oUbicaciones = m_xmlDOM.CreateElement("cartaporte31:Ubicaciones", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oUbica = m_xmlDOM.CreateElement("cartaporte31:Ubicacion", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oUbica2 = m_xmlDOM.CreateElement("cartaporte31:Ubicacion", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oDomicilio = m_xmlDOM.CreateElement("cartaporte31:Domicilio", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oDom2 = m_xmlDOM.CreateElement("cartaporte31:Domicilio", "http://www.sat.gob.mx/CartaPorte31");

        // Mercancias is created under the placeholder URI "acambiarlinea" instead of the
        // CartaPorte31 URI. When serialized, this element therefore carries its own
        // xmlns:cartaporte31 declaration holding that placeholder, and the text edit near the end
        // of this method cuts that declaration out. The placeholder has to stay unique in the
        // document so that IndexOf finds this spot.
        XmlElement oMercancias = m_xmlDOM.CreateElement("cartaporte31:Mercancias", "acambiarlinea");
        XmlElement oAuto = m_xmlDOM.CreateElement("cartaporte31:Autotransporte", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oIdenV = m_xmlDOM.CreateElement("cartaporte31:IdentificacionVehicular", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oSeguros = m_xmlDOM.CreateElement("cartaporte31:Seguros", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oRemolque = m_xmlDOM.CreateElement("cartaporte31:Remolque", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oRemolques = m_xmlDOM.CreateElement("cartaporte31:Remolques", "http://www.sat.gob.mx/CartaPorte31");

        XmlElement oFlete = m_xmlDOM.CreateElement("cartaporte31:FiguraTransporte", "http://www.sat.gob.mx/CartaPorte31");
        XmlElement oFigura = m_xmlDOM.CreateElement("cartaporte31:TiposFigura", "http://www.sat.gob.mx/CartaPorte31");

        // Crear elemento raiz con sus atributos
        CCParte.SetAttribute("Version", "3.1");
        CCParte.SetAttribute("IdCCP", rutinamodule1.Module1.idccp);
        CCParte.SetAttribute("TranspInternac", rutinamodule1.Module1.TranspInternac);
        CCParte.SetAttribute("TotalDistRec", rutinamodule1.Module1.TotalDistRec.ToString());
        // Añadir al comprobante
        Complemento.AppendChild(CCParte);
        Complemento.AppendChild(oUbicaciones);
        IndentarNodo(oUbicaciones);
        oUbica.SetAttribute("NombreRemitenteDestinatario", rutinamodule1.Module1.Nombreorigen);
        oUbica.SetAttribute("RFCRemitenteDestinatario", rutinamodule1.Module1.RFCRemitenteDestinatario);
        oUbica.SetAttribute("TipoUbicacion", "Origen");
        oUbica.SetAttribute("FechaHoraSalidaLlegada", rutinamodule1.Module1.FechaHoraSalidaLlegada);
        oDom2.SetAttribute("Calle", rutinamodule1.Module1.CallecpO);
        oDom2.SetAttribute("CodigoPostal", rutinamodule1.Module1.CodigoPostalcpO);
        oDom2.SetAttribute("Colonia", rutinamodule1.Module1.ColoniacpO);
        oDom2.SetAttribute("Estado", rutinamodule1.Module1.EstadocpO);
        oDom2.SetAttribute("Municipio", rutinamodule1.Module1.MunicipiocpO);
        oDom2.SetAttribute("NumeroExterior", rutinamodule1.Module1.NumeroExteriorO);
        oDom2.SetAttribute("Pais", rutinamodule1.Module1.PaiscpO);
        oUbica.AppendChild(oDom2);
        oUbicaciones.AppendChild(oUbica);

        //ORIGEN
        //DESTINO

        oUbica2.SetAttribute("NombreRemitenteDestinatario", rutinamodule1.Module1.NombreRemitenteDestinatario);
        oUbica2.SetAttribute("RFCRemitenteDestinatario", rutinamodule1.Module1.RFCRemitenteDestinatario);
        oUbica2.SetAttribute("TipoUbicacion", "Destino");
        oUbica2.SetAttribute("DistanciaRecorrida", rutinamodule1.Module1.kmD);
        oUbica2.SetAttribute("FechaHoraSalidaLlegada", rutinamodule1.Module1.fechhorllega);
        oDomicilio.SetAttribute("Calle", rutinamodule1.Module1.CallecpD);
        oDomicilio.SetAttribute("CodigoPostal", rutinamodule1.Module1.CodigoPostalcpD);
        oDomicilio.SetAttribute("Colonia", rutinamodule1.Module1.ColoniacpD);
        oDomicilio.SetAttribute("Estado", rutinamodule1.Module1.EstadocpD);
        // Localidad is written only when non-empty; the other address fields are always written,
        // even when blank.
        if (rutinamodule1.Module1.LocalidadcpD.Length > 0) oDomicilio.SetAttribute("Localidad", rutinamodule1.Module1.LocalidadcpD);
        oDomicilio.SetAttribute("Municipio", rutinamodule1.Module1.MunicipiocpD);
        oDomicilio.SetAttribute("NumeroExterior", rutinamodule1.Module1.NumeroExteriorD);
        oDomicilio.SetAttribute("Pais", rutinamodule1.Module1.PaiscpD);
        oUbica2.AppendChild(oDomicilio);
        oUbicaciones.AppendChild(oUbica2);
        ///////****DESTINO

        Complemento.AppendChild(oMercancias);
        IndentarNodo(oMercancias);
        oMercancias.SetAttribute("NumTotalMercancias", rutinamodule1.Module1.NumTotalMercancias);
        oMercancias.SetAttribute("PesoBrutoTotal", rutinamodule1.Module1.PesoBrutoTotal);
        // LogisticaInversaRecoleccionDevolucion is always "Sí", whatever the shipment.
        oMercancias.SetAttribute("LogisticaInversaRecoleccionDevolucion", "Sí");
        oMercancias.SetAttribute("UnidadPeso", rutinamodule1.Module1.UnidadPeso);
        
        Complemento.AppendChild(oMercancias);
        //Se Arma varia veces la partida de Mercancia ver Cuantas tiene en la Remesa
        DataTable mytabler = new DataTable();

        // Single quotes in RefAddenda are doubled so the value stays inside the SQL string
        // literal. Rows come back ordered by renglon, which sets the order of the Mercancia
        // elements.
        mytabler = test2.milibreria.readdataset("select * from cartaporte_item where shipment='" + rutinamodule1.Module1.RefAddenda.Replace("'", "''") + "' order by renglon", "");

        if (mytabler.Rows.Count == 0)
        {
            MessageBox.Show("Cuidado no hay partidas de carta porte!!!");
            // With no item rows the method returns before Complemento is attached. The invoice
            // then goes on to be sealed and saved with no carta porte complement, and only the
            // message box reports it.
            return Nodo;
        }

        // Every Mercancia goes into the same Mercancias. The CCParte.AppendChild inside the loop
        // only moves Mercancias, and its final position is settled by the appends further down.
        for (int tt = 0; tt < mytabler.Rows.Count; tt++)
        {
            XmlElement oMercancia = m_xmlDOM.CreateElement("cartaporte31:Mercancia", "http://www.sat.gob.mx/CartaPorte31");

            oMercancia.SetAttribute("BienesTransp", mytabler.Rows[tt]["Bienes"].ToString());
            oMercancia.SetAttribute("Cantidad", mytabler.Rows[tt]["Cantidad"].ToString());
            oMercancia.SetAttribute("ClaveUnidad", mytabler.Rows[tt]["Clave"].ToString());
            oMercancia.SetAttribute("Descripcion", mytabler.Rows[tt]["Descripcion"].ToString());
            oMercancia.SetAttribute("PesoEnKg", mytabler.Rows[tt]["Peso"].ToString());
            oMercancia.SetAttribute("Unidad", mytabler.Rows[tt]["Unidad"].ToString());
            
            oMercancias.AppendChild(oMercancia);
            CCParte.AppendChild(oMercancias);
        }
        mytabler.Dispose();        
        oAuto.SetAttribute("NumPermisoSCT", rutinamodule1.Module1.NumPermisoSCT);
        oAuto.SetAttribute("PermSCT", rutinamodule1.Module1.PermSCT);

        oIdenV.SetAttribute("AnioModeloVM", rutinamodule1.Module1.AnioModeloVM);
        oIdenV.SetAttribute("ConfigVehicular", rutinamodule1.Module1.ConfigVehicular);
        oIdenV.SetAttribute("PlacaVM", rutinamodule1.Module1.PlacaVM);
        oIdenV.SetAttribute("PesoBrutoVehicular", rutinamodule1.Module1.PesoBrutoTotal);

        oSeguros.SetAttribute("AseguraRespCivil", rutinamodule1.Module1.AseguraRespCivil);
        oSeguros.SetAttribute("PolizaRespCivil", rutinamodule1.Module1.PolizaRespCivil);
        oSeguros.SetAttribute("PrimaSeguro", rutinamodule1.Module1.PrimaSeguro);


        // The Remolque attributes are filled only under this pair of conditions, and the same pair
        // decides below whether Remolques joins Autotransporte. Both checks have to change
        // together, or Remolques could be attached with no Remolque in it.
        if (rutinamodule1.Module1.SubTipoRem != "NE")
            if (rutinamodule1.Module1.Placa.Length > 0)
            {
                oRemolque.SetAttribute("Placa", rutinamodule1.Module1.Placa);
                oRemolque.SetAttribute("SubTipoRem", rutinamodule1.Module1.SubTipoRem);
                //termino uno
                oRemolques.AppendChild(oRemolque);
                // termino dos
            }


        // 1
        oMercancias.AppendChild(oAuto);
        // 2
        oAuto.AppendChild(oIdenV);
        // 3
        oAuto.AppendChild(oSeguros);

        //NO PUEDE SER VACIO EL COMPLEMENTO DEL CARTA PORTE ENTONCES NO ES OPCIONAL
        if (rutinamodule1.Module1.Placa.Length > 0 && rutinamodule1.Module1.SubTipoRem != "NE")
            oAuto.AppendChild(oRemolques);

        oFigura.SetAttribute("NombreFigura", rutinamodule1.Module1.NombreFigura);
        oFigura.SetAttribute("NumLicencia", rutinamodule1.Module1.NumLicencia);
        oFigura.SetAttribute("RFCFigura", rutinamodule1.Module1.RFCFigura);
        oFigura.SetAttribute("TipoFigura", rutinamodule1.Module1.TipoFigura);


        oFlete.AppendChild(oFigura);


        // AppendChild on a node that already has a parent moves it. So oUbicaciones and
        // oMercancias end up only under CCParte, and these three calls set their final order:
        // Ubicaciones, Mercancias, FiguraTransporte. These moves undo the earlier appends to
        // Complemento.
        CCParte.AppendChild(oUbicaciones);
        CCParte.AppendChild(oMercancias);
        CCParte.AppendChild(oFlete);


        IndentarNodo(CCParte);
        // Complemento must be attached before the text edits below, because they work on
        // Nodo.InnerXml, which holds only attached children. After any InnerXml assignment below,
        // CCParte, oMercancias and the other locals belong to the discarded tree, so further
        // changes to them do not reach the document.
        Nodo.AppendChild(Complemento);
        // limpieza de el atributo vacio en cartaporte31
        int inicio = 0;
        if (Nodo.InnerXml.Contains("porremplazar"))
        {
            string donde = "xmlns:cartaporte31";
            
            inicio = Nodo.InnerXml.IndexOf("xmlns:cartaporte31");
            
            string parteinicial = Nodo.InnerXml.Substring(0, inicio) + ">";
            string partefinal = Nodo.InnerXml.Substring(inicio + 33 + 1, Nodo.InnerXml.Length - inicio - 34) ;
            Nodo.InnerXml = parteinicial + partefinal;

        }

        string pin = "debo";
        if (Nodo.InnerXml.Contains(pin))
        {
            int largor = pin.Length;
            string donde = "xmlns:cartaporte31";

            inicio = Nodo.InnerXml.IndexOf(pin);

            string parteinicial = Nodo.InnerXml.Substring(0, inicio - 21);
            string partefinal = Nodo.InnerXml.Substring(inicio + largor + 1, Nodo.InnerXml.Length - inicio - largor - 1);
            Nodo.InnerXml = parteinicial + partefinal;
        }

        // Removes the placeholder declaration on Mercancias by cutting the serialized text at
        // fixed offsets around "acambiarlinea". The offsets are tied to the prefix and placeholder
        // exactly as written, so renaming either one shifts what gets cut. Reassigning InnerXml
        // reparses every child of Nodo. The cartaporte31 prefix resolves again only because the
        // Comprobante declares it, which CrearAtributosComprobante does under the same RefAddenda
        // test that leads here.
        if (Nodo.InnerXml.Contains("acambiarlinea"))
        {
            string donde = "xmlns:cartaporte31";

            inicio = Nodo.InnerXml.IndexOf("acambiarlinea");

            string parteinicial = Nodo.InnerXml.Substring(0, inicio - 20) ;
            string partefinal = Nodo.InnerXml.Substring(inicio + 14, Nodo.InnerXml.Length - inicio - 14);
            Nodo.InnerXml = parteinicial + partefinal;

        }


        return Nodo;
    }



    /// <summary>
    /// Builds the divisas complement with fixed Version "1.0" and tipoOperacion "venta"; no amount
    /// or currency data is written.
    /// </summary>
    private static XmlNode CrearNodoComplementoVenta(XmlNode Nodo)
    {
        // COMPLEMENTO VENTA
        XmlElement Complemento = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement Ventas = m_xmlDOM.CreateElement("divisas:Divisas", "http://www.sat.gob.mx/divisas");
        
        Ventas.SetAttribute("Version", "1.0");
        Ventas.SetAttribute("tipoOperacion", "venta");
        Complemento.AppendChild(Ventas);

        IndentarNodo(Ventas);
        Nodo.AppendChild(Complemento);

        return Nodo;
    }


    /// <summary>
    /// Reads a stamped CFDI file and copies selected attributes into shared fields of Module1. It
    /// returns false only when the file does not exist; malformed XML, or a numeric field that does
    /// not parse, throws instead. Fields are overwritten as elements are met, so for repeated
    /// elements the last one in document order wins.
    /// </summary>
    public static bool LeerDatosdelxml(string elxml)
    {
        //************INICIO BUSTAR DATOS XML

        if (!System.IO.File.Exists(elxml))
        {
            MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
            return false;
        }
        string nombreArchivoXML = elxml;

        XmlTextReader myTextReader = null;
        // The whole file is read into memory and parsed from a string. XmlResolver is null, so no
        // external DTD or entity is fetched while reading.
        myTextReader = new XmlTextReader(new System.IO.StringReader(System.IO.File.ReadAllText(nombreArchivoXML)));
        myTextReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
        myTextReader.XmlResolver = null;
        // Procesar solo los flujos presentes
        rutinamodule1.Module1.dttraslado.Clear();
        rutinamodule1.Module1.dtretenciion.Clear();

        rutinamodule1.Module1.numerorenglon_impuesto_retenido = 0;
        rutinamodule1.Module1.numerorenglon_impuesto_traslado = 0;
        while (myTextReader.Read())
        {
            if (myTextReader.NodeType == XmlNodeType.Element)
            {
                // Si es de tipo Element
                if (myTextReader.Name == "cfdi:Comprobante")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);

                        if (myTextReader.Name.ToUpper() == "NOCERTIFICADO")
                        {
                            string certifcado = myTextReader.Value;
                            rutinamodule1.Module1.NoCertificado = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "TIPODECOMPROBANTE")
                        {
                            string TipoDeComprobante = myTextReader.Value;
                            rutinamodule1.Module1.TipoDeComprobante = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "FECHA")
                        {
                            // Fecha y hora de emision
                            string FechaEmision = myTextReader.Value;
                            rutinamodule1.Module1.FechaEmision = myTextReader.Value;
                            rutinamodule1.Module1.FechaEmision2 = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "ANOAPROBACION")
                        {
                            // ano de aprobacion del certificado
                            string AnoAprobacion = myTextReader.Value;
                            rutinamodule1.Module1.AnoAprobacion = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "FORMAPAGO")
                        {
                            string FormaPago = myTextReader.Value;
                            rutinamodule1.Module1.FormaPago = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "SELLO")
                        {
                            string SelloDigital = myTextReader.Value;
                            rutinamodule1.Module1.SelloDigital = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "VERSION")
                        {
                            string VersionFE = myTextReader.Value;
                            rutinamodule1.Module1.VersionFE = myTextReader.Value;
                        }

                        if (myTextReader.Name.ToUpper() == "FOLIO")
                        {
                            string FolioFiscal = myTextReader.Value;
                            rutinamodule1.Module1.FolioFiscal = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "SERIE")
                        {
                            string SerieFiscal = myTextReader.Value;
                            rutinamodule1.Module1.SerieFiscal = myTextReader.Value;
                        }
                    }
                }
                // REGIMENFISCAL is also set from cfdi:Emisor below; whichever of the two elements
                // comes later in the file supplies the final value.
                if (myTextReader.Name == "cfdi:RegimenFiscal")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name.ToUpper() == "REGIMEN")
                        {
                            
                            rutinamodule1.Module1.REGIMENFISCAL = myTextReader.Value;
                        }


                    }

                }
                // Attributes missing from a DoctoRelacionado fall back to these defaults: "NE" for
                // texts, "0" for amounts, "1" for NumParcialidad and EquivalenciaDR, and empty for
                // ObjetoImpDR and IdDocumento. The ten values are added in this order, which has
                // to match the column order of dtdocrel.
                if (myTextReader.Name == "pago20:DoctoRelacionado")
                {
                    string varimpsaldoinsoluto = "0";
                    string vardocrelacionado = "NE";
                    string vardoserie = "NE";
                    string varimpot = "0";
                    string varimpotsaldoant = "0";
                    string varnumpar = "1";
                    string vareq = "1";
                    string varmoneda = "NE";
                    string varobjetoimpdr = "";
                    string viddocu = "";
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                   

                    {
                     myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name=="Folio")
                        {
                            vardocrelacionado = myTextReader.Value;
                        }
                        if (myTextReader.Name == "Serie")
                        {
                            vardoserie = myTextReader.Value;
                        }
                        if (myTextReader.Name=="ImpSaldoInsoluto")
                        {
                            varimpsaldoinsoluto = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ImpPagado")
                        {
                            varimpot = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ImpSaldoAnt")
                        {
                            varimpotsaldoant = myTextReader.Value;
                        }
                        if (myTextReader.Name == "NumParcialidad")
                        {
                            varnumpar = myTextReader.Value;
                        }
                        if (myTextReader.Name == "EquivalenciaDR")
                        {
                            vareq = myTextReader.Value;
                        }
                        if (myTextReader.Name == "MonedaDR")
                        {
                            varmoneda = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ObjetoImpDR")
                        {
                           varobjetoimpdr = myTextReader.Value;
                        }
                        if (myTextReader.Name == "IdDocumento")
                        {
                            viddocu = myTextReader.Value;
                        }

                    }

                    rutinamodule1.Module1.dtdocrel.Rows.Add(new object[] {vardocrelacionado,vardoserie,varimpsaldoinsoluto,
                    varimpot,varimpotsaldoant,varnumpar,vareq,varmoneda,varobjetoimpdr,viddocu});
                    
                    
                }


                if (myTextReader.Name == "pago20:TrasladoDR")
                {
                    string vbased = "", vimptrasladodr = "", vtipofactor="", vtasaocuotaotras="", vimportetras="";

                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        
                        if (myTextReader.Name == "BaseDR")
                        {
                            vbased = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ImpuestoDR")
                        {
                            vimptrasladodr = myTextReader.Value;
                        }
                        if (myTextReader.Name == "TipoFactorDR")
                        {
                            vtipofactor = myTextReader.Value;
                        }
                        if (myTextReader.Name == "TasaOCuotaDR")
                        {
                            vtasaocuotaotras = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ImporteDR")
                        {
                            vimportetras = myTextReader.Value;
                        }



                    }
                    // Each row is keyed by FolioFiscal, taken from the Comprobante element. That
                    // element is the root, so it is always read before any TrasladoDR or
                    // RetencionDR.
                    rutinamodule1.Module1.numerorenglon_impuesto_traslado++;
                    rutinamodule1.Module1.dttraslado.Rows.Add(new object[] {rutinamodule1.Module1.FolioFiscal,vbased,vimptrasladodr,
                    vtipofactor,vtasaocuotaotras,vimportetras});


                }

                if (myTextReader.Name == "pago20:RetencionDR")
                {
                    string vabased="", vimptrasladod="", vtipofactorr="", vtasaocuottaotras="", vimportetrase="";


                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);

                        if (myTextReader.Name == "BaseDR")
                        {
                            vabased = myTextReader.Value;
                        }
                        if (myTextReader.Name == "ImpuestoDR")
                        {
                             vimptrasladod=myTextReader.Value;
                        }
                        if (myTextReader.Name == "TipoFactorDR")
                        {
                            vtipofactorr = myTextReader.Value;
                        }
                        if (myTextReader.Name == "TasaOCuotaDR")
                        {
                            vtasaocuottaotras = myTextReader.Value;
                        }
                        if(myTextReader.Name == "ImporteDR")
                        {
                            vimportetrase = myTextReader.Value;
                        }

                    }
                   
                    rutinamodule1.Module1.numerorenglon_impuesto_retenido++;
                    rutinamodule1.Module1.dtretenciion.Rows.Add(new object[] {rutinamodule1.Module1.FolioFiscal,vabased,
                    vimptrasladod,vtipofactorr,vtasaocuottaotras,vimportetrase });



                }




                // When several CfdiRelacionado elements exist, UUIDRELACIONADO2 keeps the last
                // one.
                if (myTextReader.Name == "cfdi:CfdiRelacionado")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name.ToUpper() == "UUID")
                        {

                            rutinamodule1.Module1.UUIDRELACIONADO2 = myTextReader.Value;
                        }

                    }

                }


                if (myTextReader.Name == "cfdi:Emisor")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name.ToUpper() == "REGIMENFISCAL")
                        {

                            rutinamodule1.Module1.REGIMENFISCAL = myTextReader.Value;
                        }

                    }

                }

                if (myTextReader.Name == "cfdi:Receptor")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name.ToUpper() == "USOCFDI")
                        {

                            rutinamodule1.Module1.usocfdi = myTextReader.Value;
                        }

                    }

                }



                // UUID is matched with exact case; the other timbre attributes are matched
                // case-insensitively.
                if (myTextReader.Name == "tfd:TimbreFiscalDigital")
                {
                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);

                        if (myTextReader.Name.ToUpper() == "FECHATIMBRADO")
                        {

                            string FechaCertificacion = myTextReader.Value;
                            rutinamodule1.Module1.FechaCertificacion = myTextReader.Value;
                        }
                        if (myTextReader.Name == "UUID")
                        {

                            string EmisorUUID = myTextReader.Value;
                            rutinamodule1.Module1.EmisorUUID = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "NOCERTIFICADOSAT")
                        {

                            string NoCertificadoSAT = myTextReader.Value;
                            rutinamodule1.Module1.NoCertificadoSAT = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "SELLOSAT")
                        {

                            string SelloDigitalSAT = myTextReader.Value;
                            rutinamodule1.Module1.SelloDigitalSAT = myTextReader.Value;
                        }
                        if (myTextReader.Name.ToUpper() == "VERSION")
                        {
                            string VersionTimbre = myTextReader.Value;
                            rutinamodule1.Module1.VersionTimbre = myTextReader.Value;
                        }
                    }
                }
                if (myTextReader.Name == "pago10:Pago")
                {


                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);


                        if (myTextReader.Name.ToUpper() == "FECHADEPAGOP")
                        {

                            rutinamodule1.Module1.FechaPago = myTextReader.Value;

                        }

                        if (myTextReader.Name == "RfcEmisorCtaBen")
                        {

                            rutinamodule1.Module1.rfcemisorctaben = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "CTABENEFICIARIO")
                        {

                            rutinamodule1.Module1.ctabeneficiario = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "CTAORDENANTE")
                        {

                            rutinamodule1.Module1.ctaordenante = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "RFCEMISORCTAORD")
                        {

                            rutinamodule1.Module1.rfcemisorctaord = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "MONTO")
                        {


                            // Monto is parsed with the current culture; a value that does not
                            // parse throws and stops the whole read.
                            rutinamodule1.Module1.TotalFactura = Convert.ToDouble(myTextReader.Value);

                        }
                        if (myTextReader.Name.ToUpper() == "NUMPARCIALIDAD")
                        {

                            rutinamodule1.Module1.NumParcialidad = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "IMPSALDOANT")
                        {

                            rutinamodule1.Module1.ImpSaldoAnt = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "IMPPAGADO")
                        {

                            rutinamodule1.Module1.ImpPagado = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "IMPSALDOINSOLUTO")
                        {

                            rutinamodule1.Module1.ImpSaldoInsoluto = myTextReader.Value;

                        }

                        if (myTextReader.Name.ToUpper() == "FORMADEPAGOP")
                        {
                            
                            rutinamodule1.Module1.FormaDePago = myTextReader.Value;

                        }
                    }
                }

                if (myTextReader.Name == "pago10:DoctoRelacionado")
                {


                    for (int i = 0; i <= myTextReader.AttributeCount - 1; i++)
                    {
                        myTextReader.MoveToAttribute(i);
                        if (myTextReader.Name.ToUpper() == "MetodoDePagoDR")
                        {

                            rutinamodule1.Module1.FormaDePago = myTextReader.Value;

                        }

                        if (myTextReader.Name == "IdDocumento")
                        {

                            rutinamodule1.Module1.UUIDRELACIONADO = myTextReader.Value;

                        }
                        if (myTextReader.Name == "MonedaDR")
                        {

                            rutinamodule1.Module1.MonedaDR = myTextReader.Value;

                        }
                        if (myTextReader.Name == "MetodoDePagoDR")
                        {

                            rutinamodule1.Module1.MetodoDePagoDR = myTextReader.Value;

                        }



                        if (myTextReader.Name == "RfcEmisorCtaOrd")
                        {

                            rutinamodule1.Module1.NumeroFactura = Convert.ToInt16(myTextReader.Value);

                        }
                        if (myTextReader.Name == "ImpSaldoAnt")
                        {

                            rutinamodule1.Module1.ImpSaldoAnt = myTextReader.Value;

                        }
                        if (myTextReader.Name == "ImpSaldoInsoluto")
                        {

                            rutinamodule1.Module1.ImpSaldoInsoluto = myTextReader.Value;

                        }
                    }
                }


            }

        }
        return true;

        //******FINAL DE BUSCAR DATOS DEL XML

    }


    /// <summary>
    /// Adds a CfdiRelacionados with TipoRelacion "04" pointing at UUIDCancelado. IndentarNodo runs
    /// before the child is appended, so the newline comes ahead of CfdiRelacionado.
    /// </summary>
    private static XmlNode CrearNodocomplemnentocancelado(XmlNode Nodo)
    {

     XmlElement CfdiRelacionados = m_xmlDOM.CreateElement("cfdi:CfdiRelacionados", URI_SAT);
        XmlElement CfdiRelacionado = m_xmlDOM.CreateElement("cfdi:CfdiRelacionado", URI_SAT);

        CfdiRelacionados.SetAttribute("TipoRelacion", "04");
        IndentarNodo(CfdiRelacionados);
        CfdiRelacionado.SetAttribute("UUID", rutinamodule1.Module1.UUIDCancelado);
        CfdiRelacionados.AppendChild(CfdiRelacionado);
        Nodo.AppendChild(CfdiRelacionados);
        return Nodo;

    }

    /// <summary>
    /// Builds a payment CFDI: fixed comprobante attributes, one placeholder concept and the Pagos
    /// 2.0 complement built from myregistro, then seals and saves the same way CrearCFD does.
    /// parametros is read by character position and must have at least six characters.
    /// </summary>
    public static void CrearComplemento(string RutaXML, DataTable myregistro, string parametros)
    {
        // Crear DOM
        m_xmlDOM = CrearDOM();

        // Nodo comprobante
        XmlElement nodoComprobante = CrearNodoComplemento();
        m_xmlDOM.AppendChild(nodoComprobante);
        IndentarNodo(nodoComprobante);

        //Codigo agregado para el complemento de pagos
        if (rutinamodule1.Module1.UUIDCancelado.Length > 15)
        {
            CrearNodocomplemnentocancelado(nodoComprobante);
            IndentarNodo(nodoComprobante);
        }


        // Nodo Emisor
        CrearNodoEmisor(nodoComprobante);
        IndentarNodo(nodoComprobante);

        // Nodo Receptor
        CrearNodoReceptor(nodoComprobante);
        IndentarNodo(nodoComprobante);

        // Nodo Conceptos
        CrearNodoConceptosComplemento(nodoComprobante);
        IndentarNodo(nodoComprobante);

        // COmplemento de Pagos
        CrearNodoComplementoPago(nodoComprobante, myregistro, parametros);
        IndentarNodo(nodoComprobante);

        // Nodo timbre fiscal
        SellarCFD(nodoComprobante);
        //Rectificamos el nombre del schema. Si no se hace esto, el timbrado no funciona.
        m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("schemaLocation", "xsi:schemaLocation").ToString();
        // Guardar el xml

        m_xmlDOM.Save(RutaXML);
    }

    /// <summary>
    /// Builds pago20:Pagos with Totales and a single Pago holding one DoctoRelacionado per row of
    /// dataregistro. Only rows with c_objetoimp "02" feed the tax totals and tax nodes; other rows
    /// give a DoctoRelacionado with no tax data.
    /// </summary>
    private static XmlNode CrearNodoComplementoPago(XmlNode Nodo,DataTable dataregistro,string elparametro)
    {
        
        //comprobante de pago xml

        XmlElement noComplementoPagoss = m_xmlDOM.CreateElement("cfdi:Complemento", URI_SAT);
        XmlElement noComplementop = m_xmlDOM.CreateElement("pago20:Pagos", "http://www.sat.gob.mx/Pagos20");
        XmlElement noTotalesp = m_xmlDOM.CreateElement("pago20:Totales", "http://www.sat.gob.mx/Pagos20");
        XmlElement noPagop = m_xmlDOM.CreateElement("pago20:Pago", "http://www.sat.gob.mx/Pagos20");
        XmlElement noImpuestosP = m_xmlDOM.CreateElement("pago20:ImpuestosP", "http://www.sat.gob.mx/Pagos20");
        XmlElement noTrasladosP = m_xmlDOM.CreateElement("pago20:TrasladosP", "http://www.sat.gob.mx/Pagos20");
        XmlElement noTrasladoP = m_xmlDOM.CreateElement("pago20:TrasladoP", "http://www.sat.gob.mx/Pagos20");
        XmlElement noRetencionesP = m_xmlDOM.CreateElement("pago20:RetencionesP", "http://www.sat.gob.mx/Pagos20");
        double vargranBase = 0;

        string ToStr;

        noComplementop.SetAttribute("Version", "2.0");
        noComplementoPagoss.AppendChild(noComplementop);
        IndentarNodo(noComplementop);

        // "{0:N}" gives two decimals with group separators in the current culture, and removing
        // "," leaves a plain number: 12345.678 becomes "12,345.68", then "12345.68". This relies
        // on a culture where "," is the group separator and "." the decimal point.
        ToStr = String.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFactura, 2));
        ToStr = ToStr.Replace(",", "");
        noTotalesp.SetAttribute("MontoTotalPagos", ToStr);




        bool incluye = false;
        bool incluye2 = false;
        bool incluye3 = false;
        bool incluye4 = false;


        double varbase = 0, varimpuestoiva = 0, varbaseiva = 0, varbaseiva2 = 0;
        double vartotaliva = 0, vartotalisr = 0;
        for (int t = 0; t < dataregistro.Rows.Count; t++)
        {

            // First pass: totals over all rows for the Totales node. Exempt rows add their bruto
            // to the exempt base; the other rows add pagoiva to the IVA total and bruto to the
            // taxed base.
            if (dataregistro.Rows[t]["c_objetoimp"].ToString() == "02")
            {
                vartotalisr = vartotalisr + Convert.ToDouble(dataregistro.Rows[t]["pagoisrret"].ToString());
                vartotaliva = vartotaliva + Convert.ToDouble(dataregistro.Rows[t]["pagoivaret"].ToString());
                if (dataregistro.Rows[t]["impuestoiva"].ToString() == "Exento")
                {
                    varbaseiva2=varbaseiva2+Convert.ToDouble(dataregistro.Rows[t]["bruto"].ToString());
                    incluye3 = true;
                }
                else
                {
                    varimpuestoiva = varimpuestoiva + Convert.ToDouble(dataregistro.Rows[t]["pagoiva"].ToString());
                    varbase= varbase+Math.Round((Convert.ToDouble(dataregistro.Rows[t]["imppagado"].ToString()) / 1.16), 2);
                    varbaseiva = varbaseiva + Convert.ToDouble(dataregistro.Rows[t]["bruto"].ToString());
                }
                incluye = true;
            }
        }

      

        if (incluye)
        {
            // The 16% base and IVA totals are written only when some IVA was charged. If every row
            // is exempt, only TotalTrasladosBaseIVAExento is written.
            if (varimpuestoiva>0)
            {
                
                ToStr = String.Format("{0:N}", Math.Round(varbaseiva, 2));
                ToStr = ToStr.Replace(",", "");
                noTotalesp.SetAttribute("TotalTrasladosBaseIVA16", ToStr);

                ToStr = String.Format("{0:N}", Math.Round(varimpuestoiva, 2));
                ToStr = ToStr.Replace(",", "");
                noTotalesp.SetAttribute("TotalTrasladosImpuestoIVA16", ToStr);

            }

            if (incluye3)
            {
                ToStr = String.Format("{0:N}", Math.Round(varbaseiva2, 2));
                ToStr = ToStr.Replace(",", "");
                noTotalesp.SetAttribute("TotalTrasladosBaseIVAExento", ToStr);

            }
        }
        
        
        
        
        if (vartotalisr > 0)
        {
            ToStr = String.Format("{0:N}", Math.Round(vartotalisr, 2));
            ToStr = ToStr.Replace(",", "");
            noTotalesp.SetAttribute("TotalRetencionesISR", ToStr);

        }

     
        if (vartotaliva > 0)
        {
            ToStr = String.Format("{0:N}", Math.Round(vartotaliva, 2));
            ToStr = ToStr.Replace(",", "");
            noTotalesp.SetAttribute("TotalRetencionesIVA", ToStr);
            incluye4 = true;

        }
        noComplementop.AppendChild(noTotalesp);
        IndentarNodo(noComplementop);

        string x3 = rutinamodule1.Module1.FechaEmision;
        // FechaEmision must be laid out as "dd/MM/yyyy HH:mm:ss", at least 19 characters, and is
        // rearranged by position into "yyyy-MM-ddTHH:mm:ss". The result is also stored back into
        // FechaPago.
        string fechaXs = $"{x3.Substring(6, 4)}-{x3.Substring(3, 2)}-{x3.Substring(0, 2)}T{x3.Substring(11, 8)}";
        rutinamodule1.Module1.FechaPago = fechaXs;
        noPagop.SetAttribute("FechaPago", fechaXs);
        noPagop.SetAttribute("FormaDePagoP", rutinamodule1.Module1.FormaDePago);
        noPagop.SetAttribute("MonedaP", rutinamodule1.Module1.MonedaPago);
        if (rutinamodule1.Module1.MonedaPago == "MXN") noPagop.SetAttribute("Monto", ToStr);
        noPagop.SetAttribute("TipoCambioP", rutinamodule1.Module1.TipoCambioP);

        // Monto always ends as TotalFacturacomplemento. For MXN, SetAttribute replaces the value
        // set above and keeps the attribute where it was first added.
        ToStr = String.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFacturacomplemento, 2));
        ToStr = ToStr.Replace(",", "");
        noPagop.SetAttribute("Monto", ToStr);
        noPagop.SetAttribute("NumOperacion", rutinamodule1.Module1.NumOperacion.ToString());


        //inserta datos
        if (elparametro.Substring(1,1) == "1") noPagop.SetAttribute("CtaBeneficiario", rutinamodule1.Module1.ctabeneficiario);
        // Together with the line above, parametros is read as flags at positions 1, 2, 4 and 5,
        // for CtaBeneficiario, RfcEmisorCtaBen, CtaOrdenante and RfcEmisorCtaOrd; positions 0 and
        // 3 are not read. For "010010" only CtaBeneficiario and CtaOrdenante are written.
        if (elparametro.Substring(2,1) == "1") noPagop.SetAttribute("RfcEmisorCtaBen", rutinamodule1.Module1.rfcemisorctaben);
        if (elparametro.Substring(4,1) == "1") noPagop.SetAttribute("CtaOrdenante", rutinamodule1.Module1.ctaordenante);
        if (elparametro.Substring(5,1) == "1") noPagop.SetAttribute("RfcEmisorCtaOrd", rutinamodule1.Module1.rfcemisorctaord);
        if (rutinamodule1.Module1.NomBancoOrdExt.Length > 0) noPagop.SetAttribute("NomBancoOrdExt", rutinamodule1.Module1.NomBancoOrdExt);

        noComplementop.AppendChild(noPagop);

        int i;
        double varetenced = 0;
        double varimporte5 = 0, varbaseiva4 = 0;
        double vartotalivaret = 0;
        double ivagran16 = 0;
        bool yaestoyreten = false;


        // The per-row values are reset before the second pass. vargranBase has stayed zero since
        // its declaration, so it sums only this pass.
        i = 0;
        varbase = 0;
        varetenced = 0;
        varimporte5 = 0;
        vartotalivaret = 0;
        ivagran16 = 0;
        varbaseiva = 0;
        yaestoyreten = false;
        varbaseiva4 = 0;


        // Second pass: one DoctoRelacionado per row, each with its own ImpuestosDR, plus the
        // payment-level ImpuestosP on the last row.
        for (; i < dataregistro.Rows.Count; i++)
        {
            XmlElement xNodoDPago = m_xmlDOM.CreateElement("pago20:DoctoRelacionado", "http://www.sat.gob.mx/Pagos20");
            XmlElement xNodoIimpP = m_xmlDOM.CreateElement("pago20:ImpuestosDR", "http://www.sat.gob.mx/Pagos20");

            XmlElement myNoTrasladosDR = m_xmlDOM.CreateElement("pago20:TrasladosDR", "http://www.sat.gob.mx/Pagos20");
            XmlElement myNoTrasladoDR = m_xmlDOM.CreateElement("pago20:TrasladoDR", "http://www.sat.gob.mx/Pagos20");


            XmlElement nipRetencionesDR = m_xmlDOM.CreateElement("pago20:RetencionesDR", "http://www.sat.gob.mx/Pagos20");
           

            if (dataregistro.Rows[i]["c_objetoimp"].ToString() == "02")
            {

                varetenced = Convert.ToDouble(dataregistro.Rows[i]["pagoisrret"].ToString());
                vartotalivaret = Convert.ToDouble(dataregistro.Rows[i]["pagoivaret"].ToString());
                if (dataregistro.Rows[i]["impuestoiva"].ToString() == "Exento")
                {
                     
                    varimporte5 = Convert.ToDouble(dataregistro.Rows[i]["bruto"].ToString());
                    incluye3 = true;
                }
                else
                {
                    vartotalivaret = Convert.ToDouble(dataregistro.Rows[i]["pagoiva"].ToString());
                    ivagran16= Math.Round(Convert.ToDouble(dataregistro.Rows[i]["imppagado"].ToString()) / 1.16, 2);
                    varbaseiva = Convert.ToDouble(dataregistro.Rows[i]["bruto"].ToString());
                    // vargranBase sums bruto over taxed rows only and becomes BaseP of the
                    // payment-level traslado.
                    vargranBase = vargranBase + Convert.ToDouble(dataregistro.Rows[i]["bruto"].ToString());

                }

                incluye = true;

            }

            xNodoDPago.SetAttribute("Folio", dataregistro.Rows[i]["Folio"].ToString());

            if (dataregistro.Rows[i]["Serie"].ToString().Length>0)

            xNodoDPago.SetAttribute("Serie", dataregistro.Rows[i]["Serie"].ToString());

            varbase = Convert.ToDouble(dataregistro.Rows[i]["impsaldoinsoluto"].ToString());

            ToStr = String.Format("{0:N}", Math.Round(varbase, 2));
            ToStr = ToStr.Replace(",", "");
            xNodoDPago.SetAttribute("ImpSaldoInsoluto", ToStr);


            ToStr = String.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["imppagado"].ToString()), 2));
            ToStr = ToStr.Replace(",", "");

            xNodoDPago.SetAttribute("ImpPagado", ToStr);

           
            ToStr = String.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["impsaldoant"].ToString()), 2));
            ToStr = ToStr.Replace(",", "");

            xNodoDPago.SetAttribute("ImpSaldoAnt", ToStr);
            
            xNodoDPago.SetAttribute("NumParcialidad", dataregistro.Rows[i]["numparcialidad"].ToString());
            xNodoDPago.SetAttribute("EquivalenciaDR", "1");
            
            xNodoDPago.SetAttribute("MonedaDR", dataregistro.Rows[i]["monedadr"].ToString());
            xNodoDPago.SetAttribute("ObjetoImpDR", dataregistro.Rows[i]["c_objetoimp"].ToString());
            xNodoDPago.SetAttribute("IdDocumento", dataregistro.Rows[i]["iddocumento"].ToString());

            if (Convert.ToDouble(dataregistro.Rows[i]["pagoivaret"].ToString()) > 0)
            {
                ToStr = String.Format("{0:N}", Math.Round(varbaseiva, 2));
                ToStr = ToStr.Replace(",", "");
                IndentarNodo(nipRetencionesDR);
                xNodoIimpP.AppendChild(nipRetencionesDR);
                XmlElement nRetencionDR = m_xmlDOM.CreateElement("pago20:RetencionDR", "http://www.sat.gob.mx/Pagos20");

                nRetencionDR.SetAttribute("BaseDR", ToStr);
                nRetencionDR.SetAttribute("ImpuestoDR", "002");
                nRetencionDR.SetAttribute("TipoFactorDR", "Tasa");
              
                // porcentajeiva and porcentajeisr are percentages and are divided by 100, so
                // 10.6667 is written "0.106667". tipofactoriva further down is already a fraction,
                // so 0.16 is written "0.160000".
                nRetencionDR.SetAttribute("TasaOCuotaDR", String.Format("{0:0.000000}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["porcentajeiva"].ToString()) / 100, 6)));

                ToStr = String.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["pagoivaret"].ToString()), 2));
                // varbaseiva4 sums each row's rounded IVA retention and becomes ImporteP of the
                // payment-level IVA retention.
                varbaseiva4 = varbaseiva4 + Math.Round(Convert.ToDouble(dataregistro.Rows[i]["pagoivaret"].ToString()), 2);
                
                ToStr = ToStr.Replace(",", "");

                nRetencionDR.SetAttribute("ImporteDR", ToStr);

                nipRetencionesDR.AppendChild(nRetencionDR);
                IndentarNodo(nipRetencionesDR);

                // The element is appended to Nodo and then to xNodoIimpP. Appending moves a node,
                // so it ends inside ImpuestosDR only. The same holds for the ISR retention below.
                Nodo.AppendChild(nipRetencionesDR);
                
                xNodoIimpP.AppendChild(nipRetencionesDR);
                yaestoyreten = true;
            }


            if (Convert.ToDouble(dataregistro.Rows[i]["pagoisrret"].ToString()) > 0)
            {
                ToStr = String.Format("{0:N}", Math.Round(varbaseiva, 2));
                ToStr = ToStr.Replace(",", "");

                IndentarNodo(nipRetencionesDR);
                xNodoIimpP.AppendChild(nipRetencionesDR);
                XmlElement nRetencionDR = m_xmlDOM.CreateElement("pago20:RetencionDR", "http://www.sat.gob.mx/Pagos20");
                nRetencionDR.SetAttribute("BaseDR", ToStr);
                nRetencionDR.SetAttribute("ImpuestoDR", "001");
                nRetencionDR.SetAttribute("TipoFactorDR", "Tasa");

                nRetencionDR.SetAttribute("TasaOCuotaDR", String.Format("{0:0.000000}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["porcentajeisr"].ToString()) / 100, 6)));

                ToStr = String.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["pagoisrret"].ToString()), 2));
                ToStr = ToStr.Replace(",", "");

                nRetencionDR.SetAttribute("ImporteDR", ToStr);

                nipRetencionesDR.AppendChild(nRetencionDR);
                
                IndentarNodo(nipRetencionesDR);

                Nodo.AppendChild(nipRetencionesDR);
                
                xNodoIimpP.AppendChild(nipRetencionesDR);
                yaestoyreten = true;
            }
            
            
            if (dataregistro.Rows[i]["c_objetoimp"].ToString() == "02")
            {
                
                double vartotalivagral = Math.Round(varbaseiva, 2);

                if (dataregistro.Rows[i]["impuestoiva"].ToString() != "Exento")
                {
                    ToStr = String.Format("{0:N}", (vartotalivagral));
                    ToStr = ToStr.Replace(",", "");

                    myNoTrasladoDR.SetAttribute("BaseDR", ToStr);

                    myNoTrasladoDR.SetAttribute("ImpuestoDR", "002");
                    myNoTrasladoDR.SetAttribute("TipoFactorDR", "Tasa");
                    myNoTrasladoDR.SetAttribute("TasaOCuotaDR", String.Format("{0:0.000000}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["tipofactoriva"].ToString()), 6)));

                    ToStr = String.Format("{0:N}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["pagoiva"].ToString()), 2));
                    ToStr = ToStr.Replace(",", "");

                    myNoTrasladoDR.SetAttribute("ImporteDR", ToStr);
                }
                else
                { 
                 //El producto es excento

                    ToStr = String.Format("{0:N}", (varimporte5));
                    ToStr = ToStr.Replace(",", "");

                    myNoTrasladoDR.SetAttribute("BaseDR", ToStr);

                    myNoTrasladoDR.SetAttribute("ImpuestoDR", "002");

                    myNoTrasladoDR.SetAttribute("TipoFactorDR", "Exento");

                }

                myNoTrasladosDR.AppendChild(myNoTrasladoDR);
                xNodoIimpP.AppendChild(myNoTrasladosDR);
                yaestoyreten = true;
            }

         // yaestoyreten is never reset inside the loop, so once any row sets it, every later row
         // attaches its ImpuestosDR too. xNodoDPago is appended here and again just after; the
         // second append moves it to where it already is, so each DoctoRelacionado appears once.
         if (yaestoyreten||dataregistro.Rows[i]["c_objetoimp"].ToString()=="02")
           {

                xNodoDPago.AppendChild(xNodoIimpP);
                noPagop.AppendChild(xNodoDPago);
                IndentarNodo(noPagop);
            }

            noPagop.AppendChild(xNodoDPago);


            // ImpuestosP is built only on the last row. Whether its RetencionP and TrasladoP
            // entries appear depends on that row's pagoivaret, pagoisrret, c_objetoimp and
            // impuestoiva, while their amounts come from totals over all rows.
            if (i == (dataregistro.Rows.Count -1))
            {
                if (Convert.ToDouble(dataregistro.Rows[i]["pagoivaret"].ToString()) > 0)
                {


                    ToStr = String.Format("{0:N}", Math.Round(varbaseiva, 2));
                    ToStr = ToStr.Replace(",", "");

                    IndentarNodo(noRetencionesP);
                    xNodoIimpP.AppendChild(noRetencionesP);
                    XmlElement nRetencionP = m_xmlDOM.CreateElement("pago20:RetencionP", "http://www.sat.gob.mx/Pagos20");
                    nRetencionP.SetAttribute("ImpuestoP", "002");

                    ToStr = String.Format("{0:N}", varbaseiva4);
                    ToStr = ToStr.Replace(",", "");

                    nRetencionP.SetAttribute("ImporteP", ToStr);

                    noRetencionesP.AppendChild(nRetencionP);
                    noImpuestosP.AppendChild(noRetencionesP);
                    yaestoyreten = true;


                }


                if (Convert.ToDouble(dataregistro.Rows[i]["pagoisrret"].ToString()) > 0 && (!incluye2))
                {


                    ToStr = String.Format("{0:N}", Math.Round(varbaseiva), 2);
                    ToStr = ToStr.Replace(",", "");

                    IndentarNodo(noRetencionesP);
                    xNodoIimpP.AppendChild(noRetencionesP);
                    XmlElement nRetencionP = m_xmlDOM.CreateElement("pago20:RetencionP", "http://www.sat.gob.mx/Pagos20");
                    nRetencionP.SetAttribute("ImpuestoP", "001");

                    // ImporteP for ISR is vartotalisr from the first pass, the sum over all "02"
                    // rows.
                    ToStr = String.Format("{0:N}", Math.Round(vartotalisr, 2));
                    ToStr = ToStr.Replace(",", "");

                    nRetencionP.SetAttribute("ImporteP", ToStr);

                    noRetencionesP.AppendChild(nRetencionP);
                    noImpuestosP.AppendChild(noRetencionesP);
                    incluye2 = true;

                }

                if (dataregistro.Rows[i]["c_objetoimp"].ToString() == "02")
                {
                    if (dataregistro.Rows[i]["impuestoiva"].ToString() != "Exento")
                    {
                        // BaseP is the summed taxed bruto, and ImporteP is the IVA total from the
                        // first pass.
                        ToStr = String.Format("{0:N}", vargranBase);
                        ToStr = ToStr.Replace(",", "");
                        noTrasladoP.SetAttribute("BaseP", ToStr);
                        noTrasladoP.SetAttribute("ImpuestoP", "002");
                        noTrasladoP.SetAttribute("TipoFactorP", "Tasa");
                        noTrasladoP.SetAttribute("TasaOCuotaP", String.Format("{0:0.000000}", Math.Round(Convert.ToDouble(dataregistro.Rows[i]["tipofactoriva"].ToString()), 6)));

                        ToStr = String.Format("{0:N}", Math.Round(varimpuestoiva, 2));
                        ToStr = ToStr.Replace(",", "");

                        noTrasladoP.SetAttribute("ImporteP", ToStr);
                    }
                    else
                    {
                        ToStr = String.Format("{0:N}", (varbaseiva2));
                        ToStr = ToStr.Replace(",", "");

                        noTrasladoP.SetAttribute("BaseP", ToStr);

                        noTrasladoP.SetAttribute("ImpuestoP", "002");

                        noTrasladoP.SetAttribute("TipoFactorP", "Exento");
                    }
                    noTrasladosP.AppendChild(noTrasladoP);
                    noImpuestosP.AppendChild(noTrasladosP);
                    incluye2 = true;
                }

                // ImpuestosP joins Pago only if some row produced a tax node.
                if (yaestoyreten)
                {
                    noPagop.AppendChild(noImpuestosP);

                    IndentarNodo(noPagop);
                }


            }


            }
        
        Nodo.AppendChild(noComplementoPagoss);
        return Nodo;
    }


    /// <summary>
    /// A payment CFDI carries a single fixed concept: quantity 1, zero value and amount, ObjetoImp
    /// "01". Nothing here depends on the documents being paid.
    /// </summary>
    private static XmlNode CrearNodoConceptosComplemento(XmlNode Nodo)
    {
        // Crear elemento Conceptos
        XmlElement nodoConceptos = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);
        IndentarNodo(nodoConceptos);

        // Especificar el concepto
        XmlElement nodoConceptos2 = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);

        nodoConceptos2.SetAttribute("Cantidad", "1");
        nodoConceptos2.SetAttribute("Descripcion", "Pago");

        nodoConceptos2.SetAttribute("ValorUnitario", "0");
        nodoConceptos2.SetAttribute("Importe", "0");
        nodoConceptos2.SetAttribute("ClaveUnidad", "ACT");
        nodoConceptos2.SetAttribute("ClaveProdServ", "84111506");
        nodoConceptos2.SetAttribute("ObjetoImp", "01");


        // Agregar concepto
        nodoConceptos.AppendChild(nodoConceptos2);
        IndentarNodo(nodoConceptos);
        nodoConceptos2 = null;

        Nodo.AppendChild(nodoConceptos);
        return Nodo;
    }




    public static XmlElement CrearNodoComplemento()
    {
        XmlElement Nodo = m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);

        // Añadir los atributos
        CrearAtributosComplemento(Nodo);

        return Nodo;
    }

    /// <summary>
    /// Fixed attributes for a payment CFDI: Serie "A", SubTotal and Total "0", Moneda "XXX",
    /// TipoDeComprobante "P". As a side effect, VersionFE is set to "4.0".
    /// </summary>
    private static XmlElement CrearAtributosComplemento(XmlElement Nodo)
    {
        
        // Ligar a las instancias necesarias de validación
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);

        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

        Nodo.SetAttribute("xmlns:pago20", "http://www.sat.gob.mx/Pagos20");
       
        Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd http://www.sat.gob.mx/Pagos20 http://www.sat.gob.mx/sitio_internet/cfd/Pagos/Pagos20.xsd");

        rutinamodule1.Module1.VersionFE = "4.0";
       
        Nodo.SetAttribute("Version", rutinamodule1.Module1.VersionFE.ToString());
        

        Nodo.SetAttribute("Serie", "A");
        
        Nodo.SetAttribute("Folio", rutinamodule1.Module1.NumeroFactura.ToString());
        // Format "s" gives local time as yyyy-MM-ddTHH:mm:ss, with no offset.
        Nodo.SetAttribute("Fecha", System.DateTime.Now.ToString("s"));

        Nodo.SetAttribute("SubTotal","0");
    
        
         Nodo.SetAttribute("Total","0");

        Nodo.SetAttribute("TipoDeComprobante", "P");
        Nodo.SetAttribute("Exportacion", "01");
        Nodo.SetAttribute("Moneda", "XXX");


        Nodo.SetAttribute("LugarExpedicion", rutinamodule1.Module1.LugarDeExpedicion.ToString());
        // NoCertificado, Certificado and Sello are created empty here, so SellarCFD later replaces
        // their values in place and the attribute order set here is kept.
        Nodo.SetAttribute("NoCertificado", "");
        Nodo.SetAttribute("Certificado", "");
        Nodo.SetAttribute("Sello", "");
        return Nodo;
    }

    /// <summary>
    /// Creates a new document holding only the XML declaration; Save uses the utf-8 encoding named
    /// here.
    /// </summary>
    public static XmlDocument CrearDOM()
    {
        XmlDocument Dom = new XmlDocument();

        // Crear el nodo del XML
        XmlNode nodo;

        // Primero, añadimos un nodo de tipo ProcessingInstruction XML declaration
        //   <?xml version="1.0"?>
        nodo = Dom.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
        Dom.AppendChild(nodo);
        nodo = null;


        return Dom;
    }

    public static XmlElement CrearNodoComprobante()
    {
        XmlElement Nodo = m_xmlDOM.CreateElement("cfdi", "Comprobante", URI_SAT);

        // Añadir los atributos
        CrearAtributosComprobante(Nodo);

        return Nodo;
    }

    private static XmlElement CrearAtributosComprobante(XmlElement Nodo)
    {
        // Ligar a las instancias necesarias de validación
        Nodo.SetAttribute("xmlns:cfdi", URI_SAT);
        //   xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"
        Nodo.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        if (rutinamodule1.Module1.boollocal)
        Nodo.SetAttribute("xmlns:implocal", "http://www.sat.gob.mx/implocal");

        bool hayconstruccion = false;
        bool hayaddendacp = false;
        // Each SetAttribute on xsi:schemaLocation replaces the previous value, so only one schema
        // pair survives. Construccion alone gives the construccion schemas, and a non-empty
        // RefAddenda overrides that with CartaPorte31. With neither, boollocal picks implocal, and
        // otherwise the CartaPorte31 pair is written.
        if (test2.milibreria.Complemento_Construccion == "Si")
        {
            hayconstruccion = true;
            Nodo.SetAttribute("xmlns:servicioparcial", "http://www.sat.gob.mx/servicioparcialconstruccion");
            Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd http://www.sat.gob.mx/servicioparcialconstruccion http://www.sat.gob.mx/sitio_internet/cfd/servicioparcialconstruccion/servicioparcialconstruccion.xsd");
        }
        if (rutinamodule1.Module1.RefAddenda.Length > 0)
        {
            hayaddendacp = true;

            Nodo.SetAttribute("xmlns:cartaporte31", "http://www.sat.gob.mx/CartaPorte31");
            Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd http://www.sat.gob.mx/CartaPorte31 http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte31.xsd");
        }

        if (!hayconstruccion)
        {

            if (rutinamodule1.Module1.boollocal)
            Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd http://www.sat.gob.mx/implocal http://www.sat.gob.mx/sitio_internet/cfd/implocal/implocal.xsd");
        else
            Nodo.SetAttribute("xsi:schemaLocation", "http://www.sat.gob.mx/cfd/4 http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd  http://www.sat.gob.mx/CartaPorte31 http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte31.xsd");
        
    }

        rutinamodule1.Module1.VersionFE = "4.0";
      
        Nodo.SetAttribute("Version", rutinamodule1.Module1.VersionFE.ToString());

        // Serie y folio
        Nodo.SetAttribute("Serie", test2.milibreria.SerieEmpresa);
        Nodo.SetAttribute("Folio", rutinamodule1.Module1.NumeroFactura.ToString());

        //Poner condiciones de credito si es que hay

        if (rutinamodule1.Module1.diascredito != "0") 
        {
            // A value other than "0" is rewritten in shared state, so "30" becomes "CREDITO 30
            // DIAS". Running this again on the same value gives "CREDITO CREDITO 30 DIAS DIAS".
            rutinamodule1.Module1.diascredito = "CREDITO "+rutinamodule1.Module1.diascredito + " DIAS";
            Nodo.SetAttribute("CondicionesDePago", rutinamodule1.Module1.diascredito);
        }



        // Fecha (formato: 2004-01-26T15:20:12)
        Nodo.SetAttribute("Fecha", System.DateTime.Now.ToString("s"));
        Nodo.SetAttribute("FormaPago", rutinamodule1.Module1.FormaDePago.ToString());

        // Subtotal formateado a dos decimales (sin comas ni puntos para millares)
        Nodo.SetAttribute("SubTotal", String.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.SubtotalFactura.ToString())));
        // Descuento is always written; it is "0.00" when there is no discount.
        Nodo.SetAttribute("Descuento", String.Format("{0:0.00}", rutinamodule1.Module1.DescuentoFactura));
        double vartotalfactura = rutinamodule1.Module1.SubtotalFactura + Math.Round(rutinamodule1.Module1.IvaFactura,2) - rutinamodule1.Module1.RetencionIsr - rutinamodule1.Module1.RetencionIva - rutinamodule1.Module1.DescuentoFactura - rutinamodule1.Module1.implocalglobal;

        // Total is TotalFactura as supplied; it is not recomputed here.
        Nodo.SetAttribute("Total", String.Format("{0:0.00}", rutinamodule1.Module1.TotalFactura));

        string aa = "";
        // "1", "INGRESO" in any case, or "I" gives "I"; "2", "EGRESO" or "E" gives "E". Any other
        // value leaves TipoDeComprobante empty.
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "1") aa = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "2") aa = "E";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString().ToUpper() == "INGRESO") aa = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString().ToUpper() == "EGRESO") aa = "E";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "I") aa = "I";
        if (rutinamodule1.Module1.TipoDeComprobante.ToString() == "E") aa = "E";
        Nodo.SetAttribute("TipoDeComprobante", aa);


        Nodo.SetAttribute("Exportacion", "01");

        Nodo.SetAttribute("MetodoPago", rutinamodule1.Module1.MetodoDePago);

        Nodo.SetAttribute("Moneda", rutinamodule1.Module1.MonedaPago);
        // si no hay tipo de cambio anotar 1 si hay tipo de cambio dos decimales
        if (rutinamodule1.Module1.MonedaPago=="MXN")
        {
            // For MXN the exchange rate is always "1". Otherwise TipoCambio is parsed with the
            // current culture and written with two decimals, so 17.2345 is written "17.23".
            Nodo.SetAttribute("TipoCambio", "1");
        }
        else
        Nodo.SetAttribute("TipoCambio", String.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.TipoCambio)));

        rutinamodule1.Module1.TC4DIG = "";
     
        // algunos datos más del emisor
        Nodo.SetAttribute("LugarExpedicion", rutinamodule1.Module1.LugarDeExpedicion.ToString());
        Nodo.SetAttribute("NoCertificado", "");
        Nodo.SetAttribute("Certificado", "");

        // Código para el sello que no obligatoriamente debe estar en el momento de timbrar
        // ya que el nodo del sello debe existir
        Nodo.SetAttribute("Sello", "");

        return Nodo;
    }

    private static XmlNode CrearNodoEmisor(XmlNode Nodo)
    {
        // Crear elemento Emisor
        XmlElement nodoEmisor = m_xmlDOM.CreateElement("cfdi", "Emisor", URI_SAT);

        nodoEmisor.SetAttribute("Nombre", rutinamodule1.Module1.EmisorNombre);
        nodoEmisor.SetAttribute("Rfc", rutinamodule1.Module1.EmisorRfc);
        nodoEmisor.SetAttribute("RegimenFiscal", rutinamodule1.Module1.RegimenFiscal);

        // Añadir nodo emisor a comprobante
        Nodo.AppendChild(nodoEmisor);
      
        return Nodo;
    }

    private static XmlNode CrearNodoReceptor(XmlNode Nodo)
    {
        XmlElement nodoReceptor = m_xmlDOM.CreateElement("cfdi", "Receptor", URI_SAT);

        
        nodoReceptor.SetAttribute("Nombre", rutinamodule1.Module1.ReceptorNombre);
        nodoReceptor.SetAttribute("Rfc", rutinamodule1.Module1.ReceptorRfc);
        nodoReceptor.SetAttribute("DomicilioFiscalReceptor", rutinamodule1.Module1.DomicilioFiscalReceptor);
        // The generic RFC always gets the fixed regime and use values below instead of the
        // customer's own.
        if(rutinamodule1.Module1.ReceptorRfc == "XAXX010101000")
        {
            nodoReceptor.SetAttribute("RegimenFiscalReceptor","616");
            nodoReceptor.SetAttribute("UsoCFDI", "S01");
        }
        else
        {
            nodoReceptor.SetAttribute("RegimenFiscalReceptor", rutinamodule1.Module1.RegimenFiscalReceptor);
            // Only queserie "1" or "FACTURA" keeps the customer's UsoCFDI; any other value writes
            // "CP01".
            if (rutinamodule1.Module1.queserie=="1" || rutinamodule1.Module1.queserie=="FACTURA")
            nodoReceptor.SetAttribute("UsoCFDI", rutinamodule1.Module1.usocfdi);
            else
            nodoReceptor.SetAttribute("UsoCFDI", "CP01");
        }

        // ResidenciaFiscal is written only together with NumRegIdTrib.
        if (!string.IsNullOrEmpty(rutinamodule1.Module1.NumRegIdTrib))
        {
            nodoReceptor.SetAttribute("ResidenciaFiscal", rutinamodule1.Module1.ResidenciaFiscal);
            nodoReceptor.SetAttribute("NumRegIdTrib", rutinamodule1.Module1.NumRegIdTrib);
        }
        // Añadir nodo receptor
        Nodo.AppendChild(nodoReceptor);
        return Nodo;
    }
    /// <summary>
    /// Lenient parse: null, blank text and text that fails to parse all give 0. Commas and spaces
    /// are removed first, so "1,234.50 " gives 1234.5; a comma is only ever treated as a group
    /// separator.
    /// </summary>
    private static double retornanumero_(string texto)
    {
        if (texto is null)
        {
            return (Convert.ToDouble("0.00"));
        }

        if (texto.Contains(","))
        {
            texto = texto.Replace(",", "");
        }
        if (texto.Contains(" "))
        {
            texto = texto.Replace(" ", "");
        }
        try
        {
            double k = Convert.ToDouble(texto);
            return (k);
        }
        catch
        {
            return (Convert.ToDouble("0.00"));
        }
    }
    /// <summary>
    /// Builds one Concepto per entry of Cantidad. Every parallel list read by index below must hold
    /// at least that many items.
    /// </summary>
    private static XmlNode CrearNodoConceptos(XmlNode Nodo)
    {
        //Agregar el nodo conceptos con los nodos hijos concepto
        XmlElement nodoConceptos = m_xmlDOM.CreateElement("cfdi", "Conceptos", URI_SAT);

        IndentarNodo(nodoConceptos);
        string formatodecimal = "";
        // With nodecimas 6, 2.5 is written "2.500000"; any other value falls back to two decimals,
        // "2.50".
        if (nodecimas == 6) formatodecimal = "{0:0.000000}";
        else
            formatodecimal = "{0:0.00}";
        double vartotaliva = 0;
        double vartotalivagral = 0;
        for (int i = 0; i < rutinamodule1.Module1.Cantidad.Count; i++)
        {

            // Especificar el concepto
            XmlElement nodoConceptos2 = m_xmlDOM.CreateElement("cfdi", "Concepto", URI_SAT);


            nodoConceptos2.SetAttribute("Cantidad", String.Format(formatodecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Cantidad[i].ToString()), 6)));
            nodoConceptos2.SetAttribute("Descripcion", rutinamodule1.Module1.Descripcion[i].ToString());
            nodoConceptos2.SetAttribute("Unidad", rutinamodule1.Module1.FacUnidad[i].ToString());

            nodoConceptos2.SetAttribute("ValorUnitario", String.Format(formatodecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.ValorUnitario[i].ToString()), 6)));

            // Importe is recomputed as ValorUnitario × Cantidad instead of being read from the
            // Importe list, which the tax Base uses. For example, 3 × 12.5 is written "37.500000".
            double countitem= Convert.ToDouble(rutinamodule1.Module1.ValorUnitario[i].ToString())* Convert.ToDouble(rutinamodule1.Module1.Cantidad[i].ToString());

            nodoConceptos2.SetAttribute("Importe", String.Format(formatodecimal, Math.Round(countitem, 6)));
            vartotalivagral = vartotalivagral + Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6);

            double vitemdescu = retornanumero_(rutinamodule1.Module1.descuentoItem[i].ToString()); 

            // Descuento is copied as stored text, without reformatting, and only when non-empty.
            if (rutinamodule1.Module1.descuentoItem[i].ToString().Length!=0) nodoConceptos2.SetAttribute("Descuento", rutinamodule1.Module1.descuentoItem[i].ToString());
            
            nodoConceptos2.SetAttribute("ClaveUnidad", rutinamodule1.Module1.ClaveUnidad[i].ToString());
            if (rutinamodule1.Module1.ClaveXM[i].ToString().Length > 0) nodoConceptos2.SetAttribute("NoIdentificacion", rutinamodule1.Module1.ClaveXM[i].ToString());
            nodoConceptos2.SetAttribute("ClaveProdServ", rutinamodule1.Module1.ClaveProdServ[i].ToString());
            nodoConceptos2.SetAttribute("ObjetoImp", rutinamodule1.Module1.ObjetoImp[i].ToString());

            XmlElement nodoConceptoimpuestos = null;

            
            // nodoConceptoimpuestos exists only when the first test below holds. The Traslados and
            // Retenciones blocks run under narrower tests, and the final append repeats the same
            // test, so all of them have to change together.
            if (rutinamodule1.Module1.ObjetoImp[i].ToString() != "01")
            {
                if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIsr.ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIva) > 0 || rutinamodule1.Module1.ivaexento>0)
                {
                    nodoConceptoimpuestos = m_xmlDOM.CreateElement("cfdi:Impuestos", URI_SAT);
                }


                if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) > 0 || rutinamodule1.Module1.ivaexento>0)
                {
                    XmlElement nodoImpuestosTradlado = m_xmlDOM.CreateElement("cfdi:Traslados", URI_SAT);


                    XmlElement nodoTraslado3 = m_xmlDOM.CreateElement("cfdi:Traslado", URI_SAT);




                    nodoTraslado3.SetAttribute("Impuesto", rutinamodule1.Module1.ImpuestoXML[i].ToString());

                    nodoTraslado3.SetAttribute("TipoFactor", rutinamodule1.Module1.TasaoFactorXML[i].ToString());

                    if (rutinamodule1.Module1.TasaoFactorXML[i].ToString() != "Exento")
                    {
                        // An ivaXML of exactly -0.9999 leaves out TasaOCuota and the traslado
                        // Importe, while Impuesto, TipoFactor and Base are still written.
                        if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) != -0.9999)
                        nodoTraslado3.SetAttribute("TasaOCuota", String.Format("{0:0.000000}", Math.Round(Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()), 6)));
                    }

                    double impise = (Math.Round(rutinamodule1.Module1.PorcentajeIva, 6)) * Convert.ToDouble(rutinamodule1.Module1.Importe[i]);

                    

                    impise = Math.Round(impise, 6);

                    if (rutinamodule1.Module1.TasaoFactorXML[i].ToString() != "Exento")
                    {
                        if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) != -0.9999)
                        {
                            // ivaXML is a fraction here: Importe 100 × 0.16 gives 16, written
                            // "16.000000", after rounding to nodecimas places.
                            double importetraslado = Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()) * Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString());

                            importetraslado = Math.Round(importetraslado, nodecimas);
                            if (importetraslado == 0 || importetraslado == 0.0)
                                nodoTraslado3.SetAttribute("Importe", String.Format(formatodecimal, 0.0));
                            else
                                nodoTraslado3.SetAttribute("Importe", String.Format(formatodecimal, importetraslado));

                            vartotaliva = vartotaliva + importetraslado;
                        }
                    }

                    // This method only adds to sumaimporteiva, starting from whatever value it
                    // already held.
                    rutinamodule1.Module1.sumaimporteiva = rutinamodule1.Module1.sumaimporteiva + impise;
                    vartotalivagral = vartotalivagral + Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString());
                    nodoTraslado3.SetAttribute("Base", String.Format(formatodecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6)));

                    nodoImpuestosTradlado.AppendChild(nodoTraslado3);

                    



                    nodoConceptoimpuestos.AppendChild(nodoImpuestosTradlado);

                }

                // The outer test uses the invoice-wide RetencionIsr and RetencionIva, but each
                // Retencion is written only when this concept's own ISRRetenido or IVARetenido is
                // positive.
                if (Convert.ToDouble(rutinamodule1.Module1.RetencionIsr.ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIva) > 0)
                {
                    XmlElement nodoretencion = m_xmlDOM.CreateElement("cfdi", "Retenciones", URI_SAT);

                    //retencion isr para cada concepto
                    if (Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i].ToString()) > 0)
                    {
                        IndentarNodo(nodoretencion);
                        nodoConceptoimpuestos.AppendChild(nodoretencion);

                        XmlElement nodoretenciones3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                        nodoretenciones3.SetAttribute("Impuesto", "001");

                        nodoretenciones3.SetAttribute("Importe", String.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i].ToString())));

                        nodoretenciones3.SetAttribute("TasaOCuota", String.Format("{0:0.000000}", rutinamodule1.Module1.TasaRetencionIsr));
                        nodoretenciones3.SetAttribute("TipoFactor", "Tasa");
                        nodoretenciones3.SetAttribute("Base", String.Format("{0:0.00}", Convert.ToDouble(rutinamodule1.Module1.Importe[i])));
                       
                        nodoretencion.AppendChild(nodoretenciones3);
                        IndentarNodo(nodoretencion);
                        // Appending to Nodo and then to nodoConceptoimpuestos moves the element,
                        // so Retenciones ends up only inside the concept's Impuestos.
                        Nodo.AppendChild(nodoretencion);
                        nodoConceptoimpuestos.AppendChild(nodoretencion);

                    }

                    //retencion iva para cada concepto
                    if (Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString())>0)
                    {
                        IndentarNodo(nodoretencion);
                        nodoConceptoimpuestos.AppendChild(nodoretencion);
                        XmlElement nodoretenciones3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);

                        nodoretenciones3 = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                        


                        nodoretenciones3.SetAttribute("Impuesto", "002");

                        // IVARetenido is a percentage. 10.6667 gives TasaOCuota "0.106667", and on
                        // an Importe of 1000 the retention is 106.667, written "106.667000".
                        double xxvalor = Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString()) / 100;
                        double xxvalor2= Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()) * (Convert.ToDouble(rutinamodule1.Module1.IVARetenido[i].ToString()) / 100);
                        nodoretenciones3.SetAttribute("Importe", String.Format("{0:0.000000}", xxvalor2));

                        nodoretenciones3.SetAttribute("TasaOCuota", String.Format("{0:0.000000}", xxvalor));
                        nodoretenciones3.SetAttribute("TipoFactor", "Tasa");
                        nodoretenciones3.SetAttribute("Base", String.Format(formatodecimal, Math.Round(Convert.ToDouble(rutinamodule1.Module1.Importe[i].ToString()), 6)));
                        nodoretencion.AppendChild(nodoretenciones3);
                        IndentarNodo(nodoretencion);
                        Nodo.AppendChild(nodoretencion);
                        nodoConceptoimpuestos.AppendChild(nodoretencion);
                    
                    }

                }
                if (Convert.ToDouble(rutinamodule1.Module1.ivaXML[i].ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIsr.ToString()) > 0 || Convert.ToDouble(rutinamodule1.Module1.RetencionIva) > 0 || rutinamodule1.Module1.ivaexento > 0)
                    nodoConceptos2.AppendChild(nodoConceptoimpuestos);

            }
            nodoConceptos.AppendChild(nodoConceptos2);
            IndentarNodo(nodoConceptos);


            // predio is one value for the whole invoice, so every concept gets the same
            // CuentaPredial number.
            if (rutinamodule1.Module1.predio.Length > 0)
            {
                XmlElement tagpredio = m_xmlDOM.CreateElement("cfdi", "CuentaPredial", URI_SAT);
                tagpredio.SetAttribute("Numero", rutinamodule1.Module1.predio);
                nodoConceptos2.AppendChild(tagpredio);
                nodoConceptos.AppendChild(nodoConceptos2);
                IndentarNodo(nodoConceptos);
            }

            nodoConceptos2 = null;

        }
        Nodo.AppendChild(nodoConceptos);
        return Nodo;
    }

    /// <summary>
    /// Builds the invoice-level Impuestos with retention totals and Traslado entries for 16% and
    /// exempt IVA.
    /// </summary>
    private static XmlNode CrearNodoImpuestos(XmlNode Nodo)
    {
        double varultimavueltaiva = rutinamodule1.Module1.IvaFactura;
        // Crear elemento Impuestos
        double vartotaliva = 0;
        double vartotalisr = 0;

        double varcantidad = 0;


        // ISRRetenido drives the loop, so TotivaXML must have at least as many items.
        for (int i = 0; i < rutinamodule1.Module1.ISRRetenido.Count; i++)
        {
            vartotalisr = vartotalisr + Convert.ToDouble(rutinamodule1.Module1.ISRRetenido[i]);
            vartotaliva = vartotaliva + Convert.ToDouble(rutinamodule1.Module1.TotivaXML[i].ToString()); 
        }

        // Crear elemento Impuestos
        XmlElement nodoImpuestos = m_xmlDOM.CreateElement("cfdi", "Impuestos", URI_SAT);
        // The total is summed ISR plus RetencionIva, so 100.00 + 106.67 gives "206.67". The
        // attribute is left out when that sum is zero.
        if (vartotalisr + rutinamodule1.Module1.RetencionIva>0) nodoImpuestos.SetAttribute("TotalImpuestosRetenidos", String.Format("{0:0.00}", Math.Round(vartotalisr+ rutinamodule1.Module1.RetencionIva, 2)));
        if (rutinamodule1.Module1.IvaFactura > 0) nodoImpuestos.SetAttribute("TotalImpuestosTrasladados", String.Format("{0:0.00}",Math.Round( vartotaliva,2)));

        XmlElement nodoImpuestosRetenidos = m_xmlDOM.CreateElement("cfdi", "Retenciones", URI_SAT);

        //aqui va el procedimiento para anotar cada impuesto de ser necesario
        if (rutinamodule1.Module1.queserie == "3" || rutinamodule1.Module1.queserie == "4" || rutinamodule1.Module1.queserie == "1" || (rutinamodule1.Module1.IVA4>0) || rutinamodule1.Module1.queserie == "FACTURA")
        { 
            // queserie is overwritten with "1" in shared state, and any later reader sees that
            // value.
            rutinamodule1.Module1.queserie = "1";
            //activamos la retencion siempre y cuando exista el dato
            if (vartotalisr > 0)

            {
                IndentarNodo(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
                XmlElement nodoRetencion = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                nodoRetencion.SetAttribute("Impuesto", "001");
                nodoRetencion.SetAttribute("Importe", String.Format("{0:0.00}", Math.Round(vartotalisr, 2)));
                nodoImpuestosRetenidos.AppendChild(nodoRetencion);
                IndentarNodo(nodoImpuestosRetenidos);
                // Same move rule: Retenciones ends inside nodoImpuestos, not under Nodo.
                Nodo.AppendChild(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
            }

            if (rutinamodule1.Module1.RetencionIva > 0)
            {
                IndentarNodo(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
                XmlElement nodoRetencion = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                nodoRetencion = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                nodoRetencion.SetAttribute("Impuesto", "002");
                // The default ToString is used here, so the amount is not padded: 106.7 is written
                // "106.7".
                nodoRetencion.SetAttribute("Importe", Math.Round(rutinamodule1.Module1.RetencionIva,2).ToString());
                nodoImpuestosRetenidos.AppendChild(nodoRetencion);
                IndentarNodo(nodoImpuestosRetenidos);
                Nodo.AppendChild(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
            }

            if (rutinamodule1.Module1.IVA4 > 0)
            {
                IndentarNodo(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
                XmlElement nodoRetencion = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                nodoRetencion = m_xmlDOM.CreateElement("cfdi", "Retencion", URI_SAT);
                nodoRetencion.SetAttribute("Impuesto", "002");
                // IVA4 is written as stored, with no rounding.
                nodoRetencion.SetAttribute("Importe", rutinamodule1.Module1.IVA4.ToString());
                nodoImpuestosRetenidos.AppendChild(nodoRetencion);
                IndentarNodo(nodoImpuestosRetenidos);
                Nodo.AppendChild(nodoImpuestosRetenidos);
                nodoImpuestos.AppendChild(nodoImpuestosRetenidos);
            }

        }


        // fin de crear nodo de retencion

        if (rutinamodule1.Module1.cantidadiva16 >0)
        {
            //creacion de todos traslados 002 16%
            XmlElement nodoImpuestos2 = m_xmlDOM.CreateElement("cfdi", "Traslados", URI_SAT);
            IndentarNodo(nodoImpuestos2);
                nodoImpuestos.AppendChild(nodoImpuestos2);
                XmlElement nodoTraslado3 = m_xmlDOM.CreateElement("cfdi", "Traslado", URI_SAT);

            // calcular importe total desde codigo
            double varimporteporivaxx = 0;
            double varimportegral = 0;
            double varimporteivatot = 0;

            // Base sums the Importe list and Importe sums TotivaXML. Importes 100 and 250 with IVA
            // 16 and 40 give Base "350.00" and Importe "56.00". The rate is always "0.160000".
            for (int i = 0; i < rutinamodule1.Module1.Importe.Count; i++)
                {
                varimportegral = varimportegral + Convert.ToDouble(rutinamodule1.Module1.Importe[i]);
                varimporteivatot = varimporteivatot + Convert.ToDouble(rutinamodule1.Module1.TotivaXML[i].ToString());
            }

                
                varimporteporivaxx = Math.Round(varimportegral, 6) * 0.16;
            

            nodoTraslado3.SetAttribute("Impuesto", "002");
            nodoTraslado3.SetAttribute("TipoFactor", "Tasa");
            nodoTraslado3.SetAttribute("TasaOCuota", "0.160000");
            nodoTraslado3.SetAttribute("Importe", String.Format("{0:0.00}", varimporteivatot));
            nodoTraslado3.SetAttribute("Base", String.Format("{0:0.00}", Math.Round(varimportegral, 6)));

            // FIN creacion de todos traslados 002 16%

            nodoImpuestos2.AppendChild(nodoTraslado3);
            IndentarNodo(nodoImpuestos2);

            if (rutinamodule1.Module1.cantidadiva16 > 0 || rutinamodule1.Module1.cantidadiva0 > 0)
            {
                nodoImpuestos.AppendChild(nodoImpuestos2);
                IndentarNodo(nodoImpuestos);
                Nodo.AppendChild(nodoImpuestos);
            }

            // ***************** FIN DE IMPUESTOS
        }

        if (rutinamodule1.Module1.ivaexento>0)
        {
            XmlElement nodoImpuestos2 = m_xmlDOM.CreateElement("cfdi", "Traslados", URI_SAT);
            IndentarNodo(nodoImpuestos2);
            nodoImpuestos.AppendChild(nodoImpuestos2);
            XmlElement nodoTraslado3 = m_xmlDOM.CreateElement("cfdi", "Traslado", URI_SAT);
            nodoTraslado3.SetAttribute("Impuesto", "002");
            nodoTraslado3.SetAttribute("TipoFactor", "Exento");

            nodoTraslado3.SetAttribute("Base", String.Format("{0:0.00}", Math.Round(rutinamodule1.Module1.ivaexento,6)));

            

            nodoImpuestos2.AppendChild(nodoTraslado3);
            IndentarNodo(nodoImpuestos2);

            if (rutinamodule1.Module1.ivaexento > 0)
            {
                nodoImpuestos.AppendChild(nodoImpuestos2);
                IndentarNodo(nodoImpuestos);
                Nodo.AppendChild(nodoImpuestos);
            }
        }

        // Covers the case where neither traslado block attached Impuestos, such as retentions
        // only. An Impuestos with no children is never attached.
        if (nodoImpuestos.ParentNode == null && nodoImpuestos.HasChildNodes)
        {
            Nodo.AppendChild(nodoImpuestos);
        }

        return Nodo;
    }

    /// <summary>
    /// The Addenda's child is created in the CFDI namespace with no prefix, so the serializer
    /// declares that namespace as the default on the child. It is added before SellarCFD, so it is
    /// part of the text given to the stylesheet.
    /// </summary>
    public static XmlNode CrearNodoAddenda(XmlNode Nodo)
    {
        // NODO ADDENDA
        XmlElement nuevaaddenda = m_xmlDOM.CreateElement("cfdi", "Addenda", URI_SAT);
        XmlElement semillero = m_xmlDOM.CreateElement("", "ClienteAvicola", URI_SAT);
        semillero.SetAttribute("Proveedor", rutinamodule1.Module1.NoprovAddenda);
        semillero.SetAttribute("Proceso", rutinamodule1.Module1.ProcAddenda);
        semillero.SetAttribute("PartidaPedido", rutinamodule1.Module1.PedidoAddenda);
        semillero.SetAttribute("Posicion", rutinamodule1.Module1.PosicionAddenda);
        semillero.SetAttribute("Referencia", rutinamodule1.Module1.RefAddenda);
        nuevaaddenda.AppendChild(semillero);
        IndentarNodo(nuevaaddenda);
        Nodo.AppendChild(nuevaaddenda);
        return Nodo;
    }

    /// <summary>
    /// The newline is a real text node in the document content, so calling this before or after an
    /// AppendChild decides where the line break lands.
    /// </summary>
    private static XmlNode IndentarNodo(XmlNode Nodo)
    {
        Nodo.AppendChild(m_xmlDOM.CreateTextNode(Environment.NewLine));
        return Nodo;
    }


    /// <summary>
    /// Signs the UTF-8 bytes of the cadena original with the PFX private key using RSA and SHA-256,
    /// and returns the signature as Base64. The cast needs the key to load as an
    /// RSACryptoServiceProvider; otherwise it throws InvalidCastException.
    /// </summary>
    private static string GenerarSello()
    {
        // ruta y contraseña del archivo pfx
        string sFile = rutinamodule1.Module1.filedelpfx;
        string sPass = rutinamodule1.Module1.ContraseñaPfx;

        // cargar en el certificado en el que se encuentra el archivo y la contraseña
        X509Certificate2 cert = new X509Certificate2(sFile, sPass, X509KeyStorageFlags.Exportable);
        RSACryptoServiceProvider rsacsp = (System.Security.Cryptography.RSACryptoServiceProvider)cert.PrivateKey;
        // pasar el certificado al tipo de objeto necesario
        RSACryptoServiceProvider RSAalg2 = new RSACryptoServiceProvider();
        // ExportParameters(true) includes the private key, which works only because the
        // certificate was loaded with X509KeyStorageFlags.Exportable.
        RSAalg2.ImportParameters(rsacsp.ExportParameters(true));

        // cadena que será firmada con el certificado:
        // toda esta cadena es la cadena original
        byte[] clearBytes = Encoding.UTF8.GetBytes(GetCadenaOriginal(m_xmlDOM.InnerXml));

        // firmar la información con SHA256
        byte[] signedHashValue = RSAalg2.SignData(clearBytes, "SHA256");

        // convertir los bytes en texto
        return (Convert.ToBase64String(signedHashValue));
    }


    /// <summary>
    /// Sets NoCertificado, Certificado and Sello in that order. The Sello has to come last:
    /// GenerarSello reads the whole document as it stands, so the two values set just before it are
    /// part of its input. The InnerXml reassignment at the start reparses all children of the
    /// Comprobante, while the element itself and its attributes are kept. Any reference to a child
    /// element taken earlier no longer points into the document.
    /// </summary>
    private static XmlElement SellarCFD(XmlElement NodoComprobante)
    {
        // en este caso los apostrofes en las descripciones habían causado un error en la validación, corregirlo en el xml con un replace:
        NodoComprobante.InnerXml = NodoComprobante.InnerXml.Replace("GRANJA DEL VALLE&amp;apos;S CAMPO", "GRANJA DEL VALLE&apos;S CAMPO");


        // guardar los datos del certificado:
        string archivoContraseña = rutinamodule1.Module1.CertificadoSelloDigital;

        X509Certificate2 Certificado = new X509Certificate2();

        // The certificate file is read as raw bytes, and the same unchanged bytes go into
        // Certificado as Base64.
        byte[] r = ReadFile(rutinamodule1.Module1.filedelcer);
        Certificado = new X509Certificate2(r);

        // SerialNumber is a hex string; FormatearSerieCert keeps the characters at odd indexes.
        NodoComprobante.SetAttribute("NoCertificado", FormatearSerieCert(Certificado.SerialNumber));
        NodoComprobante.SetAttribute("Certificado", Convert.ToBase64String(r));
        NodoComprobante.SetAttribute("Sello", GenerarSello());

        return NodoComprobante;
    }

    /// <summary>
    ///   Read the bytes from a file into an array.
    /// </summary>
    /// <param name="strArchivo"></param>
    /// <returns>
    ///   File arch.
    /// </returns>
    public static byte[] ReadFile(string strArchivo)
    {
        FileStream stream;
        int length;
        byte[] buffer;
        stream = new FileStream(strArchivo, FileMode.Open, FileAccess.Read);
        // A file larger than Int32.MaxValue bytes makes Convert.ToInt32 throw OverflowException.
        length = Convert.ToInt32(stream.Length);
        buffer = new byte[length];
        length = stream.Read(buffer, 0, length);
        stream.Close();
        return buffer;
    }
    private static string FormatearSerieCert(string Serie)
    {
        // All even digits have to be removed.
        string Final = "";
        // Keeps indexes 1, 3, 5 and so on, so "3132" becomes "12". An odd-length input drops its
        // last character.
        for (int i = 1; i < Serie.Length; i += 2)
        {
            Final += Serie.Substring(i, 1);
        }

        return Final;
    }

    /// <summary>
    /// Builds the cadena original by running the stylesheet at filedelsatVer4 over a fresh parse of
    /// the given XML. The stylesheet is loaded and compiled again on every call.
    /// </summary>
    public static string GetCadenaOriginal(string xmlCFD)
    {
        XslCompiledTransform xslt = new XslCompiledTransform();
        XmlDocument doc = new XmlDocument();
        XPathNavigator nav;

        doc.LoadXml(xmlCFD);
        nav = doc.CreateNavigator();

        System.IO.StringWriter sw = new System.IO.StringWriter();

        try
        {
            // If the stylesheet fails to load, the error is only shown in a message box and the
            // method returns without transforming; the caller gets no exception.
            xslt.Load(rutinamodule1.Module1.filedelsatVer4);
        }
        catch (Exception e2)
        { 
        MessageBox.Show("Ciudado .."+e2.Message);
            
            return sw.ToString();
        }
        xslt.Transform(nav, null, sw);

        return sw.ToString();
    }
}
