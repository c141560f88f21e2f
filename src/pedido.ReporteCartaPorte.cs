/*
 * Builds a printable PDF of a stamped invoice that carries a carta porte (freight waybill)
 * complement, and opens it when done. Data comes from the order rows in pedidos, the client,
 * company and fiscal-option tables, several SAT catalogs, and, when the order's marca matches a
 * shipment, the route, goods, vehicle, trailer and driver tables. The method works in fixed steps:
 * header grids, one table per item followed by that item's tax tables, the carta porte section,
 * totals with the amount in words, the stamp seals, and an optional promissory note, each added to
 * one iTextSharp Document in that order. It reads stamp values and writes diascredito and usocfdi
 * in the shared rutinamodule1.Module1 fields, and it reads form state such as directorio and
 * factura.Text. Missing data makes it show a MessageBox and return early.
 */
using System;
using System.Data;
using System.Drawing;  
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf; 
using Ionic.Zip;
using rutinamodule1; 

using System.ServiceModel;
using System.Diagnostics.Eventing.Reader;
using System.DirectoryServices.ActiveDirectory;

namespace test2
{
    public partial class pedido : Form
    {
        /// <summary>
        /// nopedido is placed unquoted into the pedidos and pedido_extension queries and printed
        /// after "Factura ", so it must be numeric text. The output file name comes from
        /// factura.Text, not from nopedido.
        /// </summary>
        private void reporteCP(string nopedido, string tipodoc, string vfactura)
        {
            string resultado = "";
            milibreria.imprimelogo = true;
            int npartida, npartida2;
            // Every row for this invoice number and user is one line item. They are ordered by id
            // so items print in the order they were stored. Header-level values such as moneda,
            // metodopago, the retention totals and marca are read from row 0 only.
            DataSet chdatos = milibreria.traedataset("select * from pedidos where nofactura=" + nopedido + " and usuario='" + milibreria.Usuario + "' order by id", "pedidos");
            // With no rows the method returns before any file is created, so an earlier PDF with
            // the same name is left as it is.
            if (chdatos.Tables["pedidos"].Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos del pedido..");
                return;
            }
            npartida = chdatos.Tables["pedidos"].Rows.Count;
            // activootimbrado equal to "C" later adds the CANCELADA row to the header, and
            // monedapedido picks the currency suffix of the amount in words.
            activootimbrado = chdatos.Tables["pedidos"].Rows[0]["timbrado"].ToString();
            monedapedido = chdatos.Tables["pedidos"].Rows[0]["moneda"].ToString();
            // The order's credit days go into the shared Module1 field, which is printed in the
            // header's CondicionesDePago cell. This is separate from the client's credit days read
            // further down.
            rutinamodule1.Module1.diascredito = chdatos.Tables["pedidos"].Rows[0]["diascred"].ToString();
            string diascredito = "";
            DataTable chdatos2 = new DataTable();
             
           
                // Clients whose RFC starts with XEXX also get filtered by nocli, which picks one
                // client among rows that share that RFC. Substring(0, 4) needs an RFC of at least
                // four characters and throws ArgumentOutOfRangeException otherwise.
                if (chdatos.Tables["pedidos"].Rows[0]["rfc"].ToString().Substring(0, 4) == "XEXX")
                {
                    chdatos2 = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + chdatos.Tables["pedidos"].Rows[0]["rfc"].ToString() + "' and  nocli=" + chdatos.Tables["pedidos"].Rows[0]["nocliente"].ToString() + " and usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes);
                }
                else
                    chdatos2 = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + chdatos.Tables["pedidos"].Rows[0]["rfc"].ToString() + "' and usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes);
            
          
           
            // Every later client block reads chdatos2.Rows[0], so a missing client stops the
            // report here, before the PDF file is opened.
            if (chdatos2.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos del cliente.." + chdatos.Tables["pedidos"].Rows[0]["nocliente"].ToString());
                return;
            }
            // The client's own credit days, kept apart from Module1.diascredito. They feed the
            // "Condiciones Pago" cell and the due date of the promissory note.
            diascredito = chdatos2.Rows[0]["diascred"].ToString();
            string fi,path2;
            // The PDF path is directorio + DirDatos + "\\" + SerieEmpresa + the invoice number
            // padded to six digits. For example factura.Text "42" with series "F" gives
            // F000042.pdf. Convert.ToInt32 throws FormatException if the text box is not numeric.
            fi = directorio + milibreria.DirDatos + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", System.Convert.ToInt32(factura.Text)) + ".pdf";

            path2 = directorio + milibreria.DirDatos + "\\logo2.jpg";
            // The logo file is checked before the writer is created, so a missing logo never
            // leaves an empty or half-written PDF behind.
            if (!File.Exists(path2))
            {
                MessageBox.Show("No existe el logo2..");
                return;
            }
             

            int i, j, k, h, qcpartes;
            // Letter page with zero left and right margins and 10-point top and bottom margins, so
            // each table's 550-point or default width sets the printed width.
            Document doc = new Document(iTextSharp.text.PageSize.Letter, 0, 0, 10, 10);
             
              
            string path;
            path = directorio + milibreria.DirDatos + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", System.Convert.ToInt32(factura.Text)) + ".jpg";
            // FileMode.Create truncates or replaces an existing file. If the PDF is still open in
            // a viewer, the FileStream constructor throws and the catch tells the user to close it
            // and rerun.
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fi, FileMode.Create));
                writer.CloseStream = true; // el documento cierra el escrito al final (doc.Close)
                }
            catch (Exception e9)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }
            
            // Open has to follow PdfWriter.GetInstance and come before any Add, because iTextSharp
            // only writes content to a document that has a writer attached and is open.
            doc.Open();
            PdfPTable tabla = new PdfPTable(1);
            tabla.HorizontalAlignment = 0;
            tabla.TotalWidth = 550F;
            tabla.LockedWidth = true;

            // impresionlogo is set to "SI" just before the test, so the logo is always drawn.
            impresionlogo = "SI";
            if (impresionlogo == "SI")
            {
                iTextSharp.text.Image logo2 = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(path2));
                // Absolute coordinates are in points from the bottom-left corner. On a 792-point
                // Letter page, y = 700 with a 90-point height puts the logo in the top-left
                // corner, beside the header grid.
                logo2.SetAbsolutePosition(10, 700);
                logo2.ScaleAbsoluteWidth(140);
                logo2.ScaleAbsoluteHeight(90); 
                doc.Add(logo2);
            }


            // The header grid has three columns in a 1:2:2 ratio, and every branch below adds
            // cells in groups of three. iTextSharp leaves an unfinished last row of a PdfPTable
            // out of the output.
            tabla = new PdfPTable(3);
            float[] widthssc = new float[] { 100, 200, 200 };
            tabla.SetWidths(widthssc);
            // dec is the two-decimal precision used for every Math.Round on amounts below.
            int dec = 2;
            // A cancelled invoice gets an extra first row reading "FACTURA: CANCELADA".
            if (activootimbrado == "C")
            {
                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("FACTURA:  ", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("CANCELADA", 2, 0, 8, "Izquierda", 0));
            }


            DataTable tablepedx = milibreria.readdataset("select * from pedido_extension where nopedido=" + nopedido + " and usuario='" + milibreria.Usuario + "'", "pedido_extension");
            string tablepede = "";
            if (tablepedx.Rows.Count > 0)
            {
                tablepede = tablepedx.Rows[0]["linea1"].ToString();
            }
            chdatos.Dispose();
            DataTable chdatos1 = new DataTable();
            // The company record for the current user supplies the issuer's name, RFC and address.
            // Rows[0] is read without a count check, so a company row is required.
            chdatos1 = milibreria.readdataset("select * from empresa where usuario='" + milibreria.Usuario + "'", "empresa");
           

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["razonsocial"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Factura " + nopedido, 2, 0, 8, "Izquierda", 0));
            DataTable tablerel = new DataTable();
            string uuidrel = "";
            
            // The related-UUID row is looked up by the form's factura.Text rather than by
            // nopedido, and is printed only when one exists.
            tablerel = milibreria.readdataset("select * from uuidrel where nofactura=" + factura.Text, "uuidrel");
            if (tablerel.Rows.Count > 0)
            {
                uuidrel = tablerel.Rows[0]["uuid"].ToString();
                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("UUID Relacionado", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2(uuidrel, 2, 0, 8, "Izquierda", 0));
            }



            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("No. de Serie de Certificado del CSD:", 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["direccion"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.NoCertificado , 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["Colonia"].ToString()+" "+chdatos1.Rows[0]["ciudad"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Fecha y Hora de Emision:",  2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["estado"].ToString() + " " + chdatos1.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.FechaEmision, 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["telefonos"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Folio Fiscal:" , 2, 0, 8, "Izquierda", 0));

            DataTable tabla67 = new DataTable();
          
            // The regime description is looked up from the shared Module1.REGIMENFISCAL code. If
            // the catalog has no match, only the code is printed.
            tabla67 = milibreria.readdataset2("select * from regimen_fiscal where c_regimenfiscal='"+rutinamodule1.Module1.REGIMENFISCAL +"'","",2);
            string regimenfiscal = "";
            if (tabla67.Rows.Count > 0)
                regimenfiscal = tabla67.Rows[0]["descripcion"].ToString();
            tabla67.Dispose();

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("Regimen Fiscal: "+rutinamodule1.Module1.REGIMENFISCAL+"  "+ regimenfiscal, 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.EmisorUUID, 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            DataTable tabla66 = new DataTable();
            // Without an opcionesfe row there is no place of issue, so the report stops here.
            tabla66 = milibreria.readdataset("select * from opcionesfe where usuario='" + milibreria.Usuario + "'", "opcionesfe");
            if (tabla66.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado lugar de expedicion no definido!");
                tabla66.Dispose();
                return;
            }
            // This cell and the next complete the row that the blank cell above started, which
            // keeps the three-column grid whole.
            tabla.AddCell(milibreria.addCell2("Lugar Expedicion:" + tabla66.Rows[0]["lugardeexpedicion"].ToString() , 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("CondicionesDePago:" + rutinamodule1.Module1.diascredito + " Dias", 2, 0, 8, "Izquierda", 0));
            tabla66.Dispose();


            doc.Add(tabla);
             

            // The receiver block uses two equal columns. Cells are added in pairs, with a blank
            // right-hand cell where there is nothing to show.
            tabla = new PdfPTable(2);
            widthssc = new float[] { 350, 350 };
            tabla.SetWidths(widthssc);
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2( chdatos2.Rows[0]["nombre"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("RFC " + chdatos2.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            // A positive marcanum is the id of an alternate address in clientes_ex. If that id has
            // no row, or marcanum is not positive, the client's own address is printed instead.
            if (milibreria.retornaentero64(chdatos.Tables["pedidos"].Rows[0]["marcanum"].ToString()) > 0)
            {
                long vidx = milibreria.retornaentero64(chdatos.Tables["pedidos"].Rows[0]["marcanum"].ToString());
                DataTable cliex = milibreria.readdataset("select * from " + milibreria.clientes_ex+ " where id=" + vidx, milibreria.clientes_ex);
                if (cliex.Rows.Count > 0)
                {
                    tabla.AddCell(milibreria.addCell2(cliex.Rows[0]["direccion"].ToString() + " " + cliex.Rows[0]["colonia"].ToString() + ", " + cliex.Rows[0]["ciudad"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(cliex.Rows[0]["estado"].ToString() + " " + cliex.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                }
                else
                {
                    tabla.AddCell(milibreria.addCell2(chdatos2.Rows[0]["direccion"].ToString() + " " + chdatos2.Rows[0]["colonia"].ToString() + ", " + chdatos2.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                }
            }
            else
            {
                tabla.AddCell(milibreria.addCell2(chdatos2.Rows[0]["direccion"].ToString() + " " + chdatos2.Rows[0]["colonia"].ToString() + ", " + chdatos2.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            }



            string frt = "";
            // Only the PPD and PUE payment-method codes get a description. Any other code is
            // printed with nothing after it.
            if (chdatos.Tables["pedidos"].Rows[0]["metodopago"].ToString() == "PPD")
                frt = "Pago en parcialidades o diferido";
            if (chdatos.Tables["pedidos"].Rows[0]["metodopago"].ToString() == "PUE")
                frt = "Pago en una sola exhibición";
                        
            tabla.AddCell(milibreria.addCell2("Metodo de Pago:" + chdatos.Tables["pedidos"].Rows[0]["metodopago"].ToString() + " "+frt, 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("Moneda:" + chdatos.Tables["pedidos"].Rows[0]["moneda"].ToString(), 2, 0, 8, "Izquierda", 0));

            tabla67 = new DataTable();
            // The payment-form description comes from the formapago33 catalog. An unknown code
            // stops the report.
            tabla67 = milibreria.readdataset2("select clave,descripcion from formapago33 where clave='"+ chdatos.Tables["pedidos"].Rows[0]["formapago"].ToString()+"'", "formapago33",2);
            if (tabla67.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado la forma de pago no se encuentra en la tabla");
                tabla67.Dispose();
                return;
            }
            tabla.AddCell(milibreria.addCell2("Forma de Pago:" + chdatos.Tables["pedidos"].Rows[0]["formapago"].ToString()+" "+ tabla67.Rows[0]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("Tipo Cambio:" + chdatos.Tables["pedidos"].Rows[0]["paridad"].ToString(), 2, 0, 8, "Izquierda", 0));
            string tipocomprobante = "";
            // A qserie of 1 prints as I:Ingreso and 2 as E:Egreso. Any other value leaves the
            // voucher type blank.
            if (chdatos.Tables["pedidos"].Rows[0]["qserie"].ToString() == "1")
                tipocomprobante = "I:Ingreso";
            if (chdatos.Tables["pedidos"].Rows[0]["qserie"].ToString() == "2")
                tipocomprobante = "E:Egreso";
            tabla.AddCell(milibreria.addCell2("Tipo de Comprobante:" + tipocomprobante, 2, 0, 8, "Izquierda", 0));
            
            tabla.AddCell(milibreria.addCell2("Condiciones Pago:" + diascredito , 2, 0, 8, "Izquierda", 0));
            
           
            // The order's CFDI use code is stored in the shared Module1.usocfdi before the catalog
            // lookup. The next lookup reads Rows[0] directly, so the code must exist in the
            // usocfdi catalog.
            rutinamodule1.Module1.usocfdi = chdatos.Tables["pedidos"].Rows[0]["usocfdi"].ToString();

            tabla67 = milibreria.readdataset2("select clave,descripcion from usocfdi where clave='" + rutinamodule1.Module1.usocfdi+"'", "usocfdi",2);
           

            tabla.AddCell(milibreria.addCell2("Uso CFDI:" + chdatos.Tables["pedidos"].Rows[0]["usocfdi"].ToString()+":"+ tabla67.Rows[0]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 0));
           


            tabla.AddCell(milibreria.addCell2("No. OC" + chdatos.Tables["pedidos"].Rows[0]["serie"].ToString(), 2, 0, 8, "Izquierda", 0));
            
            
            tabla.AddCell(addCell(tabla, "Ver:" + rutinamodule1.Module1.VersionTimbre, 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(addCell(tabla, "Regimen Fiscal Receptor:" + rutinamodule1.Module1.RegimenFiscalReceptor, 2, 0, 8, "Izquierda", 0));
            tabla67.Dispose();

            // Six blank cells form three empty rows of spacing before the item table.
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            string noOC;
            noOC = chdatos.Tables["pedidos"].Rows[0]["noserie"].ToString();

            doc.Add(tabla);

            // The item header has nine columns with relative widths that sum to 380. Each item row
            // below uses the same widths so the columns line up.
            tabla = new PdfPTable(9);


            int tamanoletra = 6;
            int configx = 9;
            
            widthssc = new float[] { 30, 120, 20, 25, 35, 35, 35, 35 ,35 };
            tabla.SetWidths(widthssc);
            

            
            tabla.AddCell(milibreria.addCell2("CODIGO", 1, 3, tamanoletra, "Centro", 0));
            tabla.AddCell(milibreria.addCell2("DESCRIPCION", 1, 3, tamanoletra, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("U.M.", 1, 3, tamanoletra, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("CANTIDAD", 1, 3, tamanoletra, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("PRECIO", 1, 3, tamanoletra, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("SUBTOTAL", 1, 3, tamanoletra, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("PROD/SERV", 1, 0, tamanoletra, "Centro", 1));
            tabla.AddCell(milibreria.addCell2("CLAVE DE MEDIDA", 1, 0, tamanoletra, "Centro", 1));
            tabla.AddCell(milibreria.addCell2("OBJ IMP", 1, 0, tamanoletra, "Centro", 1));

            doc.Add(tabla);
            
            // acumulador sums unrounded price × quantity for the "Importe" total. iiva builds the
            // IVA total. g counts items. precio2 sums rounded price × quantity but is later
            // replaced by the rounded acumulador.
            double precio1 = 0.00, ppi = 0.00, precio2 = 0.00, precio3 = 0.00, sub2 = 0.00, iva2 = 0.00, iva7 = 0.00, subc = 0.00;
            double gt, x2 = 0, g = 0;
            double acumulador = 0, unitario;
            double unitario2;
            string ctd, pu, s;
            double qcanti, iiva = 0;
            double descuento = 0.0, vunit = 0.0, vunit2;
            // The discount, retained IVA and retained ISR totals are read from the first order row
            // only, not summed over the items.
            precio3 = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["precio3"].ToString());
            double ivaretenido = 0, isr = 0, totaldoc = 0;

            ivaretenido = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["ivaretenido"].ToString());
            isr = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["isrretenido"].ToString());

            // This flag marks whether the first item has already been folded into iiva, because
            // the first item takes a different path in the IVA sum.
            bool iva2primero = false;
            DataTable tablex = new DataTable();
            for (npartida2 = 0; npartida2 < npartida; npartida2++)
            {
         
                // Each item gets its own nine-column table, so its optional tax tables can be
                // added directly after it.
                tabla = new PdfPTable(9);
                widthssc = new float[] { 30, 120, 20, 25, 35, 35, 35, 35,35 };

                tabla.SetWidths(widthssc);

                // vunit2 keeps the unrounded unit price for acumulador, while precio1 is rounded
                // to two decimals for display and the subtotal. For example 10.456 becomes 10.46.
                precio1 = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["precio1"].ToString());
                vunit2 = precio1;
                precio1 = System.Math.Round(precio1, dec);
                ctd = string.Format("{0:n}", precio1);
                
                // pu holds the quantity text and ctd the price text. They fill the CANTIDAD and
                // PRECIO cells in that order.
                qcanti = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["cantidad"].ToString());
                unitario2 = qcanti;
                pu = string.Format("{0:n}", System.Math.Round(qcanti, dec));
                
                // The item's iva column is used as a multiplier, so it is expected as a fraction
                // such as 0.16. descuentodiva is subtracted from the line amount.
                iva2 = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["iva"].ToString());
                descuento = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["descuentodiva"].ToString());
                
                // Both paths add subc × iva2 for the item. On the first item iiva is still 0, so
                // (0 + subc) × iva2 equals subc × iva2. For example price 10.46, quantity 3 and
                // discount 1.38 give subc 30.00, and at 0.16 iva7 and the iiva share are 4.80.
                if (iva2primero == true)
                {
                    subc = precio1 * qcanti - descuento ;
                    iva7 = subc * iva2;
                    iiva += subc * iva2;

                }
                else
                {
                    subc = precio1 * qcanti - descuento;
                    iiva += subc;
                    iiva *= iva2;
                    iva7 = subc * iva2;
                    iva2primero = true;

                }
                s = string.Format("{0:n}", System.Math.Round(subc, dec));
                // The item's codigo is used as an articul id. If a row is found, its article code
                // and SAT keys are printed; if not, the raw code is shown and the three SAT
                // columns stay blank.
                tablex = milibreria.readdataset("select * from articul where id="+ chdatos.Tables["pedidos"].Rows[npartida2]["codigo"].ToString(),"articul");



                if (tablex.Rows.Count > 0)
                    tabla.AddCell(milibreria.addCell2( tablex.Rows[0]["codigo"].ToString(), 2, 0, 6, "Izquierda", 1));
                else
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["codigo"].ToString(), 2, 0, 6, "Izquierda", 0));

                tablex.Dispose();

                tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["descripcion"].ToString(), 2, 0, 6, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["unidad"].ToString(), 2, 0, 6, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(pu, 2, 0, 6, "Derecha", 1));
                tabla.AddCell(milibreria.addCell2(ctd, 2, 0, 6, "Derecha", 1));
                tabla.AddCell(milibreria.addCell2(s, 2, 0, 6, "Derecha", 1));

                tabla.AddCell(milibreria.addCell2(tablex.Rows.Count > 0 ? tablex.Rows[0]["codesersat"].ToString() : "", 2, 0, tamanoletra, "Centro", 1));
                tabla.AddCell(milibreria.addCell2(tablex.Rows.Count > 0 ? tablex.Rows[0]["claveunidad"].ToString() : "", 2, 0, tamanoletra, "Centro", 1));
                tabla.AddCell(milibreria.addCell2(tablex.Rows.Count > 0 ? tablex.Rows[0]["c_objetoimp"].ToString() : "", 2, 0, tamanoletra, "Centro", 1));

                doc.Add(tabla);

                // After the row is added, the accumulators take this item: unrounded 10.456 × 3 =
                // 31.368 goes into acumulador, and g counts one more item.
                acumulador += vunit2 * unitario2;
                x2 += ((precio1 * unitario2) * iva2);
                precio2 += (precio1 * unitario2);
                g++;
                // Only items whose article has impuesto "002" get an IVA transfer table. It shows
                // the line subtotal as the base, the raw iva column as the rate and the unrounded
                // iva7 as the amount.
                if (tablex.Rows.Count > 0 && tablex.Rows[0]["impuesto"].ToString() == "002")
                {
                    tabla = new PdfPTable(6);
                    widthssc = new float[] { 40, 40, 40, 40, 40, 40 };
                    tabla.SetWidths(widthssc);
                    tabla.AddCell(milibreria.addCell2("IMPUESTO", 1, 3, 5, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2("TIPO", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("BASE", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("T FACTOR", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("TASA CUOTA", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("IMPORTE", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("IVA", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2("TRASLADO", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(s, 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["tipofactor"].ToString(), 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["iva"].ToString(), 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(iva7.ToString(), 2, 0, 5, "Centro", 1));

                    doc.Add(tabla);
                }
                // The ISR retention table appears when the item's isrretenido is positive.
                // line_desc is treated as a percentage, so subc 1000.00 with line_desc 1.25 gives
                // 12.50.
                if (milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["isrretenido"].ToString()) > 0)
                {
                    tabla = new PdfPTable(6);
                    widthssc = new float[] { 40, 40, 40, 40, 40, 40 };
                    tabla.SetWidths(widthssc);
                    tabla.AddCell(milibreria.addCell2("IMPUESTO", 1, 3, 5, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2("TIPO", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("BASE", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("T FACTOR", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("TASA CUOTA", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("IMPORTE", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("ISR", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2("RETENCION", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(s, 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["tipofactor"].ToString(), 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["line_desc"].ToString(), 2, 0, 5, "Centro", 1));
                    double importeisrret = subc * (milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["line_desc"].ToString()) / 100);
                    tabla.AddCell(milibreria.addCell2(string.Format("{0:n}",System.Math.Round(importeisrret, dec)), 2, 0, 5, "Centro", 1));
                    doc.Add(tabla);
                }
                // The IVA retention table shows the item's isr column as the rate and its
                // ivaretenido column as the amount, both printed as stored.
                if (milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[npartida2]["ivaretenido"].ToString()) > 0)
                {
                    tabla = new PdfPTable(6);
                    widthssc = new float[] { 40, 40, 40, 40, 40, 40 };
                    tabla.SetWidths(widthssc);
                    tabla.AddCell(milibreria.addCell2("IMPUESTO", 1, 3, 5, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2("TIPO", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("BASE", 1, 3, 5, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("T FACTOR", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("TASA CUOTA", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("IMPORTE", 1, 3, 5, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2("IVA", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2("RETENCION", 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(s, 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["tipofactor"].ToString(), 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["isr"].ToString(), 2, 0, 5, "Centro", 1));
                    tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[npartida2]["ivaretenido"].ToString(), 2, 0, 5, "Centro", 1));
                    doc.Add(tabla);
                }
                 
              
            }
            subc = (precio2) * (0.16);
            // The IVA shown in the totals is iiva, the sum of each item's (rounded price ×
            // quantity − discount) × rate, which replaces the x2 value built in the loop.
            x2 = iiva;
            double gtivaret = 0;
            // The iva4 column of the first row holds an extra IVA retention that is subtracted
            // from the total and printed as its own line.
            if (milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["iva4"].ToString()) > 0)
            {
                gtivaret = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["iva4"].ToString());
            }
             
            string coniva = "100";
            DataTable unidades = new DataTable();
            DataTable rutas = new DataTable();
            // DoEvents lets the form repaint and handle input before the carta porte queries run.
            System.Windows.Forms.Application.DoEvents();
            // The order's marca is matched against cartaporte.shipment, joined to its
            // origin/destination row through noruta. The whole carta porte section is printed only
            // when that shipment exists.
            unidades = milibreria.readdataset("select * from cartaporte,dirc_origen_destino where cartaporte.noruta=dirc_origen_destino.id and cartaporte.shipment='" + chdatos.Tables["pedidos"].Rows[0]["marca"].ToString()+"'", "");
            if (unidades.Rows.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                // rutas is the route plan for the same shipment. It supplies the vehicle number,
                // trailer and driver email used further down.
                rutas = milibreria.readdataset("select * from planeacion_rutas where shipment='" + unidades.Rows[0]["shipment"].ToString() + "'", "");
                if (rutas.Rows.Count == 0)
                {
                    MessageBox.Show("cuidado la planeacion de rutas no se localizo!"+unidades.Rows[0]["noruta"].ToString()+" se toma temporal la unidad 100!!!");
                }
                tabla = new PdfPTable(1);
                widthssc = new float[] { 100 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("Detalle del complemento CARTA PORTE", 1, 3, 10, "Centro", 0));
                doc.Add(tabla);
                tabla = new PdfPTable(3);
                widthssc = new float[] { 300, 300, 300 };
                tabla.SetWidths(widthssc);

                tabla.AddCell(milibreria.addCell2("Medio de transporte", 1, 3, 10, "Centro", 0));
                tabla.AddCell(milibreria.addCell2("Transporte Internacional", 1, 3, 10, "Centro", 0));
                tabla.AddCell(milibreria.addCell2("IDCCP", 1, 3, 10, "Centro", 0));

                tabla.AddCell(milibreria.addCell2("01 - Autotransporte Federal", 2, 0, 8, "Centro", 1));
                tabla.AddCell(milibreria.addCell2("NO", 2, 0, 8, "Centro", 1));
                // A fresh GUID has its first three characters replaced by "CCC", which keeps the
                // 36-character length. A new value is generated each time the report runs, so two
                // printings of the same invoice show different IDCCP values.
                Guid obj = Guid.NewGuid();
                string temagu;
                temagu = obj.ToString();
                temagu = "CCC"+temagu.Substring(3,temagu.Length-3);
                tabla.AddCell(milibreria.addCell2(temagu, 2, 0, 8, "Centro", 1));

                doc.Add(tabla);

                tabla = new PdfPTable(2);
                widthssc = new float[] { 500,500 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("Origen:", 2, 0, 8, "Centro", 1));
                tabla.AddCell(milibreria.addCell2("Destino:", 2, 0, 8, "Centro", 1));

                // Only the first ten characters of the stored date's text are kept, followed by
                // the separate time column. The text must be at least ten characters long or
                // Substring throws.
                tabla.AddCell(milibreria.addCell2("Fecha y Hora Salida:" +unidades.Rows[0]["salida"].ToString().Substring(0,10)+" "+ unidades.Rows[0]["horasalida"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2("Fecha y Hora Llegada:" + unidades.Rows[0]["llegada"].ToString().Substring(0, 10)+" "+ unidades.Rows[0]["horallegada"].ToString(), 2, 0, 8, "Izquierda", 1));

                // Each pair of cells puts an origin field (o_) on the left and the matching
                // destination field (d_) on the right.
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_name1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_name1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_dir1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_dir1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_num1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_num1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_colonia1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_colonia1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_cp1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_cp1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_edo1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_edo1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_ciudad1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_ciudad1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["o_pais1"].ToString(), 2, 0, 8, "Izquierda", 1));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["d_pais1"].ToString(), 2, 0, 8, "Izquierda", 1));
                
                doc.Add(tabla);


                tabla = new PdfPTable(1);
                widthssc = new float[] { 100 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("Detalle de mercancias", 1, 3, 10, "Centro", 0));
                doc.Add(tabla);

                // The goods table has six columns. Hazardous material is always printed as "NO"
                // and value as "0", whatever the item row holds.
                tabla = new PdfPTable(6);
                widthssc = new float[] { 80, 30, 30, 40, 40, 20 };
                tabla.SetWidths(widthssc);
                    
                    tabla.AddCell(milibreria.addCell2("Bienes Transportados", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Clave Unidad", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Cantidad", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Tipo Material Peligroso", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Peso Bruto", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Valor", 1, 3, 8, "Izquierda", 0));
                DataTable mtl = new DataTable();
                // The goods come from cartaporte_item for the route's shipment, ordered by
                // renglon. With none, the report stops before adding the table.
                mtl = milibreria.readdataset("select * from cartaporte_item where shipment='" + rutas.Rows[0]["shipment"].ToString()+ "' order by renglon", "");
                if (mtl.Rows.Count == 0)
                {
                    MessageBox.Show("Cuidado no hay partidas de carta porte!!!");
                    return;
                }
                // Each goods row adds six data cells and then six blank cells, which gives a blank
                // spacer row after every item.
                for (int iz =0; iz<mtl.Rows.Count; iz++){
                    tabla.AddCell(milibreria.addCell2(mtl.Rows[iz]["Bienes"].ToString() + " "+mtl.Rows[iz]["Descripcion"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(mtl.Rows[iz]["Clave"].ToString() , 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(mtl.Rows[iz]["Cantidad"].ToString() , 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("NO" , 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(mtl.Rows[iz]["Peso"].ToString() + " Kg." , 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("0", 2, 0, 8, "Izquierda", 0));

                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                }

                mtl.Dispose();

                doc.Add(tabla);
                // A three-column summary with currency, total distance in km, and the shipment
                // number as the observation.
                tabla = new PdfPTable(3);
                widthssc = new float[] { 100, 100, 100 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("Moneda", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Total Distancia Recorrida", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Observaciones", 1, 3, 8, "Izquierda", 0));
                
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["moneda"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["distrec1"].ToString()+ " Km.", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2(unidades.Rows[0]["shipment"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
               
                doc.Add(tabla);

                tabla = new PdfPTable(1);
                widthssc = new float[] { 100 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("AutoTransporte Federal", 1, 3, 10, "Centro", 0));
                doc.Add(tabla);

                // The vehicle table always has its eight headers. The data row appears only when
                // unidades and poliza_seguro have a joined row for the route's vehicle number.
                tabla = new PdfPTable(8);
                widthssc = new float[] { 80, 40 , 50,40,40,40,40,30 };
                tabla.SetWidths(widthssc);
                
                tabla.AddCell(milibreria.addCell2("Permiso SCT", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Economico", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Tipo Permiso SCT", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Aseguradora", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Poliza Seguro", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Config Vehicular", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Placas", 1, 3, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Modelo", 1, 3, 8, "Izquierda", 0));

                DataTable unidades2 = new DataTable();
                unidades2 = milibreria.readdataset("select * from unidades,poliza_seguro where unidades.noeconomico=poliza_seguro.noeconomico and unidades.noeconomico='" + rutas.Rows[0]["noeconomico"].ToString()+"'", "");

                if (unidades2.Rows.Count > 0)
                {

                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["permisosct"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(rutas.Rows[0]["noeconomico"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["permisosct2"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["aseguradora"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["poliza1"].ToString()+" inciso"+unidades2.Rows[0]["inciso1"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["configvehicular"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["placas"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["modelo"].ToString(), 2, 0, 8, "Izquierda", 0));
                }
                doc.Add(tabla);

                // The route plan is read again to test for a trailer number. The trailer's plates
                // and subtype come from unidades and stay blank if the trailer is not found there.
                unidades2 = milibreria.readdataset("select * from planeacion_rutas where shipment='" + unidades.Rows[0]["shipment"].ToString() + "'", "");
                if (unidades2.Rows[0]["remolque"].ToString().Length>0)
                {
                    tabla = new PdfPTable(3);
                    widthssc = new float[] { 35,35,35 };
                    tabla.SetWidths(widthssc);
                    tabla.AddCell(milibreria.addCell2("Remolque 1 No. Eco", 1, 3, 8, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2("Remolque 1 SAT", 1, 3, 8, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2("Placa", 1, 3, 8, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2(unidades2.Rows[0]["remolque"].ToString(), 2, 0, 8, "Centro", 0));
                    DataTable unidades3 = milibreria.readdataset("select * from unidades where unidades.noeconomico='" + rutas.Rows[0]["remolque"].ToString() + "'", "");
                    string placarem="";
                    string subtiporem="";
                    if (unidades3.Rows.Count > 0)
                    {
                        placarem = unidades3.Rows[0]["placas"].ToString();
                        subtiporem = unidades3.Rows[0]["subtiporem"].ToString();
                    }
                    tabla.AddCell(milibreria.addCell2(subtiporem, 2, 0, 8, "Centro", 0));
                    tabla.AddCell(milibreria.addCell2(placarem, 2, 0, 8, "Centro", 0));
                    doc.Add(tabla);
                }
                tabla = new PdfPTable(1);
                widthssc = new float[] { 100 };
                tabla.SetWidths(widthssc);
                tabla.AddCell(milibreria.addCell2("Figuras de transporte", 1, 3, 10, "Centro", 0));
                doc.Add(tabla);
                DataTable chofer = new DataTable();
                // The driver is found by joining driverlicense to nom_empleados on RFC and
                // filtering on the route's operator email. With no match, only the section title
                // is printed.
                chofer = milibreria.readdataset("select * from driverlicense,nom_empleados where driverlicense.rfc=nom_empleados.rfc and nom_empleados.email = '" + rutas.Rows[0]["email_operador"].ToString() + "'", "");
                if (chofer.Rows.Count > 0)
                {

                    tabla = new PdfPTable(5);
                    widthssc = new float[] { 200, 400, 200, 150, 200 };
                    tabla.SetWidths(widthssc);
                    tabla.AddCell(milibreria.addCell2("RFC", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Nombre", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Licencia", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("C.P.", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("Tipo Figura", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(chofer.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(chofer.Rows[0]["nombre"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(chofer.Rows[0]["license"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2(chofer.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("01-Operador", 2, 0, 8, "Izquierda", 0));

                    // Ten empty cells form two blank spacer rows under the driver's row.
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    tabla.AddCell(milibreria.addCell2("", 1, 3, 8, "Izquierda", 0));
                    doc.Add(tabla);
                }
            }

            tabla = new PdfPTable(6);
            widthssc = new float[] { 40, 40, 40, 40, 40, 40 };
            tabla.SetWidths(widthssc);

            // The totals table pairs a right-aligned label with its value in two columns.
            tabla = new PdfPTable(2);
            iva7 = System.Math.Round(iiva, dec);


            tabla.AddCell(milibreria.addCell2("Partidas:  ", 2, 0, 8, "Derecha", 0));
            g = System.Math.Round(g, dec);
            tabla.AddCell(milibreria.addCell2(g.ToString(), 2, 0, 8, "Derecha", 0));

            tabla.AddCell(milibreria.addCell2("Importe:  ", 2, 0, 8, "Derecha", 0));
            // Importe is rounded from the unrounded acumulador, so it can differ from the sum of
            // the printed line subtotals. For example 10.456 × 3 gives 31.37 here, while the line
            // subtotal built from 10.46 shows 31.38 before any discount.
            precio2 = System.Math.Round(acumulador, dec);
            tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", precio2), 2, 0, 8, "Derecha", 0));

            tabla.AddCell(milibreria.addCell2("Descuento: ", 2, 0, 8, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", precio3), 2, 0, 8, "Derecha", 0));
            double gtimp = 0.00;
            // Local taxes for this invoice and user are listed in the totals, and their amounts
            // are summed into gtimp.
            DataTable impuestosloc = milibreria.readdataset("SELECT * FROM ImpuestoLocales where usuario='" + milibreria.Usuario + "' and nofactura=" + factura.Text, "ImpuestoLocales");

            // Only rows 0 to 3 have a branch, so at most four local taxes are printed or
            // subtracted.
            for (int iz = 0; iz < impuestosloc.Rows.Count; iz++)
            {
                if (iz == 0)
                {
                    gtimp += milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString());
                    tabla.AddCell(milibreria.addCell2(impuestosloc.Rows[iz]["descripcion"].ToString(), 2, 0, 8, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString())), 2, 0, 8, "Derecha", 0));
                }
                if (iz == 1)
                {
                    gtimp += milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString());
                    tabla.AddCell(milibreria.addCell2(impuestosloc.Rows[iz]["descripcion"].ToString(), 2, 0, 8, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString())), 2, 0, 8, "Derecha", 0));
                }
                if (iz == 2)
                {
                    gtimp += milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString());
                    tabla.AddCell(milibreria.addCell2(impuestosloc.Rows[iz]["descripcion"].ToString(), 2, 0, 8, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString())), 2, 0, 8, "Derecha", 0));
                }
                if (iz == 3)
                {
                    gtimp += milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString());
                    tabla.AddCell(milibreria.addCell2(impuestosloc.Rows[iz]["descripcion"].ToString(), 2, 0, 8, "Derecha", 0));
                    tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", milibreria.retornanumero(impuestosloc.Rows[iz]["monto"].ToString())), 2, 0, 8, "Derecha", 0));
                }
            }
            // Total = importe + IVA − retained IVA − retained ISR − discount − iva4 retention −
            // local taxes, rounded to two decimals. For example 100.00 + 16.00 − 0 − 0 − 0 − 4.00
            // − 0 = 112.00.
            iva7 = System.Math.Round(precio2 + x2 - ivaretenido - isr - precio3 - gtivaret - gtimp, dec);
            // The total before margin and insurance is kept here for the "Total:" line, because
            // iva7 goes on to take both surcharges.
            double totalsinmarca = iva7;



            double gt2 = 0;
            // margen and mtoseg from the first order row are surcharges added to the total when
            // positive. Each one is printed with its own label from the marca or seglinea column.
            double vmargen = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["margen"].ToString());
            double vseg = milibreria.retornanumero(chdatos.Tables["pedidos"].Rows[0]["mtoseg"].ToString());
            
            if (vmargen > 0)
            {
                
                iva7 = iva7 + vmargen;
           
            }
            if (vseg > 0)
            {
               
                iva7 = iva7 + vseg;
            
            }

            // The cents are the rounded fractional part × 100. For example 112.35 gives 0.35, then
            // 35, and Convert.ToInt16 rounds to the nearest whole number. Zero becomes the text
            // "00".
            gt = System.Math.Round(iva7 - System.Math.Truncate(iva7), 2 ) * 100;
            j = System.Convert.ToInt16(gt);
            // sx starts as the text that toText returns for the final total, including any
            // surcharges, and the currency wording is added to it below.
            string sx = toText(iva7);

            string decimales;
            if (j == 0)
                decimales = "00";
            else
                decimales = j.ToString();
            string cc1 = "";
            string pesos = "";
            // Only MXN gets the word PESOS and the M.N. suffix. The three named foreign currencies
            // get only a suffix, and any other moneda value leaves both empty.
            if (monedapedido == "MXN")
            {
                cc1 = "M.N.";
                pesos = "PESOS";
            }
            if (monedapedido == "Dolares Americanos")
            {
                cc1 = "USD";
            }
            if (monedapedido == "Dolares Canadienses")
            {
                cc1 = "CAD";
            }
            if (monedapedido == "Euros")
            {
                cc1 = "EU";
            }

            // For MXN with 35 cents, the text from toText is followed by " PESOS 35/100 M.N.".
            // This string is printed in the footer and repeated in the promissory note.
            sx = sx + " "+pesos+" " + decimales + "/100 " + cc1;

            // The IVA line always appears. The retention lines appear only when their amounts are
            // positive.
            tabla.AddCell(milibreria.addCell2("IVA : ", 2, 0, 8, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", x2 ), 2, 0, 8, "Derecha", 0));
            if (ivaretenido > 0)
            {
                tabla.AddCell(milibreria.addCell2("IVA Retenido : ", 2, 0, 8, "Derecha", 0));
                tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", ivaretenido), 2, 0, 8, "Derecha", 0));
            }
            if (isr > 0)
            {
                // The ISR label takes its extra text from the form's isrnew text box, not from the
                // order data.
                tabla.AddCell(milibreria.addCell2("ISR Retenido: " + isrnew.Text , 2, 0, 8, "Derecha", 0));
                tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", isr), 2, 0, 8, "Derecha", 0));
            }
            if (gtivaret > 0)
            {
                tabla.AddCell(milibreria.addCell2("Retencion IVA (4.0%): ", 2, 0, 8, "Derecha", 0));
                tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", gtivaret), 2, 0, 8, "Derecha", 0));
            }
            // "Total:" shows the amount before margin and insurance. The grand total after them is
            // printed below only when either surcharge is positive.
            tabla.AddCell(milibreria.addCell2("Total:     ", 2, 0, 8, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2(string.Format("{0:n}", totalsinmarca), 2, 0, 8, "Derecha", 0));
            if (vmargen > 0)
            {
                gt2 = vmargen + iva7;

                tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[0]["marca"].ToString(), 2, 0, 8, "Derecha", 0));
                tabla.AddCell(addCell(tabla,string.Format("{0:n}", vmargen), 2, 0, 8, "Derecha", 0));
            }

            if(vseg > 0)
            {
                gt2 = vseg + gt2;
                tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[0]["seglinea"].ToString(), 2, 0, 8, "Derecha", 0));
                tabla.AddCell(addCell(tabla,string.Format("{0:n}", vseg), 2, 0, 8, "Derecha", 0));
            }
            // Gran Total prints iva7, which by now already includes the margin and insurance
            // surcharges.
            if (vmargen > 0 || vseg > 0)
            {
                tabla.AddCell(milibreria.addCell2("Gran Total", 2, 0, 8, "Derecha", 0));
                tabla.AddCell(addCell(tabla,string.Format("{0:n}", iva7), 2, 0, 8, "Derecha", 0));
            }

            doc.Add(tabla);

            
            // The footer is a single column holding the order's free-text fields, the amount in
            // words, extension data, seals and the optional promissory note.
            tabla = new PdfPTable(1);
          
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[0]["concatena"].ToString(), 2, 1, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(chdatos.Tables["pedidos"].Rows[0]["titulo"].ToString(), 2, 1, 8, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2(sx, 2, 0, 8, "Derecha", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("",  2, 0, 8, "Derecha", 0));
          
            // Complement details come from pedido_extension, looked up by the first order row's
            // nopedido column, and are printed only when a row exists.
            DataTable tablepedx1 = milibreria.readdataset("select * from pedido_extension where nopedido=" + chdatos.Tables["pedidos"].Rows[0]["nopedido"].ToString() + " and usuario='" + milibreria.Usuario + "'", "pedido_extension");
            if (tablepedx1.Rows.Count > 0)
            {
                tabla.AddCell(milibreria.addCell2("Informacion Complemento:", 2, 0, 8, "Izquierda", 0));

                tabla.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

                tabla.AddCell(milibreria.addCell2("Nopermiso:" + tablepedx1.Rows[0]["nopermiso"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Edo:" + tablepedx1.Rows[0]["edo"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Municipio:" + tablepedx1.Rows[0]["municipio"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Localidad:" + tablepedx1.Rows[0]["localidad"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Colonia:" + tablepedx1.Rows[0]["colonia"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Calle:" + tablepedx1.Rows[0]["calle"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Noext:" + tablepedx1.Rows[0]["noext"].ToString(), 2, 0, 8, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("Cp:" + tablepedx1.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
            }
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("", 2, 1, 5, "Derecha", 0));

            // The CFDI seal, SAT seal, certificate numbers and certification date are read from
            // the shared Module1 fields, so they must already hold this invoice's stamp values
            // when the method runs.
            tabla.AddCell(milibreria.addCell2("Sello Digital del CFDI:", 2, 0, 5, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.SelloDigital, 2, 0, 5, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("Sello Digital del SAT:", 2, 0, 5, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.SelloDigitalSAT, 2, 0, 5, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("Cadena Original del Complemento de certificacion digital del SAT:", 2, 0, 5, "Izquierda", 0));
            // The original string of the certification complement is built from the 1.1 version
            // tag, folio, certification date, a fixed literal, the CFDI seal and the SAT
            // certificate number, separated by "|" and wrapped in "||".
            tabla.AddCell(milibreria.addCell2("||1.1|" + rutinamodule1.Module1.FolioFiscal + "|" + rutinamodule1.Module1.FechaCertificacion + "|SIF0403229F9|" + rutinamodule1.Module1.SelloDigital + "|" + rutinamodule1.Module1.NoCertificadoSAT + "||", 2, 0, 5, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("No. de Serie de Certificado del SAT:", 2, 0, 5, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.NoCertificadoSAT, 2, 0, 5, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Derecha", 0));
            tabla.AddCell(milibreria.addCell2("Fecha y Hora de Certificacion:", 2, 0, 5, "Izquierda", 0));
            tabla.AddCell(milibreria.addCell2(rutinamodule1.Module1.FechaCertificacion, 2, 0, 5, "Izquierda", 0));

            tabla.AddCell(milibreria.addCell2("Este Documento Es Una Representacion Impresa De Un CFDI", 2, 0, 5, "Derecha", 0));

            // The promissory note is added only when the shared milibreria.pagare flag is set.
            if (milibreria.pagare)
            {
                DateTime m;
                // Convert.ToDateTime parses the emission date with the current culture and throws
                // FormatException if the text is not a date.
                m = System.Convert.ToDateTime(rutinamodule1.Module1.FechaEmision);
                string qh;
                qh = string.Format("{0:dddd, MMMM d, yyyy}", m);

                int qd = milibreria.retornaentero(diascredito);

                // The due date is emission plus the client's credit days. For example an emission
                // date with diascredito 30 gives a due date 30 days later, and text that is not
                // numeric goes through retornaentero.
                m = m.AddDays(qd);
                string qh2;
                qh2 = string.Format("{0:dddd, MMMM d, yyyy}", m);

                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                // The face amount is iva7 in default double formatting, not the "{0:n}" format
                // used in the totals, and the same amount appears in words through sx.
                tabla.AddCell(milibreria.addCell2("PAGARE No. " + factura.Text + " BUENO POR " + iva7, 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2(chdatos1.Rows[0]["ciudad"].ToString() + "," + chdatos1.Rows[0]["estado"].ToString() + " A   " + qh, 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("DEBO(EMOS) Y PAGARE(MOS) INCONDICIONALMENTE POR ESTE PAGARE A LA ORDEN DE " + chdatos1.Rows[0]["razonsocial"].ToString(), 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("EN LA CIUDAD DE " + chdatos1.Rows[0]["ciudad"].ToString() + ", " + chdatos1.Rows[0]["estado"].ToString() + " EL DIA " + qh2 + " LA CANTIDAD DE " + sx, 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("VALOR RECIBIDO A MI (NUESTRA) SATISFACCION. DESDE LA FECHA DE VENCIMIENTO DE ESTE DOCUMENTO HASTA EL DIA DE SU LIQUIDACION, CAUSARA INTERESES", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("MORATORIOS AL TIPO DEL 6% (SEIS PORCIENTO) MENSUAL PAGADERO EN ESTA CIUDAD JUNTAMENTE CON EL PRINCIPAL. SIN ENTENDER POR ELLO COMO", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("PROROGA PARA EL PAGO DE SU VENCIMIENTO", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("NOMBRE DEL DEUDOR (SUSCRIPTOR): " + chdatos2.Rows[0]["nombre"].ToString(), 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("DOMICILIO " + chdatos2.Rows[0]["direccion"].ToString() + "  COLONIA " + chdatos2.Rows[0]["colonia"].ToString(), 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("CIUDAD Y ESTADO: " + chdatos2.Rows[0]["ciudad"].ToString() + ", " + chdatos2.Rows[0]["estado"].ToString(), 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("______________________________________", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("FIRMA DEL SUSCRIPTOR", 2, 0, 5, "Izquierda", 0));

                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));
                tabla.AddCell(milibreria.addCell2("", 2, 0, 5, "Izquierda", 0));

            }
            tabla.AddCell(milibreria.addCell2("EMITIDO POR: EVSAREL  www.evsarel.example", 2, 0, 10, "Derecha", 0));


            doc.Add(tabla);
            // Close finishes the PDF, and because CloseStream is true it also closes the
            // FileStream, so the file is complete before it is launched.
            doc.Close();

            Process pk;
            pk = new Process();
            // Starting a Process with the PDF path opens the file in whatever program the system
            // associates with .pdf.
            pk.StartInfo.FileName = fi;
            pk.Start();

            // Close frees this Process object's handle only. The viewer it started keeps running.
            pk.Close();
            rutas.Dispose();
            unidades.Dispose();

            MessageBox.Show("proceso finalizado...");
        }
    }
}
