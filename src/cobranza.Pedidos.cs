/*
 * Drives part of a billing and collections form: it opens an invoice's PDF or XML from the
 * purchases grid, edits an invoice comment, copies pedidos rows from another server, refreshes the
 * receivables grid for a client and date range, edits payment rows held in dtcobros with
 * recalculated tax amounts, batch-reads XML invoices, and prepares the account pickers for a
 * credit note. Grids and tables are filled through milibreria helpers (readdataset, llenargrid,
 * actualiza) that take SQL text. sumamat runs after each change to dtcobros and at the end of the
 * refresh so that totals follow the rows. Dates typed in text boxes go through
 * milibreria.checafechamex, which leaves its result in milibreria.fechamex, so each result is
 * copied out before the next call overwrites it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;

namespace test2
{
    public partial class cobranza : Form
    {
        /// <summary>
        /// Clicking the XML column asks which of the row's two files to open, builds its path from
        /// the ruta cell and hands that path to the operating system.
        /// </summary>
        private void gridcompra_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a row or column index of -1; returning here keeps the Rows and
            // Columns indexers from throwing.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (gridcompra.Columns[e.ColumnIndex].Name == "XML")
            {
                string elmodo = "";
                // InputBox writes the typed text into elmodo by reference. Only OK goes on, and
                // the check below compares upper-cased text, so "pdf" or "Xml" are accepted as
                // well.
                if (milibreria.InputBox("Archivo PDF o XML?", "Favor de escribir la extension a ver", ref elmodo, false) == DialogResult.OK)
                {
                    if (elmodo.ToUpper() != "PDF" && elmodo.ToUpper() != "XML")
                    {
                        MessageBox.Show("favor de escribir una extension valida XML o PDF "); return;
                    }

                    // The ruta cell holds the PDF path. For XML only the lowercase ".pdf" text is
                    // swapped, so C:\f\A1.pdf becomes C:\f\A1.xml, while a path ending in ".PDF"
                    // stays as it is.
                    filepdf.Text = gridcompra.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();
                    if (elmodo.ToUpper() == "XML") filepdf.Text = filepdf.Text.Replace(".pdf", ".xml");
                    if (gridcompra.Text == "?")
                    {
                        MessageBox.Show("Selecciona una partida antes para ver su xml");
                        return;
                    }

                    // The existence check runs on the final path, after the extension swap, so
                    // asking for XML fails here when only the PDF is on disk.
                    if (!File.Exists(filepdf.Text))
                    {
                        MessageBox.Show("Cuidado el archivo pdf no se encuentra en la ruta: " + gridcompra.Text);
                        return;
                    }

                    // With only a file name set, the document is opened by the program that the
                    // system associates with its extension.
                    var process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = filepdf.Text;
                    process.Start();
                    // Close frees this Process object's resources. It does not end the viewer that
                    // was started.
                    process.Close();
                }
            }
        }

        private void modificarComentarioPedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the text in qcomenta as the comment (concatena column) of the invoice number in
        /// qfactura, after a Yes/No confirmation.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // A value of 0 from retornanumero is taken to mean that no invoice is selected, so
            // nothing is written.
            if (milibreria.retornanumero(qfactura.Text) == 0)
            {
                MessageBox.Show("favor de seleccionar la factura a modificar el comentario ");

            }
            else
            {
                string queda = "Estas seguro de cambiar el comentario de la Factura " + qfactura.Text;
                DialogResult dialogResult = MessageBox.Show(queda, "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // Single quotes are doubled so that the comment stays one SQL string literal.
                    // The update covers every pedidos row of the current user with that nofactura,
                    // so an invoice with several lines gets the same comment on each line.
                    // actualiza's boolean result picks the message.
                    if (milibreria.actualiza("update pedidos set concatena='" + qcomenta.Text.Replace("'", "''") + "' where usuario='" + milibreria.Usuario + "' and nofactura=" + qfactura.Text, "pedidos"))
                        MessageBox.Show("Factura modificada ...");
                    else
                        MessageBox.Show("Factura NO fue modificada ...");

                }
            }
        }

        private void balanzaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only for one fixed user name: reads every pedidos row of one fixed usuario from the
        /// server named by the servidor_copia_facturas app setting and inserts each row into
        /// pedidos through milibreria.strCadConexion.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (milibreria.Usuario == "usuario_admin")
            {
                string miservidor = System.Configuration.ConfigurationManager.AppSettings["servidor_copia_facturas"];
                string labase = "<database>";
                string strCadConexion = "Server=" + miservidor + ";User ID=<user-id>;Password=<password>;Database=" + labase + ";Connect Timeout=300;";
                SqlConnection cnn = new SqlConnection(strCadConexion);
                string squery = "";
                DataTable dt = new DataTable();
                squery = "select * from pedidos where usuario='cliente_demo'";
                SqlCommand cmd = new SqlCommand(squery, cnn);
                // If the source connection cannot open, the method stops before anything is read
                // or written.
                try { cnn.Open(); } catch (Exception) { MessageBox.Show("existe un problema con la comunicacion del servidor IX"); return; }
                try
                {
                    // A read error only shows a message. The copy loop below still runs over
                    // whatever rows dt holds, which may be none.
                    SqlDataReader odr = cmd.ExecuteReader();
                    dt.Load(odr);
                    odr.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("error en la lectura");
                }

                // One destination connection is opened once and reused for every insert, then
                // closed after the loop.
                SqlConnection cnn2 = new SqlConnection(milibreria.strCadConexion); cnn2.Open();
                string queda = ""; string sql = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Both dates go through checafechamex, and fechamex is read right after each
                    // call, because the second call replaces the first result.
                    string fecha1 = dt.Rows[i]["fechaalta"].ToString();
                    string fecha2 = dt.Rows[i]["fechafactura"].ToString();
                    milibreria.checafechamex(fecha1); fecha1 = milibreria.fechamex;
                    milibreria.checafechamex(fecha2); fecha2 = milibreria.fechamex;
                    try
                    {
                        // Numeric columns are written into the SQL as their raw ToString text,
                        // while serie, minimo and maximo first pass through retornanumero. Text
                        // and date columns are bound as parameters, and tipo is always set to 'F'.
                        sql = "Insert into pedidos(nopedido,nofactura,nocliente,nombrecliente,fechafactura,iva,pago,usuario,precio2,fechaalta,tipo,margen,qserie,serie,MINIMO,maximo,descripcion) Values (" +
                  dt.Rows[i]["nopedido"].ToString() + "," + dt.Rows[i]["nofactura"].ToString() + "," + dt.Rows[i]["nocliente"].ToString() + ",@nombrecliente," +
                  "@fechafactura," + dt.Rows[i]["iva"].ToString() + "," + dt.Rows[i]["pago"].ToString() + ",@usuario," + dt.Rows[i]["precio2"].ToString() + ",@fechaalta,'F'," + dt.Rows[i]["margen"].ToString() + "," +
                  "@qserie," + milibreria.retornanumero(dt.Rows[i]["serie"].ToString()).ToString() + "," + milibreria.retornanumero(dt.Rows[i]["minimo"].ToString()).ToString() + "," + milibreria.retornanumero(dt.Rows[i]["maximo"].ToString()).ToString() + ",@descripcion" +
                  ")";
                        SqlCommand ware = new SqlCommand(sql, cnn2);
                        ware.Parameters.AddWithValue("@nombrecliente", dt.Rows[i]["nombrecliente"].ToString());
                        ware.Parameters.AddWithValue("@fechafactura", fecha2);
                        ware.Parameters.AddWithValue("@usuario", dt.Rows[i]["usuario"].ToString());
                        ware.Parameters.AddWithValue("@fechaalta", fecha1);
                        ware.Parameters.AddWithValue("@qserie", dt.Rows[i]["qserie"].ToString());
                        ware.Parameters.AddWithValue("@descripcion", dt.Rows[i]["descripcion"].ToString());
                        // Any failing row is swallowed by the empty catch and the loop moves on to
                        // the next row, so the user gets no message about rows that were not
                        // copied.
                        ware.ExecuteNonQuery();
                    }
                    catch (Exception)
                    { }
                }
                cnn2.Close();
                cnn.Close();
            }
        }

        /// <summary>
        /// Reloads the selected client's data, fills gridcobra with that client's invoices (or
        /// every client's) in the date range, adjusts headers and amounts, and puts the summed
        /// invoice total into Gtot before calling sumamat.
        /// </summary>
        void refrescaclientes(bool timbrados)
        {
            string aa = "";
            DataTable aqui = new DataTable();
            // DoEvents lets pending window messages, such as repaints, run before the blocking
            // query.
            Application.DoEvents();
            aqui = milibreria.readdataset("select * from " + milibreria.tablaclientes + " where rfc='" + cbocli.SelectedValue + "' and usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes);

            // If the RFC selected in cbocli is not found for this user, the method returns before
            // touching gridcobra or Gtot, so both keep their previous contents.
            if (aqui.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no se encontro el cliente en el catalogo favor de buscar nuevamente");
                aqui.Dispose();
                return;
            }

            qcta.Text = aqui.Rows[0]["nocli"].ToString();
            rfc.Text = aqui.Rows[0]["rfc"].ToString();
            email.Text = aqui.Rows[0]["email"].ToString();
            // An empty client number is shown as "0" so that later numeric reads of qcta get a
            // number.
            if (qcta.Text.Length == 0) qcta.Text = ("0");

            // checkBox1 checked ("SI") lists invoices whatever their balance. Unchecked, the
            // queries below add precio2>pago, so only invoices with an unpaid amount appear.
            if (checkBox1.Checked) aa = "SI"; else aa = "NO";
            string fe1 = findini.Text;
            milibreria.checafechamex(fe1);
            fe1 = milibreria.fechamex;
            string fe2 = findfin.Text;
            milibreria.checafechamex(fe2);
            fe2 = milibreria.fechamex;
            // checkBox5 checked drops the rfc filter and lists every client of the user. Every
            // variant keeps usuario, tipo 'F' and fechafactura between fe1 and fe2 inclusive.
            // Example: both boxes unchecked gives the selected client's invoices in the range that
            // still have precio2 greater than pago.
            if (aa == "SI")
            {
                if (!checkBox5.Checked)
                    milibreria.llenargrid(gridcobra, "SELECT DISTINCT nofactura,seriefac,fechafactura,precio2,pago,nocliente,nombrecliente,tipo,uuid,timbrado,minimo,maximo,descripcion,iva,cantidad,precio1," +
                        "costo,metodopago,descripus,moneda,paridad,nopoliza,ubicacion,serie,isrretenido,ivaretenido FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and rfc='" + cbocli.SelectedValue + "' and fechafactura>='" + fe1 + "' and fechafactura<='" + fe2 + "'");
                else
                    milibreria.llenargrid(gridcobra, "SELECT DISTINCT nofactura,seriefac,fechafactura,precio2,pago,nocliente,nombrecliente,tipo,uuid,timbrado,minimo,maximo,descripcion,iva,cantidad,precio1," +
                        "costo,metodopago,descripus,moneda,paridad,nopoliza,ubicacion,serie,isrretenido,ivaretenido" +
                        " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + fe1 + "' and fechafactura<='" + fe2 + "'");
            }
            else
            {
                if (!checkBox5.Checked)
                {
                    if (!checkacumulado.Checked)
                        milibreria.llenargrid(gridcobra, "SELECT DISTINCT nofactura,seriefac,fechafactura,precio2,pago,nocliente,nombrecliente,tipo,uuid,timbrado,minimo,maximo,descripcion,iva,cantidad,precio1," +
                            "costo,metodopago,descripus,moneda,paridad,nopoliza,ubicacion,serie,isrretenido,ivaretenido FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago and rfc='" + cbocli.SelectedValue + "' and fechafactura>='" + fe1 + "' and fechafactura<='" + fe2 + "'");
                    else
                        milibreria.llenargrid(gridcobra, "SELECT DISTINCT nofactura,seriefac,fechafactura,precio2,pago,nocliente,nombrecliente,tipo,uuid,timbrado,minimo,maximo,descripcion,iva,cantidad,precio1,costo,metodopago,descripus,moneda,paridad,nopoliza,ubicacion,serie,isrretenido,ivaretenido" +
                            " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago and rfc='" + cbocli.SelectedValue + "' and fechafactura>='" + fe1 + "' and fechafactura<='" + fe2 + "'");

                }
                else
                {
                    milibreria.llenargrid(gridcobra, "SELECT DISTINCT nofactura,seriefac,fechafactura,precio2,pago,nocliente,nombrecliente,tipo,uuid,timbrado,minimo,maximo,descripcion,iva,cantidad,precio1," +
                    "costo,metodopago,descripus,moneda,paridad,nopoliza,ubicacion,serie,isrretenido,ivaretenido" +
                    " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago and fechafactura>='" + fe1 + "' and fechafactura<='" + fe2 + "'");

                }
            }
            // The loop below treats the last grid row as the empty new-row, so a count above 1
            // here means at least one data row.
            if (gridcobra.Rows.Count > 1)
            {
                if (!checkacumulado.Checked)
                {
                    // Headers are renamed by position. If the columns follow the SELECT order,
                    // indexes 9, 10 and 11 are timbrado, minimo and maximo, so changing the select
                    // list shifts which columns get these labels.
                    gridcobra.Columns[9].HeaderText = "Iva 4%";
                    gridcobra.Columns[10].HeaderText = "Cedular";
                    gridcobra.Columns[11].HeaderText = "Cuenta";
                    gridcobra.Columns["precio1"].HeaderText = "Precio";

                }
            }
            // busca si es dolar
            for (int i = 0; i < gridcobra.Rows.Count - 1; i++)
            {
                // Rows with an exchange rate above 1 whose currency text does not contain "Dolar"
                // are checked against collections: the first mov_cobros row for the invoice
                // supplies a nopoliza, and if that policy has poliza_itemIII rows the pago cell is
                // rewritten as its own value parsed by retornanumero and turned back into text.
                if (milibreria.retornanumero(gridcobra.Rows[i].Cells["paridad"].FormattedValue.ToString()) > 1)
                {
                    if (gridcobra.Rows[i].Cells["moneda"].FormattedValue.ToString().Contains("Dolar"))
                    {

                    }
                    else
                    {
                        DataTable po = new DataTable();
                        DataTable po2 = new DataTable();
                        po = milibreria.readdataset("select * from mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + gridcobra.Rows[i].Cells["nofactura"].FormattedValue.ToString(), "mov_cobros");
                        double monto = 0;
                        if (po.Rows.Count > 0)
                        {

                            po2 = milibreria.readdataset("select * from poliza_itemIII where usuario='" + milibreria.Usuario + "' and nopoliza=" + po.Rows[0]["nopoliza"].ToString(), "poliza_itemIII");
                            if (po2.Rows.Count > 0)
                            {
                                monto = milibreria.retornanumero(gridcobra.Rows[i].Cells["pago"].FormattedValue.ToString());
                                gridcobra.Rows[i].Cells["pago"].Value = monto.ToString();
                            }

                        }

                    }

                }

            }

            // Maps comboBox1 to a one-letter mode: Facturado gives F, Pendiente or blank gives P,
            // Cancelado gives B, and any other text leaves it empty.
            string cualmodo = "";
            if (comboBox1.Text == "Facturado") cualmodo = "F";
            if (comboBox1.Text == "Pendiente" || comboBox1.Text == "") cualmodo = "P";
            if (comboBox1.Text == "Cancelado") cualmodo = "B";
            string alpha = fecini.Text;

            // Swaps a dd/MM/yyyy text into MM/dd/yyyy order by taking characters 3-4, then 0-1,
            // then 6-9. The text must be at least 10 characters long, or Substring throws
            // ArgumentOutOfRangeException.
            string beta = alpha.Substring(3, 2) + "/" + alpha.Substring(0, 2) + "/" + alpha.Substring(6, 4);
            alpha = beta;
            alpha = fecfin.Text;
            beta = alpha.Substring(3, 2) + "/" + alpha.Substring(0, 2) + "/" + alpha.Substring(6, 4);
            alpha = beta;
            DataTable rs = new DataTable();
            string queda2 = "";

            // These queries use no date filter, and here the precio2>pago condition is added when
            // checkBox1 is checked. queda2 groups by nofactura and qserie, giving one summed
            // precio2 (nvomto) and pago (sumpago) per invoice and series.
            if (aa == "SI")
            {
                if (!checkBox5.Checked)
                {
                    rs = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago,iva,cantidad,precio1,costo,metodopago,descripus,moneda,paridad" +
                        " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago and rfc='" + cbocli.SelectedValue + "'", "pedidos");
                    queda2 = "SELECT DISTINCT nofactura,qserie,sum(precio2) as nvomto,sum(pago) as sumpago" +
                                                                " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago and rfc='" + cbocli.SelectedValue + "' group by nofactura,qserie";
                }
                else
                {
                    rs = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago,iva,cantidad,precio1,costo,metodopago,descripus,moneda,paridad" +
                        " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago", "pedidos");
                    queda2 = "SELECT DISTINCT nofactura,qserie,sum(precio2) as nvomto,sum(pago) as sumpago" +
                                                                " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and precio2>pago group by nofactura,qserie";
                }
            }
            else
            {
                if (!checkBox5.Checked)
                {
                    rs = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago,iva,cantidad,precio1,costo,metodopago,descripus,moneda,paridad" +
                        " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and rfc='" + cbocli.SelectedValue + "'", "pedidos");
                    queda2 = "SELECT DISTINCT nofactura,qserie,sum(precio2) as nvomto,sum(pago) as sumpago" +
                                                                " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and rfc='" + cbocli.SelectedValue + "' " +
                                                                "  group by nofactura,qserie";
                }
                else
                {
                    rs = milibreria.readdataset("SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2,pago,iva,cantidad,precio1,costo,metodopago,descripus,moneda,paridad" +
                        " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' ", "pedidos");
                    queda2 = "SELECT DISTINCT nofactura,qserie,sum(precio2) as nvomto,sum(pago) as sumpago" +
                                                                " FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' " +
                                                                "group by nofactura,qserie";
                }
            }


            // tot adds nvomto over every group. Example: groups of 100 and 250.5 give a Gtot of
            // "350.5", formatted with the current culture. resta is overwritten on each pass, and
            // only tot is shown.
            double tot, resta;
            tot = 0;
            resta = 0;
            DataTable es = new DataTable();
            es = milibreria.readdataset(queda2, "pedidos");
            if (es.Rows.Count > 0)
            {
                for (int i = 0; i < es.Rows.Count; i++)
                {
                    resta = milibreria.retornanumero(es.Rows[i]["nofactura"].ToString());
                    resta = milibreria.retornanumero(es.Rows[i]["nvomto"].ToString());
                    tot = tot + milibreria.retornanumero(es.Rows[i]["nvomto"].ToString());
                }
            }
            int totalrows = rs.Rows.Count;
            Gtot.Text = tot.ToString();
            sumamat();

        }

  

        private void buscarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the Borrar column removes, after confirmation, the dtcobros row at the clicked
        /// index, then recomputes totals.
        /// </summary>
        private void gridtodas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (gridtodas.Columns[e.ColumnIndex].Name == "Borrar")
            {
                // vamos a eliminar elemento
                int cualo;
                cualo = gridtodas.CurrentRow.Index;
                if (cualo < 0) return;   // significa que no hay nada seleccionado
                DialogResult dialogResult = MessageBox.Show("Estas seguro de borrar un renglon de cobros ?", "CUIDADO BORRADO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    DataGridViewRow dr = gridtodas.CurrentRow;
                    int elrenglon = e.RowIndex;      // aunque es el mismo numero el current row puede cambiar, hay que congelar el valor
                    string factura = gridtodas.Rows[elrenglon].Cells["factura"].FormattedValue.ToString();
                    // This relies on the grid row index matching the dtcobros row index, so the
                    // grid must show the table in the same order. DataRow.Delete drops a newly
                    // added row at once but only marks a loaded row as Deleted until AcceptChanges
                    // runs.
                    dtcobros.Rows[elrenglon].Delete();
                    sumamat();
                }
            }
        }

        /// <summary>
        /// Reacts to edits in gridtodas. A new pago recomputes the invoice's tax split in dtcobros,
        /// and a new pagoiva recomputes the net amounts. Each change is confirmed first, and
        /// sumamat runs afterwards.
        /// </summary>
        private void gridtodas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gridtodas.Columns[e.ColumnIndex].Name == "pago")
            {
                // vamos a  cambiar
                int rg;
                rg = gridtodas.CurrentRow.Index;
                if (rg < 0) return;   // significa que no hay nada seleccionado
                DialogResult dialogResult = MessageBox.Show("Estas seguro de cambiar el monto a pagar?, cambia el monto de IVA!", "CUIDADO CAMBIO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    DataGridViewRow dr = gridtodas.CurrentRow;
                    int elrenglon = e.RowIndex;      // aunque es el mismo numero el current row puede cambiar, hay que congelar el valor
                    string factura = gridtodas.Rows[elrenglon].Cells["factura"].FormattedValue.ToString();
                    string pago = gridtodas.Rows[elrenglon].Cells["pago"].FormattedValue.ToString();
                    double pagoiva = 0;
                    double sisrr = 0;
                    double siva = 0;
                    double ImportePago2016 = 0;
                    double IVA2016 = 0;
                    // factorDesdeXml is the net-to-total ratio of the original invoice: bruto
                    // 862.07 over saldooriginal 1000 gives 0.86207. A saldooriginal of 0 makes
                    // this double division yield Infinity or NaN rather than throw.
                    double saldoanterior = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["saldooriginal"].FormattedValue.ToString()); ;
                    double factorDesdeXml = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["bruto"].FormattedValue.ToString()) / saldoanterior; // tomo el factor
                    // tasaocuotaivat is used as the stored fraction (0.16), while porcentajeisr
                    // and porcentajeiva are percentages that become fractions here (10 becomes
                    // 0.10).
                    _Pivat = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["tasaocuotaivat"].FormattedValue.ToString());
                    _Pisrr = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["porcentajeisr"].FormattedValue.ToString()) / 100;
                    _Pivar = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["porcentajeiva"].FormattedValue.ToString()) / 100;

                    // pagoiva, sisrr and siva computed here are provisional. For a dtcobros row
                    // whose factura matches, the loop below replaces them from ImportePago2016.
                    pagoiva = (milibreria.retornanumero(pago) / _Pivat) * _Pivat;
                    sisrr = (milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["isrret"].FormattedValue.ToString()));
                    if (sisrr > 0)
                        sisrr = sisrr;
                    siva = milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["ivaret"].FormattedValue.ToString())
                        / milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["monto"].FormattedValue.ToString());
                    sisrr = sisrr * milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["pago"].FormattedValue.ToString());
                    siva = siva * milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["pago"].FormattedValue.ToString());
                    // Base amount: with no ISR rate and no IVA retained, pago is stripped of IVA,
                    // so 1160 / 1.16 gives 1000. With both retention rates set, the invoice ratio
                    // is applied instead. In any other mix ImportePago2016 stays 0, and so do the
                    // taxes derived from it.
                    if (_Pisrr == 0 && milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["ivaret"].FormattedValue.ToString()) == 0)
                        ImportePago2016 = milibreria.retornanumero(pago) / (1 + _Pivat);
                    if (_Pisrr != 0 && _Pivar != 0)
                        ImportePago2016 = milibreria.retornanumero(pago) * factorDesdeXml;

                    // Every dtcobros row with the same factura is updated, so repeated rows for
                    // one invoice all get the new values.
                    for (int i = 0; i < dtcobros.Rows.Count; i++)
                    {
                        if (factura == dtcobros.Rows[i]["factura"].ToString())
                        {
                            dtcobros.Rows[i]["pago"] = pago;
                            if (milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["iva"].FormattedValue.ToString()) > 0)
                                pagoiva = ImportePago2016 * _Pivat; else pagoiva = 0;
                            if (milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["isrret"].FormattedValue.ToString()) > 0)
                                sisrr = ImportePago2016 * _Pisrr; else sisrr = 0;
                            if (milibreria.retornanumero(gridtodas.Rows[elrenglon].Cells["ivaret"].FormattedValue.ToString()) > 0)
                                siva = ImportePago2016 * _Pivar; else siva = 0;

                            // ImportePago is the payment divided by the exchange rate in eltc. A
                            // rate of 1 keeps the amount, and eltc must not be 0 or the result is
                            // Infinity.
                            dtcobros.Rows[i]["ImportePago"] = (milibreria.retornanumero(pago) / milibreria.retornanumero(eltc.Text)).ToString();
                            // Remaining balance is the original balance minus this payment, e.g.
                            // 1000 - 400 = 600, rounded to 2 decimals using Math.Round's default
                            // to-even rounding.
                            dtcobros.Rows[i]["Saldoinsoluto"] = Math.Round(saldoanterior - milibreria.retornanumero(pago), 2);
                            // Net amount is the payment minus IVA plus both retentions: pago 1160
                            // with pagoiva 160 and no retentions gives 1000.
                            dtcobros.Rows[i]["bruto"] = Math.Round(milibreria.retornanumero(pago) - pagoiva + sisrr + siva, 2);
                            dtcobros.Rows[i]["pagoiva"] = Math.Round(pagoiva, 2);
                            dtcobros.Rows[i]["pagoisrret"] = Math.Round(sisrr, 2);
                            dtcobros.Rows[i]["pagoivaret"] = Math.Round(siva, 2);
                        }
                    }
                    sumamat();

                }
            }

            // Editing pagoiva keeps ImportePago and the retentions and recomputes from them: bruto
            // adds the retentions back, while antesiva subtracts them.
            if (gridtodas.Columns[e.ColumnIndex].Name == "pagoiva")
            {
                // vamos a  cambiar
                int rg;
                rg = gridtodas.CurrentRow.Index;
                if (rg < 0) return;   // significa que no hay nada seleccionado
                DialogResult dialogResult = MessageBox.Show("Estas seguro de cambiar el monto de IVA?", "CUIDADO CAMBIO DE PARTIDAS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    DataGridViewRow dr = gridtodas.CurrentRow;
                    int elrenglon = e.RowIndex;      // aunque es el mismo numero el current row puede cambiar, hay que congelar el valor
                    string factura = gridtodas.Rows[elrenglon].Cells["factura"].FormattedValue.ToString();
                    string pagoiva = gridtodas.Rows[elrenglon].Cells["pagoiva"].FormattedValue.ToString();
                    for (int i = 0; i < dtcobros.Rows.Count; i++)
                    {
                        if (factura == dtcobros.Rows[i]["factura"].ToString())
                        {
                            dtcobros.Rows[i]["pagoiva"] = pagoiva;
                            // Example: ImportePago 1160 and pagoiva 160 with no retentions give
                            // both bruto and antesiva 1000. With a retention of 20, bruto is 1020
                            // and antesiva 980.
                            dtcobros.Rows[i]["bruto"] = (milibreria.retornanumero(dtcobros.Rows[i]["ImportePago"].ToString()) -
                                milibreria.retornanumero(pagoiva) + milibreria.retornanumero(dtcobros.Rows[i]["pagoivaret"].ToString())
                                + milibreria.retornanumero(dtcobros.Rows[i]["pagoisrret"].ToString()));
                            dtcobros.Rows[i]["antesiva"] = (milibreria.retornanumero(dtcobros.Rows[i]["ImportePago"].ToString()) -
                                milibreria.retornanumero(pagoiva) - milibreria.retornanumero(dtcobros.Rows[i]["pagoivaret"].ToString())
                                - milibreria.retornanumero(dtcobros.Rows[i]["pagoisrret"].ToString()));
                        }
                    }
                    sumamat();

                }
            }
        }

        /// <summary>
        /// Lets the user pick several XML invoices, resets the shared accumulators, passes each
        /// file to descomponexml together with its index and elmodo, then lists the results in
        /// procesados and binds dtpolizaarray to gridcompra. The form is disabled for the whole
        /// run.
        /// </summary>
        private void callread(string elmodo)
        {
            this.Enabled = false;
            pushcombo();
            OpenFileDialog Archivo = new OpenFileDialog();
            Archivo.Filter = "Xml|*.xml";
            Archivo.Multiselect = true;
            // The dialog result is not checked, so a cancel gives an empty file list: the loop
            // does nothing, and the report shows only its header.
            Archivo.ShowDialog();
            string elruta;
            int renglon = 0;
            numren = 1;
            // The lists and totals created before the loop are kept across all files, so they
            // collect data for the whole batch.
            FCantidad2 = new ArrayList();
            Funidad2 = new ArrayList();
            Fdescripcion2 = new ArrayList();
            FCantidad2 = new ArrayList();
            Funidad2 = new ArrayList();
            Fdescripcion2 = new ArrayList();
            FvalorUnidario2 = new ArrayList();
            Fimporte = new ArrayList();
            FnoIdentificacion2 = new ArrayList();
            ImpuestosLocalesMto = new ArrayList();
            ImpuestosLocalesDesc = new ArrayList();
            SumaIva = 0;
            cuantosmodopago = new ArrayList();
            cantidadmetodopago = new ArrayList();
            montoingreso = new ArrayList();

            dtInvoice.Clear();

            // All 500 ReadXML slots are reset, so ReadXML must hold at least 500 entries. The
            // file-count check below rejects more than 500 files and re-enables the form before
            // returning.
            for (int i = 0; i < 500; i++)
            {
                ReadXML[i] = new mixml();
                ReadXML[i].Serie = "";
            }
            if (Archivo.SafeFileNames.Length > 500)
            {
                MessageBox.Show("Cuidado no se puede leer mas de 500 xml a la vez, debes de leer maximo 499.");
                this.Enabled = true;
                return;
            }
            else
            {
                cuantoson.Text = Archivo.SafeFileNames.Length.ToString ();

            }
            calculoieps = 0;
            litros = 0;
            vimporte = 0;
            viva = 0;
            vsubt = 0;
            importe = 0;
            foreach (String lafactura in Archivo.SafeFileNames)
            {
                // Per-file lists and counters are recreated for each file so that descomponexml
                // starts each invoice from empty values.
                FCantidad = new ArrayList();
         
                Funidad = new ArrayList();
              
                Fdescripcion = new ArrayList();
                
                FvalorUnidario = new ArrayList();
               
                Fimporte = new ArrayList();
               
                FnoIdentificacion = new ArrayList();
                
                ImpuestosLocalesDesc = new ArrayList();
             
                Cantidadfactura = 0;
                IvaReten = 0;
                RetencionIva = 0;
                RetencionIsr = 0;
                DescuentoFactura = 0;
                IsrReten = 0;

                IvaFactura = 0;
                // The loop walks SafeFileNames, which hold names only, while FileNames supplies
                // the full path. Both arrays are in the same order, and renglon keeps them
                // aligned.
                archivo.Text = Archivo.FileNames[renglon].ToString();
                elruta = archivo.Text;
                // The PDF is expected to sit next to the XML with the same name.
                filepdf.Text = elruta.Replace(".xml", ".pdf").ToString();
                if (archivo.Text != null)
                {
                    Application.DoEvents();

                    // descomponexml is given the full path, the mode and the file's index. renglon
                    // is also the ReadXML slot read back in the report loop.
                    descomponexml(archivo.Text, elmodo, renglon);

                }
                renglon++;
            }


            // One comma-separated line per processed file follows the header, in the order the
            // files were read.
            procesados.Text = " factura ,serie, modo, venta, iva,cliente,descuento,ivaret,isrret \n";
            for (int i = 0; i < renglon ; i++)
            {
                procesados.Text = procesados.Text + ReadXML[i].Factura + "," + ReadXML[i].Serie + "," + ReadXML[i].Modo + "," + ReadXML[i].Venta + "," +
                    ReadXML[i].Iva + "," + ReadXML[i].Cliente + "," + ReadXML[i].Descuento+","+ReadXML[i].IvaRet+","+ReadXML[i].IsrRet + "\n";
            }

            Application.DoEvents();
            // The grid is bound only after every file has been read, and pushgrid then runs on it.
            gridcompra.DataSource = dtpolizaarray;
            pushgrid();
            consultaToolStripMenuItem.Enabled = true;
            tipo.Text = "I ngreso";
            this.Enabled = true;
        }

        /// <summary>
        /// Leaving metodo with "NOTA CREDITO" shows groupBox8 and fills two account combos for
        /// applying a credit note. Any other text hides the group and turns the menu back on.
        /// </summary>
        private void metodo_Leave(object sender, EventArgs e)
        {
            if (metodo.Text == "NOTA CREDITO")
            {
                this.Enabled = false;
                groupBox8.Visible = true;
                menuStrip1.Enabled = false;
                string quecuenta;
                DataTable aqui = new DataTable();
                comboBox6.Items.Clear();
                DataTable aqui2 = new DataTable();
               
                // IVA accounts are those whose esventas is IVA TRASLADADO or IVA POR PAGAR. Each
                // item is the text "descripcion | cuenta", so the account number has to be split
                // back out of the chosen text.
                aqui = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and (esventas='IVA TRASLADADO' or esventas='IVA POR PAGAR')", "catalogo");
                if (aqui.Rows.Count > 0)
                {
                    for (int i = 0; i < aqui.Rows.Count; i++)
                    {
                        quecuenta = aqui.Rows[i]["descripcion"].ToString() + " | " + aqui.Rows[i]["cuenta"].ToString();
                        comboBox6.DisplayMember = quecuenta;
                        comboBox6.ValueMember = aqui.Rows[i]["cuenta"].ToString();
                        comboBox6.Items.Add(quecuenta);
                    }
                }
                else
                {
                    // When no IVA account exists the form is re-enabled, but groupBox8 stays
                    // visible and menuStrip1 stays disabled.
                    MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA TRASLADADO or IVA POR PAGAR, favor de especificar la celda ventas");
                    this.Enabled = true;
                    return;
                }
                // A zero pending balance only shows a warning. The account lists are still loaded
                // so the credit can be applied as a balance in favor.
                if (milibreria.retornanumero(lpago.Text) == 0)
                {
                    MessageBox.Show("Cuidado las facturas seleccionadas ya estan pagadas, por lo tanto se habilita el combo, aplicacion del saldo a favor");
                }
                comboBox7.Visible = true;
                comboBox7.Items.Clear();
                // comboBox7 lists capturable accounts whose number starts with '1', sorted by
                // description, in the same "descripcion | cuenta" form.
                aqui2 = milibreria.readdataset("select cuenta,descripcion from catalogo where usuario='" + milibreria.Usuario + "' and capturable='S' and substring(cuenta,1,1)='1' order by descripcion", "catalogo");
                if (aqui2.Rows.Count > 0)
                {
                    for (int i = 0; i < aqui2.Rows.Count; i++)
                    {
                        quecuenta = aqui2.Rows[i]["descripcion"].ToString() + " | " + aqui2.Rows[i]["cuenta"].ToString();
                        comboBox7.DisplayMember = quecuenta;
                        comboBox7.ValueMember = aqui2.Rows[i]["cuenta"].ToString();
                        comboBox7.Items.Add(quecuenta);
                    }
                }
                aqui2.Dispose();
            }
            else
            {
                groupBox8.Visible = false;
                menuStrip1.Enabled = true;
            }
            this.Enabled = true;
        }




        private void sendexcel()
        {
           

        }
    }
}
