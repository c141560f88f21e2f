/*
 * Handles the grid events and poliza posting of the Compras3 purchase form. Clicking the Cuenta
 * column multiplies one invoice's amounts in dataGridView1 and partidas by an exchange rate that
 * the user types in. Clicking the XML column opens the row's PDF or XML file. Edits to the
 * Descripcion, Debe and Haber cells fill in account fields and the totals in tdebe, thaber and
 * dif, which consultaToolStripMenuItem_Click checks before it writes each grid row to
 * poliza_itemIII, diot and articulo_proveedor through milibreria. Dates pass through
 * milibreria.checafechamex, whose result is read from milibreria.fechamex right after each call,
 * and sumamat totals a supplier's pending payments into the payment fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace test2
{
    public partial class Compras3 : Form
    {
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is left out here, so clicking the first column never triggers the
            // exchange-rate prompt; a click on a header row (RowIndex -1) is also ignored.
            if (e.ColumnIndex > 0 && e.RowIndex >= 0)
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Cuenta")
                {
                    // Starts empty and is filled by InputBox through ref; the rate is parsed with
                    // retornanumero at every use, not once.
                    string tipocambio = "";
                    string uuid = dataGridView1.Rows[e.RowIndex].Cells["UUID"].FormattedValue.ToString();
                    // Rows in dataGridView1 are matched by invoice number, but partidas rows are
                    // matched by UUID. Rows with the same factura text but a different UUID are
                    // therefore converted in the grid while their partidas are not.
                    string fact = dataGridView1.Rows[e.RowIndex].Cells["factura"].FormattedValue.ToString();
                    // Nothing is converted unless the dialog returns OK.
                    if (milibreria.InputBox("Tipo Cambio", "Escribe el tipo de Cambio de esta factura", ref tipocambio, false) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The loop stops one row before the end, so the last grid row is never
                        // converted; the same Count - 1 bound appears in every grid loop in this
                        // file.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        { //lo recorremos hasta encontrar la partida y el monto

                            if (dataGridView1.Rows[i].Cells["factura"].FormattedValue.ToString() == fact)
                            {
                                // Multiplies the current amount in place, for example debe 100
                                // with rate 19.5 becomes 1950. Clicking again with the same rate
                                // multiplies again, giving 38025, because the original amount is
                                // not kept.
                                dataGridView1.Rows[i].Cells["debe"].Value = milibreria.retornanumero(dataGridView1.Rows[i].Cells["debe"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                                dataGridView1.Rows[i].Cells["haber"].Value = milibreria.retornanumero(dataGridView1.Rows[i].Cells["haber"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                                // paridad gets the parsed rate as text, so the posted row later
                                // carries the rate that was applied.
                                dataGridView1.Rows[i].Cells["paridad"].Value = milibreria.retornanumero(tipocambio).ToString();
                            }
                        }

                        // The partidas grid holds the invoice concepts; its four money columns are
                        // scaled by the same rate for every concept with the clicked UUID.
                        for (int i = 0; i < partidas.Rows.Count - 1; i++)
                        {
                            if (partidas.Rows[i].Cells["uuid"].FormattedValue.ToString() == uuid)
                            {
                                partidas.Rows[i].Cells["ValorUnitario"].Value = milibreria.retornanumero(partidas.Rows[i].Cells["ValorUnitario"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                                partidas.Rows[i].Cells["Importe"].Value = milibreria.retornanumero(partidas.Rows[i].Cells["Importe"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                                partidas.Rows[i].Cells["ImporteImp"].Value = milibreria.retornanumero(partidas.Rows[i].Cells["ImporteImp"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                                partidas.Rows[i].Cells["Base"].Value = milibreria.retornanumero(partidas.Rows[i].Cells["Base"].FormattedValue.ToString()) * milibreria.retornanumero(tipocambio);
                            }
                        }
                        // Recalculates after both grids have been scaled, so the totals reflect
                        // the converted amounts.
                        calculagrid();
                    }
                }
            // The XML check below runs after the Cuenta block, but only for valid cell
            // coordinates.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (dataGridView1.Columns[e.ColumnIndex].Name == "XML")
            {
                // Holds the extension the user types; on OK it is also copied into
                // Module1.CompradorAddenda before it is validated.
                string salida = "";
                if (milibreria.InputBox("Archivo PDF o XML?", "Favor de escribir la extension a ver", ref salida, false) == System.Windows.Forms.DialogResult.OK)
                {
                    rutinamodule1.Module1.CompradorAddenda = salida;
                }
                // The comparison ignores case, so "pdf" or "Xml" is accepted; any other text,
                // including an empty answer, stops here.
                if (salida.ToUpper() != "PDF" && salida.ToUpper() != "XML")
                {
                    MessageBox.Show("favor de escribir una extension valida XML o PDF ");
                    return;
                }
                string nuevo;
                string ruta = dataGridView1.Rows[e.RowIndex].Cells["ruta"].FormattedValue.ToString();
                // Swaps the extension of the stored path, for example "C:\cfdi\a.xml" with "pdf"
                // becomes "C:\cfdi\a.pdf". The result is only used after the "?" check below.
                nuevo = System.IO.Path.ChangeExtension(ruta, salida.ToLower());
                // A ruta of "?" marks a row that has no file path yet.
                if (ruta == "?")
                {
                    MessageBox.Show("Selecciona una partida antes para ver su xml");
                    return;
                }
                // The message says pdf even when the XML file is the one that is missing.
                if (!System.IO.File.Exists(nuevo))
                {
                    MessageBox.Show("Cuidado el archivo pdf no se encuentra en la ruta: " + nuevo);
                    return;
                }
                // Only the file path is set as FileName, so the launch depends on the operating
                // system opening that file type; a launch error is shown and not rethrown.
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = nuevo;
                try
                {
                    proc.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("No fue posible abrir el archivo " + ex);
                }
                // Close releases this Process component's resources; it does not close the program
                // that opened the file.
                proc.Close();
            }
        }
        /// <summary>
        /// Copies the current row into the first row whose id is empty. The source row is located
        /// by its id minus one, so the code relies on each id being its row's one-based position.
        /// </summary>
        void copiarrenglon()
        {
            // For example, a current row with id "3" gives source index 2.
            int a = milibreria.retornaentero(dataGridView1.CurrentRow.Cells["id"].EditedFormattedValue.ToString()) - 1;
            int uno;
            uno = -1;
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                // The first row with an empty id is taken as the free target row.
                if (dataGridView1.Rows[i].Cells["id"].FormattedValue.ToString() == "")
                {
                    uno = i;
                    // Setting i past any real row count ends the loop after the first free row is
                    // found.
                    i = 10000;
                }
            }

            // If no row before the last one has an empty id, nothing is copied.
            if (uno < 0) { MessageBox.Show("Cuidado no hay renglon libre para copiar"); return; }
            string ley;
            // Columns 7 through 22 and column 24 are copied as formatted text, so typed values
            // such as numbers arrive in the target as strings.
            ley = dataGridView1.Rows[a].Cells[7].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[7].Value = ley;
            dataGridView1.Rows[uno].Cells[8].Value = dataGridView1.Rows[a].Cells[8].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[9].Value = dataGridView1.Rows[a].Cells[9].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[10].Value = dataGridView1.Rows[a].Cells[10].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[11].Value = dataGridView1.Rows[a].Cells[11].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[12].Value = dataGridView1.Rows[a].Cells[12].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[13].Value = dataGridView1.Rows[a].Cells[13].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[14].Value = dataGridView1.Rows[a].Cells[14].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[15].Value = dataGridView1.Rows[a].Cells[15].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[16].Value = dataGridView1.Rows[a].Cells[16].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[17].Value = dataGridView1.Rows[a].Cells[17].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[18].Value = dataGridView1.Rows[a].Cells[18].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[19].Value = dataGridView1.Rows[a].Cells[19].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[20].Value = dataGridView1.Rows[a].Cells[20].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[21].Value = dataGridView1.Rows[a].Cells[21].FormattedValue.ToString();
            dataGridView1.Rows[uno].Cells[22].Value = dataGridView1.Rows[a].Cells[22].FormattedValue.ToString();
            // Column 23 is not copied; it gets the target's one-based position. A free row at
            // index 5 receives 6, continuing the id = index + 1 rule used to find the source.
            dataGridView1.Rows[uno].Cells[23].Value = uno + 1;
            dataGridView1.Rows[uno].Cells[24].Value = dataGridView1.Rows[a].Cells[24].FormattedValue.ToString();




        }

        private void copiarRenglonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copiarrenglon();
        }


        /// <summary>
        /// Saves the account that a supplier item is booked to in articulo_proveedor, keyed by
        /// user, supplier number and supplier item code. Nothing is written when descprov is empty.
        /// </summary>
        void art_prov(string cuenta,string descripcion,string vnovprov,string nameprov,string codprov,string descprov,string elrfc,string costo)
        {
            DataTable pr = new DataTable();
            string cdo = "";
            // Normalises the supplier number to integer text so it can go unquoted into both SQL
            // statements.
            vnovprov = milibreria.retornaentero64(vnovprov).ToString();
            if (descprov.Length > 0)
            {
                // DoEvents lets the form repaint and handle pending input between the database
                // calls.
                System.Windows.Forms.Application.DoEvents();
                pr = milibreria.readdataset("select * from articulo_proveedor where usuario='" + sqltexto(milibreria.Usuario) +"' and noprov="+vnovprov+" and codprov='" + sqltexto(codprov) + "'", "articulo_proveedor");
                // An existing row only has its account and account description changed; price and
                // description stay as stored.
                if (pr.Rows.Count > 0)
                {
                    string desc = "";
                    // Descriptions longer than 50 characters are cut to their first 49, so a
                    // 60-character text keeps 49 characters and a text of exactly 50 is kept
                    // whole; the insert below stores the full text.
                    if (descripcion.Length > 50) desc = descripcion.Substring(0, 49); else desc = descripcion;
                    cdo = "update articulo_proveedor set cuenta='" + sqltexto(cuenta) + "',desccuenta='" + sqltexto(desc) + "' where codprov='" + sqltexto(codprov) + "' and usuario='" + sqltexto(milibreria.Usuario) + "' and noprov="+vnovprov ;
                    System.Windows.Forms.Application.DoEvents();
                    // The result of the update is not checked, unlike the insert below.
                    milibreria.actualiza(cdo, "articulo_proveedor");
                }
                else
                {
                    System.Windows.Forms.Application.DoEvents();
                   // The insert counts as saved only when insertaregistro returns "OK"; otherwise
                   // the user is warned and nothing else is retried.
                   if( milibreria.insertaregistro("insert into articulo_proveedor(descripcion,noprov,proveedor,precio,usuario,codprov,cuenta,desccuenta,rfc) values('" + sqltexto(descprov) + "'," + vnovprov + ",'" + sqltexto(nameprov) + "'," + milibreria.retornanumero(costo).ToString() + ",'" + sqltexto(milibreria.Usuario) + "','" + sqltexto(codprov) + "','" + sqltexto(cuenta) + "','" + sqltexto(descripcion) + "','"+ sqltexto(elrfc) +"')") != "OK")
                        MessageBox.Show("Cuidado no fue almacenada la partida " + descripcion);
                }
            }
        }
        /// <summary>
        /// Posts the grid as a poliza. It first validates totals, rows, date, type and bank data,
        /// then gets a new poliza number and writes one poliza_itemIII row per grid row. Along the
        /// way it records payments in diot and item accounts in articulo_proveedor, then marks
        /// pending XML files as posted. Users whose accesoacontabilidad is not "Si" get no response
        /// at all.
        /// </summary>
        private void consultaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult dialogResult;
            if (milibreria.accesoacontabilidad == "Si")
            {
                dialogResult = MessageBox.Show("Estas seguro de Generar la poliza ?", "CUIDADO GENERACION DE POLiZA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    double elcheck = 0;
                    //chequeo de saldos
                    if (milibreria.retornanumero(tdebe.Text) == 0 && milibreria.retornanumero(thaber.Text) == 0)
                    {
                        MessageBox.Show("Cuidado la poliza esta en cero");
                        return;
                    }
                    // Only rows with a non-zero debe + haber are checked. A row with debe 100 and
                    // haber -100 sums to 0 and skips the account, description and invoice checks.
                    for (int x = 0; x < dataGridView1.Rows.Count - 1; x++)
                    {
                        elcheck = milibreria.retornanumero(dataGridView1.Rows[x].Cells["debe"].FormattedValue.ToString()) + milibreria.retornanumero(dataGridView1.Rows[x].Cells["haber"].FormattedValue.ToString());
                        if (elcheck != 0)
                        {
                            // Column 3 holds the account number that the Descripcion combo fills
                            // in.
                            if (dataGridView1.Rows[x].Cells[3].FormattedValue.ToString() == "")
                            {
                                MessageBox.Show("cuidado hay cuentas no asignadas..");
                                // This branch also re-enables menuStrip2, while the two checks
                                // below only re-enable this menu item.
                                this.consultaToolStripMenuItem.Enabled = true;
                                 this.menuStrip2.Enabled = true;
                                 return;
                            }
                            if (dataGridView1.Rows[x].Cells["desccta"].FormattedValue.ToString() == "")
                            {
                                MessageBox.Show("hay una cuentas sin descripcion..");
                                this.consultaToolStripMenuItem.Enabled = true;
                                return;
                            }
                            if (dataGridView1.Rows[x].Cells["factura"].FormattedValue.ToString() == "")
                            {
                                MessageBox.Show("hay un renglon sin no factura.., favor de colocar el numero de factura o en su defecto un valor numerico como 1");
                                this.consultaToolStripMenuItem.Enabled = true;
                                return;
                            }
                        }
                    }
                    // Debits and credits are compared after parsing the formatted totals from the
                    // text boxes, so an exact match of the parsed values is required.
                    if (milibreria.retornanumero(tdebe.Text) != milibreria.retornanumero(thaber.Text))
                    {
                        MessageBox.Show("cuidado la poliza no esta cuadrada verifica ");
                        return;
                    }
                    if (!milibreria.IsDate(fpoliza.Text))
                    {
                        MessageBox.Show("Cuidado la fecha es incorrecta ");
                        return;
                    }
                    if (tipo.Text == "")
                    {
                        MessageBox.Show("Cuidado selecciona el tipo de poliza");
                        return;
                    }
                    // Asignacion needs both an origin bank (ult4 not "0") and a destination bank.
                    // Every other mode clears both fields, and any mode except Flujo and Provision
                    // is blanked.
                    if (comboBox1.Text == "Asignacion")
                    {

                        if (ult4.Text == "0")
                        {
                            MessageBox.Show("Cuidado selecciona el banco origen");
                            return;
                        }
                        if (bcodestino.Text == "")
                        {
                            MessageBox.Show("Cuidado captura el banco destino");
                            return;
                        }
                    }
                    else
                    {
                        ult4.Text = "";
                        bcodestino.Text = "";
                        if (comboBox1.Text != "Flujo" && comboBox1.Text != "Provision")
                            comboBox1.Text = "";
                    }


                    // Fdescripcion is replaced with an empty list and not filled in this method.
                    Fdescripcion = new System.Collections.ArrayList();
                    // From here the menus stay disabled until posting ends; a validation failure
                    // above returns before this point.
                    this.consultaToolStripMenuItem.Enabled = false;
                    ocupado.Image = global::test2.Properties.Resources.loader_white;
                    ocupado.Refresh();
                    this.menuStrip2.Enabled = false;
                    string car = tipo.Text;
                    // The poliza type is sent as its first letter only; tipo is known to be
                    // non-empty at this point.
                    car = car.Substring(0, 1);
                    string fch = fpoliza.Text;

                    // checafechamex stores its result in milibreria.fechamex, which must be read
                    // right after the call.
                    milibreria.checafechamex(fch);
                    fch = milibreria.fechamex;

                    string flujo = "NA";
                    // uuid2 in each posted row gets "NA" for Flujo and an empty string for every
                    // other mode.
                    if (comboBox1.Text == "Flujo") { flujo = "NA"; } else flujo = "";

                    // The poliza number is taken before any item row is inserted. A failed row
                    // insert neither stops the loop nor undoes this number; it only changes the
                    // final message.
                    newpoliza.Text = contadores.generaconsecutivopoliza(milibreria.contador_poliza, referencia.Text, fch, comentario.Text, milibreria.retornanumero(tdebe.Text), milibreria.retornanumero(thaber.Text), car, 0L).ToString();

                    bool ists = true;


                    double importe = 0;
                    double pagar = 0;
                    string lafecha = "";
                    DataTable dtartprov = new DataTable();
                    for (int rg = 0; rg < dataGridView1.Rows.Count - 1; rg++)
                    {
                        // importe is reset for each row so that a row with no matching invoice
                        // does not reuse the previous row's total.
                        importe = 0;
                        for (int i = 0; i < dtInvoice.Rows.Count; i++)
                        {
                            if (dataGridView1.Rows[rg].Cells["uuid"].FormattedValue.ToString() == dtInvoice.Rows[i]["uuid"].ToString())
                            {
                                importe = milibreria.retornanumero(dtInvoice.Rows[i]["total"].ToString());
                                // The first dtInvoice row with the same UUID wins; the loop index
                                // is pushed past the end to leave.
                                i = 10000;
                                // Every matching grid row rewrites diot.pago with the invoice
                                // total and stamps today's date in month/day/year format.
                                milibreria.actualiza("update diot set pago=" + importe.ToString() + ",fecha_pago='" + string.Format("{0:MM/dd/yyyy}", System.DateTime.Now) + "' where uuid='" + sqltexto(dataGridView1.Rows[rg].Cells["uuid"].FormattedValue.ToString()) + "'", "");
                            }
                        }
                        // Provision rows are stored with pago 0; any other mode stores the row's
                        // own pago cell.
                        if (comboBox1.SelectedItem == "Provision")
                        {
                            pagar = 0;
                        }
                        else
                        { pagar = milibreria.retornanumero(dataGridView1.Rows[rg].Cells["pago"].FormattedValue.ToString()); }

                        lafecha = dataGridView1.Rows[rg].Cells["fechafac"].FormattedValue.ToString();
                        milibreria.checafechamex(lafecha);
                        lafecha = milibreria.fechamex;
                        // Only rows whose account in column 3 is exactly 13 characters long are
                        // written to poliza_itemIII. Other rows are not posted but still reach the
                        // articulo_proveedor step below.
                        if (dataGridView1.Rows[rg].Cells[3].FormattedValue.ToString().Length == 13)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            // The item id is the row position plus one. beneficiario and nofactura
                            // both receive the factura cell, descripcion receives the poliza
                            // comment, namebenef receives noos, and totparidad, iva16, iva0 and
                            // ivaex are stored as 0.
                            if ((milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,rfctv,vercfdi,diascred,namebenef)" +
                                " values(" + milibreria.retornaentero64(newpoliza.Text).ToString() + ",'" + sqltexto(referencia.Text) + "','" + sqltexto(dataGridView1.Rows[rg].Cells[3].FormattedValue.ToString()) +
                                "'," + milibreria.retornanumero(dataGridView1.Rows[rg].Cells["debe"].FormattedValue.ToString()).ToString() +
                                "," + milibreria.retornanumero(dataGridView1.Rows[rg].Cells["haber"].FormattedValue.ToString()).ToString() + ",'" + fch + "','" + sqltexto(dataGridView1.Rows[rg].Cells[4].FormattedValue.ToString()) +
                                "','" + sqltexto(milibreria.Usuario) + "'," + (rg + 1).ToString() +
                                ",'" + sqltexto(dataGridView1.Rows[rg].Cells["tipocuenta"].FormattedValue.ToString()) + "','" + sqltexto(dataGridView1.Rows[rg].Cells["factura"].FormattedValue.ToString()) + "'," +
                              "'" + sqltexto(dataGridView1.Rows[rg].Cells["uuid"].FormattedValue.ToString()) + "','" + sqltexto(milibreria.NickUser) + "'," + "'" + sqltexto(dataGridView1.Rows[rg].Cells["noprov"].FormattedValue.ToString()) +
                              "','" + sqltexto(dataGridView1.Rows[rg].Cells["proveedor"].FormattedValue.ToString()) + "'," +
                              "'" + sqltexto(dataGridView1.Rows[rg].Cells["factura"].FormattedValue.ToString()) + "'," +
                              "'" + sqltexto(dataGridView1.Rows[rg].Cells["moneda"].FormattedValue.ToString()) + "'," +
                              "'" + sqltexto(dataGridView1.Rows[rg].Cells["serie"].FormattedValue.ToString()) + "'," +
                              "" + pagar.ToString() + "," +
                              "" + milibreria.retornanumero(dataGridView1.Rows[rg].Cells["paridad"].FormattedValue.ToString()) + ", " +
                              "" + milibreria.retornanumero(dataGridView1.Rows[rg].Cells["iva"].FormattedValue.ToString()).ToString() + ",0,'" + sqltexto(dataGridView1.Rows[rg].Cells["cxp"].FormattedValue.ToString()) +
                              "','" + sqltexto(comentario.Text) + "'" +
                              ",'" + lafecha + "',0,0,0,'" + flujo + "','" + sqltexto(dataGridView1.Rows[rg].Cells["rfc"].FormattedValue.ToString()) + "','" + sqltexto(dataGridView1.Rows[rg].Cells["vercfdi"].FormattedValue.ToString()) + "'," + milibreria.retornaentero(dataGridView1.Rows[rg].Cells["credito"].FormattedValue.ToString()) + ",'" + sqltexto(noos.Text) + "')") !="OK")) 
                                {
                                MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                                // ists only affects the closing message; the remaining rows are
                                // still posted.
                                ists = false;
                            }
                                
                        }

                        //guarda en articulo_proveedor
                        if (milibreria.retornaentero64(dataGridView1.Rows[rg].Cells["noprov"].FormattedValue.ToString()) != 0)
                        {
                            if (dataGridView1.Rows[rg].Cells["NoIdentificacion"].FormattedValue.ToString() != "" && dataGridView1.Rows[rg].Cells["NoIdentificacion"].FormattedValue.ToString() != "prov")
                            {
                                string ins = "";
                                System.Windows.Forms.Application.DoEvents();
                                dtartprov = milibreria.readdataset("select * from articulo_proveedor where usuario='" + sqltexto(milibreria.Usuario) + "' and codprov='" + sqltexto(dataGridView1.Rows[rg].Cells["NoIdentificacion"].FormattedValue.ToString()) + "' and noprov = " + milibreria.retornaentero64(dataGridView1.Rows[rg].Cells["noprov"].FormattedValue.ToString()).ToString(), "articulo_proveedor");
                                // A known item only has its account and description updated; a new
                                // one is inserted with price 0 and idart 0.
                                if (dtartprov.Rows.Count > 0)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    ins = "update articulo_proveedor set cuenta='" + sqltexto(dataGridView1.Rows[rg].Cells[3].FormattedValue.ToString()) + "',desccuenta='" + sqltexto(dataGridView1.Rows[rg].Cells[4].FormattedValue.ToString()) + "' where codprov='" + sqltexto(dataGridView1.Rows[rg].Cells["NoIdentificacion"].FormattedValue.ToString()) + "' and usuario='" + sqltexto(milibreria.Usuario) + "' and noprov=" + milibreria.retornaentero64(dataGridView1.Rows[rg].Cells["noprov"].FormattedValue.ToString()).ToString();
                                    milibreria.actualiza(ins, "articulo_proveedor");
                                }
                                else
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    // The item description comes from column 11, and the insert
                                    // result is not checked.
                                    milibreria.insertaregistro("insert into articulo_proveedor(descripcion,noprov,proveedor,precio,usuario,codprov,cuenta,desccuenta,idart,rfc) values('" + sqltexto(dataGridView1.Rows[rg].Cells[11].FormattedValue.ToString()) + "'," + milibreria.retornaentero64(dataGridView1.Rows[rg].Cells["noprov"].FormattedValue.ToString()).ToString() + ",'" + sqltexto(dataGridView1.Rows[rg].Cells["proveedor"].FormattedValue.ToString()) + "',0,'" + sqltexto(milibreria.Usuario) + "','" + sqltexto(dataGridView1.Rows[rg].Cells["NoIdentificacion"].FormattedValue.ToString()) + "','" + sqltexto(dataGridView1.Rows[rg].Cells[3].FormattedValue.ToString()) + "','" + sqltexto(dataGridView1.Rows[rg].Cells[4].FormattedValue.ToString()) + "',00000,'" + sqltexto(dataGridView1.Rows[rg].Cells["rfc"].FormattedValue.ToString()) + "')");
                                }
                            }
                        }
                    }
                    DataTable dtproveedor = new DataTable();
                    string nombrenov = "";
                    lafecha = fpoliza.Text;
                    milibreria.checafechamex(lafecha);
                    lafecha = milibreria.fechamex;


                    // For each tax row whose RFC matches a supplier, comentario is set to the
                    // supplier name and then at once replaced by "Flujo Efectivo" or "Provision".
                    // Only the form's text changes, because every row has already been posted.
                    for (int rg = 0; rg < taxs.Rows.Count - 1; rg++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        dtproveedor = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + sqltexto(milibreria.Usuario) + "' and rfc='" + sqltexto(taxs.Rows[rg].Cells["rfc"].FormattedValue.ToString()) + "'", milibreria.tablaproveedores);
                        if (dtproveedor.Rows.Count > 0)
                        {
                            nombrenov = dtproveedor.Rows[0]["nombre"].ToString();
                            comentario.Text = nombrenov;
                            if (comboBox1.Text == "Flujo")
                            { comentario.Text = "Flujo Efectivo"; }

                            else comentario.Text = "Provision";
                        }
                    }
                    // In the LP and LM modes, files left with leido '9' for this RFC are marked
                    // 'S' and tagged with the new poliza number.
                    if (milibreria.modada_cxp == "LP" || milibreria.modada_cxp == "LM")
                        milibreria.actualiza("update filesxml set leido='S',nopoliza='" + sqltexto(newpoliza.Text) + "',depositos=0 where usuario='" + sqltexto(milibreria.MiRFC) + "' and leido='9'", "filesxml");
                    this.menuStrip2.Enabled = true;
                    this.altaToolStripMenuItem.Enabled = true;
                    // The menu item stays disabled after posting, so the same grid cannot be
                    // posted twice from here.
                    this.consultaToolStripMenuItem.Enabled = false;
                    comboBox1.Text = "";
                    if (ists) MessageBox.Show("Poliza Almacenada");
                    else MessageBox.Show("Se encontraron problemas al almacenar la poliza favor de checar la poliza y/o movimientos");
                    ocupado.Image = global::test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    return;
                }
                else
                { return; }
            }
        }

        /// <summary>
        /// Hides groupBox2 and copies textBox1 into the poliza reference.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = false;
            referencia.Text = textBox1.Text;
        }

        /// <summary>
        /// Fills the account fields from a chosen Descripcion and recalculates the totals when Debe
        /// or Haber changes. Each branch handles one column name.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Descripcion")
            {
                // The cast yields null for cells that are not combo cells, and those cells are
                // left alone.
                DataGridViewComboBoxCell combo = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (combo != null)
                {
                    // The combo value is expected as "name |account", where the character just
                    // before '|' is dropped. For "Bancos | 1020001000000", '|' is at index 7, so
                    // conta is "Bancos" and cta is "1020001000000" after TrimStart. A value
                    // without '|', or one with '|' at index 0, makes Substring throw.
                    int indice = combo.Value.ToString().IndexOf("|");
                    int largo = combo.Value.ToString().Length;
                    string conta = combo.Value.ToString().Substring(0, indice - 1);
                    string cta = combo.Value.ToString().Substring(indice + 1, largo - indice - 1);
                    cta = cta.TrimStart();
                    dataGridView1.Rows[e.RowIndex].Cells["desccta"].Value = conta;
                    // The name goes into both desccta and column 4, and the account into column 3;
                    // these are the cells that posting validates and stores.
                    dataGridView1.Rows[e.RowIndex].Cells[4].Value = conta;
                    dataGridView1.Rows[e.RowIndex].Cells[3].Value = cta;
                    DataTable dtcuenta = new DataTable();
                    // TipoCuenta is set from the catalog's tipo only when the account exists for
                    // this user; otherwise it keeps its old value.
                    dtcuenta = milibreria.readdataset("select * from catalogo where cuenta='" + sqltexto(cta) + "' and usuario='" + sqltexto(milibreria.Usuario) + "'", "catalogo");
                    if (dtcuenta.Rows.Count > 0)
                    { dataGridView1.Rows[e.RowIndex].Cells["TipoCuenta"].Value = dtcuenta.Rows[0]["tipo"].ToString(); }
                    dtcuenta.Dispose();

                }




            }
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Debe")
            {

                double debito = 0;
                double credito = 0;
                // Totals are summed from columns 5 and 6 by position, not by the Debe and Haber
                // names that trigger them.
                for (int x = 0; x < dataGridView1.Rows.Count - 1; x++)
                {
                    debito = debito + milibreria.retornanumero(dataGridView1.Rows[x].Cells[5].FormattedValue.ToString());
                    credito = credito + milibreria.retornanumero(dataGridView1.Rows[x].Cells[6].FormattedValue.ToString());
                }
                // Rounding to two decimals before display keeps small floating-point leftovers out
                // of the difference.
                debito = Math.Round(debito, 2);
                credito = Math.Round(credito, 2);
                tdebe.Text = debito.ToString();
                thaber.Text = credito.ToString();
                // The "n" format adds group separators and the culture's default decimals, so the
                // totals later read back by posting are formatted text.
                dif.Text = string.Format("{0:n}", Math.Round(debito - credito,2));
                thaber.Text = string.Format("{0:n}", credito);
                tdebe.Text = string.Format("{0:n}", debito);
                return;

            }
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Haber")
            {
                double debito = 0;
                double credito = 0;
                for (int x = 0; x < dataGridView1.Rows.Count - 1; x++)
                {
                    debito = debito + milibreria.retornanumero(dataGridView1.Rows[x].Cells[5].FormattedValue.ToString());
                    credito = credito + milibreria.retornanumero(dataGridView1.Rows[x].Cells[6].FormattedValue.ToString());

                }
                // Unlike the Debe branch, the sums are not rounded here before formatting; only
                // the difference is rounded.
                tdebe.Text = debito.ToString();
                thaber.Text = credito.ToString();
                dif.Text = Math.Round(debito - credito, 2).ToString();
                dif.Text = string.Format("{0:n}", Math.Round(debito - credito, 2));
                thaber.Text = string.Format("{0:n}", credito);
                tdebe.Text = string.Format("{0:n}", debito);
                return;

            }


        }

        /// <summary>
        /// Cash payments need no bank data, so leaving the combo set to Efectivo clears both bank
        /// fields.
        /// </summary>
        private void comboBox2_Leave(object sender, EventArgs e)
        {
            if (comboBox2.Text == "Efectivo")
            {
                bcodestino.Text = "";
                ult4.Text = "";
            }
        }
        /// <summary>
        /// Shows the selected supplier's pending payments from dt_pagobk and fills the payment
        /// fields from their sums. It stops when no supplier is selected.
        /// </summary>
        void sumamat()
        {
            if (cboprov.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona el proveedor!");
                return;
            }
            DataView pagosproveedor = new DataView(dt_pagobk);
            // Rows are filtered by supplier RFC, which is taken from the combo's SelectedValue.
            pagosproveedor.RowFilter = "rfcprov='" + sqltexto(cboprov.SelectedValue.ToString()) + "'";
            gridtodas.DataSource = pagosproveedor; // una vista nueva: el DataGridView de Mono pierde el primer renglon agregado a la tabla ya ligada
            gridtodas.Refresh();
            double tsaldo = 0;
            double tpago = 0;
            double iva2 = 0;
            double ivapag = 0;
            // An empty view only shows a message; the method goes on and fills every field with
            // zeros.
            if (gridtodas.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion para pagar");
            }
            // The last row of gridtodas is never added, so with a single row all sums stay 0.
            for (int x = 0; x < gridtodas.Rows.Count - 1; x++)
            {
                // Value.ToString is used, so each of these four cells must be non-null for every
                // summed row.
                tsaldo = tsaldo + milibreria.retornanumero(gridtodas.Rows[x].Cells["monto"].Value.ToString());
                tpago = tpago + milibreria.retornanumero(gridtodas.Rows[x].Cells["pago"].Value.ToString());
                iva2 = iva2 + milibreria.retornanumero(gridtodas.Rows[x].Cells["iva"].Value.ToString());
                ivapag = ivapag + milibreria.retornanumero(gridtodas.Rows[x].Cells["pagoiva"].Value.ToString());
            }
            lpagar.Text = tsaldo.ToString();
            lpago.Text = Math.Round(tpago, 2).ToString();
            monto.Text = lpago.Text;
            mtobanco.Text = lpago.Text;
            mtobanco.Refresh();
            // This value is overwritten at once by the balance, which is total monto minus total
            // pago.
            newbalance.Text = perogan.Text;
            newbalance.Text = (tsaldo - tpago).ToString();
            // When the exchange rate in eltc is above 1, a negative perogan adds its absolute
            // value to the amount. For example, pago 1000 and perogan -25.5 give monto 1025.5,
            // while mtobanco keeps 1000. groupBox9 is shown whether perogan is negative or not.
            if (milibreria.retornanumero(eltc.Text) > 1)
            {
                if (milibreria.retornanumero(perogan.Text) < 0) monto.Text = Math.Round(milibreria.retornanumero(monto.Text) + Math.Abs(milibreria.retornanumero(perogan.Text)), 2).ToString();
                groupBox9.Visible = true;
            }
            monto.Refresh();
            iva.Text = ivapag.ToString();
            iva.Refresh();
            ivapago.Text = ivapag.ToString();
            xpagar.Text = tpago.ToString();
            ivatot.Text = iva2.ToString();
            // The subtotal is the paid amount minus its tax, for example 1160 - 160 = 1000.
            parcial.Text = (tpago - ivapag).ToString();
            ivaparcial.Text = ivapago.Text;
        }

    }
}
