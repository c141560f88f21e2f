/*
 * Runs the order and invoice side of the counter-sales form. It lists stored orders by date range
 * or by customer, copies the clicked row's order number into label56, and then reloads that order
 * into the form. button12_Click reads label56, metedatos fills the fields from it, and
 * calculamatriz follows. New orders are saved through agrabar, and a per-product sales report is
 * written to a PDF that opens when it is done. A stamped invoice XML file can be read into the
 * form and into Module1 static fields, and CodigoBidimensional turns those values into a QR image.
 * Much of the state is shared through statics: checafechamex leaves its result in
 * milibreria.fechamex, traepedido leaves rows in milibreria.oDataset, and LeerDatosdelxml fills
 * the Module1 values that the QR payload reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Web.Services;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using test2.Properties;
using rutinamodule1;
using test2;
using ThoughtWorks.QRCode.Codec;

namespace test2
{
    public partial class Venta_Mostrador : Form
    {
        private void button4_Click(object sender, EventArgs e)
        {
            // checafechamex leaves its converted date in milibreria.fechamex, so the result is
            // read right after each call; the second call for date2 overwrites the first result.
            string f1 = date1.Text.ToString();
            milibreria.checafechamex(f1);
            f1 = milibreria.fechamex;
            string f2 = date2.Text.ToString();
            milibreria.checafechamex(f2);
            f2 = milibreria.fechamex;
            // Both date bounds are inclusive and rows are limited to the current user and the
            // NickUser warehouse. DISTINCT makes the repeated line rows of one invoice collapse
            // into one grid row when all the selected columns match.
            milibreria.llenargrid(gridpedidos, "select distinct nofactura,nombrecliente,nopedido,precio2,tipo,precio2,uuid,seriefac from pedidos where usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickUser + "' and fechafactura>='"+f1+"' and fechafactura<='"+f2+"' order by nofactura");

        }
        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The invoice number in the factura box must convert to a non-zero number, otherwise
            // nothing has been loaded to print.
            if (milibreria.retornanumero(factura.Text) == 0)
            {
                MessageBox.Show("cuidado no hay informacion almacenada para imprimir ...");
                return;
            }
            // For this one Usuario value the ticket goes through print instead of reporteticket,
            // and the method stops there.
            if (milibreria.Usuario == "ZARAPE")
            {
                print(factura.Text);
                return;
            }
            reporteticket(factura.Text, "REMISION", "");
        }
        private void gridpedidos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // These four columns are copied into labels so that button12_Click can later reload
            // the order held in label56; the uuid, series and invoice number labels travel with
            // it.
            label56.Text = gridpedidos.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
            quuid.Text = gridpedidos.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
            qseries.Text = gridpedidos.CurrentRow.Cells["seriefac"].EditedFormattedValue.ToString();
            qfaces.Text = gridpedidos.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();
        }
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// iva is taken as a fraction, not a percent: monto "100" with iva "0.16" gives t = 1.16
        /// and a total of 116. An iva of "16" would instead give 1700.
        /// </summary>
        private double calculatot(string monto, string iva)
        {
            double t = 1 + milibreria.retornanumero(iva);
            double total = milibreria.retornanumero(monto) * t;
            return total;
        }

        private void porProductoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds relacion.pdf with one row per order line. readprod "GENERAL" keeps articles whose
        /// articul tipo is anything other than LOCAL, including the "ND" used when no article is
        /// found. readprod "LOCAL" keeps only LOCAL articles. Any other readprod value produces the
        /// headers and totals row with no line rows.
        /// </summary>
        private void reporteporproducto(string readprod)
        {
            string f1 = date1.Text;
            milibreria.checafechamex(f1);
            f1 = milibreria.fechamex;
            string f2 = date2.Text;
            milibreria.checafechamex(f2);
            f2 = milibreria.fechamex;
            string command = "";
            command = "select nofactura,fechafactura,nocliente,tipo,timbrado,precio1,descripcion,codigo,cantidad,linea from pedidos where usuario='" + milibreria.Usuario + "' and (fechafactura>='" + f1 + "' and fechafactura<='" + f2 + "') and almacen='" + milibreria.NickUser + "' order by nofactura";
            // The first query only lists the lines in the date range. Each line is fetched again
            // inside the loop for the price, iva and payment columns.
            DataSet dsped = milibreria.traedataset(command, "pedidos");
            // When nothing is found the method returns before any directory or file is touched.
            if (dsped.Tables["pedidos"].Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos para el reporte..");
                dsped.Dispose();
                return;
            }
            int rg = dsped.Tables["pedidos"].Rows.Count;
            // activootimbrado is taken from the first fetched line only.
            activootimbrado = dsped.Tables["pedidos"].Rows[0]["timbrado"].ToString();
            Document document = new Document(PageSize.Letter, 0, 0, 0, 0);
            // FileMode.Create overwrites any earlier relacion.pdf in the same directory, and the
            // directory is created first if it is missing.
            string va = directorio + "\\relacion.pdf";
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            FileStream file = new FileStream(va, FileMode.Create);
            PdfWriter instance = PdfWriter.GetInstance(document, file);
            PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            document.Open();
            // The single-column table carries the title, the warehouse line and a blank spacer
            // above the detail table.
            PdfPTable table = new PdfPTable(1);
            table.HorizontalAlignment = 0;
            table.TotalWidth = 750f;
            table.LockedWidth = true;
            milibreria.addCell(table, "Reporte de Ventas por Articulo del " + f1, 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(table, "Sucursal " + milibreria.NickUser, 2, 0, 8, "Izquierda", 0);
            milibreria.addCell(table, "", 2, 0, 8, "Izquierda", 0);

            document.Add(table);



            // The seven widths are relative and are scaled to the 750-point total. Each detail row
            // must add exactly seven cells, in the same order as the seven headers below.
            table = new PdfPTable(7);
            float[] widths = new float[7] { 35f, 25f, 40f, 150f, 25f, 25f, 25f };
            table.SetWidths(widths);
            table.TotalWidth = 750f;


            milibreria.addCell(table, "FACTURA", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "CANTIDAD", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "ARTICULO", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "DESCRIPCION", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "MODO", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "PRECIO", 2, 0, 6, "Izquierda", 1);
            milibreria.addCell(table, "TIPO", 2, 0, 6, "Izquierda", 1);
            string xs = "";
            DateTime fechapdf2;
            string fechareport;
            Double fte = 0;
            Double fe;
            Double gte = 0;
            Double ge;


            DataSet lped = new DataSet();
            DataTable letra = new DataTable();
            string tipot = "";
            // Rows with an empty nofactura are skipped. For every other row the same line is
            // fetched again by nofactura and linea, and the article is looked up with articul id
            // equal to that linea.
            for (int i = 0; i < rg; i++)
            {
                if (dsped.Tables["pedidos"].Rows[i]["nofactura"].ToString() != "")
                {
                    lped = milibreria.traedataset("select nofactura,fechafactura,nocliente,tipo,timbrado,precio2,iva,existencia,pago,precio1,codigo,descripcion,cantidad,linea from pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + dsped.Tables["pedidos"].Rows[i]["nofactura"].ToString() + " and linea=" + dsped.Tables["pedidos"].Rows[i]["linea"].ToString(), "pedidos");
                    // lped.Tables["pedidos"].Rows[0] is read without a count check, so the requery
                    // is expected to find the line it was built from.
                    letra = milibreria.readdataset("select * from articul where id=" + lped.Tables["pedidos"].Rows[0]["linea"].ToString() + " and usuario='" + milibreria.Usuario + "'", "articul");
                    // If no article row matches, the line is classified as "ND", and it then falls
                    // into the GENERAL branch only.
                    tipot = (letra.Rows.Count > 0) ? letra.Rows[0]["tipo"].ToString() : "ND";
                    if (readprod== "GENERAL" && tipot.ToUpper() != "LOCAL" )
                    {   
                        // Lines of tipo C or B are still listed, but as CANCEL with a zero amount,
                        // and they add nothing to the running totals.
                        if (dsped.Tables["pedidos"].Rows[i]["tipo"].ToString() == "C" || dsped.Tables["pedidos"].Rows[i]["tipo"].ToString() == "B")
                        {
                            xs = "CANCEL";
                            fe = 0;
                            ge = 0;
                        }
                        else
                        {
                            xs = "ACTIVA";
                            // In the GENERAL report the amount is precio1 alone; for example
                            // precio1 100 shows 100.00.
                            fe = milibreria.retornanumero(lped.Tables["pedidos"].Rows[0]["precio1"].ToString());
                            fte += fe;
                            ge = milibreria.retornanumero(lped.Tables["pedidos"].Rows[0]["pago"].ToString());
                            gte += ge;
                        }

                    
                        if (dsped.Tables["pedidos"].Rows[i]["fechafactura"].ToString() != "")
                        {
                            fechapdf2 = System.Convert.ToDateTime(lped.Tables["pedidos"].Rows[0]["fechafactura"].ToString());
                            fechareport = string.Format("{0:d}", fechapdf2);
                        }
                        else
                            fechareport = "";

                        // The cells use the first query's row for the invoice, quantity, code and
                        // description, and the requery's values for the amount.
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["nofactura"].ToString(), 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["cantidad"].ToString(), 2, 0, 6, "Izquierda", 1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["codigo"].ToString(), 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["descripcion"].ToString(), 2, 0, 6, "Izquierda", 1);

                        milibreria.addCell(table, xs, 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, string.Format("{0:n}", fe), 2, 0, 6, "Derecha",1);
                        milibreria.addCell(table, tipot, 2, 0, 6, "Izquierda", 1);

                    }
                    if (readprod == "LOCAL" && tipot.ToUpper() == "LOCAL")
                    {
                        if (dsped.Tables["pedidos"].Rows[i]["tipo"].ToString() == "C" || dsped.Tables["pedidos"].Rows[i]["tipo"].ToString() == "B")
                        {
                            xs = "CANCEL";
                            fe = 0;
                            ge = 0;
                        }
                        else
                        {
                            xs = "ACTIVA";
                            // In the LOCAL report the stored iva column value is added to precio1
                            // as it stands. With precio1 100 and iva 16 the line shows 116.00 and
                            // fte grows by 116.
                            fe = milibreria.retornanumero(lped.Tables["pedidos"].Rows[0]["precio1"].ToString())+ milibreria.retornanumero(lped.Tables["pedidos"].Rows[0]["iva"].ToString());
                            fte += fe;
                            ge = milibreria.retornanumero(lped.Tables["pedidos"].Rows[0]["pago"].ToString());
                            gte += ge;
                        }


                        if (dsped.Tables["pedidos"].Rows[i]["fechafactura"].ToString() != "")
                        {
                            fechapdf2 = System.Convert.ToDateTime(lped.Tables["pedidos"].Rows[0]["fechafactura"].ToString());
                            fechareport = string.Format("{0:d}", fechapdf2);
                        }
                        else
                            fechareport = "";

                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["nofactura"].ToString(), 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["cantidad"].ToString(), 2, 0, 6, "Izquierda", 1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["codigo"].ToString(), 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, dsped.Tables["pedidos"].Rows[i]["descripcion"].ToString(), 2, 0, 6, "Izquierda", 1);

                        milibreria.addCell(table, xs, 2, 0, 6, "Izquierda",1);
                        milibreria.addCell(table, string.Format("{0:n}", fe), 2, 0, 6, "Derecha",1);
                        milibreria.addCell(table, tipot, 2, 0, 6, "Izquierda", 1);

                    }

                }
            }


            // This closing row also has seven cells so the table stays aligned.
            milibreria.addCell(table, "", 2, 0, 6, "Derecha", 2);
            milibreria.addCell(table, "", 2, 0, 6, "Derecha", 2);
            // The item count is the number of lines the first query returned, including cancelled
            // lines and lines the readprod filter left out.
            milibreria.addCell(table, "Items:" + dsped.Tables["pedidos"].Rows.Count.ToString(), 2, 0, 6, "Derecha", 2);
            milibreria.addCell(table, "", 2, 0, 6, "Derecha", 2);
            // fte is the sum of only the amounts actually printed, formatted with thousands
            // separators, for example 1,234.50.
            milibreria.addCell(table, string.Format("{0:n}", fte), 2, 0, 6, "Derecha", 2);
            milibreria.addCell(table, "", 2, 0, 6, "Derecha", 2);
            milibreria.addCell(table, "", 2, 0, 6, "Derecha", 2);

            document.Add(table);
            document.Close();
            // Starting a process with the PDF path opens it in the viewer associated with .pdf.
            // Close only releases this Process object, not the viewer.
            Process myProcess = new Process();
            myProcess.StartInfo.FileName = va;
            myProcess.Start();
            myProcess.Close();


        }
        /// <summary>
        /// Reads the XML file named by cadena in one pass over its element start tags. It keeps the
        /// total, the issuer and receiver RFC, and the stamp UUID in the form fields. Where an
        /// element appears more than once, the last one read wins. Each element tag is checked
        /// against all four names in turn. After MoveToAttribute, reader.Name holds an attribute
        /// name, so the later checks in the same pass no longer see the element name.
        /// </summary>
        private void LeerDatos(string cadena)
        {
            XmlTextReader reader = null;
            reader = new XmlTextReader(new StringReader(File.ReadAllText(cadena)));
            // Skipping whitespace nodes leaves only real nodes for the switch to look at.
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read())
            {
                int n;
                XmlNodeType nType = reader.NodeType;
                switch (nType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "cfdi:Comprobante")
                        {
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                if (reader.Name == "total")
                                {
                                    Total = reader.Value;
                                    Total = string.Format("{0:0000000000.000000}", System.Convert.ToDouble(Total));
                                }
                            }
                        }
                        if (reader.Name == "cfdi:Emisor")
                        {
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                // The RFC attribute name is compared in upper case, so "Rfc" and
                                // "rfc" both match. The value is stored twice, once for display
                                // and once for cancellation.
                                if (reader.Name.ToUpper() == "RFC")
                                {
                                    RFCEmisor = reader.Value;
                                    RFCEmisorCancelacion = reader.Value;
                                }
                            }
                        }
                        if (reader.Name == "cfdi:Receptor")
                        {
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                if (reader.Name.ToUpper() == "RFC")
                                {
                                    RFCReceptor = reader.Value;
                                }
                            }
                        }
                        if (reader.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                // UUID is compared case-sensitively, unlike the RFC checks.
                                if (reader.Name == "UUID")
                                {
                                    EmisorUUID = reader.Value;
                                    UUIDCancelacion = reader.Value;
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a QR image from the issuer RFC, receiver RFC, total and UUID read from the XML at
        /// cadena. The image is saved next to the other invoice files.
        /// </summary>
        private void CodigoBidimensional(string cadena)
        {
            // The file name is the series followed by the invoice number padded to six digits:
            // with series "A" and invoice "42" it becomes "A000042" in the directorio folder.
            // Convert.ToInt32 throws if factura does not hold an integer.
            string text = this.directorio + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", System.Convert.ToInt32(this.factura.Text));
            this.RFCEmisor = "";
            this.RFCReceptor = "";
            this.Total = "";
            this.EmisorUUID = "";
            // The Module1 values are cleared before reading. If LeerDatosdelxml finds no file, it
            // returns early and the QR then encodes empty fields, "?re=&rr=&tt=&id=".
            Module1.RFCEmisor = "";
            Module1.RFCReceptor = "";
            Module1.Total = "";
            Module1.FolioFiscal = "";
            MemoryStream stream = new MemoryStream();
            this.LeerDatosdelxml(cadena);
            string dataToEncode = "";
            // The payload is a query string built from the four values LeerDatosdelxml leaves in
            // Module1, with the total in its zero-padded form.
            dataToEncode = string.Concat(new string[]
			{
				"?re=",
				Module1.RFCEmisor,
				"&rr=",
				Module1.RFCReceptor,
				"&tt=",
				Module1.Total,
				"&id=",
				Module1.FolioFiscal
			});
            QRCodeEncoder qRCodeEncoder = new QRCodeEncoder();
            // Byte mode with UTF-8 keeps any character of the RFCs as-is. Scale 6 sets the pixels
            // per module, and error correction L is the lowest level.
            qRCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            qRCodeEncoder.QRCodeScale = 6;
            qRCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
            qRCodeEncoder.QRCodeVersion = 0;
            // qrBackColor and qrForeColor are ARGB integers, so the alpha byte they hold also
            // comes through.
            qRCodeEncoder.QRCodeBackgroundColor = Color.FromArgb(this.qrBackColor);
            qRCodeEncoder.QRCodeForegroundColor = Color.FromArgb(this.qrForeColor);
            this.CBidimensional = qRCodeEncoder.Encode(dataToEncode, System.Text.Encoding.UTF8);
            // The using block closes the .jpg file as soon as it is written; an earlier image for
            // the same invoice is overwritten.
            using (FileStream archivoqr = new FileStream(text + ".jpg", FileMode.Create)) this.CBidimensional.Save(archivoqr, System.Drawing.Imaging.ImageFormat.Jpeg);
            this.CBidimensional.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        /// <summary>
        /// Fills the Module1 statics used for printing and for the QR code from the invoice XML:
        /// certificate numbers, dates, seals, payment form, fiscal regime, total, RFCs and UUID.
        /// When the file does not exist, it shows a message and returns without changing any value.
        /// </summary>
        private void LeerDatosdelxml(string elxml)
        {
            if (!File.Exists(elxml))
            {
                MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
                return;
            }

            XmlTextReader reader = null;
            reader = new XmlTextReader(new StringReader(File.ReadAllText(elxml)));
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read())
            {
                int n;
                XmlNodeType nType = reader.NodeType;
                switch (nType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "cfdi:Comprobante")
                        {
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                // Attribute names are upper-cased before comparing, so a match
                                // does not depend on how the XML cases them.
                                if (reader.Name.ToUpper() == "NOCERTIFICADO") Module1.NoCertificado = reader.Value;
                                if (reader.Name.ToUpper() == "FECHA") Module1.FechaEmision = reader.Value;
                                if (reader.Name.ToUpper() == "ANOAPROBACION") Module1.AnoAprobacion = reader.Value;
                                if (reader.Name.ToUpper() == "FORMAPAGO") Module1.FormaPago = reader.Value;
                                if (reader.Name.ToUpper() == "SELLO") Module1.SelloDigital = reader.Value;
                                if (reader.Name.ToUpper() == "TOTAL")
                                {
                                    Module1.Total = reader.Value;
                                    // Same zero-padded total format as LeerDatos, so 116.5 gives
                                    // "0000000116.500000".
                                    Module1.Total = string.Format("{0:0000000000.000000}", System.Convert.ToDouble(Module1.Total));
                                }
                            }
                        }
						if (reader.Name == "cfdi:Emisor")
						{
							for (n = 0; n <= reader.AttributeCount - 1; n++)
							{
								reader.MoveToAttribute(n);
								// REGIMENFISCAL can come from this Emisor attribute or from the
								// Regimen attribute of a cfdi:RegimenFiscal child element;
								// whichever is read later in the file overwrites the other.
								if (reader.Name.ToUpper() == "REGIMENFISCAL") Module1.REGIMENFISCAL = reader.Value;
								if (reader.Name.ToUpper() == "RFC")
								{
									// The issuer RFC is written to the form field, to the
									// cancellation field and to Module1.
									this.RFCEmisor = reader.Value;
									RFCEmisorCancelacion = reader.Value;
									Module1.RFCEmisor = reader.Value;
								}
							}
						}
						if (reader.Name == "cfdi:Receptor")
						{
							for (n = 0; n <= reader.AttributeCount - 1; n++)
							{
								reader.MoveToAttribute(n);
								if (reader.Name.ToUpper() == "RFC")
								{
									this.RFCReceptor = reader.Value;
									Module1.RFCReceptor = reader.Value;
								}
							}
						}
						if (reader.Name == "cfdi:RegimenFiscal")
						{
							for (n = 0; n <= reader.AttributeCount - 1; n++)
							{
								reader.MoveToAttribute(n);
								if (reader.Name.ToUpper() == "REGIMEN") Module1.REGIMENFISCAL = reader.Value;
							}
						}						if (reader.Name == "tfd:TimbreFiscalDigital")
                        {
                            // The stamp element supplies the certification date, folio (UUID), SAT
                            // certificate number, SAT seal and stamp version. UUID alone is
                            // matched case-sensitively.
                            for (n = 0; n <= reader.AttributeCount - 1; n++)
                            {
                                reader.MoveToAttribute(n);
                                if (reader.Name.ToUpper() == "FECHATIMBRADO") Module1.FechaCertificacion = reader.Value;
                                if (reader.Name == "UUID") Module1.FolioFiscal = reader.Value;
                                if (reader.Name.ToUpper() == "NOCERTIFICADOSAT") Module1.NoCertificadoSAT = reader.Value;
                                if (reader.Name.ToUpper() == "SELLOSAT") Module1.SelloDigitalSAT = reader.Value;
                                if (reader.Name.ToUpper() == "VERSION") Module1.VersionTimbre = reader.Value;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Puts the form back into new-sale state. The default customer text is set before
        /// findcustomer runs, so the lookup uses that name. Setting modo to "Alta" is what lets
        /// button6_Click save a new order.
        /// </summary>
        private void cancelarToolStripMenuItem_Click(object sender, EventArgs e)
        {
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
        }
        private void buscaWildCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an OK result from the Search dialog is used. Its varf2 value becomes the lookup
            // text and is passed to enbuscaart.
            Search f = new Search();
            DialogResult ch = f.ShowDialog();
            if (ch == DialogResult.OK)
            {
                lblcodigo.Text = "Busqueda Clave";
                cbocodigo.Text = f.varf2;
                enbuscaart(cbocodigo.Text, 2, cbocodigo.Text);
            }
        }
        private void claveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The loader image is shown and repainted before the blocking query so that it appears
            // during the load; the other image is set once the combo is filled.
            ocupado.Image = Resources.loader_white;
            ocupado.Refresh();
            lblcodigo.Text = "Busqueda Clave";
            textBox5.Visible = false;

            Descripcion.Visible = false;
            // This entry fills the combo with codigo values while the label reads "Busqueda
            // Clave"; only the current user's rows for the NickAlmacen warehouse are listed.
            milibreria.llenacombo(cbocodigo, "select codigo from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickAlmacen + "' order by codigo", "articul_almacen", "codigo", "codigo", 1);

            cbocodigo.Visible = true;
            ocupado.Image = Resources.HAPPY;
            ocupado.Refresh();
        }
        private void codigoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ocupado.Image = Resources.loader_white;
            ocupado.Refresh();
            lblcodigo.Text = "Busqueda Codigo";
            textBox5.Visible = false;

            Descripcion.Visible = false;
            // The mirror of the previous handler: clave values under the "Busqueda Codigo" label.
            // It does not set cbocodigo.Visible, so the combo keeps whatever visibility it already
            // had.
            milibreria.llenacombo(cbocodigo, "select clave from articul_almacen where usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickAlmacen + "' order by clave", "articul_almacen", "clave", "codigo", 1);
            ocupado.Image = Resources.HAPPY;
            ocupado.Refresh();
        }
        private void nvoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clientes f = new clientes();
            DialogResult ch = f.ShowDialog();
            if (ch == DialogResult.OK)
            {
                // The customer combo is reloaded only after an OK result, so a newly created
                // customer becomes selectable.
                milibreria.llenacombo(cbocliente, "select nocli,nombre from clientes_admin where usuario='" + milibreria.Usuario + "' order by nombre", "clientes_admin", "nocli", "nombre", 2);
            }
        }
        private void button6_Click(object sender, EventArgs e)
        {
            // A second payment above zero needs a method: pago2 "50" with an empty metodo2 stops
            // here and moves focus to metodo2.
            if (milibreria.retornanumero(this.pago2.Text) > 0.0 && this.metodo2.Text.Length == 0)
            {
                MessageBox.Show("Cuidado hay un segundo pago y no se tiene el metodo con el que se pago!");
                this.metodo2.Focus();
                return;
            }
            // Only in Modifica mode, with the checkbox ticked and an OK from the prompt, is the
            // comment rewritten. The text typed into the prompt is not used. Single quotes are
            // doubled so the comment can sit inside the SQL literal.
            if (this.modo.Text == "Modifica" && this.checkBox5.Checked)
            {
                string entry = "";
                if (milibreria.InputBox("CUIDADO", "Cambias el comentario de la factura?", ref entry, false) == DialogResult.OK)
                {
                    milibreria.actualiza("update pedidos set concatena='" + comentario.Text.Replace("'", "''") + "' where nofactura=" + milibreria.retornaentero64(this.factura.Text) + " and usuario='" + milibreria.Usuario + "'", "pedidos");
                    MessageBox.Show("actualizado...");
                }
            }
            // Modifica and Alta are separate modes, so at most one of the two blocks does its work
            // on a click.
            if (this.modo.Text == "Alta")
            {
                // groupBox5 is disabled before saving. On success the mode becomes Consulta, and
                // paraalta then starts a new order when noalta_despuesgrabar is "S".
                this.groupBox5.Enabled = false;
                if (this.agrabar())
                {
                    this.modo.Text = "Consulta";
                    this.panel4.Visible = false;
                    if (milibreria.noalta_despuesgrabar == "S")
                    {
                        this.paraalta();
                    }
                }
            }
        }
        private void button10_Click(object sender, EventArgs e)
        {
            string cliente = comboBox1.Text;
            // Matching is by exact customer name with quotes doubled. Unlike the date search there
            // is no warehouse filter, so orders from every almacen of the user appear.
            milibreria.llenargrid(dataGridView1, "SELECT DISTINCT nopedido,nombrecliente,nofactura,fechafactura,precio2,uuid,seriefac FROM pedidos where nombrecliente='" + cliente.Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "' order by nopedido");

        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same copy as the first grid's click handler, so button12_Click works the same way
            // whichever grid was used.
            label56.Text = dataGridView1.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
            qseries.Text = dataGridView1.CurrentRow.Cells["seriefac"].EditedFormattedValue.ToString();
            quuid.Text = dataGridView1.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
            qfaces.Text = dataGridView1.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();
        }
        private void metedatos()
        {
            try
            {
                System.Convert.ToDouble(milibreria.qpedidoes);
            }
            catch
            {
                MessageBox.Show("Favor de seleccionar el pedido");
                return;
            }
            // traepedido's rows are read from milibreria.oDataset afterwards, so this code relies
            // on the call leaving its result there.
            bool mta = milibreria.traepedido("SELECT * FROM pedidos where nopedido=" + milibreria.qpedidoes + " and usuario='" + milibreria.Usuario + "' and almacen='" + milibreria.NickUser + "' order by nopedido");
            if (mta)
            {
                this.nocliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nocliente"].ToString();
                this.cliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nombrecliente"].ToString();
                this.cbocliente.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nombrecliente"].ToString();
                this.marca.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["marca"].ToString();
                this.modelo.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["modelo"].ToString();
                this.unidad.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["unidad"].ToString();
                this.comentario.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["concatena"].ToString();
                this.metodo.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["metodopago"].ToString();
                this.iva.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["iva"].ToString();
                this.gtot.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["precio2"].ToString();
                // The subtotal is the stored total minus the stored iva amount: precio2 116 and
                // iva 16 give a parcial of 100.
                this.parcial.Text = (milibreria.retornanumero(this.gtot.Text) - milibreria.retornanumero(this.iva.Text)).ToString();
                this.formapago.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["formapago"].ToString();
                this.lastfour.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["noserie"].ToString();
                this.moneda.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["moneda"].ToString();
                this.descuento.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["precio3"].ToString();
                this.tdesc.Text= milibreria.oDataset.Tables["pedidos"].Rows[0]["costo"].ToString();
                // The same iva column is copied into Module1.PorcentajeIva as a number.
                Module1.PorcentajeIva = milibreria.retornanumero(milibreria.oDataset.Tables["pedidos"].Rows[0]["iva"].ToString());
                this.DtpFecha.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["fechaalta"].ToString();
                this.diascred.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["diascred"].ToString();
                this.label20.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["tipo"].ToString();
                // Only tipo "O" orders tick cotizacion and keep the save button enabled; any other
                // tipo disables button6.
                if (this.label20.Text == "O")
                {
                    this.cotizacion.Checked = true;
                    button6.Enabled = true;
                }
                else
                {
                    this.cotizacion.Checked = false;
                    button6.Enabled = false;
                }
                this.montocredito.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["credito"].ToString();
                this.fechaentrega.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["fechaultmov"].ToString();
                this.comboseries.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["qserie"].ToString();
                this.UUID.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["uuid"].ToString();
                this.qmodo.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["timbrado"].ToString();
                this.factura.Text = milibreria.oDataset.Tables["pedidos"].Rows[0]["nofactura"].ToString();
                this.dtgrid.Clear();
                this.dtgrid.Rows.Clear();
                // Values are added by position, so their order must match the column order of
                // dtgrid. Only precio3 is converted to a number; the rest stay as text.
                for (int i = 0; i <= milibreria.oDataset.Tables["pedidos"].Rows.Count - 1; i++)
                {
                    this.dtgrid.Rows.Add(new object[]
					{
						milibreria.oDataset.Tables["pedidos"].Rows[i]["id"].ToString(),
						milibreria.oDataset.Tables["pedidos"].Rows[i]["descripcion"].ToString(),
						milibreria.oDataset.Tables["pedidos"].Rows[i]["precio1"].ToString(),
						milibreria.oDataset.Tables["pedidos"].Rows[i]["cantidad"].ToString(),
						milibreria.oDataset.Tables["pedidos"].Rows[i]["codigo"].ToString(),
						milibreria.oDataset.Tables["pedidos"].Rows[i]["iva"].ToString(),
						milibreria.retornanumero(milibreria.oDataset.Tables["pedidos"].Rows[i]["precio3"].ToString()),
                        milibreria.oDataset.Tables["pedidos"].Rows[i]["marca"].ToString(),              
						milibreria.oDataset.Tables["pedidos"].Rows[i]["linea"].ToString()
					});
                }
                // Binding dtgrid makes the loaded lines appear in gridpedido.
                this.gridpedido.DataSource = this.dtgrid;
                this.gridpedido.Refresh();
            }
        }
        /// <summary>
        /// Shows and enables the payment fields and sets the series text to "Factura".
        /// </summary>
        private void sishow()
        {
            this.metodo.Visible = true;
            this.lastfour.Visible = true;
            this.formapago.Visible = true;
            this.moneda.Visible = true;
            comboseries.Text = "Factura";
            metodo.Enabled = true;
            formapago.Enabled = true;
            moneda.Enabled = true;
            lastfour.Enabled = true;
        }
        /// <summary>
        /// Reloads the order selected in a search grid for modification. Everything left from a
        /// previous order is cleared first, then metedatos fills the fields, calculamatriz
        /// recalculates, and the customer's address data is fetched.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            ocupado.Image = Resources.loader_white;
            ocupado.Refresh();
            UUID.Text = "";
            // The Module1 line lists and dtgrid are emptied so that no line from a previously
            // loaded order mixes with this one.
            Module1.Descripcion.Clear();
            Module1.ClaveXM.Clear();
            Module1.Cantidad.Clear();
            Module1.ValorUnitario.Clear();
            Module1.Importe.Clear();
            this.dtgrid.Clear();
            this.dtgrid.Rows.Clear();
            Module1.ClaveUnidad.Clear();
            Module1.ClaveProdServ.Clear();
            Module1.FacUnidad.Clear();
            Module1.ImpuestoXML.Clear();
            Module1.TasaoFactorXML.Clear();
            Module1.ivaXML.Clear();
            Module1.TotivaXML.Clear();
            // label56 was set by the grid click handlers, and metedatos reads the order number
            // from qpedidoes, so the copy must come first.
            milibreria.qpedidoes = label56.Text;
            metedatos();
            DataSet lser = new DataSet();
            lser = milibreria.traeseries(lser, "SELECT * FROM series where noserie=1");
            if (lser.Tables["series"].Rows.Count > 0)
            {
                // DisplayMember is set to the noserie value of the series row with noserie 1, when
                // that row exists.
                this.comboseries.DisplayMember = lser.Tables["series"].Rows[0]["noserie"].ToString();
            }
            lser.Dispose();

            // An empty UUID after loading means the order is not stamped yet, so stamping is
            // enabled; with a UUID the menu item keeps its current state.
            if (UUID.Text == "")
                this.timbrarToolStripMenuItem.Enabled = true;


            // calculamatriz runs after metedatos so it works on the freshly loaded lines.
            calculamatriz("modifica");
            this.cbocliente.Visible = true;
            this.extension.Visible = false;
            this.Descripcion.Visible = false;
            this.nuevaFacturaToolStripMenuItem.Enabled = true;
            this.modo.Text = "Modifica";
            this.checkBox5.Text = "Cambio Comentario";
            this.sishow();
            this.cbocodigo.Enabled = true;
            this.comentario.Enabled = true;
            this.cliente.Text = this.cbocliente.Text;
            // The customer id comes from the combo's SelectedValue. With no selection the method
            // shows a message and stops before any customer data is read.
            if (this.cbocliente.SelectedValue == null)
            {
                MessageBox.Show("favor de seleccionar un cliente");
                return;
            }
            else
            {
                this.nocliente.Text = this.cbocliente.SelectedValue.ToString();
                // A customer number that converts to zero stops here after restoring the idle
                // image, so no customer row is looked up.
                if (milibreria.retornanumero(this.nocliente.Text) == 0.0)
                {
                    ocupado.Image = Resources.HAPPY;
                    ocupado.Refresh();
                    return;
                }
                DataTable dt = new DataTable();
                // Only the first matching row is used to fill the address, RFC, email and discount
                // fields; when nothing matches they keep their previous values.
                dt = milibreria.readdataset("select * from clientes_admin where nocli=" + this.nocliente.Text + " and usuario='" + milibreria.Usuario + "'", "clientes_admin");
                if (dt.Rows.Count > 0)
                {
                    this.direc.Text = dt.Rows[0]["direccion"].ToString();
                    this.col.Text = dt.Rows[0]["colonia"].ToString();
                    this.ciu.Text = dt.Rows[0]["ciudad"].ToString();
                    this.edo.Text = dt.Rows[0]["estado"].ToString();
                    this.rfc.Text = dt.Rows[0]["rfc"].ToString();
                    this.toemail.Text = dt.Rows[0]["email"].ToString();
                    this.tdesc2.Text = dt.Rows[0]["descp"].ToString();

                }
                dt.Dispose();
                this.groupBox3.Visible = true;
                this.tabControl1.SelectTab(0);
                ocupado.Image = Resources.HAPPY;
                ocupado.Refresh();
            }
        }
    }
}
