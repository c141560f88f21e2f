/*
 * Builds a printable work-order PDF from database rows, and fills the carta porte panel from
 * customer, driver, vehicle, insurance and postal-code lookups. The print handler reads the route,
 * work order, company, employee, card and gas tables through milibreria.readdataset. It lays the
 * values out in iTextSharp PdfPTable blocks, writes the file under the data directory and opens it
 * with the shell. fillcarta runs when hrasalida loses focus and fills many text boxes starting
 * from nocli, email_operador, noeconomico and remolque2. The postal-code handlers load the shared
 * gridcolonia and set oud to "O" or "D", and the grid click copies the chosen row to the origin or
 * destination fields. In the same way, opciona tells the click on gridunidadpeso which text box
 * receives the chosen clave.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public partial class Planeacion : Form
    {
        /// <summary>
        /// Writes the work-order report for the current route and work order to
        /// Operacion\NNNNNN.pdf, then opens it. It reads noruta, noprog and noos from the form. The
        /// header is written before the work order is checked, so a missing order leaves a PDF with
        /// only the logo and the company block.
        /// </summary>
        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Operacion folder must exist before the FileStream below is created. Without it,
            // opening the file fails and the catch shows the "report is open" message.
            string ld_file = directorio + milibreria.DirDatos +  "\\Operacion";
            if (!System.IO.Directory.Exists(ld_file)) System.IO.Directory.CreateDirectory(ld_file);
            // The file name is the route number padded to six digits, so noruta "42" gives
            // "000042.pdf". Convert.ToInt32 runs outside the try, so non-numeric route text throws
            // a FormatException here.
            ld_file = directorio + milibreria.DirDatos +  "\\Operacion\\" + string.Format("{0:000000}", Convert.ToInt32(noruta.Text)) + ".pdf";
            String logo = directorio + milibreria.DirDatos +  "\\Operacion\\logo2.jpg";
            // Returns before any PDF file is created, so a missing logo leaves nothing on disk.
            if (!System.IO.File.Exists(logo))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado no existe el logo2.jpg en:" + logo);
                return;
            }


            // Uses a Letter page with zero left and right margins and 10-point top and bottom
            // margins.
            iTextSharp.text.Document document = new Document(PageSize.Letter, 0f, 0f, 10, 10);
            try
            {
                // FileMode.Create truncates an existing report. If a viewer still holds the file,
                // opening it throws, which is the case the message below describes. The writer is
                // closed through document.Close, not on its own.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(ld_file, FileMode.Create));
                //writer.Close(); el escritor lo cierra document.Close()
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }
            // Open must come before any Add, or iTextSharp throws when content is added.
            document.Open();
            PdfPTable datatable;
            datatable = new PdfPTable(1);
            datatable.HorizontalAlignment = 0;
            datatable.TotalWidth = 550f;
            datatable.LockedWidth = true;
            DataTable dts = new DataTable();
            
            // ORIGEN
            string cmd = "select * from planeacion_rutas,dirc_origen_destino where planeacion_rutas.noruta = dirc_origen_destino.id and planeacion_rutas.id=" + sqlnumero(noprog.Text);
            // dts holds the route row joined with its origin/destination record. It is only read
            // at the end for the toll, rate and commission cells, and Rows[0] there needs this
            // query to return a row.
            dts = milibreria.readdataset(cmd, "");

            DataTable dts1 = new DataTable();

            // dts1 is the work order. Its row count is checked only after the company header has
            // been added to the document.
            cmd = "select * from ordentrabajo where id=" + sqlnumero(noos.Text);
            dts1 = milibreria.readdataset(cmd, "");

            // The logo is placed at absolute coordinates measured from the bottom-left corner in
            // points. On the 792-point-high Letter page, y=700 with a height of 90 puts it at the
            // very top, outside the table flow.
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(logo));
            gif.SetAbsolutePosition(10, 700);
            gif.ScaleAbsoluteWidth(140);
            gif.ScaleAbsoluteHeight(90);
            document.Add(gif);
            datatable = new PdfPTable(3);
            float[] widths = new float[] { 80f, 150,150 };
            datatable.SetWidths(widths);
            // This one-column table holds only blank cells and works as a vertical spacer. Its 30
            // rows push the flowing tables below the absolutely positioned logo.
            datatable = new PdfPTable(1);
            widths = new float[] { 350 };
            datatable.SetWidths(widths);            

            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda",0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            document.Add(datatable);

            // The widths 80:150:150 are relative proportions of the table width, not points.
            datatable = new PdfPTable(3);
            widths = new float[] { 80f, 150, 150 };
            datatable.SetWidths(widths);

            DataTable dts00 = new DataTable();
            // Picks the company record of the logged-in user, with single quotes doubled for the
            // SQL literal. With no matching row, the Rows[0] reads below throw.
            dts00 = milibreria.readdataset("select * from empresa where usuario='" + milibreria.Usuario.Replace("'", "''") + "'","empresa");

            // Cells fill left to right and wrap every three. The twelve cells from here to the
            // document.Add make exactly four full rows: company data, order number, address, phone
            // and blank padding. iTextSharp does not render an incomplete last row, so the count
            // must stay a multiple of three.
            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["rfc"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["razonsocial"].ToString(), 2, 0, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2("No. Orden Servicio " + noruta.Text, 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));


            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["direccion"].ToString(), 2, 0, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["Colonia"].ToString() + " " + dts00.Rows[0]["ciudad"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["estado"].ToString() + " " + dts00.Rows[0]["cp"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts00.Rows[0]["telefonos"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            document.Add(datatable);

            datatable = new PdfPTable(1);
            widths = new float[] { 350 };
            datatable.SetWidths(widths);
            // Closing here finishes the PDF with only the header and returns without opening it,
            // so the user gets the message instead of the report.
            if (dts1.Rows.Count == 0)
            {
                document.Close();
                System.Windows.Forms.MessageBox.Show("Cuidado no existe la orden de trabajo " + noos.Text);
                return;
            }
            // In this one-column table each value takes a full row: client, origin, destination
            // and description.
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["nombre_cliente"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["origen"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["destino"].ToString(), 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["descripcion"].ToString(), 2, 0, 8, "Izquierda", 0));
            string lc_num = "";
            DataTable lds_emp = new DataTable();
            // Finds the operator by the email stored on the work order. lc_num stays "" when no
            // employee matches, and the operator rows are then left out.
            lds_emp = milibreria.readdataset("select * from nom_empleados where email='" + dts1.Rows[0]["email_operador"].ToString().Replace("'", "''") + "'", "nom_empleados");
            if (lds_emp.Rows.Count > 0)
            {
                datatable.AddCell(milibreria.addCell2("Operador:" + lds_emp.Rows[0]["nombre"].ToString(), 2, 0, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("Email:"+lds_emp.Rows[0]["email"].ToString(), 2, 0, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
                lc_num = lds_emp.Rows[0]["num_empleado"].ToString();
            }


            document.Add(datatable);
            
            // Main three-column grid. Each labelled pair is a header row followed by a value row.
            // Every block, including the optional card and gas blocks, adds a multiple of three
            // cells, so later rows keep their columns aligned.
            datatable = new PdfPTable(3);
            widths = new float[] { 80f, 150, 150 };
            datatable.SetWidths(widths);

            datatable.AddCell(milibreria.addCell2("Programa", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("No. Ruta", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("NO. Economico", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(noprog.Text, 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(noruta.Text, 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["noeconomico"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Custodio", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Viaje", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Abierto", 1, 3, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["custodio"].ToString(), 1, 3, 8, "Izquierda", 0));
            string tpe = "";
            // Maps the trip mode: "S" becomes Sencillo and "R" becomes Redondo. Any other value,
            // including empty, prints a blank cell.
            if (dts1.Rows[0]["modo"].ToString() == "S") tpe = "Sencillo";
            if (dts1.Rows[0]["modo"].ToString() == "R") tpe = "Redondo";
            datatable.AddCell(milibreria.addCell2(tpe, 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["open_close"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2("Captura", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Autorizado", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Viaje", 1, 3, 8, "Izquierda", 0));

            // PadRight(10) before Substring(0,10) keeps at most the first ten characters and never
            // throws. A 19-character value is cut to its first 10, and an empty value becomes ten
            // spaces.
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["fechacaptura"].ToString().PadRight(10).Substring(0,10), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["fechaautorizado"].ToString().PadRight(10).Substring(0, 10), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["fechaviaje"].ToString().PadRight(10).Substring(0, 10), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2("Abierto", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("KM", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("Precio", 1, 3, 8, "Izquierda", 0));

            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["open_close"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["km"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts1.Rows[0]["precio"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            // The caption sits in the middle cell of a row whose outer cells are blank, so it
            // appears centred over the three columns.
            datatable.AddCell(milibreria.addCell2("GASTOS X COMPROBAR", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            // Cuidado verifcar si tarjeta de credito
            lds_emp = milibreria.readdataset("select * from auxiliar_tc where num_empleado="+sqlnumero(lc_num), "auxiliar_tc");
            // Shows only the first card movement found for the operator's employee number. With no
            // rows, the MONTO/DESCRIPCION/FECHA block is left out entirely.
            if(lds_emp.Rows.Count>0)
            {
                datatable.AddCell(milibreria.addCell2("MONTO", 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("DESCRIPCION", 1, 3, 6, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("FECHA", 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["debe"].ToString(), 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["concepto"].ToString(), 1, 3, 8, "Izquierda", 0));
                // Unlike the work-order dates, this value is not padded, so Substring(0,10) needs
                // the fecha text to be at least ten characters long.
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["fecha"].ToString().Substring(0,10), 1, 3, 8, "Izquierda", 0));
            }
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("CONSUMO GAS CELULAR", 2, 0, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("", 2, 0, 8, "Izquierda", 0));
            // Gas and phone consumption is looked up by work-order number, and only its first row
            // is printed. The result is held in the reused lds_emp table.
            lds_emp = milibreria.readdataset("select * from consumogas where noos="+sqlnumero(noos.Text), "auxiliar_tc");
            if (lds_emp.Rows.Count > 0)
            {
                datatable.AddCell(milibreria.addCell2("KM", 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("MONTO", 1, 3, 6, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2("FECHA", 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["km"].ToString(), 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["monto"].ToString(), 1, 3, 8, "Izquierda", 0));
                datatable.AddCell(milibreria.addCell2(lds_emp.Rows[0]["fecha"].ToString(), 1, 3, 8, "Izquierda", 0));
            }


            // The last header/value pair comes from the route query dts read at the start of the
            // method.
            datatable.AddCell(milibreria.addCell2("CASETAS", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("TARIFA", 1, 3, 6, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2("COMISION", 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts.Rows[0]["caseta_van"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts.Rows[0]["tarifa"].ToString(), 1, 3, 8, "Izquierda", 0));
            datatable.AddCell(milibreria.addCell2(dts.Rows[0]["viaje_van"].ToString(), 1, 3, 8, "Izquierda", 0));


            document.Add(datatable);

            // Close writes the PDF trailer and closes the underlying FileStream. The file must be
            // closed before it is opened in a viewer.
            document.Close();

            // Starting a process with a document path opens it in the application the shell
            // associates with PDF. Close then frees the handle without ending the viewer.
            Process p = new Process();
            p.StartInfo.FileName = ld_file;
            p.Start();
            p.Close();
        }


        private void cartaPorteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the carta porte group from the client chosen in nocli, the operator email, the
        /// unit number and the trailer number. clienterfc is only copied into trfc and d_rfc. A
        /// non-empty ein further restricts the client queries to that numid. Each value is
        /// quote-escaped before it is placed in the SQL text.
        /// </summary>
        private void fillcarta(string clienterfc, string ein)
        {
            groupBox5.Visible = true;
            groupBox5.Location = new System.Drawing.Point(39, 75);
            // Enlarges and repositions groupBox5 so the carta porte fields cover the form before
            // the lookups start.
            groupBox5.Size=new System.Drawing.Size(1868,832);       

            DataTable ends = new DataTable();
            string cmd = "";
            if (ein.Length == 0) cmd = "select * from " + milibreria.tablaclientes + " where rfc='" + nocli.Text.Replace("'", "''") + "'";
            else cmd = "select * from " + milibreria.tablaclientes + " where rfc='" + nocli.Text.Replace("'", "''") + "' and numid='" + ein.Replace("'", "''") + "'";
            // DoEvents lets the form repaint between the database calls, so the newly shown group
            // box is drawn while the queries run.
            Application.DoEvents();
            ends = milibreria.readdataset(cmd, milibreria.tablaclientes);
            // Only sets the client name and RFC boxes when the client exists. Otherwise they keep
            // their previous values.
            if (ends.Rows.Count > 0)
            {
                clientecartaporte.Text = ends.Rows[0]["nombre"].ToString();
                trfc.Text = clienterfc;
                d_rfc.Text = clienterfc;
            }

            if (ein.Length == 0) cmd = "select * from " + milibreria.tablaclientes + " where rfc='" + nocli.Text.Replace("'", "''") + "' order by nombre";
            else cmd = "select rfc,nombre from " + milibreria.tablaclientes + " where rfc='" + nocli.Text.Replace("'", "''") + "'  and numid='" + ein.Replace("'", "''") + "' order by nombre";
            Application.DoEvents();

            // Loads the client combo with rfc as the value and nombre as the display text from the
            // same filtered query.
            milibreria.llenacombo(clientecartaporte, cmd, milibreria.tablaclientes, "rfc", "nombre", 2);

            DataTable ds = new DataTable();
            DataTable dsv = new DataTable();
            DataTable dsr = new DataTable();
            Application.DoEvents();
            // The client's origin/destination addresses fill gridorigenesydestinos. A click on one
            // of its rows later copies sender, recipient and distance fields into the form.
            ds = milibreria.readdataset("select * from dirc_origen_destino where rfc='" + nocli.Text.Replace("'", "''") + "'  ", "dirc_origen_destino");
            gridorigenesydestinos.DataSource = ds;
            gridorigenesydestinos.Refresh();


            // Driver, unit, insurance and trailer data are read only when the client has at least
            // one origin/destination row. Otherwise the user sees "Orden no autorizada" and those
            // fields keep their old values.
            if (ds.Rows.Count > 0)
            {
                DataTable ds2 = new DataTable();
                Application.DoEvents();
                // Joins the employee to its driver licence by RFC, so an operator without a
                // driverlicense row counts as not found. In that case the unit and trailer lookups
                // are skipped too.
                ds2 = milibreria.readdataset("select * from nom_empleados,driverlicense where nom_empleados.email='" + email_operador.Text.Replace("'", "''") + "' and nom_empleados.rfc=driverlicense.rfc", "nom_empleados");
                if (ds2.Rows.Count > 0)
                {
                    operador.Text = ds2.Rows[0]["nombre"].ToString();
                    licencia.Text = ds2.Rows[0]["license"].ToString();
                    rfc_operador.Text = ds2.Rows[0]["rfc"].ToString();
                    Application.DoEvents();

                    // Vehicle data comes from the unit whose noeconomico is in the form. noeco
                    // receives a copy of that number only when the unit exists.
                    ds2 = milibreria.readdataset("select * from unidades where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'", "unidades");
                    if (ds2.Rows.Count > 0)
                    {
                        permisosct.Text = ds2.Rows[0]["permisosct"].ToString();
                        textBox13.Text = ds2.Rows[0]["permisosct2"].ToString();
                        modelo.Text = ds2.Rows[0]["modelo"].ToString();
                        placa.Text = ds2.Rows[0]["placas"].ToString();
                        ConfigVehicular.Text = ds2.Rows[0]["ConfigVehicular"].ToString();
                        noeco.Text = noeconomico.Text;

                        DataTable ds3 = new DataTable();
                       
                        // Insurance is looked up by the same unit number, and only the first
                        // policy row is shown.
                        ds3 = milibreria.readdataset("select * from poliza_seguro where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'", "poliza_seguro");
                        if (ds3.Rows.Count > 0)
                        {
                            aseguradora.Text = ds3.Rows[0]["aseguradora"].ToString();
                            poliza.Text = ds3.Rows[0]["poliza"].ToString();
                            inciso.Text = ds3.Rows[0]["inciso"].ToString();
                            prima.Text = ds3.Rows[0]["monto"].ToString();
                        }
 

                    }

                    //-- consultar el remolque
                    ds2 = milibreria.readdataset("select * from unidades where noeconomico='" + remolque2.Text.Replace("'", "''") + "'", "unidades");
                    // ds2 is reused for the trailer lookup by remolque2. Only the trailer subtype
                    // is taken from it.
                    if (ds2.Rows.Count > 0)
                    {
                        SubTipoRem.Text = ds2.Rows[0]["SubTipoRem"].ToString();
                    }

                }
                ds2.Dispose();
            }
            else MessageBox.Show("Orden no autorizada");

            ds.Dispose();
            dsv.Dispose();
            // groupBox8 is shown after every call. A click on a row in gridorigenesydestinos hides
            // it again.
            groupBox8.Visible = true;
        }

        /// <summary>
        /// Leaving the hrasalida box reloads the carta porte data with empty arguments. That means
        /// no numid filter, and trfc and d_rfc are set to "" when the client exists.
        /// </summary>
        private void hrasalida_Leave(object sender, EventArgs e)
        {
            fillcarta("", "");
        }

        private void origenDestinosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When leaving the client combo, the selected client's name, address and colonia are
        /// copied into the origin fields. A null SelectedValue means nothing was chosen and only
        /// produces a warning.
        /// </summary>
        private void cbocliente_Leave(object sender, EventArgs e)
        {
            if (cbocliente.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("favor de seleccionar un cliente");
            }
            else
            {
                DataTable ds2 = new DataTable();
                Application.DoEvents();
                ds2 = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + cbocliente.SelectedValue.ToString().Replace("'", "''") + "'", milibreria.tablaclientes);

                if (ds2.Rows.Count > 0)
                {
                    nameorigen.Text = ds2.Rows[0]["nombre"].ToString();
                    tdirorigen.Text = ds2.Rows[0]["direccion"].ToString();
                    colorigen.Text = ds2.Rows[0]["colonia"].ToString();
                }
                else MessageBox.Show("Cuidado el cliente no existe, favor de verificar..");
                ds2.Dispose();
            }
        }

        /// <summary>
        /// Returns true and warns the user when the text is empty, and returns false otherwise, so
        /// true means "the field is empty". A null argument throws on Length.
        /// </summary>
        bool novacio(string data)
        {
            bool val = true;

            if(data.Length==0)
            {
                  val = true;
                System.Windows.Forms.MessageBox.Show("Cuidado el campo no puede estar vacion!");
            }else
               val = false;
            return val;

        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the origin postal code. The form is disabled with a loading image during the
        /// queries and re-enabled at the end. The state combo is refilled for the chosen country,
        /// and the postal rows for the code are shown in gridcolonia for the user to pick from.
        /// </summary>
        private void ocp_Leave(object sender, EventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            this.Enabled = false;
           
            milibreria.llenacombo2(edoorigen, "SELECT edo,estado FROM estados where pais='" + ocbopais.Text.Replace("'", "''") + "'", "estados", "edo","estado", 2, 2);
            DataTable ds=milibreria.readdataset2("select * from servicio_postal where cp='" + ocp.Text.Replace("'", "''") + "'", "servicio_postal",2);
            if (ds.Rows.Count > 0)
            {
                groupBox7.Visible = true;
                gridcolonia.DataSource = ds;
                gridcolonia.Refresh();
                // Marks the shared colonia grid as serving the origin, so the next grid click
                // fills the origin fields.
                oud = "O";
                // obtener la calve la colonia
                DataTable ld = milibreria.readdataset2("select * from colonia where nombre='"+ds.Rows[0]["colonia"].ToString().Replace("'", "''")+"'", "colonia", 2);
                if (ld.Rows.Count > 0)
                    codigocolorigen.Text = ld.Rows[0]["c_colonia"].ToString();
                else codigocolorigen.Text = "";
            }
            else MessageBox.Show("Cuidado no se localizaron datos para ese codigo postal");
            ds.Dispose();
            // Restores the idle image and re-enables the form on every path, including when the
            // postal code has no data.
            ocupado.Image = Properties.Resources.HAPPY;
            this.Enabled = true;
        }

        /// <summary>
        /// Copies the clicked postal row into the origin fields when oud is "O" and into the
        /// destination fields when oud is "D". A click before either postal code handler has run
        /// changes nothing.
        /// </summary>
        private void gridcolonia_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (oud == "O")
            {
                colorigen.Text = gridcolonia.CurrentRow.Cells["colonia"].EditedFormattedValue.ToString();
                // Selects the state by its code. This relies on edoorigen having been filled with
                // codes as values in ocp_Leave.
                edoorigen.SelectedValue = gridcolonia.CurrentRow.Cells["codigoedo"].EditedFormattedValue.ToString();
                locorigen.Text = gridcolonia.CurrentRow.Cells["localidad"].EditedFormattedValue.ToString();
                munorigen.Text = gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString();
                // The city is found through the municipio catalogue by state code plus
                // municipality key. Only when that row exists is the colonia panel hidden and
                // groupBox6 enabled again.
                DataTable dt = milibreria.readdataset2("select * from municipio where code_estado = '" + gridcolonia.CurrentRow.Cells["codigoedo"].EditedFormattedValue.ToString().Replace("'", "''") + "' AND CLAVE = '" + gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString().Replace("'", "''") + "'", "servicio_postal", 2);
                if (dt.Rows.Count > 0)
                {
                    ciuorigen.Text = dt.Rows[0]["descripcion"].ToString();
                    codeciuorigen.Text = dt.Rows[0]["clave"].ToString();
                    groupBox7.Visible = false;
                    groupBox6.Enabled = true;
                    //VAMOS POR LA CLAVE DE LA COLONIA
                    DataTable ld = milibreria.readdataset2("select * from colonia where nombre='" + colorigen.Text.Replace("'", "''") + "' and cp='" + ocp.Text.Replace("'", "''") + "'", "colonia", 2);
                    if (ld.Rows.Count > 0)
                        codigocolorigen.Text = ld.Rows[0]["c_colonia"].ToString();
                    else codigocolorigen.Text = "";
                    ld.Dispose();
                }
                else MessageBox.Show("Cuidado municipio no localizado.." + gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString() + " del cp" + ocp.Text);
            }
            // Mirror of the origin branch for the destination fields, using dcp as the postal
            // code. Here only the city name is stored, not its key.
            if (oud == "D")
            {
                coldestino.Text = gridcolonia.CurrentRow.Cells["colonia"].EditedFormattedValue.ToString();
                edodestino.SelectedValue = gridcolonia.CurrentRow.Cells["codigoedo"].EditedFormattedValue.ToString();
                locdestino.Text = gridcolonia.CurrentRow.Cells["localidad"].EditedFormattedValue.ToString();
                mundestino.Text = gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString();
                DataTable dt = milibreria.readdataset2("select * from municipio where code_estado = '" + gridcolonia.CurrentRow.Cells["codigoedo"].EditedFormattedValue.ToString().Replace("'", "''") + "' AND CLAVE = '" + gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString().Replace("'", "''") + "'", "servicio_postal", 2);
                if (dt.Rows.Count > 0)
                {
                    ciudestino.Text = dt.Rows[0]["descripcion"].ToString();
                    groupBox7.Visible = false;
                    groupBox6.Enabled = true;
                    //VAMOS POR LA CLAVE DE LA COLONIA
                    DataTable ld = milibreria.readdataset2("select * from colonia where nombre='" + coldestino.Text.Replace("'", "''") + "' and cp='" + dcp.Text.Replace("'", "''") + "'", "colonia", 2);
                    if(ld .Rows.Count>0)
                        codigocoldestino.Text = ld.Rows[0]["c_colonia"].ToString();
                    else codigocoldestino.Text = "";
                    ld.Dispose();
                }
                else MessageBox.Show("Cuidado municipio no localizado.." + gridcolonia.CurrentRow.Cells["municipio"].EditedFormattedValue.ToString() + " del cp" + dcp.Text);
                dt.Dispose();
            }

        }

        /// <summary>
        /// Destination version of ocp_Leave. It fills edodestino for the destination country, shows
        /// the postal rows and sets oud to "D", so the grid click fills the destination fields.
        /// </summary>
        private void dcp_Leave(object sender, EventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            this.Enabled = false;
            milibreria.llenacombo2(edodestino, "SELECT edo,estado FROM estados where pais='" + dcbopais.Text.Replace("'", "''") + "'", "estados", "edo","estado", 2, 2);
            DataTable ds = milibreria.readdataset2("select * from servicio_postal where cp='" + dcp.Text.Replace("'", "''") + "'", "servicio_postal",2);
            if (ds.Rows.Count > 0)
            {
                groupBox7.Visible = true;
                gridcolonia.DataSource = ds;
                gridcolonia.Refresh();
                oud = "D";
                // obtener la calve la colonia
                DataTable ld = milibreria.readdataset2("select * from colonia where nombre='" + ds.Rows[0]["colonia"].ToString().Replace("'", "''") + "'", "colonia", 2);
                if (ld.Rows.Count > 0)
                    codigocoldestino.Text = ld.Rows[0]["c_colonia"].ToString();
                else codigocoldestino.Text = "";
            }
            else MessageBox.Show("Cuidado no se localizaron datos para ese codigo postal");
            ds.Dispose();
            ocupado.Image = Properties.Resources.HAPPY;
            this.Enabled = true;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            groupBox6.Visible = false;
        }

        /// <summary>
        /// Copies the clicked address row's sender, recipient, both distance values and the
        /// requester into the form, then hides groupBox8.
        /// </summary>
        private void gridorigenesydestinos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            tnombreremitente.Text = gridorigenesydestinos.CurrentRow.Cells["o_name"].EditedFormattedValue.ToString();
            trfc.Text = gridorigenesydestinos.CurrentRow.Cells["o_rfc"].EditedFormattedValue.ToString();
            d_name.Text = gridorigenesydestinos.CurrentRow.Cells["d_name"].EditedFormattedValue.ToString();
            d_rfc.Text = gridorigenesydestinos.CurrentRow.Cells["d_rfc"].EditedFormattedValue.ToString();
            distrec.Text = gridorigenesydestinos.CurrentRow.Cells["distrec"].EditedFormattedValue.ToString();
            distrecret.Text = gridorigenesydestinos.CurrentRow.Cells["distrecret"].EditedFormattedValue.ToString();
            solicitante.Text = gridorigenesydestinos.CurrentRow.Cells["solicitante"].EditedFormattedValue.ToString();
            

            
            
            groupBox8.Visible = false;
        }

        /// <summary>
        /// Opens panel2 at a fixed position and size with the weight-unit catalogue. It sets
        /// opciona to "peso" so a pick goes to unidadpeso.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            panel2.Visible = true;
            panel2.Location = new System.Drawing.Point(109, 218);
            panel2.Size = new System.Drawing.Size(1227, 348);
            DataTable ds = new DataTable();
            ds = milibreria.readdataset2("select * from c_ClaveUnidadPeso order by clave", "c_ClaveUnidadPeso", 2);
           
            gridunidadpeso.DataSource = ds;
            gridunidadpeso.Refresh();
            opciona = "peso";
        }

        /// <summary>
        /// opciona decides which box receives the clicked clave: "serv" goes to bienestrans, "peso"
        /// to unidadpeso and "unis" to claveunidad. The panel closes after any click, even when
        /// opciona matches none of these.
        /// </summary>
        private void gridunidadpeso_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (opciona == "serv")
                bienestrans.Text = gridunidadpeso.CurrentRow.Cells["clave"].EditedFormattedValue.ToString();
            if (opciona == "peso")
                unidadpeso.Text = gridunidadpeso.CurrentRow.Cells["clave"].EditedFormattedValue.ToString();
            if (opciona == "unis")
                claveunidad.Text = gridunidadpeso.CurrentRow.Cells["clave"].EditedFormattedValue.ToString();
            panel2.Visible = false;
        }

        /// <summary>
        /// Reuses panel2 and gridunidadpeso for the unit-key catalogue, with opciona set to "unis".
        /// The panel keeps whatever location and size it had before.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // claveunidad
            panel2.Visible = true;
            DataTable ds = new DataTable();
            ds = milibreria.readdataset2("select * from claveunidad order by clave", "c_ClaveUnidadPeso", 2);
            gridunidadpeso.DataSource = ds;
            gridunidadpeso.Refresh();
            opciona = "unis";
        }

        private void modificarServiciosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        }
}
