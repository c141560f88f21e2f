/*
 * Turns a stamped sale into a printable PDF and records the stamp. grabadatostimbre runs after
 * stamping: it writes the fiscal UUID to the order rows, logs one stamp as used, lowers the
 * company's stamp count, reads the XML and builds its QR image, looks up series 1, and then hands
 * off to reporte or, when milibreria.ftransporte is set, to repotransporte. repotransporte reloads
 * the order and client rows and uses iTextSharp to lay out header, item, totals and seal tables in
 * a file named from the series and invoice number, then opens that file. Both rely on form state
 * such as factura.Text, directorio and the fiscal-data members, which must be set before they run.
 * FileToMemory copies a file's bytes into a memory stream.
 */
using System;



using System.Data;

using System.Drawing;

using System.IO;

using System.Linq;



using System.Windows.Forms;

using System.Data.SqlClient;

using System.Security;

using iTextSharp.text;

using iTextSharp.text.pdf;



namespace test2

{
    public partial class Venta_Mostrador : Form

    {

        /// <summary>
        /// Builds the transport-style invoice PDF for the order whose rows have nofactura equal to
        /// nopedido and belong to the current user. The output file name is built from factura.Text
        /// and milibreria.SerieEmpresa. tipodoc is printed before the invoice number, and a
        /// non-empty vfactura makes the method embed the QR image.
        /// </summary>
        private void repotransporte(string nopedido,string tipodoc,string vfactura,string path)
        {
            string sas = "";
            milibreria.imprimelogo = true;
            // All order rows are read in id order. Header data later comes from row 0, and every
            // row becomes one item line. Convert.ToInt32 throws if nopedido is not numeric.
            DataSet ds = milibreria.traedataset("select * from pedidos where nofactura=" + Convert.ToInt32(nopedido) + " and " +
                "usuario='" + textosql(milibreria.Usuario) + "' order by id", "pedidos");

            // With no rows there is nothing to print, and the later Rows[0] reads would throw, so
            // the method stops before creating any file.
            if (ds.Tables["pedidos"].Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos del pedido..");
                return ;
            }

            int cuantossql, i,j;
            
            cuantossql = ds.Tables["pedidos"].Rows.Count;
            // These fields keep the stamp state and currency of the first row. A value of "C"
            // later adds the cancelled banner, and the currency drives the suffix of the amount in
            // words.
            activootimbrado=ds.Tables["pedidos"].Rows[0]["timbrado"].ToString();
            monedapedido=ds.Tables["pedidos"].Rows[0]["moneda"].ToString();

            // The client is looked up by the order's nocliente. If no row matches, the later
            // Rows[0] reads on clientes_admin throw.
            DataSet dc = milibreria.traedataset("select * from clientes_admin where nocli="+ds.Tables["pedidos"].Rows[0]["nocliente"].ToString()+" and usuario='"+textosql(milibreria.Usuario)+"'","clientes_admin");


            // The name is the company series plus the invoice number padded to six digits, so
            // invoice 42 gives a name ending in 000042.pdf. The QR image on the next lines shares
            // the same stem with .jpg.
            string newFile = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
            string rutalogo = directorio + "\\logo.jpg";
            string rutaqr = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".jpg";


            // The page is Letter size, with zero left and right margins and 20-point top and
            // bottom margins. The 550-point tables fit inside the 612-point page width.
            Document document = new Document(iTextSharp.text.PageSize.Letter, 0, 0, 20, 20);

            PdfPTable table;

			// FileMode.Create truncates an existing PDF. If the file is locked, for example still
			// open in a viewer, the exception is caught and the method returns before
			// document.Open.
			try
            {
                PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document,
                new System.IO.FileStream(newFile, System.IO.FileMode.Create));
            }
            catch (Exception o)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }
            
            document.Open();


            table = new PdfPTable(1);
            table.HorizontalAlignment = 0; table.TotalWidth = 550f; table.LockedWidth = true;

           // logo
           impresionlogo="SI";
            // impresionlogo is set just above, so this branch always runs. logo.jpg must exist in
            // directorio, or ReadAllBytes throws out of the method.
            if(impresionlogo=="SI")
            {
                string jpgfilename;
                iTextSharp.text.Image jpg=null;
                jpgfilename=rutalogo;
                jpg = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(jpgfilename));
                // The logo is scaled to fit 400 by 260 points while keeping its aspect ratio. It
                // is centered (Alignment 1), with 330 points of space before it.
                jpg.ScaleToFit(400, 260);
                jpg.SpacingBefore = 330f; jpg.SpacingAfter = 1f; jpg.Alignment = 1;
                document.Add(jpg);
                
            }
          

            //
            table = new PdfPTable(2);
            // The two widths are equal relative values, so the header is split into two halves.
            float[] widths = new float[] { 150f, 150f };
            
            table.SetWidths(widths);

            // Only an order whose timbrado is "C" gets the two-cell FACTURA / CANCELADA banner at
            // the top.
            if(activootimbrado=="C")
            {
                table.AddCell(addCell(table, "FACTURA  ", 2, 1, 14, "Izquierda", 1));
                table.AddCell(addCell(table, "CANCELADA", 2, 1, 14, "Derecha", 1));
            }


            addCell(table,"Lugar de Expedicion:"+"QUERETARO, Qro", 2, 0, 14, "Izquierda", 1);
            addCell(table, "Destino:" + dc.Tables["clientes_admin"].Rows[0]["ciudad"].ToString(), 2, 0, 9, "Derecha", 1);

            addCell(table, string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 0, 14, "Izquierda", 1);
            addCell(table, "Destino:" + dc.Tables["clientes_admin"].Rows[0]["nombre"].ToString(), 2, 0, 9, "Derecha", 1);


            addCell(table, "", 2, 0, 14, "Izquierda", 1);
            addCell(table, "Destino:" + dc.Tables["clientes_admin"].Rows[0]["nombre"].ToString(), 2, 0, 9, "Derecha", 1);


            // The right column pairs each label with its value in the following row, for example
            // "Folio Fiscal:" and then the folio.
            table.AddCell(addCell(table, tipodoc+" "+factura.Text, 2, 0, 14, "Izquierda", 1));
            table.AddCell(addCell(table, "Folio Fiscal:", 2, 0, 9, "Derecha", 1));

           


            table.AddCell(addCell(table, "Fecha Impresion: "+string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 0, 9, "Izquierda", 2));
            table.AddCell(addCell(table,FolioFiscal+" "+ FolioFiscal, 2, 0, 9, "Derecha", 2));
            table.AddCell(addCell(table, dc.Tables["clientes_admin"].Rows[0]["nombre"].ToString(), 2, 0, 9, "Izquierda", 2));
            table.AddCell(addCell(table, "No. de Serie de Certificado del CSD:", 2, 0, 9, "Derecha", 2));

            // The address, city, state, ZIP and RFC lines all come from the single client row.
            table.AddCell(addCell(table,dc.Tables["clientes_admin"].Rows[0]["direccion"].ToString()+" "+dc.Tables["clientes_admin"].Rows[0]["colonia"].ToString(), 2, 0, 9, "Izquierda", 2));
            table.AddCell(addCell(table, NoCertificado, 2, 0, 9, "Derecha", 2));
            table.AddCell(addCell(table, dc.Tables["clientes_admin"].Rows[0]["ciudad"].ToString()+" "+dc.Tables["clientes_admin"].Rows[0]["estado"].ToString()+" CP "+ dc.Tables["clientes_admin"].Rows[0]["cp"].ToString(), 2, 0, 9, "Izquierda", 2));
            table.AddCell(addCell(table, "Fecha y Hora de Emision:", 2, 0, 9, "Derecha", 2));

            table.AddCell(addCell(table, "RFC "+dc.Tables["clientes_admin"].Rows[0]["rfc"].ToString(), 2, 0, 9, "Izquierda", 3));
            table.AddCell(addCell(table,FechaEmision, 2, 0, 9, "Derecha", 3));
            table.AddCell(addCell(table, "Regimen Fiscal "+REGIMENFISCAL, 2, 0, 9, "Izquierda", 3));
            table.AddCell(addCell(table, "", 2, 0, 9, "Derecha", 3));

            //datos prefactura
            String metodopago, formapago;
           
            String noseriebuscar;
            // The payment data comes from the first order row only.
            metodopago = ds.Tables["pedidos"].Rows[0]["metodopago"].ToString();
            formapago = ds.Tables["pedidos"].Rows[0]["formapago"].ToString();
            noseriebuscar = ds.Tables["pedidos"].Rows[0]["noserie"].ToString();
            
            //cheque
            if (metodopago != "EFECTIVO" && metodopago != "NO IDENTIFICADO")
            {
                if (metodopago == "CHEQUE")
                {
                    metodopago = "CHEQUE NOMINATIVO ";
                    if (noseriebuscar.Length < 4) { }
                    else
                        metodopago = metodopago + noseriebuscar.Substring(0, 4).ToString();
                } else
                {
                    if (noseriebuscar.Length < 4) { }
                    else
                        metodopago = metodopago + noseriebuscar.Substring(0, 4).ToString();
                }

            }


            document.Add(table);


            // The six item columns use relative widths 40:50:100:40:45:45, with the description
            // widest. Plain AddCell calls fill cells left to right, so each row must add exactly
            // six cells.
            table = new PdfPTable(6);
               widths = new float[] { 40f, 50f, 100f, 40f, 45f,45f };
           
            table.SetWidths(widths);
            table.AddCell(addCell(table, "UNIDAD MEDIDA", 2, 0, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "CODIGO", 2, 0, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "DESCRIPCION", 2, 0, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "PRECIO", 2, 0, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "CANTIDAD", 2, 0, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "SUBTOTAL", 2, 0, 10, "Izquierda", 0));

            double precio1, partidas;
            double precio2, piva, precio3, importe, precio4;
            double cantidad, monto, iva, mivasuma, descuento, existencia;
            double monto2, iva2, precio5;
            double miivadetallado;
            String smostrar, sprecio3, scantidad;


            precio1 = 0; precio2 = 0; precio3 = 0; partidas = 0; iva = 0; importe = 0;
            piva = 0; monto = 0; monto2 = 0; iva2 = 0; precio4 = 0; precio5 = 0;
            cantidad = 0; mivasuma = 0; descuento = 0;
            existencia = 0; miivadetallado = 0;
            double miisr, miivaretenido;

            // The discount, retained IVA and retained ISR are order-level values taken from row 0.
            // The discount is stored in that row's precio3 column.
            descuento = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["precio3"].ToString());
            miivaretenido= milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["ivaretenido"].ToString());
            miisr = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["isrretenido"].ToString());




            for (i = 0; i < cuantossql; i++)
            {
                // monto keeps the unrounded price for the importe sum. precio1 is rounded to cents
                // for display and for the IVA sum.
                precio1 = milibreria.retornanumero(ds.Tables["pedidos"].Rows[i]["precio1"].ToString());
                monto = precio1;
                precio1 = Math.Round(precio1, 2);
                smostrar = string.Format("{0:n}", Math.Round(precio1, 2).ToString());
               

                cantidad = milibreria.retornanumero(ds.Tables["pedidos"].Rows[i]["cantidad"].ToString());
                

                piva = milibreria.retornanumero(ds.Tables["pedidos"].Rows[i]["iva"].ToString());
                monto2 = cantidad;
                scantidad = Math.Round(cantidad, 2).ToString();
                // The SUBTOTAL column shows the row's existencia value rounded to two places. It
                // is not computed from price and quantity here.
                iva = milibreria.retornanumero(ds.Tables["pedidos"].Rows[i]["existencia"].ToString());
                sprecio3 = Math.Round(iva, 2).ToString();
                


                table.AddCell(ds.Tables["pedidos"].Rows[i]["unidad"].ToString());
                table.AddCell(ds.Tables["pedidos"].Rows[i]["codigo"].ToString());
                table.AddCell(ds.Tables["pedidos"].Rows[i]["descripcion"].ToString());
                table.AddCell(smostrar);
                table.AddCell(scantidad);
                table.AddCell(sprecio3);

                // For example, price 100.004, quantity 2 and iva 0.16 add 200.008 to mivasuma and
                // 100.00×2×0.16 = 32.00 to miivadetallado. IVA uses each row's own rate, so rows
                // with different rates each contribute their own tax.
                mivasuma = mivasuma + (monto * monto2);
                miivadetallado = miivadetallado + (precio1 * cantidad * piva);
                precio3 = precio3 + (precio1 * cantidad);



                // partidas counts rows, not quantities.
                partidas = partidas + 1;

               

            }

            

            double mirivasi,mimiva;

            mirivasi = precio3 * 0.16;
            


            document.Add(table);


            table = new PdfPTable(2);

            partidas = Math.Round(partidas, 4);
            // The importe shown is the unrounded price-times-quantity sum, rounded once to cents.
            // It replaces the rounded-price sum built in the loop.
            precio3 = Math.Round(mivasuma, 2);
            double total;
            total= Math.Round(mivasuma + miivadetallado - descuento, 2);
            // Total is importe + IVA − retained IVA − retained ISR − discount. For example, 200.01
            // + 32.00 − 0 − 0 − 10.00 = 222.01.
            total = Math.Round(precio3 + miivadetallado - miivaretenido - miisr - descuento, 2);
            double totalsiniva;
            totalsiniva = 0;
            double marga, mseg;

            // margen and mtoseg are extra charges on row 0, and only positive values are added.
            // With margen 5, the total above becomes 227.01.
            marga = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["margen"].ToString());
            mseg = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["mtoseg"].ToString());
            if (marga > 0)
            {
                total = total + marga;
            }

            if(mseg>0)
            {
                total = total + mseg;
            }

            double decimales, entero, codenteros;
            int tdecimal;



            // These are the cents for the amount in words. For 227.01 the fraction rounds to 0.01,
            // and times 100 that gives about 1; Convert.ToInt16 rounds to the nearest integer,
            // which absorbs floating error such as 0.9999999.
            decimales = System.Math.Round(total - System.Math.Truncate(total), 2) * 100;
            tdecimal = Convert.ToInt16(decimales);

           string ccantidaletre, cdecimales,cmoneda;

            ccantidaletre=toText(total);
            cdecimales="";
            // The "00" format pads single digits, so 1 becomes "01".
            if (tdecimal == 0) { cdecimales = "00"; } else
                cdecimales = tdecimal.ToString("00");

            cmoneda = "";
            // Only these four exact currency names get an abbreviation. Any other leaves the
            // abbreviation empty, though the name itself is still printed.
            if(monedapedido=="PESOS") { cmoneda = "M.N."; }
            if (monedapedido == "Dolares Americanos") { cmoneda = "USD"; }
            if (monedapedido == "Dolares Canadienses") { cmoneda = "CAD"; }
            if (monedapedido == "Euros") { cmoneda = "EU"; }


            // The result reads like "<words> PESOS 01/100 M.N.", in the style of a written check
            // amount.
            ccantidaletre = ccantidaletre + " " + monedapedido + " " + cdecimales + "/100 " + cmoneda;



            // In the totals table, labels and values alternate across two columns, so each line
            // adds a pair of cells. The optional pairs appear only for positive amounts.
            table.AddCell(addCell(table, "Partidas:  ", 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, partidas.ToString(), 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, "Importe:  ", 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, string.Format("{0:n}",precio3), 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, "IVA : ", 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, string.Format("{0:n}", miivadetallado), 2, 0, 10, "Derecha", 0));
            if (miivaretenido>0)
            {
                table.AddCell(addCell(table, "IVA Retenido : ", 2, 0, 10, "Derecha", 0));
                table.AddCell(addCell(table, string.Format("{0:n}", (miivaretenido)), 2, 0, 10, "Derecha", 0));
            }
            if (miisr > 0)
            {
                table.AddCell(addCell(table, "ISR Retenido (10%): ", 2, 0, 10, "Derecha", 0));
                table.AddCell(addCell(table, string.Format("{0:n}", (miisr)), 2, 0, 10, "Derecha", 0));
            }
            table.AddCell(addCell(table, "Descuento: ", 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, string.Format("{0:n}", descuento), 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, "Total:     ", 2, 0, 10, "Derecha", 0));
            // The Total shown here leaves out margen and mtoseg, which are listed separately
            // below. Gran Total then shows the full amount, for example 222.01 here and 227.01 as
            // Gran Total.
            table.AddCell(addCell(table, string.Format("{0:n}", (total - marga-mseg)), 2, 0, 10, "Derecha", 0));
            if (marga > 0)
            {
                totalsiniva = marga + total;
                table.AddCell(addCell(table, ds.Tables["pedidos"].Rows[0]["marca"].ToString(), 2, 0, 10, "Derecha", 0));
                table.AddCell(addCell(table, string.Format("{0:n}", marga), 2, 0, 10, "Derecha", 0));
            }
            if (mseg > 0)
            {
                totalsiniva = mseg + totalsiniva;
                table.AddCell(addCell(table, ds.Tables["pedidos"].Rows[0]["seglinea"].ToString(), 2, 0, 10, "Derecha", 0));
                table.AddCell(addCell(table, string.Format("{0:n}", mseg), 2, 0, 10, "Derecha", 0));
            }

            if(marga>0 || mseg>0)
            {
                table.AddCell(addCell(table, "Gran Total", 2, 0, 10, "Derecha", 0));
                table.AddCell(addCell(table, string.Format("{0:n}", total), 2, 0, 10, "Derecha", 0));
            }

            
            document.Add(table);

            // The closing single-column table holds free text from the order, the amount in words,
            // the payment terms and the fiscal seals.
            table = new PdfPTable(1);
            table.AddCell(addCell(table,"", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, ds.Tables["pedidos"].Rows[0]["concatena"].ToString(), 2, 1, 10, "Izquierda", 0));
            table.AddCell(addCell(table, ds.Tables["pedidos"].Rows[0]["titulo"].ToString(), 2, 1, 10, "Izquierda", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            


            table.AddCell(addCell(table,ccantidaletre, 2, 0, 10, "Derecha", 0));
            


            table.AddCell(addCell(table, "", 2, 0, 10, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 0, 10, "Derecha", 0));


            table.AddCell(addCell(table,"Forma de Pago:"+formapago+"     ",2,0,10,"Izquierda", 0));
            table.AddCell(addCell(table,"Metodo de Pago:"+ metodopago, 2,0,10, "Izquierda", 0));


            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0));
            table.AddCell(addCell(table, "", 2, 1, 5, "Derecha", 0)); 


            // The QR image is added straight to the document before this table, so it appears
            // above the seal block. It is read from the .jpg next to the PDF, which must exist.
            if (vfactura != "")
            {
                iTextSharp.text.Image rpng = null;
                string rpngfilename;
                rpngfilename = rutaqr;
                rpng = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(rpngfilename));
                rpng.ScaleToFit(148, 84);
                rpng.SpacingBefore = 30f;
                rpng.SpacingAfter = 1f;
                rpng.Alignment = 0;

                document.Add(rpng);
            }


             
            table.AddCell(addCell(table,"Sello Digital del CFDI:",2,0,5,"Izquierda", 0));
            table.AddCell(addCell(table, SelloDigital, 2, 0, 5, "Izquierda", 0));
            table.AddCell(addCell(table,"Sello Digital del SAT:",2,0,5,"Izquierda", 0));
            table.AddCell(addCell(table,SelloDigitalSAT,2,0,5,"Izquierda", 0));
            table.AddCell(addCell(table,"Cadena Original del Complemento de certificacion digital del SAT:",2,0,5,"Izquierda", 0));
            // The certification chain is printed inside "||" delimiters, with its fields joined by
            // "|": timbre version, UUID, emission date, CFDI seal and certificate number.
            table.AddCell(addCell(table, "||" + VersionTimbre + "|" + FolioFiscal + "|" + FechaEmision + "|" + SelloDigital + "|" + NoCertificado + "||", 2, 0, 5, "Izquierda", 0));
            table.AddCell(addCell(table, "No. de Serie de Certificado del SAT:", 2, 0, 5, "Izquierda", 0));
            table.AddCell(addCell(table, NoCertificadoSAT, 2, 0, 5, "Izquierda", 0));
            table.AddCell(addCell(table, "", 2, 0, 5, "Derecha", 0));
            table.AddCell(addCell(table,"Fecha y Hora de Certificacion:",2,0,5,"Izquierda", 0));
            table.AddCell(addCell(table, FechaCertificacion, 2, 0, 5, "Izquierda", 0));
            table.AddCell(addCell(table, "Este Documento Es Una Representacion Impresa De Un CFDI", 2, 0, 5, "Derecha", 0));
            table.AddCell(addCell(table,"EMITIDO POR: SISTEMAS-DEMO    www.sistemas-demo.example",2,0,10,"Derecha", 0));


            document.Add(table);


            // Closing writes out the PDF. It must happen before the file is opened below.
            document.Close();



            // Starts a process on the PDF path to show the file. Close only releases this Process
            // object and leaves the viewer running.
            System.Diagnostics.Process ss = new System.Diagnostics.Process();
            ss.StartInfo.FileName = newFile;
            ss.Start();
            ss.Close();


            MessageBox.Show("proceso finalizado...");
            

        }



        /// <summary>
        /// Records a successful stamp, then prints the invoice; cadena is passed to the XML reader
        /// and to the QR builder. The database records are written first, so when checacuentas
        /// returns false or series 1 is missing, the stamp stays recorded but no PDF is produced.
        /// </summary>
        private void grabadatostimbre(string cadena, double vpartidas, double viva)
        {
            string fechadeldia;
            fechadeldia = DateTime.Now.ToShortDateString();

            // The date is normalized by milibreria.checafechamex, which leaves its result in
            // milibreria.fechamex.
            milibreria.checafechamex(fechadeldia);
            fechadeldia = milibreria.fechamex;

            // The DoEvents calls between the database steps let the form repaint and handle
            // pending messages during this long sequence.
            Application.DoEvents();

            // Marks every row of this invoice for the current user with the UUID and timbrado 'S'.
            milibreria.actualiza("update pedidos set UUID='" + textosql(rutinamodule1.Module1.FolioFiscal) + "',timbrado='S'  where nofactura=" + Convert.ToInt32(factura.Text) + " and " +
                            "usuario='" + textosql(milibreria.Usuario) + "'", "pedidos");
            Application.DoEvents();


            // Logs one stamp used ('Salida') against the invoice and UUID, together with the PAC
            // in use.
            milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values " +
   "('" + textosql(fechadeldia) + "',1,'Salida','" + textosql(factura.Text) + "','" + textosql(rutinamodule1.Module1.FolioFiscal) + "','" + textosql(milibreria.Usuario) + "','" + textosql(milibreria.PAC) + "')");

            Application.DoEvents();

            // actualizar el numero de timbres

            milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + textosql(milibreria.Usuario) + "' and rfc='" + textosql(milibreria.MiRFC) + "'", "empresa");

            // Keeps the on-screen counter in step with the database decrement. Convert.ToInt16
            // throws if the textbox does not hold a number.
            timbres.Text = (Convert.ToInt16(timbres.Text) - 1).ToString();

            if (!checacuentas()) { return; }

           
            // For one specific user, the work order linked to this invoice is also set to
            // TIMBRADO.
            if (milibreria.Usuario == "MIDAVAN")
            {
                milibreria.actualiza("update OrdenTrabajo_priratec set status='TIMBRADO' where facturasis=" + Convert.ToInt32(factura.Text) + "", "OrdenTrabajo_priratec");
            }

            
            Application.DoEvents();

            // The XML is read, then the QR image is built from the same string, then the XML is
            // read again. The QR .jpg must exist before repotransporte embeds it.
            ModuloGenerarCFD.LeerDatosdelxml(cadena);
            CodigoBidimensional(cadena);
            ModuloGenerarCFD.LeerDatosdelxml(cadena);

          

            // The series is fixed at "1", and the same value is passed to the report as tipodoc.
            string vnoserie="1";
            Application.DoEvents();

            DataSet ds = new DataSet();
            ds = milibreria.traedataset("SELECT DISTINCT noserie,descripcion FROM series where noserie=" + vnoserie + "", "series");
            // If series 1 is missing, the method stops without updating the UUID display or
            // printing.
            if (ds.Tables["series"].Rows.Count > 0)
            {
                serietimbre = ds.Tables["series"].Rows[0]["descripcion"].ToString();
                comboseries.Text = ds.Tables["series"].Rows[0]["descripcion"].ToString();
            }
            else
            {
                MessageBox.Show("cuidado favor de seleccionar la factura nuevamente ya que la serie no fue localizada ");
                return;
            }


            ds.Dispose();


            UUID.Text = rutinamodule1.Module1.FolioFiscal;
            timbrado.Text = "Si";

            string newFile = directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";


            // milibreria.ftransporte picks the report layout. repotransporte receives factura.Text
            // as both the order number and vfactura, so the QR is embedded whenever the invoice
            // number is non-empty.
            if (milibreria.ftransporte == false)  reporte(factura.Text, vnoserie, factura.Text);
            else  repotransporte(factura.Text, vnoserie, factura.Text, newFile);

        }


        /// <summary>
        /// Copies a whole file into a new MemoryStream through one read into a buffer the size of
        /// the file. After Write, the returned stream's Position is at its end, so callers must
        /// reset it to 0 before reading. A missing file throws from the FileStream constructor.
        /// </summary>
        private static MemoryStream FileToMemory(string Filename)
        {
            System.IO.FileStream fin = new System.IO.FileStream(Filename, System.IO.FileMode.Open);
            MemoryStream mout = new MemoryStream();
            byte[] bin = new byte[fin.Length - 1 + 1];
            fin.Read(bin, 0, bin.Length);
            fin.Close();
            mout.Write(bin, 0, bin.Length);
            return (mout);
        }








    }
}
