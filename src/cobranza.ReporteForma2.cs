/*
 * Builds a PDF of a payment complement (the body prints "Tipo de Comprobante:P" and a "PAGOS"
 * section) from values already loaded into the shared rutinamodule1.Module1 fields and tables,
 * plus database lookups for the customer, the issuing company and the place of issue. The single
 * method reporteforma2 writes the page as a chain of iTextSharp tables added in order to one
 * Document, then closes it and starts a process on the finished file. Before it is called, Module1
 * must hold the seal strings, dates, totals and the dtretenciion, dttraslado and dtdocrel tables.
 * The form's consecutivo, cbocli, comboBox11 and tc controls supply the number, customer, currency
 * and exchange rate. Missing data found up front stops the report with a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Diagnostics;
using Chilkat;
using System.Web;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Data.OleDb;

namespace test2
{
    public partial class cobranza : Form
    {

        /// <summary>
        /// The test flag only decides whether the second picture, read from the complement's own
        /// .jpg, is drawn, so in test mode that file need not exist. When test is false, a missing
        /// .jpg makes File.ReadAllBytes throw after the document is already open.
        /// </summary>
        private void reporteforma2(bool test)
        {
            // Sets a shared library flag that stays true after this method returns, for any later
            // caller of milibreria.
            milibreria.imprimelogo = true;
            // Falls back to the customer picked in cbocli only when no receiver RFC was set.
            // Because the value is written into the shared Module1 field, later calls keep using
            // it until something else resets it.
            if (rutinamodule1.Module1.RFCReceptor == null)
                rutinamodule1.Module1.RFCReceptor = cbocli.SelectedValue.ToString();

            int i;
            String Nombrearchivo;
            // Lets the form handle pending window messages before the database work starts; any
            // queued user action also runs at this point.
            Application.DoEvents();
            // Looks up the receiver by RFC and by the current user. Each single quote in the
            // values is doubled so it stays inside the SQL string literal, and a null Usuario is
            // sent as an empty string. The first row found supplies the customer block further
            // down.
            DataTable cli = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + rutinamodule1.Module1.RFCReceptor.Replace("'", "''") + "' and usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", milibreria.tablaclientes);
            // With no customer row the method stops here, before any file is created.
            if (cli.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado existio un error al imprimir....");
                return;
            }
            // The file name pads the complement number to six digits, so a consecutivo of "42"
            // gives complemento000042.pdf in the data folder. Convert.ToInt32 throws if the box
            // holds text that is not a whole number.
            Nombrearchivo = directorio + milibreria.DirDatos + "\\complemento" + String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text)) + ".pdf";
            String Logo = directorio + milibreria.DirDatos + "\\logo2.jpg";
            // The header logo is required; without it nothing is written.
            if (!System.IO.File.Exists(Logo))
            {
                MessageBox.Show("No existe el logo2..");
                return;
            }
            // Uses the same padded name as the PDF but with .jpg. It is only read when test is
            // false.
            string Logo2 = directorio + milibreria.DirDatos + "\\complemento" + String.Format("{0:000000}", Convert.ToInt32(consecutivo.Text)) + ".jpg";

            // Creamos el documento con el tamaño de página tradicional
            Document doc = new Document(PageSize.Letter, 0, 0, 10, 10);
            // Indicamos donde vamos a guardar el documento
            try
            {
                // FileMode.Create replaces an older file of the same name. If another program
                // holds the file open, the constructor throws, and the catch below reports it and
                // leaves before anything is drawn.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(Nombrearchivo, FileMode.Create));
                // Because CloseStream is true, closing the document later also closes this
                // FileStream, so no separate dispose of the stream is needed.
                writer.CloseStream = true; // el documento cierra el escrito al final (doc.Close)

            }
            catch (Exception e)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }


            // The document must be open before any Add call. Everything added afterwards flows top
            // to bottom on the Letter page, using the 0-point left and right margins and 10-point
            // top and bottom margins given when it was created.
            doc.Open();
            PdfPTable tblPrueba = new PdfPTable(1);
            tblPrueba.HorizontalAlignment = 0;
            tblPrueba.TotalWidth = 550f;
            tblPrueba.LockedWidth = true;
            //Logo
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(Logo));
            // iText measures from the lower-left corner in points. A Letter page is 792 points
            // tall, so the 90-point-high logo placed at y 700 has its top edge at 790. An image
            // with an absolute position does not push the following tables down.
            logo.SetAbsolutePosition(10, 700);
            logo.ScaleAbsoluteWidth(140);
            logo.ScaleAbsoluteHeight(90);
            doc.Add(logo);
            //Información de la empresa
            tblPrueba = new PdfPTable(3);
            // Column widths are relative: 80 of the 380 total gives the first column about 21
            // percent of the table. That column is blank in every row, so the company text clears
            // the logo.
            float[] widths2 = new float[] { 80f, 150f, 150f };
            tblPrueba.SetWidths(widths2);

            //Añadimos las celdas a la tabla
            int z = 2;

            DataTable dtemp = new DataTable();
            // Company data is read for the same user; only the first row is used.
            dtemp = milibreria.readdataset("select * from empresa where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "empresa");
            if (dtemp.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado existio un error al imprimir....");
                // Closing here releases the file stream opened above, so the next run can
                // overwrite the file.
                doc.Close();
                return;
            }
            // Cells fill the three columns left to right, so every three AddCell calls make one
            // printed row. The counts below keep each row complete, because iTextSharp leaves out
            // a last row that is not full.
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["razonsocial"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("No. Complemento " + consecutivo.Text, z, 0, 8, "Izquierda", 0));
            // line 2
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["rfc"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("No. de Serie de Certificado del CSD:", z, 0, 8, "Izquierda", 0));
            // line 3
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["direccion"].ToString(), z, 0, 8, "Izquierda", 0));
            // The certificate number fills the cell under the label added one row earlier, so each
            // label and its value sit in the same column on successive lines.
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.NoCertificado, z, 0, 8, "Izquierda", 0));
            // line 4
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["Colonia"].ToString() + " " + dtemp.Rows[0]["ciudad"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Fecha y Hora de Emision:", z, 0, 8, "Izquierda", 0));
            //line 5
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["estado"].ToString() + " " + dtemp.Rows[0]["cp"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.FechaEmision2, z, 0, 8, "Izquierda", 0));
            // line 6
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(dtemp.Rows[0]["telefonos"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Folio Fiscal:" + rutinamodule1.Module1.EmisorUUID, z, 0, 6, "Izquierda", 0));
            // line 7

            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Regimen Fiscal: " + rutinamodule1.Module1.REGIMENFISCAL, z, 0, 6, "Izquierda", 0));
            //line 7
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            //line 9
            DataTable dt2 = new DataTable();
            // Place of issue comes from opcionesfe for the current user. Without a row the report
            // stops with a message.
            dt2 = milibreria.readdataset("select * from opcionesfe where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "'", "opcionesfe");
            if (dt2.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado lugar de expedicion no definido!");
                dt2.Dispose();
                return;
            }
            // This cell and the two blanks after it form one row, keeping the three-column count
            // intact.
            tblPrueba.AddCell(milibreria.addCell2("Lugar Expedicion:" + dt2.Rows[0]["lugardeexpedicion"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            //line10
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            // The related-UUID row is added only when UUIDRELACIONADO2 is set. Its three cells
            // keep the row count complete either way.
            if (rutinamodule1.Module1.UUIDRELACIONADO2 != null)
            {
                //line11
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("Tipo Relacion:04", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("UUID Relacionado:" + rutinamodule1.Module1.UUIDRELACIONADO2, z, 0, 8, "Izquierda", 0));
            }
            dt2.Dispose();
            //Añadimos la tabla al documento
            doc.Add(tblPrueba);
            // line 11
            tblPrueba = new PdfPTable(2);
            // Two equal widths split the customer table in halves. The left column holds the
            // customer data, and most right cells are blank.
            widths2 = new float[] { 350f, 350f };
            tblPrueba.SetWidths(widths2);
            //Informacion de cliente
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            //line 2
            tblPrueba.AddCell(milibreria.addCell2(cli.Rows[0]["nombre"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            //line 3
            tblPrueba.AddCell(milibreria.addCell2("RFC " + cli.Rows[0]["rfc"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            // line 4
            tblPrueba.AddCell(milibreria.addCell2(cli.Rows[0]["direccion"].ToString() + " " + cli.Rows[0]["colonia"].ToString() + ", " + cli.Rows[0]["cp"].ToString(), z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            //line 5
            tblPrueba.AddCell(milibreria.addCell2("Ver 4.0", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            // Comprobante type and export status share one row; the version text before them pairs
            // with a blank cell.
            tblPrueba.AddCell(milibreria.addCell2("Tipo de Comprobante:P", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Exportación: No aplica", z, 0, 8, "Izquierda", 0));
            //line 6
            tblPrueba.AddCell(milibreria.addCell2("Uso CFDI:" + rutinamodule1.Module1.usocfdi, z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Régimen fiscal:" + cli.Rows[0]["regfiscal"].ToString(), z, 0, 8, "Izquierda", 0));
            // Only when FormaDePagoP is exactly "03" are four more rows of bank account data
            // printed, each label on the left and its value on the right.
            if (rutinamodule1.Module1.FormaDePagoP == "03")
            {
                tblPrueba.AddCell(milibreria.addCell2("Cuenta Beneficiario", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.ctabeneficiario, z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("RFC BCO Beneficiario", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.rfcemisorctaben, z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("Cuenta Ordenante", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.ctaordenante, z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("RFC BCO Ordenante", z, 0, 8, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.rfcemisorctaord, z, 0, 8, "Izquierda", 0));

            }
            // Four blanks form two empty rows as spacing before the next section.
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Izquierda", 0));
            doc.Add(tblPrueba);
            // The second image is drawn at (450, 600), 100 by 70 points, so it reaches up to y 670
            // on the right side of the page. It is skipped in test mode.
            if (!test)
            {
                logo = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(Logo2));
                logo.SetAbsolutePosition(450, 600);
                logo.ScaleAbsoluteWidth(100);
                logo.ScaleAbsoluteHeight(70);
                doc.Add(logo);
            }
            //line 12
            tblPrueba = new PdfPTable(1);
            float[] widths = new float[] { 700f };
            tblPrueba.SetWidths(widths);
            //conceptos
            tblPrueba.AddCell(milibreria.addCell2("CONCEPTOS", z, 1, 8, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 3, 8, "Centro", 3));
            doc.Add(tblPrueba);
            // Seven header cells and seven value cells make exactly two rows.
            tblPrueba = new PdfPTable(7);
            widths = new float[] { 40f, 80f, 40f, 40f, 45f, 45f, 45f };
            tblPrueba.SetWidths(widths);
            tblPrueba.AddCell(milibreria.addCell2("Clave Producto", z, 3, 6, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Descripcion", z, 3, 6, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Unidad", z, 3, 6, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Cantidad", z, 3, 6, "Derecha", 1));
            tblPrueba.AddCell(milibreria.addCell2("Valor", z, 3, 6, "Derecha", 1));
            tblPrueba.AddCell(milibreria.addCell2("Importe", z, 3, 6, "Derecha", 1));
            tblPrueba.AddCell(milibreria.addCell2("Objeto Impuesto", z, 3, 6, "Derecha", 1));

            // The single concept row is fixed text; only the tax-object column varies, taken from
            // Module1.objetoconcepto.
            tblPrueba.AddCell(milibreria.addCell2("84111506", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("Pago", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("ACT", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("1", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("0", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("0", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.objetoconcepto, z, 0, 6, "Centro", 0));



            doc.Add(tblPrueba);

            tblPrueba = new PdfPTable(1);
            widths = new float[] { 700f };
            tblPrueba.SetWidths(widths);
            tblPrueba.AddCell(milibreria.addCell2("PAGOS", z, 1, 8, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 3, 8, "Centro", 3));
            doc.Add(tblPrueba);


            // These totals start at zero on every call, so empty tax tables print 0.00 in the
            // summary.
            double ietbase16 = 0; double ietimpuesto16 = 0; double tt = 0; double total = 0;
            double subtotalreal = 0; double ietimpuesto106 = 0;

            // Sorts each retention row by substring tests on its impuesto and tasaocuota text.
            // Rows whose impuesto contains "02" add their importe to ietimpuesto16 when the rate
            // text contains "16", and to ietimpuesto106 when it contains "106". Rows containing
            // "01" with a rate containing ".10" add to tt. A row matching none of these adds
            // nothing. Because the tests are substring tests, a rate of "0.160000" counts as "16".
            for (int x = 0; x < rutinamodule1.Module1.dtretenciion.Rows.Count; x++)
            {
                if (rutinamodule1.Module1.dtretenciion.Rows[x]["impuesto"].ToString().Contains("02"))
                {
                    if (rutinamodule1.Module1.dtretenciion.Rows[x]["tasaocuota"].ToString().Contains("16"))
                    {
                        ietimpuesto16 += milibreria.retornanumero(rutinamodule1.Module1.dtretenciion.Rows[x]["importe"].ToString());
                        ietbase16 += milibreria.retornanumero(rutinamodule1.Module1.dtretenciion.Rows[x]["base"].ToString());

                    }
                    if (rutinamodule1.Module1.dtretenciion.Rows[x]["tasaocuota"].ToString().Contains("106"))
                    {
                        ietimpuesto106 += milibreria.retornanumero(rutinamodule1.Module1.dtretenciion.Rows[x]["importe"].ToString());
                    }
                }
                if (rutinamodule1.Module1.dtretenciion.Rows[x]["impuesto"].ToString().Contains("01"))
                {
                    if (rutinamodule1.Module1.dtretenciion.Rows[x]["tasaocuota"].ToString().Contains(".10"))
                    {
                        tt += milibreria.retornanumero(rutinamodule1.Module1.dtretenciion.Rows[x]["importe"].ToString());
                    }
                }
            }


            // Every transfer row counts, whatever its tax or rate. Bases of 100 and 50 with
            // importes of 16 and 8 give subtotalreal 150 and total 24.
            for (int x = 0; x < rutinamodule1.Module1.dttraslado.Rows.Count; x++)
            {
                subtotalreal += milibreria.retornanumero(rutinamodule1.Module1.dttraslado.Rows[x]["base"].ToString());
                total += milibreria.retornanumero(rutinamodule1.Module1.dttraslado.Rows[x]["importe"].ToString());
            }
            // Five columns; the cells below form seven rows: a blank row, two header/value pairs,
            // and finally the operation number beside four blanks.
            tblPrueba = new PdfPTable(5);
            widths = new float[] { 130f, 130f, 130f, 130f, 130f };
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Monto Pagos", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Iva Trasladado Base 16", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Iva Trasladado Impuesto 16", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Iva Retenido", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Isr Retenido", z, 0, 5, "Izquierda", 1));
            // Math.Round(x, 2) rounds halves to the even digit by default. "{0:N}" then prints
            // with the current culture's group separator and two decimals, so 1234.5 becomes
            // "1,234.50" under an English or Mexican culture.
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFactura, 2)), z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(subtotalreal, 2)), z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(total, 2)), z, 0, 6, "Centro", 1));
            // The retained column shows both buckets together: 16.00 from the "16" rows plus 10.67
            // from the "106" rows prints 26.67.
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(ietimpuesto16 + ietimpuesto106, 2)), z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(tt, 2)), z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("Fecha", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Forma", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Moneda", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Monto", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("Tipo Cambio", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.FechaPagoP, z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.FormaDePagoP, z, 0, 6, "Centro", 1));
            // Currency and exchange rate are read straight from the form controls, not from
            // Module1.
            tblPrueba.AddCell(milibreria.addCell2(comboBox11.Text, z, 0, 6, "Centro", 1));
            // The Monto column repeats TotalFactura, the same value shown under Monto Pagos above.
            tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(rutinamodule1.Module1.TotalFactura, 2)), z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2(tc.Text, z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("Num. Operacion", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 1));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.NumOperacion, z, 0, 6, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 6, "Centro", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 6, "Centro", 0));
            doc.Add(tblPrueba);
            tblPrueba = new PdfPTable(9);
            widths = new float[] { 110f, 60f, 30f, 40f, 40f, 40f, 40f, 45f, 40f };

            tblPrueba.SetWidths(widths);

            // For each row of dtdocrel, in table order, the loop adds a numbered heading, an
            // eight-column header and data row, a tax block matched by Folio, and a closing
            // marker.
            for (i = 0; i < rutinamodule1.Module1.dtdocrel.Rows.Count; i++)
            {
                DataRow[] foundRows;
                tblPrueba = new PdfPTable(1);
                widths = new float[] {
                    700f };
                tblPrueba.SetWidths(widths);
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));

                // Numbering is 1-based, so the first row of dtdocrel prints as DOCUMENTO
                // RELACIONADO: 1.
                tblPrueba.AddCell(milibreria.addCell2("DOCUMENTO RELACIONADO: " + (i + 1).ToString(), z, 1, 8, "Centro", 1));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                doc.Add(tblPrueba);
                // The header row gets its own table. The data row uses a separate table with the
                // same eight relative widths, so the columns line up.
                tblPrueba = new PdfPTable(8);
                widths = new float[] {
                    110f, 60f, 30f, 40f,40f,40f,40f,45f };
                tblPrueba.SetWidths(widths);
                //detalle 

                tblPrueba.AddCell(milibreria.addCell2("UUID Relacionado:", z, 0, 6, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Factura:", z, 0, 6, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Serie:", z, 0, 6, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Monto:", z, 0, 6, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Moneda:", z, 0, 6, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Saldo Anterior", z, 3, 6, "Derecha", 1));
                tblPrueba.AddCell(milibreria.addCell2("Saldo Insoluto", z, 3, 6, "Derecha", 1));
                tblPrueba.AddCell(milibreria.addCell2("Parcialiadades", z, 3, 6, "Derecha", 1));
                doc.Add(tblPrueba);
                tblPrueba = new PdfPTable(8);
                widths = new float[] {
                    110f, 60f, 30f,40f,40f,40f,40f,45f };
                tblPrueba.SetWidths(widths);
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtdocrel.Rows[i]["vIdDocumento"].ToString(), z, 0, 6, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtdocrel.Rows[i]["Folio"].ToString(), z, 0, 6, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtdocrel.Rows[i]["Serie"].ToString(), z, 0, 6, "Izquierda", 0));
                // The Monto column shows the amount paid on this document (imppagado), rounded and
                // formatted like the totals.
                tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(rutinamodule1.Module1.dtdocrel.Rows[i]["imppagado"].ToString()), 2)).ToString(), z, 0, 6, "Izquierda", 0));

                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtdocrel.Rows[i]["vMonedaDR"].ToString(), z, 0, 6, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(rutinamodule1.Module1.dtdocrel.Rows[i]["impsaldoant"].ToString()), 2)).ToString(), z, 0, 6, "Centro", 0));
                double saldoinsoluto = 0;
                // The remaining balance is derived rather than read from the table. A previous
                // balance of 1,000.00 with 400.00 paid prints 600.00, and a payment larger than
                // the balance gives a negative figure.
                saldoinsoluto = milibreria.retornanumero(rutinamodule1.Module1.dtdocrel.Rows[i]["impsaldoant"].ToString()) - milibreria.retornanumero(rutinamodule1.Module1.dtdocrel.Rows[i]["imppagado"].ToString());
                tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(saldoinsoluto, 2)).ToString(), z, 0, 6, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtdocrel.Rows[i]["numpar"].ToString(), z, 0, 6, "Centro", 0));
                doc.Add(tblPrueba);
                //Impuestos como sera?
                tblPrueba = new PdfPTable(1);
                widths = new float[] {
                    700f };
                tblPrueba.SetWidths(widths);
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("IMPUESTOS DEL DOCUMENTO RELACIONADO: " + (i + 1).ToString(), z, 0, 8, "Centro", 1));
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Centro", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 1, 8, "Centro", 0));
                doc.Add(tblPrueba);
                tblPrueba = new PdfPTable(5);
                widths = new float[] {
                    110f, 110f, 50f,50f,50f };
                tblPrueba.SetWidths(widths);

                Application.DoEvents();
                // DataTable.Select keeps the retention rows whose Folio equals this document's
                // folio; the value is placed between single quotes in the filter expression.
                foundRows = rutinamodule1.Module1.dtretenciion.Select("Folio='" + rutinamodule1.Module1.dtdocrel.Rows[i]["Folio"].ToString() + "'");

                //cargar conceptos
                if (foundRows.Length > 0)
                {
                    // This document's retention and transfer rows share one five-column table, and
                    // each group gets its own header row. One retention row and two transfer rows
                    // therefore give five rows in total.
                    tblPrueba.AddCell(milibreria.addCell2("Base", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Impuesto", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Tipo Factor", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Tasa o Cuota", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Importe", z, 2, 6, "Izquierda", 1));
                    for (int x = 0; x < foundRows.Length; x++)
                    {
                        tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(foundRows[x]["base"].ToString()), 2)).ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["impuesto"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["tipofactor"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["tasaocuota"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(foundRows[x]["importe"].ToString()), 2)).ToString(), z, 2, 6, "Izquierda", 1));
                    }
                }
                Application.DoEvents();
                // Same Folio filter, applied to the transfer table.
                foundRows = rutinamodule1.Module1.dttraslado.Select("Folio='" + rutinamodule1.Module1.dtdocrel.Rows[i]["Folio"].ToString() + "'");

                if (foundRows.Length > 0)
                {
                    tblPrueba.AddCell(milibreria.addCell2("Base", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Impuesto", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Tipo Factor", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Tasa o Cuota", z, 2, 6, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2("Importe", z, 2, 6, "Izquierda", 1));
                    for (int x = 0; x < foundRows.Length; x++)
                    {
                        tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(foundRows[x]["base"].ToString()), 2)).ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["impuesto"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["tipofactor"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(foundRows[x]["tasaocuota"].ToString(), z, 2, 6, "Izquierda", 1));
                        tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(foundRows[x]["importe"].ToString()), 2)).ToString(), z, 2, 6, "Izquierda", 1));
                    }
                }
                // When neither table had a matching row, this table has no cells and is left out.
                if (tblPrueba.Size > 0)
                    doc.Add(tblPrueba);
                tblPrueba = new PdfPTable(1);
                widths = new float[] {
                    700f };
                tblPrueba.SetWidths(widths);
                // Closing marker, numbered like the heading, so each related document's block can
                // be told apart.
                tblPrueba.AddCell(milibreria.addCell2("---TERMINA DOCUMENTO RELACIONADO------------ -------------- --------------" + (i + 1).ToString(), z, 0, 8, "Centro", 1));
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Centro", 0));
                doc.Add(tblPrueba);
            }

            //Añadimos la tabla al documento
            tblPrueba = new PdfPTable(1);
            widths = new float[] { 700f };
            tblPrueba.SetWidths(widths);
            tblPrueba.AddCell(milibreria.addCell2("IMPUESTOS", z, 1, 8, "Centro", 1));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Centro", 0));
            doc.Add(tblPrueba);
            // The summary lists every retention row, not only those matched to a related document.
            // With an empty table the whole RETENCIONES block is left out.
            if (rutinamodule1.Module1.dtretenciion.Rows.Count > 0)
            {
                tblPrueba = new PdfPTable(1);
                widths = new float[] {
                    700f };
                tblPrueba.SetWidths(widths);
                tblPrueba.AddCell(milibreria.addCell2("RETENCIONES", z, 1, 8, "Centro", 1));
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Centro", 0));
                doc.Add(tblPrueba);
                tblPrueba = new PdfPTable(2);
                widths = new float[] {
                    130f, 130f };
                tblPrueba.AddCell(milibreria.addCell2("Importe", z, 0, 5, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("Impuesto", z, 0, 5, "Izquierda", 1));
                for (int ne = 0; ne < rutinamodule1.Module1.dtretenciion.Rows.Count; ne++)
                {
                    tblPrueba.AddCell(milibreria.addCell2(String.Format("{0:N}", Math.Round(milibreria.retornanumero(rutinamodule1.Module1.dtretenciion.Rows[ne]["importe"].ToString()), 2)).ToString(), z, 0, 5, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dtretenciion.Rows[ne]["impuesto"].ToString(), z, 0, 5, "Izquierda", 1));
                }
                // Two blanks make a full final row for spacing.
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
                doc.Add(tblPrueba);
            }
            // Lists every transfer row in the same way; an empty table leaves out the TRASLADOS
            // block.
            if (rutinamodule1.Module1.dttraslado.Rows.Count > 0)
            {
                tblPrueba = new PdfPTable(1);
                widths = new float[] {
                    700f };
                tblPrueba.SetWidths(widths);
                tblPrueba.AddCell(milibreria.addCell2("TRASLADOS", z, 1, 8, "Centro", 1));
                tblPrueba.AddCell(milibreria.addCell2("", z, 0, 8, "Centro", 0));
                doc.Add(tblPrueba);
                tblPrueba = new PdfPTable(5);
                widths = new float[] {
                    130f, 130f,130f,130f,130f };
                tblPrueba.AddCell(milibreria.addCell2("BaseDR", z, 0, 5, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("ImpuestoP", z, 0, 5, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("TipoFactorP", z, 0, 5, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("TasaOCuotaP", z, 0, 5, "Izquierda", 1));
                tblPrueba.AddCell(milibreria.addCell2("ImporteP", z, 0, 5, "Izquierda", 1));
                viva = 0;
                for (int iem = 0; iem < rutinamodule1.Module1.dttraslado.Rows.Count; iem++)
                {
                    // Transfer values are printed as their stored text, without the rounding and N
                    // formatting used for the retention amounts.
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dttraslado.Rows[iem]["base"].ToString(), z, 0, 5, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dttraslado.Rows[iem]["impuesto"].ToString(), z, 0, 5, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dttraslado.Rows[iem]["tipofactor"].ToString(), z, 0, 5, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dttraslado.Rows[iem]["tasaocuota"].ToString(), z, 0, 5, "Izquierda", 1));
                    tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.dttraslado.Rows[iem]["importe"].ToString(), z, 0, 5, "Izquierda", 1));

                }
                doc.Add(tblPrueba);
            }

            // Closing block with one column; labels and their values alternate, one per row.
            tblPrueba = new PdfPTable(1);
            widths = new float[] {
                    600f };
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Sello Digital del CFDI:", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.SelloDigital, z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Sello Digital del SAT:", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.SelloDigitalSAT, z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Cadena Original del Complemento de certificacion digital del SAT:", z, 0, 5, "Izquierda", 0));
            // The certification string joins, in order, the version, FolioFiscal,
            // FechaCertificacion, a fixed literal, SelloDigital and NoCertificadoSAT. The fields
            // are separated by single pipes and the whole string is wrapped in double pipes. An
            // empty field still keeps its separators.
            tblPrueba.AddCell(milibreria.addCell2("||1.1|" + rutinamodule1.Module1.FolioFiscal + "|" + rutinamodule1.Module1.FechaCertificacion + "|SIF0403229F9|" + rutinamodule1.Module1.SelloDigital + "|" + rutinamodule1.Module1.NoCertificadoSAT + "||", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("No. de Serie de Certificado del SAT:", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.NoCertificadoSAT, z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("", z, 0, 5, "Derecha", 0));
            tblPrueba.AddCell(milibreria.addCell2("Fecha y Hora de Certificacion:", z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2(rutinamodule1.Module1.FechaCertificacion, z, 0, 5, "Izquierda", 0));
            tblPrueba.AddCell(milibreria.addCell2("Este Documento Es Una Representacion Impresa De Un CFDI", z, 0, 5, "Derecha", 0));
            tblPrueba.AddCell(milibreria.addCell2("EMITIDO POR: www.facturacion.example", z, 0, 10, "Derecha", 0));
            doc.Add(tblPrueba);

            // Cerramos el documento
            doc.Close();



            // The document was closed above, which flushes the PDF and, through CloseStream,
            // closes its file. Only then is the finished file passed by path to Process.Start,
            // which with shell execution opens it in the program associated with .pdf.
            System.Diagnostics.Process proceso = new System.Diagnostics.Process();
            proceso.StartInfo.FileName = Nombrearchivo;
            proceso.Start();
            // Close only frees this Process object; the program showing the PDF keeps running.
            proceso.Close();
            MessageBox.Show("proceso finalizado...");
        }

    }
}
