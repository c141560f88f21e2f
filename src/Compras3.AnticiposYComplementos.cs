/*
 * Event handlers for a purchases form that work through a shared helper object, milibreria, and a
 * shared set of form fields. They print a check, list advances not yet applied, load
 * payment-complement and credit-note XML files, look up suppliers, and export invoices with their
 * payments to Excel. The XML parser, descomponexmlComplemento, does not return values. It writes
 * what it reads into form fields such as EmisorRfc, TipoComprobante, TotalFactura and
 * FechaEmision, and it adds rows to dtcomplemento, so callers must read those fields only after
 * the parse has run. Every query is built by joining strings, and each value is first passed
 * through textoSql or numeroSql to turn it into a SQL literal.
 */
using Chilkat;
using System;
using System.Xml;
using System.Data;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using Application = Microsoft.Office.Interop.Excel.Application;
using Clipboard = System.Windows.Forms.Clipboard;
using DataTable = System.Data.DataTable;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;
using PrintDocument = System.Drawing.Printing.PrintDocument;
using PrintDialog = System.Windows.Forms.PrintDialog;

namespace test2
{
    public partial class Compras3 : Form
    {
        private void crearChequeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            // Looks up the check layout for the current user and the bank account chosen in
            // cbobanco. When no row matches, the whole handler does nothing.
            dt = milibreria.readdataset("select * from cheque_forma where usuario='" + textoSql(milibreria.Usuario) + "' and cuenta='" + textoSql(cbobanco.Text) + "'", "cheque_forma");
            if (dt.Rows.Count > 0)
            {
                // Stores the layout coordinates in form fields: date, beneficiary, amount and
                // text, each as an x and y pair. pdoc_PrintPage3, attached below as the page
                // handler, runs only after these fields are set.
                lfx = milibreria.retornaentero(dt.Rows[0]["fechax"].ToString());
                lfy = milibreria.retornaentero(dt.Rows[0]["fechay"].ToString());
                lbx = milibreria.retornaentero(dt.Rows[0]["benefex"].ToString());
                lby = milibreria.retornaentero(dt.Rows[0]["benefey"].ToString());
                lmx = milibreria.retornaentero(dt.Rows[0]["montox"].ToString());
                lmy = milibreria.retornaentero(dt.Rows[0]["montoy"].ToString());
                ltx = milibreria.retornaentero(dt.Rows[0]["textox"].ToString());
                lty = milibreria.retornaentero(dt.Rows[0]["textoy"].ToString());
                double monto;
                monto = Math.Round(milibreria.retornanumero(this.monto.Text), 2);
                double centavos;
                // Keeps only the fractional part, in cents. For 1234.50 the truncated value is
                // 1234, the difference is 0.5, and centavos is 50. For 10.07 the result is 7, or a
                // value very close to 7.
                centavos = Math.Round(monto - Math.Truncate(monto), 2) * 100;
                // Convert.ToInt16 rounds to the nearest whole number, which absorbs floating-point
                // error such as 7.000000000000001 becoming 7.
                Int16 cen = Convert.ToInt16(centavos);
                string resultadolote = "";
                if (cen == 0)
                {
                    resultadolote = "00";

                }
                else resultadolote = cen.ToString();
                string cant;
                cant = toText(monto);
                // Pads single-digit cents so that 7 cents prints as "07/100" and not "7/100".
                if (resultadolote.Length == 1) resultadolote = "0" + resultadolote;

                // Builds the amount-in-words line: the words that toText returns for monto, then
                // "PESOS", the two-digit cents over 100, and "M.N.". The result is kept in
                // cadenanum.
                cant = cant + " PESOS " + resultadolote + "/100 M.N.";
                cadenanum = cant;

                PrintDocument docprint = null;
                PrintDialog viewprint = new PrintDialog();
                docprint = new PrintDocument();
                PaperSize pprint = new PaperSize();
                pprint.RawKind = 1;
                viewprint.Document = docprint;
                // Assigns a new PaperSize and then sets its height and width. The custom 820 by
                // 520 size overrides the RawKind value set just before.
                viewprint.Document.DefaultPageSettings.PaperSize = pprint;
                docprint.DefaultPageSettings.PaperSize.Height = 820;
                docprint.DefaultPageSettings.PaperSize.Width = 520;
                docprint.PrintPage += new PrintPageEventHandler(pdoc_PrintPage3);
                DialogResult intResponse;
                // The document is printed only if the user confirms the print dialog and then also
                // confirms the preview. Cancelling either dialog ends the handler without
                // printing.
                intResponse = viewprint.ShowDialog();
                if (intResponse == DialogResult.OK)
                {
                    PrintPreviewDialog dlgSetPrinter = new PrintPreviewDialog();
                    dlgSetPrinter.Document = docprint;
                    intResponse = dlgSetPrinter.ShowDialog();
                    if (intResponse == DialogResult.OK)
                    {
                        docprint.Print();
                    }
                }
            }


        }
        
        

        private void aplicacionAnticipoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Fills Gridanticipos with the current user's advances whose montoaplicado is still 0.
            milibreria.llenargrid(Gridanticipos, "select * from anticipos where montoaplicado=0 and usuario='" + textoSql(milibreria.Usuario) + "'");
        }

        /// <summary>
        /// Loads one or more payment-complement XML files. Each file is parsed into dtcomplemento,
        /// and each related UUID must exist in poliza_itemIII. The sum of all related-document
        /// amounts is then compared with the sum of the complements' own totals.
        /// </summary>
        private void lecturaComplementoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdialog = new OpenFileDialog();
            ofdialog.Filter = "Xml|*.xml";
            ofdialog.Multiselect = true;
            if (ofdialog.ShowDialog() != DialogResult.OK) return;
            DataTable dt = new DataTable();
            // Clears the previous batch so that dtcomplemento holds only the rows from the files
            // chosen now.
            dtcomplemento.Clear();
            groupBox7.Enabled = false;
            label45.Visible = true;
            double suma;
            suma = 0;
            double totalarchivos = 0;
            n1 = 0;
            // Loops over SafeFileNames only to count the files. The full path comes from FileNames
            // at index n1, which moves up by one per file so the two arrays stay in step.
            foreach (string file in ofdialog.SafeFileNames)
            {
                elpdf = ofdialog.FileNames[n1].ToString();
                // Shows the path of a matching PDF next to the XML by replacing the ".xml"
                // extension with ".pdf".
                filepdf.Text = elpdf.Replace(".xml", ".pdf").ToString();

                if (elpdf != null)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TasaRetencionIva = "";
                    System.Windows.Forms.Application.DoEvents();
                    // Remembers how many rows existed before this file was parsed, so that the
                    // inner loop below only visits the rows this file added.
                    int inicio = dtcomplemento.Rows.Count;
                    descomponexmlComplemento(elpdf, n1);
                    // TipoComprobante holds the value the parser just read. If any file is not of
                    // type "P", the handler stops at once. Later files are not processed, and the
                    // summary fields at the end are not filled.
                    if (TipoComprobante != "P")
                    {
                        MessageBox.Show("Cuidado no es un complemento...");
                        return;
                    }
                    // TotalFactura holds the Monto of the last pago20:Pago node in the file. It is
                    // added to a running total so the batch can be checked against the
                    // related-document amounts.
                    totalarchivos += TotalFactura;
                    gridcomplemento.DataSource = dtcomplemento;
                    System.Windows.Forms.Application.DoEvents();
                    // Looks up the supplier by the issuer RFC the parser set. If no supplier is
                    // found, the labels keep whatever values they held before.
                    dt = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + textoSql(EmisorRfc) + "'", milibreria.tablaproveedores);
                    if (dt.Rows.Count > 0)
                    {
                        elnoprov.Text = dt.Rows[0]["noprov"].ToString();
                        elnombre.Text = dt.Rows[0]["nombre"].ToString();
                        nameprov.Text = elnombre.Text;

                    }
                    for (int j = inicio; j < dtcomplemento.Rows.Count; j++)
                    {
                        suma += milibreria.retornanumero(dtcomplemento.Rows[j]["monto"].ToString());
                        System.Windows.Forms.Application.DoEvents();

                        // Each related document's UUID must already have a row in poliza_itemIII
                        // for this user. The first one that does not stops the handler with a
                        // warning.
                        dt = milibreria.readdataset("select * from poliza_itemIII where usuario='" + textoSql(milibreria.Usuario) + "' and uuid='" + textoSql(dtcomplemento.Rows[j]["uuid"].ToString()) + "'", "poliza_itemIII");
                        if(dt.Rows.Count == 0)
                        {
                            MessageBox.Show("cuidado el UUID " + dtcomplemento.Rows[j]["uuid"].ToString() +" no fue localizada favor de confirmar");
                            return;
                        }
                        // Only the last UUID that matches keeps its policy number in qpoliza,
                        // because each match overwrites the one before.
                        qpoliza.Text = dt.Rows[0]["nopoliza"].ToString(); 
                    }
                    n1++;
                }
            }
            dt.Dispose();
            rfc2.Text = EmisorRfc;
            eltotal.Text = string.Format("{0:n}", suma);
            // Compares both totals rounded to 2 decimals. If they differ, the user is warned, but
            // the rest of the handler still runs. For example, complements of 100.00 and 50.00
            // against related amounts that add up to 149.99 give a warning.
            if (Math.Round(totalarchivos, 2) != Math.Round( suma,2))
            {
                MessageBox.Show("cuidado no cuadra el total de partidas con el total del complemento!");
            }
            // The invoice number, series, date and UUID shown here come from the last file parsed,
            // because each parse overwrites these fields.
            elfactura.Text = NumeroFactura.ToString();
            elserie.Text = SerieFiscal;
            elfecha.Text = FechaEmision;
            uuid2.Text = EmisorUUID;
            tabControl1.SelectTab(0);
            panel1.Visible = true;
            panel1.Location = new System.Drawing.Point(105, 42);
            panel1.Size = new System.Drawing.Size(1664, 596);
        }

     

        /// <summary>
        /// Loads one credit-note XML. It accepts the file only if the note is of type "E" and its
        /// issuer RFC matches the supplier selected in elrfc; otherwise it shows a warning and
        /// fills nothing.
        /// </summary>
        private void lecturaNotaCreditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gocta.Text = "Nota";
            groupBox7.Visible = true;

            OpenFileDialog ofdialog = new OpenFileDialog();
            ofdialog.Filter = "Xml|*.xml";
            ofdialog.Multiselect = false;
            if (ofdialog.ShowDialog() != DialogResult.OK) return;
            string f1;

            f1 = ofdialog.FileName.ToString();

            // notacredxml fills the same shared fields that the checks below read:
            // TipoComprobante, EmisorRfc, EmisorUUID, SerieFiscal, factcone and faclamoneda.
            notacredxml(f1, f1);
            if (TipoComprobante.ToUpper() != "E")
            {
                MessageBox.Show("Cuidado el xml no es de egresos favor de verificar.");
            }
            else if (elrfc.Text != EmisorRfc)
            {
                MessageBox.Show("cuidado el nombre de proveedor seleccionado no corresponde al proveedor del xml ..\n proceso no finalizado");
            }
            else
            {
                uuid.Text = EmisorUUID;
                cbometodo.Text = "Efectivo";
                // The check number field is reused to label the payment as a credit note, with
                // "NC:" followed by the XML's series.
                Nocheque.Text = "NC:" + SerieFiscal;
                // The exchange rate is copied only when it is above 1, so a rate of 1 or 0 leaves
                // tcpago as it was.
                if (factcone > 1)
                {
                    tcpago.Text = factcone.ToString();
                }
                cbomoneda.Text = faclamoneda;
                // Offers only capturable accounts that are marked as credit-note purchase accounts
                // for the current user, sorted by description.
                milibreria.llenacombo(comboBox3, "select cuenta,descripcion from catalogo where usuario='" + textoSql(milibreria.Usuario) + "' and capturable='S' and escompras='NOTA CREDITO' order by descripcion", "catalogo", "cuenta", "descripcion",2);
                groupBox8.Visible = true;

            }

        }

        private void newbalance_Leave(object sender, EventArgs e)
        {
            // Sets the bank amount to the sum of two fields: cuantobanco plus newbalance. For
            // example, 1000 and 250.5 give 1250.5.
            mtobanco.Text = (milibreria.retornanumero(cuantobanco.Text) + milibreria.retornanumero(newbalance.Text)).ToString();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Help text that reminds the user the accumulated cell must equal the amount cell,
            // which is the sum of the payments.
            MessageBox.Show("El valor de la celda acumulado debe ser igual al de la celda monto, recuerda que la celda monto es la sumatoria de pagos, si no cuadra deberas de ajustar algun pago!.");
        }

        private void cboprov_Leave(object sender, EventArgs e)
        {
            // The combo's SelectedValue holds the supplier RFC. When nothing is selected, elrfc
            // keeps its earlier text and the lookup uses that.
            if (cboprov.SelectedValue != null) elrfc.Text = cboprov.SelectedValue.ToString();
            DataTable dt = new DataTable();
            dt = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + textoSql(elrfc.Text) + "'", milibreria.tablaproveedores);
            if (dt.Rows.Count > 0)
            {
                stReceptorrfc = dt.Rows[0]["rfc"].ToString();
                noprov.Text = dt.Rows[0]["noprov"].ToString();
            }
            else
            {
                // If the supplier is not found, the message shows the noprov value left over from
                // earlier, and stReceptorrfc is cleared so later steps see no receiver RFC.
                MessageBox.Show("CUidado no se localizo el proveedor no. " + noprov.Text);
                stReceptorrfc = "";
            }


        }

        private void cancelaPagoToolStripMenuItem_Click(object sender, EventArgs e)
        {

           


        }

        /// <summary>
        /// Exports invoices to a visible Excel workbook. The user is asked whether to include all
        /// suppliers ("S") or only the supplier currently selected ("N").
        /// </summary>
        private void linealToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int f;
            f = 1;

            DataTable paso = new DataTable();

            string todos;
            todos = "N";
            if (milibreria.InputBox("Todos los Proveedores", "Favor de escribir S=si, N=no", ref todos, false) == DialogResult.OK)
            {
            }
            DataTable dt = new DataTable();
            int x = 0;
            // Shows a busy image while the export runs and restores the normal image at the end.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            DateTime fechavence;
            string paso2;
            if (todos.ToUpper() == "S")
            {
                // In the all-suppliers mode, both date pickers must hold valid dates before
                // anything is written to Excel.
                if (!milibreria.IsDate(dateTimePicker1.Text))
                {
                    MessageBox.Show("Fecha Invalida favor de comprobar");
                    return;

                }
                if (!milibreria.IsDate(dateTimePicker2.Text))
                {
                    MessageBox.Show("Fecha Invalida favor de comprobar");
                    return;

                }
                string tfecha;
               tfecha= dateTimePicker1.Text;
                milibreria.checafechamex(tfecha);
                tfecha = milibreria.fechamex;
                string tfechaf;
               tfechaf= dateTimePicker2.Text;
                milibreria.checafechamex(tfechaf);
                tfechaf = milibreria.fechamex;
                Application excelApp = new Application();


                object misValue = System.Reflection.Missing.Value;


                excelApp.Visible = true;
                Workbook excelBook = excelApp.Workbooks.Add(misValue);

                Worksheet excelSheet;

                // The all-suppliers sheet gets column widths, the header row in row 3 and a bold,
                // wide column B. The starting row f is set to 5.
                excelSheet = excelBook.Sheets.Add();
                Range rc = excelSheet.Range["C1", "C" + 500.ToString()];
                rc.ColumnWidth = 18;
                rc = excelSheet.Range["E1", "E" + 500.ToString()];
                rc.ColumnWidth = 18;
                rc = excelSheet.Range["F1", "F" + 500.ToString()];
                rc.ColumnWidth = 18;

                excelSheet.Cells[3, 1] = "Factura";
                excelSheet.Cells[3, 2] = "Proveedor";
                excelSheet.Cells[3, 3] = "Fecha Factura";
                excelSheet.Cells[3, 4] = "Debe";
                excelSheet.Cells[3, 5] = "Dias Credito";
                excelSheet.Cells[3, 6] = "Pago";
                excelSheet.Cells[3, 7] = "Balance";
                excelSheet.Cells[3, 8] = "Pago";
                excelSheet.Cells[3, 9] = "Cuenta";
                excelSheet.Cells[3, 10] = "Metodo";
                excelSheet.Cells[3, 11] = "Pago";
                excelSheet.Cells[3, 12] = "Documento";
                excelSheet.Cells[3, 13] = "Fecha Para Pago";
                excelSheet.Cells[3, 14] = "Moneda";
                excelSheet.Cells[3, 15] = "Paridad";
                
                rc = excelSheet.Range["B1", "B" + 5000.ToString()];
                rc.ColumnWidth = 38;
                rc.Font.Bold = true;
                f = 5;
            }
            if (todos.ToUpper() == "N")
            {
                // Runs only when the grid has more than one row. The loop below stops at Count -
                // 1, so the grid's last row is never exported.
                if (gridfacturas.Rows.Count > 1)
                {
                    Application excelApp = new Application();

                    object misValue = System.Reflection.Missing.Value;

                    excelApp.Visible = true;
                    Workbook excelBook = excelApp.Workbooks.Add(misValue);

                    Worksheet excelSheet;

                    excelSheet = excelBook.Sheets.Add();
                    excelSheet.Cells[1, 4] = cboprov.Text;
                    excelSheet.Cells[3, 1] = "Factura";
                    excelSheet.Cells[3, 2] = "Proveedor";
                    excelSheet.Cells[3, 3] = "Fecha Factura";
                    excelSheet.Cells[3, 4] = "Debe";
                    excelSheet.Cells[3, 5] = "Dias Credito";
                    excelSheet.Cells[3, 6] = "Pago";
                    excelSheet.Cells[3, 7] = "Balance";
                    excelSheet.Cells[3, 8] = "Pago";
                    excelSheet.Cells[3, 9] = "Cuenta";
                    excelSheet.Cells[3, 10] = "Metodo";
                    excelSheet.Cells[3, 11] = "Monto";
                    excelSheet.Cells[3, 12] = "Documento";
                    excelSheet.Cells[3, 13] = "Fecha Para Pago";
                    excelSheet.Cells[3, 14] = "Moneda";
                    excelSheet.Cells[3, 15] = "Paridad";
                    f = 4;

                    // Reads the selected supplier's credit days. If the supplier is not found, x
                    // stays 0 and each due date equals its invoice date.
                    dt = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where noprov=" + numeroSql(cboprov.SelectedValue.ToString()), milibreria.tablaproveedores);
                    if (dt.Rows.Count > 0) x = milibreria.retornaentero(dt.Rows[0]["diascred"].ToString());
                    string fechatexto = "";
                    for (int i = 0; i < gridfacturas.Rows.Count - 1; i++)
                    {
                        paso2 = gridfacturas.Rows[i].Cells["fecha"].FormattedValue.ToString();
                        milibreria.checafechamex(paso2);
                        paso2 = milibreria.fechamex;
                        excelSheet.Cells[f + i, 1] = gridfacturas.Rows[i].Cells[1].FormattedValue.ToString();
                        fechatexto = gridfacturas.Rows[i].Cells["fecha"].FormattedValue.ToString();
                        milibreria.checafechamex(fechatexto);
                        fechatexto = milibreria.fechamex;
                        // Column 3 shows the invoice date, written as a text string in the short
                        // day, month, day and year format.
                        excelSheet.Cells[f + i, 3] = String.Format("{0:ddd, MMM d, yyyy}", Convert.ToDateTime(fechatexto));
                        excelSheet.Cells[f + i, 4] = gridfacturas.Rows[i].Cells["monto"].FormattedValue.ToString();
                        fechavence = Convert.ToDateTime(fechatexto);
                        // The due date in column 13 is the invoice date plus the supplier's credit
                        // days. For example, 30 credit days move an invoice date forward by 30
                        // days.
                        fechavence = fechavence.AddDays(x);
                        excelSheet.Cells[f + i, 5] = x;
                        paso2 = fechavence.ToShortDateString();
                        milibreria.checafechamex(paso2);
                        paso2 = milibreria.fechamex;
                        excelSheet.Cells[f + i, 6] = gridfacturas.Rows[i].Cells["pago"].FormattedValue.ToString();
                        // The balance in column 7 is grid column 3 minus grid column 4, both
                        // parsed as numbers.
                        excelSheet.Cells[f + i, 7] = milibreria.retornanumero(gridfacturas.Rows[i].Cells[3].FormattedValue.ToString()) - milibreria.retornanumero(gridfacturas.Rows[i].Cells[4].FormattedValue.ToString());
                        excelSheet.Cells[f + i, 13] = String.Format("{0:ddd, MMM d, yyyy}", fechavence);
                        excelSheet.Cells[f + i, 14] = gridfacturas.Rows[i].Cells["moneda"].FormattedValue.ToString();
                        excelSheet.Cells[f + i, 15] = gridfacturas.Rows[i].Cells["paridad"].FormattedValue.ToString();

                        // Finds the collection movements for this invoice number, matched on the
                        // user and on the supplier name as shown in the combo.
                        paso = milibreria.readdataset("select * from cobranza_movs where usuario='" + textoSql(milibreria.Usuario) + "' and nofactura=" + numeroSql(gridfacturas.Rows[i].Cells[1].FormattedValue.ToString()) + " and nombrecliente='" + textoSql(cboprov.Text) + "'", "cobranza_movs");
                        for (int j = 0; j < paso.Rows.Count; j++)
                        {
                            fechatexto = paso.Rows[j]["fechapago"].ToString();
                            // Each payment goes on its own sheet row, starting on the invoice's
                            // own row, in columns 8 to 12. Column 13 is blanked on every payment
                            // row, including the invoice row when it has at least one payment.
                            excelSheet.Cells[f + i + j, 8] = String.Format("{0:ddd, MMM d, yyyy}", Convert.ToDateTime(fechatexto));
                            excelSheet.Cells[f + i + j, 9] = paso.Rows[j]["cuenta"].ToString();
                            excelSheet.Cells[f + i + j, 10] = paso.Rows[j]["metodopago"].ToString();
                            excelSheet.Cells[f + i + j, 11] = paso.Rows[j]["pagos"].ToString();
                            excelSheet.Cells[f + i + j, 12] = paso.Rows[j]["documento"].ToString();
                            excelSheet.Cells[f + i + j, 13] = "";
                        }
                        // Moves the row offset past this invoice's block. With 3 payments at f=4,
                        // i=0, rows 4 to 6 are used and f becomes 6, so the next invoice (i=1)
                        // lands on row 7. With 0 or 1 payments f grows by 1, so a blank row
                        // follows the invoice.
                        f += Math.Max(1, paso.Rows.Count - 1);
                    }
                }
            }
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        /// <summary>
        /// Reads a payment-complement XML node by node and copies its attributes into form fields
        /// and lists. It adds one dtcomplemento row for each pago20:DoctoRelacionado that has a
        /// Folio. The partida argument is not used in the body.
        /// </summary>
        private void descomponexmlComplemento(string archivo2, int partida)
        {
            XmlTextReader parser = null;
            parser = new XmlTextReader(archivo2);
            // Setting XmlResolver to null stops the reader from resolving external resources that
            // the file refers to.
            parser.XmlResolver = null;

            parser.WhitespaceHandling = WhitespaceHandling.None;

            // Resets per-file retention, version and count state. factcone, the lists such as
            // FCantidad and Fdescripcion, and the related-document fields are not reset here, so
            // they carry over from earlier parses.
            contador = 0;
            RetencionIva = 0;
            VersionNomina = "";
            Impuestoret.Clear();
            dtretencion.Clear();
            ivafactura32 = 0;

            try
            {
                while (parser.Read())
                {
                    // IvaFactura is reset before every node, so after the loop it only holds an
                    // Importe from the last node read, if any.
                    IvaFactura = 0;
                    switch (parser.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Matches the issuer both with and without the cfdi prefix. Attribute
                            // names are compared without regard to letter case.
                            if (parser.Name == "cfdi:Emisor" || parser.Name == "Emisor")
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name.ToUpper() == "NOMBRE")
                                    {
                                        EmisorNombre = parser.Value;
                                        EmisorNombre = milibreria.quitaespeciales(EmisorNombre);
                                    }
                                    if (parser.Name.ToUpper() == "RFC")
                                    {
                                        EmisorRfc = parser.Value;

                                    }
                                    q++;
                                }
                            }
                            if (parser.Name.Contains("cfdi:Receptor"))
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name.ToUpper() == "NOMBRE")
                                    {
                                        ReceptorNombre = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "RFC")
                                    {
                                        // A receiver RFC that differs from the company's RFC only
                                        // shows a warning; parsing continues.
                                        if (parser.Value != milibreria.MiRFC)
                                        {
                                            MessageBox.Show("Cuidado el rfc no corresponde a la empresa! " + parser.Value);
                                        }
                                    }
                                    q++;
                                }
                            }
                            if (parser.Name == "tfd:TimbreFiscalDigital")
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name == "UUID")
                                    {
                                        EmisorUUID = parser.Value;
                                    }
                                    q++;
                                }
                            }
                            // Any element whose name contains "Comprobante" is treated as the
                            // voucher root. A root with no prefix is still parsed, but an error
                            // line is added to Errores.
                            if (parser.Name == "cfdi:Comprobante" || parser.Name.Contains("Comprobante"))
                            {
                                if (parser.Name == "Comprobante") Errores.Text = Errores.Text + "Error la estructura es incorrecta" + Environment.NewLine;

                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name == "noCertificado")
                                    {
                                        NoCertificado = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "FECHA")
                                    {
                                        // Keeps the first 10 characters of the date, which is the
                                        // yyyy-MM-dd part of a timestamp. fpoliza gets that form,
                                        // and FechaEmision is rearranged into MM/dd/yyyy order by
                                        // taking positions 5-6, 8-9 and 0-3.
                                        FechaEmision = parser.Value.Length >= 10 ? parser.Value.Substring(0, 10) : parser.Value;

                                        if (FechaEmision.Length >= 10)
                                        {
                                            fpoliza.Text = FechaEmision;
                                            string value;
                                            value = FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(0, 4);
                                            FechaEmision = value;                                          
                                        }
                                        else
                                        {
                                            MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                            // A date shorter than 10 characters stops the parse
                                            // after a warning. The finally block still closes the
                                            // reader, and rows already added stay in
                                            // dtcomplemento.
                                            return;

                                        }
                                    }
                                    if (parser.Name.ToUpper() == "FOLIO")
                                    {
                                        string parser2 = parser.Value;
                                        if (parser2.Length > 0)
                                        {
                                            // delchar runs before the Int64 conversion. If the
                                            // result cannot be parsed, the conversion throws, and
                                            // that exception is not caught by the SqlException
                                            // handler.
                                            parser2 = delchar(parser2);
                                            NumeroFactura = Convert.ToInt64(parser2);
                                            // Int64 holds at most 19 digits. A 19-digit folio is
                                            // cut to its first 17 digits; a folio of 18 digits or
                                            // fewer is kept whole.
                                            if (NumeroFactura.ToString().Length > 18)
                                            {
                                                string sq;
                                                sq = NumeroFactura.ToString();
                                                sq = sq.Substring(0, 17);
                                                NumeroFactura = Convert.ToInt64(sq);
                                            }


                                        }
                                    }
                                    if (parser.Name.ToUpper() == "SERIE")
                                    {
                                        SerieFiscal = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "VERSION")
                                    {

                                        VersionNomina = parser.Value;

                                    }
                                    if (parser.Name =="anoAprobacion")
                                    {

                                        AnoAprobacion = parser.Value;

                                    }
                                    if (parser.Name.ToUpper() == "METODODEPAGO")
                                    {
                                        metodopago = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "TIPODECOMPROBANTE")
                                    {
                                        TipoComprobante = parser.Value;
                                    }
                                    if (parser.Name == "sello")
                                    {
                                        SelloDigital = parser.Value;
                                    }
                                    // Amounts are scaled by factcone only when it is above 1.
                                    // Because attributes are read in document order, a SubTotal
                                    // that comes before TipoCambio is scaled by whatever factcone
                                    // held at that moment, possibly from an earlier file.
                                    if (parser.Name.ToUpper() == "SUBTOTAL")
                                    {
                                        if (factcone > 1)
                                        {
                                            SubtotalFactura = Math.Round(Convert.ToDouble(parser.Value), 2) * factcone;
                                        }
                                        else SubtotalFactura = Math.Round(Convert.ToDouble(parser.Value), 2);
                                    }
                                    if (parser.Name.ToUpper() == "TIPOCAMBIO")
                                    {
                                        // The exchange rate is rounded to 2 decimals. A Descuento
                                        // read earlier in this element is scaled when the rate
                                        // arrives, so the discount ends up in local currency
                                        // whatever the attribute order.
                                        factcone = Math.Round(Convert.ToDouble(parser.Value), 2);
                                        if (DescuentoFactura > 0) DescuentoFactura *= factcone;
                                    }
                                    if (parser.Name.ToUpper() == "DESCUENTO")
                                    {
                                        if (factcone > 1)
                                        {
                                            DescuentoFactura = Math.Round(Convert.ToDouble(parser.Value), 2) * factcone;
                                        }
                                        else DescuentoFactura = Math.Round(Convert.ToDouble(parser.Value), 2);
                                    }
                                    if (parser.Name.ToUpper() == "IMPORTE")
                                    {
                                        if (factcone > 1)
                                        {
                                            IvaFactura = Math.Round(Convert.ToDouble(parser.Value), 2) * factcone;
                                            IvaFactura2.Add(Convert.ToDouble(parser.Value) * factcone);
                                        }
                                        else
                                        {
                                            IvaFactura = Math.Round(Convert.ToDouble(parser.Value), 2);
                                            IvaFactura2.Add(parser.Value);
                                        }
                                    }
                                    q++;
                                }
                            }
                            // For each concept, contador goes up once for Cantidad and once more
                            // for ClaveProdServ, so a concept with both adds 2. Unidad and
                            // ClaveUnidad are both added to Funidad.
                            if (parser.Name == "cfdi:Concepto" || parser.Name == "Concepto")
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name.ToUpper() == "CANTIDAD")
                                    {
                                        FCantidad.Add(parser.Value);
                                        contador++;
                                    }
                                    if (parser.Name == "ClaveProdServ")
                                    {
                                        ClaveProdServ.Add(parser.Value);
                                        contador++;
                                    }
                                    if (parser.Name.ToUpper() == "UNIDAD")
                                    {
                                        Funidad.Add(parser.Value);
                                    }
                                    if (parser.Name.ToUpper() == "CLAVEUNIDAD")
                                    {
                                        Funidad.Add(parser.Value);
                                    }
                                    if (parser.Name.ToUpper() == "NOIDENTIFICACION")
                                    {

                                        FnoIdentificacion.Add(parser.Value);
                                    }
                                    if (parser.Name.ToUpper() == "DESCRIPCION")
                                    {
                                        string paso1;
                                        paso1 = parser.Value;
                                        // Apostrophes in descriptions become spaces before they
                                        // are stored in both description lists.
                                        paso1 = paso1.Replace('\'', ' ');
                                        Fdescripcion.Add(paso1);

                                        Fdescripcion3.Add(paso1);
                                    }
                                    if (parser.Name.ToUpper() == "VALORUNITARIO")
                                    {
                                        if (factcone > 1)
                                        {
                                            FvalorUnidario.Add(Convert.ToDouble(parser.Value) * factcone);

                                        }
                                        else
                                        {
                                            FvalorUnidario.Add(parser.Value);
                                        }
                                    }
                                    q++;
                                }
                            }
                            // Only the pago20 prefix is recognised for payments. With several Pago
                            // nodes, FormaPago, faclamoneda and TotalFactura keep the values from
                            // the last one.
                            if (parser.Name == "pago20:Pago")
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name.ToUpper() == "FORMADEPAGOP")
                                    {
                                        FormaPago = parser.Value;

                                    }
                                    if (parser.Name.ToUpper() == "MONEDAP")
                                    {
                                        faclamoneda = parser.Value;

                                    }
                                    if (parser.Name.ToUpper() == "MONTO")
                                    {
                                        TotalFactura = Math.Round(Convert.ToDouble(parser.Value), 2);

                                    }
                                    q++;

                                }
                            }
                            // Stores one related document's attributes. The row itself is added
                            // after the switch, once this node has been read.
                            if (parser.Name == "pago20:DoctoRelacionado")
                            {
                                int q;
                                q = 0;
                                while (q <= parser.AttributeCount - 1)
                                {
                                    parser.MoveToAttribute(q);
                                    if (parser.Name.ToUpper() == "IDDOCUMENTO")
                                    {
                                        IDDocuemento = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "FOLIO")
                                    {
                                        FolioFiscalRelacionado = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "SERIE")
                                    {
                                        SerieFiscalRelacionado = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "MONEDADR")
                                    {
                                        MonedaDR = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "METODODEPAGODR")
                                    {
                                        MetodoDePagoDR = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "NUMPARCIALIDAD")
                                    {
                                        NumParcialidad = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "IMPSALDOANT")
                                    {
                                        ImpSaldoAnt = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "IMPPAGADO")
                                    {
                                        ImpPagado = parser.Value;
                                    }
                                    if (parser.Name.ToUpper() == "IMPSALDOINSOLUTO")
                                    {
                                        ImpSaldoInsoluto = parser.Value;
                                    }
                                    q++;

                                }
                            }
                            


                            break;
                    }
                    // Runs after every node. A non-empty folio means a DoctoRelacionado has just
                    // been read, so one row is added and the folio is cleared to prevent a second
                    // row. The series, ID and amounts are not cleared, so a later related document
                    // without a Serie attribute reuses the previous series.
                    if (FolioFiscalRelacionado!=null)
                    if (FolioFiscalRelacionado.Length>0)
                    {
                        // The row takes the payment's FormaPago and the voucher's converted
                        // FechaEmision. Both must have been read earlier in the file, before the
                        // DoctoRelacionado node.
                        dtcomplemento.Rows.Add(FolioFiscalRelacionado, SerieFiscalRelacionado, IDDocuemento, ImpPagado, FormaPago, FechaEmision);
                        FolioFiscalRelacionado = "";
                    }
                }
            }
            catch (SqlException)
            {
            }
            finally { parser.Close(); }

        }

        /// <summary>
        /// Turns a value into SQL string-literal content: null becomes an empty string and each
        /// single quote is doubled, so O'Brien becomes O''Brien inside the quotes the caller adds.
        /// </summary>
        private static string textoSql(string valor)
        {
            if (valor == null) return "";
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Turns a value into a SQL numeric literal using invariant culture. "1,234.50" becomes
        /// 1234.50, and text that is not a number becomes NULL, which matches no rows in an
        /// equality comparison.
        /// </summary>
        private static string numeroSql(string valor)
        {
            decimal numero;
            if (decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero))
            {
                return numero.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
    }
}
