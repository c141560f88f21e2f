/*
 * Loads the purchase-order lines of the orden_compra table for the current user
 * (milibreria.Usuario) into this form, and renders one order as a PDF. A click on the "Selecciona"
 * column of Gridoc takes the order number from the current row's "nopedido" cell and checks it
 * with esentero. It then branches on whathapen: "Entrada" and "Ver" fill the header fields,
 * status, claveoc and gridpedido from the database, and "Modifica" goes through callmodi, which
 * rebuilds the dtoc line table and pads it to 60 rows. reporte reads the rows of the order in
 * consecutivo ordered by id, and writes a letter-size iTextSharp document (logo, header table,
 * nine-column line table, totals) under directorio plus the user name, then opens it. The code
 * shares state through the form's text boxes, the whathapen mode, AutorizaOC and the Enabled flags
 * of the save and cancel menu items.
 */
namespace test2
{
    /// <summary>
    /// Summary description for ordencompra.
    /// </summary>
    public partial class ordencompra : System.Windows.Forms.Form
    {

        /// <summary>
        /// Parses with the integer style and the invariant culture, so leading or trailing spaces
        /// and a leading sign are accepted ("-5" and " 42 " parse), but "12.5", empty text or a
        /// value beyond long's range return false with numero set to 0. It never throws, so callers
        /// only need to test the result.
        /// </summary>
        private static bool esentero(string valor, out long numero)
        {
            return long.TryParse(valor, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out numero);
        }



        /// <summary>
        /// Loads the order selected in Gridoc into dtoc for editing; it reads Gridoc.CurrentRow, so
        /// a current row must exist. It is called from the "Modifica" branch of the cell-click
        /// handler, only after that row's tipo is "P".
        /// </summary>
        private void callmodi()
        {
            // The same order number ends up in consecutivo, idart and ocompra; the empty check
            // below tests ocompra, which by then holds the same text.
            consecutivo.Text = Gridoc.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
            idart.Text = consecutivo.Text;
            ocompra.Text = idart.Text;
            if (ocompra.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("cuidado no seleccionaste una orden de trabajo");
                return;
            }
            long pedido;
            // Only a value that parses as a long is formatted back (invariant culture) into the
            // SQL text, so the query gets digits alone and not the raw cell text.
            if (!esentero(consecutivo.Text, out pedido))
            {
                System.Windows.Forms.MessageBox.Show("cuidado no seleccionaste una orden de trabajo");
                return;
            }
            System.Data.DataTable dt = new System.Data.DataTable();
            // Ordering by id keeps the dtoc lines, and the rt + 1 line numbers added below, in the
            // order the rows were stored. The header fields that follow are all read from the
            // first row returned.
            dt = milibreria.readdataset("SELECT * FROM orden_compra  where usuario='" + milibreria.Usuario + "' and nopedido=" + pedido.ToString(System.Globalization.CultureInfo.InvariantCulture) + " order by id", "orden_compra");
            diascred.Text = dt.Rows[0]["diascred"].ToString();
            unidad.Text = dt.Rows[0]["unidad"].ToString();
            montocred.Text = dt.Rows[0]["credito"].ToString();
            cbocliente.Text = dt.Rows[0]["nombrecliente"].ToString();
            nocliente.Text = dt.Rows[0]["nocliente"].ToString();
            finder.Text = dt.Rows[0]["almacen"].ToString();
            costprov.Text = dt.Rows[0]["costoprov"].ToString();
            segdesc.Text = dt.Rows[0]["segcoment"].ToString();
            nofactura.Text = dt.Rows[0]["nofactura"].ToString();

            // Clearing first stops lines of a previously loaded order from staying in dtoc.
            dtoc.Clear();
            int contar = dt.Rows.Count;
            for (int rt = 0; rt < dt.Rows.Count; rt++)
            {
                // The amount is price times cantidad, e.g. precio1 12.5 and cantidad 4 give 50,
                // rounded to two decimals when added. The quantity column of dtoc gets
                // cantcliente, not cantidad.
                double importe = milibreria.retornanumero(dt.Rows[rt]["precio1"].ToString()) * milibreria.retornanumero(dt.Rows[rt]["cantidad"].ToString());

                // Arguments are positional, so their order must match dtoc's column order. The
                // eighth value is the 1-based line number, and prices, tax and the four discount
                // fields are rounded to two decimals and passed as text.
                dtoc.Rows.Add(dt.Rows[rt]["moneda"].ToString(), dt.Rows[rt]["codigo"].ToString(), dt.Rows[rt]["descripcion"].ToString(), System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["precio1"].ToString()), 2).ToString(), System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["iva"].ToString()), 2).ToString(),
                   System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["cantcliente"].ToString()), 2), dt.Rows[rt]["unidad"].ToString(), rt + 1, milibreria.NickUser,
                   System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["descp"].ToString()), 2).ToString(),
                   System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["desct"].ToString()), 2).ToString(),
                   System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["desc2"].ToString()), 2).ToString(),
                   System.Math.Round(milibreria.retornanumero(dt.Rows[rt]["desc3"].ToString()), 2).ToString(),
                   System.Math.Round(importe, 2).ToString(), milibreria.retornanumero(dt.Rows[rt]["cantcliente"].ToString()).ToString(), milibreria.retornanumero(dt.Rows[rt]["costoprov"].ToString()).ToString(),
                   dt.Rows[rt]["segcoment"].ToString(), milibreria.Usuario, milibreria.retornanumero(dt.Rows[rt]["ivaretenido"].ToString()).ToString(), milibreria.retornanumero(dt.Rows[rt]["isrretenido"].ToString()).ToString()
                    );

            }
            // Pads dtoc with blank lines up to 60 rows. With 3 order lines, rows numbered 4 to 60
            // are added (57 blanks); with 60 or more lines nothing is added.
            for (int y = contar; y < 60; y++)
            {
                // A blank line has zeros and empty strings in the same positions as a real line,
                // still stamped with the current nick and user.
                dtoc.Rows.Add("0", "", "", 0, 0, 0, "", y + 1, milibreria.NickUser, 0, 0, 0, 0, 0, 0, 0, "", milibreria.Usuario, 0, 0, "","","","","",0,"1/1/2018",0);
            }
            // Both calls come after dtoc holds the reloaded and padded rows, so they work on the
            // new order's lines.
            callgridoc();
            calculamatrizvirtual(whathapen);
            DtpFecha.Enabled = true;
                        
            // When AutorizaOC is "P", panel1 is shown at a fixed position, and both save menu
            // items are turned off so the loaded order cannot be saved from here.
            if (AutorizaOC == "P")
            {
                panel1.Visible = true;
                panel1.Location = new System.Drawing.Point(332, 168);
                grabarToolStripMenuItem.Enabled = false;
                grabarEntradaToolStripMenuItem.Enabled = false;
            }
        }




        /// <summary>
        /// Runs on any Gridoc cell click. It needs more than one row and a real column (row-header
        /// clicks give a ColumnIndex of -1); otherwise it only asks the user to pick a mode first.
        /// Only clicks on the "Selecciona" column load an order.
        /// </summary>
        private void Gridoc_CellClick_1(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((Gridoc.RowCount > 1) && (e.ColumnIndex >= 0))
            {
                string ruta = "";
                if ((Gridoc.Columns[e.ColumnIndex].Name == "Selecciona"))
                {
                    // In "Entrada" mode, orders listed under "Pendientes" in comboBox1 are refused
                    // until they are authorised.
                    if ((whathapen == "Entrada") && comboBox1.Text == "Pendientes")
                    {
                        System.Windows.Forms.MessageBox.Show("No es posible editarla hasta sea autorizada!");
                        return;
                    }


                    // The loader image is painted at once with Refresh, because the queries below
                    // run on the UI thread and would block a normal repaint.
                    ocupado.Image = (System.Drawing.Image)(test2.Properties.Resources.loader_white);
                    ocupado.Refresh();
                    qid.Text = "1";
                    // ruta keeps the tipo shown in the grid; the "Modifica" branch decides on it,
                    // while "Entrada" and "Ver" re-read tipo from the database.
                    ruta = Gridoc.CurrentRow.Cells["tipo"].EditedFormattedValue.ToString();
                    status.Text = ruta;


                    if ((whathapen == "Entrada") || whathapen == "Ver")
                    {
                        ocupado.Image = (System.Drawing.Image)(test2.Properties.Resources.loader_white);
                        ocupado.Refresh();
                        // vnopedido keeps the raw cell text, which is used later to build a
                        // default claveoc.
                        string vnopedido = Gridoc.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
                        consecutivo.Text = Gridoc.CurrentRow.Cells["nopedido"].EditedFormattedValue.ToString();
                        idart.Text = consecutivo.Text;
                        if (consecutivo.Text.Length == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("cuidado no seleccionaste una orden de trabajo");
                            return;
                        }

                        long pedido;
                        // As in callmodi, the number must parse as a long before it is placed in
                        // the query text.
                        if (!esentero(consecutivo.Text, out pedido))
                        {
                            System.Windows.Forms.MessageBox.Show("cuidado no seleccionaste una orden de trabajo");
                            return;
                        }

                        System.Data.DataTable dt = new System.Data.DataTable();


                        string procmes = "";
                        string regfecha = "";

                        //llenar el talonario de ordenes de compra
                        System.Windows.Forms.Application.DoEvents();
                        // This query has no ORDER BY, so "first row" means whatever row the
                        // database returns first; every header field below comes from it.
                        dt = milibreria.readdataset("SELECT DISTINCT * FROM orden_compra  where usuario='" + milibreria.Usuario + "' and nopedido=" + pedido.ToString(System.Globalization.CultureInfo.InvariantCulture), "orden_compra");
                        // Only a fechaentrega whose text is at least ten characters is used: its
                        // first ten characters go to DtpFecha, and Convert.ToDateTime (current
                        // culture) gives procmes, the month number used in claveoc.
                        if (dt.Rows[0]["fechaentrega"].ToString().Length > 9)
                        {
                            DtpFecha.Text = dt.Rows[0]["fechaentrega"].ToString().Substring(0, 10);
                            regfecha = dt.Rows[0]["fechaentrega"].ToString().Substring(0, 10);
                            procmes = System.Convert.ToDateTime(regfecha).Month.ToString();

                            // If DtpFecha is still empty after being given the text, today's short
                            // date is put in instead.
                            if (DtpFecha.Text.Length == 0)
                            {
                                DtpFecha.Text = System.DateTime.Now.ToShortDateString();
                            }

                        }
                        else
                        {
                            // Without a usable fechaentrega the picker gets a fixed placeholder
                            // date and procmes becomes "0".
                            DtpFecha.Text = "01/01/1900";
                            procmes = "0";
                        }

                        rfc.Text = dt.Rows[0]["rfc"].ToString();
                        fechaentrega.Text = dt.Rows[0]["fechaalta"].ToString();
                        cc.Text = dt.Rows[0]["concatena"].ToString();
                        // claveoc is cleared and then reloaded, so an empty database value leaves
                        // it empty until a default is built below.
                        claveoc.Text = "";
                        claveoc.Text = dt.Rows[0]["claveoc"].ToString();
                        // tipo "B" shows as pending. Saving is turned on except in "Ver" mode, and
                        // a missing claveoc becomes order number, dash, month; e.g. order 125 due
                        // in month 3 gives "125-3".
                        if (dt.Rows[0]["tipo"].ToString() == "B")
                        {
                            status.Text = "Pendiente por Autorizar";
                            if (whathapen != "Ver")
                            {
                                grabarToolStripMenuItem.Enabled = true;
                            }
                            if (claveoc.Text.Length == 0) claveoc.Text = vnopedido + "-" + procmes;

                        }
                        // Cancelled orders ("C") keep saving turned off.
                        if (dt.Rows[0]["tipo"].ToString() == "C")
                        {
                            status.Text = "Cancelado";
                            grabarToolStripMenuItem.Enabled = false;

                        }
                        // Authorised orders ("A") turn saving off. When regfecha is empty, procmes
                        // is still "0" from the earlier else branch, so order 125 would get
                        // "125-0".
                        if (dt.Rows[0]["tipo"].ToString() == "A")
                        {
                            status.Text = "Autorizado";
                            grabarToolStripMenuItem.Enabled = false;
                            claveoc.Text = dt.Rows[0]["claveoc"].ToString();
                            if (regfecha.Length > 0)
                                procmes = System.Convert.ToDateTime(regfecha).Month.ToString();

                            if (claveoc.Text.Length == 0) claveoc.Text = vnopedido + "-" + procmes;
                        }

                        // Clears the single-line entry fields so values from a previously edited
                        // line are not carried into this order.
                        Descripcion.Text = "";
                        netoabruto.Text = "0";
                        precio.Text = "0";
                        cantidad.Text = "0";
                        subtot.Text = "0";
                        diascred.Text = dt.Rows[0]["diascred"].ToString();
                        unidad.Text = dt.Rows[0]["unidad"].ToString();
                        montocred.Text = dt.Rows[0]["credito"].ToString();
                        cbocliente.Text = dt.Rows[0]["nombrecliente"].ToString();
                        nocliente.Text = dt.Rows[0]["nocliente"].ToString();
                        nocliente.Text = dt.Rows[0]["nocliente"].ToString();
                        finder.Text = dt.Rows[0]["almacen"].ToString();
                        TC.Text = dt.Rows[0]["paridad"].ToString();
                        moneda.Text = dt.Rows[0]["moneda"].ToString();
                        nofactura.Text = dt.Rows[0]["nofactura"].ToString();
                        segdesc.Text = dt.Rows[0]["segcoment"].ToString().Trim();
                        costprov.Text = dt.Rows[0]["costoprov"].ToString();
                        // lfechaentrega always shows today's date, not a value from the order.
                        lfechaentrega.Text = System.DateTime.Now.ToShortDateString();


                        System.Data.DataTable dt2 = new System.Data.DataTable();
                        System.Data.DataTable dt3 = new System.Data.DataTable();

                        System.Windows.Forms.Application.DoEvents();
                        // dt2 holds only the line columns shown in gridpedido, filtered the same
                        // way as the header query.
                        dt2 = milibreria.readdataset("select id,entregada,cantidad,codigo,descripcion,precio1,unidad,isr,moneda,umprov,costoprov,descp,desct,desc2,cantcliente,cuenta,iva,totparidad,entregada from orden_compra where usuario='" + milibreria.Usuario + "' and nopedido=" + pedido.ToString(System.Globalization.CultureInfo.InvariantCulture), "orden_compra");
                        // With checkBox3 checked, each line whose codigo reads as 0 is matched
                        // against articul by exact description. When an article id is found, it is
                        // written back to every line of this order with that description. Single
                        // quotes are doubled so the description can sit inside the SQL string
                        // literal.
                        if (checkBox3.Checked == true)
                        {
                            for (int oc = 0; oc < dt2.Rows.Count; oc++)
                            {
                                if (milibreria.retornaentero(dt2.Rows[oc]["codigo"].ToString()) == 0)
                                {
                                    string descart = dt2.Rows[oc]["descripcion"].ToString().Replace("'", "''");
                                    dt3 = milibreria.readdataset("select * from articul where descripcion='" + descart + "' and usuario='" + milibreria.Usuario + "'", "articul");
                                    long idarticulo;
                                    if (dt3.Rows.Count > 0 && esentero(dt3.Rows[0]["id"].ToString(), out idarticulo))
                                    {
                                        milibreria.actualiza("update orden_compra set codigo=" + idarticulo.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where usuario='" + milibreria.Usuario + "' and descripcion='" + descart + "' and nopedido=" + pedido.ToString(System.Globalization.CultureInfo.InvariantCulture), "orden_compra");
                                    }
                                }
                            }
                        }

                        // dt2 was read before the updates above, so the grid shows the codigo
                        // values as they were before them. recalc runs after the binding.
                        gridpedido.DataSource = dt2;
                        gridpedido.Refresh();
                        dt2.Dispose();
                        recalc();
                        if (whathapen == "Ver") //si es ver no se puede actualizar o cancelar
                        {
                            grabarToolStripMenuItem.Enabled = false;
                            cancelarToolStripMenuItem.Enabled = false;

                        }




                    }

                    // "Modifica" is allowed only when the grid's tipo is "P"; any other value only
                    // shows the warning and loads nothing.
                    if ((whathapen == "Modifica"))
                    {

                        if (ruta == "P")
                        {
                            status.Text = "Pendiente por Autorizar";
                            cbocliente.Enabled = true;
                            Descripcion.Enabled = true;
                            grabarToolStripMenuItem.Enabled = true;

                            callmodi();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Cuidado no puedes modificar una OC si no esta en modo Pendiente!");
                        }
                    }



                }
                cancelarToolStripMenuItem.Enabled = true;

                // The happy image replaces the loader after any click that passed the row and
                // column checks, whichever branch ran.
                ocupado.Image = (System.Drawing.Image)(test2.Properties.Resources.HAPPY);
                ocupado.Refresh();
            }
            else System.Windows.Forms.MessageBox.Show("selecciona primero el modo para ver las ordenes en la matriz");

        }
        /// <summary>
        /// Builds and opens the PDF for one order. The rows are chosen by the number in
        /// consecutivo, while the nopedido parameter gives the title and file name; e.g. "42" is
        /// formatted as P000042.pdf with six zero-padded digits. qformato "cliente" changes how
        /// each line's subtotal is computed. desc1 equal to 1 prints the article description; any
        /// other value prints segcoment.
        /// </summary>
        private void reporte(string nopedido, string qformato, int desc1)
        {
            int t;
            int tt;
            long numpedido;
            if (!esentero(consecutivo.Text, out numpedido))
            {
                System.Windows.Forms.MessageBox.Show("cuidado nohay datos orden de compra..");
                return;
            }
            // Lines are read in id order; with no rows the method stops before any file or
            // directory is touched.
            System.Data.DataTable pe = milibreria.readdataset("select * from orden_compra where nopedido=" + numpedido.ToString(System.Globalization.CultureInfo.InvariantCulture) + " and usuario='" + milibreria.Usuario + "' order by id", "orden_compra");
            if (pe.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("cuidado nohay datos orden de compra..");
                return;

            }
            // tt is the number of order lines and bounds the line loop below.
            tt = pe.Rows.Count;

            // Letter page with 1-point margins on every side.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 1, 1, 1, 1);
            string namereport = directorio + milibreria.Usuario + "/P" + string.Format("{0:000000}", System.Convert.ToInt32(nopedido)) + ".pdf";
            string logo = directorio + milibreria.Usuario + "/logo.jpg";

            // Creates the base and per-user folders before the file is opened for writing. A
            // missing logo stops the method before the PDF file is created.
            if (System.IO.Directory.Exists(directorio) == false)
            {
                System.IO.Directory.CreateDirectory(directorio);
            }
            if (System.IO.Directory.Exists(directorio + milibreria.Usuario) == false)
            {
                System.IO.Directory.CreateDirectory(directorio + milibreria.Usuario);
            }

            if (System.IO.File.Exists(logo) == false)
            {
                System.Windows.Forms.MessageBox.Show("cuidado el logo no existe ");
                return;
            }
            iTextSharp.text.pdf.PdfWriter writer = null;
            try
            {
                // FileMode.Create replaces an existing report of the same name. Any exception here
                // is reported as the PDF being open elsewhere, and the method returns before
                // doc.Open.
                writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new System.IO.FileStream(namereport, System.IO.FileMode.Create));
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }

            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Header spanning 3 columns"));




            // Content can only be added after Open, so the logo and tables all follow this call.
            doc.Open();//////////////OPEN DOC FOR REPORT

            var table1 = new iTextSharp.text.pdf.PdfPTable(1);
            table1.HorizontalAlignment = 0;
            table1.TotalWidth = 650f;
            table1.LockedWidth = true;


            //logotipo
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(logo));
            // The logo is scaled to fit within 380 by 260 points, keeping its proportions, and
            // centred (alignment 1).
            gif.ScaleToFit(380f, 260f);
            gif.SpacingBefore = 330f;

            gif.SpacingAfter = 1f;
            gif.Alignment = 1;
            doc.Add(gif);
            table1 = new iTextSharp.text.pdf.PdfPTable(1);

            float[] widths1 = new float[] { 450f };
            // One-column header table holding the title, dates, client, branch and currency lines.
            table1.SetWidths(widths1);
            // The title depends on the first row's tipo: "P", "F", "A" and "C" each get their own
            // text, and any other tipo adds no title cell.
            if (pe.Rows[0]["tipo"].ToString() == "P")
            {
                milibreria.addCell(table1, "Orden de Compra: " + nopedido, 2, 1, 14, "Izquierda", 0);
            }
            if (pe.Rows[0]["tipo"].ToString() == "F")
            {
                milibreria.addCell(table1, "OC FACTURADA " + nopedido, 2, 1, 14, "Izquierda", 0);

            }
            if (pe.Rows[0]["tipo"].ToString() == "A")
            {
                milibreria.addCell(table1, "OC AUTORIZADA " + nopedido, 2, 1, 14, "Izquierda", 0);


            }
            if (pe.Rows[0]["tipo"].ToString() == "C")
            {
                milibreria.addCell(table1, "OC CANCELADA " + nopedido, 2, 1, 14, "Izquierda", 0);


            }





            string tt1 = pe.Rows[0]["fechaalta"].ToString();
            // fechaalta is parsed with the current culture and printed as day-month-year with
            // dashes.
            System.DateTime obsd = System.Convert.ToDateTime(tt1);
            milibreria.addCell(table1, "Fecha Alta: " + string.Format("{0:dd-MM-yyyy}", obsd), 2, 0, 9, "Derecha", 0);
            milibreria.addCell(table1, pe.Rows[0]["nombrecliente"].ToString(), 2, 0, 9, "Izquierda", 0);
            milibreria.addCell(table1, "Sucursal: " + pe.Rows[0]["almacen"].ToString(), 2, 0, 9, "Izquierda", 0);
            milibreria.addCell(table1, "", 2, 0, 9, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 9, "Derecha", 0);
            milibreria.addCell(table1, "Moneda: " + pe.Rows[0]["moneda"].ToString() + "Paridad: " + pe.Rows[0]["paridad"].ToString(), 2, 0, 9, "Derecha", 0);


            doc.Add(table1);



            // Nine columns in the order CODIGO, DESCRIPCION, COSTO, CANT., IMPORTE, DESC1, IVA,
            // DESC, SUBT.; every data row and totals row below must add exactly nine cells in that
            // order.
            table1 = new iTextSharp.text.pdf.PdfPTable(9);
            float[] widths = new float[] { 48f, 100f, 40f, 30f, 40f, 30f, 40f, 40f, 40f };

            table1.SetWidths(widths);

            int mtd = 5;
            milibreria.addCell(table1, "CODIGO", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "DESCRIPCION", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "COSTO", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "CANT.", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "IMPORTE", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "DESC1", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "IVA", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "DESC", 2, 0, mtd, "Izquierda", 1);
            milibreria.addCell(table1, "SUBT.", 2, 0, mtd, "Izquierda", 1);


            // Of these accumulators, the ones printed are mp2 (gross sum of cantidad times
            // precio1), mp7 (sum of first-discount amounts), mp5 (sum of tax amounts, printed as
            // Iva) and s and descto (retentions).
            double costo = 0;
            double coa = 0;
            double tasainteres = 0;
            double cotmp = 0;
            double gtotalgen = 0;
            double vpagare = 0;
            double amortiza = 0;
            double iva = 0;
            double s = 0;
            double descrip = 0;
            double pagare = 0;
            double ispagare = 0;
            double isr = 0;
            double banderita = 0;
            double gconiva = 0;
            double gsiniva = 0;
            double descto = 0;
            costo = milibreria.retornanumero(pe.Rows[0]["precio1"].ToString());
            iva = milibreria.retornanumero(pe.Rows[0]["cantidad"].ToString());
            gsiniva = costo * iva;

            string ti = "";
            double totgenerales = 0;
            double totalgsimpuestos = 0;
            double iiva = 0;
            double lregretenido = 0;
            double liva = 0;
            double totpart = 0;
            System.Data.DataTable tdt = new System.Data.DataTable();
            string cuenta = "";
            double mp1 = 0;
            double mp2 = 0;
            double mp3 = 0;
            double mp4 = 0;
            double mp5 = 0;
            double mp6 = 0;
            double mp7 = 0;
            double mp8 = 0;

            double tp0 = 0;
            string ttisr = "";


            // One pass per order line. Each line adds its nine cells and updates the running
            // totals.
            for (t = 0; t < tt; t++)
            {

                //mis cociente
                double quitadescp = milibreria.retornanumero(pe.Rows[t]["descp"].ToString()) / 100;
                // descp is divided by 100 as a percentage, but desc2 and desc3 are applied below
                // as plain fractions and desct as an absolute amount.
                double quitadescd2 = milibreria.retornanumero(pe.Rows[t]["desc2"].ToString());
                double quitadescd3 = milibreria.retornanumero(pe.Rows[t]["desc3"].ToString());
                double quitades = milibreria.retornanumero(pe.Rows[t]["desct"].ToString());
                // For "cliente", tp0 starts from the line total: precio1 100 and cantcliente 3
                // give 300, and descp 10 leaves 270. For other formats it starts from the unit
                // price: 100 less 10% gives 90.
                if (qformato == "cliente")
                {
                    totpart = milibreria.retornanumero(pe.Rows[t]["precio1"].ToString()) * milibreria.retornanumero(pe.Rows[t]["cantcliente"].ToString());
                    tp0 = System.Math.Round((totpart - (quitadescp * totpart)), 2);
                }
                else
                {
                    tp0 = System.Math.Round((milibreria.retornanumero(pe.Rows[t]["precio1"].ToString()) - (quitadescp * milibreria.retornanumero(pe.Rows[t]["precio1"].ToString()))), 2);
                }


                // Then desc2 and desc3 are taken off as fractions, and desct is subtracted further
                // down. Continuing the example, desc2 0.05 turns 270 into 256.5, desc3 0 leaves
                // it, and desct 6.5 leaves 250.
                tp0 = tp0 - (quitadescd2 * tp0);
                tp0 = tp0 - System.Math.Round((quitadescd3 * tp0), 2);
                if (qformato == "cliente")
                {
                    liva = milibreria.retornanumero(pe.Rows[t]["umprov"].ToString());
                }
                else
                {
                    liva = milibreria.retornanumero(pe.Rows[t]["precio1"].ToString());
                }

                if (liva == 0)
                    liva = 1;

                tp0 = tp0 - milibreria.retornanumero(pe.Rows[t]["desct"].ToString());
                totgenerales = tp0;
                iiva = tp0;
                pagare = totgenerales;

                // A line with an empty codigo is skipped before any cell is added or any total is
                // updated, so it affects neither the table nor the totals.
                if (pe.Rows[t]["codigo"].ToString().Length == 0)
                {
                    continue;
                }

                long idcodigo;
                // A codigo that does not parse as a long gives an empty table. The report then
                // stops with a message naming the line's id, just as when the article id is not
                // found.
                if (esentero(pe.Rows[t]["codigo"].ToString(), out idcodigo))
                    tdt = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and id=" + idcodigo.ToString(System.Globalization.CultureInfo.InvariantCulture), "articul");
                else
                    tdt = new System.Data.DataTable();
                if (tdt.Rows.Count > 0)
                    cuenta = tdt.Rows[0]["codigo"].ToString();
                else
                    cuenta = "NOEXISTE";
                if (tdt.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Cuidado no se localizo el id del articulo:" + pe.Rows[t]["id"].ToString());
                    return;
                }
                // The first column shows the article's own codigo from articul, not the numeric id
                // stored in the order line.
                milibreria.addCell(table1, cuenta, 2, 0, mtd, "Izquierda", 1);
                if (desc1 == 1)
                    milibreria.addCell(table1, tdt.Rows[0]["descripcion"].ToString(), 2, 0, mtd, "Izquierda", 1);
                else
                    milibreria.addCell(table1, pe.Rows[t]["segcoment"].ToString(), 2, 0, mtd, "Izquierda", 1);


                //precio 1
                costo = milibreria.retornanumero(pe.Rows[t]["precio1"].ToString());
                // mp1 starts as gross cantidad times precio1, mp4 is its descp share, and mp1
                // becomes the net amount times the line's iva rate, or 0 when that rate is not
                // positive. E.g. 3 × 100 = 300, 10% gives mp4 30, net 270, and rate 0.1 gives tax
                // 27, added to mp5.
                mp1 = milibreria.retornanumero(pe.Rows[t]["cantidad"].ToString()) * milibreria.retornanumero(pe.Rows[t]["precio1"].ToString());
                mp4 = mp1 * quitadescp;
                mp1 = mp1 - (mp1 * quitadescp);
                if (milibreria.retornanumero(pe.Rows[t]["iva"].ToString()) > 0)
                    mp1 = mp1 * milibreria.retornanumero(pe.Rows[t]["iva"].ToString()); //sacar iva
                else
                    mp1 = 0;
                mp5 = mp5 + mp1;


                costo = System.Math.Round(costo, 2);
                ti = string.Format("{0:n}", costo.ToString());
                milibreria.addCell(table1, ti, 2, 0, mtd, "Derecha", 1);
                //cantidad
                iva = milibreria.retornanumero(pe.Rows[t]["cantidad"].ToString());
                // Here the variable iva holds the line's quantity (cantidad) rounded to two
                // decimals; banderita keeps a copy of it.
                iva = System.Math.Round(iva, 2);
                banderita = iva;
                ttisr = iva.ToString();
                milibreria.addCell(table1, string.Format("{0:n}", iva), 2, 0, mtd, "Derecha", 1);

                // mp2 adds the unrounded gross amount, while the IMPORTE cell shows the same
                // product rounded to two decimals.
                mp2 = mp2 + (milibreria.retornanumero(pe.Rows[t]["cantidad"].ToString()) * milibreria.retornanumero(pe.Rows[t]["precio1"].ToString()));
                mp3 = (System.Math.Round((milibreria.retornanumero(pe.Rows[t]["cantidad"].ToString()) * milibreria.retornanumero(pe.Rows[t]["precio1"].ToString())), 2));
                ttisr = (System.Math.Round((milibreria.retornanumero(pe.Rows[t]["cantidad"].ToString()) * milibreria.retornanumero(pe.Rows[t]["precio1"].ToString())), 2)).ToString();


                milibreria.addCell(table1, string.Format("{0:n}", mp3), 2, 0, mtd, "Derecha", 1);
                // The DESC1 column prints the discount fraction itself, so 10% appears as 0.10.
                mp3 = quitadescp;
                milibreria.addCell(table1, string.Format("{0:n}", mp3), 2, 0, mtd, "Derecha", 1);

                // The IVA column shows this line's tax amount mp1 rounded to two decimals.
                mp3 = System.Math.Round(mp1, 2);
                milibreria.addCell(table1, string.Format("{0:n}", mp3), 2, 0, mtd, "Derecha", 1);


                //descuento1

                ttisr = (System.Math.Round(mp4, 2)).ToString();
                // mp7 collects only the descp discount amounts; desc2, desc3 and desct are not
                // part of the Descuento total.
                mp7 = mp4 + mp7;

                mp3 = mp4;

                milibreria.addCell(table1, string.Format("{0:n}", mp3), 2, 0, mtd, "Derecha", 1);



                //subtotal
                ttisr = (System.Math.Round(tp0, 2)).ToString();
                // SUBT. prints tp0 rounded; in non-"cliente" formats that value was built from the
                // unit price, not the line total.
                milibreria.addCell(table1, ttisr, 2, 0, mtd, "Derecha", 1);
                mp6 = mp6 + tp0;



                amortiza = amortiza + (mp6 * 0.16);
                gtotalgen = gtotalgen + (costo * banderita); //// calcula sin impuestos 



            }

            vpagare = gtotalgen * 0.16;
            isr = 0;
            // The printed Iva is the sum of the per-line tax amounts, rounded once at the end.
            amortiza = System.Math.Round(mp5, 2);
            mp6 = System.Math.Round(mp6, 2);

            // Each totals row is seven blank cells followed by a label and a value, so the label
            // falls in the DESC column and the value under SUBT.
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "Subtotal", 2, 0, 7, "Derecha", 0);
            // The Subtotal is the gross sum before any discount.
            mp2 = System.Math.Round(mp2, 2);
            milibreria.addCell(table1, string.Format("{0:n}", mp2), 2, 0, 7, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "Descuento", 2, 0, 7, "Derecha", 0);
            mp7 = System.Math.Round(mp7, 2);
            milibreria.addCell(table1, string.Format("{0:n}", mp7), 2, 0, 7, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "Iva", 2, 0, 7, "Derecha", 0);
            amortiza = System.Math.Round(amortiza, 2);
            milibreria.addCell(table1, string.Format("{0:n}", amortiza), 2, 0, 7, "Derecha", 0);

            s = 0;
            descto = 0;
            // Retained IVA and ISR are read from the first row only, and each row is printed only
            // when its amount is positive; otherwise s and descto stay 0 for the Total.
            if (milibreria.retornanumero(pe.Rows[0]["ivaretenido"].ToString()) > 0)
            {
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "Iva Ret", 2, 0, 7, "Derecha", 0);
                s = milibreria.retornanumero(pe.Rows[0]["ivaretenido"].ToString());
                s = System.Math.Round(s, 2);
                milibreria.addCell(table1, string.Format("{0:n}", s), 2, 0, 7, "Derecha", 0);

            }
            if (milibreria.retornanumero(pe.Rows[0]["isrretenido"].ToString()) > 0)
            {
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
                milibreria.addCell(table1, "ISR Ret", 2, 0, 7, "Derecha", 0);
                descto = milibreria.retornanumero(pe.Rows[0]["isrretenido"].ToString());
                descto = System.Math.Round(descto, 2);
                milibreria.addCell(table1, string.Format("{0:n}", descto), 2, 0, 7, "Derecha", 0);
            }



            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "Total", 2, 0, 7, "Derecha", 0); //total de todo
            // Total = gross − descp discounts + tax − retained IVA − retained ISR; the example
            // line gives 300 − 30 + 27 − 0 − 0 = 297.
            amortiza = System.Math.Round((mp2 - mp7 + amortiza - s - descto), 2);
            milibreria.addCell(table1, string.Format("{0:n}", amortiza), 2, 0, 7, "Derecha", 0);
            // The trailing empty cells only add blank space below the totals.
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(table1, "", 2, 0, 10, "Derecha", 0);

            // The line and totals table is added only once, after all of its rows are built.
            doc.Add(table1);


            // One-column footer table holding a fixed credit line.
            table1 = new iTextSharp.text.pdf.PdfPTable(1);
            float[] widths2 = new float[] { 450f };
            table1.SetWidths(widths2);
            milibreria.addCell(table1, "Desarrollado por EvsaRel.net   www.evsarel.net", 2, 0, 10, "Izquierda", 0);
            doc.Add(table1);
            // Close writes the rest of the PDF to disk and closes the file, which must happen
            // before the file is opened below.
            doc.Close();
            System.Diagnostics.Process o = new System.Diagnostics.Process();
            // The report is started by its file path; Close afterwards releases this Process
            // object without ending the program that shows the file.
            o.StartInfo.FileName = namereport;
            o.Start();
            o.Close();
            System.Windows.Forms.MessageBox.Show("proceso finalizado...");




        }
    }
}
