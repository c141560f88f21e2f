/*
 * Imports new articles into the current user's article catalog from the first sheet of an .xlsx
 * workbook the user picks, after a password prompt. The click handler reads each data row into
 * local strings and numbers by column position. It skips rows whose description already exists for
 * the user, and resolves or creates the color, size, brand, line and subline ids the article
 * refers to. It then inserts an articul row and a matching CENTRAL articul_almacen row. sqltexto
 * quotes the spreadsheet text placed into the SQL, and traecantidad extracts the digits from a
 * string.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace test2
{
  public partial class produc : Form
  {
    /// <summary>
    /// Handler for the article import menu item. A cancelled prompt restores the idle image and
    /// returns, and a wrong password shows a message and returns; neither case opens a file or
    /// touches the database. While rows are processed, ocupado shows the loader image and contador
    /// shows the current row against the total.
    /// </summary>
    private void articulosToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var Input = "";
      if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref Input, true) != DialogResult.OK)
      {
        ocupado.Image = Properties.Resources.HAPPY;
        ocupado.Refresh();
        return;
      }
      // Checked against milibreria.pwdcodigos, which is a different value from the
      // pwdcatalogogeneral password used by the catalog update handler.
      if (Input != milibreria.pwdcodigos)
      {
        MessageBox.Show("no es el password para cambiar los codigos");
        return;
      }
      // Only one file can be picked. If the dialog is cancelled, SafeFileNames is empty, the loop
      // below never runs, and the handler just shows the idle image again at the end.
      OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
      OpenFileDialog1.Filter = "XLSX|*.xlsx";
      OpenFileDialog1.Multiselect = false;
      OpenFileDialog1.ShowDialog();
      var Folder = OpenFileDialog1.InitialDirectory;
      string Archivo;
      double costocen = 0;
      double costousad = 0;
      var codigount = string.Empty;
      var clavearti = string.Empty;
      var descripcion = string.Empty;
      var tasaiva = string.Empty;
      var itemcat = string.Empty;
      var linea = string.Empty;
      var sublinea = string.Empty;
      var color = string.Empty;
      var largo = string.Empty;
      var tamano = string.Empty;
      var tipo = string.Empty;
      var unidad = string.Empty;
      var unidadcodigo = string.Empty;
      var claveunidad = string.Empty;
      var codigo = string.Empty;
      var marca = string.Empty;
      var impuest = string.Empty;
      var exist = string.Empty;
      // Today's short date is normalized by checafechamex, which leaves its result in
      // milibreria.fechamex. The call must come before that field is read. The value becomes
      // fechaultmov for every warehouse row inserted.
      var fechau = DateTime.Now.ToShortDateString();
      double iva2 = 0;
      double precio1 = 0;
      milibreria.checafechamex(fechau);
      fechau = milibreria.fechamex;
      var pkart = string.Empty;
      var colorid = string.Empty;
      var marcaid = string.Empty;
      var tamanoid = string.Empty;
      var ubicacion = string.Empty;
      var c_objetoimp = string.Empty;
      var codesersat = string.Empty;
      var tc = new DataTable();
      var tt = new DataTable();
      ocupado.Image = Properties.Resources.loader_white;
      ocupado.Refresh();
      DataTable dtart;
      // With Multiselect off this loop runs at most once, and the path is always taken from
      // FileNames[0], not from fileName.
      foreach (var fileName in OpenFileDialog1.SafeFileNames)
      {
        Archivo = OpenFileDialog1.FileNames[0];
        // A new Excel instance is started for the file and opened on its first worksheet.
        // UsedRange gives the row and column counts that bound both loops.
        var xlApp = new Excel.Application();
        var workbook = xlApp.Workbooks.Open(Archivo);
        var hoja = (Excel._Worksheet)workbook.Sheets[1];
        var range = hoja.UsedRange;
        // Row 1 is treated as a header, so data starts at row 2.
        for (var xrow = 2; xrow <= range.Rows.Count; xrow++)
        {
          // Every field is reset for each row so that an empty cell leaves an empty string or 0
          // rather than the previous row's value.
          codigount = codigo = descripcion = tasaiva = tipo = marca = linea = sublinea = color = tamano = largo = unidad = exist = clavearti = itemcat = claveunidad = codesersat = unidadcodigo = impuest = ubicacion = c_objetoimp = string.Empty;
          costocen = costousad = precio1 = iva2 = 0;
          for (var xcol = 1; xcol <= range.Columns.Count; xcol++)
          {
            // Empty cells are skipped entirely, so their field keeps the reset value and the
            // progress label is not updated for them.
            if (range.Cells[(object)xrow, (object)xcol] != null && range.Cells[(object)xrow, (object)xcol].Value2 != null)
            {
              Console.Write(range.Cells[(object)xrow, (object)xcol].Value2.ToString() + "\t");
              contador.Text = "Registro " + xrow + " de " + range.Rows.Count;
              contador.Refresh();
              ocupado.Refresh();
              string cual = range.Cells[(object)xrow, (object)xcol].Value2.ToString();
              // The column position decides the field, and continue moves on to the next column.
              // Column 14 and any column past 26 fall to default and are ignored. Numeric columns
              // go through retornanumero; largo, unidad and exist are then kept as the text of
              // that number.
              switch (xcol)
              {
                case 1:
                  codigount = cual;
                  continue;
                case 2:
                  codigo = cual;
                  continue;
                case 3:
                  // Single quotes are stripped from the description before it is stored and before
                  // the duplicate check, so O'Neil is both searched for and saved as ONeil.
                  cual = cual.Replace("'", "");
                  descripcion = cual;
                  continue;
                case 4:
                  costocen = milibreria.retornanumero(cual);
                  continue;
                case 5:
                  costousad = milibreria.retornanumero(cual);
                  continue;
                case 6:
                  tasaiva = cual;
                  continue;
                case 7:
                  tipo = cual;
                  continue;
                case 8:
                  marca = cual;
                  continue;
                case 9:
                  linea = cual;
                  continue;
                case 10:
                  sublinea = cual;
                  continue;
                case 11:
                  color = cual;
                  continue;
                case 12:
                  tamano = cual;
                  continue;
                case 13:
                  largo = milibreria.retornanumero(cual).ToString();
                  continue;
                case 15:
                  unidad = milibreria.retornanumero(cual).ToString();
                  continue;
                case 16:
                  exist = milibreria.retornanumero(cual).ToString();
                  continue;
                case 17:
                  clavearti = cual;
                  continue;
                case 18:
                  precio1 = milibreria.retornanumero(cual);
                  continue;
                case 19:
                  iva2 = milibreria.retornanumero(cual);
                  continue;
                case 20:
                  itemcat = cual;
                  continue;
                case 21:
                  claveunidad = cual;
                  continue;
                case 22:
                  codesersat = cual;
                  continue;
                case 23:
                  unidadcodigo = cual;
                  continue;
                case 24:
                  impuest = cual;
                  continue;
                case 25:
                  ubicacion = cual;
                  continue;
                case 26:
                  c_objetoimp = cual;
                  continue;
                default:
                  continue;
              }
            }
          }

          // Lets the form repaint and process pending messages between rows during the long loop.
          Application.DoEvents();
          // This is the duplicate check. A row is imported only when no article with the same
          // description exists for the current user. Matching rows are skipped silently.
          dtart = milibreria.readdataset(
            "select * from articul where descripcion='" + sqltexto(descripcion) + "' and usuario='" + milibreria.Usuario + "'", "articul");
          if (dtart.Rows.Count == 0)
          {
            // Lookup-or-create for the color id, scoped by user. A missing color is inserted, and
            // insertaregistroconsecutivo returns the new id as text. Size and brand follow the
            // same pattern below.
            var sqlColor = "select * from catalogo_colores where color='" + sqltexto(color) + "' and usuario='" + milibreria.Usuario + "'";
            var dtcolor = milibreria.readdataset(sqlColor, "catalogo_colores");
            if (dtcolor.Rows.Count == 0)
            {
              colorid = milibreria.insertaregistroconsecutivo("insert into catalogo_colores(color,usuario) values ('" + sqltexto(color) +
                                                              "','" + milibreria.Usuario + "')");
            }
            else
            {
              colorid = dtcolor.Rows[0]["id"].ToString();
            }

            dtcolor.Dispose();
            sqlColor = "select * from catalogo_tamano where tamano='" + sqltexto(tamano) + "' and usuario='" + milibreria.Usuario + "'";
            dtcolor = milibreria.readdataset(sqlColor, "catalogo_tamano");
            if (dtcolor.Rows.Count == 0)
            {
              tamanoid = milibreria.insertaregistroconsecutivo("insert into catalogo_tamano(tamano,usuario) values ('" + sqltexto(tamano) +
                                                               "','" + milibreria.Usuario + "')");
            }
            else
            {
              tamanoid = dtcolor.Rows[0]["id"].ToString();
            }

            dtcolor.Dispose();
            dtcolor = new DataTable();
            sqlColor = "select * from catalogo_marcas where marca='" + sqltexto(marca) + "' and usuario='" + milibreria.Usuario + "'";
            dtcolor = milibreria.readdataset(sqlColor, "catalogo_marcas");
            if (dtcolor.Rows.Count == 0)
            {
              marcaid = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + sqltexto(marca) +
                                                              "','" + milibreria.Usuario + "')");
            }
            else
            {
              marcaid = dtcolor.Rows[0]["id"].ToString();
            }

            dtcolor.Dispose();
            // Three paths follow. In the first, the line and subline both exist. In the second,
            // only the line exists, so the subline is created under it. In the third, neither
            // exists, so both are created. Each path inserts the article and its warehouse row
            // using the matching line and subline ids.
            var sql = "select * from line where description='" + sqltexto(linea) + "' and usuario='" + milibreria.Usuario + "'";
            tc = milibreria.readdataset(sql, "line");
            if (tc.Rows.Count > 0)
            {
              // The subline is searched only under the line just found, through idlinea, so the
              // same subline name under another line does not match.
              sql = "select * from sline where description='" + sqltexto(sublinea) + "' and usuario='" + milibreria.Usuario +
                    "' and idlinea=" + tc.Rows[0]["id"];
              tt = milibreria.readdataset(sql, "sline");
              if (tt.Rows.Count > 0)
              {
                Application.DoEvents();
                // Column mapping into articul: precio1 takes column 5, costo column 4, iva column
                // 6, vta1 and vta2 the numbers from columns 15 and 16, unidad the column 20 text,
                // and tipofactor the column 23 text. color stores the color id, not its name.
                pkart = milibreria.insertaregistroconsecutivo(
                  "insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo," +
                  "unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave,codesersat,claveunidad,tipofactor,impuesto,ubicacion," +
                  "c_objetoimp) values ('" + sqltexto(codigo) + "','" + sqltexto(descripcion) + "'," + costousad + "," +
                  milibreria.retornanumero(tasaiva) + ",'" + milibreria.Usuario + "'," + tc.Rows[0]["id"] + "," + tt.Rows[0]["id"] + ",'" +
                  sqltexto(tamano) + "','" + colorid + "'," + milibreria.retornanumero(unidad) + "," + milibreria.retornanumero(exist) +
                  "," + costocen.ToString() + ",'" + sqltexto(tipo) + "','" + sqltexto(itemcat) + "','" + sqltexto(marca) + "'," + marcaid + ",'" + sqltexto(linea) +
                  "','" + sqltexto(sublinea) + "'," + tamanoid + ",'" + sqltexto(clavearti) + "','" + sqltexto(codesersat) + "','" + sqltexto(claveunidad) +
                  "','" + sqltexto(unidadcodigo) + "','" + sqltexto(impuest) + "','" + sqltexto(ubicacion) + "','" + sqltexto(c_objetoimp) + "')");
                // An id that converts to 0 counts as a failed insert. The article's code and
                // description are appended to an error log file, and no warehouse row is added.
                if (milibreria.retornaentero(pkart) == 0)
                {
                  Application.DoEvents();
                  var sw = new System.IO.StreamWriter("c:\\galbelix\\error_up_art.text", true);
                  sw.WriteLine("articul :" + codigo + " descripcion " + descripcion);
                  sw.Close();
                }
                else if (milibreria.insertaregistro(
                           "insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,fechaultmov,iva,clave,ubicacion) values (" +
                           pkart + ",'" + sqltexto(codigo) + "','" + sqltexto(descripcion) + "','" + milibreria.Usuario + "',0,'CENTRAL'," +
                           costousad.ToString() + ",'" + sqltexto(marca) + "'," + marcaid + "," + tc.Rows[0]["id"] + "," + tt.Rows[0]["id"] +
                           ",'" + fechau + "'," + milibreria.retornanumero(tasaiva) + ",'" + sqltexto(clavearti) + "','" + sqltexto(ubicacion) + "')") != "OK")
                {
                  Application.DoEvents();
                  var sw = new System.IO.StreamWriter("c:\\galbelix\\error_up_almacen.text", true);
                  sw.WriteLine("almacen :" + codigo + " descripcion " + descripcion);
                  sw.Close();
                }

                // Moves to the next row so the other two paths are not also run for this one.
                continue;
              }

              // The line exists but the subline does not. The subline is created under that line,
              // and its new id is used for both the article and the warehouse inserts.
              var subline = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" +
                                                                  tc.Rows[0]["id"] + ",'" + sqltexto(sublinea) + "','" + milibreria.Usuario +
                                                                  "')");

              pkart = milibreria.insertaregistroconsecutivo(
                "insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo," +
                "unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave,codesersat,claveunidad,tipofactor,impuesto,ubicacion,c_objetoimp) values ('" +
                sqltexto(codigo) + "','" + sqltexto(descripcion) + "'," + costousad + "," + milibreria.retornanumero(tasaiva) + ",'" + milibreria.Usuario + "'," + tc.Rows[0]["id"] + "," +
                subline + ",'" + sqltexto(tamano) + "','" + colorid + "'," + milibreria.retornanumero(unidad) + "," + milibreria.retornanumero(exist) +
                "," + costocen.ToString() + ",'" + sqltexto(tipo) + "','" + sqltexto(itemcat) + "','" + sqltexto(marca) + "'," + marcaid + ",'" + sqltexto(linea) + "','" +
                sqltexto(sublinea) + "'," + milibreria.retornanumero(tamanoid) + ",'" + sqltexto(clavearti) + "','" + sqltexto(codesersat) + "','" + sqltexto(claveunidad) + "','" + sqltexto(unidadcodigo) +
                "','" + sqltexto(impuest) + "','" + sqltexto(ubicacion) + "','" + sqltexto(c_objetoimp) + "')");
              if (milibreria.retornaentero(pkart) == 0)
              {
                Application.DoEvents();
                var sw = new System.IO.StreamWriter("c:\\galbelix\\error_up_art.text", true);
                sw.WriteLine("articul :" + codigo + " descripcion " + descripcion);
                sw.Close();
              }
              else if (milibreria.insertaregistro(
                         "insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,fechaultmov,iva,clave,ubicacion) values (" +
                         pkart + ",'" + sqltexto(codigo) + "','" + sqltexto(descripcion) + "','" + milibreria.Usuario + "',0,'CENTRAL'," + costousad.ToString() +
                         ",'" + sqltexto(marca) + "'," + marcaid + "," + tc.Rows[0]["id"] + "," + subline + ",'" + fechau + "'," + milibreria.retornanumero(tasaiva) +
                         ",'" + sqltexto(clavearti) + "','" + sqltexto(ubicacion) + "')") != "OK")
              {
                Application.DoEvents();
                var sw = new System.IO.StreamWriter("c:\\galbelix\\error_up_almacen.text", true);
                sw.WriteLine("almacen :" + codigo + " descripcion " + descripcion);
                sw.Close();
              }

              continue;
            }

            // Neither the line nor the subline exists. The line is inserted first because the
            // subline insert needs the line's new id.
            var cvelinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + sqltexto(linea) +
                                                                 "','" + milibreria.Usuario + "')");
            var cvesublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" +
                                                                    cvelinea + ",'" + sqltexto(sublinea) + "','" + milibreria.Usuario + "')");

            Application.DoEvents();
            pkart = milibreria.insertaregistroconsecutivo(
              "insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo," +
              "unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave,codesersat,claveunidad,tipofactor,impuesto,ubicacion,c_objetoimp) values ('" + sqltexto(codigo) + "','" + sqltexto(descripcion) +
              "'," + costousad + "," + milibreria.retornanumero(tasaiva) + ",'" + milibreria.Usuario + "'," +
              cvelinea + "," + cvesublinea + ",'" + sqltexto(tamano) + "','" + colorid + "'," + milibreria.retornanumero(unidad) +
              "," + milibreria.retornanumero(exist) + "," + costocen.ToString() + ",'" + sqltexto(tipo) + "','" + sqltexto(itemcat) + "','" + sqltexto(marca) + "'," +
              marcaid + ",'" + sqltexto(linea) + "','" + sqltexto(sublinea) + "'," + tamanoid + ",'" + sqltexto(clavearti) + "','" +
              sqltexto(codesersat) + "','" + sqltexto(claveunidad) + "','" + sqltexto(unidadcodigo) + "','" + sqltexto(impuest) + "','" + sqltexto(ubicacion) + "','" + sqltexto(c_objetoimp) + "')");
            // On this path, failures are reported with a message box instead of the log files,
            // which pauses the import until the user dismisses it.
            if (milibreria.retornaentero(pkart) == 0)
            {
              MessageBox.Show("registro no adicionado " + descripcion);
            }
            else if (milibreria.insertaregistro(
                       "insert into articul_almacen(idarticul,codigo,descripcion,usuario,existencia,almacen,precio1,marca,marcanum,linea,slinea,fechaultmov,iva,clave,ubicacion)" +
                       " values (" + pkart + ",'" + sqltexto(codigo) + "','" + sqltexto(descripcion) + "','" + milibreria.Usuario + "',0,'CENTRAL'," +
                       costousad.ToString() + ",'" + sqltexto(marca) + "'," + marcaid + "," + cvelinea + "," + cvesublinea + ",'" +
                       fechau + "'," + milibreria.retornanumero(tasaiva) + ",'" + sqltexto(clavearti) + "','" + sqltexto(ubicacion) + "')") !=
                     "OK")
            {
              MessageBox.Show("cuidado registro no subio " + codigo);
            }
          }
        }
        // The workbook is closed without saving and the Excel instance is quit before the next
        // file.
        workbook.Close(false);
        xlApp.Quit();
      }

      ocupado.Image = Properties.Resources.HAPPY;
      ocupado.Refresh();
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null into
    /// an empty string. For example, O'Neil becomes O''Neil.
    /// </summary>
    private static string sqltexto(string valor)
    {
      return valor == null ? string.Empty : valor.Replace("'", "''");
    }

    /// <summary>
    /// Collects the digits of cual, in order, and converts the result with retornaentero. Each
    /// character is tried with Convert.ToInt16: a digit succeeds and is appended, anything else
    /// throws and is skipped. For example, A12b3 collects 123. A null cual throws at cual.Length.
    /// </summary>
    private int traecantidad(string cual)
    {
      var cuantos = 0;
      var arreglonumero = string.Empty;
      for (var x = 0; x < cual.Length; x++)
      {
           var algo = cual[x];
        try
        {
          cuantos = Convert.ToInt16(algo.ToString());
          arreglonumero = arreglonumero + cuantos;
        }
        catch (Exception)
        {
          cuantos = 0;
        }
      }

      cuantos = milibreria.retornaentero(arreglonumero);
      return cuantos;
    }
  }
}
