/*
 * Builds a sales journal entry from invoices in the pedidos table. calculapol selects invoices
 * either by a date range or by one invoice number, reads the account settings from catalogo,
 * splits the tax out of the amount paid, and inserts debit and credit lines into poliza_item_vtas.
 * It then shows those lines in a grid with their debit and credit totals. Before writing anything
 * it clears the work rows for the current usuario and nick, so each run starts from scratch. The
 * other handlers search poliza_itemIII by UUID, duplicate one of its rows, limit a text box to
 * digits, and start a report for a selected entry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public partial class polizas : Form
    {
        /// <summary>
        /// For each selected invoice, adds one debit line for the first payment. When tax was found
        /// it adds a credit line for the tax, then a credit line for the rest as sales, plus one
        /// more debit line when there is a second payment. Each invoice pulls its account numbers
        /// from catalogo by the esventas label and exits early if a required label is missing. The
        /// line counter numpart runs across all invoices in one run, so line ids keep climbing
        /// rather than restarting at 1 for each invoice.
        /// </summary>
        private void calculapol()
        {
            // Twenty accumulators, one per series. Each one sums what went to Caja or CLIENTES for
            // that series. The loop below fills every slot before any slot is searched by its
            // Sucursal.
            Ventas_Entry[] Entradas = new Ventas_Entry[20];

            for (int i = 0; i < 20; i++)
            {
                Entradas[i] = new Ventas_Entry();
            }

            // checafechamex is called and the converted value is then read back from
            // milibreria.fechamex. That is why each date is reassigned right after the call. The
            // order matters: reading fechamex before the call would give the previous result.
            string fi = fechaini.Text;
            milibreria.checafechamex(fi);
            fi = milibreria.fechamex;

            string ff = fechafin.Text;
            milibreria.checafechamex(ff);
            ff = milibreria.fechamex;

            string fp = fechapol.Text;
            milibreria.checafechamex(fp);
            fp = milibreria.fechamex;

            DataTable accto = new DataTable(); ;

            // A value other than 0 from unafactura switches to single-invoice mode, which ignores
            // the date range entirely.
            int UnaFactura = milibreria.retornaentero(unafactura.Text);
            DataTable FacturasVentas = new DataTable();
            // In both branches only rows with a non-empty UUID and tipo 'F' qualify. DISTINCT
            // collapses the several pedidos rows of one invoice into a single nofactura and
            // fechafactura pair.
            if (UnaFactura == 0)
            {
                FacturasVentas = milibreria.readdataset("select DISTINCT nofactura,fechafactura from pedidos where usuario='" + milibreria.Usuario + "' and fechafactura>='" + fi + "' and fechafactura<='" + ff + "' and len(UUID)>0 and tipo='F'", "pedidos");
            } else
            {
                FacturasVentas = milibreria.readdataset("select DISTINCT nofactura,fechafactura from pedidos where nofactura=" + UnaFactura.ToString() + " and usuario='" + milibreria.Usuario + "' and len(UUID)>0 and tipo='F'", "pedidos");
            }

            // With nothing selected, the method leaves before the busy image is shown and before
            // the work tables are cleared, so the previous results stay in the grid.
            if (FacturasVentas.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no hay datos para la poliza..");
                FacturasVentas.Dispose();
                return;
            }

            // Reused scratch totals. For each invoice, abono ends up as the tax amount, residuo as
            // the tax that was found, and aceite as the sales amount, pagar minus residuo. After
            // the switch statements, aceite and residuo are reused as the grid's debit and credit
            // sums.
            double aceite = 0.0;
            double abono = 0.0;
            double residuo = 0.0;
            double pagar = 0.0;
            int ind = 0;


            // The busy image is painted immediately with Refresh. The long run of queries that
            // follows blocks the UI thread until the HAPPY image replaces it at the end.
            ocupado.Image = test2.Properties.Resources.loader_white; ocupado.Refresh();
            // Clears this user's and nick's previous work rows so the lines inserted below are the
            // only ones for this run. The pedidos_back rows for the same usuario and nick are
            // removed too.
            milibreria.eliminaregistro("delete from poliza_item_vtas where usuario='" + milibreria.Usuario + "' and nick='" + milibreria.NickUser + "'");
            milibreria.eliminaregistro("delete pedidos_back where usuario='" + milibreria.Usuario + "' and nick='" + milibreria.NickUser + "'");
            milibreria.eliminaregistro("delete articulo_cuentacont where idart=9");


            DataTable lafactura = new DataTable();
            string dserie = "";
            string dfecha = "";
            string dcarrier = "";
            string dtipoivapagar = "";
            string dseriefactura = "";
            string dseriexml = "";
            string dstatus = "";
            string dstatus_envio = "";
            string dstatus_cobro = "";
            string dagencia = "";
            string dobs = "";
            string dnofactura = "";
            string dtipo = "";
            string dfechaenvio = "";
            string dfechapago = "";
            string dcuentaventas = "";
            string ddescventas = "";
            string d1 = "";
            string d2 = "";
            string dreferencia = "";
            string dnot_enviados = "";
            string d3 = "";
            string d4 = "";
            DataTable flist = new DataTable();
            // Line number written into the id column of each inserted row. It rises by one after
            // every insert, across all invoices.
            int numpart = 1;
            for (int j = 0; j < FacturasVentas.Rows.Count; j++)  // Facturas
            {
                // All pedidos rows of the invoice are loaded. The header values come from row 0,
                // while the tax scan below walks every row.
                lafactura = milibreria.readdataset("select * from pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + FacturasVentas.Rows[j]["nofactura"].ToString(), "pedidos");
                dserie = lafactura.Rows[0]["seriefac"].ToString();
                d1 = lafactura.Rows[0]["nocliente"].ToString();
                d2 = lafactura.Rows[0]["nombrecliente"].ToString().Replace("'", "''");
                // pagar is the total of both payment fields and is the gross amount the tax is
                // split out of. For example, pago1 80 plus pago2 36 gives 116.
                pagar = milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()) + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                // The invoice's series must have a row in accesos for the current data directory.
                // If it has none, a warning is shown and the invoice is skipped, but the grid
                // refresh after this block still runs.
                accto = milibreria.readdataset2("select * from accesos where dirdata='" + milibreria.DirDatos + "' and serie='" + dserie + "'", "accesos", 2);

                if (accto.Rows.Count == 0)
                {
                    MessageBox.Show("cuidado la serie " + dserie + " no existe favor de crear un usuario con esa serie y definir la subcuenta a donde se integrara a la contabilidad");
                }
                else
                {
                    // In the catalogo lookups that follow, each esventas label supplies three
                    // values from its first matching row: cuenta, descripcion and tipo. These are
                    // held in locals whose names do not match their contents. For example,
                    // dseriexml holds the CAJA account and dagencia holds the TARJETA account.
                    dstatus = accto.Rows[0]["cuenta"].ToString();

                    // metemos la cuenta de el iva

                    flist = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and (esventas='IVA TRASLADADO' or esventas='IVA POR PAGAR')", "catalogo");

                    // This first lookup accepts either tax label. Its row supplies d4, d3 and
                    // dseriefactura, which are used only for the tax line of credit sales in the
                    // default branch.
                    if (flist.Rows.Count > 0)
                    {
                        d4 = flist.Rows[0]["cuenta"].ToString();
                        d3 = flist.Rows[0]["descripcion"].ToString();
                        dseriefactura = flist.Rows[0]["tipo"].ToString();
                    } else
                    {
                        MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA TRASLADADO, favor de especificar la celda ventas");
                        return;
                    }

                    flist.Dispose();

                    // The IVA POR PAGAR row supplies the tax account used by the cash, transfer
                    // and card branches.
                    flist = milibreria.readdataset("select * from catalogo where esventas='IVA POR PAGAR' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (flist.Rows.Count > 0)
                    {
                        dcarrier = flist.Rows[0]["cuenta"].ToString();
                        dfecha = flist.Rows[0]["descripcion"].ToString();
                        dtipoivapagar = flist.Rows[0]["tipo"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("No hay cuenta definida en el catalogo que sea para IVA POR PAGAR, favor de especificar la celda ventas");
                        return;
                    }

                    flist.Dispose();

                    // A missing CAJA row stops the whole run, not just this invoice.
                    flist = milibreria.readdataset("select * from catalogo where esventas='CAJA' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (flist.Rows.Count > 0)
                    {
                        dseriexml = flist.Rows[0]["cuenta"].ToString();
                        dstatus_envio = flist.Rows[0]["descripcion"].ToString();
                        dstatus_cobro = flist.Rows[0]["tipo"].ToString();
                    } else
                    {
                        MessageBox.Show("No existe la cuenta de Caja");
                        return;
                    }

                    flist.Dispose();

                    // TARJETA is optional here. If it is missing, dagencia and the related values
                    // keep whatever they held before, and the transfer and card lines use them as
                    // they are.
                    flist = milibreria.readdataset("select * from catalogo where esventas='TARJETA' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (flist.Rows.Count > 0)
                    {
                        dagencia = flist.Rows[0]["cuenta"].ToString();
                        dobs = flist.Rows[0]["descripcion"].ToString();
                        dnofactura = flist.Rows[0]["tipo"].ToString();
                    }

                    flist.Dispose();

                    flist.Dispose();

                    // CLIENTES is also optional, with the same fallback to earlier values for
                    // dtipo, dfechaenvio and dfechapago.
                    flist = milibreria.readdataset("select * from catalogo where esventas='CLIENTES' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (flist.Rows.Count > 0)
                    {
                        dtipo= flist.Rows[0]["cuenta"].ToString();
                        dfechaenvio = flist.Rows[0]["descripcion"].ToString();
                        dfechapago = flist.Rows[0]["tipo"].ToString();
                    }

                    flist.Dispose();

                    // Every line is written only inside this branch. A missing VENTAS row shows a
                    // message and ends the method.
                    flist = milibreria.readdataset("select * from catalogo where esventas='VENTAS' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (flist.Rows.Count > 0)
                    {
                        dcuentaventas = flist.Rows[0]["cuenta"].ToString();
                        ddescventas = flist.Rows[0]["descripcion"].ToString();
                        dreferencia = flist.Rows[0]["tipo"].ToString();

                        string metodos = "";
                        // Both values are reset for each invoice so tax from the previous invoice
                        // does not carry over.
                        residuo = 0;
                        abono = 0;

                        // de aqui sacamos el IVA y lo desglosamos correctamente
                        for (int scan = 0; scan < lafactura.Rows.Count; scan++)
                        {
                            // Any row with a positive iva rate sets the tax. If several rows have
                            // a rate, the last one wins. Worked case: pagar 116 and iva 0.16 give
                            // 116 / 1.16 = 100, then 100 × 0.16 = 16.00. So abono and residuo are
                            // both 16 and the sales line later gets 116 − 16 = 100.
                            if (milibreria.retornanumero(lafactura.Rows[scan]["iva"].ToString()) > 0)
                            {
                                // The rate is used as a fraction added to 1, so the iva column is
                                // expected to hold something like 0.16, not 16.
                                abono = pagar / (1 + milibreria.retornanumero(lafactura.Rows[scan]["iva"].ToString()));
                                abono = Math.Round((abono * milibreria.retornanumero(lafactura.Rows[scan]["iva"].ToString())), 2);
                                residuo = abono; // este residuo es el IVA a cuenta del cliente(no es campo 625)
                            }
                            else
                            { if (residuo == 0) abono = milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()); }

                            // Finds the first slot that already belongs to this series or whose
                            // Sucursal is null, and claims it. If all 20 slots hold other series,
                            // ind keeps its previous value.
                            for (int j3 = 0; j3 < 20; j3++)
                            {
                                if (Entradas[j3].Sucursal == dserie || Entradas[j3].Sucursal == null)
                                {
                                    Entradas[j3].Sucursal = dserie;
                                    ind = j3;
                                    break;
                                }
                            }
                        }


                        // metodo de pago ventas 
                        dnot_enviados = lafactura.Rows[0]["metodopago"].ToString();
                        // Only the text before the first comma decides the branch. For example,
                        // "04,01" gives 04. A comma at position 0 is not cut off, because IndexOf
                        // must be greater than 0.
                        if (dnot_enviados.IndexOf(",") > 0)
                            dnot_enviados = dnot_enviados.Substring(0, dnot_enviados.IndexOf(","));
                        int intmetodo = milibreria.retornaentero(dnot_enviados);

                        // metodos is stored in the cadena column. With no second payment it is
                        // just the first code; otherwise it is the full metodopago text.
                        if (milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()) == 0)
                        {
                            metodos = dnot_enviados;
                        }
                        else
                            metodos = lafactura.Rows[0]["metodopago"].ToString();

                        // Codes 01, 04 and 28 post the first payment to a cash or bank type
                        // account. Any other code goes to the customers account.
                        switch (intmetodo)
                        {
                            // Code 01 debits the CAJA account for pago1.
                            case 01:   // caja
                                Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString());

                                // * Caja y bancos por el monto del cobro
                                milibreria.insertaregistro("insert into poliza_item_vtas" +
                                   "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                   ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()).ToString() + "," + "0," +
                                  "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                    ",'" + dseriexml + "','" + dstatus_envio + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dstatus_cobro + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                    ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                numpart++;


                                // The tax line is written only when some row of the invoice had a
                                // positive rate.
                                if (residuo > 0)
                                {
                                    // * Impuestos por el monto del IVA 
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                        "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                        ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + abono.ToString() + "," +
                                       "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                         ",'" + dcarrier + "','" + dfecha + "','ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," +
                                         numpart.ToString() + ",'" + dtipoivapagar + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                          ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");
                                    numpart++;
                                }


                                // In this branch the sales line depends on pagar. The transfer and
                                // card branches test abono instead.
                                if (pagar > 0)
                                {
                                    // * Ventas por resto del cobro ( aqui va el subtotal real virtual)

                                    aceite = pagar - residuo;
                                    // Writes the sales credit line for pagar minus residuo. In the
                                    // worked case it is 100 against a 116 debit, and with the 16
                                    // tax line the entry balances only when pago1 equals pagar.
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                         "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                         ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + aceite.ToString() + "," +
                                        "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                          ",'" + dcuentaventas + "','" + ddescventas + "'" +
                                        ",'ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dreferencia + "'," + lafactura.Rows[0]["nofactura"].ToString() + ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                }

                                break;
                            // Code 04 debits the TARJETA account, dagencia, for pago1.
                            case 04:   // transferencia

                                Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString());

                                // * Caja y bancos por el monto del cobro
                                milibreria.insertaregistro("insert into poliza_item_vtas" +
                                   "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                   ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()).ToString() + "," + "0," +
                                  "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                     ",'" + dagencia + "','" + dobs + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dnofactura + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                    ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                numpart++;


                                if (residuo > 0)
                                {
                                    // * Impuestos por el monto del IVA 
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                        "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                        ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + abono.ToString() + "," +
                                       "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                         ",'" + dcarrier + "','" + dfecha + "','ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," +
                                         numpart.ToString() + ",'" + dtipoivapagar + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                          ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");
                                    numpart++;
                                }


                                // When no row had a rate, abono is pago1 (set in the else branch
                                // of the scan). In that case a positive first payment still
                                // produces a sales line for the whole of pagar.
                                if (abono > 0)
                                {
                                    // * Ventas por resto del cobro ( aqui va el subtotal real virtual)

                                    aceite = pagar - residuo;
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                         "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                         ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + aceite.ToString() + "," +
                                        "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                          ",'" + dcuentaventas + "','" + ddescventas + "'" +
                                        ",'ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dreferencia + "'," + lafactura.Rows[0]["nofactura"].ToString() + ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                }
                                break;
                            // Code 28 repeats the transfer lines exactly, against the same
                            // dagencia account.
                            case 28:  // tarjeta

                                Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString());

                                // * Caja y bancos por el monto del cobro
                                milibreria.insertaregistro("insert into poliza_item_vtas" +
                                   "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                   ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()).ToString() + "," + "0," +
                                  "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                     ",'" + dagencia + "','" + dobs + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dnofactura + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                    ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                numpart++;


                                if (residuo > 0)
                                {
                                    // * Impuestos por el monto del IVA 
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                        "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                        ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + abono.ToString() + "," +
                                       "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                         ",'" + dcarrier + "','" + dfecha + "','ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," +
                                         numpart.ToString() + ",'" + dtipoivapagar + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                          ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");
                                    numpart++;
                                }


                                if (abono > 0)
                                {
                                    // * Ventas por resto del cobro ( aqui va el subtotal real virtual)

                                    aceite = pagar - residuo;
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                         "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                         ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + aceite.ToString() + "," +
                                        "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                          ",'" + dcuentaventas + "','" + ddescventas + "'" +
                                        ",'ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dreferencia + "'," + lafactura.Rows[0]["nofactura"].ToString() + ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                }
                                break;
                            // For any other code, including 0 when metodopago is blank, the debit
                            // goes to the CLIENTES account and the amount is added to that series'
                            // CLIENTES total.
                            default:   // cuentas por cobrar

                                Entradas[ind].CLIENTES = Entradas[ind].CLIENTES + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString());

                                // * Clientes por el monto del cobro
                                milibreria.insertaregistro("insert into poliza_item_vtas" +
                                   "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                   ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago1"].ToString()).ToString() + "," + "0," +
                                  "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                     ",'" + dtipo + "','" + dfechaenvio + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dfechapago + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                    ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                numpart++;


                                // The tax line in this branch uses the account from the first,
                                // two-label catalogo lookup (d4 and d3), not dcarrier.
                                if (residuo > 0)
                                {
                                    // * Impuestos por el monto del IVA 
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                        "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                        ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + abono.ToString() + "," +
                                       "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                         ",'" + d4 + "','" + d3 + "','ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," +
                                         numpart.ToString() + ",'" + dseriefactura + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                          ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");
                                    numpart++;
                                }



                                // This sales line is written with no condition, even when pagar is
                                // 0.
                                aceite = pagar - residuo;
                                milibreria.insertaregistro("insert into poliza_item_vtas" +
                                     "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                     ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (0," + aceite.ToString() + "," +
                                    "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas'" +
                                      ",'" + dcuentaventas + "','" + ddescventas + "'" +
                                    ",'ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dreferencia + "'," +
                                    lafactura.Rows[0]["nofactura"].ToString() + ",'" + fp + "','" + metodos + "','" + milibreria.NickUser + "')");

                                numpart++;
                                break;

                        }


                        // A positive pago2 adds one more debit line. The second method is read
                        // from the separate metodo2 column, not from metodopago.
                        if (milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()) > 0)
                        {
                            // No tax or sales line follows the second payment. Its share is
                            // already inside pagar, which the lines above were split from.
                            intmetodo = milibreria.retornaentero(lafactura.Rows[0]["metodo2"].ToString());
                            switch (intmetodo)
                            {
                                // Methods 0 and 01 both debit CAJA. Case 0 writes the fixed text
                                // '01' into cadena, while case 01 copies metodopago.
                                case (0):   // caja

                                    Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                                    // * Caja y bancos por el monto del cobro
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                       "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                       ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()).ToString() + "," + "0," +
                                      "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                         ",'" + dseriexml + "','" + dstatus_envio + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dstatus_cobro + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                        ",'" + fp + "','01','" + milibreria.NickUser + "')");

                                    numpart++;
                                    break;

                                // From here on, each case copies the invoice's full metodopago
                                // text into cadena.
                                case (01):   // caja

                                    Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                                    // * Caja y bancos por el monto del cobro
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                       "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                       ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()).ToString() + "," + "0," +
                                      "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                         ",'" + dseriexml + "','" + dstatus_envio + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dstatus_cobro + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                        ",'" + fp + "','" + lafactura.Rows[0]["metodopago"].ToString() + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                    break;

                                // Transfers and cards (04 and 28) both debit the dagencia account.
                                case (04):   // transferencia

                                    Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                                    // * Caja y bancos por el monto del cobro
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                       "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                       ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()).ToString() + "," + "0," +
                                      "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                         ",'" + dagencia + "','" + dobs + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dnofactura + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                        ",'" + fp + "','" + lafactura.Rows[0]["metodopago"].ToString() + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                    break;

                                case (28):  // tarjeta

                                    Entradas[ind].Caja = Entradas[ind].Caja + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                                    // * Caja y bancos por el monto del cobro
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                       "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                       ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()).ToString() + "," + "0," +
                                      "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                         ",'" + dagencia + "','" + dobs + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dnofactura + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                        ",'" + fp + "','" + lafactura.Rows[0]["metodopago"].ToString() + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                    break;

                                // Any other second method is recorded as an amount owed by the
                                // customer.
                                default:   // cuentas por cobrar

                                    Entradas[ind].CLIENTES = Entradas[ind].CLIENTES + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString());

                                    // * Clientes por el monto del cobro
                                    milibreria.insertaregistro("insert into poliza_item_vtas" +
                                       "(debe,haber,usuario,uuid,beneficiario,descripcion,cuenta,desccta,agencia,noprov,proveedor" +
                                       ",nopoliza,id,tipocta,venta,fecha,cadena,nick) values (" + milibreria.retornanumero(lafactura.Rows[0]["pago2"].ToString()).ToString() + "," + "0," +
                                      "'" + milibreria.Usuario + "','" + lafactura.Rows[0]["uuid"].ToString() + "','VTA=" + fechaini.Text + " al " + fechafin.Text + "','Ventas" + FacturasVentas.Rows[j]["nofactura"].ToString() + "'" +
                                         ",'" + dtipo + "','" + dfechaenvio + "','ventas'," + d1 + ",'" + d2 + "',0," + numpart.ToString() + ",'" + dfechapago + "'," + lafactura.Rows[0]["nofactura"].ToString() +
                                        ",'" + fp + "','" + lafactura.Rows[0]["metodopago"].ToString() + "','" + milibreria.NickUser + "')");

                                    numpart++;
                                    break;

                            }

                        }

                    }
                    else
                    {
                        MessageBox.Show("No hay cuenta definida en el catalogo que sea para VENTAS, favor de especificar la celda ventas");
                        return;
                    }
                }

                flist.Dispose();

                // Reads every work line for the usuario, regardless of nick, so the totals cover
                // all invoices written so far in this run and any left under another nick.
                flist = milibreria.readdataset("select cuenta,desccta,debe,haber,venta,cadena from poliza_item_vtas  where usuario='" + milibreria.Usuario + "'", "poliza_item_vtas");

                aceite = 0;
                residuo = 0;
                // Sums the debe and haber columns separately. When the entry balances, the two
                // figures shown are equal.
                for (int sim = 0; sim < flist.Rows.Count; sim++)
                {
                    aceite = aceite + milibreria.retornanumero(flist.Rows[sim]["debe"].ToString());
                    residuo = residuo + milibreria.retornanumero(flist.Rows[sim]["haber"].ToString());
                }

                // Runs once per invoice, so the grid and totals are redrawn as the loop goes and
                // end up showing the full set after the last invoice.
                gridpol.DataSource = flist;
                gridpol.Refresh();
                // The n format shows group separators and two decimals according to the current
                // culture.
                qdebe.Text=string.Format("{0:n}",aceite); 
                qhaber.Text=string.Format("{0:n}",residuo);

            }


            // termina factura de venta 
            ocupado.Image = test2.Properties.Resources.HAPPY; ocupado.Refresh();

        }

        /// <summary>
        /// Menu entry that rebuilds the sales entry from the current date and invoice fields.
        /// </summary>
        private void toolStripMenuItem3_Click_1(object sender, EventArgs e)
        {
            calculapol();   
        }

        /// <summary>
        /// Rejects every key that is not a digit or Backspace. Char.IsNumber also accepts other
        /// Unicode numeric characters, and the warning box appears on each rejected key.
        /// </summary>
        private void numpol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                MessageBox.Show("Solo se permiten numeros", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Handled = true;
            }

        }



        private void cambioNoFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches by exact UUID first. Single quotes are doubled so they stay inside the SQL
        /// literal.
        /// </summary>
        private void uUIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buscauuid = uuidfind.Text.Replace("'", "''");
            milibreria.llenargrid(gridbody, "SELECT * FROM poliza_itemIII WHERE uuid = '"+buscauuid +"' and usuario='"+milibreria.Usuario+"'");
            // One grid row or fewer counts as no match, and the search is repeated as a substring
            // match with LIKE '%…%'.
            if(gridbody.Rows.Count<=1)
             milibreria.llenargrid(gridbody, "SELECT * FROM poliza_itemIII WHERE uuid like '%" + buscauuid + "%' and usuario='" + milibreria.Usuario + "'");

        }

        /// <summary>
        /// Duplicates the poliza_itemIII row whose numid is in reg, inserting a new row with the
        /// same field values.
        /// </summary>
        private void copiarRenglonPolizaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // reg must contain a non-zero number, meaning a row was picked first. Otherwise
            // nothing is read.
            if (milibreria.retornaentero64(reg.Text) == 0)
            {
                MessageBox.Show("Cuidado primero selecciona el renglon a copiar!");
                return;
            }



            // The columns copied to the new row. numid is not among them, so the new row gets its
            // own id.
            string campos = "nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,tipocta,beneficiario,uuid,nick,noprov" +
                ",proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad";

            long ya = 0;
            string fechapoliza = "";
            DataTable mipoliza = new DataTable();
            // If the numid does not exist, the method ends without any message.
            mipoliza = milibreria.readdataset("select * from poliza_itemIII where numid=" + reg.Text, "poliza_itemIII");
            if (mipoliza.Rows.Count > 0)
            {
                fechapoliza = mipoliza.Rows[0]["fecha"].ToString();
                // The stored date goes through checafechamex before the copy, and the insert uses
                // the value read back from fechamex.
                milibreria.checafechamex(fechapoliza);
                fechapoliza = milibreria.fechamex;


                // Text fields that can contain apostrophes have them doubled. Numeric fields go
                // through retornaentero64 or retornanumero before being put into the statement.
                ya = milibreria.retornaentero64(milibreria.insertaregistroconsecutivo(
                       "INSERT INTO poliza_itemIII(" + campos + ") values (" + mipoliza.Rows[0]["nopoliza"].ToString() + ",'" + mipoliza.Rows[0]["referencia"].ToString().Replace("'", "''") +
                       "','" + mipoliza.Rows[0]["cuenta"].ToString() + "'," + mipoliza.Rows[0]["debe"].ToString() + "," + mipoliza.Rows[0]["haber"].ToString() +
                       ",'" + fechapoliza + "','" + mipoliza.Rows[0]["desccta"].ToString().Replace("'", "''") + "','" +
                       mipoliza.Rows[0]["usuario"].ToString() + "','" + mipoliza.Rows[0]["tipocta"].ToString() + "','" + mipoliza.Rows[0]["beneficiario"].ToString().Replace("'", "''") + "','" + mipoliza.Rows[0]["uuid"].ToString() +
                       "','" + mipoliza.Rows[0]["nick"].ToString() + "'," + milibreria.retornaentero64(mipoliza.Rows[0]["noprov"].ToString()).ToString() +
                       ",'" + mipoliza.Rows[0]["proveedor"].ToString().Replace("'", "''") + "'," +
                       milibreria.retornaentero64(mipoliza.Rows[0]["nofactura"].ToString()).ToString() + ",'" + mipoliza.Rows[0]["moneda"].ToString() + "','" + mipoliza.Rows[0]["serie"].ToString() + "'," +
                      milibreria.retornanumero(mipoliza.Rows[0]["pago"].ToString()).ToString() + "," +
                      milibreria.retornanumero(mipoliza.Rows[0]["paridad"].ToString()).ToString() + "," +
                      milibreria.retornanumero(mipoliza.Rows[0]["iva"].ToString()).ToString() + "," + 
                      milibreria.retornanumero(mipoliza.Rows[0]["totparidad"].ToString()).ToString() + ")"));
            
                // A result of 0 from insertaregistroconsecutivo is treated as a failed insert.
                if (ya == 0)
                {
                    MessageBox.Show("Cuidado no se almaceno la informacion!");
                }
                else
                    MessageBox.Show("se almaceno la informacion!");


            }
            
        }

        /// <summary>
        /// Prints one entry, the one whose number is in nopol2.
        /// </summary>
        private void individualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty nopol2 stops the print and shows a warning instead.
            if(nopol2.Text=="")
            {
                MessageBox.Show("cuidado selecciona una poliza antes de imprimir ");
                return;
            }

            // reporte2 receives the number as entered, without converting it to a number first.
            reporte2(nopol2.Text);    
   
        }
    }
}
