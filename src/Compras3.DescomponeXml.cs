/*
 * Reads one CFDI invoice file node by node with an XmlTextReader and copies element attributes
 * into the static lists and fields of Compras3. Money amounts are multiplied by the exchange rate
 * in factcone whenever it is above 1. After the read loop, the gathered tax and withholding lists
 * become rows of dtiva and dtretencion. The issuer is then found or created in the supplier table
 * by RFC, and if no poliza_itemIII row matches supplier, folio and series, one dtInvoice row and
 * one dtitems row per concept are appended. Most lists are class-wide and are not cleared here,
 * and values from earlier elements feed later ones, so results depend on element and attribute
 * order.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace test2
{
    public partial class Compras3 : Form
    {

        /// <summary>
        /// One entry per ClaveProdServ attribute found on a concept; in version 3.2 invoices, empty
        /// placeholders are appended while items are built so the item loop can index it by
        /// concept.
        /// </summary>
        public static ArrayList ClaveProdServ = new ArrayList();

        /// <summary>
        /// Rate strings from each transfer's TasaOCuota attribute, plus an empty string for every
        /// "Exento" value; indexed in step with Importe, BaseImpuesto and Impuesto when tax rows
        /// are built.
        /// </summary>
        public static ArrayList TasaoCuota = new ArrayList();

        /// <summary>
        /// Rate of each withholding; the withholding loop after parsing runs over its count and
        /// reads Importeret, BaseImpuestoret and Impuestoret at the same index, so those lists need
        /// at least as many entries.
        /// </summary>
        public static ArrayList TasaoCuotaRet = new ArrayList();


        /// <summary>
        /// TipoFactor of each withholding, appended in the order the elements appear.
        /// </summary>
        public static ArrayList TipoFactorret = new ArrayList();

        /// <summary>
        /// Tax code of each withholding; cleared at the start of every parse, unlike the other
        /// withholding lists.
        /// </summary>
        public static ArrayList Impuestoret = new ArrayList();

        /// <summary>
        /// Withholding bases, stored as a scaled double when factcone is above 1 and as the raw
        /// attribute string otherwise, so readers must accept either type.
        /// </summary>
        public static ArrayList BaseImpuestoret = new ArrayList();


        /// <summary>
        /// Transfer bases with the same mixed typing as BaseImpuestoret; for versions other than
        /// 3.2, its count sets how many tax rows go into dtiva.
        /// </summary>
        public static ArrayList BaseImpuesto = new ArrayList();


        /// <summary>
        /// Withholding amounts, always stored as doubles (scaled when factcone is above 1).
        /// </summary>
        public static ArrayList Importeret = new ArrayList();

        /// <summary>
        /// Exchange rate taken from TipoCambio and rounded to two decimals. Scaling is applied only
        /// when it is greater than 1, and it is reset to 1 only when no currency was read, so until
        /// TipoCambio appears a parse uses the value left by the previous file.
        /// </summary>
        public static double factcone;

        /// <summary>
        /// Reset to 0 per parse and increased once for each Cantidad and once for each
        /// ClaveProdServ attribute, so a concept carrying both adds 2.
        /// </summary>
        public static int contador;

        /// <summary>
        /// Set to true when a Tasa, a transfer Impuesto or an IVA withholding importe is read; this
        /// method never sets it back to false.
        /// </summary>
        public static bool usoactivo;



        /// <summary>
        /// Receives one row per concept, each with 26 values in the order passed to Rows.Add.
        /// </summary>
        private static DataTable dtitems = new DataTable();

        /// <summary>
        /// Receives tax rows of eight values (rate, amount, base, tax code, folio, ivafactura32,
        /// issuer RFC, series); both transfer and withholding rows are written here.
        /// </summary>
        private static DataTable dtiva = new DataTable();

        /// <summary>
        /// Cleared at the start of each parse and filled only on the version 3.2 path.
        /// </summary>
        private static DataTable dtretencion = new DataTable();

        /// <summary>
        /// Quantity of each concept; its count drives the item loop, which reads the other concept
        /// lists at the same index.
        /// </summary>
        public static ArrayList FCantidad = new ArrayList();

        /// <summary>
        /// Both Unidad and ClaveUnidad append here, one entry for each of those attributes present
        /// on a concept.
        /// </summary>
        public static ArrayList Funidad = new ArrayList();

        /// <summary>
        /// Concept descriptions after apostrophes become spaces and the text passes through
        /// milibreria.quitaguion; Fdescripcion3 gets the same value.
        /// </summary>
        public static ArrayList Fdescripcion = new ArrayList();

        public static ArrayList Fdescripcion3 = new ArrayList();

        /// <summary>
        /// Unit prices, a scaled double when factcone is above 1, otherwise the raw string.
        /// </summary>
        public static ArrayList FvalorUnidario = new ArrayList();

        /// <summary>
        /// Concept amounts with the same mixed typing as FvalorUnidario; version 3.2 also copies
        /// each into BaseImpuesto while items are built.
        /// </summary>
        public static ArrayList Fimporte = new ArrayList();

        /// <summary>
        /// Filled from NoIdentificacion attributes; the item loop only checks its Count.
        /// </summary>
        public static ArrayList FnoIdentificacion = new ArrayList();

        /// <summary>
        /// Payroll perception names; an entry is added for each Concepto attribute, and
        /// FCantNominaP receives the matching amount only in that case, keeping both lists the same
        /// length.
        /// </summary>
        public static ArrayList FDescNominaP = new ArrayList();

        /// <summary>
        /// Summed amount of each payroll perception or other payment, paired by position with
        /// FDescNominaP.
        /// </summary>
        public static ArrayList FCantNominaP = new ArrayList();

        /// <summary>
        /// Amounts of local withholdings read from implocal:RetencionesLocales, kept as strings.
        /// </summary>
        public static ArrayList ImpuestosLocalesMto = new ArrayList();

        /// <summary>
        /// Names of local withholdings, paired by position with ImpuestosLocalesMto when both
        /// attributes are present.
        /// </summary>
        public static ArrayList ImpuestosLocalesDesc = new ArrayList();

        /// <summary>
        /// Importe attribute values from elements that pass the Comprobante test, scaled doubles or
        /// raw strings depending on factcone.
        /// </summary>
        public static ArrayList IvaFactura2 = new ArrayList();

        /// <summary>
        /// Payroll deduction names, paired by position with FCantNominaD in the same way as
        /// perceptions.
        /// </summary>
        public static ArrayList FDescNominaD = new ArrayList();

        public static ArrayList FCantNominaD = new ArrayList();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal in the
        /// statements built below; for example ab'c becomes ab''c, and null becomes an empty
        /// string.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            if (valor == null)
                return "";
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Parses the file at archivo2 and then records it; a single element can match more than
        /// one branch, since each name test below runs independently. Any exception during parsing
        /// shows a message and returns before the database is touched, and the reader is closed in
        /// every case.
        /// </summary>
        private void descomponexml(string archivo2, int partida)
        {
            XmlTextReader xmlTextReader = null;
            xmlTextReader = new XmlTextReader(archivo2);
            // With no resolver, external DTDs and entities named in the file are not fetched.
            xmlTextReader.XmlResolver = null;
            // Whitespace-only text nodes are skipped by Read, so only markup nodes reach the loop.
            xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
            // Per-file scalars are reset here; the shared ArrayLists, except Impuestoret, keep
            // whatever they already held.
            contador = 0;
            RetencionIva = 0;
            string valor = "";
            bool hayTraslado = false;
            bool hayConcepto = false;
            string clave = "";
            double monto = 0.0;
            double baseCalculada = 0.0;
            VersionNomina = "";
            Impuestoret.Clear();
            dtretencion.Clear();
            ivafactura32 = 0;
            IvaFactura = 0.0;
            NumeroFactura = 0L;
            EmisorRfc = "";
            EmisorNombre = "";
            try
            {
                // Each element's attributes are walked by index with MoveToAttribute; the next
                // Read continues from the attribute position to the following node.
                while (xmlTextReader.Read())
                {
                    XmlNodeType nodeType = xmlTextReader.NodeType;
                    if (nodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    // Transfer tax element, prefixed or not. Attribute order matters: IvaFactura
                    // set by Importe is used by TotalImpuestosTrasladados on the same element.
                    // Example with factcone 17.5 and Importe "16": Importe list gets 280,
                    // IvaFactura is 280 and ivafactura32Moneda keeps the unscaled 16.
                    if (xmlTextReader.Name == "cfdi:Traslado" || xmlTextReader.Name == "Traslado")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "IMPORTE")
                            {
                                // The test is strictly greater than 1, so a rate of exactly 1 or
                                // below leaves amounts in the document's currency.
                                if (factcone > 1.0)
                                {
                                    Importe.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                    IvaFactura = Convert.ToDouble(xmlTextReader.Value) * factcone;
                                }
                                else
                                {
                                    Importe.Add(Convert.ToDouble(xmlTextReader.Value));
                                    IvaFactura = Convert.ToDouble(xmlTextReader.Value);
                                }
                                ivafactura32Moneda = Convert.ToDouble(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
                            {
                                if (factcone > 1.0)
                                {
                                    ivafactura32 = Convert.ToDouble(xmlTextReader.Value) * factcone + IvaFactura;
                                }
                                else
                                {
                                    ivafactura32 = IvaFactura;
                                }
                            }
                            // The case-sensitive names TasaOCuota and TipoFactor cover the newer
                            // layout; the upper-cased TASA test below matches only an attribute
                            // named exactly Tasa in any case.
                            if (xmlTextReader.Name == "TasaOCuota")
                            {
                                TasaoCuota.Add(xmlTextReader.Value);
                                hayTraslado = true;
                            }
                            if (xmlTextReader.Name == "TipoFactor")
                            {
                                TipoFactor.Add(xmlTextReader.Value);
                                hayTraslado = true;
                            }
                            // Maps the rate text: a value containing "16" such as "16.00" gives
                            // "16", one containing "0.0" such as "0.00" gives "2", and anything
                            // else, such as "11", is kept as written.
                            if (xmlTextReader.Name.ToUpper() == "TASA")
                            {
                                if (xmlTextReader.Value.ToString().Contains("16"))
                                    TasaTrasladoIva = "16";
                                else if (xmlTextReader.Value.ToString().Contains("0.0"))
                                    TasaTrasladoIva = "2";
                                else
                                    TasaTrasladoIva = xmlTextReader.Value.ToString();
                                usoactivo = true;
                            }
                            // Tests the value of every attribute whatever its name, so an
                            // attribute such as TipoFactor="Exento" adds a 0 amount and an empty
                            // rate, giving a transfer without those attributes entries in both
                            // lists.
                            if (xmlTextReader.Value == "Exento")
                            {
                                Importe.Add(0);
                                TasaoCuota.Add("");
                            }
                            // monto here still holds what the last Retencion or payroll element
                            // left, or 0.0; IVA/002 adds it to PorcentajeIva and RetencionIva,
                            // while IEPS/003 and ISR/001 overwrite their totals.
                            if (xmlTextReader.Name.ToUpper() == "IMPUESTO")
                            {
                                clave = xmlTextReader.Value;
                                if (clave == "IVA" || clave == "002")
                                {
                                    PorcentajeIva += monto;
                                    RetencionIva += monto;
                                }
                                if (clave == "IEPS" || clave == "003")
                                    RetencionIEPS = monto;
                                if (clave == "ISR" || clave == "001")
                                    RetencionIsr = monto;
                                usoactivo = true;
                                Impuesto.Add(xmlTextReader.Value);
                            }
                            // Base is stored as a scaled double or as the raw string, mirroring
                            // BaseImpuestoret; baseCalculada keeps the numeric form.
                            if (xmlTextReader.Name == "Base")
                            {
                                if (factcone > 1.0)
                                {
                                    BaseImpuesto.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                    baseCalculada = Convert.ToDouble(xmlTextReader.Value) * factcone;
                                }
                                else
                                {
                                    BaseImpuesto.Add(xmlTextReader.Value);
                                    baseCalculada = Convert.ToDouble(xmlTextReader.Value);
                                }
                            }
                            atributo++;
                        }
                    }
                    // Aggregate taxes element: when factcone is above 1, ivafactura32 is the
                    // scaled total plus the current IvaFactura; otherwise it is the attribute
                    // value itself.
                    if (xmlTextReader.Name == "cfdi:Impuestos" || xmlTextReader.Name == "Impuestos")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
                            {
                                if (factcone > 1.0)
                                {
                                    ivafactura32 = Convert.ToDouble(xmlTextReader.Value) * factcone + IvaFactura;
                                }
                                else
                                {
                                    ivafactura32 = Convert.ToDouble(xmlTextReader.Value);
                                }
                            }
                            atributo++;
                        }
                    }
                    // Withholding element; clave and monto are cleared first so values from
                    // earlier elements do not leak in. RetencionIva is overwritten by each
                    // withholding's Importe, so the last one read wins.
                    if (xmlTextReader.Name == "cfdi:Retencion" || xmlTextReader.Name == "Retencion")
                    {
                        clave = "";
                        monto = 0.0;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "IMPORTE")
                            {
                                if (factcone > 1.0)
                                {
                                    RetencionIva = Convert.ToDouble(xmlTextReader.Value) * factcone;
                                    Importeret.Add(RetencionIva);
                                }
                                else
                                {
                                    RetencionIva = Convert.ToDouble(xmlTextReader.Value);
                                    Importeret.Add(RetencionIva);
                                }
                            }
                            if (xmlTextReader.Name == "TasaOCuota")
                            {
                                TasaoCuotaRet.Add(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "TipoFactor")
                            {
                                TipoFactorret.Add(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name.ToUpper() == "IMPUESTO")
                            {
                                Impuestoret.Add(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Base")
                            {
                                if (factcone > 1.0)
                                {
                                    BaseImpuestoret.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                }
                                else
                                {
                                    BaseImpuestoret.Add(xmlTextReader.Value);
                                }
                            }
                            atributo++;
                        }
                    }
                    // Matched with Contains, so any element whose name includes DomicilioFiscal is
                    // handled, with or without a prefix.
                    if (xmlTextReader.Name.Contains("DomicilioFiscal"))
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "calle")
                            {
                                EmisorDomicilioCalle = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name == "colonia")
                            {
                                EmisorDomicilioColonia = xmlTextReader.Value;
                                // A colonia longer than 50 characters is cut to its first 49; a
                                // 60-character value ends up 49 long.
                                if (EmisorDomicilioColonia.Length > 50)
                                    EmisorDomicilioColonia = EmisorDomicilioColonia.Substring(0, 49);
                            }
                            if (xmlTextReader.Name == "estado")
                            {
                                EmisorDomicilioEstado = xmlTextReader.Value;
                                // The state name passes through checaestado before it is stored.
                                EmisorDomicilioEstado = checaestado(EmisorDomicilioEstado);
                            }
                            if (xmlTextReader.Name == "municipio")
                            {
                                EmisorDomicilioMunicipio = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name == "codigoPostal")
                            {
                                EmisorDomicilioCp = xmlTextReader.Value;
                            }
                            atributo++;
                        }
                    }
                    // Issuer name passes through milibreria.quitaespeciales; the issuer RFC is
                    // kept as written and later keys the supplier lookup and insert.
                    if (xmlTextReader.Name == "cfdi:Emisor" || xmlTextReader.Name == "Emisor")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "NOMBRE")
                            {
                                EmisorNombre = xmlTextReader.Value;
                                EmisorNombre = milibreria.quitaespeciales(EmisorNombre);
                            }
                            if (xmlTextReader.Name.ToUpper() == "RFC")
                            {
                                EmisorRfc = xmlTextReader.Value;
                            }
                            atributo++;
                        }
                    }
                    // Receiver data: a RFC other than milibreria.MiRFC shows a warning, but
                    // parsing continues and the invoice is still recorded.
                    if (xmlTextReader.Name.Contains("cfdi:Receptor"))
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "NOMBRE")
                            {
                                ReceptorNombre = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "RFC" && xmlTextReader.Value != milibreria.MiRFC)
                            {
                                MessageBox.Show("Cuidado el rfc no corresponde a la empresa! " + xmlTextReader.Value);
                            }
                            atributo++;
                        }
                    }
                    // The stamp's UUID is kept for the invoice and item rows.
                    if (xmlTextReader.Name == "tfd:TimbreFiscalDigital")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "UUID")
                            {
                                EmisorUUID = xmlTextReader.Value;
                            }
                            atributo++;
                        }
                    }
                    // Payroll perception, first layout: exempt and taxed parts are summed with
                    // retornanumero, so ImporteGravado "1000" and ImporteExento "200" add 1200 to
                    // FCantNominaP once the attribute loop ends.
                    if (xmlTextReader.Name == "nomina:Percepcion")
                    {
                        VersionNomina = "1.0";
                        monto = 0.0;
                        clave = "";
                        bool tieneConcepto = false;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "ImporteExento")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "ImporteGravado")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Concepto")
                            {
                                clave = xmlTextReader.Value;
                                FDescNominaP.Add(clave);
                                tieneConcepto = true;
                            }
                            atributo++;
                        }
                        if (tieneConcepto)
                            FCantNominaP.Add(monto);
                    }
                    // Same summing for the 1.2 layout; it also sets VersionNomina, and since the
                    // root element is read first, this overrides the Version taken from the
                    // Comprobante.
                    if (xmlTextReader.Name == "nomina12:Percepcion")
                    {
                        VersionNomina = "1.2";
                        monto = 0.0;
                        clave = "";
                        bool tieneConcepto = false;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "ImporteExento")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "ImporteGravado")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Concepto")
                            {
                                clave = xmlTextReader.Value;
                                FDescNominaP.Add(clave);
                                tieneConcepto = true;
                            }
                            atributo++;
                        }
                        if (tieneConcepto)
                            FCantNominaP.Add(monto);
                    }
                    // Other payments are added to the perception lists, using their single Importe
                    // attribute as the amount.
                    if (xmlTextReader.Name == "nomina12:OtroPago")
                    {
                        VersionNomina = "1.2";
                        monto = 0.0;
                        clave = "";
                        bool tieneConcepto = false;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "Importe")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Concepto")
                            {
                                clave = xmlTextReader.Value;
                                FDescNominaP.Add(clave);
                                tieneConcepto = true;
                            }
                            atributo++;
                        }
                        if (tieneConcepto)
                            FCantNominaP.Add(monto);
                    }
                    // Deductions use the same pairing rules as perceptions but leave VersionNomina
                    // unchanged.
                    if (xmlTextReader.Name == "nomina:Deduccion")
                    {
                        monto = 0.0;
                        clave = "";
                        bool tieneConcepto = false;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "ImporteExento")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "ImporteGravado")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Concepto")
                            {
                                clave = xmlTextReader.Value;
                                FDescNominaD.Add(clave);
                                tieneConcepto = true;
                            }
                            atributo++;
                        }
                        if (tieneConcepto)
                            FCantNominaD.Add(monto);
                    }
                    // In the 1.2 layout a deduction has one Importe attribute instead of exempt
                    // and taxed parts.
                    if (xmlTextReader.Name == "nomina12:Deduccion")
                    {
                        monto = 0.0;
                        clave = "";
                        bool tieneConcepto = false;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "Importe")
                            {
                                monto += milibreria.retornanumero(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "Concepto")
                            {
                                clave = xmlTextReader.Value;
                                FDescNominaD.Add(clave);
                                tieneConcepto = true;
                            }
                            atributo++;
                        }
                        if (tieneConcepto)
                            FCantNominaD.Add(monto);
                    }
                    // Root element test. The Contains check also accepts an unprefixed
                    // Comprobante; that form logs a structure error in Errores but is still
                    // parsed.
                    if (xmlTextReader.Name == "cfdi:Comprobante" || xmlTextReader.Name.Contains("Comprobante"))
                    {
                        if (xmlTextReader.Name == "Comprobante")
                            Errores.Text = Errores.Text + "Error la estructura es incorrecta" + Environment.NewLine;
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "noCertificado")
                            {
                                NoCertificado = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "FECHA")
                            {
                                // Keeps the first ten characters, so "yyyy-MM-ddThh:mm:ss" becomes
                                // "yyyy-MM-dd", which goes into fpoliza before being reordered to
                                // "dd/MM/yyyy".
                                FechaEmision = xmlTextReader.Value.Substring(0, 10);
                                if (FechaEmision.Length >= 10)
                                {
                                    fpoliza.Text = FechaEmision;
                                    string fechaFormateada = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(0, 4);
                                    FechaEmision = fechaFormateada;
                                }
                                else
                                {
                                    MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                    // Returning here still runs the finally block, so the reader
                                    // is closed and nothing is written to the database.
                                    return;
                                }
                            }
                            // An empty folio leaves NumeroFactura at 0. A number of more than 18
                            // digits is cut to its first 17 so it stays within Int64, which holds
                            // at most 19 digits.
                            if (xmlTextReader.Name.ToUpper() == "FOLIO")
                            {
                                string folio = xmlTextReader.Value;
                                if (folio.Length > 0)
                                {
                                    folio = delchar(folio);
                                    NumeroFactura = Convert.ToInt64(folio);
                                    if (NumeroFactura.ToString().Length > 18)
                                    {
                                        string folioCorto = NumeroFactura.ToString();
                                        folioCorto = folioCorto.Substring(0, 17);
                                        NumeroFactura = Convert.ToInt64(folioCorto);
                                    }
                                    NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(NumeroFactura.ToString()));
                                }
                            }
                            // The series is stored both in the shared milibreria.SerieXML and in
                            // SerieFiscal; later queries and rows use one or the other.
                            if (xmlTextReader.Name.ToUpper() == "SERIE")
                            {
                                milibreria.SerieXML = xmlTextReader.Value;
                                SerieFiscal = milibreria.SerieXML;
                            }
                            // The document version goes into VersionNomina; the value "3.2"
                            // selects the legacy paths after parsing unless a payroll element
                            // later overwrites it.
                            if (xmlTextReader.Name.ToUpper() == "VERSION")
                            {
                                VersionNomina = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name == "anoAprobacion")
                            {
                                AnoAprobacion = xmlTextReader.Value;
                            }
                            // Newer (FormaPago, MetodoPago) and older (formaDePago, metodoDePago)
                            // attribute names fill the same two fields; on the 3.2 path the two
                            // values are swapped after parsing.
                            if (xmlTextReader.Name.ToUpper() == "FORMAPAGO")
                            {
                                FormaPago = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "METODOPAGO")
                            {
                                metodopago = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "FORMADEPAGO")
                            {
                                FormaPago = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "METODODEPAGO")
                            {
                                metodopago = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name.ToUpper() == "TIPODECOMPROBANTE")
                            {
                                TipoComprobante = xmlTextReader.Value;
                            }
                            if (xmlTextReader.Name == "sello")
                            {
                                SelloDigital = xmlTextReader.Value;
                            }
                            // Rounded to two decimals before scaling: "100.456" with factcone 17.5
                            // gives 100.46 × 17.5 = 1758.05.
                            if (xmlTextReader.Name.ToUpper() == "SUBTOTAL")
                            {
                                if (factcone > 1.0)
                                {
                                    SubtotalFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2) * factcone;
                                }
                                else
                                    SubtotalFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                            }
                            if (xmlTextReader.Name.ToUpper() == "MONEDA")
                            {
                                faclamoneda = xmlTextReader.Value;
                            }
                            // TipoCambio "17.5432" becomes 17.54. A discount already read is
                            // scaled here; with Descuento "10" then TipoCambio "20.5" the discount
                            // becomes 205, the same result as when the rate comes first.
                            if (xmlTextReader.Name.ToUpper() == "TIPOCAMBIO")
                            {
                                factcone = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                                if (DescuentoFactura > 0.0)
                                    DescuentoFactura *= factcone;
                            }
                            if (xmlTextReader.Name.ToUpper() == "DESCUENTO")
                            {
                                if (factcone > 1.0)
                                {
                                    DescuentoFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2) * factcone;
                                }
                                else
                                    DescuentoFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                            }
                            // TotalFacturaMoneda keeps the rounded total in the document's own
                            // currency for the dtInvoice row.
                            if (xmlTextReader.Name.ToUpper() == "TOTAL")
                            {
                                if (factcone > 1.0)
                                {
                                    TotalFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2) * factcone;
                                }
                                else
                                    TotalFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                                TotalFacturaMoneda = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                            }
                            // An Importe attribute on an element that passes the Comprobante test
                            // sets IvaFactura and is appended to IvaFactura2.
                            if (xmlTextReader.Name.ToUpper() == "IMPORTE")
                            {
                                if (factcone > 1.0)
                                {
                                    IvaFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2) * factcone;
                                    IvaFactura2.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                }
                                else
                                {
                                    IvaFactura = Math.Round(Convert.ToDouble(xmlTextReader.Value), 2);
                                    IvaFactura2.Add(xmlTextReader.Value);
                                }
                            }
                            atributo++;
                        }
                    }
                    // Each concept attribute is appended to its own list, and a missing attribute
                    // adds nothing, so the lists line up by position only when every concept
                    // carries the same attributes.
                    if (xmlTextReader.Name == "cfdi:Concepto" || xmlTextReader.Name == "Concepto")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name.ToUpper() == "CANTIDAD")
                            {
                                FCantidad.Add(xmlTextReader.Value);
                                contador++;
                                hayConcepto = true;
                            }
                            if (xmlTextReader.Name == "ClaveProdServ")
                            {
                                ClaveProdServ.Add(xmlTextReader.Value);
                                contador++;
                                hayConcepto = true;
                            }
                            if (xmlTextReader.Name.ToUpper() == "UNIDAD")
                            {
                                Funidad.Add(xmlTextReader.Value);
                                hayConcepto = true;
                            }
                            if (xmlTextReader.Name.ToUpper() == "CLAVEUNIDAD")
                            {
                                Funidad.Add(xmlTextReader.Value);
                                hayConcepto = true;
                            }
                            if (xmlTextReader.Name.ToUpper() == "NOIDENTIFICACION")
                            {
                                FnoIdentificacion.Add(xmlTextReader.Value);
                                hayConcepto = true;
                            }
                            // Apostrophes become spaces and milibreria.quitaguion is applied
                            // before the description is stored.
                            if (xmlTextReader.Name.ToUpper() == "DESCRIPCION")
                            {
                                valor = xmlTextReader.Value;
                                valor = valor.Replace('\'', ' ');
                                valor = milibreria.quitaguion(valor);
                                Fdescripcion.Add(valor);
                                Fdescripcion3.Add(valor);
                                hayConcepto = true;
                            }
                            if (xmlTextReader.Name.ToUpper() == "VALORUNITARIO")
                            {
                                if (factcone > 1.0)
                                {
                                    FvalorUnidario.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                    hayConcepto = true;
                                }
                                else
                                {
                                    FvalorUnidario.Add(xmlTextReader.Value);
                                    hayConcepto = true;
                                }
                            }
                            if (xmlTextReader.Name.ToUpper() == "IMPORTE")
                            {
                                if (factcone > 1.0)
                                {
                                    Fimporte.Add(Convert.ToDouble(xmlTextReader.Value) * factcone);
                                    hayConcepto = true;
                                }
                                else
                                {
                                    Fimporte.Add(xmlTextReader.Value);
                                    hayConcepto = true;
                                }
                            }
                            atributo++;
                        }
                    }
                    // Local withholdings: amount and name go into two lists in document order.
                    if (xmlTextReader.Name == "implocal:RetencionesLocales")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "Importe")
                            {
                                ImpuestosLocalesMto.Add(xmlTextReader.Value);
                            }
                            if (xmlTextReader.Name == "ImpLocRetenido")
                            {
                                ImpuestosLocalesDesc.Add(xmlTextReader.Value);
                            }
                            atributo++;
                        }
                    }
                    // Tax registry complement: its folio replaces NumeroFactura and is cut to its
                    // first eight digits, so 1234567890 becomes 12345678.
                    if (xmlTextReader.Name == "registrofiscal:CFDIRegistroFiscal")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "folio")
                            {
                                string folio = xmlTextReader.Value;
                                folio = delchar(folio);
                                NumeroFactura = Convert.ToInt64(folio);
                                if (NumeroFactura.ToString().Length > 8)
                                {
                                    string folioCorto = NumeroFactura.ToString();
                                    folioCorto = folioCorto.Substring(0, 8);
                                    NumeroFactura = Convert.ToInt64(folioCorto);
                                }
                            }
                            atributo++;
                        }
                    }
                    // Older withholding layout with lower-case impuesto and importe. The attribute
                    // right after impuesto is read as the amount; if none follows, MoveToAttribute
                    // throws and the reader steps back two positions instead. With importe="5"
                    // then impuesto="IVA", index 2 fails, index 0 is read and IvaReten becomes 5.
                    if (xmlTextReader.Name == "cfdi:Retencion")
                    {
                        int atributo = 0;
                        while (atributo <= xmlTextReader.AttributeCount - 1)
                        {
                            xmlTextReader.MoveToAttribute(atributo);
                            if (xmlTextReader.Name == "impuesto")
                            {
                                valor = xmlTextReader.Value;
                                if (valor == "IVA")
                                {
                                    atributo++;
                                    try
                                    {
                                        xmlTextReader.MoveToAttribute(atributo);
                                    }
                                    catch (Exception)
                                    {
                                        atributo--;
                                        atributo--;
                                        xmlTextReader.MoveToAttribute(atributo);
                                        atributo++;
                                        atributo++;
                                    }
                                    if (xmlTextReader.Name == "importe")
                                    {
                                        IvaReten = Convert.ToDouble(xmlTextReader.Value);
                                        usoactivo = true;
                                    }
                                }
                                if (valor == "ISR")
                                {
                                    atributo++;
                                    try
                                    {
                                        xmlTextReader.MoveToAttribute(atributo);
                                    }
                                    catch (Exception)
                                    {
                                        atributo--;
                                        atributo--;
                                        xmlTextReader.MoveToAttribute(atributo);
                                        atributo++;
                                        atributo++;
                                    }
                                    if (xmlTextReader.Name == "importe")
                                    {
                                        IsrReten = Convert.ToDouble(xmlTextReader.Value);
                                    }
                                }
                            }
                            atributo++;
                        }
                    }
                }
                // Post-processing: the collected lists are turned into tax rows, and NumeroFactura
                // is passed once more through quitaalfas whichever branch set it.
                int totalImpuestos = Impuesto.Count;
                TextBox tasa = new TextBox();
                tasa.Text = "";
                NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(NumeroFactura.ToString()));
                // Version 3.2: one dtiva row per transfer tax code, with ".16" as the rate when no
                // rate was collected, the subtotal as base and that entry's Importe as
                // ivafactura32.
                if (VersionNomina == "3.2")
                {
                    for (int i = 0; i < totalImpuestos; i++)
                    {
                        baseCalculada = SubtotalFactura - DescuentoFactura;
                        if (TasaoCuota.Count == 0)
                            tasa.Text = ".16";
                        else
                            tasa.Text = TasaoCuota[i].ToString();
                        ivafactura32 = milibreria.retornanumero(Importe[i].ToString());
                        dtiva.Rows.Add(tasa.Text, Importe[i], SubtotalFactura, Impuesto[i], NumeroFactura, ivafactura32, EmisorRfc, SerieFiscal);
                    }
                    // Withholding rows for 3.2 go into dtretencion, taking the rate from the
                    // transfer rate list at the same index, or ".16" when that list is empty.
                    for (int i = 0; i < Importeret.Count; i++)
                    {
                        baseCalculada = SubtotalFactura - DescuentoFactura;
                        if (TasaoCuota.Count == 0)
                            tasa.Text = ".16";
                        else
                            tasa.Text = TasaoCuota[i].ToString();
                        dtretencion.Rows.Add(tasa.Text, Importeret[i], SubtotalFactura, Impuestoret[i], NumeroFactura, ivafactura32, EmisorRfc, SerieFiscal);
                    }
                }
                else
                {
                    // Other versions: one dtiva row per collected base, reading rate, amount and
                    // tax code at the same index; a shorter list throws, and the catch reports the
                    // whole file as malformed.
                    for (int i = 0; i < BaseImpuesto.Count; i++)
                    {
                        baseCalculada = SubtotalFactura - DescuentoFactura;
                        dtiva.Rows.Add(TasaoCuota[i], Importe[i], BaseImpuesto[i], Impuesto[i], NumeroFactura, ivafactura32, EmisorRfc, milibreria.SerieXML);
                    }
                }
                // Withholding rows are added to dtiva for every version, so on the 3.2 path each
                // withholding appears in both tables.
                for (int i = 0; i < TasaoCuotaRet.Count; i++)
                {
                    dtiva.Rows.Add(TasaoCuotaRet[i], Importeret[i], BaseImpuestoret[i], Impuestoret[i], NumeroFactura, ivafactura32, EmisorRfc, SerieFiscal);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado este xml tiene problemas en su estructura " + archivo2);
                return;
            }
            finally
            {
                xmlTextReader.Close();
            }
            // An invoice without a Moneda attribute is treated as pesos at rate 1.
            if (faclamoneda == "")
            {
                faclamoneda = "MXN";
                factcone = 1.0;
            }
            DataTable dtProveedor = new DataTable();
            DataTable dtPoliza = new DataTable();
            DataTable dtAuxiliar = new DataTable();
            bool facturaExistente = false;
            bool totalCuadra = false;
            if (VersionNomina == "3.2")
            {
                Errores.Text = Errores.Text + "Hay un xml 3.2 favor completar el DIOT!: " + NumeroFactura.ToString() + Environment.NewLine;
                // Exact floating-point comparison: 100 + 16 == 116 marks the totals as matching,
                // and then the item rows get the rate "1".
                if (SubtotalFactura + IvaFactura == TotalFactura)
                    totalCuadra = true;
                string formaPagoOriginal = FormaPago;
                FormaPago = metodopago;
                metodopago = formaPagoOriginal;
                // Reorders the date from "dd/MM/yyyy" to "MM/dd/yyyy"; other versions keep day
                // first.
                FechaEmision = FechaEmision.Substring(3, 2) + "/" + FechaEmision.Substring(0, 2) + "/" + FechaEmision.Substring(6, 4);
            }
            // Lets the form process pending window messages between the blocking database calls.
            Application.DoEvents();
            // Suppliers are keyed by the current user and the issuer RFC; every value from the XML
            // is quoted through EscapaSql.
            dtProveedor = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and rfc='" + EscapaSql(EmisorRfc) + "'", milibreria.tablaproveedores);
            if (dtProveedor.Rows.Count == 0)
            {
                // A new supplier number comes from the supplier counter table before the insert;
                // any result other than "OK" re-enables the form, resets the busy image and stops.
                long consecutivo = contadores.generaconsecutivoprov(milibreria.tablacontadorprov);
                Application.DoEvents();
                if (milibreria.insertaregistro("Insert into " + milibreria.tablaproveedores + "(nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,noprov) Values ('" + EscapaSql(EmisorNombre) + "','" + EscapaSql(EmisorDomicilioCalle) + "','" + EscapaSql(EmisorDomicilioColonia) + "','" + EscapaSql(EmisorDomicilioMunicipio) + "','" + EscapaSql(EmisorDomicilioEstado) + "','" + EscapaSql(EmisorDomicilioCp) + "','" + EscapaSql(EmisorRfc) + "','" + milibreria.Usuario + "'," + consecutivo + ")") != "OK")
                {
                    MessageBox.Show("cuidado no fue almacenada la informacion del proveedor ");
                    Enabled = true;
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    return;
                }
                Application.DoEvents();
                // Queried again so that Rows[0] holds the supplier number just created.
                dtProveedor = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and rfc='" + EscapaSql(EmisorRfc) + "'", milibreria.tablaproveedores);
            }
            // Duplicate test keyed by user, supplier number, folio and series; the first matching
            // supplier row is used.
            dtPoliza = milibreria.readdataset("select * from poliza_itemIII where usuario='" + milibreria.Usuario + "' and noprov=" + dtProveedor.Rows[0]["noprov"].ToString() + " and nofactura=" + NumeroFactura.ToString() + " and serie='" + EscapaSql(milibreria.SerieXML) + "'", "poliza_itemIII");
            if (dtPoliza.Rows.Count == 0)
            {
                string fechaFactura = FechaEmision;
                // Invoice header row: NumeroFactura appears twice, the source path archivo2 and
                // the supplier number are included, and the last two values are the total and
                // transfer amount in the document currency.
                dtInvoice.Rows.Add(VersionNomina, milibreria.SerieXML, NumeroFactura, fechaFactura, FormaPago, "", SubtotalFactura, faclamoneda, TotalFactura, TipoComprobante, metodopago, "exped", EmisorRfc, factcone, EmisorUUID, EmisorDomicilioCalle, EmisorDomicilioColonia, EmisorDomicilioEstado, EmisorDomicilioMunicipio, EmisorDomicilioCp, DescuentoFactura, NumeroFactura, "", 0, archivo2, milibreria.retornaentero64(dtProveedor.Rows[0]["noprov"].ToString()), TotalFacturaMoneda, ivafactura32Moneda);
                string fechaMex = FechaEmision;
                // checafechamex leaves its result in milibreria.fechamex, which is read back on
                // the next line.
                milibreria.checafechamex(fechaMex);
                fechaMex = milibreria.fechamex;
                string noIdentificacion = "";
                // One item row per quantity entry; every other concept list is read at the same
                // index j.
                for (int j = 0; j < FCantidad.Count; j++)
                {
                    // For 3.2, placeholders are appended on each pass, so lists that started empty
                    // hold at least j + 1 entries by the time index j is read.
                    if (VersionNomina == "3.2")
                    {
                        ClaveProdServ.Add("");
                        Importe.Add(0);
                        BaseImpuesto.Add(Fimporte[j]);
                        Impuesto.Add("");
                        TipoFactor.Add("");
                        TasaoCuota.Add("");
                    }
                    // noIdentificacion is never filled from FnoIdentificacion, so every item row
                    // carries an empty identifier.
                    if (FnoIdentificacion.Count == 0)
                        noIdentificacion = "";
                    if (VersionNomina == "3.2")
                    {
                        // When totals matched, the first column is "1" and the amount is
                        // Importe[j]; otherwise the rate at j and the whole-invoice ivafactura32
                        // are used.
                        if (totalCuadra)
                            dtitems.Rows.Add("1", ClaveProdServ[j], noIdentificacion, FCantidad[j], "", Funidad[j], Fdescripcion[j], FvalorUnidario[j], Fimporte[j], Importe[j], 0, 0, "", EmisorUUID, EmisorRfc, milibreria.SerieXML, faclamoneda, factcone, NumeroFactura, archivo2, milibreria.retornaentero64(dtProveedor.Rows[0]["noprov"].ToString()).ToString(), 0, 0, 0, 0, VersionNomina);
                        else
                            dtitems.Rows.Add(TasaoCuota[j], ClaveProdServ[j], noIdentificacion, FCantidad[j], "", Funidad[j], Fdescripcion[j], FvalorUnidario[j], Fimporte[j], ivafactura32, 0, 0, "", EmisorUUID, EmisorRfc, milibreria.SerieXML, faclamoneda, factcone, NumeroFactura, archivo2, milibreria.retornaentero64(dtProveedor.Rows[0]["noprov"].ToString()).ToString(), 0, 0, 0, 0, VersionNomina);
                    }
                    else
                    {
                        // Bounds-checked lookups: with three concepts and one transfer amount,
                        // concepts 2 and 3 get 0 for both amount and rate instead of throwing.
                        double importeIva = 0.0;
                        double tasaIva = 0.0;
                        if (Importe.Count == 0)
                            importeIva = 0.0;
                        else if (j < Importe.Count)
                            importeIva = milibreria.retornanumero(Importe[j].ToString());
                        else
                            importeIva = 0.0;
                        if (TasaoCuota.Count == 0)
                            tasaIva = 0.0;
                        else if (j < TasaoCuota.Count)
                            tasaIva = milibreria.retornanumero(TasaoCuota[j].ToString());
                        else
                            tasaIva = 0.0;
                        // As in the 3.2 branch, matching totals put "1" in the first column,
                        // otherwise the rate read at j.
                        if (totalCuadra)
                            dtitems.Rows.Add("1", ClaveProdServ[j], noIdentificacion, FCantidad[j], "", Funidad[j], Fdescripcion[j], FvalorUnidario[j], Fimporte[j], importeIva, 0, 0, "", EmisorUUID, EmisorRfc, milibreria.SerieXML, faclamoneda, factcone, NumeroFactura, archivo2, milibreria.retornaentero64(dtProveedor.Rows[0]["noprov"].ToString()).ToString(), 0, 0, 0, 0, VersionNomina);
                        else
                            dtitems.Rows.Add(tasaIva, ClaveProdServ[j], noIdentificacion, FCantidad[j], "", Funidad[j], Fdescripcion[j], FvalorUnidario[j], Fimporte[j], importeIva, 0, 0, "", EmisorUUID, EmisorRfc, milibreria.SerieXML, faclamoneda, factcone, NumeroFactura, archivo2, milibreria.retornaentero64(dtProveedor.Rows[0]["noprov"].ToString()).ToString(), 0, 0, 0, 0, VersionNomina);
                    }
                }
            }
            else
            {
                // The invoice is already registered; only a message with its poliza number is
                // logged and no header or item rows are added.
                Errores.Text = Errores.Text + "Factura ya existente Factura:" + NumeroFactura.ToString() + " No. Poliza:" + dtPoliza.Rows[0]["nopoliza"].ToString();
                facturaExistente = true;
            }
            // The local tables are disposed once the rows have been copied into the shared tables.
            dtAuxiliar.Dispose();
            dtProveedor.Dispose();
        }
    }
}
