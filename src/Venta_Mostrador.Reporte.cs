/*
 * Builds a PDF of a stored sale document and then launches it. It reads the order rows for the
 * given number and current user, the client record, an extension row and the company record, and
 * lays them out as a run of iTextSharp tables: header, issuer block, line items with per-item tax
 * detail, totals, and the stamp footer. Data comes from three places: query results from
 * milibreria, the form controls factura and gtot, and static values on Module1 for the folio,
 * seals and certificates. Those Module1 values and the two controls must hold the current document
 * before the call. It also writes the form fields activootimbrado, monedapedido and impresionlogo,
 * and sets milibreria.imprimelogo.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data; 
using System.Drawing;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;


using rutinamodule1; 
using Chilkat; 
namespace test2
{
  public partial class Venta_Mostrador : System.Windows.Forms.Form
  {
     /// <summary>
     /// Renders one order. nopedido must parse as a long or the method stops with a warning.
     /// tipodoc "1" to "4" picks the document label shown in the header. Any non-empty vfactura
     /// makes the method embed the QR image file that sits beside the PDF.
     /// </summary>
     private void reporte(string nopedido, string tipodoc, string vfactura)
     {
      string relleno;
      string valor = "";
      // Set to true on every call, before any check, so the flag stays true even when the method
      // returns early.
      milibreria.imprimelogo = true;
      int i,renglon;
      string lcoment;
      long numeropedido, numerocliente;
      // Each single quote in the user name is doubled so the value can sit inside the quoted SQL
      // string literals of every query below, for example O'Neil becomes O''Neil.
      string usuariosql = (milibreria.Usuario ?? "").Replace("'","''");
      // A non-numeric or empty order number ends here with a warning, before any query runs.
      if(!long.TryParse(nopedido, out numeropedido)) {
          System.Windows.Forms.MessageBox.Show("cuidado nohay datos del pedido..");
          return; }
      // Rows come back ordered by id. That makes Rows[0] a fixed source for the header-level
      // columns (tipo, timbrado, moneda, nocliente, seriefac, totals extras) and keeps the printed
      // line items in id order.
      System.Data.DataSet dataset = milibreria.traedataset("select * from pedidos where nofactura="+numeropedido+" and usuario='"+usuariosql+"' order by id","pedidos");
            // With no matching rows only a warning is shown. No file is created.
            if(dataset.Tables["pedidos"].Rows.Count == 0) {  
               System.Windows.Forms.MessageBox.Show("cuidado nohay datos del pedido.."); }
            else { 
               // The row count is kept as the loop bound for the line-item section.
               renglon = dataset.Tables["pedidos"].Rows.Count;
               // Type "O" on the first row blocks printing with a quote warning. Only the first
               // row's type is checked.
               if(dataset.Tables["pedidos"].Rows[0]["tipo"].ToString()=="O") {
                  dataset.Dispose();
                 System.Windows.Forms.MessageBox.Show("Cuidado este documento no es una factura imprimible es una cotizacion..");
               }
               else {
                 // Stored in form-level fields. activootimbrado drives the cancelled banner below,
                 // and monedapedido drives the currency text in the amount line.
                 activootimbrado = dataset.Tables["pedidos"].Rows[0]["timbrado"].ToString();
                 monedapedido = dataset.Tables["pedidos"].Rows[0]["moneda"].ToString();
                  // If nocliente does not parse, numerocliente becomes 0 and the client query
                  // looks up client 0.
                  long.TryParse(dataset.Tables["pedidos"].Rows[0]["nocliente"].ToString(), out numerocliente);
                  DataSet datos2 = milibreria.traedataset("select * from clientes_admin where nocli="+numerocliente+" and usuario='"+usuariosql+"'","clientes_admin");
                  // The file name is directorio, then the company series, then the invoice number
                  // from the factura control padded to six digits, so 42 gives series000042.pdf.
                  // Convert.ToInt32 throws if the control text is not an integer.
                  string archivofac_pdf = directorio+"\\"+milibreria.SerieEmpresa+string.Format("{0:000000}",Convert.ToInt32(factura.Text))+".pdf";
                  string archivologo = directorio+"\\logo2.jpg";
                  // The QR image is expected under the same base name as the PDF, with a .jpg
                  // extension.
                  string archivoqr = directorio+"\\"+milibreria.SerieEmpresa+string.Format("{0:000000}",Convert.ToInt32(factura.Text))+".jpg";

                  // Letter page with no left or right margin and 20-point top and bottom margins.
                  // The 550-point tables below therefore start at the page's left edge.
                  iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter,0f,0f,20f,20f); 

                  // Creating the FileStream with FileMode.Create fails when the target PDF is held
                  // open by another program. The catch turns that into a message and returns
                  // before doc.Open.
                  try {
                         PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(archivofac_pdf,FileMode.Create)); }
                   catch (Exception ) { 
                                  System.Windows.Forms.MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion "); 
                                  return;  }

                  // The document is opened only after a PdfWriter is bound to it, because
                  // iTextSharp needs a listener before content can be added.
                  doc.Open();
                  PdfPTable datatable = new PdfPTable(1);
                  datatable.HorizontalAlignment = 0;
                  datatable.TotalWidth = 550f;  
                  datatable.LockedWidth = true;  
                  // The flag is set just before it is tested, so the logo is added on every run
                  // that gets this far. File.ReadAllBytes throws if logo2.jpg is missing from
                  // directorio.
                  impresionlogo = "SI";
                  if(impresionlogo=="SI")
                  {
                      iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(archivologo));
                      // Absolute positions are in points from the page's bottom-left corner, so
                      // the logo sits near the top-left of the letter page. The image is stretched
                      // to the given width and height regardless of its own proportions.
                      img.SetAbsolutePosition(10,700);
                      img.ScaleAbsoluteWidth(140); 
                      img.ScaleAbsoluteHeight(90);
                      doc.Add(img); 
                  }                  
                 
                  // The QR image is drawn at a fixed spot on the right side. It must already exist
                  // on disk, because ReadAllBytes throws otherwise.
                  if(vfactura!="") {
                       iTextSharp.text.Image img2 = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(archivoqr));
                       img2.SetAbsolutePosition(420,590);
                       img2.ScaleAbsoluteWidth(100); 
                       img2.ScaleAbsoluteHeight(70);
                       doc.Add(img2); 

                   } 

                  // Header grid of three columns, 80/150/150 as relative widths. Each group of
                  // three cells is a blank spacer followed by a left value and a right value.
                  datatable = new PdfPTable(3);
                  float[] widths = new float[] { 80f, 150f,150f};
                  datatable.SetWidths(widths);
                  // A timbrado value of "C" on the first order row adds a "FACTURA: CANCELADA" row
                  // above the normal header.
                  if(activootimbrado=="C") {
                     datatable.AddCell(addCell(datatable,"",2,1,12,"Izquierda",0));  
                     datatable.AddCell(addCell(datatable,"FACTURA:  ",2,1,12,"Izquierda",1));
                     datatable.AddCell(addCell(datatable,"CANCELADA",2,1,12,"Derecha",1));
                  }
                  System.Data.DataTable extensioncontrato;  
                  // Reads the optional extension row for this order. lcoment keeps its first
                  // linea1 value, or stays empty when there is none.
                  extensioncontrato = milibreria.readdataset("select * from pedido_extension where nopedido="+numeropedido+" and usuario='"+usuariosql+"'","pedido_extension");
                  lcoment = "";
                  if(extensioncontrato.Rows.Count>0) {
                      lcoment = extensioncontrato.Rows[0]["linea1"].ToString();         
                  }  
                  dataset.Dispose(); 
   		          string cp="";
                  // Maps tipodoc to the label shown before the series and folio. Any other code
                  // leaves cp empty, so the heading starts with a space.
                  if(tipodoc == "1") cp = "Factura";
                  if(tipodoc == "2") cp = "Nota Credito";
                  if(tipodoc == "3") cp = "Recibo Honorarios";
                  if(tipodoc == "4") cp = "Recibo Arrendamiento";
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                  // Heading text is the label, the seriefac of the first order row, a dash and the
                  // folio from the factura control, for example "Factura A-42".
                  datatable.AddCell(addCell(datatable,cp+" "+ dataset.Tables["pedidos"].Rows[0]["seriefac"].ToString() +"-"+factura.Text,2,0,14,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"Folio Fiscal:",2,0,9,"Derecha",1));
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                  // The print date is the current local date in dd-MM-yyyy form, not the emission
                  // date. The emission date comes from Module1.FechaEmision further down.
                  datatable.AddCell(addCell(datatable,"Fecha Impresion: "+string.Format("{0:dd-MM-yyyy}",System.DateTime.Now),2,0,9,"Izquierda",2));
                  datatable.AddCell(addCell(datatable,Module1.FolioFiscal,2,0,9,"Derecha",2));
                 
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                  // The client lines read Rows[0] of clientes_admin directly. An unknown client
                  // leaves that table empty, and indexing row 0 then throws.
                  datatable.AddCell(addCell(datatable,datos2.Tables["clientes_admin"].Rows[0]["nombre"].ToString(),2,0,9,"Izquierda",2));
                  datatable.AddCell(addCell(datatable,"No. de Serie de Certificado del CSD:",2,0,9,"Derecha",2));
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                  datatable.AddCell(addCell(datatable,datos2.Tables["clientes_admin"].Rows[0]["direccion"].ToString()+" "+datos2.Tables["clientes_admin"].Rows[0]["colonia"].ToString(),2,0,9,"Izquierda",2));
                  datatable.AddCell(addCell(datatable,Module1.NoCertificado,2,0,9,"Derecha",2));
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                 // City, state, country and postal code are joined with single spaces on one line,
                 // with "CP " before the code.
                 datatable.AddCell(addCell(datatable,datos2.Tables["clientes_admin"].Rows[0]["ciudad"].ToString()+" "+datos2.Tables["clientes_admin"].Rows[0]["estado"].ToString()+" "+datos2.Tables["clientes_admin"].Rows[0]["paisorigen"].ToString()+" CP "+datos2.Tables["clientes_admin"].Rows[0]["cp"].ToString(),2,0,9,"Izquierda",2));
                 datatable.AddCell(addCell(datatable,"Fecha y Hora de Emision:",2,0,9,"Derecha",2));
                 datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
  
                  datatable.AddCell(addCell(datatable,"RFC "+datos2.Tables["clientes_admin"].Rows[0]["rfc"].ToString(),2,0,9,"Izquierda",3));
                  datatable.AddCell(addCell(datatable,Module1.FechaEmision,2,0,9,"Derecha",3));  
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                  datatable.AddCell(addCell(datatable,"Regimen Fiscal "+Module1.REGIMENFISCAL,2,0,9,"Izquierda",3));
                  datatable.AddCell(addCell(datatable,"USO CFDI "+Module1.usocfdi,2,0,9,"Izquierda",3));
                  datatable.AddCell(addCell(datatable,"",2,1,9,"Izquierda",0));
                 // No space separates the labels from the values here, unlike the footer's "Forma
                 // de Pago:" lines.
                 datatable.AddCell(addCell(datatable,"Forma Pago"+ dataset.Tables["pedidos"].Rows[0]["formapago"].ToString(),2,0,9,"Derecha",3));
                 datatable.AddCell(addCell(datatable, "Metodo Pago" + dataset.Tables["pedidos"].Rows[0]["metodopago"].ToString(),2,0,9,"Derecha",3)); 

                  doc.Add(datatable);  
                  datatable = new PdfPTable(2);
                  widths = new float[] { 150f,150f};
                  datatable.SetWidths(widths); 
                  // The company block uses a two-column table. Each address line is followed by an
                  // empty cell, so the text stays in the left column.
                  System.Data.DataTable datensetinfo =  milibreria.readdataset("SELECT * FROM empresa where dirdata='"+usuariosql+"'","empresa");
                  // With no company row for this user, the two-column table is added with no
                  // cells.
                  if(datensetinfo.Rows.Count > 0) {
                        datatable.AddCell(addCell(datatable,milibreria.EmpresaEnUso,2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,datensetinfo.Rows[0]["direccion"].ToString(),2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,datensetinfo.Rows[0]["colonia"].ToString()+" "+datensetinfo.Rows[0]["ciudad"].ToString(),2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
                        datatable.AddCell(addCell(datatable,datensetinfo.Rows[0]["estado"].ToString()+" "+datensetinfo.Rows[0]["cp"].ToString(),2,0,9,"Centro",0));
						// The trailing empty cells add blank rows of vertical space before the
						// item grid.
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
						datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
					}
                  doc.Add(datatable); 
                  // Item grid of six columns. The widths are relative shares of the table width.
                  datatable = new PdfPTable(6);
                  widths = new float[] { 40f,120f,40f,40f,45f,45f};
                  datatable.SetWidths(widths); 
                  datatable.AddCell(addCell(datatable,"CODIGO",2,3,8,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"DESCRIPCION",2,3,8,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"U.M.",2,3,8,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"CANTIDAD",2,3,8,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"PRECIO",2,3,8,"Izquierda",1));
                  datatable.AddCell(addCell(datatable,"SUBTOTAL",2,3,8,"Izquierda",1));
                  // Money accumulators for the line loop. All of them start at zero so the sums
                  // below begin clean.
                  double Subtotal,SubtotalIVA,SiniVA;
                  double res,dd,Ivadesc;
                  double TotalIVA,ivaretenido,ivaacumulado,subtotalbruto,importe;
                  double descuento,IVA4;
                  double preciobruto;
                  double pocentajeusemm;
                  int dec;
                  int ii;
                  bool yausemm;
                  int CantArt;
                  Subtotal = 0;
                  pocentajeusemm = 0;
                  preciobruto = 0;
                  res = 0;
                  SubtotalIVA = 0;
                  descuento = 0;
                  SiniVA = 0;
                  TotalIVA = 0;
                  ivaretenido = 0;
                  ivaacumulado = 0;
                  subtotalbruto = 0;
                  importe = 0;
                  CantArt = 0;
                  Ivadesc = 0;
                 
                  // Order-level discount (precio3), withheld IVA and withheld ISR are read once
                  // from the first row. SiniVA holds the ISR amount despite its name.
                  descuento = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["precio3"].ToString());
                  ivaretenido = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["ivaretenido"].ToString());
                  SiniVA = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["isrretenido"].ToString()); 
                  yausemm = false;
                  dec = 2;
                  // Each order row produces three table rows: the item data, then a tax header row
                  // and a tax value row. Each of the last two starts with a blank cell under
                  // CODIGO.
                  for(i=0;i<renglon;i++) {
                      // The iva column is used as a multiplier, so it is expected as a fraction:
                      // 0.16, not 16.
                      pocentajeusemm = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[i]["iva"].ToString());
                      Subtotal = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[i]["precio1"].ToString());
                      // With prec_net_bruto set, stored prices include tax and are turned back
                      // into net prices. Precio1 116 with iva 0.16 gives Subtotal 100.
                      if(milibreria.prec_net_bruto) 
                            Subtotal = Subtotal / (1+pocentajeusemm);
                      preciobruto = Subtotal;
                      // The value is rounded to two decimals and turned into a string before
                      // formatting. The {0:n} pattern then applies to a string, so no thousands
                      // separators are added.
                      valor = string.Format("{0:n}",Math.Round(Subtotal,dec).ToString());
                      double ncantidad = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[i]["cantidad"].ToString());                        
                      res = ncantidad;
                      string rescom = Math.Round(ncantidad,dec).ToString();
                      // yausemm starts false, so the else branch runs only for the first row. That
                      // branch subtracts the order discount once, before applying the rate. Later
                      // rows add their base times rate.
                      if(yausemm == true) {
                          // Worked case for a later row: base 50 at 0.16 adds 8 to ivaacumulado.
                          // The row's displayed Importe is 8.
                          SubtotalIVA = Subtotal * ncantidad;
                          Ivadesc = SubtotalIVA * pocentajeusemm;
                          ivaacumulado = ivaacumulado + ( SubtotalIVA * pocentajeusemm);
                      }
                      else {
                          SubtotalIVA = Subtotal * ncantidad;
                          // Worked case for the first row: quantity 2 at 100 gives base 200. With
                          // discount 10 and rate 0.16, ivaacumulado becomes (0 + 200 − 10) × 0.16
                          // = 30.4, and Ivadesc is the same 30.4.
                          ivaacumulado = ivaacumulado + SubtotalIVA - descuento;
                          ivaacumulado = ivaacumulado * pocentajeusemm;
                          yausemm = true;
                          Ivadesc = ((Subtotal * ncantidad) - descuento) * pocentajeusemm;
                      } 
                      // The line subtotal printed in the SUBTOTAL and Base cells is net price
                      // times quantity, rounded to two decimals. It is not reduced by the
                      // discount.
                      string gcomsubt = Math.Round(SubtotalIVA,dec).ToString();
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["codigo"].ToString(),2,0,9,"Derecha",1));
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["descripcion"].ToString(),2,0,9,"Izquierda",1));
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["unidad"].ToString(),2,0,9,"Derecha",1));
                      datatable.AddCell(addCell(datatable,string.Format("{0:n}",rescom),2,0,9,"Derecha",1));
                      datatable.AddCell(addCell(datatable,string.Format("{0:n}",valor),2,0,9,"Derecha",1));
                      datatable.AddCell(addCell(datatable,string.Format("{0:n}",gcomsubt),2,0,9,"Derecha",1));
                      // subtotalbruto sums net price times quantity over all rows and becomes the
                      // "Importe" total. CantArt counts the rows for "Partidas".
                      subtotalbruto = subtotalbruto + (preciobruto * res);  
                      CantArt = CantArt + 1;
                      datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
                      datatable.AddCell(addCell(datatable,"TasaoCuota",2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,"TipoFactor",2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,"Impuesto",2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,"Base",2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,"Importe",2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,"",2,0,9,"Centro",0));
                      // The tax detail row shows the row's raw iva, tipofactor and impuesto
                      // values. Base is the row subtotal and Importe is the IVA computed for that
                      // row.
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["iva"].ToString(),2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["tipofactor"].ToString(),2,0,9,"Centro",1));
                      datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[i]["impuesto"].ToString(),2,0,9,"Derecha",1));
                      datatable.AddCell(addCell(datatable,string.Format("{0:n}",gcomsubt),2,0,9,"Derecha",1));
                      // Ivadesc is a double formatted with {0:n}, so it gets the culture's group
                      // separator and two decimals.
                      datatable.AddCell(addCell(datatable,string.Format("{0:n}",Ivadesc),2,0,9,"Derecha",1));
                } 
                // The IVA total is the accumulated value rounded to two decimals, for example 30.4
                // + 8 = 38.40.
                TotalIVA = Math.Round(ivaacumulado,2);
                IVA4 = 0;
                // The 4% withholding amount comes from the first row's iva4 and is shown only when
                // it is positive.
                if(milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["iva4"].ToString()) >0) {
                    IVA4 = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["iva4"].ToString());
                }
                doc.Add(datatable); 
                datatable = new PdfPTable(2);
                importe = Math.Round(subtotalbruto,dec);
                // The invoice total is taken from the gtot control on the form, not recomputed
                // from the rows. It is rounded to cents.
                double totalfactura = Math.Round(milibreria.retornanumero(gtot.Text),2);
                // totalsinmarca keeps the pre-extras total for the "Total" line. totalfactura
                // grows by any positive margen and mtoseg amounts and is printed as "Gran Total".
                double totalsinmarca = totalfactura;
                double preciomarca = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["margen"].ToString());
                double preciospecial = milibreria.retornanumero(dataset.Tables["pedidos"].Rows[0]["mtoseg"].ToString());
                if(preciomarca > 0) {
                      totalfactura = totalfactura + preciomarca;
                }
                if(preciospecial > 0) {
                      totalfactura = totalfactura + preciospecial;
                }
                // dd is the cents part times 100. For 1234.56 the fraction rounds to 0.56, giving
                // 56. Convert.ToInt16 then rounds away any binary floating-point residue, such as
                // 56.000000001.
                dd = Math.Round(totalfactura - Math.Truncate(totalfactura),2) * 100;
                ii = Convert.ToInt16(dd);
                string relleno2 = "";
                // The result of toText on the full total starts the amount line. The cents and
                // currency code are appended after it.
                relleno = toText(totalfactura);
                string relleno3 = "";
                // Zero cents print as "00". Any other value prints as its integer, so 56 becomes
                // "56/100".
                if(ii == 0)  {
                      relleno2 = "00";
                } else relleno2 = String.Concat(ii);
                relleno3 = "";
                // Maps the stored currency name to its short code. Other names leave the code
                // empty while the full name is still printed.
                if(monedapedido == "PESOS") {
                      relleno3 = "M.N."; }
                if(monedapedido == "Dolares Americanos") {
                      relleno3 = "USD"; }
                if(monedapedido == "Dolares Canadienses") {
                      relleno3 = "CAD"; }
                if(monedapedido == "Euros") {
                      relleno3 = "EU"; }
                // Result shape: text, currency name, cents, "/100" and code, for example "...
                // PESOS 56/100 M.N.".
                relleno = relleno + " " + monedapedido + " " + relleno2 + "/100 " + relleno3;
            
                datatable.AddCell(addCell(datatable,"Partidas:  ",2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,CantArt.ToString(),2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,"Importe:  ",2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,string.Format("{0:n}",importe),2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,"Descuento: ",2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,string.Format("{0:n}",descuento),2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,"IVA : ",2,0,10,"Derecha",0));
                datatable.AddCell(addCell(datatable,string.Format("{0:n}",TotalIVA),2,0,10,"Derecha",0));
                // The withholding lines appear only when the amounts are positive. Each adds a
                // label cell and a value cell in the two-column totals table.
                if(ivaretenido > 0)  {
                   datatable.AddCell(addCell(datatable,"IVA Retenido : ",2,0,10,"Derecha",0));
                   datatable.AddCell(addCell(datatable,string.Format("{0:n}",ivaretenido),2,0,10,"Derecha",0));
                  }
                if(SiniVA > 0) {
                   datatable.AddCell(addCell(datatable,"ISR Retenido (10%): ",2,0,10,"Derecha",0));
                   datatable.AddCell(addCell(datatable,string.Format("{0:n}",SiniVA),2,0,10,"Derecha",0));
                }
                
                if(IVA4 > 0) {
                       datatable.AddCell(addCell(datatable,"Retencion IVA (4.0%): ",2,0,10,"Derecha",0));
                       datatable.AddCell(addCell(datatable,string.Format("{0:n}",IVA4),2,0,10,"Derecha",0));
                }
                datatable.AddCell(addCell(datatable,"Total:     ",2,0,10,"Derecha",0));
                // The "Total" line uses {0:n2} on the pre-extras total, so it always shows two
                // decimals.
                datatable.AddCell(addCell(datatable,String.Format("{0:n2}",totalsinmarca),2,0,10,"Derecha",0));
                                // Each extra charge prints under its own caption, taken from the
                                // marca and seglinea columns of the first row.
                                if(preciomarca > 0) {
                                datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[0]["marca"].ToString(),2,0,10,"Derecha",0));
                                datatable.AddCell(addCell(datatable,string.Format("{0:n}",preciomarca),2,0,10,"Derecha",0));
                                }
                                if(preciospecial > 0) {
                                    datatable.AddCell(addCell(datatable,dataset.Tables["pedidos"].Rows[0]["seglinea"].ToString(),2,0,10,"Derecha",0));
                                    datatable.AddCell(addCell(datatable,string.Format("{0:n}",preciospecial),2,0,10,"Derecha",0));
                                }
                                // The "Gran Total" line appears only when at least one extra
                                // charge was added.
                                if(preciomarca > 0 || preciospecial > 0) { 
                                    datatable.AddCell(addCell(datatable,"Gran Total",2,0,10,"Derecha",0));
                                    datatable.AddCell(addCell(datatable,string.Format("{0:n2}",totalfactura),2,0,10,"Derecha",0));
                                }
                                doc.Add(datatable);
            
                                // Single-column footer: first-row notes (concatena, titulo), the
                                // amount line, payment data, blank spacers, then the stamp data
                                // from Module1.
                                datatable = new PdfPTable(1);
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable, dataset.Tables["pedidos"].Rows[0]["concatena"].ToString(),2,1,10,"Izquierda",0));
                                datatable.AddCell(addCell(datatable, dataset.Tables["pedidos"].Rows[0]["titulo"].ToString(),2,1,10,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,relleno,2,0,10,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,0,10,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,0,10,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"Forma de Pago:"+ dataset.Tables["pedidos"].Rows[0]["formapago"].ToString()+"     ",2,0,10,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"Metodo de Pago:"+dataset.Tables["pedidos"].Rows[0]["metodopago"].ToString(),2,0,10,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"",2,1,5,"Derecha",0));
                                 
                                datatable.AddCell(addCell(datatable,"Sello Digital del CFDI:",2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,Module1.SelloDigital,2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"Sello Digital del SAT:",2,0,5,"Izquierda",0)); 
                                datatable.AddCell(addCell(datatable,Module1.SelloDigitalSAT,2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"Cadena Original del Complemento de certificacion digital del SAT:",2,0,5,"Izquierda",0));
                                // The certification chain string is built from Module1 values
                                // joined by '|' and wrapped in '||' at both ends: version, folio,
                                // emission date, CFDI seal and certificate number, in that order.
                                datatable.AddCell(addCell(datatable,"||"+Module1.VersionTimbre+"|"+Module1.FolioFiscal+"|"+Module1.FechaEmision+"|"+Module1.SelloDigital+"|"+Module1.NoCertificado+"||",2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"No. de Serie de Certificado del SAT:",2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,Module1.NoCertificadoSAT,2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,"",2,0,5,"Derecha",0));
                                datatable.AddCell(addCell(datatable,"Fecha y Hora de Certificacion:",2,0,5,"Izquierda",0));
                                datatable.AddCell(addCell(datatable,Module1.FechaCertificacion,2,0,5,"Izquierda",0));  
                                datatable.AddCell(addCell(datatable,"Este Documento Es Una Representacion Impresa De Un CFDI",2,0,5,"Derecha",0));											
                                datatable.AddCell(addCell(datatable,"EMITIDO POR: FACTURADOR-DEMO    www.facturador-demo.example",2,0,10,"Derecha",0));
                                
                                doc.Add(datatable); 
                                // Closing the document finishes the PDF and writes it out through
                                // the PdfWriter. Nothing can be added after this.
                                doc.Close(); 
                                // The finished PDF path is handed to Process.Start. Close then
                                // frees only this Process object and leaves the launched program
                                // running.
                                System.Diagnostics.Process proceso = new Process();
                                proceso.StartInfo.FileName =archivofac_pdf;
                                proceso.Start();
                                proceso.Close();
                                System.Windows.Forms.MessageBox.Show("proceso finalizado...");
                              }
               }
    }

    }
}
