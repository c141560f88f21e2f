/*
 * Builds PDF collection reports with iTextSharp from the pedidos, parcialidad, client and empresa
 * tables for the client picked in cbocli, plus a menu entry that hands off to Excel_cobranza. The
 * statement handler lists every invoice of that client that still has a balance. It works out each
 * due date from the authorized or creation date plus the client's credit days, totals the open and
 * overdue amounts, writes one PDF and opens it. The letter handler turns the date-range text boxes
 * into query dates through milibreria.checafechamex and milibreria.fechamex, so each call must
 * come right before its read. It then writes one PDF per installment row of each invoice in the
 * range, with the form disabled and a loader image shown until it finishes or exits.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace test2
{
    public partial class cobranza : Form
    {
        #region Statementpfd
        /// <summary>
        /// Account statement for the selected client: each nested else goes one step further only
        /// when the previous check passed (client selected, open invoices found, client row found,
        /// logo present). Every failed check shows a message box and writes nothing.
        /// </summary>
        private void statementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when no client is chosen in the combo, and every query below
            // filters by it.
            if (cbocli.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona un cliente!!");
            }
            else {
                string archpdf = "";

                // Shared flag on milibreria set before the report is built; its effect lies in
                // that class.
                milibreria.imprimelogo = true;
                // Selects invoices (tipo 'F') of the current user and client whose precio2 exceeds
                // pago, so only invoices with a balance come back. DISTINCT over these seven
                // columns merges pedidos rows of one invoice whose listed values match.
                // Apostrophes in the RFC are doubled so the value stays inside its SQL literal.
                DataTable dt = milibreria.readdataset("SELECT DISTINCT nofactura,fechaalta,precio2,pago,moneda,fecha_upload,fecha_autorizada from pedidos where  usuario='" + milibreria.Usuario + "' and precio2>pago and rfc='" + cbocli.SelectedValue.ToString().Replace("'", "''") + "' and tipo='F' order by nofactura", "pedidos");
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("cuidado no hay datos del pedido..");
                }
                else {
                    // Row count is taken once and drives the detail loop below.
                    int xc = dt.Rows.Count;
                    //procesa cada uno en formato
                    string diasdecredito = "";
                    // Lets the form process pending window messages before the next query blocks
                    // the UI thread.
                    Application.DoEvents();
                    DataTable dtn;
                    // The client row is read from the table named in milibreria.tablaclientes;
                    // only its diascred column is used.
                    dtn = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + cbocli.SelectedValue.ToString().Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes);
                    if (dtn.Rows.Count == 0)
                    {
                        MessageBox.Show("cuidado no hay datos del cliente.." + cbocli.SelectedValue.ToString());
                    }
                    else {
                        // Credit days come from the first matching client row as text and are
                        // converted to an integer before the loop.
                        diasdecredito = dtn.Rows[0]["diascred"].ToString();
                        // One statement file per client RFC in the data folder; FileMode.Create
                        // below overwrites the previous statement on each run.
                        archpdf = directorio + milibreria.DirDatos + "\\" + "Statement_" + cbocli.SelectedValue.ToString() + ".pdf";
                        //verifica si existe el logo=
                        String filelogo = directorio + milibreria.DirDatos + "\\" + "logo2.jpg";
                        // The statement stops here if logo2.jpg is missing, before any PDF file is
                        // created.
                        if (!System.IO.File.Exists(filelogo))
                        {
                            MessageBox.Show("No existe el logo2..");
                        }
                        else {

                            // Letter page with no left or right margin and a 10-point top and
                            // bottom margin.
                            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.Letter, 0, 0, 10f, 10f);
                            try
                            {
                                // Opening the FileStream with FileMode.Create fails if another
                                // program still holds the file open. Any exception here is
                                // reported as that case, and the method returns before the
                                // document is opened.
                                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream(archpdf, System.IO.FileMode.Create));
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                                return;
                            }
                            // The writer must be attached by GetInstance before Open, or the
                            // content would not reach the file.
                            document.Open();
                            PdfPTable tblprueba = new PdfPTable(1);
                            tblprueba.HorizontalAlignment = 0;
                            tblprueba.TotalWidth = 550f;
                            tblprueba.LockedWidth = true;

                            // The image is read from the bytes of the file, so the path is only
                            // used to load it.
                            iTextSharp.text.Image imglogo = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(filelogo));
                            // Coordinates are in points from the bottom-left corner. On a 612 x
                            // 792 Letter page, 140 x 90 at (10, 700) puts the logo from x 10 to
                            // 150 and y 700 to 790, in the top-left corner.
                            imglogo.SetAbsolutePosition(10, 700);
                            imglogo.ScaleAbsoluteWidth(140);
                            imglogo.ScaleAbsoluteHeight(90);
                            document.Add(imglogo);

                            // Three-column header table; cells fill it left to right, row by row.
                            tblprueba = new PdfPTable(3);
                            // Relative widths: 80:150:150 gives the first column about 21 percent
                            // of the table width.
                            float[] widths = new float[] { 80f, 150f, 150f };
                            tblprueba.SetWidths(widths);
                            DataTable dtempre = new DataTable();
                            // Company data for the current user; the razonsocial of the first row
                            // is printed in the header.
                            dtempre = milibreria.readdataset("select * from empresa where usuario='" + milibreria.Usuario + "'", "empresa");

                            // Blank cells act as spacers that place the text cells in the grid.
                            // Adding or removing one cell shifts every following cell to another
                            // column or row.
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2(dtempre.Rows[0]["razonsocial"].ToString(), 2, 0, 8, "Izquierda", 0));
                            // reporte al
                            tblprueba.AddCell(milibreria.addCell2("Reporte al: " + DateTime.Now.ToString(), 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("ESTADO DE CUENTA DE ", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2(cbocli.Text, 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("Dias de credito:" + diasdecredito, 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

                            document.Add(tblprueba);

                            // Detail table with eight equal columns, matching the eight headers
                            // and the eight cells written per invoice.
                            tblprueba = new PdfPTable(8);
                            widths = new float[] { 15f, 15f, 15f, 15f, 15f, 15f, 15f, 15f };
                            tblprueba.SetWidths(widths);

                            tblprueba.AddCell(milibreria.addCell2("FACTURA", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("FECHA", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("MONTO", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("PAGO", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("SALDO", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("F UPLOAD", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("F AUTORIZA", 1, 2, 8, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("F PAGO", 1, 2, 8, "Centro", 0));

                            string xfecha = "";
                            // columna8 holds the current invoice balance, ttotal the sum of all
                            // balances and tvencido the sum of balances whose due date has been
                            // reached.
                            double columna8 = 0, ttotal = 0, tvencido = 0;
                            int diascredito = milibreria.retornaentero(diasdecredito);
                            string auxs = "";
                            // Today's time is captured once so every invoice is compared with the
                            // same moment.
                            DateTime hoyx = DateTime.Now;

                            for (int a = 0; a < xc; a = a + 1)
                            {
                                // The creation date is parsed and its first ten characters of the
                                // culture's date-time text are kept, which is the date part in a
                                // dd/MM/yyyy style format.
                                xfecha = Convert.ToDateTime(dt.Rows[a]["fechaalta"].ToString()).ToString().Substring(0, 10);
                                //tsaldo
                                columna8 = Math.Round(milibreria.retornanumero(dt.Rows[a]["precio2"].ToString()) - milibreria.retornanumero(dt.Rows[a]["pago"].ToString()), 2);
                                //total monto
                                double aux1 = milibreria.retornanumero(dt.Rows[a]["precio2"].ToString());

                                // The "n" format adds group separators and two decimals, e.g.
                                // 1234.5 becomes "1,234.50" under an en-US culture.
                                string smonto = string.Format("{0:n}", aux1);
                                string spago = string.Format("{0:n}", milibreria.retornanumero(dt.Rows[a]["pago"].ToString()));
                                auxs = string.Format("{0:n}", columna8);

                                //aqui se calcula la fecha e inicia la calificacion del cliente
                                DateTime myDate1;
                                // DBNull.ToString() returns an empty string, so an unauthorized
                                // invoice falls back to its creation date as the start of the
                                // credit period.
                                if (dt.Rows[a]["fecha_autorizada"].ToString().Length > 0)
                                {
                                    // Due date = authorization date + credit days.
                                    myDate1 = Convert.ToDateTime(dt.Rows[a]["fecha_autorizada"].ToString());
                                    myDate1 = myDate1.AddDays(diascredito);
                                }
                                else
                                {
                                    myDate1 = Convert.ToDateTime(dt.Rows[a]["fechaalta"].ToString());
                                    myDate1 = myDate1.AddDays(diascredito);
                                }

                                // Days from now until the due date; TimeSpan.Days truncates toward
                                // zero. Authorized 10 days ago with 30 credit days gives 20, so
                                // the invoice is not overdue. With 5 credit days it gives about
                                // -5, and the balance is added to tvencido.
                                TimeSpan diff = myDate1.Subtract(hoyx);
                                int dias = Convert.ToInt16(diff.Days);
                                ttotal = ttotal + columna8;
                                // A due date within the current day counts as overdue, since any
                                // span under one day truncates to 0.
                                if (dias <= 0) tvencido = tvencido + columna8;
                                // Totals are updated before this check. A balance that rounds to
                                // zero, such as 0.004, is left out of the table, and it adds
                                // nothing to either total.
                                if (columna8 == 0) continue;

                                tblprueba.AddCell(milibreria.addCell2(dt.Rows[a]["nofactura"].ToString(), 1, 0, 8, "Derecha", 0));
                                tblprueba.AddCell(milibreria.addCell2(xfecha, 1, 0, 8, "Derecha", 0));
                                tblprueba.AddCell(milibreria.addCell2(smonto, 1, 0, 8, "Derecha", 0));
                                tblprueba.AddCell(milibreria.addCell2(spago, 1, 0, 8, "Derecha", 0));
                                tblprueba.AddCell(milibreria.addCell2(auxs, 1, 0, 8, "Derecha", 0));

                                // Only the first ten characters of the upload date are shown; an
                                // empty value leaves the cell blank so the row keeps eight cells.
                                if (dt.Rows[a]["fecha_upload"].ToString().Length > 0) tblprueba.AddCell(milibreria.addCell2(dt.Rows[a]["fecha_upload"].ToString().Substring(0, 10), 1, 0, 8, "Derecha", 0));
                                else tblprueba.AddCell(milibreria.addCell2("", 1, 0, 8, "Derecha", 0));

                                if (dt.Rows[a]["fecha_autorizada"].ToString().Length > 0) tblprueba.AddCell(milibreria.addCell2(dt.Rows[a]["fecha_autorizada"].ToString().Substring(0, 10), 1, 0, 8, "Derecha", 0));
                                else tblprueba.AddCell(milibreria.addCell2("", 1, 0, 8, "Derecha", 0));

                                // The last column shows the computed due date, not a payment date
                                // from the data.
                                tblprueba.AddCell(milibreria.addCell2(myDate1.ToShortDateString(), 1, 0, 8, "Derecha", 0));
                            }
                            // Eight blank cells using the same addCell2 argument pattern close the
                            // detail block as one full row before the totals.
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Centro", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Izquierda", 0));

                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Izquierda", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));

                            // After the loop these strings hold the formatted grand total and
                            // overdue total.
                            auxs = string.Format("{0:n}", ttotal);
                            xfecha = string.Format("{0:n}", tvencido);
                            // Totals row: label and open balance total, then label and overdue
                            // total, padded with blanks to fill the eight-column grid.
                            tblprueba.AddCell(milibreria.addCell2("Total", 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2(auxs, 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("Vencido", 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2(xfecha, 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 0, 8, "Derecha", 0));
                            tblprueba.AddCell(milibreria.addCell2("", 1, 3, 9, "Derecha", 0));

                            // Only after Close is the PDF complete on disk, so the file is started
                            // afterwards.
                            document.Add(tblprueba);
                            document.Close();
                            // Starting the PDF path as the process lets the system open it in its
                            // associated viewer; Close releases this Process object only and
                            // leaves the viewer running.
                            Process p = new Process();
                            p.StartInfo.FileName = archpdf;
                            p.Start();
                            p.Close();
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// The receivable export is built by Excel_cobranza; true is passed as its only argument.
        /// </summary>
        private void porCobrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Excel_cobranza(true);
        }
        /// <summary>
        /// Writes one PDF per installment (parcialidad row) for each invoice of the selected client
        /// in the date range. The files are saved to the data folder and none are opened.
        /// </summary>
        private void cobranzaPDFCartaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // checafechamex stores its result in milibreria.fechamex, so that field is read right
            // after each call. Swapping the order would give the end date the start value or vice
            // versa.
            String finipdf = findini.Text;
            milibreria.checafechamex(finipdf);
            finipdf = milibreria.fechamex;

            String ffinpdf = findfin.Text;
            milibreria.checafechamex(ffinpdf);
            ffinpdf = milibreria.fechamex;

            DataTable dt = new DataTable();
            String sqlpdf = "";
            String archpdf = "";
            String auxs = "";
            // Selects distinct invoice numbers of tipo 'F' whose fechafactura lies in the range,
            // inclusive at both ends. With no client selected, Convert.ToString(null) yields an
            // empty string, so the RFC filter matches no real client.
            sqlpdf = "SELECT DISTINCT nofactura "
                + " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + finipdf.Replace("'", "''") + "' "
                + " and fechafactura<='" + ffinpdf.Replace("'", "''") + "' and rfc='" + Convert.ToString(cbocli.SelectedValue).Replace("'", "''") + "' order by nofactura ";

            dt = milibreria.readdataset(sqlpdf, "pedidos");
            if (dt.Rows.Count == 0)
            {
                // In this branch the form was never disabled, so only the table is released.
                MessageBox.Show("no hay informacion con las fechas solicitadas");
                dt.Dispose();
            }
            else {
                // The loader image and the disabled form mark the work in progress. Each exit path
                // below sets Enabled back to true.
                ocupado2.Image = global::test2.Properties.Resources.loader_white;
                ocupado2.Refresh();
                this.Enabled = false;

                DataTable dtx = new DataTable();
                String file1 = directorio + milibreria.DirDatos + "\\" + "logo2.jpg";
                // Both logo2.jpg and footer.jpg must exist before any file is written; each
                // missing image re-enables the form and stops.
                if (!System.IO.File.Exists(file1))
                {
                    MessageBox.Show("No existe el logo2..");
                    this.Enabled = true;
                }
                else {
                    String file2 = directorio + milibreria.DirDatos + "\\" + "footer.jpg";
                    if (!System.IO.File.Exists(file2))
                    {
                        MessageBox.Show("No existe el pie de pagina..");
                        this.Enabled = true;
                    }
                    else {
                        //existen ambas imagenes
                        DataTable dts = new DataTable();
                        ///genera reportes
                        for (int d1 = 0; d1 < dt.Rows.Count; d1 = d1 + 1)
                        {
                            // Loads every pedidos row of the invoice; nofactura is inserted
                            // unquoted as a number. Each row becomes one concept line on every
                            // installment PDF of that invoice.
                            dtx = milibreria.readdataset("SELECT * FROM pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + dt.Rows[d1]["nofactura"].ToString(), "pedidos");
                            // The client name is taken from the first line of the invoice.
                            auxs = dtx.Rows[0]["nombrecliente"].ToString();
                            // Installment rows of the invoice; an invoice without any produces no
                            // PDF.
                            dts = milibreria.readdataset("select * from parcialidad where usuario='" + milibreria.Usuario + "' and nofactura=" + dtx.Rows[0]["nofactura"].ToString(), "parcialidad");
                            for (int f = 0; f < dts.Rows.Count; f++)
                            {
                                // File name from the invoice number padded to six digits and the
                                // installment's cuantos value. Invoice 42 with cuantos 3 gives
                                // cxc000042-3.pdf.
                                archpdf = directorio + milibreria.DirDatos + "\\" + "cxc" + string.Format("{0:000000}", (Convert.ToInt32(dt.Rows[d1]["nofactura"].ToString()))) + "-" + dts.Rows[f]["cuantos"].ToString() + ".pdf";

                                iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.Letter, 0, 0, 10f, 10f);
                                try
                                {
                                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream(archpdf, System.IO.FileMode.Create));
                                }
                                catch (Exception)
                                {
                                    // A file that cannot be created ends the whole handler, so
                                    // later installments and invoices are not written. The form is
                                    // re-enabled first.
                                    MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                                    this.Enabled = true;
                                    return;
                                }
                                document.Open();
                                PdfPTable tblprueba = new PdfPTable(1);
                                tblprueba.HorizontalAlignment = 0;
                                tblprueba.TotalWidth = 550f;
                                tblprueba.LockedWidth = true;

                                iTextSharp.text.Image imglogo;
                                // Logo and footer are read from disk again for every installment
                                // file.
                                imglogo = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(file1));
                                imglogo.SetAbsolutePosition(10, 700);
                                imglogo.ScaleAbsoluteWidth(140);
                                imglogo.ScaleAbsoluteHeight(90);
                                document.Add(imglogo);

                                iTextSharp.text.Image imgfooter;
                                imgfooter = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(file2));
                                // The footer spans 270 x 180 points from (150, 90), i.e. x 150 to
                                // 420 and y 90 to 270 on the Letter page.
                                imgfooter.SetAbsolutePosition(150, 90);
                                imgfooter.ScaleAbsoluteWidth(270);
                                imgfooter.ScaleAbsoluteHeight(180);
                                document.Add(imgfooter);

                                // Three columns at 250:250:150. The blank cells before and after
                                // the text are spacers that place the title, date, client name and
                                // folio in the grid.
                                tblprueba = new PdfPTable(3);
                                float[] widths = new float[] { 250f, 250f, 150f };
                                tblprueba.SetWidths(widths);
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("SALDO PENDIENTE DE PAGO", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                // The issue date printed is today's date, not the installment
                                // date.
                                tblprueba.AddCell(milibreria.addCell2(String.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2(auxs, 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                // The folio joins the invoice number and the installment's
                                // cuantos, the same pair used in the file name.
                                tblprueba.AddCell(milibreria.addCell2("FOLIO: " + dtx.Rows[0]["nofactura"].ToString() + "-" + dts.Rows[f]["cuantos"].ToString(), 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("CONCEPTO", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("MES", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("TOTAL", 2, 0, 8, "Izquierda", 0));
                                // One row per invoice line. The installment date and amount appear
                                // only on the first row, so the amount is not repeated across
                                // lines.
                                for (int v = 0; v < dtx.Rows.Count; v++)
                                {
                                    tblprueba.AddCell(milibreria.addCell2(dtx.Rows[v]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 0));
                                    tblprueba.AddCell(milibreria.addCell2(v == 0 ? String.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dts.Rows[f]["fecha"].ToString())) : "", 2, 0, 8, "Izquierda", 0));
                                    tblprueba.AddCell(milibreria.addCell2(v == 0 ? dts.Rows[f]["monto"].ToString() : "", 2, 0, 8, "Izquierda", 0));
                                }
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                // The installment amount is taken as tax-inclusive at 16 percent.
                                // 1000 gives 1000 / 1.16 = 862.0689…, rounded to 862.07.
                                tblprueba.AddCell(milibreria.addCell2("SUBTOTAL: $" + Math.Round(milibreria.retornanumero(dts.Rows[f]["monto"].ToString()) / 1.16, 2).ToString(), 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                // IVA is the pre-tax part times 0.16, rounded separately:
                                // 862.0689… x 0.16 = 137.93, which with the subtotal adds back to
                                // 1000.00.
                                tblprueba.AddCell(milibreria.addCell2("IVA: $" + Math.Round(milibreria.retornanumero(dts.Rows[f]["monto"].ToString()) / 1.16 * 0.16, 2).ToString(), 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                tblprueba.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                                // The total is printed as the raw number without the two-decimal
                                // formatting used for the subtotal and IVA.
                                tblprueba.AddCell(milibreria.addCell2("TOTAL: $" + milibreria.retornanumero(dts.Rows[f]["monto"].ToString()).ToString(), 2, 0, 8, "Izquierda", 0));
                                document.Add(tblprueba);
                                document.Close();
                            }
                        }

                        // Reached only after every invoice and installment was written; the HAPPY
                        // image replaces the loader.
                        ocupado2.Image = global::test2.Properties.Resources.HAPPY;
                        ocupado2.Refresh();
                        this.Enabled = true;
                    }
                }
            }
        }
        private void unClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void abrirWhatsappToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the variable only for this process and the processes it starts, pointing it to
            // chromedriver.exe in the application folder.
            System.Environment.SetEnvironmentVariable("webdriver.chrome.driver", System.Windows.Forms.Application.StartupPath + "/chromedriver.exe");
        }
    }
}
