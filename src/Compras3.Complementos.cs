/*
 * Form handlers for purchase payments and their payment complements (complementos). Together they
 * build an Excel report comparing payment rows with the complement UUID recorded for them, read
 * SPEI bank receipt XML files, write complement data onto payment and XML records, cancel or
 * overwrite a payment amount, validate a concept's ledger account and post a balancing pair of
 * ledger lines. The handlers share form controls, the milibreria helper (current user, SQL
 * read/write calls, number parsing) and the tables dtcomplemento, dt_search and dt_claves.
 * aceptarDatos writes whatever rows dtcomplemento holds when it is clicked, and pushitem looks up
 * accounts by filtering dt_claves.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Media;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using Ionic.Zip;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using System.Net.Mail;

namespace test2
{
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Builds the complements report in a new visible Excel workbook, one row per distinct
        /// provider, invoice and policy paid within the picker date range for the current user.
        /// </summary>
        private void complementosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int k = 1;
            DataTable dt = new DataTable();
            string reporte = "S";
            DataTable dtprov = new DataTable();
            int i = 0;

            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();

            if (reporte.ToUpper() == "S")
            {
                if (milibreria.IsDate(dateTimePicker1.Text) == false)
                {
                    MessageBox.Show("Fecha Invalida favor de comprobar");
                    return;
                }
                if (milibreria.IsDate(dateTimePicker2.Text) == false)
                {
                    MessageBox.Show("Fecha Invalida favor de comprobar");
                    return;
                }

                string fechaini = dateTimePicker1.Text;
                // The converted date is read from milibreria.fechamex after this call whatever the
                // returned flag is, so the call has to run before that read.
                if (!milibreria.checafechamex(fechaini))
                {
                }
                fechaini = milibreria.fechamex;

                string fechafin = dateTimePicker2.Text;
                if (!milibreria.checafechamex(fechafin))
                {
                }
                fechafin = milibreria.fechamex;

                //Excel
                Microsoft.Office.Interop.Excel.Application xla = new Microsoft.Office.Interop.Excel.Application();
                object misValue = System.Reflection.Missing.Value;
                // Excel is shown before writing, so the user watches rows appear as each query
                // finishes.
                xla.Visible = true;

                Microsoft.Office.Interop.Excel.Workbook xlWb = xla.Workbooks.Add(misValue);
                Microsoft.Office.Interop.Excel.Worksheet xlSH = new Microsoft.Office.Interop.Excel.Worksheet();
                // All output goes to this freshly added sheet, not to the workbook's default
                // sheet.
                xlSH = (Microsoft.Office.Interop.Excel.Worksheet)xlWb.Sheets.Add(misValue, misValue, misValue, misValue);

                Microsoft.Office.Interop.Excel.Range misCeldas;
                misCeldas = xlSH.get_Range("C1", "C" + 500.ToString());
                misCeldas.ColumnWidth = 18;

                misCeldas = xlSH.get_Range("G1", "G" + 500.ToString());
                misCeldas.ColumnWidth = 25;

                misCeldas = xlSH.get_Range("F1", "F" + 500.ToString());
                misCeldas.ColumnWidth = 25;

                string celdainicial = "";

                xlSH.Cells[3, 2] = "Proveedor";
                xlSH.Cells[3, 3] = "Nombre";
                xlSH.Cells[3, 4] = "Poliza";
                xlSH.Cells[3, 5] = "Fecha Pago";
                xlSH.Cells[3, 6] = "Factura";
                xlSH.Cells[3, 7] = "Fecha Complemento";
                xlSH.Cells[3, 8] = "UUID Referenciado";
                xlSH.Cells[3, 9] = "UUID Complemento";

                // Column C is widened again here, so its final width is 38, not the 18 set above.
                misCeldas = xlSH.get_Range("C1", "C" + 5000.ToString());
                misCeldas.ColumnWidth = 38;

                misCeldas = xlSH.get_Range("H1", "H" + 5000.ToString());
                misCeldas.ColumnWidth = 38;

                misCeldas = xlSH.get_Range("I1", "I" + 5000.ToString());
                misCeldas.ColumnWidth = 38;
                // Bold marks column I, the complement UUID, the value the report is meant to
                // check.
                misCeldas.Font.Bold = true;

                k = 5;
                DataTable dtclientes = new DataTable();
                string lafecha;
                double lacantidad = 0;
                string elnombre = "";
                bool cambio = false;
                bool flag = false;
                DataTable dtcobranza = new DataTable();
                DataTable dtxml = new DataTable();
                string fechapoliza = "";
                string fechacomplemento = "";
                string elfoliouuid = "";
                string elfoliouuid2 = "";

                // DISTINCT collapses repeated ledger lines, so each provider, invoice and policy
                // combination gives one report row. Only rows with a non-null pago count, and
                // sorting by noprov groups each provider's invoices together. The dates are
                // compared in the format produced by checafechamex.
                dtcobranza = milibreria.readdataset("SELECT DISTINCT noprov,proveedor,nofactura,nopoliza FROM poliza_itemIII where usuario='" + milibreria.Usuario + "' and fecha>='" + fechaini + "' and fecha<='" + fechafin + "' and pago is not null order by noprov", "poliza_itemIII");
				xlSH.Cells[1, 1] = "Repore de Complementos del " + dateTimePicker1.Text + " al " + dateTimePicker2.Text;

                for (int jj = 0; jj < dtcobranza.Rows.Count; jj++)
                {
                    
                    flag = false;

                    // Fetches every line of this policy and invoice, but only the first returned
                    // row supplies the dates and UUIDs.
                    dtxml = milibreria.readdataset("SELECT * FROM poliza_itemIII where usuario='" + milibreria.Usuario + "' and nopoliza=" + dtcobranza.Rows[jj]["nopoliza"].ToString() + " and nofactura=" + dtcobranza.Rows[jj]["nofactura"].ToString(), "poliza_itemIII");
                    if (dtxml.Rows.Count > 0)
                    {
                        // A database null becomes "" through ToString, so the empty check covers
                        // missing dates. Present values are parsed with Convert.ToDateTime under
                        // the current culture and written as dd-MM-yyyy.
                        if (dtxml.Rows[0]["fechapago"].ToString() != null && dtxml.Rows[0]["fechapago"].ToString() != "")
                            fechapoliza = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dtxml.Rows[0]["fechapago"].ToString()));
                        else
                            fechapoliza = "";

                        if (dtxml.Rows[0]["fechacomp"].ToString() != null && dtxml.Rows[0]["fechacomp"].ToString() != "")
                            fechacomplemento = string.Format("{0:dd-MM-yyyy}", Convert.ToDateTime(dtxml.Rows[0]["fechacomp"].ToString())); //leer las fechas y formatear
                        else
                            fechacomplemento = "";

                        // uuid is the referenced invoice UUID and uuid2 the complement UUID,
                        // matching the headers in columns H and I.
                        elfoliouuid = dtxml.Rows[0]["uuid"].ToString();
                        elfoliouuid2 = dtxml.Rows[0]["uuid2"].ToString();
                    }
                    else
                    {
                        elfoliouuid = "";
                        elfoliouuid2 = "";
                    }

                    // The provider's display name comes from the table named in
                    // milibreria.tablaproveedores, and an empty name is written when no row
                    // matches.
                    dtprov = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where noprov=" + dtcobranza.Rows[jj]["noprov"].ToString() + " and usuario='" + milibreria.Usuario + "'", milibreria.tablaproveedores);
                    if (dtprov.Rows.Count > 0)
                        elnombre = dtprov.Rows[0]["nombre"].ToString();
                    else
                        elnombre = "";

                    xlSH.Cells[k, 2] = dtcobranza.Rows[jj]["proveedor"].ToString();
                    xlSH.Cells[k, 3] = elnombre;

                    xlSH.Cells[k, 4] = dtcobranza.Rows[jj]["nopoliza"].ToString();
                    xlSH.Cells[k, 5] = fechapoliza;
                    xlSH.Cells[k, 6] = dtcobranza.Rows[jj]["nofactura"].ToString(); 
                    xlSH.Cells[k, 7] = fechacomplemento; //Fecha complemento
					xlSH.Cells[k, 8] = elfoliouuid; //Foliouuid
					xlSH.Cells[k, 9] = elfoliouuid2; //foliouuid en el complemento

                    if (elfoliouuid2 == "")
                    {
                        celdainicial = "B" + k.ToString();

                        misCeldas = xlSH.get_Range(celdainicial, "I" + k.ToString());
                        misCeldas.Interior.Color = Color.PaleTurquoise;

                    }

                    // The sheet row advances once per distinct combination, whether or not it was
                    // shaded.
                    k = k + 1;
                }

                dt.Dispose();
                dtprov.Dispose();
                dtcobranza.Dispose();
                dtxml.Dispose();
            }

            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        private void leerCEPToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
		
		/// <summary>
		/// Reveals the SPEI group box when the origin bank text contains "SPEI". Leaving the field
		/// with other text does not hide it.
		/// </summary>
		private void bcoorig2_Leave(object sender, EventArgs e)
        {
            if (bcoorig2.Text.Contains("SPEI"))
            {
                groupBox11.Visible = true;
            }
        }

        /// <summary>
        /// Copies the chosen account's text and selected value into the description and account
        /// fields. Nothing changes when no item is selected.
        /// </summary>
        private void comboBox3_Leave(object sender, EventArgs e)
        {
            if (comboBox3.SelectedValue != null)
            {
                godesc.Text = comboBox3.Text;
                ctafin.Text = comboBox3.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Lets the user pick several XML receipt files and passes each one's full path to
        /// transferxml_SPEI in selection order.
        /// </summary>
        private void lecturaCEPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = "Xml|*.xml";
            // With Multiselect on, FileNames and SafeFileNames hold the same files in the same
            // order, so index i pairs each short name with its full path.
            dialog.Multiselect = true;
            dialog.ShowDialog();

            string ruta = dialog.InitialDirectory;
            this.Enabled = false;

            int i = 0;
            string uno;

            // A cancelled dialog leaves SafeFileNames empty, so the loop does nothing and the
            // checks below still run.
            foreach (string archivo in dialog.SafeFileNames)
            {

                uno = dialog.FileNames[i].ToString();
                transferxml_SPEI(uno);
                i++;
            }

            // Compares the invoice amount to pay with the payment amount after the import. Any
            // difference shows the cancel icon, and equal amounts show the accept icon.
            if (milibreria.retornanumero(facxpagar.Text) != milibreria.retornanumero(mtopago.Text))
            {
                ocupado.Image = test2.Properties.Resources.cancel;
                ocupado.Refresh();
            }
            else
            {
				ocupado.Image = test2.Properties.Resources.accept;
				ocupado.Refresh();
            }
    
            panel3.Visible = true;
            // The result panel is moved and sized to fixed pixel values each time it is shown.
            panel3.Location = new Point(58, 15);
            panel3.Size = new Size(1616, 331);
            groupBox11.Visible = true;
            this.Enabled = true;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            panel3.Visible = false;
        }

        /// <summary>
        /// Opens the policy form only when a policy number other than zero is selected and the
        /// user's accounting access is "Si".
        /// </summary>
        private void abrirPolizaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.retornanumero(qpoliza.Text) == 0)
                MessageBox.Show("Cuidado selecciona un complemento para conocer la poliza a abrir!");
            else
                if (milibreria.accesoacontabilidad == "Si")
                {
                    polizas frm = new polizas();
                    frm.Show();
                }
                else
                    MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        /// <summary>
        /// Closes the complement panel and its group box and re-enables groupBox7.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            groupBox10.Visible = false;
            panel1.Visible = false;
            groupBox7.Enabled = true;
        }

        /// <summary>
        /// Applies one complement (UUID, number, series, date) to every invoice row in
        /// dtcomplemento, because a single complement can cover several invoices.
        /// </summary>
        private void aceptarDatosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            for (int i = 0; i < dtcomplemento.Rows.Count; i++)
            {
                // DoEvents lets the window repaint between the two updates done for each row.
                Application.DoEvents();

                // Matches payment lines by user, invoice and provider number. Each text value has
                // its single quotes doubled to stay valid inside the SQL literal.
                milibreria.actualiza("update poliza_itemIII set uuid2='" + uuid2.Text.Replace("'", "''") + "',facturacomp='"+elfactura.Text.Replace("'", "''")+"',seriecomp='" + elserie.Text.Replace("'", "''") + "',fechacomp='" + elfecha.Text.Replace("'", "''") + "' where usuario='" + milibreria.Usuario + "' and nofactura='" + dtcomplemento.Rows[i]["nofactura"].ToString().Replace("'", "''") + "' and noprov=" + milibreria.retornanumero(elnoprov.Text).ToString(System.Globalization.CultureInfo.InvariantCulture), "poliza_itemIII");
                // The XML record is matched only by the invoice UUID, with no user filter.
                milibreria.actualiza("update filesxml set foliocomplemento='" + uuid2.Text.Replace("'", "''") + "',fechacomplemento='"+elfecha.Text.Replace("'", "''")+"',nocomplemento='"+elfactura.Text.Replace("'", "''")+"' where uuid='" + dtcomplemento.Rows[i]["uuid"].ToString().Replace("'", "''") + "'", "filesxml");

            }
            dt.Dispose();
            panel1.Visible = false;

            MessageBox.Show("el proceso termino!, favor de verificarlo!.");
        }

        /// <summary>
        /// Copies the clicked row's payment id into pagoselect. A click on the row header
        /// (ColumnIndex -1) is ignored.
        /// </summary>
        private void gridpagos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                pagoselect.Text = gridpagos.CurrentRow.Cells["numid"].EditedFormattedValue.ToString();
            }
        }

        /// <summary>
        /// Cancels a payment after confirmation. Users with milibreria.seguro above 0 are refused
        /// before any prompt.
        /// </summary>
        private void porMovExistenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.seguro > 0)
            {
                MessageBox.Show("No tienes acceso a esta opcion");
                return;
            }

            DialogResult result2 = MessageBox.Show("Estas seguro de cancelar el pago ?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            bool flag = false;

            if (result2 == DialogResult.Yes)
            {
                DataTable dtde = new DataTable();
                double ladif = 0;
                // First removes the collection movements for this invoice, user and client name.
                // The amount on the policy line is then reduced below.
                milibreria.eliminaregistro("delete cobranza_movs where nofactura=" + label6.Text + " and usuario='" + milibreria.Usuario + "' and nombrecliente='" + cboprov.Text.Replace("'", "''") + "'");

                // The series is added to the filter only when it is filled in. Otherwise every
                // line of that policy and invoice is reduced.
                if (serie.Text != "")
                {
                    // Subtracts instead of zeroing, so a partial cancel keeps the rest. For
                    // example, pago 1500 with 500 to discount leaves 1000. InvariantCulture keeps
                    // '.' as the decimal point in the SQL.
                    milibreria.actualiza2("update poliza_itemIII set pago=pago-" + milibreria.retornanumero(ladescontar.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " where nopoliza=" + milibreria.retornanumero(lpoliza.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " and nofactura=" + milibreria.retornanumero(label6.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " and serie='" + serie.Text.Replace("'", "''") + "'", "poliza_itemIII", 1);
                }
                else
                {
                    milibreria.actualiza2("update poliza_itemIII set pago=pago-" + milibreria.retornanumero(ladescontar.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " where nopoliza=" + milibreria.retornanumero(lpoliza.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " and nofactura=" + milibreria.retornanumero(label6.Text).ToString(System.Globalization.CultureInfo.InvariantCulture), "poliza_itemIII", 1);

                }

                flag = true;

                if (flag)
                    MessageBox.Show("Proceso terminado...");

            }
        }

        /// <summary>
        /// Replaces the recorded payment with an amount the user types, after confirmation. It is
        /// refused when milibreria.seguro is above 0.
        /// </summary>
        private void ajustarCantidadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.seguro > 0)
            {
                MessageBox.Show("No tienes acceso a esta opcion");
                return;
            }

            string cantidad = "0";

            if (milibreria.InputBox("CUIDADO!!", "Dame el monto que quieres como dato de pago?", ref cantidad, false) == DialogResult.OK)
            {
                // An entry that retornanumero reads as 0 ends the action without asking for
                // confirmation.
                if (milibreria.retornanumero(cantidad) == 0)
                    return;

                DialogResult result2 = MessageBox.Show("Estas seguro de modificar el pago ?", "CUIDADO ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result2 == DialogResult.Yes)
                {
                    // Sets pago to the new amount instead of subtracting. It matches the invoice
                    // in label17 and always filters on serie, including when serie is empty.
                    milibreria.actualiza2("update poliza_itemIII set pago=" + milibreria.retornanumero(cantidad).ToString(System.Globalization.CultureInfo.InvariantCulture) + " where nopoliza=" + lpoliza.Text + " and nofactura=" + label17.Text + " and serie='" + serie.Text + "'", "poliza_itemIII", 1);
                }
            }
        }

        /// <summary>
        /// Checks that the concept key maps to a postable ledger account. Only then does it put one
        /// row (key, account, description, type) into dt_search and return true.
        /// </summary>
        private bool buscacta(string clave_)
        {
            DataTable dtde = new DataTable();
            DataTable dtctas = new DataTable();
            DataTable dt = new DataTable();

            bool cuentavalida = false;

            // dt_search is cleared first, so after a call it holds at most this one account.
            dt_search.Clear();

            // The stored key is upper-cased before comparing, so callers must pass clave_ in upper
            // case to match.
            dtde = milibreria.readdataset("select * from nom_conceptos where upper(clave)='" + clave_ + " ' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
            if (dtde.Rows.Count > 0)
            {
                dtctas = milibreria.readdataset("select * from catalogo where cuenta='" + dtde.Rows[0]["cuenta"].ToString() + " ' and usuario='" + milibreria.Usuario + "'", "catalogo");
                if (dtctas.Rows.Count > 0)
                {
                    // Accounts whose capturable flag is anything but "S" are rejected with a
                    // warning, and the method returns false.
                    if (dtctas.Rows[0]["capturable"].ToString() == "S")
                    {
                        dt_search.Rows.Add(new object[] { clave_, dtde.Rows[0]["cuenta"].ToString(), dtctas.Rows[0]["descripcion"].ToString(), dtctas.Rows[0]["tipo"].ToString() });
                        cuentavalida = true;
                    }
                    else
                        MessageBox.Show("Cuidado, la cuenta es no capturable," + dtde.Rows[0]["cuenta"].ToString());
                }
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en PERDIDA CAMBIARIA, favor de especificar la cuenta contable");
            }


            dtde.Dispose();

            return cuentavalida;
        }

        /// <summary>
        /// Posts a balancing pair of lines into policy numpoliza. The amount already booked for one
        /// account and UUID on the current policy is credited back to that account and debited to a
        /// second account. It returns "OK" or a short text naming what failed.
        /// </summary>
        private string pushitem(DataRow[] find_cuenta, string clavepagado, string clavexpagar, string elUUID, string lafactura, string laserie, string numpoliza, string vfechaentrega)
        {
            DataTable dt = new DataTable();
            double sumadebe = 0;
            double sumahaber = 0;
            string lacuenta = "";
            string ladescuenta = "";
            string eltipo = "";
            string lacuenta2 = "";
            string ladescuenta2 = "";
            string eltipo2 = "";
            string todook;

            todook = "OK";
            //Cargo de la cuenta
            Application.DoEvents();

            // clavepagado and clavexpagar are DataTable.Select filter expressions over dt_claves,
            // not plain keys. The passed-in find_cuenta array is overwritten here.
            find_cuenta = dt_claves.Select(clavepagado);
            if (find_cuenta.Length == 0)
            {
                // A filter that matches no account returns a fixed code at once, before any
                // database work.
                todook = "IVA Hon";
                return todook;
            }
            lacuenta = find_cuenta[0]["cuenta"].ToString();
            ladescuenta = find_cuenta[0]["descripcion"].ToString();
            eltipo = find_cuenta[0]["tipo"].ToString();

            Application.DoEvents();
            // Adds debe and haber for this account and UUID on the policy shown in lpoliza. The
            // aggregate always returns one row, and with no matching lines its value is null and
            // reaches retornanumero as an empty string.
            dt = milibreria.readdataset("select sum(debe)+sum(haber) as b from poliza_itemiii where usuario='" + milibreria.Usuario + "' and nopoliza=" + lpoliza.Text + " and cuenta='" + lacuenta + "' and uuid='" + elUUID + "'", "poliza_itemIII");
            if (dt.Rows.Count > 0)
            {
                sumadebe = milibreria.retornanumero(dt.Rows[0]["b"].ToString());
            }

            find_cuenta = dt_claves.Select(clavexpagar);
            if (find_cuenta.Length == 0)
            {
                todook = "IVA HONNOP";
                return todook;
            }
            lacuenta2 = find_cuenta[0]["cuenta"].ToString();
            ladescuenta2 = find_cuenta[0]["descripcion"].ToString();
            eltipo2 = find_cuenta[0]["tipo"].ToString();

            // Nothing is inserted when the total is zero, and the method still returns "OK".
            if (sumahaber + sumadebe > 0)
            {
                // The first line credits the source account with the whole total (debe 0, haber
                // total), and the second debits the target account with the same amount. For
                // example, a total of 160 gives haber 160 on lacuenta and debe 160 on lacuenta2.
                // The proveedor column receives the RFC text, and vercfdi is set to 'Falta'.
                if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,moneda,tc,noprov,proveedor,nofactura,serie,vercfdi,rfctv) Values (" + numpoliza + ",'" + lacuenta + "',0," + sumadebe.ToString() + ",'" + milibreria.Usuario + "','Deposito " + facxpagar.Text.Replace("'", "''") + "','" + ladescuenta + "','" + vfechaentrega + "','" + elUUID + "','" + Nocheque.Text.Replace("'", "''") + " serie " + serie.Text.Replace("'", "''") + "','" + lafactura + "','" + milibreria.NickUser + "','" + cbomoneda.Text.Replace("'", "''") + "'," + milibreria.retornanumero(eltc.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + milibreria.retornanumero(noprov.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + elrfc.Text.Replace("'", "''") + "','" + lafactura + "','" + laserie + "','Falta','" + EmisorRfc + "')") != "OK")
                {
                    // If this insert fails, the method returns here and the second line is never
                    // written.
                    return "cuidado no se almaceno informacion a la poliza, favor de verificar..." + lacuenta;
                }
                if (milibreria.insertaregistro("Insert into poliza_itemIII (nopoliza,cuenta,debe,haber,usuario,descripcion,desccta,fecha,uuid,referencia,beneficiario,nick,moneda,tc,noprov,proveedor,nofactura,serie,vercfdi,rfctv) Values (" + numpoliza + ",'" + lacuenta2 + "'," + sumadebe.ToString() + ",0,'" + milibreria.Usuario + "','Deposito " + facxpagar.Text.Replace("'", "''") + "','" + ladescuenta2 + "','" + vfechaentrega + "','" + elUUID + "','" + Nocheque.Text.Replace("'", "''") + " serie " + serie.Text.Replace("'", "''") + "','" + lafactura + "','" + milibreria.NickUser + "','" + cbomoneda.Text.Replace("'", "''") + "'," + milibreria.retornanumero(eltc.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + milibreria.retornanumero(noprov.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + elrfc.Text.Replace("'", "''") + "','" + lafactura + "','" + laserie + "','Falta','" + EmisorRfc + "')") != "OK")
                {
                    // A failure here leaves the first line already inserted. The returned message
                    // names the account that failed.
                    return "cuidado no se almaceno informacion a la poliza, favor de verificar.." + lacuenta2;
                }
            }


            return todook;
        }



    }
}
