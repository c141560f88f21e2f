/*
 * Handles several menu and field actions of the Compras3 form. These copy rows of three tables,
 * add missing articles from a grid, spell amounts in Spanish words, print a cheque, keep bank
 * balance fields in step and export payables to a visible Excel workbook. The methods share the
 * form's controls, the static helpers in milibreria, the stream writer field sw and the string
 * field cadenanum drawn on the cheque. SQL statements are built by string concatenation, so text
 * values go through escapasql before being placed inside quotes. Long loops call
 * Application.DoEvents and refresh labels so the window keeps repainting while queries run.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using FormulaExcel = System.Reflection.Missing;

namespace test2
{
    public partial class Compras3 : Form
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal without ending
        /// it, for example O'Brien becomes O''Brien; a null input is returned as null.
        /// </summary>
        private static string escapasql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Copies the rows of bancos_proveedores, banco and centrocostos whose usuario is 'ACERO'
        /// through insertaregistro_mocha, one INSERT per row. It runs only when the text typed in
        /// the password box matches milibreria.pwdtransferir.
        /// </summary>
        private void transferirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string password = "";
            // The dialog result is not used; only the text left in password decides whether the
            // copy runs.
            if (milibreria.InputBox("Please write the password", "Only for make table", ref password, true) == DialogResult.OK)
            {
            }
            if (password == milibreria.pwdtransferir)
            {

                DataTable pro = new DataTable();

                Application.DoEvents();
                // Each readdataset call replaces the contents of pro, so each loop works only on
                // the table just read.
                pro = milibreria.readdataset("select * from bancos_proveedores where usuario='ACERO'", "");
                for (int t = 0; t < pro.Rows.Count; t++)
                {

                    // The same progress text is used for all three tables; it shows the row count
                    // and the zero-based index of the row being inserted.
                    seleccionados.Text = "paso 2 de 2 ingresando polizas " + pro.Rows.Count.ToString() + " insertando " + t.ToString();
                    seleccionados.Refresh();

                    // Unlike the other two tables, this insert writes the literal 'Acero' as
                    // usuario instead of copying the source row's value.
                    insertaregistro_mocha("insert into bancos_proveedores(cuenta,rfc,banco,nombre,usuario) values ('" + escapasql(pro.Rows[t]["cuenta"].ToString())
                    + "','" + escapasql(pro.Rows[t
                    ]["rfc"].ToString()) + "','" +
                    escapasql(pro.Rows[t]["banco"].ToString()) + "','" +
                    escapasql(pro.Rows[t]["nombre"].ToString()) + "','Acero')");

                }


                Application.DoEvents();
                pro = milibreria.readdataset("select * from banco where usuario='ACERO'", "");
                for (int t = 0; t < pro.Rows.Count; t++)
                {

                    seleccionados.Text = "paso 2 de 2 ingresando polizas " + pro.Rows.Count.ToString() + " insertando " + t.ToString();
                    seleccionados.Refresh();

                    // Every column value is passed through escapasql, including usuario, which is
                    // copied from the source row.
                    insertaregistro_mocha("insert into banco(banco,cuenta,usuario,direccion,ciudad,estado,cp,clabe,moneda,ctacontable,desccontable) values ('" + escapasql(pro.Rows[t]["banco"].ToString())
                    + "','" + escapasql(pro.Rows[t
                    ]["cuenta"].ToString()) + "','" +
                    escapasql(pro.Rows[t]["usuario"].ToString()) + "','" +
                    escapasql(pro.Rows[t]["direccion"].ToString()) + "','" + escapasql(pro.Rows[t]["ciudad"].ToString()) + "','" + escapasql(pro.Rows[t]["estado"].ToString()) + "','" + escapasql(pro.Rows[t]["cp"].ToString()) + "','" + escapasql(pro.Rows[t]["clabe"].ToString()) + "','" + escapasql(pro.Rows[t]["moneda"].ToString()) + "','" + escapasql(pro.Rows[t]["ctacontable"].ToString()) + "','" + escapasql(pro.Rows[t]["desccontable"].ToString()) + "')");

                }

                Application.DoEvents();
                pro = milibreria.readdataset("select * from centrocostos where usuario='ACERO'", "");
                for (int t = 0; t < pro.Rows.Count; t++)
                {

                    seleccionados.Text = "paso 2 de 2 ingresando polizas " + pro.Rows.Count.ToString() + " insertando " + t.ToString();
                    seleccionados.Refresh();

                    // centrocostos rows keep their original usuario value, read from the source
                    // row.
                    insertaregistro_mocha("insert into centrocostos(centro,cuenta,usuario) values ('" + escapasql(pro.Rows[t]["centro"].ToString())
                    + "','" + escapasql(pro.Rows[t
                    ]["cuenta"].ToString()) + "','" +
                    escapasql(pro.Rows[t]["usuario"].ToString()) + "')");

                }                
            }



        }

        /// <summary>
        /// Available only when the nickname, compared in upper case, is OPERADOR1; any other user
        /// gets an error message and nothing is written.
        /// </summary>
        private void lecturaWebToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.NickUser.ToUpper() == "OPERADOR1")
            {
                // The writer is opened in append mode on fileptos before findcxp runs, and it is
                // closed before the file is launched, so buffered output reaches the disk first.
                sw = new StreamWriter(fileptos, true);

                Application.DoEvents();
                findcxp();

                sw.Close();
                // Starting a Process with a file name opens it with the program associated to its
                // type. Close only releases this handle; the launched program keeps running.
                Process p = new Process();
                p.StartInfo.FileName = fileptos;
                p.Start();
                p.Close();

            }
            else
            {
                milibreria.mensajeerror("CUIDADO", "no tienes acceso a esta opcion!");
            }

        }

        /// <summary>
        /// For each row of taxs except the last, looks up an article with the same ClaveProdServ
        /// for the current usuario and inserts a new articul record when none exists. It then
        /// reports the ids given to the first and last inserted rows.
        /// </summary>
        private void agregarArticulosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string inicial = "";
            string final = "";
            string newidart;
            bool firstdone = false;

            DataTable dat = new DataTable();
            // The loop stops one row before the end of the grid, so the grid's final row is never
            // read.
            for (int t = 0; t < taxs.Rows.Count - 1; t++)
            {
                Application.DoEvents();
                // The lookup uses the cell's FormattedValue, while the insert below uses the raw
                // Value of the cells.
                dat = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' and clave='" + escapasql(taxs.Rows[t].Cells["ClaveProdServ"].FormattedValue.ToString()) + "'", milibreria.tablaproveedores);
                if (dat.Rows.Count == 0)
                {

                    // insertaregistroconsecutivo returns the id of the new record. Linea, IVA
                    // rate, tipo and unidad are fixed values; codigo, costo, descripcion and the
                    // two SAT key columns come from the grid row.
                    newidart = milibreria.insertaregistroconsecutivo("insert into articul(linea,codigo,costo,descripcion,iva,tipo,unidad,usuario,clave,codesersat) values('1','" + escapasql(taxs.Rows[t].Cells["NoIdentificacion"].Value.ToString()) + "','" + escapasql(taxs.Rows[t].Cells["valorunitario"].Value.ToString()) +
                        "','" + escapasql(taxs.Rows[t].Cells["descripcion"].Value.ToString()) + "','0.16','Mantenimiento','PZA','" + milibreria.Usuario + "',"
                        + "'" + escapasql(taxs.Rows[t].Cells["ClaveProdServ"].Value.ToString()) + "','" + escapasql(taxs.Rows[t].Cells["claveprodserv"].Value.ToString()) + "')");

                    // inicial is set only when the first grid row needed an insert, and final only
                    // when the last row read needed one; otherwise they stay empty in the message.
                    if (t == 0) inicial = newidart;
                    if (t == taxs.Rows.Count - 2) final = newidart;
                }
            }
            MessageBox.Show("reg inicial:" + inicial + " reg final:" + final);
        }

        /// <summary>
        /// Spells the integer part of value in Spanish capital letters by recursion. Fixed words
        /// cover zero to fifteen, the tens and the irregular hundreds; every other value is split
        /// into a leading part and a remainder, and each part is spelled separately.
        /// </summary>
        private string toText(double value)
        {
            string Num2Text = "";
            // Drops the fractional part, so 21.75 is spelled as VEINTIUNO; cents must be handled
            // by the caller.
            value = Math.Truncate(value);
            // Each recursive call receives a smaller non-negative part, so for inputs of zero or
            // more the recursion ends at a fixed word. Examples: 16 gives DIECI+SEIS, 21 gives
            // VEINTI+UNO, and 45 gives CUARENTA Y CINCO. 250 gives DOSCIENTOS CINCUENTA, with 200
            // built as DOS+CIENTOS, and 1500 gives MIL QUINIENTOS.
            if (value == 0) Num2Text = "CERO";
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + toText(value - 10);
            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + toText(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = toText(Math.Truncate(value / 10) * 10) + " Y " + toText(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + toText(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = toText(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = toText(Math.Truncate(value / 100) * 100) + " " + toText(value % 100);
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + toText(value % 1000);
            else if (value < 1000000)
            {
                // Thousands from 2000 up to 999,999: the thousands count is spelled in front of
                // MIL and a non-zero remainder is added. For example, 45,300 gives CUARENTA Y
                // CINCO MIL TRESCIENTOS and 2000 gives DOS MIL.
                Num2Text = toText(Math.Truncate(value / 1000)) + " MIL";
                // The remainder is computed as value minus the truncated thousands times 1000,
                // which matches value % 1000 for whole numbers.
                if ((value - Math.Truncate(value / 1000) * 1000) > 0)
                    Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000) * 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // Millions up to 10^12 - 1 use the plural form; the text already ends in a space
                // before the remainder is appended. For example, 3,000,000 gives TRES MILLONES
                // with that trailing space.
                Num2Text = toText(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Values of 2 × 10^12 and above are counted in billions of 10^12, the Spanish long
                // scale, with the same split into count and remainder.
                Num2Text = toText(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Num2Text;
        }

        /// <summary>
        /// Draws one cheque on the print page: the date, the supplier name, the formatted amount
        /// and the amount in words. When checkBox4 is checked it also draws the cheque number and
        /// the list of invoice numbers. HasMorePages is never set, so printing stops after this
        /// page.
        /// </summary>
        private void pdoc_PrintPage3(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Font miobjeto = new Font("Courier New", 10);
            float objalto = miobjeto.GetHeight();

            int x = 1, y = 1;

            // Positions come from the form's grid fields lfx/lfy, lbx/lby, lmx/lmy and ltx/lty,
            // scaled by 7 across and 15 down. For example, lfx = 10 and lfy = 3 draw the date at
            // (70, 45).
            y = lfy * 15;
            x = 7 * lfx;
            g.DrawString(fechapago.Text, new Font("Courier New", 10), new SolidBrush(Color.Black), (float)x, (float)y);
            y = lby * 15;
            x = 7 * lbx;

            int tam = 10;
            // A supplier name longer than 49 characters is drawn at size 7 instead of 10, one row
            // lower and at 8 units per column, so it fits the payee line.
            if (cboprov.Text.Length > 49)
            {
                tam = 7;
                y = (lby + 1) * 15;
                x = 8 * lbx;
            }
            else tam = 10;
            g.DrawString(cboprov.Text, new Font("Courier New", tam), new SolidBrush(Color.Black), (float)x, (float)y);
            y = lmy * 15;
            x = 7 * lmx;

            // The amount's font and row also depend on the supplier name's length, not on the
            // amount, so both lines shrink and move down together.
            if (cboprov.Text.Length > 49)
            {
                tam = 7;
                y = (lmy + 1) * 15;
            }
            else tam = 10;
            double cantidad22 = milibreria.retornanumero(monto.Text);
            // The n format adds group separators and two decimals in the current culture; 1234.5
            // prints as 1,234.50 under an English culture.
            string pin_number22 = String.Format("{0:n}", cantidad22);

            g.DrawString(pin_number22, new Font("Courier New", tam), new SolidBrush(Color.Black), (float)x, (float)y);

            y = lty * 15;
            x = 7 * ltx;


            // Amount text longer than 59 characters is shrunk to size 7 but stays on the same row.
            if (cadenanum.Length > 59)
            {
                tam = 7;
                y = lty * 15;
            }
            else tam = 10;

            g.DrawString(cadenanum, new Font("Courier New", tam), new SolidBrush(Color.Black), (float)x, (float)y);

            if (checkBox4.Checked)
            {
                string ff = "";
                // Builds a comma-terminated list of invoice numbers from gridtodas, skipping its
                // last row. Each value is converted by retornanumero and printed back from that
                // number.
                for (int x2 = 0; x2 < gridtodas.Rows.Count - 1; x2++)
                {
                    ff = ff + milibreria.retornanumero(gridtodas.Rows[x2].Cells["factura"].Value.ToString()).ToString() + ",";
                }

                // The cheque number and the invoice list use fixed page coordinates instead of the
                // grid fields above.
                y = 210;
                x = 273;
                g.DrawString("Cheque No. " + Nocheque.Text, new Font("Courier New", 10), new SolidBrush(Color.Black), (float)x, (float)y);

                y = 255;
                x = 70;
                g.DrawString("Concepto " + ff, new Font("Courier New", 10), new SolidBrush(Color.Black), (float)x, (float)y);
            }
        }

        /// <summary>
        /// When leaving the available-balance field, the new balance is set to the available amount
        /// minus the payment; for example, 10000 and 2500 give 7500.
        /// </summary>
        private void cuantobanco_Leave(object sender, EventArgs e)
        {
            newbalance.Text = (milibreria.retornanumero(cuantobanco.Text) - milibreria.retornanumero(mtobanco.Text)).ToString();
        }

        /// <summary>
        /// Copies the payment into monto, the field printed on the cheque. It also copies the
        /// current newbalance into perogan, so perogan reflects the last balance computed by
        /// cuantobanco_Leave, not one recalculated here.
        /// </summary>
        private void mtobanco_Leave(object sender, EventArgs e)
        {
            monto.Text = milibreria.retornanumero(mtobanco.Text).ToString();
            perogan.Text = milibreria.retornanumero(newbalance.Text).ToString();
        }

        private void button9_Click(object sender, EventArgs e)
        {

        }

        private void button12_Click(object sender, EventArgs e)
        {


        }

        private void button8_Click(object sender, EventArgs e)
        {

        }

        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        private void grabarToolStripMenuItem_Click(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// Maps a month number to its three-letter Spanish abbreviation, for example 8 to Ago; any
        /// number outside 1–12 gives an empty string.
        /// </summary>
        private string elmes(int qmes)
        {
            string ph = "";
            switch (qmes)
            {

                case 1: ph = "Ene"; break;
                case 2: ph = "Feb"; break;
                case 3: ph = "Mar"; break;
                case 4: ph = "Abr"; break;
                case 5: ph = "May"; break;
                case 6: ph = "Jun"; break;
                case 7: ph = "Jul"; break;
                case 8: ph = "Ago"; break;
                case 9: ph = "Sep"; break;
                case 10: ph = "Oct"; break;
                case 11: ph = "Nov"; break;
                case 12: ph = "Dic"; break;
            }
            return ph;



        }

        /// <summary>
        /// Builds a payables report in a new visible Excel workbook. Answering S lists every
        /// invoice in the date range from poliza_itemIII. Answering N lists the rows already in
        /// gridfacturas for the selected supplier, with their payments from cobranza_movs and the
        /// totals. Any other answer writes nothing.
        /// </summary>
        private void porGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = 1;
            System.Data.DataTable dat = new System.Data.DataTable();
            string todospro = "N";

            if (milibreria.InputBox("Todos los Proveedores", "Favor de escribir S=si, N=no", ref todospro, true) == DialogResult.OK)
            {
            }



            DataTable dat2 = new System.Data.DataTable();
            int diascred = 0;
            // The loader picture is shown while the report is built and replaced by the HAPPY
            // picture at the end.
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            if (todospro.ToUpper() == "S")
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

                // The query needs the dates in the form left in milibreria.fechamex by
                // checafechamex, so each call must come right before its read. The boolean it
                // returns is not acted on.
                string fechameinicial = dateTimePicker1.Text;
                if (milibreria.checafechamex(fechameinicial) == false)
                {
                }
                fechameinicial = milibreria.fechamex;

                string fechamefinal = dateTimePicker2.Text;
                if (milibreria.checafechamex(fechamefinal) == false)
                {
                }
                fechamefinal = milibreria.fechamex;


                Excel.Application xlApp;
                Excel.Workbook xlWorkBook;
                Excel.Worksheet xlWorkSheet = null;
                object misValue = System.Reflection.Missing.Value;


                // Excel is made visible at once so the user sees the rows being filled. Nothing
                // here saves or closes the workbook, which stays open for the user.
                xlApp = new Excel.Application();
                xlApp.Visible = true;

                try
                {

                    xlWorkBook = xlApp.Workbooks.Add(misValue);
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Sheets.Add(misValue, misValue, misValue, misValue);

                    // Row 2 holds the title and row 3 the column headers; data rows start at row
                    // 5.
                    xlWorkSheet.Cells[2, 2] = "DOCUMENTOS DE PROV. POR CXP Detallado x Pagar";

                    Excel.Range chartRange;

                    chartRange = xlWorkSheet.get_Range("C1", "C1500");

                    chartRange.ColumnWidth = 18;

                    chartRange = xlWorkSheet.get_Range("M1", "M1500");

                    chartRange.ColumnWidth = 18;

                    chartRange = xlWorkSheet.get_Range("G1", "G1500");

                    chartRange.ColumnWidth = 18;
                    chartRange.NumberFormat = "@";

                    chartRange.NumberFormat = "$,000.00";

                    xlWorkSheet.Cells[3, 1] = "Factura";
                    xlWorkSheet.Cells[3, 2] = "Proveedor";
                    xlWorkSheet.Cells[3, 3] = "Fecha Factura";
                    xlWorkSheet.Cells[3, 4] = "Debe";
                    xlWorkSheet.Cells[3, 5] = "Dias Credito";
                    xlWorkSheet.Cells[3, 6] = "Pago";
                    xlWorkSheet.Cells[3, 7] = "Balance";
                    xlWorkSheet.Cells[3, 8] = "Pago";
                    xlWorkSheet.Cells[3, 9] = "Cuenta";
                    xlWorkSheet.Cells[3, 10] = "Metodo";
                    xlWorkSheet.Cells[3, 11] = "Pago";
                    xlWorkSheet.Cells[3, 12] = "Documento";
                    xlWorkSheet.Cells[3, 13] = "Fecha Para Pago";
                    xlWorkSheet.Cells[3, 14] = "Moneda";
                    xlWorkSheet.Cells[3, 15] = "Paridad";
                    xlWorkSheet.Cells[3, 16] = "Poliza";
                    xlWorkSheet.Cells[3, 17] = "IVA";


                    chartRange = xlWorkSheet.get_Range("B1", "B5000");

                    chartRange.ColumnWidth = 38;

                    chartRange.Font.Bold = true;

                    i = 5;
                    DataTable dt2 = new DataTable();
                    string folioq = "";
                    double lastpolsum = 0;
                    bool si = false;
                    bool enablenomenu = false;
                    DataTable misfac = new DataTable();

                    // Gets one row per supplier, invoice, series and poliza with a positive cxp
                    // between the two dates, ordered by supplier and invoice. The dates are
                    // compared as the text produced by checafechamex.
                    string sqq = "select distinct noprov,nofactura,serie,nopoliza from poliza_itemiii where usuario='" + milibreria.Usuario + "' and cxp>0 and (fecha>='" + fechameinicial + "' and fecha<='" + fechamefinal + "') order by noprov,nofactura,serie";

                    Application.DoEvents();
                    misfac = milibreria.readdataset(sqq, "poliza_itemIII");
                    // The invoice list is also shown in gridfacturas while the sheet is filled.
                    gridfacturas.DataSource = misfac;
                    gridfacturas.Refresh();
                    for (int x = 0; x < misfac.Rows.Count;x++) {
                        enablenomenu = false;
                        Application.DoEvents();
                        // When the supplier is not found, diascred keeps the value from the
                        // previous invoice, or 0 for the first.
                        dat2 = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where noprov=" + misfac.Rows[x]["noprov"].ToString() + " and usuario='" + milibreria.Usuario + "'", milibreria.tablaproveedores);
                        if (dat2.Rows.Count > 0) diascred = milibreria.retornaentero(dat2.Rows[0]["diascred"].ToString());

                        // With porpagar checked only rows with a positive cxp are read; otherwise
                        // every row of that poliza and invoice is read.
                        if (porpagar.Checked)
                            sqq = "select * from poliza_itemIII where usuario='" + milibreria.Usuario + "' and cxp>0 and nopoliza=" + misfac.Rows[x]["nopoliza"].ToString() + " and nofactura=" + misfac.Rows[x]["nofactura"].ToString();
                        else
                            sqq = "select * from poliza_itemIII where usuario='" + milibreria.Usuario + "' and nopoliza = " + misfac.Rows[x]["nopoliza"].ToString() + " and nofactura=" + misfac.Rows[x]["nofactura"].ToString();

                        Application.DoEvents();
                        dt2 = milibreria.readdataset(sqq, "poliza_itemIII");

                        // Only the first returned row is used, and it must exist; a query with no
                        // rows throws and ends the report through the catch below.
                        lastpolsum = lastpolsum + milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()) - milibreria.retornanumero(dt2.Rows[0]["pago"].ToString());

                        // With porpagar checked, an invoice is listed only while its balance, both
                        // sides rounded to cents, is not zero. For example, haber 1000.004 and
                        // pago 1000.00 round to equal values, so the invoice is skipped.
                        if (porpagar.Checked)
                        {
                            if (Math.Round(milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()), 2) - Math.Round(milibreria.retornanumero(dt2.Rows[0]["pago"].ToString()), 2) == 0)
                                si = false;
                            else
                                si = true;
                        }

                        // With porpagar unchecked, si is never assigned and stays false, so every
                        // invoice goes to the else branch, which writes it.
                        if (si == true)
                        {
                            xlWorkSheet.Cells[i, 1] = dt2.Rows[0]["nofactura"].ToString();
                            xlWorkSheet.Cells[i, 2] = dt2.Rows[0]["proveedor"].ToString();
                            xlWorkSheet.Cells[i, 3] = String.Format("{0:ddd, MMM d, yyyy}", Convert.ToDateTime(dt2.Rows[0]["fecha"].ToString()));
                            DateTime fecha1 = Convert.ToDateTime(dt2.Rows[0]["fecha"].ToString());

                            // The due date is the invoice date plus the supplier's credit days;
                            // for example, 30 credit days move it one month later and it goes in
                            // column 13.
                            fecha1 = fecha1.AddDays(diascred);

                            xlWorkSheet.Cells[i, 4] = Math.Round(milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()), 4);
                            // Credit days are written only for invoices whose number converts to a
                            // value above zero.
                            if (milibreria.retornanumero(dt2.Rows[0]["nofactura"].ToString()) > 0)
                                xlWorkSheet.Cells[i, 5] = diascred;
                            xlWorkSheet.Cells[i, 6] = Math.Round(milibreria.retornanumero(dt2.Rows[0]["pago"].ToString()), 4);


                            xlWorkSheet.Cells[i, 7] = milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()) - milibreria.retornanumero(dt2.Rows[0]["pago"].ToString());

                            xlWorkSheet.Cells[i, 13] = String.Format("{0:ddd, MMM d, yyyy}", fecha1);


                            xlWorkSheet.Cells[i, 14] = dt2.Rows[0]["moneda"].ToString();
                            xlWorkSheet.Cells[i, 15] = dt2.Rows[0]["paridad"].ToString();

                            xlWorkSheet.Cells[i, 16] = dt2.Rows[0]["nopoliza"].ToString();

                            if (x == misfac.Rows.Count)
                                i++;

                            i++;
                        }
                        else
                        {
                            // This branch writes pago as the stored text instead of a rounded
                            // number, and it leaves column 16 (poliza) empty.
                            if (!porpagar.Checked)
                            {
                                xlWorkSheet.Cells[i, 1] = dt2.Rows[0]["nofactura"].ToString();
                                xlWorkSheet.Cells[i, 2] = dt2.Rows[0]["proveedor"].ToString();
                                xlWorkSheet.Cells[i, 3] = String.Format("{0:ddd, MMM d, yyyy}", Convert.ToDateTime(dt2.Rows[0]["fecha"].ToString()));
                                DateTime fecha1 = Convert.ToDateTime(dt2.Rows[0]["fecha"].ToString());

                                fecha1 = fecha1.AddDays(diascred);

                                xlWorkSheet.Cells[i, 4] = xlWorkSheet.Cells[i, 4] = Math.Round(milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()), 4);
                                if (milibreria.retornanumero(dt2.Rows[0]["nofactura"].ToString()) > 0)
                                    xlWorkSheet.Cells[i, 5] = diascred;
                                xlWorkSheet.Cells[i, 6] = dt2.Rows[0]["pago"].ToString();

                                xlWorkSheet.Cells[i, 7] = milibreria.retornanumero(dt2.Rows[0]["haber"].ToString()) - milibreria.retornanumero(dt2.Rows[0]["pago"].ToString());

                                xlWorkSheet.Cells[i, 13] = String.Format("{0:ddd, MMM d, yyyy}", fecha1);
                                xlWorkSheet.Cells[i, 14] = dt2.Rows[0]["moneda"].ToString();
                                xlWorkSheet.Cells[i, 15] = dt2.Rows[0]["paridad"].ToString();

                                if (x == misfac.Rows.Count)
                                    i++;

                                i++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure shows its message and stops filling the sheet; the rows already
                    // written stay in the open workbook.
                    MessageBox.Show(ex.Message);
                }

            }
            string fechamefinal2 = "";

            if (todospro.ToUpper() == "N")
            {
                // Requires at least one row besides the grid's last row, which the loop below
                // never reads.
                if (gridfacturas.Rows.Count > 1)
                {

                    Excel.Application xlApp;
                    Excel.Workbook xlWorkBook;
                    Excel.Worksheet xlWorkSheet = null;
                    object misValue = System.Reflection.Missing.Value;


                    xlApp = new Excel.Application();
                    xlApp.Visible = true;

                    xlWorkBook = xlApp.Workbooks.Add(misValue);
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Sheets.Add(misValue, misValue, misValue, misValue);

                    xlWorkSheet.Cells[1, 4] = cboprov.Text;
                    xlWorkSheet.Cells[3, 1] = "Factura";
                    xlWorkSheet.Cells[3, 2] = "Proveedor";
                    xlWorkSheet.Cells[3, 3] = "Fecha Factura";
                    xlWorkSheet.Cells[3, 4] = "Debe";
                    xlWorkSheet.Cells[3, 5] = "Dias Credito";
                    xlWorkSheet.Cells[3, 6] = "Pago";
                    xlWorkSheet.Cells[3, 7] = "Balance";
                    xlWorkSheet.Cells[3, 8] = "Liability";
                    xlWorkSheet.Cells[3, 9] = "Cuenta";
                    xlWorkSheet.Cells[3, 10] = "Metodo";
                    xlWorkSheet.Cells[3, 11] = "Monto";
                    xlWorkSheet.Cells[3, 12] = "Documento";
                    xlWorkSheet.Cells[3, 13] = "Fecha Para Pago";
                    xlWorkSheet.Cells[3, 14] = "Moneda";
                    xlWorkSheet.Cells[3, 15] = "Paridad";

                    double totaliva = 0;
                    int diasliability = 0;

                    i = 4;
                    Application.DoEvents();
                    // The supplier's credit days looked up by RFC are replaced inside the loop by
                    // each row's Credito cell.
                    dat2 = milibreria.readdataset("select * from " + milibreria.tablaproveedores + " where rfc='" + escapasql(cboprov.SelectedValue.ToString()) + "'", milibreria.tablaproveedores);
                    if (dat2.Rows.Count > 0) diascred = milibreria.retornaentero(dat2.Rows[0]["diascred"].ToString());
                    TimeSpan tst;
                    DateTime ts;
                    string mes = "";
                    string stemp1 = "";
                    double lastpolsum = 0;
                    double lastpolsum2 = 0;
                    // Each invoice row is written at i + x, and i then grows by the number of its
                    // payments, or 1 if it has none. Starting at i = 4, an invoice with two
                    // payments uses rows 4–6 and the next invoice lands on row 7. An invoice with
                    // no payments is followed by one blank row.
                    for (int x = 0; x < gridfacturas.Rows.Count - 1; x++)
                    {

                        mes = gridfacturas.Rows[x].Cells["fecha"].FormattedValue.ToString();
                        milibreria.checafechamex(mes);
                        mes = milibreria.fechamex;

                        // diasliability is the whole number of days from now to the invoice date,
                        // truncated toward zero; past invoice dates give negative values.
                        ts = Convert.ToDateTime(mes);
                        tst = ts.Subtract(DateTime.Now);
                        diasliability = Convert.ToInt16(tst.Days);

                        ts = ts.AddDays(diasliability);

                        diascred = milibreria.retornaentero(gridfacturas.Rows[x].Cells["Credito"].FormattedValue.ToString());

                        fechamefinal2 = gridfacturas.Rows[x].Cells["fecha"].FormattedValue.ToString();
                        milibreria.checafechamex(fechamefinal2);
                        fechamefinal2 = milibreria.fechamex;

                        // Total debt adds, for every invoice, cell 3 minus cell 4 of the grid row,
                        // taken by column position rather than by name.
                        lastpolsum = lastpolsum + milibreria.retornanumero(gridfacturas.Rows[x].Cells[3].FormattedValue.ToString()) - milibreria.retornanumero(gridfacturas.Rows[x].Cells[4].FormattedValue.ToString());


                        xlWorkSheet.Cells[i + x, 1] = gridfacturas.Rows[x].Cells[1].FormattedValue.ToString();

                        mes = gridfacturas.Rows[x].Cells["fecha"].FormattedValue.ToString();
                        milibreria.checafechamex(mes);
                        mes = milibreria.fechamex;

                        // Assumes fechamex has a dd/mm/yyyy layout: characters 0–1 are the day,
                        // 3–4 the month and 6–9 the year. A month of 03 becomes Mar, and a shorter
                        // string makes Substring throw.
                        stemp1 = mes.Substring(0, 2) + "  " + elmes(milibreria.retornaentero(mes.Substring(3, 2))) + "   " + mes.Substring(6, 4);
                        xlWorkSheet.Cells[i + x, 3] = stemp1;
                        xlWorkSheet.Cells[i + x, 4] = gridfacturas.Rows[x].Cells["monto"].FormattedValue.ToString();

                        double saldofactura = milibreria.retornanumero(gridfacturas.Rows[x].Cells[3].FormattedValue.ToString()) - milibreria.retornanumero(gridfacturas.Rows[x].Cells[4].FormattedValue.ToString());

                        // The overdue total includes an invoice once its invoice date, not its due
                        // date, is today or earlier.
                        if (diasliability <= 0)
                            lastpolsum2 = lastpolsum2 + saldofactura;


                        ts = Convert.ToDateTime(mes);
                        // The due date is the invoice date plus the row's credit days. It is
                        // turned back into text with ToShortDateString, so the substrings below
                        // rely on the current culture's short date having the same layout.
                        ts = ts.AddDays(diascred);
                        xlWorkSheet.Cells[i + x, 5] = diascred;
                        fechamefinal2 = ts.ToShortDateString();
                        milibreria.checafechamex(fechamefinal2);
                        fechamefinal2 = milibreria.fechamex;

                        mes = ts.ToShortDateString();
                        stemp1 = mes.Substring(0, 2) + " " + elmes(milibreria.retornaentero(mes.Substring(3, 2))) + " " + mes.Substring(6, 4);

                        xlWorkSheet.Cells[i + x, 6] = gridfacturas.Rows[x].Cells["pago"].FormattedValue.ToString();
                        xlWorkSheet.Cells[i + x, 7] = milibreria.retornanumero(gridfacturas.Rows[x].Cells[3].FormattedValue.ToString()) - milibreria.retornanumero(gridfacturas.Rows[x].Cells[4].FormattedValue.ToString());
                        xlWorkSheet.Cells[i + x, 8] = diasliability.ToString();
                        xlWorkSheet.Cells[i + x, 13] = stemp1;
                        xlWorkSheet.Cells[i + x, 14] = gridfacturas.Rows[x].Cells["moneda"].FormattedValue.ToString();

                        xlWorkSheet.Cells[i + x, 15] = gridfacturas.Rows[x].Cells["paridad"].FormattedValue.ToString();



                        string sql;

                        // Payments are matched by invoice number and by nombrecliente equal to the
                        // supplier name shown in cboprov.
                        sql = "select * from cobranza_movs where usuario='" + milibreria.Usuario + "' and nofactura=" + gridfacturas.Rows[x].Cells[1].FormattedValue.ToString()

                        + " and nombrecliente='" + escapasql(cboprov.Text) + "'";

                        DataTable cuentas = new System.Data.DataTable();

                        cuentas = milibreria.readdataset(sql, "cobranza_movs");

                        for (int x2 = 0; x2 < cuentas.Rows.Count; x2++)
                        {
                            mes = cuentas.Rows[x2]["fechapago"].ToString();
                           
                            // Each payment row is written below its invoice row; column 8 receives
                            // the invoice's due date and column 13 is left empty.
                            xlWorkSheet.Cells[i + x + x2 + 1, 8] = ts;
                            xlWorkSheet.Cells[i + x + x2 + 1, 9] = cuentas.Rows[x2]["cuenta"].ToString();
                            xlWorkSheet.Cells[i + x + x2 + 1, 10] = cuentas.Rows[x2]["metodopago"].ToString();
                            xlWorkSheet.Cells[i + x + x2 + 1, 11] = cuentas.Rows[x2]["pagos"].ToString();

                            xlWorkSheet.Cells[i + x + x2 + 1, 12] = cuentas.Rows[x2]["documento"].ToString();

                            xlWorkSheet.Cells[i + x + x2 + 1, 13] = "";
                        }
                        i = i + Math.Max(1, cuentas.Rows.Count);

                    }


                    // The totals row is placed the grid's row count plus 7 rows below the last
                    // used index. It is cleared first, then gets Total Deuda in columns 3–4 and
                    // Total Vencido in columns 7–8, both written as text.
                    i = i + gridfacturas.Rows.Count + 7;
                    if (gridfacturas.Rows.Count - 1 > 0)
                    {
                        xlWorkSheet.Cells[i, 1] = "";
                        xlWorkSheet.Cells[i, 2] = "";
                        xlWorkSheet.Cells[i, 3] = "";
                        xlWorkSheet.Cells[i, 4] = "";
                        xlWorkSheet.Cells[i, 5] = "";
                        xlWorkSheet.Cells[i, 6] = "";
                        xlWorkSheet.Cells[i, 7] = "";
                        xlWorkSheet.Cells[i, 8] = "";
                        xlWorkSheet.Cells[i, 9] = "";
                        xlWorkSheet.Cells[i, 10] = "";
                        xlWorkSheet.Cells[i, 11] = "";
                        xlWorkSheet.Cells[i, 12] = "";
                        xlWorkSheet.Cells[i, 13] = "";
                        xlWorkSheet.Cells[i, 14] = "";
                        xlWorkSheet.Cells[i, 15] = "";

                        xlWorkSheet.Cells[i, 1] = "";
                        xlWorkSheet.Cells[i, 2] = "";
                        xlWorkSheet.Cells[i, 3] = "Total Deuda";
                        xlWorkSheet.Cells[i, 4] = lastpolsum.ToString();
                        xlWorkSheet.Cells[i, 5] = "";
                        xlWorkSheet.Cells[i, 6] = "";
                        xlWorkSheet.Cells[i, 7] = "Total Vencido";
                        xlWorkSheet.Cells[i, 8] = lastpolsum2.ToString();
                        xlWorkSheet.Cells[i, 9] = "";
                        xlWorkSheet.Cells[i, 10] = "";
                        xlWorkSheet.Cells[i, 11] = "";
                        xlWorkSheet.Cells[i, 12] = "";
                        xlWorkSheet.Cells[i, 13] = "";
                        xlWorkSheet.Cells[i, 14] = "";
                        xlWorkSheet.Cells[i, 15] = "";
                    }
                }
            }
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
    }
}
