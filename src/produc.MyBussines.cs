/*
 * Menu handlers on the produc form load product rows from the second sheet of an Excel workbook
 * into the articul, articul_almacen and movimiento_articul tables, and one more handler exports
 * stock per warehouse to a new Excel workbook. The four import handlers share one shape: a
 * password prompt, a file dialog, an ACE OLE DB read of [Sheet2$], then a loop over the rows. The
 * loop looks up each code for milibreria.Usuario and inserts or updates it through milibreria
 * helpers. Progress shows in the contador label, and the ocupado image switches from a loader to a
 * finished picture. Failures are gathered as text lines, which three import handlers write to a
 * CSV file and open, while the update handler shows them in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using OleDb = System.Data.OleDb;

namespace test2
{
    public partial class produc : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates catalogue entries for codes that articul does not yet hold for the current user:
        /// each new code gets an articul row and an articul_almacen row with its stock and
        /// warehouse. Codes already present are left untouched. Sheet columns read: 0 code, 3
        /// stock, 4 description, 5 warehouse.
        /// </summary>
        private void formatoGralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            string fact = "";
            // The prompt fills clave by reference. Only OK together with the expected text lets
            // the import run; any other text just shows a message, and no file is read.
            if (test2.milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref clave, true) == DialogResult.OK)
            {
                if (clave != "CHANGE_ME")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                }
                else
                {
                    // With Multiselect off, the loop below runs once for a chosen file. If the
                    // dialog is closed without a choice, SafeFileNames is empty, the loop body is
                    // skipped, and only the finished image is set.
                    OpenFileDialog opfil = new OpenFileDialog();
                    opfil.Filter = "XLSX|*.xlsx";
                    opfil.Multiselect = false;
                    opfil.ShowDialog();
                    var path1 = opfil.InitialDirectory;
                    String facts;
                    String subtotal;
                    String fech;
                    String cantidad;
                    String descripcion;
                    String dato;
                    String nombre;
                    String usuario;

                    String xx;

                    double cont;
                    double cont1;
                    String codi;
                    String cantidades;
                    string preciosin;
                    string xfoliocotiza,xmoneda,xtipocambio,xxprecinveta;
                    string xotro1, xotro2;
                    String lafecha;
                    string unidad;
                    string referencia;
                    String descu;
                    String preciocompra;
                    String preciolista;
                    String preciomayoreo;
                    String lpreciomayoreo;
                    String existenciamin;
                    String ivaa;
                    String codimain;
                    String descri, precioneto;
                    fact = "";
                    // The converted date is read back from the shared milibreria.fechamex field,
                    // so checafechamex must be called with today's short date before that field is
                    // read.
                    lafecha = System.DateTime.Now.ToShortDateString();
                    test2.milibreria.checafechamex(lafecha);
                    lafecha = test2.milibreria.fechamex;
                    dato = "";
                    fech = "";
                    xx = "";
                    DataTable dt10 = new DataTable();
                    DataTable dt11 = new DataTable();
                    DataTable dt12 = new DataTable();
                    DataTable dt13 = new DataTable();

                    // The loader image is refreshed by hand because the whole import runs on the
                    // UI thread; the row loop refreshes it again on each pass.
                    this.ocupado.Image = test2.Properties.Resources.loader_white;
                    this.ocupado.Refresh();

                    cont1 = 0;
                    foreach (String archs in opfil.SafeFileNames)
                    {
                        // The path comes from FileNames[0], not the loop variable; with
                        // Multiselect off both refer to the single chosen file.
                        string strFileName = opfil.FileNames[0].ToString();
                        if (strFileName != null)
                        {
                            // HDR=YES makes the first sheet row the column headers, so data starts
                            // on the second row. IMEX=1 has the ACE provider read mixed-type
                            // columns as text, and every cell below is taken through ToString and
                            // addressed by position.
                            OleDb.OleDbConnection conn1 = new OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFileName + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");

                            conn1.Open();
                            DataSet ds1 = new DataSet();
                            // Only the sheet named Sheet2 is read; any other sheets in the
                            // workbook are ignored.
                            OleDb.OleDbDataAdapter da1 = new OleDb.OleDbDataAdapter("SELECT * FROM [Sheet2$]", conn1);

                            da1.TableMappings.Add("tbl", "Table");

                            da1.Fill(ds1);

                            // The filled rows are taken from the first table of the DataSet, by
                            // position rather than by name.
                            DataTable excelsheet2 = ds1.Tables[0];
                            DataTable articul = new DataTable();
                            DataTable kit = new DataTable();

                            for (int i = 0; i < excelsheet2.Rows.Count; ++i)
                            {
                                // The counter is zero-based: with 50 rows it shows Registro 0 de
                                // 50 on the first row and Registro 49 de 50 on the last.
                                this.contador.Text = "Registro " + i.ToString() + " de " + excelsheet2.Rows.Count.ToString();
                                this.contador.Refresh();
                                this.ocupado.Refresh();
                                // A substring from 0 over the full length returns the whole cell
                                // text, so codigo equals column 0 as read; A-100 stays A-100.
                                int i1 = excelsheet2.Rows[i][0].ToString().Length;
                                var clave1 = excelsheet2.Rows[i][0].ToString().Substring(0, i1);
                                var codigo = clave1;

                                preciomayoreo = excelsheet2.Rows[i][2].ToString();
                                // Stock is passed through retornanumero and then embedded unquoted
                                // in the warehouse insert below.
                                existenciamin = milibreria.retornanumero(excelsheet2.Rows[i][3].ToString()).ToString();
                                descri = excelsheet2.Rows[i][4].ToString();
                                codimain = excelsheet2.Rows[i][5].ToString();

                                var codigopro = "";
                                // clave held the password until now; here it is set to the code
                                // and used for the new row's clave column.
                                clave = codigo;
                                // The lookup matches both code and user, so the same code can
                                // exist separately for each milibreria.Usuario.
                                articul = test2.milibreria.readdataset("select * from articul where codigo='" + sqltexto(codigo) + "' and usuario='" + milibreria.Usuario + "'", "articul");
                                if (articul.Rows.Count == 0)  //buscar el codigo de barras 
                                {
                                    // DoEvents lets the form handle pending messages between
                                    // database calls, so the window keeps repainting during a long
                                    // import.
                                    Application.DoEvents();
                                    // insertaregistroconsecutivo returns the new row's id, which
                                    // is used below as idarticul. When retornaentero turns that
                                    // value into 0, the insert is treated as failed.
                                    var idart = test2.milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,usuario,clave) values ('" + sqltexto(codigo) + "','" + sqltexto(descri) + "','" + test2.milibreria.Usuario + "','" + sqltexto(clave) + "')");
                                    if (milibreria.retornaentero(idart) == 0)
                                    {
                                        // A failure is written to nolocalizados and also shown in
                                        // a message box, which holds the loop until the box is
                                        // closed.
                                        this.nolocalizados.Text += "Error Codigo " + codigo + "\n";
                                        MessageBox.Show("registro no adicionado " + descri);
                                    }
                                    Application.DoEvents();
                                    // The warehouse row follows the article row, takes idart as
                                    // its idarticul and the code again as clave, and gets the
                                    // warehouse from column 5. Any answer from insertaregistro
                                    // other than OK is logged.
                                    if (test2.milibreria.insertaregistro("insert into articul_almacen(idarticul,codigo,descripcion,existencia,almacen,usuario,clave) values(" + idart + ",'" + sqltexto(codigo) + "','" + sqltexto(descri) + "'," + existenciamin + ",'" + sqltexto(codimain) + "','" + test2.milibreria.Usuario + "','" + sqltexto(codigo) + "')")
                                        != "OK") this.nolocalizados.Text += "Error Insert Codigo " + codigo + "\n";

                                }
                                else
                                {
                                    // existe el codigo como es posible.
                                }

                            }
                            conn1.Close();
                            dt10.Dispose();
                        }
                        // File.CreateText replaces any earlier report at this fixed path. The
                        // report is the current nolocalizados text, which this handler never
                        // clears, so lines left in the box by earlier runs on the form are written
                        // too.
                        System.IO.StreamWriter oSW;
                        oSW = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                        string lin1;
                        lin1 = this.nolocalizados.Text;
                        oSW.Write(lin1.ToString());
                        oSW.Flush();
                        oSW.Close();
                        oSW = null;
                        // The report path is given to Process.Start as the file name, so the CSV
                        // itself is launched to show the results. Close only releases the Process
                        // object and does not end what was started.
                        var px = new System.Diagnostics.Process();
                        px.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                        px.Start();
                        px.Close();


                        MessageBox.Show("informacion almacenada ");
                    }

                    // The finished image replaces the loader once the file loop ends, whether or
                    // not a file was chosen.
                    this.ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Updates existing catalogue entries. For each code found in articul, it rewrites price,
        /// description and iva there, then updates that code's articul_almacen row for the
        /// warehouse, or inserts one if none exists. Codes missing from articul are only reported.
        /// Columns read: 0 code, 2 unit, 3 stock, 4 description, 5 price, 10 warehouse.
        /// </summary>
        private void actualizaMyBussinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            string fact = "";
            // Same password gate as the other import handlers; a wrong entry shows a message and
            // nothing is read.
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref clave, true) == DialogResult.OK)
            {
                if (clave != "CHANGE_ME")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                }
                else
                {
                    // Cancelling this dialog leaves SafeFileNames empty, so the row processing is
                    // skipped.
                    OpenFileDialog opfil = new OpenFileDialog();
                    opfil.Filter = "XLSX|*.xlsx";
                    opfil.Multiselect = false;
                    opfil.ShowDialog();
                    var path1 = opfil.InitialDirectory;
                    String facts;
                    String subtotal;
                    String codigomain;
                    String existenciamin, almacenmin;
                    String iva,unidad_m;
                    String codigo;
                    String lafecha;
                    String descu;
                    String preciocompra;
                    String preciolista;
                    String preciomayoreo1;
                    String preciomayoreo;
                    String cantidades;
                    String a1;
                    String descripcion;
                    String nombre;
                    String usuario;

                    String xx;

                    double cont;
                    var cont1 = 0;
                    facts = "";
                    lafecha = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(lafecha);
                    lafecha = milibreria.fechamex;
                    var nombrecomercial = "";
                    var nombrelegal = "";
                    var rfc = "";
                    var colonia = "";
                    var calle = "";
                    var codigopostal = "";
                    var email = "";
                    var telefono = "";
                    var distrito = "";
                    var localidad = "";
                    var municipio = "";
                    var estado = "";
                    var aa = "";
                    DataTable dt10 = new DataTable();
                    DataTable dt11 = new DataTable();
                    DataTable dt12 = new DataTable();
                    DataTable dt13 = new DataTable();


                    this.ocupado.Image = test2.Properties.Resources.loader_white;
                    this.ocupado.Refresh();

                    cont = 0;
                    foreach (String archs in opfil.SafeFileNames)
                    {
                        string strFileName = opfil.FileNames[0].ToString();
                        if (strFileName != null)
                        {
                            OleDb.OleDbConnection conn1 = new OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFileName + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");

                            conn1.Open();
                            DataSet ds1 = new DataSet();
                            OleDb.OleDbDataAdapter da1 = new OleDb.OleDbDataAdapter("SELECT * FROM [Sheet2$]", conn1);

                            da1.TableMappings.Add("tbl", "Table");

                            da1.Fill(ds1);

                            DataTable excelsheet2 = ds1.Tables[0];
                            DataTable articul = new DataTable();
                            DataTable kit = new DataTable();
                            // Update errors are collected in this local string, not in the
                            // nolocalizados control the other handlers use, so they end in a
                            // message box and no CSV is written.
                            var nolocalizados = "";

                            for (int i = 0; i < excelsheet2.Rows.Count; ++i)
                            {
                                this.contador.Text = "Registro " + i.ToString() + " de " + excelsheet2.Rows.Count.ToString();
                                this.contador.Refresh();
                                this.ocupado.Refresh();
                                codigo = excelsheet2.Rows[i][0].ToString();
                                unidad_m = excelsheet2.Rows[i][2].ToString();
                                existenciamin = milibreria.retornanumero(excelsheet2.Rows[i][3].ToString()).ToString();
                                var descrip = excelsheet2.Rows[i][4].ToString();
                                // The price goes through retornanumero here and again inside the
                                // articul update. The articul_almacen statements embed this
                                // once-converted text unquoted.
                                preciomayoreo1 = milibreria.retornanumero(excelsheet2.Rows[i][5].ToString()).ToString();
                                codigomain = excelsheet2.Rows[i][10].ToString();
                                clave = codigo;
                                // The articul row is needed for its id, which becomes idarticul if
                                // a warehouse row has to be inserted below.
                                articul = test2.milibreria.readdataset("select * from articul where codigo='" + sqltexto(codigo) + "' and usuario='" + milibreria.Usuario + "'", "articul");
                                if (articul.Rows.Count == 0)
                                {
                                    // Missing codes are appended with no separator, so two misses
                                    // read as No existe A1No existe B2 in the final message.
                                    aa = aa + "No existe " + codigo;
                                }
                                else
                                {
                                    // iva is fixed at 0 for both the articul and the
                                    // articul_almacen update, whatever the sheet holds.
                                    iva = "0";
                                    Application.DoEvents();
                                    // A false result from actualiza is logged, and the warehouse
                                    // step still runs for this code.
                                    if (!test2.milibreria.actualiza("update articul set precio1=" + milibreria.retornanumero(preciomayoreo1).ToString() + ",descripcion='" + sqltexto(descrip) + "',iva=" + iva + " where usuario='" + milibreria.Usuario + "' and codigo='" + sqltexto(codigo) + "'", "articul")) nolocalizados += "Modifica Codigo " + codigo + "\n";
                                    // The warehouse lookup matches user, code and the warehouse
                                    // from column 10, so a code can have one row per warehouse.
                                    kit = test2.milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and codigo='" + sqltexto(codigo) + "' and almacen='" + sqltexto(codigomain) + "'", "articul_almacen");
                                    if (kit.Rows.Count > 0)
                                    {
                                        Application.DoEvents();

                                        if (!test2.milibreria.actualiza("update articul_almacen set descripcion='" + sqltexto(descrip) + "', precio1=" + preciomayoreo1 + ",iva=" +
                                            iva + ",existencia=" + existenciamin + " where codigo='" + sqltexto(codigo) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + sqltexto(codigomain) + "'", "articul_almacen"))
                                            nolocalizados += "error Codigo " + codigo + "\n";
                                    }
                                    else
                                    {
                                        Application.DoEvents();
                                        // The insert copies the id of the articul row found above.
                                        // Unit is set only on this insert path; the update path
                                        // above sets description, price, iva and stock.
                                        if (test2.milibreria.insertaregistro(
                                            "insert into articul_almacen(idarticul,codigo,descripcion,existencia,unidad,almacen,usuario,precio1,clave) values(" +
                                            articul.Rows[0]["id"].ToString() + ",'" + sqltexto(codigo) + "','" + sqltexto(descrip) + "'," + existenciamin + ",'" + sqltexto(unidad_m) + "','" + sqltexto(codigomain) + "','" +
                                             test2.milibreria.Usuario + "'," + preciomayoreo1 + ",'" + sqltexto(codigo) + "')") != "OK") nolocalizados += "Error Insert Codigo " + codigo + "\n";
                                    }
                                }
                            }
                            conn1.Close();
                            dt10.Dispose();
                            // Errors are shown once per file after all rows are done, and only
                            // when some code was missing or some statement failed.
                            if (aa != "" || nolocalizados != "") MessageBox.Show("Errores:\n" + aa + "\n" + nolocalizados);
                        }

                        MessageBox.Show("informacion almacenada ");
                    }
                    this.ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Loads a physical inventory count. For each sheet row, it sets stock and cost on the
        /// articul_almacen row for that article id and warehouse, then records an INV movement
        /// dated from the fechainventario box. Rows with no matching warehouse row are reported.
        /// Columns read: 0 article id, 2 counted stock, 3 warehouse, 4 cost.
        /// </summary>
        private void inventarioMyBussinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            string fact = "";
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref clave, true) == DialogResult.OK)
            {
                if (clave != "CHANGE_ME")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                }
                else
                {
                    // Same single-file dialog as the other imports; closing it without a choice
                    // skips the row loop.
                    OpenFileDialog opfil = new OpenFileDialog();
                    opfil.Filter = "XLSX|*.xlsx";
                    opfil.Multiselect = false;
                    opfil.ShowDialog();
                    var path1 = opfil.InitialDirectory;
                    String facts;
                    String subtotal;
                    String codigomain;
                    String existenciamin;
                    String costom;
                    String codigo;
                    String lafecha;
                    String descu;
                    String preciocompra;
                    String preciolista;
                    String preciomayoreo1;
                    String preciomayoreo;
                    String cantidades;
                    String a1;
                    String descripcion;
                    String nombre;
                    String usuario;

                    String xx;

                    double cont;
                    var cont1 = 0;
                    facts = "";
                    subtotal = "";
                    // The movement date comes from the fechainventario text box rather than
                    // today's date, and goes through the same checafechamex and fechamex
                    // conversion.
                    lafecha = fechainventario.Text;
                    milibreria.checafechamex(lafecha);
                    lafecha = milibreria.fechamex;
                    var nombrecomercial = "";
                    var nombrelegal = "";
                    var rfc = "";
                    var colonia = "";
                    var calle = "";
                    var codigopostal = "";
                    var email = "";
                    var telefono = "";
                    var distrito = "";
                    var localidad = "";
                    var municipio = "";
                    var estado = "";
                    var aa = "";
                    DataTable dt10 = new DataTable();
                    DataTable dt11 = new DataTable();

                    this.ocupado.Image = test2.Properties.Resources.loader_white;
                    this.ocupado.Refresh();

                    cont = 0;
                    var items = "";
                    var fol = 0;
                    foreach (String archs in opfil.SafeFileNames)
                    {
                        string strFileName = opfil.FileNames[0].ToString();
                        if (strFileName != null)
                        {
                            OleDb.OleDbConnection conn1 = new OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFileName + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");

                            conn1.Open();
                            DataSet ds1 = new DataSet();
                            OleDb.OleDbDataAdapter da1 = new OleDb.OleDbDataAdapter("SELECT * FROM [Sheet2$]", conn1);

                            da1.TableMappings.Add("tbl", "Table");

                            da1.Fill(ds1);

                            DataTable excelsheet2 = ds1.Tables[0];
                            DataTable articul = new DataTable();
                            DataTable kit = new DataTable();
                            // The report box is cleared before the rows are read, so the CSV
                            // written afterwards holds only this run's messages.
                            nolocalizados.Text = "";

                            for (int i = 0; i < excelsheet2.Rows.Count; ++i)
                            {
                                this.contador.Text = "Registro " + i.ToString() + " de " + excelsheet2.Rows.Count.ToString();
                                this.contador.Refresh();
                                this.ocupado.Refresh();
                                codigo = excelsheet2.Rows[i][0].ToString();
                                var codigoori = excelsheet2.Rows[i][0].ToString();
                                var iit = excelsheet2.Rows[i][0].ToString().Length;
                                var co = excelsheet2.Rows[i][0].ToString().Substring(0, iit);
                                facts = co;
                                descripcion = excelsheet2.Rows[i][1].ToString();
                                existenciamin = test2.milibreria.retornanumero(excelsheet2.Rows[i][2].ToString()).ToString();
                                codigomain = excelsheet2.Rows[i][3].ToString();
                                costom = test2.milibreria.retornanumero(excelsheet2.Rows[i][4].ToString()).ToString();
                                clave = codigo;
                                // Unlike the other imports, column 0 is turned into an integer by
                                // retornaentero and matched against idarticul, not codigo; a cell
                                // holding 57 finds the warehouse row whose idarticul is 57.
                                articul = test2.milibreria.readdataset("select * from articul_almacen where usuario='" + test2.milibreria.Usuario + "' and idarticul=" + test2.milibreria.retornaentero(codigo).ToString() + " and almacen='" + sqltexto(codigomain) + "'", "articul_almacen");
                                if (articul.Rows.Count > 0)
                                {
                                    Application.DoEvents();
                                    // Stock is overwritten with the counted quantity, not added to
                                    // it: a count of 12 sets existencia to 12, whatever was
                                    // stored.
                                    if (!test2.milibreria.actualiza("update articul_almacen set existencia=" + existenciamin.ToString() + ",costo=" + costom + " where idarticul=" + test2.milibreria.retornaentero(codigo).ToString() + " and usuario='" + test2.milibreria.Usuario + "' and almacen='" + sqltexto(codigomain) + "'", "articul_almacen")) nolocalizados.Text += "Codigo error " + codigo + "\n";
                                    Application.DoEvents();
                                    // The movement stores the count as both cantidad and
                                    // existencia and the cost as both cost and costprom. Its
                                    // description comes from the stored warehouse row, not the
                                    // sheet. It is inserted even when the update above reported
                                    // false, and its own result is not checked.
                                    test2.milibreria.insertaregistro(
                                     "insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,cost,costprom) values ('" +
                                    articul.Rows[0]["idarticul"].ToString() + "','" + sqltexto(articul.Rows[0]["descripcion"].ToString()) + "'," + existenciamin.ToString() + ",'" +
                                    sqltexto(codigomain) + "','" + lafecha + "','INV','" + test2.milibreria.Usuario + "'," + existenciamin.ToString() + "," + costom + "," + costom + ")");
                                }
                                else
                                {
                                    // No text separates the message from the code, so id 57 is
                                    // logged as Codigo no registrado57.
                                    nolocalizados.Text += "Codigo no registrado" + codigo + "\n";
                                }

                            }
                            conn1.Close();
                            dt10.Dispose();
                        }
                        // The cleared-then-filled report box is written over any earlier file at
                        // the fixed path and then launched, as in the other imports.
                        System.IO.StreamWriter oSW;
                        oSW = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                        string lin1;
                        lin1 = this.nolocalizados.Text;
                        oSW.Write(lin1.ToString());
                        oSW.Flush();
                        oSW.Close();
                        oSW = null;
                        var px = new System.Diagnostics.Process();
                        px.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                        px.Start();
                        px.Close();
                        MessageBox.Show("informacion almacenada ");
                    }
                    this.ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Updates prices and iva from the sheet. When a code exists in articul_almacen for the
        /// given warehouse, that row and the user's articul row for the code both get the new
        /// precio1 and iva. Codes without that warehouse row are reported, and their articul row is
        /// left unchanged. Columns read: 0 code, 2 price, 3 iva, 4 warehouse.
        /// </summary>
        private void preciosMyBussinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            string fact = "";
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref clave, true) == DialogResult.OK)
            {
                if (clave != "CHANGE_ME")
                {
                    MessageBox.Show("no es el password para cambiar los codigos");
                }
                else
                {
                    OpenFileDialog opfil = new OpenFileDialog();
                    opfil.Filter = "XLSX|*.xlsx";
                    opfil.Multiselect = false;
                    opfil.ShowDialog();
                    var path1 = opfil.InitialDirectory;
                    String facts;
                    String descri;
                    String subtotal;
                    String codigomain;
                    String existenciamin, almacenmin;
                    String iva, unidad_m;
                    String codigo;
                    String lafecha;
                    String descu;
                    String preciomayoreo1;
                    String preciomayoreo;
                    String cantidades;
                    String a1;
                    String descripcion;
                    String nombre;
                    String usuario;

                    String xx;

                    double cont;
                    var cont1 = 0;
                    facts = "";
                    descri = "";
                    lafecha = DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(lafecha);
                    lafecha = milibreria.fechamex;
                    fact = "";

                    var aa = "";
                    DataTable dt10 = new DataTable();
                    DataTable dt11 = new DataTable();
                    DataTable dt12 = new DataTable();
                    DataTable dt13 = new DataTable();


                    this.ocupado.Image = test2.Properties.Resources.loader_white;
                    this.ocupado.Refresh();

                    cont = 0;

                    foreach (String archs in opfil.SafeFileNames)
                    {
                        string strFileName = opfil.FileNames[0].ToString();
                        if (strFileName != null)
                        {
                            OleDb.OleDbConnection conn1 = new OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFileName + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");

                            conn1.Open();
                            DataSet ds1 = new DataSet();
                            OleDb.OleDbDataAdapter da1 = new OleDb.OleDbDataAdapter("SELECT * FROM [Sheet2$]", conn1);

                            da1.TableMappings.Add("tbl", "Table");

                            da1.Fill(ds1);

                            DataTable excelsheet2 = ds1.Tables[0];
                            DataTable articul = new DataTable();
                            DataTable kit = new DataTable();

                            // The report box is cleared first, so only this run's messages reach
                            // the CSV.
                            nolocalizados.Text = "";

                            for (int i = 0; i < excelsheet2.Rows.Count; ++i)
                            {
                                this.contador.Text = "Registro " + i.ToString() + " de " + excelsheet2.Rows.Count.ToString();
                                this.contador.Refresh();
                                this.ocupado.Refresh();

                                int i1 = excelsheet2.Rows[i][0].ToString().Length;
                                var clave1 = excelsheet2.Rows[i][0].ToString().Substring(0, i1);
                                codigo = clave1;

                                descri = excelsheet2.Rows[i][1].ToString();
                                // Price and iva both pass through retornanumero and are embedded
                                // unquoted in the two updates below.
                                preciomayoreo = milibreria.retornanumero(excelsheet2.Rows[i][2].ToString()).ToString();
                                iva = milibreria.retornanumero(excelsheet2.Rows[i][3].ToString()).ToString();
                                codigomain = excelsheet2.Rows[i][4].ToString();
                                clave = codigo;
                                // The warehouse row acts as the gate: the articul update below
                                // runs only when this lookup finds a row.
                                kit = test2.milibreria.readdataset("select * from articul_almacen where usuario='" + test2.milibreria.Usuario + "' and codigo='" + sqltexto(codigo) + "' and almacen='" + sqltexto(codigomain) + "'", "articul_almacen");
                                if (kit.Rows.Count > 0)
                                {
                                    Application.DoEvents();

                                    if (!test2.milibreria.actualiza("update articul_almacen set precio1=" + preciomayoreo + ",iva=" +
                                        iva + " where codigo='" + sqltexto(codigo) + "' and usuario='" + milibreria.Usuario + "' and almacen='" + sqltexto(codigomain) + "'", "articul_almacen"))
                                        nolocalizados.Text += "Codigo error " + codigo + "\n";

                                    Application.DoEvents();

                                    // This update matches on user and code only. If the sheet
                                    // lists the same code for several warehouses, each such row
                                    // sets the articul price again, and the last one processed
                                    // stays.
                                    if (!test2.milibreria.actualiza("update articul set precio1=" + preciomayoreo + ",iva=" +
                                           iva + " where codigo='" + sqltexto(codigo) + "' and usuario='" + milibreria.Usuario + "'", "articul"))
                                        nolocalizados.Text += "Codigo error Main:" + codigo + "\n";


                                }
                                else
                                {
                                    nolocalizados.Text += "no existe:" + codigo + "\n";
                                }

                            }
                            conn1.Close();
                            dt10.Dispose();
                        }
                        System.IO.StreamWriter oSW;
                        oSW = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                        string lin1;
                        lin1 = this.nolocalizados.Text;
                        oSW.Write(lin1.ToString());
                        oSW.Flush();
                        oSW.Close();
                        oSW = null;
                        var px = new System.Diagnostics.Process();
                        px.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                        px.Start();
                        px.Close();
                        MessageBox.Show("informacion almacenada ");
                    }
                    this.ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Builds a visible Excel workbook listing every article shown in gridclientes, with its
        /// stock in each warehouse. Warehouse names come from a DISTINCT query over all of
        /// articul_almacen with no user filter, while the stock lookups filter by
        /// milibreria.Usuario.
        /// </summary>
        private void catalogoAlmacenesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ocupado.Image = test2.Properties.Resources.loader_white;
            this.ocupado.Refresh();

            System.Collections.ArrayList almacenes = new System.Collections.ArrayList();
            DataTable art = new DataTable();
            // Each distinct warehouse becomes one sheet column, in the order the query returns
            // them.
            art = milibreria.readdataset("select DISTINCT almacen from articul_almacen", "articul_almacen");
            for (int i = 0; i < art.Rows.Count; i++) almacenes.Add(art.Rows[i]["almacen"].ToString());
            // With no warehouses the export still runs, and only the four fixed columns are
            // filled.
            if (almacenes.Count == 0)
            {
                art.Dispose();
            }
            // Interop starts Excel and makes it visible; the new workbook is left open there, and
            // this code does not save it.
            Microsoft.Office.Interop.Excel.Application appExcel = new Microsoft.Office.Interop.Excel.Application();
            Object missing = Type.Missing;
            appExcel.Visible = true;
            var libro = appExcel.Workbooks.Add(missing);
            Microsoft.Office.Interop.Excel.Worksheet hoja;
            hoja = (Microsoft.Office.Interop.Excel.Worksheet)(libro.Sheets.Add(missing, missing, missing, missing));
            // Column B, rows 1 to 3500, is widened and given the text format @ so codes keep their
            // exact form: 00123 stays 00123 instead of becoming 123. Rows past 3500 keep the
            // default format.
            var xx = hoja.get_Range("B1", "B" + 3500.ToString());
            xx.ColumnWidth = 35;
            xx.NumberFormat = "@";

            // The title goes into D1, with the user name joined directly after it and no space
            // between.
            hoja.Cells[1, 4] = "Catalogo de Articulos por Almacenes" + milibreria.Usuario;
            hoja.Cells[3, 1] = "ID";
            hoja.Cells[3, 2] = "Codigo";
            hoja.Cells[3, 3] = "Descripcion";
            hoja.Cells[3, 4] = "Precio";

            // Warehouse headers start at column 5 (E): with warehouses A and B, E3 holds A and F3
            // holds B.
            for (int i = 0; i < almacenes.Count; i++)
            {
                hoja.Cells[3, 5 + i] = almacenes[i].ToString();
            }

            var ii = 4;
            var row = 0;
            var codi = "";
            DataTable kit = new DataTable();
            // The loop stops one short of Rows.Count, so the grid's last row is left out. Grid row
            // i goes to sheet row 4 + i, so row 0 lands on row 4, just under the headers on row 3.
            for (int i = 0; i < gridclientes.Rows.Count - 1; i++)
            {
                // FormattedValue gives each cell's text as displayed in the grid, so values such
                // as the price keep the grid's formatting.
                hoja.Cells[ii + i, 1] = gridclientes.Rows[i].Cells["id"].FormattedValue.ToString();
                hoja.Cells[ii + i, 2] = gridclientes.Rows[i].Cells["codigo"].FormattedValue.ToString();
                hoja.Cells[ii + i, 3] = gridclientes.Rows[i].Cells["descripcion"].FormattedValue.ToString();
                hoja.Cells[ii + i, 4] = gridclientes.Rows[i].Cells["precio1"].FormattedValue.ToString();
                // para cada almacen revisar######################
                for (int j = 0; j < almacenes.Count; j++)
                {
                    // One query runs per article and warehouse, so 200 grid rows and 3 warehouses
                    // issue 600 queries. The displayed id is embedded unquoted as the idarticul
                    // filter.
                    art = milibreria.readdataset("select * from articul_almacen where usuario='" + milibreria.Usuario + "' and  almacen='" +
                        almacenes[j].ToString() + "' and idarticul=" + gridclientes.Rows[i].Cells["id"].FormattedValue.ToString(), "articul_almacen");
                    // A missing warehouse row shows as --- so it can be told apart from a stored
                    // stock of 0; otherwise the first matching row's existencia is written.
                    if (art.Rows.Count == 0) codi = "---";
                    else codi = art.Rows[0]["existencia"].ToString();
                    hoja.Cells[ii + i, 5 + j] = codi;
                }
                row = ii + i;
            }
            kit.Dispose();
            // The finished image and the closing message come only after every grid row and
            // warehouse cell has been written.
            this.ocupado.Image = test2.Properties.Resources.HAPPY;
            this.ocupado.Refresh();

            MessageBox.Show("proceso generado ...");
        }

    }
}
