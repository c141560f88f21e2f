/*
 * Parses an electronic invoice XML (elements such as cfdi:Comprobante, cfdi:Traslado,
 * cfdi:Retencion and tfd:TimbreFiscalDigital) into form fields and lists, then turns the current
 * user's pending purchase orders into accounting journal lines. findcxp asks for a password and
 * loads the orders marked obsoleto='Ya'. For each order it finds the XML file name by UUID in
 * filesxml, fetches the file with DisplayFileFromServer and parses it with leexml. The two methods
 * share state only through the form's fields: leexml clears and refills Importe, Importeret and
 * Impuestoret and sets TotalFactura, SubtotalFactura, factcone, NumeroFactura, EmisorUUID and
 * FechaEmision, and findcxp reads them right after the call. findcxp then inserts a supplier
 * credit, a tax debit, withholding credits and one debit per order row into poliza_itemIII, and
 * marks the order obsoleto='OK'.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using Ionic.Zip;



namespace test2
{
    public partial class Compras3 : Form
    {

        /// <summary>
        /// Reads the file at archivo2 node by node with a forward-only reader. It returns true when
        /// the whole document was read, and false when an exception or the emission-date check
        /// stops it. Results are left in form fields and lists rather than returned, so callers
        /// read them right after the call. A later call overwrites the scalars but clears only some
        /// of the lists.
        /// </summary>
        private bool leexml(String archivo2)
        {

            // The reader is created before the try, and the finally below closes it whatever
            // happens inside the loop.
            XmlTextReader xmlReader = null;

            xmlReader = new XmlTextReader(archivo2);
            // WhitespaceHandling.None makes Read skip whitespace-only nodes, so the loop sees only
            // markup nodes such as elements.
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;

            // contador and RetencionIva restart at 0 for each file. contador grows with concept
            // attributes below, and RetencionIva ends holding the last withholding Importe read.
            contador = 0;
            RetencionIva = 0;
            Int16 i;
            String elemento ="";
            Boolean IvaOk = false;
            // totalimpuestos and retencion start false and are set only by a cfdi:Impuestos
            // element carrying TotalImpuestosTrasladados or TotalImpuestosRetenidos. They are
            // never reset during the read, so Traslado and Retencion elements are processed only
            // after the first such Impuestos element in document order.
            Boolean totalimpuestos = false;
            Boolean retencion = false;
            String importeiva = "";
            String impuesto = "";
            Double Importeiva = 0;
            Double ivaimporte = 0;

            VersionNomina = "";
            // Only these lists and the scalars below are reset per call. TasaoCuota, TipoFactor,
            // BaseImpuesto, the Retencion detail lists, the concept lists and IvaFactura2 are
            // appended to without being cleared here, so they keep entries from earlier calls.
            Impuestoret.Clear();
            Importeret.Clear();
            Importe.Clear();
            dtretencion.Clear();
            ivafactura32 = 0;

            // factcone is not reset here. Amounts read before this file's TipoCambio attribute are
            // scaled by whatever factcone already held.
            NumeroFactura = 0;

            EmisorRfc = "";
            EmisorNombre = "";
            //leemos archivo

            try
            {

                // Each Read advances to the next node. Attribute moves made inside a case need no
                // undoing, because the next Read continues past the element.
                while (xmlReader.Read())
                {

                    // IvaFactura is zeroed for every node, so a value set while handling one
                    // element lasts only until the next Read.
                    IvaFactura = 0;

                    // Only Element nodes are handled; text, end tags and other node types pass
                    // through the switch untouched.
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // The element tests below run in sequence on xmlReader.Name. Once a
                            // block has moved onto attributes, Name holds the last attribute's
                            // name, so later tests in the same pass compare against that attribute
                            // name instead of the element name.
                            if (xmlReader.Name == "cfdi:Traslado" || xmlReader.Name == "Traslado")
                            {
                                // Traslado attributes are read only once the totalimpuestos flag
                                // is set; Traslado elements that come before that Impuestos
                                // element are skipped.
                                if (totalimpuestos)
                                {
                                    for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                    {
                                        // MoveToAttribute(i) positions the reader on attribute i,
                                        // so Name and Value describe that attribute. The loop runs
                                        // i from 0 to AttributeCount-1 and does nothing for an
                                        // element with no attributes.
                                        xmlReader.MoveToAttribute(i);
                                        // Upper-casing accepts both importe and Importe, while
                                        // checks such as TasaOCuota and Base below match exact
                                        // case only.
                                        if (xmlReader.Name.ToUpper() == "IMPORTE")
                                        {
                                            if (factcone > 1)
                                            {
                                                Importe.Add(Convert.ToDouble(xmlReader.Value) * factcone);
                                                IvaFactura = Convert.ToDouble(xmlReader.Value) * factcone;
                                            }
                                            else
                                            {
                                                Importe.Add(Convert.ToDouble(xmlReader.Value));
                                                IvaFactura = Convert.ToDouble(xmlReader.Value);
                                            }

                                            // ivafactura32Moneda keeps the raw amount in the
                                            // document's currency, never multiplied by factcone.
                                            ivafactura32Moneda = Convert.ToDouble(xmlReader.Value);


                                        }

                                        // TasaOCuota and TipoFactor append to their lists for
                                        // every Traslado read after the flag. These lists stay
                                        // parallel to Importe only when each Traslado carries the
                                        // same attributes.
                                        if (xmlReader.Name == "TasaOCuota")
                                        {
                                            TasaoCuota.Add(xmlReader.Value);
                                            IvaOk = true;
                                        }

                                        if (xmlReader.Name == "TipoFactor")
                                        {
                                            TipoFactor.Add(xmlReader.Value);
                                            IvaOk = true;
                                        }

                                        // For a tasa attribute, TasaTrasladoIva is chosen by
                                        // substring tests in order. "16.00" or "0.160000" contain
                                        // "16" and give "16"; "0.00" or "0.08" contain "0.0" and
                                        // give "2"; any other value, such as "8", is stored
                                        // unchanged.
                                        if (xmlReader.Name.ToUpper() == "TASA")
                                        {

                                            if (xmlReader.Value.ToString().Contains("16"))
                                                TasaTrasladoIva = "16";
                                            else if (xmlReader.Value.ToString().Contains("0.0"))
                                                TasaTrasladoIva = "2";
                                            else
                                                TasaTrasladoIva = xmlReader.Value.ToString();
                                            usoactivo = true;

                                        }


                                        // This is tested on every attribute's value, so a
                                        // TipoFactor="Exento" attribute adds a 0 to Importe and an
                                        // empty entry to TasaoCuota. An exempt transfer thereby
                                        // gets a zero amount in Importe.
                                        if (xmlReader.Value == "Exento")
                                        {
                                            Importe.Add(0);
                                            TasaoCuota.Add("");

                                        }

                                        // The tax code is matched in named form (IVA, IEPS, ISR)
                                        // and numeric form (002, 003, 001). The raw value is
                                        // appended to Impuesto whichever form it takes.
                                        if (xmlReader.Name.ToUpper() == "IMPUESTO")
                                        {
                                            impuesto = xmlReader.Value;

                                            if (impuesto == "IVA" || impuesto == "002")
                                            {
                                                PorcentajeIva += Importeiva;
                                                RetencionIva += Importeiva;

                                            }
                                            if (impuesto == "IEPS" || impuesto =="003")
                                                RetencionIEPS = Importeiva;

                                            if (impuesto == "ISR" || impuesto == "001")
                                                RetencionIsr = Importeiva;


                                            usoactivo = true;
                                            Impuesto.Add(xmlReader.Value);

                                        }

                                        // BaseImpuesto receives a double when scaled and the raw
                                        // string otherwise. Readers should convert each entry
                                        // through ToString, as findcxp does with Importe.
                                        if (xmlReader.Name == "Base")
                                        {
                                            if (factcone > 1)
                                            {
                                                BaseImpuesto.Add(Convert.ToDouble(xmlReader.Value) * factcone);
                                                ivaimporte = Convert.ToDouble(xmlReader.Value) * factcone;
                                            }
                                            else
                                            {
                                                BaseImpuesto.Add(xmlReader.Value);
                                                ivaimporte = Convert.ToDouble(xmlReader.Value);
                                            }
                                        }

                                    }
                                }
                            }

                            // cfdi:Impuestos only sets the two gate flags; its totals are not
                            // stored. TOTALIMPUESTOSTRASLADADOS is matched case-insensitively, but
                            // TotalImpuestosRetenidos only in exact case.
                            if (xmlReader.Name == "cfdi:Impuestos" || xmlReader.Name == "Impuestos")
                            {


                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    if (xmlReader.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
                                    {
                                        totalimpuestos = true;
                                    }


                                    if (xmlReader.Name == "TotalImpuestosRetenidos")
                                    {
                                        retencion = true;
                                    }

                                   
                                 

                                }
                            }



                            // impuesto and Importeiva are reset for each withholding element. Its
                            // attributes are read here only once the retencion flag is set.
                            if (xmlReader.Name == "cfdi:Retencion" || xmlReader.Name == "Retencion")
                            {

                                impuesto = "";
                                Importeiva = 0;

                                if (retencion)
                                {
                                    for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                    {
                                        xmlReader.MoveToAttribute(i);
                                        if (xmlReader.Name.ToUpper() == "IMPORTE")
                                        {
                                            // Each withholding's Importe is appended to Importeret
                                            // and also overwrites RetencionIva, which therefore
                                            // ends holding the last one read. findcxp pairs
                                            // Importeret[i] with Impuestoret[i] by index, so the
                                            // lists line up only when every Retencion carries both
                                            // Importe and Impuesto.
                                            if (factcone > 1)
                                            {
                                                RetencionIva = Convert.ToDouble(xmlReader.Value) * factcone;
                                                Importeret.Add(RetencionIva);


                                            }
                                            else
                                            {
                                                RetencionIva = Convert.ToDouble(xmlReader.Value);
                                                Importeret.Add(RetencionIva);

                                            }

                                        }

                                        if (xmlReader.Name == "TasaOCuota")
                                        {
                                            TasaoCuotaRet.Add(xmlReader.Value);

                                        }

                                        if (xmlReader.Name == "TipoFactor")
                                        {
                                            TipoFactorret.Add(xmlReader.Value);
                                            
                                        }

                                        if (xmlReader.Name.ToUpper() == "IMPUESTO")
                                        {
                                            
                                            // Impuestoret gets the code exactly as written, so
                                            // findcxp's comparisons against "001", "002" and "003"
                                            // match only numeric codes.
                                            Impuestoret.Add(xmlReader.Value);
                                            

                                        }

                                        // BaseImpuestoret mixes doubles and strings the same way
                                        // BaseImpuesto does.
                                        if (xmlReader.Name == "Base")
                                        {
                                            if (factcone > 1)
                                            {
                                                BaseImpuestoret.Add(Convert.ToDouble(xmlReader.Value) * factcone);

                                            }
                                            else
                                            {
                                                BaseImpuestoret.Add(xmlReader.Value);

                                            }
                                        }


                                    }
                                }

                            }


                            // This second pass over cfdi:Retencion reads lowercase impuesto and
                            // importe attributes. It runs only when xmlReader.Name still equals
                            // the element name, that is, when the block above did not walk the
                            // attributes because retencion was false.
                            if (xmlReader.Name == "cfdi:Retencion")
                            {

                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    if (xmlReader.Name == "impuesto")
                                    {

                                        elemento = xmlReader.Value;

                                        if (elemento == "IVA")
                                        {
                                            // After an impuesto of IVA, the reader moves to the
                                            // next attribute looking for importe; with (impuesto,
                                            // importe), i goes 0→1 and importe is read. When
                                            // impuesto is last, MoveToAttribute throws and the
                                            // catch moves to the attribute before it instead. With
                                            // (importe, impuesto), i goes 1→2, the move throws,
                                            // index 0 is read, and i returns to 2 so the loop
                                            // ends.
                                            i++;
                                            try
                                            {
                                                xmlReader.MoveToAttribute(i);
                                            }
                                            catch (Exception)
                                            {
                                                // With a single attribute, stepping back reaches -1.
                                                // That move throws outside this try, and the outer
                                                // catch ends the read with false.
                                                i--;
                                                i--;
                                                xmlReader.MoveToAttribute(i);
                                                i++;
                                                i++;
                                            }
                                            if (xmlReader.Name == "importe")
                                            {
                                                IvaReten = Convert.ToDouble(xmlReader.Value);
                                                usoactivo = true;
                                            }
                                        }
                                        // ISR follows the same move-and-fallback pattern and fills
                                        // IsrReten, without setting usoactivo.
                                        if (elemento == "ISR")
                                        {
                                            i++;
                                            try
                                            {
                                                xmlReader.MoveToAttribute(i);
                                            }
                                            catch (Exception)
                                            {
                                                i--;
                                                i--;
                                                xmlReader.MoveToAttribute(i);
                                                i++;
                                                i++;
                                            }
                                            if (xmlReader.Name == "importe")
                                            {
                                                IsrReten = Convert.ToDouble(xmlReader.Value);
                                            }
                                        }
                                    }

                                }

                            }

                            // Contains matches DomicilioFiscal under any prefix.
                            if (xmlReader.Name.Contains("DomicilioFiscal"))
                            {
                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    if (xmlReader.Name == "calle")
                                    {
                                        EmisorDomicilioCalle = xmlReader.Value;
                                    }
                                    if (xmlReader.Name == "colonia")
                                    {
                                        EmisorDomicilioColonia = xmlReader.Value;
                                        // A colonia longer than 50 characters is cut to its first
                                        // 49, so a 60-character value keeps 49.
                                        if (EmisorDomicilioColonia.Length > 50)
                                            EmisorDomicilioColonia = EmisorDomicilioColonia.Substring(0, 49);

                                    }

                                    if (xmlReader.Name == "estado")
                                    {
                                        EmisorDomicilioEstado = xmlReader.Value;
                                        // The raw estado is replaced by checaestado's result.
                                        EmisorDomicilioEstado = checaestado(EmisorDomicilioEstado);
                                    }

                                    if (xmlReader.Name == "municipio")
                                    {
                                        EmisorDomicilioMunicipio = xmlReader.Value;
                                    }

                                    if (xmlReader.Name == "codigoPostal")
                                    {
                                        EmisorDomicilioCp = xmlReader.Value;
                                    }

                                }
                            }

                            // Both emisor fields were blanked at the start, so a document without
                            // an Emisor leaves them empty. The name passes through
                            // milibreria.quitaespeciales and the RFC is kept as read.
                            if (xmlReader.Name == "cfdi:Emisor" || xmlReader.Name == "Emisor")
                            {


                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    if (xmlReader.Name.ToUpper() == "NOMBRE")
                                    {
                                        EmisorNombre = xmlReader.Value;
                                        EmisorNombre = milibreria.quitaespeciales(EmisorNombre);
                                     

                                    }

                                    if (xmlReader.Name.ToUpper() == "RFC")
                                    {
                                        EmisorRfc = xmlReader.Value;

                                       
                                    }

                                }
                            }

                            // Only the prefixed cfdi:Receptor form matches here.
                            if (xmlReader.Name.Contains("cfdi:Receptor"))
                            {


                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    if (xmlReader.Name.ToUpper() == "NOMBRE")
                                    {

                                        // ReceptorNombre is stored as read, without the cleanup
                                        // applied to the issuer name.
                                        ReceptorNombre = xmlReader.Value;


                                    }

                                    if (xmlReader.Name.ToUpper() == "RFC")
                                    {

                                        // A receptor RFC different from milibreria.MiRFC only
                                        // shows a warning. Parsing continues, and the method can
                                        // still return true.
                                        if (xmlReader.Value != milibreria.MiRFC)
                                        { MessageBox.Show("Cuidado el rfc no corresponde a la empresa! " + xmlReader.Value);  }

                                    }

                                }
                            }

                            // The stamp's UUID replaces EmisorUUID, overriding whatever the caller
                            // set; a document without a stamp leaves the earlier value.
                            if (xmlReader.Name == "tfd:TimbreFiscalDigital")
                            {


                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    if (xmlReader.Name == "UUID")
                                    {
                                        EmisorUUID = xmlReader.Value;

                                    }

                                }
                            }


                            // Contains also matches the unprefixed Comprobante. That exact
                            // unprefixed name adds a structure error to Errores, but its
                            // attributes are still read.
                            if (xmlReader.Name == "cfdi:Comprobante" || xmlReader.Name.Contains("Comprobante"))
                            {
                                if (xmlReader.Name == "Comprobante")
                                    Errores.Text = Errores.Text + "Error la estructura es incorrecta" + Environment.NewLine;

                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    // noCertificado, anoAprobacion and sello are matched only in
                                    // exactly this spelling.
                                    if (xmlReader.Name == "noCertificado")
                                    {
                                        NoCertificado = xmlReader.Value;

                                    }


                                    // Substring(0, 10) throws on a value shorter than ten
                                    // characters, which the outer catch turns into false. A value
                                    // in yyyy-MM-ddThh:mm:ss form puts yyyy-MM-dd into fpoliza and
                                    // leaves FechaEmision as dd/MM/yyyy.
                                    if (xmlReader.Name.ToUpper() == "FECHA")
                                    {

                                        FechaEmision = xmlReader.Value.Substring(0, 10);
                                        if (!(FechaEmision.Length < 10))
                                        {
                                            fpoliza.Text = FechaEmision;
                                            string fecha3 = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/"
                                                + FechaEmision.Substring(0, 4);

                                            FechaEmision = fecha3;
                                        }
                                        else
                                        {
                                            MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                            return false;
                                        }


                                    }

                                    // An empty folio leaves NumeroFactura at 0. Otherwise
                                    // delchar's result must parse as Int64, or the read ends as
                                    // false.
                                    if (xmlReader.Name.ToUpper() == "FOLIO")
                                    {
                                        string nume;
                                        nume = xmlReader.Value;

                                        if (nume.Length > 0)
                                        {
                                            nume = delchar(nume);
                                            NumeroFactura = Convert.ToInt64(nume);

                                            // A 19-digit number, the most Int64 can hold, is cut
                                            // to its first 17 digits: 1234567890123456789 becomes
                                            // 12345678901234567. The result then passes through
                                            // quitaalfas and is parsed again.
                                            if (NumeroFactura.ToString().Length > 18)
                                            {
                                                string facturas = NumeroFactura.ToString();
                                                facturas = facturas.Substring(0, 17);
                                                NumeroFactura = Convert.ToInt64(facturas);
                                            }
                                            NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(NumeroFactura.ToString()));
                                        }

                                    }

                                    if (xmlReader.Name.ToUpper() == "SERIE")
                                    {
                                        // The series is stored both in milibreria.SerieXML, which
                                        // is visible outside this form, and in SerieFiscal.
                                        milibreria.SerieXML = xmlReader.Value;
                                        SerieFiscal = milibreria.SerieXML;

                                    }

                                    // The match is case-insensitive, so both version and Version
                                    // fill VersionNomina.
                                    if (xmlReader.Name.ToUpper() == "VERSION")
                                    {
                                        VersionNomina = xmlReader.Value;
                                    }

                                    if (xmlReader.Name == "anoAprobacion")
                                    {

                                        AnoAprobacion = xmlReader.Value;

                                    }



                                    // The FormaPago/FormaDePago and MetodoPago/MetodoDePago
                                    // spellings feed the same two fields; if both spellings
                                    // appear, the later attribute wins.
                                    if (xmlReader.Name.ToUpper() == "FORMAPAGO")
                                    {
                                        FormaPago = xmlReader.Value;

                                    }

                                    if (xmlReader.Name.ToUpper() == "METODOPAGO")
                                    {
                                        metodopago = xmlReader.Value;

                                    }

                                    if (xmlReader.Name.ToUpper() == "FORMADEPAGO")
                                    {
                                        FormaPago = xmlReader.Value;

                                    }

                                    if (xmlReader.Name.ToUpper() == "METODODEPAGO")
                                    {
                                        metodopago = xmlReader.Value;

                                    }



                                    if (xmlReader.Name.ToUpper() == "TIPODECOMPROBANTE")
                                    {
                                        // TipoDeComprobante is stored as read.
                                        TipoComprobante = xmlReader.Value;
                                    }

                                    if (xmlReader.Name == "sello")
                                    {

                                        SelloDigital = xmlReader.Value;

                                    }

                                    // The subtotal is rounded to two decimals before scaling and
                                    // not rounded after: SubTotal 100.456 with factcone 20.5 gives
                                    // 100.46 × 20.5 = 2059.43.
                                    if (xmlReader.Name.ToUpper() == "SUBTOTAL")
                                    {
                                        if (factcone > 1)
                                            SubtotalFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2) * factcone;
                                        else
                                            SubtotalFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2);


                                    }

                                    if (xmlReader.Name.ToUpper() == "MONEDA")
                                    {

                                        // The currency code is stored as read. Scaling below
                                        // depends only on factcone, whatever the currency.
                                        faclamoneda = xmlReader.Value;

                                    }

                                    // The rate is rounded to two decimals, so 18.7654 becomes
                                    // 18.77. Attributes earlier in the same element were scaled
                                    // with the previous factcone, so scaling depends on attribute
                                    // order. A positive DescuentoFactura is multiplied by the new
                                    // rate here: Descuento 10 read with factcone 1, then
                                    // TipoCambio 20, leaves 200.
                                    if (xmlReader.Name.ToUpper() == "TIPOCAMBIO")
                                    {

                                        factcone = Math.Round(Convert.ToDouble(xmlReader.Value), 2);
                                        if (DescuentoFactura > 0)
                                            DescuentoFactura = DescuentoFactura * factcone;

                                    }

                                    if (xmlReader.Name.ToUpper() == "DESCUENTO")
                                    {
                                        if (factcone > 1)
                                            DescuentoFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2) * factcone;
                                        else
                                            DescuentoFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2);



                                    }

                                    // TotalFacturaMoneda keeps the rounded total in document
                                    // currency, while TotalFactura is the scaled total that
                                    // findcxp posts.
                                    if (xmlReader.Name.ToUpper() == "TOTAL")
                                    {
                                        if (factcone > 1)
                                            TotalFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2) * factcone;
                                        else
                                            TotalFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2);

                                        TotalFacturaMoneda = Math.Round(Convert.ToDouble(xmlReader.Value), 2);
                                    }

                                    // An Importe on the comprobante element sets IvaFactura, which
                                    // is zeroed again at the next Read. It also appends to
                                    // IvaFactura2: a double when scaled, the raw string otherwise.
                                    if (xmlReader.Name.ToUpper() == "IMPORTE")
                                    {
                                        if (factcone > 1)
                                        {
                                            IvaFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2) * factcone;
                                            IvaFactura2.Add(Convert.ToDouble(xmlReader.Value) * factcone);
                                        }
                                        else
                                        {
                                            IvaFactura = Math.Round(Convert.ToDouble(xmlReader.Value), 2);
                                            IvaFactura2.Add(xmlReader.Value);
                                        }

                                    }




                                }


                            }


                            // contador rises once for Cantidad and once for ClaveProdServ, so a
                            // concept with both adds 2 and one with only Cantidad adds 1.
                            if (xmlReader.Name == "cfdi:Concepto" || xmlReader.Name == "Concepto")
                            {
                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    if (xmlReader.Name.ToUpper() == "CANTIDAD")
                                    {
                                        FCantidad.Add(xmlReader.Value);
                                        contador++;
                                    }

                                    if (xmlReader.Name == "ClaveProdServ")
                                    {
                                        ClaveProdServ.Add(xmlReader.Value);
                                        contador++;

                                    }

                                    // Unidad and ClaveUnidad both append to Funidad, so a concept
                                    // carrying both adds two entries there.
                                    if (xmlReader.Name.ToUpper() == "UNIDAD")
                                    {
                                        Funidad.Add(xmlReader.Value);

                                    }

                                    if (xmlReader.Name.ToUpper() == "CLAVEUNIDAD")
                                    {
                                        Funidad.Add(xmlReader.Value);

                                    }



                                    if (xmlReader.Name.ToUpper() == "NOIDENTIFICACION")
                                    {
                                        FnoIdentificacion.Add(xmlReader.Value);

                                    }

                                    // Apostrophes become spaces, then the text passes through
                                    // milibreria.quitaguion. The same cleaned text goes to both
                                    // Fdescripcion and Fdescripcion3.
                                    if (xmlReader.Name.ToUpper() == "DESCRIPCION")
                                    {
                                        elemento = xmlReader.Value;
                                        elemento = elemento.Replace('\'', ' ');
                                        elemento = milibreria.quitaguion(elemento);
                                        Fdescripcion.Add(elemento);
                                        Fdescripcion3.Add(elemento);

                                    }


                                    // ValorUnitario and Importe follow the Base pattern: doubles
                                    // scaled by factcone when above 1, raw strings otherwise.
                                    if (xmlReader.Name.ToUpper() == "VALORUNITARIO")
                                    {
                                        if (factcone > 1)
                                            FvalorUnidario.Add(Convert.ToDouble(xmlReader.Value) * factcone);
                                        else
                                            FvalorUnidario.Add(xmlReader.Value);

                                    }

                                    if (xmlReader.Name.ToUpper() == "IMPORTE")
                                    {
                                        if (factcone > 1)
                                            Fimporte.Add(Convert.ToDouble(xmlReader.Value) * factcone);
                                        else
                                            Fimporte.Add(xmlReader.Value);

                                    }




                                }
                            }


                            // Local withholdings append amount and description strings to two
                            // parallel lists; only exact-case names match.
                            if (xmlReader.Name == "implocal:RetencionesLocales")
                            {
                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    if (xmlReader.Name == "Importe")
                                    {
                                        ImpuestosLocalesMto.Add(xmlReader.Value);

                                    }

                                    if (xmlReader.Name == "ImpLocRetenido")
                                    {
                                        ImpuestosLocalesDesc.Add(xmlReader.Value);

                                    }

                                }
                            }


                            // This folio overrides any NumeroFactura taken from the comprobante
                            // Folio. Numbers longer than 8 digits keep their first 8, so
                            // 1234567890 becomes 12345678.
                            if (xmlReader.Name == "registrofiscal:CFDIRegistroFiscal")
                            {
                                for (i = 0; i <= xmlReader.AttributeCount - 1; i++)
                                {
                                    xmlReader.MoveToAttribute(i);

                                    if (xmlReader.Name == "folio")
                                    {
                                        string nume = xmlReader.Value;
                                        nume = delchar(nume);
                                        NumeroFactura = Convert.ToInt64(nume);

                                        if (NumeroFactura.ToString().Length > 8)
                                        {
                                            string facturas = NumeroFactura.ToString();
                                            facturas = facturas.Substring(0, 8);
                                            NumeroFactura = Convert.ToInt64(facturas);
                                        }

                                    }

                                }
                            }

                            break;




                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception during the read, such as a number that fails to convert, a short
                // date or an unreadable file, ends here with a generic message and false. The
                // finally closes the reader on every path.
                MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                return false;
            }
            finally { xmlReader.Close(); }
            return true;


        }


        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string: a'b becomes a''b.
        /// </summary>
        private static string sqltexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }


        /// <summary>
        /// Posts journal entries for every pending purchase order of the current user, one order at
        /// a time. Any failed lookup, download, parse or insert shows a message and returns at
        /// once, leaving earlier orders posted and the busy image showing.
        /// </summary>
        private void findcxp()
        {
            // Cancelling the prompt, or entering a password other than milibreria.pwdpolizascxp,
            // returns before any query runs.
            string param = "";
            if (milibreria.InputBox("Password ", "Favor de escribir el password, para crear polizas de CXP!", ref param, true) == DialogResult.OK)
            {
                if (param != milibreria.pwdpolizascxp)
                {
                    milibreria.mensajeerror("Cuidado", "no es el password!");
                    return;
                }

            }
            else
                return;
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            DataTable datos = new DataTable();
            DataTable proveedores = new DataTable();
            DataTable filesxmlTable = new DataTable();
            string folderTF;
            string direccionxml;
            // This default folder is replaced for each order inside the loop before it is used.
            folderTF = "c:\\buzon\\" + "XAXX010101000";

            // The DoEvents calls throughout let the form repaint and respond while this loop runs
            // on the UI thread.
            Application.DoEvents();
            DataTable folios = new DataTable();

            // Orders qualify when obsoleto='Ya', tipo='A' and they belong to milibreria.Usuario,
            // oldest fechaalta first. Processed orders are set to 'OK' below, so a rerun skips
            // them.
            folios = milibreria.readdataset("select DISTINCT nopedido,fechaalta from orden_compra where obsoleto='Ya' and usuario='" + milibreria.Usuario + "' and tipo='A' order by fechaalta", "orden_compra");

            string polizaitem;

            string hoy = DateTime.Now.ToShortDateString();
            milibreria.checafechamex(hoy);
            hoy = milibreria.fechamex;
            double xml;
            // citem is declared once before the loop, so line ids keep counting across orders
            // instead of restarting.
            int citem = 1;
            string prov = "";

            for (int de = 0; de < folios.Rows.Count; de++)
            {
                Application.DoEvents();
                DataTable midt = new DataTable();
                // midt holds all rows of the order, and header values come from Rows[0], so an
                // order with no rows throws here.
                midt = milibreria.readdataset("select * from orden_compra where nopedido=" + folios.Rows[de]["nopedido"].ToString(), "");
                // NumeroFactura from the order's nofactura is a fallback; leexml replaces it with
                // the XML folio when one is present.
                NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(midt.Rows[0]["nofactura"].ToString()));
                label10.Text = "No. " + (de + 1).ToString() + " de " + folios.Rows.Count.ToString();
                label10.Refresh();

                // These order values are also fallbacks. leexml overwrites EmisorUUID from the
                // stamp, SerieFiscal from Serie and FechaEmision from Fecha (as dd/MM/yyyy), and
                // the posted lines use whatever remains after the parse.
                EmisorUUID = midt.Rows[0]["uuid"].ToString();
                SerieFiscal = midt.Rows[0]["qserie"].ToString();
                FechaEmision = midt.Rows[0]["fechafactura"].ToString();


                milibreria.checafechamex(FechaEmision);
                FechaEmision = milibreria.fechamex;
                xml = milibreria.retornanumero(midt.Rows[0]["precio2"].ToString());


                string prov3 = midt.Rows[0]["rfc"].ToString();
                // The order's UUID must exist in filesxml, whose nombrefile names the XML to
                // fetch. A missing UUID stops the whole batch.
                filesxmlTable = milibreria.readdataset("select * from filesxml where uuid='" + sqltexto(EmisorUUID) + "'", "");
                if (filesxmlTable.Rows.Count == 0)
                {
                    milibreria.mensajeerror("CUIDADO", "no se localiza en el servidor el uuid=" + EmisorUUID);
                    return;
                }
                // Both the local folder and the remote directory are keyed by the supplier RFC
                // from the order.
                folderTF = "c:\\buzon\\" + prov3;
                direccionxml = "docs.example/XML/" + prov3 + "/";
                string cn = filesxmlTable.Rows[0]["nombrefile"].ToString();


                // leexml runs only when DisplayFileFromServer returns true, and it reads
                // folderTF\cn. A false from either call stops the batch.
                if (DisplayFileFromServer("ftp://files.example/", milibreria.ftpcxpusuario, milibreria.ftpcxppwd, folderTF, direccionxml, cn))
                {
                    if (!leexml(folderTF + "\\" + cn))
                        return;

                }
                else
                    return;

                double importe2 = 0;
                double ret22 = 0;
                double ret23 = 0;
                double ret25 = 0;

                // importe2 sums the transferred-tax amounts leexml collected for this file. Each
                // entry goes through ToString and retornanumero, because the list can hold doubles
                // or strings.
                for (int i = 0; i < Importe.Count; i++)
                {
                    importe2 = importe2 + milibreria.retornanumero(Importe[i].ToString());
                }

                // Withheld amounts are grouped by numeric tax code: Importeret [100, 160] with
                // Impuestoret ["001", "002"] gives ret22 = 100 and ret23 = 160. A named code such
                // as "ISR" matches none of the three.
                for (int i2 = 0; i2 < Importeret.Count; i2++)
                {
                    if (Impuestoret[i2].ToString() == "001")
                    {
                        ret22 = ret22 + milibreria.retornanumero(Importeret[i2].ToString());
                    }
                    if (Impuestoret[i2].ToString() == "002")
                    {
                        ret23 = ret23 + milibreria.retornanumero(Importeret[i2].ToString());
                    }

                    if (Impuestoret[i2].ToString() == "003")
                    {
                        ret25 = ret25 + milibreria.retornanumero(Importeret[i2].ToString());
                    }

                }

                Application.DoEvents();
                // The number returned here becomes nopoliza for every line posted for this order,
                // and it is also written to sw.
                polizaitem = contadores.generaconsecutivopoliza(milibreria.contador_poliza, "Provision", FechaEmision, "Provision", TotalFactura, TotalFactura, "D", 0).ToString();
                sw.WriteLine(polizaitem);
                
                

                Application.DoEvents();
                // The supplier credit is posted only when a 'Proveedores' concept exists for the
                // user. Without it, no supplier line is written and citem does not advance.
                datos = milibreria.readdataset("select * from nom_conceptos where clave='Proveedores' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                if (datos.Rows.Count > 0)
                {
                    Application.DoEvents();
                    // The order's RFC must match a row in the supplier table, whose noprov feeds
                    // the account; no match stops the batch.
                    proveedores = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + sqltexto(midt.Rows[0]["rfc"].ToString()) + "'", milibreria.tablaproveedores);
                    if (proveedores.Rows.Count > 0)
                        prov = proveedores.Rows[0]["noprov"].ToString();
                    else
                    {
                        MessageBox.Show("Cuidado favor de verificar no hay relacion del rfc del proveedor con el catalogo de proveedores!");
                        return;
                    }


                    prov3 = datos.Rows[0]["cuenta"].ToString();
                    // The account is the first four characters of the concept account, then the
                    // supplier number padded to four digits, then -000: concept account "2100..."
                    // with noprov 37 gives "2100-0037-000". Padding does not truncate, so noprov
                    // 12345 keeps five digits, and a non-numeric noprov throws.
                    prov3 = datos.Rows[0]["cuenta"].ToString().Substring(0, 4)+"-"+String.Format("{0:0000}", Convert.ToInt32(prov))+"-000";

                    
                    checacta(prov3, midt.Rows[0]["nocliente"].ToString());
                    Application.DoEvents();
                    // The supplier line credits (haber) TotalFactura, the scaled invoice total,
                    // with the fixed id 1 and with paridad and iva taken from the order row.
                    // insertaregistro must return "OK", or the batch stops.
                    if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia,rfctv) values(" + polizaitem + ",'Compras web','" + prov3 + "',0," + TotalFactura.ToString() + ",'" + FechaEmision + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "','" + milibreria.Usuario + "',1,'Acreedora','" + NumeroFactura.ToString() + "','" + sqltexto(midt.Rows[0]["uuid"].ToString()) + "','" + milibreria.NickUser + "','" + midt.Rows[0]["nocliente"].ToString() + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "'," + NumeroFactura.ToString() + ",'MXN','" + sqltexto(SerieFiscal) + "',0," + midt.Rows[0]["paridad"].ToString() + "," + midt.Rows[0]["iva"].ToString() + ",1,1,'','" + FechaEmision + "',0,0,0,'','" + midt.Rows[0]["nopedido"].ToString() + "','" + sqltexto(midt.Rows[0]["rfc"].ToString()) + "')") != "OK")

                    {
                        System.Windows.Forms.MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                        return;

                    }
                    citem++;

                }

                // The IVA line debits importe2 to the account configured for 'IVA 16%', which must
                // also appear in catalogo; its paridad column records factcone.
                double ximpuesto = importe2;
                DataTable claves = new DataTable();
                if (ximpuesto != 0)
                {
                    Application.DoEvents();
                    datos = milibreria.readdataset("select * from nom_conceptos where clave='IVA 16%' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                    if (datos.Rows.Count > 0)
                    {
                        Application.DoEvents();
                        claves = milibreria.readdataset("select * from catalogo where cuenta='" + datos.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                        if (claves.Rows.Count == 0)
                        {
                            MessageBox.Show("Cuidado la cuenta IVA 16% no esta declarada en el catalogo de cuentas");
                            return;
                        }
                        Application.DoEvents();
                        if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,rfctv) values(" + polizaitem + ",'Compras web','" + datos.Rows[0]["cuenta"].ToString() + "'," + ximpuesto.ToString() + ",0,'" + FechaEmision + "','" + sqltexto(claves.Rows[0]["descripcion"].ToString()) + "','" + milibreria.Usuario + "'," + citem.ToString() + ",'Acreedora','" + NumeroFactura.ToString() + "','" + sqltexto(EmisorUUID) + "','Impuesto','" + midt.Rows[0]["nocliente"].ToString() + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "'," + NumeroFactura.ToString() + ",'MXN','" + sqltexto(SerieFiscal) + "',0," + factcone.ToString() + "," + ximpuesto.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + sqltexto(EmisorRfc) + "')") != "OK")

                        {
                            System.Windows.Forms.MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                            return;

                        }
                        // citem advances by two after the IVA line, leaving one id unused: from 2,
                        // the next line gets 4.
                        citem++;
                        citem++;

                    }

                }



                //retencion1

                ximpuesto = ret23;
                // The totals for withholding code 002 are credited to the 'IVA Hon' account, with
                // the same catalogo check as the IVA line.
                if (ximpuesto != 0)
                {
                    Application.DoEvents();
                    datos = milibreria.readdataset("select * from nom_conceptos where clave='IVA Hon' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                    if (datos.Rows.Count > 0)
                    {
                        Application.DoEvents();
                        claves = milibreria.readdataset("select * from catalogo where cuenta='" + datos.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                        if (claves.Rows.Count == 0)
                        {
                            MessageBox.Show("Cuidado la cuenta IVA Hon no esta declarada en el catalogo de cuentas");
                            return;
                        }
                        Application.DoEvents();


                        if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,rfctv) values(" + polizaitem + ",'Compras web','" + datos.Rows[0]["cuenta"].ToString() + "',0," + ximpuesto.ToString() + ",'" + FechaEmision + "','" + sqltexto(claves.Rows[0]["descripcion"].ToString()) + "','" + milibreria.Usuario + "'," + citem.ToString() + ",'Acreedora','" + NumeroFactura.ToString() + "','" + sqltexto(EmisorUUID) + "','Impuesto','" + midt.Rows[0]["nocliente"].ToString() + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "'," + NumeroFactura.ToString() + ",'MXN','" + sqltexto(SerieFiscal) + "',0,1," + ximpuesto.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + sqltexto(EmisorRfc) + "')") != "OK")

                        {
                            System.Windows.Forms.MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                            return;

                        }
                        citem++;

                    }



                }



                //retencion2
                ximpuesto = ret22;
                // The totals for withholding code 001 are credited to the 'ISRHon' account, with
                // the same catalogo check.
                if (ximpuesto != 0)
                {

                    Application.DoEvents();
                    datos = milibreria.readdataset("select * from nom_conceptos where clave='ISRHon' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                    if (datos.Rows.Count > 0)
                    {
                        Application.DoEvents();
                        claves = milibreria.readdataset("select * from catalogo where cuenta='" + datos.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                        if (claves.Rows.Count == 0)
                        {
                            MessageBox.Show("Cuidado la cuenta ISRHon no esta declarada en el catalogo de cuentas");
                            return;

                        }

                        Application.DoEvents();
                        if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,rfctv) values(" + polizaitem + ",'Compras web','" + datos.Rows[0]["cuenta"].ToString() + "',0," + ximpuesto.ToString() + ",'" + FechaEmision + "','" + sqltexto(claves.Rows[0]["descripcion"].ToString()) + "','" + milibreria.Usuario + "'," + citem.ToString() + ",'Acreedora','" + NumeroFactura.ToString() + "','" + sqltexto(EmisorUUID) + "','Impuesto','" + midt.Rows[0]["nocliente"].ToString() + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "'," + NumeroFactura.ToString() + ",'MXN','" + sqltexto(SerieFiscal) + "',0,1," + ximpuesto.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + sqltexto(EmisorRfc) + "')") != "OK")

                        {
                            System.Windows.Forms.MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                            return;

                        }
                        citem++;

                    }



                }


                
                DataTable midt2 = new DataTable();
                Application.DoEvents();
                // midt2 re-reads the order's rows, this time filtered by user. Each row whose
                // cuenta exists in catalogo gets a debit ('Deudora') line.
                midt2 = milibreria.readdataset("select * from orden_compra where nopedido=" + midt.Rows[0]["nopedido"].ToString() + " and usuario='" + milibreria.Usuario + "'", "orden_compra");
                for (int i = 0; i < midt2.Rows.Count; i++)
                {
                    // Each row is posted with the invoice's SubtotalFactura as its amount; a zero
                    // subtotal skips the insert.
                    ximpuesto = SubtotalFactura;

                    if (ximpuesto != 0)
                    {
                        Application.DoEvents();
                        // A row whose cuenta is missing from catalogo gets no line, but it is
                        // still marked below.
                        datos = milibreria.readdataset("select * from catalogo where cuenta='" + midt2.Rows[i]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                        if (datos.Rows.Count > 0)
                        {
                            Application.DoEvents();
                            if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,rfctv) values(" + polizaitem + ",'Partidas','" + datos.Rows[0]["cuenta"].ToString() + "'," + ximpuesto.ToString() + ",0,'" + FechaEmision + "','" + sqltexto(datos.Rows[0]["descripcion"].ToString()) + "','" + milibreria.Usuario + "'," + citem.ToString() + ",'Deudora','" + NumeroFactura.ToString() + "','" + sqltexto(EmisorUUID) + "','Impuesto','" + midt.Rows[0]["nocliente"].ToString() + "','" + sqltexto(midt.Rows[0]["nombrecliente"].ToString()) + "'," + NumeroFactura.ToString() + ",'MXN','" + sqltexto(SerieFiscal) + "',0,1," + ximpuesto.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + sqltexto(EmisorRfc) + "')") != "OK")

                            {
                                System.Windows.Forms.MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                                return;

                            }
                            citem++;

                        }



                    }


                    Application.DoEvents();
                    // The order is marked obsoleto='OK' once per row, whether or not that row's
                    // debit was inserted, so the next run's 'Ya' query no longer picks it up.
                    milibreria.actualiza("update orden_compra set obsoleto='OK' where nopedido='" + midt.Rows[0]["nopedido"].ToString() + "'", "orden_compra");

                }

            }

            filesxmlTable.Dispose();


            label10.Text = "Moneda";
            label10.Refresh();

            // This is reached only when every order was processed; any early return leaves the
            // loader image and the progress text in place.
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }

}
