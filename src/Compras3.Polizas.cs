/*
 * Builds the accounting-entry grid for the Compras3 form from invoice XML files, either picked by
 * the user in hacerxml or listed for the current user in the filesxml table in calladaLP. Both
 * entry points empty the shared DataTables, read each file through readxml_concepto, then call
 * crearpoliza and Crea_partida_Poliza in that order, append blank rows to dtpolizaarray, bind it
 * to dataGridView1 and run calculagrid. crearpoliza makes invoice-level findcount calls (supplier,
 * cash flow, discount) and Crea_partida_Poliza makes one per transferred or withheld tax row. The
 * account name passed to findcount depends on comboBox1, Provision or Flujo. The remaining
 * handlers switch modes, keep two checkboxes opposite, close the form and parse a status reply
 * held in XmlRespuesta.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Xml;
using Ionic.Zip;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using Label = System.Windows.Forms.Label;
using Path = System.IO.Path;
using Font = System.Drawing.Font;

namespace test2
{
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Walks dtImpTraslado and then dtImpRetenido, maps each tax row's TasaOCuota text to an
        /// account name by substring tests, and passes that name, the tax amount and the matching
        /// dtInvoice row's data to findcount. The account depends on comboBox1 and, for some rates,
        /// on stregimenfiscal. A rate that no test recognises raises a message box and the row is
        /// skipped. A row whose invoice is not found, or whose RFC has no supplier record, is
        /// skipped without a message.
        /// </summary>
        private void Crea_partida_Poliza() {
            DataTable repare = new DataTable();
            DataTable cu = new DataTable();
            DataTable xz = new DataTable();
            DataRow[] dR;
            string cuentadestino = "";
            bool ok = false;
            // x1 is the last row index; findcount receives it together with the loop index, so
            // each call knows its position and the final position.
            int x1 = dtImpTraslado.Rows.Count - 1;
            for (int il = 0; il < dtImpTraslado.Rows.Count; il++) {
                Application.DoEvents();
                // Only the first matching invoice, dR[0], is used below; a transferred tax row
                // whose invoice is absent from dtInvoice is passed over silently.
                dR = dtInvoice.Select("factura='" + dtImpTraslado.Rows[il]["facturaT"].ToString() + "'");
                ok = false;
                if (dR.Length > 0) {
                    // The if blocks below are not exclusive: every test that matches overwrites
                    // cuentadestino, so the last matching block decides. For example "0.160000"
                    // matches only the "16" test and ends as IVA 16% under Provision or IVA 16%
                    // Acred under Flujo. If comboBox1 shows neither mode, ok is still set and
                    // cuentadestino keeps the previous row's value (empty on the first row).
                    if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("16") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString() == "IVA") {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA 16%"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA 16% Acred"; }

                        ok = true;
                    }


                    // Any of these rate substrings selects ieps under Provision or iepspag under
                    // Flujo; the inner braces only group the statements, and later blocks can
                    // still replace the account.
                    if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.5300") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("59.14") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("1.60") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.50") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.304") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.30") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.265") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.25") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.09") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.08") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.07") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.06") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.03") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("0.00")) {
                        {
                            if (comboBox1.Text == "Provision") { cuentadestino = "ieps"; }

                            if (comboBox1.Text == "Flujo") { cuentadestino = "iepspag"; }

                            ok = true;
                        }
                    }

                    // Rates containing 100 here, or 106 in the next block, both give IVA Hon in
                    // either mode.
                    if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("100")) {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA Hon"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA Hon"; }

                        ok = true;
                    }

                    if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("106")) {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA Hon"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA Hon"; }

                        ok = true;
                    }

                    // A rate containing 04 gives IVA .04% in both modes.
                    if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("04")) {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA .04%"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA .04%"; }

                        ok = true;
                    }

                    // For stregimenfiscal 606 a rate containing 125 or 10 gives ISRARRNOP or
                    // ISRARR; for any other regime a rate containing 25 gives ISRHONNOP or ISRHon.
                    // Being the last test, this block overrides any earlier match.
                    if (stregimenfiscal == "606") {
                        if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("125") || dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("10")) {
                            if (comboBox1.Text == "Provision") { cuentadestino = "ISRARRNOP"; }

                            if (comboBox1.Text == "Flujo") { cuentadestino = "ISRARR"; }

                            ok = true;
                        }
                    }
                    else if (dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString().Contains("25")) {
                        if (comboBox1.Text == "Provision") { cuentadestino = "ISRHONNOP"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "ISRHon"; }

                        ok = true;
                    }


                    // An unrecognised rate shows the warning with the rate and the mode, posts
                    // nothing and moves on to the next row.
                    if (!ok) {
                        MessageBox.Show("Cuidado no existe en el catalogo ->" + dtImpTraslado.Rows[il]["TasaOCuotaT"].ToString() + " de " + comboBox1.Text);
                        continue;
                    }

                    Application.DoEvents();
                    // The supplier is looked up by the invoice RFC in milibreria.tablaproveedores,
                    // with single quotes doubled for the SQL literal; its nombre is the name
                    // passed to findcount.
                    DataTable sc = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + dR[0]["RFC"].ToString().Replace("'", "''") + "'", milibreria.tablaproveedores);
                    if (sc.Rows.Count > 0) {
                        // Arguments in order: account, ImporteT, UUID, RFC, supplier name, Serie,
                        // Moneda, Paridad, file path, invoice number, nocliente, fecha, globalT,
                        // last index, current index and CondicionesDePago. Convert.ToInt64 throws
                        // if factura is not a whole number.
                        findcount(cuentadestino, milibreria.retornanumero(dtImpTraslado.Rows[il]["ImporteT"].ToString()), dR[0]["UUID"].ToString(), dR[0]["RFC"].ToString(), sc.Rows[0]["nombre"].ToString(), dR[0]["Serie"].ToString(), dR[0]["Moneda"].ToString(), milibreria.retornanumero(dR[0]["Paridad"].ToString()), dR[0]["ruta"].ToString(), Convert.ToInt64(dR[0]["factura"].ToString()), dR[0]["nocliente"].ToString(), dR[0]["fecha"].ToString(), milibreria.retornanumero(dtImpTraslado.Rows[il]["globalT"].ToString()), x1, il, dR[0]["CondicionesDePago"].ToString());
                    }

                    // The supplier table is disposed for every matched invoice, whether a supplier
                    // was found or not.
                    sc.Dispose();
                }
            }

            ok = false;

            // The retention pass reuses dR, ok and cuentadestino, and x1 now holds the last index
            // of dtImpRetenido.
            x1 = dtImpRetenido.Rows.Count - 1;
            for (int ik = 0; ik < dtImpRetenido.Rows.Count; ik++) {
                Application.DoEvents();
                // Here the invoice match is checked inside individual rate tests, so the IEPS,
                // 100, 106 and .0125 tests set an account even when no invoice matches.
                dR = dtInvoice.Select("factura='" + dtImpRetenido.Rows[ik]["facturaR"].ToString() + "'");
                ok = false;

                // A rate containing 16, or the exact text IVA, counts only when the invoice was
                // found.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains("16") || dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString() == "IVA") {
                    if (dR.Length > 0) {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA 16%"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA 16% Acred"; }

                        ok = true;
                    }
                }

                // A rate containing .04, or the exact text IVA, gives IVA .04% or IVA .04% Acred;
                // since this follows the 16 test, a rate of exactly IVA with a found invoice ends
                // here. Invoice number 999999 passes this gate without a match.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains(".04") || dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString() == "IVA") {
                    if (dR.Length > 0 || dtImpRetenido.Rows[ik]["facturaR"].ToString() == "999999") {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA .04%"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA .04% Acred"; }

                        ok = true;
                    }
                }

                // A rate containing IEPS gives IVA 16% under Provision and iep under Flujo, with
                // no invoice check.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains("IEPS")) {
                    if (comboBox1.Text == "Provision") { cuentadestino = "IVA 16%"; }

                    if (comboBox1.Text == "Flujo") { cuentadestino = "iep"; }

                    ok = true;
                }

                // A rate containing 100 picks by regime: 606 gives ISRARRNOP or ISRarr, any other
                // regime ISRHon in both modes. For example "0.100000" lands here.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains("100"))
                {
                    if (stregimenfiscal == "606")
                    {
                        if (comboBox1.Text == "Provision") { cuentadestino = "ISRARRNOP"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "ISRarr"; }
                    }
                    else 
                    {
                        if (comboBox1.Text == "Provision") { cuentadestino = "ISRHon"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "ISRHon"; }
                    }

                    ok = true;
                }

                // A rate containing 106 gives IVARetArrN or IVARetArre for regime 606 and IVA Hon
                // otherwise.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains("106"))
                {
                    if (stregimenfiscal == "606")
                    {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVARetArrN"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVARetArre"; }
                    }
                    else
                    {
                        if (comboBox1.Text == "Provision") { cuentadestino = "IVA Hon"; }

                        if (comboBox1.Text == "Flujo") { cuentadestino = "IVA Hon"; }
                    }

                    ok = true;
                }

                // A rate containing .0125, such as "0.012500", gives ISRHon in both modes; none of
                // the other tests match that value.
                if (dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString().Contains(".0125")) {
                    if (comboBox1.Text == "Provision") { cuentadestino = "ISRHon"; }

                    if (comboBox1.Text == "Flujo") { cuentadestino = "ISRHon"; }

                    ok = true;
                }

                // Same skip as the transferred pass, but the message shows only the rate.
                if (!ok) {
                    MessageBox.Show("Cuidado no existe en el catalogo ->" + dtImpRetenido.Rows[ik]["TasaOCuotaR"].ToString());
                    continue;
                }

                // xc starts empty and is filled only when the invoice was found, so a row that
                // passed a test without a matching invoice reaches no findcount call.
                DataTable xc = new DataTable();
                if (dR.Length > 0) {
                    Application.DoEvents();
                    xc = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + dR[0]["RFC"].ToString().Replace("'", "''") + "'", milibreria.tablaproveedores);
                }

                if (xc.Rows.Count > 0) {
                    // Same argument order as the transferred pass, using ImporteR and globalR.
                    findcount(cuentadestino, milibreria.retornanumero(dtImpRetenido.Rows[ik]["ImporteR"].ToString()), dR[0]["UUID"].ToString(), dR[0]["RFC"].ToString(), xc.Rows[0]["nombre"].ToString(), dR[0]["Serie"].ToString(), dR[0]["Moneda"].ToString(), milibreria.retornanumero(dR[0]["Paridad"].ToString()), dR[0]["ruta"].ToString(), Convert.ToInt64(dR[0]["factura"].ToString()), dR[0]["nocliente"].ToString(), dR[0]["fecha"].ToString(), milibreria.retornanumero(dtImpRetenido.Rows[ik]["globalR"].ToString()), x1, ik, dR[0]["CondicionesDePago"].ToString());
                }

                xc.Dispose();
            }
        }

        /// <summary>
        /// Checks each dtInvoice row and makes its invoice-level findcount calls: under Provision a
        /// Proveedores call for Total with the dtiva global value, under Flujo a Flujo call for
        /// Total, and in either mode a Descuento call when Descuento is above zero. workprov runs
        /// first for every invoice not yet known to factura_existe; a known UUID is only reported
        /// in Errores.
        /// </summary>
        private void crearpoliza() {
            double totalpagar = 0;
            string prv = "";
            string rfc1 = "";
            int h = 0;
            int x1 = dtInvoice.Rows.Count - 1;
            // sumaARRAY is reset before any posting of this run.
            sumaARRAY = 0;
            for (int i1 = 0; i1 < dtInvoice.Rows.Count; i1++) {
                // A row passes when TipoDeComprobante is E and the RFC has at least 12 characters,
                // or when the type reads EGRESO in any letter case; the empty then-branch lets a
                // passing row continue below.
                if ((dtInvoice.Rows[i1]["TipoDeComprobante"].ToString() == "E" && dtInvoice.Rows[i1]["RFC"].ToString().Length >= 12) || dtInvoice.Rows[i1]["TipoDeComprobante"].ToString().ToUpper() == "EGRESO") {
                }
                else {
                    // A failing row appends its UUID to Errores and returns, so it and every later
                    // row get no posting while earlier rows keep theirs.
                    Errores.Text = Errores.Text + "TipoComprobante no igual I o ingreso o rfc incorrecto " + dtInvoice.Rows[i1]["uuid"].ToString();
                    return;
                }

                if (!factura_existe(dtInvoice.Rows[i1]["uuid"].ToString())) {
                    workprov(dtInvoice.Rows[i1]["RFC"].ToString(), dtInvoice.Rows[i1]);
                    h = -1;
                    // h ends as the index of the first dtiva row with the same factura, or -1 when
                    // none matches.
                    for (int il = 0; il < dtiva.Rows.Count; il++) {
                        if (dtInvoice.Rows[i1]["factura"].ToString() == dtiva.Rows[il]["factura"].ToString()) {
                            h = il;
                            il = dtInvoice.Rows.Count + 100;
                        }
                    }

                    // SubtotalFactura and, under Provision, Gnoprov are form fields set here
                    // before the findcount calls.
                    SubtotalFactura = milibreria.retornanumero(dtInvoice.Rows[i1]["Subtotal"].ToString());
                    if (comboBox1.Text == "Provision") {
                        Gnoprov = dtInvoice.Rows[i1]["Total"].ToString();
                        double globalSel = 0;
                        // With no dtiva rows or no match, the global value passed to findcount is
                        // 0.
                        if (dtiva.Rows.Count == 0 || h < 0) { globalSel = 0; }
                        else { globalSel = milibreria.retornanumero(dtiva.Rows[h]["global"].ToString()); }

                        findcount("Proveedores", milibreria.retornanumero(dtInvoice.Rows[i1]["Total"].ToString()), dtInvoice.Rows[i1]["UUID"].ToString(), dtInvoice.Rows[i1]["RFC"].ToString(), nombreADA, dtInvoice.Rows[i1]["Serie"].ToString(), dtInvoice.Rows[i1]["Moneda"].ToString(), milibreria.retornanumero(dtInvoice.Rows[i1]["Paridad"].ToString()), dtInvoice.Rows[i1]["ruta"].ToString(), Convert.ToInt64(dtInvoice.Rows[i1]["factura"].ToString()), dtInvoice.Rows[i1]["nocliente"].ToString(), dtInvoice.Rows[i1]["fecha"].ToString(), globalSel, x1, i1, dtInvoice.Rows[i1]["CondicionesDePago"].ToString());
                    }

                    // Under Flujo, totalpagar sums each invoice Total, and Gnoprov goes where the
                    // other calls pass nocliente; only the Provision branch sets Gnoprov here, so
                    // under Flujo it keeps its last assigned value.
                    if (comboBox1.Text == "Flujo") {
                        totalpagar += milibreria.retornanumero(dtInvoice.Rows[i1]["Total"].ToString());
                        prv = dtInvoice.Rows[i1]["UUID"].ToString();
                        rfc1 = dtInvoice.Rows[i1]["RFC"].ToString();
                        findcount("Flujo", milibreria.retornanumero(dtInvoice.Rows[i1]["Total"].ToString()), dtInvoice.Rows[i1]["UUID"].ToString(), dtInvoice.Rows[i1]["RFC"].ToString(), nombreADA, dtInvoice.Rows[i1]["Serie"].ToString(), dtInvoice.Rows[i1]["Moneda"].ToString(), milibreria.retornanumero(dtInvoice.Rows[i1]["Paridad"].ToString()), dtInvoice.Rows[i1]["ruta"].ToString(), Convert.ToInt64(dtInvoice.Rows[i1]["factura"].ToString()), Gnoprov, dtInvoice.Rows[i1]["fecha"].ToString(), 0, x1, i1, dtInvoice.Rows[i1]["CondicionesDePago"].ToString());
                    }

                    // Descuento produces a call only when positive; zero or negative gives none.
                    if (milibreria.retornanumero(dtInvoice.Rows[i1]["Descuento"].ToString()) > 0) findcount("Descuento", milibreria.retornanumero(dtInvoice.Rows[i1]["Descuento"].ToString()), dtInvoice.Rows[i1]["UUID"].ToString(), dtInvoice.Rows[i1]["RFC"].ToString(), nombreADA, dtInvoice.Rows[i1]["Serie"].ToString(), dtInvoice.Rows[i1]["Moneda"].ToString(), milibreria.retornanumero(dtInvoice.Rows[i1]["Paridad"].ToString()), dtInvoice.Rows[i1]["ruta"].ToString(), Convert.ToInt64(dtInvoice.Rows[i1]["factura"].ToString()), dtInvoice.Rows[i1]["nocliente"].ToString(), dtInvoice.Rows[i1]["fecha"].ToString(), 0, x1, i1, dtInvoice.Rows[i1]["CondicionesDePago"].ToString());
                }
                else {
                    // An existing UUID is only reported; the loop continues with the next invoice.
                    Errores.Text = Errores.Text + "UUID existente " + dtInvoice.Rows[i1]["uuid"];
                }
            }
        }

        /// <summary>
        /// Lets the user pick one or more XML files, reads each, and builds the entry grid from
        /// them. Cancelling the dialog returns before anything changes. The form stays disabled
        /// with the loader image until the grid is built and calculagrid has run.
        /// </summary>
        private void hacerxml(string fromprocedure) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Xml|*.xml";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() != DialogResult.OK) return;
            string petit = ofd.InitialDirectory;
            Enabled = false;
            numren = 1;
            bool isoktoparse = false;
            ocupado.Image = Properties.Resources.loader_white; ocupado.Refresh();
            // All working tables are emptied so no rows from a previous run are posted again.
            dtInvoice.Clear();
            dtitems.Clear();
            string[] fileNames = ofd.FileNames;
            seleccionados.Text = ofd.FileNames.Count().ToString();
            int n = 0;
            n1 = 0;
            dtInvoice.Clear();
            dtitems.Clear();
            dtpolizaarray.Clear();
            dtiva.Clear();
            dtcxp.Clear();
            dtconcepto.Clear();
            // taxs is rebound to the emptied dtconcepto.
            taxs.DataSource = dtconcepto;
            taxs.Refresh();
            if (comboBox1.Text == "Provision") { tipo.Text = "D iario"; }
            else { tipo.Text = "E greso"; }

            dtImpTraslado.Clear();
            dtImpRetenido.Clear();
            // Files are read only when modada_cxp is neither LP nor LM; in those modes the loop is
            // skipped but the posting and grid steps below still run on the emptied tables.
            if (milibreria.modada_cxp != "LP" && milibreria.modada_cxp != "LM") {
                // The loop walks SafeFileNames only as a counter; the full path comes from
                // FileNames through the field n1, which starts at 0 and rises by one per file.
                foreach (string archivo in ofd.SafeFileNames) {
                    clearvar();
                    elpdf = ofd.FileNames[n1].ToString();
                    // Only a lower-case .xml is replaced, e.g. "C:\a\f.xml" becomes "C:\a\f.pdf".
                    filepdf.Text = elpdf.Replace(".xml", ".pdf").ToString();
                    if (elpdf != null) {
                        Application.DoEvents();
                        isoktoparse = readxml_concepto(elpdf, n1);
                        // A factcone above 1, or a currency other than MXN, M.N., MXP or a name
                        // containing PESO, adds a warning to Errores; the file is kept either way.
                        if (factcone > 1 || (faclamoneda != "MXN" && !faclamoneda.ToUpper().Contains("PESO") && faclamoneda.ToUpper() != "M.N." && faclamoneda.ToUpper() != "MXP")) {
                            Errores.Text = Errores.Text + "Hay xml en moneda extranjera por favor verificalos...!" + Environment.NewLine;
                        }
                        n1++;
                    }
                }
            }

            // Both posting methods run after every file is read, over whatever dtInvoice and the
            // tax tables then hold; crearpoliza runs first, so invoice-level findcount calls
            // precede the tax-level ones.
            crearpoliza();
            Crea_partida_Poliza();
            // Twenty-two empty rows are appended to dtpolizaarray before binding, leaving blank
            // lines at the end of dataGridView1.
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();
            dtpolizaarray.Rows.Add();


            dataGridView1.DataSource = dtpolizaarray;
            partidas.DataSource = dtitems;


            // Debe and Haber get two decimals and right alignment when the grid has more than one
            // row, which the padding rows above provide.
            if (dataGridView1.Rows.Count > 1) {
                dataGridView1.Columns["Debe"].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns["Haber"].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            }

            // calculagrid runs after binding and formatting, on the padded table.
            calculagrid();

            Enabled = true;
            ocupado.Image = Properties.Resources.HAPPY; ocupado.Refresh();
        }


        /// <summary>
        /// Copies three element texts from the reply in XmlRespuesta into fields: CodigoEstatus
        /// into CodigoDeRespuesta, EsCancelable into EsCancelableCfdiSAT and Estado into
        /// EstadoCfdiSAT. Names are matched with their ns1 prefix, so elements written with another
        /// prefix are not found.
        /// </summary>
        private void LeerRespuestaEstadoCfdiSat() {
            // Only CodigoDeRespuesta is reset; the other two fields keep their previous values
            // when the reply lacks those elements.
            CodigoDeRespuesta = "";
            XmlTextReader entrada = null;
            entrada = new XmlTextReader(new StringReader(XmlRespuesta.OuterXml));
            // A null XmlResolver stops the reader from resolving external resources such as a DTD,
            // and whitespace-only nodes are skipped.
            entrada.XmlResolver = null;
            entrada.WhitespaceHandling = WhitespaceHandling.None;
            while (entrada.Read())
            {
                switch (entrada.NodeType)
                {
                    case XmlNodeType.Element:
                        if (entrada.Name == "ns1:CodigoEstatus")
                        {
                            // ReadElementString returns the text of a text-only element and moves
                            // past its end tag; it throws XmlException if the element has child
                            // elements.
                            CodigoDeRespuesta = entrada.ReadElementString();
                        }
                        else if (entrada.Name == "ns1:EsCancelable")
                        {
                            EsCancelableCfdiSAT = entrada.ReadElementString();
                        }
                        else if (entrada.Name == "ns1:Estado")
                        {
                            EstadoCfdiSAT = entrada.ReadElementString();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the entry grid from files registered in filesxml for the current user instead of
        /// a file dialog. Each listed file is copied into c:\xmltmp and read with readxml_concepto,
        /// then the same posting and grid steps as hacerxml run and the mode and bank controls are
        /// locked. No rows gives only a message.
        /// </summary>
        private void calladaLP(string fromis) {
            string cheque = "";
            string com = "";
            // Outside the ADA path cheque comes from InputBox; from ADA it is fixed to 9.
            if (fromis != "ADA") {
                if (milibreria.InputBox("Favor de Seleccionar Cheque or Transferencia", "Cheque o r Transferencia del ADA", ref cheque, false) == DialogResult.OK) { }
            }
            else cheque="9";
            tipo.Text = "E greso";
            tipoADA = "P";
            string cb = "";
            // In LP mode the query takes the user's rows with leido 9 and ignores cheque;
            // otherwise it takes rows with the given cheque and readtype LP. Single quotes are
            // doubled in both literals, and a null MiRFC or cheque becomes an empty string.
            if (milibreria.modada_cxp == "LP") com = "select * from filesxml where usuario='" + (milibreria.MiRFC ?? "").Replace("'", "''") + "' and leido='9'";
            else com = "select * from filesxml where usuario='" + (milibreria.MiRFC ?? "").Replace("'", "''") + "' and cheque='" + (cheque ?? "").Replace("'", "''") + "' and readtype='LP'";
            DataTable dtfiles = milibreria.readdataset(com, "filesxml");
            int contadormax = dtfiles.Rows.Count;
            DataTable dtduplicados = new DataTable();
            if (contadormax > 0) {
                string finalpath1 = @"c:\xmltmp";
                string cod = "";
                // c:\xmltmp is created when missing, or emptied of its files, not subfolders, when
                // present, so only this run's copies sit there.
                if (!Directory.Exists(finalpath1)) {
                    Directory.CreateDirectory(finalpath1);
                }
                else {
                    DirectoryInfo di = new DirectoryInfo("c:\\xmltmp");
                    foreach (FileInfo file in di.GetFiles()) {
                        File.Delete(@"c:\xmltmp\" + file.Name);
                    }
                }

                bool resultado = false;
                string chequeo = "";
                string chequeo1 = "";
                string chequeo2 = "";
                string chequeo3 = "";
                string chequeo4 = "";
                string chequeo5 = "";
                string archivos = "";
                // The tables and retention lists are emptied once for the whole run, so all listed
                // files are posted together after the loop.
                dtInvoice.Clear();
                dtitems.Clear();
                dtpolizaarray.Clear();
                Impuestoret.Clear();
                Importeret.Clear();
                TasaoCuotaRet.Clear();
                BaseImpuestoret.Clear();

                dtImpTraslado.Clear();
                dtImpRetenido.Clear();
                dtInvoice.Clear();
                dtitems.Clear();
                dtpolizaarray.Clear();
                dtiva.Clear();
                dtcxp.Clear();

                if (comboBox1.Text == "Provision") { tipo.Text = "D iario"; }
                else { tipo.Text = "E greso"; }
                for (int i1 = 0; i1 < dtfiles.Rows.Count; i1++)
                {
                    // ruta is the stored source path; nombrefile names the copy placed under
                    // c:\xmltmp.
                    cb = dtfiles.Rows[i1]["ruta"].ToString();
                    archivos=cb;
                    string nuevo = dtfiles.Rows[i1]["nombrefile"].ToString();
                    string nuevo2 = dtfiles.Rows[i1]["tipo"].ToString();
                    // comentario first shows proveedor_cliente and is then overwritten with Flujo
                    // Efectivo or Provision, so only the mode text remains.
                    comentario.Text = dtfiles.Rows[i1]["proveedor_cliente"].ToString();
                    if (comboBox1.Text == "Flujo") { comentario.Text = "Flujo Efectivo"; }
                    else comentario.Text = "Provision";

                    nuevafactura = dtfiles.Rows[i1]["factura"].ToString();
                    if (nuevo.IndexOf("RV") > 0 || nuevo2 == "E")
                    {
                        nuevo = @"c:\xmltmp\" + nuevo;
                    }
                    else
                    {
                        nuevo = @"c:\xmltmp\" + nuevo;
                    }

                    // A missing source file stops the whole run: the form is re-enabled and the
                    // method returns before any posting, with earlier files read but not posted.
                    if (!File.Exists(cb))
                    {
                        MessageBox.Show("el archivo " + cb + " no existe");
                        Enabled = true;
                        ocupado.Image = Properties.Resources.HAPPY;
                        return;
                    }

                    // Copying with overwrite true replaces an earlier copy of the same name.
                    File.Copy(cb, nuevo, true);

                    tipo.Text = "D iario";

                    aborto = false;
                    // The purchase account and description are saved as the _orig values before
                    // each file is read.
                    cuentacompra_orig = cuentacompra; desccompra_orig = desccompra;

                    string rpath = Application.StartupPath + "\\COMPRAS\\" + milibreria.Usuario + "\\";

                    Enabled = false;
                    // This local n1 shadows the field used by hacerxml; it restarts at 0 for every
                    // file and is incremented before readxml_concepto, so that call receives 1
                    // here.
                    int n1 = 0;
                    numren = 1;
                    ocupado.Image = Properties.Resources.loader_white; ocupado.Refresh();
                    consultaToolStripMenuItem.Enabled = true;

                    int contador = 0;
                    label1.Text = " contador " + n1.ToString();
                    string elpdf = "";
                    // Fresh item lists and zeroed accumulators for each file keep one invoice's
                    // values out of the next.
                    FCantidad = new System.Collections.ArrayList();
                    Funidad = new System.Collections.ArrayList();
                    Fdescripcion = new System.Collections.ArrayList();
                    FvalorUnidario = new System.Collections.ArrayList();
                    Fimporte = new System.Collections.ArrayList();
                    FnoIdentificacion = new System.Collections.ArrayList();
                    FDescNominaP = new System.Collections.ArrayList();
                    FDescNominaD = new System.Collections.ArrayList();
                    FCantNominaD = new System.Collections.ArrayList();
                    FCantNominaP = new System.Collections.ArrayList();


                    FMontoCParidad = new System.Collections.ArrayList();
                    IvaFactura2 = new System.Collections.ArrayList();
                    IsrReten = 0;
                    IvaReten = 0;
                    RetencionIEPS = 0;
                    DescuentoFactura = 0;
                    SerieFiscal = "";

                    IvaFactura = 0;
                    factcone = 0;
                    NumeroFactura = 0;
                    factcone = 0;

                    chequeo = nuevo;
                    filepdf.Text = chequeo.Replace(".xml", ".pdf").ToString();
                    n1++;
                    if (chequeo != null)
                    {
                        clearvar();

                        elpdf = chequeo.Replace(".xml", ".pdf").ToString();
                        filepdf.Text = elpdf;
                        if (elpdf != null)
                        {
                            Application.DoEvents();
                            TasaRetencionIva = "";

                            milibreria.SerieXML = dtfiles.Rows[i1]["serie"].ToString();
                            // NumeroFactura comes from the stored factura after quitaalfas;
                            // Convert.ToInt64 throws if that result is empty or not a whole
                            // number.
                            NumeroFactura = Convert.ToInt64(milibreria.quitaalfas(dtfiles.Rows[i1]["factura"].ToString()));
                            Application.DoEvents();
                            Application.DoEvents();
                            readxml_concepto(chequeo, n1);
                            // This currency check accepts only MXN or a name containing PESO.
                            if (factcone > 1 || (faclamoneda != "MXN" && !faclamoneda.ToUpper().Contains("PESO"))) { Errores.Text = Errores.Text + "Hay xml en moneda extranjera por favor verificalos...!" + Environment.NewLine; }

                            n1++;
                        }
                    }
                }

                // Same order as hacerxml: invoice-level calls, tax-level calls, 22 padding rows,
                // binding, formatting, calculagrid.
                crearpoliza();
                Crea_partida_Poliza();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();
                dtpolizaarray.Rows.Add();

                dataGridView1.DataSource = dtpolizaarray;
                partidas.DataSource = dtitems;


                if (dataGridView1.Rows.Count > 1) {
                    dataGridView1.Columns["Debe"].DefaultCellStyle.Format = "N2";
                    dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    dataGridView1.Columns["Haber"].DefaultCellStyle.Format = "N2";
                    dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                }

                calculagrid();

                Enabled = true;
                ocupado.Image = Properties.Resources.HAPPY;
                // After a load the origin bank, mode and destination bank controls are locked and
                // adding items is enabled.
                cbobcoorigen.Enabled = false;
                comboBox1.Enabled = false;
                bcodestino.Enabled = false;
                agregarArticulosToolStripMenuItem.Enabled = true;
            }
            else
            {
                // No filesxml rows matched the query, so nothing is cleared or built.
                MessageBox.Show("no hay informacion disponible..");
            }
        }

        /// <summary>
        /// A load type must be chosen in comboBox1 before hacerxml runs; afterwards alta is
        /// disabled, consulta enabled and groupBox2 hidden and resized.
        /// </summary>
        private void altaToolStripMenuItem_Click(object sender, EventArgs e) {
            Errores.Text = "";
            if (comboBox1.Text.Length == 0) {
                MessageBox.Show("cuidado selecciona el tipo de carga del XML");
                return;
            }

            numren = 1;
            hacerxml("directo");
            altaToolStripMenuItem.Enabled = false;
            consultaToolStripMenuItem.Enabled = true;
            groupBox2.Visible = false;
            groupBox2.Size = new Size(1190, 298);
        }

        /// <summary>
        /// Provision shows chkaddctas and sets tipo to D iario; any other mode hides it, shows
        /// groupBox2, sets tipo to E greso and moves focus to comboBox2.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            if (comboBox1.Text == "Provision") { chkaddctas.Visible = true; tipo.Text = "D iario"; }
            else {
                chkaddctas.Visible = false; groupBox2.Visible = true;
                tipo.Text = "E greso";
                comboBox2.Focus();
            }
        }

        /// <summary>
        /// Keeps checkBox2 opposite to checkBox1: checking one unchecks the other and unchecking it
        /// checks the other.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            if (checkBox1.Checked) checkBox2.Checked = false;
            if (!checkBox1.Checked) checkBox2.Checked = true;

        }

        /// <summary>
        /// Sets varcxp to OK and clears modada_cxp before closing the form.
        /// </summary>
        private void button13_Click(object sender, EventArgs e) {
            varcxp = "OK";
            milibreria.modada_cxp = "";
            Close();
        }

        private void ltc2_Leave(object sender, EventArgs e) {
            // loper is the parsed ltc2 value times TotalFactura rounded to two decimals; for
            // example 17.25 × 10.01 = 172.6725 shows as 172.67.
            loper.Text = Math.Round(milibreria.retornanumero(ltc2.Text) * TotalFactura, 2).ToString();
        }
    }
}
