/*
 * Defines the in-memory tables a purchases form fills from invoice XML, and pulls attribute values
 * out of cfdi-prefixed XML text with a hand-written scanner. makedataingrid creates the table
 * columns once, guarded by the usefirst flag, and empties the tables on each call, so it has to
 * run before the parse methods add rows. separaconcepto, separaEmisor and separatimbre scan a
 * fragment and store what they find in form fields. separacadena cuts a concept's tag, transfer
 * and retention sections out of its text, scans each one and adds a row to dtconcepto; that row
 * also takes StClaveProdServ and StNoIdentificacion as separaconcepto left them. pushcombo copies
 * dt_catalogo into the Descripcion combo column of dataGridView1.
 */
namespace test2
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using ThoughtWorks.QRCode.Codec;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using iTextSharp.text.xml;
    using Ionic.Zip;
    using System.Windows.Forms.DataVisualization.Charting;
    using Microsoft.CSharp.RuntimeBinder;
    using iTextSharp.text.pdf.security;
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Prepares the form's tables for a new load: the column layout is added only on the first
        /// call, and rows are removed on every call. DataTable.Clear removes rows but keeps
        /// columns, which is what lets the schema survive from one load to the next. dtImpTraslado,
        /// dtImpRetenido and dtpolizaarray get columns here but are not cleared by this method, so
        /// any rows they hold stay in place across calls.
        /// </summary>
        private void makedataingrid()
        {
            // These clears run before the schema block, so on the very first call they act on
            // tables without columns and remove nothing; on later calls they drop the rows of the
            // previous load.
            dtInvoice.Clear();
            dtitems.Clear();
            dtcxp.Clear();
            dtiva.Clear();
            dtretencion.Clear();
            dtcomplemento.Clear();
            dtretencion_total.Clear();
            dttraslado_total.Clear();
            dtconcepto.Clear();
            dt_search.Clear();
            // Adding a column whose name already exists in a DataTable throws
            // DuplicateNameException, so the columns are created only while usefirst is false. The
            // flag is set at the end of this block and is not reset in this method, which makes
            // the schema a one-time setup for the life of the form.
            if (!usefirst)
            {
                // dtconcepto gets one row per concept from separacadena, which adds its values by
                // position. All 17 columns are strings, so the raw attribute text goes in without
                // numeric conversion. Reordering these columns changes which value lands in which
                // column.
                dtconcepto.Columns.Add(new DataColumn("ObjetoImp", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("Importe", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("valorUnitario", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("ClaveUnidad", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("Cantidad", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("ClaveProdServ", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("Unidad", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("RFC", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("factura", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("impuesto", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("tipo_impuesto", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("tasaocuotaR", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("impuestoR", typeof(string)));
                dtconcepto.Columns.Add(new DataColumn("tipo_impuestoR", typeof(string)));
                // Transferred-tax detail; the T suffix keeps these names apart from the retention
                // table's. globalT is the one double column, so code that adds rows must supply a
                // value convertible to double there, while the other columns take text as it is.
                dtImpTraslado.Columns.Add(new DataColumn("VersionCFDI", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("ImporteT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("TasaOCuotaT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("TipoFactorT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("ImpuestoT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("BaseT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("facturaT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("globalT", typeof(double)));
                dtImpTraslado.Columns.Add(new DataColumn("rfcT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("serieT", typeof(string)));
                dtImpTraslado.Columns.Add(new DataColumn("fechaT", typeof(string)));
                // Retained-tax detail with the same shape as dtImpTraslado but R-suffixed names;
                // globalR is the one double column.
                dtImpRetenido.Columns.Add(new DataColumn("VersionCFDI", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("ImporteR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("BaseR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("TasaOCuotaR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("TipoFactorR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("ImpuestoR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("facturaR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("globalR", typeof(double)));
                dtImpRetenido.Columns.Add(new DataColumn("rfcR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("serieR", typeof(string)));
                dtImpRetenido.Columns.Add(new DataColumn("fechaR", typeof(string)));
                // One row per invoice header. Fecha is DateTime, nocliente is long, and the money
                // columns (SubTotal, Total, Paridad, Descuento, monto, TotalMoneda, IvaMoneda) are
                // double. Values assigned as strings must convert to those types, or the DataRow
                // assignment throws ArgumentException.
                dtInvoice.Columns.Add(new DataColumn("Version", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Serie", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Folio", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Fecha", typeof(DateTime)));
                dtInvoice.Columns.Add(new DataColumn("FormaPago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("CondicionesDePago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("SubTotal", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("Moneda", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Total", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("TipoDeComprobante", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("MetodoPago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("LugarExpedicion", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Rfc", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Paridad", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Calle", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Colonia", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Estado", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Municipio", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("CP", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Descuento", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("Factura", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Nombre", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("monto", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("Ruta", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("nocliente", typeof(long)));
                dtInvoice.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("TotalMoneda", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("IvaMoneda", typeof(double)));
                // Item-level lines. Cantidad, ValorUnitario, Importe, ImporteImp, paridad and the
                // ret* retention values are double, while Base and TasaOCuota stay as text. Each
                // item row carries the invoice identifiers (UUID, rfc, serie, factura) next to its
                // own values.
                dtitems.Columns.Add(new DataColumn("TasaOCuota", typeof(string)));
                dtitems.Columns.Add(new DataColumn("ClaveProdServ", typeof(string)));
                dtitems.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Cantidad", typeof(double)));
                dtitems.Columns.Add(new DataColumn("ClaveUnidad", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Unidad", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                dtitems.Columns.Add(new DataColumn("ValorUnitario", typeof(double)));
                dtitems.Columns.Add(new DataColumn("Importe", typeof(double)));
                dtitems.Columns.Add(new DataColumn("ImporteImp", typeof(double)));
                dtitems.Columns.Add(new DataColumn("Base", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Impuesto", typeof(string)));
                dtitems.Columns.Add(new DataColumn("TipoFactor", typeof(string)));
                dtitems.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtitems.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtitems.Columns.Add(new DataColumn("serie", typeof(string)));
                dtitems.Columns.Add(new DataColumn("moneda", typeof(string)));
                dtitems.Columns.Add(new DataColumn("paridad", typeof(double)));
                dtitems.Columns.Add(new DataColumn("factura", typeof(string)));
                dtitems.Columns.Add(new DataColumn("ruta", typeof(string)));
                dtitems.Columns.Add(new DataColumn("NoProv", typeof(string)));
                dtitems.Columns.Add(new DataColumn("retimporte", typeof(double)));
                dtitems.Columns.Add(new DataColumn("rettasaocuota", typeof(double)));
                dtitems.Columns.Add(new DataColumn("retimpuesto", typeof(double)));
                dtitems.Columns.Add(new DataColumn("retbase", typeof(double)));
                dtitems.Columns.Add(new DataColumn("VerCFDI", typeof(string)));
                // Journal-entry lines. Debe and Haber are the double amount columns for each
                // account line, and Fechafac is DateTime. Id is a short (Int16), so values above
                // 32767 do not fit in it.
                dtpolizaarray.Columns.Add(new DataColumn("Cuenta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("DescCta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Debe", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("Haber", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("NoProv", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Proveedor", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("TipoCuenta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Moneda", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Paridad", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("Factura", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Ruta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("iva", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("serie", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("cxp", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("formapago", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Fechafac", typeof(DateTime)));
                dtpolizaarray.Columns.Add(new DataColumn("Id", typeof(short)));
                dtpolizaarray.Columns.Add(new DataColumn("vercfdi", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("regimenfiscal", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("pago", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("credito", typeof(double)));
                // Accounts-payable rows, with the tax amounts (isrretenido, iva, ieps, cedular,
                // iva16, iva0, ivaex, ivaretenido) typed as double. fecha and Credito are strings
                // in this table, while dtpolizaarray types its Fechafac and credito as DateTime
                // and double.
                dtcxp.Columns.Add(new DataColumn("factura", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("serie", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("monto", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("pago", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("proveedor", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("nombrecliente", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("paridad", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("nopoliza", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("tipoiva", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("uuida", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("desccta", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("isrretenido", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("iva", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("ieps", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("cedular", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("iva16", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("iva0", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("ivaex", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("whois", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("ivaretenido", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("fecha", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("OC", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("Moneda", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("Credito", typeof(string)));
                // dtiva and dtretencion share one eight-column layout: rate, amount, base, tax,
                // invoice, global, rfc and serie. Importe and global are double, and Base is text.
                dtiva.Columns.Add(new DataColumn("TasaOCuota", typeof(string)));
                dtiva.Columns.Add(new DataColumn("Importe", typeof(double)));
                dtiva.Columns.Add(new DataColumn("Base", typeof(string)));
                dtiva.Columns.Add(new DataColumn("Impuesto", typeof(string)));
                dtiva.Columns.Add(new DataColumn("factura", typeof(string)));
                dtiva.Columns.Add(new DataColumn("global", typeof(double)));
                dtiva.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtiva.Columns.Add(new DataColumn("serie", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("TasaOCuota", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("Importe", typeof(double)));
                dtretencion.Columns.Add(new DataColumn("Base", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("Impuesto", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("factura", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("global", typeof(double)));
                dtretencion.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtretencion.Columns.Add(new DataColumn("serie", typeof(string)));
                // Two small aggregate tables keyed by tax code. dtretencion_total holds a total
                // per tax, and dttraslado_total adds a tasa column for the rate.
                dtretencion_total.Columns.Add(new DataColumn("impuesto", typeof(string)));
                dtretencion_total.Columns.Add(new DataColumn("total", typeof(double)));
                dttraslado_total.Columns.Add(new DataColumn("impuesto", typeof(string)));
                dttraslado_total.Columns.Add(new DataColumn("total", typeof(double)));
                dttraslado_total.Columns.Add(new DataColumn("tasa", typeof(string)));
                // Payment-complement references; every column, monto and fecha included, is a
                // string.
                dtcomplemento.Columns.Add(new DataColumn("nofactura", typeof(string)));
                dtcomplemento.Columns.Add(new DataColumn("serie", typeof(string)));
                dtcomplemento.Columns.Add(new DataColumn("uuid", typeof(string)));
                dtcomplemento.Columns.Add(new DataColumn("monto", typeof(string)));
                dtcomplemento.Columns.Add(new DataColumn("forma", typeof(string)));
                dtcomplemento.Columns.Add(new DataColumn("fecha", typeof(string)));
                // dt_pagobk pairs each amount with its paid counterpart (monto/pago, iva/pagoiva,
                // ivaret/pagoivaret, isrret/pagoisrret), all double. It also holds user, provider,
                // policy and invoice identifiers.
                dt_pagobk.Columns.Add(new DataColumn("factura", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("monto", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("pago", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("iva", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("pagoiva", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("ivaret", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("pagoivaret", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("isrret", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("pagoisrret", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("usuario", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("seriefac", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("parcial", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("tc", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("UUID", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("diotex", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("subt", typeof(double)));
                dt_pagobk.Columns.Add(new DataColumn("noprov", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("nopoliza", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("whois", typeof(string)));
                dt_pagobk.Columns.Add(new DataColumn("rfcprov", typeof(string)));
                // dt_search and dt_claves both carry clave, cuenta, descripcion and tipo;
                // dt_claves adds desc_clave, modo, impuesto, tasaocuota and regimenfiscal.
                dt_search.Columns.Add(new DataColumn("clave", typeof(string)));
                dt_search.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dt_search.Columns.Add(new DataColumn("descripcion", typeof(string)));
                dt_search.Columns.Add(new DataColumn("tipo", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("clave", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("desc_clave", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("descripcion", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("tipo", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("modo", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("impuesto", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                dt_claves.Columns.Add(new DataColumn("regimenfiscal", typeof(string)));
                // On later calls the whole block is skipped, so no column is added twice.
                usefirst = true;
            }
            // This second round of clears also covers dt_claves and dt_pagobk, which the first
            // round leaves alone. dtretencion, dtcomplemento and dtconcepto are cleared only in
            // the first round. The overlap does no harm, because clearing an empty table changes
            // nothing.
            dt_claves.Clear();
            dt_search.Clear();
            dtInvoice.Clear();
            dtitems.Clear();
            dtcxp.Clear();
            dtiva.Clear();
            dtretencion_total.Clear();
            dttraslado_total.Clear();
            dt_pagobk.Clear();
        }
        /// <summary>
        /// Fills the item list of the grid's Descripcion combo column with one entry per
        /// dt_catalogo row. It shows the loader image in ocupado while it runs and the HAPPY image
        /// when it finishes. Entries are appended to the existing Items, so a second call without
        /// clearing them lists every account twice.
        /// </summary>
        private void pushcombo()
        {
            // With an empty catalog nothing is added and the images are not swapped, but the grid
            // is still refreshed at the end.
            if (dt_catalogo.Rows.Count > 0)
            {
                // The as-cast gives null if the Descripcion column is not a
                // DataGridViewComboBoxColumn. That column must be of the combo type before this
                // runs, or the first use of ped throws NullReferenceException.
                DataGridViewComboBoxColumn ped = (dataGridView1.Columns["Descripcion"] as DataGridViewComboBoxColumn);
                // The loop runs on the UI thread without pumping messages. Refresh forces the busy
                // image to paint before the work starts, and again after each row.
                ocupado.Image = global::test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                int j = 0;
                string temp1;
                for (; j < dt_catalogo.Rows.Count; j++)
                {
                    // Each entry is the description and the account joined by " | ". A row with
                    // descripcion "Caja" and cuenta "1010" becomes "Caja | 1010", so the item text
                    // itself carries the account number.
                    temp1 = (dt_catalogo.Rows[j]["descripcion"].ToString()) + " | " + (dt_catalogo.Rows[j]["cuenta"].ToString());
                    // DisplayMember and ValueMember are overwritten on every pass, so after the
                    // loop they hold the strings built from the last catalog row. The items added
                    // are plain strings, not objects that have those members.
                    ped.DisplayMember = temp1;
                    ped.ValueMember = dt_catalogo.Rows[j]["cuenta"].ToString();
                    ped.Items.Add(temp1);
                    ocupado.Refresh();
                }
                
                // Swaps back to the finished image once every row has been added.
                ocupado.Image = global::test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
            dataGridView1.Refresh();
        }
        /// <summary>
        /// Normalizes a place name for comparison. The five lowercase accented vowels are replaced
        /// by plain ones, then the whole string is uppercased, so "Querétaro" becomes "QUERETARO".
        /// Uppercase accented vowels, ü and ñ are not replaced, so ñ comes out as Ñ. A null
        /// argument throws at the first Replace.
        /// </summary>
        private string checaestado(string qestado)
        {
            string Test = qestado;
            Test = Test.Replace('á', 'a');
            Test = Test.Replace('ó', 'o');
            Test = Test.Replace('í', 'i');
            Test = Test.Replace('é', 'e');
            Test = Test.Replace('ú', 'u');
            // ToUpper applies the current culture's casing rules.
            string Fina = Test.ToUpper();
            return Fina;
        }

        /// <summary>
        /// Returns only the ASCII digits of the input, in their original order. "AB-12/3 4" gives
        /// "1234", a string with no digits gives "", and a null argument throws when Length is
        /// read.
        /// </summary>
        private string delchar(string cadena)
        {
            string tmp;
            string solodigitos = "";
            ArrayList digitos = new ArrayList();
            int ncode;
            int mypos = 0;
            tmp = cadena;
            char q;
            for (int i = 0; i < cadena.Length; i++)
            {
                q = cadena[i];
                // Convert.ToChar returns the char unchanged, and widening it to int gives its
                // UTF-16 code. Codes 48 through 57 are exactly '0' through '9', so full-width and
                // other Unicode digits are dropped.
                ncode = System.Convert.ToChar(q);
                if (ncode >=48 && ncode <= 57)
                {
                    digitos.Add(q);
                }
            }
            // The ArrayList holds boxed chars. Each += turns one back into a one-character string
            // and builds a new result string on every step.
            for (int kk = 0; kk < digitos.Count; kk++)
            {
               solodigitos += digitos[kk];
            }
            return solodigitos;
        }
        /// <summary>
        /// Splits one concept's XML text into three parts: the attributes of the opening
        /// cfdi:Concepto tag, the transfer (Traslado) section and the retention section. It scans
        /// each part with the same name="value" loop and adds one row to dtconcepto. The index
        /// arithmetic assumes the text starts with "&lt;cfdi:Concepto". separaconcepto must have
        /// run on the same concept first, because the row takes the product key and the
        /// identification number from its fields.
        /// </summary>
        private void separacadena(string cadena, int nodoini, int cuantos, string queseparo)
        {
            string tobjetoimp = "";
            string tvalorU = "";
            string timporte = "";
            string ti = "";
            string tdesc = "";
            string tun = "";
            string tdescrip = "";
            string timpuesto = "";
            string tfactor = "";
            string tbase = "";
            string timportetotal = "";
            string tbase2 = "";
            string tfactortotal = "";
            string timpuestototal = "";
            string timportetotal2 = "";
            string timpuestoret = "";
            string tbaseret = "";
            string tclaveidentificacion = cadena;

            bool rep = true;
            bool rep2 = true;
            string tlinea = "";
            string linea2 = "";
            string tLinea3 = "";
            // Cuts out the opening tag's attribute text. With cadena = <cfdi:Concepto A="1">,
            // IndexOf gives 1 and lastlng is 14; '>' is at index 20, so lastlng2 = 20 - 14 = 6 and
            // Substring(14, 6) is ' A="1"'. The length only comes out right when exactly one
            // character, the '<', comes before the tag name.
            int lastlng = cadena.IndexOf("cfdi:Concepto") +  "cfdi:Concepto".Length;
            int lastlng2 = cadena.IndexOf(">") -  "cfdi:Concepto ".Length;
            tlinea = cadena.Substring(lastlng, lastlng2);
            // From here on, cadena starts right after the tag name, so later searches begin at the
            // concept's attributes.
            cadena = cadena.Substring(lastlng, cadena.Length - lastlng);
            // Moves past the opening cfdi:Impuestos tag; the tax sections are looked for in the
            // text that follows it.
            lastlng = cadena.IndexOf("cfdi:Impuestos>") + "cfdi:Impuestos>".Length;
            lastlng2 = cadena.IndexOf("</cfdi:Traslados>") - "</cfdi:Traslados>".Length;
            cadena = cadena.Substring(lastlng, cadena.Length - lastlng);
            lastlng = cadena.IndexOf("cfdi:traslados>") + "cfdi:traslados>".Length;
            lastlng2 = cadena.IndexOf("</cfdi:Traslado") - "</cfdi:Traslado".Length;
            // When "</cfdi:Traslado" is not found, IndexOf returns -1 and lastlng2 is negative.
            // tLinea3 then stays empty, so the transfer scan below sees an empty string and leaves
            // its fields blank.
            if (lastlng2 > 0)
            {
                tLinea3 = cadena.Substring(lastlng, lastlng2);
            }
            // linea2 is the text from just past "<cfdi:Retenciones>" up to the first
            // "</cfdi:Retencion", which also matches the start of the closing Retenciones tag.
            // Without that closing text, the retention part stays empty and the retention scan is
            // skipped.
            lastlng = cadena.IndexOf("<cfdi:Retenciones>") + "<cfdi:Retenciones>".Length;
            lastlng2 = cadena.IndexOf("</cfdi:Retencion");
            if (lastlng2 > 0)
            {
                linea2 = cadena.Substring(lastlng, lastlng2 - lastlng);
                cadena = cadena.Substring(lastlng, cadena.Length - lastlng);
            }
                // Attribute scanner. Characters other than '=' build up a name; at '=' the index
                // steps past the opening quote and the value is copied up to the next double
                // quote. For Cantidad="2" Importe="10", the name " Cantidad" puts "2" into tdesc,
                // and the increment at the bottom skips the closing quote. Then " Importe" puts
                // "10" into timporte. A value without a closing quote runs the copy past the end
                // and throws IndexOutOfRangeException.
                string lcCadena = tlinea;
                string tPropiedad = "";
                int i = 0;
                while (rep)
                {
                    if (i < lcCadena.Length)
                    {
                        if (lcCadena[i] != '=')
                        {
                            tPropiedad = tPropiedad + lcCadena[i];
                        }
                        else
                        {
                            // The length check counts the untrimmed name, leading space included.
                            // Only text of two characters or fewer before '=' is passed over; it
                            // stays in tPropiedad, and no value is read for it.
                            if (tPropiedad.Length > 2)
                            {
                                i++;
                                if (lcCadena[i] == '"')
                                {
                                    i++;
                                }
                                string tvalores = "";
                                while (lcCadena[i] != '"')
                                {
                                    tvalores = tvalores + lcCadena[i];
                                    i++;
                                }
                                // Trimming removes the space that separates attributes before the
                                // compare. Matching is exact and case-sensitive.
                                tPropiedad = tPropiedad.Trim();
                                if (tPropiedad == "Descripcion")
                                {
                                    tdescrip = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "Importe")
                                {
                                    timporte = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "ClaveProdServ")
                                {
                                    ti = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "Cantidad")
                                {
                                    tdesc = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "ValorUnitario")
                                {
                                    tvalorU = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "ClaveUnidad")
                                {
                                    tun = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "ObjetoImp")
                                {
                                    tobjetoimp = tvalores;
                                    tPropiedad = "";
                                }
                                // The name is reset after every value, matched or not, so an
                                // attribute this scan does not use does not run into the next
                                // name.
                                tPropiedad = "";
                            }
                        }
                        rep2 = true;
                        i++;
                    }
                    else
                        rep = false;
                }
                rep = true;
                // Skips "cfdi:Traslado" plus one more character, the space before the first
                // attribute, so the scan starts on an attribute name.
                int poseq = tLinea3.IndexOf("cfdi:Traslado") + "cfdi:Traslado".Length+1;
                // An empty tLinea3 gives an empty lcCadena, and the while loop ends on its first
                // check.
                lcCadena = tLinea3.Length > 0 ? tLinea3.Substring(poseq, tLinea3.Length - poseq) : "";
                tPropiedad = "";
                i = 0;
                while (rep)
                {
                    if (i < lcCadena.Length)
                    {
                        if (lcCadena[i] != '=')
                        {
                            tPropiedad = tPropiedad + lcCadena[i];
                        }
                        else
                        {
                            if (tPropiedad.Length > 2)
                            {
                                i++;
                                if (lcCadena[i] == '"')
                                {
                                    i++;
                                }
                                string tvalores = "";
                                while (lcCadena[i] != '"')
                                {
                                    tvalores = tvalores + lcCadena[i];
                                    i++;
                                }
                                tPropiedad = tPropiedad.Trim();
                                // Mapping for the transfer tax: TasaOCuota goes to tfactor,
                                // Importe to timportetotal2, TipoFactor to timpuesto, Impuesto to
                                // tbase and Base to tbase2.
                                if (tPropiedad == "TasaOCuota")
                                {
                                    tfactor = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "Importe")
                                {
                                    timportetotal2 = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "TipoFactor")
                                {
                                    timpuesto = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "Impuesto")
                                {
                                    tbase = tvalores;
                                    tPropiedad = "";
                                }
                                if (tPropiedad == "Base")
                                {
                                    tbase2 = tvalores;
                                    tPropiedad = "";
                                }
                            }
                        }
                        rep2 = true;
                        i++;
                    }
                    else
                        rep = false;
                }
                rep = true;
                 // Computed before the emptiness check. On an empty linea2, IndexOf returns -1,
                 // but the result is used only inside the guarded block.
                 int poseq2 = linea2.IndexOf("cfdi:Retencion") + "cfdi:Retencion".Length + 1;
                // The retention scan runs only when a retention section was cut out above.
                if (linea2.Length > 0)
                {
                    lcCadena = linea2.Substring(poseq2, linea2.Length - poseq2);
                    tPropiedad = "";
                    i = 0;
                    while (rep)
                    {
                        if (i < lcCadena.Length)
                        {
                            if (lcCadena[i] != '=')
                            {
                                tPropiedad = tPropiedad + lcCadena[i];
                            }
                            else
                            {
                                if (tPropiedad.Length > 2)
                                {
                                    i++;
                                    if (lcCadena[i] == '"')
                                    {
                                        i++;
                                    }
                                    string tvalores = "";
                                    while (lcCadena[i] != '"')
                                    {
                                        tvalores = tvalores + lcCadena[i];
                                        i++;
                                    }
                                    tPropiedad = tPropiedad.Trim();
                                    // Mapping for the retained tax: TasaOCuota goes to
                                    // tfactortotal, Importe to timportetotal, TipoFactor to
                                    // timpuestototal, Impuesto to timpuestoret and Base to
                                    // tbaseret.
                                    if (tPropiedad == "TasaOCuota")
                                    {
                                        tfactortotal = tvalores;
                                        tPropiedad = "";
                                    }
                                    if (tPropiedad == "Importe")
                                    {
                                        timportetotal = tvalores;
                                        tPropiedad = "";
                                    }
                                    if (tPropiedad == "TipoFactor")
                                    {
                                        timpuestototal = tvalores;
                                        tPropiedad = "";
                                    }
                                    if (tPropiedad == "Impuesto")
                                    {
                                        timpuestoret = tvalores;
                                        tPropiedad = "";
                                    }
                                    if (tPropiedad == "Base")
                                    {
                                        tbaseret = tvalores;
                                        tPropiedad = "";
                                    }
                                }
                            }
                            rep2 = true;
                            i++;
                        }
                        else
                            rep = false;
                    }
                }
                // The 17 values fill dtconcepto's 17 columns by position, in the order
                // makedataingrid declared them, so the first six land in ObjetoImp, Importe,
                // valorUnitario, Descripcion, ClaveUnidad and Cantidad. StClaveProdServ and
                // StNoIdentificacion come from separaconcepto's fields, not from this scan. An
                // attribute missing from the text leaves its value as an empty string.
                dtconcepto.Rows.Add(tobjetoimp, timporte, tvalorU, tdescrip, tun, tdesc, StClaveProdServ, StNoIdentificacion, tfactor, timpuesto, tbase, tbase2, timportetotal, tfactortotal, timpuestototal, timpuestoret, tbaseret);
        }
        /// <summary>
        /// Reads one concept's attributes into the St* form fields. A field is assigned only when
        /// its attribute appears, so a concept without NoIdentificacion or Unidad keeps the value
        /// from the previous call. Any text before the first attribute name, such as a tag name,
        /// joins that name and stops it from matching. The caller must pass text in which only
        /// whitespace comes before the first attribute.
        /// </summary>
        private void separaconcepto(string cadena)
        {
            //agregamos todo al string el cual lo recorreremos caracter por caracter para obtener la propiedad seguida de su valor que
            //la obtenemos del otro lado   caracter[=valor]
            string lcCadena = cadena;
            bool rep = true;
            string tvalores = "";
            int larr = 0;
            int chk = 0;
            string lcCadena1 = cadena;
            string tPropiedad = "";
            int i = 0;
            while (rep)
            {
                if (i < lcCadena1.Length)
                {
                    if (lcCadena1[i] != '=')
                    {
                        tPropiedad = tPropiedad + lcCadena1[i];
                    }
                    else
                    {
                        if (tPropiedad.Length > 2)
                        {
                            i++;
                            if (lcCadena1[i] == '"')
                            {
                                i++;
                            }
                            tvalores = "";
                            while (lcCadena1[i] != '"')
                            {
                                tvalores = tvalores + lcCadena1[i];
                                i++;
                            }
                            tPropiedad = tPropiedad.Trim();
                            // Exact, case-sensitive comparison after Trim is what sends
                            // ClaveUnidad and Unidad to different fields: " ClaveUnidad" trims to
                            // ClaveUnidad and fails the Unidad test.
                            if (tPropiedad == "Descripcion")
                            {
                                StDescripcion = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "Importe")
                            {
                                StImporte = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "ClaveProdServ")
                            {
                                StClaveProdServ = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "Cantidad")
                            {
                                StCantidad = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "ValorUnitario")
                            {
                                StvalorUnitario = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "ClaveUnidad")
                            {
                                StlaveUnidad = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "Unidad")
                            {
                                StUnidad = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "ObjetoImp")
                            {
                                StObjetoImp = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "NoIdentificacion")
                            {
                                StNoIdentificacion = tvalores;
                                tPropiedad = "";
                            }
                        }
                    }
                    i++;
                }
                else
                    rep = false;
            }
        }
        /// <summary>
        /// Reads the issuer's tax regime, name and RFC into stregimenfiscal, EmisorNombre and
        /// EmisorRfc with the same scanner. Like separaconcepto, it assigns a field only when its
        /// attribute is present, so values from an earlier document remain when one is missing.
        /// </summary>
        private void separaEmisor(string cadena)
        {
            //agregamos todo al string el cual lo recorreremos caracter por caracter para obtener la propiedad seguida de su valor que
            //la obtenemos del otro lado   caracter[=valor]
            string lcCadena = cadena;
            bool rep = true;
            string tvalores = "";
            int larr = 0;
            int chk = 0;
            string lcCadena1 = cadena;
            string tPropiedad = "";
            int i = 0;
            while (rep)
            {
                if (i < lcCadena1.Length)
                {
                    if (lcCadena1[i] != '=')
                    {
                        tPropiedad = tPropiedad + lcCadena1[i];
                    }
                    else
                    {
                        if (tPropiedad.Length > 2)
                        {
                            i++;
                            if (lcCadena1[i] == '"')
                            {
                                i++;
                            }
                            tvalores = "";
                            // Values are copied character for character, so XML entities are not
                            // decoded: a name written in the file as A &amp; B is stored with the
                            // literal &amp;.
                            while (lcCadena1[i] != '"')
                            {
                                tvalores = tvalores + lcCadena1[i];
                                i++;
                            }
                            tPropiedad = tPropiedad.Trim();
                            if (tPropiedad == "RegimenFiscal")
                            {
                                stregimenfiscal = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "Nombre")
                            {
                                EmisorNombre = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "Rfc")
                            {
                                EmisorRfc = tvalores;
                                tPropiedad = "";
                            }
                        }
                    }
                    i++;
                }
                else
                    rep = false;
            }
        }
        /// <summary>
        /// Reads the stamp's UUID into EmisorUUID and its FechaTimbrado into FechaCertificacion. It
        /// puts the raw timestamp into fpoliza and rewrites FechaCertificacion as day/month/year
        /// text. A date shorter than ten characters shows a warning and ends the scan at once, so
        /// attributes after it are not read.
        /// </summary>
        private void separatimbre(string cadena)
        {
            //agregamos todo al string el cual lo recorreremos caracter por caracter para obtener la propiedad seguida de su valor que
            //la obtenemos del otro lado   caracter[=valor]
            string lcCadena = cadena;
            bool rep = true;
            string tvalores = "";
            int larr = 0;
            int chk = 0;
            string lcCadena1 = cadena;
            string tPropiedad = "";
            int i = 0;
            // Cleared first, so a stamp without FechaTimbrado leaves the field empty instead of
            // holding the previous document's date.
            FechaCertificacion = "";
            while (rep)
            {
                if (i < lcCadena1.Length)
                {
                    if (lcCadena1[i] != '=')
                    {
                        tPropiedad = tPropiedad + lcCadena1[i];
                    }
                    else
                    {
                        if (tPropiedad.Length > 2)
                        {
                            i++;
                            if (lcCadena1[i] == '"')
                            {
                                i++;
                            }
                            tvalores = "";
                            while (lcCadena1[i] != '"')
                            {
                                tvalores = tvalores + lcCadena1[i];
                                i++;
                            }
                            tPropiedad = tPropiedad.Trim();
                            if (tPropiedad == "UUID")
                            {
                                EmisorUUID = tvalores;
                                tPropiedad = "";
                            }
                            if (tPropiedad == "FechaTimbrado")
                            {
                                FechaCertificacion = tvalores;
                                tPropiedad = "";
                                //agrego la variable de fecha para que cuando cargue un comprobante cargue la fecha de emision como la que aparece en el xml
                                if (FechaCertificacion.Length >= 10)
                                {
                                    // fpoliza receives the timestamp exactly as written in the
                                    // XML, before it is reformatted.
                                    fpoliza.Text = FechaCertificacion;
                                    // Rearranges the first ten characters from year-month-day
                                    // order: YYYY-MM-DDThh:mm:ss becomes DD/MM/YYYY. The day is
                                    // taken from offset 8, the month from 5 and the year from 0,
                                    // and the time part is dropped. The length check above ensures
                                    // those offsets exist.
                                    string fecs = FechaCertificacion.Substring(8, 2) + "/" + FechaCertificacion.Substring(5, 2) + "/" + FechaCertificacion.Substring(0, 4);
                                    FechaCertificacion = fecs;
                                }
                                else
                                {
                                    // Returning here abandons the whole scan. A UUID that comes
                                    // after FechaTimbrado in the text is not stored, and
                                    // EmisorUUID keeps its earlier value.
                                    MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                    return;
                                }
                                if (NumeroFactura == 999999)
                                {
                                    string yhora = DateTime.Now.ToString();
                                    string ychora = FechaCertificacion;
                                    ychora = FechaCertificacion.Substring(0, 2) + "/" + FechaCertificacion.Substring(3, 2) + "/" + FechaCertificacion.Substring(6, 4) + yhora.Substring(11, 2) + yhora.Substring(14, 2);
                                }
                            }
                            // The name is cleared after every value, whether or not it matched, so
                            // unused stamp attributes do not run into the next name.
                            tPropiedad = "";
                        }
                    }
                    i++;
                }
                else
                    rep = false;
            }
        }
    }
}
