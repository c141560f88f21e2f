/*
 * Builds a purchase-order PDF with iTextSharp and then opens it. reporte2 reads the order's lines
 * for the current user from the database. It then writes, in order, a logo, a three-column header
 * with company and order data, a supplier block, a nine-column detail table with totals, and a
 * footer that spells the total out in Spanish words through toText. addCell and milibreria.addCell
 * build table cells, and textoSql escapes text placed inside SQL string literals. The PdfWriter
 * has to be attached before doc.Open, and doc.Close has to run before the file is launched, or the
 * PDF is incomplete.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public partial class ordencompra : System.Windows.Forms.Form
    {

        /// <summary>
        /// Creates a bold (style 1) Times-Roman cell but does not add it, so callers pass the
        /// result to AddCell. color 0, 1 and 2 give black, red and blue, and any other value keeps
        /// black. centrado "Centro", "Izquierda" and "Derecha" map to alignment 1, 0 and 2, and any
        /// other string keeps iText's default. conborde picks one of the border styles below.
        /// </summary>
        private PdfPCell addCell(PdfPTable table, String text, int rowspan, int color, int tamano, String centrado, int conborde)
        {
            // Uses the built-in Times-Roman font with the CP1252 encoding, not embedded in the
            // PDF.
            BaseFont bfntHead = BaseFont.CreateFont("Times-Roman", BaseFont.CP1252, false);
            Font fntHead = new Font(bfntHead, tamano, 1, BaseColor.Black);
            if (color == 0) { fntHead = new Font(bfntHead, tamano, 1, BaseColor.Black); }
            if (color == 1) { fntHead = new Font(bfntHead, tamano, 1, BaseColor.Red); }
            if (color == 2) { fntHead = new Font(bfntHead, tamano, 1, BaseColor.Blue); }
            PdfPCell cell = new PdfPCell(new Phrase(text, fntHead));
            cell.Rowspan = rowspan;
            if (centrado == "Centro") cell.HorizontalAlignment = 1;
            if (centrado == "Izquierda") cell.HorizontalAlignment = 0;
            if (centrado == "Derecha") cell.HorizontalAlignment = 2;
            // 5 is iText's middle vertical alignment, so short text sits centred in tall cells.
            cell.VerticalAlignment = 5;
            // Style 1 is a thin blue box with 0.5 points on all four sides.
            if (conborde == 1)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthTop = 0.5f;
                cell.BorderWidthBottom = 0.5f;
            }
            // Style 2 gives width only to the left and right sides, which draws vertical rules
            // with no top or bottom line.
            if (conborde == 2)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthTop = 0.0f;
                cell.BorderWidthBottom = 0.0f;
            }
            // Style 3 draws the left, right and bottom sides, which closes a column of style-2
            // cells from below.
            if (conborde == 3)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = 0.5f;
                cell.BorderWidthRight = 0.5f;
                cell.BorderWidthBottom = 0.5f;
                cell.BorderWidthTop = 0.0f;
            }
            // Style 0 sets Border to 0, so no side is drawn. Values outside 0 to 3 leave the
            // cell's default border untouched.
            if (conborde == 0)
            {
                cell.Border = conborde;
            }
            return cell;
        }
        /// <summary>
        /// Spells the integer part of value in uppercase Spanish words by recursion. Fixed words
        /// cover the irregular numbers, and each larger range splits into a leading part and a
        /// remainder that are spelled separately. For example, 1234 goes to "MIL " + toText(234),
        /// then toText(200) gives "DOSCIENTOS" and toText(34) gives "TREINTA Y CUATRO", so the
        /// result is "MIL DOSCIENTOS TREINTA Y CUATRO".
        /// </summary>
        private String toText(double value)
        {
            String Num2Text = "";
            // The fraction is dropped first, so 12.99 reads as "DOCE". Cents are handled by the
            // caller.
            value = Math.Truncate(value);
            // 16 to 19 become "DIECI" plus the unit, and 21 to 29 become "VEINTI" plus the unit.
            // For example, 16 gives "DIECISEIS" and 21 gives "VEINTIUNO".
            if (value == 0) Num2Text = "CERO";
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + toText(value - 10);
            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + toText(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = toText(Math.Truncate(value / 10) * 10) + " Y " + toText(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + toText((value - 100));
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = toText(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = toText(Math.Truncate(value / 100) * 100) + " " + toText(value % 100);
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + toText(value % 1000);
            else if (value < 1000000)
            {
                // The thousands count is spelled recursively, so 5000 gives "CINCO MIL". A
                // remainder is appended only when it is non-zero.
                Num2Text = toText(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + toText(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // The millions count can itself run up to 999999, so it may use the thousands
                // branch. For example, 3000000 gives "TRES MILLONES " and any non-zero remainder
                // is added after a further space.
                Num2Text = toText(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000) * (1000000));
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + toText(value - Math.Truncate(value / (1000000000000)) * (1000000000000));
            else
            {
                // BILLON here means a million millions (10^12). The count of billions is spelled
                // recursively, and any remainder is appended the same way as for millions.
                Num2Text = toText(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / (1000000000000)) * (1000000000000)) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / (1000000000000)) * (1000000000000));
            }
            return Num2Text;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string textoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Writes and opens the PDF for order nopedido. qformato "cliente" prices each line from
        /// precio1 times cantidad, and any other value prices it from costoprov. Any early return
        /// only shows a message box.
        /// </summary>
        private void reporte2(string nopedido, string qformato) {
            int x = 0;
            int n = 0;
            int numpedido;
            // Non-numeric text leaves numpedido at 0, so the query below looks up order 0.
            int.TryParse(nopedido, out numpedido);
            DataTable dt = new DataTable();
            // Every line of the order that belongs to the logged-in user, in id order. Header
            // fields later read from the first row.
            dt = milibreria.readdataset(@"select * from orden_compra where nopedido=" + numpedido + " and usuario='" + textoSql(milibreria.Usuario) + "' order by id", "orden_compra");
            // An empty result stops the report before any file or folder is touched.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos orden de compra..");
                return;
            }
            x = dt.Rows.Count;
            Document doc = new Document(iTextSharp.text.PageSize.Letter, 1, 1, 1, 1);
            // The order number is zero-padded to six digits, so 42 becomes P000042.pdf in the
            // user's folder. directorio is joined to the user name with no separator, so it needs
            // to end with one.
            string filepdf = directorio + milibreria.Usuario + @"/P" + String.Format("{0:000000}", Convert.ToInt32(nopedido)) + ".pdf";
            string filelogo = directorio + milibreria.Usuario + @"/logo2.jpg";
            // The base folder and then the per-user folder are created, so that the PDF and logo
            // paths can resolve.
            if (!System.IO.Directory.Exists(directorio))
            {
                System.IO.Directory.CreateDirectory(directorio);
            }

            if (!System.IO.Directory.Exists(directorio + milibreria.Usuario))
            {
                System.IO.Directory.CreateDirectory(directorio + milibreria.Usuario);
            }

            // The logo is required. Without it the method returns before the PDF file is created.
            if (!File.Exists(filelogo))
            {
                MessageBox.Show("cuidado el logo no existe ");
                return;
            }
            try
            {
                // FileMode.Create overwrites an earlier PDF for the same order. Failure to open
                // the stream, for example while a viewer holds the file, is reported and ends the
                // method.
                PdfWriter.GetInstance(doc, new FileStream(filepdf, FileMode.Create));
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }

            // Opening is only possible after the writer has been attached above. Content added
            // from here on is written to the file.
            doc.Open();
            PdfPTable mitabla1 = new PdfPTable(1);
            mitabla1.HorizontalAlignment = 0;
            mitabla1.TotalWidth = 650f;
            mitabla1.LockedWidth = true;
            //agregando logo
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(filelogo));
            // Coordinates are in points from the bottom-left corner. On a Letter page (612 by 792
            // points) this places the logo near the top-left corner, scaled to 87 by 31 points.
            gif.SetAbsolutePosition(20f, 745f);
            gif.ScaleAbsoluteWidth(87f);
            gif.ScaleAbsoluteHeight(31f);
            doc.Add(gif);
            // A three-column header whose relative widths are 80:150:150. Each header row holds a
            // blank left cell, a company field in the middle, and an order field on the right with
            // a box border.
            mitabla1 = new PdfPTable(3);
            float[] widths1 = new float[] { 80f, 150f, 150f };
            mitabla1.SetWidths(widths1);
            String tipo1 = "";
            // The first order row's tipo gives the status label shown next to the order number.
            // Codes other than P, F, A or C leave the label empty.
            switch (dt.Rows[0]["tipo"].ToString()) {
                case "P":
                    tipo1 = "OC PENDIENTE ";
                    break;
                case "F":
                    tipo1 = "OC FACTURADA ";
                    break;
                case "A":
                    tipo1 = "OC AUTORIZADA ";
                    break;
                case "C":
                    tipo1 = "OC CANCELADA ";
                    break;
                default:
                    break;
            }

            DataTable dtempresa = new DataTable();
            // The company data comes from the first empresa row for the user, so at least one row
            // has to exist.
            dtempresa = milibreria.readdataset("select * from empresa where usuario='" + textoSql(milibreria.Usuario) + "'", "empresa");
            // The order number, credit days and cost centre come from the form controls, not from
            // dt, so the form needs to be showing the same order.
            mitabla1.AddCell(addCell(mitabla1, "", 2, 1, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["razonsocial"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "ORDEN COMPRA " + consecutivo.Text +"  "+tipo1, 2, 0, 8, "Derecha", 1));

            mitabla1.AddCell(addCell(mitabla1, "", 2, 1, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Fecha OC:" + dt.Rows[0]["fechaalta"].ToString(), 2, 0, 8, "Derecha", 1));

            mitabla1.AddCell(addCell(mitabla1, "", 2, 1, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["direccion"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Dias Credito:" + diascred.Text, 2, 0, 8, "Derecha", 1));

            mitabla1.AddCell(addCell(mitabla1, "", 2, 1, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, (dtempresa.Rows[0]["Colonia"].ToString() + " " + dtempresa.Rows[0]["ciudad"].ToString()), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Moneda:" + dt.Rows[0]["moneda"].ToString(), 2, 0, 8, "Derecha", 1));

            mitabla1.AddCell(addCell(mitabla1, "", 2, 1, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, (dtempresa.Rows[0]["estado"].ToString() + " " + dtempresa.Rows[0]["cp"].ToString()), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "TC:" + dt.Rows[0]["paridad"].ToString(), 2, 0, 8, "Derecha", 1));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));

            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["telefonos"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Centro Costos:" + cc.Text, 2, 0, 8, "Derecha", 1));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Sucursal:" + dt.Rows[0]["almacen"].ToString(), 2, 0, 8, "Derecha", 1));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "Orden Servicio:" + dt.Rows[0]["UUID"].ToString(), 2, 0, 8, "Derecha", 1));

            // Only for the TRANSPORTE activity: adds a row with the customs entry (pedimento)
            // linked to the order's service number kept in UUID.
            if (milibreria.actividad == "TRANSPORTE")
            {
                DataTable dtped = new DataTable();
                // The UUID value is inserted into the query unquoted, so it has to be numeric
                // text.
                dtped = milibreria.readdataset("select * from pedimentos where noos="+ dt.Rows[0]["UUID"].ToString(), "");
                if (dtped.Rows.Count > 0)
                {
                    mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
                    mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
                    mitabla1.AddCell(addCell(mitabla1, "Pedimento:" + dtped.Rows[0]["pedimento"].ToString(), 2, 0, 8, "Derecha", 1));
                }
                dtped.Dispose();
            }

            doc.Add(mitabla1);
            dtempresa.Dispose();

            dtempresa = new DataTable();
            // The supplier table name comes from milibreria.tablaproveedores, and the supplier is
            // matched by the RFC typed on the form.
            dtempresa = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + textoSql(milibreria.Usuario) + "' and rfc='" + textoSql(rfc.Text) + "'", milibreria.tablaproveedores);
            // With no matching supplier the method returns, and the message shows nocliente.Text
            // rather than the RFC.
            if (dtempresa.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no se encuentra el proveedor rfc. " + nocliente.Text);
                return;
            }
            // A one-column block with the supplier's name and address.
            mitabla1 = new PdfPTable(1);
            widths1 = new float[] { 450f };
            mitabla1.SetWidths(widths1);
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["nombre"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["direccion"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["colonia"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, dtempresa.Rows[0]["ciudad"].ToString() + ", " + dtempresa.Rows[0]["estado"].ToString() + " " + dtempresa.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            mitabla1.AddCell(addCell(mitabla1, "", 2, 0, 8, "Izquierda", 0));
            doc.Add(mitabla1);
            //aqui comienza el detalle
            mitabla1 = new PdfPTable(9);
            // Relative widths for the nine detail columns, in the order of the headers below.
            widths1 = new float[] { 48f, 100f, 40f, 30f, 40f, 30f, 40f, 40f, 40f };
            mitabla1.SetWidths(widths1);
            // Font size 5 for the detail header and lines, so nine columns fit across a Letter
            // page.
            int tamano = 5;
            milibreria.addCell(mitabla1, "CODIGO", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "DESCRIPCION", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "COSTO", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "CANT.", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "IMPORTE", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "DESCUENTO %", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "IVA", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "DESC", 2, 0, tamano, "Izquierda", 1);
            milibreria.addCell(mitabla1, "SUBT.", 2, 0, tamano, "Izquierda", 1);
            // titulos
            double tiva, subtotal, tsubtotal, ts, tiva3, ivaRetenido, tdescuentototal;
            // Running totals for the detail loop. tsubtotal sums cantidad times precio1,
            // tdescuentototal sums the first-discount amounts, tiva3 sums the VAT, and ivaRetenido
            // sums the withheld VAT.
            tiva = 0;
            subtotal = 0;
            tsubtotal = 0;
            ts = 0;
            tiva3 = 0;
            ivaRetenido = 0;
            tdescuentototal = 0;
            double precio;
            precio = 0;
            precio = milibreria.retornanumero(dt.Rows[0]["precio1"].ToString());
            ts = milibreria.retornanumero(dt.Rows[0]["cantcliente"].ToString());
            subtotal = precio * ts;
            //imprimiendo items
            DataTable dtart = new DataTable();
            string codigosname = "";
            double desc1;
            double desc2;
            double desc3;
            double pcosto = 0;
            double pmostrador = 0;
            double unidadmedida = 0;
            double importe;
            double iva2 = 0;
            double tidsc = 0;
            double costo;
            double cant;
            double div1;

            // One pass for each order line. Discounts and line costs are worked out for every row,
            // but only rows with a codigo print and add to the subtotal and VAT.
            for (n = 0; n < x; n++)
            {
                // descp is a percentage, so 10 becomes 0.10. desc2 and desc3 are used as fractions
                // without dividing.
                desc1 = milibreria.retornanumero(dt.Rows[n]["descp"].ToString()) / 100;
                desc2 = milibreria.retornanumero(dt.Rows[n]["desc2"].ToString());
                desc3 = milibreria.retornanumero(dt.Rows[n]["desc3"].ToString());

                // "cliente" uses the line amount precio1 times cantidad. Other formats start from
                // costoprov.
                if (qformato == "cliente"){
                    pmostrador = milibreria.retornanumero(dt.Rows[n]["precio1"].ToString()) * milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString());
                }else{
                    pmostrador = milibreria.retornanumero(dt.Rows[n]["costoprov"].ToString());
                    pcosto = Math.Round(milibreria.retornanumero(dt.Rows[n]["costoprov"].ToString()) - ((desc1) * (milibreria.retornanumero(dt.Rows[n]["costoprov"].ToString()))), 2);
                }
                // Discounts are applied one after another. For example, with pmostrador 200 and
                // descp 10, pcosto becomes 180 and 20 is added to the discount total. A desc2 of
                // 0.05 then gives 171, and a desct of 1 later gives 170.
                pcosto = Math.Round(pmostrador - ((desc1) * (pmostrador)), 2);
                // This total collects only the first (descp) discount, and it does so for every
                // row, including rows without a codigo.
                tdescuentototal = tdescuentototal + ((pmostrador) * desc1);
                pcosto = pcosto - ((desc2) * pcosto);
                pcosto = pcosto - Math.Round((desc3) * (pcosto), 2);

                if (qformato == "cliente")
                {
                    unidadmedida = milibreria.retornanumero(dt.Rows[n]["umprov"].ToString()) ;
                }else{
                    unidadmedida = milibreria.retornanumero(dt.Rows[n]["umprov"].ToString());
                }
                // A missing or zero umprov counts as 1.
                if (unidadmedida == 0){
                    unidadmedida = 1;
                }

                // desct is a flat amount subtracted after the percentage discounts.
                pcosto = pcosto - milibreria.retornanumero(dt.Rows[n]["desct"].ToString());
                // For an authorized order (tipo A on the first row), importe uses the delivered
                // quantity. Otherwise it uses cantidad.
                if (dt.Rows[0]["tipo"].ToString() == "A")
                {
                    importe = pcosto * milibreria.retornanumero(dt.Rows[n]["entregada"].ToString());
                }else {
                    if (unidadmedida > 0){
                        importe = pcosto * milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString()) * milibreria.retornanumero(dt.Rows[n]["precio1"].ToString());
                    }else{
                        importe = pcosto * milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString());
                    }
                }
                // Rows with an empty codigo print nothing and add nothing to the subtotal, VAT or
                // withheld VAT.
                if (dt.Rows[n]["codigo"].ToString().Length != 0)
                {
                    // codigo in orden_compra holds the article id. The article's own code is
                    // printed, or NOEXISTE when no article matches for this user.
                    dtart = milibreria.readdataset("select * from articul where usuario='" + textoSql(milibreria.Usuario) + "' and id=" + dt.Rows[n]["codigo"].ToString(), "articul");
                    if (dtart.Rows.Count > 0)
                    {
                        codigosname = dtart.Rows[0]["codigo"].ToString();
                    }
                    else
                    {
                        codigosname = "NOEXISTE";
                    }
                    milibreria.addCell(mitabla1, codigosname, 2, 0, tamano, "Izquierda", 1);
                    milibreria.addCell(mitabla1, dt.Rows[n]["descripcion"].ToString(), 2, 0, tamano, "Izquierda", 1);
                    costo = milibreria.retornanumero(dt.Rows[n]["precio1"].ToString());
                    // The line VAT is cantidad times precio1 times the iva rate. For example, 3 ×
                    // 50 × 0.16 gives 24.
                    iva2 = milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString()) *
                        milibreria.retornanumero(dt.Rows[n]["precio1"].ToString()) *
                        milibreria.retornanumero(dt.Rows[n]["iva"].ToString());
                    // Withheld VAT is taken as an amount already stored on each line and summed as
                    // is.
                    ivaRetenido = ivaRetenido + milibreria.retornanumero(dt.Rows[n]["ivaretenido"].ToString());
                    // The DESC column shows the line VAT multiplied by the raw descp value,
                    // rounded to two decimals.
                    tidsc = iva2 * milibreria.retornanumero(dt.Rows[n]["descp"].ToString());
                    if (milibreria.retornanumero(dt.Rows[n]["iva"].ToString()) == 0)
                    {
                        iva2 = 0;
                    }
                    tiva3 = tiva3 + iva2;
                    costo = Math.Round(costo, 2);
                    // COSTO shows the unit price precio1 rounded to two decimals, and IMPORTE
                    // below shows cantidad times precio1.
                    milibreria.addCell(mitabla1, String.Format("{0:n}", costo), 2, 0, tamano, "Derecha", 1);
                    cant = milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString());
                    milibreria.addCell(mitabla1, String.Format("{0:n}", cant), 2, 0, tamano, "Derecha", 1);
                    // The subtotal is built before discounts. Discounts are subtracted once,
                    // through tdescuentototal, in the grand total.
                    tsubtotal = tsubtotal + milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString()) *
                                  milibreria.retornanumero(dt.Rows[n]["precio1"].ToString());
                    milibreria.addCell(mitabla1, String.Format("{0:n}", (milibreria.retornanumero(dt.Rows[n]["cantidad"].ToString()) *
                                 milibreria.retornanumero(dt.Rows[n]["precio1"].ToString()))), 2, 0, tamano, "Derecha", 1);
                    // The percentage is printed as the stored text, not reformatted.
                    milibreria.addCell(mitabla1, dt.Rows[n]["descp"].ToString(), 2, 0, tamano, "Derecha", 1);
                    milibreria.addCell(mitabla1, String.Format("{0:n}", iva2), 2, 0, tamano, "Derecha", 1);
                    string wk4 = (Math.Round(tidsc, 2).ToString());
                    milibreria.addCell(mitabla1, wk4, 2, 0, tamano, "Derecha", 1);
                    milibreria.addCell(mitabla1, String.Format("{0:n}", pcosto), 2, 0, tamano, "Derecha", 1);
                }
            }
            //imprimiendo items
            tiva = Math.Round(tiva3, 2);
            // Each totals row is seven blank cells, a label and a value, which fills exactly the
            // nine columns.
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Subtotal", 2, 0, 7, "Derecha", 0);
            div1 = Math.Round(tsubtotal, 2);
            milibreria.addCell(mitabla1, String.Format("{0:n}",(div1)), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Descuento", 2, 0, 7, "Derecha", 0);
            div1 = Math.Round(tdescuentototal, 2);
            milibreria.addCell(mitabla1, String.Format("{0:n}", (div1)), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Iva Ret", 2, 0, 7, "Derecha", 0);
            div1 = Math.Round(ivaRetenido, 2);
            milibreria.addCell(mitabla1, String.Format("{0:n}",(div1)), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Iva", 2, 0, 7, "Derecha", 0);
            div1 = Math.Round(tiva, 2);
            milibreria.addCell(mitabla1, String.Format("{0:n}",(div1)), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Total $ ", 2, 0, 7, "Derecha", 0);
            // Grand total = subtotal + VAT − withheld VAT − discount. For example, 1000 + 160 − 0
            // − 100 gives 1060.
            div1 = Math.Round(tsubtotal + tiva - ivaRetenido - tdescuentototal, 2);
            milibreria.addCell(mitabla1, String.Format("{0:n}",(div1)), 2, 0, 7, "Derecha", 0);

            // Blank padding cells after the totals, before the table is added to the document.
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            doc.Add(mitabla1);

            mitabla1 = new PdfPTable(1);
            widths1 = new float[] { 450f };
            mitabla1.SetWidths(widths1);
            String totala;
            double decimales_pies;
            // The whole part of the grand total is spelled out. For example, 1060.75 gives "MIL
            // SESENTA".
            totala = toText(tsubtotal + tiva - ivaRetenido - tdescuentototal);
            // Keeps only the cents as a number from 0 to 100. For example, 1060.75 gives 0.75,
            // times 100, which is 75.
            decimales_pies = Math.Round(tsubtotal + tiva - ivaRetenido - tdescuentototal - Math.Truncate(tsubtotal + tiva - ivaRetenido - tdescuentototal), 2) * 100;
            // Convert.ToInt16 rounds the double, so a value such as 5.000000000000001 becomes 5.
            Int16 intentero = Convert.ToInt16(decimales_pies);
            string ad1 = "";
            string tipomoneda = "";
            // Cents always print with two digits, so 5 prints as "05" and 0 prints as "00".
            if (intentero==0){
                ad1 = "00";
            }else{
                ad1 = intentero.ToString("00");
            }

            string oMoneda = dt.Rows[0]["moneda"].ToString();
            tipomoneda = "";
            // Maps the stored currency name to a short suffix. Names not listed leave the suffix
            // empty.
            if (oMoneda == "PESOS"){ tipomoneda = "M.N.";}
            if (oMoneda == "Dolares Americanos"){ tipomoneda = "USD";}
            if (oMoneda == "Dolares Canadienses"){ tipomoneda = "CAD";}
            if (oMoneda == "Euros"){ tipomoneda = "EU";}

            // For example: "MIL SESENTA PESOS 75/100 M.N.".
            totala = totala + " " + oMoneda + " " + ad1 + "/100 " + tipomoneda;

            // The spelled-out total and the footer credit go into a one-column table.
            milibreria.addCell(mitabla1, totala, 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(mitabla1, "Desarrollado por Ejemplo Sistemas   www.sistemas.example", 2, 0, 8, "Izquierda", 0);

            doc.Add(mitabla1);
            // Closing finishes writing the PDF, which has to happen before the file is opened
            // below.
            doc.Close();
            // Starts a process on the PDF path so that the finished report is shown.
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = filepdf;
            proc.Start();
            // Close releases this Process object but leaves the started viewer running.
            proc.Close();
            MessageBox.Show("proceso finalizado...");

        }
        /// <summary>
        /// Re-enables the new and save menu items and hides groupBox1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            nuevaServiciosToolStripMenuItem.Enabled = true;
            grabarToolStripMenuItem.Enabled = true;
            groupBox1.Visible = false;
        }
    }

}
