/*
 * Handlers on the produc form for inventory capture and inventory reports, all reading the
 * articul, articul_almacen and movimiento_articul tables for the current milibreria.Usuario. Two
 * password-gated menu actions put gridinvent into physical-count or adjustment capture: they fill
 * it from an articul_almacen/articul join, set the modoexis and modomatriz labels, and rebind the
 * almacenentrada warehouse list. A third action loads a single article by its barcode. The report
 * actions write a PDF of articles at or below their minimum with iTextSharp, or fill a live Excel
 * sheet through Interop with each product's stock and cost on a date. Every query is built by
 * concatenation; text values pass through textosql, and the ocupado picture is switched to a
 * loader image and back to act as a busy indicator. Two picker dialogs copy a chosen key into the
 * codeserv_SAT and claveunidad text boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Chilkat;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace test2
{
	public partial class produc : System.Windows.Forms.Form
	{
      /// <summary>
      /// Switches the grid into physical-count capture for the warehouse typed in finder. The
      /// checks run in order: the password must equal milibreria.pwdinventario, then a warehouse
      /// must be given; either failure shows a message and changes nothing.
      /// </summary>
      private void inventarioFisicoMatrizTodosArticulosAlmacenToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (pwdinv.Text != milibreria.pwdinventario)
         {
            MessageBox.Show("Password Incorrecto!");
            return;
         }
         if (string.IsNullOrEmpty(finder.Text))
         {
            MessageBox.Show("selecciona un almacen");
            return;
         }
         modoexis.Text = "Fisico";
         modomatriz.Text = "captura de inventario fisico";
         modomatriz.BackColor = Color.Red;
         MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
         // The join restricts rows to the current user, the finder warehouse and articles whose
         // tipo is PRODUCTO in any letter case, since upper() is compared with an uppercase
         // literal.
         milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen='" + textosql(finder.Text) + "' and articul_almacen.idarticul=articul.id and upper(articul.tipo)='PRODUCTO'");
         gridinvent.Visible = true;
         gridalmacen.Visible = false;
         groupBox3.Visible = false;
         // Only the first grid column is relabeled, and only when the grid holds more than one
         // row.
         if (gridinvent.Rows.Count > 1)
         {
            gridinvent.Columns[0].HeaderText = "Existencia";
         }
         almacenentrada.Controls.Clear();
         DataTable dt = new DataTable();
         // This query has no usuario filter, so the list offers every distinct warehouse in
         // articul_almacen; the table is disposed after binding its DefaultView.
         dt = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen ", "articul_almacen");
         if (dt.Rows.Count > 0)
         {
            almacenentrada.DataSource = dt.DefaultView;
            almacenentrada.DisplayMember = "almacen";
         }
         dt.Dispose();

      }

      private void excelToolStripMenuItem5_Click(object sender, EventArgs e)
      {
         reporteminimos();
      }
      /// <summary>
      /// Writes a PDF of every article in the finder warehouse whose existencia is at or below its
      /// minimo, then opens it. If no row qualifies it shows a message and returns before any file
      /// is touched.
      /// </summary>
      private void pDFToolStripMenuItem3_Click(object sender, EventArgs e)
      {
         DataTable dt = new DataTable();
         DataTable articulo = new DataTable();
         string fi = fechainventario.Text;
         string ff = fechafinal.Text;
         // checafechamex leaves its converted date in the shared fechamex field, so each value
         // must be read right after its own call, before the next conversion overwrites it.
         milibreria.checafechamex(fi); fi = milibreria.fechamex;
         milibreria.checafechamex(ff); ff = milibreria.fechamex;
         dt = milibreria.readdataset("select * from articul_almacen where existencia<=minimo  and almacen='" + textosql(finder.Text) + "' and usuario='" + textosql(milibreria.Usuario) + "' order by idarticul", "articul_almacen");

         if (dt.Rows.Count == 0)
         {
            System.Windows.Forms.MessageBox.Show("no hay informacion disponible...");
            dt.Dispose();
            return;
         }
         else
         {
            // The Refresh calls force the busy image to repaint, because the report runs on the UI
            // thread and would otherwise block painting until it finishes.
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            Document doc = new Document(PageSize.Letter, 2, 2, 2, 2);
            // The "000000" format pads 1000 to six digits, giving the fixed name Kardex001000.pdf;
            // each run overwrites the previous report.
            string miarch = directorio + "\\Kardex" + string.Format("{0:000000}", 1000) + ".pdf";
            string logo = directorio + "\\logo.jpg";
            string miarch2 = directorio + "\\Kardex" + string.Format("{0:000000}", 1000) + ".jpg";
            if (!System.IO.Directory.Exists(directorio))
               System.IO.Directory.CreateDirectory(directorio);
            // FileMode.Create fails while another program holds the file open; that case is
            // reported and the method returns without producing a document.
            try
            {
               PdfWriter.GetInstance(doc, new System.IO.FileStream(miarch, System.IO.FileMode.Create));
            }
            catch (Exception)
            {
               MessageBox.Show("Es posible el reporte este abierto");
               dt.Dispose();
               return;
            }
            PdfPCell body = new PdfPCell(new Phrase("Header spanning 3 columns"));

            doc.Open();
            //TABLA 1
            PdfPTable tabla1 = new PdfPTable(1);
            tabla1.HorizontalAlignment = Element.ALIGN_LEFT;
            tabla1.TotalWidth = 850f;
            tabla1.LockedWidth = true;
            tabla1 = new PdfPTable(1);
            float[] widths1 = new float[] { 850f };
            tabla1.SetWidths(widths1);
            milibreria.addCell(tabla1, "Reporte de Minimos " + fechainventario.Text, 2, 1, 12, "Izquierda", 1);
            milibreria.addCell(tabla1, milibreria.EmpresaEnUso, 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(tabla1, "Feche Impresion " + string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 1, 7, "Izquierda", 1);
            doc.Add(tabla1);
            //Fin Tabla 1
            tabla1 = new PdfPTable(9);
            float[] widths2 = new float[] {30, 25,40, 100, 40, 40, 40,40,40 };
            tabla1.SetWidths(widths2);
            milibreria.addCell(tabla1, "Almacen", 2, 0, 7, "Izquierda", 0);
           milibreria.addCell(tabla1, "ID", 2, 0, 7, "Izquierda", 0);
           milibreria.addCell(tabla1, "Codigo", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Descripcion", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Existencia", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Minimo", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Maximo", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Costo", 2, 0, 7, "Izquierda", 0);
            milibreria.addCell(tabla1, "Reorden", 2, 0, 7, "Izquierda", 0);
            int ren = 4;

            int finrenglon = 0;
            for (int k = 0; k < dt.Rows.Count; k++)
            {
               milibreria.addCell(tabla1, dt.Rows[k]["almacen"].ToString(), 2, 0, 7, "Izquierda", 1);
               milibreria.addCell(tabla1, dt.Rows[k]["idarticul"].ToString(), 2, 0, 7, "Izquierda", 1);
               // The barcode is not in articul_almacen, so each row costs one extra lookup in
               // articul by id; a missing article prints NA in that column.
               articulo = milibreria.readdataset("select * from articul where id="+dt.Rows[k]["idarticul"].ToString(), "articul");
               if (articulo.Rows.Count > 0)
               {
                  milibreria.addCell(tabla1, articulo.Rows[0]["codigo"].ToString(), 2, 0, 7, "Izquierda", 1);
               }
               else
               {
                  milibreria.addCell(tabla1, "NA", 2, 0, 7, "Izquierda", 1);
               }
               double min = milibreria.retornanumero(dt.Rows[k]["minimo"].ToString());
               double ex = milibreria.retornanumero(dt.Rows[k]["existencia"].ToString());
               milibreria.addCell(tabla1, dt.Rows[k]["descripcion"].ToString(), 2, 0, 7, "Izquierda", 1);
               milibreria.addCell(tabla1, ex.ToString(), 2, 0, 7, "Izquierda", 1);
               milibreria.addCell(tabla1, dt.Rows[k]["minimo"].ToString(), 2, 0, 7, "Izquierda", 1);
               milibreria.addCell(tabla1, dt.Rows[k]["maximo"].ToString(), 2, 0, 7, "Izquierda", 1);
               milibreria.addCell(tabla1, dt.Rows[k]["costo"].ToString(), 2, 0, 7, "Izquierda", 1);
               // Reorder quantity is minimo minus existencia. With minimo 10 and existencia 4 the
               // cell shows 6; the query's existencia<=minimo filter keeps this at zero or above.
               milibreria.addCell(tabla1, (min - ex).ToString(), 2, 0, 7, "Izquierda", 1);
               min = min - ex;
               finrenglon = ren + k;
            }
            doc.Add(tabla1);
            doc.Close();
            // The finished PDF path is handed to Process.Start to open it; the Process object is
            // closed at once and the method does not wait for it.
            Process p = new Process();
            p.StartInfo.FileName = miarch;
            p.Start();
            p.Close();
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
         }
      }
      /// <summary>
      /// Builds and shows a modal Yes/No style dialog at run time and returns its DialogResult. The
      /// first button, or Enter through AcceptButton, returns OK; the second, or Escape through
      /// CancelButton, returns Cancel. Both text boxes stay hidden, so the label and the two
      /// buttons are the only visible parts.
      /// </summary>
      public System.Windows.Forms.DialogResult InputBoxSI_NO(string title, string promptText, ref string value, string rembut1, string rembut2)
      {
         System.Windows.Forms.Form form = new System.Windows.Forms.Form();
         System.Windows.Forms.Label label = new System.Windows.Forms.Label();
         System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
         System.Windows.Forms.TextBox textBox2 = new System.Windows.Forms.TextBox();
         System.Windows.Forms.Button buttonOk = new System.Windows.Forms.Button();

         System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();

         form.Text = title;
         label.Text = promptText;
         textBox.Text = value;
         textBox2.Text = "2014";
         textBox.Visible = false;
         textBox2.Visible = false;
         buttonOk.Text = rembut1; buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         buttonCancel.Text = rembut2; buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

         label.SetBounds(9, 20, 372, 13);
         textBox.SetBounds(12, 36, 372, 20);
         textBox2.SetBounds(12, 72, 372, 20);
         buttonOk.SetBounds(228, 102, 75, 23);
         buttonCancel.SetBounds(309, 102, 75, 23);

         label.AutoSize = true;
         textBox.Anchor |= System.Windows.Forms.AnchorStyles.Right;
         textBox2.Anchor |= System.Windows.Forms.AnchorStyles.Right;
         buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

         form.ClientSize = new System.Drawing.Size(396, 207);
         form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, textBox2, buttonOk, buttonCancel });
         // ClientSize is set again once the auto-sized label has its final width: the dialog is at
         // least 300 wide and grows to fit a long prompt plus a 10-pixel margin.
         form.ClientSize = new System.Drawing.Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height);
         form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         form.MinimizeBox = false;
         form.MaximizeBox = false;
         form.AcceptButton = buttonOk;

         form.CancelButton = buttonCancel;

         System.Windows.Forms.DialogResult dialogResult = form.ShowDialog();
         return dialogResult;
      }

      /// <summary>
      /// Fills a visible new Excel workbook with every PRODUCTO article of the user and its stock
      /// and average cost in the finder warehouse as of the fechainventario date.
      /// </summary>
      private void excelToolStripMenuItem6_Click(object sender, EventArgs e)
      {
         DataTable dt = new DataTable();
         DataTable dt2 = new DataTable();
         string fi = fechainventario.Text;
         string ff = fechafinal.Text;
         milibreria.checafechamex(fi); fi = milibreria.fechamex;
         milibreria.checafechamex(ff); ff = milibreria.fechamex;
         string value2 = "SI";
         bool solomovimiento = false;
         if (this.InputBoxSI_NO("CUIDADO", "Requieres productos del almacen con Saldo?", ref value2, "Si", "No") != System.Windows.Forms.DialogResult.OK)
         {
         }
         if (value2.ToUpper() == "NO") solomovimiento = true ;
         else solomovimiento = false;

         // Rows come from articul, not articul_almacen, so every product of the user gets a sheet
         // row even if it never moved in this warehouse.
         dt = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and upper(tipo)='PRODUCTO' order by id", "articul");

         if (dt.Rows.Count == 0)
         {
            System.Windows.Forms.MessageBox.Show("no hay informacion disponible...");
            dt.Dispose();
            return;
         }
         else
         {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            Excel.Application oexcel;
            object misvalornulo = System.Type.Missing;
            Excel.Workbook oWB;
            Excel.Worksheet oSheet;

            // Excel is shown as soon as it is created, so the user watches the cells fill in; the
            // workbook is left open and unsaved for the user.
            oexcel = new Excel.Application();
            oexcel.Visible = true;
            oWB = (Excel.Workbook)(oexcel.Workbooks.Add(misvalornulo));
            oSheet = (Excel.Worksheet)oWB.Sheets.Add(misvalornulo, misvalornulo, misvalornulo, misvalornulo);
            // Interop cell indexes start at 1: rows 1 and 2 hold the title in column D, row 3 the
            // headers, and data starts at row 4.
            oSheet.Cells[1, 4] = "Inventarios de Articulos. " + milibreria.Usuario;
            oSheet.Cells[2, 4] = "Reporte del " + fechainventario.Text;


            oSheet.Cells[3, 1] = "ID Articul";
            oSheet.Cells[3, 2] = "Almacen";
            oSheet.Cells[3, 3] = "Clave";
            oSheet.Cells[3, 4] = "Codigo";
            oSheet.Cells[3, 5] = "Descripcion";
            oSheet.Cells[3, 6] = "Existencia";
            oSheet.Cells[3, 7] = "Costo";
            oSheet.Cells[3, 8] = "Val.Almacen";
            int ren = 4;
            int finrenglon = 0;
            DataTable detalle = new DataTable();
            bool hayexistencia = false;
            for (int k = 0; k < dt.Rows.Count; k++)
            {
               // dt2 takes the latest movement on exactly the report date, while detalle takes the
               // latest on or before it. Both pick the highest consecutivo, which makes it the
               // record whose existencia and costprom stand as the running balance.
               dt2 = milibreria.readdataset("select top 1 * from movimiento_articul where almacen='" + textosql(finder.Text) + "' and idarticul=" + dt.Rows[k]["id"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha='" + fi + "' order by consecutivo desc", "movimiento_articul");
               detalle = milibreria.readdataset("select top 1 * from movimiento_articul where almacen='" + textosql(finder.Text) + "' and idarticul=" + dt.Rows[k]["id"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha<='" + fi + "' order by consecutivo desc", "movimiento_articul");

               // A product with no movement up to the date falls to the else branch and is marked
               // "Sin MOV" in column 9.
               if (detalle.Rows.Count > 0)
               {
                  oSheet.Cells[ren, 1] = dt.Rows[k]["id"].ToString();
                  oSheet.Cells[ren, 3] = dt.Rows[k]["clave"].ToString();
                  oSheet.Cells[ren, 4] = dt.Rows[k]["codigo"].ToString();
                  oSheet.Cells[ren, 5] = dt.Rows[k]["descripcion"].ToString();
                  if (dt2.Rows.Count > 0)
                  {
                     oSheet.Cells[ren, 6] = dt2.Rows[0]["existencia"].ToString();
                     oSheet.Cells[ren, 7] = dt2.Rows[0]["costprom"].ToString();
                     // Stock value is existencia times costprom after retornanumero converts each
                     // text; for example 5 units at 12.5 give 62.5.
                     oSheet.Cells[ren, 8] = (milibreria.retornanumero(dt2.Rows[0]["existencia"].ToString()) * milibreria.retornanumero(dt2.Rows[0]["costprom"].ToString())).ToString();
                  }
                  else
                  {
                     DataTable infomove = new DataTable();
                     // When nothing moved on the exact date, the newest earlier movement supplies
                     // the balance, and its date goes in column 9 as dd-MM-yyyy so the reader can
                     // see how old the figure is.
                     infomove=milibreria.readdataset("select top 2 * from movimiento_articul where almacen='"+textosql(finder.Text)+"' and idarticul=" +dt.Rows[k]["id"].ToString()+ " and usuario='" + milibreria.Usuario + "' and fecha<='" + fi + "' order by consecutivo desc", "movimiento_articul");
                     if (infomove.Rows.Count > 0)
                     {
                         oSheet.Cells[ren, 6] = infomove.Rows[0]["existencia"].ToString();
                         oSheet.Cells[ren, 7] = infomove.Rows[0]["costprom"].ToString();
                         oSheet.Cells[ren, 8] = (milibreria.retornanumero(infomove.Rows[0]["existencia"].ToString()) * milibreria.retornanumero(infomove.Rows[0]["costprom"].ToString())).ToString();
                         oSheet.Cells[ren, 9] = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime( infomove.Rows[0]["fecha"].ToString()));
                     }
                     else
                     {
                        oSheet.Cells[ren, 6] = "0";
                        oSheet.Cells[ren, 7] = "0";
                        oSheet.Cells[ren, 8] = "0";
                     }
                  }
                  // ren advances once for each written row, so sheet rows stay contiguous
                  // whichever branch wrote them.
                  ren++;
                  finrenglon = ren + k;
               }
               else
               {
                  oSheet.Cells[ren, 1] = dt.Rows[k]["id"].ToString();
                  oSheet.Cells[ren, 3] = dt.Rows[k]["clave"].ToString();
                  oSheet.Cells[ren, 4] = dt.Rows[k]["codigo"].ToString();
                  oSheet.Cells[ren, 5] = dt.Rows[k]["descripcion"].ToString();
                  oSheet.Cells[ren, 9] = "Sin MOV";
                  ren++;
               }
            }
            dt2.Dispose();
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();

         }
      }

      private void pDFToolStripMenuItem4_Click(object sender, EventArgs e)
      {
         System.Windows.Forms.MessageBox.Show("En construccion");
      }
      /// <summary>
      /// Switches the grid into adjustment capture, gated by milibreria.pwdajuste instead of the
      /// inventory password. Both a line and a brand must be selected even though the checkbox
      /// decides which of the two filters the query uses.
      /// </summary>
      private void ajusteInventarioToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (pwdinv.Text != milibreria.pwdajuste)
         {
            MessageBox.Show("Password Incorrecto!");
            return;
         }
         if (findline.SelectedValue == null)
         {
            MessageBox.Show("selecciona la linea");
            return;
         }
         if (marca2.SelectedValue == null)
         {
            MessageBox.Show("selecciona la marca");
            return;
         }
         modoexis.Text = "Ajustes";
         modomatriz.Text = "captura de Ajustes";
         modomatriz.BackColor = Color.Red;
         MessageBox.Show("el campo de existencia se activo para almacenar todos los cambios deberas de oprimir grabar existencia");
         // Checked filters by articul.inv_linea using the selected value unquoted, as a number;
         // unchecked filters by the brand's display text, quoted through textosql. Neither variant
         // limits the article tipo, unlike the physical-count handler.
         if (checkBox1.Checked)
            milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen='" + textosql(finder.Text) + "' and articul.inv_linea=" + findline.SelectedValue.ToString() + " and articul_almacen.idarticul=articul.id");
         else
            milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.existencia,articul_almacen.almacen from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen='" + textosql(finder.Text) + "' and articul.marca='" + textosql(marca2.Text) + "' and articul_almacen.idarticul=articul.id");
         gridinvent.Visible = true;
         gridalmacen.Visible = false;
         groupBox3.Visible = false;
         if (gridinvent.Rows.Count > 1)
         {
            gridinvent.Columns[0].HeaderText = "Existencia";
         }
         almacenentrada.Controls.Clear();
         DataTable dt = new DataTable();
         dt = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen ", "articul_almacen");
         if (dt.Rows.Count > 0)
         {
            almacenentrada.DataSource = dt.DefaultView;
            almacenentrada.DisplayMember = "almacen";
         }
         dt.Dispose();

      }

      /// <summary>
      /// Asks for a barcode and, on OK, loads the articul_almacen rows for the user and the finder
      /// warehouse whose articul.codigo matches it exactly. Cancel leaves the grid as it was.
      /// </summary>
      private void ajustePorCodigoToolStripMenuItem_Click(object sender, EventArgs e)
      {
         string value = "";
         if (milibreria.InputBox("Busquedas", "Favor de escribir el codigo barras", ref value, false) == System.Windows.Forms.DialogResult.OK)
         {
            // This column set carries clave and precio1 in place of existencia, and modoexis is
            // set to Ajustes so the grid takes entries in adjustment mode.
            milibreria.llenargrid(gridinvent, "Select articul_almacen.idarticul,articul.codigo,articul.descripcion,articul_almacen.almacen,articul.clave,articul_almacen.precio1 from articul_almacen inner join articul on articul_almacen.usuario='" + milibreria.Usuario + "' and articul_almacen.almacen='" + textosql(finder.Text) + "' and articul_almacen.idarticul=articul.id and articul.codigo='" + textosql(value) + "' ");
            gridinvent.Visible = true;
            groupBox5.Text = "La primera columna de Salida se Captura la entrada de Almacen.";
            gridinvent.Enabled = true;
            gridinvent.Refresh();
            modoexis.Text = "Ajustes";
            if (gridinvent.Rows.Count > 1)
            {
               gridinvent.Columns[0].HeaderText = "Existencia";
            }
         }
      }

      private void Descripcion_KeyPress(object sender, KeyPressEventArgs e)
      {

      }

      /// <summary>
      /// Opens the claveprodsat picker modally and copies its varf3 value into codeserv_SAT only
      /// when the picker closes with OK; any other result leaves the text box unchanged.
      /// </summary>
      private void claveServSATToolStripMenuItem_Click(object sender, EventArgs e)
      {
         

         ocupado.Image = test2.Properties.Resources.loader_white;
         ocupado.Refresh();

         claveprodsat cp = new claveprodsat();
         System.Windows.Forms.DialogResult cp2 = cp.ShowDialog();
         if (cp2 == System.Windows.Forms.DialogResult.OK)
         {
            codeserv_SAT.Text = cp.varf3;
         }
         ocupado.Image = test2.Properties.Resources.HAPPY;
         ocupado.Refresh();
      }

      private void codeserv_SAT_Leave(object sender, EventArgs e)
      {
         
      }

      /// <summary>
      /// Same pattern as the service-key picker: a ClaveUM dialog whose varf3 fills claveunidad
      /// only on OK.
      /// </summary>
      private void claveUnidadToolStripMenuItem_Click(object sender, EventArgs e)
      {
        

         ocupado.Image = test2.Properties.Resources.loader_white;
         ocupado.Refresh();

         ClaveUM cp = new ClaveUM();
         System.Windows.Forms.DialogResult cp2 = cp.ShowDialog();
         if (cp2 == System.Windows.Forms.DialogResult.OK)
         {
            claveunidad.Text = cp.varf3;
         }
         ocupado.Image = test2.Properties.Resources.HAPPY;
         ocupado.Refresh();
      }
      /// <summary>
      /// Returns true only when datos parses as a double under the current culture, so "12" gives
      /// true and "abc" or an empty string gives false; the parsed value itself is discarded.
      /// </summary>
      private bool haytexto(string datos)
      {
         bool b = false;
         double v = 0;
         b = double.TryParse(datos, out v);
         return b;
      }
      /// <summary>
      /// Doubles each single quote so the text can sit inside a quoted SQL literal, turning a'b
      /// into a''b; null becomes an empty string instead of throwing.
      /// </summary>
      private static string textosql(string texto)
      {
         return texto == null ? "" : texto.Replace("'", "''");
      }
   }
}
