/*
 * Loads catalogue and stock data in bulk and moves stock between two articles. Three
 * password-gated handlers read rows from an Excel sheet through the ACE OLE DB provider or from an
 * Access table through Jet. They look up colour, size, brand, line and sub-line ids, creating any
 * that are missing, then update or insert articul rows or overwrite warehouse stock. The two Excel
 * loaders collect problem rows in nolocalizados, write them to a CSV file and open it. The
 * transfer panel subtracts a quantity from one article code's stock and adds it to another's in
 * the finder warehouse, logging TRO and TRI movements. calculaprecio converts a price between net
 * and gross, depending on a global setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace test2 {
    public partial class produc : Form {
        /// <summary>
        /// Updates existing articul rows by id from Sheet2 of an .xlsx file. The columns read are:
        /// 0 id, 1 codigo, 2 descripcion, 6 tipo, 7 marca, 8 line, 9 sub-line, 10 colour, 11 size,
        /// 16 clave, and 17 to 19 minimo, maximo and unidad. Ids that fail to update are listed in
        /// the CSV report.
        /// </summary>
        private void insertaToolStripMenuItem_Click(object sender, EventArgs e) {
            string cad = "";
            // InputBox fills cad by reference. Only an OK result whose text matches
            // pwdinsertaarticulos continues; Cancel does nothing at all.
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref cad, true) == DialogResult.OK) {
                if (cad != milibreria.pwdinsertaarticulos) {
                    MessageBox.Show("no es el password para cambiar los codigos");
                    return;
                }

                OpenFileDialog thisDialog = new OpenFileDialog();
                thisDialog.Filter = "XLSX|*.xlsx";
                thisDialog.Multiselect = false;
                thisDialog.ShowDialog();
                string path = thisDialog.InitialDirectory;
                string valor = ""; string capturavalor = "";
                string acapturavalor = ""; string captura2 = "";
                string captura4 = "";
                DataTable dt = new DataTable(), dt22 = new DataTable(), dtlocal = new DataTable(), dtlocal2 = new DataTable();

                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                // Multiselect is off, so the loop body works on FileNames[0] for each picked file,
                // which amounts to one pass at most.
                foreach (string file in thisDialog.SafeFileNames) {
                    string FilePath = thisDialog.FileNames[0].ToString();
                    if (FilePath != null) {
                        // 1. Open the file into an in-memory DataSet.
                        OleDbConnection X = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");
                        // HDR=YES makes the sheet's first row the column names, so td.Rows[0] is
                        // the first data row. IMEX=1 makes the provider read mixed-type columns as
                        // text.
                        X.Open();
                        DataSet DS2 = new DataSet();
                        // The sheet must be named Sheet2, or Fill fails.
                        OleDbDataAdapter O = new OleDbDataAdapter("SELECT * FROM [Sheet2$]", X);

                        O.TableMappings.Add("tbl", "Table");
                        O.Fill(DS2);

                        DataTable td = DS2.Tables[0];
                        DataTable docs = new DataTable();


                        for (int i = 0; i < td.Rows.Count; i++) {

                            // The counter is zero-based, so it shows Registro 0 de 120 for the
                            // first of 120 rows.
                            contador.Text = "Registro " + i.ToString() + " de " + td.Rows.Count.ToString();
                            contador.Refresh();
                            ocupado.Refresh();

                            string idregistro = td.Rows[i][0].ToString();
                            // The first row whose id column is not a positive number stops the
                            // whole sheet. Rows after a blank line are therefore never read.
                            if (milibreria.retornaentero64(idregistro) <= 0)
                                break;
                            int ax = td.Rows[i][1].ToString().Length;
                            // Takes the whole cell text; this becomes the new codigo.
                            capturavalor = td.Rows[i][1].ToString().Substring(0, ax);

                            string usuario1 = capturavalor;
                            string usuario = td.Rows[i][2].ToString();
                            string noparte = td.Rows[i][3].ToString();
                            string idarticulo = milibreria.retornanumero(td.Rows[i][4].ToString()).ToString();
                            string captura3 = td.Rows[i][5].ToString();
                            string captura5 = td.Rows[i][6].ToString();
                            string captura6 = td.Rows[i][7].ToString();
                            
                            capturavalor = td.Rows[i][8].ToString();
                            string captura7 = td.Rows[i][9].ToString();
                            string captura8 = td.Rows[i][10].ToString();
                            string captura9 = td.Rows[i][11].ToString();

                            string nums = milibreria.retornanumero(td.Rows[i][12].ToString()).ToString();
                            string bodegas = milibreria.retornanumero(td.Rows[i][14].ToString()).ToString();
                            string numpiezas = milibreria.retornanumero(td.Rows[i][15].ToString()).ToString();
                            string espesificaciones = td.Rows[i][16].ToString();

                            string minimo = td.Rows[i][17].ToString();
                            string maximo = td.Rows[i][18].ToString();
                            string unidad = td.Rows[i][19].ToString();

                            string idcolor;
                            // Each catalogue follows the same pattern: find the name for this
                            // user, or insert it and use the id returned by
                            // insertaregistroconsecutivo. Rerunning the same sheet reuses the ids
                            // created the first time.
                            valor = "select * from catalogo_colores where color='" + captura8 + "' and usuario='" + milibreria.Usuario + "'";
                            dt = milibreria.readdataset(valor, "catalogo_colores");
                            if (dt.Rows.Count == 0) {
                                idcolor = milibreria.insertaregistroconsecutivo("insert into catalogo_colores(color,usuario) values ('" + captura8 + "','" + milibreria.Usuario + "')");
                            } else {
                                idcolor = dt.Rows[0]["id"].ToString();
                            }
                            dt.Dispose();
                            string idtamaño;
                            valor = "select * from catalogo_tamano where tamano='" + captura9 + "' and usuario='" + milibreria.Usuario + "'";
                            dt = milibreria.readdataset(valor, "catalogo_tamano");
                            if (dt.Rows.Count == 0) {
                                idtamaño = milibreria.insertaregistroconsecutivo("insert into catalogo_tamano(tamano,usuario) values ('" + captura9 + "','" + milibreria.Usuario + "')");
                            } else {
                                idtamaño = dt.Rows[0]["id"].ToString();
                            }
                            dt.Dispose();
                            string idmarca;
                            dt = new DataTable();
                            valor = "select * from catalogo_marcas where marca='" + captura6 + "' and usuario='" + milibreria.Usuario + "'";
                            dt = milibreria.readdataset(valor, "catalogo_marcas");
                            if (dt.Rows.Count == 0) {
                                idmarca = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + captura6 + "','" + milibreria.Usuario + "')");
                            } else {
                                idmarca = dt.Rows[0]["id"].ToString();
                            }
                            dt.Dispose();
                            // Sub-lines are looked up within their line's id. A newly created line
                            // always gets a newly created sub-line.
                            valor = "select * from line where description='" + capturavalor + "' and usuario='" + milibreria.Usuario + "'";
                            dt = milibreria.readdataset(valor, "line");
                            string idlinea;
                            string idslinea;
                            if (dt.Rows.Count > 0) {
                                idlinea = dt.Rows[0]["id"].ToString();
                                valor = "select * from sline where description='" + captura7 + "' and usuario='" + milibreria.Usuario + "' and idlinea=" + dt.Rows[0]["id"].ToString();
                                dt22 = milibreria.readdataset(valor, "sline");
                                if (dt22.Rows.Count > 0) {
                                    idslinea = dt22.Rows[0]["id"].ToString();
                                } else {
                                    idslinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + dt.Rows[0]["id"].ToString() + ",'" + captura7 + "','" + milibreria.Usuario + "')");
                                }
                            } else {
                                idlinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + capturavalor + "','" + milibreria.Usuario + "')");
                                idslinea = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + idlinea + ",'" + captura7 + "','" + milibreria.Usuario + "')");

                            }
                            Application.DoEvents();
                            // Text values go through textosql before being concatenated. The
                            // colour id is stored as text in the color column. When actualiza
                            // reports failure, the row's codigo is appended to nolocalizados.
                            if (!milibreria.actualiza("update articul set inv_linea=" + idlinea + ",inv_slinea=" + idslinea + ",size='" + textosql(captura9) + "',color='" +
                                idcolor + "',marca='" + textosql(captura6) + "',marcanum=" + idmarca + ",line_desc='" + textosql(capturavalor) + "',sline_desc='" + textosql(captura7) + "',sizenum=" +
                                idtamaño + ",clave='" + textosql(espesificaciones) + "',tipo='" + textosql(captura5) + "',codigo='" + textosql(usuario1) + "',descripcion='" + textosql(usuario) + "',minimo=" + milibreria.retornanumero(minimo).ToString() +
                                ",maximo=" + milibreria.retornanumero(maximo).ToString() + ",unidad='" + textosql(unidad) +
                                "'  where usuario='" + milibreria.Usuario + "' and id=" + idregistro, "articul"))
                                nolocalizados.Text = nolocalizados.Text + "Codigo no existente " + usuario1 + "\n";
                        }
                        X.Close();
                    }
                }
                // The report file is rewritten even when no file was picked. It holds
                // nolocalizados, which this handler never clears, so lines from earlier runs in
                // the same session stay in it.
                System.IO.StreamWriter file2 = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                string sw = nolocalizados.Text;
                file2.Write(sw.ToString());
                file2.Flush();
                file2.Close();
                System.Diagnostics.Process pro = new System.Diagnostics.Process();
                pro.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                pro.Start();
                pro.Close();

                MessageBox.Show("informacion almacenada ");
                // The idle image is set without a Refresh, so it appears on the next repaint.
                ocupado.Image = Properties.Resources.HAPPY;
            }
        }

        private void transferenciaEntreArticulosToolStripMenuItem_Click(object sender, EventArgs e) {
            groupBox9.Visible = true;
        }

        /// <summary>
        /// Moves the quantity in textBox3 from the article coded in textBox1 to the one coded in
        /// textBox2, both in the finder warehouse. Worked example: source 10, destination 4 and
        /// quantity 3 log TRO with 7 and TRI with 7. If the addition fails, the subtraction and its
        /// TRO record already written remain.
        /// </summary>
        private void button11_Click(object sender, EventArgs e) {
            if (milibreria.retornanumero(textBox3.Text) <= 0) {
                MessageBox.Show("la cantidad debe ser mayor a 0");
                return;
            }
            long a;
            long b;
            string desc1 = "";
            string desc2 = "";
            milibreria.checafechamex(fechainventario.Text);
            string fecha = milibreria.fechamex;
            // The destination is checked first, so a wrong destination code aborts before any
            // stock changes.
            DataTable dtdestino = milibreria.readdataset("select * from articul_almacen where codigo='" + textosql(textBox2.Text) + "' and usuario='" +
                milibreria.Usuario + "' and almacen='" + textosql(finder.Text) + "'", "articul_almacen");
            if (dtdestino.Rows.Count == 0) {
                MessageBox.Show("no existe ese articulo...");
                dtdestino.Dispose();
                return;
            }
            dtdestino.Dispose();
            DataTable dtlocal = new DataTable();
            dtlocal = milibreria.readdataset("select * from articul_almacen where codigo='" + textosql(textBox1.Text) + "' and usuario='" +
                milibreria.Usuario + "' and almacen='" + textosql(finder.Text) + "'", "articul_almacen");
            if (dtlocal.Rows.Count == 0) {
                MessageBox.Show("no existe ese articulo...");
                dtlocal.Dispose();
                return;
            } else {
                desc1 = dtlocal.Rows[0]["descripcion"].ToString();
                double existencia1 = milibreria.retornanumero(dtlocal.Rows[0]["existencia"].ToString());
                label47.Text = dtlocal.Rows[0]["descripcion"].ToString() + " ID=" + dtlocal.Rows[0]["idarticul"].ToString();
                a = milibreria.retornaentero64(dtlocal.Rows[0]["idarticul"].ToString());
                // The subtraction runs in SQL against the stored value. The logged existencia
                // instead uses the value read just before, which can differ if another update
                // lands in between.
                if (!milibreria.actualiza("update articul_almacen set existencia=existencia-" + milibreria.retornanumero(textBox3.Text).ToString() + " where usuario='" +
                    milibreria.Usuario + "' and almacen='" + textosql(finder.Text) + "' and idarticul=" + a.ToString(), "articul_almacen")) {
                    MessageBox.Show("cuidado no se resto la existencia del articulo ");
                    return;
                } else {
                    milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario," +
                        "existencia) values ('" + a.ToString() + "','" + desc1 + "'," + milibreria.retornanumero(textBox3.Text).ToString() + ",'" + textosql(finder.Text) + "','" + fecha + "'," +
                        "'TRO','" + milibreria.Usuario + "'," + (existencia1 - milibreria.retornanumero(textBox3.Text)).ToString() + ")");
                    dtlocal.Dispose();
                    // The destination row is read again to get its current id, description and
                    // stock after the source update.
                    dtlocal = milibreria.readdataset("select * from articul_almacen where codigo='" + textosql(textBox2.Text) + "' and usuario='" +
                milibreria.Usuario + "' and almacen='" + textosql(finder.Text) + "'", "articul_almacen");
                    double existencia;
                    if (dtlocal.Rows.Count == 0) {
                        MessageBox.Show("no existe ese articulo...");
                        dtlocal.Dispose();
                        return;
                    } else {
                        b = milibreria.retornaentero64(dtlocal.Rows[0]["idarticul"].ToString());
                        desc2 = dtlocal.Rows[0]["descripcion"].ToString();
                        existencia = milibreria.retornanumero(dtlocal.Rows[0]["existencia"].ToString());
                        label48.Text = desc2 + " ID=" + dtlocal.Rows[0]["idarticul"].ToString();
                        if (!milibreria.actualiza("update articul_almacen set existencia=existencia+" + milibreria.retornanumero(textBox3.Text).ToString() + " where usuario='" +
                            milibreria.Usuario + "' and almacen='" + textosql(finder.Text) + "' and idarticul=" + b.ToString(), "articul_almacen")) {
                            MessageBox.Show("cuidado no se sumo la existencia del articulo ");
                            return;
                        } else {
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha," +
                                "movi,usuario,existencia) values ('" + b.ToString() + "','" + desc2 + "'," + milibreria.retornanumero(textBox3.Text).ToString() + ",'" + textosql(finder.Text) +
                                "','" + fecha + "','TRI','" + milibreria.Usuario + "'," + (existencia + milibreria.retornanumero(textBox3.Text)).ToString() + ")");
                            MessageBox.Show("informacion almacenada ..");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When focus leaves the source code box, its description and id are shown in label47 as a
        /// preview. No stock is touched.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e) {
            DataTable dtlocal = new DataTable();
            dtlocal = milibreria.readdataset("select * from articul_almacen where codigo='" + textBox1.Text + "' and usuario='" +
                milibreria.Usuario + "' and almacen=@almacen", "articul_almacen", new SqlParameter("@almacen", finder.Text));
            if (dtlocal.Rows.Count == 0) {
                MessageBox.Show("no existe ese articulo...");
                dtlocal.Dispose();
                return;
            } else {
                label47.Text = dtlocal.Rows[0]["descripcion"].ToString() + " ID=" + dtlocal.Rows[0]["idarticul"].ToString();
                dtlocal.Dispose();
            }
        }

        /// <summary>
        /// Same preview for the destination code, shown in label48.
        /// </summary>
        private void textBox2_Leave(object sender, EventArgs e) {
            DataTable dtlocal = new DataTable();
            dtlocal = milibreria.readdataset("select * from articul_almacen where codigo='" + textBox2.Text + "' and usuario='" +
                 milibreria.Usuario + "' and almacen=@almacen", "articul_almacen", new SqlParameter("@almacen", finder.Text));
            if (dtlocal.Rows.Count == 0) {
                MessageBox.Show("no existe ese articulo...");
                dtlocal.Dispose();
                return;
            } else {
                label48.Text = dtlocal.Rows[0]["descripcion"].ToString() + " ID=" + dtlocal.Rows[0]["idarticul"].ToString();
                dtlocal.Dispose();
            }
        }

        private void button10_Click(object sender, EventArgs e) {
            groupBox9.Visible = false;
        }

        /// <summary>
        /// Loads the milador table from an Access file. Each row's F2 text is the article codigo.
        /// When no articul has that codigo, a new article is inserted, creating its line and
        /// sub-line when needed. Otherwise the existing article is updated by codigo. Colour comes
        /// from column 10, size from column 11 and brand from column 7; line and sub-line come from
        /// columns 8 and 9.
        /// </summary>
        private void readAccessAndInsertToolStripMenuItem_Click(object sender, EventArgs e) {
            //Nueva actualizacion de codigos 
            string cadv = "";
            string valor, usuario1, usuario, noparte, idarticulo,
                capturavalor, captura3, captura4,
                captura5, captura6, captura7,
                captura8, captura9, nums,
                bodegas, espesificaciones, numpiezas,
                minimo, maximo, unidad, captura10, descripcion, kit, numcolor, idcolor, idtamaño, idmarca;

            DataTable dt = new DataTable(), dt22 = new DataTable();

            int num;
            // The password must match pwdcodigos. On Cancel the final message is still shown, but
            // nothing is loaded.
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref cadv, true) == DialogResult.OK) {
                if (cadv != milibreria.pwdcodigos) {
                    MessageBox.Show("no es el password para cambiar los codigos");
                    return;
                }
                string fecha = DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fecha);
                fecha = milibreria.fechamex;

                idcolor = "";
                idmarca = ""; idtamaño = "";
                dt = new DataTable();
                dt22 = new DataTable();
                DataTable dtlocal = new DataTable();
                DataTable dtlocal2 = new DataTable();
                DataTable dtlocal3 = new DataTable();
                //1. Create Connection 
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                num = 0;
                // Fill opens and closes the closed connection itself. cn.Close near the end covers
                // the connection after the loop.
                OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=c:\\galbelix\\milador.mdb;");
                DataTable dt2 = new DataTable();
                string query1 = "select * from milador";
                OleDbDataAdapter dr2 = new OleDbDataAdapter(query1, cn);
                dt2 = new DataTable();
                dr2.Fill(dt2);

                DataTable dts1 = new DataTable();

                string i1 = "";
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    contador.Text = "Registro " + i.ToString() + " de " + dt2.Rows.Count.ToString();
                    contador.Refresh();
                    ocupado.Refresh();

                    idarticulo = dt2.Rows[i]["ID"].ToString();
                    num = dt2.Rows[i]["F2"].ToString().Length;
                    captura4 = dt2.Rows[i]["F2"].ToString().Substring(0, num);
                    usuario1 = captura4;
                    noparte = dt2.Rows[i][2].ToString();
                    // Numeric columns go through retornanumero: 3 becomes costo, 4 precio1, 14
                    // vta2 and 15 vta1 on insert. Column 5 is iva.
                    nums = milibreria.retornanumero(dt2.Rows[i][3].ToString()).ToString();
                    bodegas = milibreria.retornanumero(dt2.Rows[i][4].ToString()).ToString();
                    
                    numpiezas = dt2.Rows[i][5].ToString();
                    captura3 = dt2.Rows[i][6].ToString();
                    usuario = dt2.Rows[i][7].ToString();
                    captura4 = dt2.Rows[i][8].ToString();
                    captura7 = dt2.Rows[i][9].ToString();
                    captura9 = dt2.Rows[i][10].ToString();
                    espesificaciones = dt2.Rows[i][11].ToString();
                    minimo = milibreria.retornanumero(dt2.Rows[i][12].ToString()).ToString();
                    maximo = milibreria.retornanumero(dt2.Rows[i][14].ToString()).ToString();
                    unidad = milibreria.retornanumero(dt2.Rows[i][15].ToString()).ToString();
                    captura10 = dt2.Rows[i][16].ToString();
                    captura6 = dt2.Rows[i][17].ToString();
                    captura8 = dt2.Rows[i][18].ToString();
                    descripcion = dt2.Rows[i][19].ToString();
                    i1 = "select * from catalogo_colores where color='" + captura9 + "' and usuario='" + milibreria.Usuario + "'";
                    dt = milibreria.readdataset(i1, "catalogo_colores");
                    if (dt.Rows.Count == 0) {
                        idcolor = milibreria.insertaregistroconsecutivo("insert into catalogo_colores(color,usuario) values ('" + captura9 + "','" + milibreria.Usuario + "')");
                    } else {
                        idcolor = dt.Rows[0]["id"].ToString();
                    }
                    dt.Dispose();
                    i1 = "select * from catalogo_tamano where tamano='" + espesificaciones + "' and usuario='" + milibreria.Usuario + "'";
                    dt = milibreria.readdataset(i1, "catalogo_tamano");
                    if (dt.Rows.Count == 0) {
                        idtamaño = milibreria.insertaregistroconsecutivo("insert into catalogo_tamano(tamano,usuario) values ('" + espesificaciones + "','" + milibreria.Usuario + "')");
                    } else {
                        idtamaño = dt.Rows[0]["id"].ToString();
                    }
                    dt.Dispose();
                    dt = new DataTable();
                    i1 = "select * from catalogo_marcas where marca='" + usuario + "' and usuario='" + milibreria.Usuario + "'";
                    dt = milibreria.readdataset(i1, "catalogo_marcas");
                    if (dt.Rows.Count == 0) {
                        idmarca = milibreria.insertaregistroconsecutivo("insert into catalogo_marcas(marca,usuario) values ('" + usuario + "','" + milibreria.Usuario + "')");
                    } else {
                        idmarca = dt.Rows[0]["id"].ToString();
                    }
                    dt.Dispose();


                    Application.DoEvents();
                    // Lookup by codigo decides between insert and update. dtlocal2 is reused for
                    // the sub-line lookup right after, so it no longer holds the article.
                    dtlocal2 = milibreria.readdataset("select * from articul where codigo='" + usuario1 + "' and usuario='" + milibreria.Usuario + "'", "articul");
                    if (dtlocal2.Rows.Count == 0) {
                        //----------------LINEAS SUBLINEAS______________________---
                        i1 = "select * from line where description='" + captura4 + "' and usuario='" + milibreria.Usuario + "'";
                        dtlocal = milibreria.readdataset(i1, "line");
                        if (dtlocal.Rows.Count > 0) {

                            i1 = "select * from sline where description='" + captura7 + "' and usuario='" + milibreria.Usuario + "' and idlinea=" + dtlocal.Rows[0]["id"].ToString();
                            dtlocal2 = milibreria.readdataset(i1, "sline");
                            if (dtlocal2.Rows.Count > 0) {
                                Application.DoEvents();
                                // Inserts use descripcion from column 2, tipo from column 6,
                                // unidad from column 19 and clave from column 16. The returned id
                                // replaces idarticulo.
                                idarticulo = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave) " +
                                   "values ('" + usuario1 + "','" + noparte + "'," + bodegas + "," + milibreria.retornanumero(numpiezas).ToString() + ",'" + milibreria.Usuario + "'," + dtlocal.Rows[0]["id"].ToString() + "," +
                                   dtlocal2.Rows[0]["id"].ToString() + ",'" + espesificaciones + "','" + idcolor + "'," + unidad + "," +
                                   maximo + "," + nums + ",'" + captura3 + "','" + descripcion + "','" + usuario + "'," + idmarca + ",'" + captura4 + "','" +
                                   captura7 + "'," + idtamaño + ",'" + captura10 + "')");
                                // An id that reads back as 0 is taken as a failed insert and
                                // reported with the article's description text.
                                if (milibreria.retornaentero(idarticulo) == 0) {
                                    MessageBox.Show("registro no adicionado " + noparte);
                                }
                            } else {
                                Application.DoEvents();
                                string sline = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + dtlocal.Rows[0]["id"].ToString() + ",'" + captura7 + "','" + milibreria.Usuario + "')"); Application.DoEvents();
                                // In this branch iva is fixed at .16 and clave is not set, unlike
                                // the other two insert paths.
                                idarticulo = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum) " +
                                   "values ('" + usuario1 + "','" + noparte + "'," + bodegas + "," + ".16,'" + milibreria.Usuario + "'," + dtlocal.Rows[0]["id"].ToString() + "," +
                                   sline + ",'" + espesificaciones + "','" + idcolor + "'," + unidad + "," +
                                   maximo + "," + nums + ",'" + captura3 + "','" + descripcion + "','" + usuario + "'," + idmarca + ",'" + captura4 + "','" +
                                   captura7 + "'," + idtamaño + ")");
                                if (milibreria.retornaentero(idarticulo) == 0) {
                                    MessageBox.Show("registro no adicionado " + noparte);
                                }
                            }
                        } else {
                            Application.DoEvents();
                            string slinea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + captura4 + "','" + milibreria.Usuario + "')"); Application.DoEvents();
                            string s2 = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + slinea + ",'" + captura7 + "','" + milibreria.Usuario + "')"); Application.DoEvents();
                            // Here iva takes column 5's text unconverted, while the first insert
                            // path passes it through retornanumero.
                            idarticulo = milibreria.insertaregistroconsecutivo("insert into articul(codigo,descripcion,precio1,iva,usuario,inv_linea,inv_slinea,size,color,vta1,vta2,costo,tipo,unidad,marca,marcanum,line_desc,sline_desc,sizenum,clave) " +
                                   "values ('" + usuario1 + "','" + noparte + "'," + bodegas + "," + numpiezas + ",'" + milibreria.Usuario + "'," + slinea + "," +
                                   s2 + ",'" + espesificaciones + "','" + idcolor + "'," + unidad + "," +
                                   maximo + "," + nums + ",'" + captura3 + "','" + descripcion + "','" + usuario + "'," + idmarca + ",'" + captura4 + "','" +
                                   captura7 + "'," + idtamaño + ",'" + captura10 + "')");
                            if (milibreria.retornaentero(idarticulo) == 0) {
                                MessageBox.Show("registro no adicionado " + noparte);
                            }
                        }
                    } else {
                        string linea = "";
                        string sline = "";
                        i1 = "select * from line where description='" + captura4 + "' and usuario='" + milibreria.Usuario + "'";
                        dtlocal = milibreria.readdataset(i1, "line");
                        if (dtlocal.Rows.Count > 0) {
                            linea = dtlocal.Rows[0]["id"].ToString();
                            i1 = "select * from sline where description='" + captura7 + "' and usuario='" + milibreria.Usuario + "' and idlinea=" + dtlocal.Rows[0]["id"].ToString();
                            dtlocal2 = milibreria.readdataset(i1, "sline");
                            if (dtlocal2.Rows.Count == 0) {
                                Application.DoEvents();
                                sline = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + dtlocal.Rows[0]["id"].ToString() + ",'" + captura7 + "','" + milibreria.Usuario + "')");
                            } else
                                sline = dtlocal2.Rows[0]["id"].ToString();
                        } else {
                            Application.DoEvents();
                            linea = milibreria.insertaregistroconsecutivo("insert into line(description,usuario) values ('" + captura4 + "','" + milibreria.Usuario + "')");
                            Application.DoEvents();
                            sline = milibreria.insertaregistroconsecutivo("insert into sline(idlinea,description,usuario) values (" + linea + ",'" + captura7 + "','" + milibreria.Usuario + "')");
                        }
                        Application.DoEvents();
                        // The update matched by codigo overwrites costo, precio1 and iva. It also
                        // sets minimo from column 17, maximo from column 18 and unidad from column
                        // 19.
                        milibreria.actualiza("update articul set costo=" + milibreria.retornanumero(nums).ToString() + ", precio1=" + milibreria.retornanumero(bodegas).ToString() + ",iva=" + milibreria.retornanumero(numpiezas).ToString() + ",inv_linea=" + linea + ",inv_slinea=" + sline + ",size='" + espesificaciones + "',color='" +
                                idcolor + "',marca='" + usuario + "',marcanum=" + idmarca + ",line_desc='" + captura4 + "',sline_desc='" + captura7 + "',sizenum=" +
                                idtamaño + ",clave='" + captura10 + "',tipo='" + captura3 + "',codigo='" + usuario1 + "',descripcion='" + noparte + "',minimo=" + milibreria.retornanumero(captura6).ToString() +
                                ",maximo=" + milibreria.retornanumero(captura8).ToString() + ",unidad='" + descripcion +
                                "'  where usuario='" + milibreria.Usuario + "' and codigo='" + usuario1 + "'", "articul");
                    }
                }
                cn.Close();
                dtlocal.Dispose();
                dt2.Dispose();
            }
            MessageBox.Show("informacion almacenada ");
            ocupado.Image = Properties.Resources.HAPPY;
        }
        /// <summary>
        /// When prec_net_bruto is true, precio is treated as gross and qsub gets precio / (1 +
        /// iva), so 116 with 0.16 gives 100. A zero or negative iva copies precio unchanged. When
        /// false, qsub gets precio * (1 + iva), so 100 gives 116. Math.Round uses banker's rounding
        /// at exact midpoints.
        /// </summary>
        private void calculaprecio() {
            double pre, factor;
            if (milibreria.prec_net_bruto) {
                if (milibreria.retornanumero(iva.Text) > 0) {
                    factor = (1 + milibreria.retornanumero(iva.Text));
                    pre = milibreria.retornanumero(precio.Text) / factor;
                    qsub.Text = Math.Round(pre, 2).ToString();
                } else
                    qsub.Text = precio.Text;
            } else {
                factor = 1 + milibreria.retornanumero(iva.Text);
                pre = milibreria.retornanumero(precio.Text) * factor;
                qsub.Text = Math.Round(pre, 2).ToString();
            }
        }


        /// <summary>
        /// Leaving either precio or iva recomputes qsub, so editing either field keeps it current.
        /// </summary>
        private void precio_Leave(object sender, EventArgs e) {
            calculaprecio();
        }

        private void iva_Leave(object sender, EventArgs e) {
            calculaprecio();
        }

        /// <summary>
        /// Overwrites warehouse stock from Sheet2 of an .xlsx file. The columns are: 0 item id, 2
        /// counted quantity, 3 warehouse, and 4 cost. Stock is set to the count, not adjusted by
        /// it: a stock of 8 with a sheet value of 5 becomes 5, logged as an INV movement with
        /// cantidad 5.
        /// </summary>
        private void inventarioXIDToolStripMenuItem_Click(object sender, EventArgs e) {
            string cad = "";
            string cad2 = "";
            if (milibreria.InputBox("PASSWORD", "ESTA OPCION Subira informacion al catalogo general!!!", ref cad, true) == DialogResult.OK) {
                // The password must match pwdinventarioxid.
                if (cad != milibreria.pwdinventarioxid) {
                    MessageBox.Show("no es el password para cambiar los codigos");
                    return;
                }
                // The date is prefilled as MM/dd/yyyy. Whatever text is left in cad becomes the
                // fecha of every INV movement, whatever the dialog result.
                cad = DateTime.Now.ToString("MM/dd/yyyy");
                if (milibreria.InputBox("FECHA", "Fecha al inventario! MM/DD/YYYY", ref cad, false) == DialogResult.OK) {
                }
                OpenFileDialog thisDialog = new OpenFileDialog();
                thisDialog.Filter = "XLSX|*.xlsx";
                thisDialog.Multiselect = false;
                thisDialog.ShowDialog();
                string path = thisDialog.InitialDirectory;
                string valor = ""; string capturavalor = "";
                string acapturavalor = ""; string captura2 = "";
                string captura4 = "", captura7 = "", captura9 = "";
                string capturavalor2 = "";
                string bodegas;
                string bodegasub;
                DataTable dt = new DataTable(), dt22 = new DataTable();

                double total = 0;
                int num;

                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                total = 0;
                num = 0;
                foreach (string file in thisDialog.SafeFileNames) {
                    string FilePath = thisDialog.FileNames[0].ToString();
                    if (FilePath != null) {
                        // 1. Open the file into an in-memory DataSet.
                        //** NOTICE THE HDR=YES
                        OleDbConnection X = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Mode=ReadWrite;Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"");
                        X.Open();
                        DataSet DS2 = new DataSet();
                        OleDbDataAdapter O = new OleDbDataAdapter("SELECT * FROM [Sheet2$]", X);

                        O.TableMappings.Add("tbl", "Table");
                        O.Fill(DS2);

                        DataTable td = DS2.Tables[0];
                        DataTable td2 = new DataTable();


                        DataTable dtlocal = new DataTable();
                        string cad4 = ""; 
                        // The problem list is cleared for each file, so the CSV written below only
                        // covers this sheet.
                        nolocalizados.Text = "";

                        for (int i = 0; i < td.Rows.Count; i++) {
                            contador.Text = "Registro " + i.ToString() + " de " + td.Rows.Count.ToString();
                            contador.Refresh();
                            ocupado.Refresh();
                            bodegasub = milibreria.retornaentero64(td.Rows[i][0].ToString()).ToString();
                            captura4 = td.Rows[i][1].ToString();
                            captura7 = milibreria.retornanumero(td.Rows[i][2].ToString()).ToString();
                            string comision = milibreria.retornanumero(td.Rows[i][4].ToString()).ToString();
                            capturavalor2 = textosql(td.Rows[i][3].ToString());
                            dtlocal = milibreria.readdataset("select * from articul_almacen where usuario='" +
                                milibreria.Usuario + "' and idarticul=" + bodegasub + " and almacen='" + capturavalor2 + "'", "articul_almacen");
                            // Rows without a stock row for that id and warehouse are only listed
                            // as Codigo no registrado. No article is created.
                            if (dtlocal.Rows.Count > 0) {
                                Application.DoEvents();
                                // The cost column also overwrites articul's costo and vta3, so the
                                // catalogue price changes along with the stock.
                                if (!milibreria.actualiza("update articul_almacen set existencia=" + captura7.ToString() + ",costo=" + comision +" where idarticul=" +
                                    bodegasub +
                                    " and usuario='" + milibreria.Usuario +
                                    "' and almacen='" + capturavalor2 + "'", "articul_almacen")) nolocalizados.Text = nolocalizados.Text + "Codigo error " + bodegasub + "\n";
                                Application.DoEvents();
                                if (!milibreria.actualiza("update articul set vta3=" + comision +",costo=" + comision + " where id=" +
                                    bodegasub +
                                    " and usuario='" + milibreria.Usuario + "'", "articul")) nolocalizados.Text = nolocalizados.Text + "Codigo error " + bodegasub + "\n";
                                Application.DoEvents();
                                milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,cost) values ('" +
                                    dtlocal.Rows[0]["idarticul"].ToString() +
                                    "','" + dtlocal.Rows[0]["descripcion"].ToString() +
                                    "'," + captura7.ToString() + ",'" + capturavalor2 + "','" +
                                   cad +
                                    "','INV','" + milibreria.Usuario + "'," + captura7.ToString() + "," +
                                    comision + ")");
                                 
                            } else {
                                nolocalizados.Text = nolocalizados.Text + "Codigo no registrado" + bodegasub + "\n";
                            }
                        }
                        X.Close();
                        dt.Dispose();

                        // The report is written and opened after each processed file, then the
                        // completion message is shown.
                        System.IO.StreamWriter file2 = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
                        string sw = nolocalizados.Text;
                        file2.Write(sw.ToString());
                        file2.Flush();
                        file2.Close();
                        System.Diagnostics.Process pro = new System.Diagnostics.Process();
                        pro.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
                        pro.Start();
                        pro.Close();
                        MessageBox.Show("informacion almacenada ");
                    }
                }
                ocupado.Image = Properties.Resources.HAPPY;
            }
        }
    }
}
