/*
 * Windows Forms event handlers for the counter-sale screen, and a daily sales report written as a
 * PDF with iTextSharp. The report handler reads the day's invoices from the pedidos table and sums
 * each invoice's lines into cancelled, quote, credit-note and payment-method totals. It then adds
 * a summary table and a cash count taken from the corte table, saves the file under directorio and
 * opens it. The other handlers manage price lookup and edits, user settings behind a security
 * check, serial-port weight input, ticket printing and downloading an acknowledgment XML by UUID.
 * SQL text is built by string concatenation, and textoSql escapes the user-typed values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;


using System.Net.Security;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.Xml;
using System.Drawing;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using ThoughtWorks.QRCode.Codec;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Diagnostics;
using Ionic.Zip;
using System.Security.Cryptography;
using System.Globalization;


namespace test2
{
    public partial class Venta_Mostrador:Form
    {

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling every apostrophe, so
        /// "it's" becomes "it''s"; null becomes an empty string, so callers can pass control text
        /// without checking it first.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the day's sales report: one row per invoice, then a summary by payment method,
        /// then the cash count. It shows a message and writes nothing when the chosen date has no
        /// invoices, or when the logo file is missing.
        /// </summary>
        private void sucursalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
           
            int i, j2;
            // The date comes from date1 and falls back to today only when that box is empty; the
            // parsed date gives the long date shown in the report header.
            string fecha = DateTime.Now.ToShortDateString();
            fecha = date1.Text;

            if (fecha.Length == 0) fecha = DateTime.Now.ToShortDateString();
            DateTime conversion = Convert.ToDateTime(fecha);
            string dia = conversion.ToLongDateString();
           

            // checafechamex stores its result in milibreria.fechamex, and that value replaces
            // fecha for every query below, including the corte query near the end.
            milibreria.checafechamex(fecha);
            fecha = milibreria.fechamex;

            // DISTINCT collapses the many line rows of one invoice into a single row per invoice,
            // filtered by user, date and the almacen column holding NickUser; each of these rows
            // drives one pass of the main loop.
            DataSet ds = milibreria.traedataset("select DISTINCT nofactura,fechafactura,nocliente,tipo,timbrado from pedidos where usuario='" + milibreria.Usuario + "' and fechafactura='" + fecha + "' and almacen='" + milibreria.NickUser + "' order by nofactura", "pedidos");
          
            DataSet df;

            // An empty result ends the handler here, so no PDF is created or opened.
            if (ds.Tables["pedidos"].Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos para el reporte..");
                ds.Dispose();
            }
            else
            {

                i = ds.Tables["pedidos"].Rows.Count;

                // Only the first invoice's timbrado value is kept in the field activootimbrado.
                activootimbrado = ds.Tables["pedidos"].Rows[0]["timbrado"].ToString();

                df = milibreria.traedataset("select * from clientes_admin where nocli=" + ds.Tables["pedidos"].Rows[0]["nocliente"].ToString() + " and usuario='" + milibreria.Usuario + "'", "clientes_admin");


                // Letter page with 12-point left and right margins and no top or bottom margin.
                var doc = new iTextSharp.text.Document(PageSize.Letter, 12, 12, 0, 0);
                string archivo = directorio + "\\vtadia.pdf";

                string logotipo = directorio + "\\logo.jpg";
                // The folder is created before the logo check, so a missing folder still leads to
                // the "logo does not exist" message rather than an exception.
                if (!System.IO.Directory.Exists(directorio))
                {
                    System.IO.Directory.CreateDirectory(directorio);
                }

                if (!System.IO.File.Exists(logotipo))
                {
                    MessageBox.Show("cuidado el logo no existe ");
                    return;
                }


                // FileMode.Create overwrites vtadia.pdf; when the previous report is still open in
                // a viewer, the stream cannot be opened, and the handler shows a message and
                // returns before anything is drawn.
                try
                {
                    PdfWriter.GetInstance(doc, new FileStream(archivo, FileMode.Create));
                }
                catch (Exception ee)
                {

                    MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                    return;
                }

                PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));


                // The document must be opened before content is added; the logo is read into
                // memory as bytes, so the image file itself is not held open.
                doc.Open();
                iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(logotipo));
                // ScaleToFit keeps the aspect ratio and fits the logo inside 380 by 260 points;
                // SpacingBefore adds 330 points of space above it.
                gif.ScaleToFit(380, 260);

                gif.SpacingBefore = 330f;

                gif.SpacingAfter = 1f;
                gif.Alignment = iTextSharp.text.Image.ALIGN_CENTER;

                doc.Add(gif);

                // A single-column header block with a fixed width of 750 points holds the title,
                // the cut-off and print dates, and the branch and user; the trailing empty cell
                // adds a blank line.
                PdfPTable datalogo = new PdfPTable(1);
                datalogo.HorizontalAlignment = 0;
                datalogo.TotalWidth = 750f;


                datalogo.LockedWidth = true;

                string time1 = System.DateTime.Now.ToLongDateString();

                milibreria.addCell(datalogo, "Reporte de Ventas", 2, 0, 10, "Centrado", 0);
                milibreria.addCell(datalogo, "Corte " + dia + " Impresion " + time1 , 2, 0, 10, "Izquierda", 0);
                milibreria.addCell(datalogo, "Sucursal " + milibreria.NickAlmacen + " Usuario " + milibreria.NickUser, 2, 0, 10, "Izquierda", 0);
                milibreria.addCell(datalogo, "", 2, 0, 8, "Izquierda", 0);
               


                doc.Add(datalogo);
                //inicio tabla datos
                PdfPTable datatable = new PdfPTable(7);

                // Relative column widths for the seven columns, so CLIENTE gets 140 of 315 parts,
                // about 44 percent of the table width.
                float[] widths = new float[] { 25f, 30f, 140f, 25f, 25f, 25f, 45f };


                datatable.HorizontalAlignment = 1;
                datatable.TotalWidth = 950f;
                datatable.SetWidths(widths);

                milibreria.addCell(datatable, "FACT", 1, 0, 8, "Izquierda", 1);

                milibreria.addCell(datatable, "FECHA", 1, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable, "CLIENTE", 1, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable, "TOTAL", 1, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable, "TIMBRE", 1, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable, "TIPO", 1, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable, "METODO", 1, 0, 8, "Izquierda", 1);

                string leyenda = "";

                // Running totals for the whole report; totaltodas and totalcoduta are reset for
                // each invoice, and the rest accumulate across all invoices.
                double totalfact= 0;
                double totalcontado = 0;
                double totaldiscusto = 0;
                double totalconduta = 0;
                double totalcoduta = 0;
                double totalnconduta = 0;
                double totalncoduta = 0;
                double totalotros = 0;
                double totalokcanceladas = 0;
                double totaltodas = 0;
                double totalcanceladas = 0;
                double totalredondeoretenido = 0;
                double totalretenido = 0;
                double totaltresnumeros = 0;
                double totalnotacredito = 0;
                double totalpedido;
                double totalpago;
                DataSet ds2 = new DataSet();
                bool flagfactura = false;
                bool flagcotiza = false;
                bool flagnotacredito = false;

                // i is the number of distinct invoices found; rows with an empty nofactura are
                // skipped and add no table row.
                for (j2 = 0; j2 < i; j2++)
                {
                    flagfactura = false;
                    flagcotiza = false;
                    flagnotacredito = false;

                    if (ds.Tables["pedidos"].Rows[j2]["nofactura"].ToString() != "")
                    {

                        // Loads every line of this invoice for the current user; rows from this
                        // ds2 supply the series, date, payment, UUID and payment method for the
                        // printed row.
                        ds2 = milibreria.traedataset("select * from pedidos where usuario='"+milibreria.Usuario+"' and nofactura=" + ds.Tables["pedidos"].Rows[j2]["nofactura"].ToString(), "pedidos");
                        totaltodas = 0;
                        totalcoduta = 0;


                        // Each line's amount is price times quantity, so 2 units at 50.00 add
                        // 100.00; the existencia values of the lines are summed separately into
                        // totalcoduta.
                        for (int y1 = 0; y1 < ds2.Tables["pedidos"].Rows.Count; y1++)
                        {

                            totalconduta = milibreria.retornanumero(ds2.Tables["pedidos"].Rows[y1]["precio1"].ToString()) * milibreria.retornanumero(ds2.Tables["pedidos"].Rows[y1]["cantidad"].ToString());

                            totaltodas += totalconduta;
                            totalcoduta += milibreria.retornanumero(ds2.Tables["pedidos"].Rows[y1]["existencia"].ToString());

                            // For invoices of tipo C or B, the line amount goes to totalotros or
                            // to totalcanceladas and is never counted by payment method.
                            if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "C" || ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "B")
                            {
                                if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "C") totalotros += totalconduta;
                                if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "B") totalcanceladas += totalconduta;


                            }
                            else
                            {


                                // A line counts as an invoice when qserie is "1" or equals
                                // "FACTURA" in any letter case; only these lines reach the
                                // payment-method switch.
                                if (ds2.Tables["pedidos"].Rows[y1]["qserie"].ToString() == "1" || ds2.Tables["pedidos"].Rows[y1]["qserie"].ToString().ToUpper() == "FACTURA")
                                {
                                    flagfactura = true;
                                    totalfact += totalconduta;

                                    string kk = ds2.Tables["pedidos"].Rows[y1]["formapago"].ToString();

                                    // Keeps only the text before the first comma, so "28,Tarjeta"
                                    // becomes "28"; a comma at position 0 is left as it is and the
                                    // whole text goes to retornaentero.
                                    if (kk.IndexOf(",") > 0) kk = kk.Substring(0, kk.IndexOf(","));

                                    int k3 = milibreria.retornaentero(kk);
                                    if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "O") totalotros += totalconduta;
                                    else
                                    {


                                        // Buckets the line amount by the numeric payment code: 1
                                        // goes to totalcontado, 4 and 28 to totalnconduta, 3 to
                                        // totalredondeoretenido, 2 to totaltresnumeros, and any
                                        // other code to totalretenido. Invoices of tipo O skip
                                        // this and go to totalotros.
                                        switch (k3)
                                        {
                                            case 1:            //efectivo

                                                totalcontado += totalconduta;

                                                break;
                                            case 4:

                                                totalnconduta += totalconduta;

                                                break;
                                            case 28:            //Tarjeta 

                                                totalnconduta += totalconduta;

                                                break;

                                            case 3:            //Transferencia
                                                totalredondeoretenido += totalconduta;

                                                break;
                                            case 2:            //cuenta de cheques

                                                totaltresnumeros += totalconduta;

                                                break;


                                            default:

                                                totalretenido += totalconduta;
                                                break;


                                        }
                                    }
                                }
                                // A qserie of "2" adds the line to the credit-note total and marks
                                // the invoice as a credit note, clearing the invoice flag so that
                                // the TIPO column shows "Nota Credito".
                                if (ds2.Tables["pedidos"].Rows[y1]["qserie"].ToString() == "2")
                                {
                                    totalnotacredito += totalconduta;
                                    flagfactura = false;
                                    flagnotacredito = true;



                                }
                            }
                        }


                        // Cancelled invoices (C or B) print a total of 0; the others print the sum
                        // of their lines and add their existencia sum to totaldiscusto.
                        if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "C" || ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "B")
                        {
                            leyenda = "CANCEL";
                            totalpedido = 0;
                            totalpago = 0;
                        }
                        else
                        {
                            leyenda = "ACTIVA";
                            totalpedido = totaltodas;
                            totalokcanceladas += totalpedido;
                            // The pago value is read from the invoice's first line only.
                            totalpago = milibreria.retornanumero(ds2.Tables["pedidos"].Rows[0]["pago"].ToString());

                            totaldiscusto += totalcoduta;
                        }

                        string fecharegeso2;
                        // The printed date is the invoice date in short date format, or blank when
                        // the distinct row has no date.
                        if (ds.Tables["pedidos"].Rows[j2]["fechafactura"].ToString() != "")
                        {
                            DateTime dateValue = Convert.ToDateTime(ds2.Tables["pedidos"].Rows[0]["fechafactura"].ToString());
                            fecharegeso2 = String.Format("{0:d}", dateValue);
                        }
                        else fecharegeso2 = "";


                        // The FACT cell joins the invoice number, the series of the first line and
                        // the tipo, for example "15-A - F".
                        milibreria.addCell(datatable, ds.Tables["pedidos"].Rows[j2]["nofactura"].ToString() + "-" + ds2.Tables["pedidos"].Rows[0]["seriefac"].ToString()+" - "+ ds.Tables["pedidos"].Rows[j2]["tipo"].ToString(), 2, 0, 8, "Izquierda", 1);
                        milibreria.addCell(datatable, fecharegeso2, 2, 0, 8, "Izquierda", 1);

                        // The client name comes from clientes_admin using the invoice's nocliente;
                        // the first matching row is used.
                        df = milibreria.traedataset("select * from clientes_admin where nocli=" + ds.Tables["pedidos"].Rows[j2]["nocliente"].ToString() + " and usuario='" + milibreria.Usuario + "'", "clientes_admin");

                        milibreria.addCell(datatable, df.Tables["clientes_admin"].Rows[0]["nombre"].ToString(), 2, 0, 8, "Izquierda", 1);


                        milibreria.addCell(datatable, String.Format("{0:n}", totalpedido), 2, 0, 8, "Derecha", 1);


                        string legaltiket = "";


                        // A UUID longer than one character marks the invoice as stamped, and the
                        // TIMBRE column then shows "SI", or "CANCEL" for tipo B; without one it
                        // shows "NO", and the status becomes "CANCEL" for tipo C or "ACTIVA"
                        // otherwise.
                        if (ds2.Tables["pedidos"].Rows[0]["uuid"].ToString().Length > 1)
                        {

                            if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "B")
                            {
                                leyenda = "CANCEL";
                                legaltiket = "CANCEL";
                            }
                            else
                            {
                                leyenda = "SI";
                                legaltiket = "SI";
                            }
                        }
                        else
                        {
                            leyenda = "NO";

                            if (ds.Tables["pedidos"].Rows[j2]["tipo"].ToString() == "C")
                            {
                                legaltiket = "CANCEL";
                            }
                            else
                            {
                                legaltiket = "ACTIVA";
                            }

                        }


                        milibreria.addCell(datatable, leyenda, 2, 0, 8, "Derecha", 1);

                        // TIPO column precedence: an invoice line shows the status, then a
                        // cancelled status, then the credit-note label, and otherwise the status.
                        if (flagfactura) milibreria.addCell(datatable, legaltiket, 2, 0, 8, "Derecha", 1);

                        else if (legaltiket == "CANCEL") milibreria.addCell(datatable, legaltiket, 2, 0, 8, "Derecha", 1);

                        else if(flagcotiza) milibreria.addCell(datatable, "Cotiza", 2, 0, 8, "Derecha", 1);

                        else if (flagnotacredito) milibreria.addCell(datatable, "Nota Credito", 2, 0, 8, "Derecha", 1);

                        else milibreria.addCell(datatable, legaltiket, 2, 0, 8, "Derecha", 1);

                        // The METODO column prints the raw formapago text of the first line,
                        // including anything after a comma.
                        milibreria.addCell(datatable, ds2.Tables["pedidos"].Rows[0]["formapago"].ToString(), 2, 0, 8, "Derecha", 1);

                    }
                }



                // Every invoice row adds exactly seven cells, so each row is complete when the
                // table is added.
                doc.Add(datatable);


                //resumen de operaciones	 superior	 
                PdfPTable datatable1 = new PdfPTable(1);

                // The summary tables lock their width at 350 points and are centred; with one
                // column, each cell takes a full row.
                float[] widths2 = new float[] { 350f };

                datatable1.HorizontalAlignment = 1;
                datatable1.SetWidths(widths2);
                datatable1.TotalWidth = 350f;
                datatable1.LockedWidth = true;


                // The two empty cells give blank lines above the RESUMEN title.
                milibreria.addCell(datatable1, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable1, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable1, "RESUMEN DE OPERACIONES", 1, 0, 8, "Centro", 2);

                doc.Add(datatable1);

                PdfPTable datatable3 = new PdfPTable(2);

                float[] widths3 = new float[] { 150f, 150f };
                datatable3.HorizontalAlignment = 1;

                // Widths 150 and 150 are relative, so under the locked 350-point width each column
                // is 175 points.
                datatable3.SetWidths(widths3);
                datatable3.TotalWidth = 350f;
                datatable3.LockedWidth = true;


                // Six empty cells in a two-column table give three blank rows before the totals.
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);

                milibreria.addCell(datatable3, "Total Timbradas ", 2, 0, 8, "Izquierda", 1);
                // Total Timbradas is the sum of the five payment-method buckets, which together
                // hold every invoice line of an invoice that is not tipo O.
                milibreria.addCell(datatable3, String.Format("{0:n}", totalcontado + totalnconduta + totalredondeoretenido + totaltresnumeros + totalretenido), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Efectivo ", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalcontado), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Cotizacion ", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalotros), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total TC", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalnconduta), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Transferencia", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalredondeoretenido), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Cheques", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totaltresnumeros), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Depositos", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalretenido), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Notas Credito", 2, 0, 8, "Izquierda", 1);
                milibreria.addCell(datatable3, String.Format("{0:n}", totalnotacredito), 2, 0, 8, "Derecha", 1);
                milibreria.addCell(datatable3, "Total Canceladas", 2, 0, 8, "Izquierda", 1);
                // The cancelled total adds totalotros, which is also printed on its own as Total
                // Cotizacion.
                milibreria.addCell(datatable3, String.Format("{0:n}", totalcanceladas + totalotros), 2, 0, 8, "Derecha", 1);

                // Eight empty cells give four blank rows after the totals.
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable3, "", 1, 0, 8, "Izquierda", 2);

                doc.Add(datatable3);



                PdfPTable datatable2 = new PdfPTable(1);

                float[] widths6 = new float[] { 350f };

                datatable2.HorizontalAlignment = 1;
                datatable2.SetWidths(widths6);
                datatable2.TotalWidth = 350f;
                datatable2.LockedWidth = true;


                milibreria.addCell(datatable2, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable2, "", 1, 0, 8, "Izquierda", 2);
                milibreria.addCell(datatable2, "REPORTE EFECTIVO", 1, 0, 8, "Centro", 2);

                doc.Add(datatable2);


                DataTable d10 = new DataTable();

                PdfPTable datatable4 = new PdfPTable(3);

                // Three equal relative widths under the locked 350-point width, so each column is
                // about 116.7 points.
                float[] widths4 = new float[] { 50f, 50f, 50f };

                datatable4.HorizontalAlignment = 1;

                datatable4.SetWidths(widths4);
                datatable4.TotalWidth = 350f;
                datatable4.LockedWidth = true;

                milibreria.addCell(datatable4, "Denominacion", 2, 0, 8, "Centro", 1);
                milibreria.addCell(datatable4, "Cantidad", 2, 0, 8, "Centro", 1);
                milibreria.addCell(datatable4, "Subtotal", 2, 0, 8, "Centro", 1);


                int denom;
                double tuefec;
                double tot;

                // Reads the cash count saved for this user, nick and converted date; only the
                // first row is used, and when none exists the table keeps just its header row.
                d10 = milibreria.readdataset("select * from corte where usuario='" + milibreria.Usuario + "' and nick='" + milibreria.NickUser + "' and fecha='" + fecha + "'", "corte");

                tot = 0;
                if (d10.Rows.Count > 0)
                {

                    // Each denomination's subtotal is its face value times the stored count, and
                    // the running sum is kept in tuefec; for example, 2 of 500 and 3 of 100 give
                    // 1,300.00.
                    denom = 1000 * milibreria.retornaentero(d10.Rows[0]["mil"].ToString());
                    tuefec = denom;
                    milibreria.addCell(datatable4, "1000", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["mil"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);
                    denom = 500 * milibreria.retornaentero(d10.Rows[0]["quin"].ToString());
                    tuefec += denom;
                    milibreria.addCell(datatable4, "500", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["quin"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);
                    denom = 200 * milibreria.retornaentero(d10.Rows[0]["dos"].ToString());
                    tuefec += denom;
                    milibreria.addCell(datatable4, "200", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["dos"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);
                    denom = 100 * milibreria.retornaentero(d10.Rows[0]["cien"].ToString());
                    tuefec += denom;
                    milibreria.addCell(datatable4, "100", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["cien"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);
                    denom = 50 * milibreria.retornaentero(d10.Rows[0]["cincu"].ToString());
                    tuefec += denom;
                    milibreria.addCell(datatable4, "50", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["cincu"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);
                    denom = 20 * milibreria.retornaentero(d10.Rows[0]["veinte"].ToString());
                    tuefec += denom;
                    milibreria.addCell(datatable4, "20", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["veinte"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", denom), 2, 0, 8, "Derecha", 1);

                    // Coins are stored as an amount rather than a count, so they are added as they
                    // are; with 12.50 in coins the example total becomes 1,312.50.
                    tuefec += milibreria.retornanumero(d10.Rows[0]["monedas"].ToString());
                    milibreria.addCell(datatable4, "Monedas", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, d10.Rows[0]["monedas"].ToString(), 2, 0, 8, "Derecha", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", milibreria.retornanumero(d10.Rows[0]["monedas"].ToString())), 2, 0, 8, "Derecha", 1);


                    // Four empty cells fill the last column of the coins row's following row and
                    // push "Total" into the second column, so the total lines up under Subtotal.
                    milibreria.addCell(datatable4, "", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, "", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, "", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, "", 2, 0, 8, "Izquierda", 1);

                    milibreria.addCell(datatable4, "Total", 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(datatable4, String.Format("{0:n}", tuefec), 2, 0, 8, "Derecha", 1);



                }







                doc.Add(datatable4);

                // Closing the document finishes the PDF; this has to happen before the file is
                // opened in a viewer.
                doc.Close();

                // Starting a process with the PDF path opens it in the program associated with
                // .pdf files; Close releases the process handle but leaves the viewer running.
                Process vista = new Process();
                vista.StartInfo.FileName = archivo;
                vista.Start();
                vista.Close();

            }
        }

        private void generalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both menu items share reporteporproducto and differ only in the scope text they
            // pass.
            reporteporproducto("GENERAL");
           
        }


        private void localToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reporteporproducto("LOCAL");
        }


        private void ticketToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // When impresionptovta is "Si", the sale in factura is printed directly; otherwise a
            // ticket report is produced with the "COTIZACION" label.
            if (milibreria.impresionptovta == "Si")
            {
               
                // DoEvents lets pending window messages, such as the menu closing, be processed
                // before the longer print work starts.
                Application.DoEvents();
                print(factura.Text);
            }
            else
            {
               
                Application.DoEvents();

                reporteticket(factura.Text,"COTIZACION","");


            }
        }


        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void cbocodigo_Enter(object sender, EventArgs e)
        {
            cbocodigo.BackColor = System.Drawing.Color.PaleTurquoise;      
        }

        private void precio_Enter(object sender, EventArgs e)
        {
          
            precio.BackColor = System.Drawing.Color.PaleTurquoise;
        }

        private void cantidad_Enter(object sender, EventArgs e)
        {

            cantidad.BackColor = System.Drawing.Color.PaleTurquoise;
        }


        /// <summary>
        /// Appends whatever the serial port delivers to the quantity box and extracts the number
        /// once a 'k' arrives.
        /// </summary>
        private void PuertoSerie_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {



            // ReadExisting runs on the serial port's worker thread; BeginInvoke hands the text to
            // the UI thread, because controls may only be changed there.
            string lectura = PuertoSerie.ReadExisting();
            this.BeginInvoke((MethodInvoker)delegate
            {
            cantidad.Text = cantidad.Text + lectura;

            if (cantidad.Text.Length > 0)
            {

               
                // When a 'k' appears after the first character, the text keeps only the characters
                // from position 1 up to the 'k'; for example, "+12.5kg" becomes "12.5". A 'k' at
                // position 0 is left alone.
                if (cantidad.Text.IndexOf('k') > 0) cantidad.Text = cantidad.Text.Substring(1, cantidad.Text.IndexOf('k') - 1);

            }
            });

        }

        private void button9_Click(object sender, EventArgs e)
        {
            groupBox3.Visible = false;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Looks up the typed nick and password in accesos for the current data directory; when
            // nothing matches, nothing else happens.
            DataTable d12 = milibreria.readdataset2("SELECT * FROM accesos where nick='" + textoSql(textBox3.Text) + "' and pwd='" + textoSql(textBox2.Text) + "' and dirdata='" + milibreria.DirDatos + "'", "accesos", 2);





            if (d12.Rows.Count > 0)
            {

                // Only a seguridad value of 1 unlocks panel3 and loads the settings fields.
                if (milibreria.retornaentero(d12.Rows[0]["seguridad"].ToString()) == 1)
                {
                    panel3.Enabled = true;

                    DataTable d13 = new DataTable();

                    // The settings come from retornaempresa for the current data directory and
                    // user, and fill the same fields that button13 saves.
                    d13 = retornaempresa(milibreria.DirDatos, milibreria.NickUser);

                    if (d13.Rows.Count > 0)
                    {

                        tempresa.Text = d13.Rows[0]["empresa"].ToString();
                        tsubt.Text = d13.Rows[0]["comentaticket"].ToString();
                        noalta.Text = d13.Rows[0]["despuesventa_altaauto"].ToString();
                        introgrid.Text = d13.Rows[0]["botonptovta"].ToString();

                    }





                }

            }
            d12.Dispose();
        }

        /// <summary>
        /// The price box can be edited only while changeprice is checked.
        /// </summary>
        private void changeprice_CheckedChanged(object sender, EventArgs e)
        {
            if (changeprice.Checked) precio.Enabled = true;
            else precio.Enabled = false;
        }

        private void articulosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string sValue = "";

            // The product form opens only when the dialog returns OK and the typed text equals the
            // fixed string; any other input does nothing.
            if (milibreria.InputBox("PASSWORD", "Favor de escribir password", ref sValue, true) == DialogResult.OK)
            {
                if (sValue == "PASSWORD_PLACEHOLDER")
                {
                    produc vta = new produc();
                    vta.Show();



                }



            }
        }

    

        private void refrescarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns the screen to a new counter sale: it rebuilds the grid, sets the default
            // customer text before findcustomer runs, and switches to adding items by code.
            nuevaFacturaToolStripMenuItem.Enabled = true;
            
            makedataingrid();
            procalta();

            cbocliente.Text = "A VENTA DE MOSTRADOR";
            findcustomer();
            checkBox5.Text = "Cambio Texto";
            modo.Text = "Alta";


            Descripcion.Enabled = false;
            cbocodigo.Enabled = true;
            lblcodigo.Text = "Busqueda Codigo";
            paraalta();
        }

        private void corteDiaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Corte miface = new Corte();

            // The Corte dialog is modal; this form closes only when the dialog returns OK and its
            // varf2 field is "OK".
            DialogResult resultado1 = miface.ShowDialog();

            if (resultado1 == DialogResult.OK)
            {
              
                if (miface.varf2 == "OK")
                {

                    Close();
                }
            }
        }

        private void buscadorPreciosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            groupBox10.Visible = true;
            qcode.Focus();
        }

        private void qcode_Leave(object sender, EventArgs e)
        {

            if(qcode.Text.Length>0)
            {


                // Removes CR LF pairs from the typed or scanned code before the lookup.
                qcode.Text = qcode.Text.Replace("\r\n", "");

                

                DataTable d13 = new DataTable();


                // The item is searched by code within the current user and the almacen held in
                // NickAlmacen.
                d13 = milibreria.readdataset("select * from articul_almacen where codigo='" + textoSql(qcode.Text) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickAlmacen + "'", "articul_almacen");

                if (d13.Rows.Count == 0)
                {

                    MessageBox.Show("Articulo no existente ");


                }
                else
                {

                    // label89 keeps the found code, and button17 updates the price of that code.
                    label88.Text = d13.Rows[0]["descripcion"].ToString();
                    label87.Text = d13.Rows[0]["precio1"].ToString();
                    label89.Text = d13.Rows[0]["codigo"].ToString();
                    d13.Dispose();
                    // The code box is cleared only after a successful lookup, so a code that was
                    // not found stays visible.
                    qcode.Text = "";

                }



            }


        }

        private void button16_Click(object sender, EventArgs e)
        {
            groupBox10.Visible = false;
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // Changes the price of the last item found by the price lookup.
            double nuevoprecio;
            // Parsing with the invariant culture accepts "12.50"; "12,50" is rejected, because
            // NumberStyles.Float does not allow a thousands separator.
            if (!double.TryParse(newprice.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out nuevoprecio))
            {
                MessageBox.Show("Precio no valido");
                return;
            }
            
                // The price is written back with the invariant culture, so the SQL always uses a
                // decimal point.
                milibreria.actualiza("update articul_almacen set precio1=" + nuevoprecio.ToString(CultureInfo.InvariantCulture) + " where usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickAlmacen + "' and codigo='" + textoSql(label89.Text) + "'", "articul_almacen");
            MessageBox.Show("Cambio echo");
            qcode.Text = "";
           
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // Saves the settings fields for the current user and data directory; the message tells
            // the user that they take effect only after a full restart.
            milibreria.actualiza2("update accesos set comentaticket='" + textoSql(tsubt.Text) + "',empresa='" + textoSql(tempresa.Text) + "',cambioprecios='" + textoSql(changep.Text) + "',botonptovta='" + textoSql(introgrid.Text) + "',despuesventa_altaauto='"+textoSql(noalta.Text)+"' where nick='" + milibreria.NickUser + "' and dirdata='" + milibreria.DirDatos + "'", "accesos", 2);
            MessageBox.Show("Informacion actualizada, para que tenga efecto favor de salir completamente del sistema y entrar nuevamente!.");
        }

        private void button14_Click(object sender, EventArgs e)
        {
            string pacsuser = "";
            string pacspass = "";

            // The stored user name and password are passed through Seguridad.DesEncriptar before
            // being sent to the web service.
            pacsuser = Seguridad.DesEncriptar(milibreria.userpacs);
            pacspass = Seguridad.DesEncriptar(milibreria.clavepacs);

            FactureHoyVer33.WsEmisionTimbrado33 wsconsumoTimbrado = new FactureHoyVer33.WsEmisionTimbrado33();
            FactureHoyVer33.wsResponseBO responseGeneraTimbrado;

           
            // Requests the acknowledgment for the UUID typed in quuid.
            responseGeneraTimbrado = wsconsumoTimbrado.RecuperarAcuse(pacsuser, pacspass, quuid.Text);


            // isError is checked only when XML came back; a null XML goes straight to the generic
            // error message.
            if (responseGeneraTimbrado.XML != null)
            {
                
                if (responseGeneraTimbrado.isError)
                {
                    MessageBox.Show("!!!! ERROR DE CONEXION !!!!" + Convert.ToString('\r') + responseGeneraTimbrado.message.Trim(), "", MessageBoxButtons.OK);
                }
                else
                {
                    string carpeta2;
                    // The file name is the series followed by the folio padded to six digits, so
                    // series "A" with folio 42 gives "A000042.xml"; qfaces must hold an integer,
                    // or Convert.ToInt32 throws before anything is written.
                    carpeta2 = directorio + "\\" +qseries.Text + string.Format("{0:000000}", Convert.ToInt32(qfaces.Text)) + ".xml";

                    if (!Directory.Exists(directorio)) Directory.CreateDirectory(directorio);
                    // Any earlier file with the same name is deleted, and the response bytes are
                    // then written to disk as they are.
                    if (File.Exists(carpeta2)) File.Delete(carpeta2);
                    File.WriteAllBytes(carpeta2, responseGeneraTimbrado.XML);

                    MessageBox.Show("Descarga exitosa!!");


                }
            }
            else
            {
                MessageBox.Show("Error no identificado, favor de checar si el timbrado se efectuo correctamente!!" + Convert.ToString('\r') + responseGeneraTimbrado.message.Trim());

            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            panel4.Visible = true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The standard designer disposal: the components container is disposed only on an
            // explicit Dispose, then the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

   
  

}
