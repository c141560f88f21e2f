/*
 * Builds printable payroll receipts from stamped payroll XML files, stages one employee for
 * calculation, and looks up concept and vacation data for the payroll form. The batch handler
 * selects the period's history rows and processes those whose timbrado flag is "S". For each one
 * it clears the receipt fields, points factura and numeroempleado at that employee, reads the XML,
 * and calls reporte. reporte then lays out the PDF with iTextSharp from database rows and from
 * form-level fields. Those fields (FolioFiscal, SelloDigital2, ReceptorTotal and others) are
 * shared through the class, so clearXML must run before each employee's XML is read. The grid
 * click handler copies one employee into nom_empleados_calc for the chosen period and refreshes
 * gridacalcular.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ThoughtWorks.QRCode;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Net.Mail;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.Remoting.Messaging;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.ServiceModel;
using System.DirectoryServices;
using Ionic.Zip;
using System.Runtime.Serialization.Json;
using iTextSharp.text;
using iTextSharp.text.pdf;



namespace test2
{
    public partial class nomina : Form
    {
        /// <summary>
        /// Writes one receipt PDF for row qrenglon of employer to filepdf, then opens it. The file
        /// has a header, a percepciones/deducciones body and a seal footer. With aguinaldo true,
        /// the perception and deduction lists are replaced by one line each, taken from the row's
        /// "sdn" and "cisr" columns. A non-empty vfactura makes it embed the QR image. Each early
        /// return happens before or during layout, so no PDF is opened in those cases.
        /// </summary>
        private void reporte(string filename, string tipodoc, string vfactura, string filepdf, System.Data.DataTable employer, int qrenglon,bool aguinaldo)
        {
            // The logo is looked up per user under directorio. A missing logo aborts before any
            // query runs or any file is created.
            string vlogo = directorio + milibreria.Usuario + @"\logo2.jpg";
            if (!System.IO.File.Exists(vlogo))
            {
                MessageBox.Show("No existe el logo:" + vlogo);
                return;
            }
            string vrf = "";
            Application.DoEvents();
            System.Data.DataTable d;
            // vrf takes REGIMENFISCAL from the first OPCIONESFE row, and only when the table has
            // at least one row. Otherwise it stays empty.
            d = milibreria.readdataset("SELECT * FROM OPCIONESFE", "opcionesfe");
            if (d.Rows.Count > 0)
            {
                vrf = d.Rows[0]["REGIMENFISCAL"].ToString();
            }
            d.Dispose();
            if (!milibreria.existearchivo(filename))
            {
                // The message builds the expected name from factura.Text padded to six digits, so
                // 42 shows as 000042.xml. Convert.ToInt32 throws if factura.Text is empty or not
                // numeric.
                MessageBox.Show( "Cuidado el archivo xml no existe" + String.Format("{0:000000}", Convert.ToInt32(factura.Text))+ ".xml");
                return;
            }
            // CodigoBidimensional receives the XML path. The QR image embedded further down is
            // read from vfileqr, which uses the same six-digit number with an R2 prefix and a .jpg
            // extension.
            CodigoBidimensional(filename);
            Application.DoEvents();
            // LeerDatosdelxml runs before any layout, because the header and footer cells read
            // FolioFiscal, NoCertificado2, FechaEmision2, ReceptorImporte, ReceptorTotal and the
            // seal fields.
            LeerDatosdelxml(filename);
            Document doc = new Document();
            string PDFFILENAME = filepdf;
            string vfileqr = directorio + milibreria.Usuario + @"\R2" + String.Format("{0:000000}", Convert.ToInt32(factura.Text))+".jpg";
            // FileMode.Create overwrites an existing PDF of the same name. The writer must be
            // bound to doc before doc.Open, or nothing is written.
            PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PDFFILENAME, FileMode.Create));
            PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            doc.Open();
            PdfPTable pdftable;

            pdftable = new PdfPTable(1);
            pdftable.HorizontalAlignment = 0;
            pdftable.TotalWidth = 550f;
            pdftable.LockedWidth = true;
            /// LOGOTIPO

            iTextSharp.text.Image png = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(vlogo));
            // Absolute position is in points from the page's bottom-left corner. The two Scale
            // calls force the logo to 90 by 80 points without keeping its aspect ratio.
            png.SetAbsolutePosition(100, 750);
            png.ScaleAbsoluteWidth(90);
            png.ScaleAbsoluteHeight(80);
            doc.Add(png);

            // Two-column header table. Cells fill left to right, row by row, so each blank cell
            // followed by a value forms one line of the issuer block.
            pdftable = new PdfPTable(2);
            float[] widths = new float[] { 150f, 150f };
            pdftable.SetWidths(widths);
            double valor;
            System.Data.DataTable ed = new System.Data.DataTable();
            // The issuer data comes from the empresa row of the current user. With no such row,
            // Rows[0] throws before the PDF is closed.
            ed = milibreria.readdataset("select * from empresa where usuario='" + milibreria.Usuario + "'", "empresa");
            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["razonsocial"].ToString(), 2, 0, 8, "Izquierda", 0));
            //--------------------------------------------------------------------
            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));

            //--------------------------------------------------------------------

            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["direccion"].ToString(), 2, 0, 8, "Izquierda", 0));

            //--------------------------------------------------------------------
            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["Colonia"].ToString()+" "+ed.Rows[0]["ciudad"].ToString(), 2, 0, 8, "Izquierda", 0));

            //--------------------------------------------------------------------
            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["estado"].ToString()+" "+ed.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));



            //--------------------------------------------------------------------
            pdftable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            pdftable.AddCell(milibreria.addCell2(ed.Rows[0]["telefonos"].ToString(), 2, 0, 8, "Izquierda", 0));
            // Both values are parsed from the employee row now, but they are printed only in the
            // aguinaldo branches, as the single perception and the single ISR deduction.
            double percepcion = milibreria.retornanumero(employer.Rows[qrenglon]["sdn"].ToString());
            double isr = milibreria.retornanumero(employer.Rows[qrenglon]["cisr"].ToString());
            //--------------------------------------------------------------------
            //--------------------------------------------------------------------
            addCell(pdftable, "Recibo:" +factura.Text, 2, 0, 14, "Izquierda", 1);
            addCell(pdftable, "Folio Fiscal:", 2, 0, 9, "Derecha", 1);
            addCell(pdftable, "Fecha Impresion: "+String.Format("{0:dd-MM-yyyy}",DateTime.Now), 2, 0, 9, "Izquierda", 2);
            addCell(pdftable, FolioFiscal, 2, 0, 9, "Derecha", 2);
            addCell(pdftable, employer.Rows[qrenglon]["nombre"].ToString(), 2, 0, 9, "Izquierda", 2);
            addCell(pdftable, "No. de Serie de Certificado del CSD:", 2, 0, 9, "Derecha", 2);
            addCell(pdftable, employer.Rows[qrenglon]["direccion"].ToString()+" "+ employer.Rows[qrenglon]["colonia"].ToString(), 2, 0, 9, "Izquierda", 2);
            addCell(pdftable, NoCertificado2, 2, 0, 9, "Derecha", 2);
            addCell(pdftable, employer.Rows[qrenglon]["Ciudad"].ToString() +" "+ employer.Rows[qrenglon]["Estado"].ToString()+" CP "+employer.Rows[qrenglon]["cp"].ToString(), 2, 0, 9, "Izquierda", 2);
            addCell(pdftable, "Fecha y Hora de Emision:", 2, 0, 9, "Derecha", 2);
            addCell(pdftable, "RFC "+employer.Rows[qrenglon]["rfc"].ToString(), 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, FechaEmision2 , 2, 0, 9, "Derecha", 3);
            valor = Convert.ToDouble(ReceptorImporte);
            ReceptorImporte = String.Format("{0:n}", valor).ToString();
            if (aguinaldo)
                addCell(pdftable, "Descripcion Pago Aguinaldo", 2, 0, 9, "Izquierda", 3);
            else
                addCell(pdftable, "Descripcion "+ Receptordescripcion, 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "Importe "+ ReceptorTotal, 2, 0, 12, "Derecha", 3);
            addCell(pdftable, "Regimen Contratacion: "+employer.Rows[qrenglon]["regimencontratacion"].ToString(), 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "Dias Pagados: "+employer.Rows[qrenglon]["pago"].ToString(), 2, 0, 9, "Derecha", 3);
            addCell(pdftable, "Seguro Social: "+employer.Rows[qrenglon]["imss"].ToString(), 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "CURP: " + employer.Rows[qrenglon]["curp"].ToString(), 2, 0, 9, "Derecha", 3);
            // The three period dates are parsed with Convert.ToDateTime using the current culture
            // and reprinted as dd-MM-yyyy. A null or unparsable column value throws here.
            addCell(pdftable, "Fecha Inicial: "+String.Format( "{0:dd-MM-yyyy}",Convert.ToDateTime(employer.Rows[qrenglon]["fecha_ini"].ToString())), 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "Fecha Final: "+String.Format("{0:dd-MM-yyyy}",Convert.ToDateTime(employer.Rows[qrenglon]["fecha_fin"].ToString())), 2, 0, 9, "Derecha", 3);
            addCell(pdftable, "Fecha Pago: " + String.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(employer.Rows[qrenglon]["fechapago"].ToString())), 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "", 2, 0, 9, "Derecha", 3);
            doc.Add(pdftable);
            // Three-column body with relative widths 100/400/100, giving code and amount one sixth
            // each and the description two thirds.
            pdftable = new PdfPTable(3);
            widths = new float[] { 100f, 400f, 100f };
            pdftable.SetWidths(widths);
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "PERCEPCIONES", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Codigo", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Descripcion", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Monto", 2, 0, 10, "Izquierda", 0);
            /// poner las percepciones
            string dt = perinical.Text;
            if (!milibreria.checafechamex(dt))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                return;
            }
            dt = milibreria.fechamex;
            // After this check fechamex holds the converted end date. Nothing calls checafechamex
            // again before the assignment to fe inside the non-aguinaldo branch, so that
            // assignment still picks up this value.
            string fe = perfin.Text;
            if (!milibreria.checafechamex(fe))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                return;
            }
            double vtotal = 0f;
            int i;
            System.Data.DataTable dd = new System.Data.DataTable();
            if (!aguinaldo)
            {
                // First pass over deducciones only finds the ISR amount. Rows with code 20 are
                // skipped. If several ISR rows exist, the last one's absolute grabado plus exento
                // wins.
                dd = milibreria.readdataset("select * from nom_deducciones where fecha_ini='" + dt + "' and num_empleado=" + numeroempleado.Text + " and usuario='" + milibreria.Usuario + "'", "nom_deducciones");
                double isrdeducciones = 0f;
                for (i = 0; i < dd.Rows.Count; i++)
                {
                    if (milibreria.retornaentero(dd.Rows[i]["codigo"].ToString()) == 20)
                        continue;
                    if ((dd.Rows[i]["concepto"].ToString() == "ISR"))
                    {
                        isrdeducciones = System.Math.Abs(milibreria.retornanumero(dd.Rows[i]["grabado"].ToString()) + milibreria.retornanumero(dd.Rows[i]["exento"].ToString()));
                    }
                }
                fe = milibreria.fechamex;
                dd = milibreria.readdataset("select * from nom_percepciones where fecha_ini='" + dt + "' and fecha_fin='" + fe + "' and num_empleado=" + numeroempleado.Text + " and usuario='" + milibreria.Usuario + "'", "nom_percepciones");
                // Each perception amount is grabado plus exento. A concept containing SUBSIDIO is
                // dropped from both the list and the subtotal whenever an ISR deduction is
                // positive. For example, an ISR row of -150 gives 150, so an 80 subsidy line is
                // hidden; with no ISR row, the 80 is printed and added.
                for (i = 0; i < dd.Rows.Count; i++)
                {
                    valor = milibreria.retornanumero(dd.Rows[i]["grabado"].ToString()) + milibreria.retornanumero(dd.Rows[i]["exento"].ToString());
                    if (dd.Rows[i]["concepto"].ToString().Contains("SUBSIDIO"))
                    {
                        if (isrdeducciones > 0f)
                        {
                            continue;
                        }
                        else
                        {
                            vtotal = vtotal + valor;
                            addCell(pdftable, dd.Rows[i]["codigo"].ToString(), 2, 0, 9, "Izquierda", 3);
                            addCell(pdftable, dd.Rows[i]["concepto"].ToString(), 2, 0, 9, "Izquierda", 3);
                            addCell(pdftable, String.Format("{0:n}", valor).ToString(), 2, 0, 9, "Derecha", 3);
                        }
                    }
                    else
                    {
                        vtotal += valor;
                        addCell(pdftable, dd.Rows[i]["codigo"].ToString(), 2, 0, 9, "Izquierda", 3);
                        addCell(pdftable, dd.Rows[i]["concepto"].ToString(), 2, 0, 9, "Izquierda", 3);
                        addCell(pdftable, String.Format("{0:n}", valor).ToString(), 2, 0, 9, "Derecha", 3);
                    }
                }
            }
            else
            {
                // For aguinaldo the list is one fixed line, code 002, with the "sdn" amount. The
                // subtotal equals that amount.
                addCell(pdftable, "002", 2, 0, 9, "Izquierda", 3);
                addCell(pdftable, "AGUINALDO", 2, 0, 9, "Izquierda", 3);
                addCell(pdftable, String.Format("{0:n}", percepcion).ToString(), 2, 0, 9, "Derecha", 3);
                vtotal = percepcion;
            }
            if (!aguinaldo)
            {
                // When "pensionados" exceeds "isrcalculado", the difference is shown as delivered
                // subsidy, rounded to two decimals, and added to the subtotal. For example,
                // 320.456 minus 200 gives 120.46.
                if (milibreria.retornanumero(employer.Rows[qrenglon]["pensionados"].ToString()) > milibreria.retornanumero(employer.Rows[qrenglon]["isrcalculado"].ToString()))
                {
                    addCell(pdftable, "002", 2, 0, 9, "Izquierda", 3);
                    addCell(pdftable, "SUBSIDIO AL EMPLEO(EFECTIVAMENTE ENTREGADO)", 2, 0, 9, "Izquierda", 3);
                    double xr = System.Math.Round(milibreria.retornanumero( employer.Rows[qrenglon]["pensionados"].ToString()) - milibreria.retornanumero(employer.Rows[qrenglon]["isrcalculado"].ToString()), 2);
                    vtotal += xr;
                    addCell(pdftable, String.Format("{0:n}", xr).ToString(), 2, 0, 9, "Derecha", 3);
                }
            }
            // Subtotal row of three cells. The next three cells form a blank row, and together
            // with the DEDUCCIONES cell and the blank after it they keep the table aligned on
            // three columns.
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "SUBTOTAL", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, String.Format("{0:n}", vtotal).ToString(), 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);


            addCell(pdftable, "DEDUCCIONES", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Codigo", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Descripcion", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "Monto", 2, 0, 10, "Izquierda", 0);
            // vtotal is reused, so it is reset here and then holds only the deduction subtotal.
            vtotal = 0f;
            if (!aguinaldo)
            {
                dd = milibreria.readdataset("select * from nom_deducciones where fecha_ini='" + dt + "' and num_empleado=" + numeroempleado.Text + " and usuario='" + milibreria.Usuario + "'", "nom_deducciones");
                double isrdeducciones = 0f;
                // Code 20 rows are skipped here too, keeping both deduction passes consistent.
                // Negative amounts are printed as positive, so -150.00 shows as 150.00 and adds
                // 150 to the subtotal.
                for (i = 0; i < dd.Rows.Count; i++)
                {
                   
                    if (milibreria.retornaentero(dd.Rows[i]["codigo"].ToString()) == 20)
                        continue;
                    valor = milibreria.retornanumero(dd.Rows[i]["grabado"].ToString()) + milibreria.retornanumero(dd.Rows[i]["exento"].ToString());
                    if (valor < 0f)
                        valor = valor * -1f;
                    vtotal = vtotal + valor;
                    addCell(pdftable, dd.Rows[i]["codigo"].ToString(), 2, 0, 9, "Izquierda", 3);
                    addCell(pdftable, dd.Rows[i]["concepto"].ToString(), 2, 0, 9, "Izquierda", 3);
                    addCell(pdftable, String.Format("{0:n}", valor).ToString(), 2, 0, 9, "Derecha", 3);
                    if ((dd.Rows[i]["concepto"].ToString() == "ISR"))
                    {
                        isrdeducciones = valor;
                    }
                }
            }
            else
            {
                // For aguinaldo the deduction list is a single ISR line taken from the employee
                // row's "cisr" value.
                addCell(pdftable, "002", 2, 0, 9, "Izquierda", 3);
                addCell(pdftable, "ISR", 2, 0, 9, "Izquierda", 3);
                addCell(pdftable, String.Format("{0:n}", isr).ToString(), 2, 0, 9, "Derecha", 3);
                vtotal = isr;
            }
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "SUBTOTAL", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, String.Format("{0:n}", vtotal).ToString(), 2, 0, 10, "Izquierda", 0);
            // Three cells with the alternate style and size 5 act as a thin spacer row between the
            // subtotal and the informative block.
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);

            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "DATOS INFORMATIVO", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 10, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "Subsidio Causado", 2, 0, 9, "Izquierda", 3);
            // SubsidioCausado comes from rutinamodule2.Module2 and is printed with plain ToString.
            // It therefore lacks the group separators and fixed two decimals of the "n"-formatted
            // amounts around it.
            addCell(pdftable, rutinamodule2.Module2.SubsidioCausado.ToString(), 2, 0, 9, "Derecha", 3);
            addCell(pdftable, "", 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, "ISR Causado", 2, 0, 9, "Izquierda", 3);
            addCell(pdftable, String.Format("{0:n}", milibreria.retornanumero(employer.Rows[qrenglon]["isrcalculado"].ToString())).ToString(), 2, 0, 9, "Derecha", 3);

            // The body table is added now, so it appears below the header and above the QR image
            // and seal footer.
            doc.Add(pdftable);

            // One-column footer table. The blank cells are vertical spacing before the seal texts.
            pdftable = new PdfPTable(1);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 0, 10, "Derecha", 0);
            addCell(pdftable, "", 2, 0, 10, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            addCell(pdftable, "", 2, 1, 5, "Derecha", 0);
            /// PONER EL QR 

            if (vfactura != "")
            {
                png = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(vfileqr));
                // ScaleToFit keeps the QR's aspect ratio within a 148 by 84 point box. The image
                // is added to the document before the footer table, so it prints above the seal
                // texts.
                png.ScaleToFit(148f, 84f);
                png.SpacingBefore = 30f;
                png.SpacingAfter = 1f;
                png.Alignment = Element.ALIGN_LEFT;
                doc.Add(png);
            }

            addCell(pdftable, "Sello Digital del CFDI:", 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, SelloDigital2, 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, "Sello Digital del SAT:", 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, SelloDigitalSAT2, 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, "Cadena Original del Complemento de certificacion digital del SAT:", 2, 0, 5, "Izquierda", 0);

            // The printed chain is assembled from the XML fields as
            // ||VersionTimbre|FolioFiscal|FechaEmision2|SelloDigital2|NoCertificadoSAT||, in that
            // exact order.
            addCell(pdftable, "||" + VersionTimbre + "|" + FolioFiscal + "|" + FechaEmision2 + "|" + SelloDigital2 + "|" + NoCertificadoSAT + "||", 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, "No. de Serie de Certificado del SAT:", 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, NoCertificadoSAT, 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, "", 2, 0, 5, "Derecha", 0);
            addCell(pdftable, "Fecha y Hora de Certificacion:", 2, 0, 5, "Izquierda", 0);
            addCell(pdftable, FechaCertificacion, 2, 0, 5, "Izquierda", 0);

            addCell(pdftable, "Este Documento Es Una Representacion Impresa De Un CFDI", 2, 0, 5, "Derecha", 0);
            doc.Add(pdftable);
            // Closing the document flushes and releases the file. This must happen before the
            // viewer is started on the same path.
            doc.Close();

            /// arrojar pdffile
            Process p = new Process();
            p.StartInfo.FileName = PDFFILENAME;
            // Starting a Process with a file path opens it with the application associated with
            // .pdf. Close releases the Process object without waiting for or ending the viewer.
            p.Start();
            p.Close();

            return;
        }


        /// <summary>
        /// Stages the clicked employee for calculation. checaconceptos runs first and the day count
        /// must be positive. The user's nom_empleados_calc rows are then replaced by the matching
        /// nom_empleados row, and gridacalcular is refilled with the calculation columns.
        /// </summary>
        private void gridpersonal_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Refresh forces the busy image to paint before the blocking database work. The HAPPY
            // image is set only on success, so an early return leaves the loader showing.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            checaconceptos();
            if (milibreria.retornanumero(nodias.Text)<=0)
            {
                MessageBox.Show("Cuidado deberas de escribir el numero de dias contenido en el periodo..");
                nodias.Focus();
                return;
            }
            // Every staged row of the current user is deleted first, so the table ends up holding
            // at most the rows inserted next.
            milibreria.eliminaregistro("delete from nom_empleados_calc where usuario='" + milibreria.Usuario + "'");
            string vfechaini = perinical.Text;
            // Here checafechamex is used for its conversion into fechamex. The period dates are
            // checked again with TryParse further down.
            milibreria.checafechamex(vfechaini);
            vfechaini = milibreria.fechamex;
            string vfechafin = perfin.Text;
            milibreria.checafechamex(vfechafin);
            vfechafin = milibreria.fechamex;
            string vrep = gridpersonal.CurrentRow.Cells["num_empleado"].EditedFormattedValue.ToString();
            // An employee qualifies if active, of the selected periodicity (single quotes
            // doubled), and employed during part of the period. That means a deactivation date on
            // or after the start and an alta date on or before the end.
            string dv = milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados where activo='S' and periocidad='" + comboBox3.Text.ToUpper().Replace("'", "''") + "' and usuario='" + milibreria.Usuario + "' and fecha_desactivado>='" + vfechaini + "' and fecha_alta<='" + vfechafin + "' and num_empleado="+vrep);
            if (dv != "OK")
            {
                MessageBox.Show("Cuidado existio un error al grabar..");
                return;
            }
            DateTime pe;
            if (!DateTime.TryParse(perinical.Text, out pe) || !milibreria.IsDate(pe))
            {
                MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                perinical.Focus();
                return;
            }
            if(!DateTime.TryParse(perfin.Text, out pe) || !milibreria.IsDate(pe))
            {
                MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                perfin.Focus();
                return;
            }
            string vper = perfin.Text;
            // The substrings swap day and month. Characters 3-4 and 0-1 are rearranged, with
            // characters 6-9 as the year, so dd/MM/yyyy text becomes MM/dd/yyyy. Input shorter
            // than ten characters throws.
            vper=vper.Substring(3, 2) + "/" + vper.Substring(0, 2) + "/" + vper.Substring(6, 4);
            string dtf = perinical.Text;
            dtf = dtf.Substring(3, 2) + "/" + dtf.Substring(0, 2) + "/" + dtf.Substring(6, 4);
            // Every staged row of the user gets the same period bounds, in the rearranged
            // month-first form.
            milibreria.actualiza("update nom_empleados_calc set fecha_ini='" + dtf + "',fecha_fin='" + vper + "' where usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
            if (!milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num, csubempleo, cisr, cimss, sneto, totalexcep_deducible, fecha_desactivado FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'"))
            {
                MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
                return;
            }
            // One is subtracted from the row count because the grid count includes the trailing
            // new-row line when adding rows is allowed.
            noempl.Text = (gridacalcular.Rows.Count - 1).ToString();
            ocupado.Image = Properties.Resources.HAPPY;
        }
        
        private void button18_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empties every receipt field that reporte and the XML reader share. The batch loop calls
        /// it before each employee, so a field absent from the next XML prints blank rather than
        /// carrying over the previous employee's value.
        /// </summary>
        private void clearXML()
        {
            ReceptorDomicilioCalle = "";
            ReceptorDomicilioCp = "";
            ReceptorDomicilioEstado = "";
            ReceptorDomicilioMunicipio = "";
            ReceptorNombre = "";
            ReceptorRfc = "";
            EmpleadoTipoContratoes = "";
            FechaInicial = "";
            FechaFinal = "";
            Empleadodiaspagados = "";
            CURP = "";
            NumSeguridadSocial = "";
            Receptordescripcion = "";

            ReceptorImporte = "";
            ReceptorDesc = "";
            ReceptorTotal = "";

            FechaEmision2 = "";
            NoCertificado2 = "";
            SelloDigital2 = "";
            FechaCertificacion = "";
            FolioFiscal = "";
            NoCertificadoSAT = "";
            SelloDigitalSAT = "";
            VersionTimbre = "";
        }

        /// <summary>
        /// Batch-prints receipts for the chosen period and periodicity. vfechaini and vfechafin are
        /// class fields, overwritten here with the converted dates. The data directory must already
        /// exist, and each stamped employee's XML must exist too, or the loop stops.
        /// </summary>
        private void button18_Click_1(object sender, EventArgs e)
        {
             vfechaini= perinical.Text;
             if(!milibreria.checafechamex(vfechaini))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perinical.Focus();
                return;
            }
             vfechaini = milibreria.fechamex;
             vfechafin = perfin.Text;
             if (!milibreria.checafechamex(vfechafin))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perfin.Focus();
                return;
            }
             vfechafin = milibreria.fechamex;
            string dr = directorio + milibreria.DirDatos;
            if (!Directory.Exists(dr))
            {
                MessageBox.Show("Cuidado el directorio de datos no existe, favor de calcular primero la nomina. ");
                return;
            }
            // This path is rebuilt inside the loop. Convert.ToInt32 still throws here if
            // factura.Text is not numeric before the loop starts.
            dr = directorio + milibreria.DirDatos + @"\R2" + String.Format("{0:000000}", Convert.ToInt32(factura.Text))+ ".xml";
            Application.DoEvents();
            // History rows are filtered by exact period bounds, user, active flag and periodicity.
            // Each row supplies consecutivo, num_empleado and the employee columns that reporte
            // prints.
            System.Data.DataTable vv = milibreria.readdataset("select * from nom_empleados_historia where fecha_ini='" + vfechaini + "' and fecha_fin='" + vfechafin + "' and usuario='" + milibreria.Usuario + "' and activo='S' and periocidad='" + comboBox3.Text.Replace("'", "''") + "'", "nom_empleados_historia");
            int c = vv.Rows.Count;
            if (c > 0)
            {
                for (int i = 0; i < c; i++)
                {
                    clearXML();
                    // quitarnulos normalizes the flag. Only rows marked "S" get a receipt; other
                    // rows are passed over silently.
                    String vvt = milibreria.quitarnulos(vv.Rows[i]["timbrado"].ToString());
                    if (vvt == "S")
                    {
                        // An empty fecha_alta stops the whole batch at that row. PDFs already
                        // produced for earlier rows remain on disk.
                        if (String.IsNullOrEmpty(vv.Rows[i]["fecha_alta"].ToString()))
                        {
                            MessageBox.Show("Cuidado hay empleados con fecha de alta nulas, no se puede timbrar..");
                            return;
                        }
                        // factura.Text and numeroempleado.Text are set here because reporte builds
                        // its file names from factura.Text and filters its deduction and
                        // perception queries by numeroempleado.Text.
                        factura.Text = vv.Rows[i]["consecutivo"].ToString();
                        string filepdf = directorio + milibreria.DirDatos + @"\R2" + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
                        dr = directorio + milibreria.DirDatos + @"\R2" + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
                        if (!File.Exists(dr))
                        {
                            MessageBox.Show("Cuidado el archivo de datos no existe, favor de calcular primero la nomina. "+dr);
                            return;
                        }
                        numeroempleado.Text = vv.Rows[i]["num_empleado"].ToString();
                        Application.DoEvents();
                        LeerDatosdelxml(dr);
                        Application.DoEvents();
                        CodigoBidimensional(dr);
                        Application.DoEvents();
                        // The history table and row index are passed so reporte reads this
                        // employee's columns directly. CboSeries is passed as tipodoc, and
                        // aguinaldo is false for regular payroll.
                        reporte(dr, CboSeries, factura.Text, filepdf, vv, i,false);
                    }
                }
                // The completion message appears only when the query returned at least one row,
                // whether or not any row was stamped.
                MessageBox.Show("proceso terminado ..");

            }
        }
      
       

        /// <summary>
        /// Fills maximo and formula from the first nom_conceptos row whose concepto equals the
        /// combo text, with single quotes doubled. If no row matches, it shows a message and leaves
        /// both boxes unchanged.
        /// </summary>
        private void traeconcepto()
        {
            System.Data.DataTable vv = milibreria.readdataset("select * from nom_conceptos where concepto='" + cboconcepto.Text.Replace("'", "''") + "'", "nom_conceptos");
            int c = Convert.ToInt16(vv.Rows.Count);
            if (c == 0)
            {
                MessageBox.Show(" No se puede encontrar ese concepto favor de verificarlo ..");
                return;
            }
            maximo.Text = vv.Rows[0]["monto"].ToString();
            formula.Text = vv.Rows[0]["formula"].ToString();
        }

        /// <summary>
        /// Returns the vacation days, as text, for a given antiguedad. It uses the diasvacaciones
        /// row whose date range contains the period start and whose inicial to final range includes
        /// antiguedad; SQL BETWEEN counts both ends. An empty start date or no matching row yields
        /// "0".
        /// </summary>
        private string cuantosdiasvacaciones(int antiguedad)
        {
            string fech = @DateTime.Now.ToShortDateString();
            string vpe = perinical.Text;
            if (vpe == "")
                return "0";
            milibreria.checafechamex(vpe);
            vpe = milibreria.fechamex;
            // For example, antiguedad 3 matches a row with inicial 3 and final 4. If several rows
            // match, only the first returned row is used.
            string vsql = "select * from diasvacaciones where (fecha_ini<='" + vpe + "' and fecha_fin>='" + vpe + "') and (" + antiguedad.ToString() + " between inicial and final)";
            System.Data.DataTable xx = new System.Data.DataTable();
            xx = milibreria.readdataset2(vsql, "diasvacaciones",2);
            string retdias = "0";
            if (xx.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no hay informacion en la tabla de diasvacaciones sobre periodo=" + vpe + " and antiguedad=" + antiguedad.ToString());
                return "0";
            }
            retdias = xx.Rows[0]["dias"].ToString();
            xx.Dispose();
            return retdias;
        }
    }
}
