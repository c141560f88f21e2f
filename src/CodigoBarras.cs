/*
 * Builds printable product labels from inventory rows loaded into a grid. The brand, line and
 * sub-line combos cascade on Leave: each choice filters the query that fills the next combo, and
 * Search loads the matching articles into gridinvent. Two menu actions repeat each row as many
 * times as its first cell says, stamping a QR or Code 128 image onto a label picture in one of
 * three slots. After every three labels, or at the end, they add that strip to a letter-size PDF
 * and then launch it. Overlay1 reads its drawing position from the hidden x and y labels, which
 * callers set first, and pictureBox2.Image carries the growing strip between calls until it is
 * reset to logo2.Image. A third action writes the same code and description pairs into an OleDb
 * table instead.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Net.Mail;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Timers;

using ThoughtWorks.QRCode.Codec;

using System.Security.Authentication;
using System.Diagnostics;

namespace test2
{
	public class CodigoBarras : System.Windows.Forms.Form
	{

		/// <summary>
		/// Holds the most recent QR code bitmap produced by imagen.
		/// </summary>
		private System.Drawing.Image CBidimensional;
		private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem codigoBarrasToolStripMenuItem;
    private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ComboBox cbosub;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbolinea;
		private System.Windows.Forms.ComboBox marca;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DataGridView gridinvent;
		private System.Windows.Forms.DataGridViewTextBoxColumn Salida;
		private System.Windows.Forms.Label modoexis;
		private System.Windows.Forms.DataGridView gridalmacen;
    private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem;
    private System.Windows.Forms.Label y;
    private System.Windows.Forms.Label x;
    private System.Windows.Forms.PictureBox logo2;
    private System.Windows.Forms.PictureBox pictureBox2;
    private PictureBox pictureBox1;
    private Label nosub;
    private Label nolinea;
    private Label nomarca;
    private Label numreg;
    private Label label1;
    private Label label5;
    private ToolStripMenuItem individualALoSeleccionadoToolStripMenuItem;
    private ToolStripMenuItem uPSCodeBarToolStripMenuItem;
    /// <summary>
    /// ARGB integers for the QR code: opaque white background and opaque black modules, turned back
    /// into colors in imagen.
    /// </summary>
    int qrBackColor = Color.FromArgb(255, 255, 255, 255).ToArgb();
    int qrForeColor = Color.FromArgb(255, 0, 0, 0).ToArgb();
    private ToolStripMenuItem brotherSoftToolStripMenuItem;
    /// <summary>
    /// PDF output path in the application folder; it is recreated on each print run.
    /// </summary>
    static string reppdf = Application.StartupPath+"\\" + "codigo.pdf";
    /// <summary>
    /// Prefix in the application folder where imagen saves each label strip as "&lt;code&gt;.jpg";
    /// the QR print loop reads that file back.
    /// </summary>
    static string image1 = Application.StartupPath + "\\";
    /// <summary>
    /// Working folder for the Overlay1 outputs test.jpg and test2.jpg and for the Code 128 GIFs; it
    /// is created when missing.
    /// </summary>
    static string midirectorio = @"c:\images";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CodigoBarras()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // Fills the brand and line combos; this must come after InitializeComponent so that the
      // combo controls exist.
      vemarca();
      velinea();
		}

    private static string sqltexto(object valor)
    {
      // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
      // becomes O''Neil; null becomes an empty string through Convert.ToString.
      return Convert.ToString(valor).Replace("'", "''");
    }

    private void velinea()
    {
      // Passes the current user's lines, ordered by description, to llenacombo with id as the
      // value and description as the display text.
      milibreria.llenacombo(cbolinea, "select id,description from line where usuario='" + sqltexto(milibreria.Usuario) + "'  order by description", "line", "id", "description", 2);
    }
    private void vemarca()
    {
      // Same pattern as velinea, but for the brand catalog, keyed by id and shown by marca.
      milibreria.llenacombo(this.marca, "select id,marca from catalogo_marcas where usuario='" + sqltexto(milibreria.Usuario) + "'  order by marca", "catalogo_marcas", "id", "marca", 2);
      
    }

    private void salirToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void marca_Leave(object sender, EventArgs e)
    {
      // With no brand selected, the line combo keeps its earlier items.
      if (this.marca.SelectedValue == null) return;
      // Refills the line combo with only the distinct lines that have articles for this user and
      // the chosen brand. The brand id goes into the SQL unquoted, as a number.
      milibreria.llenacombo(cbolinea, "select DISTINCT inv_linea,line_desc from ARTICUL where usuario='" + sqltexto(milibreria.Usuario) + "' and marcanum=" + this.marca.SelectedValue.ToString(), "articul", "inv_linea", "line_desc", 2);
      nomarca.Text = this.marca.SelectedValue.ToString();
    }

    private void cbolinea_Leave(object sender, EventArgs e)
    {

      // Skips the refill when the text is empty or is the type name a bound combo shows for an
      // unresolved row, so SelectedValue is expected to be a real line id here.
      if ((cbolinea.Text != "System.Data.DataRowView") && (cbolinea.Text.Length > 0))
      {
        // Sub-lines are filtered by both the brand and the line, so the brand combo must still
        // have a selection when this runs.
        milibreria.llenacombo(cbosub, "select DISTINCT inv_slinea,sline_desc from ARTICUL where usuario='" + sqltexto(milibreria.Usuario) + "' and marcanum=" + this.marca.SelectedValue.ToString() + " and inv_linea=" + cbolinea.SelectedValue.ToString() + "", "articul", "inv_slinea", "sline_desc", 2);
        nolinea.Text =  cbolinea.SelectedValue.ToString();

      }
 
}

    private void buscarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Both the brand and line combos must have a selection, because their SelectedValue is
      // dereferenced directly; the sub-line choice is not part of this query.
      milibreria.llenargrid(gridinvent, "Select * from articul where usuario='" + sqltexto(milibreria.Usuario) + "' and marcanum=" + this.marca.SelectedValue.ToString() + " and inv_linea=" + cbolinea.SelectedValue.ToString() + ""); ;
      // Subtracts one for the grid's trailing new-row entry, so three articles show as 3.
      numreg.Text = (gridinvent.Rows.Count - 1).ToString();
    }

  	 System.Drawing.Image Overlay1  ( System.Drawing.Image SourceImage ,
    	                                             System.Drawing.Image OverlayImage ,
    		                                        System.Drawing.Color ColorTransparent, string titulo, int columna, string segundotitulo  )
	  {
      
        System.Drawing.Graphics gr;
        // New Bitmap copies the source image, so drawing onto it leaves the caller's template
        // (often logo2.Image) untouched.
        System.Drawing.Bitmap   _SourceImage    = new System.Drawing.Bitmap( SourceImage );
        System.Drawing.Bitmap   _OverlayImage   = new System.Drawing.Bitmap( OverlayImage );
        System.Drawing.Bitmap  newbit = new System.Drawing.Bitmap(OverlayImage);
             
        gr = System.Drawing.Graphics.FromImage(_SourceImage );
        //--------------------------------------
        //   QR Code
        //--------------------------------------
        int cx;
        int cy;
        // The position comes from the hidden x and y labels, which imagen and imagenUPC set by
        // slot before calling, e.g. slot 2 of a QR label draws at (390,1).
        cx = milibreria.retornaentero(this.x.Text);
        cy = milibreria.retornaentero(this.y.Text);
        gr.DrawImage(_OverlayImage, cx, cy);
        float tamanowidth= this.Size.Width * 0.05f;
        float y = 69f;
        float _x = this.Size.Width - (2F * tamanowidth);
        float vpagina = 250;
        float espacioarriba = vpagina;
        float x = 1;
        if (columna == 1)
        {
          x = 0;
        }
        if (columna == 2)
        {
          x = 283f;
        }
        if (columna == 3)
        {
          x = (float)540;
        }
          string renglontitulo = "";
          string lineacod = titulo;
         
          float tamletraactual = this.Font.Size;
          label5.Font = new System.Drawing.Font(label5.Font.Name, tamletraactual, label5.Font.Style, label5.Font.Unit);
          //---------------------------------------------------------------------------
          //PASANDO LA IMAGEN A ARCHIVO
          if (!System.IO.Directory.Exists(midirectorio))
          {
            System.IO.Directory.CreateDirectory(midirectorio);
          }
          // Writes the bare overlay and then the full composite as JPEGs in midirectorio; the Code
          // 128 print loop reads test.jpg back right after this call.
          _OverlayImage.Save(midirectorio+"\\test2.jpg", ImageFormat.Jpeg);
          
          
          gr.Dispose();
			  _SourceImage.Save(midirectorio + "\\test.jpg", ImageFormat.Jpeg);
		  // Returns the composite copy; callers store it back into pictureBox2.Image so the next
		  // slot draws on top of it.
		  return _SourceImage;
	  }
      /// <summary>
      /// Serializes the image to GIF bytes in memory; imagen uses this to make an independent
      /// Bitmap copy of the strip.
      /// </summary>
      public byte[] convertImageToByteArray(System.Drawing.Image image)
      {
          using (MemoryStream ms = new MemoryStream())
          {
              image.Save(ms, ImageFormat.Gif);
              return ms.ToArray();
          }
      }
  
    /// <summary>
    /// Renders one QR label for the given code into slot columna of the strip and saves the whole
    /// strip to "&lt;code&gt;.jpg" in the application folder.
    /// </summary>
    private void imagen(string CadenaCodigoBidimensional, int columna, string segundotitulo)
    {
      
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      ThoughtWorks.QRCode.Codec.QRCodeEncoder enc = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();

      
      // Byte mode with UTF-8 encodes any text; scale 2 draws each module as 2×2 pixels; error
      // correction level L keeps the symbol smallest.
      enc.QRCodeEncodeMode =       ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
      enc.QRCodeScale = 2;
      enc.QRCodeErrorCorrect =    ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
      enc.QRCodeVersion = 0;
      enc.QRCodeBackgroundColor = System.Drawing.Color.FromArgb(qrBackColor);
      enc.QRCodeForegroundColor = System.Drawing.Color.FromArgb(qrForeColor);
      CBidimensional = enc.Encode(CadenaCodigoBidimensional, System.Text.Encoding.UTF8);
      CBidimensional = enc.Encode(CadenaCodigoBidimensional, System.Text.Encoding.UTF8);
      
      string ImgCodigoBidimensional = CadenaCodigoBidimensional+".jpg";
      // First writes only the QR code under the code's file name; the strip saved at the end of
      // this method overwrites that file.
      CBidimensional.Save(Application.StartupPath + "\\" + ImgCodigoBidimensional, System.Drawing.Imaging.ImageFormat.Jpeg);
      
      CBidimensional.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
      // The image loaded from the stream depends on ms, so the stream is left open rather than
      // disposed.
      System.Drawing.Image imagenQR = System.Drawing.Image.FromStream(ms);
      pictureBox1.Visible = true;

        // Slot x offsets for QR labels are 110, 390 and 640; other columna values keep whatever x
        // and y were set before.
        if (columna == 1)
        {
          x.Text = "110";
          y.Text = "1";
        }
        if (columna == 2)
        {
          x.Text = "390";
          y.Text = "1";
        }
        if (columna == 3)
        {
          x.Text = "640";
          y.Text = "1";
        }
            pictureBox2.Image = Overlay1(pictureBox2.Image, imagenQR, Color.Black, CadenaCodigoBidimensional, columna, segundotitulo);

            // Round-trips the strip through GIF bytes into a new Bitmap, then saves it over
            // "<code>.jpg", which the caller reads into the PDF.
            byte[] bb = convertImageToByteArray(pictureBox2.Image);
            System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Bitmap));
            Bitmap b = (Bitmap)tc.ConvertFrom(bb);  
            b.Save(Application.StartupPath + "\\" + ImgCodigoBidimensional, System.Drawing.Imaging.ImageFormat.Jpeg);
            
    }
    private void makecb()
    {

    }

    private void codigoBarrasToolStripMenuItem_Click(object sender, EventArgs e)
    {
     
    }

    private void marca_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    private void cbosub_Leave(object sender, EventArgs e)
    {
      // Shows the selected sub-line value; Convert.ToString turns a null selection into an empty
      // string.
      nosub.Text = Convert.ToString(cbosub.SelectedValue);
    }

    private void individualALoSeleccionadoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Needs at least one real row beyond the new-row placeholder.
      if (!(gridinvent.Rows.Count > 1))
        return;
      long contcb=0;
      // Starts the strip from a blank label template.
      pictureBox2.Image = logo2.Image;
      pictureBox2.Refresh();
      
      
      iTextSharp.text.Document reporte = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 8, 0, 31, 18);
      try
      {
        // Creating the FileStream fails while the previous PDF is still open in another program,
        // so the user is told to close it and the run stops.
        iTextSharp.text.pdf.PdfWriter pw = iTextSharp.text.pdf.PdfWriter.GetInstance(reporte, new FileStream(reppdf, FileMode.Create));
      }
      catch (Exception eb)
      {
        MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
        return;
      }
      string direccionimagen ;
      iTextSharp.text.Image im = null;
      reporte.Open();
      iTextSharp.text.pdf.PdfPTable t = new iTextSharp.text.pdf.PdfPTable(1);
      t.HorizontalAlignment = 0;
      t.TotalWidth = 740f;
      float[] widths = new float[] { 680f };
      t.SetWidths(widths);
      t.LockedWidth = true;
      string codigo;
      string codigobarra = "";
      this.x.Text = "10";
      this.y.Text = "10";
      // Slot (1–3) the next label takes on the current strip.
      int primeracolumna = 1;
      int couposicion = 1;
      int cuantoscb = 1;
      for (int i = 0; i < (gridinvent.Rows .Count)-1; i++)
      {
        codigobarra = gridinvent.Rows[i].Cells["codigo"].Value .ToString();
        // The first grid column (header "Numero etiquetas") holds how many labels to print for the
        // row; an empty cell means none.
        if (gridinvent.Rows[i].Cells[0].Value == null)
          cuantoscb = 0;
        else
          cuantoscb = milibreria.retornaentero(gridinvent.Rows[i].Cells[0].Value.ToString());
        // Worked example: one row with 4 copies fills slots 1, 2 and 3, flushes the strip, then
        // puts copy 4 in slot 1 and flushes it through the last-row check.
        for (int g = 0; g < cuantoscb; g++)
        {
          contcb++;
          imagen(gridinvent.Rows[i].Cells["codigo"].Value.ToString(), primeracolumna,gridinvent.Rows[i].Cells["descripcion"].Value.ToString());
          direccionimagen = image1 + codigobarra + ".jpg";
          // Reads the strip imagen just saved, which holds every label drawn so far on this strip,
          // and fits it into 610×74.3 points keeping its aspect ratio.
          im = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(direccionimagen));
          im.ScaleToFit(610f, 74.3f);
          primeracolumna++;
          // After the third slot the strip is complete: add it to the PDF and reset to a blank
          // template for the next three.
          if (primeracolumna > 3)
          {

            reporte.Add(im);
            reporte.Add(t);
            pictureBox2.Image = logo2.Image;

            primeracolumna = 1;
          }//fn limite
          // On the last copy of the last real row (index Count-2), flushes a partly filled strip
          // and resets the slot, so the block after the loop does not add it twice.
          if ((primeracolumna > 1) && (i == gridinvent.Rows.Count-2) && (g == cuantoscb-1))
          {

            reporte.Add(im);
            reporte.Add(t);
            pictureBox2.Image = logo2.Image;

            primeracolumna = 1;

          }//fn limite
        
      }//fn for couant
        
    }//fn gridinvent
      // Catches a partial strip that the last-row check did not flush, e.g. when the final row
      // asks for zero labels.
      if (primeracolumna > 1)
      {
        reporte.Add(im);
        reporte.Add(t);
      }
      reporte.Close();
      System.Diagnostics.Process proceso = new System.Diagnostics.Process();
      proceso.StartInfo.FileName = reppdf;
      // Launches the finished PDF by its file path.
      proceso.Start();
      proceso.Close();
}
    private void variosPorCadaProductoSeleccionadoToolStripMenuItem_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Draws a Code 128 label (bars, code text and small description) on a 210×95 white bitmap,
    /// saves it as "&lt;code&gt;.gif", and overlays it into slot Positiony of the strip.
    /// </summary>
    private void imagenUPC(string micadena, string cualdirectorio, int Positiony, string descripcion)
    {
      
      
      //crea imagen del codigo de barras
      iTextSharp.text.pdf.Barcode128 code128= new iTextSharp.text.pdf.Barcode128();
      code128.CodeType = iTextSharp.text.pdf.Barcode128.CODE128;
      // The library computes the check character and includes it in the human-readable text; start
      // and stop characters are not printed.
      code128.ChecksumText = true;
      code128.GenerateChecksum = true;
      code128.StartStopText = false;
      code128.Code = micadena;

		//código de barras
      int cbarray = 15;
      int desinicio = 1;
		Bitmap bitmap2 = new Bitmap(210, 95);
		Graphics gph3 = Graphics.FromImage(bitmap2);
		gph3.Clear(Color.White);
		
		// Bars are drawn at the top left; the code text goes at (1,24) and the description at
		// (1,45) in 5-point Arial.
		gph3.DrawImage(code128.CreateDrawingImage(Color.Black, Color.White), new Point(0, 0));
		//imprime un texto en la imagen
        gph3.DrawString(micadena, new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular), System.Drawing.SystemBrushes.WindowText, new Point(desinicio, cbarray + 9));
        
          //PONER DESCRIPCION
        gph3.DrawString(descripcion, new System.Drawing.Font("Arial", 5, System.Drawing.FontStyle.Regular), System.Drawing.SystemBrushes.WindowText, new Point(desinicio, cbarray + 30));
		//guardar imagen del código de barras
        
        bitmap2.Save(cualdirectorio + "\\" + micadena + ".gif", ImageFormat.Gif);

      // Slot x offsets for Code 128 labels are 10, 290 and 540, narrower than the QR offsets.
      if (Positiony == 1)
      {
        x.Text = "10";
        y.Text = "1";
      }
      if (Positiony == 2)
      {
        x.Text = "290";
        y.Text = "1";
      }
      if (Positiony == 3)
      {
        x.Text = "540";
        y.Text = "1";
      }
      pictureBox2.Image=Overlay1(this.pictureBox2.Image, bitmap2, Color.Black,micadena,Positiony,descripcion);
    }
    private void uPSCodeBarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!(gridinvent.Rows.Count > 1))
        return;
     

      long contcb = 0;
      pictureBox2.Image = logo2.Image;
      pictureBox2.Refresh();
      string direccionimagen;
      iTextSharp.text.Document reporte = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 8, 0, 31, 15);
      try
      {
        iTextSharp.text.pdf.PdfWriter pw = iTextSharp.text.pdf.PdfWriter.GetInstance(reporte, new FileStream(reppdf, FileMode.Create));
      }
      catch (Exception eb)
      {
        MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
        return;
      }
      
      reporte.Open();
      iTextSharp.text.pdf.PdfPTable t = new iTextSharp.text.pdf.PdfPTable(1);
      t.HorizontalAlignment = 0;
      t.TotalWidth = 740f;
      float[] widths = new float[] { 680f };
      t.SetWidths(widths);
      t.LockedWidth = true;
      string codigo;
      string codigobarra = "";
      this.x.Text = "10";
      this.y.Text = "10";
      int primeracolumna = 1;
      int tipofilaactiva = 1;
      int couposicion = 1;
      int cuantoscb = 1;
      // The flow matches the QR action, but each strip is read back from midirectorio\test.jpg,
      // which Overlay1 rewrites on every call.
      Bitmap bb=new Bitmap(this.logo2.Image);
      string direccionimagenupc = midirectorio + "\\test.jpg";
      iTextSharp.text.Image im = null;
      int cuantosesta = 1;
      string nombredescrip = "";
      bool ajustupd=false;
      if (!System.IO.Directory.Exists(midirectorio))
      {
        System.IO.Directory.CreateDirectory(midirectorio);
      }
      primeracolumna = 1;
      // Number of real rows, excluding the trailing new-row entry.
      int restanteupc = gridinvent.Rows.Count - 1;
      for (int i = 0; i < restanteupc; i++)
      {
        
        codigobarra = gridinvent.Rows[i].Cells["codigo"].Value.ToString();
        if (gridinvent.Rows[i].Cells[0].Value == null)
          cuantoscb = 0;
        else
          cuantoscb = milibreria.retornaentero(gridinvent.Rows[i].Cells[0].Value.ToString());
        nombredescrip=gridinvent.Rows[i].Cells["descripcion"].Value.ToString();

        for (int g = 0; g < cuantoscb; g++)
        {
         
          contcb++;
          // Draws this copy into the current slot; after the increment, a value above 3 means the
          // strip just filled.
          imagenUPC(codigobarra, midirectorio, primeracolumna, nombredescrip);
          primeracolumna++;
          direccionimagenupc = midirectorio + "\\test.jpg";
          im = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(direccionimagenupc));
          im.ScaleToFit(610f, 74.4f);
          if (primeracolumna > 3)
          {
          
            reporte.Add(im);
            reporte.Add(t);
            pictureBox2.Image = logo2.Image;
            primeracolumna = 1;
            ajustupd = true;
          }//fn limite
          if ((primeracolumna <= 3) && (i == restanteupc))
          {
            reporte.Add(im);
            reporte.Add(t);
            pictureBox2.Image = logo2.Image;
            primeracolumna = 1;
          }//fn limite
          ajustupd = false;
        }//fn cuantos cb

       
      }//fn for 
      // Only when at least one label was produced is the pending strip flushed and the PDF closed
      // and launched.
      if (contcb>0)
      { 
        if (primeracolumna > 1)
        {
          reporte.Add(im);
          reporte.Add(t);
        }
        reporte.Close();
        System.Diagnostics.Process proceso = new System.Diagnostics.Process();
        proceso.StartInfo.FileName = reppdf;
        proceso.Start();
        proceso.Close();
      }

    }

    /// <summary>
    /// Replaces the contents of codebar_prn with one (code, description) row per requested label,
    /// for printing by other label software.
    /// </summary>
    private void brotherSoftToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!(gridinvent.Rows.Count > 1))
        return;
      int total = gridinvent.Rows.Count - 1;
      int cuantoscb=1;
      if (total == 0)
      {
        MessageBox.Show("No hay informacion para generar labels");
      }
      else
      {//inicio el codigo si los rubros capturados no son 0
        OleDbConnection con = new OleDbConnection();
        OleDbDataAdapter da = new OleDbDataAdapter();
        con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\softtec\\softtec_exporta.MDB;";
        da = new OleDbDataAdapter("SELECT * FROM codebar_prn", con);
        OleDbCommandBuilder cmb = new OleDbCommandBuilder(da);
        DataSet ds = new DataSet();
        try
        {
          con.Open();
        }
        catch (Exception w)
        {
          MessageBox.Show(w.Message );
          return;
        }
        
        // The fill is used only to test whether the table already has rows before clearing it.
        da.Fill(ds, "codebar_prn");
        
        if (ds.Tables["codebar_prn"].Rows.Count>0)
        {
        string query = "DELETE * FROM codebar_prn";
        OleDbCommand queryCommand = new OleDbCommand(query, con);
        queryCommand.ExecuteNonQuery();
        
      }

      // Each grid row is inserted as many times as its first cell requests; rows with an empty
      // count cell are skipped.
      for (int i = 0; i < total; i++)
      {
        if (gridinvent.Rows[i].Cells[0].Value == null)
          cuantoscb = 0;
        else
          cuantoscb = milibreria.retornaentero(gridinvent.Rows[i].Cells[0].Value.ToString());
        for (int jj = 0; jj < cuantoscb; jj++)
        {
          string cb = gridinvent.Rows[i].Cells["codigo"].Value.ToString();
          string desc = gridinvent.Rows[i].Cells["descripcion"].Value.ToString();
          // OleDb binds parameters by position, not by name, so the AddWithValue calls must stay
          // in the table's column order: code, then description.
          string ingresa = "INSERT INTO codebar_prn VALUES ( @cb, @descripcion)";
          
            OleDbCommand cmd = new OleDbCommand(ingresa, con);
            cmd.Parameters.AddWithValue("@cb", cb);
            cmd.Parameters.AddWithValue("@descripcion", desc);
            cmd.ExecuteNonQuery();
        }
      }

        con.Close();
      }
    }

    /// <summary>
    /// Disposes the designer-created components when disposing explicitly, then lets the base form
    /// release its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
    private void InitializeComponent()
    {
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.codigoBarrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.individualALoSeleccionadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.uPSCodeBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.brotherSoftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.buscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.label5 = new System.Windows.Forms.Label();
      this.numreg = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.nosub = new System.Windows.Forms.Label();
      this.nolinea = new System.Windows.Forms.Label();
      this.nomarca = new System.Windows.Forms.Label();
      this.cbosub = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.cbolinea = new System.Windows.Forms.ComboBox();
      this.marca = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.gridinvent = new System.Windows.Forms.DataGridView();
      this.Salida = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.modoexis = new System.Windows.Forms.Label();
      this.gridalmacen = new System.Windows.Forms.DataGridView();
      this.y = new System.Windows.Forms.Label();
      this.x = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.logo2 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.menuStrip1.SuspendLayout();
      this.groupBox5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridinvent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridalmacen)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.logo2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem,
            this.codigoBarrasToolStripMenuItem,
            this.buscarToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(1261, 24);
      this.menuStrip1.TabIndex = 51;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // salirToolStripMenuItem
      // 
      this.salirToolStripMenuItem.Image = global::test2.Properties.Resources.EXIT;
      this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
      this.salirToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
      this.salirToolStripMenuItem.Text = "Salir";
      this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
      // 
      // codigoBarrasToolStripMenuItem
      // 
      this.codigoBarrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.individualALoSeleccionadoToolStripMenuItem,
            this.uPSCodeBarToolStripMenuItem,
            this.brotherSoftToolStripMenuItem});
      this.codigoBarrasToolStripMenuItem.Image = global::test2.Properties.Resources.IMPRIME;
      this.codigoBarrasToolStripMenuItem.Name = "codigoBarrasToolStripMenuItem";
      this.codigoBarrasToolStripMenuItem.Size = new System.Drawing.Size(109, 20);
      this.codigoBarrasToolStripMenuItem.Text = "Codigo Barras";
      this.codigoBarrasToolStripMenuItem.Click += new System.EventHandler(this.codigoBarrasToolStripMenuItem_Click);
      // 
      // individualALoSeleccionadoToolStripMenuItem
      // 
      this.individualALoSeleccionadoToolStripMenuItem.Name = "individualALoSeleccionadoToolStripMenuItem";
      this.individualALoSeleccionadoToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
      this.individualALoSeleccionadoToolStripMenuItem.Text = "Uno por cada producto Seleccionado";
      this.individualALoSeleccionadoToolStripMenuItem.Click += new System.EventHandler(this.individualALoSeleccionadoToolStripMenuItem_Click);
      // 
      // uPSCodeBarToolStripMenuItem
      // 
      this.uPSCodeBarToolStripMenuItem.Name = "uPSCodeBarToolStripMenuItem";
      this.uPSCodeBarToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
      this.uPSCodeBarToolStripMenuItem.Text = "UPS code bar";
      this.uPSCodeBarToolStripMenuItem.Click += new System.EventHandler(this.uPSCodeBarToolStripMenuItem_Click);
      // 
      // brotherSoftToolStripMenuItem
      // 
      this.brotherSoftToolStripMenuItem.Name = "brotherSoftToolStripMenuItem";
      this.brotherSoftToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
      this.brotherSoftToolStripMenuItem.Text = "Brother Soft";
      this.brotherSoftToolStripMenuItem.Click += new System.EventHandler(this.brotherSoftToolStripMenuItem_Click);
      // 
      // buscarToolStripMenuItem
      // 
      this.buscarToolStripMenuItem.Image = global::test2.Properties.Resources.CONSUL1;
      this.buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
      this.buscarToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
      this.buscarToolStripMenuItem.Text = "Buscar";
      this.buscarToolStripMenuItem.Click += new System.EventHandler(this.buscarToolStripMenuItem_Click);
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.label5);
      this.groupBox5.Controls.Add(this.numreg);
      this.groupBox5.Controls.Add(this.label1);
      this.groupBox5.Controls.Add(this.nosub);
      this.groupBox5.Controls.Add(this.nolinea);
      this.groupBox5.Controls.Add(this.nomarca);
      this.groupBox5.Controls.Add(this.cbosub);
      this.groupBox5.Controls.Add(this.label4);
      this.groupBox5.Controls.Add(this.label2);
      this.groupBox5.Controls.Add(this.cbolinea);
      this.groupBox5.Controls.Add(this.marca);
      this.groupBox5.Controls.Add(this.label3);
      this.groupBox5.Controls.Add(this.gridinvent);
      this.groupBox5.Controls.Add(this.modoexis);
      this.groupBox5.Controls.Add(this.gridalmacen);
      this.groupBox5.Location = new System.Drawing.Point(12, 40);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(1122, 316);
      this.groupBox5.TabIndex = 52;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Almacenes";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(808, 3);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(35, 13);
      this.label5.TabIndex = 142;
      this.label5.Text = "label5";
      this.label5.Visible = false;
      // 
      // numreg
      // 
      this.numreg.AutoSize = true;
      this.numreg.Location = new System.Drawing.Point(869, 84);
      this.numreg.Name = "numreg";
      this.numreg.Size = new System.Drawing.Size(13, 13);
      this.numreg.TabIndex = 141;
      this.numreg.Text = "0";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(753, 84);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(91, 13);
      this.label1.TabIndex = 140;
      this.label1.Text = "Numero Registros";
      // 
      // nosub
      // 
      this.nosub.AutoSize = true;
      this.nosub.Location = new System.Drawing.Point(403, 73);
      this.nosub.Name = "nosub";
      this.nosub.Size = new System.Drawing.Size(13, 13);
      this.nosub.TabIndex = 139;
      this.nosub.Text = "0";
      // 
      // nolinea
      // 
      this.nolinea.AutoSize = true;
      this.nolinea.Location = new System.Drawing.Point(282, 72);
      this.nolinea.Name = "nolinea";
      this.nolinea.Size = new System.Drawing.Size(13, 13);
      this.nolinea.TabIndex = 138;
      this.nolinea.Text = "0";
      // 
      // nomarca
      // 
      this.nomarca.AutoSize = true;
      this.nomarca.Location = new System.Drawing.Point(98, 73);
      this.nomarca.Name = "nomarca";
      this.nomarca.Size = new System.Drawing.Size(13, 13);
      this.nomarca.TabIndex = 137;
      this.nomarca.Text = "0";
      // 
      // cbosub
      // 
      this.cbosub.FormattingEnabled = true;
      this.cbosub.Items.AddRange(new object[] {
            "Pieza",
            "Kg",
            "Lt",
            "Unidad",
            "Km",
            "No Aplica"});
      this.cbosub.Location = new System.Drawing.Point(356, 47);
      this.cbosub.Name = "cbosub";
      this.cbosub.Size = new System.Drawing.Size(121, 21);
      this.cbosub.TabIndex = 136;
      this.cbosub.Leave += new System.EventHandler(this.cbosub_Leave);
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.Blue;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.ForeColor = System.Drawing.Color.LightYellow;
      this.label4.Location = new System.Drawing.Point(356, 27);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(121, 16);
      this.label4.TabIndex = 135;
      this.label4.Text = "SubLinea";
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.Blue;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.Color.LightYellow;
      this.label2.Location = new System.Drawing.Point(229, 27);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(121, 16);
      this.label2.TabIndex = 134;
      this.label2.Text = "Linea";
      // 
      // cbolinea
      // 
      this.cbolinea.FormattingEnabled = true;
      this.cbolinea.ItemHeight = 13;
      this.cbolinea.Items.AddRange(new object[] {
            "Pieza",
            "Kg",
            "Lt",
            "Unidad",
            "Km",
            "No Aplica"});
      this.cbolinea.Location = new System.Drawing.Point(229, 46);
      this.cbolinea.Name = "cbolinea";
      this.cbolinea.Size = new System.Drawing.Size(121, 21);
      this.cbolinea.TabIndex = 133;
      this.cbolinea.Leave += new System.EventHandler(this.cbolinea_Leave);
      // 
      // marca
      // 
      this.marca.FormattingEnabled = true;
      this.marca.Location = new System.Drawing.Point(9, 45);
      this.marca.Name = "marca";
      this.marca.Size = new System.Drawing.Size(214, 21);
      this.marca.TabIndex = 128;
      this.marca.SelectedIndexChanged += new System.EventHandler(this.marca_SelectedIndexChanged);
      this.marca.Leave += new System.EventHandler(this.marca_Leave);
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.Blue;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.ForeColor = System.Drawing.Color.LightYellow;
      this.label3.Location = new System.Drawing.Point(9, 27);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(214, 15);
      this.label3.TabIndex = 127;
      this.label3.Text = "Marca";
      // 
      // gridinvent
      // 
      this.gridinvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridinvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Salida});
      this.gridinvent.Location = new System.Drawing.Point(-1, 124);
      this.gridinvent.Name = "gridinvent";
      this.gridinvent.Size = new System.Drawing.Size(1035, 175);
      this.gridinvent.TabIndex = 53;
      // 
      // Salida
      // 
      this.Salida.HeaderText = "Numero etiquetas";
      this.Salida.Name = "Salida";
      // 
      // modoexis
      // 
      this.modoexis.AutoSize = true;
      this.modoexis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.modoexis.ForeColor = System.Drawing.Color.Red;
      this.modoexis.Location = new System.Drawing.Point(486, 3);
      this.modoexis.Name = "modoexis";
      this.modoexis.Size = new System.Drawing.Size(56, 13);
      this.modoexis.TabIndex = 52;
      this.modoexis.Text = "Consulta";
      // 
      // gridalmacen
      // 
      this.gridalmacen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridalmacen.Location = new System.Drawing.Point(-1, 103);
      this.gridalmacen.Name = "gridalmacen";
      this.gridalmacen.Size = new System.Drawing.Size(1035, 157);
      this.gridalmacen.TabIndex = 0;
      // 
      // y
      // 
      this.y.AutoSize = true;
      this.y.Location = new System.Drawing.Point(515, 491);
      this.y.Name = "y";
      this.y.Size = new System.Drawing.Size(41, 13);
      this.y.TabIndex = 133;
      this.y.Text = "label25";
      this.y.Visible = false;
      // 
      // x
      // 
      this.x.AutoSize = true;
      this.x.Location = new System.Drawing.Point(515, 471);
      this.x.Name = "x";
      this.x.Size = new System.Drawing.Size(41, 13);
      this.x.TabIndex = 132;
      this.x.Text = "label25";
      this.x.Visible = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new System.Drawing.Point(631, 362);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(100, 50);
      this.pictureBox1.TabIndex = 134;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Visible = false;
      // 
      // logo2
      // 
      this.logo2.Image = global::test2.Properties.Resources.label;
      this.logo2.Location = new System.Drawing.Point(510, 418);
      this.logo2.Name = "logo2";
      this.logo2.Size = new System.Drawing.Size(100, 50);
      this.logo2.TabIndex = 131;
      this.logo2.TabStop = false;
      this.logo2.Visible = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = global::test2.Properties.Resources.label;
      this.pictureBox2.Location = new System.Drawing.Point(510, 362);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(100, 50);
      this.pictureBox2.TabIndex = 130;
      this.pictureBox2.TabStop = false;
      this.pictureBox2.Visible = false;
      // 
      // CodigoBarras
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1261, 532);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.y);
      this.Controls.Add(this.x);
      this.Controls.Add(this.logo2);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.groupBox5);
      this.Controls.Add(this.menuStrip1);
      this.Name = "CodigoBarras";
      this.Text = "CodigoBarras";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridinvent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridalmacen)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.logo2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
	}
}
