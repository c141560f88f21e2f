/*
 * Records a supplier payment against one or more invoices and, when accounting access is on,
 * writes the matching journal entry. The handler first checks the user and the form, then loads
 * the ledger accounts it needs from the banco, catalogo and nom_conceptos tables and from the
 * in-memory dt_claves table. Any missing account stops it before anything is written. It then
 * walks the invoice rows in gridtodas, marking each invoice as paid. If accounting is enabled it
 * also adds poliza_itemIII rows under a newly generated poliza number, then closes the entry with
 * an exchange-difference line, the bank or credit-note credit and the poliza header totals.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;


namespace test2
{
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Click handler for "accept payment". Every step reads form controls directly, and every
        /// query is limited to rows whose usuario equals milibreria.Usuario. Most failures show a
        /// message and return. Failed inserts and updates inside the posting loop only warn, and
        /// processing goes on.
        /// </summary>
        private void aceptarPagoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result;
            // ctacte and dbank end up as the bank's ledger account and its catalog description.
            // ctasat and vdesprov become the supplier's sub-account and its description. tipobanco
            // is only ever set to "Deudora".
            string dbank, ctacte, ctasat, letrapago, tipobanco;
            string cuentaperdida, descperdida, origenperdida, cuentautilidad, descutilidad, origenutilidad;
            System.Data.DataTable dt3 = new System.Data.DataTable();
            System.Data.DataTable dt4 = new System.Data.DataTable();
            System.Data.DataTable dt5 = new System.Data.DataTable();
            System.Data.DataRow[] tfind;
            string ctas_iva,ctas_ivadsc,ttipo;
            System.Data.DataTable dt7 = new System.Data.DataTable();
            string ctas_retiva, ctas_retivadsc, ctatipo;
            string ctas_retrisr, ctasatisr, ctatiposatisr;
            string ctatipoiva, ctatipoiva_dsc, letmpagarivaacr;
            string banco_bono, fechadeposito, elproveedor;


            // Any positive milibreria.seguro value blocks the option entirely.
            if (milibreria.seguro > 0)
            {
                MessageBox.Show("No tienes acceso a esta opcion");
                return;
            }
            if (Nocheque.Text.Length == 0)
            {
                MessageBox.Show("favor de escribir no documento o no de referencia.");
                return;
                
            }
            // Payment method "03" (transfer, per the message) requires a destination account.
            // Method "02" (cheque) requires an origin bank. Both checks read
            // cbometodo.SelectedValue.
            if (cbometodo.SelectedValue.ToString() == "03")
            {
                if (ctadest.Text.Length == 0)
                {
                    MessageBox.Show("En transferencias favor de escribir banco destino y banco origen, y cuenta origen");
                    return;
                }
            }
            if (cbometodo.SelectedValue.ToString() == "02")
            {
                if (cbobanco.Text.Length == 0)
                {
                    MessageBox.Show("En Cheques favor de escribir banco origen, y no documento");
                    return;
                }
            }

            // Nothing is queried or written unless the user answers Yes.
            result = MessageBox.Show("Estas seguro de almacenar el pago ?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // The menu item is switched off as soon as the user confirms, so it cannot start a
                // second save. Nothing in this handler turns it back on, including the early
                // returns below.
                aceptarPagoToolStripMenuItem.Enabled = false;

                dbank = ""; ctacte = ""; ctasat = ""; letrapago="";
                cuentaperdida = ""; descperdida = ""; origenperdida = ""; cuentautilidad = ""; descutilidad = ""; origenutilidad = "";
                // Looks up the chosen bank by its account number, which is bound as @cuenta. The
                // first matching row supplies the ledger account and a provisional description.
                dt3 = milibreria.readdataset("select * from banco where cuenta=@cuenta and usuario='" + milibreria.Usuario + "'", "banco", new SqlParameter("@cuenta", cbobanco.Text));
                if (dt3.Rows.Count > 0)
                {
                    ctacte = dt3.Rows[0]["ctacontable"].ToString();
                    dbank = dt3.Rows[0]["desccontable"].ToString();
                    tipobanco = "Deudora";
                }
                else
                {
                    MessageBox.Show("No hay cuenta definida en BANCOS, favor de especificar la cuenta contable");
                    return;
                }
                dt3.Dispose();

                dt3 = new System.Data.DataTable();
                // The catalog description replaces banco.desccontable. If the bank's ledger
                // account is not in the catalog, the save is abandoned.
                dt3 = milibreria.readdataset("select * from catalogo where cuenta='" + ctacte + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                if (dt3.Rows.Count > 0)
                {
                    dbank = dt3.Rows[0]["descripcion"].ToString();
                }
                else
                {
                    MessageBox.Show("Cuidado la cuenta de banco no existe en el catalogo de cuentas, posible se elimino!");
                    return;
                }
                dt3.Dispose();

                ctas_iva = "";
                // DoEvents lets queued UI messages run between the blocking lookups. It appears
                // throughout the handler for the same reason.
                System.Windows.Forms.Application.DoEvents();
                // dt_claves is filtered in memory with DataTable.Select, and only the first match
                // is used. Everything after this point sits inside the else branch. A missing 'IVA
                // Hon' key therefore shows the warning and ends the handler without saving or
                // showing "Informacion almacenada".
                tfind = dt_claves.Select("clave='IVA Hon'");
                if (tfind.Length == 0)
                {
                    MessageBox.Show("Cuidado no ha cuenta asignada a iva honorarios pagado");
                }
                else
                {
                    // ctas_iva from 'IVA Hon' is later replaced by the 'Iva 16%' account inside
                    // the posting loop when accounting is on.
                    ctas_iva = tfind[0]["cuenta"].ToString();
                    ctas_ivadsc = tfind[0]["descripcion"].ToString();
                    ttipo = tfind[0]["tipo"].ToString();
                    dt7 = new System.Data.DataTable();
                    ctas_retiva = "";

                    System.Windows.Forms.Application.DoEvents();
                    // This nests like the previous lookup: if no 'IVARetArre' key exists, only the
                    // warning appears and nothing is saved. tfind keeps these rows and is passed
                    // on to pushitem later.
                    tfind = dt_claves.Select("clave='IVARetArre'");
                    if (tfind.Length == 0)
                    {
                        MessageBox.Show("Cuidado no ha cuenta asignada a iva retenido arrendamiento");
                    }
                    else
                    {
                        ctas_retiva = tfind[0]["cuenta"].ToString();
                        ctas_retivadsc = tfind[0]["descripcion"].ToString();
                        ctatipo = tfind[0]["tipo"].ToString();

                        System.Windows.Forms.Application.DoEvents();

                        // The ISR withholding account must exist as an ISRHon concept of tipo
                        // COMPRAS. Otherwise the handler ends after the warning, again without
                        // saving.
                        dt7 = milibreria.readdataset("select * from nom_conceptos where clave='ISRHon' and tipo='COMPRAS' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                        if (dt7.Rows.Count == 0)
                        {
                            MessageBox.Show("Cuidado no ha cuenta asignada a isr retenido ");
                        }
                        else
                        {
                            ctas_retrisr = dt7.Rows[0]["cuenta"].ToString();
                            ctasatisr = dt7.Rows[0]["descripcion"].ToString();
                            ctatiposatisr = dt7.Rows[0]["origen"].ToString();
                              
                            // An exchange rate above 1 means foreign-currency handling. Both the
                            // exchange-loss (PC) and exchange-gain (UC) accounts must then exist.
                            // upper(clave) makes the key match regardless of case.
                            if (milibreria.retornanumero(eltc.Text) > 1)
                            {
                                dt3 = new System.Data.DataTable();
                                dt3 = milibreria.readdataset("select * from nom_conceptos where upper(clave)='PC' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                                if (dt3.Rows.Count > 0)
                                {
                                    cuentaperdida = dt3.Rows[0]["cuenta"].ToString();
                                    descperdida = dt3.Rows[0]["descripcion"].ToString();
                                    origenperdida = dt3.Rows[0]["origen"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("No hay cuenta definida en PERDIDA CAMBIARIA, favor de especificar la cuenta contable");
                                    return;
                                }
                                dt3.Dispose();
                                dt3 = new System.Data.DataTable();
                                dt3 = milibreria.readdataset("select * from nom_conceptos where upper(clave)='UC' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                                if (dt3.Rows.Count > 0)
                                {
                                    cuentautilidad = dt3.Rows[0]["cuenta"].ToString();
                                    descutilidad = dt3.Rows[0]["descripcion"].ToString();
                                    origenutilidad = dt3.Rows[0]["origen"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("No hay cuenta definida en UTILIDAD CAMBIARIA, favor de especificar la cuenta contable");
                                    return;
                                }
                                dt3.Dispose();
                            }
                            dt3 = new System.Data.DataTable();
                            // The generic PROVEEDORES concept only supplies the first four
                            // characters of the supplier account. The real posting account is that
                            // supplier's own sub-account.
                            dt3 = milibreria.readdataset("select * from nom_conceptos where upper(clave)='PROVEEDORES' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                            if (dt3.Rows.Count > 0)
                            {
                                ctasat = dt3.Rows[0]["cuenta"].ToString();
                                vdesprov = dt3.Rows[0]["descripcion"].ToString();
                                letrapago = dt3.Rows[0]["origen"].ToString();
                                // Builds the sub-account as the first four characters of the
                                // concept account, a dash, the supplier number padded to four
                                // digits, and "-000". For example, concept account "2100-0000-000"
                                // with noprov "37" gives "2100-0037-000". noprov must parse as an
                                // integer, and the concept account needs at least four characters.
                                string cuen = dt3.Rows[0]["cuenta"].ToString().Substring(0, 4) + "-" + string.Format("{0:0000}", Convert.ToInt32(noprov.Text)) + "-000";
                                dt3.Dispose();
                                // The sub-account must exist in the catalog. Its cuenta,
                                // descripcion and tipo replace the values taken from the concept
                                // row.
                                dt3 = milibreria.readdataset("select * from catalogo where cuenta='" + cuen + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                                if (dt3.Rows.Count > 0)
                                {
                                    ctasat = dt3.Rows[0]["cuenta"].ToString();
                                    vdesprov = dt3.Rows[0]["descripcion"].ToString();
                                    letrapago = dt3.Rows[0]["tipo"].ToString();

                                }
                                else
                                {
                                    MessageBox.Show("Cuidado la cuenta de proveedor no existe, posible se elimino!");
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("No hay cuenta definida en el catalogo que sea para PROVEEDORES, favor de especificar la celda Compras");
                                return;
                            }
                            dt3.Dispose(); dt3 = new System.Data.DataTable();
                            if (buscacta(""))
                            {

                            }
                            dt3 = new System.Data.DataTable();
                            // The 'IVA 16% Acred' account (ctatipoiva) is the one debited for paid
                            // VAT in the loop. Its catalog description and tipo are read next.
                            dt3 = milibreria.readdataset("select * from nom_conceptos where clave='IVA 16% Acred' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                            if (dt3.Rows.Count > 0)
                            {
                                ctatipoiva = dt3.Rows[0]["cuenta"].ToString();
                                dt3 = milibreria.readdataset("select * from catalogo where cuenta='" + ctatipoiva + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                                if (dt3.Rows.Count > 0)
                                {
                                    ctatipoiva_dsc = dt3.Rows[0]["descripcion"].ToString();
                                    letmpagarivaacr = dt3.Rows[0]["tipo"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("Cuidado la cuenta de proveedor no existe, posible se elimino!");
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("No hay cuenta definida en el catalogo que sea para Iva Acreditable Pagado, favor de especificar la celda Compras");
                                return;
                            }
                            // The checks from here down are form validations. They run after the
                            // account lookups, so a missing account is reported before an empty
                            // field.
                            if (milibreria.retornanumero(monto.Text) == 0)
                            {
                                MessageBox.Show("Cuidado favor de escribir la cantidad pagada ");
                                return;
                            }
                            if (son4.Text == "")
                            {
                                MessageBox.Show("Cuidado favor de seleccionar la cuenta de banco");
                                cbobanco.Focus(); return;
                            }
                            if (milibreria.retornanumero(facxpagar.Text) == 0)
                            {
                                MessageBox.Show("Cuidado favor de seleccionar la factura a pagar");
                                
                                return;
                            }

                            if (cbobanco.Text == "")
                            {
                                MessageBox.Show("Cuidado favor de seleccionar la el banco origen");
                                return;
                            }
                            // For credit notes, godesc must hold a chosen account. "Descripcion"
                            // is the text it shows while nothing has been picked.
                            if (gocta.Text == "Nota")
                            {
                                if (godesc.Text == "Descripcion")
                                {
                                    MessageBox.Show("favor de seleccionar la cuenta contable para notas de credito");
                                    return;
                                }
                            }

                            // banco_bono takes the destination bank's selected value, or "0" when
                            // no destination bank text is entered.
                            if (bcodest.Text != "")
                                banco_bono = bcodest.SelectedValue.ToString();
                            else
                                banco_bono = "0";

                            // The date must pass milibreria.IsDate and then checafechamex, which
                            // the message ties to DD/MM/YYYY.
                            if (!milibreria.IsDate(fechapago.Text))
                            {
                                MessageBox.Show("Cuidado escribir la fecha de deposito");
                                return;
                            }
                            if (cbometodo.Text == ""){MessageBox.Show("Favor de seleccionar el metodo de pago");return;}
                            if (cbobanco.Text == ""){MessageBox.Show("Favor de seleccionar el banco");return;}
                            fechadeposito = fechapago.Text;
                            if (!milibreria.checafechamex(fechadeposito))
                            {
                                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                                return;
                            }
                            // After the check, the date used for every write is read from
                            // milibreria.fechamex, not from the text box. Every later date
                            // therefore takes whatever form checafechamex left there.
                            fechadeposito = milibreria.fechamex;
                            elproveedor = cboprov.SelectedValue.ToString();
                            // The whole form is disabled while posting. The finally block
                            // re-enables it on every exit from the try, including the returns and
                            // exceptions inside it. Returns before this line never disable it.
                            this.Enabled = false;
                            try
                            {
                            System.Data.DataTable dtp = new System.Data.DataTable();
                            string laposi = "";
                            double ii = 0;
                            string Rfcproveedor = "";
                            string cond = "";
                            // button7 is switched off here, and this handler does not switch it
                            // back on.
                            button7.Enabled = false;
                            // All journal writing depends on accesoacontabilidad being exactly
                            // "Si". Otherwise laposi stays "" and the invoice updates store an
                            // empty nopoliza.
                            if (milibreria.accesoacontabilidad == "Si")
                            {
                                System.Windows.Forms.Application.DoEvents();
                                dtp = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where usuario='" + milibreria.Usuario + "' and rfc='" + cboprov.SelectedValue.ToString() + "'", milibreria.tablaproveedores);
                                if (dtp.Rows.Count > 0) Rfcproveedor = dtp.Rows[0]["rfc"].ToString();
                                double yi = 0;
                                // When the exchange rate is not 1, xpagar is rewritten as perogan
                                // + xpagar + ivapago before the poliza is created. For example, 50
                                // + 1000 + 160 makes xpagar "1210".
                                if (milibreria.retornanumero(eltc.Text) != 1) { yi = milibreria.retornanumero(perogan.Text) + milibreria.retornanumero(xpagar.Text) + milibreria.retornanumero(ivapago.Text); xpagar.Text = yi.ToString(); }
                                string fecha = milibreria.fechamex;
                                // Gets a new consecutive poliza number of type "E". The header
                                // starts with xpagar as both its debe and haber. The header totals
                                // are replaced with suma near the end unless pgousd is 1.
                                laposi = contadores.generaconsecutivopoliza(milibreria.contador_poliza, "Pago -" + facxpagar.Text, fechadeposito, uuid.Text, milibreria.retornanumero(xpagar.Text), milibreria.retornanumero(xpagar.Text), "E", 0).ToString();

                            }
                            ii = 0;
                            cond = "";
                            double d1 = 0;
                            System.Data.DataTable d3 = new System.Data.DataTable();
                            // A typed destination account is saved once per user into
                            // bancos_proveedores. An existing account with the same number is left
                            // untouched.
                            if (ctadest.Text.Length > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                d3 = milibreria.readdataset("select * from bancos_proveedores where usuario='" + milibreria.Usuario + "' and cuenta='" + ctadest.Text + "'", "bancos_proveedores");
                                if (d3.Rows.Count == 0)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    milibreria.insertaregistro("insert into bancos_proveedores(rfc,cuenta,banco,nombre,usuario) values('" + elrfc.Text + "','" + ctadest.Text + "','" + bcodest.SelectedValue?.ToString() + "','" + bcodest.Text + "','" + milibreria.Usuario + "')");

                                }
                            }
                            d3.Dispose();
                            string cad = "";
                            double suma = 0;
                            double sumaiva = 0;
                            double tim = 0;
                            string rft = "";
                            // The loop stops one row short of gridtodas.Rows.Count, so the grid's
                            // last row is never processed. With 4 rows, ii takes 0, 1 and 2. ii is
                            // a double and is converted for each row index.
                            for (ii = 0; ii < (gridtodas.Rows.Count - 1); ii++)
                            {
                                // qnc keeps the uuid of the first processed row unless it already
                                // held a value other than "" or "0".
                                if ((qnc.Text == "") || (qnc.Text == "0"))
                                    qnc.Text = gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString();
                                System.Windows.Forms.Application.DoEvents();
                                // Marks the invoice in filesxml (matched by uuid) with its paid
                                // amount, the payment date, the reference and the poliza number.
                                // This happens whether or not accounting is on.
                                milibreria.actualiza("update filesxml set pago=" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString() + ",fechapago='" + fechadeposito + "',referencia='" + Nocheque.Text + "',nopoliza='" + laposi + "' where uuid='" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString() + "'", "filesxml");
                                rft = gridtodas.Rows[Convert.ToInt32(ii)].Cells["whois"].Value.ToString();
                                // The whois cell names the table the invoice came from.
                                // POL_ITEMIII rows add the payment to the existing poliza line and
                                // flag it vercfdi='Falta'.
                                if (rft.ToUpper() == "POL_ITEMIII")
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    milibreria.actualiza2("update poliza_itemIII set vercfdi='Falta',pago=pago+" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString() + " where nopoliza=" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["nopoliza"].Value.ToString() + " and nofactura=" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + " and serie='" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() + "'", "poliza_itemIII", 1);
                                }
                                // AUTO_COMPRA rows add to compras_autorizadas.pago. An empty
                                // seriefac matches on supplier and invoice number only. A
                                // non-empty one also matches qserie.
                                if (rft.ToUpper() == "AUTO_COMPRA")
                                {
                                    if (gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() == "")
                                    {
                                        // With an exchange rate above 1, the amount added is the
                                        // row's tc cell rather than its pago cell. Here it is
                                        // passed through retornanumero. The serie branch below
                                        // uses the raw cell text.
                                        if (milibreria.retornanumero(eltc.Text) > 1)
                                            cond = milibreria.retornanumero(gridtodas.Rows[Convert.ToInt32(ii)].Cells["tc"].Value.ToString()).ToString();
                                        else
                                            cond = gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString();
                                        // A failed update only warns. The loop goes on, and the
                                        // other rows and journal lines are still written.
                                        if (!milibreria.actualiza("update compras_autorizadas set pago=pago+" + cond + " where usuario='" + milibreria.Usuario + "' and nocliente=" + cboprov.SelectedValue?.ToString() + " and nofactura=" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString(), "compras_autorizadas"))
                                            MessageBox.Show("Cuidado el pago en la factura no fue realizada, existio error en la comunicacion ...");
                                    }
                                    else
                                    {
                                        if (milibreria.retornanumero(eltc.Text) > 1)
                                            cond = gridtodas.Rows[Convert.ToInt32(ii)].Cells["tc"].Value.ToString();
                                        else
                                            cond = gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString();
                                        if (!milibreria.actualiza("update compras_autorizadas set pago=pago+" + cond + " where usuario='" + milibreria.Usuario + "' and nocliente=" + cboprov.SelectedValue?.ToString() + " and nofactura=" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + " and qserie='" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() + "'", "compras_autorizadas"))
                                            MessageBox.Show("Cuidado el pago en la factura no fue realizada, existio error en la comunicacion ...");
                                    }

                                }
                                
                                // sumaiva collects every processed row's pagoiva, with or without
                                // accounting. The credit-note branch subtracts it from xpagar at
                                // the end.
                                sumaiva += milibreria.retornanumero(gridtodas.Rows[Convert.ToInt32(ii)].Cells["pagoiva"].Value.ToString());
                                if (milibreria.accesoacontabilidad == "Si")
                                {
                                    cad = cbometodo.Text + Nocheque.Text;
                                    // Debits the supplier sub-account with the row's payment. The
                                    // row is tagged with cxp -10 and vercfdi 'Falta'. A failed
                                    // insert only warns.
                                    if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,bancodestino,bancoorigen,nocheque,metodopago,moneda,cuentadestino,uuid,referencia,beneficiario,nick,fechapago,noprov,proveedor,nofactura,serie,cxp,vercfdi,rfctv) Values (" + laposi + ",'" + ctasat + "'," + gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString() + ",0,'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + vdesprov + "','" + fechadeposito + "','" + bcodest.SelectedValue?.ToString() + "','" + cbobanco.SelectedValue.ToString() + "','" + facxpagar.Text + "','" + cbometodo.Text + "','" + cbomoneda.Text + "','" + ctadest.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString() + "','" + Nocheque.Text + " serie " + serie.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + milibreria.NickUser + "','" + fechadeposito + "'," + noprov.Text + ",'" + elrfc.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() + "',-10,'Falta','" + EmisorRfc + "')") != "OK")
                                    {
                                        MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...Proveedor");
                                    }

                                    // The 'Iva 16%' concept account replaces ctas_iva. It is
                                    // re-read for every row and must exist in the catalog.
                                    dt4 = milibreria.readdataset("select * from nom_conceptos where clave='Iva 16%' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                                    double ivaregistrado = 0;
                                    System.Data.DataTable dserr = new System.Data.DataTable();
                                    if (dt4.Rows.Count > 0)
                                    {
                                        ctas_iva = dt4.Rows[0]["cuenta"].ToString();
                                        dt5 = milibreria.readdataset("select * from catalogo where cuenta='" + ctas_iva + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                                        if (dt5.Rows.Count > 0)
                                        {
                                            System.Windows.Forms.Application.DoEvents();
                                            // ivaregistrado sums debe plus haber already booked to
                                            // that VAT account for this uuid. It reads the poliza
                                            // number shown in lpoliza, not laposi.
                                            dserr = milibreria.readdataset("select sum(debe)+sum(haber) as b from poliza_itemiii where usuario='" + milibreria.Usuario + "' and nopoliza=" + lpoliza.Text + " and cuenta='" + ctas_iva + "' and uuid='" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString() + "'", "poliza_itemIII");
                                            if (dserr.Rows.Count > 0)
                                            {
                                                ivaregistrado = milibreria.retornanumero(dserr.Rows[0]["b"].ToString());
                                            }
                                            ctas_ivadsc = dt5.Rows[0]["descripcion"].ToString();
                                            ctatipo = dt5.Rows[0]["tipo"].ToString();
                                        }
                                        else
                                        {
                                            // This return happens inside the try. The form is
                                            // re-enabled, but rows already written stay and the
                                            // success message is skipped.
                                            MessageBox.Show("Cuidado la cuenta de proveedor no existe, posible se elimino!");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("No hay cuenta definida en el catalogo que sea para Iva Acreditable no Pagado, favor de especificar la celda Compras");
                                        return;
                                    }

                                    // pushitem receives the 'IVARetArre' rows held in tfind, a
                                    // primary key with its alternate, and this row's uuid,
                                    // invoice, series, poliza and date. Any reply other than "OK"
                                    // aborts the rest of the save.
                                    string respuesta = pushitem(tfind, "clave='IVA Hon'", "clave='IVA HONNOP'", gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString(), gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString(), gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString(), laposi, fechadeposito);
                                    if (respuesta != "OK")
                                    {
                                        MessageBox.Show("Cuidado existio problemas " + respuesta); return;
                                    }
                                    System.Windows.Forms.Application.DoEvents();
                                    
                                    // Same call for the ISR withholding keys. It also aborts on
                                    // anything but "OK".
                                    respuesta = pushitem(tfind, "clave='ISRHon'", "clave='ISRHONNOP'", gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString(), gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString(), gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString(), laposi, fechadeposito);
                                    if (respuesta != "OK")
                                    {
                                        MessageBox.Show("Cuidado existio problemas " + respuesta); return;
                                    }

                                    // tim collects what will be credited to the bank. suma
                                    // collects the poliza header total. Both start with the row's
                                    // payment.
                                    tim += milibreria.retornanumero(gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString());
                                    suma += milibreria.retornanumero(gridtodas.Rows[Convert.ToInt32(ii)].Cells["pago"].Value.ToString());
                                    // VAT lines are written only when ivaparcial is positive.
                                    if (milibreria.retornanumero(ivaparcial.Text) > 0)
                                    {
                                        // Credit notes skip the paid-VAT debit. suma still adds
                                        // pagoiva on the next step either way.
                                        if (gocta.Text != "Nota")
                                        {
                                            if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,moneda,tc,noprov,proveedor,nofactura,serie,vercfdi,rfctv) Values (" + laposi + ",'" + ctatipoiva + "'," + gridtodas.Rows[Convert.ToInt32(ii)].Cells["pagoiva"].Value.ToString() + ",0,'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + ctatipoiva_dsc + "','" + fechadeposito + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString() + "','" + Nocheque.Text + " serie " + serie.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + milibreria.NickUser + "','" + cbomoneda.Text + "'," + eltc.Text + "," + noprov.Text + ",'" + elrfc.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() + "','Falta','" + EmisorRfc + "')") != "OK")
                                            {
                                                MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...iva");
                                            }
                                        }
                                        suma += milibreria.retornanumero(gridtodas.Rows[Convert.ToInt32(ii)].Cells["pagoiva"].Value.ToString());

                                        // Credits the 'Iva 16%' account with the row's pagoiva.
                                        // This moves the amount to the paid-VAT account debited
                                        // just above.
                                        if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,moneda,tc,noprov,proveedor,nofactura,serie,vercfdi,rfctv) Values (" + laposi + ",'" + ctas_iva + "',0," + gridtodas.Rows[Convert.ToInt32(ii)].Cells["pagoiva"].Value.ToString() + ",'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + ctas_ivadsc + "','" + fechadeposito + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["uuid"].Value.ToString() + "','" + Nocheque.Text + " serie " + serie.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + milibreria.NickUser + "','" + cbomoneda.Text + "'," + eltc.Text + "," + noprov.Text + ",'" + elrfc.Text + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["factura"].Value.ToString() + "','" + gridtodas.Rows[Convert.ToInt32(ii)].Cells["seriefac"].Value.ToString() + "','Falta','" + EmisorRfc + "')") != "OK")
                                        {
                                            MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...iva acreditar");
                                        }
                                        // The auxiliary and balance updates post ivaparcial.Text,
                                        // the form's value, on each row's pass. They do not post
                                        // the row's own pagoiva.
                                        milibreria.busca_auxiliar(ctas_iva, ctas_ivadsc, cad, ctatipo, true, fechadeposito, "0", ivaparcial.Text, laposi, fechadeposito, qdesc.Text);
                                        milibreria.makebalanzamonto(fechadeposito, ctas_iva, 0, milibreria.retornanumero(ivaparcial.Text));

                                    }
                                }
                               
                            }
                            
                           
                            // Closing lines of the entry are written once, after all rows.
                            if (milibreria.accesoacontabilidad == "Si")
                            {
                                d1 = 0;
                                double ds = 0;
                                // An exchange difference (perogan) is booked as a loss or a gain
                                // depending on diftc.
                                if (milibreria.retornanumero(perogan.Text) != 0)
                                {
                                    if (diftc.Text == "Perdida")
                                    {
                                        // On a loss, suma grows by |perogan|, but the debit line
                                        // uses |newbalance|. For example, perogan "-120.5" adds
                                        // 120.5 to suma. tim then grows by the newbalance amount.
                                        ds = Math.Abs(milibreria.retornanumero(perogan.Text));
                                        suma += ds;
                                        d1 = milibreria.retornanumero(xpagar.Text)-ds;
                                        ds = Math.Abs(milibreria.retornanumero(newbalance.Text));
                                        System.Windows.Forms.Application.DoEvents();
                                        // bancoorigen is bound as a parameter from the first three
                                        // characters of cbobanco.Text, so that text needs at least
                                        // three characters.
                                        if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,bancodestino,bancoorigen,nocheque,metodopago,moneda,cuentadestino,uuid,referencia,beneficiario,nick,nofactura,serie,vercfdi,rfctv) Values (" + laposi + ",'" + cuentaperdida + "'," + ds.ToString() + ",0,'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + descperdida + "','" + fechadeposito + "','" + bcodest.SelectedValue?.ToString() + "',@bancoorigen,'" + Nocheque.Text + "','" + cbometodo.Text + "','" + cbomoneda.Text + "','" + ctadest.Text + "','" + uuid.Text + "',' " + Nocheque.Text + " serie " + serie.Text + "','" + label6.Text + "','" + milibreria.NickUser + "','','','Falta','" + EmisorRfc + "')", new SqlParameter("@bancoorigen", cbobanco.Text.Substring(0, 3))) != "OK")
                                        {
                                            MessageBox.Show("cuidado la poliza no fue almacenada correctamente por falla de internet, favor de verificar y/o regenerar el movimiento..");
                                        }
                                        tim += ds;
                                    }
                                    else
                                    {
                                        // On a gain, d1 becomes xpagar minus ivapago and suma
                                        // grows by perogan as it stands. The credit to the gain
                                        // account uses newbalance.
                                        d1 = milibreria.retornanumero(xpagar.Text) - milibreria.retornanumero(ivapago.Text);
                                        ds = milibreria.retornanumero(perogan.Text);
                                        suma += ds;
                                        ds = milibreria.retornanumero(newbalance.Text);
                                     
                                        System.Windows.Forms.Application.DoEvents();
                                        if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,bancodestino,bancoorigen,nocheque,metodopago,moneda,cuentadestino,uuid,referencia,beneficiario,nick,nofactura,serie,vercfdi,rfctv) Values (" + laposi + ",'" + cuentautilidad + "',0," + ds.ToString() + ",'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + descutilidad + "','" + fechadeposito + "','" + bcodest.SelectedValue?.ToString() + "',@bancoorigen,'" + Nocheque.Text + "','" + cbometodo.Text + "','" + cbomoneda.Text + "','" + ctadest.Text + "','" + uuid.Text + "','" + Nocheque.Text + " serie " + serie.Text + "','" + label6.Text + "','" + milibreria.NickUser + "','','','Falta','" + EmisorRfc + "')", new SqlParameter("@bancoorigen", cbobanco.Text.Substring(0, 3))) != "OK")
                                            MessageBox.Show("cuidado la poliza no almacenada correctamente por falla de internet, favor de verificar y/o regenerar el movimiento..");
                                        tim += ds;
                                    }
                                }
                                // pgousd equal to 1 keeps xpagar unchanged and skips the header
                                // update below. Otherwise xpagar becomes d1 - perogan.
                                if (milibreria.retornanumero(pgousd.Text)==1)
                                {
                                    d1 = milibreria.retornanumero(xpagar.Text);
                                    ds = 0;
                                }
                                else
                                {
                                    ds = milibreria.retornanumero(perogan.Text);
                                    // d1 was reset to 0 above. When perogan is 0, xpagar therefore
                                    // becomes "0" here. The non-credit-note branch then overwrites
                                    // it with tim.
                                    xpagar.Text = (d1-ds).ToString();
                                }
                                // Sets the header debe and haber to suma. For one row paying 1000
                                // with 160 of VAT and ivaparcial above 0, suma is 1160. The lines
                                // are then supplier debit 1000 and paid-VAT debit 160, against VAT
                                // credit 160 and bank credit 1000. This leaves out whatever lines
                                // pushitem adds.
                                if (milibreria.retornanumero(pgousd.Text) != 1)
                                    milibreria.actualiza("update " + milibreria.contador_poliza + " set debe="+ suma.ToString() +",haber="+ suma.ToString() +" where nopoliza=" + laposi, milibreria.contador_poliza);
                                // Normal payments credit the bank account. Credit notes credit the
                                // account chosen in godesc instead.
                                if (gocta.Text != "Nota")
                                {
                                    xpagar.Text = tim.ToString();
                                    double wx = 0;
                                    // In foreign currency, the bank credit is cuantobanco in both
                                    // diftc cases, not the accumulated tim.
                                    if (milibreria.retornanumero(eltc.Text) != 1)
                                    {
                                        if (diftc.Text == "Perdida")
                                        { wx = milibreria.retornanumero(cuantobanco.Text); }
                                        else
                                            wx = milibreria.retornanumero(cuantobanco.Text);
                                        xpagar.Text = wx.ToString();
                                    }
                                    System.Windows.Forms.Application.DoEvents();
                                    // Credits the bank ledger account with xpagar. The row carries
                                    // the currency and the rate from eltc.
                                    if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,moneda,tc,nofactura,serie,vercfdi,rfctv) Values (" + laposi + ",'" + ctacte + "',0," + xpagar.Text + ",'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + dbank + "','" + fechadeposito + "','" + uuid.Text + "','" + Nocheque.Text + " serie " + serie.Text + "','" + label6.Text + "','" + milibreria.NickUser + "','" + cbomoneda.Text + "'," + eltc.Text + ",'','','Falta','" + EmisorRfc + "')") != "OK")
                                        MessageBox.Show("cuidado la poliza no almacenada correctamente por falla de internet, favor de verificar y/o regenerar el movimiento..");
                                    System.Windows.Forms.Application.DoEvents();
                                    // Posts the same bank amount to the auxiliary, with tipobanco
                                    // "Deudora", and to the balance.
                                    milibreria.busca_auxiliar(ctacte, dbank, "Deposito " + facxpagar.Text, tipobanco, true, fechadeposito, "0", xpagar.Text, laposi, fechadeposito, qdesc.Text);
                                    System.Windows.Forms.Application.DoEvents();
                                    milibreria.makebalanzamonto(fechadeposito, ctacte, 0, milibreria.retornanumero(xpagar.Text));
                                }
                                else
                                {
                                    // For credit notes, the bank variables are replaced with the
                                    // credit-note account fields.
                                    ctacte = godesc.Text;
                                    dbank = ctafin.Text;
                                    // This lookup matches the column concepto, not clave, and must
                                    // find a COMPRAS concept and its catalog entry.
                                    dt5 = milibreria.readdataset("select * from nom_conceptos where usuario='" + milibreria.Usuario + "' and concepto='COMPRAS'", "nom_concepto");
                                    if (dt5.Rows.Count == 0)
                                    {
                                        MessageBox.Show("favor de especificar en el nom_concepto COMPRAS");
                                        return;
                                    }
                                    dt5 = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + dt5.Rows[0]["cuenta"].ToString() + "'", "catalogo");
                                    if (dt5.Rows.Count == 0)
                                    {
                                        MessageBox.Show("favor de especificar en el catalogo COMPRAS");
                                        return;
                                    }
                                    // cuentacompra, desccompra and their _orig copies are class
                                    // members, so these values remain after this handler ends.
                                    cuentacompra = dt5.Rows[0]["cuenta"].ToString();
                                    desccompra = dt5.Rows[0]["descripcion"].ToString();

                                    cuentacompra_orig = cuentacompra;
                                    desccompra_orig = desccompra;
                                    // The credit-note amount is xpagar minus the VAT summed over
                                    // the rows. For example, 1160 - 160 credits 1000 to ctafin.
                                    d1 = milibreria.retornanumero(xpagar.Text) - sumaiva;
                                    if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,nofactura,serie,rfctv) Values (" + laposi + ",'" + ctafin.Text + "',0," + d1.ToString() + ",'" + milibreria.Usuario + "','Deposito " + facxpagar.Text + "','" + godesc.Text + "','" + fechadeposito + "','" + uuid.Text + "','" + Nocheque.Text + " serie " + serie.Text + "','" + label6.Text + "','" + milibreria.NickUser + "','','','" + EmisorRfc + "')") != "OK")
                                        MessageBox.Show("cuidado la poliza no almacenada correctamente por falla de internet, favor de verificar y/o regenerar el movimiento..");
                                    // The auxiliary and balance get the full xpagar, not d1. They
                                    // are posted under godesc.Text.
                                    milibreria.busca_auxiliar(godesc.Text, ctafin.Text, "Deposito " + facxpagar.Text, tipobanco, true, fechadeposito, "0", xpagar.Text, laposi, fechadeposito, qdesc.Text);
                                    milibreria.makebalanzamonto(fechadeposito, godesc.Text, 0, milibreria.retornanumero(xpagar.Text));
                                    dt5.Dispose();
                                }
                            }
                            }
                            finally
                            {
                                // Runs on every exit from the try, so the form cannot stay
                                // disabled after a return or an exception.
                                this.Enabled = true;
                            }
                            // Reached only if the try finished without returning. Earlier insert
                            // or update failures have already been reported as warnings.
                            MessageBox.Show("Informacion almacenada");
                        }
                    }
                }
            }

        }
    }
}
