/*
 * Reads one CFDI-style invoice XML file attribute by attribute and, for income invoices, turns the
 * values into accounting rows. The parse phase only fills state: form fields, the F… lists and the
 * ReadXML entry for the file. The posting phase reads that state and looks up ledger accounts. It
 * checks pedidos for an already registered invoice and creates a missing client and subaccount. It
 * then appends debit and credit rows to dtpolizaarray and item rows to dtitems. Shared fields such
 * as numren and the Cta_A/Cta_B/Cta_C lookup results carry values between calls. TextoSql escapes
 * text values placed into the SQL strings.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace test2
{
    public partial class cobranza : Form
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example a'b becomes a''b, and null becomes empty text. The text values concatenated into
        /// the SELECT, INSERT and UPDATE strings below pass through it. Numeric parts such as
        /// NumeroFactura, numeroCliente and FCantidad entries are concatenated without it.
        /// </summary>
        private static string TextoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Parses archivo2 and then posts the invoice, unless a filter or an existing record stops
        /// it. indice selects the ReadXML entry that receives serie, totals, taxes and the running
        /// sum of concept amounts, so it must be a valid index into ReadXML. existencias is only
        /// compared with "NO", and that choice decides how the sales credit row is posted. Any
        /// early return leaves the fields set so far in place and skips the 30 filler rows added at
        /// the end.
        /// </summary>
        private void descomponexml(string archivo2, string existencias, int indice)
        {
            XmlTextReader lector = null;
            string numeroCliente = "";
            string nombreCliente = "";
            string fechaPoliza = "01/01/1800";
            lector = new XmlTextReader(archivo2);
            // With XmlResolver set to null, external resources referenced by the document are not
            // fetched. WhitespaceHandling.None keeps whitespace-only nodes out of Read, so the
            // loop below only meets markup nodes.
            lector.XmlResolver = null;
            lector.WhitespaceHandling = WhitespaceHandling.None;
            // These assignments reset the per-invoice accumulators. The list fields filled during
            // parsing (Fdescripcion, FCantidad, Fimporte, FnoIdentificacion, Funidad2,
            // TasaRetencionIva, ImpuestosLocalesMto and the rest) are only appended to in this
            // method and are not cleared here. Their counts therefore include whatever they held
            // on entry.
            contador = 0;
            GastoenXML = 0.0;
            origen = false;
            int atributo;
            string descripcion = "";
            double importe = 0.0;
            double tipoCambio = 0.0;
            // The three account lists start empty on every call. The expense matching near the end
            // walks Array_ctacontable by index and reads Array_ctadesc and Array_ctatipo at the
            // same index, so the three must stay the same length.
            Array_ctacontable = new ArrayList();
            Array_ctadesc = new ArrayList();
            Array_ctatipo = new ArrayList();
            dtcp.Clear();
            // Each carta porte field has an origin and a destination variable. The origen field
            // chooses between them: it is false until the first cartaporte Domicilio element has
            // been read, and true afterwards.
            string nombreOrigen = "";
            string distanciaTotalOrigen = "";
            string nombreDestino = "";
            string distanciaTotalDestino = "";
            string rfcOrigen = "";
            string rfcDestino = "";
            string calleOrigen = "";
            string calleDestino = "";
            string cpOrigen = "";
            string cpDestino = "";
            string coloniaOrigen = "";
            string coloniaDestino = "";
            string estadoOrigen = "";
            string estadoDestino = "";
            string municipioOrigen = "";
            string municipioDestino = "";
            string numExteriorOrigen = "";
            string numExteriorDestino = "";
            string numInteriorOrigen = "";
            string numInteriorDestino = "";
            string paisOrigen = "";
            string paisDestino = "";
            string referenciaDestino = "";
            string localidadDestino = "";
            string localidadOrigen = "";
            string referenciaOrigen = "";
            string distanciaRecorrida = "";
            milibreria.SerieXML = "";
            IvaFactura = 0.0;
            // hayTotalTrasladados becomes true once an Impuestos element carries
            // TotalImpuestosTrasladados, and it gates capture of Traslado details. hayTraslado
            // records that some Traslado attribute was captured, and it triggers the traslado and
            // carta porte rows after the loop. hayImpuestosGlobales is set by the Impuestos block
            // further down.
            bool hayImpuestosGlobales = false;
            bool hayTraslado = false;
            bool hayTotalTrasladados = false;
            string impuestoTraslado = "";
            string tipoFactorTraslado = "";
            string tasaTraslado = "";
            string importeTraslado = "";
            string baseTraslado = "";
            // NumeroFactura stays empty if no Folio attribute is seen. The prompt in the posting
            // phase asks for a number when the folio evaluates to zero.
            NumeroFactura = "";
            // Only element nodes are examined, and each element is tested against every block
            // below in order. MoveToAttribute leaves the reader on an attribute, so inside a block
            // lector.Name is the attribute name, which the inner tests rely on. After a block has
            // walked attributes, a later block that tests the element name sees the last
            // attribute's name instead. The order of these blocks therefore decides which of them
            // act on an element.
            while (lector.Read())
            {
                if (lector.NodeType == XmlNodeType.Element)
                {
                    // Once hayImpuestosGlobales is set, an Importe on a Traslado element replaces
                    // IvaFactura rather than adding to it. When several such elements follow, the
                    // last one's value stays.
                    if (hayImpuestosGlobales)
                    {
                        if (lector.Name == "cfdi:Traslado" || lector.Name == "Traslado")
                        {
                            atributo = 0;
                            while (atributo <= lector.AttributeCount - 1)
                            {
                                lector.MoveToAttribute(atributo);
                                if (lector.Name.ToUpper() == "IMPORTE")
                                {
                                    // factcone scales the amount only when it is above 1. For
                                    // example, Importe 160 with factcone 20 gives IvaFactura 3200,
                                    // while a factcone of 1 or less keeps 160.
                                    if (factcone > 1.0)
                                    {
                                        IvaFactura = Convert.ToDouble(lector.Value) * factcone;
                                    }
                                    else
                                    {
                                        IvaFactura = Convert.ToDouble(lector.Value);
                                    }
                                }

                                atributo++;
                            }
                        }
                    }

                    // This only detects a TotalImpuestosTrasladados attribute and sets
                    // hayTotalTrasladados. Traslado elements read after this point have their
                    // details captured by the block further down. Contains also matches any longer
                    // element name that includes cfdi:Impuestos.
                    if (lector.Name.Contains("cfdi:Impuestos"))
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "TotalImpuestosTrasladados")
                            {
                                hayTotalTrasladados = true;
                            }

                            atributo++;
                        }
                    }

                    // TotalDistRec is stored on the origin side while origen is still false, which
                    // is the case until a cartaporte Domicilio has been read. Both namespace
                    // prefixes are handled the same way.
                    if (lector.Name.Contains("cartaporte20:CartaPorte") || lector.Name.Contains("cartaporte30:CartaPorte"))
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "TotalDistRec")
                            {
                                if (!origen)
                                    distanciaTotalOrigen = lector.Value;
                                else
                                    distanciaTotalDestino = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // When the document has several relation elements, the last TipoRelacion and
                    // the last related UUID overwrite the earlier ones. tipo_NC and uuid_NC then
                    // appear in every dtcancela row added later for this invoice.
                    if (lector.Name == "cfdi:CfdiRelacionados")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "TipoRelacion")
                            {
                                tipo_NC = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    if (lector.Name == "cfdi:CfdiRelacionado")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "UUID")
                            {
                                uuid_NC = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // Contains also matches longer names such as a container element that holds
                    // the Ubicacion entries. A container with no attributes runs zero iterations
                    // of the loop. Name and RFC go to the origin or destination side according to
                    // origen. DistanciaRecorrida has a single variable, so the last Ubicacion that
                    // carries it wins.
                    if (lector.Name.Contains("cartaporte20:Ubicacion") || lector.Name.Contains("cartaporte30:Ubicacion"))
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "NombreRemitenteDestinatario")
                            {
                                if (!origen)
                                    nombreOrigen = lector.Value;
                                else
                                    nombreDestino = lector.Value;
                            }

                            if (lector.Name == "RFCRemitenteDestinatario")
                            {
                                if (!origen)
                                    rfcOrigen = lector.Value;
                                else
                                    rfcDestino = lector.Value;
                            }

                            if (lector.Name == "DistanciaRecorrida")
                            {
                                distanciaRecorrida = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // Each address attribute is written to the origin or the destination variable.
                    // Because origen flips to true after the first Domicilio, the first address
                    // fills the origin side. Every later Domicilio overwrites the destination
                    // side, so with three locations the destination holds the third address.
                    if (lector.Name.Contains("cartaporte20:Domicilio") || lector.Name.Contains("cartaporte30:Domicilio"))
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "Calle")
                            {
                                if (!origen)
                                    calleOrigen = lector.Value;
                                else
                                    calleDestino = lector.Value;
                            }

                            if (lector.Name == "CodigoPostal")
                            {
                                if (!origen)
                                    cpOrigen = lector.Value;
                                else
                                    cpDestino = lector.Value;
                            }

                            if (lector.Name == "Colonia")
                            {
                                if (!origen)
                                    coloniaOrigen = lector.Value;
                                else
                                    coloniaDestino = lector.Value;
                            }

                            if (lector.Name == "Estado")
                            {
                                if (!origen)
                                    estadoOrigen = lector.Value;
                                else
                                    estadoDestino = lector.Value;
                            }

                            if (lector.Name == "Localidad")
                            {
                                if (!origen)
                                    localidadOrigen = lector.Value;
                                else
                                    localidadDestino = lector.Value;
                            }

                            if (lector.Name == "Municipio")
                            {
                                if (!origen)
                                    municipioOrigen = lector.Value;
                                else
                                    municipioDestino = lector.Value;
                            }

                            if (lector.Name == "NumeroExterior")
                            {
                                if (!origen)
                                    numExteriorOrigen = lector.Value;
                                else
                                    numExteriorDestino = lector.Value;
                            }

                            if (lector.Name == "NumeroInterior")
                            {
                                if (!origen)
                                    numInteriorOrigen = lector.Value;
                                else
                                    numInteriorDestino = lector.Value;
                            }

                            if (lector.Name == "Pais")
                            {
                                if (!origen)
                                    paisOrigen = lector.Value;
                                else
                                    paisDestino = lector.Value;
                            }

                            if (lector.Name == "Referencia")
                            {
                                if (!origen)
                                    referenciaOrigen = lector.Value;
                                else
                                    referenciaDestino = lector.Value;
                            }

                            atributo++;
                        }
                        // The flip happens after the attributes are read, so the address being
                        // processed still lands on the origin side. It also moves later Ubicacion
                        // names, RFCs and TotalDistRec values to the destination side.
                        origen = true;
                    }

                    // Details are kept only when hayTotalTrasladados is already true. That means
                    // only Traslado elements read after an Impuestos element carrying a transfer
                    // total are captured. Each attribute overwrites its variable, so with several
                    // such elements the last one's values form the single dttraslado row added
                    // after the loop.
                    if (lector.Name.Contains("cfdi:Traslado"))
                    {
                        if (hayTotalTrasladados)
                        {
                            atributo = 0;
                            while (atributo <= lector.AttributeCount - 1)
                            {
                                lector.MoveToAttribute(atributo);
                                if (lector.Name == "Impuesto")
                                {
                                    impuestoTraslado = lector.Value;
                                    hayTraslado = true;
                                }

                                if (lector.Name == "TipoFactor")
                                {
                                    tipoFactorTraslado = lector.Value;
                                    hayTraslado = true;
                                }

                                if (lector.Name == "TasaOCuota")
                                {
                                    tasaTraslado = lector.Value;
                                    hayTraslado = true;
                                }

                                if (lector.Name == "Importe")
                                {
                                    importeTraslado = lector.Value;
                                    hayTraslado = true;
                                }

                                if (lector.Name == "Base")
                                {
                                    baseTraslado = lector.Value;
                                    hayTraslado = true;
                                }

                                atributo++;
                            }
                        }
                    }

                    // The street line is built from attributes in document order. For example,
                    // calle "Reforma", noExterior "10" and noInterior "B" give "Reforma No. 10
                    // Int. B". If calle came after noExterior, it would overwrite the number that
                    // had been appended.
                    if (lector.Name == "cfdi:Domicilio")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "calle")
                            {
                                ReceptorDomicilioCalle = lector.Value;
                            }

                            if (lector.Name == "noExterior")
                            {
                                ReceptorDomicilioCalle = ReceptorDomicilioCalle + " No. " + lector.Value;
                            }

                            if (lector.Name == "noInterior")
                            {
                                ReceptorDomicilioCalle = ReceptorDomicilioCalle + " Int. " + lector.Value;
                            }

                            if (lector.Name == "colonia")
                            {
                                ReceptorDomicilioColonia = lector.Value;
                            }

                            if (lector.Name == "municipio")
                            {
                                ReceptorDomicilioMunicipio = lector.Value;
                            }

                            if (lector.Name == "estado")
                            {
                                ReceptorDomicilioEstado = lector.Value;
                            }

                            if (lector.Name == "codigoPostal")
                            {
                                ReceptorDomicilioCp = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // Attribute names are compared in upper case, so both Nombre and nombre match.
                    // Apostrophes are removed from the name, while the RFC and the fiscal regime
                    // are stored as given.
                    if (lector.Name == "cfdi:Receptor")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "NOMBRE")
                            {
                                ReceptorNombre = lector.Value;
                                ReceptorNombre = ReceptorNombre.Replace("'", "");
                            }

                            if (lector.Name.ToUpper() == "RFC")
                            {
                                ReceptorRfc = lector.Value;
                            }

                            if (lector.Name == "RegimenFiscalReceptor")
                            {
                                VRegimenFiscalReceptor = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // Each RetencionesLocales element adds its amount and its description to two
                    // parallel lists. An element missing one of the two attributes makes their
                    // counts differ. Only ImpuestosLocalesMto is read when posting.
                    if (lector.Name == "implocal:RetencionesLocales")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "IMPORTE")
                            {
                                ImpuestosLocalesMto.Add(lector.Value);
                            }

                            if (lector.Name.ToUpper() == "IMPLOCRETENIDO")
                            {
                                ImpuestosLocalesDesc.Add(lector.Value);
                            }

                            atributo++;
                        }
                    }

                    // Expense entries share Fdescripcion and FCantidad with concept entries. They
                    // add nothing to Fimporte or FvalorUnidario. GastoenXML sums the amounts
                    // through retornanumero; for example, MontoGasto "100" and "50" give 150, and
                    // any positive total enables the expense posting at the end.
                    if (lector.Name == "gasto")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "NombreGasto")
                            {
                                Fdescripcion.Add(lector.Value);
                                NombreGasto = lector.Value;
                            }

                            if (lector.Name == "MontoGasto")
                            {
                                FCantidad.Add(lector.Value);
                                GastoenXML += milibreria.retornanumero(lector.Value);
                            }

                            atributo++;
                        }
                    }

                    // Name and RFC match in any letter case. The address attributes are read only
                    // when they sit directly on the Emisor element. EmisorRfc is later required to
                    // be non-empty before any posting happens.
                    if (lector.Name == "cfdi:Emisor")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "NOMBRE")
                            {
                                EmisorNombre = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "RFC")
                            {
                                EmisorRfc = lector.Value;
                            }

                            if (lector.Name == "calle")
                            {
                                EmisorDomicilioCalle = lector.Value;
                            }

                            if (lector.Name == "colonia")
                            {
                                EmisorDomicilioColonia = lector.Value;
                            }

                            if (lector.Name == "estado")
                            {
                                EmisorDomicilioEstado = lector.Value;
                            }

                            if (lector.Name == "municipio")
                            {
                                EmisorDomicilioMunicipio = lector.Value;
                            }

                            if (lector.Name == "codigoPostal")
                            {
                                EmisorDomicilioCp = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // Each attribute feeds both the list and the list-2 copy, so one entry is
                    // added per attribute present, not per concept. A concept without
                    // NoIdentificacion adds nothing to FnoIdentificacion, which shifts later
                    // indexes. ClaveProdServ, the quantity, the unit value and the description are
                    // also kept as last-seen scalars.
                    if (lector.Name == "cfdi:Concepto" || lector.Name == "Concepto")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "CANTIDAD")
                            {
                                FCantidad2.Add(lector.Value);
                                FCantidad.Add(lector.Value);
                                Cantidadfactura = milibreria.retornanumero(lector.Value);
                                contador++;
                            }

                            if (lector.Name.ToUpper() == "UNIDAD")
                            {
                                Funidad2.Add(lector.Value);
                                Funidad.Add(lector.Value);
                            }

                            if (lector.Name.ToUpper() == "CLAVEPRODSERV")
                            {
                                vclaveprodsat = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "NOIDENTIFICACION")
                            {
                                FnoIdentificacion.Add(lector.Value);
                                FnoIdentificacion2.Add(lector.Value);
                            }

                            if (lector.Name.ToUpper() == "DESCRIPCION")
                            {
                                descripcion = lector.Value;
                                // Apostrophes become spaces here, whereas in the receptor name
                                // they are removed. Either way, descriptions copied into later
                                // rows carry no quote characters.
                                descripcion = descripcion.Replace('\'', ' ');
                                Fdescripcion2.Add(descripcion);
                                Fdescripcion.Add(descripcion);
                                DescripUnit = descripcion;
                            }

                            if (lector.Name.ToUpper() == "VALORUNITARIO")
                            {
                                FvalorUnidario.Add(lector.Value);
                                FvalorUnidario2.Add(lector.Value);
                                ValorunitarioFactura = milibreria.retornanumero(lector.Value);
                            }

                            if (lector.Name.ToUpper() == "IMPORTE")
                            {
                                Fimporte.Add(lector.Value);
                                Fimporte2.Add(lector.Value);
                                // ReadXML[indice].Cliente accumulates the concept amounts.
                                // ParidadFacura adds each amount multiplied by the number typed in
                                // textBox20; for example, amounts 100 and 50 with textBox20 "20"
                                // add 3000. ImporteFactura holds only the last concept's amount.
                                ReadXML[indice].Cliente = ReadXML[indice].Cliente + milibreria.retornanumero(lector.Value);
                                ParidadFacura += milibreria.retornanumero(lector.Value) * milibreria.retornanumero(textBox20.Text);
                                ImporteFactura = milibreria.retornanumero(lector.Value);
                            }

                            atributo++;
                        }
                    }

                    // Header attributes are matched mostly in upper case, so 3.2 and later
                    // spellings both match. The exceptions are noCertificado, sello and
                    // anoAprobacion, which must match exactly.
                    if (lector.Name == "cfdi:Comprobante")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name == "noCertificado")
                            {
                                NoCertificado = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "FECHA")
                            {
                                // The first ten characters are rearranged from YYYY-MM-DD order to
                                // DD/MM/YYYY. Text shorter than ten characters cannot be
                                // rearranged and stops the whole method.
                                FechaEmision = lector.Value.Length >= 10 ? lector.Value.Substring(0, 10) : lector.Value;
                                if (FechaEmision.Length >= 10)
                                {
                                    string fecha = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(0, 4);
                                    FechaEmision = fecha;
                                }
                                else
                                {
                                    // The return abandons parsing and posting for this file.
                                    // Fields already set from earlier attributes keep their
                                    // values.
                                    MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                    return;
                                }
                            }

                            // The folio passes through delchar before use. If nothing is left, the
                            // invoice number becomes "1". The registro fiscal block further down
                            // can replace it.
                            if (lector.Name.ToUpper() == "FOLIO")
                            {
                                string folio = lector.Value;
                                folio = delchar(folio);
                                if (folio == "")
                                    NumeroFactura = "1";
                                else
                                    NumeroFactura = folio;
                            }

                            if (lector.Name.ToUpper() == "TIPODECOMPROBANTE")
                            {
                                TipoComprobante = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "SERIE")
                            {
                                milibreria.SerieXML = lector.Value;
                                ReadXML[indice].Serie = milibreria.SerieXML;
                            }

                            if (lector.Name == "anoAprobacion")
                            {
                                AnoAprobacion = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "FORMADEPAGO")
                            {
                                FormaPago = lector.Value;
                            }

                            if (lector.Name == "sello")
                            {
                                SelloDigital = lector.Value;
                            }

                            if (lector.Name.ToUpper() == "SUBTOTAL")
                            {
                                SubtotalFactura = Math.Round(Convert.ToDouble(lector.Value), 2);
                            }

                            if (lector.Name.ToUpper() == "DESCUENTO")
                            {
                                DescuentoFactura = Math.Round(Convert.ToDouble(lector.Value), 2);
                                ReadXML[indice].Descuento = DescuentoFactura;
                            }

                            if (lector.Name.ToUpper() == "TOTAL")
                            {
                                TotalFactura = Math.Round(Convert.ToDouble(lector.Value), 2);
                                ReadXML[indice].Venta = TotalFactura;
                            }

                            // Both spellings set MetododePago, but only MetodoDePago also copies
                            // it to ReadXML[indice].Modo.
                            if (lector.Name.ToUpper() == "METODODEPAGO")
                            {
                                MetododePago = lector.Value;
                                ReadXML[indice].Modo = MetododePago;
                            }

                            if (lector.Name.ToUpper() == "METODOPAGO")
                            {
                                MetododePago = lector.Value;
                            }

                            // FormaPago sets the field that FormaDePago also writes, and it
                            // mirrors the code into tforma. Codes "03" and "02" reveal the bank
                            // controls. Other codes leave their visibility as it was.
                            if (lector.Name.ToUpper() == "FORMAPAGO")
                            {
                                FormaPago = lector.Value;
                                tforma.Text = FormaPago;
                                if (tforma.Text == "03" || tforma.Text == "02")
                                {
                                    bancouno.Visible = true;
                                    textBox10.Visible = true;
                                    fpago.Visible = true;
                                }
                            }

                            if (lector.Name.ToUpper() == "MONEDA")
                            {
                                faclamoneda = lector.Value;
                            }

                            // The exchange rate stays in a local variable. It is passed into every
                            // dtpolizaarray and dtitems row, and it is 0.0 when the attribute is
                            // absent.
                            if (lector.Name.ToUpper() == "TIPOCAMBIO")
                            {
                                tipoCambio = milibreria.retornanumero(lector.Value);
                            }

                            if (lector.Name.ToUpper() == "VERSION")
                            {
                                VersionXMl = lector.Value;
                                tversionxml.Text = VersionXMl;
                            }

                            atributo++;
                        }
                    }

                    if (lector.Name == "tfd:TimbreFiscalDigital")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "UUID")
                            {
                                EmisorUUID = lector.Value;
                            }

                            atributo++;
                        }
                    }

                    // impuesto is local to one Retencion element, so the Importe is classified
                    // only if Impuesto appears earlier among its attributes. For example, Impuesto
                    // "002" then Importe "16" sets IvaReten to 16. The reverse order sets neither
                    // IvaReten nor IsrReten. Each later match overwrites the earlier one instead
                    // of adding.
                    if (lector.Name == "cfdi:Retencion")
                    {
                        string impuesto = "";
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "IMPORTE")
                            {
                                importe = Math.Round(milibreria.retornanumero(lector.Value), 2);
                                if (impuesto == "002")
                                {
                                    IvaReten = importe;
                                    ReadXML[indice].IvaRet = IvaReten;
                                }

                                if (impuesto == "001")
                                {
                                    IsrReten = importe;
                                    ReadXML[indice].IsrRet = IsrReten;
                                }
                            }

                            if (lector.Name.ToUpper() == "IMPUESTO")
                            {
                                impuesto = lector.Value;
                            }

                            if (lector.Name == "TasaOCuota")
                            {
                                TasaRetencionIva.Add(lector.Value);
                            }

                            atributo++;
                        }
                    }

                    // The registro fiscal folio replaces NumeroFactura as delchar returns it,
                    // without the substitution of "1" for empty text used for the Comprobante
                    // folio.
                    if (lector.Name == "registrofiscal:CFDIRegistroFiscal")
                    {
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "FOLIO")
                            {
                                string folio = lector.Value;
                                folio = delchar(folio);
                                NumeroFactura = folio;
                            }

                            atributo++;
                        }
                    }

                    // The result depends on attribute order. Impuesto "002" before Importe "16"
                    // adds 16 to both ReadXML[indice].Iva and IvaFactura. Importe before Impuesto
                    // adds 16 only to ReadXML[indice].Iva. IEPS amounts are added in the first
                    // order but assigned in the second. A TASA attribute adds a rate to
                    // TasaRetencionIva.
                    if (lector.Name == "cfdi:Traslado")
                    {
                        string impuesto = "";
                        bool hayImporte = false;
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "IMPORTE")
                            {
                                importe = Math.Round(milibreria.retornanumero(lector.Value), 2);
                                if (impuesto == "IVA" || impuesto == "002")
                                {
                                    ReadXML[indice].Iva = ReadXML[indice].Iva + importe;
                                    IvaFactura += importe;
                                }

                                if (impuesto == "IEPS" || impuesto == "001")
                                    RetencionIEPS += importe;
                                hayImporte = true;
                            }

                            if (lector.Name.ToUpper() == "IMPUESTO")
                            {
                                impuesto = lector.Value;
                                if (hayImporte)
                                {
                                    if (impuesto == "IVA" || impuesto == "002")
                                    {
                                        ReadXML[indice].Iva = ReadXML[indice].Iva + importe;
                                    }

                                    if (impuesto == "IEPS" || impuesto == "001")
                                        RetencionIEPS = importe;
                                }
                            }

                            if (lector.Name.ToUpper() == "TASA")
                            {
                                TasaRetencionIva.Add(lector.Value);
                            }

                            atributo++;
                        }
                    }

                    // Here impuesto starts empty and is set only by an Impuesto attribute, so a
                    // transfer or retention total adds to the IVA figures only when Impuesto
                    // precedes it. Either total sets hayImpuestosGlobales, which makes later
                    // Traslado importes replace IvaFactura.
                    if (lector.Name == "cfdi:Impuestos")
                    {
                        string impuesto = "";
                        bool hayTrasladados = false;
                        atributo = 0;
                        while (atributo <= lector.AttributeCount - 1)
                        {
                            lector.MoveToAttribute(atributo);
                            if (lector.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
                            {
                                hayImpuestosGlobales = true;
                                importe = Math.Round(milibreria.retornanumero(lector.Value), 2);
                                if (impuesto == "IVA" || impuesto == "002")
                                {
                                    ReadXML[indice].Iva = ReadXML[indice].Iva + importe;
                                    IvaFactura += importe;
                                }

                                if (impuesto == "IEPS" || impuesto == "001")
                                    RetencionIEPS += importe;
                                hayTrasladados = true;
                            }

                            if (lector.Name.ToUpper() == "TOTALIMPUESTOSRETENIDOS")
                            {
                                hayImpuestosGlobales = true;
                                importe = Math.Round(milibreria.retornanumero(lector.Value), 2);
                                // IvaReten is overwritten by the total retained amount whatever
                                // tax it covers. This replaces any value set by a Retencion
                                // element read earlier.
                                IvaReten = importe;
                                if (impuesto == "IVA" || impuesto == "002")
                                {
                                    ReadXML[indice].Iva = ReadXML[indice].Iva + importe;
                                    IvaFactura += importe;
                                }

                                if (impuesto == "IEPS" || impuesto == "001")
                                    RetencionIEPS += importe;
                            }

                            if (lector.Name.ToUpper() == "IMPUESTO")
                            {
                                impuesto = lector.Value;
                                if (hayTrasladados)
                                {
                                    if (impuesto == "IVA" || impuesto == "002")
                                    {
                                        ReadXML[indice].Iva = ReadXML[indice].Iva + importe;
                                    }

                                    if (impuesto == "IEPS" || impuesto == "001")
                                        RetencionIEPS = importe;
                                }
                            }

                            if (lector.Name.ToUpper() == "TASA")
                            {
                                TasaRetencionIva.Add(lector.Value);
                            }

                            atributo++;
                        }
                    }
                }
            }

            // One traslado row and one carta porte row are added per income invoice. They are
            // built from the last values captured. NumeroFactura is the final folio, because the
            // loop has finished.
            if (hayTraslado)
            {
                if (TipoComprobante == "I")
                {
                    rutinamodule1.Module1.dttraslado.Rows.Add("", baseTraslado, impuestoTraslado, tipoFactorTraslado, tasaTraslado, importeTraslado, "");
                    dtcp.Rows.Add(NumeroFactura.ToString(), distanciaTotalOrigen, nombreOrigen, rfcOrigen, "ORIGEN", calleOrigen, cpOrigen, coloniaOrigen, estadoOrigen, municipioOrigen, numExteriorOrigen, numInteriorOrigen, paisOrigen, referenciaOrigen, distanciaRecorrida, nombreDestino, rfcDestino, calleDestino, cpDestino, coloniaDestino, estadoDestino, municipioDestino, numExteriorDestino, numInteriorDestino, paisDestino, referenciaDestino);
                    gridcp.DataSource = dtcp;
                }
            }

            // DoEvents lets the form process pending window messages, so the UI stays responsive
            // during long batches. Any event handler that runs here sees this method's fields half
            // updated.
            Application.DoEvents();
            // Only the literal text EGRESO, in any case, is logged here. Such invoices are also
            // excluded from the posting block that follows.
            if (TipoComprobante.ToUpper() == "EGRESO")
            {
                leidos.Text = leidos.Text + NumeroFactura.ToString() + "|Egreso=" + TotalFactura.ToString() + " " + archivo2 + "\n";
            }

            // Posting needs an emitter RFC and a non-egreso type. Two optional filters return
            // early: the checkbox that requires the emission date to equal fpoliza, and a
            // non-empty FindSerie that must equal the parsed serie.
            if (!(EmisorRfc == "" || TipoComprobante.ToUpper() == "EGRESO"))
            {
                if (checkBox6.Checked && FechaEmision != fpoliza.Text)
                    return;
                if (FindSerie.Text.Length > 0 && milibreria.SerieXML != FindSerie.Text)
                {
                    return;
                }

                string ctaIvaRetenido = "";
                string descIvaRetenido = "";
                string tipoIvaRetenido = "";
                string ctaIsr = "";
                string descIsr = "";
                string tipoIsr = "";
                string ctaCaja = "";
                string descCaja = "";
                string tipoCaja = "";
                string ctaIvaPorPagar = "";
                string descIvaPorPagar = "";
                string tipoIvaPorPagar = "";
                string ctaTarjeta = "";
                string descTarjeta = "";
                string tipoTarjeta = "";
                // traeme_cta_venta_catalogo reports success with "ok" and leaves the account,
                // description and type in Cta_A, Cta_B and Cta_C. Each successful lookup is copied
                // right away because the next call overwrites those fields. On failure its message
                // is shown and the three locals stay empty. The two third-party lookups copy
                // nothing here.
                string resultado = traeme_cta_venta_catalogo("CXCTA3ROS", "VENTAS", "CLIENTES POR CUENTA DE TERCEROS", "1");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }

                resultado = traeme_cta_venta_catalogo("CAJA", "VENTAS", "CAJA", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaCaja = Cta_A;
                    descCaja = Cta_B;
                    tipoCaja = Cta_C;
                }

                resultado = traeme_cta_venta_catalogo("TARJETA", "VENTAS", "TARJETA", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaTarjeta = Cta_A;
                    descTarjeta = Cta_B;
                    tipoTarjeta = Cta_C;
                }

                resultado = traeme_cta_venta_catalogo("CXCTA3ROS", "VENTAS", "ACREEDORES POR CUENTA DE TERCEROS", "2");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }

                resultado = traeme_cta_venta_catalogo("ivaret", "VENTAS", "IVA RETENIDO", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaIvaRetenido = Cta_A;
                    descIvaRetenido = Cta_B;
                    tipoIvaRetenido = Cta_C;
                }

                resultado = traeme_cta_venta_catalogo("ivat", "VENTAS", "IVA POR PAGAR", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaIvaPorPagar = Cta_A;
                    descIvaPorPagar = Cta_B;
                    tipoIvaPorPagar = Cta_C;
                }

                resultado = traeme_cta_venta_catalogo("isr10", "VENTAS", "ISR RETENIDO", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaIsr = Cta_A;
                    descIsr = Cta_B;
                    tipoIsr = Cta_C;
                }

                string ctaIvaTrasladado = "";
                string descIvaTrasladado = "";
                string tipoIvaTrasladado = "";
                resultado = traeme_cta_venta_catalogo("ivat", "VENTAS", "IVA TRASLADADO", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaIvaTrasladado = Cta_A;
                    descIvaTrasladado = Cta_B;
                    tipoIvaTrasladado = Cta_C;
                }

                string ctaCliente = "";
                string descCliente = "";
                string tipoCliente = "";
                resultado = traeme_cta_venta_catalogo("CLIENTES", "VENTAS", "CLIENTES", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaCliente = Cta_A;
                    descCliente = Cta_B;
                    tipoCliente = Cta_C;
                }

                string ctaVentas = "";
                string descVentas = "";
                string tipoVentas = "";
                resultado = traeme_cta_venta_catalogo("VENTAS", "VENTAS", "VENTAS", "no");
                if (resultado != "ok")
                {
                    MessageBox.Show(resultado);
                }
                else
                {
                    ctaVentas = Cta_A;
                    descVentas = Cta_B;
                    tipoVentas = Cta_C;
                }

                int registros;
                // Convert.ToDateTime parses the rearranged DD/MM/YYYY text with the current
                // culture and throws FormatException if that culture cannot read it.
                DateTime fechaDocumento = Convert.ToDateTime(FechaEmision);
                DataTable tabla = new DataTable();
                milibreria.checafechamex(FechaEmision);
                fechaPoliza = FechaEmision;
                double sumaDebe = 0.0;
                double sumaHaber = 0.0;
                string captura;
                // A folio that evaluates to zero asks the user for a number. If the typed text
                // also evaluates to zero, "999" is used. Cancelling the dialog keeps the original
                // folio.
                if (milibreria.retornanumero(NumeroFactura) == 0.0)
                {
                    captura = "";
                    if (milibreria.InputBox("Factura sin numero!!", "Favor de escribir un numero", ref captura, false) == DialogResult.OK)
                    {
                        NumeroFactura = captura;
                        if (milibreria.retornanumero(NumeroFactura) == 0.0)
                            NumeroFactura = "999";
                    }
                }

                // An empty receptor name triggers a prompt. Cancelling leaves the name empty, and
                // it is then used as is for the new client and the rows.
                if (ReceptorNombre == null || ReceptorNombre.Length == 0)
                {
                    captura = "";
                    ReceptorNombre = (ReceptorNombre ?? "").Replace("'", "");
                    if (milibreria.InputBox("Factura sin Nombre!!", "Favor de escribir Nombre", ref captura, false) == DialogResult.OK)
                    {
                        ReceptorNombre = captura;
                    }
                }

                // An invoice already present in pedidos for this folio, serie and user is only
                // logged. It is added to dtcancela as Cancelada when the stored tipo is B or C and
                // as Activa otherwise. The method then returns, so nothing is posted twice. The
                // folio is placed unquoted, as a number.
                tabla = milibreria.readdataset("select * from pedidos where nofactura=" + NumeroFactura + " and seriefac='" + TextoSql(milibreria.SerieXML) + "' and usuario='" + TextoSql(milibreria.Usuario) + "'", "pedidos");
                registros = tabla.Rows.Count;
                if (registros > 0)
                {
                    leidos.Text = leidos.Text + NumeroFactura.ToString() + "|Monto=" + TotalFactura.ToString() + "\n";
                    if (tabla.Rows[0]["tipo"].ToString() != "B" && tabla.Rows[0]["tipo"].ToString() != "C")
                    {
                        dtcancela.Rows.Add(NumeroFactura.ToString(), uuid_NC, tipo_NC, ReceptorRfc, ReceptorNombre, TotalFactura, FechaEmision, "Activa");
                    }
                    else
                    {
                        dtcancela.Rows.Add(NumeroFactura.ToString(), uuid_NC, tipo_NC, ReceptorRfc, ReceptorNombre, TotalFactura, FechaEmision, "Cancelada");
                    }

                    return;
                }

                if (TipoComprobante != "I" && TipoComprobante != "P")
                    dtcancela.Rows.Add(NumeroFactura.ToString(), uuid_NC, tipo_NC, ReceptorRfc, ReceptorNombre, TotalFactura, FechaEmision, "No Existe la Factura en la base");
                tabla.Dispose();
                tabla = new DataTable();
                Application.DoEvents();
                tabla = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + TextoSql(ReceptorRfc) + "' and usuario='" + TextoSql(milibreria.Usuario) + "'", milibreria.tablaclientes);
                registros = tabla.Rows.Count;
                DataTable tablaCatalogo;
                string identificacion;
                // When no client has this RFC, a consecutive number is generated and a Moral
                // client is inserted. A postal code longer than seven characters is cut to six;
                // for example, "12345678" becomes "123456", while a seven-character code is kept.
                // A null code is stored as ND.
                if (registros == 0)
                {
                    string codigoPostal = ReceptorDomicilioCp;
                    if (codigoPostal == null)
                        codigoPostal = "ND";
                    else if (codigoPostal.Length > 7)
                        codigoPostal = codigoPostal.Substring(0, 6);
                    Application.DoEvents();
                    long nuevoCliente = contadores.generaconsecutivocliente(milibreria.tablacontadorclientes);
                    numeroCliente = nuevoCliente.ToString();
                    Application.DoEvents();
                    if (milibreria.insertaregistro("INSERT INTO " + milibreria.tablaclientes + "(nocli,tipo,nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,regfiscal) VALUES (" + nuevoCliente.ToString() + ",'Moral','" + TextoSql(ReceptorNombre) + "','" + TextoSql(ReceptorDomicilioCalle) + "','" + TextoSql(ReceptorDomicilioColonia) + "','" + TextoSql(ReceptorDomicilioMunicipio) + "','" + TextoSql(ReceptorDomicilioEstado) + "','" + TextoSql(codigoPostal) + "','" + TextoSql(ReceptorRfc) + "','" + TextoSql(milibreria.Usuario) + "','" + TextoSql(VRegimenFiscalReceptor) + "')") != "OK")
                    {
                        MessageBox.Show("Cuidado no se almaceno el cliente!");
                    }

                    nombreCliente = ReceptorNombre;
                }
                else
                {
                    numeroCliente = tabla.Rows[0]["nocli"].ToString();
                    nombreCliente = tabla.Rows[0]["nombre"].ToString();
                }

                tablaCatalogo = new DataTable();
                // The subaccount is the first four characters of the client account, the client
                // number padded to four digits, and "-000". For example, "1105-0000-000" with
                // client 37 gives "1105-0037-000". ctaCliente needs at least four characters and
                // numeroCliente must parse as an integer, or the line throws.
                if (checkBox3.Checked)
                {
                    string cuentaCliente = ctaCliente.Substring(0, 4) + "-" + string.Format("{0:0000}", Convert.ToInt32(numeroCliente)) + "-000";
                    Application.DoEvents();
                    tablaCatalogo = milibreria.readdataset("select * from catalogo where usuario='" + TextoSql(milibreria.Usuario) + "' AND cuenta='" + TextoSql(cuentaCliente) + "'", "catalogo");
                    if (tablaCatalogo.Rows.Count > 0)
                    {
                        ctaCliente = tablaCatalogo.Rows[0]["cuenta"].ToString();
                        descCliente = tablaCatalogo.Rows[0]["descripcion"].ToString();
                        tipoCliente = tablaCatalogo.Rows[0]["tipo"].ToString();
                    }
                    else
                    {
                        string cuentaBase = ctaCliente;
                        string consecutivo = string.Format("{0:0000}", Convert.ToInt32(numeroCliente));
                        string nuevaCuenta = cuentaBase.Substring(0, 4) + "-" + consecutivo + "-000";
                        string descripcionCuenta = "";
                        // Names longer than 50 characters are cut to their first 48. For example,
                        // a 55-character name keeps 48, while a name of exactly 50 characters
                        // stays whole.
                        if (nombreCliente.Length > 50)
                            descripcionCuenta = nombreCliente.Substring(0, 48);
                        else
                            descripcionCuenta = nombreCliente;
                        string sentencia;
                        DataTable tablaCuenta = new DataTable();
                        Application.DoEvents();
                        tablaCuenta = milibreria.readdataset("select * from catalogo where usuario='" + TextoSql(milibreria.Usuario) + "' and cuenta='" + TextoSql(nuevaCuenta) + "'", "catalogo");
                        if (tablaCuenta.Rows.Count == 0)
                        {
                            // The new account is created as a level-4 Deudora account in Activo
                            // Circulante. The client record's numcuenta is then updated, so the
                            // next invoice for this client finds the account.
                            sentencia = "Insert into catalogo(cuenta,descripcion,tipo,nivel,capturable,grupo,concatena,clase,balance,perdidayganancia,usuario,escompras,esventas,esnomina) Values('" + TextoSql(nuevaCuenta) + "','" + TextoSql(descripcionCuenta) + "','Deudora',4,'S','Activo Circulante','" + TextoSql(nuevaCuenta) + "','CLASE','S','S','" + TextoSql(milibreria.Usuario) + "','NINGUNO','NINGUNO','NINGUNO')";
                            if (milibreria.insertaregistro(sentencia) != "OK")
                            {
                                MessageBox.Show("No fue posible almacenar la cuenta.." + sentencia);
                            }
                        }

                        ctaCliente = nuevaCuenta;
                        descCliente = descripcionCuenta;
                        tipoCliente = "Deudora";
                        Application.DoEvents();
                        milibreria.actualiza("update " + milibreria.tablaclientes + " set numcuenta='" + TextoSql(nuevaCuenta) + "' where nocli=" + numeroCliente + " and usuario='" + TextoSql(milibreria.Usuario) + "'", milibreria.tablaclientes);
                    }
                }

                // Payment complements and every other non-income type stop here, after their
                // client has been created or found.
                if (TipoComprobante != "I")
                    return;
                if (TipoComprobante == "I" && checkBox4.Checked)
                {
                    sumaDebe += TotalFactura;   // el cargo al cliente (caja, tarjeta) de la factura: una partida por factura
                    // Without fexis, one debit row is added. For 3.2 it carries the client account
                    // and its concept is VTA plus the folio and serie. For other versions the
                    // account and type are left blank. numren is not advanced on this path.
                    if (!milibreria.fexis)
                    {
                        tversionxml.Text = VersionXMl;
                        if (VersionXMl == "3.2")
                        {
                            if (TipoComprobante == "I")
                            {
                                dtpolizaarray.Rows.Add(ctaCliente, descCliente, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoCliente, "'VTA=" + NumeroFactura + "F:" + milibreria.SerieXML, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                            }
                        }
                        else if (TipoComprobante == "I")
                        {
                            dtpolizaarray.Rows.Add("", "", TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, "", "'VTA=" + NumeroFactura + "F:" + milibreria.SerieXML, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                        }
                    }
                    else
                    {
                        // MetododePago is classified by text. EFECTIVO or exactly "01" debits
                        // caja. Text containing "04", "28", CREDITO or DEBITO debits tarjeta. Text
                        // matching both, for example "EFECTIVO DEBITO", produces both rows, each
                        // for the full total, while sumaDebe above counted the total once.
                        if (MetododePago.ToUpper().Contains("EFECTIVO") || MetododePago.ToUpper() == "01" || MetododePago.Contains("04") || MetododePago.Contains("28") || MetododePago.ToUpper().Contains("CREDITO") || MetododePago.ToUpper().Contains("DEBITO"))
                        {
                            if (MetododePago.ToUpper().Contains("EFECTIVO") || MetododePago.ToUpper() == "01")
                            {
                                if (TipoComprobante == "I")
                                {
                                    dtpolizaarray.Rows.Add(ctaCaja, descCaja, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoCaja, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                }
                            }

                            if (MetododePago.Contains("04") || MetododePago.Contains("28") || MetododePago.ToUpper().Contains("CREDITO") || MetododePago.ToUpper().Contains("DEBITO"))
                            {
                                if (TipoComprobante == "I")
                                {
                                    dtpolizaarray.Rows.Add(ctaTarjeta, descTarjeta, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoTarjeta, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                }
                            }
                        }
                        else
                        {
                            // For 3.3 and 4.0, text containing "03" or "02" adds a row with blank
                            // account and description. Anything else debits the client account
                            // with a blank type. Only these two rows advance numren in the debit
                            // section.
                            if (VersionXMl == "3.3" || VersionXMl == "4.0")
                            {
                                if (MetododePago.Contains("03") || MetododePago.Contains("02"))
                                {
                                    if (TipoComprobante == "I")
                                    {
                                        dtpolizaarray.Rows.Add("", "", TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoCliente, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                        numren++;
                                    }
                                }
                                else if (TipoComprobante == "I")
                                {
                                    dtpolizaarray.Rows.Add(ctaCliente, descCliente, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, "", NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                    numren++;
                                }
                            }

                            if (VersionXMl == "3.2")
                            {
                                if (MetododePago.ToUpper().Contains("EFECTIVO") || MetododePago.ToUpper() == "01" || MetododePago.Contains("04") || MetododePago.Contains("28") || MetododePago.ToUpper().Contains("CREDITO") || MetododePago.ToUpper().Contains("DEBITO"))
                                {
                                    if (MetododePago.ToUpper().Contains("EFECTIVO") || MetododePago.ToUpper() == "01")
                                    {
                                        dtpolizaarray.Rows.Add(ctaCaja, descCaja, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoCaja, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                    }

                                    if (MetododePago.Contains("04") || MetododePago.Contains("28") || MetododePago.ToUpper().Contains("CREDITO") || MetododePago.ToUpper().Contains("DEBITO"))
                                    {
                                        dtpolizaarray.Rows.Add(ctaTarjeta, descTarjeta, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoTarjeta, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                    }
                                }
                                else
                                {
                                    // 3.2 invoices that reach this branch post the full total to
                                    // the client account with the client account type.
                                    dtpolizaarray.Rows.Add(ctaCliente, descCliente, TotalFactura, 0, EmisorUUID, numeroCliente, nombreCliente, tipoCliente, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                }
                            }
                        }

                        comentario.Text = nombreCliente;
                        referencia.Text = NumeroFactura;
                    }
                }

                // One dtitems row is added per index that exists in both Fdescripcion and
                // Fimporte. The lists are read in parallel by index. Each row carries the
                // invoice-level IvaFactura and ClaveProdServ rather than per-concept values.
                if (TipoComprobante == "I")
                {
                    int renglon = 0;
                    while (renglon < Fdescripcion.Count && renglon < Fimporte.Count)
                    {
                        string tasa;
                        string unidad;
                        try
                        {
                            // An index beyond FnoIdentificacion makes the ArrayList indexer throw
                            // ArgumentOutOfRangeException, which is caught. In that case, and for
                            // an empty identifier, the last ClaveProdServ read is used.
                            identificacion = FnoIdentificacion[renglon].ToString();
                            if (identificacion.Length == 0)
                                identificacion = vclaveprodsat;
                        }
                        catch (Exception)
                        {
                            identificacion = vclaveprodsat;
                        }

                        // TasaRetencionIva mixes rates from Retencion, Traslado and Impuestos
                        // elements in reading order. When the list is shorter than the item index,
                        // the rate defaults to "16".
                        if (TasaRetencionIva.Count - 1 >= renglon)
                            tasa = TasaRetencionIva[renglon].ToString();
                        else
                            tasa = "16";

                        if (renglon >= Funidad2.Count)
                            unidad = "";
                        else
                            unidad = Funidad2[renglon].ToString();
                        if (TipoComprobante == "I")
                        {
                            dtitems.Rows.Add(IvaFactura, vclaveprodsat, identificacion, renglon < FCantidad.Count ? FCantidad[renglon].ToString() : "0", "", unidad, Fdescripcion[renglon].ToString(), renglon < FvalorUnidario.Count ? FvalorUnidario[renglon].ToString() : "0", renglon < Fimporte.Count ? Fimporte[renglon].ToString() : "0", IvaFactura, "0", tasa, "", EmisorUUID, ReceptorRfc, milibreria.SerieXML, faclamoneda, tipoCambio, NumeroFactura, "", numeroCliente, 0, 0, 0, 0, VersionXMl, ReceptorNombre, TotalFactura, FechaEmision, MetododePago, FormaPago);
                        }

                        renglon++;
                    }
                }

                // A positive work-order number in noot links that order to this invoice number in
                // ordentrabajo.
                if (milibreria.retornaentero(noot.Text) > 0)
                {
                    milibreria.actualiza("update ordentrabajo set factura=" + NumeroFactura + " where id=" + milibreria.retornaentero(noot.Text).ToString(), "ordentrabajo");
                }

                if (TipoComprobante == "I")
                {
                    // When existencias is "NO", a positive IEPS amount is subtracted from the
                    // credited subtotal. For example, a subtotal of 1000 with IEPS 80 credits 920.
                    // The change is made to SubtotalFactura itself.
                    if (existencias == "NO")
                    {
                        if (RetencionIEPS > 0.0)
                            SubtotalFactura -= RetencionIEPS;
                        if (cboconcentracion.Text == "SI")
                        {
                            if (TipoComprobante == "I")
                            {
                                dtpolizaarray.Rows.Add(ctaVentas, descVentas, 0, SubtotalFactura, EmisorUUID, numeroCliente, nombreCliente, tipoVentas, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                numren++;
                                sumaHaber += SubtotalFactura;
                            }

                            // With concentration on, each local retention amount is added as a
                            // debit row with blank account and description. Each amount is added
                            // to sumaDebe.
                            for (int local = 0; local < ImpuestosLocalesMto.Count; local++)
                            {
                                if (TipoComprobante == "I")
                                {
                                    dtpolizaarray.Rows.Add("", "", ImpuestosLocalesMto[local].ToString(), 0, EmisorUUID, numeroCliente, nombreCliente, tipoVentas, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, "", ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                    sumaDebe += milibreria.retornanumero(ImpuestosLocalesMto[local].ToString());
                                    numren++;
                                }
                            }
                        }
                        else
                        {
                            if (TipoComprobante == "I")
                            {
                                dtpolizaarray.Rows.Add(ctaVentas, descVentas, 0, SubtotalFactura, EmisorUUID, numeroCliente, nombreCliente, tipoVentas, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                numren++;
                                sumaHaber += SubtotalFactura;
                            }
                        }
                    }
                    else if (TipoComprobante == "I")
                    {
                        // With existencias other than "NO", the sales credit row is added without
                        // advancing numren or adding to sumaHaber.
                        dtpolizaarray.Rows.Add(ctaVentas, descVentas, 0, SubtotalFactura, EmisorUUID, numeroCliente, nombreCliente, tipoVentas, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                    }
                }

                // The discount is posted as a credit row whose amount is the negated value in text
                // form; for example, 50 becomes "-50". It is not added to sumaHaber.
                if (DescuentoFactura > 0.0 && TipoComprobante == "I")
                {
                    dtpolizaarray.Rows.Add(ctaVentas, descVentas, 0, (DescuentoFactura * -1.0).ToString(), EmisorUUID, numeroCliente, nombreCliente, tipoIvaRetenido, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                    numren++;
                }

                // The IVA credit goes to IVA trasladado when MetododePago is NO IDENTIFICADO,
                // CHEQUE or NO APLICA, or contains TRANSFE, 03, 02, 99 or NA. Any other value,
                // such as PUE, goes to IVA por pagar. The cbopartidas and cboconcentracion
                // branches post the same row. Only the last branch uses a VTA concept text.
                if (IvaFactura > 0.0)
                {
                    string metodoMayusculas = MetododePago.ToUpper();
                    if (MetododePago.ToUpper() == "NO IDENTIFICADO" || MetododePago.ToUpper() == "CHEQUE" || metodoMayusculas.Contains("TRANSFE") || MetododePago.ToUpper() == "NO APLICA" || MetododePago.Contains("03") || MetododePago.Contains("02") || MetododePago.Contains("99") || MetododePago.Contains("NA"))
                    {
                        if (cbopartidas.Text == "Si")
                        {
                            if (cboconcentracion.Text == "SI")
                            {
                                if (TipoComprobante == "I")
                                {
                                    dtpolizaarray.Rows.Add(ctaIvaTrasladado, descIvaTrasladado, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaTrasladado, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                    // IvaFactura is converted to text and read back through
                                    // retornanumero before being added to the credit total.
                                    sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                                    numren++;
                                }
                            }
                            else if (TipoComprobante == "I")
                            {
                                dtpolizaarray.Rows.Add(ctaIvaTrasladado, descIvaTrasladado, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaTrasladado, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                                numren++;
                            }
                        }
                        else if (cboconcentracion.Text == "SI")
                        {
                            if (TipoComprobante == "I")
                            {
                                dtpolizaarray.Rows.Add(ctaIvaTrasladado, descIvaTrasladado, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaTrasladado, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                                sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                                numren++;
                            }
                        }
                        else if (TipoComprobante == "I")
                        {
                            dtpolizaarray.Rows.Add(ctaIvaTrasladado, descIvaTrasladado, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaTrasladado, "VTA=" + NumeroFactura + "F:" + milibreria.SerieXML, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                            sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                            numren++;
                        }
                    }
                    else
                    {
                        if (cboconcentracion.Text == "SI")
                        {
                            // Only the concentrated IVA por pagar path accumulates SumaIva across
                            // invoices.
                            SumaIva += IvaFactura;
                            dtpolizaarray.Rows.Add(ctaIvaPorPagar, descIvaPorPagar, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaPorPagar, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                            sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                            numren++;
                        }
                        else
                        {
                            dtpolizaarray.Rows.Add(ctaIvaPorPagar, descIvaPorPagar, 0, IvaFactura, EmisorUUID, numeroCliente, nombreCliente, tipoIvaPorPagar, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                            sumaHaber += milibreria.retornanumero(IvaFactura.ToString());
                            numren++;
                        }
                    }
                }

                // Retained IVA and ISR are posted as debits and added to sumaDebe. IvaReten may
                // come from a Retencion element or from the Impuestos retained total, whichever
                // was read last.
                if (IvaReten > 0.0)
                {
                    dtpolizaarray.Rows.Add(ctaIvaRetenido, descIvaRetenido, IvaReten, 0, EmisorUUID, numeroCliente, nombreCliente, tipoIvaRetenido, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                    sumaDebe += IvaReten;
                    numren++;
                }

                if (IsrReten > 0.0)
                {
                    dtpolizaarray.Rows.Add(ctaIsr, descIsr, IsrReten, 0, EmisorUUID, numeroCliente, nombreCliente, tipoIsr, NumeroFactura, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
                    sumaDebe += IsrReten;
                    numren++;
                }

                // Each expense description is matched by exact text against the account
                // descriptions, and every match inserts a debit into poliza_item_vtas for
                // FCantidad at the expense's index. FCantidad also holds concept quantities, so
                // the index used is the expense's position in both shared lists.
                if (GastoenXML > 0.0)
                {
                    for (int gasto = 0; gasto < Fdescripcion.Count; gasto++)
                    {
                        for (int cuenta = 0; cuenta < Array_ctacontable.Count; cuenta++)
                        {
                            string descCuenta = Array_ctadesc[cuenta].ToString();
                            string descGasto = Fdescripcion[gasto].ToString();
                            if (descCuenta == descGasto)
                            {
                                milibreria.insertaregistro("insert into poliza_item_vtas(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor,nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + FCantidad[gasto].ToString() + ",0,'" + TextoSql(milibreria.Usuario) + "','" + TextoSql(EmisorUUID) + "','VTA=" + NumeroFactura + "F:" + TextoSql(milibreria.SerieXML) + "','','" + TextoSql(Array_ctacontable[cuenta].ToString()) + "','" + TextoSql(Array_ctadesc[cuenta].ToString()) + "','" + TextoSql(filepdf.Text) + "'," + numeroCliente + ",'" + TextoSql(nombreCliente) + "',0," + numren.ToString() + ",'" + TextoSql(Array_ctatipo[cuenta].ToString()) + "'," + NumeroFactura + ",'" + TextoSql(fechaPoliza) + "','" + TextoSql(MetododePago) + "','" + TextoSql(milibreria.NickUser) + "')");
                                numren++;
                            }
                        }
                    }

                    // The same matching against the creditor account lists inserts the credit
                    // side. Each insert advances numren, so these rows share the numbering used by
                    // dtpolizaarray.
                    for (int gasto = 0; gasto < Fdescripcion.Count; gasto++)
                    {
                        for (int cuenta = 0; cuenta < ctacontable_acr.Count; cuenta++)
                        {
                            string descCuenta = ctadesc_acr[cuenta].ToString();
                            string descGasto = Fdescripcion[gasto].ToString();
                            if (descCuenta == descGasto)
                            {
                                milibreria.insertaregistro("insert into poliza_item_vtas(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor,nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + FCantidad[gasto].ToString() + ",'" + TextoSql(milibreria.Usuario) + "','" + TextoSql(EmisorUUID) + "','VTA=" + NumeroFactura + "F:" + TextoSql(milibreria.SerieXML) + "','','" + TextoSql(ctacontable_acr[cuenta].ToString()) + "','" + TextoSql(ctadesc_acr[cuenta].ToString()) + "','" + TextoSql(filepdf.Text) + "'," + numeroCliente + ",'" + TextoSql(nombreCliente) + "',0," + numren.ToString() + ",'" + TextoSql(ctatipo_acr[cuenta].ToString()) + "'," + NumeroFactura + ",'" + TextoSql(fechaPoliza) + "','" + TextoSql(MetododePago) + "','" + TextoSql(milibreria.NickUser) + "')");
                                numren++;
                            }
                        }
                    }
                }

                buscametodopago(MetododePago, TotalFactura);
                // Each processed invoice is logged with its total and both column sums. When the
                // two sums differ after rounding to two decimals, the difference is logged too;
                // for example, a total of 1160 against a subtotal of 1000 plus IVA of 160
                // balances.
                procesados.Text = procesados.Text + NumeroFactura.ToString() + "|Monto=" + TotalFactura.ToString() + " debe " + sumaDebe.ToString() + " Haber " + sumaHaber.ToString() + "\n";
                if (Math.Round(sumaDebe, 2) != Math.Round(sumaHaber, 2))
                    procesados.Text = procesados.Text + "Fac " + NumeroFactura + " UUID='" + EmisorUUID + " Diferencia " + sumaDebe.ToString() + " vs " + sumaHaber.ToString();
            }

            // Thirty rows with zero amounts and blank accounts are appended for the invoice. This
            // happens after a completed posting and also when posting was skipped for an empty
            // emitter RFC or an egreso. The early returns inside the posting block skip these
            // rows.
            for (int fila = 0; fila < 30; fila++)
            {
                dtpolizaarray.Rows.Add("", "", 0, 0, EmisorUUID, numeroCliente, nombreCliente, "", "'VTA=" + NumeroFactura + "F:" + milibreria.SerieXML, faclamoneda, tipoCambio, NumeroFactura, filepdf.Text, ReceptorRfc, "", IvaFactura, milibreria.SerieXML, "", FormaPago, fechaPoliza, numren, VersionXMl, vclaveprodsat);
            }
        }
    }
}
