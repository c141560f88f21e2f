/*
 * Records a counter sale and prints its documents. agrabar checks the payment and form fields,
 * then, in Alta mode, gets an order number and calls generaconsecutivofactura to get an invoice
 * folio into factura.Text. It then writes one pedidos row per grid line, adjusts stock and the
 * movement history, stores the cash/card split and optionally prints. reporteticket reads the
 * saved pedidos rows back by folio, builds a letter-size PDF with totals and the amount in Spanish
 * words from toText, and opens it. metodo_Leave shows or hides the bank and terminal inputs that
 * agrabar later checks for the chosen payment method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public partial class Venta_Mostrador : Form
    {
        /// <summary>
        /// Gets a new invoice folio by inserting a row into the table named by
        /// milibreria.tablafactura and reading the identity it got, writes it into factura.Text,
        /// then sets nofactura on the pedidos rows for the current order. Returns false when
        /// consecutivo is empty or when opening the connection or inserting fails. Otherwise it
        /// returns true, even if the date checks at the end show a warning.
        /// </summary>
        private bool generaconsecutivofactura()
        {
            // Precondition: consecutivo must already hold the order number. agrabar fills it from
            // insertaregistroconsecutivo just before calling this method.
            if (consecutivo.Text == "")
            {
                MessageBox.Show("no tiene numero de pedido, favor de buscarlo ");
                return false;
            }
            // obtenemos el folio de factura
            bool result;
            string folio = "";
            // The inserted row only records the nick 'PTOVTA'; the identity value the database
            // gives it becomes the folio.
            string consecutivopedidos = "Insert into " + milibreria.tablafactura + " (nick) Values('PTOVTA')";
            SqlConnection cnn;
            cnn = new SqlConnection(milibreria.strCadConexion);
            try
            {
                cnn.Open();
                result = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al abrir la base de datos nopedidos");
                return false;
            }
            SqlCommand cmd;
            cmd = new SqlCommand(consecutivopedidos, cnn);

            try
            {
                cmd.ExecuteNonQuery();
                // @@IDENTITY returns the last identity made on this connection, so it has to run
                // on cnn before the connection is closed.
                SqlCommand ss = new SqlCommand("select @@IDENTITY", cnn);
                folio = Convert.ToString(ss.ExecuteScalar());
                result = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR " + ex.ToString());
                return false;
            }
            // factura.Text is the shared state that agrabar then writes as nofactura and as the
            // kardex pedido on every saved line, and that print receives.
            factura.Text = folio;
            cnn.Close();

            //////// pedidos se paso
            cnn = new SqlConnection(milibreria.strCadConexion);
            cnn.Open();
            // The update matches on order number, director.Text as usuario and milibreria.NickUser
            // as almacen. Only pedidos rows already present with that combination get the folio.
            // The rows agrabar inserts afterwards carry factura.Text in their own values.
            consecutivopedidos = "update pedidos set nofactura=@nofactura where nopedido=@nopedido and usuario=@usuario and almacen=@almacen";

            SqlCommand cmdx;
            cmdx = new SqlCommand(consecutivopedidos, cnn);
            cmdx.Parameters.AddWithValue("@nofactura", factura.Text);
            cmdx.Parameters.AddWithValue("@nopedido", consecutivo.Text);
            cmdx.Parameters.AddWithValue("@usuario", director.Text);
            cmdx.Parameters.AddWithValue("@almacen", milibreria.NickUser);
            cmdx.ExecuteNonQuery();
            cmdx.Dispose();
            cmd.Dispose();
            cnn.Close();
            DateTime lafecha = DateTime.Now;
            try
            {
                lafecha = fechapedido.Value.AddDays(Convert.ToDouble(diascred.Text));
            }
            catch (Exception)
            {
                MessageBox.Show("Error conversion de fechas");
            }
            // These date checks only show warnings and never change result. nuevafecha and fechaha
            // copy milibreria.fechamex right after each checafechamex call, so each check has to
            // come before its copy.
            if (!milibreria.checafechamex(lafecha.ToString()))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
            }
            string nuevafecha = milibreria.fechamex;
            if (!milibreria.checafechamex(string.Format("{0:d}", DateTime.Now)))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
            }
            string fechaha = milibreria.fechamex;

            if (!milibreria.checafechamex(string.Format("{0:d}", DateTime.Now)))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
            }
            return result;
        }
        /// <summary>
        /// Spells the integer part of value as uppercase Spanish words by recursion: a range test
        /// picks the leading word, and the remainder is spelled by another call. Example: 1234
        /// takes the under-2000 branch and gives "MIL " plus toText(234), where 234 becomes
        /// toText(200) "DOSCIENTOS", a space, and toText(34) "TREINTA Y CUATRO".
        /// </summary>
        private string toText(double value)
        {
            string Num2Text = "";
            // The fraction is dropped here; reporteticket writes the cents separately as NN/100.
            value = Math.Truncate(value);
            // The exact words must be tested before the range branches that follow. 16 to 19
            // become "DIECI" plus the unit (17 gives "DIECISIETE"), 21 to 29 become "VEINTI" plus
            // the unit (22 gives "VEINTIDOS"), and 31 to 99 become tens, " Y ", then the unit.
            // 200, 300, 400, 600 and 800 are the unit word plus "CIENTOS", e.g. "TRESCIENTOS".
            if (value == 0d) Num2Text = "CERO";
            else if (value == 1d) Num2Text = "UNO";
            else if (value == 2d) Num2Text = "DOS";
            else if (value == 3d) Num2Text = "TRES";
            else if (value == 4d) Num2Text = "CUATRO";
            else if (value == 5d) Num2Text = "CINCO";
            else if (value == 6d) Num2Text = "SEIS";
            else if (value == 7d) Num2Text = "SIETE";
            else if (value == 8d) Num2Text = "OCHO";
            else if (value == 9d) Num2Text = "NUEVE";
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
            else if (value < 100) Num2Text = toText(Math.Truncate(value / 10d) * 10d) + " Y " + toText(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + toText(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = toText(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = toText(Math.Truncate(value / 100d) * 100) + " " + toText(value % 100);
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + toText(value % 1000);
            else if (value < 1000000)
            {
                // From 2000 to 999999, the count of thousands is spelled and followed by " MIL".
                // The remainder is added only when it is not zero: 5000 gives "CINCO MIL", 21500
                // gives "VEINTIUNO MIL QUINIENTOS".
                Num2Text = toText(Math.Truncate(value / 1000d)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + toText(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // Millions follow the same pattern, with the remainder worked out by subtraction
                // instead of %. "MILLONES " keeps a trailing space, so 3000000 gives "TRES
                // MILLONES ".
                Num2Text = toText(Math.Truncate(value / 1000000d)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000d) * 1000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000d) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000d) * 1000000000000d);
            else
            {
                // From two billón (10^12 here) upward, the count of billones is spelled, and the
                // remainder below 10^12 is added only when it is not zero.
                Num2Text = toText(Math.Truncate(value / 1000000000000d)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000d) * 1000000000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000000000d) * 1000000000000d);
            }
            // The result is uppercase with no currency; reporteticket adds the currency name, the
            // cents and an abbreviation.
            return Num2Text;
        }
        /// <summary>
        /// Builds a letter-size PDF for the document whose nofactura equals nopedido, saves it in
        /// directorio under the company series plus the padded factura.Text, and opens it. tipodata
        /// goes in the header, and "COTIZACION" requires the saved rows to be a quote. remark is
        /// printed above the closing notice.
        /// </summary>
        private void reporteticket(string nopedido, string tipodata, string remark)
        {
            // This first read of the order rows only supplies the retained IVA/ISR values of the
            // first row and the type check. The same query is run again below for the line items.
            DataTable data = milibreria.readdataset("select * from pedidos where nofactura=" + nopedido + " " + " and usuario=\'" + milibreria.Usuario + "' " + "order by id", "pedidos");
            string ivaretenido = "";
            string isrretenido;
            if (data.Rows.Count > 0)
            {
                ivaretenido = data.Rows[0]["ivaretenido"].ToString();
                isrretenido = data.Rows[0]["isrretenido"].ToString();
            }
            else
            {
                // With no rows found, both retained values become empty strings.
                ivaretenido = "";
                isrretenido = "";
            }
            // agrabar saves tipo "O" when the quote box is checked and "F" otherwise. Any other
            // first-row type stops here, before any file is written.
            if (tipodata == "COTIZACION")
                if (data.Rows[0]["tipo"].ToString() != "O")
                {
                    MessageBox.Show("Cuidado este documento no es una cotizacion ");
                    data.Dispose();
                    return;
                }
            //// CONTRATOS
            string x = "";
            string y = "";
            string titulo = "";
            data.Dispose();
            // pedido_extension gives the optional contract (linea1), SAP (linea2) and title text.
            // Each is printed further down only when it is not empty.
            data = milibreria.readdataset("select * from pedido_extension where nopedido=" + nopedido + " and usuario=\'" + milibreria.Usuario + "\'", "pedido_extension");
            if (data.Rows.Count > 0)
            {
                x = data.Rows[0]["linea1"].ToString();
                y = data.Rows[0]["linea2"].ToString();
                titulo = data.Rows[0]["titulo"].ToString();
            }
            data.Dispose();

            DataTable seriefac = new DataTable();

            // cancelada is set to "N" here, so the header below always takes the non-cancelled
            // branch.
            string cancelada = "N";
            string monedita = moneda.Text;

            // Customer header data comes from the first clientes_admin row for the customer
            // selected in cbocliente. With no selection, the ?. yields null and the id in the
            // query is empty.
            DataSet dscustomer = milibreria.traedataset("select * from clientes_admin where nocli=" + cbocliente.SelectedValue?.ToString() + " and usuario=\'" + milibreria.Usuario + "\'", "clientes_admin");


            Document pdfDoc;
            // Letter page with 2-point margins on all sides.
            pdfDoc = new Document(PageSize.Letter, 2f, 2f, 2f, 2f);

            string cual = "";

            // Example: SerieEmpresa "A" and factura 57 give "A000057.pdf" in directorio.
            // factura.Text must hold an integer, or Convert.ToInt32 throws.
            cual = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";


            string logo = directorio + "\\logo.jpg";
            // nopedido is a string, so the numeric pattern leaves it unchanged. This local also
            // hides the form's consecutivo control inside this method.
            string consecutivo = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", nopedido) + ".jpg";

            // The folder is created if it is missing, but the logo must already exist in it.
            // Without the logo the method returns before any PDF is created.
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }

            if (!File.Exists(logo))
            {
                MessageBox.Show("cuidado el logo no existe ");
                return;
            }
            else
            {
                try
                {
                    // FileMode.Create overwrites an existing file. If the file cannot be opened,
                    // for example while a viewer holds it, a message is shown and nothing is
                    // written.
                    PdfWriter.GetInstance(pdfDoc, new FileStream(cual, FileMode.Create));
                }
                catch (Exception)
                {
                    MessageBox.Show("Es posible el reporte este abierto");
                    return;
                }
            }
            PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            // The document has to be opened after PdfWriter.GetInstance binds it to the file
            // stream and before anything is added.
            pdfDoc.Open();

            // encabezado

            PdfPTable tableTop = new PdfPTable(1);
            tableTop.HorizontalAlignment = 0;
            tableTop.TotalWidth = 850f;
            tableTop.LockedWidth = true;


            // The logo is scaled to fit within 400 by 260 points, centered, with 330 points of
            // space above it.
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(logo));
            gif.ScaleToFit(400f, 260f);
            gif.SpacingBefore = 330f;
            gif.SpacingAfter = 1f;
            gif.Alignment = Element.ALIGN_CENTER;



            pdfDoc.Add(gif);

            tableTop = new PdfPTable(1);
            float[] cols = new float[1];
            cols[0] = 850f;
            tableTop.SetWidths(cols);

            if (cancelada == "C")
            {
                milibreria.addCell(tableTop, "CANCELADA:" + nopedido, 2, 1, 14, "Derecha", 1);
            }
            else
            {
                milibreria.addCell(tableTop, tipodata + ":" + milibreria.SerieEmpresa + "-" + nopedido + "       Fecha Impresion: " + string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 1, 14, "Izquierda", 1);
            }

            // Precondition: the customer query must return a row, or Rows[0] throws.
            milibreria.addCell(tableTop, "CLIENTE " + dscustomer.Tables["clientes_admin"].Rows[0]["nombre"].ToString(), 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(tableTop, "DIRECCION " + dscustomer.Tables["clientes_admin"].Rows[0]["direccion"].ToString() + " " + dscustomer.Tables["clientes_admin"].Rows[0]["colonia"].ToString(), 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(tableTop, dscustomer.Tables["clientes_admin"].Rows[0]["ciudad"].ToString() + " " + dscustomer.Tables["clientes_admin"].Rows[0]["estado"].ToString() + "  " + dscustomer.Tables["clientes_admin"].Rows[0]["paisorigen"].ToString() + " CP " + dscustomer.Tables["clientes_admin"].Rows[0]["cp"].ToString() + "      RFC " + dscustomer.Tables["clientes_admin"].Rows[0]["rfc"].ToString(), 2, 0, 9, "Izquierda", 2);
            string cadenacontrato = "Contrato:" + x + "     SAP:" + y;
            // The contract line is printed when either the contract or the SAP value is present.
            if ((x != "") || (y != "")) milibreria.addCell(tableTop, cadenacontrato, 2, 0, 9, "Izquierda", 2);

            if (titulo != "") milibreria.addCell(tableTop, titulo, 2, 0, 9, "Izquierda", 3);
            string cualmetodo = metodo.Text;
            string cualforma = formapago.Text;

            string cheque = lastfour.Text;
            // Every method except cash and unidentified gets the first four characters of lastfour
            // appended, and cheques get a fixed prefix. Example: "CHEQUE" with lastfour "123456"
            // becomes "CHEQUE NOMINATIVO 1234".
            if (cualmetodo != "EFECTIVO" && cualmetodo != "NO IDENTIFICADO")
            {
                if (cualmetodo == "CHEQUE")
                {
                    cualmetodo = "CHEQUE NOMINATIVO ";
                    if (cheque.Length >= 4) cualmetodo += cheque.Substring(0, 4).ToString();
                }
                else
                    if (cheque.Length >= 4) cualmetodo += cheque.Substring(0, 4).ToString();
            }


            pdfDoc.Add(tableTop);
            // Six-column line-item table; the widths are relative, and the description column is
            // the widest.
            tableTop = new PdfPTable(6);
            float[] widths = new float[] { 40f, 200f, 35f, 40f, 45f, 45f };
            tableTop.SetWidths(widths);


            milibreria.addCell(tableTop, "CODIGO", 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(tableTop, "DESCRIPCION", 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(tableTop, "UNIDAD MEDIDA", 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(tableTop, "CANTIDAD", 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(tableTop, "PRECIO", 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(tableTop, "SUBTOTAL", 2, 0, 8, "Izquierda", 0);
            double precio, iva;
            double sumapartida, acumulado, totaldeltotal;
            double qini;
            double totaliva, totalisr;
            double precioexacto;
            double acumuladox;
            double cantidadexacta;
            double descuentit;
            double totpartida, totalaimprimir;
            descuentit = 0;
            precio = 0;
            iva = 0;
            sumapartida = 0;
            acumulado = 0;
            acumuladox = 0;
            qini = 0;
            totaldeltotal = 0;
            descuentit = 0;
            totaliva = 0;
            totalisr = 0;
            totaldeltotal = 0;
            precioexacto = 0;
            totpartida = 0;
            totalaimprimir = 0;

            cantidadexacta = 0;
            // The discount typed in the form is subtracted from the printed total further down.
            descuentit = milibreria.retornanumero(descuento.Text);
            totaliva = 0;
            totalisr = 0;
            totaldeltotal = 0;


            DataTable ddx = new DataTable();

            // The same order rows, sorted by id, give the printed lines and the money totals.
            ddx = milibreria.readdataset("select * from pedidos where nofactura=" + nopedido + " " + " and usuario=\'" + milibreria.Usuario + "' " + "order by id", "pedidos");

            int i, n;
            n = ddx.Rows.Count;
            // Each printed row adds exactly six cells (code, description, unit, quantity, price,
            // subtotal), matching the table's columns, and counts once toward totpartida.
            for (i = 0; i < n; i++)
            {
                // si la linea es cero delancionario no se muestra en ninguna impresion
                if (milibreria.retornanumero(ddx.Rows[i]["SLINEA"].ToString()) != 0)
                {

                    milibreria.addCell(tableTop, ddx.Rows[i]["codigo"].ToString(), 2, 0, 8, "Izquierda", 1);
                    milibreria.addCell(tableTop, ddx.Rows[i]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 1);
                    // The unit is looked up by the row's linea, which agrabar fills with the
                    // article id. A blank cell is added when nothing is found, so the row still
                    // has six cells.
                    seriefac = milibreria.readdataset("select * from ARTICUL_almacen where idarticul=" + ddx.Rows[i]["linea"].ToString() + " " + " and usuario=\'" + milibreria.Usuario + "\'", "ARTICUL_almacen");
                    if (seriefac.Rows.Count > 0) milibreria.addCell(tableTop, seriefac.Rows[0]["unidad"].ToString(), 2, 0, 8, "Izquierda", 1);
                    else milibreria.addCell(tableTop, "", 2, 0, 8, "Izquierda", 1);
                    qini = milibreria.retornanumero(ddx.Rows[i]["cantidad"].ToString());
                    cantidadexacta += qini;
                    iva = milibreria.retornanumero(ddx.Rows[i]["iva"].ToString());
                    milibreria.addCell(tableTop, string.Format("{0:n}", qini), 2, 0, 8, "Derecha", 1);
                    precio = milibreria.retornanumero(ddx.Rows[i]["precio1"].ToString());
                    // iva is a rate, not a percentage. When prices are stored gross, the tax is
                    // taken back out: 116 at 0.16 gives 100.
                    if (milibreria.prec_net_bruto) precio = precio / (1 + iva);
                    precioexacto = precio;
                    // Tax builds up from the unrounded net price. Example: 100 × 2 × 0.16 adds 32.
                    totaldeltotal += (precio * qini * iva);
                    precio = Math.Round(precio, 4);
                    qini = Math.Round(qini, 2);
                    string P = string.Format("{0:n}", Math.Round(precio, 4).ToString());
                    milibreria.addCell(tableTop, string.Format("{0:n4}", precio), 2, 0, 8, "Derecha", 1);
                    // The printed line subtotal uses the price rounded to 4 places times the
                    // quantity rounded to 2, then rounded again to 2.
                    sumapartida = precio * qini;
                    sumapartida = Math.Round(sumapartida, 2);
                    milibreria.addCell(tableTop, string.Format("{0:n}", sumapartida), 2, 0, 8, "Derecha", 1);
                    // cantidadexacta is reset to 0 at the end of each row, so here it equals this
                    // row's quantity. acumuladox therefore sums the unrounded price times
                    // quantity, and it becomes the printed Importe.
                    acumuladox += precioexacto * cantidadexacta;
                    acumulado += precio * qini;
                    totpartida++;
                    cantidadexacta = 0;
                }
            }
            double subtotal = totaldeltotal;
            double impuestot = 0;
            pdfDoc.Add(tableTop);

            //// quinta tabla

            tableTop = new PdfPTable(2);


            totpartida = Math.Round(totpartida, 4);
            acumulado = Math.Round(acumuladox, 2);
            totalaimprimir = Math.Round(acumuladox + impuestot - descuentit, 2);
            // This overwrites the line above. The printed total is Importe plus IVA, minus
            // totaliva and totalisr (both still 0 here), minus the discount. Example: 200 + 32 − 0
            // gives 232.
            totalaimprimir = acumulado + totaldeltotal - totaliva - totalisr - descuentit;
            // The first row's margen is an extra charge, labelled with that row's marca. "Total"
            // is printed without it and "Gran Total" with it: 232 plus 10 gives 242.
            double gastos = milibreria.retornanumero(ddx.Rows[0]["margen"].ToString());
            if (gastos > 0)
            {
                totalaimprimir += gastos;
            }
            // importe con letra
            double centavos = Math.Round(totalaimprimir - Math.Truncate(totalaimprimir), 2) * 100;
            int qcentavos = Convert.ToInt16(centavos);
            string importeletra = toText(totalaimprimir);
            string textocentavos = "";
            string abreviatura = "";
            // Zero cents print as "00"; other amounts print unpadded, so 5 cents shows as "5/100".
            if (qcentavos == 0) textocentavos = "00"; else textocentavos = qcentavos.ToString();
            // The abbreviation depends on the first row's currency name; any other name leaves it
            // empty. Example result: "DOSCIENTOS TREINTA Y DOS PESOS 45/100 M.N.".
            switch (ddx.Rows[0]["moneda"].ToString())
            {
                case "PESOS":
                    abreviatura = "M.N.";
                    break;
                case "Dolares Americanos":
                    abreviatura = "USD";
                    break;
                case "Dolares Canadienses":
                    abreviatura = "CAD";
                    break;
                case "Euros":
                    abreviatura = "EU";
                    break;
            }
            importeletra = importeletra + " " + ddx.Rows[0]["moneda"].ToString() + " " + textocentavos + "/100 " + abreviatura;
            milibreria.addCell(tableTop, "Partidas:  ", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, totpartida.ToString(), 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, "Importe:  ", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, string.Format("{0:n}", acumulado), 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, "IVA: ", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, string.Format("{0:n}", totaldeltotal), 2, 0, 10, "Derecha", 0);
            double num = milibreria.retornanumero(ivaretenido);
            double num1 = milibreria.retornanumero(isrretenido);
            milibreria.addCell(tableTop, "Total:     ", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tableTop, string.Format("{0:n}", totalaimprimir - gastos), 2, 0, 10, "Derecha", 0);
            if (gastos > 0)
            {
                milibreria.addCell(tableTop, ddx.Rows[0]["marca"].ToString(), 2, 0, 10, "Derecha", 0);
                milibreria.addCell(tableTop, string.Format("{0:n}", gastos), 2, 0, 10, "Derecha", 0);
                milibreria.addCell(tableTop, "Gran Total", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(tableTop, string.Format("{0:n}", totalaimprimir), 2, 0, 10, "Derecha", 0);
            }
            pdfDoc.Add(tableTop);

            //// sexta tabla

            tableTop = new PdfPTable(1);
            // Empty 5-point cells act as spacers around the remark and the closing notice.
            milibreria.addCell(tableTop, "", 2, 1, 5, "Derecha", 0);
            milibreria.addCell(tableTop, "", 2, 1, 5, "Derecha", 0);
            milibreria.addCell(tableTop, remark, 2, 0, 9, "Izquierda", 0);
            milibreria.addCell(tableTop, "", 2, 1, 5, "Derecha", 0);
            milibreria.addCell(tableTop, "", 2, 1, 5, "Derecha", 0);
            milibreria.addCell(tableTop, "Este Documento NO ES FACTURA FISCAL", 2, 0, 5, "Derecha", 0);
            pdfDoc.Add(tableTop);
            // Close finishes the PDF and releases the file. It has to happen before the viewer is
            // started below.
            pdfDoc.Close();
            // The file path is started as the process, so it opens in whatever program the system
            // associates with PDF files.
            Process process = new Process();
            process.StartInfo.FileName = cual;
            process.Start();
            process.Close();
        }
        /// <summary>
        /// Validates the payment and form fields, and in Alta mode saves the sale, adjusts stock,
        /// records the payment split and optionally prints. Returns true only when that save path
        /// finishes with at least one line inserted and no line insert failing. Each validation
        /// failure shows a message and returns false.
        /// </summary>
        private bool agrabar()
        {
            if (usocfdi.Text == "")
            {
                MessageBox.Show("Cuidado selecciona uso del CFDI ...");
                return false;
            }
            if (cbovendedor.Text.Length == 0)
            {
                MessageBox.Show("Cuidado selecciona antes al vendedor ...");
                groupBox5.Enabled = true;
                return false;
            }
            // Modifica mode returns false without a message.
            if (modo.Text == "Modifica") return false;
            // Cash plus card must be greater than zero.
            if ((milibreria.retornanumero(efectivo.Text) + milibreria.retornanumero(tarjeta.Text)) == 0)
            {
                MessageBox.Show("Cuidado captura el monto recibido...");
                groupBox5.Enabled = true;
                return false;
            }
            // Any positive value in cambio blocks the save.
            if (milibreria.retornanumero(cambio.Text) > 0)
            {
                MessageBox.Show("Cuidado el monto recibido debera ser mayor o igual al total de la compra");
                groupBox5.Enabled = true;
                return false;
            }
            if (milibreria.retornanumero(gtot.Text) == 0)
            {
                MessageBox.Show("Cuidado las partidas no pueden ser igual a 0");
                groupBox5.Enabled = true;
                return false;
            }
            int miwith = 0;
            if (metodo.Text == "")
            {
                MessageBox.Show("favor de seleccion la forma de pago.");
                groupBox5.Enabled = true;
                metodo.Focus();
                return false;
            }
            // Methods "04" and "28" need a terminal account; metodo_Leave shows cboterminal for
            // the same two codes.
            if (metodo.SelectedValue.ToString() == "04" || metodo.SelectedValue.ToString() == "28")
            {
                if (cboterminal.Text.Length == 0)
                {
                    MessageBox.Show("Cuidado deberas de seleccionar una cuenta de ATM");
                    groupBox5.Enabled = true;
                    return false;
                }
            }
            if (comboseries.Text == "")
            {
                MessageBox.Show("favor de seleccion la serie.");
                groupBox5.Enabled = true;
                comboseries.Focus();
                return false;
            }
            if (formapago.Text == "")
            {
                MessageBox.Show("favor de seleccionar metodo de pago.");
                groupBox5.Enabled = true;
                formapago.Focus();
                return false;
            }
            if (moneda.Text == "")
            {
                MessageBox.Show("favor de seleccion la moneda de pago.");
                groupBox5.Enabled = true;
                moneda.Focus();
                return false;
            }
            // fecha is the value checafechamex leaves in milibreria.fechamex. It is written as
            // fechaalta and fechafactura on every line and as the kardex date.
            fechaentrega.Text = string.Format("{0:d}", DateTime.Now);
            if (!milibreria.checafechamex(string.Format("{0:d}", DateTime.Now)))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                groupBox5.Enabled = true;
                return false;
            }
            string fechaha = milibreria.fechamex;
            DtpFecha.Text = string.Format("{0:d}", DateTime.Now);
            if (!milibreria.checafechamex(string.Format("{0:d}", DateTime.Now)))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                Enabled = true;

                return false;
            }
            string fecha = milibreria.fechamex;

            double totalrecibido = milibreria.retornanumero(efectivo.Text) + milibreria.retornanumero(pago2.Text);

            if (modo.Text == "Alta")
            {
                // The order number comes from an insert into nopedidos with the seller's nick. It
                // must be set before generaconsecutivofactura, which refuses an empty consecutivo.
                consecutivo.Text = milibreria.insertaregistroconsecutivo("Insert into nopedidos(nick) Values(@nick)", new SqlParameter("@nick", cbovendedor.Text));
                milibreria.qpedidoes = consecutivo.Text;
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                // The form stays disabled with the loader image during the save, and is enabled
                // again on both the failure and the success path.
                Enabled = false;

                string freq = "0";
                string lafactura = "";
                string qgastos = "0";
                string tipodelprecio;
                // This type is what reporteticket checks when asked for a COTIZACION.
                if (cotizacion.Checked) tipodelprecio = "O"; else tipodelprecio = "F";
                // nocliente.Text must hold an integer, or Convert.ToInt32 throws here.
                string qnocliente = string.Format("{0:0000}", Convert.ToInt32(nocliente.Text));
                // Clearing modo makes any later call fail the Alta test below and return false
                // without saving again.
                modo.Text = "";
                nuevaFacturaToolStripMenuItem.Enabled = true;

                // DoEvents lets the loader image and disabled state repaint before the database
                // work starts.
                Application.DoEvents();
                // The folio it places in factura.Text is written into every pedidos row and kardex
                // entry below.
                generaconsecutivofactura();

                //// Guarda en pedidos


                string insertar = "";

                // ok becomes true when any line insert succeeds, and fallo when any fails. The
                // save is reported as failed if no line was inserted or any line failed.
                bool ok = false;
                bool fallo = false;

                DataTable qexistencia = new DataTable();

                double qexistencianueva;
                qexistencianueva = 0;
                // Only grid rows with a description are saved. For each one: read the latest
                // movement for cost and stock, insert the pedidos row, optionally update the list
                // price, and, for non-quotes, reduce stock and add a movement.
                for (int i = 0; i < gridpedido.Rows.Count; i++)
                {
                    if (gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString() != "")
                    {
                        // Movements sorted by fecha and consecutivo make the last row the latest
                        // one. The new stock is its existencia minus this row's quantity, e.g. 10
                        // − 3 gives 7. With no movements, costoprom becomes "0" and
                        // qexistencianueva keeps the value from the previous grid row, or 0 for
                        // the first.
                        qexistencia = milibreria.readdataset2("select * from movimiento_articul where idarticul=\'" + gridpedido.Rows[i].Cells["idarticul"].EditedFormattedValue.ToString() + "\' and almacen=\'" + milibreria.NickAlmacen + "\' order by fecha,consecutivo", "movimiento_articul", 1);
                        if (qexistencia.Rows.Count > 0)
                        {
                            costoprom.Text = qexistencia.Rows[qexistencia.Rows.Count - 1]["costprom"].ToString();
                            qexistencianueva = milibreria.retornanumero(qexistencia.Rows[qexistencia.Rows.Count - 1]["existencia"].ToString()) - milibreria.retornanumero(gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString());
                        }
                        else
                        {
                            qexistencia.Dispose();
                            costoprom.Text = "0";
                        }
                        qexistencia.Dispose();
                        // Besides the line data, precio2 holds the order's grand total gtot,
                        // nofactura holds factura.Text, timbrado is 'N', pago is 0, and slinea is
                        // 1 so reporteticket prints every line. noserie holds lastfour and serie
                        // holds ocompra. Text values coming from the form have single quotes
                        // doubled.
                        insertar = "Insert into " +
                            "pedidos(id,fechaalta,codigo,descripcion,precio1,precio2,iva,tipo,nick,cantidad,nopedido,nocliente,nombrecliente,nofactura,fechafactura,diascred,unidad,metodopago,formapago,qserie,timbrado,almacen,moneda,usuario,pago,seriefac,linea,slinea,noserie,paridad,usocfdi,TipoFactor,impuesto,version,serie) " +
                            "values(" +
                            gridpedido.Rows[i].Cells["id"].EditedFormattedValue.ToString() + ",\'" +
                            fecha + "\',\'" +
                            gridpedido.Rows[i].Cells["codigo"].EditedFormattedValue.ToString().Replace("'", "''") + "\',\'" +
                            gridpedido.Rows[i].Cells["descripcion"].EditedFormattedValue.ToString().Replace("'", "''") + "\'," +
                            gridpedido.Rows[i].Cells["precio"].EditedFormattedValue.ToString() + "," +
                            gtot.Text + "," +
                            gridpedido.Rows[i].Cells["iva"].EditedFormattedValue.ToString() + ",\'" +
                            tipodelprecio + "\',\'" +
                            milibreria.NickUser + "\'," +
                            gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString() + "," +
                            consecutivo.Text + "," +
                            nocliente.Text + ",\'" +
                            cbocliente.Text.Replace("'", "''") + "\'," +
                            factura.Text + ",\'" +
                            fecha + "'," +
                            milibreria.retornaentero(diascred.Text).ToString() + ",\'" +
                            gridpedido.Rows[i].Cells["unidad"].EditedFormattedValue.ToString() + "\',\'" +
                            formapago.SelectedValue.ToString() + "\',\'" +
                            metodo.SelectedValue.ToString() + "\'," +
                            comboseries.SelectedValue.ToString() + ",\'" +
                            "N" + "\',\'" +
                            milibreria.NickUser + "\',\'" +
                            moneda.SelectedValue.ToString() + "\',\'" +
                            milibreria.Usuario + "\'," +
                            0 + ",\'" +
                            milibreria.SerieEmpresa + "\'," +
                            gridpedido.Rows[i].Cells["idarticul"].EditedFormattedValue.ToString() + "," +
                            1 + ",\'" +
                            lastfour.Text.Replace("'", "''") + "\'," +
                            milibreria.retornanumero(tc.Text).ToString() + ",\'" +
                            usocfdi.SelectedValue.ToString() + "\',\'" +
                            gridpedido.Rows[i].Cells["tipofactor"].EditedFormattedValue.ToString() + "\',\'" +
                            gridpedido.Rows[i].Cells["impuesto"].EditedFormattedValue.ToString() + "\',\'" +
                            "3.3" + "\',\'" +
                            ocompra.Text.Replace("'", "''") + "')";
                        // insertaregistro's result is compared with "OK" to tell success from
                        // failure.
                        if (milibreria.insertaregistro(insertar) != "OK") fallo = true; else ok = true;
                        // When price changes are enabled for everyone and changeprice is
                        // unchecked, the grid price becomes the article's precio1 for this user
                        // and code.
                        if (milibreria.cambioprecio_gral.ToUpper() == "SI")
                        {
                            if (changeprice.Checked == false)
                            {
                                milibreria.actualiza("update articul_almacen set precio1=" + milibreria.retornanumero(gridpedido.Rows[i].Cells["precio"].EditedFormattedValue.ToString()).ToString() + " where usuario=\'" + milibreria.Usuario + "\' and codigo=\'" + gridpedido.Rows[i].Cells["codigo"].EditedFormattedValue.ToString().Replace("'", "''") + "\'", "articul_almacen");
                            }
                        }
                        // Failures in the stock update or the kardex insert only show a message.
                        // They do not set fallo, so the save can still count as successful.
                        if (milibreria.fexis)
                        {

                            if (!cotizacion.Checked)
                            {
                                if (!milibreria.actualiza("update articul_almacen set existencia =existencia-" +
              milibreria.retornanumero(gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString()).ToString() +
              " where usuario=\'" + milibreria.Usuario + "\'" +
              " and codigo=\'" + gridpedido.Rows[i].Cells["codigo"].EditedFormattedValue.ToString().Replace("'", "''") + "\'" +
              " and almacen=\'" + milibreria.NickAlmacen + "\'", "articul_almacen")) MessageBox.Show("Cuidado no se almaceno la informacion de inventario");
                                /// aqui agrega movimiento al articul
                                DataTable qlinea = milibreria.readdataset("select * from articul_almacen where usuario=\'" + milibreria.Usuario + "\'" +
                                                               " and almacen=\'" + milibreria.NickAlmacen + "\'" +
                                                               " and codigo=\'" + gridpedido.Rows[i].Cells["codigo"].EditedFormattedValue.ToString().Replace("'", "''") + "\'", "articul_almacen");
                                // The kardex row uses movi "PTOV", the stock computed before the
                                // insert, the folio as pedido and the average cost from costoprom.
                                // qlinea must return the article row, or Rows[0] throws.
                                if (milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,pedido,costprom) values (\'" +
                                qlinea.Rows[0]["idarticul"].ToString() + "\',\'" + qlinea.Rows[0]["descripcion"].ToString().Replace("'", "''") + "\'," +
                                milibreria.retornanumero(gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString()).ToString() + ",\'" +
                                milibreria.NickAlmacen + "\',\'" + fecha + "\',\'" + "PTOV" + "\',\'" + milibreria.Usuario + "\'," +
                                qexistencianueva.ToString() + "," + factura.Text + "," + milibreria.retornanumero(costoprom.Text).ToString() + ")") != "OK") MessageBox.Show("Cuidado no se almaceno en el kardex");

                            }
                        }

                    }
                }
                // On failure the loader is replaced and the form is enabled again.
                if (!ok || fallo)
                {
                    MessageBox.Show("Cuidado no se almaceno el pedido/factura");
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    Enabled = true;
                    return false;

                }
                else
                {

                    /// pasa los valores de las formas de pago
                    milibreria.insertaregistro("insert into " + tablaformapago + "(nopedido,efectivo,tarjeta) values (" +
                          consecutivo.Text + "," +
                          milibreria.retornanumero(efectivo.Text).ToString() + "," +
                          milibreria.retornanumero(tarjeta.Text).ToString() + ")");
                    // After the payment split is stored, the customer and description inputs are
                    // disabled and the stamping menu is enabled.
                    cbocliente.Enabled = false;
                    Descripcion.Enabled = false;

                    timbrarToolStripMenuItem.Enabled = true;
                    Enabled = true;
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    // Printing happens only when impresionptovta is "SI", and receives the folio
                    // as its argument.
                    if (milibreria.impresionptovta.ToUpper() == "SI")
                    {
                        Application.DoEvents();
                        print(factura.Text);
                    }
                    // lastfour is cleared so the next sale starts without the previous card or
                    // cheque digits.
                    lastfour.Text = "";
                    Enabled = true;
                    return true;
                }
            }
            else return false;

        }
        /// <summary>
        /// Sets up the payment inputs for the chosen method code. "02" and "03" show the bank
        /// origin, account, date and destination fields. Any other code hides those fields and
        /// resets them to empty, with "NA" for the origin bank. Codes "04" and "28" show the
        /// terminal and last-four inputs, and other codes hide them and clear the terminal.
        /// </summary>
        private void metodo_Leave(object sender, EventArgs e)
        {
            // With nothing selected, only a warning is shown and the visibility of all inputs is
            // left as it was.
            if (metodo.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona una forma de pago ...");
                return;
            }
            // In this branch the terminal and last-four inputs are left in whatever state an
            // earlier selection gave them.
            if (metodo.SelectedValue.ToString() == "03" || metodo.SelectedValue.ToString() == "02")
            {
                groupBox3.Visible = true;
                label82.Visible = true;
                label83.Visible = true;
                label84.Visible = true;
                label85.Visible = true;
                cbobcoorigen.Visible = true;
                tctaorigen.Visible = true;
                fdeposito.Visible = true;
                ctadestino.Visible = true;
                groupBox4.Visible = true;
                MessageBox.Show("favor de completar los datos de bancos origen y destino asi como la fecha de pago");
            }
            else
            {
                label82.Visible = false;
                label83.Visible = false;
                label84.Visible = false;
                label85.Visible = false;
                cbobcoorigen.Visible = false;
                tctaorigen.Visible = false;
                fdeposito.Visible = false;
                ctadestino.Visible = false;
                groupBox4.Visible = false;
                tctaorigen.Text = "";
                cbobcoorigen.Text = "NA";
                ctadestino.Text = "";

                // Shows the inputs that agrabar requires for these same two codes.
                if (metodo.SelectedValue.ToString() == "04" || metodo.SelectedValue.ToString() == "28")
                {
                    label34.Visible = true;
                    cboterminal.Visible = true;
                    cboterminal.Focus();
                    lastfour.Visible = true;
                    lastfour.Enabled = true;
                }
                else
                {
                    label34.Visible = false;
                    cboterminal.Visible = false;
                    cboterminal.Text = "";
                    lastfour.Visible = false;
                    lastfour.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Hides groupBox4, which metodo_Leave shows for methods "02" and "03".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            groupBox4.Visible = false;
        }

        /// <summary>
        /// Runs the customer lookup every time focus leaves the customer combo.
        /// </summary>
        private void cbocliente_Leave(object sender, EventArgs e)
        {
            findcustomer();
        }
    }
}
