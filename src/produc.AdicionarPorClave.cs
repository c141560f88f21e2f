/*
 * Imports the rows of an Excel workbook into the article catalog of the current user, behind a
 * password prompt. The menu handler opens the chosen .xlsx through Excel interop and reads each
 * data row into strings. For each row it finds or creates the color, size and brand catalog
 * entries, then the line and subline. It then inserts a new articul row, or updates the existing
 * one with the same codigo. All SQL is built by concatenation, with text passed through comillas;
 * inserts whose result reads as zero, and every update, are appended to a log file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Ports;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Chilkat;
using System.DirectoryServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.Mail;
using Ionic.Zip;
using System.IO;
namespace test2
{
    public partial class produc : Form
    {
        /// <summary>
        /// Runs the whole import on the UI thread, so progress is shown by refreshing the contador
        /// label and the ocupado image by hand, with Application.DoEvents calls between database
        /// steps.
        /// </summary>
        private void adicionarArticulosPorClaveSheet2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string q;
            q = "";
            // Nothing happens unless the prompt returns OK; q receives the typed text through the
            // ref argument.
            if( milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref q, true) == DialogResult.OK)
            {
                // The typed text must equal the fixed string exactly, or the user sees a message
                // and nothing is imported.
                if (q != "PASSWORD_PLACEHOLDER" ){MessageBox.Show("no es el password para cambiar los codigos");}
                else
                {
                    // Multiselect is false, so the dialog yields at most one file; if it is
                    // cancelled, SafeFileNames is empty and the foreach loop below never runs.
                    OpenFileDialog Abrir  = new OpenFileDialog();
                    Abrir.Filter = "XLSX|*.xlsx";
                    Abrir.Multiselect = false;
                    Abrir.ShowDialog();
                    string fecha2;
                    fecha2 = DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(fecha2);
                    fecha2 = milibreria.fechamex;
                    string idcolor, idtamano, idmarca;
                    idcolor = "";
                    idmarca = "";
                    idtamano = "";
                    // dt4 and dt5 hold the line and subline lookups and dt6 the article lookup;
                    // dt8 is reused for each color, size and brand lookup and disposed after each
                    // one.
                    DataTable dt4, dt5, dt6, dt8;
                    dt4 = new DataTable();
                    dt5 = new DataTable();
                    dt6 = new DataTable();
                    dt8 = new DataTable();
                    ocupado.Image = test2.Properties.Resources.loader_white;
                    ocupado.Refresh();
                    int largo = 0;
                    // The user name is escaped once here and then placed inside every query's
                    // quoted usuario filter, so all catalog rows read or written belong to this
                    // user.
                    string usuario = comillas(milibreria.Usuario);

                    // The loop variable is not used; the path always comes from FileNames[0],
                    // which works because only one file can be selected.
                    foreach (string archivo in Abrir.SafeFileNames)
                    {
                        string sql2;
                        string fichero = Abrir.FileNames[0].ToString();


                        if (fichero != null)
                        {
                            Microsoft.Office.Interop.Excel.Application objetoexcel = new Microsoft.Office.Interop.Excel.Application();
                            // Every optional Open argument is passed as Type.Missing, so Excel
                            // uses its defaults and opens the workbook in the hidden interop
                            // instance created on the line above.
                            Microsoft.Office.Interop.Excel.Workbook LibroExcel = objetoexcel.Workbooks.Open(fichero, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            // Only the first worksheet is read, and only its UsedRange; Cells
                            // indexes below are relative to that range's top-left cell.
                            Microsoft.Office.Interop.Excel._Worksheet hoja = LibroExcel.Sheets[1];
                            Microsoft.Office.Interop.Excel.Range Rango = hoja.UsedRange;
                            string clave = "";
                            try
                            {
                            // Rows start at 2, so the first used row is skipped as a header.
                            for (int rCnt = 2; rCnt <= Rango.Rows.Count; rCnt++)
                            {
                                // The column loop serves only to skip blank rows: the first
                                // non-empty cell triggers processing of the whole row, and the
                                // break at the end of that block leaves the column loop. A row
                                // with no values is never processed.
                                for (int cCnt = 1; cCnt <= Rango.Columns.Count; cCnt++)
                                {
                                    if (Rango.Cells[rCnt, cCnt] != null && Rango.Cells[rCnt, cCnt].Value2 != null)
                                    {
                                        Console.Write(Rango.Cells[rCnt, cCnt].Value2.ToString() + "\t");
                                        // The total includes the header row; with 101 used rows
                                        // the label runs from "Registro 2 de 101" to "Registro 101
                                        // de 101".
                                        contador.Text = "Registro " + rCnt.ToString() + " de " + Rango.Rows.Count.ToString();
                                        contador.Refresh();
                                        ocupado.Refresh();
                                        largo = (Rango.Cells[rCnt, 1].Value2 ?? "").ToString().Length;
                                        // Substring(0, largo) with largo set to the full length
                                        // returns the whole text unchanged; for "A123", largo is 4
                                        // and codigo is "A123".
                                        string codigo = (Rango.Cells[rCnt, 1].Value2 ?? "").ToString().Substring(0, largo);
                                        string descripcion = (Rango.Cells[rCnt, 2].Value2 ?? "").ToString();
                                        // Numeric columns pass through retornanumero and back to
                                        // string, so they can be placed unquoted in the SQL. The
                                        // layout is column 1 codigo, 2 descripcion, 3 costo, 4
                                        // precio, 5 iva, 6 tipo, 7 marca, 8 linea, 9 sublinea, 10
                                        // color, 11 tamano and 12 venta. Column 13 is not read.
                                        string costo = milibreria.retornanumero((Rango.Cells[rCnt, 3].Value2 ?? "").ToString()).ToString();
                                        string precio = milibreria.retornanumero((Rango.Cells[rCnt, 4].Value2 ?? "").ToString()).ToString();
                                        string iva = (Rango.Cells[rCnt, 5].Value2 ?? "").ToString();
                                        string tipo = (Rango.Cells[rCnt, 6].Value2 ?? "").ToString();
                                        string marca = (Rango.Cells[rCnt, 7].Value2 ?? "").ToString();
                                        string linea = (Rango.Cells[rCnt, 8].Value2 ?? "").ToString();
                                        string sublinea = (Rango.Cells[rCnt, 9].Value2 ?? "").ToString();
                                        string color = (Rango.Cells[rCnt, 10].Value2 ?? "").ToString();
                                        string tamano = (Rango.Cells[rCnt, 11].Value2 ?? "").ToString();
                                        string venta = milibreria.retornanumero((Rango.Cells[rCnt, 12].Value2 ?? "").ToString()).ToString();
                                        // vta2 is read from column 14 and vta1 from column 15, in
                                        // that order.
                                        string vta2 = milibreria.retornanumero((Rango.Cells[rCnt, 14].Value2 ?? "").ToString()).ToString();
                                        string vta1 = milibreria.retornanumero((Rango.Cells[rCnt, 15].Value2 ?? "").ToString()).ToString();
                                        // clave is declared outside the try block, so it keeps the
                                        // last row's value after the loop.
                                        clave = (Rango.Cells[rCnt, 16].Value2 ?? "").ToString();
                                        string minimo = (Rango.Cells[rCnt, 17].Value2 ?? "").ToString();
                                        string maximo = (Rango.Cells[rCnt, 18].Value2 ?? "").ToString();
                                        string unidad = (Rango.Cells[rCnt, 19].Value2 ?? "").ToString();

                                        // Finds or creates a color entry for this user: an
                                        // existing row supplies its "id" column, otherwise the id
                                        // is whatever insertaregistroconsecutivo returns for the
                                        // insert. The size and brand blocks below follow the same
                                        // pattern.
                                        sql2 = "select * from catalogo_colores where color='" + comillas(color) + "' and usuario='" + usuario + "'";
                                        dt8 = milibreria.readdataset(sql2, "catalogo_colores");
                                        if (dt8.Rows.Count == 0)
                                        {
                                            // An empty color cell still goes through this path, so
                                            // the empty text is looked up and inserted like any
                                            // other value.
                                            idcolor = milibreria.insertaregistroconsecutivo("insert into catalogo_colores(color,usuario) values ('" + comillas(color) + "','" + usuario + "')");
                                        }
                                        else
                                        {
                                            idcolor = dt8.Rows[0]["id"].ToString();
                                        }
                                        dt8.Dispose();
                                        sql2 = "select * from catalogo_tamano where tamano='" + comillas(tamano) + "' and usuario='" + usuario + "'";
                                        dt8 = milibreria.readdataset(sql2, "catalogo_tamano");
                                        if (dt8.Rows.Count == 0)
                                        {
                                            idtamano = milibreria.insertaregistroconsecutivo("insert into catalogo_tamano(tamano,usuario) values ('" + comillas(tamano) + "','" + usuario + "')");
                                        }
                                        else
                                        {
                                            idtamano = dt8.Rows[0]["id"].ToString();
                                        }
                                        dt8.Dispose();
                                        sql2 = "select * from catalogo_marcas where marca='" + comillas(marca) + "' and usuario='" + usuario + "'";
                                        dt8 = milibreria.readdataset(sql2, "catalogo_marcas");
                                        if (dt8.Rows.Count == 0)
                                        {
                                            idmarca = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + comillas(marca) + "','" + usuario + "')");
                                        }
                                        else
                                        {
                                            idmarca = dt8.Rows[0]["id"].ToString();
                                        }
                                        dt8.Dispose();
                                        // DoEvents processes pending window messages so the form
                                        // repaints during the import; other handlers on the form
                                        // can also run at these points.
                                        Application.DoEvents();
                                        // Articles are matched on codigo and usuario. No match
                                        // leads to one of three insert paths, chosen by whether
                                        // the line and subline already exist; a match leads to the
                                        // update path.
                                        dt6 = milibreria.readdataset("select * from articul where codigo='" + comillas(codigo) + "' and usuario='" + usuario + "'", "articul");
                                        if (dt6.Rows.Count == 0)
                                        {
                                            sql2 = "select * from line where description='" + comillas(linea) + "' and usuario='" + usuario + "'";
                                            dt4 = milibreria.readdataset(sql2, "line");
                                            if (dt4.Rows.Count > 0)
                                            {
                                                // Sublines are looked up under the id of the line
                                                // that was found, so the same subline text under
                                                // another line counts as missing.
                                                sql2 = "select * from sline where description='" + comillas(sublinea) + "' and usuario='" + usuario + "' and idlinea=" + dt4.Rows[0]["id"].ToString();
                                                dt5 = milibreria.readdataset(sql2, "sline");
                                                if (dt5.Rows.Count > 0)
                                                {
                                                    Application.DoEvents();
                                                    // Both line and subline exist here. The insert uses
                                                    // their ids, the catalog ids found above and the
                                                    // sheet's iva and clave; precio, vta1, vta2, costo
                                                    // and idtamano pass through retornanumero a second
                                                    // time.
                                                    string resultado = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave) values ('" + comillas(codigo) + "','" + comillas(descripcion) + "'," + milibreria.retornanumero(precio).ToString() + "," + milibreria.retornanumero(iva).ToString() + ",'" + usuario + "'," + dt4.Rows[0]["id"].ToString() + "," + dt5.Rows[0]["id"].ToString() + ",'" + comillas(tamano) + "','" + idcolor + "'," + milibreria.retornanumero(vta1).ToString() + "," + milibreria.retornanumero(vta2).ToString() + "," + milibreria.retornanumero(costo).ToString() + ",'" + comillas(tipo) + "','" + comillas(unidad) + "','" + comillas(marca) + "'," + idmarca + ",'" + comillas(linea) + "','" + comillas(sublinea) + "'," + milibreria.retornanumero(idtamano).ToString() + ",'" + comillas(clave) + "')");
                                                    // A result that retornaentero reads as zero is
                                                    // treated as a failed insert, and the code and
                                                    // description are appended to the log file. The row
                                                    // is still counted and the loop moves on.
                                                    if (milibreria.retornaentero(resultado) == 0)
                                                    {
                                                        Application.DoEvents();
                                                        StreamWriter bitacora = new StreamWriter("c:\\galbelix\\error_up_art.text", true);
                                                        bitacora.WriteLine("insert articul :" + codigo + " descripcion " + descripcion);
                                                        bitacora.Close();
                                                    }
                                                }
                                                else
                                                {
                                                    Application.DoEvents();
                                                    // The line exists but the subline does not, so the
                                                    // subline is created under the found line and its
                                                    // returned id is used in the article insert.
                                                    string idsublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + dt4.Rows[0]["id"].ToString() + ",'" + comillas(sublinea) + "','" + usuario + "')");
                                                    Application.DoEvents();
                                                    // On this path the insert writes iva as the literal
                                                    // .16 instead of the sheet value, leaves out the
                                                    // clave column, and places precio, vta1, vta2, costo
                                                    // and idtamano as they are.
                                                    string resultado = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum) values ('" + comillas(codigo) + "','" + comillas(descripcion) + "'," + precio + ",.16,'" + usuario + "'," + dt4.Rows[0]["id"].ToString() + "," + idsublinea + ",'" + comillas(tamano) + "','" + idcolor + "'," + vta1 + "," + vta2 + "," + costo + ",'" + comillas(tipo) + "','" + comillas(unidad) + "','" + comillas(marca) + "'," + idmarca + ",'" + comillas(linea) + "','" + comillas(sublinea) + "'," + idtamano + ")");
                                                    if (milibreria.retornaentero(resultado) == 0)
                                                    {
                                                        Application.DoEvents();
                                                        StreamWriter bitacora = new StreamWriter("c:\\galbelix\\error_up_art.text", true);
                                                        bitacora.WriteLine("insert articul :" + codigo + " descripcion " + descripcion);
                                                        bitacora.Close();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Application.DoEvents();
                                                // Neither line nor subline exists, so the line is
                                                // created first and its returned id becomes the
                                                // subline's idlinea; the order matters because the
                                                // subline insert needs that id.
                                                string idlinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + comillas(linea) + "','" + usuario + "')");
                                                Application.DoEvents();
                                                string idsublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + idlinea + ",'" + comillas(sublinea) + "','" + usuario + "')");
                                                Application.DoEvents();
                                                string resultado = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave) values ('" + comillas(codigo) + "','" + comillas(descripcion) + "'," + precio + "," + milibreria.retornanumero(iva).ToString() + ",'" + usuario + "'," + idlinea + "," + idsublinea + ",'" + comillas(tamano) + "','" + idcolor + "'," + vta1 + "," + vta2 + "," + costo + ",'" + comillas(tipo) + "','" + comillas(unidad) + "','" + comillas(marca) + "'," + idmarca + ",'" + comillas(linea) + "','" + comillas(sublinea) + "'," + idtamano + ",'" + comillas(clave) + "')");
                                                if (milibreria.retornaentero(resultado) == 0)
                                                {
                                                    Application.DoEvents();
                                                    StreamWriter bitacora = new StreamWriter("c:\\galbelix\\error_up_art.text", true);
                                                    bitacora.WriteLine("insert articul :" + codigo + " descripcion " + descripcion);
                                                    bitacora.Close();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Existing article: the line and subline ids are
                                            // resolved, with any missing ones created the same way
                                            // as in the insert paths, before the single update.
                                            string idlinea = "";
                                            string idsublinea = "";
                                            sql2 = "select * from line where description='" + comillas(linea) + "' and usuario='" + usuario + "'";
                                            dt4 = milibreria.readdataset(sql2, "line");
                                            if (dt4.Rows.Count > 0)
                                            {
                                                idlinea = dt4.Rows[0]["id"].ToString();
                                                sql2 = "select * from sline where description='" + comillas(sublinea) + "' and usuario='" + usuario + "' and idlinea=" + dt4.Rows[0]["id"].ToString();
                                                dt5 = milibreria.readdataset(sql2, "sline");
                                                if (dt5.Rows.Count == 0)
                                                {
                                                    Application.DoEvents();
                                                    idsublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + dt4.Rows[0]["id"].ToString() + ",'" + comillas(sublinea) + "','" + usuario + "')");
                                                }
                                                else idsublinea = dt5.Rows[0]["id"].ToString();
                                            }
                                            else
                                            {
                                                Application.DoEvents();
                                                idlinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + comillas(linea) + "','" + usuario + "')");
                                                Application.DoEvents();
                                                idsublinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + idlinea + ",'" + comillas(sublinea) + "','" + usuario + "')");
                                            }
                                            Application.DoEvents();
                                            // The update rewrites every imported field, including
                                            // minimo and maximo, which the insert paths do not
                                            // set. It also sets codigo to the same value used in
                                            // the WHERE clause, so the code never changes. Every
                                            // article of this user with that codigo is updated.
                                            milibreria.actualiza("update articul set costo=" + milibreria.retornanumero(costo).ToString() + ", precio1=" + milibreria.retornanumero(precio).ToString() + ",iva=" + milibreria.retornanumero(iva).ToString() + ",inv_linea=" + idlinea + ",inv_slinea=" + idsublinea + ",size='" + comillas(tamano) + "',color='" + idcolor + "',marca='" + comillas(marca) + "',marcanum=" + idmarca + ",line_desc='" + comillas(linea) + "',sline_desc='" + comillas(sublinea) + "',sizenum=" + idtamano + ",clave='" + comillas(clave) + "',tipo='" + comillas(tipo) + "',codigo='" + comillas(codigo) + "',descripcion='" + comillas(descripcion) + "',minimo=" + milibreria.retornanumero(minimo).ToString() + ",maximo=" + milibreria.retornanumero(maximo).ToString() + ",unidad='" + comillas(unidad) + "'  where usuario='" + usuario + "' and codigo='" + comillas(codigo) + "'", "articul");
                                            Application.DoEvents();
                                            // Each update is logged with the "actualiza" prefix,
                                            // whatever actualiza returned, in the same append-mode
                                            // file as failed inserts.
                                            StreamWriter bitacora = new StreamWriter("c:\\galbelix\\error_up_art.text", true);
                                            bitacora.WriteLine("actualiza articul :" + codigo + " descripcion " + descripcion);
                                            bitacora.Close();
                                        }
                                        // Leaves the column loop once the row has been handled, so
                                        // each row is imported at most once.
                                        break;
                                    }
                                }
                            }
                            }
                            finally
                            {
                                // Runs even when a row throws, closing the workbook without saving
                                // and quitting Excel, then releasing the workbook and application
                                // COM objects. Without this step the Excel process stays open in
                                // the background.
                                LibroExcel.Close(false);
                                objetoexcel.Quit();
                                if (System.Runtime.InteropServices.Marshal.IsComObject(LibroExcel)) System.Runtime.InteropServices.Marshal.ReleaseComObject(LibroExcel);
                                if (System.Runtime.InteropServices.Marshal.IsComObject(objetoexcel)) System.Runtime.InteropServices.Marshal.ReleaseComObject(objetoexcel);
                            }
                            // Only dt4 is disposed here; dt8 was disposed after each lookup.
                            dt4.Dispose();
                        }
                        // Shown once per loop pass, after the file is processed; a cancelled
                        // dialog shows nothing.
                        MessageBox.Show("informacion almacenada ");
                    }
                    // The busy image is swapped back only after the loop, including when no file
                    // was chosen.
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL string literal:
        /// O'Neil becomes O''Neil. A null input is returned as null, and an empty string is
        /// returned unchanged.
        /// </summary>
        private static string comillas(string texto)
        {
            if (texto == null) return texto;
            return texto.Replace("'", "''");
        }
    }
}
