/*
 * Updates existing articles from a spreadsheet, after a password prompt. Each data row of the
 * first sheet is read by column position. For rows whose first column holds a positive article id,
 * the color, size, brand, line and subline ids are resolved or created for the current user. That
 * article in articul and its rows in articul_almacen are then overwritten with the row's values.
 * EscaparTextoSql quotes text for the SQL strings, and a finally block closes and releases the
 * Excel workbook and application.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace test2
{
  public partial class produc : Form
  {
    /// <summary>
    /// Uses the same quoting rule as sqltexto: single quotes are doubled and null gives an empty
    /// string, so the value can be placed between quotes in the statements below.
    /// </summary>
    private static string EscaparTextoSql(string valor)
    {
      return valor == null ? "" : valor.Replace("'", "''");
    }

    /// <summary>
    /// Handler for the catalog update menu item. It never inserts articles. A row whose id matches
    /// no article of the user makes both update statements match no row, although any missing
    /// color, size, brand, line or subline it names is still created.
    /// </summary>
    private void actualizarArticulosCatalogoGeneralToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string password = "";
      if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref password, true) == DialogResult.OK)
      {
        // Checked against pwdcatalogogeneral. A cancelled prompt skips everything, and the handler
        // ends without a message.
        if (password != milibreria.pwdcatalogogeneral)
        {
          MessageBox.Show("no es el password para cambiar los codigos");
        }
        else
        {
          OpenFileDialog openFileDialog = new OpenFileDialog();
          // CSV files are offered as well, and Excel's Workbooks.Open reads either format.
          openFileDialog.Filter = "XLSX|*.xlsx|CSV|*.csv";
          openFileDialog.Multiselect = false;
          openFileDialog.ShowDialog();
          string idArticulo = "";
          string textoCodigo = "";
          string textoDescripcion = "";
          string textoCosto = "";
          string textoPrecio = "";
          string textoIva = "";
          string textoTipo = "";
          string textoMarca = "";
          string textoLinea = "";
          string textoSublinea = "";
          string textoColor = "";
          string textoTamano = "";
          string textoClave = "";
          string textoMinimo = "";
          string textoMaximo = "";
          string textoUnidad = "";
          string textoClaveUnidad = "";
          string textoCodigoSat = "";
          string textoTipoFactor = "";
          string textoImpuesto = "";
          string textoObjetoImpuesto = "";
          DataTable tablaLinea = new DataTable();
          DataTable tablaSublinea = new DataTable();
          DataTable tablaCatalogo = new DataTable();
          ocupado.Image = (Image) Properties.Resources.loader_white;
          ocupado.Refresh();
          // With Multiselect off this loop runs at most once, and the path always comes from
          // FileNames[0].
          foreach (string fileName in openFileDialog.SafeFileNames)
          {
            string rutaArchivo = openFileDialog.FileNames[0].ToString();
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook libro = null;
            // The try makes sure the finally block closes the workbook and quits Excel even if
            // opening the file or processing a row throws.
            try
            {
            // Type.Missing leaves every optional parameter of Open at its default.
            libro = excelApp.Workbooks.Open(rutaArchivo, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet sheet = (Microsoft.Office.Interop.Excel._Worksheet) libro.Sheets[1];
            Microsoft.Office.Interop.Excel.Range usedRange = sheet.UsedRange;
            // Row 1 is a header, and rows run up to the UsedRange row count.
            for (int Row = 2; Row <= usedRange.Rows.Count; ++Row)
            {
              // All fields are reset for each row so empty cells do not carry over the previous
              // row's values.
              idArticulo = textoCodigo = textoDescripcion = textoCosto = textoPrecio = textoIva = textoTipo = textoMarca = textoLinea = textoSublinea = textoColor = textoTamano = textoClave = textoMinimo = textoMaximo = textoUnidad = textoClaveUnidad = textoCodigoSat = textoTipoFactor = textoImpuesto = textoObjetoImpuesto = "";
              for (int Column = 1; Column <= usedRange.Columns.Count; ++Column)
              {
                if (usedRange.Cells[Row, Column] != null && usedRange.Cells[Row, Column].Value2 != null)
                {
                  Console.Write(usedRange.Cells[Row, Column].Value2.ToString() + "\t");
                  contador.Text = "Registro " + Row.ToString() + " de " + usedRange.Rows.Count.ToString();
                  contador.Refresh();
                  ocupado.Refresh();
                  string valorCelda = Convert.ToString(usedRange.Cells[Row, Column].Value2.ToString());
                  // Column 1 is the article id, and columns 2 and 3 are the code and description.
                  // Cost and price are normalized through retornanumero. Columns 13 to 16 and 25
                  // fall to default and are ignored.
                  switch (Column)
                  {
                    case 1:
                      idArticulo = valorCelda;
                      continue;
                    case 2:
                      textoCodigo = valorCelda;
                      continue;
                    case 3:
                      textoDescripcion = valorCelda;
                      continue;
                    case 4:
                      textoCosto = milibreria.retornanumero(valorCelda).ToString();
                      continue;
                    case 5:
                      textoPrecio = milibreria.retornanumero(valorCelda).ToString();
                      continue;
                    case 6:
                      textoIva = valorCelda;
                      continue;
                    case 7:
                      textoTipo = valorCelda;
                      continue;
                    case 8:
                      textoMarca = valorCelda;
                      continue;
                    case 9:
                      textoLinea = valorCelda;
                      continue;
                    case 10:
                      textoSublinea = valorCelda;
                      continue;
                    case 11:
                      textoColor = valorCelda;
                      continue;
                    case 12:
                      textoTamano = valorCelda;
                      continue;
                    case 17:
                      textoClave = valorCelda;
                      continue;
                    case 18:
                      textoMinimo = valorCelda;
                      continue;
                    case 19:
                      textoMaximo = valorCelda;
                      continue;
                    case 20:
                      textoUnidad = valorCelda;
                      continue;
                    case 21:
                      textoClaveUnidad = valorCelda;
                      continue;
                    case 22:
                      textoCodigoSat = valorCelda;
                      continue;
                    case 23:
                      textoTipoFactor = valorCelda;
                      continue;
                    case 24:
                      textoImpuesto = valorCelda;
                      // The impuesto value is padded only when it has one character, so 2 becomes
                      // 002. Longer values pass through unchanged.
                      if (textoImpuesto.Length == 1)
                      {
                        textoImpuesto = "00" + textoImpuesto;
                        continue;
                      }
                      else
                        continue;
                    // Columns 26 and 27 both fill the tax-object value, padded to two characters
                    // when short, so 2 becomes 02. Column 27 is read after 26, so a non-empty
                    // column 27 wins.
                    case 26:
                      textoObjetoImpuesto = valorCelda;
                      if (textoObjetoImpuesto.Length == 1)
                      {
                        textoObjetoImpuesto = "0" + textoObjetoImpuesto;
                        continue;
                      }
                      else
                        continue;
                    case 27:
                      textoObjetoImpuesto = valorCelda;
                      if (textoObjetoImpuesto.Length == 1)
                      {
                        textoObjetoImpuesto = "0" + textoObjetoImpuesto;
                        continue;
                      }
                      else
                        continue;
                    default:
                      continue;
                  }
                }
              }
              // Rows whose first column converts to 0 or less through retornaentero64 are skipped,
              // and nothing in the database is touched for them.
              if (milibreria.retornaentero64(idArticulo) > 0L)
              {
                // The user name is escaped once and reused in every statement. The article id is
                // rebuilt from the converted positive number, so only digits reach the WHERE
                // clauses.
                string usuario = EscaparTextoSql(milibreria.Usuario);
                string numeroArticulo = milibreria.retornaentero64(idArticulo).ToString();
                // Lookup-or-create for the color, scoped by user. Size and brand follow the same
                // pattern, each giving the id text used in the updates.
                string consultaColores = "select * from catalogo_colores where color='" + EscaparTextoSql(textoColor) + "' and usuario='" + usuario + "'";
                tablaCatalogo = milibreria.readdataset(consultaColores, "catalogo_colores");
                string idColor;
                if (tablaCatalogo.Rows.Count == 0)
                  idColor = milibreria.insertaregistroconsecutivo("insert into catalogo_colores(color,usuario) values ('" + EscaparTextoSql(textoColor) + "','" + usuario + "')");
                else
                  idColor = tablaCatalogo.Rows[0]["id"].ToString();
                tablaCatalogo.Dispose();
                string consultaTamanos = "select * from catalogo_tamano where tamano='" + EscaparTextoSql(textoTamano) + "' and usuario='" + usuario + "'";
                tablaCatalogo = milibreria.readdataset(consultaTamanos, "catalogo_tamano");
                string idTamano;
                if (tablaCatalogo.Rows.Count == 0)
                  idTamano = milibreria.insertaregistroconsecutivo("insert into catalogo_tamano(tamano,usuario) values ('" + EscaparTextoSql(textoTamano) + "','" + usuario + "')");
                else
                  idTamano = tablaCatalogo.Rows[0]["id"].ToString();
                tablaCatalogo.Dispose();
                tablaCatalogo = new DataTable();
                string consultaMarcas = "select * from catalogo_marcas where marca='" + EscaparTextoSql(textoMarca) + "' and usuario='" + usuario + "'";
                tablaCatalogo = milibreria.readdataset(consultaMarcas, "catalogo_marcas");
                string idMarca;
                if (tablaCatalogo.Rows.Count == 0)
                  idMarca = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + EscaparTextoSql(textoMarca) + "','" + usuario + "')");
                else
                  idMarca = tablaCatalogo.Rows[0]["id"].ToString();
                tablaCatalogo.Dispose();
                string consultaLineas = "select * from line where description='" + EscaparTextoSql(textoLinea) + "' and usuario='" + usuario + "'";
                string idLinea;
                string idSublinea;
                tablaLinea = milibreria.readdataset(consultaLineas, "line");
                // If the line exists, the subline is looked up under it and created when missing.
                // Otherwise both are created, the line first, because the subline insert needs its
                // id.
                if (tablaLinea.Rows.Count > 0)
                {
                  idLinea = tablaLinea.Rows[0]["id"].ToString();
                  string consultaSublineas = "select * from sline where description='" + EscaparTextoSql(textoSublinea) + "' and usuario='" + usuario + "' and idlinea=" + tablaLinea.Rows[0]["id"].ToString();
                  tablaSublinea = milibreria.readdataset(consultaSublineas, "sline");
                  idSublinea = tablaSublinea.Rows.Count <= 0 ? milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + tablaLinea.Rows[0]["id"].ToString() + ",'" + EscaparTextoSql(textoSublinea) + "','" + usuario + "')") : tablaSublinea.Rows[0]["id"].ToString();
                }
                else
                {
                  idLinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + EscaparTextoSql(textoLinea) + "','" + usuario + "')");
                  idSublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + idLinea + ",'" + EscaparTextoSql(textoSublinea) + "','" + usuario + "')");
                }
                Application.DoEvents();
                // Overwrites the user's article with this id using every column read, including
                // code and description, with color holding the color id. Cells that were empty
                // overwrite their field with an empty string or 0.
                milibreria.actualiza("update articul set costo=" + milibreria.retornanumero(textoCosto).ToString() + ", precio1=" + milibreria.retornanumero(textoPrecio).ToString() + ",iva=" + milibreria.retornanumero(textoIva).ToString() + ",inv_linea=" + idLinea + ",inv_slinea=" + idSublinea + ",size='" + EscaparTextoSql(textoTamano) + "',color='" + idColor + "',marca='" + EscaparTextoSql(textoMarca) + "',marcanum=" + idMarca + ",line_desc='" + EscaparTextoSql(textoLinea) + "',sline_desc='" + EscaparTextoSql(textoSublinea) + "',sizenum=" + idTamano + ",clave='" + EscaparTextoSql(textoClave) + "',tipo='" + EscaparTextoSql(textoTipo) + "',codigo='" + EscaparTextoSql(textoCodigo) + "',descripcion='" + EscaparTextoSql(textoDescripcion) + "',minimo=" + milibreria.retornanumero(textoMinimo).ToString() + ",maximo=" + milibreria.retornanumero(textoMaximo).ToString() + ",unidad='" + EscaparTextoSql(textoUnidad) + "',claveunidad='" + EscaparTextoSql(textoClaveUnidad) + "',codesersat='" + EscaparTextoSql(textoCodigoSat) + "',tipofactor='" + EscaparTextoSql(textoTipoFactor) + "',impuesto='" + EscaparTextoSql(textoImpuesto) + "',c_objetoimp='" + EscaparTextoSql(textoObjetoImpuesto) + "'  where usuario='" + usuario + "' and id=" + numeroArticulo, "articul");
                Application.DoEvents();
                // Copies the shared values to every warehouse row of the article for this user.
                // iva, tipo and c_objetoimp are set only on articul.
                milibreria.actualiza("update articul_almacen set clave='" + EscaparTextoSql(textoClave) + "',codigo='" + EscaparTextoSql(textoCodigo) + "',descripcion='" + EscaparTextoSql(textoDescripcion) + "',costo=" + milibreria.retornanumero(textoCosto).ToString() + ",precio1=" + milibreria.retornanumero(textoPrecio).ToString() + ",linea=" + idLinea + ",slinea=" + idSublinea + ",size='" + EscaparTextoSql(textoTamano) + "',color='" + idColor + "',marca='" + EscaparTextoSql(textoMarca) + "',marcanum=" + idMarca + ",line_desc='" + EscaparTextoSql(textoLinea) + "',sline_desc='" + EscaparTextoSql(textoSublinea) + "',sizenum=" + idTamano + ",minimo=" + milibreria.retornanumero(textoMinimo).ToString() + ",maximo=" + milibreria.retornanumero(textoMaximo).ToString() + ",unidad='" + EscaparTextoSql(textoUnidad) + "',claveunidad='" + EscaparTextoSql(textoClaveUnidad) + "',codesersat='" + EscaparTextoSql(textoCodigoSat) + "',tipofactor='" + EscaparTextoSql(textoTipoFactor) + "',impuesto='" + EscaparTextoSql(textoImpuesto) + "' where idarticul=" + numeroArticulo + " and usuario='" + usuario + "'", "articul_almacen");
              }
            }
            }
            finally
            {
              // libro is still null when Open threw. Otherwise the workbook is closed without
              // saving and its COM reference is released before Excel is quit, so the Excel
              // process can exit.
              if (libro != null)
              {
                libro.Close(false, Type.Missing, Type.Missing);
                if (System.Runtime.InteropServices.Marshal.IsComObject(libro)) System.Runtime.InteropServices.Marshal.ReleaseComObject(libro);
              }
              excelApp.Quit();
              if (System.Runtime.InteropServices.Marshal.IsComObject(excelApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
            }
          }
          // Shown once the file loop ends, after which the idle image replaces the loader.
          MessageBox.Show("informacion almacenada ");
          ocupado.Image = (Image) Properties.Resources.HAPPY;
        }
      }
    }
  }
}
