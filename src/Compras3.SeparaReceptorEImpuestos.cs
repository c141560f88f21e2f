/*
 * Reads a CFDI invoice XML file as plain text and turns its tags into table rows without using an
 * XML parser. readxml_concepto joins the file's lines, creanodos cuts the text into one string per
 * tag, and separanodos walks those tags in order. It hands each tag's attribute text to a separa*
 * method, which fills the static fields below. Rows for concepts, transferred and withheld taxes
 * and the invoice itself are built from those fields, so each row uses whatever earlier tags left
 * there. The Receptor RFC must equal milibreria.MiRFC, an unknown issuer is inserted as a
 * provider, and a UUID already in poliza_itemIII blocks the invoice row.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ThoughtWorks.QRCode.Codec;

namespace test2
{
    public partial class Compras3 : Form
    {

        /// <summary>
        /// Emission date. separacomprobante first stores the first ten characters of Fecha and then
        /// rewrites them as dd/MM/yyyy, the form written into the tax rows.
        /// </summary>
        private static string FechaEmision;

        /// <summary>
        /// Full Fecha attribute text. Its positions 2, 5, 8, 11 and 14 supply the year, month, day,
        /// hour and minute when a folio is too long to convert.
        /// </summary>
        private static string Fechacompleta;

        /// <summary>
        /// Moneda attribute of the last parsed Comprobante, copied into the invoice row.
        /// </summary>
        public static string faclamoneda;

        /// <summary>
        /// Only the digits of CondicionesDePago, so a value such as "30 DIAS" becomes "30". It is
        /// reset to empty at the start of each Comprobante parse.
        /// </summary>
        private static string credito;

        public static ArrayList TipoFactor = new ArrayList();

        public static ArrayList Impuesto = new ArrayList();

        public static ArrayList Importe = new ArrayList();

        /// <summary>
        /// Exchange rate multiplied into each concept's amount and unit value. It is reset to 1 at
        /// the start of separanodos and separacomprobante, so a file without TipoCambio leaves
        /// amounts unscaled.
        /// </summary>
        public static double tipocambioXML=1;


        //---variables para XML version 4.0
        static string VersionNomina;

        /// <summary>
        /// Holds one row per file that passes the UUID check, added at the end of separanodos with
        /// the totals, issuer data, file path and provider number. These tables are static, so rows
        /// from earlier files stay in them and are shared by every Compras3 instance.
        /// </summary>
        static DataTable dtInvoice = new DataTable();

        /// <summary>
        /// Holds one row per Concepto tag that has a Descripcion, with amounts already multiplied
        /// by tipocambioXML. Later Traslado and Retencion tags write their rate and tax code into
        /// its last row.
        /// </summary>
        static DataTable dtconcepto = new DataTable();

        /// <summary>
        /// Withheld tax rows, one per Retencion tag after Conceptos whose Importe is above zero.
        /// </summary>
        static DataTable dtImpRetenido = new DataTable();

        /// <summary>
        /// Transferred tax rows, one per Traslado tag after Conceptos whose Importe is above zero.
        /// The table is also bound to the partidas grid at the end of separanodos.
        /// </summary>
        static DataTable dtImpTraslado = new DataTable();

        /// <summary>
        /// Scratch values for the current Concepto tag. separanodos clears them before calling
        /// separaconcepto and reads them right after to build the dtconcepto row.
        /// </summary>
        static string StObjetoImp;

        static string StImporte;

        static string StvalorUnitario;

        static string StDescripcion;

        static string StlaveUnidad;

        static string StCantidad;

        static string StClaveProdServ;

        static string StNoIdentificacion;

        /// <summary>
        /// Attribute values of the current Traslado tag as set by separaimpuestos. They are cleared
        /// before each Traslado tag is handled.
        /// </summary>
        static string stImporteT, stTasaOCuotaT, stTipoFactorT, stImpuestoT, stBaseT;

        /// <summary>
        /// Attribute values of the current Retencion tag as set by separaimpuestosRetenidos.
        /// </summary>
        static string stImporteR, stBaseR, stTasaOCuotaR, stTipoFactorR, stImpuestoR;

        /// <summary>
        /// Issuer place, issuer regime and the receptor's attributes. separaReceptor fills the
        /// receptor ones and separacomprobante fills the place; stregimenfiscal goes into the
        /// nombreext column of a newly inserted provider.
        /// </summary>
        static string stlugarexpedicion, stregimenfiscal, stReceptorrfc, stregimenfiscalreceptor, stusocfdiReceptor,stDomicilioFiscalReceptor;


        /// <summary>
        /// Reads the attribute text of a Receptor tag character by character: characters pile up as
        /// a name until '=', then the quoted value is read up to the next '"'. The trimmed name is
        /// compared with five attribute names; on a match the value goes to its field and the name
        /// is cleared. For ` Rfc="A1" Nombre="B"` the first '=' gives name "Rfc" and value "A1",
        /// then the name restarts and " Nombre" yields "B". An '=' after a name of at most two
        /// characters is skipped and the name keeps growing.
        /// </summary>
        private void separaReceptor(string cadena)
        {
            string w = cadena;
            bool z = true;
            string zz = "";
            int x = 0, y = 0;

            int z3 = 0;
            int z4 = 0;
            string texto = cadena; string nombreatributo = ""; int uy = 0;

            while (z)
            {
                if (uy < texto.Length)
                {
                    if (texto[uy] != '=')
                        nombreatributo += texto[uy].ToString();
                    else
                    {
                        if (nombreatributo.Length > 2)
                        {
                            // Steps past '=' and, when present, the opening quote, so the value
                            // starts at its first character.
                            uy++;
                            if (texto[uy] == '"')
                                uy++;
                            string valoratributo = "";
                            // The value ends at the next double quote.
                            while (texto[uy] != '"')
                            {
                                valoratributo += texto[uy].ToString();
                                uy++;
                            }
                            nombreatributo = nombreatributo.Trim();
                            if (nombreatributo == "RegimenFiscalReceptor")
                            {
                                stregimenfiscalreceptor = valoratributo; nombreatributo = "";
                            }
                            if (nombreatributo == "Nombre")
                            {
                                ReceptorNombre = valoratributo; nombreatributo = "";
                            }

                            if (nombreatributo == "Rfc")
                            {
                                stReceptorrfc = valoratributo; nombreatributo = "";
                            }
                            if (nombreatributo == "UsoCFDI")
                            {
                                stusocfdiReceptor = valoratributo; nombreatributo = "";
                            }
                            if (nombreatributo == "DomicilioFiscalReceptor")
                            {
                                stDomicilioFiscalReceptor = valoratributo; nombreatributo = "";
                            }
                        }
                    }
                    // Advances to the next character; after a value this skips its closing quote.
                    uy++;
                }
                else z = false;
            }
        }
        /// <summary>
        /// Pulls the Comprobante tag's attributes into fields. For each attribute name it searches
        /// with IndexOf and reads the text after the name, '=' and '"' up to the next '"'. Only the
        /// first occurrence of each name counts, and the loop body runs once. Missing Folio, Serie,
        /// TipoCambio, LugarExpedicion, Descuento and CondicionesDePago are handled, while the
        /// other attributes are expected to be present. Results go to fields such as NumeroFactura,
        /// FechaEmision, SubtotalFactura and TotalFactura, which separanodos reads afterwards.
        /// </summary>
        private void separacomprobante(string cadena)
        {
            bool z = true;
            string w = cadena;
            string zz = "";
            string v = "";
            int x = 0, u = 0;
            // These start empty or at 1 on each call, so values from a previous file do not carry
            // over when the attribute is absent.
            condicionespago = "";
            credito = "";
            milibreria.SerieXML = "";
            tipocambioXML = 1;
            // version 3.3
            w = w.Replace("xsi:schemaLocation=\"http://www.sat.gob.mx/cfd/3\"", " ");
            w = w.Replace("xsi:schemaLocation=\"http://www.sat.gob.mx/cfd/3", " ");
            w = w.Replace("http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd\"", " ");
            w = w.Replace("http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd", " ");
            w = w.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", " ");
            w = w.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance", " ");
            w = w.Replace("xmlns: cfdi = \"http://www.sat.gob.mx/cfd/3\"", " ");
            w = w.Replace("xmlns: cfdi = \"http://www.sat.gob.mx/cfd/3", " ");

            while (z)
            {
                if (x < w.Length)
                {
                    int y = w.IndexOf("Fecha");
                    x++;
                    // Index of the value's first character: the name's start plus its length, plus
                    // one for '=' and one for the opening quote.
                    x = y + "Fecha".Length;
                    x++;
                    x++;
                    string c = "";
                    // Lets the form process pending window messages while the file is parsed.
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        c += w[x].ToString();
                        x++;
                    }

                    // The value is an ISO timestamp yyyy-MM-ddTHH:mm:ss. Characters 8-9, 5-6 and
                    // 0-3 are reordered into dd/MM/yyyy, while fpoliza gets the original
                    // yyyy-MM-dd part.
                    Fechacompleta = c;
                    FechaEmision = c.Substring(0, 10);
                    if (FechaEmision.Length >= 10)
                    {
                        fpoliza.Text = c.Substring(0, 10);
                        string fechaFormateada = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(0, 4);
                        FechaEmision = fechaFormateada;
                    }
                    else
                    {
                        MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision "); return;
                    }
                    x++;
                    y = w.IndexOf("Folio");
                    x++;
                    // Without a Folio attribute the invoice number becomes 999999.
                    if (y < 0)
                        NumeroFactura = 999999;
                    else
                    {
                        x = y + "Folio".Length;
                        x++;
                        x++;
                        c = "";
                        Application.DoEvents();
                        while (w[x] != '"')
                        {
                            c += w[x].ToString();
                            x++;
                        }
                        string n = c;
                        // An empty Folio leaves NumeroFactura as it was. After delchar, a folio
                        // longer than 18 characters is replaced by the ten digits yy MM dd HH mm
                        // taken from the full date. Up to 18 digits always fit in a long.
                        if (n.Length > 0)
                        {
                            n = delchar(n);
                            if (n.Length > 18)
                            {
                                string rr = Fechacompleta;
                                rr = Fechacompleta.Substring(2, 2) + Fechacompleta.Substring(5, 2) + Fechacompleta.Substring(8, 2) + Fechacompleta.Substring(11, 2) + Fechacompleta.Substring(14, 2);
                                NumeroFactura = Convert.ToInt64(rr);
                            }
                            else
                                NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(n));
                        }

                    }
                    c = "";
                    // Serie is optional: with no match after position 0, c stays empty and
                    // SerieXML is cleared.
                    y = w.IndexOf("Serie");
                    x++;
                    if (y > 0)
                    {
                        x = y + "Serie".Length;
                        x++;
                        x++;
                        c = "";
                        Application.DoEvents();
                        while (w[x] != '"')
                        {
                            c += w[x].ToString();
                            x++;
                        }

                    }
                     
                    milibreria.SerieXML = c;
                   
                    y = w.IndexOf("Version");
                    x++;
                    x = y + "Version".Length;
                    x++;
                    x++;
                    c = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        c += w[x].ToString();
                        x++;
                    }
                    // The Version value is later written as the first column of every tax, concept
                    // and invoice row.
                    VersionNomina = c;
                    y = w.IndexOf("FormaPago");
                    x++;
                    x = y + "FormaPago".Length;
                    x++;
                    x++;
                    string i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    FormaPago = i;
                    y = w.IndexOf("CondicionesDePago");
                    x++;
                    x = y + "CondicionesDePago".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    // The y >= 0 test skips the read when CondicionesDePago is absent. Every
                    // character goes to condicionespago and only digits go to credito, so "30
                    // DIAS" gives credito "30".
                    while (y >= 0 && w[x] != '"')
                    {
                        i += w[x].ToString();
                        if (char.IsDigit(w[x]))
                        {
                            credito += w[x].ToString();
                        }
                        x++;
                    }
                    condicionespago = i;
                    y = w.IndexOf("MetodoPago");
                    x++;
                    x = y + "MetodoPago".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    metodopago = i;
                    y = w.IndexOf("TipoDeComprobante");
                    x++;
                    x = y + "TipoDeComprobante".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    i = "E";
                    TipoComprobante = i;

                    y = w.IndexOf("Sello");
                    x++;
                    x = y + "Sello".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    SelloDigital = i;

                    y = w.IndexOf("SubTotal");
                    x++;
                    int om = y;
                    // "Subtotal" has the same length as "SubTotal", so the offset still lands on
                    // the value, which is rounded to two decimals.
                    x = y + "Subtotal".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    SubtotalFactura = Math.Round(Convert.ToDouble(i), 2);
                    int uu = x;

                    int ft = (w.Length) - x;

                    y = w.IndexOf("Moneda");
                    x++;
                    x = y + "Moneda".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    faclamoneda = i;
                    i = "";

                    // TipoCambio is read through milibreria.retornanumero. When it is absent,
                    // tipocambioXML keeps the 1 set at the start.
                    y = w.IndexOf("TipoCambio");
                    x++;
                    if (y > 0)
                    {
                        x = y + "TipoCambio".Length;
                        x++;
                        x++;
                        i = "";
                        Application.DoEvents();
                        while (w[x] != '"')
                        {
                            i += w[x].ToString();
                            x++;
                        }
                        tipocambioXML = milibreria.retornanumero(i);
                    }

                    i = "";
                    y = w.IndexOf("LugarExpedicion");
                    x++;
                    if (y > 0)
                    {
                        x = y + "LugarExpedicion".Length;
                        x++;
                        x++;
                        i = "";
                        Application.DoEvents();
                        while (w[x] != '"')
                        {
                            i += w[x].ToString();
                            x++;
                        }
                        stlugarexpedicion = i;
                    }
                    i = "";
                    // Without a Descuento attribute, DescuentoFactura is not touched here and
                    // keeps its previous value.
                    y = w.IndexOf("Descuento");
                    x++;
                    if (y > 0)
                    {
                        x = y + "Descuento".Length;
                        x++;
                        x++;
                        i = "";
                        Application.DoEvents();
                        while (w[x] != '"')
                        {
                            i += w[x].ToString();
                            x++;
                        }
                        DescuentoFactura = Math.Round(Convert.ToDouble(i), 2);
                    }
                    // Searches the original text with a leading space, so " Total" matches the
                    // Total attribute and not SubTotal, where the character before "Total" is 'b'.
                    w = cadena;
                    i = "";
                    y = cadena.IndexOf(" Total");
                    x = y + " Total".Length;
                    x++;
                    x++;
                    i = "";
                    Application.DoEvents();
                    while (w[x] != '"')
                    {
                        i += w[x].ToString();
                        x++;
                    }
                    TotalFactura = Math.Round(Convert.ToDouble(i), 2);
                    z = false;
                }
                else z = false;
            }
        }
        /// <summary>
        /// Reads one Traslado tag's attributes the same way as separacomprobante: find the name,
        /// skip '=' and the quote, and copy up to the next '"'. Base, TipoFactor and TasaOCuota are
        /// read unguarded; Impuesto and Importe are read only when found and are otherwise left
        /// empty. ivafactura16 is set to 0 first and then to the numeric Importe, so a tag without
        /// Importe yields 0 and separanodos adds no row for it.
        /// </summary>
        private void separaimpuestos(string cadena)
        {
            bool x = true;
            string w = cadena;
            string vv = "";
            string nm = "";
            int z = 0, gg = 0;
            while (x)
            {
                if (z < w.Length)
                {
                    string i = "";
                    z++;
                    gg = w.IndexOf("Base");
                    z++;
                    z = gg + "Base".Length;
                    z++;
                    z++;
                    i = "";
                    while (w[z] != '"')
                    {
                        i += w[z].ToString();
                        z++;
                    }
                    stBaseT = i;
                    i = "";
                    gg = w.IndexOf("Impuesto");
                    z++;
                    if (gg >= 0)
                    {
                        z = gg + "Impuesto".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                    }
                    stImpuestoT = i;
                    gg = w.IndexOf("TipoFactor");
                    z++;
                    z = gg + "TipoFactor".Length;
                    z++;
                    z++;
                    i = "";
                    while (w[z] != '"')
                    {
                        i += w[z].ToString();
                        z++;
                    }
                    stTipoFactorT = i;
                    gg = w.IndexOf("TasaOCuota");
                    z++;
                    z = gg + "TasaOCuota".Length;
                    z++;
                    z++;
                    i = "";
                    while (w[z] != '"')
                    {
                        i += w[z].ToString();
                        z++;
                    }
                    stTasaOCuotaT = i;
                    ivafactura16 = 0;
                    gg = w.IndexOf("Importe");
                    z++;
                    if (gg >= 0)
                    {
                        z = gg + "Importe".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                        ivafactura16 = milibreria.retornanumero(i);
                        stImporteT = i;
                    }
                    x = false;
                }
                else x = false;
            }
        }

        /// <summary>
        /// Reads one Retencion tag. Importe is searched without a guard, while Impuesto, Base,
        /// TasaOCuota and TipoFactor are read only when their name is found past position 0 and are
        /// empty otherwise. The results go to the st*R fields that separanodos reads.
        /// </summary>
        private void separaimpuestosRetenidos(string cadena)
        {
            bool x = true;
            string w = cadena;
            string vv = "";
            string nm = "";
            int z = 0, gg = 0;
            while (x)
            {
                if (z < w.Length)
                {
                    string i = "";
                    z++;
                    gg = w.IndexOf("Importe");
                    z++;
                    z = gg + "Importe".Length;
                    z++;
                    z++;
                    i = "";
                    while (w[z] != '"')
                    {
                        i += w[z].ToString();
                        z++;
                    }
                    stImporteR = i;
                    i = "";
                    gg = w.IndexOf("Impuesto");
                    z++;
                    if (gg > 0)
                    {
                        z = gg + "Impuesto".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                    }
                    stImpuestoR = i;
                    i = "";
                    gg = w.IndexOf("Base");
                    z++;
                    if (gg > 0)
                    {
                        z = gg + "Base".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                    }
                    stBaseR = i;
                    i = "";
                    gg = w.IndexOf("TasaOCuota");
                    z++;
                    if (gg > 0)
                    {
                        z = gg + "TasaOCuota".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                    }
                    stTasaOCuotaR = i;
                    i = "";
                    gg = w.IndexOf("TipoFactor");
                    z++;
                    if (gg > 0)
                    {
                        z = gg + "TipoFactor".Length;
                        z++;
                        z++;
                        i = "";
                        while (w[z] != '"')
                        {
                            i += w[z].ToString();
                            z++;
                        }
                    }
                    stTipoFactorR = i;
                    x = false;
                }
                else x = false;
            }
        }
        /// <summary>
        /// Walks the tag strings from creanodos in document order and acts on each by what it
        /// contains. Receptor checks the RFC, Comprobante fills the invoice fields and checks
        /// TipoComprobante, and Conceptos opens the concept section. Concepto adds a dtconcepto
        /// row, Traslado and Retencion add tax rows and tag the last concept, Emisor finds or
        /// creates the provider, and TimbreFiscalDigital goes to separatimbre. It returns false
        /// when the RFC check, type check or provider insert fails; otherwise the UUID lookup
        /// decides.
        /// </summary>
        private bool separanodos(string[] lines,string archivo2)
        {
            DataTable rr = new DataTable();
            bool x = true;
            int z = 0, gg = 0,k=0;
            string qq = "";
            tipocambioXML = 1;
            foreach (string nodo in lines)
            {
                // creanodos returns an array whose unused entries are null; they are skipped.
                if (nodo != null)
                {
                    z = 0; gg = 0;
                    if (nodo.Contains("Receptor"))
                    {
                        // For a tag with attributes, "<cfdi:Receptor>" is not found and IndexOf
                        // gives -1. z is then -1 + 15 = 14, the length of "<cfdi:Receptor", so qq
                        // is the attribute text from the space after the tag name up to '>'.
                        z = nodo.IndexOf("<cfdi:Receptor>") + "<cfdi:Receptor>".Length;
                        gg = nodo.IndexOf(">");
                        qq = nodo.Substring(z, gg - z);
                        if (qq == "</cfdi:Receptor")
                        {
                        }
                        else
                        {
                            separaReceptor(qq);
                            // The receptor must be this user's RFC; otherwise the whole file is
                            // rejected before any later tag is read.
                            if (stReceptorrfc != milibreria.MiRFC)
                            {
                                MessageBox.Show("El RFC Receptor no es el correcto!", "Cuidado");
                                return false;
                            }
                        }
                        
                    }
                    if (nodo.Contains("Comprobante"))
                    {
                        z = nodo.IndexOf("<cfdi:Comprobante>") + "<cfdi:Comprobante>".Length;
                        gg = nodo.IndexOf(">");
                        // Here qq is the whole tag up to '>', name included. separacomprobante
                        // finds attributes by name, so the prefix is not in its way. The closing
                        // tag gives "</cfdi:Comprobante" and is not parsed.
                        qq = nodo.Substring(0, gg);
                        if (qq == "</cfdi:Comprobante")
                        {
                        }
                        else
                            separacomprobante(qq);

                        // Checked after every tag containing Comprobante, including the closing
                        // tag, using the value separacomprobante left.
                        if (TipoComprobante != "E")
                        {
                            MessageBox.Show("Cuidado el xml " + archivo2 + " no es de Ingresos");
                            return false;
                        }
                    }
                    // k stays 0 until the Conceptos tag, so Traslado and Retencion tags met before
                    // it are ignored. The comprobante-level tax summary after the concepts is
                    // already dropped by creanodos.
                    if(nodo.Contains("Conceptos"))
                    {
                        k=1;
                    }
                    if (nodo.Contains("Traslado ") && k>=1)
                    {
                        // Clears the values so nothing from the previous Traslado remains.
                        stImporteT = ""; stTasaOCuotaT = ""; stTipoFactorT = ""; stImpuestoT = ""; stBaseT = "";

                        // Only Traslado tags carrying Base are parsed.
                        if (nodo.Contains("Traslado ") && nodo.Contains("Base"))
                        {
                            k++;
                            z = nodo.IndexOf("<cfdi:Traslado ") + "<cfdi:Traslado ".Length;
                            gg = nodo.IndexOf(">");
                            qq = nodo.Substring(z, gg - z);
                            separaimpuestos(qq);
                            // An Importe of 0 or less adds no tax row and leaves the concept
                            // untagged.
                            if (milibreria.retornanumero(stImporteT) > 0)
                            {
                                dtImpTraslado.Rows.Add(new object[] { VersionNomina, stImporteT, stTasaOCuotaT, stTipoFactorT, stImpuestoT, stBaseT, NumeroFactura, 0, EmisorRfc, SerieFiscal, FechaEmision });
                                Application.DoEvents();
                                // The loop covers only the last dtconcepto row; with 3 rows, h
                                // takes only the value 2. Each tax is therefore attached to the
                                // most recent Concepto, and only when that row's factura equals
                                // the current NumeroFactura.
                                for (int h = Math.Max(0, dtconcepto.Rows.Count - 1); h < dtconcepto.Rows.Count; h++)
                                {
                                    if (dtconcepto.Rows[h]["factura"].ToString() == NumeroFactura.ToString())
                                    {
                                        dtconcepto.Rows[h]["tasaocuota"] = stTasaOCuotaT;
                                        dtconcepto.Rows[h]["impuesto"] = stImpuestoT;
                                        dtconcepto.Rows[h]["tipo_impuesto"] = "T";
                                    }
                                }

                            }

                        }

                    }

                    // Same scheme as Traslado for withheld taxes; the values go into the R columns
                    // of the last concept row.
                    if (nodo.Contains("Retencion ") && k >= 1)
                    {
                        stImporteR = ""; stBaseR = ""; stTasaOCuotaR = ""; stTipoFactorR = ""; stImporteR = "";
                        if (nodo.Contains("Retencion ") && nodo.Contains("Base"))
                        {
                            k++;
                            z = nodo.IndexOf("<cfdi:Retencion ") + "<cfdi:Retencion ".Length;
                            gg = nodo.IndexOf(">");
                            qq = nodo.Substring(z, gg - z);
                            separaimpuestosRetenidos(qq);
                            if (milibreria.retornanumero(stImporteR) > 0)
                            {
                                dtImpRetenido.Rows.Add(new object[] { VersionNomina, stImporteR, stBaseR, stTasaOCuotaR, stTipoFactorR, stImpuestoR,  NumeroFactura, 0, EmisorRfc, SerieFiscal, FechaEmision });
                                
                                Application.DoEvents();
                                for (int h = Math.Max(0, dtconcepto.Rows.Count - 1); h < dtconcepto.Rows.Count; h++)
                                {
                                    if (dtconcepto.Rows[h]["factura"].ToString() == NumeroFactura.ToString())
                                    {
                                        
                                        dtconcepto.Rows[h]["tasaocuotaR"] = stTasaOCuotaR;
                                        dtconcepto.Rows[h]["impuestoR"] = stImpuestoR;
                                        dtconcepto.Rows[h]["tipo_impuestoR"] = "R";
                                    }
                                }

                            }

                        }

                    }
                    // The trailing space keeps "Conceptos" from matching. The concept fields are
                    // cleared before separaconcepto runs, and a concept with no Descripcion adds
                    // no row.
                    if (nodo.Contains("Concepto "))
                    {
                        StObjetoImp = ""; StImporte = ""; StvalorUnitario = ""; StDescripcion = ""; StlaveUnidad = ""; StCantidad = ""; StClaveProdServ = ""; StNoIdentificacion = ""; StUnidad = "";
                        stTasaOCuotaR = ""; stImporteR = "";
                        k++;
                        z = nodo.IndexOf("<cfdi:Concepto ") + "<cfdi:Concepto ".Length;
                        gg = nodo.IndexOf(">");
                        qq = nodo.Substring(z, gg - z);
                        separaconcepto(qq);
                        if (StDescripcion.Length > 0)
                        {
                            // Amounts are converted with tipocambioXML, so an Importe of 100 with
                            // TipoCambio 17.5 is stored as 1750. Cantidad and the other values are
                            // stored as read.
                            double importemn = milibreria.retornanumero(StImporte) * tipocambioXML;
                            dtconcepto.Rows.Add(new object[] { StObjetoImp, importemn.ToString(), (milibreria.retornanumero(StvalorUnitario) * tipocambioXML).ToString(), StDescripcion, StlaveUnidad, StCantidad, StClaveProdServ, StNoIdentificacion, StUnidad, EmisorRfc, NumeroFactura.ToString(), stTasaOCuotaR, stImporteR });
                        }
                    }
                    // As with Receptor, -1 + 13 = 12 is the length of "<cfdi:Emisor", so qq holds
                    // the issuer attributes.
                    if (nodo.Contains("Emisor"))
                    {
                        z = nodo.IndexOf("<cfdi:Emisor>") + "<cfdi:Emisor>".Length;
                        gg = nodo.IndexOf(">");
                        qq = nodo.Substring(z, gg - z);
                        if (qq == "</cfdi:Emisor")
                        {
                        }
                        else
                        {
                            separaEmisor(qq);
                            Application.DoEvents();
                            // Looks up the issuer among this user's providers by RFC. If none
                            // exists, a new provider number is generated, the provider is inserted
                            // and then read back, so rr ends up holding its row.
                            rr = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and rfc='" + sqltexto(EmisorRfc) + "'", milibreria.tablaproveedores);
                            if (rr.Rows.Count == 0)
                            {
                                long numprov = contadores.generaconsecutivoprov(milibreria.tablacontadorprov);
                                Application.DoEvents();
                                if (milibreria.insertaregistro("Insert into " + milibreria.tablaproveedores + "(nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,noprov,nombreext) Values ('" + sqltexto(EmisorNombre) + "','" + sqltexto(EmisorDomicilioCalle) + "','" + sqltexto(EmisorDomicilioColonia) + "','" + sqltexto(EmisorDomicilioMunicipio) + "','" + sqltexto(EmisorDomicilioEstado) + "','" + sqltexto(EmisorDomicilioCp) + "','" + sqltexto(EmisorRfc) + "','" + sqltexto(milibreria.Usuario) + "'," + numprov.ToString() + ",'"+sqltexto(stregimenfiscal)+"')") != "OK")
                                {
                                    MessageBox.Show("cuidado no fue almacenada la informacion del proveedor ");
                                    Enabled = true;
                                    ocupado.Image = test2.Properties.Resources.HAPPY;
                                    ocupado.Refresh();
                                    return false;
                                }
                                Application.DoEvents();
                                rr = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and rfc='" + sqltexto(EmisorRfc) + "'", milibreria.tablaproveedores);
                                // The rr from this lookup is kept for the noprov column of the
                                // invoice row.
                                if (rr.Rows.Count > 0)
                                {
                                    EmisorRfc = rr.Rows[0]["rfc"].ToString();
                                }
                                else
                                {
                                    EmisorRfc = "";
                                    MessageBox.Show("Cuidado no se localizo el proveedor con rfc=" + EmisorRfc);
                                }
                            }
                        }
                    }
                    if (nodo.Contains("TimbreFiscalDigital"))
                    {
                        // qq is the timbre tag's text after its name up to '>', which is passed to
                        // separatimbre.
                        z = nodo.IndexOf("TimbreFiscalDigital") + "TimbreFiscalDigital".Length;
                        gg = nodo.IndexOf(">");
                        qq = nodo.Substring(z, gg - z);
                        if (qq != "TimbreFiscalDigital")
                            separatimbre(qq);

                    }

                }
                else
                {
                }
            }
            taxs.DataSource = new DataView(dtconcepto); taxs.Refresh(); // vista nueva: Mono no muestra el primer renglon agregado a la tabla ya ligada
            bool y = false;
            DataTable dtpolizauuid = new DataTable();
            // The duplicate check uses EmisorUUID as left by the tags processed above. A match
            // blocks the invoice row, and the message names the existing poliza.
            dtpolizauuid = milibreria.readdataset("select * from poliza_itemIII where uuid='" + sqltexto(EmisorUUID) + "' and usuario='" + sqltexto(milibreria.Usuario) + "'", "poliza_itemIII");
            if (dtpolizauuid.Rows.Count == 0)
            {
                // The invoice row needs a provider row in rr. When no Emisor tag was processed, rr
                // is still the empty table created at the start, so no row is added, though y is
                // still true.
                if(rr.Rows.Count>0)
                dtInvoice.Rows.Add(new object[] { VersionNomina, milibreria.SerieXML, NumeroFactura, FechaCertificacion, FormaPago, credito, SubtotalFactura, faclamoneda, TotalFactura, TipoComprobante, metodopago, "exped", EmisorRfc, tipocambioXML, EmisorUUID, EmisorDomicilioCalle, EmisorDomicilioColonia, EmisorDomicilioEstado, EmisorDomicilioMunicipio, EmisorDomicilioCp, DescuentoFactura, NumeroFactura, "", 0, archivo2, milibreria.retornaentero64(rr.Rows[0]["noprov"].ToString()), TotalFacturaMoneda, ivafactura32Moneda });

                partidas.DataSource = dtImpTraslado;
                partidas.Refresh();
                y = true;
            }
            else
            {
                Errores.Text += "UUID ya existente en la poliza" + dtpolizauuid.Rows[0]["nopoliza"].ToString();
                y = false;
            }
            return y;


        }
        /// <summary>
        /// Splits the joined XML text into one string per tag: '&lt;' starts a new string,
        /// characters are added until '&gt;', and the finished tag is stored. Text between tags is
        /// discarded when the next '&lt;' resets the string. From a tag containing
        /// TotalImpuestosTrasladados or TotalImpuestosRetenidos until &lt;/cfdi:Impuestos&gt;, tags
        /// are not stored, which removes the comprobante-level summary; that closing tag itself is
        /// kept. The array starts at 1000 entries and doubles when full. For `&lt;a
        /// x="1"&gt;&lt;b/&gt;` it yields `&lt;a x="1"&gt;` and `&lt;b/&gt;`.
        /// </summary>
        private string[] creanodos(string lines2)
        {
            bool x = true; bool qq = false;
            int z = 0, gg = 0;
            string[] ch = new string[1000];
            string ee = lines2;
            string rr = "";
            while (x)
            {
                if (z < ee.Length)
                {
                    if (ee[z] == '<')
                    { rr = ""; }
                    if (ee[z] != '>')
                    {
                        rr += ee[z].ToString();
                    }
                    else
                    {
                        rr += ee[z].ToString();
                        if (rr.Contains("TotalImpuestosTrasladados") || rr.Contains("TotalImpuestosRetenidos"))
                        {
                            qq=true;
                        }
                        if (rr.Contains("</cfdi:Impuestos>"))
                        {
                            qq = false;
                        }
                        if (qq==false)
                        {
                            // Doubling keeps room for files with more than 1000 tags; entries
                            // never written stay null.
                            if (gg == ch.Length) Array.Resize(ref ch, ch.Length * 2);
                            ch[gg] = rr;
                            gg++;
                        }
                       
                        rr = "";
                    }
                    z++;
                }
                else x = false;
            }
            return ch;
        }
        /// <summary>
        /// Entry point for one file: it reads all lines, joins them with no separator, splits the
        /// text into tags and returns the result of separanodos. That result is true unless a check
        /// stopped the file or its UUID is already in poliza_itemIII.
        /// </summary>
        private bool readxml_concepto(string archivo2, int partida)
        {
            string um;
            string ii = "";
            int z = 0, gg = 0;

            string[] lines = File.ReadAllLines(archivo2);
            string[] lines2 = File.ReadAllLines(archivo2);
            string contenidoxml = "";
            bool y = false;
            foreach (string x2 in lines)
            {
                contenidoxml += x2;
            }
            lines = creanodos(contenidoxml);
            y = separanodos(lines,archivo2);
            return y;
        }
    }
}
