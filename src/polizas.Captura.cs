/*
 * Runs the capture and query screens for accounting entries whose lines carry Debe and Haber
 * amounts. Grid events keep the running totals in tdebe, thaber and dif current.
 * toolStripMenuItem5_Click saves a new header through contadores.generaconsecutivopoliza, then
 * writes one poliza_itemIII row per grid line, and calls deshacerpoliza to delete both if any line
 * fails. consultaToolStripMenuItem_Click sets modo to "Modifica", and grabaToolStripMenuItem_Click
 * requires that before it updates an entry's date and reference. The XML export calls InputBox,
 * which fills the static qmes and qanio, then CrearCFD3, which builds the static m_xmlDOM through
 * CrearDOM, CrearNodoComprobante and CrearNodoCtas and saves it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Drawing.Imaging;

namespace test2
{
    public partial class polizas : Form
    {
        ///EVENTOS DE DatagridView
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Each block below tests the edited column's name, so at most one of the four branches
            // runs per edit, while the format block at the end runs after every edit. For
            // "Cuenta", the combo's underlying Value is copied into the descripcion cell and its
            // displayed text (FormattedValue) into CuentaS, so both cells follow the selection.
            if (((dataGridView1.Columns[e.ColumnIndex]) as DataGridViewColumn).Name == "Cuenta")
            {
                DataGridViewComboBoxCell cbc = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                string desc = cbc.Value.ToString();
                dataGridView1.Rows[e.RowIndex].Cells["descripcion"].Value = desc;
                dataGridView1.Rows[e.RowIndex].Cells["CuentaS"].Value = cbc.FormattedValue.ToString();
            }

            if (((dataGridView1.Columns[e.ColumnIndex]) as DataGridViewColumn).Name == "DescCuenta")
            {
                DataGridViewComboBoxCell cbc = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (cbc.Value != null)
                {
                    // The DescCuenta value is split on its first "|". Substring(0, pos - 1) also
                    // drops the character just before the bar, and the part after the bar loses
                    // its leading spaces. Example: "Bancos | 1020" gives pos 7 and length 13, so
                    // num is "Bancos" and cuenta is " 1020", trimmed to "1020".
                    int pos = cbc.Value.ToString().IndexOf("|");
                    int l = cbc.Value.ToString().Length;
                    string num = cbc.Value.ToString().Substring(0, pos - 1);
                    string cuenta = cbc.Value.ToString().Substring(pos + 1, l - pos - 1);
                    cuenta = cuenta.TrimStart();
                    // The text before the bar goes both to the Descripcion cell and to the cell at
                    // column index 4, and the trimmed text after the bar goes to CuentaS.
                    dataGridView1.Rows[e.RowIndex].Cells["Descripcion"].Value = num;
                    dataGridView1.Rows[e.RowIndex].Cells[4].Value = num;
                    dataGridView1.Rows[e.RowIndex].Cells["CuentaS"].Value = cuenta;
                }
            }

            // For a Debe edit, each row's Debe and Haber cells are rewritten with their values
            // rounded to two decimals, and the same rounded values are summed. The loop stops
            // before the last row, which is the grid's blank entry row when adding rows is
            // allowed.
            if (((dataGridView1.Columns[e.ColumnIndex]) as DataGridViewColumn).Name == "Debe")
            {
                double sumad = 0, sumah = 0;
                int numero = e.RowIndex;

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1.Rows[i].Cells["Debe"].Value = Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Debe"].FormattedValue.ToString()), 2);
                    dataGridView1.Rows[i].Cells["Haber"].Value = Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Haber"].FormattedValue.ToString()), 2);
                    sumad += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Debe"].FormattedValue.ToString()), 2);
                    sumah += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Haber"].FormattedValue.ToString()), 2);

                }
                tdebe.Text = sumad.ToString();
                thaber.Text = sumah.ToString();
                // dif is the rounded debit total minus the rounded credit total. For example,
                // totals of 1500.5 and 1000 show 500.5, and a balanced entry shows 0.
                dif.Text = (Math.Round(sumad, 2) - Math.Round(sumah, 2)).ToString();
            }
            // A Haber edit recomputes the same totals as the Debe branch but leaves the cell
            // values untouched.
            if (((dataGridView1.Columns[e.ColumnIndex]) as DataGridViewColumn).Name == "Haber")
            {
                double sumad = 0, sumah = 0;
                int numero = e.RowIndex;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    sumad += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Debe"].FormattedValue.ToString()), 2);
                    sumah += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Haber"].FormattedValue.ToString()), 2);
                }
                tdebe.Text = sumad.ToString();
                thaber.Text = sumah.ToString();
                dif.Text = (Math.Round(sumad, 2) - Math.Round(sumah, 2)).ToString();
            }

            // The mask is applied only once the grid has more than two rows. In this custom format
            // the spaces are literal group separators, so 1234567.5 displays as "1 234 567.50".
            if (dataGridView1.Rows.Count > 2)
            {
                string currencyMask = "### ### ##0.00";
                dataGridView1.Columns["Debe"].DefaultCellStyle.Format = currencyMask;
                dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns["Haber"].DefaultCellStyle.Format = currencyMask;
                dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            }
        }
        private void button7_Click(object sender, EventArgs e)
        {
        }
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void button8_Click(object sender, EventArgs e)
        {
        }
        private void crearXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The month box is prefilled with "01". InputBox stores the month and year texts in
            // qmes and qanio and never writes back to value, so the checks below read those
            // fields.
            string value = "01";
            if (InputBox("Periodo a Generar", "Favor de Escribir el periodo 01 al 12 indicando el mes", ref value) == DialogResult.OK)
            {
                // The month must read as 1 through 12 and the year must not read as 0; otherwise a
                // warning is shown and nothing is generated.
                if (milibreria.retornanumero(qmes) < 1 || milibreria.retornanumero(qmes) > 12)
                {
                    MessageBox.Show("Cuidado el mes debe ser numerico entre 01 al 12...");

                }
                else if (milibreria.retornanumero(qanio) == 0)
                {
                    MessageBox.Show("Cuidado el año debe ser numerico ...");
                }
                else
                {
                    // The output name is fixed, so every export writes over the previous
                    // polizas.xml in the data directory.
                    string xmlpath2 = directorio + milibreria.DirDatos + @"\" + "polizas.xml";
                    DataTable ds0 = new DataTable();
                    // Only headers whose fecha falls in the chosen month and year are selected.
                    // The numbers are passed through retornanumero, so a typed "03" goes into the
                    // query as 3.
                    ds0 = milibreria.readdataset("Select * from " + milibreria.contador_poliza + " where month(fecha)=" + milibreria.retornanumero(qmes).ToString() + " and year(fecha)=" + milibreria.retornanumero(qanio).ToString(), milibreria.contador_poliza);
                    // When the month has no headers, no file is written and no message is shown.
                    if (ds0.Rows.Count > 0)
                    {
                        CrearCFD3(xmlpath2, ds0);
                        // Loading the saved file back makes a malformed result raise an XML
                        // exception before the completion message appears.
                        XmlDocument nuevo = new XmlDocument();
                        nuevo.Load(xmlpath2);
                        MessageBox.Show("terminado el proceso");
                    }
                    ds0.Dispose();
                }
            }
        }

        private static XmlDocument CrearDOM()
        {
            // The document starts with an XML declaration for version 1.0 in UTF-8, which Save
            // writes at the top of the file.
            XmlDocument xmlDocumento = new XmlDocument();
            XmlNode Nodo = xmlDocumento.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
            xmlDocumento.AppendChild(Nodo);
            Nodo = null;
            return xmlDocumento;
        }


        private static XmlElement CrearNodoComprobante(int cuantos)
        {
            // CreateElement(qualifiedName, namespaceURI) makes a root named Polizas in the
            // namespace "Polizas". m_xmlDOM must already be assigned, because the element is
            // created from it.
            XmlElement nodComprobante = m_xmlDOM.CreateElement("Polizas", "Polizas");

            string rfc = "";
            DataTable ds0 = new DataTable();
            // The RFC comes from the first empresa row whose dirdata equals milibreria.Usuario,
            // and stays empty when no row matches.
            ds0 = milibreria.readdataset("SELECT * FROM empresa where dirdata='" + milibreria.Usuario + "'", "empresa");
            if (ds0.Rows.Count > 0)
            {
                rfc = ds0.Rows[0]["RFC"].ToString();
            }
            ds0.Dispose();

            nodComprobante.SetAttribute("Version", "1.0");
            nodComprobante.SetAttribute("RFC", rfc);
            // TotalCtas is the count passed in by CrearCFD3, which is the number of header rows
            // selected. Mes and Ano are copied as typed, so a month entered as "3" stays "3"
            // rather than "03".
            nodComprobante.SetAttribute("TotalCtas", cuantos.ToString());
            nodComprobante.SetAttribute("Mes", qmes);
            nodComprobante.SetAttribute("Ano", qanio);

            return nodComprobante;
        }

        private static XmlNode CrearNodoCtas(XmlNode Nodo, DataTable qtabla)
        {
            string myTipo = "";

            for (int i = 0; i < qtabla.Rows.Count; i++)
            {
                // CreateElement(prefix, localName, namespaceURI) produces the name "Poliza:Poliza"
                // in the URI_SAT namespace. CrearCFD3 later collapses that doubled name in the
                // serialized text.
                XmlElement elemento = m_xmlDOM.CreateElement("Poliza", "Poliza", URI_SAT);

                if (qtabla.Rows[i]["tipo"].ToString() == "D") myTipo = "3";
                if (qtabla.Rows[i]["tipo"].ToString() == "I") myTipo = "1";
                if (qtabla.Rows[i]["tipo"].ToString() == "E") myTipo = "2";


                elemento.SetAttribute("Tipo", myTipo);
                elemento.SetAttribute("Num", qtabla.Rows[i]["nopoliza"].ToString());
                // Convert.ToDateTime accepts the stored value, and the attribute is written as
                // yyyy-MM-dd no matter what the culture format is.
                elemento.SetAttribute("Fecha", Convert.ToDateTime(qtabla.Rows[i]["fecha"]).ToString("yyyy-MM-dd"));
                elemento.SetAttribute("Concepto", qtabla.Rows[i]["referencia"].ToString());
                IndentarNodo(elemento);
                // The Poliza element joins the root before its children exist. It is added by
                // reference, so Transaccion nodes appended to it later still appear in the output.
                Nodo.AppendChild(elemento);
                // VALORES


                string miproveedor;
                DataTable ds0 = new DataTable();
                DataTable ds1 = new DataTable();
                // The lines are fetched per header, by that header's nopoliza and the current
                // user, so each Poliza gets only its own lines.
                ds0 = milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + qtabla.Rows[i]["nopoliza"].ToString() + " and usuario='" + milibreria.Usuario + "'", "poliza_itemIII");


                double cuantos;

                for (int ii = 0; ii < ds0.Rows.Count; ii++)
                {


                    XmlElement detalle = m_xmlDOM.CreateElement("Transaccion", "Transaccion", URI_SAT);
                    // Monto adds both sides of the line; for example, debe 250 and haber 0 give
                    // 250. The Debe and Haber attributes below carry the database text unrounded.
                    cuantos = milibreria.retornanumero(ds0.Rows[ii]["debe"].ToString()) + milibreria.retornanumero(ds0.Rows[ii]["haber"].ToString());
                    detalle.SetAttribute("NumCta", ds0.Rows[ii]["cuenta"].ToString());
                    detalle.SetAttribute("Concepto", ds0.Rows[ii]["referencia"].ToString());
                    detalle.SetAttribute("Debe", ds0.Rows[ii]["debe"].ToString());
                    detalle.SetAttribute("Haber", ds0.Rows[ii]["haber"].ToString());
                    detalle.SetAttribute("Moneda", "MXN");
                    detalle.SetAttribute("TipCamb", "1");


                    IndentarNodo(detalle);
                    // Appending detalle here places it under the root for now. Appending it to
                    // elemento at the end of this loop moves it there, because a DOM node has only
                    // one parent.
                    Nodo.AppendChild(detalle);
                    XmlElement detalle2 = m_xmlDOM.CreateElement("Comprobantes", "Comprobantes", URI_SAT);
                    detalle2.SetAttribute("UUID_CFDI", ds0.Rows[ii]["UUID"].ToString());
                    detalle2.SetAttribute("Monto", cuantos.ToString());
                    // The supplier is looked up per line by noprov and the current user. The RFC
                    // attribute is empty when no proveedores row is found.
                    ds1 = milibreria.readdataset("select * from proveedores where noprov=" + ds0.Rows[ii]["noprov"].ToString() + " and usuario='" + milibreria.Usuario + "'", "proveedores");
                    if (ds1.Rows.Count > 0) miproveedor = ds1.Rows[0]["rfc"].ToString(); else miproveedor = "";
                    detalle2.SetAttribute("RFC", miproveedor);

                    IndentarNodo(detalle2);
                    detalle.AppendChild(detalle2);
                    // IndentarNodo is called on detalle a second time here, so two newline text
                    // nodes end up after its Comprobantes child.
                    IndentarNodo(detalle);
                    elemento.AppendChild(detalle);
                }

            }

            return Nodo;
        }




        private static XmlNode IndentarNodo(XmlNode Nodo)
        {
            // A newline text node is appended as the node's current last child. Calling this
            // before adding children puts the break ahead of them, and calling it after puts the
            // break after them.
            Nodo.AppendChild(m_xmlDOM.CreateTextNode(Environment.NewLine));
            return Nodo;
        }

        public static void CrearCFD3(string RutaXML, DataTable qtabla)
        {

            // Order matters here: m_xmlDOM has to be replaced first, because every helper below
            // creates its nodes from this static document. The root then gets a newline, all
            // Poliza elements and a closing newline.
            m_xmlDOM = CrearDOM();

            XmlElement nodComprobante = CrearNodoComprobante(qtabla.Rows.Count);
            m_xmlDOM.AppendChild(nodComprobante);
            IndentarNodo(nodComprobante);
            CrearNodoCtas(nodComprobante, qtabla);
            IndentarNodo(nodComprobante);

            // Each replacement rewrites the whole serialized text, and assigning InnerXml reparses
            // the document. This turns doubled prefixed names such as "Poliza:Poliza" into bare
            // local names, and the XML declaration survives because it is part of InnerXml.
            m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("Ctas:Ctas", "Ctas").ToString();
            m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("Poliza:Poliza", "Poliza").ToString();
            m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("Transaccion:Transaccion", "Transaccion").ToString();
            m_xmlDOM.InnerXml = m_xmlDOM.InnerXml.Replace("Comprobantes:Comprobantes", "Comprobantes").ToString();

            m_xmlDOM.Save(RutaXML);
        }

        public DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Builds a modal dialog in code. The first box is prefilled from value, and the second
            // box holds a preset year.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            TextBox textBox2 = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox2.Text = "2014";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            // Giving each button a DialogResult closes the modal form with that result, without a
            // click handler.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            textBox2.SetBounds(12, 72, 372, 20);
            buttonOk.SetBounds(228, 102, 75, 23);
            buttonCancel.SetBounds(309, 102, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            // textBox2 takes textBox's anchors plus Right. After the line above, that makes it
            // match textBox.
            textBox2.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 207);
            form.Controls.AddRange(new Control[] { label, textBox, textBox2, buttonOk, buttonCancel });
            // The width grows with the auto-sized label but is never below 300 pixels. For
            // example, a label ending at x = 420 gives a width of 430, and one ending at 250 gives
            // 300. The height stays 207.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Esc triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // Both texts are stored whether the user pressed OK or Cancel. The caller decides
            // whether to use them from the returned result.
            qmes = textBox.Text;
            qanio = textBox2.Text;

            return dialogResult;
        }
        /// <summary>
        /// Uses the same layout as InputBox, but hides both text boxes and relabels the buttons
        /// with rembut1 and rembut2, so it works as a two-choice prompt. It still overwrites qmes
        /// and qanio with the hidden boxes' contents: value and the preset year.
        /// </summary>
        public DialogResult InputBoxSI_NO(string title, string promptText, ref string value, string rembut1, string rembut2)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            TextBox textBox2 = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox2.Text = "2014";
            textBox.Visible = false;
            textBox2.Visible = false;
            buttonOk.Text = rembut1;
            buttonCancel.Text = rembut2;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            textBox2.SetBounds(12, 72, 372, 20);
            buttonOk.SetBounds(228, 102, 75, 23);
            buttonCancel.SetBounds(309, 102, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            textBox2.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 207);
            form.Controls.AddRange(new Control[] { label, textBox, textBox2, buttonOk, buttonCancel });
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            DialogResult dialogResult = form.ShowDialog();
            qmes = textBox.Text;
            qanio = textBox2.Text;

            return dialogResult;
        }


        private void consultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string np;
            // Any exception while reading the current row, for example when gridpoliza has no
            // current row, ends with a warning before any state changes.
            try
            {
                np = gridpoliza.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();

            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado verifica la poliza seleccionada");
                return;
            }
            // nopol2 holds the selected entry number that grabaToolStripMenuItem_Click later
            // validates and updates.
            nopol2.Text = np;

            tabControl1.SelectTab(1);
            DataTable ds0;
            ds0 = new DataTable();
            ds0 = milibreria.readdataset("SELECT referencia, cuenta, debe, haber, fecha, desccta,numid FROM poliza_itemIII WHERE nopoliza =" + np + "  and usuario='" + milibreria.Usuario + "'", "poliza_itemIII");

            grabaToolStripMenuItem.Visible = true;
            // Setting "Modifica" is what unlocks grabaToolStripMenuItem_Click, which sets it back
            // to "Consulta" after saving.
            modo.Text = "Modifica";

        }

        private void altaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void deleteaux(string cuenta, string fecha)
        {
            DataTable dspasivos = new DataTable();
            DataTable ds0 = new DataTable();
            // The table suffix takes characters 3–4 and 6–9 of fecha. For text shaped dd/MM/yyyy
            // this is the month followed by the four-digit year, MMyyyy.
            string tabla = fecha.Substring(3, 2) + fecha.Substring(6, 4);
            string mysaldoanterior = tablaaux + milibreria.Usuario + tabla;
            milibreria.creatabla(tabla);
            // The table name is rebuilt with the "auxiliar_" prefix, replacing the name built from
            // tablaaux two lines above. The query and the delete both use this rebuilt name.
            mysaldoanterior = "auxiliar_" + milibreria.Usuario + tabla;
            dspasivos = milibreria.readdataset("select * from " + mysaldoanterior + " where cuenta='" + cuenta + "' order by cuenta,fecha,consec", tablaaux);


            string myreferencia = "", myreferenciaant = "";
            string miref, miref1, miref2, miref3, miref4;
            bool ajuste = false;
            bool eshaber = false;
            string miTipoCuenta = "";
            double cosaldoinicial = 0, cointereses = 0, cocomisiones = 0, comasiva = 0, codepositos = 0;
            // The delete removes this user's rows for the entry number in nopol2. The cuenta
            // parameter only filters the earlier read, not this delete.
            milibreria.eliminaregistro("delete " + mysaldoanterior + " where usuario='" + milibreria.Usuario + "' and nopoliza=" + nopol2.Text);
        }

        private static string sqltexto(string valor)
        {
            // Null becomes an empty string, and each single quote is doubled so the text can sit
            // inside a quoted SQL literal; for example, can't becomes can''t.
            if (valor == null) return "";
            return valor.Replace("'", "''");
        }

        private void deshacerpoliza()
        {
            // Removes the lines first and then the header for the number in textBox1. This relies
            // on textBox1 still holding the number that generaconsecutivopoliza returned during
            // the failed save.
            milibreria.eliminaregistro("delete poliza_itemIII where usuario='" + milibreria.Usuario + "' and nopoliza=" + textBox1.Text);
            milibreria.eliminaregistro("delete " + milibreria.contador_poliza + " where nopoliza=" + textBox1.Text);
            // Restores the idle image and re-enables the menu and save item that
            // toolStripMenuItem5_Click disabled before writing.
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            menuStrip3.Enabled = true;
            toolStripMenuItem5.Enabled = true;
        }

        private void grabaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guards run in order: the entry must be in "Modifica" mode, a type must be chosen
            // in comboBox2, and nopol2 must read as a nonzero number.
            if (modo.Text != "Modifica")
            {
                MessageBox.Show("favor de modificar la poliza");
                return;
            }
            if (comboBox2.Text.Length == 0)
            {
                MessageBox.Show("Cuidado selecciona el tipo de poliza! ");
                comboBox2.Focus();
                return;
            }
            if (milibreria.retornanumero(nopol2.Text) == 0)
            {
                MessageBox.Show("Cuidado selecciona una poliza ");
                return;

            }
            // The reference and comment come from the row currently selected in gridpoliza, not
            // from a lookup by nopol2.
            string ref2 = gridpoliza.CurrentRow.Cells["referencia"].EditedFormattedValue.ToString();
            string comentario = gridpoliza.CurrentRow.Cells["comentario"].EditedFormattedValue.ToString();
            // checafechamex leaves its converted text in milibreria.fechamex, which is read
            // immediately after the call.
            string fechanueva2 = fechanueva.Text; milibreria.checafechamex(fechanueva2); fechanueva2 = milibreria.fechamex;
            // Every line of the entry gets the new date and reference. Then the header gets the
            // date, reference, comment and a type taken from the first character of comboBox2.
            milibreria.actualiza("update poliza_itemIII set fecha='" + fechanueva2 + "',referencia='" + sqltexto(ref2) + "' where usuario='" + milibreria.Usuario + "' and nopoliza=" + nopol2.Text, "poliza_itemIII");
            milibreria.actualiza("update " + milibreria.contador_poliza + " set fecha='" + fechanueva2 + "',referencia='" + sqltexto(ref2) + "',comentario='" + sqltexto(comentario) + "',tipo='" + sqltexto(comboBox2.Text.Substring(0, 1)) + "' where nopoliza=" + nopol2.Text, tablapoliza);
            modo.Text = "Consulta";
            grabaToolStripMenuItem.Visible = false;

        }


        private void refrescapol()
        {
            string val = lFecha.Text;
            // Each date is read from milibreria.fechamex right after its own check. The second
            // call replaces that value, so the order of these steps matters.
            if (!milibreria.checafechamex(val))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                return;
            }
            val = milibreria.fechamex;
            string val2 = lFecha2.Text;
            if (!milibreria.checafechamex(val2))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                return;
            }
            val2 = milibreria.fechamex;
            // The range includes both ends and is listed by nopoliza. The columns are formatted
            // only when the grid has more than its blank row.
            milibreria.llenargrid(gridpoliza, "SELECT * FROM " + milibreria.contador_poliza + " WHERE fecha >='" + val + "' AND fecha <= '" + val2 + "'  order by nopoliza");
            if (gridpoliza.Rows.Count > 1)
            {
                gridpoliza.Columns["Debe"].DefaultCellStyle.Format = "N2";
                gridpoliza.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                gridpoliza.Columns["Haber"].DefaultCellStyle.Format = "N2";
                gridpoliza.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                gridpoliza.Columns["comentario"].HeaderText = "Concepto";

            }
            DataTable ds0;
            ds0 = new DataTable();
            // The header totals go to stdebe and sthaber, and the totals of the lines in the same
            // range go to mdebe and mhaber, so the two can be compared. If the range is empty, SUM
            // returns a single NULL row and the labels become empty text.
            ds0 = milibreria.readdataset("SELECT sum(debe) as mydebe,sum(haber) as myhaber FROM " + milibreria.contador_poliza + " WHERE fecha >='" + val + "' AND fecha <= '" + val2 + "'", milibreria.contador_poliza);
            if (ds0.Rows.Count > 0)
            {
                stdebe.Text = ds0.Rows[0]["mydebe"].ToString();
                sthaber.Text = ds0.Rows[0]["myhaber"].ToString();
            }
            ds0.Dispose();
            ds0 = milibreria.readdataset("SELECT sum(debe) as mydebe,sum(haber) as myhaber FROM poliza_itemIII WHERE fecha >='" + val + "' AND fecha <= '" + val2 + "'", "poliza_itemIII");
            if (ds0.Rows.Count > 0)
            {
                mdebe.Text = ds0.Rows[0]["mydebe"].ToString();
                mhaber.Text = ds0.Rows[0]["myhaber"].ToString();
            }
            double zsdebe = milibreria.retornanumero(stdebe.Text);
            double zshaber = milibreria.retornanumero(sthaber.Text);
            double zsdebeme = milibreria.retornanumero(mdebe.Text);
            double zshabeme = milibreria.retornanumero(mhaber.Text);
            ds0.Dispose();
        }


        private void buscarPolizaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            refrescapol();
            // Refreshes the list and then hides button3.
            button3.Visible = false;

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Starts a new entry: it enables the save item and disables itself, and a successful
            // save in toolStripMenuItem5_Click reverses both.
            activa();
            pushcombo();
            toolStripMenuItem5.Enabled = true;
            toolStripMenuItem1.Enabled = false;

            string currencyMask = "### ### ##0.00";
            if (dataGridView1.Rows.Count > 2)
            {
                // Once there are more than two rows, the "c" format shows the amounts as currency
                // in the current culture.
                dataGridView1.Columns["Debe"].DefaultCellStyle.Format = "c";
                dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns["Haber"].DefaultCellStyle.Format = "c";
                dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;


            }
            // Fills cbobanco from the current user's banco rows using their id and cuenta columns.
            // The save later requires a selection here.
            milibreria.llenacombo(cbobanco, "select id,cuenta from banco where usuario='" + milibreria.Usuario + "'", "banco", "id", "cuenta", 2);

        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // The checks run before anything is written: a type must be chosen, the totals must be
            // equal, the total must not be 0, and a bank must be selected. For example, tdebe
            // "1000" against thaber "999.99" is rejected. The totals are read from the labels, so
            // they depend on the grid events having updated them.
            if (comboBox1.Text == "")
            {
                MessageBox.Show("Favor de seleccionar el tipo de poliza ");
                comboBox1.Focus();
                return;
            }
            double mmdebe = milibreria.retornanumero(tdebe.Text);
            double mmhaber = milibreria.retornanumero(thaber.Text);
            double mmdebeder = 0;
            double mmhaberder = 0;
            if (mmdebe != mmhaber)
            {

                MessageBox.Show("la poliza no cuadra, favor de verificar");
                return;

            }
            if (mmdebe == 0)
            {
                MessageBox.Show("la poliza no puede estar en 0, favor de verificar");
                return;

            }

            //en caso de no seleccionar nada el Combo

            if (cbobanco.SelectedValue == null)
            {
                MessageBox.Show("Favor de seleccionar un banco...");
                return;
            }
            // The save item and menu are disabled and a busy image is shown while writing. Every
            // exit after this point restores them, directly or through deshacerpoliza.
            toolStripMenuItem5.Enabled = false;
            string fecha2 = lfecha3.Text;
            string invento2 = "";
            milibreria.checafechamex(fecha2);
            fecha2 = milibreria.fechamex; //convierte fecha a formato mexicano
            // The entry type is the first character of comboBox1's text.
            string tipopol = comboBox1.Text.Substring(0, 1);
            DataTable ds2 = new DataTable();
            DataTable ds3 = new DataTable();
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            menuStrip3.Enabled = false;


            // The header is created first and its new number is returned. A value reading as 0
            // means nothing was created, so the UI is restored and no lines are written.
            textBox1.Text = contadores.generaconsecutivopoliza(milibreria.contador_poliza, textBox2.Text, fecha2, textBox3.Text, mmdebe, mmhaber, tipopol, 0).ToString();
            if (milibreria.retornanumero(textBox1.Text) == 0)
            {
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
                menuStrip3.Enabled = true;
                toolStripMenuItem5.Enabled = true;

                MessageBox.Show("Cuidado existio un problema al grabar ");
                return;
            }

            tipopol = tipopol + "-" + textBox1.Text;
            bool bandera = true;
            int noconsec = 0;
            string tipocuenta = "";
            bool bandera2 = true;
            // Each grid row except the trailing blank one becomes a poliza_itemIII row. A missing
            // catalog account, a missing destination bank, or an insert result other than "OK"
            // stops the loop and calls deshacerpoliza, which deletes the header and any lines
            // already written.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                mmdebe = milibreria.retornanumero(dataGridView1.Rows[i].Cells["Debe"].FormattedValue.ToString());
                mmhaber = milibreria.retornanumero(dataGridView1.Rows[i].Cells["Haber"].FormattedValue.ToString());
                // The account type comes from the first catalogo row matching the user and the
                // CuentaS text. It is stored with the line as tipocta.
                ds2 = milibreria.readdataset("select * from catalogo where usuario='" + milibreria.Usuario + "' and cuenta='" + sqltexto(dataGridView1.Rows[i].Cells["CuentaS"].FormattedValue.ToString()) + "'", "catalogo");
                if (ds2.Rows.Count > 0)
                {
                    tipocuenta = ds2.Rows[0]["tipo"].ToString();
                }
                else
                {
                    MessageBox.Show("cuidado la cuenta " + dataGridView1.Rows[i].Cells["CuentaS"].FormattedValue.ToString() + " no Existe en el catalogo de cuentas");
                    tipocuenta = "Deudora";
                    this.Enabled = true;
                    deshacerpoliza();
                    return;
                }
                if (bancosdest.SelectedValue == null)
                {
                    milibreria.mensajeerror("Cuidado", "Selecciona el bando destino!");
                    bancosdest.Focus();
                    deshacerpoliza();
                    return;
                }



                // Every line shares the header's number and date and the form-level payment, bank,
                // currency, UUID and exchange-rate fields. Only the account, description, comment
                // and amounts vary per row.
                if (milibreria.insertaregistro("insert into poliza_itemIII(nopoliza,cuenta,desccta,debe,haber,fecha,descripcion,usuario,metodopago,nocheque,bancoorigen,bancodestino,cuentadestino,moneda,uuid,tipocta,tc) values (" + textBox1.Text + ",'" + sqltexto(dataGridView1.Rows[i].Cells["CuentaS"].FormattedValue.ToString()) + "','" + sqltexto(dataGridView1.Rows[i].Cells["descripcion"].FormattedValue.ToString()) + "'," + mmdebe.ToString() + "," + mmhaber.ToString() + ",'" + fecha2 + "','" + sqltexto(dataGridView1.Rows[i].Cells["Comentario"].FormattedValue.ToString()) + "','" + milibreria.Usuario + "','" + sqltexto(metodo.Text) + "','" + sqltexto(cheque.Text) + "','" + sqltexto(cbobanco.SelectedValue.ToString()) + "','" + sqltexto(bancosdest.SelectedValue.ToString()) + "','" + sqltexto(ctadestino.Text) + "','" + sqltexto(cbomoneda.Text) + "','" + sqltexto(tuuid.Text) + "','" + sqltexto(tipocuenta) + "'," + milibreria.retornanumero(tc.Text).ToString() + ")") != "OK")
                {
                    MessageBox.Show("Cuidado no fue posible almacenar la informacion de poliza!");
                    bandera2 = false;
                    deshacerpoliza();
                    return;
                }

            }
            toolStripMenuItem5.Enabled = false;
            toolStripMenuItem1.Enabled = true;
            textBox1.Text = "";
            textBox2.Text = "";
            textBox3.Text = "";
            DataTable ds23 = new DataTable();
            // Binding a new empty DataTable clears the grid for the next entry. Then desactiva
            // runs, the idle state returns, and the totals reset to "0".
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = ds23;
            dataGridView1.Refresh();
            ds23.Dispose();
            desactiva();
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            menuStrip3.Enabled = true;
            if (bandera2) MessageBox.Show("informacion almacenada ");
            tdebe.Text = "0";
            thaber.Text = "0";
            dif.Text = "0";

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Printing needs an entry number in textBox1. A successful save clears that box.
            if (textBox1.Text == "")
            {
                MessageBox.Show("cuidado selecciona una poliza antes de imprimir ");
                return;
            }

            reporte2(textBox1.Text);
        }

        private void irCatalogoCuentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            catalogo f = new catalogo();
            // The catalog opens modally. Only an OK result copies f.varf2 into
            // milibreria.qpedidoes and calls pushcombo again.
            DialogResult test = f.ShowDialog();
            if (test == DialogResult.OK)
            {
                milibreria.qpedidoes = f.varf2;
                pushcombo();


            }
        }

        private void actualizarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((dataGridView1.Columns[e.ColumnIndex]) as DataGridViewColumn).Name == "Borrar")
            {
                int index = e.RowIndex;
                // Header clicks (row -1) and the blank entry row are ignored before confirmation
                // is asked.
                if (index < 0 || dataGridView1.Rows[index].IsNewRow) return;
                DialogResult result1 = MessageBox.Show("Estas seguro de borrar el registro ?", "CUIDADO BORRADO DE PARTIDAS DE POLIZA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.Yes)
                {
                    DataGridViewRow row = dataGridView1.CurrentRow;
                    int rowIndex = e.RowIndex;
                    // Removing a row does not raise CellValueChanged, so the totals are recomputed
                    // here with the same two-decimal rounding and the same skipped last row.
                    dataGridView1.Rows.RemoveAt(rowIndex);
                    double sumad = 0, sumah = 0;
                    double vad = 0, vah = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        vad += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Debe"].FormattedValue.ToString()), 2);
                        vah += Math.Round(milibreria.retornanumero(dataGridView1.Rows[i].Cells["Haber"].FormattedValue.ToString()), 2);

                    }
                    tdebe.Text = vad.ToString();
                    thaber.Text = vah.ToString();
                    dataGridView1.Columns["Debe"].DefaultCellStyle.Format = "N2";
                    dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    dataGridView1.Columns["Haber"].DefaultCellStyle.Format = "N2";
                    dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                }
            }
        }

        private void buscarNumPolizaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
